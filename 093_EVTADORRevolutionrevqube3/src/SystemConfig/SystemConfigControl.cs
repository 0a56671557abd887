/*
 * Shows five load cell board IDs from the indicator's system configuration data, lets the user
 * edit them, and runs board assignment procedures on the connected device. LoadData fills the text
 * boxes while m_isLoading is set, so their TextChanged handlers do not write back. Any other
 * change to a box's text, whether typed or set by code, goes through HandleStringTextChanged into
 * the matching data item. The three buttons route through PerformStep, which gets a comm reference
 * from the parent, disables the buttons and runs one routine synchronously. Each routine first
 * sends "KNIX" and needs "OK" in the reply before it goes on, then rereads all five IDs from the
 * device. The interface members hand sync, print and default reloading to the data object, swap
 * between the tab page and a plain text view, and send clipboard actions to the focused text box.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.revqube3.SystemConfig
{
    /// <summary>
    /// Summary description for SystemConfigControl.
    /// </summary>
    public class SystemConfigControl : UserControl, IChildView, IChildSync, IReloadDefaults, IChildPrint, IClipboard
    {
        /// <summary>
        /// Selects the routine PerformStep runs; Undefined reaches the default branch, which only
        /// re-enables the buttons.
        /// </summary>
        public enum Steps
        {
            Undefined = 0,
            AutoAssign,
            ManualAssignStart,
            ClearAssignments
        }

        #region Constants

        /// <summary>
        /// Shown when the reply to "KNIX" is null or lacks "OK".
        /// </summary>
        const string Error_Config = "Error! cyleDex3 is not in Configuration Mode!\r\nPlease place into Configuration Mode and try again.";
        /// <summary>
        /// Appended to an operation name, so "Auto Assignment" + this reads "Auto Assignment of
        /// Load Cell Boards Failed!" followed by the retry line.
        /// </summary>
        const string Error_Assign = " of Load Cell Boards Failed!\n\rPlease Try Again.";
        #endregion

        #region Member Variables

        /// <summary>
        /// Taken from the indicator's SystemConfig and indexed by command keys such as "FCB.ID#1";
        /// edits made here land in that object.
        /// </summary>
        private readonly SystemConfigData m_systemConfigData;
        private readonly Indicator m_indicator;
        private readonly AppSettings m_settings;
        private IParentComm m_parentComm;
        /// <summary>
        /// True only inside LoadData; HandleStringTextChanged skips its write-back while it is set.
        /// </summary>
        private bool m_isLoading;
        #endregion

        #region Constructor

        /// <summary>
        /// InitializeComponent must run first, because SettingsChanged and LoadData use lblTitle
        /// and the text boxes it creates.
        /// </summary>
        public SystemConfigControl(Indicator indicator, IParentComm parentComm)
        {
            InitializeComponent();
            m_indicator = indicator;
            m_systemConfigData = m_indicator.SystemConfig;
            m_parentComm = parentComm;

            m_settings = AppSettings.Create();
            // This handler is detached again in Dispose.
            m_settings.SettingsChanged += SettingsChanged;
            // Called directly once so the title picks up the current tile settings before any
            // change event arrives.
            SettingsChanged(null, EventArgs.Empty);
            LoadData();
            Buttons_Enable(true);
            m_parentComm = parentComm;
        }
        #endregion

        #region IChildPrint

        /// <summary>
        /// Uses reflection to test, ignoring case, whether the data object's runtime type has an
        /// interface named IChildPrint; if not, the print data is an empty string.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            string rtnString = string.Empty;
            if (m_systemConfigData.GetType().GetInterface("IChildPrint", true) != null)
            {
                rtnString = ((IChildPrint)m_systemConfigData).GetPrintData(pc);
            }

            return rtnString;
        }
        #endregion

        #region IChildSync

        /// <summary>
        /// Reads the configuration from the device, then refreshes the boxes; it returns true
        /// whenever the read does not throw.
        /// </summary>
        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            m_systemConfigData.GetFromIndicator(indicatorComm, true);
            LoadData();
            return true;
        }

        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            // Passes DownloadScreenErrHandler as the per-command error callback, and that handler
            // answers false for every command.
            return m_systemConfigData.SendToIndicator(indicatorComm, DownloadScreenErrHandler);
        }
        #endregion

        #region IChildView

        /// <summary>
        /// ControllerText hides the tabs and builds a RichTextBox once; any other view disposes
        /// that box and shows the tabs again.
        /// </summary>
        void IChildView.SetView(ChildViewType newView)
        {
            // Layout is suspended so that adding or removing the box and toggling the tabs produce
            // a single relayout at ResumeLayout.
            this.SuspendLayout();
            if (newView == ChildViewType.ControllerText)
            {
                // If the text view already exists, a repeated ControllerText request changes
                // nothing and does not refresh the text.
                if (m_rtfTextView == null)
                {
                    tabSections.Visible = false;
                    m_rtfTextView = new RichTextBox
                    {
                        Dock = DockStyle.Fill,
                        BorderStyle = BorderStyle.None
                    };
                    panel2.Controls.Add(m_rtfTextView);

                    // A null text result is shown as an empty box.
                    string textData = m_systemConfigData.GetTextViewData() ?? "";
                    m_rtfTextView.Text = textData;

                    m_rtfTextView.BackColor = SystemColors.Window;
                    m_rtfTextView.Visible = true;
                }
            }
            else
            {
                if (m_rtfTextView != null)
                {
                    m_rtfTextView.Visible = false;
                    panel2.Controls.Remove(m_rtfTextView);
                    m_rtfTextView.Dispose();
                    m_rtfTextView = null;
                }
                tabSections.Visible = true;
            }
            this.ResumeLayout(true);
        }
        #endregion

        #region IClipboard

        void IClipboard.Copy()
        {
            // Clipboard actions only touch a focused TextBoxBase; focus on any other control makes
            // them do nothing.
            TextBoxBase tempControl = ActiveControl as TextBoxBase;
            if (tempControl != null && tempControl.SelectionLength > 0)
            {
                tempControl.Copy();
            }
        }

        void IClipboard.Cut()
        {
            TextBoxBase tempControl = ActiveControl as TextBoxBase;
            if (tempControl != null && tempControl.SelectionLength > 0)
            {
                tempControl.Cut();
            }
        }

        void IClipboard.Paste()
        {
            TextBoxBase tempControl = ActiveControl as TextBoxBase;
            if (tempControl != null)
            {
                // Paste runs only when the clipboard holds text, so other formats are ignored.
                IDataObject iData = Clipboard.GetDataObject();
                if (iData != null && iData.GetDataPresent(DataFormats.Text))
                {
                    tempControl.Paste();
                }
            }
        }

        void IClipboard.Undo()
        {
            TextBoxBase tempControl = ActiveControl as TextBoxBase;
            if (tempControl != null && tempControl.CanUndo)
            {
                tempControl.Undo();
            }
        }

        /// <summary>
        /// Mirrors the Copy guard, so a menu state built from this matches what Copy will do.
        /// </summary>
        bool IClipboard.CanCopy
        {
            get
            {
                TextBoxBase tempControl = ActiveControl as TextBoxBase;
                return (tempControl != null && tempControl.SelectionLength > 0);
            }
        }

        bool IClipboard.CanCut
        {
            get
            {
                TextBoxBase tempControl = ActiveControl as TextBoxBase;
                return (tempControl != null && tempControl.SelectionLength > 0);
            }
        }

        /// <summary>
        /// Checks only the clipboard, not the focused control, so it can report true while Paste
        /// does nothing because no text box has focus.
        /// </summary>
        bool IClipboard.CanPaste
        {
            get
            {
                IDataObject iData = Clipboard.GetDataObject();
                return iData != null && iData.GetDataPresent(DataFormats.Text);
            }
        }

        bool IClipboard.CanUndo
        {
            get
            {
                TextBoxBase tempControl = ActiveControl as TextBoxBase;
                return tempControl != null && tempControl.CanUndo;
            }
        }
        #endregion

        #region IReloadDefaults

        /// <summary>
        /// The cast throws InvalidCastException if the data object does not implement
        /// IReloadDefaults; otherwise the boxes are refilled with the reloaded values.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            ((IReloadDefaults)m_systemConfigData).ReloadDefaults();
            LoadData();
        }
        #endregion

        #region Private Methodss

        /// <summary>
        /// Handle the error elegantly here because we aren't allowed to download the diag screens currently
        /// </summary>
        /// <param name="command">The command.</param>
        /// <returns>bool</returns>
        private bool DownloadScreenErrHandler(string command)
        {
            // Returns false for every command it receives.
            return false;
        }

        /// <summary>
        /// Loads the data.
        /// </summary>
        private void LoadData()
        {
            // Without this flag, each assignment below would fire TextChanged and write the same
            // value straight back into the data item.
            m_isLoading = true;

            // Each box shows its data item's ToString; the key matches the command name used for
            // the device read.
            tb_FCB_ID1.Text = m_systemConfigData["FCB.ID#1"].ToString();
            tb_FCB_ID2.Text = m_systemConfigData["FCB.ID#2"].ToString();
            tb_FCB_ID3.Text = m_systemConfigData["FCB.ID#3"].ToString();
            tb_FCB_ID4.Text = m_systemConfigData["FCB.ID#4"].ToString();
            tb_FCB_ID5.Text = m_systemConfigData["FCB.ID#5"].ToString();

            m_isLoading = false;
        }

        /// <summary>
        /// Settingses the changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void SettingsChanged(object sender, EventArgs e)
        {
            // Copies the tile image set and selected index from the settings to the title label,
            // both at construction and on every settings change.
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;
        }

        /// <summary>
        /// Handles the string text changed.
        /// </summary>
        /// <param name="box">The box.</param>
        /// <param name="cmd">The command.</param>
        private void HandleStringTextChanged(TextBox box, string cmd)
        {
            // if a human changes a text control make the change to the underline member
            if (!m_isLoading && m_systemConfigData != null && box != null)
            {
                // Setting Value may throw for text the data item rejects; on failure the old value
                // is kept and an error icon appears at the box's left edge.
                try
                {
                    m_systemConfigData[cmd].Value = box.Text;
                    // An empty string clears any error icon left by an earlier rejected entry.
                    errorProvider1.SetError(box, string.Empty);
                }
                catch (Exception)
                {
                    errorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
                    errorProvider1.SetError(box, "Invalid Value");
                }
            }
        }

        private void tb_FCB_ID1_TextChanged(object sender, EventArgs e)
        {
            HandleStringTextChanged(sender as TextBox, "FCB.ID#1");
        }

        private void tb_FCB_ID1_Leave(object sender, EventArgs e)
        {
            // On leaving, the box is rewritten from the stored value, so a rejected entry reverts.
            // Setting Text fires TextChanged again, which writes that stored value back through
            // HandleStringTextChanged.
            tb_FCB_ID1.Text = m_systemConfigData["FCB.ID#1"].ToString(CultureInfo.CurrentCulture);
        }

        private void tb_FCB_ID2_TextChanged(object sender, EventArgs e)
        {
            HandleStringTextChanged(sender as TextBox, "FCB.ID#2");
        }

        private void tb_FCB_ID2_Leave(object sender, EventArgs e)
        {
            tb_FCB_ID2.Text = m_systemConfigData["FCB.ID#2"].ToString(CultureInfo.CurrentCulture);
        }

        private void tb_FCB_ID3_TextChanged(object sender, EventArgs e)
        {
            HandleStringTextChanged(sender as TextBox, "FCB.ID#3");
        }

        private void tb_FCB_ID3_Leave(object sender, EventArgs e)
        {
            tb_FCB_ID3.Text = m_systemConfigData["FCB.ID#3"].ToString(CultureInfo.CurrentCulture);
        }

        private void tb_FCB_ID4_TextChanged(object sender, EventArgs e)
        {
            HandleStringTextChanged(sender as TextBox, "FCB.ID#4");
        }

        private void tb_FCB_ID4_Leave(object sender, EventArgs e)
        {
            tb_FCB_ID4.Text = m_systemConfigData["FCB.ID#4"].ToString(CultureInfo.CurrentCulture);
        }

        private void tb_FCB_ID5_TextChanged(object sender, EventArgs e)
        {
            HandleStringTextChanged(sender as TextBox, "FCB.ID#5");
        }

        private void tb_FCB_ID5_Leave(object sender, EventArgs e)
        {
            tb_FCB_ID5.Text = m_systemConfigData["FCB.ID#5"].ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Sends the command and returns the device reply decoded as UTF-8, without its line ending. The delay is passed
        /// through unchanged. Any exception reaches the caller; each assignment step and
        /// LoadSystemInfo catch it.
        /// </summary>
        private string GetInfo(string command, int delay, IIndicatorComm indicatorComm)
        {
            // get info
            return indicatorComm.GetData(command, 0, delay, true, true, Encoding.UTF8)?.Trim();
        }

        /// <summary>
        /// Toggles all three assignment buttons together so no second procedure can start while one
        /// is running.
        /// </summary>
        private void Buttons_Enable(bool state)
        {
            btn_AutoAssign.Enabled = state;
            btn_ManualAssign.Enabled = state;
            btn_ClearAssignments.Enabled = state;
        }

        private void PerformStep(Steps step)
        {
            // A null parent comm gives a null reference, which is handled the same way as a
            // disconnected link.
            IIndicatorComm indicatorComm = m_parentComm?.GetCommReference();

            if (indicatorComm != null && indicatorComm.IsConnected)
            {
                // The routines run on the UI thread and block it, so the wait cursor and disabled
                // buttons last for the whole exchange.
                Cursor = Cursors.WaitCursor;
                Buttons_Enable(false);
                // established a connect, on to the next step
                switch (step)
                {
                    case Steps.AutoAssign:
                        AutoAssign(indicatorComm);
                        Buttons_Enable(true);
                        break;

                    // No re-enable here, because ManualAssignStart re-enables the buttons in its
                    // own finally block.
                    case Steps.ManualAssignStart:
                        ManualAssignStart(indicatorComm);
                        break;

                    case Steps.ClearAssignments:
                        ClearAssignments(indicatorComm);
                        Buttons_Enable(true);
                        break;

                    default:
                        Buttons_Enable(true);
                        break;
                }

                // The cursor is restored only on the connected path; the disconnected path never
                // changed it.
                Cursor = Cursors.Default;
            }
            else
            {
                MessageBox.Show("Not connected to the cyleDex3!\r\nPlease connect and try again.", "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ClearInfoControls()
        {
            // clear board ID's
            tb_FCB_ID1.Text = string.Empty;
            // m_isLoading is not set here, so each cleared box fires TextChanged and writes an
            // empty string into its data item, or shows the error icon if the data item rejects
            // it.
            tb_FCB_ID2.Text = string.Empty;
            tb_FCB_ID3.Text = string.Empty;
            tb_FCB_ID4.Text = string.Empty;
            tb_FCB_ID5.Text = string.Empty;
        }

        private void LoadSystemInfo(IIndicatorComm indicatorComm)
        {
            ClearInfoControls();
            // The five reads run in order; an exception in any one skips the rest, leaving earlier
            // boxes filled and later ones empty. Each result reaches the data item through
            // TextChanged.
            try
            {
                // get board ID's
                tb_FCB_ID1.Text = GetInfo("FCB.ID#1", 120, indicatorComm);
                tb_FCB_ID2.Text = GetInfo("FCB.ID#2", 120, indicatorComm);
                tb_FCB_ID3.Text = GetInfo("FCB.ID#3", 120, indicatorComm);
                tb_FCB_ID4.Text = GetInfo("FCB.ID#4", 120, indicatorComm);
                tb_FCB_ID5.Text = GetInfo("FCB.ID#5", 120, indicatorComm);
            }
            catch
            {
                MessageBox.Show("Error Reading the Board ID's!", "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void AutoAssign(IIndicatorComm indicatorComm)
        {
            ClearInfoControls();
            try
            {
                // put cyleDex in config mode
                string info = GetInfo("KNIX", 120, indicatorComm);
                // The reply must contain the substring "OK"; a null reply, or any reply without
                // it, shows the configuration-mode error and sends nothing else.
                if(info != null && info.Contains("OK"))
                {
                    // wait around for new data
                    using (var dlg = new WaitForCommResponse(m_parentComm, "Auto assigning load cell boards.", "FCB.AUTOID", 1500))
                    {
                        // A modal WaitForCommResponse dialog is created with the command
                        // "FCB.AUTOID" and the value 1500, and its TheResults property is read
                        // after it closes.
                        dlg.ShowDialog();
                        // get result
                        info = dlg.TheResults;
                    }
                    // A result of 15 characters or fewer counts as failure; for example, a
                    // 10-character reply shows the error. A null result passes the first test,
                    // throws on Length and lands in the catch, which shows the same failure
                    // message.
                    if(info != string.Empty && info.Length > 15)
                    {
                        LoadSystemInfo(indicatorComm);
                    }
                    else
                    {
                        MessageBox.Show("Auto Assignment" + Error_Assign, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                
                }
                else
                {
                    MessageBox.Show(Error_Config, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch
            {
                MessageBox.Show("Auto Assignment" + Error_Assign, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ManualAssignStart(IIndicatorComm indicatorComm)
        {
            ClearInfoControls();
            try
            {
                // put cyleDex in config mode
                string info = GetInfo("KNIX", 120, indicatorComm);
                if(info != null && info.Contains("OK"))
                {
                    // send command to cyleDex to start manual assignment process
                    info = GetInfo("FCB.PBASSIGNID.START", 200, indicatorComm);
                    if(info != null && info.Contains("OK"))
                    {
                        // wait around for new data
                        MessageBox.Show("Press the SW1 (Boot) switch on each 4-Channel board\r\nin the order you want to assign them.\r\nClick OK when Done.", "Perform the following...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Sent after the user closes the prompt, so the board switch presses
                        // happen while that message box is open. Success again needs a reply
                        // longer than 15 characters.
                        info = GetInfo("FCB.PBASSIGNID.FINISH", 300, indicatorComm);
                        if (info != null && info.Length > 15)
                        {
                            LoadSystemInfo(indicatorComm);
                        }
                        else
                        {
                            MessageBox.Show("Manual Assignment" + Error_Assign, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Manual Assignment" + Error_Assign, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    MessageBox.Show(Error_Config, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch
            {
                MessageBox.Show("Manual Assignment" + Error_Assign, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Re-enables the buttons on every path through this method, including failures and
                // exceptions.
                Buttons_Enable(true);
            }
            
        }

        private void ClearAssignments(IIndicatorComm indicatorComm)
        {
            ClearInfoControls();
            try
            {
                // put cyleDex in config mode
                string info = GetInfo("KNIX", 120, indicatorComm);
                if (info != null && info.Contains("OK"))
                {
                    // send command to cyleDex to clear assign process
                    // wait around for new data
                    GetInfo("FCB.PBASSIGNID.START", 400, indicatorComm);
                    info = GetInfo("FCB.PBASSIGNID.FINISH", 200, indicatorComm);
                    if (info != null && info.Length > 15)
                    {
                        // The boxes are reread from the device before the success message is
                        // shown.
                        LoadSystemInfo(indicatorComm);
                        MessageBox.Show("Success - Board Assignments Were Cleared.", "Success!", MessageBoxButtons.OK);
                    }
                    else
                    {
                        MessageBox.Show("Clearing Assignment" + Error_Assign, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    MessageBox.Show(Error_Config, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch
            {
                MessageBox.Show("Clearing Assignment" + Error_Assign, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btn_AutoAssign_Click(object sender, EventArgs e)
        {
            PerformStep(Steps.AutoAssign);
        }

        private void btn_ManualAssign_Click(object sender, EventArgs e)
        {
            PerformStep(Steps.ManualAssignStart);
        }

        private void btn_ClearAssignments_Click(object sender, EventArgs e)
        {
            PerformStep(Steps.ClearAssignments);
        }
        #endregion

        #region Windows Generated Code

        #region Member Variables

        /// <summary>
        /// Non-null only while the controller text view is shown; SetView creates and disposes it.
        /// </summary>
        private RichTextBox m_rtfTextView;
        private IContainer components;

        internal Panel Panel1;
        internal TileLabel lblTitle;
        private Panel panel2;
        private TabPage tabPage2;
        private TabControl tabSections;
        private ErrorProvider errorProvider1;
        private ImageList imageList1;
        private ImageList imageList2;
        private Label label6;
        private Label label8;
        private Label label10;
        private Label label14;
        private Label label12;
        private Label label1;
        private Button btn_ManualAssign;
        private Label label5;
        private Label label4;
        private Button btn_AutoAssign;
        private Button btn_ClearAssignments;
        internal TextBox tb_FCB_ID5;
        internal TextBox tb_FCB_ID4;
        internal TextBox tb_FCB_ID3;
        internal TextBox tb_FCB_ID2;
        internal TextBox tb_FCB_ID1;
        private Label label3;
        private Label label2;
        private Label label9;
        private Label label7;
        #endregion
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SystemConfigControl));
            this.Panel1 = new Panel();
            this.lblTitle = new TileLabel();
            this.panel2 = new Panel();
            this.tabSections = new TabControl();
            this.tabPage2 = new TabPage();
            this.label9 = new Label();
            this.label7 = new Label();
            this.label3 = new Label();
            this.label2 = new Label();
            this.btn_AutoAssign = new Button();
            this.btn_ManualAssign = new Button();
            this.label5 = new Label();
            this.label4 = new Label();
            this.tb_FCB_ID5 = new TextBox();
            this.tb_FCB_ID4 = new TextBox();
            this.label1 = new Label();
            this.btn_ClearAssignments = new Button();
            this.tb_FCB_ID3 = new TextBox();
            this.label6 = new Label();
            this.tb_FCB_ID2 = new TextBox();
            this.label8 = new Label();
            this.tb_FCB_ID1 = new TextBox();
            this.label10 = new Label();
            this.label14 = new Label();
            this.label12 = new Label();
            this.imageList2 = new ImageList(this.components);
            this.imageList1 = new ImageList(this.components);
            this.errorProvider1 = new ErrorProvider(this.components);
            this.Panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tabSections.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // Panel1
            // 
            this.Panel1.BackColor = SystemColors.Control;
            this.Panel1.Controls.Add(this.lblTitle);
            this.Panel1.Dock = DockStyle.Top;
            this.Panel1.Location = new Point(0, 0);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new Size(512, 36);
            this.Panel1.TabIndex = 1;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = SystemColors.ControlDark;
            this.lblTitle.Dock = DockStyle.Top;
            this.lblTitle.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            this.lblTitle.ForeColor = SystemColors.ControlLightLight;
            this.lblTitle.Image = ((Image)(resources.GetObject("lblTitle.Image")));
            this.lblTitle.ImageAlign = ContentAlignment.MiddleRight;
            this.lblTitle.ImeMode = ImeMode.NoControl;
            this.lblTitle.Location = new Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(512, 32);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = " System Configuration - Board Assignments";
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.Controls.Add(this.tabSections);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(0, 36);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(512, 480);
            this.panel2.TabIndex = 2;
            // 
            // tabSections
            // 
            this.tabSections.Controls.Add(this.tabPage2);
            this.tabSections.Location = new Point(2, 4);
            this.tabSections.Name = "tabSections";
            this.tabSections.SelectedIndex = 0;
            this.tabSections.Size = new Size(484, 473);
            this.tabSections.TabIndex = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.label9);
            this.tabPage2.Controls.Add(this.label7);
            this.tabPage2.Controls.Add(this.label3);
            this.tabPage2.Controls.Add(this.label2);
            this.tabPage2.Controls.Add(this.btn_AutoAssign);
            this.tabPage2.Controls.Add(this.btn_ManualAssign);
            this.tabPage2.Controls.Add(this.label5);
            this.tabPage2.Controls.Add(this.label4);
            this.tabPage2.Controls.Add(this.tb_FCB_ID5);
            this.tabPage2.Controls.Add(this.tb_FCB_ID4);
            this.tabPage2.Controls.Add(this.label1);
            this.tabPage2.Controls.Add(this.btn_ClearAssignments);
            this.tabPage2.Controls.Add(this.tb_FCB_ID3);
            this.tabPage2.Controls.Add(this.label6);
            this.tabPage2.Controls.Add(this.tb_FCB_ID2);
            this.tabPage2.Controls.Add(this.label8);
            this.tabPage2.Controls.Add(this.tb_FCB_ID1);
            this.tabPage2.Controls.Add(this.label10);
            this.tabPage2.Controls.Add(this.label14);
            this.tabPage2.Controls.Add(this.label12);
            this.tabPage2.Location = new Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new Size(476, 447);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Board Assignments";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.BackColor = Color.Black;
            this.label9.Location = new Point(20, 403);
            this.label9.Name = "label9";
            this.label9.Size = new Size(434, 1);
            this.label9.TabIndex = 36;
            // 
            // label7
            // 
            this.label7.BackColor = Color.Black;
            this.label7.Location = new Point(20, 326);
            this.label7.Name = "label7";
            this.label7.Size = new Size(434, 1);
            this.label7.TabIndex = 35;
            // 
            // label3
            // 
            this.label3.BackColor = Color.Black;
            this.label3.Location = new Point(20, 112);
            this.label3.Name = "label3";
            this.label3.Size = new Size(434, 1);
            this.label3.TabIndex = 34;
            // 
            // label2
            // 
            this.label2.BackColor = Color.Black;
            this.label2.Location = new Point(20, 252);
            this.label2.Name = "label2";
            this.label2.Size = new Size(434, 1);
            this.label2.TabIndex = 33;
            // 
            // btn_AutoAssign
            // 
            this.btn_AutoAssign.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btn_AutoAssign.Location = new Point(136, 292);
            this.btn_AutoAssign.Name = "btn_AutoAssign";
            this.btn_AutoAssign.Size = new Size(202, 28);
            this.btn_AutoAssign.TabIndex = 27;
            this.btn_AutoAssign.Text = "Auto Assign";
            this.btn_AutoAssign.UseVisualStyleBackColor = true;
            this.btn_AutoAssign.Click += new EventHandler(this.btn_AutoAssign_Click);
            // 
            // btn_ManualAssign
            // 
            this.btn_ManualAssign.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btn_ManualAssign.Location = new Point(136, 368);
            this.btn_ManualAssign.Name = "btn_ManualAssign";
            this.btn_ManualAssign.Size = new Size(202, 28);
            this.btn_ManualAssign.TabIndex = 29;
            this.btn_ManualAssign.Text = "Start Manual Assign";
            this.btn_ManualAssign.UseVisualStyleBackColor = true;
            this.btn_ManualAssign.Click += new EventHandler(this.btn_ManualAssign_Click);
            // 
            // label5
            // 
            this.label5.BackColor = Color.Transparent;
            this.label5.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label5.Location = new Point(28, 337);
            this.label5.Name = "label5";
            this.label5.Size = new Size(419, 40);
            this.label5.TabIndex = 31;
            this.label5.Text = "For Manual Assignment, click Start Manual Assign below, then press the SW1 (Boot) switch on each 4-Channel Load Cell board in the order you want to assign them.";
            this.label5.TextAlign = ContentAlignment.TopCenter;
            // 
            // label4
            // 
            this.label4.BackColor = Color.Transparent;
            this.label4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label4.Location = new Point(26, 262);
            this.label4.Name = "label4";
            this.label4.Size = new Size(422, 39);
            this.label4.TabIndex = 27;
            this.label4.Text = "Auto Assign assigns the boards in a random order.  If you have more than one optional 4-Channel Load Cell board, it is better to use the Manual Assign process below.";
            this.label4.TextAlign = ContentAlignment.TopCenter;
            // 
            // tb_FCB_ID5
            // 
            this.tb_FCB_ID5.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tb_FCB_ID5.Location = new Point(243, 223);
            this.tb_FCB_ID5.MaxLength = 16;
            this.tb_FCB_ID5.Name = "tb_FCB_ID5";
            this.tb_FCB_ID5.Size = new Size(155, 20);
            this.tb_FCB_ID5.TabIndex = 32;
            this.tb_FCB_ID5.TextChanged += new EventHandler(this.tb_FCB_ID5_TextChanged);
            this.tb_FCB_ID5.Leave += new EventHandler(this.tb_FCB_ID5_Leave);
            // 
            // tb_FCB_ID4
            // 
            this.tb_FCB_ID4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tb_FCB_ID4.Location = new Point(243, 198);
            this.tb_FCB_ID4.MaxLength = 16;
            this.tb_FCB_ID4.Name = "tb_FCB_ID4";
            this.tb_FCB_ID4.Size = new Size(155, 20);
            this.tb_FCB_ID4.TabIndex = 31;
            this.tb_FCB_ID4.TextChanged += new EventHandler(this.tb_FCB_ID4_TextChanged);
            this.tb_FCB_ID4.Leave += new EventHandler(this.tb_FCB_ID4_Leave);
            // 
            // label1
            // 
            this.label1.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label1.Location = new Point(4, 5);
            this.label1.Name = "label1";
            this.label1.Size = new Size(474, 101);
            this.label1.TabIndex = 28;
            this.label1.Text = resources.GetString("label1.Text");
            // 
            // btn_ClearAssignments
            // 
            this.btn_ClearAssignments.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btn_ClearAssignments.Location = new Point(136, 411);
            this.btn_ClearAssignments.Name = "btn_ClearAssignments";
            this.btn_ClearAssignments.Size = new Size(202, 28);
            this.btn_ClearAssignments.TabIndex = 30;
            this.btn_ClearAssignments.Text = "Clear Assignments";
            this.btn_ClearAssignments.UseVisualStyleBackColor = true;
            this.btn_ClearAssignments.Click += new EventHandler(this.btn_ClearAssignments_Click);
            // 
            // tb_FCB_ID3
            // 
            this.tb_FCB_ID3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tb_FCB_ID3.Location = new Point(243, 173);
            this.tb_FCB_ID3.MaxLength = 16;
            this.tb_FCB_ID3.Name = "tb_FCB_ID3";
            this.tb_FCB_ID3.Size = new Size(155, 20);
            this.tb_FCB_ID3.TabIndex = 30;
            this.tb_FCB_ID3.TextChanged += new EventHandler(this.tb_FCB_ID3_TextChanged);
            this.tb_FCB_ID3.Leave += new EventHandler(this.tb_FCB_ID3_Leave);
            // 
            // label6
            // 
            this.label6.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label6.Location = new Point(9, 120);
            this.label6.Name = "label6";
            this.label6.Size = new Size(231, 24);
            this.label6.TabIndex = 18;
            this.label6.Text = "4-Channel Load Cell Board #1 (Cells 5 - 8):";
            this.label6.TextAlign = ContentAlignment.MiddleRight;
            // 
            // tb_FCB_ID2
            // 
            this.tb_FCB_ID2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tb_FCB_ID2.Location = new Point(243, 148);
            this.tb_FCB_ID2.MaxLength = 16;
            this.tb_FCB_ID2.Name = "tb_FCB_ID2";
            this.tb_FCB_ID2.Size = new Size(155, 20);
            this.tb_FCB_ID2.TabIndex = 29;
            this.tb_FCB_ID2.TextChanged += new EventHandler(this.tb_FCB_ID2_TextChanged);
            this.tb_FCB_ID2.Leave += new EventHandler(this.tb_FCB_ID2_Leave);
            // 
            // label8
            // 
            this.label8.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label8.Location = new Point(12, 146);
            this.label8.Name = "label8";
            this.label8.Size = new Size(228, 24);
            this.label8.TabIndex = 20;
            this.label8.Text = "4-Channel Load Cell Board #2 (Cells 9 - 12):";
            this.label8.TextAlign = ContentAlignment.MiddleRight;
            // 
            // tb_FCB_ID1
            // 
            this.tb_FCB_ID1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tb_FCB_ID1.Location = new Point(243, 123);
            this.tb_FCB_ID1.MaxLength = 16;
            this.tb_FCB_ID1.Name = "tb_FCB_ID1";
            this.tb_FCB_ID1.Size = new Size(155, 20);
            this.tb_FCB_ID1.TabIndex = 28;
            this.tb_FCB_ID1.TextChanged += new EventHandler(this.tb_FCB_ID1_TextChanged);
            this.tb_FCB_ID1.Leave += new EventHandler(this.tb_FCB_ID1_Leave);
            // 
            // label10
            // 
            this.label10.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label10.Location = new Point(9, 171);
            this.label10.Name = "label10";
            this.label10.Size = new Size(231, 24);
            this.label10.TabIndex = 22;
            this.label10.Text = "4-Channel Load Cell Board #3 (Cells 13 - 16):";
            this.label10.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label14
            // 
            this.label14.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label14.Location = new Point(9, 221);
            this.label14.Name = "label14";
            this.label14.Size = new Size(231, 24);
            this.label14.TabIndex = 26;
            this.label14.Text = "4-Channel Load Cell Board #5 (Cells 21 - 24):";
            this.label14.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label12
            // 
            this.label12.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label12.Location = new Point(9, 196);
            this.label12.Name = "label12";
            this.label12.Size = new Size(231, 24);
            this.label12.TabIndex = 24;
            this.label12.Text = "4-Channel Load Cell Board #4 (Cells 17 - 20):";
            this.label12.TextAlign = ContentAlignment.MiddleRight;
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "");
            this.imageList2.Images.SetKeyName(1, "");
            this.imageList2.Images.SetKeyName(2, "");
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = Color.Red;
            this.imageList1.Images.SetKeyName(0, "");
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // SystemConfigControl
            // 
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.Panel1);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Name = "SystemConfigControl";
            this.Size = new Size(512, 516);
            this.Panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.tabSections.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaches the handler added in the constructor, so the settings object no longer
                // calls into this control after it is disposed.
                m_settings.SettingsChanged -= SettingsChanged;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

    }
}
