/*
 * Swaps the configuration panel shown inside a host control to match the indicator feature the
 * user picks. Picks come from the navigation pane built by NavigationBuilderFactory, from a
 * Navigation menu added when the parent form implements IParentMenu, and from the Go To dialog
 * opened from that menu. Each pick runs the same sequence: store the feature in m_currentFeature,
 * dispose the old panel in UnloadChild, build a new one in GetChild, dock it in LoadChild, then
 * raise ChildChange. Dispose tears down the pane, the menu and the current panel.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace EVTADOR.Revolution.revcounterpart.v204
{
	public class InterfaceHandler : IDisposable
	{
		/// <summary>
        /// Описывает события изменения дочернего окна
		/// </summary>
		public delegate void ChildChangeEventHandler( object sender, EventArgs args );
		/// <summary>
		/// Feature values double as navigation item IDs (cast to int, 0 through 11) and as menu
		/// item Tags.
		/// </summary>
		public enum IndicatorFeature {IndicatorInfo,Scales,General,Communications,Ethernet,DigitalIO,TicketInfo,TicketEditor,SetpointDefinition,StreamFormatting,AuditTrail,IDs}
		// events
		public event ChildChangeEventHandler ChildChange;

		/// <summary>
		/// The pane is wired before the first panel loads, and m_currentFeature already defaults to
		/// IndicatorInfo, so the stored feature matches the initial panel. A null navHost makes the
		/// factory throw ArgumentException, and nothing here catches failures from GetChild or
		/// LoadChild.
		/// </summary>
		public InterfaceHandler(Indicator indicator, Form parent, Interfaces.INavigationHost navHost, Control childHost)
		{
			m_parentForm	= parent;
			m_controlParent	= childHost;
			m_indicator		= indicator;
			// Control navigation pane control
            this.m_navigation = NavigationBuilderFactory.Create(navHost);
            this.m_navigation.ItemClicked += new NavigationBuilder.ItemClickedEventHandler(m_navigation_ItemClicked);
			// handle sub menu
			BuildGotoMenu();
			// load in the first control as well...
			LoadChild( GetChild( IndicatorFeature.IndicatorInfo ) );
		}

		protected virtual void OnChildChange( EventArgs e )
		{
			if ( ChildChange != null )
				ChildChange( this, e );
		}

		/// <summary>
		/// Does nothing unless the parent form implements IParentMenu; in that case m_navMenu stays
		/// null and RemoveGotoMenu skips as well.
		/// </summary>
		private void BuildGotoMenu()
		{
			// get a reference to the parent menu...
            if ( m_parentForm is Interfaces.IParentMenu )
			{
                // grab a reference to the menu...
                Interfaces.IParentMenu iface = (Interfaces.IParentMenu)m_parentForm;
				m_navMenu = new MenuItem("&Navigation");
				// defIdx gives each item the next insertion index, so the menu shows items in the
				// order they are added here.
				int defIdx = 0;
				NavigationMenuItem mItem = new NavigationMenuItem("Go To...", new EventHandler(GotoMenuItem_Clicked), Shortcut.CtrlY);
				// GotoMenuItem_Clicked uses this Tag to tell the Go To entry apart from feature
				// entries.
				mItem.Tag = GOTO_MENU_ID;
				m_navMenu.MenuItems.Add(defIdx++,mItem);
				// Text "-" makes a separator, which has no handler or Tag.
				mItem = new NavigationMenuItem("-");
				m_navMenu.MenuItems.Add(defIdx++,mItem);
				mItem = new NavigationMenuItem("Indicator Info", new EventHandler(GotoMenuItem_Clicked));
				mItem.Tag = IndicatorFeature.IndicatorInfo;
				m_navMenu.MenuItems.Add(defIdx++,mItem);
				mItem = new NavigationMenuItem("Audit Trail Info", new EventHandler(GotoMenuItem_Clicked));
				mItem.Tag = IndicatorFeature.AuditTrail;
				m_navMenu.MenuItems.Add(defIdx++,mItem);
				mItem = new NavigationMenuItem("-");
				m_navMenu.MenuItems.Add(defIdx++,mItem);
				mItem = new NavigationMenuItem("Scale", new EventHandler(GotoMenuItem_Clicked));
				mItem.Tag = IndicatorFeature.Scales;
				m_navMenu.MenuItems.Add(defIdx++,mItem);
				mItem = new NavigationMenuItem("-");
				m_navMenu.MenuItems.Add(defIdx++,mItem);
				mItem = new NavigationMenuItem("Features", new EventHandler(GotoMenuItem_Clicked));
				mItem.Tag = IndicatorFeature.General;
				m_navMenu.MenuItems.Add(defIdx++,mItem);
                mItem = new NavigationMenuItem("Comm Ports", new EventHandler(GotoMenuItem_Clicked));
                mItem.Tag = IndicatorFeature.Communications;
                m_navMenu.MenuItems.Add(defIdx++, mItem);
                mItem = new NavigationMenuItem("Ethernet", new EventHandler(GotoMenuItem_Clicked));
                mItem.Tag = IndicatorFeature.Ethernet;
                m_navMenu.MenuItems.Add(defIdx++, mItem);
                mItem = new NavigationMenuItem("Digital I/O", new EventHandler(GotoMenuItem_Clicked));
				mItem.Tag = IndicatorFeature.DigitalIO;
				m_navMenu.MenuItems.Add(defIdx++,mItem);
				mItem = new NavigationMenuItem("Ids", new EventHandler(GotoMenuItem_Clicked));
				mItem.Tag = IndicatorFeature.IDs;
				m_navMenu.MenuItems.Add(defIdx++,mItem);
                mItem = new NavigationMenuItem("Setpoints", new EventHandler(GotoMenuItem_Clicked));
				mItem.Tag = IndicatorFeature.SetpointDefinition;
				m_navMenu.MenuItems.Add(defIdx++,mItem);
				mItem = new NavigationMenuItem("-");
				m_navMenu.MenuItems.Add(defIdx++,mItem);
                mItem = new NavigationMenuItem("Stream Editor", new EventHandler(GotoMenuItem_Clicked));
				mItem.Tag = IndicatorFeature.StreamFormatting;
				m_navMenu.MenuItems.Add(defIdx++,mItem);
				mItem = new NavigationMenuItem("-");
				m_navMenu.MenuItems.Add(defIdx++,mItem);
                mItem = new NavigationMenuItem("Ticket Formatting", new EventHandler(GotoMenuItem_Clicked));
                mItem.Tag = IndicatorFeature.TicketInfo;
                m_navMenu.MenuItems.Add(defIdx++, mItem);
                mItem = new NavigationMenuItem("Ticket Editor", new EventHandler(GotoMenuItem_Clicked));
				mItem.Tag = IndicatorFeature.TicketEditor;
				m_navMenu.MenuItems.Add(defIdx++,mItem);
				iface.AddMenuItem(4,m_navMenu);
			}
		}

		/// <summary>
		/// Builds a new control on every call and passes it the part of m_indicator it edits. The
		/// Ticket Editor and Audit Trail panels get the parent form through an 'as' cast, which
		/// yields null when the form lacks that interface.
		/// </summary>
		private Control GetChild( IndicatorFeature feature )
		{
			Control childControl = null;

			switch ( feature )
			{
				case IndicatorFeature.IndicatorInfo:
					// Indicator & Version information
					childControl = new IndicatorInfoControl(m_indicator);
					break;
				case IndicatorFeature.Scales:
					// Scale Editor
					childControl = new Scale.ScalesControl(m_indicator.Scales);
					break;
				case IndicatorFeature.General:
					// General Features
					childControl = new General.GeneralControl(m_indicator);
					break;
				case IndicatorFeature.Communications:
					// Comm Ports
					childControl = new Communications.CommControl(m_indicator.CommPorts);
					break;
                case IndicatorFeature.Ethernet:
                    // Ethernet config
                    childControl = new Communications.EthernetControl(m_indicator.Ethernet);
                    break;
                case IndicatorFeature.DigitalIO:
					// Digital I/O
					childControl = new DigitalIO.DigIOControl(m_indicator.DigitalIO);
					break;
                case IndicatorFeature.TicketInfo:
					// Ticket Information
					childControl = new Ticket.TktInfoControl( m_indicator );
					break;
				case IndicatorFeature.TicketEditor:
					// Ticket Editor
					childControl = new Ticket.TicketEditorControl(m_indicator,m_parentForm as Interfaces.IChildStatus);
					break;
				case IndicatorFeature.SetpointDefinition:
					// Setpoints
					childControl = new Setpoints.SetpointsControl(m_indicator);
					break;
				case IndicatorFeature.StreamFormatting:
					// streams
					childControl = new Stream.StreamControl(m_indicator);
					break;
				case IndicatorFeature.AuditTrail:
					// audit trail
					childControl = new AuditControl(m_parentForm as Interfaces.IParentComm, m_parentForm as Interfaces.IParentToolbar);
					break;
				case IndicatorFeature.IDs:
					// ids
					childControl = new IdControl(m_indicator);
					break;
			}
			// A value outside the listed cases leaves this null, and LoadChild would then throw
			// when it sets Name.
			return childControl;
		}

		private void GotoMenuItem_Clicked(object sender, EventArgs e)
		{
			// Shared handler for every Navigation menu entry. Tag holds either a boxed
			// IndicatorFeature or the int GOTO_MENU_ID; unboxing an enum to its underlying int is
			// allowed, so the comparison works for both.
			NavigationMenuItem menuItem = (NavigationMenuItem)sender;
			// are we dealing with the goto item?
			if ((int)menuItem.Tag != GOTO_MENU_ID)
			{
				// refresh the parent
				this.m_parentForm.Refresh();
				// grab the child of choice
                this.m_currentFeature = (IndicatorFeature)menuItem.Tag;
				// Unlike the pane handler, this path reloads even when the same feature is already
				// shown. Failures are only traced, so if GetChild or LoadChild throws after
				// UnloadChild, the host is left empty.
				try
				{
					// remove current child control
					UnloadChild();
					// load new child
                    this.LoadChild(this.GetChild(this.m_currentFeature));
					// broadcast child state updates
					OnChildChange( new EventArgs() );
				}
				catch(Exception ex)
				{
					Trace.WriteLine( ex.ToString());
				}
				return;
			}
			// do a go to...
			using (GoToForm gotoFrm = new GoToForm())
			{
				// Cancelling leaves the panel and m_currentFeature unchanged; the using block
				// disposes the dialog either way.
				if (gotoFrm.ShowDialog(m_parentForm)==DialogResult.OK)
				{
					// refresh the parent
					m_parentForm.Refresh();
					m_currentFeature = gotoFrm.SelectedFeature;
					try
					{
						// remove current child control
						UnloadChild();
						// load new child
						LoadChild( GetChild( m_currentFeature ) );
						// broadcast child state updates
						OnChildChange( new EventArgs() );
						return;
					}
					catch(Exception ex)
					{
						Trace.WriteLine( ex.ToString());
						return;
					}
				}
			}
		}

		/// <summary>
		/// Docks the control to fill m_controlParent and records it in m_childControl, which
		/// UnloadChild and UserInterfaceControl read. The form's layout is suspended during setup
		/// and then resumed with a forced layout pass.
		/// </summary>
		private void LoadChild( Control childControl)
		{
			m_parentForm.SuspendLayout();
			childControl.Name = "ChildControl";
			childControl.Location = new System.Drawing.Point( m_parentForm.Width, m_parentForm.Height/2 );
			childControl.TabIndex = 1;	
			childControl.Dock = DockStyle.Fill;
			m_childControl = childControl;
			m_controlParent.Controls.Add( childControl );
			childControl.Parent = m_controlParent;
			m_parentForm.ResumeLayout(true);
		}

		/// <summary>
		/// Pane clicks on the feature already shown are ignored. m_currentFeature is set before the
		/// swap, so it holds the new feature even if loading fails.
		/// </summary>
		private void m_navigation_ItemClicked(object sender, NavigationBuilder.ItemClickedEventArgs args)
		{
			if (m_currentFeature==args.Feature)
				return;
			m_currentFeature = args.Feature;
			try
			{
				// remove current child control
				UnloadChild();
				// load new child
				LoadChild( GetChild( m_currentFeature ) );
				// broadcast child state updates
				OnChildChange( new EventArgs() );
			}
			catch(Exception e)
			{
				Trace.WriteLine( e.ToString());
			}
		}

		private void RemoveGotoMenu()
		{
			// get a reference to the parent menu...
            if ( m_parentForm is Interfaces.IParentMenu && m_navMenu != null )
			{
				// grab a reference to the menu...
                Interfaces.IParentMenu iface = (Interfaces.IParentMenu)m_parentForm;
				iface.RemoveMenuItem(m_navMenu);
			}
		}

		/// <summary>
		/// Does nothing when no panel is loaded. Focus moves to the host first, so it does not stay
		/// on a control about to be removed. A failing Dispose is traced and the field is still
		/// cleared.
		/// </summary>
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
				catch( Exception e )
				{
					Trace.WriteLine( e.ToString() );
				}
				m_childControl = null;
			}
		}

		#region IDisposable Members

        /// <summary>
        /// Освобождает пользовательские ресурсы
        /// </summary>
		public void Dispose()
		{
			// The flag turns repeat calls into no-ops. All steps share one try, so an exception
			// skips the steps after it, but the flag is still set.
			if (!this.m_disposed)
			{
				try
				{
					this.m_navigation.Dispose();
					// remove goto menu
					RemoveGotoMenu();
					// remove child control
					UnloadChild();
				}
				catch(Exception e)
				{
					Trace.WriteLine( e.ToString() );
				}
				this.m_disposed = true;
			}
		}

		#endregion
		
		/// <summary>
		/// Rebuilds the current feature's panel without raising ChildChange and without catching
		/// exceptions.
		/// </summary>
		public void UpdateChild()
		{
			this.UnloadChild();
			this.LoadChild( this.GetChild( this.m_currentFeature ));
		}

		private Control m_childControl;
		private Control m_controlParent;
		private bool m_disposed = false;
		private Indicator m_indicator;
		private IndicatorFeature m_currentFeature = IndicatorFeature.IndicatorInfo;
		private NavigationBuilder m_navigation;
		private MenuItem m_navMenu;
		private Form m_parentForm;
		/// <summary>
		/// Negative, so it can never equal an IndicatorFeature value.
		/// </summary>
		private const int GOTO_MENU_ID = -1;

		/// <summary>
		/// Returns null once disposed. Each feature change disposes the returned control, so
		/// callers should not hold it across changes.
		/// </summary>
		public Control UserInterfaceControl
		{
			get { return this.m_childControl;}
		}
	}
}
