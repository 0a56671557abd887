/*
 * User control that lists the indicator's diagnostic devices on the left and, for the selected
 * one, builds a tab of list boxes bound to its backlight parameters. Selecting a device stores its
 * key in m_currentDeviceId and calls LoadData, which rebuilds the tab from that device's
 * parameters; picking a list entry writes its text back into the parameter, except while
 * m_isLoading is raised during filling. The control also swaps the tabs for a rich-text view,
 * forwards printing to the dataset, sends and fetches data through an indicator link, and runs
 * clipboard commands on the active text box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev1280.v301.Base;

namespace EVTADOR.Revolution.rev1280.v301.Diagnostics
{
    public partial class DiagnosticsControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
    {
        /// <summary>
        /// Dataset taken from the indicator; its Devices dictionary supplies both the list entries
        /// and the parameters edited on the tab.
        /// </summary>
        private readonly DiagnosticsData m_diagnosticsData;
        private readonly AppSettings m_settings;
        /// <summary>
        /// Key into m_diagnosticsData.Devices of the device whose controls are shown; null until a
        /// list item is selected.
        /// </summary>
        private string m_currentDeviceId;
        /// <summary>
        /// True while LoadData fills the list boxes, so their SelectedIndexChanged handlers do not
        /// write the programmatic selection back into the parameters.
        /// </summary>
        private bool m_isLoading;
        /// <summary>
        /// Rich-text view that exists only while a non-Screens view is shown; null otherwise.
        /// </summary>
        private RichTextBox m_rtfTextView;

        public DiagnosticsControl(Indicator indicator)
        {
            InitializeComponent();
            m_settings = AppSettings.Create();
            // The handler is removed again in Dispose; the two lines below apply the current tile
            // settings once, as SettingsChanged does on later changes.
            m_settings.SettingsChanged += SettingsChanged;
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;
            // Must be assigned before LoadDevicesList, which reads Devices and selects the first
            // entry, the route by which LoadData is reached for that device.
            m_diagnosticsData = indicator.Diagnostics;
            LoadDevicesList();
        }

        #region IChildPrint Members
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // Stays an empty string when the dataset is null or not printable; otherwise the
            // dataset prints its header and its printable devices.
            var rtn = "";
            var deviceData = m_diagnosticsData as IChildPrint;

            if (deviceData != null)
            {
                rtn = deviceData.GetPrintData(pc);
            }

            return rtn;
        }

        #endregion

        #region IChildSync

        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            // Because && short-circuits, the commit command is sent only when the dataset's send
            // returns true; the error handler passed in returns false for every command.
            return m_diagnosticsData.SendToIndicator(indicatorComm, DownloadScreenErrHandler) && indicatorComm.SendCommand("KCOMMIT", 0, 10000, 5, Encoding.UTF8);
        }

        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            // After fetching, the device list is rebuilt, which reselects the first entry, and
            // LoadData refreshes the current device's controls; the method returns true whatever
            // the fetch returned.
            m_diagnosticsData.GetFromIndicator(indicatorComm, true);
            LoadDevicesList();
            LoadData();
            return true;
        }

        #endregion

        #region IChildView members

        void IChildView.SetView(ChildViewType newView)
        {
            // Layout is suspended so that adding or removing the text box and toggling the tabs
            // lead to a single layout pass at ResumeLayout(true).
            SuspendLayout();

            if (newView == ChildViewType.Screens)
            {
                // Leaving the text view removes and disposes the box, so switching back later
                // builds a fresh one.
                if (m_rtfTextView != null)
                {
                    m_rtfTextView.Visible = false;
                    tabPanel.Controls.Remove(m_rtfTextView);
                    m_rtfTextView.Dispose();
                    m_rtfTextView = null;
                }
                tabSections.Visible = true;
            }
            else
            {
                // The text comes from GetTextViewData only when the box is created; if the box
                // already exists, a repeated call changes nothing and the text is not refreshed.
                if (m_rtfTextView == null)
                {
                    m_rtfTextView = new RichTextBox
                        {
                            Dock = DockStyle.Fill,
                            BorderStyle = BorderStyle.Fixed3D,
                            BackColor = SystemColors.Window,
                            Text = m_diagnosticsData.GetTextViewData()
                        };
                    tabPanel.Controls.Add(m_rtfTextView);
                    tabSections.Visible = false;
                    m_rtfTextView.Visible = true;
                }
            }

            ResumeLayout(true);
        }

        #endregion

        #region IClipboard

        /// <summary>
        /// Returns null unless the focused control is a TextBoxBase such as the rich-text view,
        /// which makes each clipboard member below do nothing or report false, for example while a
        /// backlight list box has focus.
        /// </summary>
        private TextBoxBase GetTextBox()
        {
            return ActiveControl as TextBoxBase;
        }

        void IClipboard.Cut()
        {
            var box = GetTextBox();
            if ((box != null) && (box.SelectionLength > 0))
            {
                box.Cut();
            }
        }

        void IClipboard.Copy()
        {
            var box = GetTextBox();
            if ((box != null) && (box.SelectionLength > 0))
            {
                box.Copy();
            }
        }

        /// <summary>
        /// Pastes only when the clipboard holds text, so other clipboard content is ignored.
        /// </summary>
        void IClipboard.Paste()
        {
            var box = GetTextBox();
            if (box != null)
            {
                var data = Clipboard.GetDataObject();
                if ((data != null) && (data.GetDataPresent(DataFormats.Text)))
                {
                    box.Paste();
                }
            }
        }


        void IClipboard.Undo()
        {
            var box = GetTextBox();
            if ((box != null) && box.CanUndo)
            {
                box.Undo();
            }
        }

        bool IClipboard.CanCut
        {
            get
            {
                var box = GetTextBox();
                return ((box != null) && (box.SelectionLength > 0));
            }
        }

        bool IClipboard.CanCopy
        {
            get
            {
                var box = GetTextBox();
                return ((box != null) && (box.SelectionLength > 0));
            }
        }

        /// <summary>
        /// Unlike the other Can members, this checks only the clipboard and not whether a text box
        /// is active.
        /// </summary>
        bool IClipboard.CanPaste
        {
            get
            {
                var data = Clipboard.GetDataObject();
                return ((data != null) && (data.GetDataPresent(DataFormats.Text)));
            }
        }

        bool IClipboard.CanUndo
        {
            get
            {
                var box = GetTextBox();
                return ((box != null) && box.CanUndo);
            }
        }
        #endregion

        #region Interface IReloadDefaults Members

        /// <summary>
        /// The dataset resets its values first, and LoadData then rebuilds the tab so the list
        /// boxes show the defaults for the current device.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            ((IReloadDefaults)m_diagnosticsData).ReloadDefaults();
            LoadData();
        }

        #endregion

        /// <summary>
        /// Rebuilds the device list from the dataset's keys and selects the first entry; when there
        /// are no devices, nothing is selected and no device data is loaded.
        /// </summary>
        private void LoadDevicesList()
        {
            itemsList.BeginUpdate();
            try
            {
                itemsList.Items.Clear();
                // Select is lazy, so each Items.Add runs as the loop reaches it and the returned
                // item gets image 0 of imageList1; the list's ascending Sorting decides display
                // order.
                foreach (var item in m_diagnosticsData.Devices.Keys.Select(device => itemsList.Items.Add(device)))
                {
                    item.ImageIndex = 0;
                }
            }
            finally
            {
                itemsList.EndUpdate();
            }

            if (itemsList.Items.Count > 0)
            {
                itemsList.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// Replaces the items of a ListBox or ComboBox with the given strings; any other
        /// ListControl type throws ApplicationException.
        /// </summary>
        private static void LoadListControl(ListControl listControl, string[] list)
        {
            var listBox = listControl as ListBox;
            if (listBox != null)
            {
                listBox.BeginUpdate();
                listBox.Items.Clear();
                listBox.Items.AddRange(list.OfType<object>().ToArray());
                listBox.EndUpdate();
                return;
            }
            var comboBox = listControl as ComboBox;
            if (comboBox != null)
            {
                comboBox.BeginUpdate();
                comboBox.Items.Clear();
                comboBox.Items.AddRange(list.OfType<object>().ToArray());
                comboBox.EndUpdate();
            }
            else
            {
                throw new ApplicationException("Control type must be a listbox or combobox");
            }
        }

        /// <summary>
        /// Same as the string overload, except that the items are the human-readable values of the
        /// command's parameter list.
        /// </summary>
        private static void LoadListControl(ListControl listControl, SerialCommandList command)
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
            }
            else
            {
                throw new ApplicationException("Control type must be a listbox or combobox");
            }
        }

        /// <summary>
        /// Does nothing without a dataset; only the 1280 identifier has a builder, so any other
        /// current device leaves the tab as it was.
        /// </summary>
        private void LoadData()
        {
            if (m_diagnosticsData == null)
            {
                return;
            }

            // Set before building so the SelectedIndex assignments in Load1280DeviceData never
            // reach the write-back in the change handlers.
            m_isLoading = true;

            if (m_currentDeviceId == DiagnosticDevice1280.DeviceId1280)
            {
                Load1280DeviceData();
            }

            m_isLoading = false;
        }

        /// <summary>
        /// Finds the previous list boxes by Name and detaches their handlers before
        /// Load1280DeviceData clears the tab; these names must match the ones given when the boxes
        /// are created.
        /// </summary>
        private void CleanupDeviceControls()
        {
            var autoBacklightList = deviceTabPage.Controls["autoBacklightList"];
            if (autoBacklightList != null)
            {
                ((ListBox)autoBacklightList).SelectedIndexChanged -= autoBacklightList_SelectedIndexChanged;
            }
            var manualBacklightList = deviceTabPage.Controls["manualBacklightList"];
            if (manualBacklightList != null)
            {
                ((ListBox)manualBacklightList).SelectedIndexChanged -= manualBacklightList_SelectedIndexChanged;
            }
        }

        private void Load1280DeviceData()
        {
            CleanupDeviceControls();
            deviceTabPage.Controls.Clear();

            // Throws if the current key is missing from Devices or maps to a different device
            // type.
            var diagnosticsData = ((DiagnosticDevice1280) m_diagnosticsData.Devices[m_currentDeviceId]);

            var label = new Label
            {
                Text = Properties.Resources.DiagnosticsControl_Load1280DeviceData_Automatic_Backlight_Control,
                AutoSize = true,
                Location = new Point(16, 26),
                Name = "label1",
                Size = new Size(35, 13),
                TabIndex = 0
            };

            var autoBacklightList = new ListBox
            {
                FormattingEnabled = true,
                Location = new Point(19, 42),
                Name = "autoBacklightList",
                Size = new Size(209, 69),
                TabIndex = 1
            };
            // The handler is attached before SelectedIndex is set below, so that assignment raises
            // the event, and m_isLoading stops it from writing back.
            autoBacklightList.SelectedIndexChanged += autoBacklightList_SelectedIndexChanged;

            var label1 = new Label
            {
                AutoSize = true,
                Location = new Point(16, 114),
                Name = "label2",
                Size = new Size(35, 13),
                TabIndex = 2,
                Text = Properties.Resources.DiagnosticsControl_Load1280DeviceData_Manual_Backlight_Value
            };

            var manualBacklightList = new ListBox
            {
                FormattingEnabled = true,
                Location = new Point(19, 130),
                Name = "manualBacklightList",
                Size = new Size(209, 69),
                TabIndex = 3
            };
            manualBacklightList.SelectedIndexChanged += manualBacklightList_SelectedIndexChanged;

            // Each list holds the parameter's human-readable values, and the entry equal to the
            // parameter's current text is selected; with no exact match FindStringExact returns
            // -1, which leaves nothing selected.
            LoadListControl(autoBacklightList, (SerialCommandList) diagnosticsData["AUTOBKLGHT"]);
            autoBacklightList.SelectedIndex = autoBacklightList.FindStringExact(diagnosticsData["AUTOBKLGHT"].ToString());

            LoadListControl(manualBacklightList, (SerialCommandList) diagnosticsData["BKLGHT"]);
            manualBacklightList.SelectedIndex = manualBacklightList.FindStringExact(diagnosticsData["BKLGHT"].ToString());
            
            deviceTabPage.Controls.Add(label);
            deviceTabPage.Controls.Add(autoBacklightList);
            deviceTabPage.Controls.Add(label1);
            deviceTabPage.Controls.Add(manualBacklightList);
        }

        /// <summary>
        /// Writes the selected entry's text into the current device's manual backlight parameter,
        /// unless the change came from LoadData.
        /// </summary>
        private void manualBacklightList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }

            var deviceData = ((DiagnosticDevice1280) m_diagnosticsData.Devices[m_currentDeviceId]);

            deviceData[DiagnosticDevice1280.BACKLIGHT].Value = ((ListBox) sender).Text;
        }

        private void autoBacklightList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }

            var deviceData = ((DiagnosticDevice1280) m_diagnosticsData.Devices[m_currentDeviceId]);

            deviceData[DiagnosticDevice1280.AUTOBACKLIGHT].Value = ((ListBox)sender).Text;
        }

        private static bool DownloadScreenErrHandler(string command)
        {
            return false;
        }

        #region Event Handlers
        /// <summary>
        /// Runs only while an item is selected, so a change that empties the selection keeps the
        /// previous device and its controls.
        /// </summary>
        private void itemsList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (itemsList.SelectedItems.Count > 0)
            {
                m_currentDeviceId = itemsList.SelectedItems[0].Text;
                LoadData();
            }
        }

        private void itemsList_Resize(object sender, EventArgs e)
        {
            // The single column is kept 5 pixels narrower than the list, so a 140-pixel list gives
            // a 135-pixel column; list widths of 5 or less leave the column unchanged.
            int width = itemsList.Width - 5;
            if (width > 0)
            {
                itemNameColumn.Width = width;
            }
        }

        private void SettingsChanged(object sender, EventArgs e)
        {
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;
        }

        #endregion

        #region dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaches from the settings event so it no longer calls into this control after
                // disposal.
                m_settings.SettingsChanged -= SettingsChanged;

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
