/*
 * Edits one analog output at a time, chosen from the outputs passed to the constructor. Choosing
 * an entry in the left-hand list looks that output up by its command suffix and loads its
 * parameters into the list boxes and text boxes. Each control's change handler writes the
 * control's text, or the number parsed from it, back to the output's parameter of the same command
 * name. A loading flag stops those handlers from writing while the screen is being filled. Host
 * interfaces reach the selected output for sync and default reloading, and the whole collection
 * for printing and the text view.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev880.v302.Base;

namespace EVTADOR.Revolution.rev880.v302.Analog
{
    /// <summary>
    /// Configuration screen for a single analog output on a Revolution Indicator
    /// </summary>
    public partial class AnalogControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
    {
        #region Fields

        /// <summary>
        /// The output now on screen; it stays null until an entity list item with a non-empty Tag
        /// is selected.
        /// </summary>
        private AnalogOut _analogOut;
        /// <summary>
        /// True only inside LoadData, so the SelectedIndexChanged and TextChanged events raised by
        /// its own assignments are not written back into the model.
        /// </summary>
        private bool _isLoading;
        private readonly AnalogOutCollection _outputs;
        private AppSettings _settings;
        /// <summary>
        /// Exists only while a view other than ControllerGraphics is shown; it is created on
        /// entering that view and disposed on leaving it.
        /// </summary>
        private RichTextBox m_rtfTextView;

        #endregion

        #region Constructors

        /// <summary>
        /// Standard constructor
        /// </summary>
        /// <param name="outputs">Collection of Analog Outputs that have this control assigned to view their settings</param>
        public AnalogControl(AnalogOutCollection outputs)
        {
            // Must run before the lines below, which use lblTitle and entityList.
            InitializeComponent();

            _settings = AppSettings.Create();
            _settings.SettingsChanged += SettingsChanged;
            lblTitle.TileImage = _settings.TileBackgrounds;
            lblTitle.TileImageIndex = _settings.TileImageIndex;
            _outputs = outputs;

            // LoadChildren only fills the list and marks the "#1" item selected; an output's data
            // is loaded through entityList_SelectedIndexChanged.
            LoadChildren();
        }

        #endregion

        #region Textbox Event Handling

        /// <summary>
        /// Passed to SendToIndicator as its error callback and returns false for every command.
        /// </summary>
        private bool DownloadScreenErrHandler(string Command)
        {
            return false;
        }

        #endregion

        #region Event Handling for User Controls

        private void entityList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When the selection is cleared, the count is zero and the previous output stays on
            // screen. With several items selected, only the first is used.
            if (entityList.SelectedItems.Count > 0)
            {
                // The Tag holds the CommandSuffix set in LoadChildren, for example "#2", which
                // GetChild uses to find the output.
                string key = entityList.SelectedItems[0].Tag as string;
                if (!String.IsNullOrEmpty(key))
                {
                    _analogOut = _outputs.GetChild(key);
                    LoadData();
                }
            }
        }

        #endregion

        #region IChildPrint Members

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // Printing goes to the whole collection, not only to the selected output.
            return ((IChildPrint)_outputs).GetPrintData(pc);
        }

        #endregion

        #region IChildSync Members

        /// <summary>
        /// Query the indicator for the settings
        /// </summary>
        /// <returns>True if successful</returns>
        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            // With no output selected, it returns false without contacting the indicator.
            if (_analogOut != null)
            {
                bool result = _analogOut.GetFromIndicator(indicatorComm, true);
                // The screen is refreshed from the model whether or not the read succeeded, and
                // only then is the result returned.
                LoadData();
                return result;
            }
            return false;
        }

        /// <summary>
        /// Send settings to the indicator
        /// </summary>
        /// <returns>True if successful</returns>
        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            // The && short-circuits, so with no output selected nothing is sent and the result is
            // false.
            return _analogOut != null && _analogOut.SendToIndicator(indicatorComm, DownloadScreenErrHandler);
        }

        #endregion

        #region IChildView Members

        void IChildView.SetView(ChildViewType newView)
        {
            // Layout is suspended so that all the visibility changes below are applied in one pass
            // at ResumeLayout.
            SuspendLayout();

            if (newView == ChildViewType.ControllerGraphics)
            {
                // Disposing the text view here means each later switch away from graphics builds a
                // new one from current data.
                if (m_rtfTextView != null)
                {
                    m_rtfTextView.Visible = false;
                    Panel2.Controls.Remove(m_rtfTextView);
                    m_rtfTextView.Dispose();
                    m_rtfTextView = null;
                }
                tabSections.Visible = true;
                splVSplitter.Visible = true;
                entityList.Visible = true;
                panel3.Visible = true;
            }
            else
            {
                // If the text view already exists, another non-graphics request leaves its text as
                // it is.
                if (m_rtfTextView == null)
                {
                    // Hide All Comtrols
                    tabSections.Visible = false;
                    splVSplitter.Visible = false;
                    entityList.Visible = false;
                    panel3.Visible = false;

                    m_rtfTextView = new RichTextBox();
                    m_rtfTextView.Dock = DockStyle.Fill;
                    m_rtfTextView.BorderStyle = BorderStyle.None;
                    Panel2.Controls.Add(m_rtfTextView);
                    // Text comes from the whole collection, not only from the selected output.
                    string buf = _outputs.GetTextViewData();

                    m_rtfTextView.Text = buf;
                    m_rtfTextView.BackColor = SystemColors.Window;
                    m_rtfTextView.Visible = true;
                }
            }

            ResumeLayout(true);
        }

        #endregion

        #region IClipboard Members

        bool IClipboard.CanCopy
        {
            get
            {
                // Only a focused TextBoxBase with selected text qualifies. The list boxes never
                // do, but the rich text view does.
                var textbox = ActiveControl as TextBoxBase;

                return textbox != null && textbox.SelectionLength > 0;
            }
        }

        /// <summary>
        /// Copies the selection to the clipboard
        /// </summary>
        void IClipboard.Copy()
        {
            var textbox = ActiveControl as TextBoxBase;
            if (textbox != null && textbox.SelectionLength > 0)
            {
                textbox.Copy();
            }
        }

        bool IClipboard.CanCut
        {
            get
            {
                var textbox = ActiveControl as TextBoxBase;

                return textbox != null && textbox.SelectionLength > 0;
            }
        }

        /// <summary>
        /// Cuts the selection to the clipboard
        /// </summary>
        void IClipboard.Cut()
        {
            var textbox = ActiveControl as TextBoxBase;
            if (textbox != null && textbox.SelectionLength > 0)
            {
                textbox.Cut();
            }
        }

        bool IClipboard.CanPaste
        {
            get
            {
                // Checks only the clipboard, so Paste may do nothing when no text box has focus
                // even though this returns true.
                return Clipboard.ContainsText();
            }
        }

        /// <summary>
        /// Paste from the clipboard
        /// </summary>
        void IClipboard.Paste()
        {
            var textbox = ActiveControl as TextBoxBase;

            if (textbox != null && Clipboard.ContainsText())
            {
                textbox.Paste();
            }
        }

        bool IClipboard.CanUndo
        {
            get
            {
                var textbox = ActiveControl as TextBoxBase;

                return textbox != null && textbox.CanUndo;
            }
        }

        /// <summary>
        /// Undo last
        /// </summary>
        void IClipboard.Undo()
        {
            var textbox = ActiveControl as TextBoxBase;

            if (textbox != null && textbox.CanUndo)
            {
                textbox.Undo();
            }
        }

        #endregion

        #region Methods

        #region IReloadDefaults Members

        void IReloadDefaults.ReloadDefaults()
        {
            ((IReloadDefaults)_analogOut).ReloadDefaults();
            LoadData();
        }

        #endregion

        /// <summary>
        /// Populates the Analog outputs in the entity list
        /// </summary>
        private void LoadChildren()
        {
            // The try/finally makes sure EndUpdate runs and repainting resumes even if enumerating
            // the collection throws.
            entityList.BeginUpdate();

            try
            {
                entityList.Items.Clear();
                foreach (var child in _outputs)
                {
                    // For a suffix of "#2", the item reads "Analog Output #2" and its Tag is "#2".
                    // The item uses image index 0.
                    var listitem = new ListViewItem("Analog Output " + child.CommandSuffix, 0);
                    listitem.Tag = child.CommandSuffix;
                    entityList.Items.Add(listitem);

                    // Always select #1
                    if (child.CommandSuffix == "#1")
                    {
                        listitem.Selected = true;
                    }
                }
            }
            finally
            {
                entityList.EndUpdate();
            }
        }

        /// <summary>
        /// Updates the screen elements from the 
        /// model
        /// </summary>
        private void LoadData()
        {
            // The flag is set before the first assignment and cleared after the last one, so the
            // change handlers skip every event raised in between.
            _isLoading = true;

            LoadList(lstErrorAction, (SerialCommandList)_analogOut["ALG.ERRACT"]);
            // FindStringExact returns -1 when the stored value's text matches no item, and that
            // index leaves the list with nothing selected.
            lstErrorAction.SelectedIndex = lstErrorAction.FindStringExact(_analogOut["ALG.ERRACT"].Value.ToString());

            LoadList(modeList, (SerialCommandList)_analogOut["ALG.MODE"]);
            modeList.SelectedIndex = modeList.FindStringExact(_analogOut["ALG.MODE"].Value.ToString());

            LoadList(outputList, (SerialCommandList)_analogOut["ALG.OUTPUT"]);
            outputList.SelectedIndex = outputList.FindStringExact(_analogOut["ALG.OUTPUT"].Value.ToString());

            LoadList(maxNegList, (SerialCommandList)_analogOut["ALG.MAXNEG"]);
            maxNegList.SelectedIndex = maxNegList.FindStringExact(_analogOut["ALG.MAXNEG"].Value.ToString());

            LoadList(minNegList, (SerialCommandList)_analogOut["ALG.MINNEG"]);
            minNegList.SelectedIndex = minNegList.FindStringExact(_analogOut["ALG.MINNEG"].Value.ToString());

            // The numbers are formatted with the current culture, matching the Double.Parse calls
            // in the TextChanged handlers.
            txtMin.Text = _analogOut["ALG.MIN"].ToString(CultureInfo.CurrentCulture);
            txtMax.Text = _analogOut["ALG.MAX"].ToString(CultureInfo.CurrentCulture);

            _isLoading = false;
        }

        /// <summary>
        /// Load the list control for a given serial command
        /// </summary>
        private void LoadList(ListControl listControl, SerialCommandList command)
        {
            // Populat the list vontrol
            var ctlListBox = listControl as ListBox;
            // Accepts a ListBox or a ComboBox and replaces its items with the command's
            // human-readable values. Any other control type throws ApplicationException.
            if (ctlListBox != null)
            {
                ctlListBox.BeginUpdate();
                ctlListBox.Items.Clear();
                ctlListBox.Items.AddRange(command.ParameterList.HumanReadableArray);
                ctlListBox.EndUpdate();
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

        #region Event Handlers

        /// <summary>
        /// Reload if the settings have been changed
        /// </summary>
        private void SettingsChanged(object sender, EventArgs e)
        {
            // Only the title tile image is refreshed; the output data is not reloaded.
            lblTitle.TileImage = _settings.TileBackgrounds;
            lblTitle.TileImageIndex = _settings.TileImageIndex;
        }

        #region Control Event Handles

        private void lstErrorAction_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_isLoading)
            {
                // The selected item's text is stored as the parameter value.
                _analogOut["ALG.ERRACT"].Value = lstErrorAction.Text;
            }
        }

        private void maxNegList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_isLoading)
            {
                _analogOut["ALG.MAXNEG"].Value = maxNegList.Text;
            }
        }

        private void minNegList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_isLoading)
            {
                _analogOut["ALG.MINNEG"].Value = minNegList.Text;
            }
        }

        private void modeList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_isLoading)
            {
                _analogOut["ALG.MODE"].Value = modeList.Text;
            }
        }

        private void outputList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_isLoading)
            {
                _analogOut["ALG.OUTPUT"].Value = outputList.Text;
            }
        }

        private void txtMax_Leave(object sender, EventArgs e)
        {
            // Leaving the box replaces whatever was typed with the model's current value, so
            // unparsed text does not stay on screen.
            txtMax.Text = _analogOut["ALG.MAX"].ToString(CultureInfo.CurrentCulture);
        }

        private void txtMax_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (!_isLoading)
                {
                    // This runs on every keystroke. Typing "12a" fails to parse, so the catch
                    // shows "Value out of range" to the left of the box and the model keeps its
                    // last value. A later successful parse clears the error.
                    _analogOut["ALG.MAX"].Value = Double.Parse(txtMax.Text, CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(txtMax, string.Empty);
                }
            }
            catch
            {
                ErrorProvider1.SetIconAlignment(txtMax, ErrorIconAlignment.MiddleLeft);
                ErrorProvider1.SetError(txtMax, "Value out of range");
            }
        }

        private void txtMin_Leave(object sender, EventArgs e)
        {
            // Same as txtMax_Leave: the box is reset to the stored minimum when focus leaves.
            txtMin.Text = _analogOut["ALG.MIN"].ToString(CultureInfo.CurrentCulture);
        }

        private void txtMin_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (!_isLoading)
                {
                    // Same per-keystroke parse as for the maximum. An exception thrown by the
                    // parse or by the parameter's setter ends up in the catch below.
                    _analogOut["ALG.MIN"].Value = Double.Parse(txtMin.Text, CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(txtMin, string.Empty);
                }
            }
            catch
            {
                ErrorProvider1.SetIconAlignment(txtMin, ErrorIconAlignment.MiddleLeft);
                ErrorProvider1.SetError(txtMin, "Value out of range");
            }
        }

        #endregion

        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unsubscribing stops the settings object from calling SettingsChanged on a
                // disposed control.
                _settings.SettingsChanged -= SettingsChanged;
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
