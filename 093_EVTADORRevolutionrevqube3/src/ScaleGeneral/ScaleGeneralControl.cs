/*
 * Edits the general scale settings of one indicator in a WinForms user control, binding list
 * boxes, text boxes and check boxes to named entries of the indicator's ScalesGeneral data. The
 * constructor fills the fixed option lists first and then copies current values into the controls.
 * LoadData repeats that copy after a pull from the indicator or a defaults reload. While loading,
 * m_isLoading is set so that change events raised by programmatic updates do not write back;
 * otherwise each event handler goes through a shared helper that writes the control's value into
 * the matching entry. The industrial group on the regulatory tab is enabled and filled only when
 * the regulatory entry's machine value is INDUST.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVTADOR.Revolution;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.revqube3.Base;
using System.Globalization;
using EVTADOR.Revolution.revqube3;

namespace EVTADOR.Revolution.revqube3.ScaleGeneral
{
    /// <summary>
    /// Implements the host's child-view contracts: syncing with the indicator, switching between
    /// the tabbed editor and a plain-text view, printing, reloading defaults and clipboard
    /// commands.
    /// </summary>
    public class ScaleGeneralControl : System.Windows.Forms.UserControl, IChildView, IChildSync, IReloadDefaults, IChildPrint, IClipboard
    {
        /// <summary>
        /// Settings object taken from the indicator at construction; every handler reads and writes
        /// entries in it by string key, such as "SMPRAT" or "REG.PRTMOT".
        /// </summary>
        readonly ScaleGeneralData m_scaleGeneralData;
        /// <summary>
        /// Indicator that owns the settings; kept only to reach ScalesGeneral during construction.
        /// </summary>
        readonly Indicator m_indicator;

        /// <summary>
        /// Application settings whose tile image and index are copied onto the title label; its
        /// SettingsChanged event is unhooked in Dispose.
        /// </summary>
        readonly AppSettings m_settings;

        /// <summary>
        /// True while code is pushing data into controls. Every Handle* method returns early when
        /// it is set, so SelectedIndexChanged, TextChanged and CheckedChanged events fired by
        /// loading do not write the displayed value back into the data.
        /// </summary>
        bool m_isLoading;
        /// <summary>
        /// Read-only text view created on demand by SetView; null whenever the tabbed graphics view
        /// is shown.
        /// </summary>
        System.Windows.Forms.RichTextBox m_rtfTextView;
        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.Panel Panel1;
        internal TileLabel lblTitle;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabControl tabSections;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ListBox gravityAdjustListBox;
        private System.Windows.Forms.TextBox elevationTextBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox latitudeTextBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox destElevationTextBox;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox destLatitudeTextBox;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox origGravFactor;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox destGravFactor;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.ListBox lb_SMPRAT;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tb_WARMUP;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox cb_PERSISTENT_TARE;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.ListBox AUDAGNCY;
        private System.Windows.Forms.Label label1;
        internal System.Windows.Forms.ListBox lb_REGULAT;
        private System.Windows.Forms.GroupBox gb_IndustrialSettings;
        private System.Windows.Forms.CheckBox cb_REG_NTARE;
        private System.Windows.Forms.TextBox tb_REG_UNDERLOAD;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ComboBox cb_REG_OVRBASE;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox cb_REG_RKTARE;
        private System.Windows.Forms.CheckBox cb_REG_PRTMOT;
        private System.Windows.Forms.ComboBox cb_REG_MTARE;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.CheckBox cb_REG_RTARE;
        private System.Windows.Forms.CheckBox cb_REG_TAREINMOTION;
        private System.Windows.Forms.CheckBox cb_REG_PRINTPT;
        private System.Windows.Forms.CheckBox cb_REG_ZEROINMOTION;
        private System.Windows.Forms.CheckBox cb_REG_ZTARE;
        private System.Windows.Forms.CheckBox cb_REG_AZTNET;
        private System.Windows.Forms.CheckBox cb_REG_KTARE;
        private System.Windows.Forms.CheckBox cb_REG_NEGTOTAL;
        private System.Windows.Forms.CheckBox cb_REG_MANUALCLEARTARE;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.CheckBox cb_REG_PRTEMUL;

        /// <summary>
        /// The order matters: InitializeComponent must create the controls before anything else
        /// touches them. LoadLists must fill the list items before LoadData, because LoadData
        /// selects entries by matching their text.
        /// </summary>
        public ScaleGeneralControl(Indicator indicator)
        {
            InitializeComponent();

            m_indicator = indicator;
            m_scaleGeneralData = m_indicator.ScalesGeneral;
            m_settings = AppSettings.Create();
            m_settings.SettingsChanged += SettingsChanged;

            // Applies the current tile settings once at start, since the event only fires on later
            // changes.
            SettingsChanged(null, EventArgs.Empty);
            LoadLists();
            LoadData();
        }

        /// <summary>
        /// Print text comes from the data object only when its runtime type implements IChildPrint.
        /// The interface lookup is by name and ignores case; if the type does not implement it, an
        /// empty string is returned.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            string printData = string.Empty;

            //see if this provides IChildPrint class.  generate printData from there.
            Type scaleGeneralType = m_scaleGeneralData.GetType();

            if (scaleGeneralType.GetInterface("IChildPrint", true) != null)
            {
                printData = ((IChildPrint)m_scaleGeneralData).GetPrintData(pc);
            }

            return printData;
        }
		
        /// <summary>
        /// Pulls values from the indicator into the data object, then refreshes every control from
        /// it. The method reports success in every case.
        /// </summary>
        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            m_scaleGeneralData.GetFromIndicator(indicatorComm, true);
            LoadData();
            return true;
        }

        /// <summary>
        /// Pushes the data object's values to the indicator, passing DownloadScreenErrHandler as
        /// the callback for a failing command; the result comes straight from the data object.
        /// </summary>
        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            return m_scaleGeneralData.SendToIndicator(indicatorComm, DownloadScreenErrHandler);
        }

        /// <summary>
        /// SuspendLayout and ResumeLayout wrap the swap so the panel lays out once after controls
        /// are added or removed.
        /// </summary>
        void IChildView.SetView(ChildViewType newView)
        {		
            this.SuspendLayout();
				
            // Returning to graphics removes the text box from panel2 before disposing it. Nulling
            // the field lets a later text-view request build a fresh one.
            if (newView == ChildViewType.ControllerGraphics)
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
            else
            {
                // The text box is built only when none exists, so repeating a text-view request
                // keeps the text captured on the first call. A null result from GetTextViewData
                // shows as an empty box.
                if (m_rtfTextView == null)
                {
                    tabSections.Visible = false;

                    m_rtfTextView = new System.Windows.Forms.RichTextBox();					
                    m_rtfTextView.Dock = DockStyle.Fill;
                    m_rtfTextView.BorderStyle = BorderStyle.None;
                    panel2.Controls.Add(m_rtfTextView);
					
                    string data = m_scaleGeneralData.GetTextViewData() ?? "";
                    m_rtfTextView.Text = data;
                    m_rtfTextView.BackColor = SystemColors.Window;
                    m_rtfTextView.Visible = true;
                }
            }

            this.ResumeLayout();
        }

        /// <summary>
        /// Every clipboard command acts only when the focused control is a TextBoxBase, which
        /// includes both TextBox and RichTextBox. Copy and Cut also need a non-empty selection.
        /// </summary>
        void IClipboard.Copy()
        {
            TextBoxBase box = this.ActiveControl as TextBoxBase;
            if(box != null && box.SelectionLength > 0)
            {
                box.Copy();
            }
        }

        void IClipboard.Cut()
        {
            TextBoxBase box = this.ActiveControl as TextBoxBase;
            if(box != null && box.SelectionLength > 0)
            {
                box.Cut();
            }
        }

        /// <summary>
        /// Pasting goes ahead only when the clipboard holds text, so images or files on the
        /// clipboard are ignored.
        /// </summary>
        void IClipboard.Paste()
        {
            TextBoxBase box = this.ActiveControl as TextBoxBase;
            if(box != null)
            {
                IDataObject dataObject = Clipboard.GetDataObject();
                if(dataObject != null && dataObject.GetDataPresent(DataFormats.Text))
                {
                    box.Paste();
                }
            }
        }

        /// <summary>
        /// Undo is forwarded only when the focused text box reports something to undo.
        /// </summary>
        void IClipboard.Undo()
        {
            TextBoxBase box = this.ActiveControl as TextBoxBase;
            if(box != null && box.CanUndo)
            {
                box.Undo();
            }
        }

        /// <summary>
        /// The Can* properties repeat the checks of the matching commands, so a menu enabled from
        /// them will not offer a command that would do nothing.
        /// </summary>
        bool IClipboard.CanCopy
        {
            get 
            {
                TextBoxBase box = this.ActiveControl as TextBoxBase;
                return (box != null && box.SelectionLength > 0);
            }
        }

        bool IClipboard.CanCut
        {
            get 
            {
                TextBoxBase box = this.ActiveControl as TextBoxBase;
                return (box != null && box.SelectionLength > 0);
            }
        }

        /// <summary>
        /// This depends only on the clipboard contents, not on which control has focus.
        /// </summary>
        bool IClipboard.CanPaste
        {
            get 
            {
                IDataObject dataObject = Clipboard.GetDataObject();
                return (dataObject != null && dataObject.GetDataPresent(DataFormats.Text));
            }
        }

        bool IClipboard.CanUndo
        {
            get 
            {
                TextBoxBase box = this.ActiveControl as TextBoxBase;
                return (box != null && box.CanUndo);
            }
        }
		
        /// <summary>
        /// The data object resets its own values; the controls are then reloaded so the screen
        /// matches. The cast throws if the data object does not implement IReloadDefaults.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            ((IReloadDefaults)m_scaleGeneralData).ReloadDefaults();
            LoadData();			
        }

        /// <summary>
        /// Returns false for any command string passed in by SendToIndicator.
        /// </summary>
        private bool DownloadScreenErrHandler(string command)
        {
            return false;
        }
        
        /// <summary>
        /// Copies every general-tab entry into its control. FindStringExact returns -1 when the
        /// stored text matches no item, and setting SelectedIndex to -1 leaves the list with
        /// nothing selected instead of throwing.
        /// </summary>
        void LoadData()
        {
            m_isLoading = true;

            AUDAGNCY.SelectedIndex = AUDAGNCY.FindStringExact(m_scaleGeneralData["AUDAGNCY"].ToString());
            lb_SMPRAT.SelectedIndex = lb_SMPRAT.FindStringExact(m_scaleGeneralData["SMPRAT"].ToString());
            tb_WARMUP.Text = m_scaleGeneralData["WARMUP"].ToString();
            // The check box reflects the entry's machine value, compared with "ON" ignoring case.
            // For example, "on" checks it, while "OFF" or any other value clears it.
            cb_PERSISTENT_TARE.Checked = String.Compare(((SerialCommandList)m_scaleGeneralData["PERSISTENTTARE"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

            gravityAdjustListBox.SelectedIndex = gravityAdjustListBox.FindStringExact(m_scaleGeneralData["LOCALE"].ToString());
            elevationTextBox.Text = m_scaleGeneralData["ELEV.LOC"].ToString();
            latitudeTextBox.Text = m_scaleGeneralData["LAT.LOC"].ToString();
            destElevationTextBox.Text = m_scaleGeneralData["DEST.ELEV.LOC"].ToString();
            destLatitudeTextBox.Text = m_scaleGeneralData["DEST.LAT.LOC"].ToString();
            destGravFactor.Text = m_scaleGeneralData["DEST.GRAV.LOC"].ToString();
            origGravFactor.Text = m_scaleGeneralData["GRAV.LOC"].ToString();

            // Runs after the gravity list selection is set, because it enables fields based on
            // that selection.
            SetOrigDestControls();
            LoadRegulatoryControls();

            m_isLoading = false;
        }

        /// <summary>
        /// Replaces the items of a ListBox or ComboBox with the command's human-readable choices.
        /// BeginUpdate and EndUpdate stop a repaint for each added item. Any other ListControl type
        /// throws an ApplicationException.
        /// </summary>
        void LoadListControl(ListControl listControl, SerialCommandList command)
        {
            ListBox listBox = listControl as ListBox;
            if (listBox != null)
            {
                listBox.BeginUpdate();
                listBox.Items.Clear();
                listBox.Items.AddRange (command.ParameterList.HumanReadableArray);
                listBox.EndUpdate();
                return;
            }

            ComboBox comboBox = listControl as ComboBox;
            if (comboBox != null)
            {
                comboBox.BeginUpdate();
                comboBox.Items.Clear();
                comboBox.Items.AddRange(command.ParameterList.HumanReadableArray);
                comboBox.EndUpdate();
                return;
            }

            throw new ApplicationException("Control type must be a listbox or combobox");
        }

        /// <summary>
        /// Fills the three general-tab lists whose choices do not change; the regulatory combo
        /// boxes are filled in LoadRegulatoryControls instead, since their contents depend on the
        /// chosen agency mode. The loading flag is set because clearing items can change the
        /// selection and raise SelectedIndexChanged.
        /// </summary>
        void LoadLists()
        {
            m_isLoading = true;
			
            LoadListControl(AUDAGNCY, (SerialCommandList)m_scaleGeneralData["AUDAGNCY"]);
            LoadListControl(lb_SMPRAT, (SerialCommandList)m_scaleGeneralData["SMPRAT"]);
            LoadListControl(gravityAdjustListBox, (SerialCommandList)m_scaleGeneralData["LOCALE"]);

            m_isLoading = false;
        }
		
        private void SettingsChanged(object sender, EventArgs e)
        {
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;
        }

        /// <summary>
        /// Stores a checked box as the entry's "ON" choice and an unchecked one as "OFF". The
        /// machine value is converted to its human-readable form before being assigned to Value.
        /// </summary>
        void HandleCheckBoxChange_ON_OFF(CheckBox box, string parameter)
        {
            if (m_isLoading || m_scaleGeneralData == null || box == null)
            {
                return;
            }

            SerialCommandList command = (SerialCommandList)m_scaleGeneralData[parameter];
            command.Value = command.ParameterList.GetHumanReadable(box.Checked ? "ON" : "OFF");
        }

        /// <summary>
        /// Same as the ON/OFF helper but with the machine values "YES" and "NO", which the
        /// regulatory check boxes use.
        /// </summary>
        void HandleCheckBoxChange_YES_NO(CheckBox box, string parameter)
        {
            if (m_isLoading || m_scaleGeneralData == null || box == null)
            {
                return;
            }

            SerialCommandList command = (SerialCommandList)m_scaleGeneralData[parameter];
            command.Value = command.ParameterList.GetHumanReadable(box.Checked ? "YES" : "NO");
        }

        /// <summary>
        /// Runs on each keystroke and parses the whole text with the current culture. A valid
        /// number is stored and the error icon cleared. Otherwise the data keeps its last value and
        /// an icon appears left of the box; for example, "12.5" or an empty box fails int.Parse and
        /// leaves the stored value unchanged.
        /// </summary>
        void HandleIntegerTextChanged(TextBox box, string command)
        {
            if (m_isLoading || m_scaleGeneralData == null || box == null)
            {
                return;
            }

            try
            {
                m_scaleGeneralData[command].Value = int.Parse(box.Text, CultureInfo.CurrentCulture);
                errorProvider1.SetError(box, string.Empty);
            }
            catch (Exception)
            {
                errorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
                errorProvider1.SetError(box, "Invalid Value");
            }
        }



        /// <summary>
        /// Same flow as the integer helper but with double.Parse. The decimal separator follows the
        /// current culture, so "9.80665" parses under en-US, while a comma-decimal culture expects
        /// "9,80665".
        /// </summary>
        void HandleDoubleTextChanged(TextBox box, string command)
        {
            if (m_isLoading || m_scaleGeneralData == null || box == null)
            {
                return;
            }

            try
            {
                m_scaleGeneralData[command].Value = double.Parse(box.Text, CultureInfo.CurrentCulture);
                errorProvider1.SetError(box, string.Empty);
            }
            catch (Exception)
            {
                errorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
                errorProvider1.SetError(box, "Invalid Value");
            }
        }

        /// <summary>
        /// Stores the control's displayed text, which is the human-readable choice, as the entry's
        /// value. With no selection the text is stored as it stands.
        /// </summary>
        void HandleListControlIndexChange(ListControl control, string command)
        {
            if (m_isLoading || m_scaleGeneralData == null || control == null)
            {
                return;
            }

            m_scaleGeneralData[command].Value = control.Text;
        }

        /// <summary>
        /// On focus loss the box is rewritten from the stored value and the error cleared. Invalid
        /// input therefore reverts to the last good value: if WARMUP holds 5 and the user types
        /// "abc", the box shows 5 again after leaving.
        /// </summary>
        void HandleValueLeave(TextBox box, string command)
        {
            if (m_isLoading || m_scaleGeneralData == null || box == null)
            {
                return;
            }

            box.Text = m_scaleGeneralData[command].ToString(CultureInfo.CurrentCulture);
            errorProvider1.SetError(box, string.Empty);
        }

        /// <summary>
        /// If nothing is selected, the enable state of the six fields is left as it was. Otherwise
        /// all six are disabled first, and then only the group that matches the selection is
        /// enabled.
        /// </summary>
        void SetOrigDestControls()
        {
            if (gravityAdjustListBox.SelectedItem == null)
            {
                return;
            }
            string selectedValue = gravityAdjustListBox.SelectedItem.ToString();
			
            latitudeTextBox.Enabled = false;
            elevationTextBox.Enabled = false;
            destLatitudeTextBox.Enabled = false;
            destElevationTextBox.Enabled = false;
            destGravFactor.Enabled = false;
            origGravFactor.Enabled = false;
			
            // "On" enables origin and destination latitude and elevation, while "Factor" enables
            // the two gravity factor boxes; any other choice leaves all six disabled. Both
            // comparisons ignore case.
            if (String.Equals(selectedValue, "On", StringComparison.InvariantCultureIgnoreCase))
            {
                latitudeTextBox.Enabled = true;
                elevationTextBox.Enabled = true;
                destLatitudeTextBox.Enabled = true;
                destElevationTextBox.Enabled = true;
            }
            else if (String.Equals(selectedValue, "Factor", StringComparison.InvariantCultureIgnoreCase))
            {
                destGravFactor.Enabled = true;
                origGravFactor.Enabled = true;
            }
        }

        #region Event Handlers

        /// <summary>
        /// Stores the new LOCALE choice, then updates which location fields may be edited. This
        /// runs even while loading, so the enable state also follows programmatic selection
        /// changes.
        /// </summary>
        private void gravityAdjustListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleListControlIndexChange(sender as ListBox, "LOCALE");
            SetOrigDestControls();
        }
        private void destGravFactor_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "DEST.GRAV.LOC");
        }

        private void destGravFactor_TextChanged(object sender, EventArgs e)
        {
            HandleDoubleTextChanged(sender as TextBox, "DEST.GRAV.LOC");
        }

        private void origGravFactor_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "GRAV.LOC");
        }

        private void origGravFactor_TextChanged(object sender, EventArgs e)
        {
            HandleDoubleTextChanged(sender as TextBox, "GRAV.LOC");
        }

        private void origLatitudeTextBox_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "LAT.LOC");
        }

        /// <summary>
        /// Latitude and elevation boxes are parsed as integers, whereas the gravity factor boxes
        /// above are parsed as doubles.
        /// </summary>
        private void origLatitudeTextBox_TextChanged(object sender, EventArgs e)
        {
            HandleIntegerTextChanged(sender as TextBox, "LAT.LOC");
        }

        private void origElevationTextBox_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "ELEV.LOC");
        }

        private void origElevationTextBox_TextChanged(object sender, EventArgs e)
        {
            HandleIntegerTextChanged(sender as TextBox, "ELEV.LOC");
        }

        private void destElevationTextBox_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "DEST.ELEV.LOC");
        }

        private void destElevationTextBox_TextChanged(object sender, EventArgs e)
        {
            HandleIntegerTextChanged(sender as TextBox, "DEST.ELEV.LOC");
        }

        private void destLatitudeTextBox_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "DEST.LAT.LOC");
        }

        private void destLatitudeTextBox_TextChanged(object sender, EventArgs e)
        {
            HandleIntegerTextChanged(sender as TextBox, "DEST.LAT.LOC");
        }

        private void lb_SMPRAT_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleListControlIndexChange(sender as ListBox, "SMPRAT");
        }

        /// <summary>
        /// Every text box is wired to the same pair of handlers: TextChanged validates and stores
        /// as the user types, and Leave puts the stored value back into the box.
        /// </summary>
        private void tb_WARMUP_TextChanged(object sender, EventArgs e)
        {
            HandleIntegerTextChanged(sender as TextBox, "WARMUP");
        }

        private void tb_WARMUP_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "WARMUP");
        }

        /// <summary>
        /// Persistent tare is the only check box stored as ON/OFF; all regulatory check boxes use
        /// YES/NO.
        /// </summary>
        private void cb_PERSISTENT_TARE_CheckedChanged(object sender, EventArgs e)
        {
            HandleCheckBoxChange_ON_OFF(sender as CheckBox, "PERSISTENTTARE");
        }

        #endregion

        #region Regulatory Controls

        /// <summary>
        /// Disabling the group box also disables every control inside it.
        /// </summary>
        void EnableRegulatoryControls(bool enable)
        {
            gb_IndustrialSettings.Enabled = enable;
        }

        /// <summary>
        /// Restores the caller's loading flag instead of clearing it. LoadData calls this while
        /// already loading, and the REGULAT handler calls it while not loading; forcing the flag to
        /// false would let the rest of LoadData write back into the data.
        /// </summary>
        void LoadRegulatoryControls()
        {
            if (m_scaleGeneralData != null)
            {
                bool wasLoading = m_isLoading;
                m_isLoading = true;

                // The REGULAT list is refilled and reselected on every call. Because the loading
                // flag is set, the SelectedIndexChanged this raises does not call back into this
                // method.
                LoadListControl(lb_REGULAT, (SerialCommandList)m_scaleGeneralData["REGULAT"]);
                lb_REGULAT.SelectedIndex = lb_REGULAT.FindStringExact(m_scaleGeneralData["REGULAT"].ToString());
				
                // INDUST, compared ignoring case, is the only machine value that enables the
                // industrial group. In that mode both combo boxes are refilled from their commands
                // and the check boxes follow the YES/NO machine values.
                if (String.Compare(((SerialCommandList)m_scaleGeneralData["REGULAT"]).MachineValue, "INDUST", true, CultureInfo.InvariantCulture) == 0)
                {
                    EnableRegulatoryControls(true);
                    LoadListControl(cb_REG_OVRBASE, (SerialCommandList)m_scaleGeneralData["REG.OVRBASE"]);
                    cb_REG_OVRBASE.SelectedIndex = cb_REG_OVRBASE.FindStringExact(m_scaleGeneralData["REG.OVRBASE"].ToString());
					
                    LoadListControl(cb_REG_MTARE, (SerialCommandList)m_scaleGeneralData["REG.MTARE"]);
                    cb_REG_MTARE.SelectedIndex = cb_REG_MTARE.FindStringExact(m_scaleGeneralData["REG.MTARE"].ToString());
					
                    tb_REG_UNDERLOAD.Text = m_scaleGeneralData["REG.UNDERLOAD"].ToString(CultureInfo.CurrentCulture);
					
                    cb_REG_PRTMOT.Checked = String.Compare(((SerialCommandList)m_scaleGeneralData["REG.PRTMOT"]).MachineValue, "YES", true, CultureInfo.InvariantCulture) == 0; 
                    cb_REG_TAREINMOTION.Checked = String.Compare(((SerialCommandList)m_scaleGeneralData["REG.TAREINMOTION"]).MachineValue, "YES", true, CultureInfo.InvariantCulture) == 0; 
                    cb_REG_ZEROINMOTION.Checked = String.Compare(((SerialCommandList)m_scaleGeneralData["REG.ZEROINMOTION"]).MachineValue, "YES", true, CultureInfo.InvariantCulture) == 0; 
                    cb_REG_ZTARE.Checked = String.Compare(((SerialCommandList)m_scaleGeneralData["REG.ZTARE"]).MachineValue, "YES", true, CultureInfo.InvariantCulture) == 0; 
                    cb_REG_NTARE.Checked = String.Compare(((SerialCommandList)m_scaleGeneralData["REG.NTARE"]).MachineValue, "YES", true, CultureInfo.InvariantCulture) == 0; 
                    cb_REG_KTARE.Checked = String.Compare(((SerialCommandList)m_scaleGeneralData["REG.KTARE"]).MachineValue, "YES", true, CultureInfo.InvariantCulture) == 0; 
                    cb_REG_MANUALCLEARTARE.Checked = String.Compare(((SerialCommandList)m_scaleGeneralData["REG.MANUALCLEARTARE"]).MachineValue, "YES", true, CultureInfo.InvariantCulture) == 0; 
                    cb_REG_NEGTOTAL.Checked = String.Compare(((SerialCommandList)m_scaleGeneralData["REG.NEGTOTAL"]).MachineValue, "YES", true, CultureInfo.InvariantCulture) == 0; 
                    cb_REG_AZTNET.Checked = String.Compare(((SerialCommandList)m_scaleGeneralData["REG.AZTNET"]).MachineValue, "YES", true, CultureInfo.InvariantCulture) == 0; 
                    cb_REG_PRINTPT.Checked = String.Compare(((SerialCommandList)m_scaleGeneralData["REG.PRINTPT"]).MachineValue, "YES", true, CultureInfo.InvariantCulture) == 0; 
                    cb_REG_RTARE.Checked = String.Compare(((SerialCommandList)m_scaleGeneralData["REG.RTARE"]).MachineValue, "YES", true, CultureInfo.InvariantCulture) == 0; 
                    cb_REG_RKTARE.Checked = String.Compare(((SerialCommandList)m_scaleGeneralData["REG.RKTARE"]).MachineValue, "YES", true, CultureInfo.InvariantCulture) == 0; 
                    cb_REG_PRTEMUL.Checked = String.Compare(((SerialCommandList)m_scaleGeneralData["REG.PRTEMUL"]).MachineValue, "YES", true, CultureInfo.InvariantCulture) == 0; 						
                }
                else
                {
                    // In any other mode the group is disabled and the combo boxes, underload box
                    // and check boxes are blanked. The stored REG.* entries are not changed,
                    // because the loading flag suppresses the handlers.
                    EnableRegulatoryControls(false);
                    cb_REG_OVRBASE.Text = "";
                    cb_REG_MTARE.Text = "";
                    tb_REG_UNDERLOAD.Text = "";
                    cb_REG_OVRBASE.Items.Clear();
                    cb_REG_MTARE.Items.Clear();
                    cb_REG_PRTMOT.Checked = false; 
                    cb_REG_TAREINMOTION.Checked = false; 
                    cb_REG_ZEROINMOTION.Checked = false; 
                    cb_REG_ZTARE.Checked = false; 
                    cb_REG_NTARE.Checked = false; 
                    cb_REG_KTARE.Checked = false; 
                    cb_REG_MANUALCLEARTARE.Checked = false; 
                    cb_REG_NEGTOTAL.Checked = false; 
                    cb_REG_AZTNET.Checked = false; 
                    cb_REG_PRINTPT.Checked = false; 
                    cb_REG_RTARE.Checked = false; 
                    cb_REG_RKTARE.Checked = false; 
                    cb_REG_PRTEMUL.Checked = false; 			
                }
					
                m_isLoading = wasLoading;
            }
        }

        private void AUDAGNCY_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleListControlIndexChange(sender as ListBox, "AUDAGNCY");
        }

        /// <summary>
        /// Stores the new agency mode, then rebuilds the industrial group to match it, but only for
        /// user changes. During loading the outer load already handles the group, and skipping the
        /// call prevents recursion.
        /// </summary>
        private void lb_REGULAT_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleListControlIndexChange(sender as ListControl, "REGULAT");
            if (!m_isLoading)
                LoadRegulatoryControls();
        }

        private void cb_REG_OVRBASE_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleListControlIndexChange(sender as ListControl, "REG.OVRBASE");
        }

        private void cb_REG_MTARE_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleListControlIndexChange(sender as ListControl, "REG.MTARE");
        }

        /// <summary>
        /// Underload is parsed as an integer, like WARMUP, and reverts to the stored value on
        /// Leave.
        /// </summary>
        private void tb_REG_UNDERLOAD_TextChanged(object sender, EventArgs e)
        {
            HandleIntegerTextChanged(sender as TextBox, "REG.UNDERLOAD");
        }

        private void tb_REG_UNDERLOAD_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "REG.UNDERLOAD");
        }

        /// <summary>
        /// The regulatory check boxes below all map straight to their REG.* entry as YES or NO.
        /// They only take effect on user clicks, since loading and the non-industrial reset run
        /// with the loading flag set.
        /// </summary>
        private void cb_REG_PRTMOT_CheckedChanged(object sender, EventArgs e)
        {
            HandleCheckBoxChange_YES_NO(sender as CheckBox, "REG.PRTMOT");
        }

        private void cb_REG_TAREINMOTION_CheckedChanged(object sender, EventArgs e)
        {
            HandleCheckBoxChange_YES_NO(sender as CheckBox, "REG.TAREINMOTION");
        }

        private void cb_REG_ZEROINMOTION_CheckedChanged(object sender, EventArgs e)
        {
            HandleCheckBoxChange_YES_NO(sender as CheckBox, "REG.ZEROINMOTION");
        }

        private void cb_REG_ZTARE_CheckedChanged(object sender, EventArgs e)
        {
            HandleCheckBoxChange_YES_NO(sender as CheckBox, "REG.ZTARE");
        }

        private void cb_REG_NTARE_CheckedChanged(object sender, EventArgs e)
        {
            HandleCheckBoxChange_YES_NO(sender as CheckBox, "REG.NTARE");
        }

        private void cb_REG_KTARE_CheckedChanged(object sender, EventArgs e)
        {
            HandleCheckBoxChange_YES_NO(sender as CheckBox, "REG.KTARE");
        }

        private void cb_REG_MANUALCLEARTARE_CheckedChanged(object sender, EventArgs e)
        {
            HandleCheckBoxChange_YES_NO(sender as CheckBox, "REG.MANUALCLEARTARE");
        }

        private void cb_REG_NEGTOTAL_CheckedChanged(object sender, EventArgs e)
        {
            HandleCheckBoxChange_YES_NO(sender as CheckBox, "REG.NEGTOTAL");
        }

        private void cb_REG_AZTNET_CheckedChanged(object sender, EventArgs e)
        {
            HandleCheckBoxChange_YES_NO(sender as CheckBox, "REG.AZTNET");
        }

        private void cb_REG_PRINTPT_CheckedChanged(object sender, EventArgs e)
        {
            HandleCheckBoxChange_YES_NO(sender as CheckBox, "REG.PRINTPT");
        }

        private void cb_REG_RTARE_CheckedChanged(object sender, EventArgs e)
        {
            HandleCheckBoxChange_YES_NO(sender as CheckBox, "REG.RTARE");
        }

        private void cb_REG_RKTARE_CheckedChanged(object sender, EventArgs e)
        {
            HandleCheckBoxChange_YES_NO(sender as CheckBox, "REG.RKTARE");
        }

        private void cb_REG_PRTEMUL_CheckedChanged(object sender, EventArgs e)
        {
            HandleCheckBoxChange_YES_NO(sender as CheckBox, "REG.PRTEMUL");
        }

        #endregion // Regulatory Controls

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScaleGeneralControl));
            this.Panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tabSections = new System.Windows.Forms.TabControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.cb_PERSISTENT_TARE = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tb_WARMUP = new System.Windows.Forms.TextBox();
            this.lb_SMPRAT = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.origGravFactor = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.destGravFactor = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.destElevationTextBox = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.destLatitudeTextBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.elevationTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.latitudeTextBox = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.gravityAdjustListBox = new System.Windows.Forms.ListBox();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.AUDAGNCY = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lb_REGULAT = new System.Windows.Forms.ListBox();
            this.gb_IndustrialSettings = new System.Windows.Forms.GroupBox();
            this.cb_REG_PRTEMUL = new System.Windows.Forms.CheckBox();
            this.cb_REG_NTARE = new System.Windows.Forms.CheckBox();
            this.tb_REG_UNDERLOAD = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.cb_REG_OVRBASE = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cb_REG_RKTARE = new System.Windows.Forms.CheckBox();
            this.cb_REG_PRTMOT = new System.Windows.Forms.CheckBox();
            this.cb_REG_MTARE = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.cb_REG_RTARE = new System.Windows.Forms.CheckBox();
            this.cb_REG_TAREINMOTION = new System.Windows.Forms.CheckBox();
            this.cb_REG_PRINTPT = new System.Windows.Forms.CheckBox();
            this.cb_REG_ZEROINMOTION = new System.Windows.Forms.CheckBox();
            this.cb_REG_ZTARE = new System.Windows.Forms.CheckBox();
            this.cb_REG_AZTNET = new System.Windows.Forms.CheckBox();
            this.cb_REG_KTARE = new System.Windows.Forms.CheckBox();
            this.cb_REG_NEGTOTAL = new System.Windows.Forms.CheckBox();
            this.cb_REG_MANUALCLEARTARE = new System.Windows.Forms.CheckBox();
            this.label19 = new System.Windows.Forms.Label();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.Panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tabSections.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.gb_IndustrialSettings.SuspendLayout();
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
            this.lblTitle.Text = " General Scale Settings  (Apply to all scales)";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.Controls.Add(this.tabSections);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 36);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(512, 480);
            this.panel2.TabIndex = 2;
            // 
            // tabSections
            // 
            this.tabSections.Controls.Add(this.tabPage2);
            this.tabSections.Controls.Add(this.tabPage1);
            this.tabSections.Location = new System.Drawing.Point(2, 4);
            this.tabSections.Name = "tabSections";
            this.tabSections.SelectedIndex = 0;
            this.tabSections.Size = new System.Drawing.Size(484, 473);
            this.tabSections.TabIndex = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.cb_PERSISTENT_TARE);
            this.tabPage2.Controls.Add(this.label4);
            this.tabPage2.Controls.Add(this.tb_WARMUP);
            this.tabPage2.Controls.Add(this.lb_SMPRAT);
            this.tabPage2.Controls.Add(this.label2);
            this.tabPage2.Controls.Add(this.label26);
            this.tabPage2.Controls.Add(this.origGravFactor);
            this.tabPage2.Controls.Add(this.label20);
            this.tabPage2.Controls.Add(this.destGravFactor);
            this.tabPage2.Controls.Add(this.label25);
            this.tabPage2.Controls.Add(this.destElevationTextBox);
            this.tabPage2.Controls.Add(this.label24);
            this.tabPage2.Controls.Add(this.destLatitudeTextBox);
            this.tabPage2.Controls.Add(this.label6);
            this.tabPage2.Controls.Add(this.elevationTextBox);
            this.tabPage2.Controls.Add(this.label3);
            this.tabPage2.Controls.Add(this.latitudeTextBox);
            this.tabPage2.Controls.Add(this.label16);
            this.tabPage2.Controls.Add(this.gravityAdjustListBox);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(476, 447);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "General Scale Settings";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // cb_PERSISTENT_TARE
            // 
            this.cb_PERSISTENT_TARE.AutoSize = true;
            this.cb_PERSISTENT_TARE.Location = new System.Drawing.Point(23, 212);
            this.cb_PERSISTENT_TARE.Name = "cb_PERSISTENT_TARE";
            this.cb_PERSISTENT_TARE.Size = new System.Drawing.Size(134, 17);
            this.cb_PERSISTENT_TARE.TabIndex = 71;
            this.cb_PERSISTENT_TARE.Text = "Enable Persistent Tare";
            this.cb_PERSISTENT_TARE.UseVisualStyleBackColor = true;
            this.cb_PERSISTENT_TARE.CheckedChanged += new System.EventHandler(this.cb_PERSISTENT_TARE_CheckedChanged);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(22, 154);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(200, 16);
            this.label4.TabIndex = 35;
            this.label4.Text = "Warmup Time (0 - 10 Minutes)";
            // 
            // tb_WARMUP
            // 
            this.tb_WARMUP.Location = new System.Drawing.Point(23, 172);
            this.tb_WARMUP.Name = "tb_WARMUP";
            this.tb_WARMUP.Size = new System.Drawing.Size(175, 21);
            this.tb_WARMUP.TabIndex = 36;
            this.tb_WARMUP.Text = "tb_WARMUP";
            this.tb_WARMUP.TextChanged += new System.EventHandler(this.tb_WARMUP_TextChanged);
            this.tb_WARMUP.Leave += new System.EventHandler(this.tb_WARMUP_Leave);
            // 
            // lb_SMPRAT
            // 
            this.lb_SMPRAT.Location = new System.Drawing.Point(23, 33);
            this.lb_SMPRAT.Name = "lb_SMPRAT";
            this.lb_SMPRAT.Size = new System.Drawing.Size(175, 108);
            this.lb_SMPRAT.TabIndex = 34;
            this.lb_SMPRAT.SelectedIndexChanged += new System.EventHandler(this.lb_SMPRAT_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(23, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(200, 16);
            this.label2.TabIndex = 33;
            this.label2.Text = "Sample Rate";
            // 
            // label26
            // 
            this.label26.BackColor = System.Drawing.Color.Transparent;
            this.label26.Location = new System.Drawing.Point(240, 87);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(212, 16);
            this.label26.TabIndex = 27;
            this.label26.Text = "Origin Gravity Factor (9.0 - 9.99999)";
            // 
            // origGravFactor
            // 
            this.origGravFactor.Location = new System.Drawing.Point(240, 105);
            this.origGravFactor.Name = "origGravFactor";
            this.origGravFactor.Size = new System.Drawing.Size(200, 21);
            this.origGravFactor.TabIndex = 28;
            this.origGravFactor.Text = "origGravFactor";
            this.origGravFactor.TextChanged += new System.EventHandler(this.origGravFactor_TextChanged);
            this.origGravFactor.Leave += new System.EventHandler(this.origGravFactor_Leave);
            // 
            // label20
            // 
            this.label20.BackColor = System.Drawing.Color.Transparent;
            this.label20.Location = new System.Drawing.Point(239, 136);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(212, 16);
            this.label20.TabIndex = 25;
            this.label20.Text = "Destination Gravity Factor (9.0 - 9.99999)";
            // 
            // destGravFactor
            // 
            this.destGravFactor.Location = new System.Drawing.Point(239, 154);
            this.destGravFactor.Name = "destGravFactor";
            this.destGravFactor.Size = new System.Drawing.Size(200, 21);
            this.destGravFactor.TabIndex = 26;
            this.destGravFactor.Text = "destGravFactor";
            this.destGravFactor.TextChanged += new System.EventHandler(this.destGravFactor_TextChanged);
            this.destGravFactor.Leave += new System.EventHandler(this.destGravFactor_Leave);
            // 
            // label25
            // 
            this.label25.BackColor = System.Drawing.Color.Transparent;
            this.label25.Location = new System.Drawing.Point(239, 337);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(200, 16);
            this.label25.TabIndex = 23;
            this.label25.Text = "Destination Elevation (-9999 - 9999)";
            // 
            // destElevationTextBox
            // 
            this.destElevationTextBox.Location = new System.Drawing.Point(240, 355);
            this.destElevationTextBox.Name = "destElevationTextBox";
            this.destElevationTextBox.Size = new System.Drawing.Size(200, 21);
            this.destElevationTextBox.TabIndex = 24;
            this.destElevationTextBox.Text = "destElevation";
            this.destElevationTextBox.TextChanged += new System.EventHandler(this.destElevationTextBox_TextChanged);
            this.destElevationTextBox.Leave += new System.EventHandler(this.destElevationTextBox_Leave);
            // 
            // label24
            // 
            this.label24.BackColor = System.Drawing.Color.Transparent;
            this.label24.Location = new System.Drawing.Point(239, 287);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(200, 16);
            this.label24.TabIndex = 21;
            this.label24.Text = "Destination Latitude  (0 - 90)";
            // 
            // destLatitudeTextBox
            // 
            this.destLatitudeTextBox.Location = new System.Drawing.Point(240, 305);
            this.destLatitudeTextBox.Name = "destLatitudeTextBox";
            this.destLatitudeTextBox.Size = new System.Drawing.Size(200, 21);
            this.destLatitudeTextBox.TabIndex = 22;
            this.destLatitudeTextBox.Text = "destLatitude";
            this.destLatitudeTextBox.TextChanged += new System.EventHandler(this.destLatitudeTextBox_TextChanged);
            this.destLatitudeTextBox.Leave += new System.EventHandler(this.destLatitudeTextBox_Leave);
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(238, 237);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(200, 16);
            this.label6.TabIndex = 19;
            this.label6.Text = "Origin Elevation  (-9999 - 9999)";
            // 
            // elevationTextBox
            // 
            this.elevationTextBox.Location = new System.Drawing.Point(240, 255);
            this.elevationTextBox.Name = "elevationTextBox";
            this.elevationTextBox.Size = new System.Drawing.Size(200, 21);
            this.elevationTextBox.TabIndex = 20;
            this.elevationTextBox.Text = "origElevation";
            this.elevationTextBox.TextChanged += new System.EventHandler(this.origElevationTextBox_TextChanged);
            this.elevationTextBox.Leave += new System.EventHandler(this.origElevationTextBox_Leave);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(239, 187);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(200, 16);
            this.label3.TabIndex = 17;
            this.label3.Text = "Origin Latitude  (0 - 90)";
            // 
            // latitudeTextBox
            // 
            this.latitudeTextBox.Location = new System.Drawing.Point(240, 205);
            this.latitudeTextBox.Name = "latitudeTextBox";
            this.latitudeTextBox.Size = new System.Drawing.Size(200, 21);
            this.latitudeTextBox.TabIndex = 18;
            this.latitudeTextBox.Text = "origLatitude";
            this.latitudeTextBox.TextChanged += new System.EventHandler(this.origLatitudeTextBox_TextChanged);
            this.latitudeTextBox.Leave += new System.EventHandler(this.origLatitudeTextBox_Leave);
            // 
            // label16
            // 
            this.label16.BackColor = System.Drawing.Color.Transparent;
            this.label16.Location = new System.Drawing.Point(237, 15);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(200, 16);
            this.label16.TabIndex = 12;
            this.label16.Text = "Gravity Compensation";
            // 
            // gravityAdjustListBox
            // 
            this.gravityAdjustListBox.Location = new System.Drawing.Point(240, 33);
            this.gravityAdjustListBox.Name = "gravityAdjustListBox";
            this.gravityAdjustListBox.Size = new System.Drawing.Size(200, 43);
            this.gravityAdjustListBox.TabIndex = 13;
            this.gravityAdjustListBox.SelectedIndexChanged += new System.EventHandler(this.gravityAdjustListBox_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.AUDAGNCY);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.lb_REGULAT);
            this.tabPage1.Controls.Add(this.gb_IndustrialSettings);
            this.tabPage1.Controls.Add(this.label19);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(476, 447);
            this.tabPage1.TabIndex = 2;
            this.tabPage1.Text = "Regulatory Settings";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // AUDAGNCY
            // 
            this.AUDAGNCY.Location = new System.Drawing.Point(23, 147);
            this.AUDAGNCY.Name = "AUDAGNCY";
            this.AUDAGNCY.Size = new System.Drawing.Size(175, 56);
            this.AUDAGNCY.TabIndex = 98;
            this.AUDAGNCY.SelectedIndexChanged += new System.EventHandler(this.AUDAGNCY_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(23, 129);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(175, 16);
            this.label1.TabIndex = 97;
            this.label1.Text = "Audit Agency";
            // 
            // lb_REGULAT
            // 
            this.lb_REGULAT.Location = new System.Drawing.Point(23, 33);
            this.lb_REGULAT.Name = "lb_REGULAT";
            this.lb_REGULAT.Size = new System.Drawing.Size(175, 82);
            this.lb_REGULAT.TabIndex = 96;
            this.lb_REGULAT.SelectedIndexChanged += new System.EventHandler(this.lb_REGULAT_SelectedIndexChanged);
            // 
            // gb_IndustrialSettings
            // 
            this.gb_IndustrialSettings.Controls.Add(this.cb_REG_PRTEMUL);
            this.gb_IndustrialSettings.Controls.Add(this.cb_REG_NTARE);
            this.gb_IndustrialSettings.Controls.Add(this.tb_REG_UNDERLOAD);
            this.gb_IndustrialSettings.Controls.Add(this.label18);
            this.gb_IndustrialSettings.Controls.Add(this.cb_REG_OVRBASE);
            this.gb_IndustrialSettings.Controls.Add(this.label5);
            this.gb_IndustrialSettings.Controls.Add(this.cb_REG_RKTARE);
            this.gb_IndustrialSettings.Controls.Add(this.cb_REG_PRTMOT);
            this.gb_IndustrialSettings.Controls.Add(this.cb_REG_MTARE);
            this.gb_IndustrialSettings.Controls.Add(this.label21);
            this.gb_IndustrialSettings.Controls.Add(this.cb_REG_RTARE);
            this.gb_IndustrialSettings.Controls.Add(this.cb_REG_TAREINMOTION);
            this.gb_IndustrialSettings.Controls.Add(this.cb_REG_PRINTPT);
            this.gb_IndustrialSettings.Controls.Add(this.cb_REG_ZEROINMOTION);
            this.gb_IndustrialSettings.Controls.Add(this.cb_REG_ZTARE);
            this.gb_IndustrialSettings.Controls.Add(this.cb_REG_AZTNET);
            this.gb_IndustrialSettings.Controls.Add(this.cb_REG_KTARE);
            this.gb_IndustrialSettings.Controls.Add(this.cb_REG_NEGTOTAL);
            this.gb_IndustrialSettings.Controls.Add(this.cb_REG_MANUALCLEARTARE);
            this.gb_IndustrialSettings.Location = new System.Drawing.Point(223, 13);
            this.gb_IndustrialSettings.Name = "gb_IndustrialSettings";
            this.gb_IndustrialSettings.Size = new System.Drawing.Size(235, 412);
            this.gb_IndustrialSettings.TabIndex = 95;
            this.gb_IndustrialSettings.TabStop = false;
            this.gb_IndustrialSettings.Text = "Industrial Mode Settings";
            // 
            // cb_REG_PRTEMUL
            // 
            this.cb_REG_PRTEMUL.AutoSize = true;
            this.cb_REG_PRTEMUL.Location = new System.Drawing.Point(19, 385);
            this.cb_REG_PRTEMUL.Name = "cb_REG_PRTEMUL";
            this.cb_REG_PRTEMUL.Size = new System.Drawing.Size(210, 17);
            this.cb_REG_PRTEMUL.TabIndex = 92;
            this.cb_REG_PRTEMUL.Text = "Allow Print with an  Emulated Load Cell";
            this.cb_REG_PRTEMUL.UseVisualStyleBackColor = true;
            this.cb_REG_PRTEMUL.CheckedChanged += new System.EventHandler(this.cb_REG_PRTEMUL_CheckedChanged);
            // 
            // cb_REG_NTARE
            // 
            this.cb_REG_NTARE.AutoSize = true;
            this.cb_REG_NTARE.Location = new System.Drawing.Point(19, 225);
            this.cb_REG_NTARE.Name = "cb_REG_NTARE";
            this.cb_REG_NTARE.Size = new System.Drawing.Size(148, 17);
            this.cb_REG_NTARE.TabIndex = 81;
            this.cb_REG_NTARE.Text = "Allow Zero/Negative Tare";
            this.cb_REG_NTARE.UseVisualStyleBackColor = true;
            this.cb_REG_NTARE.CheckedChanged += new System.EventHandler(this.cb_REG_NTARE_CheckedChanged);
            // 
            // tb_REG_UNDERLOAD
            // 
            this.tb_REG_UNDERLOAD.Location = new System.Drawing.Point(19, 116);
            this.tb_REG_UNDERLOAD.Name = "tb_REG_UNDERLOAD";
            this.tb_REG_UNDERLOAD.Size = new System.Drawing.Size(157, 21);
            this.tb_REG_UNDERLOAD.TabIndex = 76;
            this.tb_REG_UNDERLOAD.TextChanged += new System.EventHandler(this.tb_REG_UNDERLOAD_TextChanged);
            this.tb_REG_UNDERLOAD.Leave += new System.EventHandler(this.tb_REG_UNDERLOAD_Leave);
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(16, 100);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(170, 16);
            this.label18.TabIndex = 75;
            this.label18.Text = "Underload Limit (Display Divisions)";
            // 
            // cb_REG_OVRBASE
            // 
            this.cb_REG_OVRBASE.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_REG_OVRBASE.Location = new System.Drawing.Point(19, 34);
            this.cb_REG_OVRBASE.Name = "cb_REG_OVRBASE";
            this.cb_REG_OVRBASE.Size = new System.Drawing.Size(157, 21);
            this.cb_REG_OVRBASE.TabIndex = 74;
            this.cb_REG_OVRBASE.SelectedIndexChanged += new System.EventHandler(this.cb_REG_OVRBASE_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(16, 18);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(160, 16);
            this.label5.TabIndex = 73;
            this.label5.Text = "Overload Zero Base";
            // 
            // cb_REG_RKTARE
            // 
            this.cb_REG_RKTARE.AutoSize = true;
            this.cb_REG_RKTARE.Location = new System.Drawing.Point(19, 365);
            this.cb_REG_RKTARE.Name = "cb_REG_RKTARE";
            this.cb_REG_RKTARE.Size = new System.Drawing.Size(134, 17);
            this.cb_REG_RKTARE.TabIndex = 91;
            this.cb_REG_RKTARE.Text = "Round the Keyed Tare";
            this.cb_REG_RKTARE.UseVisualStyleBackColor = true;
            this.cb_REG_RKTARE.CheckedChanged += new System.EventHandler(this.cb_REG_RKTARE_CheckedChanged);
            // 
            // cb_REG_PRTMOT
            // 
            this.cb_REG_PRTMOT.AutoSize = true;
            this.cb_REG_PRTMOT.Location = new System.Drawing.Point(19, 145);
            this.cb_REG_PRTMOT.Name = "cb_REG_PRTMOT";
            this.cb_REG_PRTMOT.Size = new System.Drawing.Size(122, 17);
            this.cb_REG_PRTMOT.TabIndex = 77;
            this.cb_REG_PRTMOT.Text = "Allow Print in Motion";
            this.cb_REG_PRTMOT.UseVisualStyleBackColor = true;
            this.cb_REG_PRTMOT.CheckedChanged += new System.EventHandler(this.cb_REG_PRTMOT_CheckedChanged);
            // 
            // cb_REG_MTARE
            // 
            this.cb_REG_MTARE.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_REG_MTARE.Location = new System.Drawing.Point(19, 75);
            this.cb_REG_MTARE.Name = "cb_REG_MTARE";
            this.cb_REG_MTARE.Size = new System.Drawing.Size(157, 21);
            this.cb_REG_MTARE.TabIndex = 72;
            this.cb_REG_MTARE.SelectedIndexChanged += new System.EventHandler(this.cb_REG_MTARE_SelectedIndexChanged);
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(16, 59);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(160, 16);
            this.label21.TabIndex = 71;
            this.label21.Text = "Multiple Tare Action";
            // 
            // cb_REG_RTARE
            // 
            this.cb_REG_RTARE.AutoSize = true;
            this.cb_REG_RTARE.Location = new System.Drawing.Point(19, 345);
            this.cb_REG_RTARE.Name = "cb_REG_RTARE";
            this.cb_REG_RTARE.Size = new System.Drawing.Size(159, 17);
            this.cb_REG_RTARE.TabIndex = 90;
            this.cb_REG_RTARE.Text = "Round the Pushbutton Tare";
            this.cb_REG_RTARE.UseVisualStyleBackColor = true;
            this.cb_REG_RTARE.CheckedChanged += new System.EventHandler(this.cb_REG_RTARE_CheckedChanged);
            // 
            // cb_REG_TAREINMOTION
            // 
            this.cb_REG_TAREINMOTION.AutoSize = true;
            this.cb_REG_TAREINMOTION.Location = new System.Drawing.Point(19, 165);
            this.cb_REG_TAREINMOTION.Name = "cb_REG_TAREINMOTION";
            this.cb_REG_TAREINMOTION.Size = new System.Drawing.Size(122, 17);
            this.cb_REG_TAREINMOTION.TabIndex = 78;
            this.cb_REG_TAREINMOTION.Text = "Allow Tare in Motion";
            this.cb_REG_TAREINMOTION.UseVisualStyleBackColor = true;
            this.cb_REG_TAREINMOTION.CheckedChanged += new System.EventHandler(this.cb_REG_TAREINMOTION_CheckedChanged);
            // 
            // cb_REG_PRINTPT
            // 
            this.cb_REG_PRINTPT.AutoSize = true;
            this.cb_REG_PRINTPT.Location = new System.Drawing.Point(19, 325);
            this.cb_REG_PRINTPT.Name = "cb_REG_PRINTPT";
            this.cb_REG_PRINTPT.Size = new System.Drawing.Size(172, 17);
            this.cb_REG_PRINTPT.TabIndex = 87;
            this.cb_REG_PRINTPT.Text = "Add PT to Keyed Tare Printout";
            this.cb_REG_PRINTPT.UseVisualStyleBackColor = true;
            this.cb_REG_PRINTPT.CheckedChanged += new System.EventHandler(this.cb_REG_PRINTPT_CheckedChanged);
            // 
            // cb_REG_ZEROINMOTION
            // 
            this.cb_REG_ZEROINMOTION.AutoSize = true;
            this.cb_REG_ZEROINMOTION.Location = new System.Drawing.Point(19, 185);
            this.cb_REG_ZEROINMOTION.Name = "cb_REG_ZEROINMOTION";
            this.cb_REG_ZEROINMOTION.Size = new System.Drawing.Size(122, 17);
            this.cb_REG_ZEROINMOTION.TabIndex = 79;
            this.cb_REG_ZEROINMOTION.Text = "Allow Zero in Motion";
            this.cb_REG_ZEROINMOTION.UseVisualStyleBackColor = true;
            this.cb_REG_ZEROINMOTION.CheckedChanged += new System.EventHandler(this.cb_REG_ZEROINMOTION_CheckedChanged);
            // 
            // cb_REG_ZTARE
            // 
            this.cb_REG_ZTARE.AutoSize = true;
            this.cb_REG_ZTARE.Location = new System.Drawing.Point(19, 205);
            this.cb_REG_ZTARE.Name = "cb_REG_ZTARE";
            this.cb_REG_ZTARE.Size = new System.Drawing.Size(130, 17);
            this.cb_REG_ZTARE.TabIndex = 80;
            this.cb_REG_ZTARE.Text = "Remove Tare on Zero";
            this.cb_REG_ZTARE.UseVisualStyleBackColor = true;
            this.cb_REG_ZTARE.CheckedChanged += new System.EventHandler(this.cb_REG_ZTARE_CheckedChanged);
            // 
            // cb_REG_AZTNET
            // 
            this.cb_REG_AZTNET.AutoSize = true;
            this.cb_REG_AZTNET.Location = new System.Drawing.Point(19, 305);
            this.cb_REG_AZTNET.Name = "cb_REG_AZTNET";
            this.cb_REG_AZTNET.Size = new System.Drawing.Size(178, 17);
            this.cb_REG_AZTNET.TabIndex = 85;
            this.cb_REG_AZTNET.Text = "Auto-Zero Tracking on Net Zero";
            this.cb_REG_AZTNET.UseVisualStyleBackColor = true;
            this.cb_REG_AZTNET.CheckedChanged += new System.EventHandler(this.cb_REG_AZTNET_CheckedChanged);
            // 
            // cb_REG_KTARE
            // 
            this.cb_REG_KTARE.AutoSize = true;
            this.cb_REG_KTARE.Location = new System.Drawing.Point(19, 245);
            this.cb_REG_KTARE.Name = "cb_REG_KTARE";
            this.cb_REG_KTARE.Size = new System.Drawing.Size(151, 17);
            this.cb_REG_KTARE.TabIndex = 82;
            this.cb_REG_KTARE.Text = "Always Allow Keyed Tares";
            this.cb_REG_KTARE.UseVisualStyleBackColor = true;
            this.cb_REG_KTARE.CheckedChanged += new System.EventHandler(this.cb_REG_KTARE_CheckedChanged);
            // 
            // cb_REG_NEGTOTAL
            // 
            this.cb_REG_NEGTOTAL.AutoSize = true;
            this.cb_REG_NEGTOTAL.Location = new System.Drawing.Point(19, 285);
            this.cb_REG_NEGTOTAL.Name = "cb_REG_NEGTOTAL";
            this.cb_REG_NEGTOTAL.Size = new System.Drawing.Size(166, 17);
            this.cb_REG_NEGTOTAL.TabIndex = 84;
            this.cb_REG_NEGTOTAL.Text = "Allow Negative Total Weights";
            this.cb_REG_NEGTOTAL.UseVisualStyleBackColor = true;
            this.cb_REG_NEGTOTAL.CheckedChanged += new System.EventHandler(this.cb_REG_NEGTOTAL_CheckedChanged);
            // 
            // cb_REG_MANUALCLEARTARE
            // 
            this.cb_REG_MANUALCLEARTARE.AutoSize = true;
            this.cb_REG_MANUALCLEARTARE.Location = new System.Drawing.Point(19, 265);
            this.cb_REG_MANUALCLEARTARE.Name = "cb_REG_MANUALCLEARTARE";
            this.cb_REG_MANUALCLEARTARE.Size = new System.Drawing.Size(141, 17);
            this.cb_REG_MANUALCLEARTARE.TabIndex = 83;
            this.cb_REG_MANUALCLEARTARE.Text = "Allow Manual Clear Tare";
            this.cb_REG_MANUALCLEARTARE.UseVisualStyleBackColor = true;
            this.cb_REG_MANUALCLEARTARE.CheckedChanged += new System.EventHandler(this.cb_REG_MANUALCLEARTARE_CheckedChanged);
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(20, 16);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(174, 16);
            this.label19.TabIndex = 94;
            this.label19.Text = "Regulatory Agency";
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "");
            this.imageList2.Images.SetKeyName(1, "");
            this.imageList2.Images.SetKeyName(2, "");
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
            // ScaleGeneralControl
            // 
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.Panel1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ScaleGeneralControl";
            this.Size = new System.Drawing.Size(512, 516);
            this.Panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.tabSections.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.gb_IndustrialSettings.ResumeLayout(false);
            this.gb_IndustrialSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Unhooks SettingsChanged before disposing the designer components, so the settings object
        /// no longer calls into this control once it is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_settings.SettingsChanged -= SettingsChanged;
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
    }
}
