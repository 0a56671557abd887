/*
 * Fills an INavigationHost with the indicator's feature items and turns the host's item clicks
 * into ItemClicked events that carry an IndicatorFeature. NavigationBuilderFactory accepts only
 * INavigationHost objects and returns a NavigationBuilderNew. On construction,
 * NavigationBuilderNew clears the host, adds one group with eight items whose icons come from
 * embedded resources, and subscribes to the host's click event. Disposing it unsubscribes and
 * leaves the host holding only an empty group. NavigationMenuItem is a MenuItem whose constructors
 * pass straight through.
 */
using System;
using System.Reflection;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revqube.v313
{
	#region class NavigationBuilderFactory

	/// <summary>
	/// The private constructor means this class is used only through the static Create method.
	/// </summary>
	public sealed class NavigationBuilderFactory
	{
		private NavigationBuilderFactory(){}
		public static NavigationBuilder Create(object o)
		{
			// Any object that is not an INavigationHost, including null, raises ArgumentException.
			if (o is INavigationHost)
				return new NavigationBuilderNew((INavigationHost)o);
			else
				throw new System.ArgumentException("Invalid type");
		}
	}
	#endregion

	#region abstract class NavigationBuilder : IDisposable

	public abstract class NavigationBuilder : IDisposable
	{
		/// <summary>
		/// Navigation icon file names
		/// </summary>
		public const string DIAG_ICON_PATH   = "EVTADOR.Revolution.revqube.Resources.LargeIcons.DiagSetup.ico";
		/// <summary>
		/// These are manifest resource names, resolved by GetItemImage against the assembly of the
		/// builder's runtime type.
		/// </summary>
		public const string ANALOG_ICON_PATH = "EVTADOR.Revolution.revqube.Resources.LargeIcons.Analog.ico";
		public const string DIGITALIO_ICON_PATH = "EVTADOR.Revolution.revqube.Resources.LargeIcons.DigitalIO.ico";
		public const string SYSTEM_ICON_PATH    = "EVTADOR.Revolution.revqube.Resources.LargeIcons.System.ico";
		public const string PLATFORM_ICON_PATH  = "EVTADOR.Revolution.revqube.Resources.LargeIcons.Platform.ico";
		public const string CELL_ICON_PATH  = "EVTADOR.Revolution.revqube.Resources.LargeIcons.Cell.ico";
		public const string CORE_ICON_PATH  = "EVTADOR.Revolution.revqube.Resources.LargeIcons.Core.ico";
		public const string INFO_ICON_PATH  = "EVTADOR.Revolution.revqube.Resources.LargeIcons.Info.ico";
		
		/// <summary>
		/// Overridable
		/// Derived classes should call OnItemClicked(isArgs)
		/// </summary>
		protected virtual void OnItemClicked(ItemClickedEventArgs e)
		{
			// Does nothing when no handler is attached.
			if (ItemClickedEventHandlerDelegate != null)
				ItemClickedEventHandlerDelegate(this, e);
		}
		
		#region Event ItemClickedEventHandler
		
		// Event and Handler Declarations
		public delegate void ItemClickedEventHandler(object sender, ItemClickedEventArgs args);
		public event ItemClickedEventHandler ItemClicked
		{
			// The accessors route to the private delegate field, so OnItemClicked can test it for
			// null and invoke it.
			add {ItemClickedEventHandlerDelegate += value;}
			remove {ItemClickedEventHandlerDelegate -= value;}
		}

		private ItemClickedEventHandler ItemClickedEventHandlerDelegate;

		public class ItemClickedEventArgs : EventArgs
		{
			public readonly InterfaceHandler.IndicatorFeature Feature;
			public ItemClickedEventArgs(InterfaceHandler.IndicatorFeature FeatureIndicatorFeature)
			{
				Feature = FeatureIndicatorFeature;
			}
		}

		#endregion//event ItemClickedEventHandler

		#region IDisposable Members
		private bool m_disposed = false;

		protected NavigationBuilder(){}
		/// <summary>
		/// The finalizer only marks the object disposed, because Dispose(false) releases nothing
		/// else here.
		/// </summary>
		~NavigationBuilder()
		{
			Dispose(false);
		}

		/// <summary>
		/// Repeated calls return at once; finalization is suppressed only on an explicit Dispose.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (m_disposed)
			{
				return; 
			}
			if(disposing)
			{
				GC.SuppressFinalize(this);
			}
			m_disposed = true;
		}

		public void Dispose()
		{  
			Dispose(true);
		}

		#endregion//IDisposable Members

		#region Syncronize
		/// <summary>
		/// Trys activate the requested 'feature'.  If it is not successful,
		/// should throw an exception.
		/// </summary>
		/// <param name="indicatorFeature"></param>
		public virtual void Syncronize(InterfaceHandler.IndicatorFeature indicatorFeature){}

		#endregion//Syncronize

	}//End class NavigationBuilder

	#endregion//Class NavigationBuilder 

	public class NavigationBuilderNew : NavigationBuilder
	{
		private INavigationHost m_navHost;
		/// <summary>
		/// This id is negative, so it falls outside the ID range that m_navHost_NavigationItemClick
		/// forwards (e.ID &gt;= 0).
		/// </summary>
		const int CYLEDEX_GROUP_ID=-1;
		/// <summary>
		/// Maps a group id to its INavigationGroup; Syncronize reads the one cyleDex entry from it.
		/// </summary>
		private System.Collections.Hashtable m_groups = new System.Collections.Hashtable();

		public NavigationBuilderNew(INavigationHost navHost)
		{
			m_navHost = navHost;
			BuildFeatureBar();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// A new delegate for the same target and method compares equal, so this removes
				// the handler added in BuildFeatureBar.
				m_navHost.NavigationItemClick -= new NavigationItemClickEventHandler(m_navHost_NavigationItemClick);
				m_navHost.SuspendLayout();
				m_navHost.RemoveAll();
				// Leaves the host with an empty "cyleDex" group, which is not recorded in m_groups.
				m_navHost.AddGroup(CYLEDEX_GROUP_ID, "cyleDex", null);
				m_navHost.ResumeLayout();
			}
			base.Dispose (disposing);
		}

		private Image GetItemImage(string resourcePath)
		{
			Assembly entryAssembly = GetType().Assembly;
			// A null or empty path, or a resource missing from the assembly, yields null; a
			// missing resource also writes a trace line.
			if ((resourcePath != null) && (resourcePath != String.Empty))
			{
				Stream resourceStream = entryAssembly.GetManifestResourceStream(resourcePath);
				if (resourceStream != null)
					return Image.FromStream(resourceStream);
				else
					Trace.WriteLine("Can't read icon from resource stream:" + resourcePath);
			}
			return null;
		}
		
		private void BuildFeatureBar()
		{
			m_navHost.SuspendLayout();
			m_navHost.RemoveAll();

			// Add only new one
			INavigationGroup group = m_navHost.AddGroup(CYLEDEX_GROUP_ID, "cyleDex", null);
			// Runs once per instance from the constructor, because Hashtable.Add throws on a
			// duplicate key.
			m_groups.Add(CYLEDEX_GROUP_ID, group);
			
			// Item IDs are the integer values of IndicatorFeature, which the click handler casts
			// back.
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.Info,
				"cyleDex Info", GetItemImage(INFO_ICON_PATH), group);
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.Core,
				"Core", GetItemImage(CORE_ICON_PATH), group);
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.Cells,
				"Cells", GetItemImage(CELL_ICON_PATH), group);
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.Platforms,
				"Platforms", GetItemImage(PLATFORM_ICON_PATH), group);
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.Systems,
				"Systems", GetItemImage(SYSTEM_ICON_PATH), group);
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.DigitalIO,
				"Digital I/O", GetItemImage(DIGITALIO_ICON_PATH), group);
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.AnalogOutput,
				"Analog Outputs", GetItemImage(ANALOG_ICON_PATH), group);
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.DiagSetup,
				"Diagnostics Setup", GetItemImage(DIAG_ICON_PATH), group);

			
			m_navHost.ResumeLayout();
			
			// Subscribes only after the items exist.
			m_navHost.NavigationItemClick +=new NavigationItemClickEventHandler(m_navHost_NavigationItemClick);

		}
		private void m_navHost_NavigationItemClick(object sender, NavigationItemEventArgs e)
		{
			// Negative IDs are dropped; any other ID is cast to IndicatorFeature, even if it
			// matches no defined value.
			if (e.ID >=0) OnItemClicked(new ItemClickedEventArgs((InterfaceHandler.IndicatorFeature)e.ID));
		}

		public override void Syncronize(InterfaceHandler.IndicatorFeature indicatorFeature)
		{
			// Ignores the requested feature and always activates the cyleDex group.
			m_navHost.ActivateGroup((INavigationGroup)m_groups[CYLEDEX_GROUP_ID]);
		}

	}//End class NavigationBuilderNew

	public class NavigationMenuItem : MenuItem
	{
		public NavigationMenuItem(string text) : base(text) { }
		public NavigationMenuItem(string text, EventHandler onClick) : base(text, onClick) { }
		public NavigationMenuItem(string text, EventHandler onClick, Shortcut shortCut)
			: base(text, onClick, shortCut) { }
	}


}//End namespace
