using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using System.Security;

using WizardWorks;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev1280.v307.cyleDex
{

	#region NavigationBuilder base Class

	/// <summary>
	///		This is the base factory class that all other navigation builder classes inherit from.
	/// </summary>
	public abstract class NavigationBuilder : IDisposable
	{
		#region Constant Strings

		//Navigation Bar Test bitmaps
		public const string MACRO_EDITOR_ICON_PATH = "EVTADOR.Revolution.rev1280.v307.cyleDex.Resources.LargeIcons.MacrosL.ico";
		public const string SETPOINTS_ICON_PATH = "EVTADOR.Revolution.rev1280.v307.cyleDex.Resources.LargeIcons.SetpointL.ico";
		public const string TICKETEDITOR_ICON_PATH = "EVTADOR.Revolution.rev1280.v307.cyleDex.Resources.LargeIcons.TicketEditorL.ico";
		public const string TICKETINFO_ICON_PATH = "EVTADOR.Revolution.rev1280.v307.cyleDex.Resources.LargeIcons.TicketInfoL.ico";
		public const string ANALOG_ICON_PATH = "EVTADOR.Revolution.rev1280.v307.cyleDex.Resources.LargeIcons.AnalogOutputL.ico";
		public const string DIGITALIO_ICON_PATH = "EVTADOR.Revolution.rev1280.v307.cyleDex.Resources.LargeIcons.DigioL.ico";
		/// <summary>
		/// Diagnostics shares the analog output icon resource.
		/// </summary>
		public const string DIAGNOSTICS_ICON_PATH = "EVTADOR.Revolution.rev1280.v307.cyleDex.Resources.LargeIcons.AnalogOutputL.ico";
		public const string LOADCELLS_ICON_PATH = "EVTADOR.Revolution.rev1280.v307.cyleDex.Resources.LargeIcons.Cell.ico";
		public const string LOADCELLS_ASSIGNMENT_ICON_PATH = "EVTADOR.Revolution.rev1280.v307.cyleDex.Resources.LargeIcons.PlatformL.ico";
		public const string COMMUNICATIONS_ICON_PATH = "EVTADOR.Revolution.rev1280.v307.cyleDex.Resources.LargeIcons.CommL.ico";
		public const string MASTER_SLAVE_ICON_PATH = "EVTADOR.Revolution.rev1280.v307.cyleDex.Resources.LargeIcons.MasterSlaveL.ico";
		public const string GENERAL_ICON_PATH = "EVTADOR.Revolution.rev1280.v307.cyleDex.Resources.LargeIcons.GeneralL.ico";
		public const string SCALES_ICON_PATH = "EVTADOR.Revolution.rev1280.v307.cyleDex.Resources.LargeIcons.ScalesL.ico";
		public const string INFO_ICON_PATH = "EVTADOR.Revolution.rev1280.v307.cyleDex.Resources.LargeIcons.IndicatorInfoL.ico";
		#endregion

		#region Public ItemClickedEventArgs class

		/// <summary>
		///		The event argument class that is returned whenever the user selects a new <see cref="InterfaceHandler.IndicatorFeature"/> from the user interface.
		/// </summary>
		public class ItemClickedEventArgs : EventArgs
		{
			/// <summary>
			///		The <see cref="InterfaceHandler.IndicatorFeature"/> item that the user selected.
			/// </summary>
			public readonly InterfaceHandler.IndicatorFeature Feature;

			#region Public ItemClickedEventArgs(InterfaceHandler.IndicatorFeature FeatureIndicatorFeature)

			/// <summary>
			/// Public constructor
			/// </summary>
			public ItemClickedEventArgs(InterfaceHandler.IndicatorFeature FeatureIndicatorFeature)
			{
				Feature = FeatureIndicatorFeature;
			}
			#endregion

		}
		#endregion

		#region Private Members

		/// <summary>
		///		Has this object been Disposed?
		/// </summary>
		private bool m_disposed;

		#endregion

		#region Protected Constructor

		/// <summary>
		/// Only subclasses can be created; consumers obtain one through
		/// NavigationBuilderFactory.Create.
		/// </summary>
		protected NavigationBuilder()
		{
		}
		#endregion

		#region Public ItemClickedEventHandler delegate

		/// <summary>
		///		Handler that is called whenever the user has choosen a new <see cref="InterfaceHandler.IndicatorFeature"/> item.
		/// </summary>
		public delegate void ItemClickedEventHandler(object sender, ItemClickedEventArgs args);
		#endregion

		#region ItemClickedEventHandlerDelegate Events

		/// <summary>
		///		Event to attach to inorder to detect when the user has selected a new <see cref="InterfaceHandler.IndicatorFeature"/>.
		/// </summary>
		public event NavigationBuilder.ItemClickedEventHandler ItemClicked
		{
			add
			{
				ItemClickedEventHandlerDelegate+=value;
			}
			remove
			{
				ItemClickedEventHandlerDelegate-=value;
			}
		}
		/// <summary>
		///	Delegate variable.
		/// </summary>
		private NavigationBuilder.ItemClickedEventHandler ItemClickedEventHandlerDelegate;
		#endregion

		#region OnItemClicked

		/// <summary>
		/// Raise the ItemClicked Event
		/// </summary>
		protected virtual void OnItemClicked(ItemClickedEventArgs e)
		{
			// With no subscribers the delegate is null and the click is dropped.
			if(ItemClickedEventHandlerDelegate!=null)
				ItemClickedEventHandlerDelegate(this,e);
		}
		#endregion

		#region Syncronize

		/// <summary>
		///		Call this method to syncronize the user interface so that the <see cref="InterfaceHandler.IndicatorFeature"/> is highlighted.
		/// </summary>
		public virtual void Syncronize(InterfaceHandler.IndicatorFeature indicatorFeature)
		{
			// The base builder highlights nothing; subclasses override this.
			return;
		}
		#endregion

		#region Destruct

		/// <summary>
		/// Runs only if Dispose was never called, because Dispose(true) removes the object from the
		/// finalization queue.
		/// </summary>
		~NavigationBuilder()
		{
			// Do not re-create Dispose clean-up code here.
			// Calling Dispose(false) is optimal in terms of
			// readability and maintainability.
			Dispose(false);
		}
		#endregion

		#region Dispose

		/// <summary>
		///		Implementation of Dispose pattern.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			// Makes cleanup run at most once, whether Dispose is called again or the finalizer
			// runs after it.
			if(m_disposed)
				return;
			if(disposing)
			{
				// Take yourself off of the finalization queue
				// to prevent finalization code for all 
				// unmanaged objects from running.
				GC.SuppressFinalize(this);
			}
			m_disposed= true;
		}

		/// <summary>
		///		Public implementation of Dispose pattern callable by consumers
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
		}
		#endregion
	}

	#endregion

	#region NavigationBuilderFactory Class

	/// <summary>
	/// This class creates <see cref="NavigationBuilder"/> objects. You should use this class with
	/// all your interface object needs.
	/// 
	/// The factory class has many responsibilites:
	/// - First make sure that the system is being controlled with a legal interface object.
	/// - Create a menu system based on the interface and <see cref="Feature"/> sets.
	/// - Create and handle events from the menu system and syncronize the menu strips as <see cref="Feature"/> are changed.
	/// </summary>
	public sealed class NavigationBuilderFactory
	{
		#region Private Constructor

		/// <summary>
		/// Instances are never needed; only the static Create is used.
		/// </summary>
		private NavigationBuilderFactory()
		{
		}
		#endregion

		#region Create static method

		/// <summary>
		/// This create method sets up the <see cref="NavigationBuilder"/> objects. This creation algortithm is dependy on the
		/// type of structure(s) that are contained within o.
		/// </summary>
		/// <param name="o"></param>
		public static NavigationBuilder Create(object o)
		{
			// A null argument fails the "is" test, so null and every other non-host type end in an
			// ArgumentException.
			if(o is INavigationHost)
				return new NavigationBuilderNew((INavigationHost)o);
			throw (new ArgumentException("Invalid type"));
		}
		#endregion

	}
	#endregion

	#region NavigationBuilder new style user interface class

	/// <summary>
	///		Attaches to the <see cref="Revolution.Interfaces.INavigationHost"/> interface.
	///		<para>
	///		This class provides a way OPS to interact with the control used in the new style user interface.
	///		</para>
	/// </summary>
	public class NavigationBuilderNew : NavigationBuilder
	{
		private EVTADOR.Revolution.Interfaces.INavigationHost			m_navHost;

		// These item Id were found in the IndicatorFeatures enumeration.
		//Order: in which they appear from the top of the Navigation Control to the bottom
		private const int SETPOINT_GROUP_ID			= -5;
		private const int TICKET_GROUP_ID			= -4;
		private const int BASE_CONFIG_GROUP_ID		= -3;
		private const int SCALE_GROUP_ID			= -2;
		private const int INDICATOR_GROUP_ID		= -1;
		//Stores the references to the Groups as they are added to the control
		//The ID key is one of the above identifier constants.
		private Hashtable				m_groups = new Hashtable();

		#region Public Constructor

		/// <summary>
		/// Public constructor that also starts the interface. 
		/// </summary>
		/// <param name="navHost">
		///		The <see cref="Revolution.Interfaces.INavigationHost"/> object to host.
		///	</param>
		public NavigationBuilderNew(INavigationHost navHost)
		{
			// The host must be set before BuildFeatureBar runs; a null host fails there with a
			// NullReferenceException.
			m_navHost = navHost;
			BuildFeatureBar();
		}

		#endregion
		#region Disposal Methods

		/// <summary>
		/// Implementation of disposal patterns.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Host cleanup runs only on an explicit Dispose; the finalizer path passes false so
			// the host is never touched from the finalizer thread.
			if(disposing)
			{
				// Unhook first so clicks raised while the host is being cleared never reach this
				// builder; the delegate built here matches the one added in BuildFeatureBar
				// because delegates compare by method and target.
				m_navHost.NavigationItemClick -= new NavigationItemClickEventHandler(m_navHost_NavigationItemClick);
				m_navHost.SuspendLayout();
				m_navHost.RemoveAll();
				// The host is left holding one empty "Indicator" group instead of being fully
				// emptied.
				m_navHost.AddGroup(INDICATOR_GROUP_ID, "Indicator", null);
				m_navHost.ResumeLayout();
			}
			base.Dispose(disposing);
		}
		#endregion
		#region Private methods

		/// <summary>
		///		Gets the embeded image bytes and loads them into a bitmap object and returns it.
		/// </summary>
		/// <param name="resourcePath">
		///		Name of image resource to load
		///	</param>
		/// <returns>
		///		A bitmap object
		///	</returns>
		private System.Drawing.Image GetItemImage(string resourcePath)
		{
			Assembly	a;

			// Uses the assembly of the runtime type, so a subclass in another assembly would look
			// up resources there.
			a = GetType().Assembly;
			if(!string.IsNullOrEmpty(resourcePath))
			{
				// Resource names must be the full manifest name, namespace included. The stream is
				// not disposed because Image.FromStream needs it to stay open for the life of the
				// image.
				Stream str = a.GetManifestResourceStream(resourcePath);
				if(str != null)
					return System.Drawing.Image.FromStream(str);

				Trace.WriteLine("Can't read icon from resource stream:"+resourcePath);
			}
			// An empty path or a missing resource yields null, and AddItem then receives no image.
			return null;
		}

		/// <summary>
		///		Add menu items to the <see cref="IMenuStrip">IMenuStrip</see> control using
		///		the methods provided by <see cref="INavigationHost"/>
		/// </summary>
		private void BuildFeatureBar()
		{
			INavigationGroup	group;

			// Every Add call below is batched between SuspendLayout and ResumeLayout so the
			// control lays out once.
			m_navHost.SuspendLayout();
			// Clears anything the host already holds, such as the empty group left by an earlier
			// builder's Dispose, so the group IDs added below are not duplicated in the host.
			m_navHost.RemoveAll();

			// Indicator info has its own group with no sub-items
			group = m_navHost.AddGroup(INDICATOR_GROUP_ID, "Indicator", null);
			// Hashtable.Add throws on a duplicate key, so each group constant may be added only
			// once per build; Syncronize looks groups up by these same keys.
			m_groups.Add(INDICATOR_GROUP_ID, group);
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.eIndicatorInfo, "Indicator Info", this.GetItemImage(INFO_ICON_PATH), group);

			//Base Configuration, all the items that are in BaseConfigBtn_Click().
			group = m_navHost.AddGroup(BASE_CONFIG_GROUP_ID, "Base Configuration", null);
			m_groups.Add(BASE_CONFIG_GROUP_ID, group);
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.eMasterSlave, "Primary Secondary", this.GetItemImage(MASTER_SLAVE_ICON_PATH), group);
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.eGeneral, "General", this.GetItemImage(GENERAL_ICON_PATH), group);
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.eLoadcells, "Load Cells", this.GetItemImage(LOADCELLS_ICON_PATH), group);
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.eLoadcellAssignment, "Load Cell Assignment", this.GetItemImage(LOADCELLS_ASSIGNMENT_ICON_PATH), group);
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.eCommunications, "Comm Ports", this.GetItemImage(COMMUNICATIONS_ICON_PATH), group);
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.eDigitalIO, "Digital I/O", this.GetItemImage(DIGITALIO_ICON_PATH), group);
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.eDiagnostics, "Diagnostics", this.GetItemImage(DIAGNOSTICS_ICON_PATH), group);

			//Scale info has its own group with no sub-deals
			group = m_navHost.AddGroup(SCALE_GROUP_ID, "Scale", null);
			m_groups.Add(SCALE_GROUP_ID, group);
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.eScales, "Scales", this.GetItemImage(SCALES_ICON_PATH), group);

			//Ticketing info
			group = m_navHost.AddGroup(TICKET_GROUP_ID, "Formatting", null);
			m_groups.Add(TICKET_GROUP_ID, group);
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.eTicketEditor, "Format Editor", this.GetItemImage(TICKETEDITOR_ICON_PATH), group);

			//Setpoints have their own group with no sub-deals
			group = m_navHost.AddGroup(SETPOINT_GROUP_ID, "Setpoints", null);
			m_groups.Add(SETPOINT_GROUP_ID, group);
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.eSetpointDefinition, "Setpoint Definition", this.GetItemImage(SETPOINTS_ICON_PATH), group);

			m_navHost.ResumeLayout();
			// Subscribed once, after the control is fully built; BuildFeatureBar is only called
			// from the constructor, so the handler is never attached twice.
			m_navHost.NavigationItemClick += new NavigationItemClickEventHandler(m_navHost_NavigationItemClick);
		}

		/// <summary>
		///		Handle the INavigationHost.NavigationItemClick event. Cast the event args to the type that the <see cref="NavigationBuilder"/> expects
		/// </summary>
		private void m_navHost_NavigationItemClick(object sender, NavigationItemEventArgs e)
		{
			ItemClickedEventArgs args;

			// Group IDs are the negative constants -5 through -1 and item IDs are IndicatorFeature
			// values cast to int, so a negative ID always means a group header was clicked and
			// nothing is forwarded.
			if(e.ID >= 0)	// -1 is only reported on a group; this should not happen
			{ // Forward event from indiavidual INavigationItem
				// The ID is the enum value that was cast to int when the item was added.
				args = new ItemClickedEventArgs((InterfaceHandler.IndicatorFeature)e.ID);
				OnItemClicked(args);
			}
		}
		#endregion

		#region Overridden ones from NavigationBuilder base class

		/// <summary>
		///		Change the highlighted toolstrip button given an <see cref="InterfaceHandler.IndicatorFeatures"/> item.
		/// </summary>
		public override void Syncronize(InterfaceHandler.IndicatorFeature indicatorFeature)
		{
			switch(indicatorFeature)
			{
				case InterfaceHandler.IndicatorFeature.eIndicatorInfo:
					// A Hashtable returns null for a missing key; every group key is present once
					// the constructor has run.
					m_navHost.ActivateGroup((INavigationGroup)m_groups[INDICATOR_GROUP_ID]);
					break;

				case InterfaceHandler.IndicatorFeature.eScales:
					m_navHost.ActivateGroup((INavigationGroup)m_groups[SCALE_GROUP_ID]);
					break;

				case InterfaceHandler.IndicatorFeature.eMasterSlave:
				case InterfaceHandler.IndicatorFeature.eGeneral:
				case InterfaceHandler.IndicatorFeature.eCommunications:
				case InterfaceHandler.IndicatorFeature.eDigitalIO:
				case InterfaceHandler.IndicatorFeature.eLoadcells:
				case InterfaceHandler.IndicatorFeature.eLoadcellAssignment:
				case InterfaceHandler.IndicatorFeature.eDiagnostics:
					m_navHost.ActivateGroup((INavigationGroup)m_groups[BASE_CONFIG_GROUP_ID]);
					break;

				case InterfaceHandler.IndicatorFeature.eTicketEditor:
					m_navHost.ActivateGroup((INavigationGroup)m_groups[TICKET_GROUP_ID]);
					break;

				// Stream formatting has no group of its own, so the highlighted group stays as it
				// was. Features not listed here also leave it unchanged.
				case InterfaceHandler.IndicatorFeature.eStreamFormatting:
					break;

				case InterfaceHandler.IndicatorFeature.eSetpointDefinition:
					m_navHost.ActivateGroup((INavigationGroup)m_groups[SETPOINT_GROUP_ID]);
					break;

			}
		}
		#endregion

	}
	#endregion

	/// <summary>
	///		A special type of <see cref="MenuItem"/>
	///	</summary>
	public class NavigationMenuItem : System.Windows.Forms.MenuItem
	{
		public NavigationMenuItem(string text) : base(text)
		{
		}

		public NavigationMenuItem(string text, EventHandler onClick) : base(text,onClick)
		{
		}

		public NavigationMenuItem(string text, EventHandler onClick, Shortcut shortCut) : base(text, onClick, shortCut)
		{
		}
	}
}
