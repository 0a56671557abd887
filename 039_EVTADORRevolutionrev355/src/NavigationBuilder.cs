/*
 * Builds the feature navigation bar on an INavigationHost and turns its item clicks into
 * ItemClicked events carrying an IndicatorFeature. NavigationBuilderFactory accepts only an
 * INavigationHost and returns a NavigationBuilderNew, which fills the host with four groups keyed
 * by negative IDs and feature items keyed by the feature's integer value. Syncronize goes the
 * other way, activating the group that holds a given feature. Disposing clears the host back to a
 * single empty Indicator group and unhooks the click handler.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using System.Drawing;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev355
{
	/// <summary>
	/// MenuItem subclass whose constructors pass straight through; InterfaceHandler casts menu
	/// click senders to this type.
	/// </summary>
	public class NavigationMenuItem : MenuItem
	{				
		public NavigationMenuItem(string text) : 
			base(text)
		{						
		}
				
		public NavigationMenuItem(string text,
			EventHandler onClick) :
			base(text,onClick)
		{			
		}

		public NavigationMenuItem(string text,
			EventHandler onClick,
			Shortcut shortCut) :
			base(text,onClick,shortCut)		
		{			
		}		
	}

	public abstract class NavigationBuilder : System.IDisposable
	{	
		/// <summary>
		/// Manifest resource names, looked up in the assembly that defines the runtime type of the
		/// builder.
		/// </summary>
		public const string TICKETEDITOR_ICON_PATH = "EVTADOR.rev355.Resources.LargeIcons.TicketEditorL.ico";
		public const string TICKETINFO_ICON_PATH = "EVTADOR.rev355.Resources.LargeIcons.TicketInfoL.ico";
		public const string ANALOG_ICON_PATH = "EVTADOR.rev355.Resources.LargeIcons.AnalogOutputL.ico";
		public const string DIGITALIO_ICON_PATH = "EVTADOR.rev355.Resources.LargeIcons.DigioL.ico";
		public const string COMMUNICATIONS_ICON_PATH = "EVTADOR.rev355.Resources.LargeIcons.CommL.ico";
		public const string GENERAL_ICON_PATH = "EVTADOR.rev355.Resources.LargeIcons.GeneralL.ico";
		public const string CALIBRATION_ICON_PATH = "EVTADOR.rev355.Resources.LargeIcons.CalibrationL.ico";
		public const string SCALES_ICON_PATH = "EVTADOR.rev355.Resources.LargeIcons.ScalesL.ico";
		public const string INFO_ICON_PATH = "EVTADOR.rev355.Resources.LargeIcons.IndicatorInfoL.ico";		
		public class ItemClickedEventArgs : EventArgs
		{
			public readonly InterfaceHandler.IndicatorFeature Feature;
			public ItemClickedEventArgs(InterfaceHandler.IndicatorFeature FeatureIndicatorFeature) : base()
			{
				Feature = FeatureIndicatorFeature;
			}		
		}

		public delegate void ItemClickedEventHandler(object sender,ItemClickedEventArgs args);	

		public event ItemClickedEventHandler ItemClicked
		{
			add 
			{
				ItemClickedEventHandlerDelegate += value;
			}
			remove 
			{
				ItemClickedEventHandlerDelegate -= value;
			}
		}

		protected virtual void OnItemClicked(ItemClickedEventArgs e) 
		{
			if (ItemClickedEventHandlerDelegate != null) 
			{
				ItemClickedEventHandlerDelegate(this,e);
			}
		}

		private ItemClickedEventHandler ItemClickedEventHandlerDelegate;			
		
		private bool m_disposed;		

		protected NavigationBuilder()
		{				
		}

		/// <summary>
		/// The finalizer passes false, so subclasses skip host cleanup and only the disposed flag
		/// is set.
		/// </summary>
		~NavigationBuilder()
		{						
			Dispose(false);
		}

		/// <summary>
		/// Repeat calls return early; a disposing call also suppresses the finalizer.
		/// </summary>
		protected virtual void  Dispose(bool disposing)
		{					
			if (m_disposed) return;
			
			if (disposing)
			{
				System.GC.SuppressFinalize(this);
			}			
			m_disposed = true;		
		}

		public void Dispose()
		{								
			Dispose(true);
		}

		/// <summary>
		/// No-op in the base class; NavigationBuilderNew overrides it to activate a group.
		/// </summary>
		public virtual void Syncronize(InterfaceHandler.IndicatorFeature indicatorFeature)
		{			
		}						
	}

	public sealed class NavigationBuilderFactory
	{
		private NavigationBuilderFactory()
		{			
		}		

		public static NavigationBuilder Create(object o)
		{									
			if (o is INavigationHost) return new NavigationBuilderNew((INavigationHost) o);
			// Any other object, including null, throws ArgumentException.
			throw new System.ArgumentException("Invalid type");							
		}
	}

	public class NavigationBuilderNew : NavigationBuilder
	{
		private INavigationHost m_navHost;
		/// <summary>
		/// Maps each negative group ID to its INavigationGroup so Syncronize can activate groups
		/// later.
		/// </summary>
		private Hashtable m_groups = new System.Collections.Hashtable();

		/// <summary>
		/// Group IDs are negative so they never clash with feature item IDs, which are 0 or
		/// greater.
		/// </summary>
		private const int TICKET_GROUP_ID = -4;
		private const int BASE_CONFIG_GROUP_ID = -3;
		private const int SCALE_GROUP_ID = -2;
		private const int INDICATOR_GROUP_ID = -1;

		public NavigationBuilderNew(INavigationHost navHost)
		{
			m_navHost = navHost;						
			BuildFeatureBar();
		}
		
		protected override void Dispose(bool disposing)
		{			
			// Removing a newly created delegate works because delegates compare equal by target
			// and method. The host is cleared and given a bare Indicator group with no items.
			if (disposing)
			{
				m_navHost.NavigationItemClick -= new NavigationItemClickEventHandler(m_navHost_NavigationItemClick);				
				m_navHost.SuspendLayout();
				m_navHost.RemoveAll();
				m_navHost.AddGroup(INDICATOR_GROUP_ID,"Indicator",null);
				m_navHost.ResumeLayout();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Returns null for a null or empty path or a missing resource, and writes a trace line in
		/// the missing-resource case; AddItem then receives a null image.
		/// </summary>
		private Image GetItemImage(string resourcePath)
		{
			Assembly assembly = this.GetType().Assembly;
			if ((resourcePath != null) && (resourcePath != string.Empty))
			{
				Stream resourceStream = assembly.GetManifestResourceStream(resourcePath);
				if (resourceStream != null)
				{
					return System.Drawing.Image.FromStream(resourceStream);
				}
				else
				{
					Trace.WriteLine("Can't read icon from resource stream:" + resourcePath);
				}
			}
			return null;
		}

		private void BuildFeatureBar()
		{
			m_navHost.SuspendLayout();
			// Clears whatever the host held before, so repeated builds do not duplicate groups.
			m_navHost.RemoveAll();
			INavigationGroup group;
			group = m_navHost.AddGroup(INDICATOR_GROUP_ID,"Indicator",null);
			m_groups.Add(INDICATOR_GROUP_ID,group);
			m_navHost.AddItem((int) InterfaceHandler.IndicatorFeature.eIndicatorInfo,"Indicator Info",GetItemImage(INFO_ICON_PATH),group);
			group = m_navHost.AddGroup(SCALE_GROUP_ID,"Scale",null);
			m_groups.Add(SCALE_GROUP_ID,group);
			m_navHost.AddItem((int) InterfaceHandler.IndicatorFeature.eScales,"Scale",GetItemImage(SCALES_ICON_PATH),group);			
			m_navHost.AddItem((int) InterfaceHandler.IndicatorFeature.eCalibration,"Calibration",GetItemImage(CALIBRATION_ICON_PATH),group);
			group = m_navHost.AddGroup(BASE_CONFIG_GROUP_ID,"Base Configuration",null);
			m_groups.Add(BASE_CONFIG_GROUP_ID,group);
			m_navHost.AddItem((int) InterfaceHandler.IndicatorFeature.eGeneral,"Program",GetItemImage(GENERAL_ICON_PATH),group);			
			m_navHost.AddItem((int) InterfaceHandler.IndicatorFeature.eCommunications,"Comm Ports",GetItemImage(COMMUNICATIONS_ICON_PATH),group);			
			m_navHost.AddItem((int) InterfaceHandler.IndicatorFeature.eDigitalIO,"Digital Inputs",GetItemImage(DIGITALIO_ICON_PATH),group);
			m_navHost.AddItem((int) InterfaceHandler.IndicatorFeature.eAnalogOut,"Analog Outputs",GetItemImage(ANALOG_ICON_PATH),group);
			group = m_navHost.AddGroup(TICKET_GROUP_ID,"Ticket Formatting",null);
			m_groups.Add(TICKET_GROUP_ID,group);
			m_navHost.AddItem((int) InterfaceHandler.IndicatorFeature.eTicketInfo,"Ticket Information",GetItemImage(TICKETINFO_ICON_PATH),group);
			m_navHost.AddItem((int) InterfaceHandler.IndicatorFeature.eTicketEditor,"Ticket Editor",GetItemImage(TICKETEDITOR_ICON_PATH),group);
			m_navHost.ResumeLayout();
			// The handler is attached only after every item exists, so the build itself raises no
			// ItemClicked events.
			m_navHost.NavigationItemClick += new NavigationItemClickEventHandler(m_navHost_NavigationItemClick);			
		}

		private void m_navHost_NavigationItemClick(object sender, NavigationItemEventArgs e)
		{
			// IDs below zero, such as the group IDs, are not forwarded; item IDs are cast straight
			// back to IndicatorFeature, e.g. 4 becomes eCommunications.
			if (e.ID >= 0)
			{				
				base.OnItemClicked(new ItemClickedEventArgs((InterfaceHandler.IndicatorFeature) e.ID));
			}
		}

		/// <summary>
		/// Groups feature values the same way BuildFeatureBar does; for example eDigitalIO (6)
		/// activates the Base Configuration group. Values outside the enum fall through without any
		/// change.
		/// </summary>
		public override void Syncronize(InterfaceHandler.IndicatorFeature indicatorFeature)
		{									
			switch (indicatorFeature)
			{
				case InterfaceHandler.IndicatorFeature.eIndicatorInfo:
					m_navHost.ActivateGroup((INavigationGroup) m_groups[INDICATOR_GROUP_ID]);
					break;
				case InterfaceHandler.IndicatorFeature.eScales:
				case InterfaceHandler.IndicatorFeature.eCalibration:
					m_navHost.ActivateGroup((INavigationGroup) m_groups[SCALE_GROUP_ID]);
					break;
				case InterfaceHandler.IndicatorFeature.eGeneral:
				case InterfaceHandler.IndicatorFeature.eCommunications:
				case InterfaceHandler.IndicatorFeature.eAnalogOut:
				case InterfaceHandler.IndicatorFeature.eDigitalIO:
					m_navHost.ActivateGroup((INavigationGroup) m_groups[BASE_CONFIG_GROUP_ID]);
					break;
				case InterfaceHandler.IndicatorFeature.eTicketInfo:
				case InterfaceHandler.IndicatorFeature.eTicketEditor:
					m_navHost.ActivateGroup((INavigationGroup) m_groups[TICKET_GROUP_ID]);
					break;				
				default:
					break;
			}			
		}		
	}
}
