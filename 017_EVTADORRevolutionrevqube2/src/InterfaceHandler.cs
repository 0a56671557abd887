// From 073_EVTADORRevolutionrev1280v307cyle/src/InterfaceHandler.cs, namespace renamed; the digital I/O section named as 017's Indicator names it (DigIOChild).
namespace EVTADOR.Revolution.revqube2 {
	using System;
	using System.Windows.Forms;
	using EVTADOR.Revolution.Interfaces;

	/// <summary>
	/// Swaps one configuration panel at a time into the child host control, chosen by
	/// IndicatorFeature from the navigation control, the Navigation menu or the Go To dialog. It
	/// also adds Navigation and Interactive menus to the parent form when that form implements
	/// IParentMenu. Each swap disposes the old panel and builds a new one bound to the matching
	/// section of the indicator.
	/// </summary>
	public class InterfaceHandler : IDisposable {
		/// <summary>
		/// Each value is stored as a menu item Tag and mapped by GetChild to a new panel;
		/// eIndicatorInfo is 0, which is also the default of m_currentFeature.
		/// </summary>
		public enum IndicatorFeature {
			eIndicatorInfo,
			eScales,
			eMasterSlave,
			eGeneral,
			eCommunications,
			eDigitalIO,
			eTicketEditor,
			eSetpointDefinition,
			eLoadcells,
			eLoadcellAssignment,
			eStreamFormatting,
			eDiagnostics
		}

		public enum InteractiveFeature {
			Diagnostics,
			SimulatedCell
		}

		#region Delegates

		public delegate void ChildChangeEventHandler(object sender, EventArgs args);

		#endregion

		#region Fields

		/// <summary>
		/// Tag of the Go To... item. Feature items carry IndicatorFeature values, which start at 0,
		/// so -1 cannot match any of them when GotoMenuItem_Clicked compares the unboxed tag as
		/// int.
		/// </summary>
		private const int GOTO_MENU_ID = -1;
		/// <summary>
		/// Backing delegate for ChildChange; it stays null while no handler is attached, which
		/// OnChildChange checks.
		/// </summary>
		private ChildChangeEventHandler m_childChangeEventHandlerDelegate;
		private readonly Control m_childHost;
		/// <summary>
		/// Feature of the panel now shown. Its default is eIndicatorInfo, the panel the constructor
		/// loads, so a first navigation click on that feature is ignored as a repeat.
		/// </summary>
		private IndicatorFeature m_currentFeature;
		private bool m_disposed;
		private readonly Indicator m_indicator;
		/// <summary>
		/// Both menus stay null when the parent form does not implement IParentMenu, and the Remove
		/// methods test for that.
		/// </summary>
		private MenuItem m_interactiveMenu;
		private readonly NavigationBuilder m_navigation;
		private MenuItem m_navMenu;
		private readonly Form m_parentForm;

		#endregion

		#region Constructors

		/// <summary>
		/// Order matters: the navigation control is created and wired before the menus are added,
		/// and the first panel is loaded last, once m_childHost is set. No ChildChange event is
		/// raised for this first panel.
		/// </summary>
		public InterfaceHandler(Indicator indicator, Form parent, INavigationHost navHost, Control childHost) {
			// The parent and child controls
			m_parentForm = parent;
			m_childHost = childHost;

			m_indicator = indicator;

			m_navigation = NavigationBuilderFactory.Create(navHost);
			m_navigation.ItemClicked += m_navigation_ItemClicked;

			BuildGotoMenu();
			BuildInteractiveMenu();
			LoadChild(GetChild(IndicatorFeature.eIndicatorInfo));
		}

		#region IDisposable Members

		/// <summary>
		/// All steps run inside one try, so an exception from one step skips the steps after it and
		/// is only traced. m_disposed is set either way, so a second call does nothing.
		/// </summary>
		public void Dispose() {
			// Dispose of resources.
			if (!m_disposed) {
				try {
					m_navigation.Dispose();
					RemoveGotoMenu();
					RemoveInteractiveMenu();
					UnloadChild();
				}
				catch (Exception e) {
					System.Diagnostics.Trace.WriteLine(e.ToString());
				}

				m_disposed = true;
			}
		}

		#endregion

		#endregion

		#region Properties

		/// <summary>
		/// The UserControl across which all user interactions take place, primarily the configuration panels... 
		/// this is the one displayed when the user is working with indicator information.
		/// </summary>
		public Control UserInterfaceControl { get; private set; }

