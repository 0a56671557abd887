/*
 * Shows a GeneralData object's settings in a Windows Forms user control and writes the user's
 * edits back to that object. The constructor stores the object and calls LoadData, which fills
 * each list box from the object's display strings and selects the current value. It also fills the
 * number box and the date and time pickers. Each change handler then writes the chosen text back
 * to the object. The m_isLoading flag stops those handlers from writing back while LoadData sets
 * the controls. Reloading defaults, printing, indicator sync and the plain-text view all go
 * through the data object; after defaults are reloaded or data is read from the indicator,
 * LoadData runs again so the screen matches the object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Globalization;
using System.Xml.Schema;

using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev120plus
{
    public class GeneralControl : UserControl, EVTADOR.Revolution.Interfaces.IChildView,
                                               EVTADOR.Revolution.Interfaces.IReloadDefaults,
                                               EVTADOR.Revolution.Interfaces.IChildPrint,
                                               EVTADOR.Revolution.Interfaces.IClipboard,
                                               EVTADOR.Revolution.Interfaces.IChildSync
    {

        // UI GUI interface
        private RichTextBox m_rtfTextView = null;        // Text edit surface

        /// <summary>
        /// The settings object this control edits; every handler and interface method reads from or
        /// writes to it.
        /// </summary>
        private GeneralData m_General;

        /// <summary>
        /// Obtained in the constructor and subscribed to there; Dispose removes the same handler.
        /// </summary>
        private AppSettings m_Settings;

        /// <summary>
        /// True only while LoadData is setting control values, which raises SelectedIndexChanged,
        /// TextChanged and ValueChanged; the handlers return early so that loading does not write
        /// values back into m_General.
        /// </summary>
        private bool m_isLoading;

        /// <summary>
        /// Most characters txtConsNbr_KeyPress lets the user type; seven digits allow at most
        /// 9999999, which fits in an Int32.
        /// </summary>
        private const int CONS_NUMBER_LEN = 7;

        internal System.Windows.Forms.Panel Panel1;
        internal System.Windows.Forms.Panel Panel2;
        private System.Windows.Forms.ErrorProvider ErrorProvider1;
        internal EVTADOR.Revolution.Library.TileLabel lblTitle;
        internal System.Windows.Forms.TabControl tabSections;
        internal System.Windows.Forms.TabPage TabPage1;
        internal System.Windows.Forms.Label label7;
        internal System.Windows.Forms.ListBox lstPowerup;
        internal System.Windows.Forms.Label label8;
        internal System.Windows.Forms.TextBox txtConsNbr;
        internal System.Windows.Forms.Label label9;
        internal System.Windows.Forms.TextBox txtConsNbrStart;
        internal System.Windows.Forms.ListBox lstRegulatory;
        internal System.Windows.Forms.Label label6;
        internal System.Windows.Forms.ListBox shutdownModeList;
        internal System.Windows.Forms.Label label1;
        internal System.Windows.Forms.ListBox backlightList;
        internal System.Windows.Forms.Label label2;
        internal System.Windows.Forms.ListBox buzzerList;
        internal System.Windows.Forms.Label label3;
        internal System.Windows.Forms.ListBox holdModeList;
        internal System.Windows.Forms.Label label4;
        internal System.Windows.Forms.ListBox averageTimerList;
        internal System.Windows.Forms.Label label5;
        internal System.Windows.Forms.ListBox holdTimerList;
        internal System.Windows.Forms.Label label10;
        internal System.Windows.Forms.ListBox keylockList;
        internal System.Windows.Forms.Label label11;
        internal System.Windows.Forms.Label label12;
        internal System.Windows.Forms.Label label13;
        private System.Windows.Forms.DateTimePicker timePicker;
        private System.Windows.Forms.DateTimePicker datePicker;
        internal System.Windows.Forms.ListBox rpnBandList;
        internal System.Windows.Forms.Label label14;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first because the following lines touch lblTitle. m_General
        /// must be set before LoadData, which reads it.
        /// </summary>
        public GeneralControl(GeneralData GeneralObj)
        {
            InitializeComponent();

            m_Settings = AppSettings.Create();
            m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(SettingsChanged);
            lblTitle.TileImage = m_Settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex;

            m_General = GeneralObj;

            LoadData();
        }

        ///<summary>
        /// Clean up any resources being used.
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        ///</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // release the received events
                m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(SettingsChanged);

                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Creates the child controls, applies their localized layout and text from the resource
        /// file, and attaches every change handler used below.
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
            this.rpnBandList = new System.Windows.Forms.ListBox();
            this.label14 = new System.Windows.Forms.Label();
            this.timePicker = new System.Windows.Forms.DateTimePicker();
            this.label13 = new System.Windows.Forms.Label();
            this.datePicker = new System.Windows.Forms.DateTimePicker();
            this.label12 = new System.Windows.Forms.Label();
            this.keylockList = new System.Windows.Forms.ListBox();
            this.label11 = new System.Windows.Forms.Label();
            this.holdTimerList = new System.Windows.Forms.ListBox();
            this.label10 = new System.Windows.Forms.Label();
            this.averageTimerList = new System.Windows.Forms.ListBox();
            this.label5 = new System.Windows.Forms.Label();
            this.holdModeList = new System.Windows.Forms.ListBox();
            this.label4 = new System.Windows.Forms.Label();
            this.buzzerList = new System.Windows.Forms.ListBox();
            this.label3 = new System.Windows.Forms.Label();
            this.backlightList = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.shutdownModeList = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtConsNbrStart = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtConsNbr = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.lstPowerup = new System.Windows.Forms.ListBox();
            this.label7 = new System.Windows.Forms.Label();
            this.lstRegulatory = new System.Windows.Forms.ListBox();
            this.label6 = new System.Windows.Forms.Label();
            this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.Panel1.SuspendLayout();
            this.Panel2.SuspendLayout();
            this.tabSections.SuspendLayout();
            this.TabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // Panel1
            // 
            this.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.Panel1.Controls.Add(this.lblTitle);
            resources.ApplyResources(this.Panel1, "Panel1");
            this.Panel1.Name = "Panel1";
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblTitle.Name = "lblTitle";
            // 
            // Panel2
            // 
            resources.ApplyResources(this.Panel2, "Panel2");
            this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Panel2.Controls.Add(this.tabSections);
            this.Panel2.Name = "Panel2";
            // 
            // tabSections
            // 
            this.tabSections.Controls.Add(this.TabPage1);
            resources.ApplyResources(this.tabSections, "tabSections");
            this.tabSections.Name = "tabSections";
            this.tabSections.SelectedIndex = 0;
            // 
            // TabPage1
            // 
            this.TabPage1.BackColor = System.Drawing.Color.Transparent;
            this.TabPage1.Controls.Add(this.rpnBandList);
            this.TabPage1.Controls.Add(this.label14);
            this.TabPage1.Controls.Add(this.timePicker);
            this.TabPage1.Controls.Add(this.label13);
            this.TabPage1.Controls.Add(this.datePicker);
            this.TabPage1.Controls.Add(this.label12);
            this.TabPage1.Controls.Add(this.keylockList);
            this.TabPage1.Controls.Add(this.label11);
            this.TabPage1.Controls.Add(this.holdTimerList);
            this.TabPage1.Controls.Add(this.label10);
            this.TabPage1.Controls.Add(this.averageTimerList);
            this.TabPage1.Controls.Add(this.label5);
            this.TabPage1.Controls.Add(this.holdModeList);
            this.TabPage1.Controls.Add(this.label4);
            this.TabPage1.Controls.Add(this.buzzerList);
            this.TabPage1.Controls.Add(this.label3);
            this.TabPage1.Controls.Add(this.backlightList);
            this.TabPage1.Controls.Add(this.label2);
            this.TabPage1.Controls.Add(this.shutdownModeList);
            this.TabPage1.Controls.Add(this.label1);
            this.TabPage1.Controls.Add(this.txtConsNbrStart);
            this.TabPage1.Controls.Add(this.label9);
            this.TabPage1.Controls.Add(this.txtConsNbr);
            this.TabPage1.Controls.Add(this.label8);
            this.TabPage1.Controls.Add(this.lstPowerup);
            this.TabPage1.Controls.Add(this.label7);
            this.TabPage1.Controls.Add(this.lstRegulatory);
            this.TabPage1.Controls.Add(this.label6);
            resources.ApplyResources(this.TabPage1, "TabPage1");
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.UseVisualStyleBackColor = true;
            // 
            // rpnBandList
            // 
            resources.ApplyResources(this.rpnBandList, "rpnBandList");
            this.rpnBandList.Name = "rpnBandList";
            this.rpnBandList.SelectedIndexChanged += new System.EventHandler(this.rpnBandList_SelectedIndexChanged);
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // timePicker
            // 
            this.timePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            resources.ApplyResources(this.timePicker, "timePicker");
            this.timePicker.Name = "timePicker";
            this.timePicker.ValueChanged += new System.EventHandler(this.timePicker_ValueChanged);
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // datePicker
            // 
            this.datePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.datePicker, "datePicker");
            this.datePicker.Name = "datePicker";
            this.datePicker.ValueChanged += new System.EventHandler(this.datePicker_ValueChanged);
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // keylockList
            // 
            resources.ApplyResources(this.keylockList, "keylockList");
            this.keylockList.Name = "keylockList";
            this.keylockList.SelectedIndexChanged += new System.EventHandler(this.keylockList_SelectedIndexChanged);
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // holdTimerList
            // 
            resources.ApplyResources(this.holdTimerList, "holdTimerList");
            this.holdTimerList.Name = "holdTimerList";
            this.holdTimerList.SelectedIndexChanged += new System.EventHandler(this.holdTimerList_SelectedIndexChanged);
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // averageTimerList
            // 
            resources.ApplyResources(this.averageTimerList, "averageTimerList");
            this.averageTimerList.Name = "averageTimerList";
            this.averageTimerList.SelectedIndexChanged += new System.EventHandler(this.averageTimerList_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // holdModeList
            // 
            resources.ApplyResources(this.holdModeList, "holdModeList");
            this.holdModeList.Name = "holdModeList";
            this.holdModeList.SelectedIndexChanged += new System.EventHandler(this.holdModeList_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // buzzerList
            // 
            resources.ApplyResources(this.buzzerList, "buzzerList");
            this.buzzerList.Name = "buzzerList";
            this.buzzerList.SelectedIndexChanged += new System.EventHandler(this.buzzerList_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // backlightList
            // 
            resources.ApplyResources(this.backlightList, "backlightList");
            this.backlightList.Name = "backlightList";
            this.backlightList.SelectedIndexChanged += new System.EventHandler(this.backlightList_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // shutdownModeList
            // 
            resources.ApplyResources(this.shutdownModeList, "shutdownModeList");
            this.shutdownModeList.Name = "shutdownModeList";
            this.shutdownModeList.SelectedIndexChanged += new System.EventHandler(this.shutdownModeList_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtConsNbrStart
            // 
            resources.ApplyResources(this.txtConsNbrStart, "txtConsNbrStart");
            this.txtConsNbrStart.Name = "txtConsNbrStart";
            this.txtConsNbrStart.TextChanged += new System.EventHandler(this.txtConsNbrStart_TextChanged);
            this.txtConsNbrStart.Leave += new System.EventHandler(this.txtConsNbrStart_Leave);
            this.txtConsNbrStart.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtConsNbrStart_KeyPress);
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // txtConsNbr
            // 
            resources.ApplyResources(this.txtConsNbr, "txtConsNbr");
            this.txtConsNbr.Name = "txtConsNbr";
            this.txtConsNbr.TextChanged += new System.EventHandler(this.txtConsNbr_TextChanged);
            this.txtConsNbr.Leave += new System.EventHandler(this.txtConsNbr_Leave);
            this.txtConsNbr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtConsNbr_KeyPress);
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // lstPowerup
            // 
            resources.ApplyResources(this.lstPowerup, "lstPowerup");
            this.lstPowerup.Name = "lstPowerup";
            this.lstPowerup.SelectedIndexChanged += new System.EventHandler(this.lstPowerup_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // lstRegulatory
            // 
            resources.ApplyResources(this.lstRegulatory, "lstRegulatory");
            this.lstRegulatory.Name = "lstRegulatory";
            this.lstRegulatory.SelectedIndexChanged += new System.EventHandler(this.lstRegulatory_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // ErrorProvider1
            // 
            this.ErrorProvider1.ContainerControl = this;
            resources.ApplyResources(this.ErrorProvider1, "ErrorProvider1");
            // 
            // GeneralControl
            // 
            this.Controls.Add(this.Panel2);
            this.Controls.Add(this.Panel1);
            this.Name = "GeneralControl";
            resources.ApplyResources(this, "$this");
            this.Panel1.ResumeLayout(false);
            this.Panel2.ResumeLayout(false);
            this.tabSections.ResumeLayout(false);
            this.TabPage1.ResumeLayout(false);
            this.TabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// The same steps run for each list: clear it, add the option strings, then select the one
        /// equal to the model's current value. Clearing first lets ReloadDefaults and
        /// GetFromIndicator call this again without duplicating items.
        /// </summary>
        private void LoadData()
        {
            m_isLoading = true;
            // Load powerup modes.
            lstPowerup.Items.Clear();
            this.lstPowerup.Items.AddRange(m_General.PowerupModes.HumanReadableArray);
            // FindStringExact returns -1 when the model's string is not among the options, and
            // setting SelectedIndex to -1 leaves nothing selected.
            lstPowerup.SelectedIndex = lstPowerup.FindStringExact(m_General.PowerupMode);

            // Load consecutive number.
            txtConsNbr.Text = m_General.ConsecutiveNumber.ToString();

            // Load regulatory
            lstRegulatory.Items.Clear();
            this.lstRegulatory.Items.AddRange(m_General.Regulatorys.HumanReadableArray);
            lstRegulatory.SelectedIndex = lstRegulatory.FindStringExact(m_General.Regulatory);

            rpnBandList.Items.Clear();
            this.rpnBandList.Items.AddRange(m_General.RpnBandList.HumanReadableArray);
            rpnBandList.SelectedIndex = rpnBandList.FindStringExact(m_General.RpnBand);


            shutdownModeList.Items.Clear();
            this.shutdownModeList.Items.AddRange(m_General.ShutdownModeList.HumanReadableArray);
            shutdownModeList.SelectedIndex = shutdownModeList.FindStringExact(m_General.ShutdownMode);

            backlightList.Items.Clear();
            this.backlightList.Items.AddRange(m_General.BacklightList.HumanReadableArray);
            backlightList.SelectedIndex = backlightList.FindStringExact(m_General.Backlight);

            buzzerList.Items.Clear();
            this.buzzerList.Items.AddRange(m_General.BuzzerList.HumanReadableArray);
            buzzerList.SelectedIndex = buzzerList.FindStringExact(m_General.Buzzer);

            holdModeList.Items.Clear();
            this.holdModeList.Items.AddRange(m_General.HoldModeList.HumanReadableArray);
            holdModeList.SelectedIndex = holdModeList.FindStringExact(m_General.HoldMode);

            averageTimerList.Items.Clear();
            this.averageTimerList.Items.AddRange(m_General.AverageTimeList.HumanReadableArray);
            averageTimerList.SelectedIndex = averageTimerList.FindStringExact(m_General.AverageTime);

            holdTimerList.Items.Clear();
            this.holdTimerList.Items.AddRange(m_General.HoldTimeList.HumanReadableArray);
            holdTimerList.SelectedIndex = holdTimerList.FindStringExact(m_General.HoldTime);

            keylockList.Items.Clear();
            this.keylockList.Items.AddRange(m_General.KeylockList.HumanReadableArray);
            keylockList.SelectedIndex = keylockList.FindStringExact(m_General.Keylock);


            // ParseExact needs the model string to match the pattern exactly; under the invariant
            // culture the slashes are literal. A mismatch throws FormatException.
            datePicker.Value = DateTime.ParseExact(m_General.Date,
                "yyyy/MM/dd",
                CultureInfo.InvariantCulture);
            // A string holding only a time parses to that time on the current date; the picker's
            // Time format shows just the time part.
            timePicker.Value = DateTime.ParseExact(m_General.Time,
                "HH:mm:ss",
                CultureInfo.InvariantCulture);

            // Cleared last, so that from here on user changes reach m_General.
            m_isLoading = false;
        }

        /// <summary> Error Handler routine for Send to Indicator or Download</summary>
        /// <param name="Command">Command string being processed or executed</param>
        private bool DownloadScreenErrHandler(string Command)
        {
            // Returns false for every command string; it is handed to the data object as the
            // download error callback in SendToIndicator.
            return false;
        }

        /// <summary>
        /// Raised by AppSettings; it reapplies the tile image so the title bar follows the current
        /// settings.
        /// </summary>
        private void SettingsChanged(object sender, EventArgs e)
        {
            // User changed settings, update UI.
            lblTitle.TileImage = m_Settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex;
        }

        #region UI Control Event Handlers


        private void lstPowerup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
            // The stored value is the displayed string, the same form LoadData matches with
            // FindStringExact, so a choice reloads to the same item.
            m_General.PowerupMode = lstPowerup.SelectedItem.ToString();
        }

        private void txtConsNbrStart_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtConsNbrStart_Leave(object sender, EventArgs e)
        {

        }

        private void txtConsNbrStart_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void txtConsNbr_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_isLoading)
                    return;
                // Convert.ToInt32 throws on text that is not a number, on an empty box and on
                // values beyond Int32. In each case the catch shows an error and m_General keeps
                // its previous number. For example, typing "12a" over 42 leaves the model at 42.
                m_General.ConsecutiveNumber = Convert.ToInt32(txtConsNbr.Text, CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(txtConsNbr, "");
            }
            catch
            {
                // The catch uses the same message for every parse failure, whether the text is
                // non-numeric or too large.
                ErrorProvider1.SetIconAlignment(txtConsNbr, ErrorIconAlignment.MiddleLeft);
                ErrorProvider1.SetError(txtConsNbr, "Value out of range");
            }
        }

        private void txtConsNbr_Leave(object sender, EventArgs e)
        {
            // Replaces whatever is typed with the model's value. Text that failed to parse is
            // therefore reset to the last good number when focus leaves.
            txtConsNbr.Text = m_General.ConsecutiveNumber.ToString();
        }

        private void txtConsNbr_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Key code 8 is Backspace, which is always let through so a full box can still be
            // shortened.
            if (e.KeyChar == 8)
                return;

            // Once the text holds seven characters, every other key is marked handled and dropped.
            // This includes the case where a selection would be replaced.
            if (txtConsNbr.Text.Length >= CONS_NUMBER_LEN)
            {
                e.Handled = true;
            }
        }

        private void lstRegulatory_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
            m_General.Regulatory = lstRegulatory.SelectedItem.ToString();
        }

        private void shutdownModeList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            // For a ListBox, Text returns the selected item's string, so this stores the same
            // display form as SelectedItem.ToString() does above.
            m_General.ShutdownMode = shutdownModeList.Text;
        }

        private void backlightList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            m_General.Backlight = backlightList.Text;
        }

        private void buzzerList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            m_General.Buzzer = buzzerList.Text;
        }

        private void holdModeList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            m_General.HoldMode = holdModeList.Text;
        }

        private void averageTimerList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            m_General.AverageTime = averageTimerList.Text;
        }

        private void holdTimerList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            m_General.HoldTime = holdTimerList.Text;
        }

        private void keylockList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            m_General.Keylock = keylockList.Text;
        }

        private void rpnBandList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            m_General.RpnBand = rpnBandList.Text;
        }

        private void datePicker_ValueChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            // Written in the same invariant pattern that LoadData parses, so the value
            // round-trips.
            m_General.Date = datePicker.Value.ToString("yyyy/MM/dd",
                                                       System.Globalization.CultureInfo.InvariantCulture);
        }

        private void timePicker_ValueChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            // Uses a 24-hour pattern with seconds, matching the format LoadData parses.
            m_General.Time = timePicker.Value.ToString("HH:mm:ss",
                                                       System.Globalization.CultureInfo.InvariantCulture);
        }

        #endregion

        #region Implementation: IChildView

        /// <summary>
        /// ControllerGraphics shows the tabbed editor; any other view shows a read-only-style text
        /// dump. Layout is suspended so that adding or removing controls causes a single relayout.
        /// </summary>
        void EVTADOR.Revolution.Interfaces.IChildView.SetView(EVTADOR.Revolution.Interfaces.ChildViewType newView)
        {
            this.SuspendLayout();
            if (newView == EVTADOR.Revolution.Interfaces.ChildViewType.ControllerGraphics)
            {
                // remove text data view control, if available
                if (m_rtfTextView != null)
                {
                    m_rtfTextView.Visible = false;
                    // The box is removed from Panel2 before being disposed, and the field is reset
                    // to null so the next text-view switch builds a fresh box.
                    Panel2.Controls.Remove(m_rtfTextView);
                    m_rtfTextView.Dispose();
                    m_rtfTextView = null;
                }

                // it is attribute view, make sure it is visible
                tabSections.Visible = true;
            }
            else
            {
                // The text is taken from m_General only when the box is created. Asking for the
                // text view again while it is already shown does not refresh the text; switching
                // to graphics and back does.
                if (m_rtfTextView == null)
                {
                    // hide the attribute view
                    tabSections.Visible = false;

                    // create text data view
                    m_rtfTextView = new RichTextBox();
                    m_rtfTextView.Dock = DockStyle.Fill;
                    m_rtfTextView.BorderStyle = BorderStyle.None;
                    Panel2.Controls.Add(m_rtfTextView);

                    // load text data view
                    string Line = m_General.GetTextViewData();
                    m_rtfTextView.Text = Line;

                    m_rtfTextView.BackColor = SystemColors.Window;
                    m_rtfTextView.Visible = true;
                }
            }

            this.ResumeLayout(true);
        }
        #endregion

        #region Implementation: IReloadDefaults

        /// <summary>
        /// The model is reset first, then LoadData copies the new values into the controls;
        /// reversing the order would show the old values.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            ((IReloadDefaults)m_General).ReloadDefaults();
            LoadData();
        }
        #endregion

        #region Implementation: IChildPrint

        /// <summary>
        /// Printing uses only the data object's text, not the state of the controls.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            return ((IChildPrint)m_General).GetPrintData(pc);
        }
        #endregion

        #region Implementation: IChildSync

        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            // Wraps DownloadScreenErrHandler so the data object can report errors for each command
            // during the send.
            DownloadErrorHandlerCallback Callback =
                new DownloadErrorHandlerCallback(DownloadScreenErrHandler);
            return m_General.SendToIndicator(indicatorComm, Callback);
        }

        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            // LoadData runs whether or not the read succeeded, so the controls show whatever the
            // model holds afterwards.
            bool resultValue = m_General.GetFromIndicator(indicatorComm);
            LoadData();
            return resultValue;
        }
        #endregion

        #region Implementation: EVTADOR.Revolution.Interfaces.IClipboard

        /// <summary>
        /// Clipboard actions apply only when the focused control is a text box, such as the number
        /// fields or the text view. With nothing selected, Cut and Copy do nothing.
        /// </summary>
        void IClipboard.Cut()
        {
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase tb = (TextBoxBase)(this.ActiveControl);
                if (tb.SelectionLength > 0)
                    tb.Cut();
            }
        }

        void IClipboard.Copy()
        {
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase tb = (TextBoxBase)(this.ActiveControl);
                if (tb.SelectionLength > 0)
                    tb.Copy();
            }
        }

        void IClipboard.Paste()
        {
            if (this.ActiveControl is TextBoxBase)
            {
                // Paste runs only when the clipboard holds text, so other clipboard formats are
                // ignored.
                if (Clipboard.ContainsText())
                    ((TextBoxBase)(this.ActiveControl)).Paste();
            }
        }

        void IClipboard.Undo()
        {
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase tb = (TextBoxBase)(this.ActiveControl);
                if (tb.CanUndo)
                    tb.Undo();
            }
        }

        bool IClipboard.CanCut
        {
            get
            {
                return (this.ActiveControl is TextBoxBase &&
                         ((TextBoxBase)(this.ActiveControl)).SelectionLength > 0);
            }
        }

        bool IClipboard.CanCopy
        {
            get
            {
                return (this.ActiveControl is TextBoxBase &&
                         ((TextBoxBase)(this.ActiveControl)).SelectionLength > 0);
            }
        }

        /// <summary>
        /// Unlike the other Can properties, this checks only the clipboard and not which control is
        /// active.
        /// </summary>
        bool IClipboard.CanPaste
        {
            get
            {
                return Clipboard.ContainsText();
            }
        }

        bool IClipboard.CanUndo
        {
            get
            {
                return (this.ActiveControl is TextBoxBase &&
                         ((TextBoxBase)(this.ActiveControl)).CanUndo);
            }
        }

        #endregion
    }
}
