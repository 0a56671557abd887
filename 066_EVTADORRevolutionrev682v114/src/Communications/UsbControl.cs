/*
 * Edits the USB settings held by the indicator's UsbPort through two list boxes, two check boxes
 * and a delay text box. The constructor fills the lists from the port's command parameter lists,
 * then LoadData copies the port's current values into the controls. Change handlers write user
 * edits straight back into the port's parameters. m_isLoading is raised around LoadLists and
 * LoadData so those handlers ignore the events the fill itself fires. Receiving from the indicator
 * and reloading defaults both call LoadData afterwards so the controls match the port again.
 */
using System;
using System.IO; 
using System.Drawing;
using System.Globalization; 
using System.Windows.Forms;
using System.ComponentModel;

using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev682.v114.Base;

namespace EVTADOR.Revolution.rev682.v114.Communications
{
    public class UsbControl : System.Windows.Forms.UserControl, IChildView, IChildSync, IReloadDefaults, IChildPrint , IClipboard
    {
        #region Private Fields
        /// <summary>
        /// Used only to supply the title label's tile images; the SettingsChanged subscription made
        /// in the constructor is removed in Dispose.
        /// </summary>
        private readonly AppSettings m_settings;
        /// <summary>
        /// Taken from the indicator passed to the constructor; every read and write goes through
        /// its indexer, keyed by the UsbPort USB_* command names.
        /// </summary>
        private readonly UsbPort m_usbPort;
        /// <summary>
        /// True while controls are filled from code, so the change handlers skip writing back the
        /// values they were just given.
        /// </summary>
        private bool m_isLoading;          
        /// <summary>
        /// Exists only while a view other than ControllerGraphics is shown; null otherwise, which
        /// SetView uses to tell whether it must be created.
        /// </summary>
        private RichTextBox m_rtfTextView;
        #endregion
        #region private controls
        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.Panel Panel1;
        internal TileLabel lblTitle;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabControl tabSections;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ListBox triggerList;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox responseCheckBox;
        private System.Windows.Forms.TextBox eolDelay;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.CheckBox commandEcho;
        private System.Windows.Forms.ListBox terminationList;
        private System.Windows.Forms.Label label4;
        #endregion
        #region Constructors
        /// <summary>
        /// InitializeComponent must run first, because SettingsChanged and LoadData touch the
        /// designer-created controls.
        /// </summary>
        public UsbControl(Indicator indicator)
        {
            InitializeComponent();
            m_usbPort = indicator.UsbPort;

            m_settings = AppSettings.Create();
            m_settings.SettingsChanged += SettingsChanged;
            // Applies the current tile settings once, since the event only fires on later changes.
            SettingsChanged(null, EventArgs.Empty);

            // Lists are filled before LoadData because LoadData selects items by matching their
            // text, which finds nothing in an empty list.
            LoadLists();
            LoadData();
        }
        #endregion
        #region IChildPrint Members

        /// <summary>
        /// UsbPort implements IChildPrint explicitly, so the cast is needed to reach its
        /// GetPrintData; an empty string is returned if the port does not implement it.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            var childPrint = m_usbPort as IChildPrint;
            return childPrint != null ? childPrint.GetPrintData(pc) : string.Empty;
        }