		#endregion Properties

		#region Events

		/// <summary>
		/// Explicit accessors over m_childChangeEventHandlerDelegate. The event is raised after
		/// each panel swap from navigation or menus, but not by the constructor or UpdateChild.
		/// </summary>
		public event ChildChangeEventHandler ChildChange {
			add { m_childChangeEventHandlerDelegate += value; }
			remove { m_childChangeEventHandlerDelegate -= value; }
		}

		#endregion

		#region Methods

		protected virtual void OnChildChange(EventArgs e) {
			m_childChangeEventHandlerDelegate?.Invoke(this, e);
		}

		/// <summary>
		/// Builds a new control on every call, each bound to its section of m_indicator. A value
		/// with no case returns null, and LoadChild uses the result without a null check, so
		/// callers must pass a value that has a case.
		/// </summary>
		private Control GetChild(IndicatorFeature feature) {
			Control childControl = null;

			switch (feature) {
				case IndicatorFeature.eIndicatorInfo:
					childControl = new IndicatorInfoControl(m_indicator);
					break;
				case IndicatorFeature.eScales:
					childControl = new ScalesControl(m_indicator.ScalesChild);
					break;
				case IndicatorFeature.eMasterSlave:
					childControl = new MasterSlaveControl(m_indicator.MasterSlaveChild);
					break;
				case IndicatorFeature.eGeneral:
					childControl = new GeneralControl(m_indicator.GeneralChild);
					break;
				case IndicatorFeature.eCommunications:
					childControl = new CommControl(m_indicator.CommChild);
					break;
				case IndicatorFeature.eLoadcells:
					childControl = new LoadcellsControl(m_indicator.LoadcellChild);
					break;
				case IndicatorFeature.eLoadcellAssignment:
					childControl = new ScaleLoadcellAssignmentControl(m_indicator.ScaleLoadcellAssignmentChild);
					break;
				case IndicatorFeature.eDigitalIO:
					childControl = new DigIOControl(m_indicator.DigIOChild);
					break;
				case IndicatorFeature.eDiagnostics:
					childControl = new DiagnosticsControl(m_indicator.DiagnosticsChild);
					break;
				case IndicatorFeature.eTicketEditor:
					// Pass handle to parent form so that edit status
					var parent = m_parentForm as IChildStatus;
					// The as cast yields null when the parent form does not implement
					// IChildStatus, and that null is passed on to the editor.
					childControl = new TicketEditorControl(m_indicator.TicketChild, m_indicator.ModelNumber, parent);
					break;
				case IndicatorFeature.eSetpointDefinition:
					childControl = new SetpointsControl(m_indicator.SetpointChild);
					break;
			}

			return childControl;
		}

		/// <summary>
		/// Layout is suspended on the parent form while the panel is configured and added, then
		/// resumed with a forced layout so the Fill docking sizes the panel to the host.
		/// </summary>
		private void LoadChild(Control childControl) {
			m_parentForm.SuspendLayout();

			//
			// childControl
			//
			childControl.Name = "ChildControl";
			// With Dock set to Fill, the layout pass replaces this position with the host's
			// display area.
			childControl.Location = new System.Drawing.Point(m_parentForm.Width, m_parentForm.Height / 2);
			childControl.TabIndex = 1;
			childControl.Dock = DockStyle.Fill;

			// Recorded before the control is added, so UnloadChild can find and remove it on the
			// next swap.
			this.UserInterfaceControl = childControl;
			m_childHost.Controls.Add(childControl);
			childControl.Parent = m_childHost;

			m_parentForm.ResumeLayout(true);
		}

		/// <summary>
		/// Focus moves to the host first, so the panel being removed no longer holds it. A failing
		/// Dispose is only traced, and the reference is still cleared, so repeated calls do
		/// nothing.
		/// </summary>
		private void UnloadChild() {
			if (UserInterfaceControl != null) {
				m_childHost.Focus();
				m_childHost.Controls.Remove(UserInterfaceControl);
				try {
					UserInterfaceControl.Dispose();
				}
				catch (Exception e) {
					System.Diagnostics.Trace.WriteLine(e.ToString());
                }
				UserInterfaceControl = null;
			}
		}

