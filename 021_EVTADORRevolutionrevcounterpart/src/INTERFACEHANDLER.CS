using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.revcounterpart.General;
using EVTADOR.Revolution.revcounterpart.DigitalIO;
using EVTADOR.Revolution.revcounterpart.Scale;
using EVTADOR.Revolution.revcounterpart.Ticket;
using EVTADOR.Revolution.revcounterpart.Communications;
using EVTADOR.Revolution.revcounterpart.Stream;


namespace EVTADOR.Revolution.revcounterpart
{
    /// <summary>
    /// Summary description for InterfaceHandler.
    /// </summary>
    public class InterfaceHandler : IDisposable
    {
        private const int GOTO_MENU_ID = -1;
        public enum IndicatorFeature 
        {
            IndicatorInfo,
            Scales,
            Calibration,
            General,
            Communications,
            Ethernet,
            AnalogOutput,
            DigitalIO,
            TicketInfo,
            TicketEditor,
			SetpointDefinition,
			Prompts,
			StreamFormatting,
			MacroEditor,
			MacroOverview,
			Custom,
			DisplayEditor,
			DatabaseSchema,
			DatabaseEditor,
			AuditTrail,
			IDs
        }
       
        private NavigationBuilder m_navigation;

		private Form m_parentForm;
		private Control m_childControl;
		private Control m_controlParent;
        private Indicator m_indicator;
        private IndicatorFeature m_currentFeature;
        private MenuItem m_navMenu;

		private bool m_disposed;

        #region Public Events
        public delegate void ChildChangeEventHandler(object sender, EventArgs args);
        public event ChildChangeEventHandler ChildChange;
        #endregion Public Events

		#region Constructor / Destructor
		/***************************************************
		   Constructor/Destructor
         ***************************************************/
        public InterfaceHandler(Indicator indicator, Form parent, INavigationHost navHost, Control childHost)
        {
            m_parentForm = parent;
			m_controlParent = childHost;
            m_indicator = indicator;
            m_navigation = NavigationBuilderFactory.Create(navHost);
            m_navigation.ItemClicked += new NavigationBuilder.ItemClickedEventHandler(m_navigation_ItemClicked);
            BuildGotoMenu();
            LoadChild(GetChild(IndicatorFeature.IndicatorInfo));
        }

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
		#endregion Constructor / Destructor
		#region Private Methods
		/***************************************************
		   Private Methods
		 ***************************************************/
		private Control GetChild(IndicatorFeature feature)
		{
			Control child = null;
			
			switch(feature)
			{
                case IndicatorFeature.IndicatorInfo:
					child = new IndicatorInfoControl(m_indicator) ;
				break;
                  case IndicatorFeature.Scales:
					child = new Scale.ScalesControl(m_indicator.Scales) ;
				break;
                
                  case IndicatorFeature.General:
                child = new General.GeneralControl(m_indicator) ;
				break;
                                case IndicatorFeature.Communications:
                                        child = new Communications.CommControl(m_indicator.CommPorts) ;
				break;
				case IndicatorFeature.Ethernet:
					child = new Communications.EthernetControl(m_indicator.Ethernet);
					break;
                
                  case IndicatorFeature.DigitalIO:
					child = new DigitalIO.DigIOControl(m_indicator.DigitalIO);
				break;
                  case IndicatorFeature.TicketInfo:
					child = new Ticket.TktInfoControl(m_indicator);
				break;
                  case IndicatorFeature.TicketEditor:
					child = new Ticket.TicketEditorControl(m_indicator, m_parentForm as IChildStatus);
				break;

                  case IndicatorFeature.StreamFormatting:
					child = new Stream.StreamControl(m_indicator);
				break;
                case IndicatorFeature.AuditTrail:
                    child = new rev680.v1.AuditControl(m_parentForm as IParentComm, m_parentForm as IParentToolbar);
                    break;
				case IndicatorFeature.IDs:
					child = new IdControl(m_indicator);
					break;
			}
			return child;
		}

        private void m_navigation_ItemClicked(object sender, NavigationBuilder.ItemClickedEventArgs args)
        {
            if (m_currentFeature == args.Feature)
            {
                return;
            }
            IndicatorFeature previousFeature = m_currentFeature;
            m_currentFeature = args.Feature;
            try
            {
                UnloadChild();
                LoadChild(GetChild(m_currentFeature));
                OnChildChange(new EventArgs());
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
                m_currentFeature = previousFeature;
                RestoreChild();
            }
        }

		private void LoadChild(Control childControl)
		{
			if (childControl == null)
				throw new ArgumentNullException("childControl");
			m_parentForm.SuspendLayout();

			childControl.Name = "ChildControl";
			childControl.Location = new System.Drawing.Point(m_parentForm.Width, m_parentForm.Height / 2);
			childControl.TabIndex = 1;
			childControl.Dock = DockStyle.Fill;
            
			m_childControl = childControl;

            // Add m_childControl to the host control
			m_controlParent.Controls.Add(childControl);

            //Set the parent of the new control to be the host control
			childControl.Parent = m_controlParent;

            m_parentForm.ResumeLayout(true);
		}

		private void UnloadChild()
		{
			if (m_childControl != null)
			{
                m_controlParent.Focus();
                m_controlParent.Controls.Remove(m_childControl);
                try
                {
                    m_childControl.Dispose();
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.ToString());
                }
				m_childControl = null;
			}
		}

