/*
 * Shows a table of each platform's last value, format and status for an indicator, and refreshes
 * it on demand or on a timer. The constructor builds the controls and enables refreshing only when
 * a connection object is given and already connected. It then wraps the indicator's platforms in
 * an RTPlatformCollection, fills the parameter list, subscribes to events and draws the table. A
 * refresh asks each platform to update over the connection, and each DataChanged event rebuilds
 * the whole table. Connection events switch the refresh controls on and off, and a disconnect also
 * stops auto refresh.
 */
using EVTADOR.Revolution.Interfaces;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace EVTADOR.Revolution.revqube.v313
{
  public class platformDiagForm : Form
  {
    private Indicator m_indicator;
    private IIndicatorComm m_comm;
    private RTPlatformCollection m_rtPlatforms;
    private TrackBar refreshRate;
    private System.Windows.Forms.CheckBox autoRefresh;
    private Button refreshButton;
    private Button closeButton;
    private ComboBox displayParameterList;
    private Label label1;
    private ColumnHeader platformColumn;
    private ColumnHeader valueColumn;
    private ColumnHeader statusColumn;
    private ListView itemList;
    private Timer refreshTimer;
    private ColumnHeader formatColumn;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.CheckBox decimalPointCorrection;
    private System.ComponentModel.IContainer components;

    public platformDiagForm(Indicator indicator, IIndicatorComm comm)
    {
      this.InitializeComponent();
      this.m_indicator = indicator;
      this.m_comm = comm;
      if (this.m_comm == null)
        this.SetRefreshState(false);
      else
        this.SetRefreshState(this.m_comm.IsConnected);
      // The collection must exist before AddHandlers and LoadData enumerate it.
      this.m_rtPlatforms = new RTPlatformCollection(this.m_indicator);
      this.LoadFormats();
      this.AddHandlers();
      this.LoadData();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Unsubscribes from the platform and connection events so they stop calling into this form
        // once it is disposed.
        this.RemoveHandlers();
        if (this.components != null)
          this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      ResourceManager resourceManager = new ResourceManager(typeof (platformDiagForm));
      this.refreshRate = new TrackBar();
      this.autoRefresh = new System.Windows.Forms.CheckBox();
      this.refreshButton = new Button();
      this.closeButton = new Button();
      this.displayParameterList = new ComboBox();
      this.label1 = new Label();
      this.itemList = new ListView();
      this.platformColumn = new ColumnHeader();
      this.valueColumn = new ColumnHeader();
      this.formatColumn = new ColumnHeader();
      this.statusColumn = new ColumnHeader();
      this.refreshTimer = new Timer(this.components);
      this.label2 = new System.Windows.Forms.Label();
      this.decimalPointCorrection = new System.Windows.Forms.CheckBox();
      ((ISupportInitialize) this.refreshRate).BeginInit();
      this.SuspendLayout();
      this.refreshRate.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      this.refreshRate.AutoSize = false;
      this.refreshRate.LargeChange = 1;
      this.refreshRate.Location = new Point(32, 285);
      this.refreshRate.Maximum = 5;
      this.refreshRate.Minimum = 1;
      this.refreshRate.Name = "refreshRate";
      this.refreshRate.Size = new Size(80, 45);
      this.refreshRate.TabIndex = 4;
      this.refreshRate.Value = 1;
      this.refreshRate.Scroll += new EventHandler(this.refreshRate_Scroll);
      this.autoRefresh.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      this.autoRefresh.Location = new Point(16, 261);
      this.autoRefresh.Name = "autoRefresh";
      this.autoRefresh.Size = new Size(152, 16);
      this.autoRefresh.TabIndex = 3;
      this.autoRefresh.Text = "Auto Refresh";
      this.autoRefresh.CheckedChanged += new EventHandler(this.autoRefresh_CheckedChanged);
      this.refreshButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.refreshButton.Location = new Point(296, 285);
      this.refreshButton.Name = "refreshButton";
      this.refreshButton.Size = new Size(104, 32);
      this.refreshButton.TabIndex = 5;
      this.refreshButton.Text = "&Refresh";
      this.refreshButton.Click += new EventHandler(this.refreshButton_Click);
      this.closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.closeButton.Location = new Point(416, 285);
      this.closeButton.Name = "closeButton";
      this.closeButton.Size = new Size(104, 32);
      this.closeButton.TabIndex = 6;
      this.closeButton.Text = "&Close";
      this.closeButton.Click += new EventHandler(this.closeButton_Click);
      this.displayParameterList.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      this.displayParameterList.DropDownStyle = ComboBoxStyle.DropDownList;
      this.displayParameterList.Location = new Point(16, 229);
      this.displayParameterList.Name = "displayParameterList";
      this.displayParameterList.Size = new Size(160, 21);
      this.displayParameterList.TabIndex = 2;
      this.label1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      this.label1.Location = new Point(16, 213);
      this.label1.Name = "label1";
      this.label1.Size = new Size(160, 16);
      this.label1.TabIndex = 1;
      this.label1.Text = "Display Parameter";
      this.itemList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.itemList.Columns.AddRange(new ColumnHeader[4]
      {
        this.platformColumn,
        this.valueColumn,
        this.formatColumn,
        this.statusColumn
      });
      this.itemList.GridLines = true;
      this.itemList.HeaderStyle = ColumnHeaderStyle.Nonclickable;
      this.itemList.Location = new Point(8,8);
      this.itemList.Name = "itemList";
      this.itemList.Size = new Size(512, 197);
      this.itemList.TabIndex = 0;
      this.itemList.View = View.Details;
      this.platformColumn.Text = "Platform";
      this.platformColumn.Width = 150;
      this.valueColumn.Text = "Value";
      this.valueColumn.Width = 90;
      this.formatColumn.Text = "Format";
      this.formatColumn.Width = 90;
      this.statusColumn.Text = "Status";
      this.statusColumn.Width = 150;
      this.refreshTimer.Interval = 500;
      this.refreshTimer.Tick += new EventHandler(this.refreshTimer_Tick);
      this.label2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      this.label2.Location = new Point(112, 296);
      this.label2.Name = "label2";
      this.label2.Size = new Size(40, 16);
      this.label2.TabIndex = 8;
      this.label2.Text = "Slower";
      this.decimalPointCorrection.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.decimalPointCorrection.Location = new Point(352, 213);
      this.decimalPointCorrection.Name = "decimalPointCorrection";
      this.decimalPointCorrection.Size = new Size(168, 16);
      this.decimalPointCorrection.TabIndex = 9;
      this.decimalPointCorrection.Text = "Decimal Point Correction";
      this.AutoScaleBaseSize = new Size(5, 14);
      this.ClientSize = new Size(528, 323);
      this.Controls.Add(this.decimalPointCorrection);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.refreshRate);
      this.Controls.Add(this.autoRefresh);
      this.Controls.Add(this.refreshButton);
      this.Controls.Add(this.closeButton);
      this.Controls.Add(this.displayParameterList);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.itemList);
      this.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.Icon = (Icon) resourceManager.GetObject("$this.Icon");
      this.MinimumSize = new Size(420, 280);
      this.Name = "platformDiagForm";
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "Platform Values";
      ((ISupportInitialize) this.refreshRate).EndInit();
      this.ResumeLayout(false);
    }

    private void AddHandlers()
    {
      foreach (RTPlatform mRtPlatform in this.m_rtPlatforms)
        mRtPlatform.DataChanged += new RTPlatform.DataChangedEventHandler(this.RTPlatform_DataChanged);
      if (this.m_comm == null)
        return;
      this.m_comm.Connected += new ConnectedEventHandler(this.IIndicatorComm_Connected);
      this.m_comm.Disconnected += new DisconnectedEventHandler(this.IIndicatorComm_Disconnected);
    }

    private void RemoveHandlers()
    {
      foreach (RTPlatform mRtPlatform in this.m_rtPlatforms)
        mRtPlatform.DataChanged -= new RTPlatform.DataChangedEventHandler(this.RTPlatform_DataChanged);
      if (this.m_comm == null)
        return;
      this.m_comm.Connected -= new ConnectedEventHandler(this.IIndicatorComm_Connected);
      this.m_comm.Disconnected -= new DisconnectedEventHandler(this.IIndicatorComm_Disconnected);
    }

    private void LoadFormats()
    {
      this.displayParameterList.BeginUpdate();
      this.displayParameterList.Items.Clear();
      this.displayParameterList.Items.Add("mV Reading");
      this.displayParameterList.Items.Add("Corrected mV Reading");
      this.displayParameterList.Items.Add("Weight Value");
      // RefreshData turns this index into a format by adding it to RawMilliVoltReading, so the
      // order of these items must follow the PlatformStatusFormat values upward from that member.
      this.displayParameterList.SelectedIndex = 0;
      this.displayParameterList.EndUpdate();
    }

    private void LoadData()
    {
      this.itemList.BeginUpdate();
      this.itemList.Items.Clear();
      foreach (RTPlatform mRtPlatform in this.m_rtPlatforms)
      {
        ListViewItem listItem = new ListViewItem();
        listItem.Text = mRtPlatform.Platform.Name;
        // A row whose last update failed shows empty value and format cells and the error flag in
        // the status column, so every row keeps four cells.
        if (mRtPlatform.UpdateStatus == UpdateStatusFlag.NoError)
        {
          listItem.SubItems.Add(mRtPlatform.Value.ToString());
          // Any format other than the two mV ones is labelled Weight Value.
          if (mRtPlatform.Format == PlatformStatusFormat.RawMilliVoltReading)
            listItem.SubItems.Add("mV Reading");
          else if (mRtPlatform.Format == PlatformStatusFormat.CorrectedMilliVoltReading)
            listItem.SubItems.Add("Corrected mV Reading");
          else
            listItem.SubItems.Add("Weight Value");
          listItem.SubItems.Add(mRtPlatform.Status.ToString());
        }
        else
        {
          listItem.SubItems.Add("");
          listItem.SubItems.Add("");
          listItem.SubItems.Add(mRtPlatform.UpdateStatus.ToString());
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
      // The button is disabled while the update runs and is re-enabled by finally whether or not
      // an update throws.
      this.refreshButton.Enabled = false;
      try
      {
        // For example, with Weight Value selected, index 2 is added to RawMilliVoltReading's
        // integer value to pick the format passed to every platform.
        foreach (RTPlatform mRtPlatform in this.m_rtPlatforms)
          mRtPlatform.Update(this.m_comm, (PlatformStatusFormat) ((int) PlatformStatusFormat.RawMilliVoltReading + this.displayParameterList.SelectedIndex), this.decimalPointCorrection.Checked);
      }
      finally
      {
        this.refreshButton.Enabled = true;
      }
    }

    private void RTPlatform_DataChanged(object sender, EventArgs e)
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
      // Stopping the timer and unchecking Auto Refresh keeps later ticks from refreshing over a
      // closed connection.
      this.refreshTimer.Enabled = false;
      this.autoRefresh.Checked = false;
    }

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
      // The timer is off while the refresh runs so ticks cannot stack up. It restarts only if Auto
      // Refresh is still checked.
      this.refreshTimer.Enabled = false;
      this.RefreshData();
      this.refreshTimer.Enabled = this.autoRefresh.Checked;
    }

    private void autoRefresh_CheckedChanged(object sender, EventArgs e)
    {
      this.refreshTimer.Enabled = this.autoRefresh.Checked;
    }

    private void refreshRate_Scroll(object sender, EventArgs e)
    {
      // The slider ranges from 1 to 5, so the interval runs from 500 to 2500 ms; for example, a
      // value of 3 gives 1500 ms.
      this.refreshTimer.Interval = this.refreshRate.Value * 500;
    }
  }
}
