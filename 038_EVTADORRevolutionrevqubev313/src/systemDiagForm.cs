/*
 * Shows one row per real-time system from an RTSystemCollection built over the indicator, with
 * value, format and status columns. New values are read over m_comm on demand or on a timer.
 * RefreshData asks each RTSystem to Update with the format picked in the combo box, and each
 * DataChanged event rebuilds the whole list through LoadData. Connection events enable or disable
 * the refresh controls, and a disconnect also stops auto refresh. Handlers attached in the
 * constructor are detached in Dispose.
 */
namespace EVTADOR.Revolution.revqube.v313 
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;

    using EVTADOR.Revolution.Interfaces;

    public class systemDiagForm : Form
    {
        #region Private fields
        private Indicator               m_indicator;
        private IIndicatorComm          m_comm;
        /// <summary>
        /// One RTSystem per indicator system; the same collection is used to add and remove the
        /// DataChanged handlers.
        /// </summary>
        private RTSystemCollection  m_rtSystems;
        #endregion
        private TrackBar refreshRate;
        private CheckBox autoRefresh;
        private Button refreshButton;
        private Button closeButton;
        private ComboBox displayParameterList;
        private Label label1;
        private ColumnHeader valueColumn;
        private ColumnHeader statusColumn;
        private ColumnHeader itemColumn;
        private System.Windows.Forms.Timer refreshTimer;
        private IContainer components;
        private ListView itemList;
        private ColumnHeader formatColumn;
        private Label label2;
        private CheckBox decimalPointCorrection;

        public systemDiagForm(Indicator indicator, IIndicatorComm comm)
            : base()
        {
            InitializeComponent(); 

            m_indicator = indicator;
            m_comm      = comm;

            // With no comm object the refresh controls stay disabled; otherwise they follow the
            // current connection state and later the Connected and Disconnected events.
            if (m_comm == null)
            {
                this.SetRefreshState(false);
            }
            else
            {
                this.SetRefreshState(m_comm.IsConnected);
            }

             m_rtSystems = new RTSystemCollection(m_indicator);

            this.LoadFormats();
            this.AddHandlers();
            // Fills the list from the values the systems already hold, before any refresh has run.
            this.LoadData();
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaching here stops the systems and the comm object from calling back into a
                // disposed form.
                this.RemoveHandlers();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(systemDiagForm));
            this.refreshRate = new System.Windows.Forms.TrackBar();
            this.autoRefresh = new System.Windows.Forms.CheckBox();
            this.refreshButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.displayParameterList = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.itemList = new System.Windows.Forms.ListView();
            this.itemColumn = new System.Windows.Forms.ColumnHeader();
            this.valueColumn = new System.Windows.Forms.ColumnHeader();
            this.formatColumn = new System.Windows.Forms.ColumnHeader();
            this.statusColumn = new System.Windows.Forms.ColumnHeader();
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.decimalPointCorrection = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.refreshRate)).BeginInit();
            this.SuspendLayout();
            // 
            // refreshRate
            // 
            this.refreshRate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.refreshRate.AutoSize = false;
            this.refreshRate.LargeChange = 1;
            this.refreshRate.Location = new System.Drawing.Point(32, 312);
            this.refreshRate.Maximum = 5;
            this.refreshRate.Minimum = 1;
            this.refreshRate.Name = "refreshRate";
            this.refreshRate.Size = new System.Drawing.Size(80, 45);
            this.refreshRate.TabIndex = 3;
            this.refreshRate.Value = 1;
            this.refreshRate.Scroll += new System.EventHandler(this.refreshRate_Scroll);
            // 
            // autoRefresh
            // 
            this.autoRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.autoRefresh.Location = new System.Drawing.Point(16, 288);
            this.autoRefresh.Name = "autoRefresh";
            this.autoRefresh.Size = new System.Drawing.Size(152, 16);
            this.autoRefresh.TabIndex = 12;
            this.autoRefresh.Text = "Auto Refresh";
            this.autoRefresh.Click += new System.EventHandler(this.autoRefresh_CheckedChanged);
            // 
            // refreshButton
            // 
            this.refreshButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.refreshButton.Location = new System.Drawing.Point(240, 312);
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Size = new System.Drawing.Size(104, 32);
            this.refreshButton.TabIndex = 4;
            this.refreshButton.Text = "&Refresh";
            this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.Location = new System.Drawing.Point(360, 312);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(104, 32);
            this.closeButton.TabIndex = 5;
            this.closeButton.Text = "&Close";
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // displayParameterList
            // 
            this.displayParameterList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.displayParameterList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.displayParameterList.Location = new System.Drawing.Point(16, 256);
            this.displayParameterList.Name = "displayParameterList";
            this.displayParameterList.Size = new System.Drawing.Size(160, 21);
            this.displayParameterList.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.Location = new System.Drawing.Point(16, 240);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(160, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Display Parameter";
            // 
            // itemList
            // 
            this.itemList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.itemList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.itemColumn,
            this.valueColumn,
            this.formatColumn,
            this.statusColumn});
            this.itemList.GridLines = true;
            this.itemList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.itemList.Location = new System.Drawing.Point(8, 8);
            this.itemList.Name = "itemList";
            this.itemList.Size = new System.Drawing.Size(456, 224);
            this.itemList.TabIndex = 0;
            this.itemList.View = System.Windows.Forms.View.Details;
            // 
            // itemColumn
            // 
            this.itemColumn.Text = "System";
            this.itemColumn.Width = 90;
            // 
            // valueColumn
            // 
            this.valueColumn.Text = "Value";
            this.valueColumn.Width = 90;
            // 
            // formatColumn
            // 
            this.formatColumn.Text = "Format";
            this.formatColumn.Width = 90;
            // 
            // statusColumn
            // 
            this.statusColumn.Text = "Status";
            this.statusColumn.Width = 150;
            // 
            // refreshTimer
            // 
            this.refreshTimer.Interval = 500;
            this.refreshTimer.Tick += new System.EventHandler(this.refreshTimer_Tick);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(112, 320);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 16);
            this.label2.TabIndex = 13;
            this.label2.Text = "Slower";
            // 
            // decimalPointCorrection
            // 
            this.decimalPointCorrection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.decimalPointCorrection.Location = new System.Drawing.Point(296, 240);
            this.decimalPointCorrection.Name = "decimalPointCorrection";
            this.decimalPointCorrection.Size = new System.Drawing.Size(168, 16);
            this.decimalPointCorrection.TabIndex = 14;
            this.decimalPointCorrection.Text = "Decimal Point Correction";
            // 
            // systemDiagForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(472, 350);
            this.Controls.Add(this.decimalPointCorrection);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.refreshRate);
            this.Controls.Add(this.autoRefresh);
            this.Controls.Add(this.refreshButton);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.displayParameterList);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.itemList);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(420, 280);
            this.Name = "systemDiagForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "System Values";
            ((System.ComponentModel.ISupportInitialize)(this.refreshRate)).EndInit();
            this.ResumeLayout(false);

        }
        #region Event handlers

        private void AddHandlers() 
        {
            foreach (RTSystem sys in m_rtSystems)
            {
                sys.DataChanged += new RTSystem.DataChangedEventHandler(this.RTSystem_DataChanged);
            }

            if (m_comm != null)
            {
                m_comm.Connected        += new ConnectedEventHandler(this.IIndicatorComm_Connected);
                m_comm.Disconnected     += new DisconnectedEventHandler(this.IIndicatorComm_Disconnected);
            }
        }

        private void RemoveHandlers() 
        {
            foreach (RTSystem sys in m_rtSystems)
            {
                // A new delegate for the same method and instance removes the one added in
                // AddHandlers.
                sys.DataChanged -= new RTSystem.DataChangedEventHandler(this.RTSystem_DataChanged);
            }

            if (m_comm != null)
            {
                m_comm.Connected        -= new ConnectedEventHandler(this.IIndicatorComm_Connected);
                m_comm.Disconnected     -= new DisconnectedEventHandler(this.IIndicatorComm_Disconnected);
            }
        }
        #endregion

        private void LoadFormats()
        {
            this.displayParameterList.BeginUpdate();
            this.displayParameterList.Items.Clear();

            this.displayParameterList.Items.Add("mV Reading");                      // RawMilliVoltReading                  0
            this.displayParameterList.Items.Add("Corrected mV Reading");            // CorrectedMilliVoltReading            1

            this.displayParameterList.Items.Add("Net Weight Value");                // Net Weight                           2
            this.displayParameterList.Items.Add("Gross Weight Value");              // Gross Weight                         3

            // Starting at index 0 keeps SelectedIndex within 0 to 3, which RefreshData maps onto a
            // format value.
            this.displayParameterList.SelectedIndex = 0;

            this.displayParameterList.EndUpdate();
        }

        private void LoadData()
        {
            this.itemList.BeginUpdate();
            this.itemList.Items.Clear();

            foreach (RTSystem sys in m_rtSystems)
            {
                ListViewItem    listItem        = new ListViewItem();

                listItem.Text = sys.QubeSystem.Name;
                
                // the item has been updated:
                // Set the format and value....
                if (sys.UpdateStatus == UpdateStatusFlag.NoError)
                {
                    listItem.SubItems.Add(sys.Value.ToString());
                    if (sys.Format == QubeSystemStatusFormat.RawMilliVoltReading)
                    {
                        listItem.SubItems.Add("mV Reading");
                    }
                    else if (sys.Format == QubeSystemStatusFormat.CorrectedMilliVoltReading)
                    {
                        listItem.SubItems.Add("Corrected mV Reading");
                    }
                    else if (sys.Format == QubeSystemStatusFormat.NetWeightReading)
                    {
                        listItem.SubItems.Add("Net Weight Value");
                    }
                    else
                    {
                        // Any format other than the three checked above is shown as gross weight.
                        listItem.SubItems.Add("Gross Weight Value");
                    }
                    listItem.SubItems.Add(sys.Status.ToString());
                }
                else
                {
                    listItem.SubItems.Add("");
                    listItem.SubItems.Add("");
                    listItem.SubItems.Add(sys.UpdateStatus.ToString());
                }

                this.itemList.Items.Add(listItem);
            }

            this.itemList.EndUpdate();
        }

        private void SetRefreshState(bool enabled)
        {
            this.refreshButton.Enabled = enabled;
            this.autoRefresh.Enabled = enabled;
        }

        private void RefreshData()
        {
            // The button is off while the systems update and is turned back on in finally, even if
            // an Update throws.
            this.refreshButton.Enabled = false;
            try
            {
                foreach (RTSystem sys in m_rtSystems)
                {
                    // Combo index plus 129 gives the format byte: index 0 ("mV Reading") becomes
                    // 129 and index 3 ("Gross Weight Value") becomes 132.
                    sys.Update(m_comm, (QubeSystemStatusFormat)(byte)(this.displayParameterList.SelectedIndex + 129), this.decimalPointCorrection.Checked);
                }
            }
            finally
            {
                this.refreshButton.Enabled = true;
            }
        }
        #region Event handlers

        private void RTSystem_DataChanged(object sender, EventArgs e)
        {
            this.LoadData();
        }

        private void IIndicatorComm_Connected(object sender, ConnectedEventArgs e)     
        {
            this.SetRefreshState(true);
        }

        private void IIndicatorComm_Disconnected(object sender, EventArgs e)
        {
            this.SetRefreshState(false);
            this.refreshTimer.Enabled = false; // automatically stop refreshing
            // Unchecking autoRefresh stops refreshTimer_Tick from turning the timer back on after
            // a refresh that is already under way.
            this.autoRefresh.Checked = false;
        }
        #endregion

        private void closeButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void refreshButton_Click(object sender, EventArgs e)
        {
            this.RefreshData();
        }

        private void refreshTimer_Tick(object sender, EventArgs e)
        {
            // The timer is off while RefreshData runs so ticks cannot pile up behind a slow read,
            // and it restarts only if auto refresh is still checked afterwards.
            this.refreshTimer.Enabled = false;
            this.RefreshData();
            this.refreshTimer.Enabled = this.autoRefresh.Checked;
        }

        private void autoRefresh_CheckedChanged(object sender, System.EventArgs e)
        {
            // This is wired to Click, and the check box has already toggled Checked by then, so
            // the timer follows the new state.
            this.refreshTimer.Enabled = this.autoRefresh.Checked;
        }

        private void refreshRate_Scroll(object sender, EventArgs e)
        {
            // Track bar values 1 to 5 give 500 to 2500 ms between refreshes, which matches the
            // "Slower" label to its right.
            this.refreshTimer.Interval = refreshRate.Value * 500;
        }    
    }
}
