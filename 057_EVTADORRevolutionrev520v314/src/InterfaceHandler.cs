// From 068_EVTADORRevolutionrev420v313/src/InterfaceHandler.cs, namespace renamed, with the screens the
// 520 has; the Calibration screen, first in its navigation, opens first.
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using System.Diagnostics;
using System.IO;

namespace EVTADOR.Revolution.rev520.v314
{
	/// <summary>
	/// Shows one feature page at a time inside the host control. Pages are chosen from the sidebar
	/// built by NavigationBuilderFactory or from a Navigation menu that is added when the parent
	/// form implements IParentMenu. Each switch disposes the old page, builds a new one bound to
	/// one of the indicator's child objects and then raises ChildChange.
	/// </summary>
	public class InterfaceHandler : IDisposable
	{
		public delegate void ChildChangeEventHandler(object sender, EventArgs args);
		
		public InterfaceHandler(	Indicator indicator,
									Form parent,
									INavigationHost navHost,
									Control childHost)
		{
			m_parentForm = parent;
			m_childHost = childHost;
			m_indicator = indicator;
			m_navigation = NavigationBuilderFactory.Create(navHost);
			// The sidebar handler is wired before the first page loads, so every sidebar click
			// goes through m_navigation_ItemClicked.
			m_navigation.ItemClicked += new EVTADOR.Revolution.rev520.v314.NavigationBuilder.ItemClickedEventHandler(m_navigation_ItemClicked);

			// When the parent form is not an IParentMenu, no menu is built and m_navMenu stays
			// null; RemoveGotoMenu checks for that.
			BuildGotoMenu();
			// m_currentFeature still holds its default, eCalibration (0), which matches this
			// first page, so a first sidebar click on Calibration is ignored.
			LoadChild(GetChild(IndicatorFeature.eCalibration));
		}

		#region IDisposable Members

