/*
 * Edits the indicator's general scale settings and regulatory settings on a two-tab form, reading
 * and writing each value by a string key on the data object taken from the Indicator. The
 * constructor fills the list controls, then LoadData copies model values into the controls while
 * m_isLoading is set. The flag keeps the change handlers quiet during loads, because those
 * handlers write control values back into the model. Each text box is parsed on every keystroke
 * and rewritten from the model when focus leaves it. Sync, print, default-reload and text-view
 * requests from the host go to the data object, and clipboard commands act on whichever text box
 * has focus.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev1280.v310.cyleDex3.Base;

namespace EVTADOR.Revolution.rev1280.v310.cyleDex3.ScaleGeneral
{
    /// <summary>
    /// The five host interfaces are implemented explicitly, so their members can be reached only
    /// through an interface reference, not through a ScaleGeneralControl variable.
    /// </summary>
    public class ScaleGeneralControl : UserControl, IChildView, IChildSync, IReloadDefaults, IChildPrint, IClipboard
    {
        #region Data Members

        /// <summary>
        /// Settings model taken from the Indicator and never reassigned, so every handler edits the
        /// same object that sync, print and default reload act on.
        /// </summary>
        private readonly ScaleGeneralData m_scaleGeneralData;
        /// <summary>
        /// Used only in the constructor, to reach ScalesGeneral.
        /// </summary>
        private readonly Indicator m_indicator;

        /// <summary>
        /// Source of the title tiling options. Its SettingsChanged event is subscribed in the
        /// constructor and removed in Dispose.
        /// </summary>
        private readonly AppSettings m_settings;

        #endregion
        #region Constructors & Destructors

        public ScaleGeneralControl(Indicator indicator)
        {
            // Must run first, because every control field used below is null until it does. The
            // handlers it attaches can already fire during the loads that follow.
            InitializeComponent();

            m_indicator = indicator;
            m_scaleGeneralData = m_indicator.ScalesGeneral;

            m_settings = AppSettings.Create();
            m_settings.SettingsChanged += SettingsChanged;

            // Applies the current tile settings at once instead of waiting for the first
            // SettingsChanged event.
            SettingsChanged(null, EventArgs.Empty);

            // LoadLists has to come before LoadData, because LoadData selects entries with
            // FindStringExact. On an empty list that returns -1 and would leave nothing selected.
            LoadLists();
            LoadData();
        }

        #endregion
        #region Implementation of IChildPrint

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            var result = string.Empty;
            // Checks at run time, ignoring case, whether the data object implements an interface
            // named IChildPrint. When it does not, an empty string is returned.
            if (null != m_scaleGeneralData.GetType().GetInterface("IChildPrint", true))
            {
                result = ((IChildPrint)m_scaleGeneralData).GetPrintData(pc);
            }
            return result;
        }

        #endregion
        #region Implementation of IChildSync

        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            // Reads values from the indicator into the model, then refreshes the controls. The
            // method returns true whatever the read did.
            m_scaleGeneralData.GetFromIndicator(indicatorComm, true);
            LoadData();
            return true;
        }

        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            // Sends the model to the indicator, with DownloadScreenErrHandler as the per-command
            // callback.
            return m_scaleGeneralData.SendToIndicator(indicatorComm, DownloadScreenErrHandler);
        }

        #endregion
        #region Implementation of IChildView

        /// <summary>
        /// Switches between the tabbed editor and a plain-text view of the model. The rich text box
        /// is created on leaving Standard and destroyed on returning, so a null m_rtfTextView marks
        /// the Standard view. Asking for the text view while one already exists keeps the old text
        /// and does not read the model again.
        /// </summary>
        void IChildView.SetView(ChildViewType newView)
        {
            SuspendLayout();

            if (newView == ChildViewType.Standard)
            {
                if(null != m_rtfTextView)
                {
                    m_rtfTextView.Visible = false;
                    // Removed from panel2 before Dispose, so the panel no longer holds a disposed
                    // control.
                    panel2.Controls.Remove(m_rtfTextView);
                    m_rtfTextView.Dispose();
                    m_rtfTextView = null;
                }
                tabSections.Visible = true;
            }
            else
            {
                if(null == m_rtfTextView)
                {
                    tabSections.Visible = false;
                    // Fill docking makes the text box cover panel2 in place of the hidden tabs.
                    m_rtfTextView = new RichTextBox {Dock = DockStyle.Fill, BorderStyle = BorderStyle.None};
                    panel2.Controls.Add(m_rtfTextView);
                    // A null text from the model becomes an empty string.
                    var txtView = m_scaleGeneralData.GetTextViewData() ?? "";
                    m_rtfTextView.Text = txtView;
                    m_rtfTextView.BackColor = SystemColors.Window;
                    m_rtfTextView.Visible = true;
                }
            }
            // ResumeLayout(true) lays the control out again at once, so the added or removed text
            // box shows immediately.
            ResumeLayout(true);
        }

        #endregion
        #region Implementation of IClipboard

        void IClipboard.Copy()
        {
            // ActiveControl is the focused child. If it is not a text box, or nothing is selected,
            // Copy does nothing.
            var textBoxBase = ActiveControl as TextBoxBase;
            if (null != textBoxBase && 0 < textBoxBase.SelectionLength)
            {
                textBoxBase.Copy();
            }
        }

        void IClipboard.Cut()
        {
            var textBoxBase = ActiveControl as TextBoxBase;
            if (null != textBoxBase && 0 < textBoxBase.SelectionLength)
            {
                textBoxBase.Cut();
            }
        }

        void IClipboard.Paste()
        {
            var textBox = ActiveControl as TextBoxBase;
            if (null != textBox)
            {
                // Pastes only when the clipboard holds text; other formats are ignored.
                var id = Clipboard.GetDataObject();
                if (null != id && id.GetDataPresent(DataFormats.Text))
                {
                    textBox.Paste();
                }
            }
        }

        void IClipboard.Undo()
        {
            var textBox = ActiveControl as TextBoxBase;
            if (null != textBox && textBox.CanUndo)
            {
                textBox.Undo();
            }
        }

        bool IClipboard.CanCopy
        {
            get
            {
                var textBox = ActiveControl as TextBoxBase;
                return (null != textBox && 0 < textBox.SelectionLength);
            }
        }

        bool IClipboard.CanCut
        {
            get
            {
                var textBox = ActiveControl as TextBoxBase;
                return (null != textBox && 0 < textBox.SelectionLength);
            }
        }

        bool IClipboard.CanPaste
        {
            get
            {
                // Unlike the other Can properties, this one does not look at the focused control.
                // It is true whenever the clipboard has text, even when Paste would then do
                // nothing.
                var id = Clipboard.GetDataObject();
                return (null != id && id.GetDataPresent(DataFormats.Text));
            }
        }

        bool IClipboard.CanUndo
        {
            get
            {
                var textBox = ActiveControl as TextBoxBase;
                return (null != textBox && textBox.CanUndo);
            }
        }

        #endregion
        #region Implementation of IReloadDefaults

        void IReloadDefaults.ReloadDefaults()
        {
            ((IReloadDefaults)m_scaleGeneralData).ReloadDefaults();
            // Refreshes the controls from the reset model. The sample rate, audit agency and
            // gravity lists keep the items loaded in the constructor.
            LoadData();
        }

        #endregion
        #region Public & Private

        /// <summary>
        /// Returns false for every command; the command text is not inspected.
        /// </summary>
        private bool DownloadScreenErrHandler(string command)
        {
            return false;
        }

        private void LoadData()
        {
            // Each assignment below raises TextChanged, SelectedIndexChanged or CheckedChanged.
            // Without this flag, those handlers would write every value straight back into the
            // model.
            m_isLoading = true;

            // If the model's text matches no list entry, FindStringExact returns -1, which clears
            // the selection instead of throwing.
            AUDAGNCY.SelectedIndex = AUDAGNCY.FindStringExact(m_scaleGeneralData["IQ3.AUDAGNCY"].ToString());
            lb_SMPRAT.SelectedIndex = lb_SMPRAT.FindStringExact(m_scaleGeneralData["IQ3.SMPRAT"].ToString());
            tb_WARMUP.Text = m_scaleGeneralData["IQ3.WARMUP"].ToString();
            // The box is checked only when the machine value equals ON, ignoring case. Any other
            // value, such as OFF, leaves it unchecked.
            cb_PERSISTENT_TARE.Checked = string.Compare(((SerialCommandList)m_scaleGeneralData["IQ3.PERSISTENTTARE"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

            gravityAdjustListBox.SelectedIndex = gravityAdjustListBox.FindStringExact(m_scaleGeneralData["IQ3.LOCALE"].ToString());
            elevationTextBox.Text = m_scaleGeneralData["IQ3.ELEV.LOC"].ToString();
            latitudeTextBox.Text = m_scaleGeneralData["IQ3.LAT.LOC"].ToString();
            destElevationTextBox.Text = m_scaleGeneralData["IQ3.DEST.ELEV.LOC"].ToString();
            destLatitudeTextBox.Text = m_scaleGeneralData["IQ3.DEST.LAT.LOC"].ToString();
            destGravFactor.Text = m_scaleGeneralData["IQ3.DEST.GRAV.LOC"].ToString();
            origGravFactor.Text = m_scaleGeneralData["IQ3.GRAV.LOC"].ToString();

            // Runs after the gravity selection is set, so the enabled state of the six gravity
            // fields matches it.
            SetOrigDestControls();

            // Called while m_isLoading is still true. LoadRegulatoryControls saves and restores
            // the flag, so it stays true until the line below.
            LoadRegulatoryControls();

            m_isLoading = false;
        }

        /// <summary>
        /// Fills a ListBox or ComboBox with the command's HumanReadableArray, replacing any earlier
        /// items; any other ListControl type throws ApplicationException. BeginUpdate and EndUpdate
        /// stop the control from repainting for each added item.
        /// </summary>
        private void LoadListControl(ListControl listControl, SerialCommandList command)
        {
            var lb = listControl as ListBox;
            if (null != lb)
            {
                lb.BeginUpdate();
                lb.Items.Clear();
                lb.Items.AddRange(command.ParameterList.HumanReadableArray);
                lb.EndUpdate();
            }
            else
            {
                var cb = listControl as ComboBox;
                if (null != cb)
                {
                    cb.BeginUpdate();
                    cb.Items.Clear();
                    cb.Items.AddRange(command.ParameterList.HumanReadableArray);
                    cb.EndUpdate();
                }
                else
                {
                    throw new ApplicationException("Control type must be a listbox or combobox");
                }
            }
        }

        private void LoadLists()
        {
            // Set because clearing and refilling a list can raise SelectedIndexChanged.
            m_isLoading = true;

            LoadListControl(AUDAGNCY, (SerialCommandList)m_scaleGeneralData["IQ3.AUDAGNCY"]);
            LoadListControl(lb_SMPRAT, (SerialCommandList)m_scaleGeneralData["IQ3.SMPRAT"]);
            LoadListControl(gravityAdjustListBox, (SerialCommandList)m_scaleGeneralData["IQ3.LOCALE"]);

            m_isLoading = false;

        }

        /// <summary>
        /// Copies the tile flag and image index to the title label. The constructor also calls it
        /// directly with a null sender.
        /// </summary>
        private void SettingsChanged(object sender, EventArgs e)
        {
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;
        }

        /// <summary>
        /// Writes a checkbox into a SerialCommandList: ON or OFF is passed through
        /// ParameterList.GetHumanReadable and the result becomes Value. It is skipped while
        /// loading, and when box is null, which happens if the sender is not a CheckBox.
        /// </summary>
        private void HandleCheckBoxChange_ON_OFF(CheckBox box, string parameter)
        {
            if (!m_isLoading && null != m_scaleGeneralData && null != box)
            {
                SerialCommandList scl = (SerialCommandList)m_scaleGeneralData[parameter];
                scl.Value = scl.ParameterList.GetHumanReadable(box.Checked ? "ON" : "OFF");
            }
        }

        /// <summary>
        /// Parses the box with the current culture on every text change. On success it stores the
        /// integer in the model and clears the error icon. Any failure, such as empty text, 12a or
        /// 3000000000 (beyond Int32 range), shows Invalid Value to the left of the box and leaves
        /// the model value unchanged. Only parsing is checked here; the ranges shown in the labels
        /// are not tested in this method.
        /// </summary>
        private void HandleIntegerTextChanged(TextBox box, string command)
        {
            if (!m_isLoading && null != m_scaleGeneralData && null != box)
            {
                try
                {
                    m_scaleGeneralData[command].Value = Int32.Parse(box.Text, NumberFormatInfo.CurrentInfo);
                    errorProvider1.SetError(box, string.Empty);
                }
                catch (Exception)
                {
                    errorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
                    errorProvider1.SetError(box, "Invalid Value");
                }
            }
        }

        private void HandleDoubleTextChanged(TextBox box, string command)
        {
            if (!m_isLoading && null != m_scaleGeneralData && null != box)
            {
                try
                {
                    // Uses the current culture. In a culture whose decimal separator is a comma,
                    // 9,80665 parses to 9.80665, and typing 9.80665 would not give that value.
                    var dblVal = Double.Parse(box.Text, NumberFormatInfo.CurrentInfo);
                    m_scaleGeneralData[command].Value = dblVal;
                    errorProvider1.SetError(box, string.Empty);
                }
                catch (Exception)
                {
                    errorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
                    errorProvider1.SetError(box, "Invalid Value");
                }
            }
        }

        /// <summary>
        /// Stores the control's displayed text, not its index, as the new value.
        /// </summary>
        private void HandleListControlIndexChange(ListControl control, string command)
        {
            if (!m_isLoading && null != m_scaleGeneralData && null != control)
             {
                 m_scaleGeneralData[command].Value = control.Text;
             }
        }

        /// <summary>
        /// Same as the ON/OFF handler, but the checkbox maps to YES or NO.
        /// </summary>
        private void HandleCheckBoxChange_YES_NO(CheckBox box, string parameter)
        {
            if (!m_isLoading && null != m_scaleGeneralData && null != box)
            {
                SerialCommandList scl = (SerialCommandList)m_scaleGeneralData[parameter];
                scl.Value = scl.ParameterList.GetHumanReadable(box.Checked ? "YES" : "NO");
            }
        }

        /// <summary>
        /// On leaving a text box, rewrites it from the model and clears the error icon, so an entry
        /// that failed to parse reverts to the last accepted value. Example: WARMUP holds 5, the
        /// user types 5x and tabs away, and the box shows 5 again. Setting Text raises TextChanged,
        /// which parses the formatted text and stores the same value again.
        /// </summary>
        private void HandleValueLeave(TextBox box, string command)
        {
            if (!m_isLoading && null != m_scaleGeneralData && null != box)
            {
                box.Text = m_scaleGeneralData[command].ToString(NumberFormatInfo.CurrentInfo);
                errorProvider1.SetError(box, string.Empty);
            }
        }

        /// <summary>
        /// Disables all six gravity inputs, then enables them by the selection, ignoring case. On
        /// enables the origin and destination latitude and elevation boxes; Factor enables both
        /// gravity factors. Any other selection leaves all six disabled, and with no selection
        /// nothing changes at all.
        /// </summary>
        private void SetOrigDestControls ()
        {
            if (gravityAdjustListBox.SelectedItem != null)
            {
                var currentSelection = gravityAdjustListBox.SelectedItem.ToString();

                latitudeTextBox.Enabled = false;
                elevationTextBox.Enabled = false;
                destLatitudeTextBox.Enabled = false;
                destElevationTextBox.Enabled = false;
                destGravFactor.Enabled = false;
                origGravFactor.Enabled = false;

                if (string.Equals(currentSelection, "On", StringComparison.InvariantCultureIgnoreCase))
                {
                    latitudeTextBox.Enabled = true;
                    elevationTextBox.Enabled = true;
                    destLatitudeTextBox.Enabled = true;
                    destElevationTextBox.Enabled = true;
                }
                else if (string.Equals(currentSelection, "Factor", StringComparison.InvariantCultureIgnoreCase))
                {
                    destGravFactor.Enabled = true;
                    origGravFactor.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Stores the new choice first, then updates which gravity fields can be edited.
        /// </summary>
        private void gravityAdjustListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleListControlIndexChange(sender as ListBox, "IQ3.LOCALE");
            SetOrigDestControls();
        }

        private void destGravFactor_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "IQ3.DEST.GRAV.LOC");
        }

        private void destGravFactor_TextChanged(object sender, EventArgs e)
        {
            HandleDoubleTextChanged(sender as TextBox, "IQ3.DEST.GRAV.LOC");
        }

        private void origGravFactor_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "IQ3.GRAV.LOC");
        }

        private void origGravFactor_TextChanged(object sender, EventArgs e)
        {
            HandleDoubleTextChanged(sender as TextBox, "IQ3.GRAV.LOC");
        }

        private void origLatitudeTextBox_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "IQ3.LAT.LOC");
        }

        /// <summary>
        /// Latitude and elevation are parsed as whole numbers, unlike the two gravity factors,
        /// which are parsed as doubles.
        /// </summary>
        private void origLatitudeTextBox_TextChanged(object sender, EventArgs e)
        {
            HandleIntegerTextChanged(sender as TextBox, "IQ3.LAT.LOC");
        }

        private void origElevationTextBox_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "IQ3.ELEV.LOC");
        }

        private void origElevationTextBox_TextChanged(object sender, EventArgs e)
        {
            HandleIntegerTextChanged(sender as TextBox, "IQ3.ELEV.LOC");
        }

        private void destElevationTextBox_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "IQ3.DEST.ELEV.LOC");
        }

        private void destElevationTextBox_TextChanged(object sender, EventArgs e)
        {
            HandleIntegerTextChanged(sender as TextBox, "IQ3.DEST.ELEV.LOC");
        }

        private void destLatitudeTextBox_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "IQ3.DEST.LAT.LOC");
        }

        private void destLatitudeTextBox_TextChanged(object sender, EventArgs e)
        {
            HandleIntegerTextChanged(sender as TextBox, "IQ3.DEST.LAT.LOC");
        }

        private void lb_SMPRAT_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleListControlIndexChange(sender as ListBox, "IQ3.SMPRAT");
        }

        private void tb_WARMUP_TextChanged(object sender, EventArgs e)
        {
            HandleIntegerTextChanged(sender as TextBox, "IQ3.WARMUP");
        }

        private void tb_WARMUP_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "IQ3.WARMUP");
        }

        private void cb_PERSISTENT_TARE_CheckedChanged(object sender, EventArgs e)
        {
            // Persistent tare maps to ON/OFF, unlike the regulatory boxes below, which map to
            // YES/NO.
            HandleCheckBoxChange_ON_OFF(sender as CheckBox, "IQ3.PERSISTENTTARE");
        }

        private void EnableRegulatoryControls(bool enable)
        {
            // Enabling or disabling the group box applies to every control inside it.
            gb_IndustrialSettings.Enabled = enable;
        }

        /// <summary>
        /// Rebuilds the regulatory tab from the model. The agency list is refilled and reselected.
        /// When its machine value is INDUST, the industrial group is enabled and filled; otherwise
        /// it is disabled, emptied and every box unchecked. Saving and restoring m_isLoading lets
        /// this run both inside LoadData and from lb_REGULAT_SelectedIndexChanged. It also keeps
        /// the clearing in the else branch from writing NO or empty values into the model.
        /// </summary>
        private void LoadRegulatoryControls()
        {
            if (null != m_scaleGeneralData)
            {
                var oldLoading = m_isLoading;
                m_isLoading = true;

                // Refilling lb_REGULAT can raise its SelectedIndexChanged. The handler sees
                // m_isLoading and neither writes the model nor calls this method again.
                LoadListControl(lb_REGULAT, (SerialCommandList)m_scaleGeneralData["IQ3.REGULAT"]);
                lb_REGULAT.SelectedIndex = lb_REGULAT.FindStringExact(m_scaleGeneralData["IQ3.REGULAT"].ToString());

                // Compares the machine value, not the displayed text, and ignores case.
                if (0 == string.Compare(((SerialCommandList)m_scaleGeneralData["IQ3.REGULAT"]).MachineValue, "INDUST", true, CultureInfo.InvariantCulture))
                {
                    EnableRegulatoryControls(true);

                    LoadListControl(cb_REG_OVRBASE, (SerialCommandList)m_scaleGeneralData["IQ3.REG.OVRBASE"]);
                    cb_REG_OVRBASE.SelectedIndex = cb_REG_OVRBASE.FindStringExact(m_scaleGeneralData["IQ3.REG.OVRBASE"].ToString());

                    LoadListControl(cb_REG_MTARE, (SerialCommandList)m_scaleGeneralData["IQ3.REG.MTARE"]);
                    cb_REG_MTARE.SelectedIndex = cb_REG_MTARE.FindStringExact(m_scaleGeneralData["IQ3.REG.MTARE"].ToString());

                    // Formats with the current culture, the same culture HandleIntegerTextChanged
                    // parses with.
                    tb_REG_UNDERLOAD.Text = m_scaleGeneralData["IQ3.REG.UNDERLOAD"].ToString(NumberFormatInfo.CurrentInfo);

                    cb_REG_PRTMOT.Checked = string.Compare(((SerialCommandList)m_scaleGeneralData["IQ3.REG.PRTMOT"]).MachineValue, "YES", true, CultureInfo.InvariantCulture) == 0;
                    cb_REG_TAREINMOTION.Checked = string.Compare(((SerialCommandList)m_scaleGeneralData["IQ3.REG.TAREINMOTION"]).MachineValue, "YES", true, CultureInfo.InvariantCulture) == 0;
                    cb_REG_ZEROINMOTION.Checked = string.Compare(((SerialCommandList)m_scaleGeneralData["IQ3.REG.ZEROINMOTION"]).MachineValue, "YES", true, CultureInfo.InvariantCulture) == 0;
                    cb_REG_ZTARE.Checked = string.Compare(((SerialCommandList)m_scaleGeneralData["IQ3.REG.ZTARE"]).MachineValue, "YES", true, CultureInfo.InvariantCulture) == 0;
                    cb_REG_NTARE.Checked = string.Compare(((SerialCommandList)m_scaleGeneralData["IQ3.REG.NTARE"]).MachineValue, "YES", true, CultureInfo.InvariantCulture) == 0;
                    cb_REG_KTARE.Checked = string.Compare(((SerialCommandList)m_scaleGeneralData["IQ3.REG.KTARE"]).MachineValue, "YES", true, CultureInfo.InvariantCulture) == 0;
                    cb_REG_MANUALCLEARTARE.Checked = string.Compare(((SerialCommandList)m_scaleGeneralData["IQ3.REG.MANUALCLEARTARE"]).MachineValue, "YES", true, CultureInfo.InvariantCulture) == 0;
                    cb_REG_NEGTOTAL.Checked = string.Compare(((SerialCommandList)m_scaleGeneralData["IQ3.REG.NEGTOTAL"]).MachineValue, "YES", true, CultureInfo.InvariantCulture) == 0;
                    cb_REG_AZTNET.Checked = string.Compare(((SerialCommandList)m_scaleGeneralData["IQ3.REG.AZTNET"]).MachineValue, "YES", true, CultureInfo.InvariantCulture) == 0;
                    cb_REG_PRINTPT.Checked = string.Compare(((SerialCommandList)m_scaleGeneralData["IQ3.REG.PRINTPT"]).MachineValue, "YES", true, CultureInfo.InvariantCulture) == 0;
                    cb_REG_RTARE.Checked = string.Compare(((SerialCommandList)m_scaleGeneralData["IQ3.REG.RTARE"]).MachineValue, "YES", true, CultureInfo.InvariantCulture) == 0;
                    cb_REG_RKTARE.Checked = string.Compare(((SerialCommandList)m_scaleGeneralData["IQ3.REG.RKTARE"]).MachineValue, "YES", true, CultureInfo.InvariantCulture) == 0;
                    cb_REG_PRTEMUL.Checked = string.Compare(((SerialCommandList)m_scaleGeneralData["IQ3.REG.PRTEMUL"]).MachineValue, "YES", true, CultureInfo.InvariantCulture) == 0;
                }
                else
                {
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

                // Restores the caller's flag instead of clearing it, so LoadData's own handlers
                // stay suppressed until LoadData finishes.
                m_isLoading = oldLoading;
            }
        }
        private void AUDAGNCY_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleListControlIndexChange(sender as ListBox, "IQ3.AUDAGNCY");
        }

        /// <summary>
        /// The model is written before the reload, because LoadRegulatoryControls reads the agency
        /// back from the model. The reload is skipped during loads, since LoadRegulatoryControls
        /// sets lb_REGULAT.SelectedIndex itself and would raise this handler again. Example:
        /// choosing an entry whose machine value is INDUST enables and fills the industrial group.
        /// </summary>
        private void lb_REGULAT_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleListControlIndexChange(sender as ListControl, "IQ3.REGULAT");
            if (!m_isLoading)
            {
                LoadRegulatoryControls();
            }
        }

        private void cb_REG_OVRBASE_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleListControlIndexChange(sender as ListControl, "IQ3.REG.OVRBASE");
        }

        private void cb_REG_MTARE_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleListControlIndexChange(sender as ListControl, "IQ3.REG.MTARE");
        }

        private void tb_REG_UNDERLOAD_TextChanged(object sender, EventArgs e)
        {
            HandleIntegerTextChanged(sender as TextBox, "IQ3.REG.UNDERLOAD");
        }

        private void tb_REG_UNDERLOAD_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "IQ3.REG.UNDERLOAD");
        }

        private void cb_REG_PRTMOT_CheckedChanged(object sender, EventArgs e)
        {
            HandleCheckBoxChange_YES_NO(sender as CheckBox, "IQ3.REG.PRTMOT");
        }

        private void cb_REG_TAREINMOTION_CheckedChanged(object sender, EventArgs e)
        {
            HandleCheckBoxChange_YES_NO(sender as CheckBox, "IQ3.REG.TAREINMOTION");
        }

        private void cb_REG_ZEROINMOTION_CheckedChanged(object sender, EventArgs e)
        {
            HandleCheckBoxChange_YES_NO(sender as CheckBox, "IQ3.REG.ZEROINMOTION");
        }

        private void cb_REG_ZTARE_CheckedChanged(object sender, EventArgs e)
        {
            HandleCheckBoxChange_YES_NO(sender as CheckBox, "IQ3.REG.ZTARE");
        }

        private void cb_REG_NTARE_CheckedChanged(object sender, EventArgs e)
        {
            HandleCheckBoxChange_YES_NO(sender as CheckBox, "IQ3.REG.NTARE");
        }

        private void cb_REG_KTARE_CheckedChanged(object sender, EventArgs e)
        {
            HandleCheckBoxChange_YES_NO(sender as CheckBox, "IQ3.REG.KTARE");
        }

        private void cb_REG_MANUALCLEARTARE_CheckedChanged(object sender, EventArgs e)
        {
            HandleCheckBoxChange_YES_NO(sender as CheckBox, "IQ3.REG.MANUALCLEARTARE");
        }

        private void cb_REG_NEGTOTAL_CheckedChanged(object sender, EventArgs e)
        {
            HandleCheckBoxChange_YES_NO(sender as CheckBox, "IQ3.REG.NEGTOTAL");
        }

        private void cb_REG_AZTNET_CheckedChanged(object sender, EventArgs e)
        {
            HandleCheckBoxChange_YES_NO(sender as CheckBox, "IQ3.REG.AZTNET");
        }

        private void cb_REG_PRINTPT_CheckedChanged(object sender, EventArgs e)
        {
            HandleCheckBoxChange_YES_NO(sender as CheckBox, "IQ3.REG.PRINTPT");
        }

        private void cb_REG_RTARE_CheckedChanged(object sender, EventArgs e)
        {
            HandleCheckBoxChange_YES_NO(sender as CheckBox, "IQ3.REG.RTARE");
        }

        private void cb_REG_RKTARE_CheckedChanged(object sender, EventArgs e)
        {
            HandleCheckBoxChange_YES_NO(sender as CheckBox, "IQ3.REG.RKTARE");
        }

        private void cb_REG_PRTEMUL_CheckedChanged(object sender, EventArgs e)
        {
            HandleCheckBoxChange_YES_NO(sender as CheckBox, "IQ3.REG.PRTEMUL");
        }

        #endregion
        #region Windows Forms Designer generated code
        /// <summary>
        /// Builds the header, the General Scale Settings tab and the Regulatory Settings tab, and
        /// attaches every change and Leave handler. The handlers are attached before any data is
        /// loaded, so m_isLoading is what keeps the constructor's loads from writing back into the
        /// model.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(ScaleGeneralControl));
            Panel1 = new Panel();
            lblTitle = new TileLabel();
            panel2 = new Panel();
            tabSections = new TabControl();
            tabPage2 = new TabPage();
            cb_PERSISTENT_TARE = new CheckBox();
            label4 = new Label();
            tb_WARMUP = new TextBox();
            lb_SMPRAT = new ListBox();
            label2 = new Label();
            label26 = new Label();
            origGravFactor = new TextBox();
            label20 = new Label();
            destGravFactor = new TextBox();
            label25 = new Label();
            destElevationTextBox = new TextBox();
            label24 = new Label();
            destLatitudeTextBox = new TextBox();
            label6 = new Label();
            elevationTextBox = new TextBox();
            label3 = new Label();
            latitudeTextBox = new TextBox();
            label16 = new Label();
            gravityAdjustListBox = new ListBox();
            tabPage1 = new TabPage();
            AUDAGNCY = new ListBox();
            label5 = new Label();
            lb_REGULAT = new ListBox();
            gb_IndustrialSettings = new GroupBox();
            cb_REG_PRTEMUL = new CheckBox();
            cb_REG_NTARE = new CheckBox();
            tb_REG_UNDERLOAD = new TextBox();
            label18 = new Label();
            cb_REG_OVRBASE = new ComboBox();
            label7 = new Label();
            cb_REG_RKTARE = new CheckBox();
            cb_REG_PRTMOT = new CheckBox();
            cb_REG_MTARE = new ComboBox();
            label21 = new Label();
            cb_REG_RTARE = new CheckBox();
            cb_REG_TAREINMOTION = new CheckBox();
            cb_REG_PRINTPT = new CheckBox();
            cb_REG_ZEROINMOTION = new CheckBox();
            cb_REG_ZTARE = new CheckBox();
            cb_REG_AZTNET = new CheckBox();
            cb_REG_KTARE = new CheckBox();
            cb_REG_NEGTOTAL = new CheckBox();
            cb_REG_MANUALCLEARTARE = new CheckBox();
            label19 = new Label();
            imageList2 = new ImageList(components);
            imageList1 = new ImageList(components);
            errorProvider1 = new ErrorProvider(components);
            Panel1.SuspendLayout();
            panel2.SuspendLayout();
            tabSections.SuspendLayout();
            tabPage2.SuspendLayout();
            tabPage1.SuspendLayout();
            gb_IndustrialSettings.SuspendLayout();
            ((ISupportInitialize)errorProvider1).BeginInit();
            SuspendLayout();
            // 
            // Panel1
            // 
            Panel1.BackColor = SystemColors.Control;
            Panel1.Controls.Add(lblTitle);
            Panel1.Dock = DockStyle.Top;
            Panel1.Location = new Point(0, 0);
            Panel1.Name = "Panel1";
            Panel1.Size = new Size(512, 36);
            Panel1.TabIndex = 1;
            // 
            // lblTitle
            // 
            lblTitle.BackColor = SystemColors.ControlDark;
            lblTitle.Dock = DockStyle.Top;
            lblTitle.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            lblTitle.ForeColor = SystemColors.ControlLightLight;
            lblTitle.Image = ((Image)(resources.GetObject("lblTitle.Image")));
            lblTitle.ImageAlign = ContentAlignment.MiddleRight;
            lblTitle.ImeMode = ImeMode.NoControl;
            lblTitle.Location = new Point(0, 0);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(512, 32);
            lblTitle.TabIndex = 0;
            lblTitle.Text = " General Scale Settings  (Apply to all scales)";
            lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panel2
            // 
            panel2.AutoScroll = true;
            panel2.Controls.Add(tabSections);
            panel2.Dock = DockStyle.Fill;
            panel2.Location = new Point(0, 36);
            panel2.Name = "panel2";
            panel2.Size = new Size(512, 480);
            panel2.TabIndex = 2;
            // 
            // tabSections
            // 
            tabSections.Controls.Add(tabPage2);
            tabSections.Controls.Add(tabPage1);
            tabSections.Location = new Point(2, 4);
            tabSections.Name = "tabSections";
            tabSections.SelectedIndex = 0;
            tabSections.Size = new Size(484, 473);
            tabSections.TabIndex = 0;
            // 
            // tabPage2
            // 
            tabPage2.Controls.Add(cb_PERSISTENT_TARE);
            tabPage2.Controls.Add(label4);
            tabPage2.Controls.Add(tb_WARMUP);
            tabPage2.Controls.Add(lb_SMPRAT);
            tabPage2.Controls.Add(label2);
            tabPage2.Controls.Add(label26);
            tabPage2.Controls.Add(origGravFactor);
            tabPage2.Controls.Add(label20);
            tabPage2.Controls.Add(destGravFactor);
            tabPage2.Controls.Add(label25);
            tabPage2.Controls.Add(destElevationTextBox);
            tabPage2.Controls.Add(label24);
            tabPage2.Controls.Add(destLatitudeTextBox);
            tabPage2.Controls.Add(label6);
            tabPage2.Controls.Add(elevationTextBox);
            tabPage2.Controls.Add(label3);
            tabPage2.Controls.Add(latitudeTextBox);
            tabPage2.Controls.Add(label16);
            tabPage2.Controls.Add(gravityAdjustListBox);
            tabPage2.Location = new Point(4, 22);
            tabPage2.Name = "tabPage2";
            tabPage2.Size = new Size(476, 447);
            tabPage2.TabIndex = 1;
            tabPage2.Text = "General Scale Settings";
            tabPage2.UseVisualStyleBackColor = true;
            // 
            // cb_PERSISTENT_TARE
            // 
            cb_PERSISTENT_TARE.AutoSize = true;
            cb_PERSISTENT_TARE.Location = new Point(23, 212);
            cb_PERSISTENT_TARE.Name = "cb_PERSISTENT_TARE";
            cb_PERSISTENT_TARE.Size = new Size(134, 17);
            cb_PERSISTENT_TARE.TabIndex = 71;
            cb_PERSISTENT_TARE.Text = "Enable Persistent Tare";
            cb_PERSISTENT_TARE.UseVisualStyleBackColor = true;
            cb_PERSISTENT_TARE.CheckedChanged += cb_PERSISTENT_TARE_CheckedChanged;
            // 
            // label4
            // 
            label4.BackColor = Color.Transparent;
            label4.Location = new Point(22, 154);
            label4.Name = "label4";
            label4.Size = new Size(200, 16);
            label4.TabIndex = 35;
            label4.Text = "Warmup Time (0 - 10 Minutes)";
            // 
            // tb_WARMUP
            // 
            tb_WARMUP.Location = new Point(23, 172);
            tb_WARMUP.Name = "tb_WARMUP";
            tb_WARMUP.Size = new Size(175, 21);
            tb_WARMUP.TabIndex = 36;
            tb_WARMUP.Text = "tb_WARMUP";
            tb_WARMUP.TextChanged += tb_WARMUP_TextChanged;
            tb_WARMUP.Leave += tb_WARMUP_Leave;
            // 
            // lb_SMPRAT
            // 
            lb_SMPRAT.Location = new Point(23, 33);
            lb_SMPRAT.Name = "lb_SMPRAT";
            lb_SMPRAT.Size = new Size(175, 108);
            lb_SMPRAT.TabIndex = 34;
            lb_SMPRAT.SelectedIndexChanged += lb_SMPRAT_SelectedIndexChanged;
            // 
            // label2
            // 
            label2.BackColor = Color.Transparent;
            label2.Location = new Point(23, 15);
            label2.Name = "label2";
            label2.Size = new Size(200, 16);
            label2.TabIndex = 33;
            label2.Text = "Sample Rate";
            // 
            // label26
            // 
            label26.BackColor = Color.Transparent;
            label26.Location = new Point(240, 87);
            label26.Name = "label26";
            label26.Size = new Size(212, 16);
            label26.TabIndex = 27;
            label26.Text = "Origin Gravity Factor (9.0 - 9.99999)";
            // 
            // origGravFactor
            // 
            origGravFactor.Location = new Point(240, 105);
            origGravFactor.Name = "origGravFactor";
            origGravFactor.Size = new Size(200, 21);
            origGravFactor.TabIndex = 28;
            origGravFactor.Text = "origGravFactor";
            origGravFactor.TextChanged += origGravFactor_TextChanged;
            origGravFactor.Leave += origGravFactor_Leave;
            // 
            // label20
            // 
            label20.BackColor = Color.Transparent;
            label20.Location = new Point(239, 136);
            label20.Name = "label20";
            label20.Size = new Size(212, 16);
            label20.TabIndex = 25;
            label20.Text = "Destination Gravity Factor (9.0 - 9.99999)";
            // 
            // destGravFactor
            // 
            destGravFactor.Location = new Point(239, 154);
            destGravFactor.Name = "destGravFactor";
            destGravFactor.Size = new Size(200, 21);
            destGravFactor.TabIndex = 26;
            destGravFactor.Text = "destGravFactor";
            destGravFactor.TextChanged += destGravFactor_TextChanged;
            destGravFactor.Leave += destGravFactor_Leave;
            // 
            // label25
            // 
            label25.BackColor = Color.Transparent;
            label25.Location = new Point(239, 337);
            label25.Name = "label25";
            label25.Size = new Size(200, 16);
            label25.TabIndex = 23;
            label25.Text = "Destination Elevation (-9999 - 9999)";
            // 
            // destElevationTextBox
            // 
            destElevationTextBox.Location = new Point(240, 355);
            destElevationTextBox.Name = "destElevationTextBox";
            destElevationTextBox.Size = new Size(200, 21);
            destElevationTextBox.TabIndex = 24;
            destElevationTextBox.Text = "destElevation";
            destElevationTextBox.TextChanged += destElevationTextBox_TextChanged;
            destElevationTextBox.Leave += destElevationTextBox_Leave;
            // 
            // label24
            // 
            label24.BackColor = Color.Transparent;
            label24.Location = new Point(239, 287);
            label24.Name = "label24";
            label24.Size = new Size(200, 16);
            label24.TabIndex = 21;
            label24.Text = "Destination Latitude  (0 - 90)";
            // 
            // destLatitudeTextBox
            // 
            destLatitudeTextBox.Location = new Point(240, 305);
            destLatitudeTextBox.Name = "destLatitudeTextBox";
            destLatitudeTextBox.Size = new Size(200, 21);
            destLatitudeTextBox.TabIndex = 22;
            destLatitudeTextBox.Text = "destLatitude";
            destLatitudeTextBox.TextChanged += destLatitudeTextBox_TextChanged;
            destLatitudeTextBox.Leave += destLatitudeTextBox_Leave;
            // 
            // label6
            // 
            label6.BackColor = Color.Transparent;
            label6.Location = new Point(238, 237);
            label6.Name = "label6";
            label6.Size = new Size(200, 16);
            label6.TabIndex = 19;
            label6.Text = "Origin Elevation  (-9999 - 9999)";
            // 
            // elevationTextBox
            // 
            elevationTextBox.Location = new Point(240, 255);
            elevationTextBox.Name = "elevationTextBox";
            elevationTextBox.Size = new Size(200, 21);
            elevationTextBox.TabIndex = 20;
            elevationTextBox.Text = "origElevation";
            elevationTextBox.TextChanged += origElevationTextBox_TextChanged;
            elevationTextBox.Leave += origElevationTextBox_Leave;
            // 
            // label3
            // 
            label3.BackColor = Color.Transparent;
            label3.Location = new Point(239, 187);
            label3.Name = "label3";
            label3.Size = new Size(200, 16);
            label3.TabIndex = 17;
            label3.Text = "Origin Latitude  (0 - 90)";
            // 
            // latitudeTextBox
            // 
            latitudeTextBox.Location = new Point(240, 205);
            latitudeTextBox.Name = "latitudeTextBox";
            latitudeTextBox.Size = new Size(200, 21);
            latitudeTextBox.TabIndex = 18;
            latitudeTextBox.Text = "origLatitude";
            latitudeTextBox.TextChanged += origLatitudeTextBox_TextChanged;
            latitudeTextBox.Leave += origLatitudeTextBox_Leave;
            // 
            // label16
            // 
            label16.BackColor = Color.Transparent;
            label16.Location = new Point(237, 15);
            label16.Name = "label16";
            label16.Size = new Size(200, 16);
            label16.TabIndex = 12;
            label16.Text = "Gravity Compensation";
            // 
            // gravityAdjustListBox
            // 
            gravityAdjustListBox.Location = new Point(240, 33);
            gravityAdjustListBox.Name = "gravityAdjustListBox";
            gravityAdjustListBox.Size = new Size(200, 43);
            gravityAdjustListBox.TabIndex = 13;
            gravityAdjustListBox.SelectedIndexChanged += gravityAdjustListBox_SelectedIndexChanged;
            // 
            // tabPage1
            // 
            tabPage1.Controls.Add(AUDAGNCY);
            tabPage1.Controls.Add(label5);
            tabPage1.Controls.Add(lb_REGULAT);
            tabPage1.Controls.Add(gb_IndustrialSettings);
            tabPage1.Controls.Add(label19);
            tabPage1.Location = new Point(4, 22);
            tabPage1.Name = "tabPage1";
            tabPage1.Padding = new Padding(3);
            tabPage1.Size = new Size(476, 447);
            tabPage1.TabIndex = 2;
            tabPage1.Text = "Regulatory Settings";
            tabPage1.UseVisualStyleBackColor = true;
            // 
            // AUDAGNCY
            // 
            AUDAGNCY.Location = new Point(23, 147);
            AUDAGNCY.Name = "AUDAGNCY";
            AUDAGNCY.Size = new Size(175, 56);
            AUDAGNCY.TabIndex = 103;
            AUDAGNCY.SelectedIndexChanged += AUDAGNCY_SelectedIndexChanged;
            // 
            // label5
            // 
            label5.BackColor = Color.Transparent;
            label5.Location = new Point(23, 129);
            label5.Name = "label5";
            label5.Size = new Size(175, 16);
            label5.TabIndex = 102;
            label5.Text = "Audit Agency";
            // 
            // lb_REGULAT
            // 
            lb_REGULAT.Location = new Point(23, 33);
            lb_REGULAT.Name = "lb_REGULAT";
            lb_REGULAT.Size = new Size(175, 82);
            lb_REGULAT.TabIndex = 101;
            lb_REGULAT.SelectedIndexChanged += lb_REGULAT_SelectedIndexChanged;
            // 
            // gb_IndustrialSettings
            // 
            gb_IndustrialSettings.Controls.Add(cb_REG_PRTEMUL);
            gb_IndustrialSettings.Controls.Add(cb_REG_NTARE);
            gb_IndustrialSettings.Controls.Add(tb_REG_UNDERLOAD);
            gb_IndustrialSettings.Controls.Add(label18);
            gb_IndustrialSettings.Controls.Add(cb_REG_OVRBASE);
            gb_IndustrialSettings.Controls.Add(label7);
            gb_IndustrialSettings.Controls.Add(cb_REG_RKTARE);
            gb_IndustrialSettings.Controls.Add(cb_REG_PRTMOT);
            gb_IndustrialSettings.Controls.Add(cb_REG_MTARE);
            gb_IndustrialSettings.Controls.Add(label21);
            gb_IndustrialSettings.Controls.Add(cb_REG_RTARE);
            gb_IndustrialSettings.Controls.Add(cb_REG_TAREINMOTION);
            gb_IndustrialSettings.Controls.Add(cb_REG_PRINTPT);
            gb_IndustrialSettings.Controls.Add(cb_REG_ZEROINMOTION);
            gb_IndustrialSettings.Controls.Add(cb_REG_ZTARE);
            gb_IndustrialSettings.Controls.Add(cb_REG_AZTNET);
            gb_IndustrialSettings.Controls.Add(cb_REG_KTARE);
            gb_IndustrialSettings.Controls.Add(cb_REG_NEGTOTAL);
            gb_IndustrialSettings.Controls.Add(cb_REG_MANUALCLEARTARE);
            gb_IndustrialSettings.Location = new Point(225, 13);
            gb_IndustrialSettings.Name = "gb_IndustrialSettings";
            gb_IndustrialSettings.Size = new Size(233, 413);
            gb_IndustrialSettings.TabIndex = 100;
            gb_IndustrialSettings.TabStop = false;
            gb_IndustrialSettings.Text = "Industrial Mode Settings";
            // 
            // cb_REG_PRTEMUL
            // 
            cb_REG_PRTEMUL.AutoSize = true;
            cb_REG_PRTEMUL.Location = new Point(19, 385);
            cb_REG_PRTEMUL.Name = "cb_REG_PRTEMUL";
            cb_REG_PRTEMUL.Size = new Size(207, 17);
            cb_REG_PRTEMUL.TabIndex = 93;
            cb_REG_PRTEMUL.Text = "Allow Print with an Emulated Load Cell";
            cb_REG_PRTEMUL.UseVisualStyleBackColor = true;
            cb_REG_PRTEMUL.CheckedChanged += cb_REG_PRTEMUL_CheckedChanged;
            // 
            // cb_REG_NTARE
            // 
            cb_REG_NTARE.AutoSize = true;
            cb_REG_NTARE.Location = new Point(19, 225);
            cb_REG_NTARE.Name = "cb_REG_NTARE";
            cb_REG_NTARE.Size = new Size(148, 17);
            cb_REG_NTARE.TabIndex = 81;
            cb_REG_NTARE.Text = "Allow Zero/Negative Tare";
            cb_REG_NTARE.UseVisualStyleBackColor = true;
            cb_REG_NTARE.CheckedChanged += cb_REG_NTARE_CheckedChanged;
            // 
            // tb_REG_UNDERLOAD
            // 
            tb_REG_UNDERLOAD.Location = new Point(19, 116);
            tb_REG_UNDERLOAD.Name = "tb_REG_UNDERLOAD";
            tb_REG_UNDERLOAD.Size = new Size(157, 21);
            tb_REG_UNDERLOAD.TabIndex = 76;
            tb_REG_UNDERLOAD.TextChanged += tb_REG_UNDERLOAD_TextChanged;
            tb_REG_UNDERLOAD.Leave += tb_REG_UNDERLOAD_Leave;
            // 
            // label18
            // 
            label18.Location = new Point(16, 100);
            label18.Name = "label18";
            label18.Size = new Size(170, 16);
            label18.TabIndex = 75;
            label18.Text = "Underload Limit (Display Divisions)";
            // 
            // cb_REG_OVRBASE
            // 
            cb_REG_OVRBASE.DropDownStyle = ComboBoxStyle.DropDownList;
            cb_REG_OVRBASE.Location = new Point(19, 34);
            cb_REG_OVRBASE.Name = "cb_REG_OVRBASE";
            cb_REG_OVRBASE.Size = new Size(157, 21);
            cb_REG_OVRBASE.TabIndex = 74;
            cb_REG_OVRBASE.SelectedIndexChanged += cb_REG_OVRBASE_SelectedIndexChanged;
            // 
            // label7
            // 
            label7.Location = new Point(16, 18);
            label7.Name = "label7";
            label7.Size = new Size(160, 16);
            label7.TabIndex = 73;
            label7.Text = "Overload Zero Base";
            // 
            // cb_REG_RKTARE
            // 
            cb_REG_RKTARE.AutoSize = true;
            cb_REG_RKTARE.Location = new Point(19, 365);
            cb_REG_RKTARE.Name = "cb_REG_RKTARE";
            cb_REG_RKTARE.Size = new Size(134, 17);
            cb_REG_RKTARE.TabIndex = 91;
            cb_REG_RKTARE.Text = "Round the Keyed Tare";
            cb_REG_RKTARE.UseVisualStyleBackColor = true;
            cb_REG_RKTARE.CheckedChanged += cb_REG_RKTARE_CheckedChanged;
            // 
            // cb_REG_PRTMOT
            // 
            cb_REG_PRTMOT.AutoSize = true;
            cb_REG_PRTMOT.Location = new Point(19, 145);
            cb_REG_PRTMOT.Name = "cb_REG_PRTMOT";
            cb_REG_PRTMOT.Size = new Size(122, 17);
            cb_REG_PRTMOT.TabIndex = 77;
            cb_REG_PRTMOT.Text = "Allow Print in Motion";
            cb_REG_PRTMOT.UseVisualStyleBackColor = true;
            cb_REG_PRTMOT.CheckedChanged += cb_REG_PRTMOT_CheckedChanged;
            // 
            // cb_REG_MTARE
            // 
            cb_REG_MTARE.DropDownStyle = ComboBoxStyle.DropDownList;
            cb_REG_MTARE.Location = new Point(19, 75);
            cb_REG_MTARE.Name = "cb_REG_MTARE";
            cb_REG_MTARE.Size = new Size(157, 21);
            cb_REG_MTARE.TabIndex = 72;
            cb_REG_MTARE.SelectedIndexChanged += cb_REG_MTARE_SelectedIndexChanged;
            // 
            // label21
            // 
            label21.Location = new Point(16, 59);
            label21.Name = "label21";
            label21.Size = new Size(160, 16);
            label21.TabIndex = 71;
            label21.Text = "Multiple Tare Action";
            // 
            // cb_REG_RTARE
            // 
            cb_REG_RTARE.AutoSize = true;
            cb_REG_RTARE.Location = new Point(19, 345);
            cb_REG_RTARE.Name = "cb_REG_RTARE";
            cb_REG_RTARE.Size = new Size(159, 17);
            cb_REG_RTARE.TabIndex = 90;
            cb_REG_RTARE.Text = "Round the Pushbutton Tare";
            cb_REG_RTARE.UseVisualStyleBackColor = true;
            cb_REG_RTARE.CheckedChanged += cb_REG_RTARE_CheckedChanged;
            // 
            // cb_REG_TAREINMOTION
            // 
            cb_REG_TAREINMOTION.AutoSize = true;
            cb_REG_TAREINMOTION.Location = new Point(19, 165);
            cb_REG_TAREINMOTION.Name = "cb_REG_TAREINMOTION";
            cb_REG_TAREINMOTION.Size = new Size(122, 17);
            cb_REG_TAREINMOTION.TabIndex = 78;
            cb_REG_TAREINMOTION.Text = "Allow Tare in Motion";
            cb_REG_TAREINMOTION.UseVisualStyleBackColor = true;
            cb_REG_TAREINMOTION.CheckedChanged += cb_REG_TAREINMOTION_CheckedChanged;
            // 
            // cb_REG_PRINTPT
            // 
            cb_REG_PRINTPT.AutoSize = true;
            cb_REG_PRINTPT.Location = new Point(19, 325);
            cb_REG_PRINTPT.Name = "cb_REG_PRINTPT";
            cb_REG_PRINTPT.Size = new Size(172, 17);
            cb_REG_PRINTPT.TabIndex = 87;
            cb_REG_PRINTPT.Text = "Add PT to Keyed Tare Printout";
            cb_REG_PRINTPT.UseVisualStyleBackColor = true;
            cb_REG_PRINTPT.CheckedChanged += cb_REG_PRINTPT_CheckedChanged;
            // 
            // cb_REG_ZEROINMOTION
            // 
            cb_REG_ZEROINMOTION.AutoSize = true;
            cb_REG_ZEROINMOTION.Location = new Point(19, 185);
            cb_REG_ZEROINMOTION.Name = "cb_REG_ZEROINMOTION";
            cb_REG_ZEROINMOTION.Size = new Size(122, 17);
            cb_REG_ZEROINMOTION.TabIndex = 79;
            cb_REG_ZEROINMOTION.Text = "Allow Zero in Motion";
            cb_REG_ZEROINMOTION.UseVisualStyleBackColor = true;
            cb_REG_ZEROINMOTION.CheckedChanged += cb_REG_ZEROINMOTION_CheckedChanged;
            // 
            // cb_REG_ZTARE
            // 
            cb_REG_ZTARE.AutoSize = true;
            cb_REG_ZTARE.Location = new Point(19, 205);
            cb_REG_ZTARE.Name = "cb_REG_ZTARE";
            cb_REG_ZTARE.Size = new Size(130, 17);
            cb_REG_ZTARE.TabIndex = 80;
            cb_REG_ZTARE.Text = "Remove Tare on Zero";
            cb_REG_ZTARE.UseVisualStyleBackColor = true;
            cb_REG_ZTARE.CheckedChanged += cb_REG_ZTARE_CheckedChanged;
            // 
            // cb_REG_AZTNET
            // 
            cb_REG_AZTNET.AutoSize = true;
            cb_REG_AZTNET.Location = new Point(19, 305);
            cb_REG_AZTNET.Name = "cb_REG_AZTNET";
            cb_REG_AZTNET.Size = new Size(178, 17);
            cb_REG_AZTNET.TabIndex = 85;
            cb_REG_AZTNET.Text = "Auto-Zero Tracking on Net Zero";
            cb_REG_AZTNET.UseVisualStyleBackColor = true;
            cb_REG_AZTNET.CheckedChanged += cb_REG_AZTNET_CheckedChanged;
            // 
            // cb_REG_KTARE
            // 
            cb_REG_KTARE.AutoSize = true;
            cb_REG_KTARE.Location = new Point(19, 245);
            cb_REG_KTARE.Name = "cb_REG_KTARE";
            cb_REG_KTARE.Size = new Size(151, 17);
            cb_REG_KTARE.TabIndex = 82;
            cb_REG_KTARE.Text = "Always Allow Keyed Tares";
            cb_REG_KTARE.UseVisualStyleBackColor = true;
            cb_REG_KTARE.CheckedChanged += cb_REG_KTARE_CheckedChanged;
            // 
            // cb_REG_NEGTOTAL
            // 
            cb_REG_NEGTOTAL.AutoSize = true;
            cb_REG_NEGTOTAL.Location = new Point(19, 285);
            cb_REG_NEGTOTAL.Name = "cb_REG_NEGTOTAL";
            cb_REG_NEGTOTAL.Size = new Size(166, 17);
            cb_REG_NEGTOTAL.TabIndex = 84;
            cb_REG_NEGTOTAL.Text = "Allow Negative Total Weights";
            cb_REG_NEGTOTAL.UseVisualStyleBackColor = true;
            cb_REG_NEGTOTAL.CheckedChanged += cb_REG_NEGTOTAL_CheckedChanged;
            // 
            // cb_REG_MANUALCLEARTARE
            // 
            cb_REG_MANUALCLEARTARE.AutoSize = true;
            cb_REG_MANUALCLEARTARE.Location = new Point(19, 265);
            cb_REG_MANUALCLEARTARE.Name = "cb_REG_MANUALCLEARTARE";
            cb_REG_MANUALCLEARTARE.Size = new Size(141, 17);
            cb_REG_MANUALCLEARTARE.TabIndex = 83;
            cb_REG_MANUALCLEARTARE.Text = "Allow Manual Clear Tare";
            cb_REG_MANUALCLEARTARE.UseVisualStyleBackColor = true;
            cb_REG_MANUALCLEARTARE.CheckedChanged += cb_REG_MANUALCLEARTARE_CheckedChanged;
            // 
            // label19
            // 
            label19.Location = new Point(20, 16);
            label19.Name = "label19";
            label19.Size = new Size(174, 16);
            label19.TabIndex = 99;
            label19.Text = "Regulatory Agency";
            // 
            // imageList2
            // 
            imageList2.ImageStream = (ImageListStreamer)(resources.GetObject("imageList2.ImageStream"));
            imageList2.TransparentColor = Color.Transparent;
            imageList2.Images.SetKeyName(0, "");
            imageList2.Images.SetKeyName(1, "");
            imageList2.Images.SetKeyName(2, "");
            // 
            // imageList1
            // 
            imageList1.ImageStream = (ImageListStreamer)(resources.GetObject("imageList1.ImageStream"));
            imageList1.TransparentColor = Color.Red;
            imageList1.Images.SetKeyName(0, "");
            // 
            // errorProvider1
            // 
            errorProvider1.ContainerControl = this;
            // 
            // ScaleGeneralControl
            // 
            Controls.Add(panel2);
            Controls.Add(Panel1);
            Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (0));
            Name = "ScaleGeneralControl";
            Size = new Size(512, 516);
            Panel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            tabSections.ResumeLayout(false);
            tabPage2.ResumeLayout(false);
            tabPage2.PerformLayout();
            tabPage1.ResumeLayout(false);
            gb_IndustrialSettings.ResumeLayout(false);
            gb_IndustrialSettings.PerformLayout();
            ((ISupportInitialize)errorProvider1).EndInit();
            ResumeLayout(false);
        }
        #endregion
        #region Treatment of the components by the garbage collector

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaches the handler, so the settings object's event no longer references this
                // disposed control.
                m_settings.SettingsChanged -= SettingsChanged;
                if (null != components)
                {
                    // Disposes the image lists and the error provider registered with components.
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion
        #region Control Members

        internal Panel Panel1;
        internal TileLabel lblTitle;
        private Panel panel2;
        private TabPage tabPage2;
        private TabControl tabSections;
        private ErrorProvider errorProvider1;
        private ImageList imageList1;
        private ImageList imageList2;
        private Label label16;
        private ListBox gravityAdjustListBox;
        private Label label3;
        private TextBox latitudeTextBox;
        private Label label6;
        private TextBox elevationTextBox;
        private Label label24;
        private TextBox destLatitudeTextBox;
        private Label label25;
        private TextBox destElevationTextBox;
        private Label label26;
        private TextBox origGravFactor;
        private Label label20;
        private TextBox destGravFactor;
        private ListBox lb_SMPRAT;
        private Label label2;
        private Label label4;
        private TextBox tb_WARMUP;
        private CheckBox cb_PERSISTENT_TARE;
        private TabPage tabPage1;
        private ListBox AUDAGNCY;
        private Label label5;
        internal ListBox lb_REGULAT;
        private GroupBox gb_IndustrialSettings;
        private CheckBox cb_REG_NTARE;
        private TextBox tb_REG_UNDERLOAD;
        private Label label18;
        private ComboBox cb_REG_OVRBASE;
        private Label label7;
        private CheckBox cb_REG_RKTARE;
        private CheckBox cb_REG_PRTMOT;
        private ComboBox cb_REG_MTARE;
        private Label label21;
        private CheckBox cb_REG_RTARE;
        private CheckBox cb_REG_TAREINMOTION;
        private CheckBox cb_REG_PRINTPT;
        private CheckBox cb_REG_ZEROINMOTION;
        private CheckBox cb_REG_ZTARE;
        private CheckBox cb_REG_AZTNET;
        private CheckBox cb_REG_KTARE;
        private CheckBox cb_REG_NEGTOTAL;
        private CheckBox cb_REG_MANUALCLEARTARE;
        private Label label19;
        private CheckBox cb_REG_PRTEMUL;

        /// <summary>
        /// Exists only while the text view is shown; null means the tabbed view.
        /// </summary>
        private RichTextBox m_rtfTextView;

        #endregion
        #region Private Data

        /// <summary>
        /// True while controls are being filled from the model. Every handler that writes to the
        /// model checks it and does nothing while it is set.
        /// </summary>
        private bool m_isLoading;
        /// <summary>
        /// Holds the components created with it in InitializeComponent; disposed in Dispose.
        /// </summary>
        private IContainer components;

        #endregion
    }
}