		/// <summary>
		/// Runs only when the parent form implements IParentMenu. Items are inserted at positions
		/// 0, 1, 2 and so on, so their order in the menu follows the order of the code. Items with
		/// the text "-" are separators and carry no tag or handler.
		/// </summary>
		private void BuildGotoMenu() {
			// build Goto menu
			if (m_parentForm is IParentMenu menuParent) {
				m_navMenu = new MenuItem("&Navigation");

				int index = 0;
				// Ctrl+Y opens the Go To dialog; this item's tag is GOTO_MENU_ID instead of a
				// feature.
				NavigationMenuItem item = new NavigationMenuItem("Go To...", GotoMenuItem_Clicked, Shortcut.CtrlY) {
					Tag = GOTO_MENU_ID
				};
				m_navMenu.MenuItems.Add(index, item);

				index++;
				item = new NavigationMenuItem("-");
				m_navMenu.MenuItems.Add(index, item);

				index++;
				item = new NavigationMenuItem("Indicator Info", GotoMenuItem_Clicked) {
					Tag = IndicatorFeature.eIndicatorInfo
				};
				m_navMenu.MenuItems.Add(index, item);

				index++;
				item = new NavigationMenuItem("-");
				m_navMenu.MenuItems.Add(index, item);

				index++;
				item = new NavigationMenuItem("Primary Secondary", GotoMenuItem_Clicked) {
					Tag = IndicatorFeature.eMasterSlave
				};
				m_navMenu.MenuItems.Add(index, item);

				index++;
				item = new NavigationMenuItem("General", GotoMenuItem_Clicked) {
					Tag = IndicatorFeature.eGeneral
				};
				m_navMenu.MenuItems.Add(index, item);

				index++;
				item = new NavigationMenuItem("Load Cells", GotoMenuItem_Clicked) {
					Tag = IndicatorFeature.eLoadcells
				};
				m_navMenu.MenuItems.Add(index, item);

				index++;
				item = new NavigationMenuItem("Load Cell Assignment", GotoMenuItem_Clicked) {
					Tag = IndicatorFeature.eLoadcellAssignment
				};
				m_navMenu.MenuItems.Add(index, item);

				index++;
				item = new NavigationMenuItem("Comm Ports", GotoMenuItem_Clicked) {
					Tag = IndicatorFeature.eCommunications
				};
				m_navMenu.MenuItems.Add(index, item);

				index++;
				item = new NavigationMenuItem("Digital I/O", GotoMenuItem_Clicked) {
					Tag = IndicatorFeature.eDigitalIO
				};
				m_navMenu.MenuItems.Add(index, item);

				index++;
				item = new NavigationMenuItem("Diagnostics", GotoMenuItem_Clicked) {
					Tag = IndicatorFeature.eDiagnostics
				};
				m_navMenu.MenuItems.Add(index, item);

				index++;
				item = new NavigationMenuItem("-");
				m_navMenu.MenuItems.Add(index, item);

				index++;
				item = new NavigationMenuItem("Scales", GotoMenuItem_Clicked) {
					Tag = IndicatorFeature.eScales
				};
				m_navMenu.MenuItems.Add(index, item);

				index++;
				item = new NavigationMenuItem("-");
				m_navMenu.MenuItems.Add(index, item);

				index++;
				item = new NavigationMenuItem("Ticket Editor", GotoMenuItem_Clicked) {
					Tag = IndicatorFeature.eTicketEditor
				};
				m_navMenu.MenuItems.Add(index, item);

				index++;
				item = new NavigationMenuItem("-");
				m_navMenu.MenuItems.Add(index, item);

				index++;
				item = new NavigationMenuItem("Setpoint Definition", GotoMenuItem_Clicked) {
					Tag = IndicatorFeature.eSetpointDefinition
				};
				m_navMenu.MenuItems.Add(index, item);

				// Passes position 4 to the parent form; BuildInteractiveMenu passes 3.
				menuParent.AddMenuItem(4, m_navMenu);
			}
		}

		/// <summary>
		/// Follows the same pattern as BuildGotoMenu, but the tags are InteractiveFeature values,
		/// handled by InteractiveMenuItem_Clicked, which opens dialogs instead of swapping panels.
		/// </summary>
		private void BuildInteractiveMenu() {
			// build Interactive menu
			if (m_parentForm is IParentMenu menuParent) {
				m_interactiveMenu = new MenuItem("&Interactive");

				int index = 0;
				var item = new NavigationMenuItem("&Diagnostics Viewer", InteractiveMenuItem_Clicked) {
					Tag = InteractiveFeature.Diagnostics
				};
				m_interactiveMenu.MenuItems.Add(index, item);

				index++;
				item = new NavigationMenuItem("-");
				m_interactiveMenu.MenuItems.Add(index, item);

				index++;
				item = new NavigationMenuItem("&Cell Emulation", InteractiveMenuItem_Clicked) {
					Tag = InteractiveFeature.SimulatedCell
				};
				m_interactiveMenu.MenuItems.Add(index, item);

				menuParent.AddMenuItem(3, m_interactiveMenu);
			}
		}

