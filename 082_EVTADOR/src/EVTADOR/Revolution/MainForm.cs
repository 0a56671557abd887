/*
 * Hosts one indicator module at a time: the module DLL, named in a document's XML or picked for a
 * new document, is loaded at run time, and its IIndicator2 object is wired to the menus, toolbar,
 * status bar, navigation pane and a communications link. Handlers route file, print, clipboard,
 * wizard and transfer commands to that object or to its user-interface control, which is tested
 * for optional interfaces such as IClipboard or IChildSync. The module calls back through the host
 * interfaces this form implements. Wrapper properties at the end move event subscriptions whenever
 * the indicator, link, recent-file list or upload form is replaced. Menu states are recomputed on
 * each popup and after state changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using System.IO;
using System.Collections;
using log4net;


namespace EVTADOR.Revolution
{
    /// <summary>
    /// The main form.  This loads and uses indicators as DLL's.
    /// </summary>
    public class MainForm :
        Form,
        IParentMenu,
        IParentToolbar,
        IChildStatus,
        IParentComm,
        INavigationHost
    {
        /// <summary>
        /// Logger instance for this class
        /// </summary>
        private static readonly ILog m_logger =
            LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Constructor
        /// </summary>
        /// <remarks>
        /// </remarks>
        public MainForm()
        {
            // Close, resize and move handlers are attached in code, not by the designer;
            // MainForm_Closing holds the save prompt and cleanup that run whenever the window
            // closes.
            this.Closing += new CancelEventHandler(this.MainForm_Closing);
            this.Resize += new EventHandler(this.MainForm_Resize);
            this.Move += new EventHandler(this.MainForm_Move);


            // This call is required by the Windows Form Designer.
            this.InitializeComponent();

            // The caption starts as the product name; UpdateTitleBar replaces it once a document
            // is created, opened or saved.
            this.Text = Application.ProductName;
            
            // Attempt to restore our position, if we do not have add'l settings in the config, just center
            m_formPos = new FormPos(this);
            // FormPos is bound to this window, and MainForm_Closing calls m_formPos.SaveForm, so
            // the position saved at shutdown is what RestoreForm reads on the next start.
            if(!m_formPos.RestoreForm(true))
                m_formPos.CenterForm();

            // Keep a list of the most recent files
            this.m_mruList = new MRUList(this.mnuFileRecent);
            // Assigning through the m_mruList property hooks MenuItemClicked, so picking a recent
            // file calls Open; GetMRUList then loads the stored list for the submenu passed to the
            // constructor.
            this.m_mruList.GetMRUList();

            // Restore the view settings for the toolbar and statusbar 
            var settings = AppSettings.Create();
            // These settings are the ones mnuViewToolbar_Click and mnuViewStatusbar_Click persist;
            // the menu check and the bar visibility are kept equal, as those handlers do.
            this.mnuViewToolbar.Checked = settings.ViewToolbar;
            this.tbToolbar.Visible = this.mnuViewToolbar.Checked;
            this.mnuViewStatusbar.Checked = settings.ViewStatusbar;
            this.sbStatusbar.Visible = this.mnuViewStatusbar.Checked;

            // Hide the navigation stuff
            this.ShowBrowser();

            // Update the menu state 
            this.SetFileMenuState(null, new EventArgs());
            // No indicator exists yet, so these calls disable every document-dependent File, Edit,
            // Communications and View item and the matching toolbar buttons; the Tools menu gets
            // its state when it pops up.
            this.SetEditMenuState(null, new EventArgs());
            this.SetCommMenuState(null, new EventArgs());
            this.SetViewMenuState(null, new EventArgs());

            // pop infront of other windows
            this.Visible = true;
            // Setting TopMost true, activating and repainting, then setting it back to false
            // raises the window above others once without leaving it pinned on top.
            this.TopMost = true;
            this.Activate();
            this.Refresh();
            this.TopMost = false;

            // Runs last, after menus and panels are in their starting state, because opening a
            // document from the command line changes that state through Open.
            this.ParseCommandLine();

           
        }

        /*******************************************************
         * INavigationHost Implementations 
         *******************************************************/
        #region "INavigationHost Implementation"
#region Properties
        public bool Enabled
        {
              // Forwards to Control.Enabled; the transfer methods set this to false while they run
              // and back to true in a finally block.
              get { return base.Enabled; }
              set { base.Enabled = value; }
        }
#endregion

#region Methods
        /// <summary>
        /// Only explorer-bar groups, such as those returned by AddGroup, can be activated; any
        /// other INavigationGroup, or a call made before an explorer bar exists, is ignored. The
        /// header is scrolled into view before the group becomes active.
        /// </summary>
        public void ActivateGroup(INavigationGroup group)
        {
            if( m_explorerBarControl != null )
            {
                Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ebgroup = group as Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup;

                if( ebgroup != null )
                {
                    ebgroup.EnsureGroupHeaderInView();
                    m_explorerBarControl.ActiveGroup = ebgroup;
                }
            }
        }

        public void ActivateItem(INavigationItem item)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Returns null until LoadChildAssembly has created the explorer bar; that happens just
        /// before the module's Initialize call, so a module can add its groups from Initialize
        /// onward.
        /// </summary>
        public INavigationGroup AddGroup(int id, string text, Image icon)
        {
            if( m_explorerBarControl != null )
            {
                ExplorerBarNavigationGroup group = new ExplorerBarNavigationGroup();
                group.Text = text;
                group.Icon = icon;
                group.ID = id;

                m_explorerBarControl.Groups.Add(group);

                return group;
            }
            else 
                return null;
        }

        /// <summary>
        /// The item is attached only when parentGroup is an ExplorerBarNavigationGroup; otherwise
        /// it is still returned but appears in no group. Its id and text are what
        /// UltraExplorerBar_ItemClick later passes to NavigationItemClick subscribers.
        /// </summary>
        public INavigationItem AddItem(int id, string text, Image icon,
                                       INavigationGroup parentGroup)
        {
            if( m_explorerBarControl != null )
            {
                ExplorerBarNavigationItem item = new ExplorerBarNavigationItem();
                item.Text = text;
                item.Icon = icon;
                item.ID = id;

                if( parentGroup != null )
                {
                    ExplorerBarNavigationGroup group = parentGroup as ExplorerBarNavigationGroup;
                    if(group != null)
                        group.Items.Add(item);
                }

                return item;
            }
            else
                return null;
        }

        public void CollapseAll()
        {
            throw new System.NotSupportedException();
        }

        public void ExpandAll()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Declared with new so the Control method also serves as the INavigationHost member;
        /// ResumeLayout and SuspendLayout below follow the same pattern.
        /// </summary>
        public new void Refresh()
        {
            base.Refresh();
        }
        /// <summary>
        /// BeginUpdate and EndUpdate bracket the clear so the bar is redrawn once after all groups
        /// are removed.
        /// </summary>
        public void RemoveAll()
        {
            if( m_explorerBarControl != null )
            {
                m_explorerBarControl.BeginUpdate();
                m_explorerBarControl.Groups.Clear();
                m_explorerBarControl.EndUpdate();
            }
        }

        /// <summary>
        /// The direct cast throws InvalidCastException for a group that is not an
        /// ExplorerBarNavigationGroup.
        /// </summary>
        public void RemoveGroup(INavigationGroup group)
        {
            if( m_explorerBarControl != null )
            {
                m_explorerBarControl.BeginUpdate();
                m_explorerBarControl.Groups.Remove( (ExplorerBarNavigationGroup) group );
                m_explorerBarControl.EndUpdate();
            }
        }

        public void RemoveItem(INavigationItem item)
        {
            if( m_explorerBarControl != null )
            {
                throw new System.NotSupportedException();
            }
        }

        public new void ResumeLayout()
        {
            base.ResumeLayout();
        }

        public new void SuspendLayout()
        {
            base.SuspendLayout();
        }
#endregion

#region Events
        /// <summary>
        /// Raised by UltraExplorerBar_ItemClick with the id and text the clicked item was given in
        /// AddItem.
        /// </summary>
        public event NavigationItemClickEventHandler NavigationItemClick;
