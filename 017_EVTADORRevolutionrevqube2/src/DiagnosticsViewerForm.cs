// From 073_EVTADORRevolutionrev1280v307cyle/src/DiagnosticsViewerForm.cs, namespace renamed.
namespace EVTADOR.Revolution.revqube2
{
    using System;
    using System.Text;
    using System.Windows.Forms;
    using EVTADOR.Revolution.Interfaces;

    /// <summary>
    /// This class defines the form that shows diagnostic information queried from the indicator.
    /// </summary>
    public class DiagnosticsViewerForm : Form
    {
        /// <summary>
        /// The indicator is read only for MaxNumberOfSlaves, which bounds the per-board voltage
        /// loops in QueryExcitationValues and QueryPowerSupplyValues.
        /// </summary>
        private Indicator m_indicator;
        /// <summary>
        /// Every query goes through GetData on this object, always with the same trailing arguments
        /// (0, false, true, UTF8). Only the command text differs.
        /// </summary>
        private IIndicatorComm m_comm;
        /// <summary>
        /// Rows pair a list label (column 0) with the code letter QueryCellStatus switches on
        /// (column 1). The list position is used as the row index, so the row order is the list
        /// order. The constructor replaces this initial array.
        /// </summary>
        private string[,] m_diagnosticTypes = new string [10,2];
        /// <summary>
        /// The trackbar's Value is multiplied by 500 in refreshRate_Scroll to give the timer
        /// interval in milliseconds. Its Minimum is 1, so the interval can never be set to zero.
        /// </summary>
        private System.Windows.Forms.TrackBar refreshRate;
        private System.Windows.Forms.CheckBox autoRefresh;
        private System.Windows.Forms.Button refreshButton;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Created through the components container in InitializeComponent with a 500 ms interval,
        /// which matches the trackbar's starting Value of 1. Each tick reruns whichever diagnostic
        /// is selected at that moment.
        /// </summary>
        private System.Windows.Forms.Timer refreshTimer;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// The selected index is used directly as the row number in m_diagnosticTypes, so the list
        /// items must stay in the same order as the table rows.
        /// </summary>
        private System.Windows.Forms.ListBox uxDiagnosticList;
        /// <summary>
        /// Each query method overwrites this text completely instead of appending to it, so only
        /// the latest diagnostic is ever shown.
        /// </summary>
        private System.Windows.Forms.TextBox outputTextbox;
        /// <summary>
        /// The designer passes this container to the refresh timer's constructor, so disposing the
        /// container also disposes the timer.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Initializes Diagnostics Viewer.
        /// </summary>
        /// <param name="indicator">Indicator instance.</param>
        /// <param name="comm">IIndicatorComm instance.</param>
        public DiagnosticsViewerForm(Indicator indicator, IIndicatorComm comm)
        {
            // This has to run before SetRefreshState and LoadDiagnosticList, because both of them
            // use controls that InitializeComponent creates.
            this.InitializeComponent();
            this.m_indicator = indicator;
            this.m_comm = comm;
            // Refresh controls are enabled only if a comm object exists and reports connected.
            // This is checked once here, so a later connect or disconnect does not change the
            // buttons.
            if (m_comm == null)
            {
                // With no comm object, both refresh controls stay disabled. The timer can then
                // never be started, and the Refresh button can never reach a GetData call.
                this.SetRefreshState(false);
            }
            else
            {
                this.SetRefreshState(m_comm.IsConnected);
            }

            // Adding or reordering a row also needs the loop bound in LoadDiagnosticList and a
            // case in QueryCellStatus.
            this.m_diagnosticTypes = new string [,] {{"Power Supply", "P"}, {"Slave Communications", "S"}, {"Excitation", "E"},
               {"Cell Connection", "C"}, {"Zero Reference", "R" }, {"Overloaded Cell","V"}, 
               {"Cell Drift","D"}, {"Underloaded Cell","U"}, {"Cell Noise","N"}, { "Unbalanced Load", "L" } };
            // This must run after the table above is assigned, because it reads the labels from
            // it.
            LoadDiagnosticList();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if this is disposing.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed resources are released only on an explicit Dispose. A finalizer call
            // (disposing false) goes straight to the base class.
            if (disposing)
            {
                if (this.components != null)
                {
                    // Because the timer was created with this container, disposing the container
                    // also stops and releases the timer. No further Tick can then run against a
                    // closed form.
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DiagnosticsViewerForm));
            this.refreshRate = new System.Windows.Forms.TrackBar();
            this.autoRefresh = new System.Windows.Forms.CheckBox();
            this.refreshButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.uxDiagnosticList = new System.Windows.Forms.ListBox();
            this.outputTextbox = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.refreshRate)).BeginInit();
            this.SuspendLayout();
            // 
            // refreshRate
            // 
            this.refreshRate.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.refreshRate.AutoSize = false;
            this.refreshRate.LargeChange = 1;
            this.refreshRate.Location = new System.Drawing.Point(64, 256);
            this.refreshRate.Maximum = 5;
            this.refreshRate.Minimum = 1;
            this.refreshRate.Name = "refreshRate";
            this.refreshRate.Size = new System.Drawing.Size(112, 45);
            this.refreshRate.TabIndex = 5;
            this.refreshRate.Value = 1;
            this.refreshRate.Scroll += new System.EventHandler(this.refreshRate_Scroll);
            // 
            // autoRefresh
            // 
            this.autoRefresh.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.autoRefresh.Location = new System.Drawing.Point(32, 232);
            this.autoRefresh.Name = "autoRefresh";
            this.autoRefresh.Size = new System.Drawing.Size(152, 16);
            this.autoRefresh.TabIndex = 3;
            this.autoRefresh.Text = "Auto Refresh";
            this.autoRefresh.CheckedChanged += new System.EventHandler(this.autoRefresh_CheckedChanged);
            // 
            // refreshButton
            // 
            this.refreshButton.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.refreshButton.Location = new System.Drawing.Point(32, 192);
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Size = new System.Drawing.Size(104, 32);
            this.refreshButton.TabIndex = 2;
            this.refreshButton.Text = "&Refresh";
            this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.closeButton.Location = new System.Drawing.Point(408, 285);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(104, 32);
            this.closeButton.TabIndex = 8;
            this.closeButton.Text = "&Close";
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // label1
            // 
            this.label1.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(160, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Diagnostic";
            // 
            // refreshTimer
            // 
            this.refreshTimer.Interval = 500;
            this.refreshTimer.Tick += new System.EventHandler(this.refreshTimer_Tick);
            // 
            // label2
            // 
            this.label2.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.label2.Location = new System.Drawing.Point(176, 272);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 16);
            this.label2.TabIndex = 6;
            this.label2.Text = "slow";
            // 
            // label3
            // 
            this.label3.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.label3.Location = new System.Drawing.Point(24, 272);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 16);
            this.label3.TabIndex = 4;
            this.label3.Text = "fast";
            // 
            // uxDiagnosticList
            // 
            this.uxDiagnosticList.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.uxDiagnosticList.Location = new System.Drawing.Point(8, 24);
            this.uxDiagnosticList.Name = "uxDiagnosticList";
            this.uxDiagnosticList.ScrollAlwaysVisible = true;
            this.uxDiagnosticList.Size = new System.Drawing.Size(216, 160);
            this.uxDiagnosticList.TabIndex = 1;
            // 
            // outputTextbox
            // 
            this.outputTextbox.AcceptsReturn = true;
            this.outputTextbox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.outputTextbox.Location = new System.Drawing.Point(240, 24);
            this.outputTextbox.Multiline = true;
            this.outputTextbox.Name = "outputTextbox";
            this.outputTextbox.Size = new System.Drawing.Size(272, 248);
            this.outputTextbox.TabIndex = 7;
            this.outputTextbox.Text = "";
            // 
            // DiagnosticsViewerForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(528, 323);
            this.ControlBox = false;
            this.Controls.Add(this.outputTextbox);
            this.Controls.Add(this.uxDiagnosticList);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.refreshRate);
            this.Controls.Add(this.autoRefresh);
            this.Controls.Add(this.refreshButton);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(420, 280);
            this.Name = "DiagnosticsViewerForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Diagnostic Monitor";
            ((System.ComponentModel.ISupportInitialize)(this.refreshRate)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion


        /// <summary>
        /// The Refresh button's Enabled flag also gates timer ticks, so passing false here stops
        /// both manual and automatic refresh.
        /// </summary>
        private void SetRefreshState(bool enabled)
        {
            this.refreshButton.Enabled = enabled;
            this.autoRefresh.Enabled = enabled;
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            // ControlBox is false, so the form has no title-bar close box. This button is the only
            // control on the form that closes it.
            this.Close();
        }

        private void refreshButton_Click(object sender, EventArgs e)
        {
            // Enabled also acts as the busy flag that refreshTimer_Tick checks, so a tick does not
            // start a second query while this one is running.
            this.refreshButton.Enabled = false;

            // GetData returns its reply as a string, so the query finishes before the next line
            // runs. The button is therefore re-enabled only after the output box has been updated.
            QueryCellStatus();
            
            // restore the state.
            this.refreshButton.Enabled = true;
        }

        private void refreshTimer_Tick(object sender, EventArgs e)
        {
            // Skips the tick when a query is in progress, or when refresh was disabled because
            // there was no connection.
            if (this.refreshButton.Enabled)
            {
                this.refreshButton.Enabled = false;

                // The query runs on the UI thread. A slow reply delays the next tick rather than
                // overlapping with it, and Enabled stays false for the whole call.
                QueryCellStatus();

                // restore the state.
                this.refreshButton.Enabled = true;
            }
        }

        /// <summary>
        /// Looks up the code letter for the selected row and dispatches to exactly one query
        /// method. Each query sends its own command and writes outputTextbox itself, so this method
        /// returns nothing.
        /// </summary>
        private void QueryCellStatus()
        {
            // With nothing selected the letter stays empty and falls to the default case, so no
            // query is sent and the output text is left as it was.
            string diagLetter = "";
            // SelectedIndex is -1 when nothing is selected. Using it as an array index would
            // throw, so the letter lookup is skipped in that case.
            if (uxDiagnosticList.SelectedIndex != -1)
                diagLetter = m_diagnosticTypes[uxDiagnosticList.SelectedIndex, 1];

            // For example, selecting the fifth row (index 4, "Zero Reference") gives "R", which
            // calls QueryZeroReferenceValues and sends DIA.ZREF.
            switch (diagLetter)
            {
                case "P":
                    QueryPowerSupplyValues();
                    break;
                case "S":
                    QuerySlaveCommunications();
                    break;
                case "E":
                    QueryExcitationValues();
                    break;
                case "C":
                    QueryCellConnectionValues();
                    break;
                case "R":
                    QueryZeroReferenceValues();
                    break;
                case "V":
                    QueryOverloadedCellValues();
                    break;
                case "D":
                    QueryCellDriftValues();
                    break;
                case "U":
                    QueryUnderloadedCellValues();
                    break;
                case "N":
                    QueryCellNoiseValues();
                    break;
                case "L":
                    QueryUnbalancedLoadValues();
                    break;
                // Reached only for the empty letter, because every letter in m_diagnosticTypes has
                // its own case.
                default:
                    break;
            }
        }

        private void LoadDiagnosticList()
        {
            // BeginUpdate stops the list from redrawing after each of the ten adds. The finally
            // block guarantees EndUpdate runs even if an add throws, so the list is not left
            // frozen.
            uxDiagnosticList.BeginUpdate();
            try
            {
                // The bound is fixed at 10 entries to match the size of m_diagnosticTypes.
                for (int index = 0; index <= 9; index++)
                {
                    // Column 0 holds the label shown to the user. Column 1, the code letter, is
                    // never added to the list.
                    uxDiagnosticList.Items.Add(m_diagnosticTypes[index,0]);
                }
            }
            finally
            {
                uxDiagnosticList.EndUpdate();
            }
        }

        /// <summary>
        /// Returns the text after the first '=', or "" when there is no '=' or the value contains
        /// "??". For example, "DIA.ZREF=OK" gives "OK", and "A=B=C" gives only "B".
        /// </summary>
        private string VerifyResponse(string response)
        {
            // This initial array is replaced by the result of Split below and is never read.
            string[] data = new string[2] { "", "" };
            string result = "";

            // A reply with no '=' splits into a single element, which fails the length check. For
            // example, "DIA.ZREF" alone gives "".
            data = response.Split('=');
            // A "??" in the value is taken as the indicator rejecting the query.
            if ((data.Length >= 2) && (data[1].IndexOf("??") == -1))
                result = data[1];

            // An empty result tells each caller that the reply was unusable. The callers then
            // leave their result empty and clear the output box. A reply such as "X=" also yields
            // "", because its value part is empty.
            return result;
        }

        /// <summary>
        /// Sends one SYn.VOLTSEXC query per board and builds one "Board/Voltage" line pair for each
        /// reply that is accepted.
        /// </summary>
        private void QueryExcitationValues()
        {
            string dataSet = "";
            string[] data = new string[2];

            // Board numbers in the command are 1-based: index 0 queries SY1.VOLTSEXC and is shown
            // as Board:1.
            for (int index = 0; index <= this.m_indicator.MaxNumberOfSlaves; index++)
            {
                // The board number is index + 1, so with MaxNumberOfSlaves = 2 the loop sends SY1,
                // SY2 and SY3.VOLTSEXC.
                string excitations = this.m_comm.GetData(String.Format("SY{0}.VOLTSEXC", index + 1), 0, false, true, System.Text.Encoding.UTF8);
                // A reply containing "??" is skipped, so that board is left out of the output and
                // the loop goes on to the next board.
                if (excitations.IndexOf("??") == -1)
                {
                    // Carriage returns are stripped before splitting so the voltage shown does not
                    // carry a trailing '\r'.
                    excitations = excitations.Replace("\r", "");
                    data = excitations.Split('=');
                    // A reply without '=' is skipped the same way. For example,
                    // "SY1.VOLTSEXC=10.0" gives "Board:1 Voltage:10.0".
                    if (data.Length >= 2)
                        dataSet += String.Format("Board:{0} Voltage:{1}\r\n\r\n", index + 1, data[1]);
                }
            }
            // The output is replaced on every query. If no board answered cleanly it becomes
            // empty.
            outputTextbox.Text = dataSet;
        }

        /// <summary>
        /// Sends DIA.OVERLOAD once, strips the reply down to its value with VerifyResponse, and
        /// formats the value either as per-scale cell lists or as a single all-clear line.
        /// </summary>
        private void QueryOverloadedCellValues()
        {
            string result = "";
            string response = this.m_comm.GetData("DIA.OVERLOAD", 0, false, true, System.Text.Encoding.UTF8);
            StringBuilder data = new StringBuilder();
            string[] record;
            string[] cellData;
            string[] cells;

            // If the reply was rejected or had no value, the block below is skipped and result
            // stays "". The box is then emptied.
            string responseValue = VerifyResponse(response);
            if (responseValue != "")
            {
                // A reply containing "OK" anywhere counts as no problems, and the record text is
                // not parsed.
                if (responseValue.IndexOf("OK") == -1)
                {
                    // Records are separated by ';' and fields by spaces: scale, threshold, then
                    // "cell:mV" pairs. For example, "1 50 3:12;2 50" prints scale 1 with cell 3 at
                    // 12mV, then scale 2 with "No Overloaded Cells."
                    record = responseValue.Split(';');
                    foreach (string item in record)
                    {
                        // Leading whitespace is trimmed so a space after ';' does not produce an
                        // empty first field.
                        cellData = item.TrimStart((char[])null).Split(' ');
                        // Three or more fields means scale, threshold, and at least one cell:mV
                        // pair.
                        if (cellData.Length >= 3)
                        {
                            data.AppendFormat("Scale:{0} Threshold:{1}\r\n", cellData[0], cellData[1]);
                            data.Append("----------------------------\r\n");

                            // Fields from index 2 onward are cell pairs. Each pair is split on ':'
                            // into the cell number and its value.
                            for (int index = 2; index < cellData.Length; index++)
                            {
                                cells = cellData[index].Split(':');
                                // For example, the field "3:12" gives cells[0] = "3" and cells[1]
                                // = "12", which prints as "Cell:3 12mV".
                                data.AppendFormat("Cell:{0} {1}mV\r\n", cells[0], cells[1]);
                            }
                            data.Append("\r\n");
                        }
                        else
                        {
                            // A record with fewer than two fields adds only the blank line below.
                            if (cellData.Length == 2)
                            {
                                // A record with exactly two fields still gets a header, followed
                                // by a line saying it has no overloaded cells.
                                data.AppendFormat("Scale:{0} Threshold:{1}\r\n", cellData[0], cellData[1]);
                                data.Append("----------------------------\r\n");
                                data.Append("No Overloaded Cells.\r\n");
                            }
                        }

                        // Together with the blank line written after the cell list, a record that
                        // has cells ends with two blank lines. Other records end with one.
                        data.Append("\r\n");
                    }

                    result = data.ToString();
                }
                else
                    result = "No overloaded cell problems.\r\n\r\n";
            }

            // A reply that fails VerifyResponse clears the output box.
            outputTextbox.Text = result;
        }

        /// <summary>
        /// Sends one SYn.VOLTSPS query per board, with the same filtering and formatting as
        /// QueryExcitationValues.
        /// </summary>
        private void QueryPowerSupplyValues()
        {
            string dataSet = "";
            string[] data = new string[2];

            // Unlike the excitation query, this loop stops before MaxNumberOfSlaves.
            for (int index = 0; index < this.m_indicator.MaxNumberOfSlaves; index++)
            {
                // With MaxNumberOfSlaves = 2, index runs from 0 to 1, so this sends SY1.VOLTSPS
                // and SY2.VOLTSPS.
                string supplies = this.m_comm.GetData(String.Format("SY{0}.VOLTSPS", index + 1), 0, false, true, System.Text.Encoding.UTF8);
                // Replies containing "??" are dropped silently. If every board rejects the query,
                // the output box is cleared.
                if (supplies.IndexOf("??") == -1)
                {
                    supplies = supplies.Replace("\r", "");
                    data = supplies.Split('=');
                    if (data.Length >= 2)
                        dataSet += String.Format("Board:{0} Voltage:{1}\r\n\r\n", index + 1, data[1]);
                }
            }
            outputTextbox.Text = dataSet;
        }

        /// <summary>
        /// Sends DIA.MSCONNECT and lists one line per record, giving the slave device and hardware
        /// ID reported for it.
        /// </summary>
        private void QuerySlaveCommunications()
        {
            string result = "";
            string response = this.m_comm.GetData("DIA.MSCONNECT", 0, false, true, System.Text.Encoding.UTF8);
            StringBuilder data = new StringBuilder();
            string[] record;
            string[] slaveData;

            // A rejected or empty reply leaves result empty, so the output box is cleared.
            string responseValue = VerifyResponse(response);
            if (responseValue != "")
            {
                if (responseValue.IndexOf("OK") == -1)
                {
                    record = responseValue.Split(';');
                    foreach (string item in record)
                    {
                        // Expected fields are slave device, then hardware ID. Any further fields
                        // are ignored.
                        slaveData = item.TrimStart((char[])null).Split(' ');
                        // A record with a single field prints nothing but the blank line below.
                        // For example, "4 A1B2" prints "Slave Device:4  Hardware ID:A1B2".
                        if (slaveData.Length >= 2)
                            data.AppendFormat("Slave Device:{0}  Hardware ID:{1}\r\n", slaveData[0], slaveData[1]);

                        data.Append("\r\n");
                    }

                    result = data.ToString();
                }
                else
                    result = "No slave communications problems.\r\n\r\n";
            }

            outputTextbox.Text = result;
        }

        /// <summary>
        /// Sends DIA.UNBAL and lists cell values per scale. The value label is "mV:" here, where
        /// the other cell queries use a plain "mV" suffix or a different label.
        /// </summary>
        private void QueryUnbalancedLoadValues()
        {
            string result = "";
            string response = this.m_comm.GetData("DIA.UNBAL", 0, false, true, System.Text.Encoding.UTF8);
            StringBuilder data = new StringBuilder();
            string[] record;
            string[] cellData;
            string[] cells;

            // An unusable reply clears the output box, the same as in the other single-command
            // queries.
            string responseValue = VerifyResponse(response);
            if (responseValue != "")
            {
                if (responseValue.IndexOf("OK") == -1)
                {
                    record = responseValue.Split(';');
                    foreach (string item in record)
                    {
                        cellData = item.TrimStart((char[])null).Split(' ');
                        // At least four fields are required here, meaning two or more cell pairs.
                        // A record with one cell pair prints only a blank line.
                        if (cellData.Length >= 4)
                        {
                            // For example, "1 20 2:5 4:7" prints "Scale:1 Threshold:20", the
                            // dashed rule, "Cell:2 mV:5" and "Cell:4 mV:7".
                            data.AppendFormat("Scale:{0} Threshold:{1}\r\n", cellData[0], cellData[1]);
                            data.Append("----------------------------\r\n");

                            for (int index = 2; index < cellData.Length; index++)
                            {
                                cells = cellData[index].Split(':');
                                data.AppendFormat("Cell:{0} mV:{1}\r\n", cells[0], cells[1]);
                            }
                        }
                        // Exactly one blank line is added per record, whether or not the record
                        // was printed.
                        data.Append("\r\n");
                    }

                    result = data.ToString();
                }
                else
                    result = "No unbalanced cell problems.\r\n\r\n";
            }

            outputTextbox.Text = result;
        }

        /// <summary>
        /// Sends DIA.UNDERLOAD and formats the reply the same way as QueryOverloadedCellValues,
        /// including the two-field "no cells" case.
        /// </summary>
        private void QueryUnderloadedCellValues()
        {
            string result = "";
            string response = this.m_comm.GetData("DIA.UNDERLOAD", 0, false, true, System.Text.Encoding.UTF8);
            StringBuilder data = new StringBuilder();
            string[] record;
            string[] cellData;
            string[] cells;

            string responseValue = VerifyResponse(response);
            if (responseValue != "")
            {
                if (responseValue.IndexOf("OK") == -1)
                {
                    record = responseValue.Split(';');
                    foreach (string item in record)
                    {
                        cellData = item.TrimStart((char[])null).Split(' ');
                        // For example, "2 15 1:3" prints "Scale:2 Threshold:15" and "Cell:1 3mV".
                        if (cellData.Length >= 3)
                        {
                            data.AppendFormat("Scale:{0} Threshold:{1}\r\n", cellData[0], cellData[1]);
                            data.Append("----------------------------\r\n");

                            for (int index = 2; index < cellData.Length; index++)
                            {
                                cells = cellData[index].Split(':');
                                data.AppendFormat("Cell:{0} {1}mV\r\n", cells[0], cells[1]);
                            }

                            data.Append("\r\n");
                        }
                        else
                        {
                            // A record with exactly scale and threshold prints a header and the
                            // "No Underloaded Cells." line. A record with one field prints only
                            // the blank line.
                            if (cellData.Length == 2)
                            {
                                data.AppendFormat("Scale:{0} Threshold:{1}\r\n", cellData[0], cellData[1]);
                                data.Append("----------------------------\r\n");
                                data.Append("No Underloaded Cells.\r\n");
                            }
                        }

                        data.Append("\r\n");
                    }

                    result = data.ToString();
                }
                else
                    result = "No underloaded cell problems.\r\n\r\n";
            }

            outputTextbox.Text = result;
        }

        /// <summary>
        /// Sends DIA.ZREF and lists per-scale cell entries. The second field is labelled as a range
        /// and the cell values as weights.
        /// </summary>
        private void QueryZeroReferenceValues()
        {
            string response = this.m_comm.GetData("DIA.ZREF", 0, false, true, System.Text.Encoding.UTF8);
            string result = "";
            StringBuilder data = new StringBuilder();
            string[] record;
            string[] cellData;
            string[] cells;

            string responseValue = VerifyResponse(response);
            if (responseValue != "")
            {
                if (responseValue.IndexOf("OK") == -1)
                {
                    record = responseValue.Split(';');
                    foreach (string item in record)
                    {
                        cellData = item.TrimStart((char[])null).Split(' ');
                        // The second field is shown as a range, and each cell pair shows a weight
                        // instead of millivolts.
                        if (cellData.Length >= 3)
                        {
                            // For example, "1 5 2:0.4" prints "Scale:1 Range:5" and "Cell:2
                            // Weight:0.4".
                            data.AppendFormat("Scale:{0} Range:{1}\r\n", cellData[0], cellData[1]);
                            data.Append("----------------------------\r\n");

                            for (int index = 2; index < cellData.Length; index++)
                            {
                                cells = cellData[index].Split(':');
                                data.AppendFormat("Cell:{0} Weight:{1}\r\n", cells[0], cells[1]);
                            }
                        }
                        // One blank line per record, including records with fewer than three
                        // fields, which print nothing else.
                        data.Append("\r\n");
                    }

                    result = data.ToString();
                }
                else
                    result = "No cell zero reference problems.\r\n\r\n"; 
            }

            outputTextbox.Text = result;
        }

        /// <summary>
        /// Sends DIA.DRIFT and lists per-scale cell drift percentages, using the same record layout
        /// as the other cell queries.
        /// </summary>
        private void QueryCellDriftValues()
        {
            string result = "";
            string response = this.m_comm.GetData("DIA.DRIFT", 0, false, true, System.Text.Encoding.UTF8);
            StringBuilder data = new StringBuilder();
            string[] record;
            string[] cellData;
            string[] cells;

            string responseValue = VerifyResponse(response);
            if (responseValue != "")
            {
                if (responseValue.IndexOf("OK") == -1)
                {
                    record = responseValue.Split(';');
                    foreach (string item in record)
                    {
                        cellData = item.TrimStart((char[])null).Split(' ');
                        if (cellData.Length >= 3)
                        {
                            data.AppendFormat("Scale:{0} Threshold:{1}\r\n", cellData[0], cellData[1]);
                            data.Append("----------------------------\r\n");

                            for (int index = 2; index < cellData.Length; index++)
                            {
                                cells = cellData[index].Split(':');
                                // For example, the field "3:1.5" prints "Cell:3 Drift %:1.5".
                                data.AppendFormat("Cell:{0} Drift %:{1}\r\n", cells[0], cells[1]);
                            }
                        }

                        data.Append("\r\n");
                    }

                    result = data.ToString();
                }
                else
                    result = "No cell drift problems.\r\n\r\n";
            }

            outputTextbox.Text = result;
        }

        /// <summary>
        /// Sends DIA.NOISE and lists per-scale cell noise percentages, using the same record layout
        /// as the drift query.
        /// </summary>
        private void QueryCellNoiseValues()
        {
            string result = "";

            string response = this.m_comm.GetData("DIA.NOISE", 0, false, true, System.Text.Encoding.UTF8);
            StringBuilder data = new StringBuilder();
            string[] record;
            string[] cellData;
            string[] cells;

            string responseValue = VerifyResponse(response);
            if (responseValue != "")
            {
                if (responseValue.IndexOf("OK") == -1)
                {
                    record = responseValue.Split(';');
                    foreach (string item in record)
                    {
                        cellData = item.TrimStart((char[])null).Split(' ');
                        // Unlike the other cell queries, no blank line is added after each record.
                        // One is added after all of them.
                        if (cellData.Length >= 3)
                        {
                            data.AppendFormat("Scale:{0} Threshold:{1}\r\n", cellData[0], cellData[1]);
                            data.Append("----------------------------\r\n");

                            for (int index = 2; index < cellData.Length; index++)
                            {
                                cells = cellData[index].Split(':');
                                // For example, "1 10 2:4" prints "Scale:1 Threshold:10" and
                                // "Cell:2 Noise %:4".
                                data.AppendFormat("Cell:{0} Noise %:{1}\r\n", cells[0], cells[1]);
                            }
                        }
                    }
                    // Because this is the only blank line, consecutive scales in the output are
                    // not separated from each other.
                    data.Append("\r\n");

                    result = data.ToString();
                }
                else
                    result = "No cell noise problems.\r\n\r\n";
            }

            outputTextbox.Text = result;
        }

        /// <summary>
        /// Sends DIA.CELLCONNECT and prints one "Scale/Cell" line per cell number in each record.
        /// </summary>
        private void QueryCellConnectionValues()
        {
            string result = "";
            string response = this.m_comm.GetData("DIA.CELLCONNECT", 0, false, true, System.Text.Encoding.UTF8);
            StringBuilder data = new StringBuilder();
            string[] record;
            string[] cellData;

            string responseValue = VerifyResponse(response);
            if (responseValue != "")
            {
                if (responseValue.IndexOf("OK") == -1)
                {
                    record = responseValue.Split(';');
                    foreach (string item in record)
                    {
                        cellData = item.TrimStart((char[])null).Split(' ');

                        // The first field is the scale and every remaining field is a cell number.
                        // A record holding only a scale prints nothing but the blank line.
                        for (int index = 1; index < cellData.Length; index++)
                        {
                            // For example, the record "2 5 7" prints "Scale:2  Cell:5" and then
                            // "Scale:2  Cell:7".
                            data.AppendFormat("Scale:{0}  Cell:{1}\r\n", cellData[0], cellData[index]);
                        }
                        // One blank line follows each record, including records that printed no
                        // cell lines.
                        data.Append("\r\n");
                    }

                    result = data.ToString();
                }
                else
                    result = "No cell connection problems.\r\n\r\n";
            }

            outputTextbox.Text = result;
        }

        private void autoRefresh_CheckedChanged(object sender, EventArgs e)
        {
            // The timer runs only while the box is checked. Without a connection the box is
            // disabled, so it cannot be started.
            this.refreshTimer.Enabled = autoRefresh.Checked;
        }

        private void refreshRate_Scroll(object sender, EventArgs e)
        {
            // The trackbar runs from 1 to 5, giving 500 to 2500 ms. The left end, labelled "fast",
            // is 500 ms.
            this.refreshTimer.Interval = refreshRate.Value * 500;
        }
    }
}
