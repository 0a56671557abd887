/*
 * Shows and edits the diagnostics settings of an indicator's devices. A list on the left names
 * each device, and picking the one whose id equals DiagnosticDevice1280.DeviceId1280 rebuilds the
 * Device and Email tab pages in code from that device's stored values. While the pages are filled,
 * m_isLoading is set so the change handlers do nothing; after that, each edit writes straight back
 * into the DiagnosticsData object taken from the indicator. Leaving a text box reloads its text
 * from the stored value, so input that was rejected is replaced by what is stored. The host drives
 * everything else through the interfaces: syncing with the indicator, switching between tabs and a
 * plain text view, printing, clipboard commands and restoring defaults.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev1280.v307.Base;
using EVTADOR.Revolution.rev1280.v307.Properties;

namespace EVTADOR.Revolution.rev1280.v307.Diagnostics
{

    /// <summary>
    /// A view over the indicator's DiagnosticsData. It keeps no copy of the settings, so every edit
    /// made here changes the same object that sync, print and text view read from.
    /// </summary>
    public class DiagnosticsControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
    {
        #region Variables and Constants

        /// <summary>
        /// Taken from the indicator in the constructor and never replaced. Device lookups, editing,
        /// printing and syncing all go through it.
        /// </summary>
        private readonly DiagnosticsData m_diagnosticsData;
        private readonly AppSettings m_settings;
        /// <summary>
        /// Holds the text of the selected device list item. It stays null until an item is
        /// selected, and while it is null LoadData finds no match and builds nothing.
        /// </summary>
        private string m_currentDeviceId;
        /// <summary>
        /// Set only for the length of LoadData. Every edit handler returns early while it is true,
        /// so filling the new controls does not write the same values back into the device.
        /// </summary>
        private bool m_isLoading;
        /// <summary>
        /// Exists only while the text view is shown. In tab view it is null, and SetView uses that
        /// null to tell which view is current.
        /// </summary>
        private RichTextBox m_rtfTextView;

        #endregion

        #region Public Interface

        /// <summary>
        /// The indicator must not be null, because its Diagnostics property is read here.
        /// </summary>
        public DiagnosticsControl(Indicator indicator)
        {
            // Runs first because everything below uses designer fields such as lblTitle and
            // itemsList.
            InitializeComponent();

            m_settings = AppSettings.Create();
            // Dispose removes this subscription again. Without that, the settings object would
            // keep a delegate that references this control.
            m_settings.SettingsChanged += SettingsChanged;
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;

            // Assigned before LoadDevicesList, which reads Devices from it.
            m_diagnosticsData = indicator.Diagnostics;

            // Fills the device list and selects its first item. When the ListView raises
            // SelectedIndexChanged for that selection, itemsList_SelectedIndexChanged builds the
            // pages.
            LoadDevicesList();
        }

        /// <summary>
        /// Hands printing to the diagnostics object when it implements IChildPrint. Otherwise it
        /// returns an empty string, so the caller gets text either way.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            string text = string.Empty;
            IChildPrint printer = m_diagnosticsData as IChildPrint;

            if (printer != null)
            {
                text = printer.GetPrintData(pc);
            }

            return text;
        }

        /// <summary>
        /// The &amp;&amp; short-circuits, so KCOMMIT is sent only after SendToIndicator reports
        /// success. The overall result is true only when both steps succeed.
        /// </summary>
        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            // Passes DownloadScreenErrHandler, which returns false for every command it is given.
            return m_diagnosticsData.SendToIndicator(indicatorComm, DownloadScreenErrHandler) && indicatorComm.SendCommand("KCOMMIT", 0, 10000, 5, Encoding.UTF8);
        }

        /// <summary>
        /// Reads the device values from the indicator, then rebuilds the list and the pages. It
        /// returns true whatever the read did.
        /// </summary>
        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            m_diagnosticsData.GetFromIndicator(indicatorComm, true);
            // The list is rebuilt first because it resets the selection and so m_currentDeviceId.
            // LoadData then rebuilds the pages for the device that is now selected.
            LoadDevicesList();
            LoadData();

            return true;

        }

        #endregion

        #region IChildView Methods

        /// <summary>
        /// Any value other than ChildViewType.Tab is treated as the text view. Layout is suspended
        /// so that removing, adding and hiding controls repaints only once.
        /// </summary>
        void IChildView.SetView(ChildViewType newView)
        {
            this.SuspendLayout();

            if (newView == ChildViewType.Tab)
            {
                // Leaving the text view: it is hidden, taken out of tabPanel and disposed, and the
                // field is set back to null so the next text view switch builds a fresh one.
                if (m_rtfTextView != null)
                {
                    m_rtfTextView.Visible = false;

                    tabPanel.Controls.Remove(m_rtfTextView);

                    m_rtfTextView.Dispose();
                    m_rtfTextView = null;
                }
                tabSections.Visible = true;
            }
            else // change to text view
            {
                // A text view that already exists is kept as it is. Its text is the snapshot
                // GetTextViewData returned when it was created, and edits made since then do not
                // show in it.
                if (m_rtfTextView == null)
                {
                    // Filled once from GetTextViewData and docked to fill tabPanel, taking the
                    // place of the hidden tabSections.
                    m_rtfTextView = new RichTextBox
                    {
                        Dock = DockStyle.Fill,
                        BorderStyle = BorderStyle.Fixed3D,
                        BackColor = System.Drawing.SystemColors.Window,
                        Text = m_diagnosticsData.GetTextViewData()
                    };

                    tabPanel.Controls.Add(m_rtfTextView);

                    tabSections.Visible = false;
                    m_rtfTextView.Visible = true;
                }
            }

            // Passing true forces the layout that was held back by SuspendLayout to run now.
            this.ResumeLayout(true);
        }

        #endregion

        #region IClipboard Methods

        /// <summary>
        /// Each clipboard command works on the focused control only when it derives from
        /// TextBoxBase, such as the TextBox fields on the Email page or the text view. With any
        /// other focus it does nothing.
        /// </summary>
        void IClipboard.Cut()
        {
            TextBoxBase tb = this.ActiveControl as TextBoxBase;
            if (tb != null)
            {
                // With nothing selected, Cut is skipped, so the clipboard keeps whatever it held
                // before.
                if (tb.SelectionLength > 0)
                {
                    tb.Cut();
                }
            }
        }

        void IClipboard.Copy()
        {
            TextBoxBase tb = this.ActiveControl as TextBoxBase;
            if (tb != null)
            {
                if (tb.SelectionLength > 0)
                {
                    tb.Copy();
                }
            }
        }

        /// <summary>
        /// Pastes only when the clipboard holds data in the Text format. Images and other formats
        /// are ignored.
        /// </summary>
        void IClipboard.Paste()
        {
            TextBoxBase tb = this.ActiveControl as TextBoxBase;
            if (tb != null)
            {
                IDataObject iData = Clipboard.GetDataObject();
                if (iData != null)
                {
                    // Once the pasted text changes the box, its TextChanged handler stores it and
                    // validates it like typed input.
                    if (iData.GetDataPresent(DataFormats.Text) == true)
                    {
                        tb.Paste();
                    }
                }
            }
        }


        void IClipboard.Undo()
        {
            TextBoxBase tb = this.ActiveControl as TextBoxBase;
            if (tb != null)
            {
                if (tb.CanUndo == true)
                {
                    tb.Undo();
                }
            }
        }

        /// <summary>
        /// This and the other Can* properties mirror the checks in the commands above, so a menu
        /// item enabled from them matches what the command would do.
        /// </summary>
        bool IClipboard.CanCut
        {
            get
            {
                TextBoxBase tb = this.ActiveControl as TextBoxBase;
                if (tb != null)
                {
                    return tb.SelectionLength > 0;
                }
                else
                {
                    return false;
                }
            }
        }

        bool IClipboard.CanCopy
        {
            get
            {
                TextBoxBase tb = this.ActiveControl as TextBoxBase;
                if (tb != null)
                {
                    return tb.SelectionLength > 0;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Depends on the clipboard contents alone. Unlike the other Can* properties, it does not
        /// look at the focused control.
        /// </summary>
        bool IClipboard.CanPaste
        {
            get
            {
                IDataObject iData = Clipboard.GetDataObject();
                if (iData != null)
                {
                    return iData.GetDataPresent(DataFormats.Text);
                }
                else
                {
                    return false;
                }
            }
        }

        bool IClipboard.CanUndo
        {
            get
            {
                TextBoxBase tb = this.ActiveControl as TextBoxBase;
                if (tb != null)
                {
                    return tb.CanUndo;
                }
                else
                {
                    return false;
                }
            }
        }

        #endregion

        #region IReloadDefaults Methods

        /// <summary>
        /// The cast throws InvalidCastException if the diagnostics object does not implement
        /// IReloadDefaults. LoadData then rebuilds the pages so they show the restored values.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            ((IReloadDefaults)m_diagnosticsData).ReloadDefaults();
            LoadData();
        }

        #endregion
        #region Private Methods

        /// <summary>
        /// Rebuilds the device list from the keys of Devices. Each key becomes an item's text, and
        /// that text is later used as the id for the Devices lookup.
        /// </summary>
        private void LoadDevicesList()
        {
            // Fill in the devices list:
            itemsList.BeginUpdate();
            // The try/finally makes sure EndUpdate runs even if adding an item throws, so the list
            // does not stay frozen without redrawing.
            try
            {
                itemsList.Items.Clear();
                // Items.Add is called inside the Select projection, so each item is added at the
                // moment foreach pulls the next key. The loop body only sets the image.
                foreach (ListViewItem item in m_diagnosticsData.Devices.Keys.Select(device => itemsList.Items.Add(device)))
                {
                    // Index 0 in imageList1 has the key Board.ico.
                    item.ImageIndex = 0; //Board
                }
            }
            finally
            {
                itemsList.EndUpdate();
            }

            // The designer sets Sorting to Ascending, so item 0 is the key that sorts first, not
            // necessarily the first key in Devices. An empty Devices leaves the list with no
            // selection and the pages as they were.
            if (itemsList.Items.Count > 0)
            {
                itemsList.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// Replaces the items of a ListBox or ComboBox with the strings given.
        /// OfType&lt;object&gt;() drops null entries, so a list such as {"On", null, "Off"} loads
        /// as two items.
        /// </summary>
        private static void LoadListControl(ListControl listControl, string[] list)
        {
            ListBox lb = listControl as ListBox;
            if (lb != null)
            {
                lb.BeginUpdate();
                lb.Items.Clear();
                lb.Items.AddRange(list.OfType<object>().ToArray());
                lb.EndUpdate();
            }
            else
            {
                ComboBox cb = listControl as ComboBox;
                if (cb != null)
                {
                    cb.BeginUpdate();
                    cb.Items.Clear();
                    cb.Items.AddRange(list.OfType<object>().ToArray());
                    cb.EndUpdate();
                }
                else
                {
                    // Any other ListControl type is refused with an exception, and the control is
                    // left unchanged.
                    throw new ApplicationException("Control type must be a listbox or combobox");
                }
            }
        }

        /// <summary>
        /// Same as the string-array overload, except that the items come from the command's
        /// ParameterList.HumanReadableArray. The list shows those readable choices, and the
        /// selected item's text is what the handlers later store.
        /// </summary>
        private static void LoadListControl(ListControl listControl, SerialCommandList command)
        {
            ListBox lb = listControl as ListBox;
            if (lb != null)
            {
                lb.BeginUpdate();
                lb.Items.Clear();
                lb.Items.AddRange(command.ParameterList.HumanReadableArray.OfType<object>().ToArray());
                lb.EndUpdate();
            }
            else
            {
                ComboBox cb = listControl as ComboBox;
                if (cb != null)
                {
                    cb.BeginUpdate();
                    cb.Items.Clear();
                    cb.Items.AddRange(command.ParameterList.HumanReadableArray.OfType<object>().ToArray());
                    cb.EndUpdate();
                }
                else
                {
                    throw new ApplicationException("Control type must be a listbox or combobox");
                }
            }
        }

        /// <summary>
        /// Rebuilds the tab pages for m_currentDeviceId. Only the 1280 device id is handled; any
        /// other id leaves the pages as they were, apart from setting and clearing m_isLoading.
        /// </summary>
        private void LoadData()
        {
            if (m_diagnosticsData == null)
            {
                return;
            }

            // Raised before any control is filled, because setting SelectedIndex and Text raises
            // the change events the handlers listen to.
            m_isLoading = true;

            if (m_currentDeviceId == DiagnosticDevice1280.DeviceId1280)
            {
                Load1280DeviceData();
                Load1280EmailData();
            }

            m_isLoading = false;
        }

        /// <summary>
        /// Looks up the previous backlight lists by their Name before the page is cleared, and
        /// detaches their handlers. On the first load neither control exists, the lookup returns
        /// null and nothing is done.
        /// </summary>
        private void CleanupDeviceControls()
        {
            Control c = deviceTabPage.Controls["autoBacklightList"];
            if (c != null)
            {
                ((ListBox)c).SelectedIndexChanged -= autoBacklightList_SelectedIndexChanged;
            }

            c = deviceTabPage.Controls["manualBacklightList"];
            if (c != null)
            {
                ((ListBox)c).SelectedIndexChanged -= manualBacklightList_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// Builds the two backlight list boxes for the current device. The cast below throws
        /// InvalidCastException if the stored device is not a DiagnosticDevice1280.
        /// </summary>
        private void Load1280DeviceData()
        {
            CleanupDeviceControls();
            // Must follow CleanupDeviceControls, because the lookups by name only find controls
            // that are still on the page.
            deviceTabPage.Controls.Clear();
            
            DiagnosticDevice1280 device1280 = (DiagnosticDevice1280)m_diagnosticsData.Devices[m_currentDeviceId];

            var autoBkLiteLabel = new Label
                {
                    Text = Properties.Resources.DiagnosticsControl_Load1280DeviceData_Automatic_Backlight_Control,
                    AutoSize = true,
                    Location = new System.Drawing.Point(16, 26),
                    Name = "label1",
                    Size = new System.Drawing.Size(35, 13),
                    TabIndex = 0
                };

            var autoBkLiteList = new ListBox
                {
                    FormattingEnabled = true,
                    Location = new System.Drawing.Point(19, 42),
                    Name = "autoBacklightList",
                    Size = new System.Drawing.Size(209, 69),
                    TabIndex = 1
                };
            // The handler is attached before SelectedIndex is set below. m_isLoading keeps that
            // first event from writing back.
            autoBkLiteList.SelectedIndexChanged += new EventHandler(autoBacklightList_SelectedIndexChanged);

            var bkLiteLabel = new Label
                {
                    AutoSize = true,
                    Location = new System.Drawing.Point(16, 114),
                    Name = "label2",
                    Size = new System.Drawing.Size(35, 13),
                    TabIndex = 2,
                    Text = Properties.Resources.DiagnosticsControl_Load1280DeviceData_Manual_Backlight_Value
                };

            var bkLiteList = new ListBox
                {
                    FormattingEnabled = true,
                    Location = new System.Drawing.Point(19, 130),
                    Name = "manualBacklightList",
                    Size = new System.Drawing.Size(209, 69),
                    TabIndex = 3
                };
            bkLiteList.SelectedIndexChanged += new EventHandler(manualBacklightList_SelectedIndexChanged);

            // The device is indexed by command key, and each entry must be a SerialCommandList for
            // this cast to succeed.
            LoadListControl(autoBkLiteList, (SerialCommandList)device1280["AUTOBKLGHT"]);
            // The list is matched against the entry's ToString text. If no item matches exactly,
            // FindStringExact returns ListBox.NoMatches (-1), and setting that clears the
            // selection.
            autoBkLiteList.SelectedIndex = autoBkLiteList.FindStringExact(device1280["AUTOBKLGHT"].ToString());

            LoadListControl(bkLiteList, (SerialCommandList)device1280["BKLGHT"]);
            bkLiteList.SelectedIndex = bkLiteList.FindStringExact(device1280["BKLGHT"].ToString());

            // Added only after being filled and selected, so the page never shows empty or
            // half-filled lists.
            deviceTabPage.Controls.Add(autoBkLiteLabel);
            deviceTabPage.Controls.Add(autoBkLiteList);
            deviceTabPage.Controls.Add(bkLiteLabel);
            deviceTabPage.Controls.Add(bkLiteList);
        }

        /// <summary>
        /// Detaches the TextChanged and SelectedIndexChanged handlers of the previous Email
        /// controls, found by Name, before the page is cleared. Controls that are not found are
        /// skipped.
        /// </summary>
        private void CleanupEmailControls()
        {
            Control c = emailTabPage.Controls["enableNotificationList"];
            if (c != null)
            {
                ((ListBox)c).SelectedIndexChanged -= enableNotificationList_SelectedIndexChanged;
            }

            c = emailTabPage.Controls["serverAddressTextBox"];
            if (c != null)
            {
                ((TextBox)c).TextChanged -= serverAddressTextBox_TextChanged;
            }

            c = emailTabPage.Controls["serverPortTextBox"];
            if (c != null)
            {
                ((TextBox)c).TextChanged -= serverPortTextBox_TextChanged;
            }

            c = emailTabPage.Controls["accountNameTextBox"];
            if (c != null)
            {
                ((TextBox)c).TextChanged -= accountNameTextBox_TextChanged;
            }

            c = emailTabPage.Controls["accountPasswordTextBox"];
            if (c != null)
            {
                ((TextBox)c).TextChanged -= accountPasswordTextBox_TextChanged;
            }

            c = emailTabPage.Controls["enableSSLList"];
            if (c != null)
            {
                ((ListBox)c).SelectedIndexChanged -= enableSSLList_SelectedIndexChanged;

            }

            c = emailTabPage.Controls["defaultToAddressTextBox"];
            if (c != null)
            {
                ((TextBox)c).TextChanged -= defaultToAddressTextBox_TextChanged;
            }

            c = emailTabPage.Controls["defaultFromAddressTextBox"];
            if (c != null)
            {
                ((TextBox)c).TextChanged -= defaultFromAddressTextBox_TextChanged;
            }

            c = emailTabPage.Controls["defaultSubjectTextBox"];
            if (c != null)
            {
                ((TextBox)c).TextChanged -= defaultSubjectTextBox_TextChanged;
            }
        }

        /// <summary>
        /// Builds the Email page. The left column holds notification, server address, port, account
        /// name and password; the right column, starting at x 260, holds SSL, default To and From
        /// addresses and subject. Every control is wired to a pair of handlers keyed to the
        /// matching EMAIL.* command.
        /// </summary>
        private void Load1280EmailData()
        {
            CleanupEmailControls();
            // Clears the page only after CleanupEmailControls has found the old controls by name.
            emailTabPage.Controls.Clear();

            DiagnosticDevice1280 device1280 = (DiagnosticDevice1280)m_diagnosticsData.Devices[m_currentDeviceId];

            var label1 = new Label
                             {
                                 Name = "label1",
                                 Text = Properties.Resources.DiagnosticsControl_Load1280DeviceData_Email_Enable_Notification,
                                 Size = new System.Drawing.Size(35, 16),
                                 Location = new System.Drawing.Point(16, 26),
                                 AutoSize = true,
                                 TabIndex = 0
                             };
            emailTabPage.Controls.Add(label1);

            var enableNotificationList = new ListBox
                                             {
                                                 Name = "enableNotificationList",
                                                 Size = new System.Drawing.Size(200, 35),
                                                 Location = new System.Drawing.Point(19, 45),
                                                 FormattingEnabled = true,
                                                 TabIndex = 1
                                             };
            enableNotificationList.SelectedIndexChanged += enableNotificationList_SelectedIndexChanged;

            // Filled from the EMAIL.ENABLE_NOTIFICATION entry's readable choices. The current
            // value is then matched against them exactly, as in the backlight lists.
            LoadListControl(enableNotificationList, (SerialCommandList)device1280["EMAIL.ENABLE_NOTIFICATION"]);
            enableNotificationList.SelectedIndex = enableNotificationList.FindStringExact(device1280["EMAIL.ENABLE_NOTIFICATION"].ToString());
            emailTabPage.Controls.Add(enableNotificationList);

            var label2 = new Label
                             {
                                 Name = "label2",
                                 Text = Properties.Resources.DiagnosticsControl_Load1280DeviceData_Email_Server_Address,
                                 Size = new System.Drawing.Size(35, 16),
                                 Location = new System.Drawing.Point(16, 94),
                                 AutoSize = true,
                                 TabIndex = 2
                             };
            emailTabPage.Controls.Add(label2);
            
            var textBox1 = new TextBox
                               {
                                   Name = "serverAddressTextBox",
                                   Size = new System.Drawing.Size(200,21),
                                   Location = new System.Drawing.Point(19, 113),
                                   TabIndex = 3
                               };
            // TextChanged stores the text as it is typed, and Leave replaces the text with the
            // stored value.
            textBox1.TextChanged += serverAddressTextBox_TextChanged;
            textBox1.Leave += serverAddressTextBox_Leave;
            // Setting Text raises TextChanged, which m_isLoading ignores. The stored Value is
            // shown through ToString.
            textBox1.Text = ((DiagnosticDevice1280)m_diagnosticsData.Devices[m_currentDeviceId])["EMAIL.SERVER_ADDRESS"].Value.ToString();
            emailTabPage.Controls.Add(textBox1);

            var label3 = new Label
                             {
                                 Name = "label3",
                                 Text = Properties.Resources.DiagnosticsControl_Load1280DeviceData_Email_Server_Port,
                                 Size = new System.Drawing.Size(35, 16),
                                 Location = new System.Drawing.Point(16, 148),
                                 AutoSize = true,
                                 TabIndex = 4
                             };
            emailTabPage.Controls.Add(label3);

            var textBox2 = new TextBox
                               {
                                   Name = "serverPortTextBox",
                                   Size = new System.Drawing.Size(200, 21),
                                   Location = new System.Drawing.Point(19, 167),
                                   TabIndex = 5
                               };
            textBox2.TextChanged += serverPortTextBox_TextChanged;
            textBox2.Leave += serverPortTextBox_Leave;
            // The port is stored as a number, and ToString turns it back into text here. Under a
            // culture whose integer format adds grouping, the text could differ from what the user
            // typed.
            textBox2.Text = ((DiagnosticDevice1280) m_diagnosticsData.Devices[m_currentDeviceId])["EMAIL.SERVER_PORT"].Value.ToString();
            emailTabPage.Controls.Add(textBox2);

            var label4 = new Label
                             {
                                 Name = "label4",
                                 Text = Properties.Resources.DiagnosticsControl_Load1280DeviceData_Email_Account_Name,
                                 Size = new System.Drawing.Size(35, 16),
                                 Location = new System.Drawing.Point(16, 202),
                                 AutoSize = true,
                                 TabIndex = 6
                             };
            emailTabPage.Controls.Add(label4);

            var textBox3 = new TextBox
                               {
                                   Name = "accountNameTextBox",
                                   Size = new System.Drawing.Size(200, 21),
                                   Location = new System.Drawing.Point(19, 221),
                                   TabIndex = 7
                               };
            textBox3.TextChanged += accountNameTextBox_TextChanged;
            textBox3.Leave += accountNameTextBox_Leave;
            textBox3.Text = ((DiagnosticDevice1280) m_diagnosticsData.Devices[m_currentDeviceId])["EMAIL.ACCOUNT_NAME"].Value.ToString();
            emailTabPage.Controls.Add(textBox3);

            var label5 = new Label
                             {
                                 Name = "label5",
                                 Text = Properties.Resources.DiagnosticsControl_Load1280DeviceData_Email_Account_Password,
                                 Size = new System.Drawing.Size(35, 16),
                                 Location = new System.Drawing.Point(16, 256),
                                 AutoSize = true,
                                 TabIndex = 8
                             };
            emailTabPage.Controls.Add(label5);

            var textBox4 = new TextBox
                               {
                                   Name = "accountPasswordTextBox",
                                   Size = new System.Drawing.Size(200, 21),
                                   Location = new System.Drawing.Point(19, 275),
                                   TabIndex = 9
                               };
            textBox4.TextChanged += accountPasswordTextBox_TextChanged;
            textBox4.Leave += accountPasswordTextBox_Leave;
            // The stored password is put into an ordinary TextBox with no masking character set,
            // so it is shown as plain text.
            textBox4.Text = ((DiagnosticDevice1280) m_diagnosticsData.Devices[m_currentDeviceId])["EMAIL.ACCOUNT_PASSWORD"].Value.ToString();
            emailTabPage.Controls.Add(textBox4);

            var label6 = new Label
                             {
                                 Name = "label6",
                                 Text = Properties.Resources.DiagnosticsControl_Load1280DeviceData_Email_Enable_SSL,
                                 Size = new System.Drawing.Size(35, 16),
                                 Location = new System.Drawing.Point(260, 26),
                                 AutoSize = true,
                                 TabIndex = 10
                             };
            emailTabPage.Controls.Add(label6);

            var enableSSLList = new ListBox
                                    {
                                        Name = "enableSSLList",
                                        Size = new System.Drawing.Size(200, 35),
                                        Location = new System.Drawing.Point(263, 45),
                                        FormattingEnabled = true,
                                        TabIndex = 11
                                    };
            enableSSLList.SelectedIndexChanged += enableSSLList_SelectedIndexChanged;
            // Same pattern as the notification list: the choices come from the command and the
            // current value is matched exactly.
            LoadListControl(enableSSLList, (SerialCommandList) device1280["EMAIL.ENABLE_SSL"]);
            enableSSLList.SelectedIndex = enableSSLList.FindStringExact(device1280["EMAIL.ENABLE_SSL"].ToString());
            emailTabPage.Controls.Add(enableSSLList);

            var label7 = new Label
                             {
                                 Name = "label7",
                                 Text = Properties.Resources.DiagnosticsControl_Load1280DeviceData_Email_Default_To_Address,
                                 Size = new System.Drawing.Size(35, 16),
                                 Location = new System.Drawing.Point(260, 94),
                                 AutoSize = true,
                                 TabIndex = 12
                             };
            emailTabPage.Controls.Add(label7);

            var textBox5 = new TextBox
                               {
                                   Name = "defaultToAddressTextBox",
                                   Size = new System.Drawing.Size(200, 21),
                                   Location = new System.Drawing.Point(263, 113),
                                   TabIndex = 13
                               };
            textBox5.TextChanged += defaultToAddressTextBox_TextChanged;
            textBox5.Leave += defaultToAddressTextBox_Leave;
            textBox5.Text = ((DiagnosticDevice1280) m_diagnosticsData.Devices[m_currentDeviceId])["EMAIL.DEFAULT_TOADDRESS"].Value.ToString();
            emailTabPage.Controls.Add(textBox5);
            
            var label8 = new Label
                             {
                                 Name = "label8",
                                 Text = Properties.Resources.DiagnosticsControl_Load1280DeviceData_Email_Default_From_Address,
                                 Size = new System.Drawing.Size(35, 16),
                                 Location = new System.Drawing.Point(260, 148),
                                 AutoSize = true,
                                 TabIndex = 14
                             };
            emailTabPage.Controls.Add(label8);

            var textBox6 = new TextBox
                               {
                                   Name = "defaultFromAddressTextBox",
                                   Size = new System.Drawing.Size(200, 21),
                                   Location = new System.Drawing.Point(263, 167),
                                   TabIndex = 15
                               };
            textBox6.TextChanged += defaultFromAddressTextBox_TextChanged;
            textBox6.Leave += defaultFromAddressTextBox_Leave;
            textBox6.Text = ((DiagnosticDevice1280) m_diagnosticsData.Devices[m_currentDeviceId])["EMAIL.DEFAULT_FROMADDRESS"].Value.ToString();
            emailTabPage.Controls.Add(textBox6);

            var label9 = new Label
                             {
                                 Name = "label9",
                                 Text = Properties.Resources.DiagnosticsControl_Load1280DeviceData_Email_Default_Subject,
                                 Size = new System.Drawing.Size(35, 16),
                                 Location = new System.Drawing.Point(260, 202),
                                 AutoSize = true,
                                 TabIndex = 16
                             };
            emailTabPage.Controls.Add(label9);

            var textBox7 = new TextBox
                               {
                                   Name = "defaultSubjectTextBox",
                                   Size = new System.Drawing.Size(200, 21),
                                   Location = new System.Drawing.Point(263, 221),
                                   TabIndex = 17
                               };
            textBox7.TextChanged += defaultSubjectTextBox_TextChanged;
            textBox7.Leave += defaultSubjectTextBox_Leave;
            textBox7.Text = ((DiagnosticDevice1280) m_diagnosticsData.Devices[m_currentDeviceId])["EMAIL.DEFAULT_SUBJECT"].Value.ToString();
            emailTabPage.Controls.Add(textBox7);
        }

        /// <summary>
        /// Stores the typed subject. If the Value setter throws, the error icon shows the
        /// exception's message and the stored value stays as it was.
        /// </summary>
        private void defaultSubjectTextBox_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }

            try
            {
                ((DiagnosticDevice1280) m_diagnosticsData.Devices[m_currentDeviceId])["EMAIL.DEFAULT_SUBJECT"].Value = ((TextBox) sender).Text;
                // An empty string removes any error icon left by an earlier rejected entry.
                ErrorProvider1.SetError((Control) sender, "");
            }
            catch (Exception ex)
            {
                ErrorProvider1.SetError((Control) sender, ex.Message);
            }
        }

        /// <summary>
        /// Rewrites the box from the stored value. Text that was rejected while typing is replaced
        /// by the last accepted subject, and the resulting TextChanged stores that same value again
        /// and clears the error.
        /// </summary>
        private void defaultSubjectTextBox_Leave(object sender, EventArgs e)
        {
            ((TextBox) sender).Text = ((DiagnosticDevice1280)m_diagnosticsData.Devices[m_currentDeviceId])["EMAIL.DEFAULT_SUBJECT"].Value.ToString();
        }

        /// <summary>
        /// Any exception from the setter is reported with a fixed email-address message rather than
        /// the exception's own text.
        /// </summary>
        private void defaultToAddressTextBox_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }

            try
            {
                ((DiagnosticDevice1280)m_diagnosticsData.Devices[m_currentDeviceId])["EMAIL.DEFAULT_TOADDRESS"].Value = ((TextBox)sender).Text;
                ErrorProvider1.SetError((Control)sender, "");
            }
            catch
            {
                ErrorProvider1.SetError((Control)sender, "Please enter a valid email address.");
            }
        }

        /// <summary>
        /// Replaces rejected text with the last stored To address when focus moves away.
        /// </summary>
        private void defaultToAddressTextBox_Leave(object sender, EventArgs e)
        {
            ((TextBox)sender).Text = ((DiagnosticDevice1280)m_diagnosticsData.Devices[m_currentDeviceId])["EMAIL.DEFAULT_TOADDRESS"].Value.ToString();
        }

        /// <summary>
        /// Handled the same way as the To address: a fixed message on any setter exception.
        /// </summary>
        private void defaultFromAddressTextBox_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }

            try
            {
                ((DiagnosticDevice1280)m_diagnosticsData.Devices[m_currentDeviceId])["EMAIL.DEFAULT_FROMADDRESS"].Value = ((TextBox)sender).Text;
                ErrorProvider1.SetError((Control)sender, "");
            }
            catch
            {
                ErrorProvider1.SetError((Control)sender, "Please enter a valid email address.");
            }
        }

        private void defaultFromAddressTextBox_Leave(object sender, EventArgs e)
        {
            ((TextBox)sender).Text = ((DiagnosticDevice1280)m_diagnosticsData.Devices[m_currentDeviceId])["EMAIL.DEFAULT_FROMADDRESS"].Value.ToString();
        }

        /// <summary>
        /// ListBox.Text is the text of the selected item, or an empty string when nothing is
        /// selected. There is no try/catch here, so an exception from the setter reaches the caller
        /// of the event.
        /// </summary>
        private void enableSSLList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }

            ((DiagnosticDevice1280)m_diagnosticsData.Devices[m_currentDeviceId])["EMAIL.ENABLE_SSL"].Value = ((ListBox)sender).Text;
        }

        /// <summary>
        /// Same store-or-report pattern as the subject, using the exception's message.
        /// </summary>
        private void accountPasswordTextBox_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }

            try {
                ((DiagnosticDevice1280) m_diagnosticsData.Devices[m_currentDeviceId])["EMAIL.ACCOUNT_PASSWORD"].Value = ((TextBox) sender).Text;
                ErrorProvider1.SetError((Control) sender, "");
            }
            catch(Exception ex) {
                ErrorProvider1.SetError((Control) sender, ex.Message);
            }
        }

        /// <summary>
        /// Restores the stored password text on leaving the box.
        /// </summary>
        private void accountPasswordTextBox_Leave(object sender, EventArgs e)
        {
            ((TextBox) sender).Text = ((DiagnosticDevice1280) m_diagnosticsData.Devices[m_currentDeviceId])["EMAIL.ACCOUNT_PASSWORD"].Value.ToString();
        }

        private void accountNameTextBox_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }

            try {
                ((DiagnosticDevice1280) m_diagnosticsData.Devices[m_currentDeviceId])["EMAIL.ACCOUNT_NAME"].Value = ((TextBox) sender).Text;
                ErrorProvider1.SetError((Control) sender, "");
            }
            catch(Exception ex) {
                ErrorProvider1.SetError((Control) sender, ex.Message);
            }
        }

        private void accountNameTextBox_Leave(object sender, EventArgs e)
        {
            ((TextBox) sender).Text = ((DiagnosticDevice1280) m_diagnosticsData.Devices[m_currentDeviceId])["EMAIL.ACCOUNT_NAME"].Value.ToString();
        }

        /// <summary>
        /// Only text that int.Parse accepts is stored. For example, "25x" throws FormatException:
        /// the error is shown and the stored port is unchanged. On Leave the box reverts to the
        /// stored value, say "25", and the TextChanged raised by that parses 25 and clears the
        /// error.
        /// </summary>
        private void serverPortTextBox_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }

            try {
                // int.Parse with the current culture allows surrounding whitespace and a leading
                // sign, so " -5 " yields -5. A value outside the Int32 range throws
                // OverflowException and goes to the same catch.
                string s = ((TextBox) sender).Text;
                ((DiagnosticDevice1280) m_diagnosticsData.Devices[m_currentDeviceId])["EMAIL.SERVER_PORT"].Value = int.Parse(s, CultureInfo.CurrentCulture);
                ErrorProvider1.SetError((Control) sender, "");
            }
            catch {
                ErrorProvider1.SetError((Control) sender, "Please enter a valid server port number.");
            }
        }

        /// <summary>
        /// Shows the stored port as text again, which removes rejected input from the box.
        /// </summary>
        private void serverPortTextBox_Leave(object sender, EventArgs e)
        {
            ((TextBox) sender).Text = ((DiagnosticDevice1280) m_diagnosticsData.Devices[m_currentDeviceId])["EMAIL.SERVER_PORT"].Value.ToString();
        }

        /// <summary>
        /// Same store-or-report pattern as the other text fields, showing the setter's exception
        /// message.
        /// </summary>
        private void serverAddressTextBox_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }

            try {
                ((DiagnosticDevice1280) m_diagnosticsData.Devices[m_currentDeviceId])["EMAIL.SERVER_ADDRESS"].Value = ((TextBox) sender).Text;
                ErrorProvider1.SetError((Control) sender, "");
            }
            catch(Exception ex) {
                ErrorProvider1.SetError((Control) sender, ex.Message);
            }
        }

        private void serverAddressTextBox_Leave(object sender, EventArgs e)
        {
            ((TextBox) sender).Text = ((DiagnosticDevice1280) m_diagnosticsData.Devices[m_currentDeviceId])["EMAIL.SERVER_ADDRESS"].Value.ToString();
        }

        /// <summary>
        /// Stores the selected item's text, or an empty string with no selection, as the
        /// notification setting.
        /// </summary>
        private void enableNotificationList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }

            ((DiagnosticDevice1280)m_diagnosticsData.Devices[m_currentDeviceId])["EMAIL.ENABLE_NOTIFICATION"].Value = ((ListBox)sender).Text;
        }

        /// <summary>
        /// Stores the selected text as the BKLGHT value. Exceptions are not caught here.
        /// </summary>
        private void manualBacklightList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }

            ((DiagnosticDevice1280) m_diagnosticsData.Devices[m_currentDeviceId])["BKLGHT"].Value = ((ListBox) sender).Text;
        }

        /// <summary>
        /// Stores the selected text as the AUTOBKLGHT value, in the same way as the manual list.
        /// </summary>
        private void autoBacklightList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }

            ((DiagnosticDevice1280)m_diagnosticsData.Devices[m_currentDeviceId])["AUTOBKLGHT"].Value = ((ListBox)sender).Text;
        }

        /// <summary>
        /// Passed to SendToIndicator as its per-command error callback. It returns false for any
        /// command text.
        /// </summary>
        static private bool DownloadScreenErrHandler(string command)
        {
            return false;
        }

        /// <summary>
        /// Selection changes also fire when the selection is removed. The Count check skips those,
        /// so the last device id and its pages remain.
        /// </summary>
        private void itemsList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (itemsList.SelectedItems.Count > 0)
            {
                // The item's text is the Devices key it was created from in LoadDevicesList.
                m_currentDeviceId = itemsList.SelectedItems[0].Text;
                LoadData();
            }
        }

        /// <summary>
        /// Sizes the only column to the list's width less 5 px, so a list 140 px wide gets a 135 px
        /// column. Widths of 5 or less are skipped, because a zero or negative column width would
        /// not be kept.
        /// </summary>
        private void itemsList_Resize(object sender, EventArgs e)
        {
            int itemWidth = itemsList.Width - 5;
            if (itemWidth > 0)
            {
                itemNameColumn.Width = itemWidth;
            }
        }

        /// <summary>
        /// Repeats the tile settings applied in the constructor, so the title follows later changes
        /// to the settings.
        /// </summary>
        private void SettingsChanged(object sender, EventArgs e)
        {
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;
        }

        #region Component Designer generated code
        /// <summary>
        /// Container for the components created with it in InitializeComponent, ErrorProvider1 and
        /// imageList1. Dispose releases it.
        /// </summary>
        private IContainer components;
        private TabPage deviceTabPage;
        private TabPage emailTabPage;
        /// <summary>
        /// Shows the validation messages from the Email text box handlers next to the box
        /// concerned.
        /// </summary>
        internal ErrorProvider ErrorProvider1;
        internal Panel Panel1;
        internal Panel Panel2;
        internal TileLabel lblTitle;
        #endregion
        internal TabControl tabSections;
        private HelpProvider helpProvider1;
        private Splitter splitter1;
        private ListView itemsList;
        private ColumnHeader itemNameColumn;
        /// <summary>
        /// Hosts either tabSections or the text view created by SetView. Only one of them is
        /// visible at a time.
        /// </summary>
        private Panel tabPanel;
        private ImageList imageList1;
        internal ListBox sampleRateList1;

        /// <summary>
        /// Creates the fixed parts of the layout. From the docking order, the title bar sits across
        /// the top and the device list on the left, with a splitter and the tab panel filling the
        /// rest. The device and email pages start empty and are filled at run time.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiagnosticsControl));
            this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.Panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            this.Panel2 = new System.Windows.Forms.Panel();
            this.tabPanel = new System.Windows.Forms.Panel();
            this.tabSections = new System.Windows.Forms.TabControl();
            this.deviceTabPage = new System.Windows.Forms.TabPage();
            this.emailTabPage = new System.Windows.Forms.TabPage();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.itemsList = new System.Windows.Forms.ListView();
            this.itemNameColumn = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.sampleRateList1 = new System.Windows.Forms.ListBox();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).BeginInit();
            this.Panel1.SuspendLayout();
            this.Panel2.SuspendLayout();
            this.tabPanel.SuspendLayout();
            this.tabSections.SuspendLayout();
            this.SuspendLayout();
            // 
            // ErrorProvider1
            // 
            this.ErrorProvider1.ContainerControl = this;
            this.ErrorProvider1.Icon = ((System.Drawing.Icon)(resources.GetObject("ErrorProvider1.Icon")));
            // 
            // Panel1
            // 
            this.Panel1.Controls.Add(this.lblTitle);
            this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.Panel1.Location = new System.Drawing.Point(0, 0);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(802, 36);
            this.Panel1.TabIndex = 0;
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
            this.lblTitle.Size = new System.Drawing.Size(802, 32);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = " Diagnostics";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Panel2
            // 
            this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Panel2.Controls.Add(this.tabPanel);
            this.Panel2.Controls.Add(this.splitter1);
            this.Panel2.Controls.Add(this.itemsList);
            this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel2.Location = new System.Drawing.Point(0, 36);
            this.Panel2.Name = "Panel2";
            this.Panel2.Padding = new System.Windows.Forms.Padding(4);
            this.Panel2.Size = new System.Drawing.Size(802, 517);
            this.Panel2.TabIndex = 1;
            // 
            // tabPanel
            // 
            this.tabPanel.AutoScroll = true;
            this.tabPanel.Controls.Add(this.tabSections);
            this.tabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPanel.Location = new System.Drawing.Point(152, 4);
            this.tabPanel.Name = "tabPanel";
            this.tabPanel.Size = new System.Drawing.Size(642, 505);
            this.tabPanel.TabIndex = 7;
            // 
            // tabSections
            // 
            this.tabSections.Controls.Add(this.deviceTabPage);
            this.tabSections.Controls.Add(this.emailTabPage);
            this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
            this.tabSections.Location = new System.Drawing.Point(0, 0);
            this.tabSections.Name = "tabSections";
            this.tabSections.SelectedIndex = 0;
            this.tabSections.Size = new System.Drawing.Size(484, 495);
            this.tabSections.TabIndex = 4;
            // 
            // deviceTabPage
            // 
            this.deviceTabPage.Location = new System.Drawing.Point(4, 22);
            this.deviceTabPage.Name = "deviceTabPage";
            this.deviceTabPage.Size = new System.Drawing.Size(476, 469);
            this.deviceTabPage.TabIndex = 1;
            this.deviceTabPage.Text = "Device";
            this.deviceTabPage.UseVisualStyleBackColor = true;
            // 
            // emailTabPage
            // 
            this.emailTabPage.Location = new System.Drawing.Point(4, 22);
            this.emailTabPage.Name = "emailTabPage";
            this.emailTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.emailTabPage.Size = new System.Drawing.Size(476, 469);
            this.emailTabPage.TabIndex = 2;
            this.emailTabPage.Text = "Email";
            this.emailTabPage.UseVisualStyleBackColor = true;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(144, 4);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(8, 505);
            this.splitter1.TabIndex = 6;
            this.splitter1.TabStop = false;
            // 
            // itemsList
            // 
            this.itemsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.itemNameColumn});
            this.itemsList.Dock = System.Windows.Forms.DockStyle.Left;
            this.itemsList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.itemsList.HideSelection = false;
            this.itemsList.LargeImageList = this.imageList1;
            this.itemsList.Location = new System.Drawing.Point(4, 4);
            this.itemsList.Name = "itemsList";
            this.itemsList.Size = new System.Drawing.Size(140, 505);
            this.itemsList.SmallImageList = this.imageList1;
            this.itemsList.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.itemsList.TabIndex = 0;
            this.itemsList.UseCompatibleStateImageBehavior = false;
            this.itemsList.View = System.Windows.Forms.View.Details;
            this.itemsList.SelectedIndexChanged += new System.EventHandler(this.itemsList_SelectedIndexChanged);
            this.itemsList.Resize += new System.EventHandler(this.itemsList_Resize);
            // 
            // itemNameColumn
            // 
            this.itemNameColumn.Width = 130;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Board.ico");
            this.imageList1.Images.SetKeyName(1, "");
            // 
            // sampleRateList1
            // 
            this.sampleRateList1.IntegralHeight = false;
            this.sampleRateList1.Location = new System.Drawing.Point(232, 120);
            this.sampleRateList1.Name = "sampleRateList1";
            this.sampleRateList1.Size = new System.Drawing.Size(184, 79);
            this.sampleRateList1.TabIndex = 22;
            // 
            // DiagnosticsControl
            // 
            this.Controls.Add(this.Panel2);
            this.Controls.Add(this.Panel1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Name = "DiagnosticsControl";
            this.Size = new System.Drawing.Size(802, 553);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
            this.Panel1.ResumeLayout(false);
            this.Panel2.ResumeLayout(false);
            this.tabPanel.ResumeLayout(false);
            this.tabSections.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Removes the SettingsChanged subscription before the components are released, then lets
        /// the base class dispose the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // This check covers the case where the constructor threw before m_settings was
                // assigned and Dispose is called anyway.
                if (m_settings != null)
                {
                    m_settings.SettingsChanged -= SettingsChanged;
                }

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
