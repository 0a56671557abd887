/*
 * Shows one configuration page at a time inside a host control of an indicator editor window. Each
 * page control is built on demand for an IndicatorFeature, and the previous one is removed and
 * disposed. A selection can come from three places: the navigation builder's ItemClicked event,
 * the "Navigation" menu this class adds to the parent form, or the Go To dialog opened from that
 * menu. Each of these stores m_currentFeature, unloads the old page, loads the new one and raises
 * ChildChange. Several pages get the parent form cast to optional interfaces, so those arguments
 * are null when the form does not implement them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev882is.v2.Base;


namespace EVTADOR.Revolution.rev882is.v2.Navigation
{
    /// <summary>
    /// Owns the navigation builder, the inserted menu and the current page control, and releases
    /// all three in Dispose.
    /// </summary>
    public class InterfaceHandler : IDisposable
    {
		public InterfaceHandler(
			Indicator				indicator,
			Form					parent,
			INavigationHost			navHost,
			Control					childHost
			)
		{

			m_parentForm			= parent;
			m_controlParent			= childHost;
			m_indicator				= indicator;

			// The factory picks the builder for the given host, and its ItemClicked event drives
			// most page switches.
			m_navigation			= NavigationBuilderFactory.Create(navHost);
			m_navigation.ItemClicked += new NavigationBuilder.ItemClickedEventHandler(m_navigation_ItemClicked);
			BuildGotoMenu();


			// m_currentFeature is not assigned here, so it keeps its default value until the first
			// selection, and UpdateChild rebuilds that value's page.
			LoadChild(GetChild(IndicatorFeature.IndicatorInfo));
		}
		
		public event System.EventHandler	ChildChange;

		/// <summary>
		/// Disposes the shown control and builds a fresh one for the same feature. Unlike the
		/// selection handlers, it raises no ChildChange and catches no exceptions.
		/// </summary>
		public void UpdateChild()
		{
			UnloadChild();
			LoadChild( GetChild( m_currentFeature ) );
		}

		protected virtual void OnChildChange(EventArgs e)
		{
			if (ChildChange != null)
			{
				ChildChange(this, e);
			}		
		}

		/// <summary>
		/// The page currently hosted. It is null before the first load and after UnloadChild.
		/// </summary>
		public Control						UserInterfaceControl { get; private set; }
		#region IDisposable Members

		/// <summary>
		/// m_disposed makes repeat calls do nothing. An exception in any teardown step is traced
		/// and skips the steps after it, but the flag is still set.
		/// </summary>
		public void Dispose()
		{
			if (!m_disposed)
			{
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

		/// <summary>
		/// The menu is built only when the parent form implements IParentMenu; otherwise m_navMenu
		/// stays null, which RemoveGotoMenu checks for.
		/// </summary>
		private void BuildGotoMenu()
		{
			IParentMenu parentMenu			= m_parentForm as IParentMenu;
			if (null != parentMenu)
			{
				IParentMenu parent			= parentMenu;

				m_navMenu							= new MenuItem("&Navigation");
				{
					int index				= 0;
					NavigationMenuItem item	= new NavigationMenuItem("Go To...", new EventHandler(GotoMenuItem_Clicked), Shortcut.CtrlY);
					// The -1 tag marks the dialog entry. Feature entries carry an IndicatorFeature
					// tag that the click handler compares against it.
					item.Tag				= InterfaceHandler.GOTO_MENU_ID;
					m_navMenu.MenuItems.Add(index++, item);

					// Items with text "-" are separators, so they get no handler and no tag.
					item					= new NavigationMenuItem("-");
					m_navMenu.MenuItems.Add(index++, item);
					item					= new NavigationMenuItem("Indicator Info", new EventHandler(GotoMenuItem_Clicked));
					item.Tag				= IndicatorFeature.IndicatorInfo;
					m_navMenu.MenuItems.Add(index++, item);
					item					= new NavigationMenuItem("Audit Trail Info", new EventHandler(GotoMenuItem_Clicked));
					item.Tag				= IndicatorFeature.AuditTrail;
					m_navMenu.MenuItems.Add(index++, item);
					item					= new NavigationMenuItem("FW Version Info", new EventHandler(GotoMenuItem_Clicked));
					item.Tag				= IndicatorFeature.Versions;
					m_navMenu.MenuItems.Add(index++, item);

					item					= new NavigationMenuItem("-");
					m_navMenu.MenuItems.Add(index++, item);
					item					= new NavigationMenuItem("Scale", new EventHandler(GotoMenuItem_Clicked));
					item.Tag				= IndicatorFeature.Scales;
					m_navMenu.MenuItems.Add(index++, item);

					item					= new NavigationMenuItem("-");
					m_navMenu.MenuItems.Add(index++, item);
					item					= new NavigationMenuItem("Features", new EventHandler(GotoMenuItem_Clicked));
					item.Tag				= IndicatorFeature.General;
					m_navMenu.MenuItems.Add(index++, item);
					item					= new NavigationMenuItem("Comm Ports", new EventHandler(GotoMenuItem_Clicked));
					item.Tag				= IndicatorFeature.Communications;
					m_navMenu.MenuItems.Add(index++, item);
					item					= new NavigationMenuItem("Ethernet TCP", new EventHandler(GotoMenuItem_Clicked));
					item.Tag				= IndicatorFeature.EthernetTCP;
					m_navMenu.MenuItems.Add(index++, item);
					item					= new NavigationMenuItem("Digital I/O", new EventHandler(GotoMenuItem_Clicked));
					item.Tag				= IndicatorFeature.DigitalIO;
					m_navMenu.MenuItems.Add(index++, item);
					item					= new NavigationMenuItem("Analog Outputs", new EventHandler(GotoMenuItem_Clicked));
					item.Tag				= IndicatorFeature.AnalogOutput;
					m_navMenu.MenuItems.Add(index++, item);

					item					= new NavigationMenuItem("-");
					m_navMenu.MenuItems.Add(index++, item);
					item					= new NavigationMenuItem("Stream Editor", new EventHandler(GotoMenuItem_Clicked));
					item.Tag				= IndicatorFeature.StreamFormatting;
					m_navMenu.MenuItems.Add(index++, item);

					item					= new NavigationMenuItem("-");
					m_navMenu.MenuItems.Add(index++, item);
					item					= new NavigationMenuItem("Ticket Formatting", new EventHandler(GotoMenuItem_Clicked));
					item.Tag				= IndicatorFeature.TicketInfo;
					m_navMenu.MenuItems.Add(index++, item);
					item					= new NavigationMenuItem("Ticket Editor", new EventHandler(GotoMenuItem_Clicked));
					item.Tag				= IndicatorFeature.TicketEditor;
					m_navMenu.MenuItems.Add(index++, item);

					item					= new NavigationMenuItem("-");
					m_navMenu.MenuItems.Add(index++, item);
				}

				// Hands the finished menu to the parent with position 4. The parent decides where
				// that places it.
				parent.AddMenuItem(4, m_navMenu);
			}
		}

		/// <summary>
		/// Constructs a new control each call; there is no caching. A feature without a case
		/// returns null.
		/// </summary>
		private Control GetChild(IndicatorFeature feature)
		{
			Control			newControl		= null;
			
			switch (feature)
			{
				case IndicatorFeature.IndicatorInfo:
					newControl				= new IndicatorInfoControl(m_indicator, m_parentForm as IParentComm);
					break;
				case IndicatorFeature.Scales:
					newControl				= new EVTADOR.Revolution.rev882is.v2.Scale.ScalesControl(m_indicator.Scale);
					break;
				case IndicatorFeature.General:
					newControl				= new EVTADOR.Revolution.rev882is.v2.General.GeneralControl(m_indicator);
					break;
				case IndicatorFeature.Communications:
					newControl				= new EVTADOR.Revolution.rev882is.v2.Communications.CommControl(m_indicator.CommPorts);
					break;
				case IndicatorFeature.EthernetTCP:
					newControl				= new EVTADOR.Revolution.rev882is.v2.Network.EthernetTCPControl(m_indicator);
					break;
				case IndicatorFeature.DigitalIO:
					newControl				= new EVTADOR.Revolution.rev882is.v2.DigitalIO.DigIoControl(m_indicator);
					break;
				case IndicatorFeature.AnalogOutput:
					newControl				= new EVTADOR.Revolution.rev882is.v2.Analog.AnalogControl(m_indicator.AnalogOutputs);
					break;
				case IndicatorFeature.TicketInfo:
					newControl				= new EVTADOR.Revolution.rev882is.v2.Ticket.TktInfoControl(m_indicator);
					break;
				case IndicatorFeature.TicketEditor:
					newControl				= new EVTADOR.Revolution.rev882is.v2.Ticket.TicketEditorControl(m_indicator, m_parentForm as IChildStatus);
					break;

				case IndicatorFeature.StreamFormatting:
					newControl				= new EVTADOR.Revolution.rev882is.v2.Stream.StreamControl(m_indicator);
					break;

				case IndicatorFeature.AuditTrail:
					newControl				= new AuditControl(m_parentForm as IParentComm, m_parentForm as IParentToolbar);
					break;

				case IndicatorFeature.Versions:
					newControl				= new VersionsControl(m_parentForm as IParentComm, m_parentForm as IParentToolbar);
					break;

				default:
					break;
			}
			return newControl;
		}

		private void m_navigation_ItemClicked(object sender, NavigationBuilder.ItemClickedEventArgs args)
		{
			// Choosing the feature already shown does nothing, so its page is not rebuilt.
			if ( m_currentFeature == args.Feature )
			{
				return;
			}
			// The feature is recorded before loading, so it stays set even if building the page
			// throws and the exception is only traced.
			m_currentFeature					= args.Feature;
			try
			{
				UnloadChild();
				LoadChild(GetChild(m_currentFeature));
				OnChildChange(new EventArgs());
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.ToString());
			}
		}


		/// <summary>
		/// A tag of -1 opens the modal Go To dialog, and any other tag loads that feature directly.
		/// Unlike the navigation path, there is no same-feature check, so picking the current page
		/// rebuilds it.
		/// </summary>
		private void GotoMenuItem_Clicked(object sender, EventArgs e)
		{
			NavigationMenuItem item				= (NavigationMenuItem)sender;
			if ((int)item.Tag != InterfaceHandler.GOTO_MENU_ID)
			{
				m_parentForm.Refresh();
				m_currentFeature = (IndicatorFeature) item.Tag;
				try
				{
					UnloadChild();
					LoadChild(GetChild(m_currentFeature));
					OnChildChange(new EventArgs());
				}
				catch (Exception ex)
				{
					Trace.WriteLine(ex.ToString());
				}
			}
			else
			{
				// The using block disposes the dialog whether or not OK was chosen. Cancel leaves
				// the current page untouched.
				using (GoToForm goTo			= new GoToForm())
				{
					if (DialogResult.OK == goTo.ShowDialog(m_parentForm))
					{
						m_parentForm.Refresh();
						m_currentFeature		= goTo.SelectedFeature;
						try
						{
							UnloadChild();
							LoadChild(GetChild(m_currentFeature));
							OnChildChange(new EventArgs());
						}
						catch (Exception ex)
						{
							Trace.WriteLine(ex.ToString());
						}
					}
				}
			}
		}

		private void LoadChild(Control childControl)
		{
			// Layout is suspended while the properties are set, so the Fill docking is applied
			// once at ResumeLayout(true).
			m_parentForm.SuspendLayout();
			childControl.Name		 = "ChildControl";
			childControl.Location	 = new Point(m_parentForm.Width, m_parentForm.Height/2);
			childControl.TabIndex	 = 1;
			childControl.Dock        = DockStyle.Fill;

			// Recorded before the control is added, so UnloadChild can find it later.
			UserInterfaceControl     = childControl;
			m_controlParent.Controls.Add(childControl);
			childControl.Parent      = m_controlParent;

			m_parentForm.ResumeLayout(true);
			
		}

		private void RemoveGotoMenu()
		{
			IParentMenu parentMenu			= m_parentForm as IParentMenu;
			if (null != parentMenu && null != m_navMenu)
			{
				parentMenu.RemoveMenuItem(m_navMenu);
			}
		}

		/// <summary>
		/// Does nothing when no page is loaded, which makes it safe to call from Dispose and before
		/// LoadChild.
		/// </summary>
		private void UnloadChild()
		{
			if (this.UserInterfaceControl != null)
			{
				// Focus moves to the host first so it does not remain inside the control that is
				// about to be disposed.
				m_controlParent.Focus();
				m_controlParent.Controls.Remove(this.UserInterfaceControl);
				
				try
				{
					UserInterfaceControl.Dispose();
				}
				catch (Exception ex)
				{
					Trace.WriteLine(ex.ToString());
				}
				// Cleared even if Dispose threw, so the next load starts from an empty host.
				UserInterfaceControl				= null;
			}			
		}



		//Data
		private readonly Form					m_parentForm;
		/// <summary>
		/// Container that receives each page control.
		/// </summary>
		private readonly Control				m_controlParent;
		private readonly Indicator				m_indicator;
		private readonly NavigationBuilder		m_navigation;
		private MenuItem						m_navMenu;
		/// <summary>
		/// Last selected feature, compared by the navigation handler and reused by UpdateChild.
		/// </summary>
		private IndicatorFeature				m_currentFeature;
		private bool							m_disposed;
		/// <summary>
		/// Tag value of the "Go To..." item, distinct from the feature tags.
		/// </summary>
		private const int						GOTO_MENU_ID = -1;
    }
}