#endregion
#endregion // END of INavigationHost Implementation


        #region "IChildStatus Implementation"
        delegate void UpdateStatusTextInvoker(string Content);
        /// <summary>
        /// A call from a thread other than the UI thread is re-posted with BeginInvoke and returns
        /// at once; on the UI thread the text is written directly. Index 1 is sbpPosition in the
        /// designer's panel order, the same panel MainForm_Resize and MainForm_Move write to.
        /// </summary>
        void IChildStatus.UpdateStatusText(string content)
        {
            if(this.InvokeRequired == false) { sbStatusbar.Panels[1].Text = content; return; }
            UpdateStatusTextInvoker d = new UpdateStatusTextInvoker(((IChildStatus)this).UpdateStatusText);
            this.BeginInvoke(d, new object[] { content });
        }

        #endregion



        #region "IParentComm Implementation"
        /// <summary>
        /// Returns the current link, which is null before the first connect and after
        /// DisconnectFromIndicator, so callers must allow for null.
        /// </summary>
        EVTADOR.Revolution.Interfaces.IIndicatorComm IParentComm.GetCommReference()
        {
            return m_indicatorComm;
        }
        #endregion

        #region "IParentMenu Implementation"
        /// <summary>
        /// Inserts a top-level menu at newIndex among the six built-in menus, File at 0 through
        /// Help at 5; an index of 6 places it after Help.
        /// </summary>
        void IParentMenu.AddMenuItem(int newIndex, MenuItem newMenuItem)
        {
            this.mnuMain.MenuItems.Add(newIndex, newMenuItem);
        }


        /// <summary>
        /// The log lines bracket the removal, and the finally block writes the exit line even when
        /// Remove throws.
        /// </summary>
        void IParentMenu.RemoveMenuItem(MenuItem theMenuItem)
        {
            if(m_logger.IsInfoEnabled) { m_logger.Info("Entering RemoveMenuItem"); }

            try
            {
                this.mnuMain.MenuItems.Remove(theMenuItem);
            }
            finally
            {
                if(m_logger.IsInfoEnabled) { m_logger.Info("Exiting RemoveMenuItem"); }
            }
        }

        #endregion

        #region "IParentToolbar Implementation"
        /// <summary>
        /// Returns the new image's index in imlToolbar, which already holds the designer's images
        /// at 0 to 18, so the first added image gets 19; a module's button uses that value as its
        /// ImageIndex.
        /// </summary>
        int IParentToolbar.AddImage(Image newImage, Color transparentColor)
        {
            return imlToolbar.Images.Add(newImage, transparentColor);
        }

        // add a toolbar button and return its index
        int IParentToolbar.AddToolbarButton(ToolBarButton newButton)
        {
            // The designer fills indexes 0 to 15, so a module's first button returns 16;
            // tbToolbar_ButtonClick sends every index its switch does not list to
            // OnToolbarButtonClicked.
            return this.tbToolbar.Buttons.Add(newButton);
        }

        /// <summary>
        /// Removing an image shifts later images down by one, so a button whose ImageIndex pointed
        /// past it then refers to a different image.
        /// </summary>
        void IParentToolbar.RemoveImage(int imageIndex)
        {
            this.imlToolbar.Images.RemoveAt(imageIndex);
        }

        void IParentToolbar.RemoveToolbarButton(ToolBarButton theButton)
        {
            this.tbToolbar.Buttons.Remove(theButton);
        }

        // toolbar button clicked event
        private ToolBarButtonClickedEventHandler ToolBarButtonClickedEvent;

        /// <summary>
        /// An explicitly implemented interface event must use add and remove accessors; storing
        /// handlers in a private delegate lets OnToolbarButtonClicked invoke them.
        /// </summary>
        event ToolBarButtonClickedEventHandler IParentToolbar.ToolBarButtonClicked
        {
            add { ToolBarButtonClickedEvent += value; }
            remove { ToolBarButtonClickedEvent -= value; }
        }

        protected virtual void OnToolbarButtonClicked(ToolBarButton button)
        {
            ToolBarButtonClickedEventArgs e = new ToolBarButtonClickedEventArgs();
            e.button = button;
            // The delegate is copied to a local before the null test so a handler removed between
            // the test and the call cannot cause a null invocation.
            ToolBarButtonClickedEventHandler handler = this.ToolBarButtonClickedEvent;
            if (handler != null)
                handler(this, e);
        }
        #endregion



        #region "Events handled"

        /// <summary>
        /// Comm Menu about to display... update state
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SetCommMenuState(object sender, EventArgs e)
        {
            // Worked example: with an indicator loaded but never connected, m_indicatorComm is
            // null, so Connect and Monitor are enabled while Disconnect, Download and Upload are
            // not; once connected, Connect turns off and the transfer items turn on. The two
            // section items also need the control to implement IChildSync.
            bool connected = false;

            if (m_indicatorComm != null)
                connected = m_indicatorComm.IsConnected;

            this.mnuCommConnect.Enabled = m_indicator != null && connected == false;
            this.mnuCommDisconnect.Enabled = m_indicator != null && m_indicatorComm != null && m_indicatorComm.IsConnected;
            this.mnuCommDownload.Enabled = m_indicator != null && m_indicatorComm != null && m_indicatorComm.IsConnected;
            this.mnuCommDownloadSection.Enabled = m_indicator != null && m_indicatorComm != null && m_indicatorComm.IsConnected && m_indicator.UserInterfaceControl is IChildSync;
            this.mnuCommUpload.Enabled = m_indicator != null && m_indicatorComm != null && m_indicatorComm.IsConnected;
            this.mnuCommUploadSection.Enabled = m_indicator != null && m_indicatorComm != null && m_indicatorComm.IsConnected && m_indicator.UserInterfaceControl is IChildSync;
            this.mnuCommMonitor.Enabled = m_indicator != null;

            // Only three communications commands have toolbar buttons; they copy the menu states
            // so both stay in step.
            tbbConnect.Enabled = mnuCommConnect.Enabled;
            tbbDisconnect.Enabled = mnuCommDisconnect.Enabled;
            tbbDownload.Enabled = mnuCommDownload.Enabled;
        }

        /// <summary>
        /// Edit menu is about to show....
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// </remarks>
        private void SetEditMenuState(object sender, EventArgs e)
        {
            // Cut, Copy, Paste and Undo follow the control's own Can flags when it implements
            // IClipboard; otherwise they are off, and with no indicator every Edit item, Reload
            // Defaults included, is off.
            if (m_indicator != null)
            {
                if (m_indicator.UserInterfaceControl is IClipboard)
                {
                    IClipboard cp = (IClipboard)m_indicator.UserInterfaceControl;
                    this.mnuEditCut.Enabled = cp.CanCut;
                    this.mnuEditCopy.Enabled = cp.CanCopy;
                    this.mnuEditPaste.Enabled = cp.CanPaste;
                    this.mnuEditUndo.Enabled = cp.CanUndo; 
                }
                else
                {
                    this.mnuEditCut.Enabled = false;
                    this.mnuEditCopy.Enabled = false;
                    this.mnuEditPaste.Enabled = false;
                    this.mnuEditUndo.Enabled = false;
                }

                this.mnuEditReloadDefaults.Enabled = m_indicator.UserInterfaceControl is IReloadDefaults;
            }
            else
            {
                this.mnuEditCut.Enabled = false;
                this.mnuEditCopy.Enabled = false;
                this.mnuEditPaste.Enabled = false;
                this.mnuEditUndo.Enabled = false;
                this.mnuEditReloadDefaults.Enabled = false; 
            }

            // update the toolbar state...
            this.tbbCut.Enabled = mnuEditCut.Enabled;
            this.tbbCopy.Enabled = mnuEditCopy.Enabled;
            this.tbbPaste.Enabled = mnuEditPaste.Enabled;
            this.tbbUndo.Enabled = mnuEditUndo.Enabled;
        }

        /// <summary>
        /// File menu is about to display.... update the state of the menus and 
        /// toolbar buttons
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// </remarks>
        private void SetFileMenuState(object sender, EventArgs e)
        {
            // Print Section needs the control to implement IChildPrint; the remaining File items
            // below only need an indicator to be loaded.
            if (m_indicator != null)
            {
                this.mnuFilePrintSection.Enabled = m_indicator.UserInterfaceControl is IChildPrint;
            }
            else
            {
                this.mnuFilePrintSection.Enabled = false;
            }


            // enable/disable file menu items
            this.mnuFileClose.Enabled = m_indicator != null;
            this.mnuFileSave.Enabled = m_indicator != null;
            this.mnuFileSaveAs.Enabled = m_indicator != null;
            this.mnuFilePrint.Enabled = m_indicator != null;
            this.mnuFilePrintPageSetup.Enabled = m_indicator != null;
            this.mnuFilePrintPreview.Enabled = m_indicator != null;
            this.mnuFileSendTo.Enabled = m_indicator != null;
            this.importMenuItem.Enabled = m_indicator != null;

            // update the toolbar state...
            this.tbbSave.Enabled = mnuFileSave.Enabled;
            this.tbbPrint.Enabled = mnuFilePrint.Enabled;
            this.tbbPrintPreview.Enabled = mnuFilePrintPreview.Enabled;
        }

        /// <summary>
        /// Tools menu is about to display.... update the state of the menus and 
        /// toolbar buttons
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SetToolsMenuState(object sender, EventArgs e)
        {
            // enable/disable tools menu items
            this.mnuToolsScaleWizard.Enabled = m_indicator != null && m_indicator.UserInterfaceControl is IScaleWizard;
            // Calibration also needs a live link because mnuToolsCalWizard_Click hands
            // m_indicatorComm to the wizard.
            this.mnuToolsCalWizard.Enabled = m_indicator != null && m_indicatorComm != null && m_indicatorComm.IsConnected && m_indicator.UserInterfaceControl is ICalibration;
            this.mnuToolsBatchWizard.Enabled = m_indicator != null && m_indicator.UserInterfaceControl is IBatchWizard;
            // The IDE item depends only on the installation check, not on any document or
            // connection.
            this.mnuStartiRiteIDE.Enabled = IDEIntegration.IsInstalledInDefaultPath;
        }

        /// <summary>
        /// View menu is about to display... update view state
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// </remarks>
        private void SetViewMenuState(object sender, EventArgs e)
        {
            // Text View is offered only for controls implementing IChildView, which
            // mnuViewTextView_Click uses to switch views.
            if (m_indicator != null)
            {
                mnuViewTextView.Enabled =  m_indicator.UserInterfaceControl is IChildView;
            }
            else
                mnuViewTextView.Enabled =  false;
        }

        private void tbToolbar_ButtonClick(System.Object sender, ToolBarButtonClickEventArgs e)
        {

            // Cases are positions in tbToolbar.Buttons, not button identities: 0 New, 1 Open, 2
            // Save, 4 Print Preview, 5 Print, 7 to 10 Undo, Cut, Copy and Paste, 12 Connect, 13
            // Disconnect and 15 Download All, with separators at 3, 6, 11 and 14. Inserting or
            // reordering designer buttons shifts these numbers.
            switch (this.tbToolbar.Buttons.IndexOf(e.Button))
            {
                case 0:
                    this.NewFile();
                    return;

                case  1:
                    this.mnuFileOpen_Click(null, new EventArgs());
                    return;

                case 2:
                    this.Save();
                    return;

                case 3:     // separator
                    break;

                case 4:
                    this.mnuFilePrintPreview_Click(null, new EventArgs());
                    return;

                case 5:
                    this.mnuFilePrint_Click(null, new EventArgs());
                    return;

                case 6:     // separator
                    break;

                case 7:
                    this.ClipboardPerform(ClipboardFunctions.Undo);
                    return;

                case 8:
                    this.ClipboardPerform(ClipboardFunctions.Cut);
                    return;

                case 9:
                    this.ClipboardPerform(ClipboardFunctions.Copy);
                    return;

                case 10:
                    this.ClipboardPerform(ClipboardFunctions.Paste);
                    return;

                case 11:    // separator
                    break;

                case 12:
                    this.ConnectToIndicator();
                    return;

                case 13:
                    this.DisconnectFromIndicator();
                    return;

                case 14:    // separator
                    break;

                case 15:
                    this.DownloadAll();
                    return;

                default:
                    // Any other index, such as 16 for a module's first button, is written to the
                    // console and then raised to IParentToolbar subscribers with the clicked
                    // button.
                    System.Console.WriteLine("case " + tbToolbar.Buttons.IndexOf(e.Button) + "  '"
                        + e.Button.ToolTipText);
                    OnToolbarButtonClicked(e.Button);
                    break;
            }
        }

        /// <summary>
        /// An item in the navigation bar has been clicked....
        /// </summary>
        /// <remarks>
        /// just route this to any subscribers
        /// </remarks>
        private void UltraExplorerBar_ItemClick(Object sender, Infragistics.Win.UltraWinExplorerBar.ItemEventArgs e)
        {
            // Only items created by AddItem carry an id; clicks on items of any other type are not
            // reported.
            ExplorerBarNavigationItem item = e.Item as ExplorerBarNavigationItem;
            if( item != null )
            {
                NavigationItemClickEventHandler handler = NavigationItemClick;
                if( handler != null )
                    handler(this, new NavigationItemEventArgs(item.ID, item.Text));
            }
        }


        /// <summary>
        /// The indicator has changed.. restore pop-out options
        /// </summary>
        private void m_Indicator_ChildObjectChange(System.Object sender, System.EventArgs e)
        {
            // Unchecking Text View here means the next mnuViewTextView_Click selects the text
            // view.
            mnuViewTextView.Checked = false;
        }

        /// <summary>
        /// An error has occurred loading the indicator.. figure out if we should continue
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// </remarks>
        void m_Indicator_LoadError(System.Object sender, LoadErrorEventArgs e)
        {
            // The four listed outcomes set Continue to true so loading goes on; any other error
            // type leaves Continue at whatever the event arguments already hold.
            switch (e.ErrorType)
            {
                case LoadErrors.FileContainsNewerVersion:
                    e.Continue = true;
                    break;

                case LoadErrors.FileIsCurrent:                  // Ignore these as we continue load
                    e.Continue = true;
                    break;

                case LoadErrors.FileMarkedForUpgrade:           
                    e.Continue = true;
                    break;

                case LoadErrors.FileOpenedSuccessfully:         // Ignore these as we continue load
                    e.Continue = true;
                    break;
            }
        }

        /// <summary>
        /// The physical connection to the indicator has been made
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// </remarks>
        private void m_IndicatorComm_Connected(object sender, ConnectedEventArgs e)
        {
            // The connection panel gets an icon from the embedded resource and the settings string
            // as its tooltip; a failure loading the icon is logged and does not stop the settings
            // update below.
            try
            {
                // load the status field
                Icon i = new Icon(this.GetType().Assembly.GetManifestResourceStream("connect.ico"));
                this.sbpConnected.Icon = i;
                this.sbpConnected.ToolTipText = e.Settings;
            }
            catch (Exception ex)
            {
                m_logger.Error(ex);
                Trace.WriteLine("m_IndicatorComm_Connected:"+ ex.ToString());
            }

            // The settings string is remembered only when the link is an IndicatorCommunications
            // or a type derived from it, and is written only when it differs ignoring case; a
            // stored "abc" and a reported "ABC" compare equal and nothing is saved.
            if (m_indicatorComm is IndicatorCommunications)
            {
                // update the last used comm port setting
                var settings = AppSettings.Create();

                if(string.Compare(settings.CommPortSettings, e.Settings, true) != 0)
                {
                    settings.CommPortSettings = e.Settings;
                    settings.SaveSettings();
                    settings.Dispose();
                }
            }
        }

        /// <summary>
        /// The physical connection to the indicator has been disconnected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// </remarks>
        private void m_IndicatorComm_Disconnected(object sender, EventArgs e)
        {
            // clear the status field
            this.sbpConnected.Icon = null;
            // Clearing the icon and tooltip undoes what m_IndicatorComm_Connected set on the
            // connection panel.
            this.sbpConnected.ToolTipText = string.Empty;
        }

        /// <summary>
        /// more data has been received from the indicator
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// 
        /// </remarks>
        private void m_IndicatorComm_Receiving(object sender, ReceivingEventArgs e)
        {
            // m_uploadForm is set only while Upload runs, so bytes received outside an upload
            // update nothing.
            if (m_uploadForm != null)
                m_uploadForm.Received = e.Bytes;
        }


        /// <summary>
        /// Cancel the data transfer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_IndicatorComm_CancelGetData(object sender, CancelGetDataEventArgs e)
        {
            // The link raises CancelGetData and reads e.Cancel; m_cancelUpload is reset by Upload
            // and set by m_UploadForm_UploadCancelled.
            e.Cancel = m_cancelUpload;
        }

        /// <summary>
        /// Open an MRU file from the File menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_MRUList_MenuItemClicked(MRUList sender, MRUListMenuItemClickEventArgs e)
        {
            // Refresh repaints the window before Open can show a save prompt or load a module.
            this.Refresh();
            Open(e.FilePath);
        }

        /// <summary>
        /// The user has pressed the cancel button on the data transfer dialog...
        /// </summary>
        private void m_UploadForm_UploadCancelled()
        {
             // Only the flag changes here; it reaches the link the next time the link raises
             // CancelGetData.
             m_cancelUpload = true;
        }

        /// <summary>
        /// The main form is closing... make sure the indicator is done doing what it needs to do
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// </remarks>
        private void MainForm_Closing(System.Object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Yes saves and lets the close continue, No discards the changes, and Cancel sets
            // e.Cancel and returns before any cleanup, so the link and indicator stay as they
            // were.
            if (m_indicator != null && m_indicator.IsDirty)
            {
                switch (Interaction.MsgBox(string.Format(My.Resources.Resources.TheIndicatorParametersHaveBeenChangedDoYou4, Path.GetFileName(m_indicator.CurrentFilename)), MsgBoxStyle.YesNoCancel,
                    null))
                {
                    case MsgBoxResult.Yes:
                        this.Save();
                        e.Cancel = false;
                        break;

                    case MsgBoxResult.No:
                        e.Cancel = false;
                        break;

                    case MsgBoxResult.Cancel:
                        e.Cancel = true;
                        return;
                }
            }


            // From here the close proceeds: the link and comm log are released, the indicator is
            // disposed, and assigning null through m_indicator unhooks its ChildObjectChange and
            // LoadError handlers.
            DisconnectFromIndicator();

            IDisposable disposable = m_indicator as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }

            m_indicator = null;

            // save our window position
            try
            {
                // The saved position is what the constructor's RestoreForm reads next time; a
                // failure is logged so it cannot block the close.
                m_formPos.SaveForm();
            }
            catch (Exception ex)
            {
                m_logger.Error(ex);
            }
        }

        /// <summary>
        /// Show the window position and size in the statusbar
        /// </summary>
        private void MainForm_Resize(object sender, EventArgs e)
        {
            // Shows the outer position and the client size; a form at 100,50 with a 640 by 480
            // client area shows "X:100  Y:50  H:480  W:640".
            sbpPosition.Text = string.Format("X:{0}  Y:{1}  H:{2}  W:{3}", this.Left, this.Top, this.ClientSize.Height, this.ClientSize.Width);
        }

        /// <summary>
        /// Show the window position and size in the statusbar
        /// </summary>
        private void MainForm_Move(object sender, EventArgs e)
        {
            // Same format as MainForm_Resize, so whichever event fired last leaves a consistent
            // text.
            sbpPosition.Text = string.Format("X:{0}  Y:{1}  H:{2}  W:{3}", this.Left, this.Top, this.ClientSize.Height, this.ClientSize.Width);
        }

        /// <summary>
        /// Show the ASCII chart
        /// </summary>
        private void asciiChartMenuItem_Click(object sender, EventArgs e)
        {
            // The chart is shown modeless with this form as owner and then centred over it: a form
            // at X 100 that is 800 wide, with a 300-wide chart, gives X = 100 + (800 - 300) / 2 =
            // 350.
            AsciiCharacterSelectorForm chart = new AsciiCharacterSelectorForm();
            chart.Show(this);
            chart.Location = new Point(
                    (int)Math.Round(this.Location.X + (this.Width - chart.Width) / 2d),
                    (int)Math.Round(this.Location.Y + (this.Height - chart.Height) / 2d));
        }

        /// <summary>
        /// Connect to the serial port
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// </remarks>
        private void mnuCommConnect_Click(object sender, EventArgs e)
        {
            // Refresh repaints the main window before the modal connect dialog covers it.
            this.Refresh();

            ConnectToIndicator();

            // ConnectToIndicator already refreshes all menus on each of its paths; this recomputes
            // the Communications state once more after it returns.
            SetCommMenuState(null, EventArgs.Empty);
        }

        /// <summary>
        /// Disconnect from the indicator
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// </remarks>
        private void mnuCommDisconnect_Click(object sender, EventArgs e)
        {
            this.Refresh();
            DisconnectFromIndicator();
        }

        /// <summary>
        /// Download the indicator configuration
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// </remarks>
        private void mnuCommDownload_Click(object sender, EventArgs e)
        {
            this.Refresh();
            DownloadAll();
        }

        /// <summary>
        /// Download a subset of the indicator...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// </remarks>
        private void mnuCommDownloadSection_Click(object sender, EventArgs e)
        {
            // Runs only with a live link and a control implementing IChildSync, the same
            // conditions SetCommMenuState uses to enable the item.
            if (m_indicatorComm != null && m_indicatorComm.IsConnected )
            {
                IChildSync childSync = m_indicator.UserInterfaceControl as IChildSync;
                if (childSync != null )
                {
                    SimpleStatusForm statusForm;


                    // Check to see if the indicator is in configuration mode (not streaming mode)
                    if (m_indicator.IsInConfigMode(m_indicatorComm))
                    {
                        MessageBox.Show(My.Resources.Resources.PleasePlaceIndicatorIntoConfigurationModeA);
                        return;
                    }

                    statusForm = new SimpleStatusForm(My.Resources.Resources.SendingConfiguration);

                    // Centres the status form: X = form X + width / 2 - status width / 2, so a
                    // form at 0 that is 1000 wide with a 200-wide status form gives 400. The other
                    // transfer forms are centred with the same formula.
                    statusForm.Location = new Point(
                            (int)Math.Round( this.Location.X + (this.Width / 2d) - (statusForm.Width / 2d)),
                            (int)Math.Round(this.Location.Y + (this.Height / 2d) - (statusForm.Height / 2d)));

                    // Show followed by Refresh paints the status form at once, because the send
                    // below runs on this UI thread until it returns.
                    statusForm.Show();
                    statusForm.Refresh();

                    try
                    {
                        // Disabling the main form blocks further commands during the send; the
                        // finally block re-enables it and disposes the status form whatever the
                        // outcome.
                        this.Enabled = false;

                        // A false return means the module reported errors without throwing;
                        // network exceptions are caught before other exceptions so each gets its
                        // own message.
                        if(childSync.SendToIndicator(m_indicatorComm) == false )
                        {
                            Interaction.MsgBox(My.Resources.Resources.DownloadErrorsOccuredWhileSendingTheConfig, MsgBoxStyle.OkOnly, null);
                        }
                    }
                    catch (CommunicationsNetworkException ex)
                    {
                        m_logger.Error(ex);

                        Interaction.MsgBox(My.Resources.Resources.ANetworkErrorWasEncounteredTheRemoteHostIs2, MsgBoxStyle.OkOnly, null);
                    }
                    catch (Exception ex)
                    {
                        m_logger.Error(ex);
                        Trace.WriteLine(ex.ToString());

                        Interaction.MsgBox(My.Resources.Resources.AnErrorWasEncounteredWhileAttemptingTheDow1, MsgBoxStyle.OkOnly, null);
                    }
                    finally
                    {
                        this.Enabled = true;
                        statusForm.Hide();
                        statusForm.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Put the indicator in monitor mode
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// </remarks>
        private void mnuCommMonitor_Click(object sender, EventArgs e)
        {
            this.Refresh();

            // The monitor form depends on the configured transport: Ethernet uses
            // NetMonitorModeForm under a wait cursor that the finally block restores, and every
            // other type uses SerialMonitorModeForm. Both receive the current indicator and link,
            // and the link may be null.
            if( AppSettings.Create().CommunicationsType == CommunicationsTypesEnum.Ethernet )
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;

                    using (NetMonitorModeForm monitor = new NetMonitorModeForm(m_indicator, m_indicatorComm))
                    {
                        monitor.ShowDialog(this);
                    }
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }
            else
            {
                using (SerialMonitorModeForm monitor = new SerialMonitorModeForm(m_indicator, m_indicatorComm))
                {
                    monitor.ShowDialog(this);
                }
            }

            this.Refresh();
        }

        /// <summary>
        /// Start an upload from the indicator
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// </remarks>
        private void mnuCommUpload_Click(object sender, EventArgs e)
        {
            this.Refresh();
            this.Upload();
        }

        /// <summary>
        /// Request data from the indicator for a given section
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuCommUploadSection_Click(object sender, EventArgs e)
        {
            // Same structure as mnuCommDownloadSection_Click without the mode check; the generic
            // error message includes the exception's message and full type name.
            if (m_indicatorComm != null && m_indicatorComm.IsConnected )
            {
                IChildSync childSync = m_indicator.UserInterfaceControl as IChildSync;
                if (childSync != null)
                {
                    SimpleStatusForm statusForm = new SimpleStatusForm(My.Resources.Resources.GettingConfiguration);

                    statusForm.Location = new Point(
                            (int)Math.Round(this.Location.X + (this.Width / 2d) - (statusForm.Width / 2d)),
                            (int)Math.Round(this.Location.Y + (this.Height / 2d) - (statusForm.Height / 2d)));

                    statusForm.Show();
                    statusForm.Refresh();

                    try
                    {
                        this.Enabled = false;

                        if (childSync.GetFromIndicator(m_indicatorComm) == false)
                        {
                            Interaction.MsgBox(My.Resources.Resources.ErrorsOccuredWhileGettingTheConfigurationT, MsgBoxStyle.OkOnly, null);
                        }
                    }
                    catch (CommunicationsNetworkException ex)
                    {
                        m_logger.Error(ex);
                        Interaction.MsgBox(My.Resources.Resources.ANetworkErrorWasEncounteredTheRemoteHostIs3, MsgBoxStyle.OkOnly, null);
                    }
                    catch (Exception ex)
                    {
                        m_logger.Error(ex);
                        Interaction.MsgBox(string.Format(My.Resources.Resources.AnErrorWasEncounteredWhileAttemptingTheUpl1, ex.Message, ex.GetType().FullName), MsgBoxStyle.OkOnly, null);
                    }
                    finally
                    {
                        this.Enabled = true;
                        statusForm.Hide();
                        statusForm.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Copy text on the indicator
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuEditCopy_Click(object sender, EventArgs e)
        {
            ClipboardPerform(ClipboardFunctions.Copy);
        }

        /// <summary>
        /// Cut text on the indicator
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuEditCut_Click(object sender, EventArgs e)
        {
            ClipboardPerform(ClipboardFunctions.Cut);
        }

        /// <summary>
        /// Paste text on the indicator
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuEditPaste_Click(object sender, EventArgs e)
        {
            ClipboardPerform(ClipboardFunctions.Paste);
        }

        /// <summary>
        /// Reload the indicator defaults
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuEditReloadDefaults_Click(object sender, EventArgs e)
        {
            // Works only when the control implements IReloadDefaults; SetEditMenuState disables
            // the item otherwise.
            IReloadDefaults reload = m_indicator.UserInterfaceControl as IReloadDefaults;
           
            if( reload != null )
            {
                reload.ReloadDefaults();
            }

        }

        /// <summary>
        /// Undo text edits on the indicator
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuEditUndo_Click(object sender, EventArgs e)
        {
            ClipboardPerform(ClipboardFunctions.Undo);
        }

        /// <summary>
        /// Close the current file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuFileClose_Click(object sender, EventArgs e)
        {
            this.Refresh();
            // CloseDocument may ask to save and can be cancelled, leaving the document open.
            this.CloseDocument();
        }

        /// <summary>
        /// Close the program...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuFileExit_Click(object sender, EventArgs e)
        {
            // Close raises Closing, so the save prompt in MainForm_Closing still applies on exit.
            this.Close();
        }

        /// <summary>
        /// Create a new file;  return to browser mode
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuFileNew_Click(object sender, EventArgs e)
        {
            this.Refresh();
            this.NewFile();
        }

        /// <summary>
        /// Open a file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuFileOpen_Click(object sender, EventArgs e)
        {
            string filename;

            this.Refresh();
            // GetFileFromOpenDialog returns an empty string on cancel, which skips Open; it also
            // remembers the chosen folder for the next dialog.
            filename = GetFileFromOpenDialog();

            if (filename.Length > 0)
                Open(filename);
        }

        /// <summary>
        /// Print the indicator
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuFilePrint_Click(object sender, EventArgs e)
        {
            this.Refresh();
            if (m_indicator != null)
            {
                try
                {
                    Printing.Print p = new Printing.Print();
                    // The wait cursor covers only the print call; the finally block restores the
                    // default even when printing throws, and the error is logged and reported.
                    Cursor.Current = Cursors.WaitCursor;
                    p.PrintDocument(m_indicator);
                }
                catch (Exception ex)
                {
                    m_logger.Error(ex);
                    Interaction.MsgBox(My.Resources.Resources.ThereWereProblemsConnectingToThePrinterPle, MsgBoxStyle.OkOnly, null);
                    Trace.WriteLine(ex.ToString());
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Show a printer dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuFilePrintPageSetup_Click(object sender, EventArgs e)
        {
            this.Refresh();
            if (m_indicator != null)
            {
                Printing.Print p = new Printing.Print();
                p.PageSetup(m_indicator);
            }
        }

        /// <summary>
        /// Show the printing preview window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuFilePrintPreview_Click(object sender, EventArgs e)
        {
            this.Refresh();
            if (m_indicator != null)
            {
                try
                {
                    Printing.Print p = new Printing.Print();
                    Cursor.Current = Cursors.WaitCursor;
                    p.PrintPreview(m_indicator);
                }
                catch (Exception ex)
                {
                    m_logger.Error(ex);
                    Interaction.MsgBox(My.Resources.Resources.ThereWereProblemsConnectingToThePrinterPle2, MsgBoxStyle.OkOnly, null);
                    Trace.WriteLine(ex.ToString());
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Print a section of the indicator
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuFilePrintSection_Click(object sender, EventArgs e)
        {
            this.Refresh(); 

            if (m_indicator != null && m_indicator.UserInterfaceControl is IChildPrint)
            {
                try
                {
                    IChildPrint theSection = (IChildPrint)m_indicator.UserInterfaceControl;
                    Printing.Print p = new Printing.Print();
                    Cursor.Current = Cursors.WaitCursor;
                    p.PrintSection(m_indicator, theSection);
                }
                catch (Exception ex)
                {
                    m_logger.Error(ex);
                    Interaction.MsgBox(My.Resources.Resources.ThereWereProblemsConnectingToThePrinterPle1, 
                        MsgBoxStyle.OkOnly, null);
                    Trace.WriteLine(ex.ToString());
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Save the file...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuFileSave_Click(object sender, EventArgs e)
        {
            this.Refresh();
            if (m_indicator != null)
            {
                // A never-saved document has no file name yet, so it goes through SaveAs; Save
                // makes the same check, so both branches reach SaveAs for new documents.
                if (m_indicator.IsNew)
                {
                    this.SaveAs();
                }
                else
                {
                    this.Save();
                }
            }
        }

        /// <summary>
        /// Save the file as...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuFileSaveAs_Click(object sender, EventArgs e)
        {
            this.Refresh();
            this.SaveAs();
        }

        /// <summary>
        /// Send the current file via email
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuFileSendTo_Click(object sender, EventArgs e)
        {
            this.Refresh();
            // A new document has no file on disk to attach, so the user is asked to save first;
            // otherwise the current file is attached, the mail form shown, then disposed.
            if (m_indicator.IsNew)
            {
                Interaction.MsgBox(My.Resources.Resources.PleaseSaveTheFileBeforeSendingItViaEmail, MsgBoxStyle.OkOnly, null);
            }
            else
            {
                Revolution.Mail.Mail mail = new Revolution.Mail.Mail();
                mail.AddAttachment(m_indicator.CurrentFilename);
                mail.Show(this);
                mail.Dispose();
            }
        }

        private void mnuHelpAbout_Click(object sender, EventArgs e)
        {
            using(AboutForm form = new AboutForm())
            {
                form.ShowDialog(this);
            }
        }

        private void mnuHelpBugReport_Click(object sender, EventArgs e)
        {
            using (var mail = new Mail.Mail())
            {
                mail.IsBugReport = true;

                mail.Show(this);
            }
        }

        private void mnuHelpContents_Click(object sender, EventArgs e)
        {
            try
            {
                // A missing or unreadable help file is logged and traced but not shown; the other
                // help items follow the same rule.
                System.Windows.Forms.Help.ShowHelp(this, Revolution.Help.HelpFilePath(), HelpNavigator.TableOfContents);
            }
            catch (Exception ex)
            {
                m_logger.Error(ex);
                Trace.WriteLine(ex.ToString());
            }
        }

        private void mnuHelpIndicatorContents_Click(object sender, EventArgs e)
        {
            try
            {
                // With no indicator loaded the user is told module help is unavailable; the format
                // argument inserts a line break into that message.
                if(m_indicator != null)
                    System.Windows.Forms.Help.ShowHelp(this, m_indicator.HelpFilePath, HelpNavigator.TableOfContents);
                else
                    Interaction.MsgBox(string.Format(My.Resources.Resources.IndicatorSpecificHelpNotAvailableNoActiveI, "\r\n"), MsgBoxStyle.Exclamation, My.Resources.Resources.IndicatorHelp);
            }
            catch (Exception ex)
            {
                m_logger.Error(ex);
                Trace.WriteLine(ex.ToString());
            }
        }
        private void mnuHelpSearch_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.Help.ShowHelp(this, Revolution.Help.HelpFilePath(), HelpNavigator.Index);
            }
            catch (Exception ex)
            {
                m_logger.Error(ex);
                Trace.WriteLine(ex.ToString());
            }
        }

        private void mnuHelpTechSupport_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the general help file at the "contact.htm" topic instead of its table of
                // contents.
                System.Windows.Forms.Help.ShowHelp(this, Revolution.Help.HelpFilePath(), "contact.htm");
            }
            catch (Exception ex)
            {
                m_logger.Error(ex);
                Trace.WriteLine(ex.ToString());
            }
        }

        private void mnuHelpWeb_Click(object sender, EventArgs e)
        {
            // Process.Start with a web address hands it to the shell, which opens the default
            // browser; the same applies to the two start-page links below.
            Process.Start("http://www.contoso-scales.example");
        }

        /// <summary>
        /// Launch the iRite IDE application if it is installed
        /// </summary>
        private void mnuStartiRiteIDE_Click(object sender, EventArgs e)
        {
            // The Tools menu enables this only when the IDE is found in its default path, as
            // checked in SetToolsMenuState.
            IDEIntegration.StartIDE();
        }

        /// <summary>
        /// Show the batch wizard
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuToolsBatchWizard_Click(object sender, EventArgs e)
        {
            this.Refresh();

            // The wizard exists only when the control implements IBatchWizard; the Refresh calls
            // repaint the window before and after it.
            IBatchWizard wizard = m_indicator.UserInterfaceControl as IBatchWizard;
            
            if (wizard != null)
                wizard.Show();

            this.Refresh();
        }

        /// <summary>
        /// Show the calibration wizard
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuToolsCalWizard_Click(object sender, EventArgs e)
        {
            this.Refresh();

            // The calibration wizard is handed the live link; SetToolsMenuState enables the item
            // only while connected.
            ICalibration wizard = m_indicator.UserInterfaceControl as ICalibration;
            if (wizard != null)
                wizard.Show(m_indicatorComm);

            this.Refresh();
        }

        /// <summary>
        /// Show the program options
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuToolsOptions_Click(object sender, EventArgs e)
        {
            this.Refresh();
            Revolution.Options.Options options = null;

            try
            {
                // Options is told whether a device is connected, false when no link object exists,
                // and is disposed in the finally block even if Show throws.
                if (m_indicatorComm == null)
                {
                    options = new Options.Options(false);
                }
                else
                {
                    options = new Options.Options(m_indicatorComm.IsConnected);
                }

                options.Show(this);
            }
            finally
            {
                if (options != null)
                    options.Dispose();
            }

            this.Refresh();
        }

        /// <summary>
        /// Show the scale wizard
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuToolsScaleWizard_Click(object sender, EventArgs e)
        {
            this.Refresh();

            IScaleWizard wizard = m_indicator.UserInterfaceControl as IScaleWizard;

            if (wizard != null)
                wizard.Show();

            this.Refresh();
        }

        /// <summary>
        /// Show statusbar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuViewStatusbar_Click(object sender, EventArgs e)
        {
            // Toggles the check, persists it to settings at once, then applies it, so the
            // constructor restores the same state on the next start.
            this.mnuViewStatusbar.Checked = !this.mnuViewStatusbar.Checked;

            // save the setting to the XML file
            AppSettings settings = AppSettings.Create();
            settings.ViewStatusbar = this.mnuViewStatusbar.Checked;
            settings.SaveSettings();

            // show or hide...
            this.sbStatusbar.Visible = this.mnuViewStatusbar.Checked;
        }

        /// <summary>
        /// Show the text controller views
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuViewTextView_Click(object sender, EventArgs e)
        {
            if (m_indicator != null)
            {
                IChildView childView = m_indicator.UserInterfaceControl as IChildView;
                if (childView != null)
                {
                    // The check records the current view: checked selects ControllerText and
                    // unchecked ControllerGraphics; m_Indicator_ChildObjectChange clears it.
                    this.mnuViewTextView.Checked = !this.mnuViewTextView.Checked;
                    if (this.mnuViewTextView.Checked)
                        childView.SetView(ChildViewType.ControllerText);
                    else
                        childView.SetView(ChildViewType.ControllerGraphics);
                }
            }
        }

        /// <summary>
        /// Show the toolbar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuViewToolbar_Click(object sender, EventArgs e)
        {
            this.mnuViewToolbar.Checked = !this.mnuViewToolbar.Checked;

            // save the setting to the XML file
            AppSettings settings = AppSettings.Create();
            settings.ViewToolbar = this.mnuViewToolbar.Checked;
            settings.SaveSettings();
            
            // show or hide...
            this.tbToolbar.Visible = this.mnuViewToolbar.Checked;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Create a new indicator document
        /// </summary>
        /// <remarks>
        /// </remarks>
        private void NewFile()
        {
            // Yes saves first, No drops the changes, and Cancel returns before the selection
            // dialog opens; Save can itself open the Save As dialog for a new document.
            if (m_indicator != null && m_indicator.IsDirty)
            {
                switch (Interaction.MsgBox(string.Format(My.Resources.Resources.TheIndicatorParametersHaveBeenChangedDoYou1, Path.GetFileName(m_indicator.CurrentFilename)), MsgBoxStyle.YesNoCancel,
                                                                                                        null))
                {
                    case MsgBoxResult.Yes:
                        this.Save();
                        break;
                    case MsgBoxResult.Cancel:
                        return;
                }
            }

            using (SelectIndicatorForm indicatorForm = new SelectIndicatorForm())
            {
                if (indicatorForm.ShowDialog(this) == DialogResult.OK)
                {
                    this.Refresh();
                    // The chosen DLL name is joined to the application folder by
                    // CreateNewFromDefault, which loads it and replaces any current indicator.
                    string child = indicatorForm.IndicatorChildDll;
                    CreateNewFromDefault(child);

                    this.UpdateToolbarMenuState();
                    this.UpdateTitleBar();
                }
            }
        }

        /// <summary>
        /// Open a file and hopefully load a document
        /// </summary>
        /// <param name="filename"></param>
        private void Open(string filename)
        {
            string child = string.Empty;

            if (m_indicator != null && m_indicator.IsDirty)
            {
                switch (Interaction.MsgBox(string.Format(My.Resources.Resources.TheIndicatorParametersHaveBeenChangedDoYou2, Path.GetFileName(m_indicator.CurrentFilename)), MsgBoxStyle.YesNoCancel,
                                                                                                        null))
                {
                    case MsgBoxResult.Yes:
                        Save();          // save the existing indicator
                        break;

                    case MsgBoxResult.Cancel:   // exit without doing anything
                        return;
                }
            }

            if (filename.Length > 0)
            {
                // An empty name means the file names no module or could not be read; in the
                // unreadable case DetermineIndicatorChildAssembly has already shown a message.
                child = DetermineIndicatorChildAssembly(filename);
                if (child.Length > 0)
                {
                    // The module path must resolve inside the application folder and exist; a
                    // document naming "..\other.dll" resolves outside and gets the message below
                    // instead.
                    if (IsWithinAppPath(Support.AppPath + child) && File.Exists(Support.AppPath + child))
                    {
                        try
                        {
                            // LoadChildAssembly leaves m_indicator null when the module yields no
                            // indicator, so Load, the recent-file update and the title change run
                            // only when one was created.
                            DisconnectFromIndicator();
                            LoadChildAssembly(Support.AppPath + child);
                            if (m_indicator != null)
                            {
                                m_indicator.Load(filename);
                                m_mruList.SaveMRUList(filename, filename);
                                this.UpdateTitleBar();
                                this.Refresh();
                            }
                        }
                        catch (Exception ex)
                        {
                            m_logger.Error(ex);
                            Interaction.MsgBox(My.Resources.Resources.ThereHasBeenAnErrorWhileAttemptingToOpenTh,
                                               MsgBoxStyle.OkOnly, null);
                            Trace.WriteLine(ex.ToString());
                        }
                    }
                    else
                    {
                        // The message names the indicator model read from the document, so the
                        // user can tell which module is missing.
                        Interaction.MsgBox(string.Format(My.Resources.Resources.TheIndicatorModuleAssociatedWithThisFileIs, DetermineIndicatorType(filename)),
                            MsgBoxStyle.OkOnly);
                    }
                }
            }

            // Runs on every path except Cancel, so the menus match whatever indicator is now
            // loaded.
            UpdateToolbarMenuState();
        }

        /// <summary>
        /// Check that a path resolves to a location inside the application folder
        /// </summary>
        private static bool IsWithinAppPath(string path)
        {
            try
            {
                // An empty AppPath falls back to the current directory. The trailing separator
                // stops a sibling folder matching by prefix: with base "C:\App\",
                // "C:\AppData\x.dll" fails while "C:\App\x.dll" passes. GetFullPath resolves ".."
                // segments before the comparison, which ignores case.
                string basePath = Path.GetFullPath(string.IsNullOrEmpty(Support.AppPath) ? "." : Support.AppPath);
                if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    basePath += Path.DirectorySeparatorChar;

                return Path.GetFullPath(path).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception ex)
            {
                // Any path error, such as invalid characters, is logged and treated as outside the
                // folder.
                m_logger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Check to see if the user has opened a document on the command line
        /// </summary>
        private void ParseCommandLine()
        {
            // The first argument is normally the program's own path, which fails the extension
            // test below.
            var args = Environment.GetCommandLineArgs();
            try
            {
                var documentPath = string.Empty;

                foreach (var arg in args)
                {
                    // The documentPath test keeps the first qualifying argument and ignores later
                    // ones; the file must exist, and the extension match ignores case, so "A.REV"
                    // counts.
                    if (arg.Length > 0 && 
                        string.Compare(documentPath, string.Empty, true) == 0 &&
                        File.Exists(arg) && 
                        string.Compare(Path.GetExtension(arg), ".rev", true) == 0)
                        documentPath = arg;
                }

                if (documentPath.Length > 0)
                {
                    // The splash screen goes first, so its thread takes none of the events the
                    // document's screens wait for while they are made.
                    EVTADOR.Windows.Forms.SplashScreenController.Hide();
                    Open(documentPath);
                }
            }
            catch (Exception ex)
            {
                // A failure is logged and the program starts with no document.
                m_logger.Error(ex);
            }
        }

        /// <summary>
        /// If this document has an explorer bar, remove remove it
        /// </summary>
        private void RemoveExplorerBar()
        {
            // Detaches and hides the bar but keeps the object; CleanupNavigationBars disposes it
            // when CreateExplorerBar builds the next one.
            if (m_explorerBarControl != null)
            {
                pnlNavigation.Controls.Remove(m_explorerBarControl);
                m_explorerBarControl.Visible = false;
                m_explorerBarControl.ItemClick -= this.UltraExplorerBar_ItemClick;
            }
        }

        /// <summary>
        /// Save the file
        /// </summary>
        /// <remarks>
        /// </remarks>
        private void Save()
        {
            if (m_indicator != null)
            {

                // A new document goes to SaveAs, whose file dialog can be cancelled, in which case
                // nothing is saved.
                if (m_indicator.IsNew) 
                    this.SaveAs();
                else
                {
                    try
                    {
                        m_indicator.Save();
                        this.UpdateTitleBar();
                    }
                    catch (Exception ex)
                    {
                        m_logger.Error(ex);
                        Interaction.MsgBox(My.Resources.Resources.AnErrorOccuredWhileTryingToSaveYourFileYou, MsgBoxStyle.OkOnly, null);
                        Trace.WriteLine(ex.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Save the file as specific file name
        /// </summary>
        private void SaveAs()
        {
            if (m_indicator != null)
            {
                // An empty string means the dialog was cancelled, and nothing is saved.
                string action = GetFileFromSaveDialog();

                if (action.Length > 0)
                {
                    try
                    {
                        m_indicator.Save(action);
                        this.UpdateTitleBar();

                        // The recent-file update has its own try block so a failure there is
                        // logged without reporting the completed save as failed.
                        try
                        {
                            m_mruList.SaveMRUList(action, action);
                        }
                        catch(Exception ex)
                        {
                            m_logger.Error(ex);
                            Trace.WriteLine("MRUList Update Fail:" + ex.ToString());
                        }
                        
                    }
                    catch (Exception ex)
                    {
                        m_logger.Error(ex);

                        Interaction.MsgBox(My.Resources.Resources.AnErrorOccuredWhileTryingToSaveYourFileYou1, MsgBoxStyle.OkOnly, null);
                        Trace.WriteLine(ex.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Show the start page and hide the navigation area
        /// </summary>
        private void ShowBrowser()
        {
            // Layout is suspended so the visibility changes are laid out in one pass; HideBrowser
            // performs the reverse switch.
            this.SuspendLayout();
            this.pnlNavigation.Visible = false;
            Splitter1.Visible = false;
            this.pnlBrowser.Visible = true;
            this.pnlBrowser.Enabled = true;

            this.ResumeLayout();
        }

        /// <summary>
        /// Update the title bar with the current file name
        /// </summary>
        private void UpdateTitleBar()
        {
            // Three caption cases: no indicator shows the plain name, a new document the model
            // number, and a saved document its file name without the folder.
            if (m_indicator == null)
            {
                this.Text = My.Resources.Resources.Revolution;
            }
            else if (m_indicator.IsNew)
            {
                this.Text = string.Format(My.Resources.Resources.RevolutionNew, m_indicator.ModelNumber);
            }
            else
            {
                this.Text = string.Format(My.Resources.Resources.RevolutionX0, Path.GetFileName(m_indicator.CurrentFilename));
            }
        }

        /// <summary>
        /// Update the state of all menus and toolbar buttons
        /// </summary>
        private void UpdateToolbarMenuState()
        {
            // Calls all five state methods, including the Tools one, which the constructor leaves
            // to the menu popup.
            this.SetFileMenuState(null, new EventArgs());
            this.SetEditMenuState(null, new EventArgs());
            this.SetCommMenuState(null, new EventArgs());
            this.SetViewMenuState(null, new EventArgs());
            this.SetToolsMenuState(null, new EventArgs());
        }

        /// <summary>
        /// Common method used by Edit menus to perform cut/copy/paste operations
        /// </summary>
        private enum ClipboardFunctions
        {
            Cut,
            Copy,
            Paste,
            Undo
        }

        /// <summary>
        /// Does nothing when no indicator is loaded or its control lacks IClipboard;
        /// SetEditMenuState disables the menu items and buttons in those cases.
        /// </summary>
        private void ClipboardPerform(ClipboardFunctions task)
        {
            if (m_indicator != null)
            {
                if (m_indicator.UserInterfaceControl is IClipboard)
                {
                    IClipboard cp = (IClipboard)m_indicator.UserInterfaceControl;
                    switch (task)
                    {
                        case ClipboardFunctions.Cut:
                            cp.Cut();
                            break;
                        case ClipboardFunctions.Copy:
                            cp.Copy();
                            break;
                        case ClipboardFunctions.Undo:
                            cp.Undo();
                            break;
                        case ClipboardFunctions.Paste:
                            cp.Paste();
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Dispose of the current explorer bar
        /// </summary>
        private void CleanupNavigationBars()
        {
            if (m_explorerBarControl != null)
            {
                // Disposing and clearing the field makes the INavigationHost methods treat the bar
                // as absent until CreateExplorerBar makes a new one.
                m_explorerBarControl.Dispose();
                m_explorerBarControl = null;
            }
        }

        /// <summary>
        /// User wants to close the document...
        /// </summary>
        /// <remarks>
        /// </remarks>
        private void CloseDocument()
        {
            // Yes saves, No discards the changes, and Cancel returns with the document still open.
            if (m_indicator != null && m_indicator.IsDirty)
            {
                switch (Interaction.MsgBox(My.Resources.Resources.TheIndicatorParametersHaveBeenChangedDoYou, MsgBoxStyle.YesNoCancel,
                                                                                                        null))
                {
                    case MsgBoxResult.Yes:
                        this.Save();
                        break;
                    case MsgBoxResult.Cancel:
                        return;
                }
            }

            // The bar is detached and the start page shown before the indicator is disposed and
            // cleared through m_indicator, which unhooks its handlers; GC.Collect then requests a
            // full collection.
            RemoveExplorerBar();            

            ShowBrowser();

            IDisposable disposable = m_indicator as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }

            m_indicator = null;
            GC.Collect();

            this.UpdateToolbarMenuState();
            this.UpdateTitleBar();
        }

        /// <summary>
        /// Connect to the indicator
        /// </summary>
        private void ConnectToIndicator()
        {
            var settings = AppSettings.Create();

            // The old link and log are released first, so a reconnect starts from no link and no
            // open log writer.
            this.DisconnectFromIndicator();

            // open a comm log file, if specified in the settings
            if (settings.LogCommunications)
            {
                // The log is opened in append mode, the second argument being true, on commlog.txt
                // in the common application data folder; the writer is handed to the new link and
                // closed by DisconnectFromIndicator.
                m_commLog = new StreamWriter(Path.Combine(Application.CommonAppDataPath, "commlog.txt"), true);
            }

            this.m_indicatorComm = CreateIndicatorComm();

            // connect dialog
            using (ConnectForm connectForm = new ConnectForm(m_indicator, m_indicatorComm, false))
            {
                // The dialog receives the indicator, the new link and the indicator's
                // IgnoreStreamCheck flag before it is shown modally.
                connectForm.IgnoreStreamCheck = m_indicator.IgnoreStreamCheck;
                connectForm.ShowDialog(this);
            }

            this.UpdateToolbarMenuState();
            this.Refresh();


            if (m_indicatorComm.IsConnected)
            {

                // After connecting, the indicator verifies the device; failure closes the link and
                // returns. On success, the firmware dialog appears only when enabled in settings
                // and the device reported a firmware revision, which it shows beside the module's
                // SoftwareRevision.
                if(m_indicator.PostConnectVerification(m_indicatorComm))
                {
                    
                    // Check to see if the display firmware version is supported by this module
                    if (settings.ShowFirmwareSupportedDialog && !string.IsNullOrEmpty(m_indicator.FirmwareRevision))
                    {
                        using (FirmwareSupportedForm firmwareSupportVerificationForm = new FirmwareSupportedForm())
                        {
                            firmwareSupportVerificationForm.DeviceFirmware = m_indicator.FirmwareRevision;
                            firmwareSupportVerificationForm.ModuleSupports = m_indicator.SoftwareRevision;
                            firmwareSupportVerificationForm.ShowDialog(this);
                        }
                    }
                }
                else
                {
                    this.DisconnectFromIndicator();
                    return;
                }
            }
            else if(settings.CommunicationsType != CommunicationsTypesEnum.Ethernet )
            {
                // A failed serial connection offers to force one, with No as the default button; a
                // failed Ethernet connection gets no such offer.
                if (MessageBox.Show(this, string.Format(My.Resources.Resources.RevolutionWasUnableToConnectToTheIndicator, "\r\n"),
                    My.Resources.Resources.ForceConnection, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    this.ForceIndicatorConnection();
                    this.UpdateToolbarMenuState();
                    this.Refresh();
                }
            }
        }

        /// <summary>
        /// Create the navigation explorer bar for the indicator
        /// </summary>
        private void CreateExplorerBar()
        {
            // Any previous bar is disposed first; the new one is a list-bar style control filling
            // the navigation panel, with animation and the default context menu turned off.
            CleanupNavigationBars();

            m_explorerBarControl = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar();
            m_explorerBarControl.Dock = DockStyle.Fill;
            m_explorerBarControl.Location = new Point(0, 0);
            m_explorerBarControl.Name = "m_explorerBarControl";
            m_explorerBarControl.Size = new Size(80, 320);
            m_explorerBarControl.Style = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarStyle.Listbar;
            m_explorerBarControl.TabIndex = 2;
            m_explorerBarControl.ViewStyle = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarViewStyle.Standard;
            m_explorerBarControl.AnimationEnabled = false;
            m_explorerBarControl.BorderStyle = Infragistics.Win.UIElementBorderStyle.Default;
            m_explorerBarControl.ShowDefaultContextMenu = false;

            // Every new bar starts with one group titled from resources; groups added through
            // AddGroup follow it.
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup group = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
            group.Text = My.Resources.Resources.Indicator;
            m_explorerBarControl.Groups.Add(group);

            pnlNavigation.Controls.Add(m_explorerBarControl);
            m_explorerBarControl.Visible = true;
            // ItemClick is routed to NavigationItemClick subscribers; RemoveExplorerBar unhooks it
            // again.
            m_explorerBarControl.ItemClick += new Infragistics.Win.UltraWinExplorerBar.ItemClickEventHandler(this.UltraExplorerBar_ItemClick);
        }

        /// <summary>
        /// Create a comm class to handle all comm duties
        /// </summary>
        /// <returns>IIndicatorComm</returns>
        private IIndicatorComm CreateIndicatorComm()
        {
            var settings = AppSettings.Create();

            // Check the setting...

            switch (settings.CommunicationsType)
            {
                // Serial links get the port, its settings string, the auto-detect flag, the chunk
                // size and delay from application settings, and the comm log writer, which is null
                // unless logging is on.
                case CommunicationsTypesEnum.Rs232:
                    return new IndicatorCommunications(settings.CommPort, settings.CommPortSettings, settings.AutoDetectCommunications, My.MySettingsProperty.Settings.ChunkSize, My.MySettingsProperty.Settings.ChunkDelay, m_commLog);

                case CommunicationsTypesEnum.Rs485:
                    return new IndicatorCommunications485(settings.CommPort, settings.CommPortSettings, settings.AutoDetectCommunications, My.MySettingsProperty.Settings.ChunkSize, My.MySettingsProperty.Settings.ChunkDelay, m_commLog);

                case CommunicationsTypesEnum.Ethernet:
                    return new IndicatorCommunicationsTCP(m_commLog);

                // Any other transport value yields null.
                default:
                    return null;
            }
        }

        // create a new indicator from an assembly
        private void CreateNewFromDefault(string childDll)
        {
            // An empty name is ignored and leaves the current indicator and link in place.
            if (childDll.Length > 0)
            {
                this.DisconnectFromIndicator();
                LoadChildAssembly(Support.AppPath + childDll);
                this.Refresh();
            }
        }

        /// <summary>
        /// Read the name of the indicator assembly from a document
        /// </summary>
        private string DetermineIndicatorChildAssembly(string filename)
        {
            XmlDocument doc = new XmlDocument();
            // Clearing XmlResolver keeps the parser from fetching external DTDs or entities named
            // in the file; DetermineIndicatorType does the same.
            doc.XmlResolver = null;

            try
            {
                doc.Load(filename);
                // The XPath finds the first ChildAssembly element under an Indicator element
                // anywhere in the document, and the module name is its value attribute; a matching
                // element without that attribute throws and lands in the catch below.
                XmlElement node = (XmlElement)doc.SelectSingleNode("//Indicator/ChildAssembly");
                if (node != null)
                    return node.Attributes["value"].Value;

                return string.Empty;
            }
            catch (Exception ex)
            {
                m_logger.Error(ex);

                // might be an old file format, identified by its numeric extension
                string extension = Path.GetExtension(filename).TrimStart('.');
                // For a file that fails to parse, the extension without its dot is tried as an
                // integer: "job.7" gives 7 and, if the converter has a filter for type 7, the
                // old-file message is shown; "job.rev" makes Convert.ToInt32 throw and the file is
                // reported invalid. A number with no filter falls through to the same invalid-file
                // message.
                if (extension.Length > 0)
                {
                    try
                    {
                        int fileType = Convert.ToInt32(extension);
                        ConvertFile converter = new ConvertFile();
                        if (converter.GetFileTypeFilter(fileType).Length > 0)
                        {
                            Interaction.MsgBox(string.Format(My.Resources.Resources.CannotOpenAnOldRevolutionFileUsingTheOpenO, "\r\n"), MsgBoxStyle.OkOnly, null);
                            return string.Empty;
                        }
                    }
                    catch (Exception convertEx)
                    {
                        m_logger.Error(convertEx);
                        Interaction.MsgBox(My.Resources.Resources.TheSpecifiedFileIsInvalidOrCorrupt, MsgBoxStyle.OkOnly, null);
                        return string.Empty;
                    }
                }

                Interaction.MsgBox(My.Resources.Resources.TheSpecifiedFileIsInvalidOrCorrupt, MsgBoxStyle.OkOnly, null);
                return string.Empty;
            }
        }

        /// <summary>
        /// Read the indicator model from a document
        /// </summary>
        private string DetermineIndicatorType(string filename)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;

            try
            {
                doc.Load(filename);
                XmlElement node = (XmlElement)doc.SelectSingleNode("//Indicator/IndicatorModel");
                if (node != null)
                    return node.Attributes["value"].Value;

                // A missing IndicatorModel element returns the resource text for an unknown type;
                // an unreadable file shows a message and returns an empty string.
                return My.Resources.Resources.UnknownIndicatorType;
            }
            catch (Exception ex)
            {
                m_logger.Error(ex);
                Interaction.MsgBox(My.Resources.Resources.TheSpecifiedFileIsInvalidOrCorrupt, MsgBoxStyle.OkOnly, null);
                return string.Empty;
            }
        }

        /// <summary>
        /// Disconnect from the indicator and close the comm log
        /// </summary>
        private void DisconnectFromIndicator()
        {
            // The link is disconnected, disposed and cleared; assigning null through
            // m_indicatorComm unhooks its four event handlers. With nothing open, the method only
            // refreshes the menus.
            if (m_indicatorComm != null)
            {
                m_indicatorComm.Disconnect();

                IDisposable disposable = m_indicatorComm as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }

                m_indicatorComm = null;
            }

            // The log writer lives as long as the link; it is closed here and created again on the
            // next connect when logging is on.
            if (m_commLog != null)
            {
                m_commLog.Flush();
                m_commLog.Close();
                m_commLog = null;
            }

            UpdateToolbarMenuState();
        }

        /// <summary>
        /// Send the whole configuration to the indicator
        /// </summary>
        private void DownloadAll()
        {
            var settings = AppSettings.Create();
            Stack errors = null;

            if (m_indicatorComm != null)
            {
                // With ContinueOnError the module gets a stack, starting with room for 30 entries
                // and growing as needed, to collect errors; otherwise it receives null.
                if (settings.DownloadErrHandling == DownloadErrorHandling.ContinueOnError)
                {
                    errors = new Stack(30);
                }

                try
                {
                    m_indicator.DownloadAll(this, m_indicatorComm, errors, settings.AudibleDownloadNotification);
                }
                catch (CommunicationsNetworkException ex)
                {
                    m_logger.Error(ex);
                    Trace.WriteLine(ex.ToString());
                    Interaction.MsgBox(My.Resources.Resources.ANetworkErrorWasEncounteredTheRemoteHostIs, MsgBoxStyle.OkOnly, null);
                }
                catch (Exception ex)
                {
                    m_logger.Error(ex);
                    Trace.WriteLine(ex.ToString());
                    Interaction.MsgBox(My.Resources.Resources.AnErrorWasEncounteredWhileAttemptingTheDow, MsgBoxStyle.OkOnly, null);
                }

                // The error list is offered after either outcome, including after an exception was
                // reported, as long as at least one error was collected.
                if (errors != null && errors.Count > 0 &&
                    Interaction.MsgBox(My.Resources.Resources.ThereWereErrorsEncounteredDuringTheDownloa, MsgBoxStyle.YesNo, null) == MsgBoxResult.Yes)
                {
                    using (DisplayDownloadErrorsForm errorsForm = new DisplayDownloadErrorsForm(errors))
                    {
                        errorsForm.ShowDialog(this);
                    }
                }
            }
        }

        /// <summary>
        /// Open the serial port without verifying the indicator first
        /// </summary>
        private void ForceIndicatorConnection()
        {
            var settings = AppSettings.Create();

            // The user is warned first; the current link is then closed and replaced with a new
            // serial link opened directly.
            MessageBox.Show(this, string.Format(My.Resources.Resources.ForcingAConnectionWithAnIndicatorCanResult, "\r\n"),
                My.Resources.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);

            m_indicatorComm.Disconnect();
            ((IDisposable)m_indicatorComm).Dispose();
            m_indicatorComm = null;

            // Only the two serial types are handled; ConnectToIndicator offers forcing only for
            // transports other than Ethernet.
            switch (settings.CommunicationsType)
            {
                case CommunicationsTypesEnum.Rs232:
                    {
                        IndicatorCommunications comm = new IndicatorCommunications(settings.CommPort, settings.CommPortSettings, settings.AutoDetectCommunications, My.MySettingsProperty.Settings.ChunkSize, My.MySettingsProperty.Settings.ChunkDelay, m_commLog);
                        try
                        {
                            // A port that cannot be opened is reported, everything is released
                            // through DisconnectFromIndicator, and the method returns with no
                            // link.
                            comm.Connect(string.Empty, string.Empty, true, true, false);
                        }
                        catch (Exception)
                        {
                            MessageBox.Show(this, "Unable to open the communcations port. It might be in-use by another application.", Application.ProductName, MessageBoxButtons.OK);
                            DisconnectFromIndicator();
                            return;
                        }

                        // The module's verify command is sent once on the new link before it is
                        // stored in m_indicatorComm, whose setter hooks its events.
                        comm.GetData(m_indicator.CommVerifyCommand, true, true);
                        m_indicatorComm = comm;
                        break;
                    }

                case CommunicationsTypesEnum.Rs485:
                    {
                        IndicatorCommunications485 comm = new IndicatorCommunications485(settings.CommPort, settings.CommPortSettings, settings.AutoDetectCommunications, My.MySettingsProperty.Settings.ChunkSize, My.MySettingsProperty.Settings.ChunkDelay, m_commLog);
                        try
                        {
                            comm.Connect(string.Empty, string.Empty, true, true, false);
                        }
                        catch (Exception)
                        {
                            MessageBox.Show(this, "Unable to open the communcations port. It might be in-use by another application.", Application.ProductName, MessageBoxButtons.OK);
                            DisconnectFromIndicator();
                            return;
                        }

                        comm.GetData(m_indicator.CommVerifyCommand, true, true);
                        m_indicatorComm = comm;
                        break;
                    }
            }

            // The same post-connect verification as a normal connect; failure closes the link
            // again.
            if (!m_indicator.PostConnectVerification(m_indicatorComm))
            {
                DisconnectFromIndicator();
            }
        }

        // ask the user to specify a file to open and return it 
        private string GetFileFromOpenDialog(string dialogFilter = "")
        {
            // A caller's filter replaces the default .rev filter; DefaultExt is set only in the
            // default case, so otherwise it keeps its last value. Import passes a filter for .rev
            // and .txt files.
            if (!string.IsNullOrEmpty(Conversions.ToString(dialogFilter)))
            {
                OpenFileDialog1.Filter = Conversions.ToString(dialogFilter);
            }
            else
            {
                OpenFileDialog1.Filter = My.Resources.Resources.RevolutionFilesRevRev;
                OpenFileDialog1.DefaultExt = My.Resources.Resources.Rev;
            }
            
            OpenFileDialog1.Title = My.Resources.Resources.OpenFile;

            // The dialog starts in the last folder used by either file dialog, or in the user's
            // documents folder when that folder is unset or no longer exists.
            if (Directory.Exists(m_currentFolder))
                OpenFileDialog1.InitialDirectory = m_currentFolder;
            else
                OpenFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                
            if ( OpenFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                // The folder of the chosen file is kept for the next Open, Import or Save As
                // dialog.
                m_currentFolder = Path.GetDirectoryName(OpenFileDialog1.FileName);
                return OpenFileDialog1.FileName;
            }
            else
                return string.Empty;
        }

        // get the name of the file to save
        private string GetFileFromSaveDialog()
        {
            // Same folder rule as the open dialog; because m_currentFolder is shared, saving
            // elsewhere changes where Open starts.
            SaveFileDialog1.Filter = My.Resources.Resources.RevolutionFilesRevRev;
            SaveFileDialog1.Title = My.Resources.Resources.SaveFile;
            SaveFileDialog1.DefaultExt = My.Resources.Resources.Rev;

            if (Directory.Exists(m_currentFolder))
                SaveFileDialog1.InitialDirectory = m_currentFolder;
            else
                SaveFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            
            if (SaveFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                m_currentFolder = Path.GetDirectoryName(SaveFileDialog1.FileName);
                return SaveFileDialog1.FileName;
            }
            else
                return string.Empty;
        }

        // retrieve any feature flags for the indicator
        private object GetFeatureFlags()
        {
            string[] flags;

            var commonDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            var revolutionVersion = System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString(3);
            // The path is the common application data folder, two fixed folder names, that version
            // folder and featureflags.txt.
            var featureFlagsPath = Path.Combine(new string[] { commonDataPath, "Contoso Scale Company", "Revolution", revolutionVersion + ".0", "featureflags.txt" });

            try
            {
                if (File.Exists(featureFlagsPath))
                {
                    // Splitting on CR and LF with empty entries removed gives one flag per
                    // non-blank line; "a\r\n\r\nb" yields "a" and "b".
                    flags = My.MyProject.Computer.FileSystem.ReadAllText(featureFlagsPath).Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                }
                else
                {
                    // A missing file, like a read failure below, gives an empty array, so the
                    // caller never receives null.
                    flags = new string[0];
                }
            }
            catch (Exception ex)
            {
                m_logger.Error(ex);
                flags = new string[0];
            }

            // Returned as object; LoadChildAssembly casts it back to string[] for
            // IIndicator3.Initialize.
            return flags;
        }


        /// <summary>
        /// Consolidate loading various parts of the Document
        /// </summary>
        /// <remarks>
        /// </remarks>
        private void HideBrowser()
        {
            // Hides the start page, clears the first status panel and detaches any old bar before
            // showing the navigation panel and splitter, ready for CreateExplorerBar.
            this.SuspendLayout();
            this.pnlBrowser.Visible = false;
            this.pnlBrowser.Enabled = false;
            sbStatusbar.Panels[0].Text = string.Empty;
            this.RemoveExplorerBar();
            this.pnlNavigation.Visible = true;
            Splitter1.Visible = true;

            this.ResumeLayout();
        }

        private void importMenuItem_Click(object sender, EventArgs e)
        {
            // Import needs a loaded indicator; the chosen .rev or .txt file is passed to its
            // Import, and failures are logged and shown.
            if(m_indicator != null)
            {
                this.Refresh();
                string filename = GetFileFromOpenDialog("Revolution File (*.rev)|*.rev|Text File (*.txt)|*.txt");
                if (filename.Length > 0)
                {
                    try
                    {
                        this.m_indicator.Import(filename);
                    }
                    catch (Exception ex)
                    {
                        m_logger.Error(ex);
                        MessageBox.Show(this, "There was an error importing the file.", "Import Error", MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                }
            }
        }

        private void linkTraining_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The start-page quick links open web pages through the shell's default browser.
            Process.Start("https://www.contoso-scales.example/en-us/support/training");
        }

        private void llblEVTADORHome_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("http://www.contoso-scales.example");
        }

        // load a child assembly
        private void LoadChildAssembly(string childAssemblyName)
        {
            System.Reflection.Assembly childAssembly = null;

            // HideBrowser runs before the load is attempted, so it has already run when a load
            // failure closes the form.
            this.HideBrowser();
            try
            {
                childAssembly = System.Reflection.Assembly.LoadFrom(childAssemblyName);
            }
            catch (Exception ex)
            {
                m_logger.Error(ex);
                Interaction.MsgBox(My.Resources.Resources.ThereHasBeenACriticalErrorCreatingThisIndi, MsgBoxStyle.OkOnly, null);
                Trace.WriteLine(ex.ToString());
                // When the assembly cannot be loaded, childAssembly stays null, the rest of the method is
                // skipped, and the form is closed.
                this.Close();
            }

            if (childAssembly != null)
            {
                try
                {
                    // The previous indicator is disposed and cleared, which unhooks its events,
                    // before the new one is created.
                    if (m_indicator != null)
                    {
                        IDisposable disposable = m_indicator as IDisposable;
                        if (disposable != null)
                        {
                            disposable.Dispose();
                        }

                        m_indicator = null;
                        GC.Collect();
                    }

                    string child;

                    // The type name is the fixed namespace prefix, the lower-cased file name
                    // without extension and ".Indicator"; CreateInstance ignores case, so
                    // "Model920.dll" finds a type whose namespace part is "Model920". When no such
                    // type exists CreateInstance returns null, the Initialize call below throws,
                    // the generic catch logs it and m_indicator stays null.
                    child = Path.GetFileNameWithoutExtension(childAssemblyName).ToLower();

                    try
                    {
                        // The wait form is centred like the transfer forms; Update paints it at
                        // once because the module is created on this thread.
                        My.MyProject.Forms.LoadingPleaseWait.Show(this);
                        My.MyProject.Forms.LoadingPleaseWait.Location = new Point(
                            (int)Math.Round(this.Location.X + (this.Width / 2d) - 
                                            (My.MyProject.Forms.LoadingPleaseWait.Width / 2d)),
                            (int)Math.Round(this.Location.Y + (this.Height / 2d) -
                                            (My.MyProject.Forms.LoadingPleaseWait.Height / 2d)));
                        My.MyProject.Forms.LoadingPleaseWait.Update();
                        // A module that implements only IIndicator2 fails this cast with
                        // InvalidCastException, which the next catch handles.
                        IIndicator3 indicator3 = (IIndicator3)childAssembly.CreateInstance("EVTADOR.Revolution." +
                                                                     child + ".Indicator", true);
                        // The explorer bar must exist before Initialize, which may add navigation
                        // groups through the INavigationHost methods.
                        this.CreateExplorerBar();

                        var flags = (string[]) GetFeatureFlags();

                        // IIndicator3 modules also receive the feature flags; m_indicator is set
                        // only after Initialize returns.
                        indicator3.Initialize(this, this, this.pnlHost, flags);
                        m_indicator = indicator3;
                    }
                    catch (InvalidCastException)
                    {
                        // might be an older type; try it... the issue is the class looks
                        // at an interface that was added later
                        try
                        {
                            // The instance is created again as IIndicator2 and initialised without
                            // feature flags; a failure is logged and leaves m_indicator null.
                            IIndicator2 indicator2 = (IIndicator2)childAssembly.CreateInstance("EVTADOR.Revolution." +
                                                                         child + ".Indicator", true);
                            this.CreateExplorerBar();
                            indicator2.Initialize(this, this, this.pnlHost);
                            m_indicator = indicator2;
                        }
                        catch (Exception ex)
                        {
                            m_logger.Error(ex);
                        }
                    }
                    catch (Exception ex)
                    {
                        m_logger.Error(ex);
                    }
                }
                catch (System.IO.FileNotFoundException ex)
                {
                    // A FileNotFoundException, thrown directly or as the inner exception of a
                    // TargetInvocationException, gets the missing-data-file message; every failure
                    // reaching these outer handlers closes the main form.
                    m_logger.Error(ex);
                    Interaction.MsgBox(My.Resources.Resources.TheDatafileAssociatedWithThisIndicatorType, MsgBoxStyle.OkOnly, null);
                    this.Close();
                }
                catch (System.Reflection.TargetInvocationException ex)
                {
                    m_logger.Error(ex);
                    if (ex.InnerException is System.IO.FileNotFoundException)
                    {
                        Interaction.MsgBox(My.Resources.Resources.TheDatafileAssociatedWithThisIndicatorType, MsgBoxStyle.OkOnly, null);
                        this.Close();
                    }
                    else
                    {
                        Interaction.MsgBox(My.Resources.Resources.ThereHasBeenACriticalErrorCreatingThisIndi1, MsgBoxStyle.OkOnly, null);
                        Trace.WriteLine(ex.ToString());
                        this.Close();
                    }
                }
                catch (Exception ex)
                {
                    m_logger.Error(ex);
                    Interaction.MsgBox(My.Resources.Resources.ThereHasBeenACriticalErrorCreatingThisIndi1, MsgBoxStyle.OkOnly, null);
                    Trace.WriteLine(ex.ToString());
                    this.Close();
                }
                finally
                {
                    // The wait form is closed and disposed whatever happened above.
                    My.MyProject.Forms.LoadingPleaseWait.Close();
                    My.MyProject.Forms.LoadingPleaseWait.Dispose();
                }
            }
        }

        /// <summary>
        /// Get the configuration from the indicator
        /// </summary>
        private void Upload()
        {
            if (m_indicator != null && m_indicator.IsDirty)
            {
                switch (Interaction.MsgBox(string.Format(My.Resources.Resources.TheIndicatorParametersHaveBeenChangedDoYou3, Path.GetFileName(m_indicator.CurrentFilename)), MsgBoxStyle.YesNoCancel,
                                                                                                        null))
                {
                    case MsgBoxResult.Yes:
                        this.Save();
                        break;
                    case MsgBoxResult.Cancel:
                        return;
                }
            }

            // Without a link the connect dialog runs first, and the upload stops unless the link
            // ends up connected.
            if (m_indicatorComm == null)
            {
                ConnectToIndicator();
                if (!m_indicatorComm.IsConnected)
                    return;
            }

            // A device that is streaming is refused with a message before any transfer begins.
            if (m_indicatorComm.IsStreaming)
            {
                Interaction.MsgBox(My.Resources.Resources.TheIndicatorAppearsToBeStreamingPleaseDisa, MsgBoxStyle.OkOnly, null);
                return;
            }

            // Resetting the flag and assigning m_uploadForm, whose setter hooks UploadCancelled,
            // must come before the transfer, because the CancelGetData and Receiving handlers read
            // them during it.
            m_cancelUpload = false;
            m_uploadForm = new UploadForm();
            m_uploadForm.Location = new Point(
                    (int)Math.Round(this.Location.X + (this.Width / 2d) - (m_uploadForm.Width / 2d)),
                    (int)Math.Round(this.Location.Y + (this.Height / 2d) - (m_uploadForm.Height / 2d)));
            m_uploadForm.StartElapsedTimer();
            m_uploadForm.Show();
            m_uploadForm.Refresh();

            try
            {
                var settings = AppSettings.Create();
                this.Enabled = false;
                // The indicator reads the configuration over the link on the UI thread; the main
                // form stays disabled until the finally block.
                m_indicator.Upload(this, m_indicatorComm, settings.AudibleDownloadNotification);
            }
            catch (CommunicationsNetworkException ex)
            {
                m_logger.Error(ex);
                Interaction.MsgBox(My.Resources.Resources.ANetworkErrorWasEncounteredTheRemoteHostIs1, MsgBoxStyle.OkOnly, null);
            }
            catch (CommunicationsDataException ex)
            {
                m_logger.Error(ex);
                // The placeholders are filled with the inner exception's message for {0} and the
                // detailed command text for {1}.
                string message = string.Format(My.Resources.Resources.UploadDataErrorX0X1X1CommandX2X1PleaseChec,
                    ex.InnerException.Message, ex.DetailedMessage);
                // For data errors the progress form is hidden before the message box appears.
                m_uploadForm.Hide();
                m_uploadForm.Refresh();
                MessageBox.Show(this, message, My.Resources.Resources.UploadDataError, MessageBoxButtons.OK,
                    MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
            catch (Exception ex)
            {
                m_logger.Error(ex);
                Interaction.MsgBox(string.Format(My.Resources.Resources.AnErrorWasEncounteredWhileAttemptingTheUpl, ex.Message), MsgBoxStyle.OkOnly, null);
            }
            finally
            {
                this.Enabled = true;
            }

            // Disposing and clearing through m_uploadForm unhooks the cancel handler and makes
            // Receiving ignore any further data.
            m_uploadForm.Dispose();
            m_uploadForm = null;
        }

        /// <summary>
        /// Backing fields for the wrapper properties below; assigning through those properties
        /// keeps the event handlers on the current object.
        /// </summary>
        private MRUList _m_mruList;

        private IIndicator2 _m_indicator;
        private UploadForm _m_uploadForm;

        private IIndicatorComm _m_indicatorComm;

        /// <summary>
        /// Created in the constructor to restore the window, and used again in MainForm_Closing to
        /// save it.
        /// </summary>
        private readonly FormPos m_formPos;

        /// <summary>
        /// Last folder chosen in either file dialog; it starts null, which Directory.Exists treats
        /// as missing.
        /// </summary>
        private string m_currentFolder;

        /// <summary>
        /// Set by the upload form's cancel event, reset at the start of each Upload, and read by
        /// m_IndicatorComm_CancelGetData.
        /// </summary>
        private bool m_cancelUpload;

        /// <summary>
        /// Open only between ConnectToIndicator, when logging is on, and the next
        /// DisconnectFromIndicator.
        /// </summary>
        private StreamWriter m_commLog;

        /// <summary>
        /// Null until the first module loads; RemoveExplorerBar keeps the object, and
        /// CleanupNavigationBars disposes and clears it.
        /// </summary>
        private Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar m_explorerBarControl;

        #endregion // END OF Private Methods


        /// <summary>
        /// Setting this unhooks ChildObjectChange and LoadError from the old indicator and hooks
        /// them on the new one, reaching those events through a cast to IIndicator. The
        /// Synchronized attribute locks the form instance while the swap runs; the three properties
        /// below follow the same pattern.
        /// </summary>
        private IIndicator2 m_indicator
        {
            get
            {
                return _m_indicator;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if (_m_indicator != null)
                {
                    (_m_indicator as IIndicator).ChildObjectChange -= m_Indicator_ChildObjectChange;
                    (_m_indicator as IIndicator).LoadError -= m_Indicator_LoadError;
                }
                _m_indicator = value;
                if (_m_indicator != null)
                {
                    (_m_indicator as IIndicator).ChildObjectChange += m_Indicator_ChildObjectChange;
                    (_m_indicator as IIndicator).LoadError += m_Indicator_LoadError;
                }
            }
        }
        /// <summary>
        /// Moves the CancelGetData, Connected, Disconnected and Receiving handlers from the old
        /// link to the new one.
        /// </summary>
        private IIndicatorComm m_indicatorComm
        {
            get
            {
                return _m_indicatorComm;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if (_m_indicatorComm != null)
                {
                    _m_indicatorComm.CancelGetData -= m_IndicatorComm_CancelGetData;
                    _m_indicatorComm.Connected -= m_IndicatorComm_Connected;
                    _m_indicatorComm.Disconnected -= m_IndicatorComm_Disconnected;
                    _m_indicatorComm.Receiving -= m_IndicatorComm_Receiving;
                }
                _m_indicatorComm = value;
                if (_m_indicatorComm != null)
                {
                    _m_indicatorComm.CancelGetData += m_IndicatorComm_CancelGetData;
                    _m_indicatorComm.Connected += m_IndicatorComm_Connected;
                    _m_indicatorComm.Disconnected += m_IndicatorComm_Disconnected;
                    _m_indicatorComm.Receiving += m_IndicatorComm_Receiving;
                }
            }
        }

        /// <summary>
        /// Moves the MenuItemClicked handler, which calls Open, to the new list.
        /// </summary>
        private MRUList m_mruList
        {
            get
            {
                return _m_mruList;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if (_m_mruList != null)
                {
                    _m_mruList.MenuItemClicked -= m_MRUList_MenuItemClicked;
                }
                _m_mruList = value;
                if (_m_mruList != null)
                {
                    _m_mruList.MenuItemClicked += m_MRUList_MenuItemClicked;
                }
            }
        }
        /// <summary>
        /// Moves the UploadCancelled handler to the new upload form.
        /// </summary>
        private UploadForm m_uploadForm
        {
            get
            {
                return _m_uploadForm;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if (_m_uploadForm != null)
                {
                    _m_uploadForm.UploadCancelled -= m_UploadForm_UploadCancelled;
                }
                _m_uploadForm = value;
                if (_m_uploadForm != null)
                {
                    _m_uploadForm.UploadCancelled += m_UploadForm_UploadCancelled;
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created components registered with it, such as the
            // main menu and image lists, which are disposed with the form.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The six top-level menus sit at indexes 0 to 5 of this menu, the positions
        /// IParentMenu.AddMenuItem counts against.
        /// </summary>
        internal System.Windows.Forms.MainMenu mnuMain;
        internal System.Windows.Forms.MenuItem mnuFile;
        internal System.Windows.Forms.MenuItem mnuFileNew;
        internal System.Windows.Forms.MenuItem mnuFileOpen;
        internal System.Windows.Forms.MenuItem mnuFileClose;
        internal System.Windows.Forms.MenuItem MenuItem7;
        internal System.Windows.Forms.MenuItem mnuFileSave;
        internal System.Windows.Forms.MenuItem mnuFileSaveAs;
        internal System.Windows.Forms.MenuItem MenuItem4;
        internal System.Windows.Forms.MenuItem importMenuItem;
        internal System.Windows.Forms.MenuItem MenuItem16;
        internal System.Windows.Forms.MenuItem mnuFilePrint;
        internal System.Windows.Forms.MenuItem mnuFilePrintSection;
        internal System.Windows.Forms.MenuItem mnuFilePrintPreview;
        internal System.Windows.Forms.MenuItem mnuFilePrintPageSetup;
        internal System.Windows.Forms.MenuItem MenuItem13;
        internal System.Windows.Forms.MenuItem mnuFileSendTo;
        internal System.Windows.Forms.MenuItem MenuItem10;
        internal System.Windows.Forms.MenuItem mnuFileRecent;
        internal System.Windows.Forms.MenuItem MenuItem1;
        internal System.Windows.Forms.MenuItem mnuFileExit;
        internal System.Windows.Forms.MenuItem mnuEdit;
        internal System.Windows.Forms.MenuItem mnuEditUndo;
        internal System.Windows.Forms.MenuItem MenuItem18;
        internal System.Windows.Forms.MenuItem mnuEditCut;
        internal System.Windows.Forms.MenuItem mnuEditCopy;
        internal System.Windows.Forms.MenuItem mnuEditPaste;
        internal System.Windows.Forms.MenuItem MenuItem2;
        internal System.Windows.Forms.MenuItem mnuEditReloadDefaults;
        internal System.Windows.Forms.MenuItem mnuComm;
        internal System.Windows.Forms.MenuItem mnuCommConnect;
        internal System.Windows.Forms.MenuItem mnuCommDisconnect;
        internal System.Windows.Forms.MenuItem MenuItem6;
        internal System.Windows.Forms.MenuItem mnuCommDownload;
        internal System.Windows.Forms.MenuItem mnuCommDownloadSection;
        internal System.Windows.Forms.MenuItem MenuItem11;
        internal System.Windows.Forms.MenuItem mnuCommUpload;
        internal System.Windows.Forms.MenuItem mnuCommUploadSection;
        internal System.Windows.Forms.MenuItem MenuItem9;
        internal System.Windows.Forms.MenuItem mnuCommMonitor;
        internal System.Windows.Forms.MenuItem mnuTools;
        internal System.Windows.Forms.MenuItem mnuToolsScaleWizard;
        internal System.Windows.Forms.MenuItem MenuItem8;
        internal System.Windows.Forms.MenuItem mnuToolsCalWizard;
        internal System.Windows.Forms.MenuItem MenuItem14;
        internal System.Windows.Forms.MenuItem mnuToolsBatchWizard;
        internal System.Windows.Forms.MenuItem MenuItem5;
        internal System.Windows.Forms.MenuItem mnuStartiRiteIDE;
        internal System.Windows.Forms.MenuItem MenuItem15;
        internal System.Windows.Forms.MenuItem asciiChartMenuItem;
        internal System.Windows.Forms.MenuItem mnuToolsOptions;
        internal System.Windows.Forms.MenuItem mnuView;
        internal System.Windows.Forms.MenuItem mnuViewToolbar;
        internal System.Windows.Forms.MenuItem mnuViewStatusbar;
        internal System.Windows.Forms.MenuItem MenuItem20;
        internal System.Windows.Forms.MenuItem mnuViewTextView;
        internal System.Windows.Forms.MenuItem mnuHelp;
        internal System.Windows.Forms.MenuItem mnuHelpContents;
        internal System.Windows.Forms.MenuItem mnuHelpSearch;
        internal System.Windows.Forms.MenuItem MenuItem25;
        internal System.Windows.Forms.MenuItem mnuHelpIndicatorContents;
        internal System.Windows.Forms.MenuItem MenuItem3;
        internal System.Windows.Forms.MenuItem mnuHelpWeb;
        internal System.Windows.Forms.MenuItem mnuHelpTechSupport;
        internal System.Windows.Forms.MenuItem mnuHelpBugReport;
        internal System.Windows.Forms.MenuItem MenuItem29;
        internal System.Windows.Forms.MenuItem mnuHelpAbout;
        /// <summary>
        /// The order of this toolbar's buttons in the designer code is the index
        /// tbToolbar_ButtonClick switches on.
        /// </summary>
        internal System.Windows.Forms.ToolBar tbToolbar;
        internal System.Windows.Forms.ToolBarButton tbbNew;
        internal System.Windows.Forms.ToolBarButton tbbOpen;
        internal System.Windows.Forms.ToolBarButton tbbSave;
        internal System.Windows.Forms.ToolBarButton ToolBarButton1;
        internal System.Windows.Forms.ToolBarButton tbbPrintPreview;
        internal System.Windows.Forms.ToolBarButton tbbPrint;
        internal System.Windows.Forms.ToolBarButton ToolBarButton2;
        internal System.Windows.Forms.ToolBarButton tbbUndo;
        internal System.Windows.Forms.ToolBarButton tbbCut;
        internal System.Windows.Forms.ToolBarButton tbbCopy;
        internal System.Windows.Forms.ToolBarButton tbbPaste;
        internal System.Windows.Forms.ToolBarButton ToolBarButton3;
        internal System.Windows.Forms.ToolBarButton tbbConnect;
        internal System.Windows.Forms.ToolBarButton tbbDisconnect;
        internal System.Windows.Forms.ToolBarButton ToolBarButton4;
        internal System.Windows.Forms.ToolBarButton tbbDownload;
        internal System.Windows.Forms.ImageList imlToolbar;
        /// <summary>
        /// Its panels are sbpStatus, sbpPosition and sbpConnected in that order; UpdateStatusText
        /// writes index 1 and HideBrowser clears index 0.
        /// </summary>
        internal System.Windows.Forms.StatusBar sbStatusbar;
        internal System.Windows.Forms.StatusBarPanel sbpStatus;
        internal System.Windows.Forms.StatusBarPanel sbpPosition;
        internal System.Windows.Forms.StatusBarPanel sbpConnected;
        /// <summary>
        /// Handed to the indicator's Initialize to host its controls; the start-page panel
        /// pnlBrowser sits inside it.
        /// </summary>
        internal System.Windows.Forms.Panel pnlHost;
        internal System.Windows.Forms.Panel pnlBrowser;
        internal System.Windows.Forms.PictureBox PictureBox3;
        internal System.Windows.Forms.PictureBox pictureBox8;
        internal System.Windows.Forms.PictureBox pictureBox9;
        internal System.Windows.Forms.PictureBox PictureBox10;
        internal System.Windows.Forms.LinkLabel linkTraining;
        internal System.Windows.Forms.PictureBox PictureBox7;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.PictureBox PictureBox2;
        internal System.Windows.Forms.LinkLabel llblEVTADORHome;
        internal System.Windows.Forms.PictureBox PictureBox1;
        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.PictureBox PictureBox5;
        internal System.Windows.Forms.SaveFileDialog SaveFileDialog1;
        internal System.Windows.Forms.OpenFileDialog OpenFileDialog1;
        internal System.Windows.Forms.PrintDialog PrintDialog1;
        internal System.Windows.Forms.ImageList imlStatusbar;
        /// <summary>
        /// Holds the explorer bar while a document is loaded; ShowBrowser and HideBrowser toggle
        /// its visibility.
        /// </summary>
        internal System.Windows.Forms.Panel pnlNavigation;
        internal System.Windows.Forms.Panel pnlClientArea;
        internal System.Windows.Forms.Splitter Splitter1;

        /// <summary>
        /// In the designer code each top menu's Popup event, except Help's, and the toolbar's
        /// MouseEnter call the menu-state methods, so enabled states are recomputed just before the
        /// user can act. The toolbar images come from a resource stream and occupy indexes 0 to 18.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.mnuMain = new System.Windows.Forms.MainMenu(this.components);
            this.mnuFile = new System.Windows.Forms.MenuItem();
            this.mnuFileNew = new System.Windows.Forms.MenuItem();
            this.mnuFileOpen = new System.Windows.Forms.MenuItem();
            this.mnuFileClose = new System.Windows.Forms.MenuItem();
            this.MenuItem7 = new System.Windows.Forms.MenuItem();
            this.mnuFileSave = new System.Windows.Forms.MenuItem();
            this.mnuFileSaveAs = new System.Windows.Forms.MenuItem();
            this.MenuItem4 = new System.Windows.Forms.MenuItem();
            this.importMenuItem = new System.Windows.Forms.MenuItem();
            this.MenuItem16 = new System.Windows.Forms.MenuItem();
            this.mnuFilePrint = new System.Windows.Forms.MenuItem();
            this.mnuFilePrintSection = new System.Windows.Forms.MenuItem();
            this.mnuFilePrintPreview = new System.Windows.Forms.MenuItem();
            this.mnuFilePrintPageSetup = new System.Windows.Forms.MenuItem();
            this.MenuItem13 = new System.Windows.Forms.MenuItem();
            this.mnuFileSendTo = new System.Windows.Forms.MenuItem();
            this.MenuItem10 = new System.Windows.Forms.MenuItem();
            this.mnuFileRecent = new System.Windows.Forms.MenuItem();
            this.MenuItem1 = new System.Windows.Forms.MenuItem();
            this.mnuFileExit = new System.Windows.Forms.MenuItem();
            this.mnuEdit = new System.Windows.Forms.MenuItem();
            this.mnuEditUndo = new System.Windows.Forms.MenuItem();
            this.MenuItem18 = new System.Windows.Forms.MenuItem();
            this.mnuEditCut = new System.Windows.Forms.MenuItem();
            this.mnuEditCopy = new System.Windows.Forms.MenuItem();
            this.mnuEditPaste = new System.Windows.Forms.MenuItem();
            this.MenuItem2 = new System.Windows.Forms.MenuItem();
            this.mnuEditReloadDefaults = new System.Windows.Forms.MenuItem();
            this.mnuComm = new System.Windows.Forms.MenuItem();
            this.mnuCommConnect = new System.Windows.Forms.MenuItem();
            this.mnuCommDisconnect = new System.Windows.Forms.MenuItem();
            this.MenuItem6 = new System.Windows.Forms.MenuItem();
            this.mnuCommDownload = new System.Windows.Forms.MenuItem();
            this.mnuCommDownloadSection = new System.Windows.Forms.MenuItem();
            this.MenuItem11 = new System.Windows.Forms.MenuItem();
            this.mnuCommUpload = new System.Windows.Forms.MenuItem();
            this.mnuCommUploadSection = new System.Windows.Forms.MenuItem();
            this.MenuItem9 = new System.Windows.Forms.MenuItem();
            this.mnuCommMonitor = new System.Windows.Forms.MenuItem();
            this.mnuTools = new System.Windows.Forms.MenuItem();
            this.mnuToolsScaleWizard = new System.Windows.Forms.MenuItem();
            this.MenuItem8 = new System.Windows.Forms.MenuItem();
            this.mnuToolsCalWizard = new System.Windows.Forms.MenuItem();
            this.MenuItem14 = new System.Windows.Forms.MenuItem();
            this.mnuToolsBatchWizard = new System.Windows.Forms.MenuItem();
            this.MenuItem5 = new System.Windows.Forms.MenuItem();
            this.mnuStartiRiteIDE = new System.Windows.Forms.MenuItem();
            this.MenuItem15 = new System.Windows.Forms.MenuItem();
            this.asciiChartMenuItem = new System.Windows.Forms.MenuItem();
            this.mnuToolsOptions = new System.Windows.Forms.MenuItem();
            this.mnuView = new System.Windows.Forms.MenuItem();
            this.mnuViewToolbar = new System.Windows.Forms.MenuItem();
            this.mnuViewStatusbar = new System.Windows.Forms.MenuItem();
            this.MenuItem20 = new System.Windows.Forms.MenuItem();
            this.mnuViewTextView = new System.Windows.Forms.MenuItem();
            this.mnuHelp = new System.Windows.Forms.MenuItem();
            this.mnuHelpContents = new System.Windows.Forms.MenuItem();
            this.mnuHelpSearch = new System.Windows.Forms.MenuItem();
            this.MenuItem25 = new System.Windows.Forms.MenuItem();
            this.mnuHelpIndicatorContents = new System.Windows.Forms.MenuItem();
            this.MenuItem3 = new System.Windows.Forms.MenuItem();
            this.mnuHelpWeb = new System.Windows.Forms.MenuItem();
            this.mnuHelpTechSupport = new System.Windows.Forms.MenuItem();
            this.mnuHelpBugReport = new System.Windows.Forms.MenuItem();
            this.MenuItem29 = new System.Windows.Forms.MenuItem();
            this.mnuHelpAbout = new System.Windows.Forms.MenuItem();
            this.tbToolbar = new System.Windows.Forms.ToolBar();
            this.tbbNew = new System.Windows.Forms.ToolBarButton();
            this.tbbOpen = new System.Windows.Forms.ToolBarButton();
            this.tbbSave = new System.Windows.Forms.ToolBarButton();
            this.ToolBarButton1 = new System.Windows.Forms.ToolBarButton();
            this.tbbPrintPreview = new System.Windows.Forms.ToolBarButton();
            this.tbbPrint = new System.Windows.Forms.ToolBarButton();
            this.ToolBarButton2 = new System.Windows.Forms.ToolBarButton();
            this.tbbUndo = new System.Windows.Forms.ToolBarButton();
            this.tbbCut = new System.Windows.Forms.ToolBarButton();
            this.tbbCopy = new System.Windows.Forms.ToolBarButton();
            this.tbbPaste = new System.Windows.Forms.ToolBarButton();
            this.ToolBarButton3 = new System.Windows.Forms.ToolBarButton();
            this.tbbConnect = new System.Windows.Forms.ToolBarButton();
            this.tbbDisconnect = new System.Windows.Forms.ToolBarButton();
            this.ToolBarButton4 = new System.Windows.Forms.ToolBarButton();
            this.tbbDownload = new System.Windows.Forms.ToolBarButton();
            this.imlToolbar = new System.Windows.Forms.ImageList(this.components);
            this.sbStatusbar = new System.Windows.Forms.StatusBar();
            this.sbpStatus = new System.Windows.Forms.StatusBarPanel();
            this.sbpPosition = new System.Windows.Forms.StatusBarPanel();
            this.sbpConnected = new System.Windows.Forms.StatusBarPanel();
            this.pnlHost = new System.Windows.Forms.Panel();
            this.pnlBrowser = new System.Windows.Forms.Panel();
            this.PictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.pictureBox9 = new System.Windows.Forms.PictureBox();
            this.PictureBox10 = new System.Windows.Forms.PictureBox();
            this.linkTraining = new System.Windows.Forms.LinkLabel();
            this.PictureBox7 = new System.Windows.Forms.PictureBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.PictureBox2 = new System.Windows.Forms.PictureBox();
            this.llblEVTADORHome = new System.Windows.Forms.LinkLabel();
            this.PictureBox1 = new System.Windows.Forms.PictureBox();
            this.Label3 = new System.Windows.Forms.Label();
            this.PictureBox5 = new System.Windows.Forms.PictureBox();
            this.SaveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.OpenFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.PrintDialog1 = new System.Windows.Forms.PrintDialog();
            this.imlStatusbar = new System.Windows.Forms.ImageList(this.components);
            this.pnlNavigation = new System.Windows.Forms.Panel();
            this.pnlClientArea = new System.Windows.Forms.Panel();
            this.Splitter1 = new System.Windows.Forms.Splitter();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpPosition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpConnected)).BeginInit();
            this.pnlHost.SuspendLayout();
            this.pnlBrowser.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox5)).BeginInit();
            this.pnlClientArea.SuspendLayout();
            base.SuspendLayout();
            // 
            // mnuMain
            // 
            this.mnuMain.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuFile,
            this.mnuEdit,
            this.mnuComm,
            this.mnuTools,
            this.mnuView,
            this.mnuHelp});
            // 
            // mnuFile
            // 
            this.mnuFile.Index = 0;
            this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuFileNew,
            this.mnuFileOpen,
            this.mnuFileClose,
            this.MenuItem7,
            this.mnuFileSave,
            this.mnuFileSaveAs,
            this.MenuItem4,
            this.importMenuItem,
            this.MenuItem16,
            this.mnuFilePrint,
            this.mnuFilePrintSection,
            this.mnuFilePrintPreview,
            this.mnuFilePrintPageSetup,
            this.MenuItem13,
            this.mnuFileSendTo,
            this.MenuItem10,
            this.mnuFileRecent,
            this.MenuItem1,
            this.mnuFileExit});
            this.mnuFile.Text = "&File";
            this.mnuFile.Popup += new System.EventHandler(this.SetFileMenuState);
            // 
            // mnuFileNew
            // 
            this.mnuFileNew.Index = 0;
            this.mnuFileNew.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
            this.mnuFileNew.Text = "&New";
            this.mnuFileNew.Click += new System.EventHandler(this.mnuFileNew_Click);
            // 
            // mnuFileOpen
            // 
            this.mnuFileOpen.Index = 1;
            this.mnuFileOpen.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
            this.mnuFileOpen.Text = "&Open...";
            this.mnuFileOpen.Click += new System.EventHandler(this.mnuFileOpen_Click);
            // 
            // mnuFileClose
            // 
            this.mnuFileClose.Index = 2;
            this.mnuFileClose.Text = "&Close";
            this.mnuFileClose.Click += new System.EventHandler(this.mnuFileClose_Click);
            // 
            // MenuItem7
            // 
            this.MenuItem7.Index = 3;
            this.MenuItem7.Text = "-";
            // 
            // mnuFileSave
            // 
            this.mnuFileSave.Index = 4;
            this.mnuFileSave.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
            this.mnuFileSave.Text = "&Save";
            this.mnuFileSave.Click += new System.EventHandler(this.mnuFileSave_Click);
            // 
            // mnuFileSaveAs
            // 
            this.mnuFileSaveAs.Index = 5;
            this.mnuFileSaveAs.Text = "Save As...";
            this.mnuFileSaveAs.Click += new System.EventHandler(this.mnuFileSaveAs_Click);
            // 
            // MenuItem4
            // 
            this.MenuItem4.Index = 6;
            this.MenuItem4.Text = "-";
            // 
            // importMenuItem
            // 
            this.importMenuItem.Index = 7;
            this.importMenuItem.Text = "&Import";
            this.importMenuItem.Click += new System.EventHandler(this.importMenuItem_Click);
            // 
            // MenuItem16
            // 
            this.MenuItem16.Index = 8;
            this.MenuItem16.Text = "-";
            // 
            // mnuFilePrint
            // 
            this.mnuFilePrint.Index = 9;
            this.mnuFilePrint.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
            this.mnuFilePrint.Text = "&Print";
            this.mnuFilePrint.Click += new System.EventHandler(this.mnuFilePrint_Click);
            // 
            // mnuFilePrintSection
            // 
            this.mnuFilePrintSection.Index = 10;
            this.mnuFilePrintSection.Text = "Print Section";
            this.mnuFilePrintSection.Click += new System.EventHandler(this.mnuFilePrintSection_Click);
            // 
            // mnuFilePrintPreview
            // 
            this.mnuFilePrintPreview.Index = 11;
            this.mnuFilePrintPreview.Text = "Print Preview...";
            this.mnuFilePrintPreview.Click += new System.EventHandler(this.mnuFilePrintPreview_Click);
            // 
            // mnuFilePrintPageSetup
            // 
            this.mnuFilePrintPageSetup.Index = 12;
            this.mnuFilePrintPageSetup.Text = "Page Setup...";
            this.mnuFilePrintPageSetup.Click += new System.EventHandler(this.mnuFilePrintPageSetup_Click);
            // 
            // MenuItem13
            // 
            this.MenuItem13.Index = 13;
            this.MenuItem13.Text = "-";
            // 
            // mnuFileSendTo
            // 
            this.mnuFileSendTo.Index = 14;
            this.mnuFileSendTo.Text = "Send To...";
            this.mnuFileSendTo.Click += new System.EventHandler(this.mnuFileSendTo_Click);
            // 
            // MenuItem10
            // 
            this.MenuItem10.Index = 15;
            this.MenuItem10.Text = "-";
            // 
            // mnuFileRecent
            // 
            this.mnuFileRecent.Index = 16;
            this.mnuFileRecent.Text = "&Recent Files";
            // 
            // MenuItem1
            // 
            this.MenuItem1.Index = 17;
            this.MenuItem1.Text = "-";
            // 
            // mnuFileExit
            // 
            this.mnuFileExit.Index = 18;
            this.mnuFileExit.Text = "E&xit";
            this.mnuFileExit.Click += new System.EventHandler(this.mnuFileExit_Click);
            // 
            // mnuEdit
            // 
            this.mnuEdit.Index = 1;
            this.mnuEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuEditUndo,
            this.MenuItem18,
            this.mnuEditCut,
            this.mnuEditCopy,
            this.mnuEditPaste,
            this.MenuItem2,
            this.mnuEditReloadDefaults});
            this.mnuEdit.Text = "&Edit";
            this.mnuEdit.Popup += new System.EventHandler(this.SetEditMenuState);
            // 
            // mnuEditUndo
            // 
            this.mnuEditUndo.Index = 0;
            this.mnuEditUndo.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
            this.mnuEditUndo.Text = "&Undo";
            this.mnuEditUndo.Click += new System.EventHandler(this.mnuEditUndo_Click);
            // 
            // MenuItem18
            // 
            this.MenuItem18.Index = 1;
            this.MenuItem18.Text = "-";
            // 
            // mnuEditCut
            // 
            this.mnuEditCut.Index = 2;
            this.mnuEditCut.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
            this.mnuEditCut.Text = "Cu&t";
            this.mnuEditCut.Click += new System.EventHandler(this.mnuEditCut_Click);
            // 
            // mnuEditCopy
            // 
            this.mnuEditCopy.Index = 3;
            this.mnuEditCopy.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
            this.mnuEditCopy.Text = "&Copy";
            this.mnuEditCopy.Click += new System.EventHandler(this.mnuEditCopy_Click);
            // 
            // mnuEditPaste
            // 
            this.mnuEditPaste.Index = 4;
            this.mnuEditPaste.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
            this.mnuEditPaste.Text = "&Paste";
            this.mnuEditPaste.Click += new System.EventHandler(this.mnuEditPaste_Click);
            // 
            // MenuItem2
            // 
            this.MenuItem2.Index = 5;
            this.MenuItem2.Text = "-";
            // 
            // mnuEditReloadDefaults
            // 
            this.mnuEditReloadDefaults.Index = 6;
            this.mnuEditReloadDefaults.Text = "&Reload Defaults";
            this.mnuEditReloadDefaults.Click += new System.EventHandler(this.mnuEditReloadDefaults_Click);
            // 
            // mnuComm
            // 
            this.mnuComm.Index = 2;
            this.mnuComm.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuCommConnect,
            this.mnuCommDisconnect,
            this.MenuItem6,
            this.mnuCommDownload,
            this.mnuCommDownloadSection,
            this.MenuItem11,
            this.mnuCommUpload,
            this.mnuCommUploadSection,
            this.MenuItem9,
            this.mnuCommMonitor});
            this.mnuComm.Text = "&Communications";
            this.mnuComm.Popup += new System.EventHandler(this.SetCommMenuState);
            // 
            // mnuCommConnect
            // 
            this.mnuCommConnect.Index = 0;
            this.mnuCommConnect.Text = "&Connect...";
            this.mnuCommConnect.Click += new System.EventHandler(this.mnuCommConnect_Click);
            // 
            // mnuCommDisconnect
            // 
            this.mnuCommDisconnect.Index = 1;
            this.mnuCommDisconnect.Text = "&Disconnect";
            this.mnuCommDisconnect.Click += new System.EventHandler(this.mnuCommDisconnect_Click);
            // 
            // MenuItem6
            // 
            this.MenuItem6.Index = 2;
            this.MenuItem6.Text = "-";
            // 
            // mnuCommDownload
            // 
            this.mnuCommDownload.Index = 3;
            this.mnuCommDownload.Text = "&Send Configuration to Device";
            this.mnuCommDownload.Click += new System.EventHandler(this.mnuCommDownload_Click);
            // 
            // mnuCommDownloadSection
            // 
            this.mnuCommDownloadSection.Index = 4;
            this.mnuCommDownloadSection.Text = "Send Section to Device";
            this.mnuCommDownloadSection.Click += new System.EventHandler(this.mnuCommDownloadSection_Click);
            // 
            // MenuItem11
            // 
            this.MenuItem11.Index = 5;
            this.MenuItem11.Text = "-";
            // 
            // mnuCommUpload
            // 
            this.mnuCommUpload.Index = 6;
            this.mnuCommUpload.Text = "&Get Configuration from Device";
            this.mnuCommUpload.Click += new System.EventHandler(this.mnuCommUpload_Click);
            // 
            // mnuCommUploadSection
            // 
            this.mnuCommUploadSection.Index = 7;
            this.mnuCommUploadSection.Text = "Get Section from Device";
            this.mnuCommUploadSection.Click += new System.EventHandler(this.mnuCommUploadSection_Click);
            // 
            // MenuItem9
            // 
            this.MenuItem9.Index = 8;
            this.MenuItem9.Text = "-";
            // 
            // mnuCommMonitor
            // 
            this.mnuCommMonitor.Index = 9;
            this.mnuCommMonitor.Text = "&Monitor Mode...";
            this.mnuCommMonitor.Click += new System.EventHandler(this.mnuCommMonitor_Click);
            // 
            // mnuTools
            // 
            this.mnuTools.Index = 3;
            this.mnuTools.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuToolsScaleWizard,
            this.MenuItem8,
            this.mnuToolsCalWizard,
            this.MenuItem14,
            this.mnuToolsBatchWizard,
            this.MenuItem5,
            this.mnuStartiRiteIDE,
            this.MenuItem15,
            this.asciiChartMenuItem,
            this.mnuToolsOptions});
            this.mnuTools.Text = "&Tools";
            this.mnuTools.Popup += new System.EventHandler(this.SetToolsMenuState);
            // 
            // mnuToolsScaleWizard
            // 
            this.mnuToolsScaleWizard.Index = 0;
            this.mnuToolsScaleWizard.Text = "&Scale Wizard...";
            this.mnuToolsScaleWizard.Click += new System.EventHandler(this.mnuToolsScaleWizard_Click);
            // 
            // MenuItem8
            // 
            this.MenuItem8.Index = 1;
            this.MenuItem8.Text = "-";
            // 
            // mnuToolsCalWizard
            // 
            this.mnuToolsCalWizard.Index = 2;
            this.mnuToolsCalWizard.Text = "&Calibration Wizard...";
            this.mnuToolsCalWizard.Click += new System.EventHandler(this.mnuToolsCalWizard_Click);
            // 
            // MenuItem14
            // 
            this.MenuItem14.Index = 3;
            this.MenuItem14.Text = "-";
            // 
            // mnuToolsBatchWizard
            // 
            this.mnuToolsBatchWizard.Index = 4;
            this.mnuToolsBatchWizard.Text = "B&atch Wizard...";
            this.mnuToolsBatchWizard.Click += new System.EventHandler(this.mnuToolsBatchWizard_Click);
            // 
            // MenuItem5
            // 
            this.MenuItem5.Index = 5;
            this.MenuItem5.Text = "-";
            // 
            // mnuStartiRiteIDE
            // 
            this.mnuStartiRiteIDE.Index = 6;
            this.mnuStartiRiteIDE.Text = "Start iRite IDE...";
            this.mnuStartiRiteIDE.Click += new System.EventHandler(this.mnuStartiRiteIDE_Click);
            // 
            // MenuItem15
            // 
            this.MenuItem15.Index = 7;
            this.MenuItem15.Text = "-";
            // 
            // asciiChartMenuItem
            // 
            this.asciiChartMenuItem.Index = 8;
            this.asciiChartMenuItem.Text = "ASCII Chart...";
            this.asciiChartMenuItem.Click += new System.EventHandler(this.asciiChartMenuItem_Click);
            // 
            // mnuToolsOptions
            // 
            this.mnuToolsOptions.Index = 9;
            this.mnuToolsOptions.Text = "&Options...";
            this.mnuToolsOptions.Click += new System.EventHandler(this.mnuToolsOptions_Click);
            // 
            // mnuView
            // 
            this.mnuView.Index = 4;
            this.mnuView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuViewToolbar,
            this.mnuViewStatusbar,
            this.MenuItem20,
            this.mnuViewTextView});
            this.mnuView.Text = "&View";
            this.mnuView.Popup += new System.EventHandler(this.SetViewMenuState);
            // 
            // mnuViewToolbar
            // 
            this.mnuViewToolbar.Index = 0;
            this.mnuViewToolbar.Text = "&Toolbar";
            this.mnuViewToolbar.Click += new System.EventHandler(this.mnuViewToolbar_Click);
            // 
            // mnuViewStatusbar
            // 
            this.mnuViewStatusbar.Index = 1;
            this.mnuViewStatusbar.Text = "&Statusbar";
            this.mnuViewStatusbar.Click += new System.EventHandler(this.mnuViewStatusbar_Click);
            // 
            // MenuItem20
            // 
            this.MenuItem20.Index = 2;
            this.MenuItem20.Text = "-";
            // 
            // mnuViewTextView
            // 
            this.mnuViewTextView.Index = 3;
            this.mnuViewTextView.Text = "Te&xt View";
            this.mnuViewTextView.Click += new System.EventHandler(this.mnuViewTextView_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.Index = 5;
            this.mnuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuHelpContents,
            this.mnuHelpSearch,
            this.MenuItem25,
            this.mnuHelpIndicatorContents,
            this.MenuItem3,
            this.mnuHelpWeb,
            this.mnuHelpTechSupport,
            this.mnuHelpBugReport,
            this.MenuItem29,
            this.mnuHelpAbout});
            this.mnuHelp.Text = "&Help";
            // 
            // mnuHelpContents
            // 
            this.mnuHelpContents.Index = 0;
            this.mnuHelpContents.Shortcut = System.Windows.Forms.Shortcut.F1;
            this.mnuHelpContents.Text = "&Contents...";
            this.mnuHelpContents.Click += new System.EventHandler(this.mnuHelpContents_Click);
            // 
            // mnuHelpSearch
            // 
            this.mnuHelpSearch.Index = 1;
            this.mnuHelpSearch.Text = "&Search for Help On...";
            this.mnuHelpSearch.Click += new System.EventHandler(this.mnuHelpSearch_Click);
            // 
            // MenuItem25
            // 
            this.MenuItem25.Index = 2;
            this.MenuItem25.Text = "-";
            // 
            // mnuHelpIndicatorContents
            // 
            this.mnuHelpIndicatorContents.Index = 3;
            this.mnuHelpIndicatorContents.ShowShortcut = false;
            this.mnuHelpIndicatorContents.Text = "Indicator Help Contents...";
            this.mnuHelpIndicatorContents.Click += new System.EventHandler(this.mnuHelpIndicatorContents_Click);
            // 
            // MenuItem3
            // 
            this.MenuItem3.Index = 4;
            this.MenuItem3.Text = "-";
            // 
            // mnuHelpWeb
            // 
            this.mnuHelpWeb.Index = 5;
            this.mnuHelpWeb.Text = "EVTADOR On the &Web...";
            this.mnuHelpWeb.Click += new System.EventHandler(this.mnuHelpWeb_Click);
            // 
            // mnuHelpTechSupport
            // 
            this.mnuHelpTechSupport.Index = 6;
            this.mnuHelpTechSupport.Text = "&Technical Support...";
            this.mnuHelpTechSupport.Click += new System.EventHandler(this.mnuHelpTechSupport_Click);
            // 
            // mnuHelpBugReport
            // 
            this.mnuHelpBugReport.Index = 7;
            this.mnuHelpBugReport.Text = "Email &Bug Report...";
            this.mnuHelpBugReport.Click += new System.EventHandler(this.mnuHelpBugReport_Click);
            // 
            // MenuItem29
            // 
            this.MenuItem29.Index = 8;
            this.MenuItem29.Text = "-";
            // 
            // mnuHelpAbout
            // 
            this.mnuHelpAbout.Index = 9;
            this.mnuHelpAbout.Text = "&About...";
            this.mnuHelpAbout.Click += new System.EventHandler(this.mnuHelpAbout_Click);
            // 
            // tbToolbar
            // 
            this.tbToolbar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.tbToolbar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.tbbNew,
            this.tbbOpen,
            this.tbbSave,
            this.ToolBarButton1,
            this.tbbPrintPreview,
            this.tbbPrint,
            this.ToolBarButton2,
            this.tbbUndo,
            this.tbbCut,
            this.tbbCopy,
            this.tbbPaste,
            this.ToolBarButton3,
            this.tbbConnect,
            this.tbbDisconnect,
            this.ToolBarButton4,
            this.tbbDownload});
            this.tbToolbar.ButtonSize = new System.Drawing.Size(23, 22);
            this.tbToolbar.DropDownArrows = true;
            this.tbToolbar.ImageList = this.imlToolbar;
            this.tbToolbar.Location = new System.Drawing.Point(0, 0);
            this.tbToolbar.Name = "tbToolbar";
            this.tbToolbar.ShowToolTips = true;
            this.tbToolbar.Size = new System.Drawing.Size(768, 28);
            this.tbToolbar.TabIndex = 0;
            this.tbToolbar.Wrappable = false;
            this.tbToolbar.MouseEnter += new System.EventHandler(this.SetCommMenuState);
            this.tbToolbar.MouseEnter += new System.EventHandler(this.SetEditMenuState);
            this.tbToolbar.MouseEnter += new System.EventHandler(this.SetFileMenuState);
            this.tbToolbar.MouseEnter += new System.EventHandler(this.SetToolsMenuState);
            this.tbToolbar.MouseEnter += new System.EventHandler(this.SetViewMenuState);
            this.tbToolbar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.tbToolbar_ButtonClick);
            // 
            // tbbNew
            // 
            this.tbbNew.ImageIndex = 4;
            this.tbbNew.Name = "tbbNew";
            this.tbbNew.ToolTipText = "New";
            // 
            // tbbOpen
            // 
            this.tbbOpen.ImageIndex = 7;
            this.tbbOpen.Name = "tbbOpen";
            this.tbbOpen.ToolTipText = "Open";
            // 
            // tbbSave
            // 
            this.tbbSave.ImageIndex = 11;
            this.tbbSave.Name = "tbbSave";
            this.tbbSave.ToolTipText = "Save";
            // 
            // ToolBarButton1
            // 
            this.ToolBarButton1.Name = "ToolBarButton1";
            this.ToolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbPrintPreview
            // 
            this.tbbPrintPreview.ImageIndex = 9;
            this.tbbPrintPreview.Name = "tbbPrintPreview";
            this.tbbPrintPreview.ToolTipText = "Print Preview";
            // 
            // tbbPrint
            // 
            this.tbbPrint.ImageIndex = 10;
            this.tbbPrint.Name = "tbbPrint";
            this.tbbPrint.ToolTipText = "Print";
            // 
            // ToolBarButton2
            // 
            this.ToolBarButton2.Name = "ToolBarButton2";
            this.ToolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbUndo
            // 
            this.tbbUndo.ImageIndex = 0;
            this.tbbUndo.Name = "tbbUndo";
            this.tbbUndo.ToolTipText = "Undo";
            // 
            // tbbCut
            // 
            this.tbbCut.ImageIndex = 5;
            this.tbbCut.Name = "tbbCut";
            this.tbbCut.ToolTipText = "Cut";
            // 
            // tbbCopy
            // 
            this.tbbCopy.ImageIndex = 6;
            this.tbbCopy.Name = "tbbCopy";
            this.tbbCopy.ToolTipText = "Copy";
            // 
            // tbbPaste
            // 
            this.tbbPaste.ImageIndex = 8;
            this.tbbPaste.Name = "tbbPaste";
            this.tbbPaste.ToolTipText = "Paste";
            // 
            // ToolBarButton3
            // 
            this.ToolBarButton3.Name = "ToolBarButton3";
            this.ToolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbConnect
            // 
            this.tbbConnect.ImageIndex = 1;
            this.tbbConnect.Name = "tbbConnect";
            this.tbbConnect.ToolTipText = "Connect";
            // 
            // tbbDisconnect
            // 
            this.tbbDisconnect.ImageIndex = 2;
            this.tbbDisconnect.Name = "tbbDisconnect";
            this.tbbDisconnect.ToolTipText = "Disconnect";
            // 
            // ToolBarButton4
            // 
            this.ToolBarButton4.Name = "ToolBarButton4";
            this.ToolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbDownload
            // 
            this.tbbDownload.ImageIndex = 3;
            this.tbbDownload.Name = "tbbDownload";
            this.tbbDownload.ToolTipText = "Download All";
            // 
            // imlToolbar
            // 
            this.imlToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlToolbar.ImageStream")));
            this.imlToolbar.TransparentColor = System.Drawing.Color.Transparent;
            this.imlToolbar.Images.SetKeyName(0, "");
            this.imlToolbar.Images.SetKeyName(1, "");
            this.imlToolbar.Images.SetKeyName(2, "");
            this.imlToolbar.Images.SetKeyName(3, "");
            this.imlToolbar.Images.SetKeyName(4, "");
            this.imlToolbar.Images.SetKeyName(5, "");
            this.imlToolbar.Images.SetKeyName(6, "");
            this.imlToolbar.Images.SetKeyName(7, "");
            this.imlToolbar.Images.SetKeyName(8, "");
            this.imlToolbar.Images.SetKeyName(9, "");
            this.imlToolbar.Images.SetKeyName(10, "");
            this.imlToolbar.Images.SetKeyName(11, "");
            this.imlToolbar.Images.SetKeyName(12, "");
            this.imlToolbar.Images.SetKeyName(13, "");
            this.imlToolbar.Images.SetKeyName(14, "");
            this.imlToolbar.Images.SetKeyName(15, "");
            this.imlToolbar.Images.SetKeyName(16, "");
            this.imlToolbar.Images.SetKeyName(17, "");
            this.imlToolbar.Images.SetKeyName(18, "");
            // 
            // sbStatusbar
            // 
            this.sbStatusbar.Location = new System.Drawing.Point(0, 509);
            this.sbStatusbar.Name = "sbStatusbar";
            this.sbStatusbar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.sbpStatus,
            this.sbpPosition,
            this.sbpConnected});
            this.sbStatusbar.ShowPanels = true;
            this.sbStatusbar.Size = new System.Drawing.Size(768, 20);
            this.sbStatusbar.TabIndex = 1;
            // 
            // sbpStatus
            // 
            this.sbpStatus.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.sbpStatus.Name = "sbpStatus";
            this.sbpStatus.Width = 521;
            // 
            // sbpPosition
            // 
            this.sbpPosition.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.sbpPosition.Name = "sbpPosition";
            this.sbpPosition.Width = 200;
            // 
            // sbpConnected
            // 
            this.sbpConnected.Name = "sbpConnected";
            this.sbpConnected.Width = 30;
            // 
            // pnlHost
            // 
            this.pnlHost.Controls.Add(this.pnlBrowser);
            this.pnlHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlHost.Location = new System.Drawing.Point(143, 3);
            this.pnlHost.Name = "pnlHost";
            this.pnlHost.Padding = new System.Windows.Forms.Padding(1);
            this.pnlHost.Size = new System.Drawing.Size(622, 475);
            this.pnlHost.TabIndex = 4;
            // 
            // pnlBrowser
            // 
            this.pnlBrowser.BackColor = System.Drawing.Color.White;
            this.pnlBrowser.Controls.Add(this.PictureBox3);
            this.pnlBrowser.Controls.Add(this.pictureBox8);
            this.pnlBrowser.Controls.Add(this.pictureBox9);
            this.pnlBrowser.Controls.Add(this.PictureBox10);
            this.pnlBrowser.Controls.Add(this.linkTraining);
            this.pnlBrowser.Controls.Add(this.PictureBox7);
            this.pnlBrowser.Controls.Add(this.Label2);
            this.pnlBrowser.Controls.Add(this.PictureBox2);
            this.pnlBrowser.Controls.Add(this.llblEVTADORHome);
            this.pnlBrowser.Controls.Add(this.PictureBox1);
            this.pnlBrowser.Controls.Add(this.Label3);
            this.pnlBrowser.Controls.Add(this.PictureBox5);
            this.pnlBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBrowser.Location = new System.Drawing.Point(1, 1);
            this.pnlBrowser.Name = "pnlBrowser";
            this.pnlBrowser.Size = new System.Drawing.Size(620, 473);
            this.pnlBrowser.TabIndex = 23;
            // 
            // PictureBox3
            // 
            this.PictureBox3.BackColor = System.Drawing.Color.White;
            this.PictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("PictureBox3.Image")));
            this.PictureBox3.Location = new System.Drawing.Point(120, 32);
            this.PictureBox3.Name = "PictureBox3";
            this.PictureBox3.Size = new System.Drawing.Size(464, 136);
            this.PictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PictureBox3.TabIndex = 21;
            this.PictureBox3.TabStop = false;
            // 
            // pictureBox8
            // 
            this.pictureBox8.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox8.Image")));
            this.pictureBox8.Location = new System.Drawing.Point(144, 0);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(496, 24);
            this.pictureBox8.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox8.TabIndex = 48;
            this.pictureBox8.TabStop = false;
            // 
            // pictureBox9
            // 
            this.pictureBox9.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox9.Image")));
            this.pictureBox9.Location = new System.Drawing.Point(0, 168);
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.Size = new System.Drawing.Size(26, 280);
            this.pictureBox9.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox9.TabIndex = 49;
            this.pictureBox9.TabStop = false;
            // 
            // PictureBox10
            // 
            this.PictureBox10.Image = ((System.Drawing.Image)(resources.GetObject("PictureBox10.Image")));
            this.PictureBox10.Location = new System.Drawing.Point(0, 0);
            this.PictureBox10.Name = "PictureBox10";
            this.PictureBox10.Size = new System.Drawing.Size(151, 172);
            this.PictureBox10.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.PictureBox10.TabIndex = 47;
            this.PictureBox10.TabStop = false;
            // 
            // linkTraining
            // 
            this.linkTraining.Font = new System.Drawing.Font("Tahoma", 9F);
            this.linkTraining.LinkArea = new System.Windows.Forms.LinkArea(0, 43);
            this.linkTraining.Location = new System.Drawing.Point(75, 290);
            this.linkTraining.Name = "linkTraining";
            this.linkTraining.Size = new System.Drawing.Size(312, 18);
            this.linkTraining.TabIndex = 34;
            this.linkTraining.TabStop = true;
            this.linkTraining.Text = "EVTADOR Training Schedule";
            this.linkTraining.UseCompatibleTextRendering = true;
            this.linkTraining.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkTraining_LinkClicked);
            // 
            // PictureBox7
            // 
            this.PictureBox7.Image = ((System.Drawing.Image)(resources.GetObject("PictureBox7.Image")));
            this.PictureBox7.Location = new System.Drawing.Point(51, 290);
            this.PictureBox7.Name = "PictureBox7";
            this.PictureBox7.Size = new System.Drawing.Size(16, 16);
            this.PictureBox7.TabIndex = 33;
            this.PictureBox7.TabStop = false;
            // 
            // Label2
            // 
            this.Label2.BackColor = System.Drawing.Color.White;
            this.Label2.Font = new System.Drawing.Font("Tahoma", 11.25F);
            this.Label2.Location = new System.Drawing.Point(48, 190);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(464, 24);
            this.Label2.TabIndex = 22;
            this.Label2.Text = "To begin using Revolution, click New in the File Menu.";
            this.Label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PictureBox2
            // 
            this.PictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.PictureBox2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PictureBox2.BackgroundImage")));
            this.PictureBox2.Location = new System.Drawing.Point(40, 214);
            this.PictureBox2.Name = "PictureBox2";
            this.PictureBox2.Size = new System.Drawing.Size(484, 24);
            this.PictureBox2.TabIndex = 10;
            this.PictureBox2.TabStop = false;
            // 
            // llblEVTADORHome
            // 
            this.llblEVTADORHome.BackColor = System.Drawing.Color.White;
            this.llblEVTADORHome.Font = new System.Drawing.Font("Tahoma", 9F);
            this.llblEVTADORHome.LinkArea = new System.Windows.Forms.LinkArea(0, 36);
            this.llblEVTADORHome.Location = new System.Drawing.Point(75, 262);
            this.llblEVTADORHome.Name = "llblEVTADORHome";
            this.llblEVTADORHome.Size = new System.Drawing.Size(312, 16);
            this.llblEVTADORHome.TabIndex = 13;
            this.llblEVTADORHome.TabStop = true;
            this.llblEVTADORHome.Text = "Contoso Scale Company";
            this.llblEVTADORHome.UseCompatibleTextRendering = true;
            this.llblEVTADORHome.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llblEVTADORHome_LinkClicked);
            // 
            // PictureBox1
            // 
            this.PictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.PictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PictureBox1.BackgroundImage")));
            this.PictureBox1.Location = new System.Drawing.Point(40, 312);
            this.PictureBox1.Name = "PictureBox1";
            this.PictureBox1.Size = new System.Drawing.Size(488, 24);
            this.PictureBox1.TabIndex = 20;
            this.PictureBox1.TabStop = false;
            // 
            // Label3
            // 
            this.Label3.BackColor = System.Drawing.Color.White;
            this.Label3.Font = new System.Drawing.Font("Tahoma", 11.25F);
            this.Label3.Location = new System.Drawing.Point(48, 238);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(192, 24);
            this.Label3.TabIndex = 11;
            this.Label3.Text = "Quick Links";
            // 
            // PictureBox5
            // 
            this.PictureBox5.BackColor = System.Drawing.Color.White;
            this.PictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("PictureBox5.Image")));
            this.PictureBox5.Location = new System.Drawing.Point(51, 262);
            this.PictureBox5.Name = "PictureBox5";
            this.PictureBox5.Size = new System.Drawing.Size(16, 16);
            this.PictureBox5.TabIndex = 17;
            this.PictureBox5.TabStop = false;
            // 
            // SaveFileDialog1
            // 
            this.SaveFileDialog1.FileName = "doc1";
            // 
            // imlStatusbar
            // 
            this.imlStatusbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlStatusbar.ImageStream")));
            this.imlStatusbar.TransparentColor = System.Drawing.Color.Transparent;
            this.imlStatusbar.Images.SetKeyName(0, "");
            // 
            // pnlNavigation
            // 
            this.pnlNavigation.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlNavigation.Location = new System.Drawing.Point(3, 3);
            this.pnlNavigation.Name = "pnlNavigation";
            this.pnlNavigation.Size = new System.Drawing.Size(137, 475);
            this.pnlNavigation.TabIndex = 5;
            // 
            // pnlClientArea
            // 
            this.pnlClientArea.BackColor = System.Drawing.SystemColors.Control;
            this.pnlClientArea.Controls.Add(this.pnlHost);
            this.pnlClientArea.Controls.Add(this.Splitter1);
            this.pnlClientArea.Controls.Add(this.pnlNavigation);
            this.pnlClientArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlClientArea.Location = new System.Drawing.Point(0, 28);
            this.pnlClientArea.Name = "pnlClientArea";
            this.pnlClientArea.Padding = new System.Windows.Forms.Padding(3);
            this.pnlClientArea.Size = new System.Drawing.Size(768, 481);
            this.pnlClientArea.TabIndex = 6;
            // 
            // Splitter1
            // 
            this.Splitter1.Location = new System.Drawing.Point(140, 3);
            this.Splitter1.Name = "Splitter1";
            this.Splitter1.Size = new System.Drawing.Size(3, 475);
            this.Splitter1.TabIndex = 6;
            this.Splitter1.TabStop = false;
            // 
            // MainForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(768, 529);
            this.Controls.Add(this.pnlClientArea);
            this.Controls.Add(this.tbToolbar);
            this.Controls.Add(this.sbStatusbar);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mnuMain;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Revolution";
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpPosition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpConnected)).EndInit();
            this.pnlHost.ResumeLayout(false);
            this.pnlBrowser.ResumeLayout(false);
            this.pnlBrowser.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox5)).EndInit();
            this.pnlClientArea.ResumeLayout(false);
            base.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
