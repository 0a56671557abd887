/*
 * Edits the digital I/O settings of an indicator one slot at a time: the constructor fills the
 * slot list from the indicator's DigitalIo collection, and picking a slot sets m_currentDio,
 * rebuilds the editor rows on tabPage1 and loads their values. Each row is a combo box holding a
 * bit's state and a text box holding its alias; both carry their command key in Tag, and their
 * handlers write edits straight into m_currentDio. m_isLoading is raised while values are pushed
 * into controls, so those handlers skip programmatic changes. SendToIndicator and GetFromIndicator
 * move the current slot's values to and from the device, and SetView swaps the editors for a
 * read-only text dump.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev1280.v308.Base;
using EVTADOR.Revolution.rev1280.v308.Properties;

namespace EVTADOR.Revolution.rev1280.v308.DigitalIO
{
    public partial class DigIoControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
    {
        private readonly DigitalIoCollection m_digitalIoCollection;
        private readonly Indicator m_indicator;
        private readonly AppSettings m_settings;
        private DigitalIo m_currentDio;
        private bool m_isLoading;
        private RichTextBox m_rtfTextView;

        public DigIoControl(Indicator indicator)
        {
            // Raised before InitializeComponent, so no handler writes back to a slot while the
            // control is being built.
            m_isLoading = true;
            InitializeComponent();

            // Initialize the global application settings
            m_settings = AppSettings.Create();
            // The settings subscription is removed again in Dispose.
            m_settings.SettingsChanged += SettingsChanged;
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;

            m_indicator = indicator;
            // The indicator must be stored before InitControls, which reads this collection.
            m_digitalIoCollection = m_indicator.DigitalIo;

            InitControls();

            // Returns at once unless a slot was already selected while the list was filled,
            // because m_currentDio is still null until then.
            LoadData();

            m_isLoading = false;
        }

        #region IChildView Members

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // Prints the whole collection, every slot, not just the one selected.
            return m_digitalIoCollection.GetPrintData(pc);
        }

        void IChildView.SetView(ChildViewType newView)
        {
            SuspendLayout();

            // Returning to the graphics view removes and disposes the text box, then shows
            // panel2's other children again.
            if (newView == ChildViewType.ControllerGraphics)
            {
                // Switch to grid view
                if (m_rtfTextView != null)
                {
                    m_rtfTextView.Visible = false;

                    panel2.Controls.Remove(m_rtfTextView);
                    m_rtfTextView.Dispose();

                    foreach (Control ctrl in panel2.Controls)
                    {
                        ctrl.Visible = true;
                    }

                    m_rtfTextView = null;
                }

                ResumeLayout(true);
                return;
            }

            // Switch to text view
            if (m_rtfTextView == null)
            {
                m_rtfTextView = new RichTextBox
                {
                    Dock = DockStyle.Fill,
                    BorderStyle = BorderStyle.Fixed3D
                };

                foreach (Control ctrl in panel2.Controls)
                {
                    ctrl.Visible = false;
                }

                panel2.Controls.Add(m_rtfTextView);

                string s = m_indicator.DigitalIo.GetTextViewData();
                m_rtfTextView.Text = s;
                m_rtfTextView.BackColor = System.Drawing.SystemColors.Window;
                m_rtfTextView.Visible = true;
            }

            ResumeLayout(true);
        }
        #endregion

        #region IClipboard Members
        void IClipboard.Cut()
        {
            // Acts only when the focused control is a text box with a non-empty selection; this
            // includes the alias entries and the text view.
            if (ActiveControl is not TextBoxBase txtBase || txtBase.SelectionLength <= 0)
            {
                return;
            }

            txtBase.Cut();
        }

        void IClipboard.Copy()
        {
            if (ActiveControl is not TextBoxBase txtBase || txtBase.SelectionLength <= 0)
            {
                return;
            }

            txtBase.Copy();
        }

        void IClipboard.Paste()
        {
            if (ActiveControl is not TextBoxBase txtBase)
            {
                return;
            }

            // Pastes only when the clipboard holds text, so other clipboard formats are ignored.
            IDataObject iData = Clipboard.GetDataObject();

            // if string data is in the clipboard then paste into text control
            if (iData != null && iData.GetDataPresent(DataFormats.Text))
            {
                txtBase.Paste();
            }
        }

        void IClipboard.Undo()
        {
            if (ActiveControl is not TextBoxBase txtBase || !txtBase.CanUndo)
            {
                return;
            }

            txtBase.Undo();
        }

        bool IClipboard.CanCut => (ActiveControl as TextBoxBase)?.SelectionLength > 0;

        bool IClipboard.CanCopy => (ActiveControl as TextBoxBase)?.SelectionLength > 0;

        bool IClipboard.CanPaste => Clipboard.GetDataObject()?.GetDataPresent(DataFormats.Text) == true;

        bool IClipboard.CanUndo => (ActiveControl as TextBoxBase)?.CanUndo == true;

        #endregion

        /// <summary>
        /// Bits are zero-based here but one-based in the key; for example, bit 0 with a suffix of
        /// "#3" gives "DIO.1#3".
        /// </summary>
        private string GetEDPCommand(int bit)
        {
            return string.Format("DIO.{0}{1}", (bit + 1), m_currentDio.CommandSuffix);
        }

        /// <summary>
        /// Same numbering as GetEDPCommand, under the ALIAS group; bit 2 with a suffix of "#3"
        /// gives "DIO.ALIAS.3#3".
        /// </summary>
        private string GetAliasEDPCommand(int bit)
        {
            return string.Format("DIO.ALIAS.{0}{1}", (bit + 1), m_currentDio.CommandSuffix);
        }

        void IReloadDefaults.ReloadDefaults()
        {
            // Both card types get the state "OFF", turned into the slot's human-readable form
            // before it is stored.
            string defaultState = m_currentDio.DIOType == DigitalIo.DIOTypes.DIO_RELAY_CARD ? "OFF" : "OFF";

            // Resets every bit of the current slot only; other slots are left unchanged.
            for (int i = 0; i < m_currentDio.GetDIOBits(m_currentDio.DIOType); i++)
            {
                m_currentDio[GetEDPCommand(i)].Value = ((SerialCommandList)m_currentDio[GetEDPCommand(i)]).ParameterList.GetHumanReadable(defaultState);

                // Get the active DIO card suffix
                string suffix = m_currentDio.CommandSuffix.TrimStart('#');
                m_currentDio[GetAliasEDPCommand(i)].Value = string.Format("DIO{0}_{1}", suffix,  i + 1);
            }

            // Reloads the controls so they show the reset values.
            LoadData();
        }

        private void LoadData()
        {
            if (m_currentDio == null)
            {
                return;
            }

            // Setting SelectedIndex and Text below raises the change handlers; this flag keeps
            // them from writing the same values back.
            m_isLoading = true;

            // Figure out which control name prefix is used based on the DIO type
            string comboPrefix;
            // These prefixes must match the names BuildDIOControls receives from LoadControls;
            // otherwise no control is found and the row stays blank.
            switch (m_currentDio.DIOType)
            {
                case DigitalIo.DIOTypes.DIO_24CHAN_CARD:
                    comboPrefix = "DIO24Chan";
                    break;
                case DigitalIo.DIOTypes.DIO_24VOLT_CARD:
                    comboPrefix = "DIO24V";
                    break;
                case DigitalIo.DIOTypes.DIO_RELAY_CARD:
                    comboPrefix = "relay";
                    break;
                default:
                    comboPrefix = "onboard";
                    break;
            }

            // Every control is searched for every bit, so the cost grows as bits times controls.
            for (int i = 0; i < m_currentDio.GetDIOBits(m_currentDio.DIOType); i++)
            {
                // find the combo boxes for each dio
                foreach (Control ctrl in tabPage1.Controls)
                {
                    string prefix = comboPrefix;

                    // Combo names use the zero-based bit, for example "relayCombo0", while labels
                    // use the one-based bit.
                    if (ctrl.Name == string.Format("{0}Combo{1}", prefix, i))
                    {
                        ComboBox combo = ctrl as ComboBox;
                        // FindStringExact returns -1 when the stored text is not in the list,
                        // which leaves the combo with no selection.
                        combo.SelectedIndex = combo.FindStringExact(m_currentDio[GetEDPCommand(i)].ToString());
                    }
                    else if (ctrl.Name == string.Format("{0}AliasEntry{1}", prefix, i))
                    {
                        ctrl.Text = m_currentDio[GetAliasEDPCommand(i)].ToString();
                    }
                }
            }

            m_isLoading = false;
        }

        /// <summary>
        /// Adds one row per bit: a label, a state combo, an alias label and an alias text box. Only
        /// the Name of each control comes from the name arguments; label text comes from resources.
        /// </summary>
        private void BuildDIOControls(int bits, string labelName, string comboName, string alabelName, string acomboName)
        {
            for (int i = 0; i < bits; i++)
            {
                var label = new Label
                {
                    BackColor = System.Drawing.Color.Transparent,
                    Location = new System.Drawing.Point(24, 12 + i * 32),
                    Name = string.Format("{0}{1}", labelName, i + 1),
                    Size = new System.Drawing.Size(100, 21),
                    TabIndex = 0,
                    Text = string.Format(Resources.DigIoControl_LoadControls_DIO__Slot, m_currentDio.CommandSuffix, i + 1),
                    TextAlign = System.Drawing.ContentAlignment.MiddleLeft
                };

                tabPage1.Controls.Add(label);

                // Tag holds the command key that the change handler uses to find the value to
                // update.
                var combo = new ComboBox
                {
                    Tag = GetEDPCommand(i),
                    DropDownStyle = ComboBoxStyle.DropDownList,
                    Location = new System.Drawing.Point(130, 12 + i * 32),
                    Name = comboName + i,
                    Size = new System.Drawing.Size(150, 21),
                    TabIndex = i,
                    MaxDropDownItems = 20
                };

                // Attached before the list is filled; the combo has no selection until LoadData
                // sets one.
                combo.SelectedIndexChanged += cboDigIn_SelectedIndexChanged;
                tabPage1.Controls.Add(combo);

                LoadList(combo, (SerialCommandList)m_currentDio[GetEDPCommand(i)]);

                label = new Label
                {
                    BackColor = System.Drawing.Color.Transparent,
                    Location = new System.Drawing.Point(295, 12 + i * 32),
                    Name = alabelName + (i + 1),
                    Size = new System.Drawing.Size(50, 21),
                    TabIndex = 0,
                    Text = Resources.DigIoControl_LoadControls_Alias,
                    TextAlign = System.Drawing.ContentAlignment.MiddleLeft
                };

                tabPage1.Controls.Add(label);

                // Text is set in the initializer, before TextChanged is hooked, so creating the
                // entry writes nothing back.
                var aliasEntry = new TextBox
                {
                    Location = new System.Drawing.Point(350, 12 + i * 32),
                    Name = acomboName + i,
                    Size = new System.Drawing.Size(80, 21),
                    TabIndex = i,
                    Tag = GetAliasEDPCommand(i),
                    Text = m_currentDio[GetAliasEDPCommand(i)].ToString()
                };

                tabPage1.Controls.Add(aliasEntry);

                aliasEntry.TextChanged += aliasEntry_TextChanged;
                aliasEntry.Leave += aliasEntry_Leave;

                aliasEntry.Tag = GetAliasEDPCommand(i);
            }
        }

        private void LoadControls()
        {
            if (m_currentDio == null)
            {
                return;
            }

            // The finally block resumes drawing and layout even if building a row throws, so the
            // tab page is never left frozen.
            try
            {
                tabPage1.SuspendLayout();

                NativeMethods.SuspendDrawing(tabPage1);

                switch (m_currentDio.DIOType)
                {
                    // The row count depends on the card type: the 24-volt card uses a fixed 8, and
                    // the others use the DigitalIo limits.
                    case DigitalIo.DIOTypes.DIO_24CHAN_CARD:
                        BuildDIOControls(DigitalIo.MAX_ADDON_IO, "DIO (Slot " + m_currentDio.CommandSuffix + ") #", "DIO24ChanCombo", "DIO24ChanAlias", "DIO24ChanAliasEntry");
                        break;

                    case DigitalIo.DIOTypes.DIO_24VOLT_CARD:
                        BuildDIOControls(8, "24V DIO (Slot " + m_currentDio.CommandSuffix + ") #", "DIO24VCombo", "DIO24VAlias", "DIO24VAliasEntry");
                        break;

                    case DigitalIo.DIOTypes.DIO_RELAY_CARD:
                        BuildDIOControls(DigitalIo.MAX_RELAY_IO, "Relay (Slot " + m_currentDio.CommandSuffix + ") #", "relayCombo", "relayAlias", "relayAliasEntry");
                        break;

                    default:
                        BuildDIOControls(DigitalIo.MAX_ONBOARD_IO, "DIO (onboard) #", "onboardCombo", "onboardAlias", "onboardAliasEntry");
                        break;
                }
            }
            finally
            {
                NativeMethods.ResumeDrawing(tabPage1);

                tabPage1.ResumeLayout();
            }
        }

        /// <summary>
        /// After editing, the entry is reset to the value actually stored, so text refused by
        /// TextChanged is replaced by the last value accepted.
        /// </summary>
        private void aliasEntry_Leave(object sender, EventArgs e)
        {
            if (m_isLoading || m_currentDio == null)
            {
                return;
            }

            // revert if invalid data entered
            if (sender is TextBox txtBox)
            {
                string tag = txtBox.Tag.ToString();
                // Because m_isLoading is false here, this assignment raises TextChanged, which
                // stores the same value again.
                txtBox.Text = m_currentDio[tag].ToString(System.Globalization.CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(txtBox, string.Empty);
            }
        }

        /// <summary>
        /// Writes every keystroke into the slot; when the slot rejects the text, the stored value
        /// stays as it was and an error icon marks the box.
        /// </summary>
        private void aliasEntry_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_currentDio == null)
            {
                return;
            }

            if (sender is TextBox txtBox)
            {
                try
                {
                    string tag = txtBox.Tag.ToString();
                    m_currentDio[tag].Value = txtBox.Text;
                    ErrorProvider1.SetError(txtBox, string.Empty);
                }
                catch
                {
                    ErrorProvider1.SetError(txtBox, "Value out of range");
                }
            }
        }

        /// <summary>
        /// Each list item shows the card type and slot suffix, and holds its DigitalIo in Tag for
        /// the selection handler to read.
        /// </summary>
        private void InitControls()
        {
            foreach (ListViewItem item in m_digitalIoCollection.Cast<DigitalIo>().Select(digitalIo => new ListViewItem(digitalIo.DIOType == DigitalIo.DIOTypes.DIO_RELAY_CARD
                                                                                                                            ? "Relay Card Slot " + digitalIo.CommandSuffix
                                                                                                                            : (digitalIo.DIOType == DigitalIo.DIOTypes.DIO_24VOLT_CARD
                                                                                                                            ? "24V DIO Card Slot " + digitalIo.CommandSuffix
                                                                                                                            : (digitalIo.DIOType == DigitalIo.DIOTypes.DIO_24CHAN_CARD
                                                                                                                            ? "DIO Card Slot " + digitalIo.CommandSuffix
                                                                                                                            : "Onboard DIO Slot " + digitalIo.CommandSuffix))) { Tag = digitalIo }))
            {
                slotsListView.Items.Add(item);
                // With MultiSelect off, selecting items here is what triggers
                // slotsListView_SelectedIndexChanged and so loads a slot's editors.
                item.Selected = true;
            }
        }

        /// <summary>
        /// Copies the command's human-readable choices into the list, replacing any earlier items;
        /// BeginUpdate and EndUpdate batch the redraw.
        /// </summary>
        private static void LoadList(ListControl listControl, SerialCommandList command)
        {
            if (listControl is ListBox listBox)
            {
                listBox.BeginUpdate();
                listBox.Items.Clear();
                listBox.Items.AddRange(command.ParameterList.HumanReadableArray
                                              .OfType<object>()
                                              .ToArray());
                listBox.EndUpdate();
            }
            else if (listControl is ComboBox comboBox)
            {
                comboBox.BeginUpdate();
                comboBox.Items.Clear();
                comboBox.Items.AddRange(command.ParameterList.HumanReadableArray
                                              .OfType<object>()
                                              .ToArray());
                comboBox.EndUpdate();
            }
            else
            {
                // Controls other than ListBox and ComboBox are rejected rather than left empty.
                throw new ApplicationException("Control type must be a listbox or combobox");
            }
        }

        /// <summary>
        /// Keeps the title tiles in line with the shared settings after they change.
        /// </summary>
        private void SettingsChanged(object sender, EventArgs e)
        {
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;
        }

        private void cboDigIn_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_currentDio == null)
            {
                return;
            }

            if (sender is ComboBox cmb)
            {
                string tag = cmb.Tag.ToString();
                // Stores the shown text of the selected choice, the same human-readable form that
                // LoadData looks up with FindStringExact.
                m_currentDio[tag].Value = cmb.Text;
            }
        }

        private void slotsListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Deselecting raises this event with nothing selected; that case is ignored, so the
            // previous slot stays loaded.
            if (slotsListView.SelectedItems.Count == 0)
            {
                return;
            }

            m_currentDio = (DigitalIo)slotsListView.SelectedItems[0].Tag;

            // The order matters: old rows are removed, new rows are built for the new slot's type,
            // and only then are values loaded into them.
            ClearControls();
            LoadControls();
            LoadData();
        }

        private void ClearControls()
        {
            try
            {
                NativeMethods.SuspendDrawing(tabPage1);

                // Clear does not dispose the controls it removes, so they are disposed here.
                Control[] oldControls = new Control[tabPage1.Controls.Count];
                // Copying to an array first keeps the references after Clear empties the
                // collection, so each removed control can still be disposed.
                tabPage1.Controls.CopyTo(oldControls, 0);
                tabPage1.Controls.Clear();
                foreach (Control oldControl in oldControls)
                    oldControl.Dispose();
            }
            finally
            {
                NativeMethods.ResumeDrawing(tabPage1);
            }
        }

        public bool SendToIndicator(IIndicatorComm indicatorComm)
        {
            // Sends the current slot's values first and skips the commit if that step reports
            // failure.
            if (!m_currentDio.SendToIndicator(indicatorComm, s => false))
            {
                return false;
            }

            try
            {
                // The result of the commit command becomes the result of the whole send.
                return indicatorComm.SendCommand("KCOMMIT", 0, 10000, 5, Encoding.UTF8);
            }
            catch (Exception ex)
            {
                // Communication errors are logged and shown to the user, and the method returns
                // false instead of throwing.
                Trace.WriteLine(ex);

                MessageBox.Show(Resources.DigIoControl_ToIndicator_An_error_occurred_when_attempting_to_communicate_with_the_device__Check_the_connection_and_try_again_, 
                    Application.ProductName);
            }

            return false;
        }

        public bool GetFromIndicator(IIndicatorComm indicatorComm)
        {
            // After reading the values, the editors are rebuilt, not just refilled, and the method
            // always returns true.
            m_currentDio.GetFromIndicator(indicatorComm, true);

            ClearControls();
            LoadControls();
            LoadData();

            return true;
        }

        private class NativeMethods
        {
            /// <summary>
            /// WM_SETREDRAW turns a window's repainting off when sent with false and back on when
            /// sent with true.
            /// </summary>
            private const int WM_SETREDRAW = 11;

            [DllImport("user32.dll")]
            public static extern int SendMessage(IntPtr hWnd, int wMsg, bool wParam, int lParam);

            /// <summary>
            /// Every call must be paired with ResumeDrawing, or the control stays unpainted.
            /// </summary>
            public static void SuspendDrawing(Control parent)
            {
                SendMessage(parent.Handle, WM_SETREDRAW, false, 0);
            }

            public static void ResumeDrawing(Control parent)
            {
                SendMessage(parent.Handle, WM_SETREDRAW, true, 0);
                // Turning redraw back on does not repaint on its own, so Refresh forces the tab
                // page and its children to draw again.
                parent.Refresh();
            }
        }
    }
}
