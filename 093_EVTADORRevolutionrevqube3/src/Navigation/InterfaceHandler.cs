// From 066_EVTADORRevolutionrev682v114/src/Navigation/InterfaceHandler.cs (rev682 v1.14's), namespace renamed; its screens and menu cut to the qube3's (Scale General first).
using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.revqube3.Scale;
using EVTADOR.Revolution.revqube3.ScaleGeneral;
using EVTADOR.Revolution.revqube3.Communications;
using EVTADOR.Revolution.revqube3.SystemConfig;


namespace EVTADOR.Revolution.revqube3.Navigation
{
	/// <summary>
	/// Summary description for InterfaceHandler.
	/// </summary>
	public class InterfaceHandler:IDisposable
	{
		/// <summary>
		/// Tag of the Go To... entry; -1 lies outside the feature values 0 to 14, so the click
		/// handler can tell it from a screen entry.
		/// </summary>
		const int GOTO_MENU_ID = -1;
		private readonly Control m_controlParent;
		/// <summary>
		/// The page now shown; UpdateChild rebuilds it, and the side-bar handler compares against
		/// it to skip repeat clicks.
		/// </summary>
		private IndicatorFeature m_currentFeature = IndicatorFeature.ScalesGeneral;

		private bool m_disposed;

		private readonly Indicator m_indicator;

		private readonly NavigationBuilder m_navigation;

		private readonly Form m_parentForm;
		
		private MenuItem m_navMenu;

		public event EventHandler ChildChange;

		/// <summary>
		/// Order matters: the side bar is built and hooked before the first page loads; a null
		/// navHost makes the factory throw ArgumentException.
		/// </summary>
		public InterfaceHandler( Indicator indicator, Form parent, INavigationHost navHost, Control childHost)
		{
			m_parentForm = parent;
			m_controlParent = childHost;
			m_indicator = indicator;

			m_navigation = NavigationBuilderFactory.Create (navHost);
			m_navigation.ItemClicked += m_navigation_ItemClicked;
			BuildGotoMenu();
			// The first page matches the initial value of m_currentFeature, so a side-bar click on
			// Scale General is ignored until the page changes.
			LoadChild (GetChild (IndicatorFeature.ScalesGeneral));
		}

		public Control UserInterfaceControl { get; private set; }

		/// <summary>
		/// Raised after each page swap from the menu, dialog or side bar, not after UpdateChild or
		/// the first load.
		/// </summary>
		protected virtual void OnChildChange( EventArgs e)
		{
			ChildChange?.Invoke( this, e);
		}

		/// <summary>
		/// Adds nothing when the parent form lacks IParentMenu; otherwise fills entries at
		/// positions 0 to 7, with "-" captions between the groups, and hands the menu to the form
		/// at position 4.
		/// </summary>
		private void BuildGotoMenu()
		{
			var parent = m_parentForm as IParentMenu;
			if( null == parent)
				return;
			
			var p = parent;

			m_navMenu = new MenuItem("&Navigation");
			var index = 0;
			var item = new NavigationMenuItem("Go To...", GotoMenuItem_Clicked, Shortcut.CtrlY) { Tag = GOTO_MENU_ID };
			m_navMenu.MenuItems.Add(index, item);
			index++;

			item = new NavigationMenuItem("-");
			m_navMenu.MenuItems.Add(index, item);
			index++;
			
			item = new NavigationMenuItem ("Scale General", GotoMenuItem_Clicked) { Tag = IndicatorFeature.ScalesGeneral };
			m_navMenu.MenuItems.Add (index, item);
			index++;

			item = new NavigationMenuItem ("Scales", GotoMenuItem_Clicked) { Tag = IndicatorFeature.Scales };
			m_navMenu.MenuItems.Add (index, item);
			index++;

			item = new NavigationMenuItem("-");
			m_navMenu.MenuItems.Add(index, item);
			index++;

			item = new NavigationMenuItem ("Comm Ports", GotoMenuItem_Clicked) { Tag = IndicatorFeature.Communications };
			m_navMenu.MenuItems.Add (index, item);
			index++;

			item = new NavigationMenuItem("-");
			m_navMenu.MenuItems.Add(index, item);
			index++;

			item = new NavigationMenuItem("System Config", GotoMenuItem_Clicked) { Tag = IndicatorFeature.SystemConfig };
			m_navMenu.MenuItems.Add(index, item);

			p.AddMenuItem(4, m_navMenu);
		}

		/// <summary>
		/// Builds a new control on every call, for the four screens the menu, dialog and side bar
		/// offer; any other feature gives null. System Config also gets the parent form as
		/// IParentComm, null when the form lacks it.
		/// </summary>
		private Control GetChild (IndicatorFeature feature)
		{
			Control control = null;

			switch (feature)
			{
				case IndicatorFeature.ScalesGeneral:
					control = new ScaleGeneralControl (m_indicator);
					break;

				case IndicatorFeature.Scales:
					control = new ScalesControl (m_indicator);
					break;

				case IndicatorFeature.Communications:
					control = new CommControl (m_indicator);
					break;

				case IndicatorFeature.SystemConfig:
					control = new SystemConfigControl (m_indicator, m_parentForm as IParentComm);
					break;
			}
			return control;			
		}

