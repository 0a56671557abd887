// From 068_EVTADORRevolutionrev420v313/src/InterfaceHandler.cs, namespace renamed; its one page is the comm ports (no Go To dialog for one page).
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using System.Diagnostics;
using System.IO;

namespace EVTADOR.Revolution.rev420.forklift
{
	/// <summary>
	/// Keeps one page at a time in the child host. It keeps the sidebar builder and a Navigation
	/// menu in step with that page, and swaps the page when either one is used.
	/// </summary>
	public class InterfaceHandler : IDisposable
	{
		/// <summary>
		/// Signature of the ChildChange event, which is raised after the sidebar or the menu swaps
		/// the page.
		/// </summary>
		public delegate void ChildChangeEventHandler(object sender, EventArgs args);
		
		/// <summary>
		/// The order of steps matters here: the sidebar is filled and the menu is added before the
		/// first page is loaded, so both are in place when that page appears.
		/// </summary>
		public InterfaceHandler(	Indicator indicator,
									Form parent,
									INavigationHost navHost,
									Control childHost)
		{
			m_parentForm = parent;
			m_childHost = childHost;
			m_indicator = indicator;
			// The factory throws ArgumentException unless navHost is an INavigationHost.
			m_navigation = NavigationBuilderFactory.Create(navHost);
			m_navigation.ItemClicked += new EVTADOR.Revolution.rev420.forklift.NavigationBuilder.ItemClickedEventHandler(m_navigation_ItemClicked);

			BuildGotoMenu();
			// m_currentFeature still holds its default, eCommunications (0), which matches this
			// first page, so a first sidebar click on Comm Ports is ignored.
			LoadChild(GetChild(IndicatorFeature.eCommunications));
		}

		#region IDisposable Members

		public void Dispose()
		{
			// Makes a second Dispose call do nothing.
			if(!m_disposed)
			{
				// Any exception from cleanup is only traced, and m_disposed is still set, so
				// cleanup is never tried again.
				try
				{
					m_navigation.Dispose();
	
					RemoveGotoMenu();
					UnloadChild();
				}
				catch(Exception ex)
				{
					Trace.WriteLine(ex.ToString());
				}
				m_disposed = true;
			}
		}

		#endregion

		#region member variables
		private Control m_ChildControl;
		private Control m_childHost;
		private Indicator m_indicator;
		private NavigationBuilder m_navigation;
		/// <summary>
		/// Compared with each clicked sidebar item so the page already shown is not rebuilt.
		/// </summary>
		private IndicatorFeature m_currentFeature;
		/// <summary>
		/// Stays null when the parent form does not implement IParentMenu, and RemoveGotoMenu
		/// checks for that.
		/// </summary>
		private MenuItem m_navMenu;
		private Form m_parentForm;
		private bool m_disposed;

		#endregion

		/// <summary>
		/// Builds a new control on every call.
		/// </summary>
		private Control GetChild(IndicatorFeature Feature)
		{
			// Only eCommunications has a case, so any other value returns null.
			Control child = null;

			switch(Feature)
			{
				case IndicatorFeature.eCommunications:
					child = new EVTADOR.Revolution.rev420.forklift.CommControl(m_indicator.CommChild);
					break;
			}

			return child;
		}

		private void LoadChild(Control childControl)
		{
			// Layout of the parent is suspended while the child is set up and added, then resumed
			// with a forced layout pass.
			m_parentForm.SuspendLayout();

			childControl.Name = "ChildControl";
			// Dock Fill below makes the host's layout set the final bounds, so this Location does
			// not hold once docked.
			childControl.Location = new System.Drawing.Point(m_parentForm.Width, m_parentForm.Height/2);
			childControl.TabIndex = 1;
			childControl.Dock = System.Windows.Forms.DockStyle.Fill;

			m_ChildControl = childControl;

			m_childHost.Controls.Add(childControl);
			childControl.Parent = m_childHost;

			m_parentForm.ResumeLayout(true);
		}

