/*
 * Shows the onboard digital I/O points of a DigitalIo section as rows of labels and drop-down
 * lists, and writes the user's choices back into that section. The constructor builds the rows in
 * InitControls, tags each combo with its command key and fills it from that parameter's
 * human-readable list, then LoadData selects each parameter's current value. A selection change
 * flows through cboDigIn_SelectedIndexChanged into the parameter's Value. Printing, syncing and
 * default reloading are passed to m_digitalIo, and LoadData runs again after a read or reload so
 * the combos show the new values. SetView swaps the tab page for a RichTextBox holding the
 * section's text view.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev682.v114.Base;

namespace EVTADOR.Revolution.rev682.v114.DigitalIO
{
    /// <summary>
    /// Digital I/O Input panel for Rev6.8.2 Indicator ChildView
    /// </summary>

    // ReSharper disable once UnusedMember.Global
    public partial class DigIoControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
    {
        private readonly DigitalIo m_digitalIo;

        /// <summary>
        /// Is true only while the constructor runs, so the selection handler ignores changes made
        /// during setup. Being readonly, it stays false afterwards, and LoadData detaches the
        /// handler instead.
        /// </summary>
        private readonly bool m_isLoading;

        private readonly AppSettings m_settings;
        /// <summary>
        /// Is null while the graphical view is shown; SetView creates it for the text view and
        /// disposes it when switching back.
        /// </summary>
        private RichTextBox m_rtfTextView;

        public DigIoControl(DigitalIo digitalIo)
        {
            m_isLoading = true;
            InitializeComponent();

            m_settings = AppSettings.Create();
            m_settings.SettingsChanged += SettingsChanged;

            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;

            m_digitalIo = digitalIo;

            // InitControls must run before LoadData, because LoadData finds the combos by the
            // "functionCombo{i}" names that InitControls gives them.
            InitControls();
            LoadData();

            m_isLoading = false;
        }

        #region IChildPrint Members

        // ReSharper disable once UnusedMember.Global
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            return ((IChildPrint)m_digitalIo).GetPrintData(pc);
        }

        #endregion

        #region IChildSync Members

        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            bool retVal = m_digitalIo.GetFromIndicator(indicatorComm, true);
            // Reloads the combos so they show the values just read from the indicator.
            LoadData();
            return retVal;
        }

        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            return m_digitalIo.SendToIndicator(indicatorComm, DownloadScreenErrHandler);
        }

        #endregion

        #region IChildView Members

        void IChildView.SetView(ChildViewType newView)
        {
            // Layout is suspended so that removing or adding the text box and toggling the tabs
            // cause a single relayout at ResumeLayout(true).
            SuspendLayout();

            if (newView == ChildViewType.ControllerGraphics)
            {
                // The text box is disposed and set to null, so the next switch to the text view
                // builds a new one with current data.
                if (m_rtfTextView != null)
                {
                    m_rtfTextView.Visible = false;
                    Panel2.Controls.Remove(m_rtfTextView);
                    m_rtfTextView.Dispose();
                    m_rtfTextView = null;
                }

                tabSections.Visible = true;
            }
            else
            {
                // A text box is only built when none exists, so repeated text-view requests keep
                // the existing box and do not refresh its contents.
                if (m_rtfTextView == null)
                {
                    tabSections.Visible = false;
                    m_rtfTextView = new RichTextBox
                                        {
                                            Dock = DockStyle.Fill,
                                            BorderStyle = BorderStyle.None
                                        };
                    Panel2.Controls.Add(m_rtfTextView);

                    // The text is a snapshot taken when the box is created; later parameter edits
                    // only show after the view is rebuilt.
                    m_rtfTextView.Text = m_digitalIo.GetTextViewData();

                    m_rtfTextView.BackColor = SystemColors.Window;
                    m_rtfTextView.Visible = true;
                }
            }

            ResumeLayout(true);
        }

        #endregion

        #region IClipboard Members

        void IClipboard.Copy()
        {
            // Clipboard actions only act on a focused TextBoxBase, such as the text-view
            // RichTextBox; the drop-down lists are not TextBoxBase, so in the graphical view these
            // calls do nothing.
            if (ActiveControl is TextBoxBase textBox && textBox.SelectionLength > 0)
            {
                textBox.Copy();
            }
        }

        void IClipboard.Cut()
        {
            if (ActiveControl is TextBoxBase textBox && textBox.SelectionLength > 0)
            {
                textBox.Cut();
            }
        }

        void IClipboard.Paste()
        {
            if (ActiveControl is TextBoxBase textBox)
            {
                IDataObject iData = Clipboard.GetDataObject();
                if (iData != null && iData.GetDataPresent(DataFormats.Text))
                {
                    textBox.Paste();
                }
            }
        }

        void IClipboard.Undo()
        {
            if (ActiveControl is TextBoxBase textBox && textBox.CanUndo)
            {
                textBox.Undo();
            }
        }

        bool IClipboard.CanCopy
        {
            get
            {
                return ActiveControl is TextBoxBase textBox && textBox.SelectionLength > 0;
            }
        }

        bool IClipboard.CanCut
        {
            get
            {
                return ActiveControl is TextBoxBase textBox && textBox.SelectionLength > 0;
            }
        }

        bool IClipboard.CanPaste
        {
            get
            {
                // Only the clipboard contents are checked, not the focused control, so this can be
                // true while Paste has no text box to act on.
                IDataObject iData = Clipboard.GetDataObject();
                return iData != null && iData.GetDataPresent(DataFormats.Text);
            }
        }

        bool IClipboard.CanUndo
        {
            get
            {
                return ActiveControl is TextBoxBase textBox && textBox.CanUndo;
            }
        }

        #endregion

        #region IReloadDefaults Members

        void IReloadDefaults.ReloadDefaults()
        {
            ((IReloadDefaults)m_digitalIo).ReloadDefaults();
            // Refreshes the combos so they show the defaults just reloaded into m_digitalIo.
            LoadData();
        }

        #endregion

        private void cboDigIn_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading && sender is ComboBox cbo)       //the comboBox being changed
            {
                // Tag holds the key set in InitControls, for example "DIO.2#0" for the second
                // point.
                var cmdStr = cbo.Tag.ToString();               //its command string
                
                // The combo's displayed text, a human-readable list entry, is what gets stored as
                // the parameter value.
                m_digitalIo[cmdStr].Value = cbo.Text;
            }
        }

        private bool DownloadScreenErrHandler(string command)
        {
            return false;
        }

        private void InitControls()
        {
            int top;
            for (int i = 0; i < DigitalIo.MAX_ONBOARD_IO; i++)
            {
                //Function label
                var functionLabel = new Label
                    {
                        BackColor = Color.Transparent,
                        Location = new Point(130, 32),
                        Name = "functionLabel",
                        Size = new Size(150, 21),
                        TabIndex = 0,
                        Text = "Function",
                        TextAlign = ContentAlignment.MiddleLeft
                    };
                TabPage1.Controls.Add(functionLabel);


                // Rows sit 32 pixels apart below the header at 32, so i = 0 gives top 64 and i = 3
                // gives top 160.
                top = 32 + (32 * (i + 1));

                //Onboard DigIO# label
                var pointLabel = new Label
                    {
                        BackColor = Color.Transparent,
                        Location = new Point(24, top),
                        Name = $"DIO (onboard) #{i + 1}",
                        Size = new Size(100, 21),
                        TabIndex = 0,
                        Text = $"DIO (onboard) #{i + 1}",
                        TextAlign = ContentAlignment.MiddleLeft
                    };
                TabPage1.Controls.Add(pointLabel);

                //Digital Input combobox
                var cboDigIn = new ComboBox();
                // Formatting ONBOARD_DIGIO_COMMAND with i + 1 gives a 1-based key, so i = 1 yields
                // "DIO.2#0", the same key format that DigitalIo uses when printing and sending.
                string cmdStr = $"{DigitalIo.ONBOARD_DIGIO_COMMAND}";
                cmdStr = string.Format(cmdStr, i + 1);

                // The parameter under this key is cast to SerialCommandList to reach its parameter
                // list; LoadList throws if the control is not a ListBox or ComboBox.
                LoadList(cboDigIn, (SerialCommandList)m_digitalIo[cmdStr]);
                cboDigIn.Tag = cmdStr;
                cboDigIn.DropDownStyle = ComboBoxStyle.DropDownList;
                cboDigIn.Location = new Point(130, top);
                // LoadData looks this name up to find the combo again.
                cboDigIn.Name = $"functionCombo{i}";
                cboDigIn.Size = new Size(150, 21);
                cboDigIn.TabIndex = 1;
                cboDigIn.MaxDropDownItems = 20;
                // The handler is attached only after the list is filled.
                cboDigIn.SelectedIndexChanged += cboDigIn_SelectedIndexChanged;
                TabPage1.Controls.Add(cboDigIn);
            }
        }

        private void LoadData()
        {
            for (int i = 0; i < DigitalIo.MAX_ONBOARD_IO; i++)
            {
                var name = $"functionCombo{i}";

                // Searches every control on the page for the matching name, including the labels.
                for (int j = 0; j < TabPage1.Controls.Count; j++)
                {
                    var cntrl = TabPage1.Controls[j];

                    if (cntrl.Name == name)
                    {
                        var combo = (ComboBox)cntrl;
                        
                        // The handler is detached so setting SelectedIndex here does not write the
                        // value straight back into the parameter.
                        combo.SelectedIndexChanged -= cboDigIn_SelectedIndexChanged;
                        // FindStringExact returns -1 when the stored value's text matches no list
                        // entry, which leaves the combo with no selection.
                        combo.SelectedIndex = combo
                                                .FindStringExact(m_digitalIo[$"DIO.{i + 1}#0"]
                                                .ToString());
                        combo.SelectedIndexChanged += cboDigIn_SelectedIndexChanged;
                    }
                }
            }
        }

        private void LoadList(ListControl listControl, SerialCommandList command)
        {
            switch (listControl)
            {
                case ListBox _:
                {
                    var listBox = (ListBox)listControl;
                    // BeginUpdate and EndUpdate hold off redrawing while the items are replaced
                    // with the parameter's human-readable array.
                    listBox.BeginUpdate();
                    listBox.Items.Clear();
                    listBox.Items.AddRange(command.ParameterList.HumanReadableArray);
                    listBox.EndUpdate();
                    break;
                }
                case ComboBox _:
                {
                    var comboBox = (ComboBox)listControl;
                    comboBox.BeginUpdate();
                    comboBox.Items.Clear();
                    comboBox.Items.AddRange(command.ParameterList.HumanReadableArray);
                    comboBox.EndUpdate();
                    break;
                }
                default:
                    throw new ApplicationException("Control type must be a listbox or combobox");
            }
        }

        /// <summary>
        /// Keeps the title tile in step with the application settings; this subscription is removed
        /// in Dispose.
        /// </summary>
        private void SettingsChanged(object sender, EventArgs e)
        {
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;
        }
    }
}
