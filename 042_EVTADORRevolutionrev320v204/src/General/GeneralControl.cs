/*
 * A Windows Forms user control that edits one GeneralData object, with four integer fields in text
 * boxes and nine choice lists in list boxes across two tab pages. LoadData copies the data into
 * the controls, and change handlers copy user edits back, parsing numbers as the user types. The
 * m_isLoading flag is shared by LoadData and every change handler so that filling the controls
 * does not write back into the data. Loading from the indicator and reloading defaults change the
 * data first and then call LoadData to refresh the controls. SetView swaps the tabs for a
 * generated plain-text view and back, and the IClipboard members act only on whichever text box is
 * active.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Globalization;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev320.v204.General
{
    public class GeneralControl : System.Windows.Forms.UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
    {

        #region BoilerPlate
        internal System.Windows.Forms.Panel Panel1;
        internal System.Windows.Forms.Panel Panel2;
        private System.Windows.Forms.ErrorProvider ErrorProvider1;
        internal EVTADOR.Revolution.Library.TileLabel lblTitle;
        internal TabControl tabSections;
        internal TabPage TabPage1;
        internal Label label8;
        internal TextBox txtConsNbr;
        internal Label label9;
        internal TextBox txtConsNbrStart;
        internal ListBox lstRegulatory;
        internal Label label6;
        internal TextBox txtUnitID;
        internal Label label10;
        internal Label lblStandbyDelay;
        internal TextBox txtStandbyDelay;
        /// <summary>
        /// The data object held for the control's lifetime; LoadData reads it, and the change
        /// handlers write to it.
        /// </summary>
        private GeneralData m_generalData;
        /// <summary>
        /// True only while LoadData runs. Setting Text and SelectedIndex raises TextChanged and
        /// SelectedIndexChanged, and each handler checks this flag so that loading does not write
        /// values back into the data.
        /// </summary>
        private bool m_isLoading;
        private TabPage tabPage2;
        private Label label1;
        private ListBox lstPowerUpMode;
        private Label label2;
        private ListBox lstCountMode;
        private Label label3;
        private ListBox lstSampleSize;
        private Label label4;
        private Label label5;
        private Label label7;
        private Label label11;
        private ListBox lstTimeFormat;
        private ListBox lstTimeSeperator;
        private ListBox lstDateSeperator;
        private ListBox lstDateFormat;
        internal ListBox regWordList;
        internal Label label12;
        private IContainer components;
        /// <summary>
        /// Null while the tabbed editor is shown; non-null only while the text view is in place.
        /// </summary>
        private RichTextBox m_rtfTextView;    // Needs to be disposed before chnaging controls
        /// <summary>
        /// Subscribed to in the constructor and unsubscribed in Dispose.
        /// </summary>
        AppSettings m_settings;

        public GeneralControl(GeneralData generalData)
        {
            // Must run first, because it creates lblTitle and the other controls that the next
            // lines and LoadData use.
            InitializeComponent();
            m_settings = AppSettings.Create();
            m_settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(SettingsChanged);
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;

            m_generalData = generalData;
            LoadData();
        }

        /// <summary>
        /// Passed as the error callback to SendToIndicator; it returns true for any command.
        /// </summary>
        private bool DownloadScreenErrHandler(String command)
        {
            return true;
        }

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // Bypass the tabcontrols and use the feature dataobj as it may not printthe tabcontrol contents

            string data = "";
            // If no data object is held, the method returns an empty string.
            IChildPrint dataObj = m_generalData;
            if (dataObj != null) 
                data = dataObj.GetPrintData(pc);

            return data;
        }

        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            // LoadData runs whether or not the read succeeded, so the controls always show what
            // the data object holds afterwards.
            bool Success = m_generalData.GetFromIndicator(indicatorComm);
            LoadData();
            return Success;
        }

        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            // The controls are not reloaded here, because sending only reads from the data object.
            return m_generalData.SendToIndicator(indicatorComm, new DownloadErrorHandlerCallback(DownloadScreenErrHandler));
        }

        void IChildView.SetView(ChildViewType newView)
        {
            this.SuspendLayout();
            // ControllerGraphics shows the tabs; any other view value shows the read-only text
            // snapshot instead.
            if (newView == ChildViewType.ControllerGraphics)
            {
                if (m_rtfTextView != null)
                {
                    m_rtfTextView.Visible = false;

                    // Removing the box from Panel2 before disposing it means the panel no longer
                    // holds a disposed child, and the null marks the tabbed view as current.
                    Panel2.Controls.Remove(m_rtfTextView);
                    m_rtfTextView.Dispose();
                    m_rtfTextView = null;
                }
                tabSections.Visible = true;
            }
            else
            {
                // The text view is built only once, so repeated calls with a non-graphics view
                // keep the existing box and its text.
                if (m_rtfTextView == null)
                {
                    tabSections.Visible = false;
                    m_rtfTextView = new RichTextBox();
                    m_rtfTextView.Dock = DockStyle.Fill;
                    m_rtfTextView.BorderStyle = BorderStyle.None;
                    Panel2.Controls.Add(m_rtfTextView);

                    // The text is taken once, when the box is created. Later data edits are not
                    // shown, and text typed into the box is never read back.
                    string text = m_generalData.GetTextViewData();
                    m_rtfTextView.Text = text;
                     
                    m_rtfTextView.BackColor = SystemColors.Window;
                    m_rtfTextView.Visible = true;
                }           
            }

            this.ResumeLayout(true);
        }

        void IClipboard.Copy()
        {
            // List boxes and other non-text controls fail the cast, so Copy does nothing for them,
            // and also does nothing when the selection is empty.
            TextBoxBase txt = this.ActiveControl as TextBoxBase;
            if (txt != null && txt.SelectionLength > 0)
            {
                txt.Copy();
            }
        }

        void IClipboard.Cut()
        {
            TextBoxBase txt = this.ActiveControl as TextBoxBase;
            if (txt != null && txt.SelectionLength > 0)
            {
                txt.Cut();
            }
        }

        void IClipboard.Paste()
        {
            // Paste needs text on the clipboard and an active text box, but not a selection;
            // TextBoxBase.Paste replaces any selection or inserts at the caret.
            bool StringExist = Clipboard.ContainsText();

            if (StringExist)
            {
                TextBoxBase txt = this.ActiveControl as TextBoxBase;
                if (txt != null)
                {
                    txt.Paste();
                }
            }
        }

        void IClipboard.Undo()
        {
            TextBoxBase txt = this.ActiveControl as TextBoxBase;
            if (txt != null && txt.CanUndo)
            {
                txt.Undo();
            }
        }
        /// <summary>
        /// Fills the fields first, then handles each list in the same three steps: clear it, fill
        /// it from the matching HumanReadableArray, and select the entry equal to the stored value.
        /// If the stored value matches no item exactly, FindStringExact returns -1 and the list is
        /// left with no selection.
        /// </summary>
        private void LoadData()
        {
            m_isLoading = true;     // Suppress changes while loading
            txtConsNbrStart.Text = m_generalData.ConsNumberStartup.ToString(CultureInfo.CurrentCulture);
            txtConsNbr.Text = m_generalData.ConsecutiveNumber.ToString(CultureInfo.CurrentCulture);
            txtUnitID.Text = m_generalData.UnitID.ToString(CultureInfo.CurrentCulture);
            txtStandbyDelay.Text = m_generalData.StandbyDelay.ToString(CultureInfo.CurrentCulture);
            // Clearing before AddRange keeps repeated loads, such as after GetFromIndicator or
            // ReloadDefaults, from duplicating the items.
            lstRegulatory.Items.Clear();
            lstRegulatory.Items.AddRange(m_generalData.RegulatoryAgencyList.HumanReadableArray);
            lstRegulatory.SelectedIndex = lstRegulatory.FindStringExact(m_generalData.RegulatoryAgency);
            lstPowerUpMode.Items.Clear();
            lstPowerUpMode.Items.AddRange(m_generalData.PowerUpModeList.HumanReadableArray);
            lstPowerUpMode.SelectedIndex = lstPowerUpMode.FindStringExact(m_generalData.PowerUpMode);
            lstCountMode.Items.Clear();
            lstCountMode.Items.AddRange(m_generalData.CountModeList.HumanReadableArray);
            lstCountMode.SelectedIndex = lstCountMode.FindStringExact(m_generalData.CountMode);
            lstSampleSize.Items.Clear();
            lstSampleSize.Items.AddRange(m_generalData.SampleSizeList.HumanReadableArray);
            lstSampleSize.SelectedIndex = lstSampleSize.FindStringExact(m_generalData.SampleSize);
            lstDateFormat.Items.Clear();
            lstDateFormat.Items.AddRange(m_generalData.DateFormatList.HumanReadableArray);
            lstDateFormat.SelectedIndex = lstDateFormat.FindStringExact(m_generalData.DateFormat);
            lstDateSeperator.Items.Clear();
            lstDateSeperator.Items.AddRange(m_generalData.DateSeperatorList.HumanReadableArray);
            lstDateSeperator.SelectedIndex = lstDateSeperator.FindStringExact(m_generalData.DateSeperator);
            lstTimeFormat.Items.Clear();
            lstTimeFormat.Items.AddRange(m_generalData.TimeFormatList.HumanReadableArray);
            lstTimeFormat.SelectedIndex = lstTimeFormat.FindStringExact(m_generalData.TimeFormat);
            lstTimeSeperator.Items.Clear();
            lstTimeSeperator.Items.AddRange(m_generalData.TimeSeperatorList.HumanReadableArray);
            lstTimeSeperator.SelectedIndex = lstTimeSeperator.FindStringExact(m_generalData.TimeSeperator);
            regWordList.Items.Clear();
            regWordList.Items.AddRange(m_generalData.RegWordList.HumanReadableArray);
            regWordList.SelectedIndex = regWordList.FindStringExact(m_generalData.RegWord);
            m_isLoading = false;
        }

        /// <summary>
        /// Each selection handler copies the selected item's text into the matching GeneralData
        /// property, except while LoadData is filling the lists.
        /// </summary>
        private void lstCountMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading) m_generalData.CountMode = lstCountMode.Text;
        }
        private void lstDateFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading) m_generalData.DateFormat = lstDateFormat.Text;
        }
        private void lstDateSeperator_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading) m_generalData.DateSeperator = lstDateSeperator.Text;
        }
        private void lstPowerUpMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading) m_generalData.PowerUpMode = lstPowerUpMode.Text;
        }
        private void lstRegulatory_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading) m_generalData.RegulatoryAgency = lstRegulatory.Text;
        }
        private void lstSampleSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading) m_generalData.SampleSize = lstSampleSize.Text;
        }
        private void lstTimeFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading) m_generalData.TimeFormat = lstTimeFormat.Text;
        }
        private void lstTimeSeperator_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading) m_generalData.TimeSeperator = lstTimeSeperator.Text;
        }
        private void regWordList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading) m_generalData.RegWord = regWordList.Text;
        }

        /// <summary>
        /// Reapplies the same title tiling that the constructor sets, so the header follows later
        /// settings changes.
        /// </summary>
        private void SettingsChanged(object sender, EventArgs e)
        {
            // Form has changed settings
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;

        }
        /// <summary>
        /// On leaving the box, its text is replaced with the stored value. For example, typing
        /// "12a" after "12" leaves 12 stored; on leave the text becomes "12", which raises
        /// TextChanged again, stores 12 and clears the error icon.
        /// </summary>
        private void txtConsNbr_Leave(object sender, EventArgs e)
        {
            txtConsNbr.Text = m_generalData.ConsecutiveNumber.ToString(CultureInfo.CurrentCulture);
        }
        /// <summary>
        /// Runs on every keystroke. NumberStyles.Integer allows surrounding whitespace and a
        /// leading sign, and TryParse fails on empty text, non-digits, or values beyond Int32, such
        /// as "3000000000". On success the value is stored at once and an empty message clears the
        /// error icon; on failure the stored value is left unchanged.
        /// </summary>
        private void txtConsNbr_TextChanged(object sender, EventArgs e)
        {
            if (!m_isLoading)
            {
                int value;
                if (int.TryParse(txtConsNbr.Text, NumberStyles.Integer, CultureInfo.CurrentCulture, out value))
                {
                    m_generalData.ConsecutiveNumber = value;
                    ErrorProvider1.SetError(txtConsNbr, "");
                }
                else
                {
                    ErrorProvider1.SetError(txtConsNbr, "Value out of range");
                }
            }
        }
        private void txtConsNbrStart_Leave(object sender, EventArgs e)
        {
            txtConsNbrStart.Text = m_generalData.ConsNumberStartup.ToString(CultureInfo.CurrentCulture);
        }
        /// <summary>
        /// Same parse-and-store pattern as txtConsNbr_TextChanged, applied to ConsNumberStartup.
        /// </summary>
        private void txtConsNbrStart_TextChanged(object sender, EventArgs e)
        {
            if (!m_isLoading)
            {
                int value;
                if (int.TryParse(txtConsNbrStart.Text, NumberStyles.Integer, CultureInfo.CurrentCulture, out value))
                {
                    m_generalData.ConsNumberStartup = value;
                    ErrorProvider1.SetError(txtConsNbrStart, "");
                }
                else
                {
                    ErrorProvider1.SetError(txtConsNbrStart, "Value out of range");
                }
            }
        }
        private void txtStandbyDelay_Leave(object sender, EventArgs e)
        {
            txtStandbyDelay.Text = m_generalData.StandbyDelay.ToString(CultureInfo.CurrentCulture);
        }
        /// <summary>
        /// Same parse-and-store pattern as txtConsNbr_TextChanged, applied to StandbyDelay.
        /// </summary>
        private void txtStandbyDelay_TextChanged(object sender, EventArgs e)
        {
            if (!m_isLoading)
            {
                int value;
                if (int.TryParse(txtStandbyDelay.Text, NumberStyles.Integer, CultureInfo.CurrentCulture, out value))
                {
                    m_generalData.StandbyDelay = value;
                    ErrorProvider1.SetError(txtStandbyDelay, "");
                }
                else
                {
                    ErrorProvider1.SetError(txtStandbyDelay, "Value out of range");
                }
            }
        }
        private void txtUnitID_Leave(object sender, EventArgs e)
        {
            txtUnitID.Text = m_generalData.UnitID.ToString(CultureInfo.CurrentCulture);
        }
        /// <summary>
        /// Same parse-and-store pattern as txtConsNbr_TextChanged, applied to UnitID.
        /// </summary>
        private void txtUnitID_TextChanged(object sender, EventArgs e)
        {
            if (!m_isLoading)
            {
                int value;
                if (int.TryParse(txtUnitID.Text, NumberStyles.Integer, CultureInfo.CurrentCulture, out value))
                {
                    m_generalData.UnitID = value;
                    ErrorProvider1.SetError(txtUnitID, "");
                }
                else
                {
                    ErrorProvider1.SetError(txtUnitID, "Value out of range");
                }
            }
        }

        public void ReloadDefaults()
        {
            // The data must be reset before LoadData runs, or the controls would show the old
            // values.
            m_generalData.ReloadDefaults();
            LoadData();
        }

        #endregion

        #region IClipboard Members

        /// <summary>
        /// Uses the same test as Copy, so an enabled command always has something to copy.
        /// </summary>
        bool IClipboard.CanCopy
        {
            get
            {
                TextBoxBase txt = this.ActiveControl as TextBoxBase;
                return (txt != null && txt.SelectionLength > 0);
            }
        }

        bool IClipboard.CanCut
        {
            get
            {
                TextBoxBase txt = this.ActiveControl as TextBoxBase;
                return (txt != null && txt.SelectionLength > 0);
            }
        }

        bool IClipboard.CanPaste
        {
            get
            {
                // Checks only the clipboard, while Paste also needs an active text box, so this
                // can be true when Paste would do nothing.
                return Clipboard.ContainsText();
            }
        }

        /// <summary>
        /// Reports the active text box's own undo state; any other active control gives false.
        /// </summary>
        bool IClipboard.CanUndo
        {
            get
            {
                TextBoxBase txt = this.ActiveControl as TextBoxBase;
                return (txt != null && txt.CanUndo);
            }
        }

        #endregion

        /// <summary>
        /// Wired to label12's Click in InitializeComponent; it has no body, so clicks do nothing.
        /// </summary>
        private void label12_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Builds the title panel and the two tab pages and wires each text box's TextChanged and
        /// Leave events and each list's SelectedIndexChanged event to the handlers above. The
        /// ErrorProvider is created with the components container, so it is disposed along with
        /// that container.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralControl));
            this.Panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            this.Panel2 = new System.Windows.Forms.Panel();
            this.tabSections = new System.Windows.Forms.TabControl();
            this.TabPage1 = new System.Windows.Forms.TabPage();
            this.regWordList = new System.Windows.Forms.ListBox();
            this.label12 = new System.Windows.Forms.Label();
            this.lstSampleSize = new System.Windows.Forms.ListBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lstCountMode = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lstPowerUpMode = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtStandbyDelay = new System.Windows.Forms.TextBox();
            this.lblStandbyDelay = new System.Windows.Forms.Label();
            this.txtUnitID = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtConsNbrStart = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtConsNbr = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.lstRegulatory = new System.Windows.Forms.ListBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.lstTimeFormat = new System.Windows.Forms.ListBox();
            this.lstTimeSeperator = new System.Windows.Forms.ListBox();
            this.lstDateSeperator = new System.Windows.Forms.ListBox();
            this.lstDateFormat = new System.Windows.Forms.ListBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.Panel1.SuspendLayout();
            this.Panel2.SuspendLayout();
            this.tabSections.SuspendLayout();
            this.TabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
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
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
            this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(504, 32);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = " Program";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Panel2
            // 
            this.Panel2.AutoScroll = true;
            this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Panel2.Controls.Add(this.tabSections);
            this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Panel2.Location = new System.Drawing.Point(0, 36);
            this.Panel2.Name = "Panel2";
            this.Panel2.Size = new System.Drawing.Size(504, 440);
            this.Panel2.TabIndex = 1;
            // 
            // tabSections
            // 
            this.tabSections.Controls.Add(this.TabPage1);
            this.tabSections.Controls.Add(this.tabPage2);
            this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
            this.tabSections.Location = new System.Drawing.Point(4, 4);
            this.tabSections.Name = "tabSections";
            this.tabSections.SelectedIndex = 0;
            this.tabSections.Size = new System.Drawing.Size(484, 420);
            this.tabSections.TabIndex = 0;
            // 
            // TabPage1
            // 
            this.TabPage1.BackColor = System.Drawing.Color.Transparent;
            this.TabPage1.Controls.Add(this.regWordList);
            this.TabPage1.Controls.Add(this.label12);
            this.TabPage1.Controls.Add(this.lstSampleSize);
            this.TabPage1.Controls.Add(this.label3);
            this.TabPage1.Controls.Add(this.lstCountMode);
            this.TabPage1.Controls.Add(this.label2);
            this.TabPage1.Controls.Add(this.lstPowerUpMode);
            this.TabPage1.Controls.Add(this.label1);
            this.TabPage1.Controls.Add(this.txtStandbyDelay);
            this.TabPage1.Controls.Add(this.lblStandbyDelay);
            this.TabPage1.Controls.Add(this.txtUnitID);
            this.TabPage1.Controls.Add(this.label10);
            this.TabPage1.Controls.Add(this.txtConsNbrStart);
            this.TabPage1.Controls.Add(this.label9);
            this.TabPage1.Controls.Add(this.txtConsNbr);
            this.TabPage1.Controls.Add(this.label8);
            this.TabPage1.Controls.Add(this.lstRegulatory);
            this.TabPage1.Controls.Add(this.label6);
            this.TabPage1.Location = new System.Drawing.Point(4, 22);
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.Size = new System.Drawing.Size(476, 394);
            this.TabPage1.TabIndex = 1;
            this.TabPage1.Text = "General";
            this.TabPage1.UseVisualStyleBackColor = true;
            // 
            // regWordList
            // 
            this.regWordList.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.regWordList.IntegralHeight = false;
            this.regWordList.Location = new System.Drawing.Point(248, 307);
            this.regWordList.Name = "regWordList";
            this.regWordList.Size = new System.Drawing.Size(192, 56);
            this.regWordList.TabIndex = 17;
            this.regWordList.SelectedIndexChanged += new System.EventHandler(this.regWordList_SelectedIndexChanged);
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label12.Location = new System.Drawing.Point(248, 291);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(192, 16);
            this.label12.TabIndex = 16;
            this.label12.Text = "Regulatory Wording";
            this.label12.Click += new System.EventHandler(this.label12_Click);
            // 
            // lstSampleSize
            // 
            this.lstSampleSize.Location = new System.Drawing.Point(248, 216);
            this.lstSampleSize.Name = "lstSampleSize";
            this.lstSampleSize.Size = new System.Drawing.Size(192, 56);
            this.lstSampleSize.TabIndex = 15;
            this.lstSampleSize.SelectedIndexChanged += new System.EventHandler(this.lstSampleSize_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(248, 200);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(192, 16);
            this.label3.TabIndex = 14;
            this.label3.Text = "Sample Size";
            // 
            // lstCountMode
            // 
            this.lstCountMode.Location = new System.Drawing.Point(248, 128);
            this.lstCountMode.Name = "lstCountMode";
            this.lstCountMode.Size = new System.Drawing.Size(192, 56);
            this.lstCountMode.TabIndex = 13;
            this.lstCountMode.SelectedIndexChanged += new System.EventHandler(this.lstCountMode_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(248, 112);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(192, 16);
            this.label2.TabIndex = 12;
            this.label2.Text = "Count Mode";
            // 
            // lstPowerUpMode
            // 
            this.lstPowerUpMode.Location = new System.Drawing.Point(248, 40);
            this.lstPowerUpMode.Name = "lstPowerUpMode";
            this.lstPowerUpMode.Size = new System.Drawing.Size(192, 56);
            this.lstPowerUpMode.TabIndex = 11;
            this.lstPowerUpMode.SelectedIndexChanged += new System.EventHandler(this.lstPowerUpMode_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(248, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(192, 16);
            this.label1.TabIndex = 10;
            this.label1.Text = "Power Up Mode";
            // 
            // txtStandbyDelay
            // 
            this.txtStandbyDelay.Location = new System.Drawing.Point(32, 296);
            this.txtStandbyDelay.Name = "txtStandbyDelay";
            this.txtStandbyDelay.Size = new System.Drawing.Size(192, 21);
            this.txtStandbyDelay.TabIndex = 9;
            this.txtStandbyDelay.TextChanged += new System.EventHandler(this.txtStandbyDelay_TextChanged);
            this.txtStandbyDelay.Leave += new System.EventHandler(this.txtStandbyDelay_Leave);
            // 
            // lblStandbyDelay
            // 
            this.lblStandbyDelay.BackColor = System.Drawing.Color.Transparent;
            this.lblStandbyDelay.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblStandbyDelay.Location = new System.Drawing.Point(32, 280);
            this.lblStandbyDelay.Name = "lblStandbyDelay";
            this.lblStandbyDelay.Size = new System.Drawing.Size(192, 16);
            this.lblStandbyDelay.TabIndex = 8;
            this.lblStandbyDelay.Text = "Standby Mode Delay";
            // 
            // txtUnitID
            // 
            this.txtUnitID.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.txtUnitID.Location = new System.Drawing.Point(32, 240);
            this.txtUnitID.Name = "txtUnitID";
            this.txtUnitID.Size = new System.Drawing.Size(192, 21);
            this.txtUnitID.TabIndex = 7;
            this.txtUnitID.TextChanged += new System.EventHandler(this.txtUnitID_TextChanged);
            this.txtUnitID.Leave += new System.EventHandler(this.txtUnitID_Leave);
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label10.Location = new System.Drawing.Point(32, 224);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(192, 16);
            this.label10.TabIndex = 6;
            this.label10.Text = "Unit ID";
            // 
            // txtConsNbrStart
            // 
            this.txtConsNbrStart.Location = new System.Drawing.Point(32, 128);
            this.txtConsNbrStart.Name = "txtConsNbrStart";
            this.txtConsNbrStart.Size = new System.Drawing.Size(192, 21);
            this.txtConsNbrStart.TabIndex = 3;
            this.txtConsNbrStart.TextChanged += new System.EventHandler(this.txtConsNbrStart_TextChanged);
            this.txtConsNbrStart.Leave += new System.EventHandler(this.txtConsNbrStart_Leave);
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label9.Location = new System.Drawing.Point(32, 112);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(192, 16);
            this.label9.TabIndex = 2;
            this.label9.Text = "Consecutive Number Start";
            // 
            // txtConsNbr
            // 
            this.txtConsNbr.Location = new System.Drawing.Point(32, 184);
            this.txtConsNbr.Name = "txtConsNbr";
            this.txtConsNbr.Size = new System.Drawing.Size(192, 21);
            this.txtConsNbr.TabIndex = 5;
            this.txtConsNbr.TextChanged += new System.EventHandler(this.txtConsNbr_TextChanged);
            this.txtConsNbr.Leave += new System.EventHandler(this.txtConsNbr_Leave);
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label8.Location = new System.Drawing.Point(32, 168);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(192, 16);
            this.label8.TabIndex = 4;
            this.label8.Text = "Consecutive Number";
            // 
            // lstRegulatory
            // 
            this.lstRegulatory.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lstRegulatory.IntegralHeight = false;
            this.lstRegulatory.Location = new System.Drawing.Point(32, 40);
            this.lstRegulatory.Name = "lstRegulatory";
            this.lstRegulatory.Size = new System.Drawing.Size(192, 56);
            this.lstRegulatory.TabIndex = 1;
            this.lstRegulatory.SelectedIndexChanged += new System.EventHandler(this.lstRegulatory_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label6.Location = new System.Drawing.Point(32, 24);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(192, 16);
            this.label6.TabIndex = 0;
            this.label6.Text = "Regulatory Agency";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.lstTimeFormat);
            this.tabPage2.Controls.Add(this.lstTimeSeperator);
            this.tabPage2.Controls.Add(this.lstDateSeperator);
            this.tabPage2.Controls.Add(this.lstDateFormat);
            this.tabPage2.Controls.Add(this.label11);
            this.tabPage2.Controls.Add(this.label7);
            this.tabPage2.Controls.Add(this.label5);
            this.tabPage2.Controls.Add(this.label4);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(476, 394);
            this.tabPage2.TabIndex = 2;
            this.tabPage2.Text = "Date/Time Formatting";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // lstTimeFormat
            // 
            this.lstTimeFormat.Location = new System.Drawing.Point(248, 40);
            this.lstTimeFormat.Name = "lstTimeFormat";
            this.lstTimeFormat.Size = new System.Drawing.Size(192, 56);
            this.lstTimeFormat.TabIndex = 5;
            this.lstTimeFormat.SelectedIndexChanged += new System.EventHandler(this.lstTimeFormat_SelectedIndexChanged);
            // 
            // lstTimeSeperator
            // 
            this.lstTimeSeperator.Location = new System.Drawing.Point(248, 128);
            this.lstTimeSeperator.Name = "lstTimeSeperator";
            this.lstTimeSeperator.Size = new System.Drawing.Size(192, 56);
            this.lstTimeSeperator.TabIndex = 7;
            this.lstTimeSeperator.SelectedIndexChanged += new System.EventHandler(this.lstTimeSeperator_SelectedIndexChanged);
            // 
            // lstDateSeperator
            // 
            this.lstDateSeperator.Location = new System.Drawing.Point(32, 128);
            this.lstDateSeperator.Name = "lstDateSeperator";
            this.lstDateSeperator.Size = new System.Drawing.Size(192, 56);
            this.lstDateSeperator.TabIndex = 3;
            this.lstDateSeperator.SelectedIndexChanged += new System.EventHandler(this.lstDateSeperator_SelectedIndexChanged);
            // 
            // lstDateFormat
            // 
            this.lstDateFormat.Location = new System.Drawing.Point(32, 40);
            this.lstDateFormat.Name = "lstDateFormat";
            this.lstDateFormat.Size = new System.Drawing.Size(192, 56);
            this.lstDateFormat.TabIndex = 1;
            this.lstDateFormat.SelectedIndexChanged += new System.EventHandler(this.lstDateFormat_SelectedIndexChanged);
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Location = new System.Drawing.Point(248, 112);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(192, 16);
            this.label11.TabIndex = 6;
            this.label11.Text = "Time Seperator";
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(32, 112);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(192, 16);
            this.label7.TabIndex = 2;
            this.label7.Text = "Date Seperator";
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(248, 24);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(192, 16);
            this.label5.TabIndex = 4;
            this.label5.Text = "Time Format";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(32, 24);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(192, 16);
            this.label4.TabIndex = 0;
            this.label4.Text = "Date Format";
            // 
            // ErrorProvider1
            // 
            this.ErrorProvider1.ContainerControl = this;
            this.ErrorProvider1.Icon = ((System.Drawing.Icon)(resources.GetObject("ErrorProvider1.Icon")));
            // 
            // GeneralControl
            // 
            this.Controls.Add(this.Panel2);
            this.Controls.Add(this.Panel1);
            this.Name = "GeneralControl";
            this.Size = new System.Drawing.Size(504, 476);
            this.Panel1.ResumeLayout(false);
            this.Panel2.ResumeLayout(false);
            this.tabSections.ResumeLayout(false);
            this.TabPage1.ResumeLayout(false);
            this.TabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
            this.ResumeLayout(false);

        }
        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                // Removing a new delegate instance still detaches the handler, because delegates
                // compare by target and method. Detaching keeps the settings object from calling
                // SettingsChanged on a disposed control.
                m_settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(this.SettingsChanged);
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base class disposes the child controls, including m_rtfTextView while it is
            // inside Panel2.
            base.Dispose(disposing);
        }
    }
}
