/*
 * Swaps the control shown inside a host control to match the selected indicator feature. Three
 * paths lead here: the navigation builder's ItemClicked event, the Go To dialog opened from the
 * Navigation menu, and a direct feature entry in that menu. Each path stores the feature in
 * m_currentFeature, calls UnloadChild, calls LoadChild(GetChild(feature)) and raises ChildChange,
 * in that order. UserInterfaceControl holds the one child currently shown, so UnloadChild can find
 * it and dispose it. Dispose disposes the builder, removes the menu and unloads the child.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml.Schema;
using System.IO;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revcls680.v1.Navigation
{
    /// <summary>
    /// Interface to the navigation menu
    /// </summary>
    public class InterfaceHandler : IDisposable
    {
        #region private fields

        /// <summary>
        /// Tag value that marks the Go To entry, as opposed to entries whose tag is an
        /// IndicatorFeature.
        /// </summary>
        private const int GOTO_MENU_ID = -1;
        private readonly Control m_controlParent;
        private IndicatorFeature m_currentFeature;
        private bool m_disposed;
        private readonly Indicator m_indicator;
		private readonly NavigationBuilder m_navigation;		
		private MenuItem m_navMenu;
        private readonly Form m_parentForm;
        #endregion

        #region event handlers

		void m_navigation_ItemClicked(object sender, NavigationBuilder.ItemClickedEventArgs args)
		{
			// Clicking the feature already shown does nothing, so the current control is not
			// rebuilt. The menu handler below has no such check and reloads the feature every
			// time.
			if (m_currentFeature == args.Feature)
				return;

			m_currentFeature = args.Feature;
			try 
			{
				// If GetChild returns null, LoadChild throws after the old child is already gone.
				// The exception is only traced, so the host is left empty.
				UnloadChild();
				LoadChild(GetChild(m_currentFeature));
				OnChildChange(new EventArgs());				
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.ToString());
			}						
		}


        private void GotoMenuItem_Clicked(object sender, EventArgs e)
        {
            NavigationMenuItem menuItem = (NavigationMenuItem) sender;

            // Go To opens the dialog. Any other tag is taken to be the feature itself.
            if ((int)menuItem.Tag == GOTO_MENU_ID)
			{
                // The using block disposes the dialog once it has closed, whatever the result.
                using (GoToForm goToForm = new GoToForm())
                {
                    // Only OK changes the view. The dialog enables OK only when a feature node is
                    // selected, so SelectedFeature has been set by then.
                    if (goToForm.ShowDialog(m_parentForm) == DialogResult.OK)
                    {
                        m_parentForm.Refresh();
                        m_currentFeature = goToForm.SelectedFeature;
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
			else //this was a menu click
			{
				m_parentForm.Refresh();
				m_currentFeature = (IndicatorFeature) menuItem.Tag;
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
		#endregion
		

		#region event definitions
		/// <summary>
		///  Event raised when new UI component shown
		/// </summary>
		public event EventHandler ChildChange;
		#endregion


		#region private and protected methods

        /// <summary>
        /// The menu is built only when the parent form implements IParentMenu. Otherwise m_navMenu
        /// stays null and RemoveGotoMenu does nothing.
        /// </summary>
        private void BuildGotoMenu()
        {
            IParentMenu parentMenu = m_parentForm as IParentMenu;

            if (parentMenu != null)
            {
                // pos is the insertion index, giving the order Go To (Ctrl+Y), separator,
                // Indicator Info at indexes 0, 1 and 2.
                int pos = 0;
                m_navMenu = new MenuItem("&Navigation");

                //	Add the Goto menu to the navigation menu
                NavigationMenuItem item = new NavigationMenuItem("Go To...",
                                                                 GotoMenuItem_Clicked, Shortcut.CtrlY);
                item.Tag = GOTO_MENU_ID;
                m_navMenu.MenuItems.Add(pos, item);
                pos++;

                //add a seperator dash '-'
                item = new NavigationMenuItem("-");
                m_navMenu.MenuItems.Add(pos, item);
                pos++;

                //add the info feature
                item = new NavigationMenuItem("Indicator Info",
                                              GotoMenuItem_Clicked);
                item.Tag = IndicatorFeature.IndicatorInfo;
                m_navMenu.MenuItems.Add(pos, item);
                pos++;

                parentMenu.AddMenuItem(4, m_navMenu);
            }
        }

		/// <summary>
		/// Returns null for IDs and for any feature without a case. Dependencies cast from the
		/// parent form are null when the form lacks that interface.
		/// </summary>
		private Control GetChild(IndicatorFeature feature)
		{
			Control childControl = null;			       
			switch (feature)
			{
				case IndicatorFeature.IndicatorInfo:
                    childControl = new IndicatorInfoControl(m_indicator, m_parentForm as IParentComm);
                    break;
                case IndicatorFeature.Scales:
					childControl = new EVTADOR.Revolution.revcls680.v1.Scale.ScalesControl(m_indicator.Scale, m_parentForm as IParentComm);
					break;
				case IndicatorFeature.General:
					childControl = new EVTADOR.Revolution.revcls680.v1.General.GeneralControl(m_indicator);
					break;
				case IndicatorFeature.Communications:
					childControl = new EVTADOR.Revolution.revcls680.v1.Communications.CommControl(m_indicator.CommPorts);
					break;
				case IndicatorFeature.TicketInfo:
					childControl = new EVTADOR.Revolution.revcls680.v1.Ticket.TktInfoControl(m_indicator);
					break;
				case IndicatorFeature.TicketEditor:
				childControl = new EVTADOR.Revolution.revcls680.v1.Ticket.TicketEditorControl(m_indicator, m_parentForm as IChildStatus);
				break;
				case IndicatorFeature.StreamFormatting:
					childControl = new EVTADOR.Revolution.revcls680.v1.Stream.StreamControl(m_indicator);
					break;
				case IndicatorFeature.AuditTrail:
				childControl = new AuditControl(m_parentForm as IParentComm, m_parentForm as IParentToolbar);
				break;
				case IndicatorFeature.IDs:
					break;
			}
			   
			return childControl;
		}

		private void LoadChild(Control childControl)
		{
			// Layout is suspended so that the property changes and the add are laid out in one
			// pass when ResumeLayout(true) runs.
			m_parentForm.SuspendLayout();
			childControl.Name = "ChildControl";
			childControl.Location = new System.Drawing.Point(m_parentForm.Width, m_parentForm.Height/2);
			childControl.TabIndex = 1;
			// Dock Fill makes the child fill the host on layout, so the Location above has no
			// lasting effect.
			childControl.Dock = DockStyle.Fill;
			// Recorded before the add so that UnloadChild can remove and dispose this control on
			// the next switch.
			UserInterfaceControl = childControl;
			m_controlParent.Controls.Add(childControl);
			childControl.Parent = m_controlParent;

			m_parentForm.ResumeLayout(true);

		}

        private void RemoveGotoMenu()
        {
            IParentMenu parentMenu = m_parentForm as IParentMenu;

            if ((parentMenu != null) && (m_navMenu != null))
            {
                parentMenu.RemoveMenuItem(m_navMenu);
            }
        }

		private void UnloadChild()
		{
			if (UserInterfaceControl != null)
			{
				// Focus moves to the host first, so it does not stay on a control that is about to
				// be removed and disposed.
				m_controlParent.Focus();							
				m_controlParent.Controls.Remove(UserInterfaceControl);
				try
				{
					UserInterfaceControl.Dispose();			
				}
				catch (Exception ex)
				{
					Trace.WriteLine(ex.ToString());
				}
				// Cleared so that a second call, for example from Dispose after a switch, does
				// nothing.
				UserInterfaceControl = null;
			}
		}

        #endregion

        #region Constructor/destructors

        /// <summary>
        /// The builder comes from the factory for navHost, and its clicks are routed to
        /// m_navigation_ItemClicked. The Indicator Info control is shown at once, but
        /// m_currentFeature is not assigned here and ChildChange is not raised.
        /// </summary>
        public InterfaceHandler(Indicator indicator, Form parent, INavigationHost navHost, Control childHost)
        {
            m_parentForm = parent;
            m_controlParent = childHost;
            m_indicator = indicator;
            m_navigation = NavigationBuilderFactory.Create(navHost);
            m_navigation.ItemClicked += m_navigation_ItemClicked;

            BuildGotoMenu();
            LoadChild(GetChild(IndicatorFeature.IndicatorInfo)); 
        }

       #endregion

		#region internal, public, and event methods
		/// <summary>
		/// Raises a ChildChange Event.
		/// </summary>
		/// <param name="e">EventArgs</param>
		protected virtual void OnChildChange(EventArgs e)
		{
			ChildChange?.Invoke(this, e);
		}

		/// <summary>
		/// Enforces a reload of the current UI child to refresh display 
		/// </summary>
		public void UpdateChild()
		{
			UnloadChild();
			LoadChild(GetChild(m_currentFeature));
		}

		#endregion

		#region public properties	
		
		/// <summary>
		/// Gets the current UI container
		/// </summary>
		public Control UserInterfaceControl
		{
			get; private set;
		}
        #endregion

        #region IDisposable 

        public void Dispose()
        {
            // The flag makes repeated Dispose calls no-ops. If the builder's Dispose throws, the
            // menu removal and the child unload are skipped, but the handler is still marked
            // disposed.
            if (!m_disposed)
            {
                try
                {
                    m_navigation.Dispose();
                    RemoveGotoMenu();
                    UnloadChild();
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.ToString());
                }
           		m_disposed = true;
            }
        }        
        #endregion

    }
}
