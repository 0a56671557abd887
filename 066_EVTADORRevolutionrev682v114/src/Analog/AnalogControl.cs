// From 097_EVTADORRevolutionrev680v116/src/Analog/AnalogControl.cs, namespace renamed.
using System;
using System.Windows.Forms;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;
using System.Globalization;

namespace EVTADOR.Revolution.rev682.v114.Analog
{
    public partial class AnalogControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
    {
        /// <summary>
        /// The model this screen edits; every handler reads and writes its settings through its
        /// string indexer, keyed by the AnalogOut command-name constants.
        /// </summary>
        private AnalogOut _analogOut;
        /// <summary>
        /// True while the constructor or LoadData fills the controls, so the TextChanged and
        /// SelectedIndexChanged events raised by that filling do not write the control values back
        /// into the model.
        /// </summary>
        private bool _isLoading = false;
        /// <summary>
        /// Source of the title tile; this control subscribes to its SettingsChanged event, and
        /// Dispose unsubscribes.
        /// </summary>
        private AppSettings _settings;

        public AnalogControl(AnalogOut analogOut)
        {
            // Set before InitializeComponent because the designer code wires the change handlers,
            // and they must not reach _analogOut while it is still null.
            _isLoading = true;

            InitializeComponent();

            // The tile values are copied once here as well, because SettingsChanged only fires on
            // later changes.
            _settings = AppSettings.Create();
            _settings.SettingsChanged += SettingsChanged;

            lblTitle.TileImage = _settings.TileBackgrounds;
            lblTitle.TileImageIndex = _settings.TileImageIndex;

            // Must be assigned before LoadData, which indexes it without a null check.
            _analogOut = analogOut;

            LoadData();

            _isLoading = false;
        }

        /// <summary>
        /// Error callback passed to SendToIndicator; it returns false for every command it is
        /// given.
        /// </summary>
        private bool DownloadScreenErrHandler(string Command)
        {
            return false;
        }
        /// <summary>
        /// Print output comes entirely from the model's own IChildPrint implementation.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            return ((IChildPrint)_analogOut).GetPrintData(pc);
        }

        #region IChildSync Members