        #endregion
        #region IChildSync Members
        /// <summary>
        /// After the port reads its values, LoadData refreshes the controls; the method returns
        /// true whatever the read did.
        /// </summary>
        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            m_usbPort.GetFromIndicator(indicatorComm, true);
            LoadData();
            return true;
        }

        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            // The port's result is passed through unchanged, with DownloadScreenErrHandler as the
            // per-command callback.
            return m_usbPort.SendToIndicator(indicatorComm, DownloadScreenErrHandler);
        }
        #endregion
        #region IChildView Members
        /// <summary>
        /// ControllerGraphics shows the tab page and discards any text view; every other view type
        /// hides the tabs and shows a read-only-style text dump of the port instead.
        /// </summary>
        void IChildView.SetView(ChildViewType newView)
        {
            SuspendLayout();

            if (newView == ChildViewType.ControllerGraphics)
            {
                if (m_rtfTextView != null)
                {
                    m_rtfTextView.Visible = false;
                    panel2.Controls.Remove(m_rtfTextView);
                    // The text box is disposed, not just hidden, so switching back to a text view
                    // always builds a fresh one with current data.
                    m_rtfTextView.Dispose();
                    m_rtfTextView = null;
                }
                tabSections.Visible = true;
            }
            else
            {
                // If the text view already exists its text is left as is, so edits made since it
                // was built are not shown until the view is switched away and back.
                if (m_rtfTextView == null)
                {
                    tabSections.Visible = false;                                              
                    m_rtfTextView = new RichTextBox
                                    {
                                        Dock = DockStyle.Fill,
                                        BorderStyle = BorderStyle.None             
                                    };
   
                    panel2.Controls.Add(m_rtfTextView);
                 
                    string text = m_usbPort.GetTextViewData();
                    m_rtfTextView.Text = text;

                    m_rtfTextView.BackColor = SystemColors.Window;
                    m_rtfTextView.Visible = true; 
                }
            }

            ResumeLayout(true);
        }

        #endregion
        #region IClipboard Members
        /// <summary>
        /// Clipboard commands act on the focused control only when it is a TextBoxBase, such as the
        /// delay box or the text view; copy and cut need a non-empty selection.
        /// </summary>
        void IClipboard.Copy()
        {
            var txtScreen = ActiveControl as TextBoxBase;
            if (txtScreen != null && txtScreen.SelectionLength > 0)
            {
                txtScreen.Copy();
            }
        }

        void IClipboard.Cut()
        {
            var txtScreen = ActiveControl as TextBoxBase;
            if (txtScreen != null && txtScreen.SelectionLength > 0)
            {
                txtScreen.Cut();
            }
        }

        void IClipboard.Paste()
        {
            var txtScreen = ActiveControl as TextBoxBase;
            if (txtScreen != null)
            {
                IDataObject dataObj = Clipboard.GetDataObject();
                if (dataObj != null && dataObj.GetDataPresent(DataFormats.Text))
                {
                    txtScreen.Paste();
                }
            }
        }

        void IClipboard.Undo()
        {
            var txtScreen = ActiveControl as TextBoxBase;
            if (txtScreen != null && txtScreen.CanUndo)
            {
                txtScreen.Undo();
            }
        }

        bool IClipboard.CanCopy
        {
            get
            {
                var txtScreen = ActiveControl as TextBoxBase;
                return (txtScreen != null && txtScreen.SelectionLength > 0);
            }
        }

        bool IClipboard.CanCut
        {
            get
            {
                var txtScreen = ActiveControl as TextBoxBase;
                return (txtScreen != null && txtScreen.SelectionLength > 0);
            }
        }

        /// <summary>
        /// Depends on the clipboard alone, whereas Paste also requires a focused text box.
        /// </summary>
        bool IClipboard.CanPaste
        {
            get
            {
                IDataObject dataObj = Clipboard.GetDataObject();
                return (dataObj != null && dataObj.GetDataPresent(DataFormats.Text));
            }
        }

        bool IClipboard.CanUndo
        {
            get
            {
                var txtScreen = ActiveControl as TextBoxBase;
                return (txtScreen != null && txtScreen.CanUndo);
            }
        }
        #endregion
        #region IReloadDefaults Members

        void IReloadDefaults.ReloadDefaults()
        {
            ((IReloadDefaults)m_usbPort).ReloadDefaults();
            // Controls are reloaded so they show the port's default values.
            LoadData();
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Returns false for every command it is given.
        /// </summary>
        private bool DownloadScreenErrHandler(string command)
        {
            return false;
        }

        /// <summary>
        /// Fills a ListBox or ComboBox with the command's human-readable parameter names, wrapping
        /// the change in BeginUpdate/EndUpdate so the control repaints once.
        /// </summary>
        private void LoadList(ListControl listControl, SerialCommandList command)
        {
            {
                var listBox = listControl as ListBox;
                if (listBox != null)
                {
                    listBox.BeginUpdate();
                    listBox.Items.Clear();
                    listBox.Items.AddRange(command.ParameterList.HumanReadableArray);
                    listBox.EndUpdate();
                    return;
                }
            }

            {
                var comboBox = listControl as ComboBox;
                if (comboBox != null)
                {
                    comboBox.BeginUpdate();
                    comboBox.Items.Clear();
                    comboBox.Items.AddRange(command.ParameterList.HumanReadableArray);
                    comboBox.EndUpdate();
                    return;
                }
            }

            // Reached only when the control is neither a ListBox nor a ComboBox.
            throw new ApplicationException("Control type must be a listbox or combobox");
        }

        private void LoadLists()
        {
            m_isLoading = true;
            // The cast throws InvalidCastException if the port's entry for that name is not a
            // SerialCommandList.
            LoadList(triggerList, (SerialCommandList)m_usbPort[UsbPort.USB_TRIGGER_COMMAND]);
            LoadList(terminationList, (SerialCommandList)m_usbPort[UsbPort.USB_TERMINATION_COMMAND]);
            m_isLoading = false;
        }
        /// <summary>
        /// Upadates the page based on changes to the application settings
        /// </summary>
        private void SettingsChanged(object sender, EventArgs e)
        {
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;
        }

        private void LoadData()
        {
            m_isLoading = true;

            // FindStringExact returns -1 when the stored value matches no item, and SelectedIndex
            // -1 leaves the list with nothing selected.
            triggerList.SelectedIndex = triggerList.FindStringExact(m_usbPort[UsbPort.USB_TRIGGER_COMMAND].ToString());
            terminationList.SelectedIndex = terminationList.FindStringExact(m_usbPort[UsbPort.USB_TERMINATION_COMMAND].ToString());
            eolDelay.Text = m_usbPort[UsbPort.USB_EOL_DELAY_COMMAND].ToString(CultureInfo.CurrentCulture);
            // Matching ignores case, so a machine value of "on" or "ON" checks the box and any
            // other value, such as "OFF", clears it.
            this.commandEcho.Checked = String.Compare(((SerialCommandList)m_usbPort[UsbPort.USB_ECHO_COMMAND]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
            this.responseCheckBox.Checked = String.Compare(((SerialCommandList)m_usbPort[UsbPort.USB_RESPONSE_COMMAND]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

            m_isLoading = false;
        }

        #endregion
        #region Form Event Handlers
        #region List Handlers                                         
        private void triggerList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The null check covers events raised by the designer code before the constructor
            // assigns m_usbPort.
            if (m_isLoading || m_usbPort == null)
                return;
            m_usbPort[UsbPort.USB_TRIGGER_COMMAND].Value = triggerList.Text;                                                     
        }

        private void commandEcho_CheckedChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_usbPort == null)
                return;
            // The check state becomes "ON" or "OFF", which is converted to the parameter's
            // human-readable form before being stored.
            string value = commandEcho.Checked ? "ON" : "OFF";
            var serialCommand = (SerialCommandList)m_usbPort[UsbPort.USB_ECHO_COMMAND];
            serialCommand.Value = serialCommand.ParameterList.GetHumanReadable(value);
        }


        private void responseCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_usbPort == null)
                return;
            string value = responseCheckBox.Checked ? "ON" : "OFF";
            var serialCommand = (SerialCommandList)m_usbPort[UsbPort.USB_RESPONSE_COMMAND];
            serialCommand.Value = serialCommand.ParameterList.GetHumanReadable(value);
        }


        private void terminationList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_usbPort == null)
                return;
            m_usbPort[UsbPort.USB_TERMINATION_COMMAND].Value = terminationList.Text;
        }
        #endregion
        #region Text Handlers
 
        /// <summary>
        /// Every keystroke is parsed with the current culture; "12" stores 12 and clears the error
        /// icon, while "", "abc" or a number too large for int throws, which the catch turns into
        /// an error icon and the stored value stays as it was.
        /// </summary>
        private void eolDelay_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_usbPort == null)
                return;
            try
            {
                m_usbPort[UsbPort.USB_EOL_DELAY_COMMAND].Value = int.Parse(eolDelay.Text, CultureInfo.CurrentCulture);              
                errorProvider1.SetError(eolDelay, string.Empty);
            }
            catch
            {

                errorProvider1.SetIconAlignment(eolDelay, ErrorIconAlignment.MiddleLeft);
                errorProvider1.SetError(eolDelay, "Invalid Entry");
            }
        }

        /// <summary>
        /// Rewrites the box from the stored value when focus leaves, so after typing "abc" the last
        /// accepted number returns; that assignment fires TextChanged, which re-parses it and
        /// clears the error icon.
        /// </summary>
        private void eolDelay_Leave(object sender, EventArgs e)
        {
            if (m_usbPort == null)
                return;
            eolDelay.Text = m_usbPort[UsbPort.USB_EOL_DELAY_COMMAND].ToString(CultureInfo.CurrentCulture);
        }
        #endregion
        #endregion
        #region Component Designer generated code

        /// <summary>
        /// Designer-generated layout; it also wires the change handlers, so they can fire before
        /// m_usbPort is assigned.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UsbControl));
            this.Panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tabSections = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.triggerList = new System.Windows.Forms.ListBox();
            this.label8 = new System.Windows.Forms.Label();
            this.responseCheckBox = new System.Windows.Forms.CheckBox();
            this.eolDelay = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.commandEcho = new System.Windows.Forms.CheckBox();
            this.terminationList = new System.Windows.Forms.ListBox();
            this.label4 = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider();
            this.Panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tabSections.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // Panel1
            // 
            this.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.Panel1.Controls.Add(this.lblTitle);
            this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.Panel1.Location = new System.Drawing.Point(0, 0);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(512, 36);
            this.Panel1.TabIndex = 1;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
            this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(512, 32);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "USB Communications";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.Controls.Add(this.tabSections);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 36);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(512, 436);
            this.panel2.TabIndex = 2;
            // 
            // tabSections
            // 
            this.tabSections.Controls.Add(this.tabPage1);
            this.tabSections.Location = new System.Drawing.Point(2, 4);
            this.tabSections.Name = "tabSections";
            this.tabSections.SelectedIndex = 0;
            this.tabSections.Size = new System.Drawing.Size(484, 420);
            this.tabSections.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.triggerList);
            this.tabPage1.Controls.Add(this.label8);
            this.tabPage1.Controls.Add(this.responseCheckBox);
            this.tabPage1.Controls.Add(this.eolDelay);
            this.tabPage1.Controls.Add(this.label9);
            this.tabPage1.Controls.Add(this.commandEcho);
            this.tabPage1.Controls.Add(this.terminationList);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(476, 394);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "General";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // triggerList
            // 
            this.triggerList.Location = new System.Drawing.Point(20, 37);
            this.triggerList.Name = "triggerList";
            this.triggerList.Size = new System.Drawing.Size(176, 43);
            this.triggerList.TabIndex = 30;
            this.triggerList.SelectedIndexChanged += new System.EventHandler(this.triggerList_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Location = new System.Drawing.Point(17, 20);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(176, 16);
            this.label8.TabIndex = 31;
            this.label8.Text = "Trigger";
            // 
            // responseCheckBox
            // 
            this.responseCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.responseCheckBox.Location = new System.Drawing.Point(263, 108);
            this.responseCheckBox.Name = "responseCheckBox";
            this.responseCheckBox.Size = new System.Drawing.Size(176, 19);
            this.responseCheckBox.TabIndex = 29;
            this.responseCheckBox.Text = "Command Response";
            this.responseCheckBox.UseVisualStyleBackColor = false;
            this.responseCheckBox.CheckedChanged += new System.EventHandler(this.responseCheckBox_CheckedChanged);
            // 
            // eolDelay
            // 
            this.eolDelay.Location = new System.Drawing.Point(20, 107);
            this.eolDelay.Name = "eolDelay";
            this.eolDelay.Size = new System.Drawing.Size(176, 21);
            this.eolDelay.TabIndex = 27;
            this.eolDelay.TextChanged += new System.EventHandler(this.eolDelay_TextChanged);
            this.eolDelay.Leave += new System.EventHandler(this.eolDelay_Leave);
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Location = new System.Drawing.Point(17, 90);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(228, 16);
            this.label9.TabIndex = 26;
            this.label9.Text = "End of Line Delay (0-255 in 0.1 sec intervals)";
            // 
            // commandEcho
            // 
            this.commandEcho.BackColor = System.Drawing.Color.Transparent;
            this.commandEcho.Location = new System.Drawing.Point(263, 85);
            this.commandEcho.Name = "commandEcho";
            this.commandEcho.Size = new System.Drawing.Size(176, 16);
            this.commandEcho.TabIndex = 28;
            this.commandEcho.Text = "Command Echo";
            this.commandEcho.UseVisualStyleBackColor = false;
            this.commandEcho.CheckedChanged += new System.EventHandler(this.commandEcho_CheckedChanged);
            // 
            // terminationList
            // 
            this.terminationList.Location = new System.Drawing.Point(264, 37);
            this.terminationList.Name = "terminationList";
            this.terminationList.Size = new System.Drawing.Size(176, 30);
            this.terminationList.TabIndex = 25;
            this.terminationList.SelectedIndexChanged += new System.EventHandler(this.terminationList_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(261, 20);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(176, 16);
            this.label4.TabIndex = 24;
            this.label4.Text = "Line Termination";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Red;
            this.imageList1.Images.SetKeyName(0, "");
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // UsbControl
            // 
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.Panel1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "UsbControl";
            this.Size = new System.Drawing.Size(512, 472);
            this.Panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.tabSections.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removes the handler added in the constructor so the settings object no longer
                // holds a reference to this control.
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
