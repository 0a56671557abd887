/*
 * A Windows Forms control that shows and edits the onboard digital I/O function settings held by a
 * DigitalIO object, and offers them to the host through the view, clipboard, print, sync and
 * reload-defaults interfaces. The constructor lays out the static controls, then adds one label
 * and drop-down per onboard point, then fills the selections through LoadData. All of this runs
 * while m_isLoading is set, so the selection events do not write back into the data. After
 * loading, picking a drop-down entry writes its text into the DigitalIO parameter named by that
 * drop-down's Tag. Syncing from the indicator and reloading defaults both refresh the drop-downs
 * through LoadData, while the text view builds a RichTextBox from the data each time it is opened.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev680.v1.Base;

namespace EVTADOR.Revolution.rev680.v1.DigitalIO
{
    public class DigIOControl : UserControl, IChildView, IReloadDefaults, IClipboard, IChildPrint, IChildSync
    {
        // Needed for both IChildView and IChildPrint.
        private DigitalIO m_digitalIO;
        private ErrorProvider ErrorProvider1;
        /// <summary>
        /// While true, the change handlers leave m_digitalIO alone, so filling controls from the
        /// data is not written straight back.
        /// </summary>
        private bool m_isLoading;
        internal EVTADOR.Revolution.Library.TileLabel lblTitle;
        internal Panel Panel1;
        internal Panel Panel2;
        private AppSettings m_settings;
        /// <summary>
        /// Null except while the text view is showing: SetView creates it when switching to text
        /// and disposes it when switching back.
        /// </summary>
        private RichTextBox m_rtfTextView;
        internal TabControl tabSections;
        internal TabPage TabPage1;
        private IContainer components;

        public DigIOControl(DigitalIO digitalIO)
        {
            m_isLoading = true;
            InitializeComponent();

            m_settings = AppSettings.Create();
            // Event handler for settings change
            m_settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(SettingsChanged);
            // The same two settings are copied again in SettingsChanged whenever the shared
            // settings object raises its event.
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;

            m_digitalIO = digitalIO;

            // Needs to be called after the datasource is set
            InitControls();
            // Must follow InitControls, because LoadData finds the drop-downs by the names
            // "functionCombo0".."functionCombo3" that InitControls gives them.
            LoadData();

            m_isLoading = false;
        }

        private void cboDigIn_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.m_isLoading)
            {
                ComboBox item = sender as ComboBox;
                if (item != null)
                {
                    // The Tag holds the parameter key set in InitControls, for example "DIO.1#0"
                    // for the first row, and the chosen readable item text becomes that
                    // parameter's value.
                    string param = item.Tag.ToString();
                    m_digitalIO[param].Value = item.Text;
                }
            }
        }

        /// <summary>
        /// Uses the same pattern as the combo handler, for any text box whose Tag holds a parameter
        /// key.
        /// </summary>
        private void aliasTextBox_TextChanged(object sender, EventArgs e)
        {
            if (!this.m_isLoading)
            {
                TextBox item = sender as TextBox;
                if (item != null)
                {
                    string param = item.Tag.ToString();
                    m_digitalIO[param].Value = item.Text;
                }
            }
        }

        /// <summary>
        /// Passed as the callback to SendToIndicator; it returns false for every command string it
        /// receives.
        /// </summary>
        private bool DownloadScreenErrHandler(string Command)
        {
            return false;
        }

        #region IChildPrint Related Functions

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            return ((IChildPrint)m_digitalIO).GetPrintData(pc);
        }

        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            // The read result is returned as is, and LoadData refreshes the drop-downs whether or
            // not the read succeeded.
            bool success = m_digitalIO.GetFromIndicator(indicatorComm, true);

            // Load the data to the controls
            LoadData();

            return success;
        }

        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            // DownloadScreenErrHandler is passed in as the per-command callback.
            return m_digitalIO.SendToIndicator(indicatorComm, DownloadScreenErrHandler);
        }

        #endregion

        #region IChildView Related Functions

        /// <summary>
        /// Any view other than ControllerGraphics is treated as the text view.
        /// </summary>
        void IChildView.SetView(ChildViewType newView)
        {
            this.SuspendLayout();

            if (newView == ChildViewType.ControllerGraphics)
            {
                // From Text to Form...
                if (m_rtfTextView != null)
                {
                    m_rtfTextView.Visible = false;
                    Panel2.Controls.Remove(m_rtfTextView);
                    // Disposing and nulling the box means the next switch to text builds a new one
                    // with fresh data.
                    m_rtfTextView.Dispose();
                    m_rtfTextView = null;
                }
                tabSections.Visible = true;
            }
            else // newView == ChildViewType.Text
            {
                // While the text view is already open, a repeat request keeps the existing
                // snapshot and does not reload the data.
                if (m_rtfTextView == null)
                {
                    tabSections.Visible = false;
                    m_rtfTextView = new RichTextBox();

                    m_rtfTextView.Dock = DockStyle.Fill;
                    m_rtfTextView.BorderStyle = BorderStyle.None;
                    Panel2.Controls.Add(m_rtfTextView);

                    // Set data after it has been parented
                    string textData = m_digitalIO.GetTextViewData();
                    m_rtfTextView.Text = textData;
                    m_rtfTextView.BackColor = SystemColors.Window;

                    m_rtfTextView.Visible = true;
                }
            }
            this.ResumeLayout(true);
        }

        #endregion

        #region IClipboard Related Functions

        bool IClipboard.CanCopy
        {
            get
            {
                // Copy is offered only when the focused control is a text box with a non-empty
                // selection.
                return this.ActiveControl is TextBoxBase &&
                    ((TextBoxBase)this.ActiveControl).SelectionLength > 0;
            }
        }

        bool IClipboard.CanCut
        {
            get
            {
                return this.ActiveControl is TextBoxBase &&
                    ((TextBoxBase)this.ActiveControl).SelectionLength > 0;
            }
        }

        bool IClipboard.CanPaste
        {
            get
            {
                // GetDataObject can return null, and comparing with true turns that case into
                // false.
                return Clipboard.GetDataObject()?.GetDataPresent(DataFormats.Text) == true;
            }
        }

        bool IClipboard.CanUndo
        {
            get
            {
                return this.ActiveControl is TextBoxBase &&
                    ((TextBoxBase)this.ActiveControl).CanUndo;
            }
        }

        void IClipboard.Copy()
        {
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase item = (TextBoxBase)this.ActiveControl;

                if (item.SelectionLength > 0)
                {
                    item.Copy();
                }
            }
        }

        void IClipboard.Cut()
        {
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase item = (TextBoxBase)this.ActiveControl;

                if (item.SelectionLength > 0)
                {
                    item.Cut();
                }
            }
        }

        void IClipboard.Paste()
        {
            if (this.ActiveControl is TextBoxBase &&
                Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
            {
                ((TextBoxBase)this.ActiveControl).Paste();
            }
        }

        void IClipboard.Undo()
        {
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase item = (TextBoxBase)this.ActiveControl;
                if (item.CanUndo)
                {
                    item.Undo();
                }
            }
        }

        #endregion

        // Setup any controls that are to created at run time.
        private void InitControls()
        {
            // Runs once per onboard point (MAX_ONBOARD_IO is 4) and builds one row each time.
            for (int i = 0; i < DigitalIO.MAX_ONBOARD_IO; i++)
            {
                Label functionLabel = new Label();
                functionLabel.BackColor = Color.Transparent;
                functionLabel.Location = new Point(130, 32);
                functionLabel.Name = "functionLabel";
                functionLabel.Size = new Size(150, 21);
                functionLabel.TabIndex = 0;
                functionLabel.Text = "Function";
                functionLabel.TextAlign = ContentAlignment.MiddleLeft;
                TabPage1.Controls.Add(functionLabel);

                Label actionLabel = new Label();
                actionLabel.BackColor = Color.Transparent;
                // Rows are 32 pixels apart, starting one row below the header: i=0 gives y=64 and
                // i=3 gives y=160, with the labels at x=24 and the drop-downs at x=130.
                actionLabel.Location = new Point(24, 32 + (i + 1) * 32);
                actionLabel.Name = "DIO (onboard) #" + (i + 1);
                actionLabel.Size = new Size(100, 21);
                actionLabel.TabIndex = 0;
                actionLabel.Text = "DIO (onboard) #" + (i + 1);
                actionLabel.TextAlign = ContentAlignment.MiddleLeft;
                TabPage1.Controls.Add(actionLabel);

                ComboBox functionCombo = new ComboBox();
                // The 1-based point number fills the format, for example i=2 gives "DIO.3#0",
                // which is the key DigitalIO registers.
                string key = string.Format(DigitalIO.ONBOARD_DIGIO_COMMAND, i + 1);
                // The items are filled before the handler is attached, and SelectedIndex stays at
                // -1 until LoadData sets it.
                LoadList(functionCombo, (SerialCommandList)m_digitalIO[key]);
                functionCombo.Tag = key;
                functionCombo.DropDownStyle = ComboBoxStyle.DropDownList;
                functionCombo.Location = new Point(130, 32 + (i + 1) * 32);
                // LoadData searches for this exact name, so the two must stay in step.
                functionCombo.Name = "functionCombo" + i;
                functionCombo.Size = new Size(150, 21);
                functionCombo.TabIndex = 1;
                functionCombo.MaxDropDownItems = 20;
                functionCombo.SelectedIndexChanged += cboDigIn_SelectedIndexChanged;

                TabPage1.Controls.Add(functionCombo);
            }
        }

        #region Default Reload Functions

        void IReloadDefaults.ReloadDefaults()
        {
            ((IReloadDefaults)m_digitalIO).ReloadDefaults();
            // Shows the reset values in the drop-downs.
            LoadData();
        }

        #endregion

        private void LoadData()
        {
            string ctrlName;
            // Saves the previous flag so that, when called from the constructor, the flag stays
            // true until the constructor clears it.
            bool wasLoading = m_isLoading;
            m_isLoading = true;
            for (int i = 0; i < DigitalIO.MAX_ONBOARD_IO; i++)
            {
                ctrlName = "functionCombo" + i;
                // Scans every control on the page for each name, so a duplicate name would have
                // each match set.
                for (int k = 0; k < TabPage1.Controls.Count; k++)
                {
                    Control match = TabPage1.Controls[k];
                    if (match.Name == ctrlName)
                    {
                        ComboBox myCb = (ComboBox)match;
                        // FindStringExact returns -1 when the parameter's text matches no item
                        // exactly (ignoring case), which clears the selection.
                        myCb.SelectedIndex = myCb.FindStringExact(m_digitalIO[string.Format(DigitalIO.ONBOARD_DIGIO_COMMAND, i + 1)].ToString());
                    }
                }
            }
            m_isLoading = wasLoading;
        }

        // Fill a list box or combo box with the readable values of the command's parameter list.
        private void LoadList(ListControl listControl, SerialCommandList command)
        {
            // Only ListBox and ComboBox are handled; any other ListControl throws
            // ApplicationException.
            if (listControl is ListBox)
            {
                ListBox listBox = (ListBox)listControl;
                listBox.BeginUpdate();
                listBox.Items.Clear();
                listBox.Items.AddRange(command.ParameterList.HumanReadableArray);
                listBox.EndUpdate();
            }
            else if (listControl is ComboBox)
            {
                ComboBox comboBox = (ComboBox)listControl;
                comboBox.BeginUpdate();
                comboBox.Items.Clear();
                comboBox.Items.AddRange(command.ParameterList.HumanReadableArray);
                comboBox.EndUpdate();
            }
            else
            {
                throw new ApplicationException("Control type must be a listbox or combobox");
            }
        }

        #region AppSettings Related Functions

        private void SettingsChanged(object sender, EventArgs e)
        {
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;
        }

        #endregion

        /// <summary>
        /// Provide cleanup for the images when destroyed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaches the handler added in the constructor, so later settings changes no
                // longer reach a disposed control.
                m_settings.SettingsChanged -= SettingsChanged;

                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The title panel is docked at the top (36 pixels), and Panel2 fills the rest with a tab
        /// control whose single "I/O Points" page InitControls fills at run time.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DigIOControl));
            this.Panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            this.Panel2 = new System.Windows.Forms.Panel();
            this.tabSections = new System.Windows.Forms.TabControl();
            this.TabPage1 = new System.Windows.Forms.TabPage();
            this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.Panel1.SuspendLayout();
            this.Panel2.SuspendLayout();
            this.tabSections.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // Panel1
            // 
            this.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.Panel1.Controls.Add(this.lblTitle);
            this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.Panel1.Location = new System.Drawing.Point(0, 0);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(504, 36);
            this.Panel1.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
            this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(504, 32);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = " Digital I/O";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Panel2
            // 
            this.Panel2.AutoScroll = true;
            this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Panel2.Controls.Add(this.tabSections);
            this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Panel2.Location = new System.Drawing.Point(0, 36);
            this.Panel2.Name = "Panel2";
            this.Panel2.Size = new System.Drawing.Size(504, 440);
            this.Panel2.TabIndex = 1;
            // 
            // tabSections
            // 
            this.tabSections.Controls.Add(this.TabPage1);
            this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
            this.tabSections.Location = new System.Drawing.Point(4, 4);
            this.tabSections.Name = "tabSections";
            this.tabSections.SelectedIndex = 0;
            this.tabSections.Size = new System.Drawing.Size(484, 420);
            this.tabSections.TabIndex = 0;
            // 
            // TabPage1
            // 
            this.TabPage1.AutoScroll = true;
            this.TabPage1.Location = new System.Drawing.Point(4, 22);
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.Size = new System.Drawing.Size(476, 394);
            this.TabPage1.TabIndex = 0;
            this.TabPage1.Text = "I/O Points";
            this.TabPage1.UseVisualStyleBackColor = true;
            // 
            // ErrorProvider1
            // 
            this.ErrorProvider1.ContainerControl = this;
            this.ErrorProvider1.DataMember = "";
            // 
            // DigIOControl
            // 
            this.Controls.Add(this.Panel2);
            this.Controls.Add(this.Panel1);
            this.Name = "DigIOControl";
            this.Size = new System.Drawing.Size(504, 476);
            this.Panel1.ResumeLayout(false);
            this.Panel2.ResumeLayout(false);
            this.tabSections.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