		#endregion Private Methods
		#region Goto Menu stuff
		private void BuildGotoMenu()
		{	
			if (m_parentForm is IParentMenu)
			{
				IParentMenu parent = (IParentMenu)m_parentForm;

				m_navMenu = new MenuItem("&Navigation");
				NavigationMenuItem mi;

				int i = 0;

				mi = new NavigationMenuItem("Go To...", new EventHandler(GotoMenuItem_Clicked), Shortcut.CtrlY);
				mi.Tag = GOTO_MENU_ID;
				m_navMenu.MenuItems.Add(i, mi);
				i++;
			
				mi = new NavigationMenuItem("-");
				m_navMenu.MenuItems.Add(i, mi);
				i++;

				mi = new NavigationMenuItem("Indicator Info", new EventHandler(GotoMenuItem_Clicked));
				mi.Tag = IndicatorFeature.IndicatorInfo;
				m_navMenu.MenuItems.Add(i, mi);
				i++;

                mi = new NavigationMenuItem("Audit Trail Info", new EventHandler(GotoMenuItem_Clicked));
                mi.Tag = IndicatorFeature.AuditTrail; ;
                m_navMenu.MenuItems.Add(i, mi);
                i++;

				mi = new NavigationMenuItem("Scale", new EventHandler(GotoMenuItem_Clicked));
				mi.Tag = IndicatorFeature.Scales;
				m_navMenu.MenuItems.Add(i, mi);
				i++;
			
				mi = new NavigationMenuItem("-");
				m_navMenu.MenuItems.Add(i, mi);
				i++;

				mi = new NavigationMenuItem("Program", new EventHandler(GotoMenuItem_Clicked));
				mi.Tag = IndicatorFeature.General;
				m_navMenu.MenuItems.Add(i, mi);
				i++;

				mi = new NavigationMenuItem("Comm Ports", new EventHandler(GotoMenuItem_Clicked));
				mi.Tag = IndicatorFeature.Communications;
				m_navMenu.MenuItems.Add(i, mi);
				i++;

				mi = new NavigationMenuItem("Ethernet", new EventHandler(GotoMenuItem_Clicked));
				mi.Tag = IndicatorFeature.Ethernet;
				m_navMenu.MenuItems.Add(i, mi);
				i++;

				mi = new NavigationMenuItem("Digital I/O", new EventHandler(GotoMenuItem_Clicked));
				mi.Tag = IndicatorFeature.DigitalIO;
				m_navMenu.MenuItems.Add(i, mi);
				i++;

				mi = new NavigationMenuItem("Analog Output", new EventHandler(GotoMenuItem_Clicked));
				mi.Tag = IndicatorFeature.AnalogOutput;
				m_navMenu.MenuItems.Add(i, mi);
				i++;

                mi = new NavigationMenuItem("-");
                m_navMenu.MenuItems.Add(i, mi);
                i++;

				mi = new NavigationMenuItem("Stream Editor", new EventHandler(GotoMenuItem_Clicked));
				mi.Tag = IndicatorFeature.StreamFormatting;
				m_navMenu.MenuItems.Add(i, mi);
				i++;

                mi = new NavigationMenuItem("-");
                m_navMenu.MenuItems.Add(i, mi);
                i++;

				mi = new NavigationMenuItem("Ticket Formatting", new EventHandler(GotoMenuItem_Clicked));
				mi.Tag = IndicatorFeature.TicketInfo;
				m_navMenu.MenuItems.Add(i, mi);
				i++;

				mi = new NavigationMenuItem("Ticket Editor", new EventHandler(GotoMenuItem_Clicked));
				mi.Tag = IndicatorFeature.TicketEditor;
				m_navMenu.MenuItems.Add(i, mi);
				i++;

				parent.AddMenuItem(4, m_navMenu);
			}
		}

		private void RemoveGotoMenu()
		{
			if ((this.m_parentForm is IParentMenu)&&(m_navMenu!=null))
			{
				IParentMenu parent = (IParentMenu)m_parentForm;
				parent.RemoveMenuItem(m_navMenu);
			}
		}

		private void GotoMenuItem_Clicked(object sender, EventArgs e)
		{
			NavigationMenuItem sndr = (NavigationMenuItem)sender;

			if (((int)sndr.Tag) != GOTO_MENU_ID)
			{
				m_parentForm.Refresh();	//clear the title bar of any writings

				IndicatorFeature previousFeature = m_currentFeature;
				m_currentFeature = (IndicatorFeature)sndr.Tag;

				try
				{				
					UnloadChild();
					LoadChild(GetChild(m_currentFeature));
					OnChildChange(new EventArgs());
				}
				catch(Exception ex)
				{
					Trace.WriteLine(ex.ToString());
					m_currentFeature = previousFeature;
					RestoreChild();
				}
			}
			else
			{
				using (GoToForm f = new GoToForm())
				{
					if (f.ShowDialog(m_parentForm) == DialogResult.OK)
					{
						m_parentForm.Refresh();	//clear the title bar of any writings

						IndicatorFeature previousFeature = m_currentFeature;
						m_currentFeature = f.SelectedFeature;

						try
						{				
							UnloadChild();
							LoadChild(GetChild(m_currentFeature));
							OnChildChange(new EventArgs());
						}
						catch(Exception ex)
						{
							Trace.WriteLine(ex.ToString());
							m_currentFeature = previousFeature;
							RestoreChild();
						}
					}
				}
			}
		}
		#endregion Goto Menu stuff

        public void UpdateChild()
        {
            UnloadChild();
            LoadChild(GetChild(m_currentFeature));
        }

        // Reloads the control of the current feature after a failed swap.
        private void RestoreChild()
        {
            try
            {
                UpdateChild();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

		#region Properties
		/***************************************************
		   Properties
		 ***************************************************/
		public Control UserInterfaceControl 
		{
			get{return m_childControl;}
		}
		#endregion Properties

        #region protected virtual void OnChildChange(EventArgs e)
        protected virtual void OnChildChange(EventArgs e)
        {
            if (ChildChange != null)
                ChildChange(this, e);
        }
        #endregion OnChildChange(EventArgs e)
    }
}
