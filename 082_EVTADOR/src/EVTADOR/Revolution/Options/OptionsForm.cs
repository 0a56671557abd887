/*
 * Builds a tabbed settings dialog entirely in code: each AddPage call makes a tab holding a
 * two-column table, and AddText, AddCombo and AddCheck append one 28-pixel row each. The
 * constructor builds the controls, then fills them from a freshly created AppSettings. OK
 * validates the printing fields, writes every value back through another AppSettings and saves
 * before closing. The static arrays pair list positions with enum values in both directions, and a
 * connected session freezes the communications fields both on screen and on save.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.Options
{
    /// <summary>
    /// Edits the program's AppSettings, one tab a subject: communications, download, monitor,
    /// printing and e-mail. OK writes them (SaveSettings tells every open screen); Cancel drops the
    /// changes. While connected the communications tab is read-only, since the link in use was
    /// made with those settings.
    /// </summary>
    internal class OptionsForm : Form
    {
        /// <summary>The links the program makes, as the Communications type list shows them.</summary>
        private static readonly CommunicationsTypesEnum[] COMM_TYPES = { CommunicationsTypesEnum.Rs232, CommunicationsTypesEnum.Rs485, CommunicationsTypesEnum.Ethernet };
        /// <summary>
        /// Must keep the same length and order as COMM_TYPES. On save the combo's selected position
        /// indexes COMM_TYPES, and on load IndexOf into COMM_TYPES picks the position.
        /// </summary>
        private static readonly string[] COMM_TYPE_NAMES = { "RS-232", "RS-485", "TCP/IP" };
        private static readonly DownloadErrorHandling[] ERROR_HANDLINGS = { DownloadErrorHandling.Halt, DownloadErrorHandling.ContinueOnError, DownloadErrorHandling.Ignore };
        /// <summary>
        /// Parallel to ERROR_HANDLINGS in the same way, so a new entry belongs at the same position
        /// in both arrays.
        /// </summary>
        private static readonly string[] ERROR_HANDLING_NAMES = { "Stop at the first error", "Continue and list the errors", "Ignore errors" };

        /// <summary>
        /// Fixed for the dialog's lifetime. It both disables the Communications page and stops
        /// btnOK_Click from writing that page's fields.
        /// </summary>
        private readonly bool m_isConnected;

        private TabControl tabOptions;
        private Button btnOK;
        private Button btnCancel;

        private ComboBox cboCommType;
        private ComboBox cboCommPort;
        private TextBox txtPortSettings;
        private CheckBox chkAutoDetect;
        private CheckBox chkLogComm;
        private TextBox txtTcpAddress;
        private TextBox txtTcpPort;

        private ComboBox cboErrorHandling;
        private CheckBox chkAudible;
        private CheckBox chkFirmwareDialog;

        private ComboBox cboMonitorBack;
        private ComboBox cboMonitorFore;

        private TextBox txtBodyFont;
        private TextBox txtBodyFontSize;
        private TextBox txtHeaderFont;
        private TextBox txtHeaderFontSize;
        private TextBox txtMargins;
        private CheckBox chkLandscape;
        private CheckBox chkFullHeader;
        private CheckBox chkPageFooter;
        private TextBox txtHeaderOne;
        private TextBox txtHeaderTwo;
        private TextBox txtHeaderThree;

        private TextBox txtHostName;
        private TextBox txtFromAddress;

        public OptionsForm(bool isConnected)
        {
            // Assigned before InitializeComponent, which reads it to disable the Communications
            // table. LoadSettings comes last because it fills controls that InitializeComponent
            // creates.
            m_isConnected = isConnected;
            InitializeComponent();
            LoadSettings();
        }

        /// <summary>
        /// Pages are added in the order Communications, Download, Monitor, Printing, E-Mail, so
        /// Printing sits at tab index 3, which btnOK_Click selects when validation fails;
        /// reordering pages means updating that index. The serial port list is read once here, and
        /// its combo is switched to DropDown so a stored port that is not present now can still be
        /// shown and typed.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabOptions = new TabControl();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();

            TableLayoutPanel comm = AddPage("Communications");
            cboCommType = AddCombo(comm, "Connection type:", COMM_TYPE_NAMES);
            cboCommPort = AddCombo(comm, "Serial port:", SerialPort.GetPortNames());
            cboCommPort.DropDownStyle = ComboBoxStyle.DropDown;
            txtPortSettings = AddText(comm, "Port settings (baud,parity,data,stop):");
            chkAutoDetect = AddCheck(comm, "Auto-detect the baud rate");
            chkLogComm = AddCheck(comm, "Log communications (commlog.txt)");
            txtTcpAddress = AddText(comm, "TCP/IP address:");
            txtTcpPort = AddText(comm, "TCP/IP port:");
            comm.Enabled = !m_isConnected;

            TableLayoutPanel download = AddPage("Download");
            cboErrorHandling = AddCombo(download, "When a command fails:", ERROR_HANDLING_NAMES);
            chkAudible = AddCheck(download, "Beep when a transfer completes");
            chkFirmwareDialog = AddCheck(download, "Show the supported firmware after connecting");

            // Several names stand for one colour; each colour is listed once.
            string[] colors = Enum.GetValues(typeof(AppSettings.AllowedColorsEnum)).Cast<AppSettings.AllowedColorsEnum>().Distinct().Select(c => c.ToString()).ToArray();
            TableLayoutPanel monitor = AddPage("Monitor");
            cboMonitorBack = AddCombo(monitor, "Background colour:", colors);
            cboMonitorFore = AddCombo(monitor, "Text colour:", colors);

            TableLayoutPanel print = AddPage("Printing");
            txtBodyFont = AddText(print, "Body font:");
            txtBodyFontSize = AddText(print, "Body font size:");
            txtHeaderFont = AddText(print, "Header font:");
            txtHeaderFontSize = AddText(print, "Header font size:");
            txtMargins = AddText(print, "Margins (left,right,top,bottom):");
            chkLandscape = AddCheck(print, "Landscape");
            chkFullHeader = AddCheck(print, "Print the full header");
            chkPageFooter = AddCheck(print, "Include the page footer");
            txtHeaderOne = AddText(print, "Custom header 1:");
            txtHeaderTwo = AddText(print, "Custom header 2:");
            txtHeaderThree = AddText(print, "Custom header 3:");

            TableLayoutPanel mail = AddPage("E-Mail");
            txtHostName = AddText(mail, "SMTP host name:");
            txtFromAddress = AddText(mail, "Default from address:");

            this.tabOptions.Location = new Point(8, 8);
            this.tabOptions.Size = new Size(456, 360);
            this.tabOptions.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            this.btnOK.Location = new Point(296, 376);
            this.btnOK.Size = new Size(80, 24);
            this.btnOK.Text = "OK";
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);

            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(384, 376);
            this.btnCancel.Size = new Size(80, 24);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(472, 408);
            this.Controls.Add(this.tabOptions);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Options";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Returns the table rather than the page, so the Add helpers can append rows to it
        /// directly. Captions get a fixed 200-pixel column and the control fills the remainder.
        /// </summary>
        private TableLayoutPanel AddPage(string title)
        {
            TabPage page = new TabPage(title);
            TableLayoutPanel table = new TableLayoutPanel();
            table.Dock = DockStyle.Top;
            table.AutoSize = true;
            table.ColumnCount = 2;
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            table.AutoScroll = true;
            page.Controls.Add(table);
            tabOptions.TabPages.Add(page);
            return table;
        }

        private static void AddRow(TableLayoutPanel table, string caption, Control control)
        {
            // The post-increment yields the old count as the new row's index: the first call fills
            // row 0 and leaves RowCount at 1.
            int row = table.RowCount++;
            table.RowStyles.Add(new RowStyle(SizeType.Absolute, 28));
            // Check boxes pass a null caption, which leaves column 0 empty because the check box
            // draws its own text.
            if (caption != null)
                table.Controls.Add(new Label { Text = caption, AutoSize = false, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft }, 0, row);
            control.Dock = DockStyle.Fill;
            table.Controls.Add(control, 1, row);
        }

        private static TextBox AddText(TableLayoutPanel table, string caption)
        {
            TextBox text = new TextBox();
            AddRow(table, caption, text);
            return text;
        }

        private static ComboBox AddCombo(TableLayoutPanel table, string caption, string[] items)
        {
            // DropDownList limits the choice to listed items, so the SelectedIndex read on save
            // always maps back into the parallel arrays.
            ComboBox combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            combo.Items.AddRange(items);
            AddRow(table, caption, combo);
            return combo;
        }

        private static CheckBox AddCheck(TableLayoutPanel table, string caption)
        {
            CheckBox check = new CheckBox { Text = caption };
            AddRow(table, null, check);
            return check;
        }

        private void LoadSettings()
        {
            using (AppSettings settings = AppSettings.Create())
            {
                // A stored type missing from COMM_TYPES gives IndexOf -1, which Math.Max turns
                // into 0 (RS-232). The combo therefore always has a selection for btnOK_Click to
                // index with.
                cboCommType.SelectedIndex = Math.Max(0, Array.IndexOf(COMM_TYPES, settings.CommunicationsType));
                cboCommPort.Text = settings.CommPort;
                txtPortSettings.Text = settings.CommPortSettings;
                chkAutoDetect.Checked = settings.AutoDetectCommunications;
                chkLogComm.Checked = settings.LogCommunications;
                txtTcpAddress.Text = settings.LastTCPAddress;
                txtTcpPort.Text = settings.LastTCPPort;

                // Same fallback: an unknown stored value selects the first entry, "Stop at the
                // first error".
                cboErrorHandling.SelectedIndex = Math.Max(0, Array.IndexOf(ERROR_HANDLINGS, settings.DownloadErrHandling));
                chkAudible.Checked = settings.AudibleDownloadNotification;
                chkFirmwareDialog.Checked = settings.ShowFirmwareSupportedDialog;

                cboMonitorBack.SelectedItem = settings.MonitorBackColor.ToString();
                cboMonitorFore.SelectedItem = settings.MonitorForeColor.ToString();

                txtBodyFont.Text = settings.BodyFontName;
                // Sizes are written with the invariant culture, so a value such as 8.25 keeps its
                // point and parses back with the same culture on save.
                txtBodyFontSize.Text = settings.BodyFontSize.ToString(CultureInfo.InvariantCulture);
                txtHeaderFont.Text = settings.HeaderFontName;
                txtHeaderFontSize.Text = settings.HeaderFontSize.ToString(CultureInfo.InvariantCulture);
                // Joined as left,right,top,bottom, so margins of 50, 50, 100 and 100 become
                // "50,50,100,100". btnOK_Click reads the parts back in the same order.
                txtMargins.Text = string.Join(",", new[] { settings.LeftPrintMargin, settings.RightPrintMargin, settings.TopPrintMargin, settings.BottomPrintMargin });
                chkLandscape.Checked = settings.LandscapePrinting;
                chkFullHeader.Checked = settings.PrintFullHeader;
                chkPageFooter.Checked = settings.IncludePageFooter;
                txtHeaderOne.Text = settings.CustomHeaderOne;
                txtHeaderTwo.Text = settings.CustomHeaderTwo;
                txtHeaderThree.Text = settings.CustomHeaderThree;

                txtHostName.Text = settings.HostName;
                txtFromAddress.Text = settings.DefaultFromAddress;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            float bodySize, headerSize;
            // Exactly four comma-separated parts are needed, each a non-negative whole number once
            // trimmed. "50, 50,100,100" passes, while "50,50,100" and "50,-1,0,0" fail. The loop
            // stops at the first bad part.
            string[] margins = txtMargins.Text.Split(',');
            int[] marginValues = new int[4];
            bool marginsValid = margins.Length == 4;
            for (int i = 0; marginsValid && i < 4; i++)
                marginsValid = int.TryParse(margins[i].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out marginValues[i]) && marginValues[i] >= 0;
            // Both sizes must parse as positive floats in the invariant culture.
            // NumberStyles.Float allows no thousands separator, so "10,5" is refused while "10.5"
            // is accepted.
            if (!float.TryParse(txtBodyFontSize.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out bodySize) || bodySize <= 0 ||
                !float.TryParse(txtHeaderFontSize.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out headerSize) || headerSize <= 0 ||
                !marginsValid)
            {
                // Switches to the Printing page so the offending fields are in view.
                tabOptions.SelectedIndex = 3;
                MessageBox.Show(this, "Enter font sizes as numbers and four margins (hundredths of an inch) separated by commas.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // Returning here keeps the dialog open, and nothing is written.
                return;
            }

            using (AppSettings settings = AppSettings.Create())
            {
                if (!m_isConnected)
                {
                    settings.CommunicationsType = COMM_TYPES[cboCommType.SelectedIndex];
                    settings.CommPort = cboCommPort.Text.Trim();
                    settings.CommPortSettings = txtPortSettings.Text.Trim();
                    settings.AutoDetectCommunications = chkAutoDetect.Checked;
                    settings.LogCommunications = chkLogComm.Checked;
                    settings.LastTCPAddress = txtTcpAddress.Text.Trim();
                    settings.LastTCPPort = txtTcpPort.Text.Trim();
                }

                settings.DownloadErrHandling = ERROR_HANDLINGS[cboErrorHandling.SelectedIndex];
                settings.AudibleDownloadNotification = chkAudible.Checked;
                settings.ShowFirmwareSupportedDialog = chkFirmwareDialog.Checked;

                // Enum.Parse turns the displayed colour name back into its enum value.
                settings.MonitorBackColor = (AppSettings.AllowedColorsEnum)Enum.Parse(typeof(AppSettings.AllowedColorsEnum), (string)cboMonitorBack.SelectedItem);
                settings.MonitorForeColor = (AppSettings.AllowedColorsEnum)Enum.Parse(typeof(AppSettings.AllowedColorsEnum), (string)cboMonitorFore.SelectedItem);

                settings.BodyFontName = txtBodyFont.Text.Trim();
                settings.BodyFontSize = bodySize;
                settings.HeaderFontName = txtHeaderFont.Text.Trim();
                settings.HeaderFontSize = headerSize;
                settings.LeftPrintMargin = marginValues[0];
                settings.RightPrintMargin = marginValues[1];
                settings.TopPrintMargin = marginValues[2];
                settings.BottomPrintMargin = marginValues[3];
                settings.LandscapePrinting = chkLandscape.Checked;
                settings.PrintFullHeader = chkFullHeader.Checked;
                settings.IncludePageFooter = chkPageFooter.Checked;
                // Custom headers are stored untrimmed, unlike the other text fields, so their
                // leading and trailing spaces are kept.
                settings.CustomHeaderOne = txtHeaderOne.Text;
                settings.CustomHeaderTwo = txtHeaderTwo.Text;
                settings.CustomHeaderThree = txtHeaderThree.Text;

                settings.HostName = txtHostName.Text.Trim();
                settings.DefaultFromAddress = txtFromAddress.Text.Trim();

                settings.SaveSettings();
            }

            // btnOK carries no DialogResult of its own, so the dialog ends with OK only on this
            // path, after the save.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
