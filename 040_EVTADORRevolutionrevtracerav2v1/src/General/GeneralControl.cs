/*
 * Edits the indicator's general feature settings through a tabbed panel tied to a string-keyed
 * parameter store that the indicator supplies. The constructor fills the list boxes with each list
 * parameter's human-readable choices, then LoadData copies every stored value into its control
 * while m_isLoading is set, so the change handlers do not write those values back. After loading,
 * each TextChanged or SelectedIndexChanged handler parses the control's text into the store and
 * shows any failure on errorProvider1, and each Leave handler rewrites the text from the stored
 * value. Host requests for sync, default reset, printing, text view and clipboard arrive through
 * explicit interface members that delegate to the same store, reloading the controls after reads
 * and resets.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.revtracerav2.v1.Base;
using ListBox = System.Windows.Forms.ListBox;

namespace EVTADOR.Revolution.revtracerav2.v1.General
{
    /// <summary>
    /// A docked user control with a title strip on top and a panel below. The panel holds either
    /// the tab pages of editors or, in the text view, a read-only-style rich text dump of the same
    /// data.
    /// </summary>
    public class GeneralControl : UserControl, IChildView, IChildSync, IReloadDefaults, IChildPrint, IClipboard
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Every value this control shows or edits is read and written through this object's string
        /// indexer, for example m_generalData["CONSNUM"]. The list keys are cast to
        /// SerialCommandList to reach their parameter lists and machine values.
        /// </summary>
        private readonly GeneralData m_generalData;
        private readonly Indicator m_indicator;
        private readonly AppSettings m_settings;


        /// <summary>
        /// True only while LoadLists or LoadData fills controls. Each change handler checks it so
        /// that filling a control does not turn into a write to the store.
        /// </summary>
        private bool m_isLoading;
        /// <summary>
        /// Exists only while a view other than ControllerGraphics is active. SetView creates it and
        /// disposes it.
        /// </summary>
        private RichTextBox m_rtfTextView;
        internal System.Windows.Forms.Panel Panel1;
        internal TileLabel lblTitle;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox consecutiveNumber;
        private System.Windows.Forms.TextBox consecutiveNumberStart;
        private System.Windows.Forms.TextBox unitID;
        private System.Windows.Forms.ListBox regulatoryMode;
        private System.Windows.Forms.Button industrialOptionsButton;
        private System.Windows.Forms.ListBox regulatoryWording;
        private System.Windows.Forms.TabControl tabSections;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox cfgPassword;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox spPassword;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.ListBox zeroKeylockList;
        private System.Windows.Forms.ListBox unitsKeylockList;
        private System.Windows.Forms.ListBox printKeylockList;
        private System.Windows.Forms.ListBox tareKeylockList;
        private System.Windows.Forms.ListBox menuKeylockList;
        private System.Windows.Forms.ListBox grossNetKeylockList;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.ListBox clearKeyLockList;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.ListBox decimalPointKeyLockList;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.ListBox numberKeyLockList;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.ListBox keyboardLock;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.ListBox zeroKeyboardLock;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ListBox gravityAdjustListBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox latitudeTextBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox elevationTextBox;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox destLatitudeTextBox;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox destElevationTextBox;
        private TabPage softKeysTab;
        private Button downButton;
        private Button upButton;
        private Button removeButton;
        private Button addButton;
        private ListView selectedSoftkeys;
        private ColumnHeader columnHeader2;
        private ListView availableSoftkeys;
        private ColumnHeader columnHeader1;
        private Label label18;
        private TextBox keyPressTime;
        private Label label10;
        private TextBox keyPressInterval;
        private Label label26;
        private TextBox origGravFactor;
        private Label label20;
        private TextBox destGravFactor;
        private TabPage tabPage4;
        private Label label11;
        private TextBox bagOverweightValue;
        private CheckBox bagOverweightAlarmEnable;
        private Label label12;
        private TextBox bagOverweightMessage;
        private Label label13;
        private TextBox menuAccessDelay;

        /// <summary>
        /// The order matters: InitializeComponent must build the controls before anything touches
        /// them, and LoadLists must run before LoadData because LoadData selects list items by
        /// their exact text.
        /// </summary>
        public GeneralControl(Indicator indicator)
        {
            InitializeComponent();

            m_indicator = indicator;

            m_generalData = m_indicator.GeneralFeatures;

            // The handler is called once by hand so the title tile shows the current settings
            // immediately, not only after the first SettingsChanged event.
            m_settings = AppSettings.Create();
            m_settings.SettingsChanged += SettingsChanged;
            SettingsChanged(null, EventArgs.Empty);

            LoadLists();
            LoadData();
        }

        #region IChildPrint Members

        /// <summary>
        /// Returns an empty string unless the data object implements IChildPrint, in which case its
        /// own print text is passed through unchanged.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            var result = string.Empty;
            // GetInterface with ignoreCase true matches the interface by name alone, so the cast
            // on the next line relies on that name belonging to the same IChildPrint type.
            if (m_generalData.GetType().GetInterface("IChildPrint", true) != null)
            {
                result = ((IChildPrint)m_generalData).GetPrintData(pc);
            }
            return (result);
        }

        #endregion

        #region IChildSync Members

        /// <summary>
        /// Reads the values from the indicator into the store, then reloads every control so the
        /// screen matches. This member returns true whatever the read did.
        /// </summary>
        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            m_generalData.GetFromIndicator(indicatorComm, true);
            LoadData();
            // It is not critical that we enable the "Save Data" menu since
            // the individual parameters are updating the data.
            return (true);
        }

        /// <summary>
        /// The result comes straight from the store's send. The error callback passed here returns
        /// false for every command.
        /// </summary>
        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            return (m_generalData.SendToIndicator(indicatorComm, DownloadScreenErrHandler));
        }
        #endregion IChildSync Members

        #region IChildView Members

        /// <summary>
        /// Switches between the tab editors and a text dump. Layout is suspended so that removing,
        /// adding and hiding controls is laid out once, at ResumeLayout.
        /// </summary>
        void IChildView.SetView(ChildViewType newView)
        {
            SuspendLayout();

            if (newView == ChildViewType.ControllerGraphics)
            {
                // Leaving the text view disposes the rich text box, so the next text view builds a
                // new one with fresh text.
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
                // The text box is built only when none exists. Repeated non-graphics views keep
                // showing the text taken when it was first built and do not refresh it.
                if (m_rtfTextView == null)
                {
                    tabSections.Visible = false;

                    m_rtfTextView = new RichTextBox();
                    m_rtfTextView.Dock = DockStyle.Fill;
                    m_rtfTextView.BorderStyle = BorderStyle.None;
                    panel2.Controls.Add(m_rtfTextView);

                    var textData = m_generalData.GetTextViewData();
                    m_rtfTextView.Text = textData;
                    m_rtfTextView.BackColor = SystemColors.Window;
                    m_rtfTextView.Visible = true;
                }
            }

            ResumeLayout();
        }
        #endregion IChildView Members

        #region IClipboard Members

        /// <summary>
        /// Acts only when the focused control is a text box with a non-empty selection. Otherwise
        /// the call does nothing.
        /// </summary>
        void IClipboard.Copy()
        {
            var activeTextBox = ActiveControl as TextBoxBase;
            if (activeTextBox != null && activeTextBox.SelectionLength > 0)
            {
                activeTextBox.Copy();
            }
        }

        void IClipboard.Cut()
        {
            var activeTextBox = ActiveControl as TextBoxBase;
            if (activeTextBox != null && activeTextBox.SelectionLength > 0)
            {
                activeTextBox.Cut();
            }
        }

        /// <summary>
        /// Pastes only when a text box has focus and the clipboard holds text. CanPaste, below,
        /// checks only the clipboard and not which control has focus.
        /// </summary>
        void IClipboard.Paste()
        {
            var activeTextBox = ActiveControl as TextBoxBase;
            if (activeTextBox != null)
            {
                var dataObject = Clipboard.GetDataObject();
                if (dataObject != null && dataObject.GetDataPresent(DataFormats.Text))
                {
                    activeTextBox.Paste();
                }
            }
        }

        void IClipboard.Undo()
        {
            var activeTextBox = ActiveControl as TextBoxBase;
            if (activeTextBox != null && activeTextBox.CanUndo)
            {
                activeTextBox.Undo();
            }
        }

        bool IClipboard.CanCopy
        {
            get
            {
                var activeTextBox = ActiveControl as TextBoxBase;
                return (activeTextBox != null && activeTextBox.SelectionLength > 0);
            }
        }

        bool IClipboard.CanCut
        {
            get
            {
                var activeTextBox = ActiveControl as TextBoxBase;
                return (activeTextBox != null && activeTextBox.SelectionLength > 0);
            }
        }

        /// <summary>
        /// Unlike the other Can properties, this ignores the active control, so it can return true
        /// while Paste would do nothing.
        /// </summary>
        bool IClipboard.CanPaste
        {
            get
            {
                var dataObject = Clipboard.GetDataObject();
                return (dataObject != null && dataObject.GetDataPresent(DataFormats.Text));
            }
        }

        bool IClipboard.CanUndo
        {
            get
            {
                var activeTextBox = ActiveControl as TextBoxBase;
                return (activeTextBox != null && activeTextBox.CanUndo);
            }
        }

        #endregion IClipboard Members


        #region IReloadDefaults Members

        /// <summary>
        /// A direct cast, so this throws InvalidCastException if the data object does not implement
        /// IReloadDefaults. After the reset, LoadData pushes the default values into the controls.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            ((IReloadDefaults)m_generalData).ReloadDefaults();
            LoadData();
        }

        #endregion IReloadDefaults Members


        /// <summary>
        /// Does not consult m_isLoading. When LoadData sets Checked to a different state, this
        /// handler runs and stores that state as well.
        /// </summary>
        private void bagOverweightAlarmEnable_CheckedChanged(object sender, EventArgs e)
        {
            var cb = sender as CheckBox;
            if (cb != null)
            {
                var alarmCommand = (SerialCommandList)m_generalData["ALARM.ENABLE"];
                // Maps the check state to the machine token ON or OFF, then converts it to the
                // parameter list's human-readable form before assigning it, because Value is set
                // from display text.
                alarmCommand.Value = alarmCommand.ParameterList.GetHumanReadable(cb.Checked ? "ON" : "OFF");
            }
        }

        /// <summary>
        /// Replaces whatever the user typed with the stored value. Setting Text raises TextChanged,
        /// which parses that text again and, if it parses, clears the error icon.
        /// </summary>
        private void consecutiveNumber_Leave(object sender, EventArgs e)
        {
            consecutiveNumber.Text = m_generalData["CONSNUM"].ToString(System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Example: typing "12a" makes int.Parse throw FormatException, so the stored value stays
        /// as it was and the message appears beside the box. Leaving the box then restores the last
        /// accepted number. The 0 to 9999999 range on the label is not checked here.
        /// </summary>
        private void consecutiveNumber_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading == false)
            {
                try
                {
                    m_generalData["CONSNUM"].Value = int.Parse(consecutiveNumber.Text, System.Globalization.CultureInfo.CurrentCulture);
                    errorProvider1.SetError((Control)sender, string.Empty);
                }
                catch (Exception ex)
                {
                    // The catch also receives any exception thrown by the Value setter, so a
                    // rejected but well-formed number is reported the same way as a parse failure.
                    errorProvider1.SetError((Control)sender, ex.Message);
                }
            }
        }

        private void consecutiveNumberStart_Leave(object sender, EventArgs e)
        {
            consecutiveNumberStart.Text = m_generalData["CONSTUP"].ToString(System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Same parse, store and report pattern as consecutiveNumber, for the CONSTUP key.
        /// </summary>
        private void consecutiveNumberStart_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading == false)
            {
                try
                {
                    m_generalData["CONSTUP"].Value = int.Parse(consecutiveNumberStart.Text, System.Globalization.CultureInfo.CurrentCulture);
                    errorProvider1.SetError((Control)sender, string.Empty);
                }
                catch (Exception ex)
                {
                    errorProvider1.SetError((Control)sender, ex.Message);
                }
            }
        }

        private void destElevationTextBox_Leave(object sender, EventArgs e)
        {
            destElevationTextBox.Text = m_generalData["DEST.ELEV.LOC"].ToString(System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Parses with InvariantCulture, while the Leave handler formats the stored value with
        /// CurrentCulture. Negative input such as "-120" is accepted by int.Parse, and the label's
        /// -9999 to 9999 limit is not checked here.
        /// </summary>
        private void destElevationTextBox_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading == false)
            {
                try
                {
                    m_generalData["DEST.ELEV.LOC"].Value = int.Parse(destElevationTextBox.Text, System.Globalization.CultureInfo.InvariantCulture);
                    errorProvider1.SetError((Control)sender, string.Empty);
                }
                catch (Exception ex)
                {
                    errorProvider1.SetError((Control)sender, ex.Message);
                }
            }
        }

        private void destGravFactor_Leave(object sender, EventArgs e)
        {
            destGravFactor.Text = m_generalData["DEST.GRAV.LOC"].ToString(System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Parses a double in the current culture. For example, under a culture whose decimal
        /// separator is a comma, "9,80665" becomes 9.80665, and "9.80665" either fails or is read
        /// differently.
        /// </summary>
        private void destGravFactor_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading == false)
            {
                try
                {
                    m_generalData["DEST.GRAV.LOC"].Value = double.Parse(destGravFactor.Text, System.Globalization.CultureInfo.CurrentCulture);
                    errorProvider1.SetError((Control)sender, string.Empty);
                }
                catch (Exception ex)
                {
                    errorProvider1.SetError((Control)sender, ex.Message);
                }
            }

        }

        private void destLatitudeTextBox_Leave(object sender, EventArgs e)
        {
            destLatitudeTextBox.Text = m_generalData["DEST.LAT.LOC"].ToString(System.Globalization.CultureInfo.CurrentCulture);
        }

        private void destLatitudeTextBox_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading == false)
            {
                try
                {
                    m_generalData["DEST.LAT.LOC"].Value = int.Parse(destLatitudeTextBox.Text, System.Globalization.CultureInfo.InvariantCulture);
                    errorProvider1.SetError((Control)sender, string.Empty);
                }
                catch (Exception ex)
                {
                    errorProvider1.SetError((Control)sender, ex.Message);
                }
            }
        }

        /// <summary>
        /// Passed as the per-command error callback to SendToIndicator. It ignores the command and
        /// returns false for every command.
        /// </summary>
        private bool DownloadScreenErrHandler(string command)
        {
            return (false);
        }

        private void elevationTextBox_Leave(object sender, EventArgs e)
        {
            elevationTextBox.Text = m_generalData["ELEV.LOC"].ToString(System.Globalization.CultureInfo.CurrentCulture);
        }

        private void elevationTextBox_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading == false)
            {
                try
                {
                    m_generalData["ELEV.LOC"].Value = int.Parse(elevationTextBox.Text, System.Globalization.CultureInfo.InvariantCulture);
                    errorProvider1.SetError((Control)sender, string.Empty);
                }
                catch (Exception ex)
                {
                    errorProvider1.SetError((Control)sender, ex.Message);
                }
            }
        }

        /// <summary>
        /// Stores the chosen gravity mode, then re-enables or disables the latitude, elevation and
        /// factor boxes to match. During loading, LoadData calls SetOrigDestControls itself.
        /// </summary>
        private void gravityAdjustListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading == false)
            {
                m_generalData["LOCALE"].Value = gravityAdjustListBox.Text;
                SetOrigDestControls();
            }

        }

        /// <summary>
        /// The dialog is modal and gets this control as its owner. The using block disposes the
        /// form once the dialog closes.
        /// </summary>
        private void industrialOptionsButton_Click(object sender, EventArgs e)
        {
            using (var frm = new IndustrialModeDataForm(m_indicator))
            {
                frm.ShowDialog(this);
            }
        }

        private void keyboardLock_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading == false)
            {
                m_generalData["KYBDLK"].Value = keyboardLock.Text;
            }
        }

        private void keyPressInterval_Leave(object sender, EventArgs e)
        {
            keyPressInterval.Text = m_generalData["KHOLDINTERVAL"].ToString(System.Globalization.CultureInfo.CurrentCulture);
        }

        private void keyPressInterval_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading == false)
            {
                try
                {
                    m_generalData["KHOLDINTERVAL"].Value = int.Parse(keyPressInterval.Text, System.Globalization.CultureInfo.CurrentCulture);
                    errorProvider1.SetError((Control)sender, string.Empty);
                }
                catch (Exception ex)
                {
                    errorProvider1.SetError((Control)sender, ex.Message);
                }
            }
        }

        private void keyPressTime_Leave(object sender, EventArgs e)
        {
            keyPressTime.Text = m_generalData["KHOLDTIME"].ToString(System.Globalization.CultureInfo.CurrentCulture);
        }

        private void keyPressTime_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading == false)
            {
                try
                {
                    m_generalData["KHOLDTIME"].Value = int.Parse(keyPressTime.Text, System.Globalization.CultureInfo.CurrentCulture);
                    errorProvider1.SetError((Control)sender, string.Empty);
                }
                catch (Exception ex)
                {
                    errorProvider1.SetError((Control)sender, ex.Message);
                }
            }
        }

        private void latitudeTextBox_Leave(object sender, EventArgs e)
        {
            latitudeTextBox.Text = m_generalData["LAT.LOC"].ToString(System.Globalization.CultureInfo.CurrentCulture);
        }

        private void latitudeTextBox_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading == false)
            {
                try
                {
                    m_generalData["LAT.LOC"].Value = int.Parse(latitudeTextBox.Text, System.Globalization.CultureInfo.InvariantCulture);
                    errorProvider1.SetError((Control)sender, string.Empty);
                }
                catch (Exception ex)
                {
                    errorProvider1.SetError((Control)sender, ex.Message);
                }
            }
        }

        /// <summary>
        /// Copies every stored value into its control. m_isLoading is set for the whole method so
        /// that each assignment's TextChanged or SelectedIndexChanged does not write back, except
        /// for the checkbox, whose handler has no guard.
        /// </summary>
        private void LoadData()
        {
            m_isLoading = true;

            unitID.Text = m_generalData["UID"].ToString();
            // FindStringExact returns ListBox.NoMatches (-1) when the stored text is not one of
            // the loaded items, and assigning -1 clears the selection instead of throwing.
            regulatoryMode.SelectedIndex = regulatoryMode.FindStringExact(m_generalData["REGULAT"].ToString());
            regulatoryWording.SelectedIndex = regulatoryWording.FindStringExact(m_generalData["REGWORD"].ToString());
            consecutiveNumber.Text = m_generalData["CONSNUM"].ToString(System.Globalization.CultureInfo.CurrentCulture);
            consecutiveNumberStart.Text = m_generalData["CONSTUP"].ToString(System.Globalization.CultureInfo.CurrentCulture);
            keyboardLock.SelectedIndex = keyboardLock.FindStringExact(m_generalData["KYBDLK"].ToString());
            zeroKeyboardLock.SelectedIndex = zeroKeyboardLock.FindStringExact(m_generalData["ZERONLY"].ToString());
            keyPressInterval.Text = m_generalData["KHOLDINTERVAL"].ToString(System.Globalization.CultureInfo.CurrentCulture);
            keyPressTime.Text = m_generalData["KHOLDTIME"].ToString(System.Globalization.CultureInfo.CurrentCulture);
            menuAccessDelay.Text = m_generalData["MENUACCESSDELAY"].ToString(System.Globalization.CultureInfo.CurrentCulture);

            gravityAdjustListBox.SelectedIndex = gravityAdjustListBox.FindStringExact(m_generalData["LOCALE"].ToString());
            // These locale values use the parameterless ToString, while their Leave handlers use
            // the CurrentCulture overload.
            elevationTextBox.Text = m_generalData["ELEV.LOC"].ToString();
            latitudeTextBox.Text = m_generalData["LAT.LOC"].ToString();
            destElevationTextBox.Text = m_generalData["DEST.ELEV.LOC"].ToString();
            destLatitudeTextBox.Text = m_generalData["DEST.LAT.LOC"].ToString();
            destGravFactor.Text = m_generalData["DEST.GRAV.LOC"].ToString();
            origGravFactor.Text = m_generalData["GRAV.LOC"].ToString();
            // Must follow the gravity list's selection, because the enabled state of the boxes
            // depends on the selected item.
            SetOrigDestControls();

            // The checkbox is ticked when the machine value equals ON, ignoring case, so "on" and
            // "On" also tick it.
            bagOverweightAlarmEnable.Checked = String.Compare(((SerialCommandList)m_generalData["ALARM.ENABLE"]).MachineValue, "ON", true, System.Globalization.CultureInfo.InvariantCulture) == 0;
            bagOverweightValue.Text = m_generalData["ALARM.VALUE"].ToString();
            bagOverweightMessage.Text = m_generalData["ALARM.MESSAGE"].ToString();
            

            // Any exception thrown above leaves m_isLoading true, which makes every change handler
            // skip storing values afterward.
            m_isLoading = false;
        }

        /// <summary>
        /// Replaces the control's items with the command's human-readable choices. BeginUpdate and
        /// EndUpdate stop the control from redrawing for each added item.
        /// </summary>
        private void LoadList(ListControl listControl, SerialCommandList command)
        {
            var lb = listControl as ListBox;
            
            if (lb != null)
            {
                lb.BeginUpdate();
                lb.Items.Clear();
                lb.Items.AddRange(command.ParameterList.HumanReadableArray);
                lb.EndUpdate();
            }
            else
            {
                var cbo = listControl as ComboBox;
                if (cbo != null)
                {
                    cbo.BeginUpdate();
                    cbo.Items.Clear();
                    cbo.Items.AddRange(command.ParameterList.HumanReadableArray);
                    cbo.EndUpdate();
                }
                else
                {
                    // Any other ListControl is rejected with an exception, not ignored.
                    throw new ApplicationException("Control type must be a listbox or combobox");
                }
            }
        }

        /// <summary>
        /// Fills the five list controls that LoadData later selects into. Only these keys are cast
        /// to SerialCommandList here.
        /// </summary>
        private void LoadLists()
        {
            m_isLoading = true;

            LoadList(regulatoryMode, (SerialCommandList)m_generalData["REGULAT"]);
            LoadList(regulatoryWording, (SerialCommandList)m_generalData["REGWORD"]);
            LoadList(keyboardLock, (SerialCommandList)m_generalData["KYBDLK"]);
            LoadList(zeroKeyboardLock, (SerialCommandList)m_generalData["ZERONLY"]);
            LoadList(gravityAdjustListBox, (SerialCommandList)m_generalData["LOCALE"]);

            m_isLoading = false;
        }

        private void origGravFactor_Leave(object sender, EventArgs e)
        {
            origGravFactor.Text = m_generalData["GRAV.LOC"].ToString(System.Globalization.CultureInfo.CurrentCulture);
        }

        private void origGravFactor_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading == false)
            {
                try
                {
                    m_generalData["GRAV.LOC"].Value = double.Parse(origGravFactor.Text, System.Globalization.CultureInfo.CurrentCulture);
                    errorProvider1.SetError((Control)sender, string.Empty);
                }
                catch (Exception ex)
                {
                    errorProvider1.SetError((Control)sender, ex.Message);
                }
            }
        }

        /// <summary>
        /// Stores the chosen mode only when not loading, but it always refreshes the Industrial
        /// Options button. Because of that, LoadData's selection also sets the button's state.
        /// </summary>
        private void regulatoryMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading == false)
            {
                m_generalData["REGULAT"].Value = regulatoryMode.Text;
            }

            // Reads the stored machine value, not the displayed text, and enables the button only
            // for INDUST, compared ordinally and ignoring case.
            industrialOptionsButton.Enabled = String.Compare(((SerialCommandList)m_generalData["REGULAT"]).MachineValue, "INDUST", StringComparison.OrdinalIgnoreCase) == 0;

        }

        private void regulatoryWording_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading == false)
            {
                m_generalData["REGWORD"].Value = regulatoryWording.Text;
            }
        }

        /// <summary>
        /// Three states, chosen by the selected item's text: "Off" disables all six boxes, "On"
        /// enables the four latitude and elevation boxes, and any other text enables only the two
        /// gravity factor boxes.
        /// </summary>
        private void SetOrigDestControls()
        {
            // Convert.ToString turns a missing selection (null) into an empty string. No selection
            // therefore falls into the last branch, which enables the gravity factor boxes.
            if (Convert.ToString(gravityAdjustListBox.SelectedItem) == "Off")
            {
                latitudeTextBox.Enabled = false;
                elevationTextBox.Enabled = false;
                destLatitudeTextBox.Enabled = false;
                destElevationTextBox.Enabled = false;
                destGravFactor.Enabled = false;
                origGravFactor.Enabled = false;
            }
            else if (Convert.ToString(gravityAdjustListBox.SelectedItem) == "On")
            {
                latitudeTextBox.Enabled = true;
                elevationTextBox.Enabled = true;
                destLatitudeTextBox.Enabled = true;
                destElevationTextBox.Enabled = true;
                destGravFactor.Enabled = false;
                origGravFactor.Enabled = false;
            }
            else
            {
                // Reached for every item other than "Off" or "On", including no selection. Only
                // the directly entered gravity factors are editable here.
                latitudeTextBox.Enabled = false;
                elevationTextBox.Enabled = false;
                destLatitudeTextBox.Enabled = false;
                destElevationTextBox.Enabled = false;
                destGravFactor.Enabled = true;
                origGravFactor.Enabled = true;
            }
        }

        /// <summary>
        /// Applies the application's tile background image and index to the title label. The
        /// constructor calls it once, and the SettingsChanged event calls it on each change.
        /// </summary>
        private void SettingsChanged(object sender, EventArgs e)
        {
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;
        }

        private void unitID_Leave(object sender, EventArgs e)
        {
            unitID.Text = m_generalData["UID"].ToString();
        }

        /// <summary>
        /// The unit ID is stored as raw text with no parsing, so only an exception from the Value
        /// setter can put an error on the box.
        /// </summary>
        private void unitID_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading == false)
            {
                try
                {
                    m_generalData["UID"].Value = unitID.Text;
                    errorProvider1.SetError((Control)sender, string.Empty);
                }
                catch (Exception ex)
                {
                    errorProvider1.SetError((Control)sender, ex.Message);
                }
            }
        }

        private void zeroKeyboardLock_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading == false)
            {
                m_generalData["ZERONLY"].Value = zeroKeyboardLock.Text;
            }
        }

        /// <summary>
        /// The alarm weight is parsed as a double in the current culture. Its Leave handler writes
        /// the stored value back with the parameterless ToString.
        /// </summary>
        private void bagOverweightValue_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading == false)
            {
                try
                {
                    m_generalData["ALARM.VALUE"].Value = double.Parse(bagOverweightValue.Text, System.Globalization.CultureInfo.CurrentCulture);
                    errorProvider1.SetError((Control)sender, string.Empty);
                }
                catch (Exception ex)
                {
                    errorProvider1.SetError((Control)sender, ex.Message);
                }
            }
        }

        private void bagOverweightValue_Leave(object sender, EventArgs e)
        {
            bagOverweightValue.Text = m_generalData["ALARM.VALUE"].ToString();
        }

        private void bagOverweightMessage_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading == false)
            {
                try
                {
                    m_generalData["ALARM.MESSAGE"].Value = bagOverweightMessage.Text;
                    errorProvider1.SetError((Control)sender, string.Empty);
                }
                catch (Exception ex)
                {
                    errorProvider1.SetError((Control)sender, ex.Message);
                }
            }
        }

        private void bagOverweightMessage_Leave(object sender, EventArgs e)
        {
            bagOverweightMessage.Text = m_generalData["ALARM.MESSAGE"].ToString();
        }

        /// <summary>
        /// int.Parse without a culture uses the current culture. This box has no Leave handler, so
        /// invalid text stays in place after focus moves away.
        /// </summary>
        private void menuAccessDelay_TextChanged(object sender, EventArgs e)
        {
            if(m_isLoading == false)
            {
                try
                {
                    m_generalData["MENUACCESSDELAY"].Value = int.Parse(menuAccessDelay.Text);
                    errorProvider1.SetError((Control)sender, string.Empty);
                }
                catch (Exception ex)
                {
                    errorProvider1.SetError((Control)sender, ex.Message);
                }
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralControl));
            this.Panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tabSections = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.menuAccessDelay = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.keyPressTime = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.keyPressInterval = new System.Windows.Forms.TextBox();
            this.zeroKeyboardLock = new System.Windows.Forms.ListBox();
            this.label35 = new System.Windows.Forms.Label();
            this.keyboardLock = new System.Windows.Forms.ListBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.regulatoryWording = new System.Windows.Forms.ListBox();
            this.industrialOptionsButton = new System.Windows.Forms.Button();
            this.regulatoryMode = new System.Windows.Forms.ListBox();
            this.unitID = new System.Windows.Forms.TextBox();
            this.consecutiveNumberStart = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.consecutiveNumber = new System.Windows.Forms.TextBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.label20 = new System.Windows.Forms.Label();
            this.destGravFactor = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.origGravFactor = new System.Windows.Forms.TextBox();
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
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.label12 = new System.Windows.Forms.Label();
            this.bagOverweightMessage = new System.Windows.Forms.TextBox();
            this.bagOverweightAlarmEnable = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.bagOverweightValue = new System.Windows.Forms.TextBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.label19 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.spPassword = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cfgPassword = new System.Windows.Forms.TextBox();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.label23 = new System.Windows.Forms.Label();
            this.clearKeyLockList = new System.Windows.Forms.ListBox();
            this.label22 = new System.Windows.Forms.Label();
            this.decimalPointKeyLockList = new System.Windows.Forms.ListBox();
            this.label21 = new System.Windows.Forms.Label();
            this.numberKeyLockList = new System.Windows.Forms.ListBox();
            this.label34 = new System.Windows.Forms.Label();
            this.grossNetKeylockList = new System.Windows.Forms.ListBox();
            this.label33 = new System.Windows.Forms.Label();
            this.menuKeylockList = new System.Windows.Forms.ListBox();
            this.label32 = new System.Windows.Forms.Label();
            this.tareKeylockList = new System.Windows.Forms.ListBox();
            this.label31 = new System.Windows.Forms.Label();
            this.printKeylockList = new System.Windows.Forms.ListBox();
            this.label30 = new System.Windows.Forms.Label();
            this.unitsKeylockList = new System.Windows.Forms.ListBox();
            this.label29 = new System.Windows.Forms.Label();
            this.zeroKeylockList = new System.Windows.Forms.ListBox();
            this.softKeysTab = new System.Windows.Forms.TabPage();
            this.downButton = new System.Windows.Forms.Button();
            this.upButton = new System.Windows.Forms.Button();
            this.removeButton = new System.Windows.Forms.Button();
            this.addButton = new System.Windows.Forms.Button();
            this.selectedSoftkeys = new System.Windows.Forms.ListView();
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.availableSoftkeys = new System.Windows.Forms.ListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.Panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tabSections.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage5.SuspendLayout();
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
            this.lblTitle.Text = " Features";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel2
            // 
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
            this.tabSections.Controls.Add(this.tabPage2);
            this.tabSections.Controls.Add(this.tabPage4);
            this.tabSections.Location = new System.Drawing.Point(2, 4);
            this.tabSections.Name = "tabSections";
            this.tabSections.SelectedIndex = 0;
            this.tabSections.Size = new System.Drawing.Size(484, 420);
            this.tabSections.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.menuAccessDelay);
            this.tabPage1.Controls.Add(this.label13);
            this.tabPage1.Controls.Add(this.label18);
            this.tabPage1.Controls.Add(this.keyPressTime);
            this.tabPage1.Controls.Add(this.label10);
            this.tabPage1.Controls.Add(this.keyPressInterval);
            this.tabPage1.Controls.Add(this.zeroKeyboardLock);
            this.tabPage1.Controls.Add(this.label35);
            this.tabPage1.Controls.Add(this.keyboardLock);
            this.tabPage1.Controls.Add(this.label28);
            this.tabPage1.Controls.Add(this.label9);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.regulatoryWording);
            this.tabPage1.Controls.Add(this.industrialOptionsButton);
            this.tabPage1.Controls.Add(this.regulatoryMode);
            this.tabPage1.Controls.Add(this.unitID);
            this.tabPage1.Controls.Add(this.consecutiveNumberStart);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.consecutiveNumber);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(476, 394);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "General";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // menuAccessDelay
            // 
            this.menuAccessDelay.Location = new System.Drawing.Point(16, 319);
            this.menuAccessDelay.Name = "menuAccessDelay";
            this.menuAccessDelay.Size = new System.Drawing.Size(200, 21);
            this.menuAccessDelay.TabIndex = 48;
            this.menuAccessDelay.Text = "menuAccessDelay";
            this.menuAccessDelay.TextChanged += new System.EventHandler(this.menuAccessDelay_TextChanged);
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.Location = new System.Drawing.Point(16, 300);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(192, 16);
            this.label13.TabIndex = 47;
            this.label13.Text = "Menu Access Delay";
            // 
            // label18
            // 
            this.label18.BackColor = System.Drawing.Color.Transparent;
            this.label18.Location = new System.Drawing.Point(253, 300);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(220, 16);
            this.label18.TabIndex = 45;
            this.label18.Text = "Key Press Time (10 - 50)";
            // 
            // keyPressTime
            // 
            this.keyPressTime.Location = new System.Drawing.Point(253, 316);
            this.keyPressTime.Name = "keyPressTime";
            this.keyPressTime.Size = new System.Drawing.Size(200, 21);
            this.keyPressTime.TabIndex = 46;
            this.keyPressTime.Text = "keyPressTime";
            this.keyPressTime.TextChanged += new System.EventHandler(this.keyPressTime_TextChanged);
            this.keyPressTime.Leave += new System.EventHandler(this.keyPressTime_Leave);
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Location = new System.Drawing.Point(253, 252);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(220, 16);
            this.label10.TabIndex = 43;
            this.label10.Text = "Key Press Interval (1 - 100)";
            // 
            // keyPressInterval
            // 
            this.keyPressInterval.Location = new System.Drawing.Point(253, 268);
            this.keyPressInterval.Name = "keyPressInterval";
            this.keyPressInterval.Size = new System.Drawing.Size(200, 21);
            this.keyPressInterval.TabIndex = 44;
            this.keyPressInterval.Text = "keyPressInterval";
            this.keyPressInterval.TextChanged += new System.EventHandler(this.keyPressInterval_TextChanged);
            this.keyPressInterval.Leave += new System.EventHandler(this.keyPressInterval_Leave);
            // 
            // zeroKeyboardLock
            // 
            this.zeroKeyboardLock.Location = new System.Drawing.Point(253, 198);
            this.zeroKeyboardLock.Name = "zeroKeyboardLock";
            this.zeroKeyboardLock.Size = new System.Drawing.Size(200, 43);
            this.zeroKeyboardLock.TabIndex = 42;
            this.zeroKeyboardLock.SelectedIndexChanged += new System.EventHandler(this.zeroKeyboardLock_SelectedIndexChanged);
            // 
            // label35
            // 
            this.label35.BackColor = System.Drawing.Color.Transparent;
            this.label35.Location = new System.Drawing.Point(253, 182);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(200, 16);
            this.label35.TabIndex = 41;
            this.label35.Text = "Zero Enabled Keyboard Lock";
            // 
            // keyboardLock
            // 
            this.keyboardLock.Location = new System.Drawing.Point(253, 128);
            this.keyboardLock.Name = "keyboardLock";
            this.keyboardLock.Size = new System.Drawing.Size(200, 43);
            this.keyboardLock.TabIndex = 40;
            this.keyboardLock.SelectedIndexChanged += new System.EventHandler(this.keyboardLock_SelectedIndexChanged);
            // 
            // label28
            // 
            this.label28.BackColor = System.Drawing.Color.Transparent;
            this.label28.Location = new System.Drawing.Point(253, 112);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(200, 16);
            this.label28.TabIndex = 39;
            this.label28.Text = "Keyboard Lock";
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Location = new System.Drawing.Point(16, 203);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(192, 16);
            this.label9.TabIndex = 5;
            this.label9.Text = "Regulatory Wording";
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(16, 64);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(200, 16);
            this.label7.TabIndex = 2;
            this.label7.Text = "Regulatory Mode";
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(16, 16);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(200, 16);
            this.label5.TabIndex = 0;
            this.label5.Text = "Unit ID";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(253, 64);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(220, 16);
            this.label4.TabIndex = 9;
            this.label4.Text = "Consecutive Number Start (0 - 9999999)";
            // 
            // regulatoryWording
            // 
            this.regulatoryWording.Location = new System.Drawing.Point(16, 219);
            this.regulatoryWording.Name = "regulatoryWording";
            this.regulatoryWording.Size = new System.Drawing.Size(200, 56);
            this.regulatoryWording.TabIndex = 6;
            this.regulatoryWording.SelectedIndexChanged += new System.EventHandler(this.regulatoryWording_SelectedIndexChanged);
            // 
            // industrialOptionsButton
            // 
            this.industrialOptionsButton.Location = new System.Drawing.Point(104, 168);
            this.industrialOptionsButton.Name = "industrialOptionsButton";
            this.industrialOptionsButton.Size = new System.Drawing.Size(112, 24);
            this.industrialOptionsButton.TabIndex = 4;
            this.industrialOptionsButton.Text = "Industrial Options";
            this.industrialOptionsButton.Click += new System.EventHandler(this.industrialOptionsButton_Click);
            // 
            // regulatoryMode
            // 
            this.regulatoryMode.Location = new System.Drawing.Point(16, 80);
            this.regulatoryMode.Name = "regulatoryMode";
            this.regulatoryMode.Size = new System.Drawing.Size(200, 82);
            this.regulatoryMode.TabIndex = 3;
            this.regulatoryMode.SelectedIndexChanged += new System.EventHandler(this.regulatoryMode_SelectedIndexChanged);
            // 
            // unitID
            // 
            this.unitID.Location = new System.Drawing.Point(16, 32);
            this.unitID.Name = "unitID";
            this.unitID.Size = new System.Drawing.Size(200, 21);
            this.unitID.TabIndex = 1;
            this.unitID.Text = "textBox5";
            this.unitID.TextChanged += new System.EventHandler(this.unitID_TextChanged);
            this.unitID.Leave += new System.EventHandler(this.unitID_Leave);
            // 
            // consecutiveNumberStart
            // 
            this.consecutiveNumberStart.Location = new System.Drawing.Point(253, 80);
            this.consecutiveNumberStart.Name = "consecutiveNumberStart";
            this.consecutiveNumberStart.Size = new System.Drawing.Size(200, 21);
            this.consecutiveNumberStart.TabIndex = 10;
            this.consecutiveNumberStart.Text = "textBox4";
            this.consecutiveNumberStart.TextChanged += new System.EventHandler(this.consecutiveNumberStart_TextChanged);
            this.consecutiveNumberStart.Leave += new System.EventHandler(this.consecutiveNumberStart_Leave);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(253, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(200, 16);
            this.label2.TabIndex = 7;
            this.label2.Text = "Consecutive Number (0 - 9999999)";
            // 
            // consecutiveNumber
            // 
            this.consecutiveNumber.Location = new System.Drawing.Point(253, 32);
            this.consecutiveNumber.Name = "consecutiveNumber";
            this.consecutiveNumber.Size = new System.Drawing.Size(200, 21);
            this.consecutiveNumber.TabIndex = 8;
            this.consecutiveNumber.Text = "textBox2";
            this.consecutiveNumber.TextChanged += new System.EventHandler(this.consecutiveNumber_TextChanged);
            this.consecutiveNumber.Leave += new System.EventHandler(this.consecutiveNumber_Leave);
            // 
            // tabPage2
            // 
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
            this.tabPage2.Size = new System.Drawing.Size(476, 394);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Locale";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // label20
            // 
            this.label20.BackColor = System.Drawing.Color.Transparent;
            this.label20.Location = new System.Drawing.Point(13, 90);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(212, 16);
            this.label20.TabIndex = 25;
            this.label20.Text = "Destination Gravity Factor (9.0 - 9.99999)";
            // 
            // destGravFactor
            // 
            this.destGravFactor.Location = new System.Drawing.Point(13, 106);
            this.destGravFactor.Name = "destGravFactor";
            this.destGravFactor.Size = new System.Drawing.Size(200, 21);
            this.destGravFactor.TabIndex = 26;
            this.destGravFactor.Text = "destGravFactor";
            this.destGravFactor.TextChanged += new System.EventHandler(this.destGravFactor_TextChanged);
            this.destGravFactor.Leave += new System.EventHandler(this.destGravFactor_Leave);
            // 
            // label26
            // 
            this.label26.BackColor = System.Drawing.Color.Transparent;
            this.label26.Location = new System.Drawing.Point(13, 139);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(212, 16);
            this.label26.TabIndex = 27;
            this.label26.Text = "Origin Gravity Factor (9.0 - 9.99999)";
            // 
            // origGravFactor
            // 
            this.origGravFactor.Location = new System.Drawing.Point(13, 155);
            this.origGravFactor.Name = "origGravFactor";
            this.origGravFactor.Size = new System.Drawing.Size(200, 21);
            this.origGravFactor.TabIndex = 28;
            this.origGravFactor.Text = "origGravFactor";
            this.origGravFactor.TextChanged += new System.EventHandler(this.origGravFactor_TextChanged);
            this.origGravFactor.Leave += new System.EventHandler(this.origGravFactor_Leave);
            // 
            // label25
            // 
            this.label25.BackColor = System.Drawing.Color.Transparent;
            this.label25.Location = new System.Drawing.Point(13, 343);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(200, 16);
            this.label25.TabIndex = 23;
            this.label25.Text = "Destination Elevation (-9999 - 9999)";
            // 
            // destElevationTextBox
            // 
            this.destElevationTextBox.Location = new System.Drawing.Point(13, 359);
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
            this.label24.Location = new System.Drawing.Point(13, 294);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(200, 16);
            this.label24.TabIndex = 21;
            this.label24.Text = "Destination Latitude  (0 - 90)";
            // 
            // destLatitudeTextBox
            // 
            this.destLatitudeTextBox.Location = new System.Drawing.Point(13, 310);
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
            this.label6.Location = new System.Drawing.Point(13, 242);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(200, 16);
            this.label6.TabIndex = 19;
            this.label6.Text = "Origin Elevation  (-9999 - 9999)";
            // 
            // elevationTextBox
            // 
            this.elevationTextBox.Location = new System.Drawing.Point(13, 261);
            this.elevationTextBox.Name = "elevationTextBox";
            this.elevationTextBox.Size = new System.Drawing.Size(200, 21);
            this.elevationTextBox.TabIndex = 20;
            this.elevationTextBox.Text = "origElevation";
            this.elevationTextBox.TextChanged += new System.EventHandler(this.elevationTextBox_TextChanged);
            this.elevationTextBox.Leave += new System.EventHandler(this.elevationTextBox_Leave);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(13, 188);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(200, 16);
            this.label3.TabIndex = 17;
            this.label3.Text = "Origin Latitude  (0 - 90)";
            // 
            // latitudeTextBox
            // 
            this.latitudeTextBox.Location = new System.Drawing.Point(13, 204);
            this.latitudeTextBox.Name = "latitudeTextBox";
            this.latitudeTextBox.Size = new System.Drawing.Size(200, 21);
            this.latitudeTextBox.TabIndex = 18;
            this.latitudeTextBox.Text = "origLatitude";
            this.latitudeTextBox.TextChanged += new System.EventHandler(this.latitudeTextBox_TextChanged);
            this.latitudeTextBox.Leave += new System.EventHandler(this.latitudeTextBox_Leave);
            // 
            // label16
            // 
            this.label16.BackColor = System.Drawing.Color.Transparent;
            this.label16.Location = new System.Drawing.Point(10, 18);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(200, 16);
            this.label16.TabIndex = 12;
            this.label16.Text = "Gravity Compensation";
            // 
            // gravityAdjustListBox
            // 
            this.gravityAdjustListBox.Location = new System.Drawing.Point(13, 35);
            this.gravityAdjustListBox.Name = "gravityAdjustListBox";
            this.gravityAdjustListBox.Size = new System.Drawing.Size(200, 43);
            this.gravityAdjustListBox.TabIndex = 13;
            this.gravityAdjustListBox.SelectedIndexChanged += new System.EventHandler(this.gravityAdjustListBox_SelectedIndexChanged);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.label12);
            this.tabPage4.Controls.Add(this.bagOverweightMessage);
            this.tabPage4.Controls.Add(this.bagOverweightAlarmEnable);
            this.tabPage4.Controls.Add(this.label11);
            this.tabPage4.Controls.Add(this.bagOverweightValue);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(476, 394);
            this.tabPage4.TabIndex = 2;
            this.tabPage4.Text = "Bag Alarm";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Location = new System.Drawing.Point(26, 137);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(200, 16);
            this.label12.TabIndex = 5;
            this.label12.Text = "Bag Overweight Alarm Message";
            // 
            // bagOverweightMessage
            // 
            this.bagOverweightMessage.Location = new System.Drawing.Point(26, 153);
            this.bagOverweightMessage.Name = "bagOverweightMessage";
            this.bagOverweightMessage.Size = new System.Drawing.Size(200, 21);
            this.bagOverweightMessage.TabIndex = 6;
            this.bagOverweightMessage.TextChanged += new System.EventHandler(this.bagOverweightMessage_TextChanged);
            this.bagOverweightMessage.Leave += new System.EventHandler(this.bagOverweightMessage_Leave);
            // 
            // bagOverweightAlarmEnable
            // 
            this.bagOverweightAlarmEnable.AutoSize = true;
            this.bagOverweightAlarmEnable.Location = new System.Drawing.Point(29, 34);
            this.bagOverweightAlarmEnable.Name = "bagOverweightAlarmEnable";
            this.bagOverweightAlarmEnable.Size = new System.Drawing.Size(168, 17);
            this.bagOverweightAlarmEnable.TabIndex = 4;
            this.bagOverweightAlarmEnable.Text = "Bag Overweight Alarm Enable";
            this.bagOverweightAlarmEnable.UseVisualStyleBackColor = true;
            this.bagOverweightAlarmEnable.CheckedChanged += new System.EventHandler(this.bagOverweightAlarmEnable_CheckedChanged);
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Location = new System.Drawing.Point(26, 79);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(200, 16);
            this.label11.TabIndex = 2;
            this.label11.Text = "Bag Overweight Alarm Weight";
            // 
            // bagOverweightValue
            // 
            this.bagOverweightValue.Location = new System.Drawing.Point(26, 95);
            this.bagOverweightValue.Name = "bagOverweightValue";
            this.bagOverweightValue.Size = new System.Drawing.Size(200, 21);
            this.bagOverweightValue.TabIndex = 3;
            this.bagOverweightValue.TextChanged += new System.EventHandler(this.bagOverweightValue_TextChanged);
            this.bagOverweightValue.Leave += new System.EventHandler(this.bagOverweightValue_Leave);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.label19);
            this.tabPage3.Controls.Add(this.label8);
            this.tabPage3.Controls.Add(this.spPassword);
            this.tabPage3.Controls.Add(this.label1);
            this.tabPage3.Controls.Add(this.cfgPassword);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(476, 394);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Password";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // label19
            // 
            this.label19.BackColor = System.Drawing.Color.Transparent;
            this.label19.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label19.Location = new System.Drawing.Point(256, 24);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(200, 56);
            this.label19.TabIndex = 12;
            this.label19.Text = "All passwords are write only. The application will not display the current passwo" +
    "rd.";
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Location = new System.Drawing.Point(16, 64);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(200, 16);
            this.label8.TabIndex = 2;
            this.label8.Text = "Setpoint Password";
            // 
            // spPassword
            // 
            this.spPassword.Location = new System.Drawing.Point(16, 80);
            this.spPassword.Name = "spPassword";
            this.spPassword.Size = new System.Drawing.Size(200, 20);
            this.spPassword.TabIndex = 3;
            this.spPassword.Text = "textBox1";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(16, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(200, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Configuration Password";
            // 
            // cfgPassword
            // 
            this.cfgPassword.Location = new System.Drawing.Point(16, 32);
            this.cfgPassword.Name = "cfgPassword";
            this.cfgPassword.Size = new System.Drawing.Size(200, 20);
            this.cfgPassword.TabIndex = 1;
            this.cfgPassword.Text = "textBox1";
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.label23);
            this.tabPage5.Controls.Add(this.clearKeyLockList);
            this.tabPage5.Controls.Add(this.label22);
            this.tabPage5.Controls.Add(this.decimalPointKeyLockList);
            this.tabPage5.Controls.Add(this.label21);
            this.tabPage5.Controls.Add(this.numberKeyLockList);
            this.tabPage5.Controls.Add(this.label34);
            this.tabPage5.Controls.Add(this.grossNetKeylockList);
            this.tabPage5.Controls.Add(this.label33);
            this.tabPage5.Controls.Add(this.menuKeylockList);
            this.tabPage5.Controls.Add(this.label32);
            this.tabPage5.Controls.Add(this.tareKeylockList);
            this.tabPage5.Controls.Add(this.label31);
            this.tabPage5.Controls.Add(this.printKeylockList);
            this.tabPage5.Controls.Add(this.label30);
            this.tabPage5.Controls.Add(this.unitsKeylockList);
            this.tabPage5.Controls.Add(this.label29);
            this.tabPage5.Controls.Add(this.zeroKeylockList);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(476, 394);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "Keylocks";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // label23
            // 
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.Location = new System.Drawing.Point(253, 184);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(200, 16);
            this.label23.TabIndex = 16;
            this.label23.Text = "Clear Key";
            // 
            // clearKeyLockList
            // 
            this.clearKeyLockList.Location = new System.Drawing.Point(253, 200);
            this.clearKeyLockList.Name = "clearKeyLockList";
            this.clearKeyLockList.Size = new System.Drawing.Size(200, 30);
            this.clearKeyLockList.TabIndex = 17;
            // 
            // label22
            // 
            this.label22.BackColor = System.Drawing.Color.Transparent;
            this.label22.Location = new System.Drawing.Point(253, 128);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(200, 16);
            this.label22.TabIndex = 14;
            this.label22.Text = "Decimal Point";
            // 
            // decimalPointKeyLockList
            // 
            this.decimalPointKeyLockList.Location = new System.Drawing.Point(253, 144);
            this.decimalPointKeyLockList.Name = "decimalPointKeyLockList";
            this.decimalPointKeyLockList.Size = new System.Drawing.Size(200, 30);
            this.decimalPointKeyLockList.TabIndex = 15;
            // 
            // label21
            // 
            this.label21.BackColor = System.Drawing.Color.Transparent;
            this.label21.Location = new System.Drawing.Point(253, 72);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(200, 16);
            this.label21.TabIndex = 12;
            this.label21.Text = "Number Keys";
            // 
            // numberKeyLockList
            // 
            this.numberKeyLockList.Location = new System.Drawing.Point(253, 88);
            this.numberKeyLockList.Name = "numberKeyLockList";
            this.numberKeyLockList.Size = new System.Drawing.Size(200, 30);
            this.numberKeyLockList.TabIndex = 13;
            // 
            // label34
            // 
            this.label34.BackColor = System.Drawing.Color.Transparent;
            this.label34.Location = new System.Drawing.Point(19, 245);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(200, 16);
            this.label34.TabIndex = 8;
            this.label34.Text = "Gross/Net";
            // 
            // grossNetKeylockList
            // 
            this.grossNetKeylockList.Location = new System.Drawing.Point(19, 261);
            this.grossNetKeylockList.Name = "grossNetKeylockList";
            this.grossNetKeylockList.Size = new System.Drawing.Size(200, 30);
            this.grossNetKeylockList.TabIndex = 9;
            // 
            // label33
            // 
            this.label33.BackColor = System.Drawing.Color.Transparent;
            this.label33.Location = new System.Drawing.Point(256, 16);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(200, 16);
            this.label33.TabIndex = 10;
            this.label33.Text = "Menu";
            // 
            // menuKeylockList
            // 
            this.menuKeylockList.Location = new System.Drawing.Point(256, 32);
            this.menuKeylockList.Name = "menuKeylockList";
            this.menuKeylockList.Size = new System.Drawing.Size(200, 30);
            this.menuKeylockList.TabIndex = 11;
            // 
            // label32
            // 
            this.label32.BackColor = System.Drawing.Color.Transparent;
            this.label32.Location = new System.Drawing.Point(19, 184);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(200, 16);
            this.label32.TabIndex = 6;
            this.label32.Text = "Tare";
            // 
            // tareKeylockList
            // 
            this.tareKeylockList.Location = new System.Drawing.Point(19, 200);
            this.tareKeylockList.Name = "tareKeylockList";
            this.tareKeylockList.Size = new System.Drawing.Size(200, 30);
            this.tareKeylockList.TabIndex = 7;
            // 
            // label31
            // 
            this.label31.BackColor = System.Drawing.Color.Transparent;
            this.label31.Location = new System.Drawing.Point(19, 128);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(200, 16);
            this.label31.TabIndex = 4;
            this.label31.Text = "Print";
            // 
            // printKeylockList
            // 
            this.printKeylockList.Location = new System.Drawing.Point(19, 144);
            this.printKeylockList.Name = "printKeylockList";
            this.printKeylockList.Size = new System.Drawing.Size(200, 30);
            this.printKeylockList.TabIndex = 5;
            // 
            // label30
            // 
            this.label30.BackColor = System.Drawing.Color.Transparent;
            this.label30.Location = new System.Drawing.Point(19, 72);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(200, 16);
            this.label30.TabIndex = 2;
            this.label30.Text = "Units";
            // 
            // unitsKeylockList
            // 
            this.unitsKeylockList.Location = new System.Drawing.Point(19, 88);
            this.unitsKeylockList.Name = "unitsKeylockList";
            this.unitsKeylockList.Size = new System.Drawing.Size(200, 30);
            this.unitsKeylockList.TabIndex = 3;
            // 
            // label29
            // 
            this.label29.BackColor = System.Drawing.Color.Transparent;
            this.label29.Location = new System.Drawing.Point(16, 16);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(200, 16);
            this.label29.TabIndex = 0;
            this.label29.Text = "Zero";
            // 
            // zeroKeylockList
            // 
            this.zeroKeylockList.Location = new System.Drawing.Point(19, 32);
            this.zeroKeylockList.Name = "zeroKeylockList";
            this.zeroKeylockList.Size = new System.Drawing.Size(200, 30);
            this.zeroKeylockList.TabIndex = 1;
            // 
            // softKeysTab
            // 
            this.softKeysTab.Location = new System.Drawing.Point(0, 0);
            this.softKeysTab.Name = "softKeysTab";
            this.softKeysTab.Size = new System.Drawing.Size(200, 100);
            this.softKeysTab.TabIndex = 0;
            // 
            // downButton
            // 
            this.downButton.Location = new System.Drawing.Point(0, 0);
            this.downButton.Name = "downButton";
            this.downButton.Size = new System.Drawing.Size(75, 23);
            this.downButton.TabIndex = 0;
            // 
            // upButton
            // 
            this.upButton.Location = new System.Drawing.Point(0, 0);
            this.upButton.Name = "upButton";
            this.upButton.Size = new System.Drawing.Size(75, 23);
            this.upButton.TabIndex = 0;
            // 
            // removeButton
            // 
            this.removeButton.Location = new System.Drawing.Point(0, 0);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(75, 23);
            this.removeButton.TabIndex = 0;
            // 
            // addButton
            // 
            this.addButton.Location = new System.Drawing.Point(0, 0);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(75, 23);
            this.addButton.TabIndex = 0;
            // 
            // selectedSoftkeys
            // 
            this.selectedSoftkeys.HideSelection = false;
            this.selectedSoftkeys.Location = new System.Drawing.Point(0, 0);
            this.selectedSoftkeys.Name = "selectedSoftkeys";
            this.selectedSoftkeys.Size = new System.Drawing.Size(121, 97);
            this.selectedSoftkeys.TabIndex = 0;
            this.selectedSoftkeys.UseCompatibleStateImageBehavior = false;
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "");
            this.imageList2.Images.SetKeyName(1, "");
            this.imageList2.Images.SetKeyName(2, "");
            // 
            // availableSoftkeys
            // 
            this.availableSoftkeys.HideSelection = false;
            this.availableSoftkeys.Location = new System.Drawing.Point(0, 0);
            this.availableSoftkeys.Name = "availableSoftkeys";
            this.availableSoftkeys.Size = new System.Drawing.Size(121, 97);
            this.availableSoftkeys.TabIndex = 0;
            this.availableSoftkeys.UseCompatibleStateImageBehavior = false;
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
            // GeneralControl
            // 
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.Panel1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "GeneralControl";
            this.Size = new System.Drawing.Size(512, 472);
            this.Panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.tabSections.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Disposes designer components only when called from Dispose, not from a finalizer, then
        /// lets the base class release the control's handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removes the handler the constructor attached, so later settings changes no
                // longer call into this disposed control's title label.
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