		public void Dispose()
		{
			// The flag turns any repeated Dispose call into a no-op.
			if(!m_disposed)
			{
				// Teardown errors are traced and swallowed, so m_disposed is still set afterwards.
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
		/// <summary>
		/// Tag of the Go To... item. Being negative, it cannot match an IndicatorFeature value,
		/// which is how GotoMenuItem_Clicked tells the two kinds of item apart.
		/// </summary>
		private const int GOTO_MENU_ID = -1;
		private Indicator m_indicator;
		private NavigationBuilder m_navigation;
		/// <summary>
		/// Feature whose page is currently shown. Sidebar clicks are compared against it to skip
		/// rebuilding the same page.
		/// </summary>
		private IndicatorFeature m_currentFeature;
		private MenuItem m_navMenu;
		private Form m_parentForm;
		private bool m_disposed;

		#endregion

		/// <summary>
		/// Builds a new control on every call.
		/// </summary>
		private Control GetChild(IndicatorFeature Feature)
		{
			Control child = null;

			// A feature with no case returns null. LoadChild then throws a NullReferenceException,
			// which the navigation handlers trace.
			switch(Feature)
			{
				case IndicatorFeature.eCalibration:
					child = new EVTADOR.Revolution.rev520.v314.ScaleCalibrationControl(m_indicator.ScalesChild);
					break;

				case IndicatorFeature.eGeneral:
					child = new EVTADOR.Revolution.rev520.v314.GeneralControl(m_indicator.GeneralChild);
					break;

				case IndicatorFeature.eCommunications:
					child = new EVTADOR.Revolution.rev520.v314.CommControl(m_indicator.CommChild);
					break;

				case IndicatorFeature.eAnalogOut:
					child = new EVTADOR.Revolution.rev520.v314.AnalogControl(m_indicator.AnalogChild);
					break;

				case IndicatorFeature.eStreamFormatting:
					child = new EVTADOR.Revolution.rev520.v314.StreamControl(m_indicator.StreamChild);
					break;

				case IndicatorFeature.ePrompts:
					child = new EVTADOR.Revolution.rev520.v314.PromptsControl(m_indicator.PromptsChild);
					break;
			}

			return child;
		}

		private void LoadChild(Control childControl)
		{
			// Layout is suspended while the page is set up and added. It is resumed with a forced
			// layout so the Fill dock is applied once.
			m_parentForm.SuspendLayout();

			childControl.Name = "ChildControl";
			// This position is replaced by the Fill docking once the host lays out the control.
			childControl.Location = new System.Drawing.Point(m_parentForm.Width, m_parentForm.Height/2);
			childControl.TabIndex = 1;
			childControl.Dock = System.Windows.Forms.DockStyle.Fill;

			// Stored before it is added, so UnloadChild and UserInterfaceControl see the new page.
			m_ChildControl = childControl;

			m_childHost.Controls.Add(childControl);
			childControl.Parent = m_childHost;

			m_parentForm.ResumeLayout(true);
		}

		private void UnloadChild()
		{
			if(m_ChildControl!=null)
			{
				m_childHost.Focus(); //transfer focus off of ChildControl's controls so they won't get validated.
				m_childHost.Controls.Remove(m_ChildControl);
				try
				{
					// A failing Dispose is only traced, so the field is still cleared below and a
					// new page can load.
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

		private void m_navigation_ItemClicked(object sender, NavigationBuilder.ItemClickedEventArgs args)
		{
			// Clicking the page already shown leaves it in place instead of rebuilding it.
			if(m_currentFeature == args.Feature)
				return;

			// The feature is recorded before the swap. If loading then throws, m_currentFeature
			// already names the new feature, and a later sidebar click on it is ignored.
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

		private void GotoMenuItem_Clicked(object sender, System.EventArgs e)
		{
			// The cast holds because BuildGotoMenu attaches this handler only to
			// NavigationMenuItem objects.
			NavigationMenuItem menu = (NavigationMenuItem)sender;

			// The int cast reads both the int Go To tag and the boxed IndicatorFeature tags, since
			// the enum's underlying type is int.
			if((int)menu.Tag != GOTO_MENU_ID)
			{
				m_parentForm.Refresh();

				m_currentFeature = (IndicatorFeature)menu.Tag;

				try
				{
					UnloadChild();
					LoadChild(GetChild(m_currentFeature));
					OnChildChange(new EventArgs());
					// Menu navigation does not go through the sidebar, so the sidebar is
					// synchronized to the new feature here. The sidebar route needs no such call
					// because the click came from it.
					m_navigation.Syncronize(m_currentFeature);
				}
				catch(Exception ex)
				{
					Trace.WriteLine(ex.ToString());
				}
			}
			else
			{
				// The using block disposes the dialog whether or not OK was chosen; Cancel leaves
				// the current page as it is.
				using(GoToForm gotoForm = new GoToForm())
				{
					if(gotoForm.ShowDialog(m_parentForm)== DialogResult.OK)
					{
						m_parentForm.Refresh();

						m_currentFeature = gotoForm.SelectedFeature;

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
				}
			}
		}

		private void BuildGotoMenu()
		{
			if(m_parentForm is IParentMenu)
			{
				IParentMenu parentForm = (IParentMenu) m_parentForm;
				
				m_navMenu = new MenuItem( "&Navigation" );
				
				NavigationMenuItem navMenuItem;
				// The index grows by one per item, so items appear in the order they are added: Go
				// To, separator, Calibration, separator, Program, Comm Ports, Analog Output,
				// separator, Stream Editor, separator, Prompts.
				int menuCurrentIndex = 0;
				navMenuItem = new NavigationMenuItem("Go To...", new System.EventHandler(GotoMenuItem_Clicked), Shortcut.CtrlY);
				navMenuItem.Tag = GOTO_MENU_ID;
				m_navMenu.MenuItems.Add(menuCurrentIndex,navMenuItem);
				menuCurrentIndex++;

				navMenuItem = new NavigationMenuItem("-");
				m_navMenu.MenuItems.Add(menuCurrentIndex,navMenuItem);
				menuCurrentIndex++;

				navMenuItem = new NavigationMenuItem("Calibration", new System.EventHandler(GotoMenuItem_Clicked));
				navMenuItem.Tag = IndicatorFeature.eCalibration;
				m_navMenu.MenuItems.Add(menuCurrentIndex,navMenuItem);
				menuCurrentIndex++;

				navMenuItem = new NavigationMenuItem("-");
				m_navMenu.MenuItems.Add(menuCurrentIndex,navMenuItem);
				menuCurrentIndex++;

				navMenuItem = new NavigationMenuItem("Program", new System.EventHandler(GotoMenuItem_Clicked));
				navMenuItem.Tag = IndicatorFeature.eGeneral;
				m_navMenu.MenuItems.Add(menuCurrentIndex, navMenuItem);
				menuCurrentIndex++;

				navMenuItem = new NavigationMenuItem("Comm Ports", new System.EventHandler(GotoMenuItem_Clicked));
				navMenuItem.Tag = IndicatorFeature.eCommunications;
				m_navMenu.MenuItems.Add(menuCurrentIndex,navMenuItem);
				menuCurrentIndex++;

				navMenuItem = new NavigationMenuItem("Analog Output", new System.EventHandler(GotoMenuItem_Clicked));
				navMenuItem.Tag = IndicatorFeature.eAnalogOut;
				m_navMenu.MenuItems.Add(menuCurrentIndex,navMenuItem);
				menuCurrentIndex++;

				navMenuItem = new NavigationMenuItem("-");
				m_navMenu.MenuItems.Add(menuCurrentIndex, navMenuItem);
				menuCurrentIndex++;

				navMenuItem = new NavigationMenuItem("Stream Editor", new System.EventHandler(GotoMenuItem_Clicked));
				navMenuItem.Tag = IndicatorFeature.eStreamFormatting;
				m_navMenu.MenuItems.Add(menuCurrentIndex,navMenuItem);
				menuCurrentIndex++;

				navMenuItem = new NavigationMenuItem("-");
				m_navMenu.MenuItems.Add(menuCurrentIndex,navMenuItem);
				menuCurrentIndex++;

				navMenuItem = new NavigationMenuItem("Prompts", new System.EventHandler(GotoMenuItem_Clicked));
				navMenuItem.Tag = IndicatorFeature.ePrompts;
				m_navMenu.MenuItems.Add(menuCurrentIndex,navMenuItem);
				menuCurrentIndex++;
				
				// The finished Navigation menu is inserted at position 4 of the parent form's menu
				// through IParentMenu.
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
		
		public void UpdateChild()
		{
			// Re-enables the parent form and rebuilds the current page, so the new control is
			// created from the child object as it stands now.
			m_parentForm.Enabled = true;
			UnloadChild();

			LoadChild(GetChild(m_currentFeature));
		}

		/// <summary>
		/// Null after UnloadChild until the next LoadChild.
		/// </summary>
		public Control UserInterfaceControl
		{
			get{ return m_ChildControl; }
		}

		#region enums
		/// <summary>
		/// Values double as sidebar item IDs and menu tags, so they must stay non-negative:
		/// negative IDs are sidebar group headers and -1 is the Go To tag.
		/// </summary>
		public enum IndicatorFeature
		{
			/// <summary>
			/// eCalibration is 0, the default of m_currentFeature, which makes it the page the
			/// constructor opens first.
			/// </summary>
			eCalibration,
			eGeneral,
			eCommunications,
			eAnalogOut,
			eStreamFormatting,
			ePrompts
		}
		#endregion
	}
}