		private void RemoveGotoMenu() {
			if (m_parentForm is IParentMenu menuParent) {
				if (m_navMenu != null) {
					menuParent.RemoveMenuItem(m_navMenu);
				}
			}
		}

		private void RemoveInteractiveMenu() {
			if (m_parentForm is IParentMenu menuParent) {
				if (m_interactiveMenu != null) {
					menuParent.RemoveMenuItem(m_interactiveMenu);
				}
			}
		}

		/// <summary>
		/// A click on the feature already shown is ignored. The feature is recorded before the
		/// swap, so if building the new panel throws, the exception is only traced and
		/// m_currentFeature already names the new feature. Unlike the menu path, this handler makes
		/// no Syncronize call.
		/// </summary>
		private void m_navigation_ItemClicked(object sender, NavigationBuilder.ItemClickedEventArgs args) {
			if (m_currentFeature != args.Feature) {
				m_currentFeature = args.Feature;

				try {
					UnloadChild();
					LoadChild(GetChild(m_currentFeature));
					OnChildChange(new EventArgs());
				} catch (Exception e) {
                    System.Diagnostics.Trace.WriteLine(e.ToString());
                }
			}
		}

		/// <summary>
		/// Unlike the navigation handler, this always rebuilds, even when the chosen feature is
		/// already shown. After the swap, Syncronize is called so the navigation control reflects
		/// the menu choice.
		/// </summary>
		private void GotoMenuItem_Clicked(object sender, EventArgs e) {
			var item = (NavigationMenuItem)sender;
			// Feature tags are unboxed as int here, which the runtime allows because int is the
			// underlying type of IndicatorFeature.
			if ((int)item.Tag != GOTO_MENU_ID) {
				m_parentForm.Refresh();
				m_currentFeature = (IndicatorFeature)item.Tag;

				try {
					UnloadChild();
					LoadChild(GetChild(m_currentFeature));
					OnChildChange(new EventArgs());
					m_navigation.Syncronize(m_currentFeature);
				} catch (Exception ex) {
					System.Diagnostics.Trace.WriteLine(ex.ToString());
				}
			} else {
				// The dialog is modal over the parent form and disposed by using; any result other
				// than OK leaves the current panel unchanged.
				using (var newForm = new GoToForm()) {
					if (newForm.ShowDialog(m_parentForm) == DialogResult.OK) {
						m_parentForm.Refresh();
						m_currentFeature = newForm.SelectedFeature;
						try {
							UnloadChild();
							LoadChild(GetChild(m_currentFeature));
							OnChildChange(new EventArgs());
							m_navigation.Syncronize(m_currentFeature);
						} catch (Exception ex) {
							System.Diagnostics.Trace.WriteLine(ex.ToString());
                        }
					}
				}
			}
		}

		/// <summary>
		/// Opens a modal dialog for the tagged feature, passing the indicator and the parent form's
		/// comm reference. The parent form must implement IParentComm, because the direct cast
		/// throws InvalidCastException otherwise.
		/// </summary>
		private void InteractiveMenuItem_Clicked(object sender, EventArgs e) {
			var item = (NavigationMenuItem)sender;
			var feature = (InteractiveFeature)item.Tag;
			switch (feature) {
				case InteractiveFeature.Diagnostics:
					using (var diagForm = new DiagnosticsViewerForm(m_indicator, ((IParentComm)m_parentForm).GetCommReference())) {
						diagForm.ShowDialog(m_parentForm);
					}
					break;
				case InteractiveFeature.SimulatedCell:
					using (var cellForm = new CellEmulationForm(m_indicator, ((IParentComm)m_parentForm).GetCommReference())) {
						cellForm.ShowDialog(m_parentForm);
					}
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Re-enables the parent form and rebuilds the current panel as a new control, so it reads
		/// the indicator's present values; ChildChange is not raised.
		/// </summary>
		public void UpdateChild() {
			m_parentForm.Enabled = true;
			UnloadChild();
			LoadChild(GetChild(m_currentFeature));
		}

		#endregion
	}
}
