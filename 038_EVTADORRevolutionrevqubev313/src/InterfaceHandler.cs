/*
 * Manages which indicator page fills a host control inside a parent form, and adds two menus to
 * that form for switching pages and opening modal tools. The constructor creates a navigation
 * builder from the navigation host, subscribes to its clicks, builds the Navigation and
 * Interactive menus when the form implements IParentMenu, and loads the Info page. A page switch
 * from the navigation builder, a Navigation menu entry or the Go To dialog runs the same sequence:
 * record the feature in m_currentFeature, unload and dispose the old child, create and dock the
 * new one, then raise ChildChange. Interactive menu entries instead open a modal dialog that gets
 * the indicator and the form's communication reference. Dispose tears down the builder, both menus
 * and the current child once.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revqube.v313
{
	public class InterfaceHandler : IDisposable
	{
		/// <summary>
		/// Tag of the Go To entry; page entries carry IndicatorFeature values, which start at 0, so
		/// -1 cannot collide with them.
		/// </summary>
		private const int GOTO_MENU_ID       = -1;

		/// <summary>
		/// Tags on the Interactive menu entries; InteractiveMenuItem_Clicked maps each value to one
		/// modal dialog.
		/// </summary>
		public enum InteractiveFeature
		{
			CellDiagnostics,		// 0
			PlatformDiagnostics,	// 1
			SystemDiagnostics,		// 2
			CalMatch,				// 3
			ManualAdjust,			// 4
			TheoreticalCal,			// 5
			LinearCal,				// 6
			SectionMatch			// 7
		}

		/// <summary>
		/// Pages GetChild can build; also the Tag type of each Navigation page entry and the type
		/// of m_currentFeature.
		/// </summary>
		public enum IndicatorFeature
		{
			Info,					// 0
			Core,					// 1
			Cells,					// 2
			Platforms,				// 3
			Systems,				// 4
			DigitalIO,				// 5
			AnalogOutput,			// 6
			DiagSetup				// 7
		}

		public delegate void ChildChangeEventHandler(object sender, EventArgs args);


		/// <summary>
		/// The explicit accessors store subscribers in the private delegate below, which
		/// OnChildChange invokes.
		/// </summary>
		public event ChildChangeEventHandler  ChildChange {add{ChildChangeEventHandlerDelegate += value;}   remove{ChildChangeEventHandlerDelegate -= value;}}
		private ChildChangeEventHandler       ChildChangeEventHandlerDelegate;


		private NavigationBuilder m_navigation;

		private Form m_parentForm;

		private Control m_childControl;
		private Control m_childHost;

		private Indicator m_indicator;

	    /// <summary>
	    /// Starts at the enum default, Info, which matches the page the constructor loads, so a
	    /// navigation-builder click on Info right after construction is ignored.
	    /// </summary>
	    private IndicatorFeature m_currentFeature;

		/// <summary>
		/// Kept so Dispose removes exactly these menus from the parent; both stay null when the
		/// parent is not an IParentMenu.
		/// </summary>
		private MenuItem m_navMenu;
		private MenuItem m_interactiveMenu;

		/// <summary>
		/// Set by the first Dispose so later calls do nothing.
		/// </summary>
		private bool m_disposed;

		/// <summary>
		/// The parent form is cast to IParentComm whenever the Core page, a dialog or
		/// Communications is used, so it must implement that interface for those paths. The first
		/// page is loaded directly, so no ChildChange event is raised for it.
		/// </summary>
		public InterfaceHandler(Indicator indicator, Form parent, INavigationHost navHost, Control childHost)
		{
			m_parentForm = parent;
			m_childHost  = childHost;

			m_indicator = indicator;

			m_navigation = NavigationBuilderFactory.Create(navHost);
			m_navigation.ItemClicked += new NavigationBuilder.ItemClickedEventHandler(m_navigation_ItemClicked);

			BuildGotoMenu();
			BuildInteractiveMenu();

			LoadChild(GetChild(InterfaceHandler.IndicatorFeature.Info));
		}

		public void Dispose()
		{
			// Any exception stops the remaining teardown steps; it is written to Trace and the
			// handler is still marked disposed.
			if (!m_disposed)
			{
				try
				{
					m_navigation.Dispose();

					RemoveGotoMenu();
					RemoveInteractiveMenu();

					UnloadChild();
				}
				catch (Exception e)
				{
					Trace.WriteLine(e.ToString());
				}

				m_disposed = true;
			}
		}

		/// <summary>
		/// Creates a new control on every call, so switching back to a page gives a fresh instance.
		/// Feature values outside the listed cases fall through and return null.
		/// </summary>
		private Control GetChild(IndicatorFeature Feature)
		{
			Control child = null;

			switch (Feature)
			{
				case InterfaceHandler.IndicatorFeature.Info:
				{
					child = new InfoControl(m_indicator);
					break;
				}

				case InterfaceHandler.IndicatorFeature.Core:
				{
					// Only the Core page also gets the communication reference from the parent
					// form.
					child = new CoreControl(m_indicator, ((IParentComm)m_parentForm).GetCommReference());
					break;
				}

				case InterfaceHandler.IndicatorFeature.Cells:
				{
					child = new CellControl(m_indicator);
					break;
				}

				case InterfaceHandler.IndicatorFeature.Platforms:
				{
					child = new PlatformControl(m_indicator);
					break;
				}

				case InterfaceHandler.IndicatorFeature.Systems:
				{
					child = new SystemControl(m_indicator);
					break;
				}

				case InterfaceHandler.IndicatorFeature.AnalogOutput:
				{
					child = new AnalogControl(m_indicator);
					break;
				}

				case InterfaceHandler.IndicatorFeature.DigitalIO:
				{
					child = new DigitalIOControl(m_indicator);
					break;
				}

				case InterfaceHandler.IndicatorFeature.DiagSetup:
				{
					child = new DiagnosticSetupControl(m_indicator);
					break;
				}
			}

			return child;
		}

		/// <summary>
		/// Makes the control the current child and adds it to the host. Layout is suspended on the
		/// parent form while properties are set and resumed with a forced layout pass, so the
		/// docked child is sized to the host at once.
		/// </summary>
		private void LoadChild(Control childControl)
		{
			m_parentForm.SuspendLayout();

			childControl.Name = "ChildControl";
			childControl.Location = new Point(m_parentForm.Width, m_parentForm.Height / 2);
			childControl.TabIndex = 1;
			// Fill docking makes the child take the whole client area of the host.
			childControl.Dock = DockStyle.Fill;

			// Stored before adding so UnloadChild and UserInterfaceControl reach the same
			// instance.
			m_childControl = childControl;

			m_childHost.Controls.Add(childControl);
			childControl.Parent = m_childHost;

			m_parentForm.ResumeLayout(true);
		}

		/// <summary>
		/// Does nothing when no child is loaded, so calling it twice or before any load is
		/// harmless.
		/// </summary>
		private void UnloadChild()
		{
			if (m_childControl != null)
			{
				// Focus moves to the host first so the control being removed and disposed no
				// longer holds it.
				m_childHost.Focus();

				m_childHost.Controls.Remove(m_childControl);

				try
				{
					// A failing Dispose is only traced; the field is still cleared below so the
					// next LoadChild starts clean.
					m_childControl.Dispose();
				}
				catch (Exception e)
				{
					Trace.WriteLine(e.ToString());
				}
				
				m_childControl = null;
			}
		}
		/// <summary>
		/// Builds three submenus under Interactive: Load Cell Matching (CalMatch, SectionMatch, a
		/// separator, ManualAdjust), Calibration (LinearCal, a separator, TheoreticalCal) and
		/// Status Monitoring (the three diagnostics), with separators between them. Skipped
		/// entirely when the parent form is not an IParentMenu.
		/// </summary>
		private void BuildInteractiveMenu()
		{
			if (m_parentForm is IParentMenu)
			{
				IParentMenu platformMenuManager;

				MenuItem         tempMenu;
				NavigationMenuItem tempItem;
			
				int i;
				int j;

				platformMenuManager = (IParentMenu)m_parentForm;

				m_interactiveMenu = new MenuItem("&Interactive");

				// i is the insertion index in the top-level Interactive menu; j restarts at 0 for
				// each submenu.
				i = 0;

				// Load Cell Matching
				tempItem = new NavigationMenuItem("&Load Cell Matching", new System.EventHandler(InteractiveMenuItem_Clicked));
				m_interactiveMenu.MenuItems.Add(i, tempItem);
				i++;

				j = 0;

				// CalMatch Load Cell Matching
				tempMenu = new NavigationMenuItem("&CalMatch Load Cell Matching...", new System.EventHandler(InteractiveMenuItem_Clicked));
				tempMenu.Tag = InteractiveFeature.CalMatch;
				tempItem.MenuItems.Add(j, tempMenu);
				j++;

				// Section Matching
				tempMenu = new NavigationMenuItem("&Platform Section Matching...", new System.EventHandler(InteractiveMenuItem_Clicked));
				tempMenu.Tag = InteractiveFeature.SectionMatch;
				tempItem.MenuItems.Add(j, tempMenu);
				j++;

				// Separator
				tempMenu = new NavigationMenuItem("-");
				tempItem.MenuItems.Add(j, tempMenu);
				j++;
	
				// Manual Adjust
				tempMenu = new NavigationMenuItem("&Manual Adjustments...", new System.EventHandler(InteractiveMenuItem_Clicked));
				tempMenu.Tag = InteractiveFeature.ManualAdjust;
				tempItem.MenuItems.Add(j, tempMenu);
				j++;

				// Separator
				tempItem = new NavigationMenuItem("-");
				m_interactiveMenu.MenuItems.Add(i, tempItem);
				i++;


				// Calibration sub menu
				tempItem = new NavigationMenuItem("&Calibration", new System.EventHandler(InteractiveMenuItem_Clicked));
				m_interactiveMenu.MenuItems.Add(i, tempItem);
				i++;

				j = 0;

				// Linear Calibration
				tempMenu = new NavigationMenuItem("&Linear Platform Calibration...", new System.EventHandler(InteractiveMenuItem_Clicked));
				tempMenu.Tag = InteractiveFeature.LinearCal;
				tempItem.MenuItems.Add(j, tempMenu);
				j++;

				// Separator
				tempMenu = new NavigationMenuItem("-");
				tempItem.MenuItems.Add(j, tempMenu);
				j++;

				// Theoretical Calibration
				tempMenu = new NavigationMenuItem("&Theoretical Calibration...", new System.EventHandler(InteractiveMenuItem_Clicked));
				tempMenu.Tag = InteractiveFeature.TheoreticalCal;
				tempItem.MenuItems.Add(j, tempMenu);
				j++;
									
				// Separator
				tempItem = new NavigationMenuItem("-");
				m_interactiveMenu.MenuItems.Add(i, tempItem);
				i++;

	
				tempItem = new NavigationMenuItem("&Status Monitoring", new System.EventHandler(InteractiveMenuItem_Clicked));
				m_interactiveMenu.MenuItems.Add(i, tempItem);
				i++;

				j = 0;

				// Load Cells
				tempMenu = new NavigationMenuItem("&Load Cells...", new System.EventHandler(InteractiveMenuItem_Clicked));
				tempMenu.Tag = InteractiveFeature.CellDiagnostics;
				tempItem.MenuItems.Add(j, tempMenu);
				j++;
					
				// Platforms
				tempMenu = new NavigationMenuItem("&Platforms...", new System.EventHandler(InteractiveMenuItem_Clicked));
				tempMenu.Tag = InteractiveFeature.PlatformDiagnostics;
				tempItem.MenuItems.Add(j, tempMenu);
				j++;

				// Systems
				tempMenu = new NavigationMenuItem("&Systems...", new System.EventHandler(InteractiveMenuItem_Clicked));
				tempMenu.Tag = InteractiveFeature.SystemDiagnostics;
				tempItem.MenuItems.Add(j, tempMenu);
				j++;
	
				// Hands the menu to the parent form at position 3; the Navigation menu uses
				// position 4.
				platformMenuManager.AddMenuItem(3, m_interactiveMenu);
			}
		}
		/// <summary>
		/// Builds the Navigation menu: Go To at index 0, a separator, the Info entry, another
		/// separator, then one entry per remaining IndicatorFeature, all routed to
		/// GotoMenuItem_Clicked.
		/// </summary>
		private void BuildGotoMenu()
		{
			if (m_parentForm is IParentMenu)
			{
				IParentMenu platformMenuManager;
				
				NavigationMenuItem tempMenu;
				int i;

				platformMenuManager = (IParentMenu)m_parentForm;

				m_navMenu = new MenuItem("&Navigation");

				i = 0;

				// Ctrl+Y opens the Go To dialog from anywhere in the parent form's menu scope.
				tempMenu = new NavigationMenuItem("Go To...", new EventHandler(GotoMenuItem_Clicked), Shortcut.CtrlY);
				tempMenu.Tag = GOTO_MENU_ID;
				m_navMenu.MenuItems.Add(i, tempMenu);
				i++;

				// Separator
				tempMenu = new NavigationMenuItem("-");
				m_navMenu.MenuItems.Add(i, tempMenu);
				i++;

				tempMenu = new NavigationMenuItem("cyleDex Info", new EventHandler(GotoMenuItem_Clicked));
				tempMenu.Tag = IndicatorFeature.Info;
				m_navMenu.MenuItems.Add(i, tempMenu);
				i++;

				// Separator
				tempMenu = new NavigationMenuItem("-");
				m_navMenu.MenuItems.Add(i, tempMenu);
				i++;

				tempMenu = new NavigationMenuItem("Core", new EventHandler(GotoMenuItem_Clicked));
				tempMenu.Tag = IndicatorFeature.Core;
				m_navMenu.MenuItems.Add(i, tempMenu);
				i++;

				tempMenu = new NavigationMenuItem("Cells", new EventHandler(GotoMenuItem_Clicked));
				tempMenu.Tag = IndicatorFeature.Cells;
				m_navMenu.MenuItems.Add(i, tempMenu);
				i++;

				tempMenu = new NavigationMenuItem("Platforms", new EventHandler(GotoMenuItem_Clicked));
				tempMenu.Tag = IndicatorFeature.Platforms;
				m_navMenu.MenuItems.Add(i, tempMenu);
				i++;

				tempMenu = new NavigationMenuItem("Systems", new EventHandler(GotoMenuItem_Clicked));
				tempMenu.Tag = IndicatorFeature.Systems;
				m_navMenu.MenuItems.Add(i, tempMenu);
				i++;

				tempMenu = new NavigationMenuItem("Analog Outputs", new EventHandler(GotoMenuItem_Clicked));
				tempMenu.Tag = IndicatorFeature.AnalogOutput;
				m_navMenu.MenuItems.Add(i, tempMenu);
				i++;

				tempMenu = new NavigationMenuItem("Digital I/O", new EventHandler(GotoMenuItem_Clicked));
				tempMenu.Tag = IndicatorFeature.DigitalIO;
				m_navMenu.MenuItems.Add(i, tempMenu);
				i++;

				tempMenu = new NavigationMenuItem("Diagnostics Setup", new EventHandler(GotoMenuItem_Clicked));
				tempMenu.Tag = IndicatorFeature.DiagSetup;
				m_navMenu.MenuItems.Add(i, tempMenu);
				i++;


				platformMenuManager.AddMenuItem(4, m_navMenu);
			}
		}

		private void RemoveGotoMenu()
		{
			// The null check covers a parent that lacked IParentMenu when the menus were built.
			if (m_parentForm is IParentMenu && m_navMenu != null)
			{
				((IParentMenu)m_parentForm).RemoveMenuItem(m_navMenu);
			}
		}

		private void RemoveInteractiveMenu()
		{
			if (m_parentForm is IParentMenu && m_interactiveMenu != null)
			{
				((IParentMenu)m_parentForm).RemoveMenuItem(m_interactiveMenu);
			}
		}

		/// <summary>
		/// Raised synchronously after the new child is docked, so subscribers reading
		/// UserInterfaceControl see the new control.
		/// </summary>
		protected virtual void OnChildChange(EventArgs e)
		{
			if (ChildChangeEventHandlerDelegate != null)
				ChildChangeEventHandlerDelegate(this, e);
		}


		private void m_navigation_ItemClicked(object sender, NavigationBuilder.ItemClickedEventArgs args)
		{
			// Clicking the page already shown does nothing; the menu path below has no such check
			// and always rebuilds the page.
			if (m_currentFeature != args.Feature)
			{
				m_currentFeature = args.Feature;

				try
				{
					UnloadChild();
					LoadChild(GetChild(m_currentFeature));
					OnChildChange(new EventArgs());
				}
				catch (Exception e)
				{
					Trace.WriteLine(e.ToString());
				}
			}
		}

		/// <summary>
		/// Handles every Navigation entry: page entries switch directly, the Go To entry asks for a
		/// page in a modal dialog first.
		/// </summary>
		private void GotoMenuItem_Clicked(object sender, System.EventArgs e)
		{
			NavigationMenuItem selectedItem;

			// Page tags are boxed IndicatorFeature values; unboxing them to int gives their
			// underlying number, e.g. Cells gives 2, which differs from -1 and so takes the direct
			// switch branch.
			selectedItem = (NavigationMenuItem)sender;

			// Check for goto ID
			if ((int)selectedItem.Tag != GOTO_MENU_ID)
			{
				m_parentForm.Refresh();
				// The feature is recorded before the load; if creating the page throws, the error
				// is traced and m_currentFeature already names the new page.
				m_currentFeature = (InterfaceHandler.IndicatorFeature)selectedItem.Tag;

				try
				{
					UnloadChild();
					LoadChild(GetChild(m_currentFeature));
					OnChildChange(new EventArgs());
				}
				catch (Exception exp)
				{
					Trace.WriteLine(exp.ToString());
				}
			}
			else
			{
				// Cancelling the dialog leaves the current page untouched; the using block
				// disposes the dialog either way.
				using(GoToForm gotoForm = new GoToForm())
				{
					if (gotoForm.ShowDialog(m_parentForm) == DialogResult.OK)
					{
						m_parentForm.Refresh();
						m_currentFeature = gotoForm.SelectedFeature;

						try
						{
							UnloadChild();
							LoadChild(GetChild(m_currentFeature));
							OnChildChange(new EventArgs());
						}
						catch (Exception exp)
						{
							Trace.WriteLine(exp.ToString());
						}
					}
				}
			}
		}
		/// <summary>
		/// Opens the modal dialog matching the entry's InteractiveFeature tag; a value with no
		/// branch does nothing.
		/// </summary>
		private void InteractiveMenuItem_Clicked(object sender, System.EventArgs e)
		{
			NavigationMenuItem selectedItem;
			InteractiveFeature iFeature;

			selectedItem = (NavigationMenuItem)sender;
			iFeature = (InteractiveFeature)selectedItem.Tag;

			// load cells
			if (iFeature == InteractiveFeature.CellDiagnostics)
			{
				// Each dialog is shown modally over the parent form and disposed when it closes.
				using(cellDiagForm cellDialog = new cellDiagForm(m_indicator, ((IParentComm)m_parentForm).GetCommReference()))
				{
					cellDialog.ShowDialog(m_parentForm);
				}
			}
			else if (iFeature == InteractiveFeature.PlatformDiagnostics)
			{
				using(platformDiagForm platformDialog = new platformDiagForm(m_indicator, ((IParentComm)m_parentForm).GetCommReference()))
				{
					platformDialog.ShowDialog(m_parentForm);
				}
			}
			else if (iFeature == InteractiveFeature.SystemDiagnostics)
			{
				using(systemDiagForm sysDialog = new systemDiagForm(m_indicator, ((IParentComm)m_parentForm).GetCommReference()))
				{
					sysDialog.ShowDialog(m_parentForm);
				}
			}
			else if (iFeature == InteractiveFeature.CalMatch)
			{
				using(LCMCalMatchForm matchingDialog = new LCMCalMatchForm(m_indicator, ((IParentComm)m_parentForm).GetCommReference()))
				{
					matchingDialog.ShowDialog(m_parentForm);
				}
			}
			else if (iFeature == InteractiveFeature.ManualAdjust)
			{
				using(LCMManualAdjustForm adjustDialog = new LCMManualAdjustForm(m_indicator, ((IParentComm)m_parentForm).GetCommReference()))
				{
					adjustDialog.ShowDialog(m_parentForm);
				}
			}
			else if (iFeature == InteractiveFeature.TheoreticalCal)
			{
				using(TheoreticalCalForm platformCalDialog = new TheoreticalCalForm(m_indicator, ((IParentComm)m_parentForm).GetCommReference()))
				{
					platformCalDialog.ShowDialog(m_parentForm);
				}
			}
			else if (iFeature == InteractiveFeature.LinearCal)
			{
				using(FactoryCalibrationForm linearCalDialog = new FactoryCalibrationForm(m_indicator, ((IParentComm)m_parentForm).GetCommReference()))
				{
					linearCalDialog.ShowDialog(m_parentForm);
				}

			}
			else if (iFeature == InteractiveFeature.SectionMatch)
			{
				using(SectionCalibrationForm sectionCalDialog = new SectionCalibrationForm(m_indicator, ((IParentComm)m_parentForm).GetCommReference()))
				{
					sectionCalDialog.ShowDialog(m_parentForm);
				}

			}


		}

		/// <summary>
		/// Enables the parent form, then rebuilds the current page as a new instance; unlike the
		/// click handlers it raises no ChildChange and has no exception handling.
		/// </summary>
		public void UpdateChild()
		{
			m_parentForm.Enabled = true;
			UnloadChild();
			LoadChild(GetChild(m_currentFeature));
		}

		/// <summary>
		/// The current page, or null after Dispose or between an unload and a load.
		/// </summary>
		public Control UserInterfaceControl
		{
			get{return m_childControl;}
		}
		/// <summary>
		/// Fetched from the parent form on each read rather than cached.
		/// </summary>
		public IIndicatorComm Communications
		{
			get { return ((IParentComm)m_parentForm).GetCommReference();  }
		}
	}
}