		private void UnloadChild()
		{
			// The field is null when no page is loaded, so repeated calls, including the one from
			// Dispose, do nothing.
			if(m_ChildControl!=null)
			{
				m_childHost.Focus(); //transfer focus off of ChildControl's controls so they won't get validated.
				m_childHost.Controls.Remove(m_ChildControl);
				try
				{
					// A failure to dispose is traced, and the reference is still cleared, so the
					// next load starts from a fresh control.
					m_ChildControl.Dispose();
				}
				catch(Exception ex)
				{
					Trace.WriteLine(ex.ToString());
				}
				m_ChildControl=null;
			}
		}

		#region events
		public event ChildChangeEventHandler ChildChange;

		protected virtual void OnChildChange(EventArgs e)
		{
			if(ChildChange != null)
			{
				ChildChange(this, e);
			}
		}
		#endregion

		#region event Listeners

		/// <summary>
		/// Errors are traced and not rethrown, and m_currentFeature has already been updated when
		/// they happen.
		/// </summary>
		private void m_navigation_ItemClicked(object sender, NavigationBuilder.ItemClickedEventArgs args)
		{
			if(m_currentFeature == args.Feature)
				return;

			m_currentFeature = args.Feature;

			try
			{
				UnloadChild();
				LoadChild(GetChild(m_currentFeature));
				OnChildChange(new EventArgs());
			}
			catch(Exception ex)
			{
				Trace.WriteLine(ex.ToString());
			}
		}
		#endregion

		#region support functions

		/// <summary>
		/// Unlike the sidebar path, this rebuilds the page even when it is already shown, then asks
		/// the sidebar to show the matching group.
		/// </summary>
		private void GotoMenuItem_Clicked(object sender, System.EventArgs e)
		{
			NavigationMenuItem menu = (NavigationMenuItem)sender;

			m_parentForm.Refresh();

			// Needs each menu item's Tag to be an IndicatorFeature, as BuildGotoMenu sets it. Any
			// other Tag type throws InvalidCastException here, outside the try.
			m_currentFeature = (IndicatorFeature)menu.Tag;

			try
			{
				UnloadChild();
				LoadChild(GetChild(m_currentFeature));
				OnChildChange(new EventArgs());
				m_navigation.Syncronize(m_currentFeature);
			}
			catch(Exception ex)
			{
				Trace.WriteLine(ex.ToString());
			}
		}

		private void BuildGotoMenu()
		{
			// The menu is added only for forms that implement IParentMenu, which the parent then
			// places at position 4.
			if(m_parentForm is IParentMenu)
			{
				IParentMenu parentForm = (IParentMenu) m_parentForm;
				
				m_navMenu = new MenuItem( "&Navigation" );
				
				NavigationMenuItem navMenuItem = new NavigationMenuItem("Comm Ports", new System.EventHandler(GotoMenuItem_Clicked));
				navMenuItem.Tag = IndicatorFeature.eCommunications;
				m_navMenu.MenuItems.Add(0,navMenuItem);
				
				parentForm.AddMenuItem(4, m_navMenu);
			}
		}

		private void RemoveGotoMenu()
		{
			if(m_parentForm is IParentMenu) 
			{
				if(m_navMenu != null)
				{
					((IParentMenu)m_parentForm).RemoveMenuItem(m_navMenu);
				}
			}
		}
		#endregion
		
		/// <summary>
		/// Re-enables the parent form and builds a fresh copy of the current page without raising
		/// ChildChange.
		/// </summary>
		public void UpdateChild()
		{
			m_parentForm.Enabled = true;
			UnloadChild();

			LoadChild(GetChild(m_currentFeature));
		}

		/// <summary>
		/// The page now loaded, or null after an unload or Dispose.
		/// </summary>
		public Control UserInterfaceControl
		{
			get{ return m_ChildControl; }
		}

		#region enums
		/// <summary>
		/// Values double as sidebar item IDs and menu tags, so they must stay non-negative:
		/// negative IDs are sidebar group headers.
		/// </summary>
		public enum IndicatorFeature
		{
			eCommunications
		}
		#endregion
	}
}
