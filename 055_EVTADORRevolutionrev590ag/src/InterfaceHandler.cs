/*
 * Shows one of seven indicator configuration screens at a time inside a host panel and swaps
 * between them. The constructor creates the feature bar through the factory and subscribes to its
 * clicks. It adds a Navigation menu when the parent form implements IParentMenu, then loads the
 * Indicator Info screen. Every switch, whether it comes from the bar, a menu item or the Go To
 * dialog, runs the same steps in order: UnloadChild disposes the current control, GetChild builds
 * the new one, LoadChild docks it into the host, and ChildChange is raised. m_currentFeature and
 * m_childControl hold the state that all these paths share.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;

namespace EVTADOR.Revolution.rev590ag
{
	/// <summary>
	/// Abstraction layer between switching user interface modules
	/// </summary>
	public class InterfaceHandler : IDisposable
	{
		public delegate void ChildChangeEventHandler(object sender,EventArgs args);

		/// <summary>
		/// The values 0 through 6, in declaration order, are also the item IDs the feature bar
		/// reports, and those IDs are cast straight to this type. Keep this order in step with the
		/// IDs used in NavigationBuilderNew.BuildFeatureBar.
		/// </summary>
		public enum IndicatorFeature : int
		{
			eIndicatorInfo,
			eScales,
			eCalibration,
			eGeneral,
			eCommunications,
			eTicketInfo,
			eTicketEditor
		}

		/// <summary>
		/// This is the Tag of the Go To entry. Because -1 lies outside the 0–6 feature range,
		/// GotoMenuItem_Clicked can tell it apart from the feature tags.
		/// </summary>
		private const int GOTO_MENU_ID = -1;
		private NavigationBuilder m_navigation = null;
		private System.Windows.Forms.Form m_parentForm = null;
		private System.Windows.Forms.Control m_childControl = null;
		private System.Windows.Forms.Control m_childHost = null;
		private Indicator m_indicator;
		/// <summary>
		/// Holds the feature whose control is loaded now. It starts at Indicator Info to match the
		/// control the constructor loads first.
		/// </summary>
		private IndicatorFeature m_currentFeature = IndicatorFeature.eIndicatorInfo;
		/// <summary>
		/// Kept so that RemoveGotoMenu removes the same instance that was added. It stays null when
		/// the parent form does not implement IParentMenu.
		/// </summary>
		private MenuItem m_navMenu = null;

		private bool m_disposed = false;

		public InterfaceHandler (Indicator indicator, System.Windows.Forms.Form parent, EVTADOR.Revolution.Interfaces.INavigationHost navHost, System.Windows.Forms.Control childHost)
		{
			m_parentForm = parent;
			m_childHost = childHost;
			m_indicator = indicator;
			// The factory throws ArgumentException when navHost is null, because its type test
			// fails on null.
			m_navigation = NavigationBuilderFactory.Create(navHost);
			m_navigation.ItemClicked += new NavigationBuilder.ItemClickedEventHandler(m_navigation_ItemClicked);
			this.BuildGotoMenu();
			this.LoadChild(this.GetChild(IndicatorFeature.eIndicatorInfo));
		}

		#region IDisposable Members

		/// <summary>
		/// Teardown runs once, in this order: bar, menu, child control. An exception from any step
		/// is traced and skips the steps after it, but the flag is still set, so a later call does
		/// nothing.
		/// </summary>
		public void Dispose()
		{
			if (!this.m_disposed)
			{
				try
				{
					this.m_navigation.Dispose();
					this.RemoveGotoMenu();
					this.UnloadChild();
				}
				catch(Exception ex)
				{
					Trace.WriteLine(ex.ToString());
				}

				m_disposed = true;
			}
		}

		#endregion

		/// <summary>
		/// Builds a new control on every call and passes it the indicator's matching child object.
		/// The ticket editor also gets the model number and the parent form as IChildStatus, which
		/// is null if the form does not implement that interface. A value outside the seven cases
		/// returns null.
		/// </summary>
		private System.Windows.Forms.Control GetChild(IndicatorFeature Feature)
		{
			Control ctl = null;

			switch(Feature)
			{

				case IndicatorFeature.eIndicatorInfo:
					ctl = new IndicatorInfoControl(m_indicator);
					break;
				case IndicatorFeature.eScales:
					ctl = new ScalesControl(m_indicator.ScalesChild);
					break;
				case IndicatorFeature.eCalibration:
					ctl = new ScaleCalibrationControl(m_indicator.ScalesChild);
					break;
				case IndicatorFeature.eGeneral:
					ctl = new GeneralControl(m_indicator.GeneralChild);
					break;
				case IndicatorFeature.eCommunications:
					ctl = new CommControl(m_indicator.CommChild);
					break;
				case IndicatorFeature.eTicketInfo:
					ctl = new TktInfoControl(m_indicator.TicketChild);
					break;
				case  IndicatorFeature.eTicketEditor:
					ctl = new TicketEditorControl(m_indicator.TicketChild,m_indicator.ModelNumber,m_parentForm as EVTADOR.Revolution.Interfaces.IChildStatus);
					break;
			}

			return ctl;
		}

		/// <summary>
		/// Fills the host panel with the control and records it as m_childControl. Layout on the
		/// parent form is suspended while the properties are set, then resumed with an immediate
		/// layout pass.
		/// </summary>
		private void LoadChild(System.Windows.Forms.Control childControl)
		{
			m_parentForm.SuspendLayout();

			childControl.Name = "ChildControl";
			childControl.Location = new System.Drawing.Point(m_parentForm.Width,m_parentForm.Height/2);
			childControl.TabIndex = 1;
			childControl.Dock = DockStyle.Fill;
			m_childControl = childControl;

			m_childHost.Controls.Add(childControl);
			childControl.Parent = m_childHost;
			m_parentForm.ResumeLayout(true);

		}

		/// <summary>
		/// Does nothing when no control is loaded. The control is removed from the host before it
		/// is disposed, and a failing Dispose is only traced. The field is cleared in every case,
		/// so the next LoadChild starts from an empty host.
		/// </summary>
		private void UnloadChild()
		{
			if(m_childControl != null)
			{
				// Moves the focus onto the host panel so pending validation is written
				m_childHost.Focus();
				this.m_childHost.Controls.Remove(m_childControl);
				try
				{
					this.m_childControl.Dispose();
				}
				catch (Exception ex)
				{
					Trace.WriteLine(ex.ToString());
				}
				this.m_childControl = null;

			}
		}



		/// <summary>
		/// Runs only when the parent form implements IParentMenu. Every item that has a handler
		/// routes to GotoMenuItem_Clicked and carries either GOTO_MENU_ID or an IndicatorFeature in
		/// its Tag. The separators get no handler and no tag.
		/// </summary>
		private void BuildGotoMenu()
		{
			if(m_parentForm is EVTADOR.Revolution.Interfaces.IParentMenu )
			{
				EVTADOR.Revolution.Interfaces.IParentMenu menuForm = (EVTADOR.Revolution.Interfaces.IParentMenu)m_parentForm;
				m_navMenu = new MenuItem("&Navigation");
				NavigationMenuItem item;
				int index = 0;

				item = new NavigationMenuItem("Go To...",new EventHandler(this.GotoMenuItem_Clicked),Shortcut.CtrlY);
				item.Tag = GOTO_MENU_ID;
				m_navMenu.MenuItems.Add(index,item);
				index++;

				item = new NavigationMenuItem("-");
				m_navMenu.MenuItems.Add(index,item);
				index++;

				item = new NavigationMenuItem("Indicator Info",new EventHandler(this.GotoMenuItem_Clicked));
				item.Tag = IndicatorFeature.eIndicatorInfo;
				m_navMenu.MenuItems.Add(index,item);
				index++;

				item = new NavigationMenuItem("Scale",new EventHandler(this.GotoMenuItem_Clicked));
				item.Tag = IndicatorFeature.eScales;
				m_navMenu.MenuItems.Add(index,item);
				index++;

				item = new NavigationMenuItem("Calibration",new EventHandler(this.GotoMenuItem_Clicked));
				item.Tag = IndicatorFeature.eCalibration;
				m_navMenu.MenuItems.Add(index,item);
				index++;

				item = new NavigationMenuItem("-");
				m_navMenu.MenuItems.Add(index,item);
				index++;

				item = new NavigationMenuItem("Program",new EventHandler(this.GotoMenuItem_Clicked));
				item.Tag = IndicatorFeature.eGeneral;
				m_navMenu.MenuItems.Add(index,item);
				index++;

				item = new NavigationMenuItem("Comm Port",new EventHandler(this.GotoMenuItem_Clicked));
				item.Tag = IndicatorFeature.eCommunications;
				m_navMenu.MenuItems.Add(index,item);
				index++;

				item = new NavigationMenuItem("-");
				m_navMenu.MenuItems.Add(index,item);
				index++;

				item = new NavigationMenuItem("Ticket Information",new EventHandler(this.GotoMenuItem_Clicked));
				item.Tag = IndicatorFeature.eTicketInfo;
				m_navMenu.MenuItems.Add(index,item);
				index++;

				item = new NavigationMenuItem("Ticket Editor",new EventHandler(this.GotoMenuItem_Clicked));
				item.Tag = IndicatorFeature.eTicketEditor;
				m_navMenu.MenuItems.Add(index,item);
				index++;

				menuForm.AddMenuItem(4,m_navMenu);
			}

		}

		/// <summary>
		/// Mirrors BuildGotoMenu and does nothing when no menu was added.
		/// </summary>
		private void RemoveGotoMenu()
		{
			if(m_parentForm is EVTADOR.Revolution.Interfaces.IParentMenu && m_navMenu != null)
			{
				((EVTADOR.Revolution.Interfaces.IParentMenu)m_parentForm).RemoveMenuItem(m_navMenu);
			}
		}

		#region ChangeEvents
		public event ChildChangeEventHandler ChildChange;
		protected virtual void OnChildChange(EventArgs e)
		{
			if(this.ChildChange != null)
			{
				ChildChange(this,e);
			}
		}
		#endregion

		#region EventHandlers
		/// <summary>
		/// A bar click on the feature already shown is ignored. No Syncronize call is needed here,
		/// since the click came from the bar itself. If the swap throws, the error is traced while
		/// m_currentFeature already holds the new feature.
		/// </summary>
		private void m_navigation_ItemClicked(object sender, NavigationBuilder.ItemClickedEventArgs args)
		{
			if(m_currentFeature == args.Feature)
			{
				// We're already there
				return;
			}

			m_currentFeature = args.Feature;

			try
			{
				UnloadChild();
				LoadChild(this.GetChild(m_currentFeature));
				OnChildChange(new EventArgs());
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.ToString());
			}

		}
		#endregion
		#region MenuEvents
		/// <summary>
		/// Unlike a bar click, a menu choice reloads the screen even when that feature is already
		/// shown, and then calls Syncronize so the bar matches. For example, choosing Calibration
		/// loads a ScaleCalibrationControl and activates the Scale group.
		/// </summary>
		private void GotoMenuItem_Clicked(object sender, System.EventArgs e)
		{
			NavigationMenuItem item = (NavigationMenuItem)sender;
			// Are we handling the special goto case
			if((int)item.Tag != GOTO_MENU_ID)
			{
				m_parentForm.Refresh();
				m_currentFeature = (IndicatorFeature)item.Tag;
				try
				{
					UnloadChild();
					LoadChild(this.GetChild(m_currentFeature));
					OnChildChange(new EventArgs());
					m_navigation.Syncronize(m_currentFeature);
				}
				catch (Exception ex)
				{
					Trace.WriteLine(ex.ToString());
				}
			}
			else
			{
				// Handle the goto...
				using(GoToForm gotoForm = new GoToForm())
				{
					// Cancelling the dialog leaves the current control in place, and the using
					// block disposes the dialog either way.
					if(gotoForm.ShowDialog(m_parentForm) == DialogResult.OK)
					{
						m_parentForm.Refresh();
						m_currentFeature = gotoForm.SelectedFeature;
						try
						{
							UnloadChild();
							LoadChild(this.GetChild( m_currentFeature));
							OnChildChange(new EventArgs());
							m_navigation.Syncronize(m_currentFeature);
						}
						catch (Exception ex)
						{
							Trace.WriteLine(ex.ToString());
						}
					}
				}

			}

		}
		#endregion

		/// <summary>
		/// Rebuilds the control for the current feature and re-enables the parent form. Unlike the
		/// navigation paths, it raises no ChildChange and does not synchronise the bar.
		/// </summary>
		public void UpdateChild()
		{
			m_parentForm.Enabled = true;
			UnloadChild();
			LoadChild(this.GetChild(m_currentFeature));
		}

		#region Controlled properties for child embedded windows
		/// <summary>
		/// Returns null between an UnloadChild and the LoadChild that follows it, and after
		/// Dispose.
		/// </summary>
		public System.Windows.Forms.Control UserInterfaceControl
		{
			get
			{
				return m_childControl;
			}
		}
		public System.Windows.Forms.Form ParentForm
		{
			get
			{
				return m_parentForm;
			}
		}
		public System.Windows.Forms.Control ParentControl
		{
			get
			{
				return m_childHost;
			}
		}
		#endregion
	}
}