		/// <summary>
		/// Unlike the side bar, menu choices reload the page even when it is already shown, then
		/// sync the side bar's open group; m_currentFeature is set before the swap, so it keeps the
		/// new value even when loading fails and the error is only traced.
		/// </summary>
		private void GotoMenuItem_Clicked (object sender, EventArgs e)
		{
			var mi = (NavigationMenuItem) sender;
			if( (int) mi.Tag != GOTO_MENU_ID)
			{
				m_parentForm.Refresh();
				m_currentFeature = (IndicatorFeature) mi.Tag;
				try
				{
					UnloadChild();
					LoadChild (GetChild(m_currentFeature));
					OnChildChange( new EventArgs());
					m_navigation.Synchronize( m_currentFeature);
				} catch( Exception err) {
					Trace.WriteLine(err.ToString());
				}

			}
			else
			{
				GoToForm dlg = null;
				try
				{
					// The using block disposes the dialog whether or not it returned OK.
					using (dlg = new GoToForm())
					{
						if (dlg.ShowDialog(m_parentForm) == DialogResult.OK)
						{
							m_parentForm.Refresh();
							m_currentFeature = dlg.SelectedFeature;
							try
							{
								UnloadChild();
								LoadChild(GetChild(m_currentFeature));
								OnChildChange(new EventArgs());
								m_navigation.Synchronize(m_currentFeature);
							}
							catch (Exception err)
							{
								Trace.WriteLine(err.ToString());
							}
						}
					}
				} finally {
					dlg = null;
				}
			}
		}
		
		/// <summary>
		/// Dock Fill sizes the control to the host, overriding the location set here; the control
		/// is recorded so UnloadChild can find and dispose it later.
		/// </summary>
		private void LoadChild (Control childControl)
		{
			m_parentForm.SuspendLayout ();
			childControl.Name = "ChildControl";
			childControl.Location = new Point (m_parentForm.Width, m_parentForm.Height / 2);
			childControl.TabIndex = 1;
			childControl.Dock = DockStyle.Fill;

			UserInterfaceControl = childControl;
			m_controlParent.Controls.Add (childControl);

			childControl.Parent = m_controlParent;
			m_parentForm.ResumeLayout (true);
		}
		
		/// <summary>
		/// Clicks on the page already shown are ignored; no Synchronize call follows, unlike the
		/// menu path.
		/// </summary>
		private void m_navigation_ItemClicked (object sender, NavigationBuilder.ItemClickedEventArgs args)
		{
			if( m_currentFeature == args.Feature)
				return;

			m_currentFeature = args.Feature;
			try
			{
				UnloadChild ();
				LoadChild (GetChild (m_currentFeature));
				OnChildChange( new EventArgs());
			} catch( Exception err) {
				Trace.WriteLine(err.ToString());
			}			
		}

		private void RemoveGotoMenu()
		{
			//If the main menu doesn't support IParentMenu interface, 
			//the goto menu doesn't exist. Therefore, no need to remove the menu.
			var parent = m_parentForm as IParentMenu;
			if( null == parent)
				return;
			
			if( null != m_navMenu)
				parent.RemoveMenuItem( m_navMenu);
		}
		
		/// <summary>
		/// Focus moves to the host before the page is removed and disposed, so the page being
		/// disposed does not hold it; a failed Dispose is traced and the reference still cleared.
		/// </summary>
		private void UnloadChild()
		{
			if( UserInterfaceControl != null)
			{
				m_controlParent.Focus();
				m_controlParent.Controls.Remove (UserInterfaceControl);
				try
				{
					UserInterfaceControl.Dispose();
				}
				catch (Exception e)
				{
					Trace.WriteLine(e.ToString());
				}
				UserInterfaceControl = null;
			}
		}
		#region IDisposable Members

		/// <summary>
		/// Runs once; the side bar is reset first, then menu and page; an exception skips the
		/// remaining steps but the handler is still marked disposed.
		/// </summary>
		public void Dispose()
		{
			if( !m_disposed)
			{
				try
				{
					m_navigation.Dispose();
					RemoveGotoMenu();
					UnloadChild();
				}
				catch( Exception e)
				{
					Trace.WriteLine(e.ToString());
				}
				m_disposed = true;
			}
		}

		#endregion

		/// <summary>
		/// Rebuilds the current page from scratch without raising ChildChange or syncing the side
		/// bar.
		/// </summary>
		public void UpdateChild()
		{
			UnloadChild();
			LoadChild (GetChild (m_currentFeature));
		}
	}
}
