/*
 * Shows one digital I/O slot at a time in a user control and edits its per-bit settings, with a
 * list of slots on the left and a generated column of label/combo rows on the right. Picking a
 * slot sets m_currentDio and rebuilds the rows in a fixed order: ClearControls, then LoadControls,
 * then LoadData. Each combo's Tag holds its parameter key, so a user's selection is written
 * straight back to that DigitalIo parameter. m_isLoading is raised whenever code fills the
 * controls, so change handlers skip those programmatic updates. The control also offers a
 * plain-text view, clipboard commands on the focused text box, default reload, printing, and
 * send/receive through the indicator link.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev882d.v1.Base;
using EVTADOR.Revolution.rev882d.v1.Properties;

namespace EVTADOR.Revolution.rev882d.v1.DigitalIO
{
    public partial class DigIoControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
    {
        /// <summary>
        /// Slot list source; each entry becomes one list view item whose Tag is the DigitalIo
        /// itself.
        /// </summary>
        private readonly DigitalIoCollection m_digitalIoCollection;
        private readonly Indicator m_indicator;
        private readonly AppSettings m_settings;
        /// <summary>
        /// The slot whose bits are on screen; null until a list item is selected, and every editing
        /// path returns early while it is null.
        /// </summary>
        private DigitalIo m_currentDio;
        /// <summary>
        /// True while code sets combo or text values, so the change handlers do not write those
        /// values back into the parameters.
        /// </summary>
        private bool m_isLoading;
        /// <summary>
        /// Non-null only while the text view is shown; SetView creates and disposes it.
        /// </summary>
        private RichTextBox m_rtfTextView;

        public DigIoControl(Indicator indicator)
        {
            // Raised before InitializeComponent and InitControls so that selection and combo
            // events fired during setup change no data.
            m_isLoading = true;
            InitializeComponent();

            // Init Tile Background Image
            m_settings = AppSettings.Create();
            // Dispose in the designer part detaches this handler again.
            m_settings.SettingsChanged += SettingsChanged; // listen for user changes

            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;

            m_indicator = indicator;
            // InitControls and SetView read from this collection; m_currentDio is always one of
            // its members.
            m_digitalIoCollection = m_indicator.DigitalIo;
            InitControls();
            // Returns at once if no slot has been selected by this point.
            LoadData();

            m_isLoading = false;
        }

        #region IChildPrint Members

        /// <summary>
        ///     Gets the print data.
        /// </summary>
        /// <param name="pc">The pc.</param>
        /// <returns></returns>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // Prints the whole collection, not just the slot that is shown.
            return m_digitalIoCollection.GetPrintData(pc);
        }

        #endregion

        #region IChildView Members

        /// <summary>
        /// ControllerGraphics brings back the normal controls; any other view swaps in a
        /// read-only-style RichTextBox filled with the collection's text dump.
        /// </summary>
        void IChildView.SetView(ChildViewType newView)
        {
            SuspendLayout();
            if (newView == ChildViewType.ControllerGraphics)
            {
                // Only acts if the text view exists, so repeated ControllerGraphics calls do
                // nothing.
                if (m_rtfTextView != null)
                {
                    m_rtfTextView.Visible = false;
                    panel2.Controls.Remove(m_rtfTextView);
                    m_rtfTextView.Dispose();
                    // Re-shows every child that the text view hid, including the list, splitter
                    // and tab panel.
                    foreach (Control ctrl in panel2.Controls)
                    {
                        ctrl.Visible = true;
                    }

                    m_rtfTextView = null;
                }
            }
            else
            {
                // The text is loaded only when the box is created; asking again for the text view
                // while it is shown does not refresh it.
                if (m_rtfTextView == null)
                {
                    m_rtfTextView = new RichTextBox
                                    {
                                        Dock = DockStyle.Fill,
                                        BorderStyle = BorderStyle.Fixed3D
                                    };
                    // Hiding the existing children first leaves the filled RichTextBox as the only
                    // visible control in panel2.
                    foreach (Control ctrl in panel2.Controls)
                    {
                        ctrl.Visible = false;
                    }
                    panel2.Controls.Add(m_rtfTextView);
                    string textView = m_indicator.DigitalIo.GetTextViewData();

                    m_rtfTextView.Text = textView;
                    m_rtfTextView.BackColor = SystemColors.Window;
                    m_rtfTextView.Visible = true;
                }
            }
            // Paired with SuspendLayout above so that the swap is laid out once.
            ResumeLayout(true);
        }

        #endregion

        #region IClipboard Implementation

        /// <summary>
        /// Each clipboard member works only when the focused control is a TextBoxBase (a TextBox or
        /// RichTextBox); otherwise it does nothing or reports false.
        /// </summary>
        void IClipboard.Cut()
        {
            var activeTextbox = ActiveControl as TextBoxBase;
            if (activeTextbox != null && activeTextbox.SelectionLength > 0)
            {
                activeTextbox.Cut();
            }
        }

        void IClipboard.Copy()
        {
            var activeTextbox = ActiveControl as TextBoxBase;
            if (activeTextbox != null && activeTextbox.SelectionLength > 0)
            {
                activeTextbox.Copy();
            }
        }

        /// <summary>
        /// Pastes only when the clipboard holds text.
        /// </summary>
        void IClipboard.Paste()
        {
            var activeTextbox = ActiveControl as TextBoxBase;
            if (activeTextbox != null)
            {
                IDataObject dataObject = Clipboard.GetDataObject();
                if (dataObject != null && dataObject.GetDataPresent(DataFormats.Text))
                {
                    activeTextbox.Paste();
                }
            }
        }

        void IClipboard.Undo()
        {
            var activeTextbox = ActiveControl as TextBoxBase;
            if (activeTextbox != null && activeTextbox.CanUndo)
            {
                activeTextbox.Undo();
            }
        }

        bool IClipboard.CanCut
        {
            get
            {
                var activeTextbox = ActiveControl as TextBoxBase;
                return activeTextbox != null && activeTextbox.SelectionLength > 0;
            }
        }

        bool IClipboard.CanCopy
        {
            get
            {
                var activeTextbox = ActiveControl as TextBoxBase;
                return activeTextbox != null && activeTextbox.SelectionLength > 0;
            }
        }

        /// <summary>
        /// Depends only on the clipboard, not on which control has focus.
        /// </summary>
        bool IClipboard.CanPaste
        {
            get
            {
                IDataObject dataObject = Clipboard.GetDataObject();
                return dataObject != null && dataObject.GetDataPresent(DataFormats.Text);
            }
        }

        bool IClipboard.CanUndo
        {
            get
            {
                var activeTextbox = ActiveControl as TextBoxBase;
                return activeTextbox != null && activeTextbox.CanUndo;
            }
        }

        #endregion

        /// <summary>
        /// Builds the same key pattern as DigitalIo.DIGIO_COMMAND from a 0-based bit index: bit 0
        /// on suffix "#0" gives "DIO.1#0".
        /// </summary>
        private string GetEDPCommand(int bit)
        {
            return string.Format("DIO.{0}{1}", bit + 1, m_currentDio.CommandSuffix);
        }

        #region IReloadDefaults Members

        /// <summary>
        /// Resets every bit of the shown slot: relay cards get "OUTPUT" and all other types "OFF",
        /// converted through the parameter list's GetHumanReadable as DigitalIo.AssignParameters
        /// does, and then LoadData puts the new values into the combos.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            string defaultValue;
            if (m_currentDio.DIOType == DigitalIo.DIOTypes.DIO_RELAY_CARD)
            {
                defaultValue = DigitalIo.DIORELAYDEFAULT;
            }
            else
            {
                defaultValue = DigitalIo.DIODEFAULT;
            }
            for (int i = 0; i < m_currentDio.GetDIOBits(m_currentDio.DIOType); i++)
            {
                m_currentDio[GetEDPCommand(i)].Value = ((SerialCommandList) m_currentDio[GetEDPCommand(i)]).ParameterList.GetHumanReadable(defaultValue);
            }
            LoadData();
        }

        #endregion

        /// <summary>
        /// Selects, in each combo, the entry whose text exactly matches the parameter value.
        /// </summary>
        private void LoadData()
        {
            if (m_currentDio == null)
                return;

            m_isLoading = true;

            //Assign data to existing controls
            string defaultComboName;
            // The names must match the comboName prefixes passed to BuildDIOControls in
            // LoadControls, or no combo is found and nothing is selected.
            switch (m_currentDio.DIOType)
            {
                case DigitalIo.DIOTypes.DIO_24CHAN_CARD:
                    defaultComboName = "DIO24ChanCombo";
                    break;
                case DigitalIo.DIOTypes.DIO_24VOLT_CARD:
                    defaultComboName = "DIO24VCombo";
                    break;
                case DigitalIo.DIOTypes.DIO_RELAY_CARD:
                    defaultComboName = "relayCombo";
                    break;
                default:
                    defaultComboName = "onboardCombo";
                    break;
            }

            // Combo names end in the 0-based index, so bit i is the control named prefix + i; for
            // example, relay bit 2 is "relayCombo2" and holds "DIO.3" plus the suffix.
            for (int i = 0; i < m_currentDio.GetDIOBits(m_currentDio.DIOType); i++)
            {
                for (int j = 0; j < tabPage1.Controls.Count; j++)
                {
                    Control controlOnTab = tabPage1.Controls[j];
                    if (controlOnTab.Name == (defaultComboName + i))
                    {
                        var comboBox = (ComboBox) controlOnTab;
                        // FindStringExact returns -1 when the stored text is not in the list,
                        // which leaves the combo with no selection.
                        comboBox.SelectedIndex =
                            comboBox.FindStringExact(
                                m_currentDio[GetEDPCommand(i)].ToString());
                    }
                }
            }
            m_isLoading = false;
        }

        /// <summary>
        /// Adds one label and one combo per bit, in rows 32 pixels apart from y = 12; for example,
        /// idx 3 sits at y = 108.
        /// </summary>
        private void BuildDIOControls(int bits, string labelName, string comboName)
        {
            for (int idx = 0; idx < bits; ++idx)
            {
                var label = new Label
                                {
                                    BackColor = Color.Transparent,
                                    Location = new Point(24, 12 + idx*32),
                                    Name = string.Format("{0}{1}", labelName, idx + 1),
                                    Size = new Size(100, 21),
                                    TabIndex = 0,
                                    Text =
                                        string.Format(
                                            Resources.DigIoControl_LoadControls_DIO__Slot, m_currentDio.CommandSuffix, idx + 1),
                                    TextAlign = ContentAlignment.MiddleLeft
                                };
                tabPage1.Controls.Add(label);

                // Tag carries the parameter key read back by cboDigIn_SelectedIndexChanged.
                var combo = new ComboBox
                                {
                                    Tag = GetEDPCommand(idx),
                                    DropDownStyle = ComboBoxStyle.DropDownList,
                                    Location = new Point(130, 12 + idx*32),
                                    Name = comboName + idx,
                                    Size = new Size(150, 21),
                                    TabIndex = idx,
                                    MaxDropDownItems = 20
                                };
                combo.SelectedIndexChanged += cboDigIn_SelectedIndexChanged;
                tabPage1.Controls.Add(combo);
                // Fills the combo with the display texts of that bit's parameter list; nothing is
                // selected until LoadData runs.
                LoadList(combo, (SerialCommandList) m_currentDio[GetEDPCommand(idx)]);
            }
        }

        private void LoadControls()
        {
            if (m_currentDio == null)
                return;

            try
            {
                tabPage1.SuspendLayout();
                // WM_SETREDRAW stops repaints while the rows are added; the finally block turns
                // drawing back on even if building throws.
                NativeMethods.SuspendDrawing(tabPage1);
                // Create the controls
                switch (m_currentDio.DIOType)
                {
                    // Bit counts here match DigitalIo.GetDIOBits, so LoadData finds a combo for
                    // each bit it loops over.
                    case DigitalIo.DIOTypes.DIO_24CHAN_CARD:
                        {
                            BuildDIOControls(DigitalIo.MAX_24CHAN_IO, "DIO (Slot " + m_currentDio.CommandSuffix + ") #",
                                             "DIO24ChanCombo");
                            break;
                        }
                    case DigitalIo.DIOTypes.DIO_24VOLT_CARD:
                        {
                            BuildDIOControls(DigitalIo.MAX_24VOLT_IO, "24V DIO (Slot " + m_currentDio.CommandSuffix + ") #",
                                             "DIO24VCombo");
                            break;
                        }
                    case DigitalIo.DIOTypes.DIO_RELAY_CARD:
                        {
                            BuildDIOControls(DigitalIo.MAX_RELAY_IO, "Relay (Slot " + m_currentDio.CommandSuffix + ") #",
                                             "relayCombo");
                            break;
                        }
                    default:
                        {
                            BuildDIOControls(DigitalIo.MAX_ONBOARD_IO, "DIO (onboard) #", "onboardCombo");
                            break;
                        }
                }
            }
            finally
            {
                NativeMethods.ResumeDrawing(tabPage1);
                tabPage1.ResumeLayout();
            }
        }

        /// <summary>
        ///     Handle aliasEntry Lost Focus Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void aliasEntry_Leave(object sender, EventArgs e)
        {
            // Handles leaving a text box whose Tag names a parameter: it rewrites the box with the
            // parameter's current value, which drops any text the setter refused, and clears the
            // error mark.
            if (m_isLoading || (m_currentDio == null))
            {
                return;
            }

            var textBox = sender as TextBox;

            if (textBox != null)
            {
                string parameterName = textBox.Tag.ToString();
                textBox.Text = m_currentDio[parameterName].ToString(CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(textBox, "");
            }
        }

        /// <summary>
        /// Writes each edit straight into the parameter; if the setter throws, the text stays and
        /// the box is marked "Value out of range" until a later edit succeeds or focus leaves.
        /// </summary>
        private void aliasEntry_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading || (m_currentDio == null))
            {
                return;
            }

            var textBox = sender as TextBox;

            if (textBox != null)
            {
                try
                {
                    string parameterName = textBox.Tag.ToString();
                    m_currentDio[parameterName].Value = textBox.Text;
                    ErrorProvider1.SetError(textBox, "");
                }
                catch
                {
                    ErrorProvider1.SetError(textBox, "Value out of range");
                }
            }
        }

        #region Init
        /// <summary>
        /// Adds one item per DigitalIo, labelled by card type and suffix, and selects each item as
        /// it is added; with MultiSelect off, only the last stays selected.
        /// </summary>
        private void InitControls()
        {
            foreach (var item in m_digitalIoCollection.Cast<DigitalIo>().Select(digitalIo => new ListViewItem(digitalIo.DIOType == DigitalIo.DIOTypes.DIO_RELAY_CARD ? "Relay Card Slot " + digitalIo.CommandSuffix
                                    : digitalIo.DIOType == DigitalIo.DIOTypes.DIO_24VOLT_CARD ? "24V DIO Card Slot " + digitalIo.CommandSuffix
                                    : digitalIo.DIOType == DigitalIo.DIOTypes.DIO_24CHAN_CARD ? "DIO Card Slot " + digitalIo.CommandSuffix
                                    : "Onboard DIO Slot " + digitalIo.CommandSuffix) { Tag = digitalIo }))
            {
                slotsListView.Items.Add(item);
                item.Selected = true;
            }
        }
        #endregion

        #region Load List

        /// <summary>
        /// Accepts a ListBox or a ComboBox and replaces its items with the command's display texts;
        /// any other control type throws.
        /// </summary>
        private static void LoadList(ListControl listControl, SerialCommandList command)
        {
            var listBox = listControl as ListBox;
            if (listBox != null)
            {
                listBox.BeginUpdate();
                listBox.Items.Clear();
                listBox.Items.AddRange(command.ParameterList.HumanReadableArray.OfType<object>().ToArray());
                listBox.EndUpdate();
                return;
            }
            var comboBox = listControl as ComboBox;
            if (comboBox != null)
            {
                comboBox.BeginUpdate();
                comboBox.Items.Clear();
                comboBox.Items.AddRange(command.ParameterList.HumanReadableArray.OfType<object>().ToArray());
                comboBox.EndUpdate();
                return;
            }
            throw new ApplicationException("Control type must be a listbox or combobox");
        }
        #endregion

        #region Event Handlers

        /// <summary>
        ///     Refresh tile images when user properties change.
        /// </summary>
        private void SettingsChanged(object sender, EventArgs e)
        {
            // Keeps the title tiles in step with the user's display settings.
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;
        }

        /// <summary>
        ///     Handle cboDigIn SelectedIndexChanged Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboDigIn_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the combo's display text, not an index, into the parameter named by its Tag.
            if (m_isLoading || (m_currentDio == null))
            {
                return;
            }

            var comboBox = sender as ComboBox;

            if (comboBox != null)
            {
                string parameterName = comboBox.Tag.ToString();
                m_currentDio[parameterName].Value = comboBox.Text;
            }
        }

        private void slotsListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Moving the selection also fires once with nothing selected; that call is ignored so
            // the current slot stays loaded.
            if (slotsListView.SelectedItems.Count == 0)
            {
                return;
            }

            m_currentDio = (DigitalIo) slotsListView.SelectedItems[0].Tag;
            // Controls must be rebuilt before LoadData, because LoadData finds combos by name and
            // the bit count differs by card type.
            ClearControls();
            LoadControls();
            LoadData();
        }

        private void ClearControls()
        {
            try
            {
                NativeMethods.SuspendDrawing(tabPage1);
                // Copied to an array first because Controls.Clear only detaches the controls; each
                // one is then disposed here.
                Control[] removed = tabPage1.Controls.Cast<Control>().ToArray();
                tabPage1.Controls.Clear();
                foreach (Control control in removed)
                {
                    control.Dispose();
                }
            }
            finally
            {
                NativeMethods.ResumeDrawing(tabPage1);
            }
        }
        #endregion

        #region Communications

        // =============================================================
        // Comm Functions
        // =============================================================
        /// <summary>
        /// Send the DIO data to the Indicator
        /// </summary>
        /// <returns></returns>
        public bool SendToIndicator(IIndicatorComm indicatorComm)
        {
            // Sends only the slot that is shown; the callback always returns false.
            return m_currentDio.SendToIndicator(indicatorComm, s => false);
        }

        /// <summary>
        /// Get the DIO data from the Indicator
        /// </summary>
        /// <returns></returns>
        public bool GetFromIndicator(IIndicatorComm indicatorComm)
        {
            // This reads the device, clears the existing controls and rebuilds them.
            m_currentDio.GetFromIndicator(indicatorComm, true);
            // The rows are rebuilt so the combos show the values just read; the method returns
            // true once this finishes.
            ClearControls();
            LoadControls();
            LoadData();
            return (true);
        }
        #endregion
    }
}