        /// <summary>
        /// Reads the model from the indicator, then reloads every control so the screen shows what
        /// was read; it returns the read's result, or false when there is no model.
        /// </summary>
        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            if (_analogOut != null)
            {
                bool ret = _analogOut.GetFromIndicator(indicatorComm, true);
                LoadData();
                return ret;
            }
            return false;
        }

        /// <summary>
        /// Short-circuits to false when there is no model; otherwise it returns the send's result.
        /// </summary>
        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            return _analogOut != null && _analogOut.SendToIndicator(indicatorComm, DownloadScreenErrHandler);
        }

        #endregion

        #region IChildView Members

        /// <summary>
        /// ControllerGraphics disposes any text view and shows the tab pages; any other view builds
        /// a RichTextBox filling Panel2, but only when none exists, so asking for a text view twice
        /// keeps the first box and its text. Layout is suspended so the swap is laid out once.
        /// </summary>
        void IChildView.SetView(ChildViewType newView)
        {
            this.SuspendLayout();
            if (newView == ChildViewType.ControllerGraphics)
            {
                if (m_rtfTextView != null)
                {
                    m_rtfTextView.Visible = false;
                    // Removed from Panel2 before disposal and the field is nulled, so the next
                    // text-view request builds a fresh box with current data.
                    Panel2.Controls.Remove(m_rtfTextView);
                    m_rtfTextView.Dispose();
                    m_rtfTextView = null;
                }
                tabSections.Visible = true;
                panel3.Visible = true;

            }
            else if (m_rtfTextView == null)
            {
                tabSections.Visible = false;
                panel3.Visible = false;

                m_rtfTextView = new RichTextBox();
                m_rtfTextView.Dock = DockStyle.Fill;
                m_rtfTextView.BorderStyle = BorderStyle.None;
                Panel2.Controls.Add(m_rtfTextView);

                // The text is read once, when the box is created; edits made to the model
                // afterwards appear only after switching to ControllerGraphics and back.
                m_rtfTextView.Text = _analogOut.GetTextViewData();

                m_rtfTextView.BackColor = System.Drawing.SystemColors.Window;
                m_rtfTextView.Visible = true;
            }

            this.ResumeLayout(true);
        }

        #endregion

        #region IClipboard Members

        void IClipboard.Copy()
        {
            // Clipboard commands act only on a focused text box; with any other control focused
            // they do nothing. Copy and Cut also need a non-empty selection.
            var textBox = this.ActiveControl as TextBoxBase;

            if (textBox != null)
                if (textBox.SelectionLength > 0)
                    textBox.Copy();
        }

        void IClipboard.Cut()
        {
            var textBox = this.ActiveControl as TextBoxBase;

            if (textBox != null)
                if (textBox.SelectionLength > 0)
                    textBox.Cut();
        }

        void IClipboard.Paste()
        {
            var textBox = this.ActiveControl as TextBoxBase;

            // The null-conditional makes a missing data object count as no text, so Paste runs
            // only when the clipboard holds text.
            if (textBox != null)
                if (Clipboard.GetDataObject()?.GetDataPresent(DataFormats.Text) == true)
                    textBox.Paste();
        }

        void IClipboard.Undo()
        {
            var textBox = this.ActiveControl as TextBoxBase;

            if (textBox != null)
                if (textBox.CanUndo)
                    textBox.Undo();
        }

        /// <summary>
        /// CanCopy and CanCut repeat the checks inside Copy and Cut, so enabled menu state matches
        /// what the command will actually do.
        /// </summary>
        bool IClipboard.CanCopy
        {
            get
            {
                var textBox = this.ActiveControl as TextBoxBase;

                return textBox != null && textBox.SelectionLength > 0;
            }
        }

        bool IClipboard.CanCut
        {
            get
            {
                var textBox = this.ActiveControl as TextBoxBase;

                return textBox != null && textBox.SelectionLength > 0;
            }
        }

        bool IClipboard.CanPaste
        {
            get
            {
                // Unlike Paste, this does not check focus, so it can be true while Paste does
                // nothing because no text box is active.
                return Clipboard.GetDataObject()?.GetDataPresent(DataFormats.Text) == true;
            }
        }

        bool IClipboard.CanUndo
        {
            get
            {
                var textBox = this.ActiveControl as TextBoxBase;

                return textBox != null && textBox.CanUndo;
            }
        }

        #endregion

        #region IReloadDefaults Members

        /// <summary>
        /// The model restores its own values first; LoadData then refreshes the controls with
        /// _isLoading set, so the refresh is not written back.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            ((IReloadDefaults)_analogOut).ReloadDefaults();
            LoadData();
        }

        #endregion

        #region Event Handlers

        private void SettingsChanged(object sender, EventArgs e)
        {
            lblTitle.TileImage = _settings.TileBackgrounds;
            lblTitle.TileImageIndex = _settings.TileImageIndex;
        }

        #endregion

        #region Load helper functions

        /// <summary>
        /// Replaces the items of a ListBox or ComboBox with the command's human-readable parameter
        /// names, inside BeginUpdate/EndUpdate so the list redraws once; any other ListControl
        /// throws ApplicationException.
        /// </summary>
        private void LoadList(ListControl listControl, Base.SerialCommandList command)
        {
            var listBox = listControl as ListBox;
            if (listBox != null)
            {
                listBox.BeginUpdate();

                listBox.Items.Clear();
                listBox.Items.AddRange(command.ParameterList.HumanReadableArray);

                listBox.EndUpdate();
            }
            else
            {
                var comboBox = listControl as ComboBox;
                if (comboBox != null)
                {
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
        }

        #endregion

        #region Exec helper functions

        /// <summary>
        /// Stores the selected item's text, not its index, so the model value is the same readable
        /// string that LoadData later matches with FindStringExact.
        /// </summary>
        private void HandleListControlIndexChange(ListControl control, string command)
        {
            if (_isLoading == false)
                if (_analogOut != null)
                    if (control != null)
                        _analogOut[command].Value = control.Text;
        }

        /// <summary>
        /// Runs on every keystroke, parsing with the current culture; success stores the int and
        /// clears the error icon, failure (empty, non-numeric or beyond int range) leaves the model
        /// unchanged and shows "Invalid Value". Typing "1", "12", "12a" leaves the model at 12.
        /// </summary>
        private void HandleIntegerTextChanged(TextBox box, string command)
        {
            if (_isLoading == false)
                if (_analogOut != null)
                    if (box != null)
                        try
                        {
                            _analogOut[command].Value = int.Parse(box.Text, CultureInfo.CurrentCulture);
                            ErrorProvider1.SetError(box, string.Empty);
                        }
                        catch (Exception)
                        {
                            ErrorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
                            ErrorProvider1.SetError(box, "Invalid Value");
                        }
        }

        /// <summary>
        /// Same flow as the integer handler but parses a double, with decimal and group separators
        /// taken from the current culture.
        /// </summary>
        private void HandleDoubleTextChanged(TextBox box, string command)
        {
            if (_isLoading == false)
                if (_analogOut != null)
                    if (box != null)
                        try
                        {
                            _analogOut[command].Value = double.Parse(box.Text, CultureInfo.CurrentCulture);
                            ErrorProvider1.SetError(box, string.Empty);
                        }
                        catch (Exception)
                        {
                            ErrorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
                            ErrorProvider1.SetError(box, "Invalid Value");
                        }
        }

        /// <summary>
        /// On leaving, the box is overwritten with the model's value, so an invalid entry reverts
        /// to the last accepted one; the TextChanged this raises reparses that value.
        /// </summary>
        private void HandleValueLeave(TextBox box, string command)
        {
            if (_isLoading == false)
                if (_analogOut != null)
                    if (box != null)
                    {
                        box.Text = _analogOut[command].ToString(CultureInfo.CurrentCulture);
                        ErrorProvider1.SetError(box, string.Empty);
                    }
        }
        #endregion

        #region Load and Exec data functions

        /// <summary>
        /// Each list is filled, then the entry whose text exactly matches the model value is
        /// selected; FindStringExact gives -1 when nothing matches, which leaves no selection. The
        /// flag suppresses the change events these assignments raise.
        /// </summary>
        private void LoadData()
        {
            _isLoading = true;

            LoadList(lstErrorAction, (Base.SerialCommandList)_analogOut[AnalogOut.ANALOG_ERRACT_COMMAND]);
            lstErrorAction.SelectedIndex =
                lstErrorAction.FindStringExact(_analogOut[AnalogOut.ANALOG_ERRACT_COMMAND].Value.ToString());

            LoadList(modeList, (Base.SerialCommandList)_analogOut[AnalogOut.ANALOG_MODE_COMMAND]);
            modeList.SelectedIndex = modeList.FindStringExact(_analogOut[AnalogOut.ANALOG_MODE_COMMAND].Value.ToString());

            LoadList(outputList, (Base.SerialCommandList)_analogOut[AnalogOut.ANALOG_OUTPUT_COMMAND]);
            outputList.SelectedIndex = outputList.FindStringExact(_analogOut[AnalogOut.ANALOG_OUTPUT_COMMAND].Value.ToString());

            // Text boxes show the model values formatted with the current culture, the same
            // culture the text handlers parse with.
            txtMin.Text = _analogOut[AnalogOut.ANALOG_MIN_COMMAND].ToString(CultureInfo.CurrentCulture);
            txtMax.Text = _analogOut[AnalogOut.ANALOG_MAX_COMMAND].ToString(CultureInfo.CurrentCulture);
            txtTweakZero.Text = _analogOut[AnalogOut.ANALOG_TWEAK_ZERO].ToString(CultureInfo.CurrentCulture);
            txtTweakSpan.Text = _analogOut[AnalogOut.ANALOG_TWEAK_SPAN].ToString(CultureInfo.CurrentCulture);

            _isLoading = false;
        }
        #endregion

        /// <summary>
        /// The list handlers only pass their sender and command key to the shared helper; a sender
        /// that is not a ListControl arrives as null and is ignored.
        /// </summary>
        private void lstErrorAction_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleListControlIndexChange(sender as ListControl, AnalogOut.ANALOG_ERRACT_COMMAND);
        }

        private void modeList_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleListControlIndexChange(sender as ListControl, AnalogOut.ANALOG_MODE_COMMAND);
        }

        private void outputList_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleListControlIndexChange(sender as ListControl, AnalogOut.ANALOG_OUTPUT_COMMAND);
        }

        private void txtMax_TextChanged(object sender, EventArgs e)
        {
            // Minimum and maximum are parsed as doubles, while the tweak values below are parsed
            // as ints.
            HandleDoubleTextChanged(sender as TextBox, AnalogOut.ANALOG_MAX_COMMAND);
        }

        private void txtMax_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, AnalogOut.ANALOG_MAX_COMMAND);
        }

        private void txtMin_TextChanged(object sender, EventArgs e)
        {
            HandleDoubleTextChanged(sender as TextBox, AnalogOut.ANALOG_MIN_COMMAND);
        }

        private void txtMin_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, AnalogOut.ANALOG_MIN_COMMAND);
        }

        private void txtTweakZero_TextChanged(object sender, EventArgs e)
        {
            // Tweak Zero and Tweak Span take whole numbers only, so an entry such as "1.5" is
            // shown as invalid and not stored.
            HandleIntegerTextChanged(sender as TextBox, AnalogOut.ANALOG_TWEAK_ZERO);
        }

        private void txtTweakZero_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, AnalogOut.ANALOG_TWEAK_ZERO);
        }

        private void txtTweakSpan_TextChanged(object sender, EventArgs e)
        {
            HandleIntegerTextChanged(sender as TextBox, AnalogOut.ANALOG_TWEAK_SPAN);
        }

        private void txtTweakSpan_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, AnalogOut.ANALOG_TWEAK_SPAN);
        }
    }
}
