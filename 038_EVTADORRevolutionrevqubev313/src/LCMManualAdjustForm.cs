/*
 * Lets the user pick a platform, shows one LCMManualAdjustControl row per assigned load cell, and
 * nudges each cell's normalization value up or down by a factor chosen on the track bar. Each
 * nudge is sent to the indicator and then read back. The constructor fills the platform list and
 * loads the first platform, and selecting another platform rebuilds the rows. Start reads every
 * shown cell from the indicator and enables the row buttons. During each indicator exchange,
 * sendTimer fills a progress bar drawn over the status bar's owner-draw panel, and m_isInitialized
 * keeps the list and track bar handlers idle until setup has run.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revqube.v313
{
	/// <summary>
	/// Manual load cell matching adjustments.
	/// </summary>
	public class LCMManualAdjustForm : Form
	{
		#region Private Data Members

		private Indicator m_indicator;
		private IIndicatorComm m_comm;
		private Platform m_currentPlatform;
		/// <summary>
		/// Holds the adjust rows now placed on pnlData, in cell index order; rebuilt by
		/// LoadPlatform and emptied by ClearCellControls.
		/// </summary>
		private ArrayList m_cellControls = new ArrayList();
		/// <summary>
		/// Set just before the first LoadPlatform call in InitializeControls, so selection and
		/// scroll events raised during setup are ignored.
		/// </summary>
		private bool m_isInitialized;

		// Percentage to adjust by
		private float[] m_adjustFactors = new float[5] {0.1f,0.05f,0.01f,0.005f,0.001f};

		// Send progress bar
		// winmm.dll is absent under Mono; Environment.TickCount counts the same milliseconds.
		private static int timeGetTime() => Environment.TickCount;
		/// <summary>
		/// Tick count taken by SetupSendProgressBar; sendTimer_Tick subtracts it to get elapsed
		/// milliseconds for the progress bar.
		/// </summary>
		private int m_startTime;

		#endregion

		#region Controls

		private System.Windows.Forms.Panel pnlData;
		private System.Windows.Forms.ListView lvwPlatform;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Label lblAdjustPct;
		private System.Windows.Forms.TrackBar trackBar1;
		private System.Windows.Forms.Label lblCellName;
		private System.Windows.Forms.Label lblSensitivity;
		private System.Windows.Forms.Label lblNormal;
		private System.Windows.Forms.Label lblAdjustments;
		internal Revolution.Library.GradientLabel lblFeedback;
		private System.Windows.Forms.Button btnStart;
		private System.Windows.Forms.Button btnExit;
		internal System.Windows.Forms.ProgressBar pbrSend;
		private System.Windows.Forms.StatusBar statusBar1;
		private System.Windows.Forms.StatusBarPanel statusBarPanel1;
		private StatusBarPanel statusBarPanel2;
		private System.Windows.Forms.Timer sendTimer;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.ComponentModel.IContainer components;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public LCMManualAdjustForm(Indicator indicator, IIndicatorComm comm)
		{
			InitializeComponent();
			// Moves the progress bar into the status bar so statusBar1_DrawItem can lay it over
			// the second panel.
			statusBar1.Controls.Add((Control)this.pbrSend);
			m_indicator = indicator;
			m_comm = comm;
			// Must run after the indicator and comm fields are set, because it reads both.
			InitializeControls();
		}

		#endregion

		#region Dispose()

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Handlers are detached before ClearCellControls disposes the rows.
				foreach (LCMManualAdjustControl adjCtrl in m_cellControls)
				{
					adjCtrl.PressDecrease -=new LCMManualAdjustControl.PressDecreaseEventHandler(Cell_PressDecrease);
					adjCtrl.PressIncrease -=new LCMManualAdjustControl.PressIncreaseEventHandler(Cell_PressIncrease);
				}
				// Any exception while removing or disposing rows is swallowed so that component
				// and base disposal still run.
				try
				{ClearCellControls();}
				catch
				{}

				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LCMManualAdjustForm));
			this.pnlData = new System.Windows.Forms.Panel();
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			this.statusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel2 = new System.Windows.Forms.StatusBarPanel();
			this.pbrSend = new System.Windows.Forms.ProgressBar();
			this.btnExit = new System.Windows.Forms.Button();
			this.btnStart = new System.Windows.Forms.Button();
			this.lblAdjustments = new System.Windows.Forms.Label();
			this.lblNormal = new System.Windows.Forms.Label();
			this.lblSensitivity = new System.Windows.Forms.Label();
			this.lblCellName = new System.Windows.Forms.Label();
			this.trackBar1 = new System.Windows.Forms.TrackBar();
			this.lblAdjustPct = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lblFeedback = new Revolution.Library.GradientLabel();
			this.lvwPlatform = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.sendTimer = new System.Windows.Forms.Timer(this.components);
			this.pnlData.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlData
			// 
			this.pnlData.AutoScroll = true;
			this.pnlData.Controls.Add(this.statusBar1);
			this.pnlData.Controls.Add(this.pbrSend);
			this.pnlData.Controls.Add(this.btnExit);
			this.pnlData.Controls.Add(this.btnStart);
			this.pnlData.Controls.Add(this.lblAdjustments);
			this.pnlData.Controls.Add(this.lblNormal);
			this.pnlData.Controls.Add(this.lblSensitivity);
			this.pnlData.Controls.Add(this.lblCellName);
			this.pnlData.Controls.Add(this.trackBar1);
			this.pnlData.Controls.Add(this.lblAdjustPct);
			this.pnlData.Controls.Add(this.label2);
			this.pnlData.Controls.Add(this.lblFeedback);
			this.pnlData.Controls.Add(this.lvwPlatform);
			this.pnlData.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlData.Location = new System.Drawing.Point(0, 0);
			this.pnlData.Name = "pnlData";
			this.pnlData.Size = new System.Drawing.Size(556, 543);
			this.pnlData.TabIndex = 2;
			// 
			// statusBar1
			// 
			this.statusBar1.Location = new System.Drawing.Point(0, 521);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.statusBarPanel1,
            this.statusBarPanel2});
			this.statusBar1.ShowPanels = true;
			this.statusBar1.Size = new System.Drawing.Size(556, 22);
			this.statusBar1.SizingGrip = false;
			this.statusBar1.TabIndex = 15;
			this.statusBar1.DrawItem += new System.Windows.Forms.StatusBarDrawItemEventHandler(this.statusBar1_DrawItem);
			// 
			// statusBarPanel1
			// 
			this.statusBarPanel1.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.statusBarPanel1.Width = 406;
			// 
			// statusBarPanel2
			// 
			this.statusBarPanel2.Style = System.Windows.Forms.StatusBarPanelStyle.OwnerDraw;
			this.statusBarPanel2.Width = 150;
			// 
			// pbrSend
			// 
			this.pbrSend.Location = new System.Drawing.Point(476, 46);
			this.pbrSend.Name = "pbrSend";
			this.pbrSend.Size = new System.Drawing.Size(50, 8);
			this.pbrSend.Step = 1;
			this.pbrSend.TabIndex = 14;
			this.pbrSend.Visible = false;
			// 
			// btnExit
			// 
			this.btnExit.Location = new System.Drawing.Point(452, 10);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(75, 24);
			this.btnExit.TabIndex = 12;
			this.btnExit.Text = "Exit";
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// btnStart
			// 
			this.btnStart.Location = new System.Drawing.Point(174, 10);
			this.btnStart.Name = "btnStart";
			this.btnStart.Size = new System.Drawing.Size(75, 24);
			this.btnStart.TabIndex = 11;
			this.btnStart.Text = "Start";
			this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
			// 
			// lblAdjustments
			// 
			this.lblAdjustments.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.lblAdjustments.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblAdjustments.Location = new System.Drawing.Point(366, 104);
			this.lblAdjustments.Name = "lblAdjustments";
			this.lblAdjustments.Size = new System.Drawing.Size(150, 22);
			this.lblAdjustments.TabIndex = 10;
			this.lblAdjustments.Text = "Adjustment Increment";
			this.lblAdjustments.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblNormal
			// 
			this.lblNormal.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.lblNormal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblNormal.Location = new System.Drawing.Point(254, 104);
			this.lblNormal.Name = "lblNormal";
			this.lblNormal.Size = new System.Drawing.Size(113, 22);
			this.lblNormal.TabIndex = 9;
			this.lblNormal.Text = "Normalized Value";
			this.lblNormal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblSensitivity
			// 
			this.lblSensitivity.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.lblSensitivity.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblSensitivity.Location = new System.Drawing.Point(138, 104);
			this.lblSensitivity.Name = "lblSensitivity";
			this.lblSensitivity.Size = new System.Drawing.Size(117, 22);
			this.lblSensitivity.TabIndex = 8;
			this.lblSensitivity.Text = "Factory Sensitivity";
			this.lblSensitivity.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblCellName
			// 
			this.lblCellName.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.lblCellName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblCellName.Location = new System.Drawing.Point(16, 104);
			this.lblCellName.Name = "lblCellName";
			this.lblCellName.Size = new System.Drawing.Size(123, 22);
			this.lblCellName.TabIndex = 7;
			this.lblCellName.Text = "Cell Name";
			this.lblCellName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// trackBar1
			// 
			this.trackBar1.AllowDrop = true;
			this.trackBar1.AutoSize = false;
			this.trackBar1.LargeChange = 1;
			this.trackBar1.Location = new System.Drawing.Point(310, 60);
			this.trackBar1.Maximum = 4;
			this.trackBar1.Name = "trackBar1";
			this.trackBar1.Size = new System.Drawing.Size(104, 32);
			this.trackBar1.TabIndex = 6;
			this.trackBar1.Scroll += new System.EventHandler(this.trackBar1_Scroll);
			// 
			// lblAdjustPct
			// 
			this.lblAdjustPct.BackColor = System.Drawing.Color.Transparent;
			this.lblAdjustPct.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblAdjustPct.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblAdjustPct.Location = new System.Drawing.Point(424, 64);
			this.lblAdjustPct.Name = "lblAdjustPct";
			this.lblAdjustPct.Size = new System.Drawing.Size(56, 22);
			this.lblAdjustPct.TabIndex = 5;
			this.lblAdjustPct.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(310, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(130, 18);
			this.label2.TabIndex = 3;
			this.label2.Text = "Adjustment Percentage:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblFeedback
			// 
			this.lblFeedback.BackColor = System.Drawing.Color.Transparent;
			this.lblFeedback.BorderColor = System.Drawing.SystemColors.Highlight;
			this.lblFeedback.ColorLeft = System.Drawing.SystemColors.Window;
			this.lblFeedback.ColorRight = System.Drawing.SystemColors.Control;
			this.lblFeedback.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.lblFeedback.EnableColorBorder = true;
			this.lblFeedback.EnableGradient = true;
			this.lblFeedback.Location = new System.Drawing.Point(268, 13);
			this.lblFeedback.Name = "lblFeedback";
			this.lblFeedback.Size = new System.Drawing.Size(166, 18);
			this.lblFeedback.TabIndex = 2;
			this.lblFeedback.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lvwPlatform
			// 
			this.lvwPlatform.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
			this.lvwPlatform.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lvwPlatform.HideSelection = false;
			this.lvwPlatform.Location = new System.Drawing.Point(16, 6);
			this.lvwPlatform.MultiSelect = false;
			this.lvwPlatform.Name = "lvwPlatform";
			this.lvwPlatform.Size = new System.Drawing.Size(121, 88);
			this.lvwPlatform.SmallImageList = this.imageList1;
			this.lvwPlatform.TabIndex = 0;
			this.lvwPlatform.View = System.Windows.Forms.View.Details;
			this.lvwPlatform.SelectedIndexChanged += new System.EventHandler(this.lvwPlatform_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Width = 100;
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// sendTimer
			// 
			this.sendTimer.Interval = 500;
			this.sendTimer.Tick += new System.EventHandler(this.sendTimer_Tick);
			// 
			// LCMFactorySens
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(556, 543);
			this.ControlBox = false;
			this.Controls.Add(this.pnlData);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "LCMFactorySens";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Load Cell Matching - Manual Adjustments";
			this.pnlData.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Form Event Handlers
		#region lvwPlatform_SelectedIndexChanged(object sender, System.EventArgs e)

		private void lvwPlatform_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Count is 0 while the selection is changing, and the event also fires when
			// InitializeControls selects item 0 before m_isInitialized is set; both cases are
			// skipped.
			if ( (lvwPlatform.SelectedItems.Count>0) && (m_isInitialized) )
			{
				int SelectedIndex = lvwPlatform.SelectedItems[0].Index;
				LoadPlatform(SelectedIndex);
				// Re-enables Start after a platform change, but only while the comm link is
				// connected; ToggleTweakButtons disables it again.
				btnStart.Enabled = ((m_comm != null) && m_comm.IsConnected);
			}
		}

		#endregion
		#region trackBar1_Scroll(object sender, System.EventArgs e)
		/// <summary>
		/// Update the percentages on the controls that adjust values
		/// </summary>
		private void trackBar1_Scroll(object sender, System.EventArgs e)
		{
			// update adjust setting
			int SizeIdx = trackBar1.Value;
			// The track bar runs from 0 to 4, which matches the five entries of m_adjustFactors.
			float AdjustFactor = m_adjustFactors[SizeIdx];
			// The "#" before the point drops the leading zero, so 0.01 shows as ".01 %" and 0.001
			// shows as ".001 %".
			string Factor = string.Format("{0:#.####}", AdjustFactor);
			lblAdjustPct.Text = Factor + " %";

			if (m_isInitialized)
			{
				foreach (LCMManualAdjustControl control in m_cellControls)
				{
					// Updates the rows that already exist; rows created later read the track bar
					// value in LoadPlatform.
					control.AdjustmentPercent = AdjustFactor;
				}
			}
		}
		#endregion
		#region btnStart_Click(object sender, System.EventArgs e)

		/// <summary>
		/// Init button will set up 
		/// </summary>
		private void btnStart_Click(object sender, System.EventArgs e)
		{
			bool cmdOK = false;
			lblFeedback.Text = "Initializing platform";
			this.Cursor = Cursors.WaitCursor;
			string msg;
			try
			{
				// In the shown code InitiateCalibration always reports success, so the failure
				// path is reached only through an exception.
				cmdOK = InitiateCalibration(out msg);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
			lblFeedback.Text = msg;
			if (cmdOK)
			{
				lblFeedback.Text = "Initialization complete";
				// Enables the row buttons; ToggleTweakButtons also disables Start, even when
				// passing true.
				ToggleTweakButtons(true);
			}
			this.Cursor = Cursors.Default;
		}
		#endregion
		#region Cell_PressDecrease(object sender, LCMManualAdjustControl.PressDecreaseEventArgs e)

		public void Cell_PressDecrease(object sender, LCMManualAdjustControl.PressDecreaseEventArgs e)
		{
			Cell cell = e.LoadCell;
			int index = e.CtrlIndex;
			LCMManualAdjustControl control = (LCMManualAdjustControl)sender;

			lblFeedback.Text = "Adjusting " + cell.Name;
			this.ToggleTweakButtons(false);
			
			//Assuming we get this far, we are safe to begin adjustment
			int SizeIdx = trackBar1.Value;			// Point back into the m_adjustFactors array
			float AdjustFactor = m_adjustFactors[SizeIdx];
			// Example: a normalization value of 2.0 at factor 0.01 becomes 2.0 - 0.02 = 1.98. A
			// later increase gives 1.9998, not 2.0.
			float Value = cell.NormalizationValue - (cell.NormalizationValue * AdjustFactor);

			// The new value is stored in the cell before the send, so SendToIndicator transmits
			// it.
			cell.NormalizationValue = Value;

			DownloadErrorHandlerCallback commCallback = new DownloadErrorHandlerCallback(CommErrorHandler);
			this.Cursor = Cursors.WaitCursor;
			// The bar spans 1000 ms; past that, sendTimer_Tick stops the timer.
			SetupSendProgressBar(1000);
			try
			{
				// On a timeout, CommErrorHandler is called back and asks for a retry.
				if (cell.SendToIndicator(m_comm, commCallback))
				{
					// Reads the cell back after a successful send.
					cell.GetFromIndicator(m_comm);
					lblFeedback.Text = "";
				}
				else
				{
					lblFeedback.Text = "Adjustment failed";
				}		
			}
			finally
			{
				ResetProgressBar();
				// Runs whether or not the send threw; it re-enables the row buttons and disables
				// Start.
				this.ToggleTweakButtons(true);
				this.Cursor = Cursors.Default;
			}
		}		
		#endregion
		#region Cell_PressIncrease(object sender, LCMManualAdjustControl.PressIncreaseEventArgs e)

		public void Cell_PressIncrease(object sender, LCMManualAdjustControl.PressIncreaseEventArgs e)
		{
			Cell cell = e.LoadCell;
			int index = e.CtrlIndex;
			LCMManualAdjustControl control = (LCMManualAdjustControl)sender;

			lblFeedback.Text = "Adjusting " + cell.Name;
			this.ToggleTweakButtons(false);
			
			//Assuming we get this far, we are safe to begin adjustment
			int SizeIdx = trackBar1.Value;			// Point back into the m_adjustFactors array
			float AdjustFactor = m_adjustFactors[SizeIdx];
			// Example: 2.0 at factor 0.01 becomes 2.0 + 0.02 = 2.02.
			float Value = cell.NormalizationValue + (cell.NormalizationValue * AdjustFactor);

			cell.NormalizationValue = Value;

			DownloadErrorHandlerCallback commCallback = new DownloadErrorHandlerCallback(CommErrorHandler);
			this.Cursor = Cursors.WaitCursor;
			SetupSendProgressBar(1000);
			try
			{
				if (cell.SendToIndicator(m_comm, commCallback))
				{
					cell.GetFromIndicator(m_comm);
					lblFeedback.Text = "";
				}
				else
				{
					lblFeedback.Text = "Adjustment failed";
				}		
			}
			finally
			{
				ResetProgressBar();
				this.ToggleTweakButtons(true);
				this.Cursor = Cursors.Default;
			}
		}
		#endregion
		#region btnExit_Click(object sender, System.EventArgs e)

		private void btnExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		#endregion
		#region sendTimer_Tick(object sender, System.EventArgs e)

		private void sendTimer_Tick(object sender, System.EventArgs e)
		{
			try
			{
				// Once the elapsed time passes pbrSend.Maximum (1000 ms), the ProgressBar.Value
				// setter throws ArgumentOutOfRangeException. The catch then stops the timer.
				int timeDiff = timeGetTime()-m_startTime;
				pbrSend.Value = timeDiff;
			}
			catch
			{
				sendTimer.Enabled = false;
			}
		}
		#endregion
		#region statusBar1_DrawItem(object sender, System.Windows.Forms.StatusBarDrawItemEventArgs sbdevent)
		/// <summary>
		/// Handles drawing of the progress bar in the status bar
		/// </summary>
		private void statusBar1_DrawItem(object sender, System.Windows.Forms.StatusBarDrawItemEventArgs sbdevent)
		{
			// Index 1 is statusBarPanel2, the owner-draw panel; the bar is grown by 1 pixel on
			// each side to cover it.
			if (sbdevent.Index==1)
			{
				Rectangle rect = sbdevent.Bounds;
				rect.Inflate(1,1);
				this.pbrSend.Bounds = rect;
				this.pbrSend.Visible=true;
			}
		}
		#endregion
		#endregion

		#region Member Functions

		private void InitializeControls()
		{
			LoadPlatformList();
			// Assumes at least one platform, because Items[0] throws on an empty list; the
			// SelectedIndexChanged raised here is ignored by the m_isInitialized guard.
			lvwPlatform.Items[0].Selected = true;
			m_currentPlatform =  m_indicator.Platforms.GetPlatform(0);
			// Index 2 selects factor 0.01.
			this.trackBar1.Value = 2;
			int sizeIndex = this.trackBar1.Value;
			float AdjustFactor = m_adjustFactors[sizeIndex];
			string Factor = string.Format("{0:#.####}", AdjustFactor);
			lblAdjustPct.Text = Factor + " %";

			// Without a connected link, Start stays disabled and the rows can never be enabled.
			if ((m_comm == null)||(!m_comm.IsConnected))
			{
				this.btnStart.Enabled=false;
				this.lblFeedback.Text = "No Connection";
			}
			else
			{
				this.lblFeedback.Text = "Ready";
				this.btnStart.Enabled=true;
			}
			m_isInitialized = true;
			LoadPlatform(0);
		}

		private void LoadPlatformList()
		{
			foreach(Platform platform in m_indicator.Platforms)
			{
				ListViewItem item = new ListViewItem();
				item.Text = platform.Name;
				item.Tag = platform;
				// Image 0 marks platforms that have cells assigned, and image 1 marks those that
				// do not.
				item.ImageIndex = (platform.CellsAssigned)?0:1;
				lvwPlatform.Items.Add(item);
			}
		}

		private void LoadPlatform(int pfIndex)
		{
			// load assigned cells for conditionniong
			m_currentPlatform =  m_indicator.Platforms.GetPlatform(pfIndex);

			//Remove all assigned cells from screen
			ClearCellControls();

			// Platforms without assigned cells end up with no rows, since the previous rows are
			// already cleared.
			if (m_currentPlatform.CellsAssigned)
			{
				int x = lblCellName.Location.X;
				// Example: the header sits at y=104 and is 22 high, so the first row starts at
				// y=127; rows 24 pixels high would then sit at 127, 152 and 177.
				int y = lblCellName.Location.Y+lblCellName.Height+1;

				int cellCnt = m_currentPlatform.AssignedCellCount();
				for(int idx=0; idx<cellCnt; idx++)
				{
					Cell lc = m_currentPlatform.GetLoadCell(idx);
					float pct = m_adjustFactors[trackBar1.Value];
					LCMManualAdjustControl adjCtrl = new LCMManualAdjustControl(lc, idx, pct);

					adjCtrl.Location = new Point(x, y + idx * (adjCtrl.Height + 1));
					adjCtrl.PressDecrease +=new LCMManualAdjustControl.PressDecreaseEventHandler(Cell_PressDecrease);
					adjCtrl.PressIncrease +=new LCMManualAdjustControl.PressIncreaseEventHandler(Cell_PressIncrease);
					pnlData.Controls.Add(adjCtrl);
					m_cellControls.Add(adjCtrl);
					// Runs only when at least one row was created.
					btnStart.Enabled = ((m_comm != null) && m_comm.IsConnected);
				}
			}

			if ((m_comm == null)||(!m_comm.IsConnected))
			{
				this.lblFeedback.Text = "No Connection";
			}
		}

		private void ClearCellControls()
		{
			if (m_cellControls.Count>0)
			{
				foreach(LCMManualAdjustControl ctrl in m_cellControls)
				{
					this.pnlData.Controls.Remove(ctrl);
					// Each row is removed from the panel and disposed; Dispose relies on this to
					// free the rows.
					ctrl.Dispose();
				}
				m_cellControls.Clear();
			}
		}

		/// <summary>
		/// Reads the current values of all displayed cells from the indicator
		/// </summary>
		private bool InitiateCalibration(out string message)
		{
			// With no rows this returns success straight away; each read gets its own 1000 ms
			// progress window, and an exception from a read escapes after the bar is reset.
			foreach (LCMManualAdjustControl control in m_cellControls)
			{
				// Pushes the current track bar factor into every row before reading.
				control.AdjustmentPercent = m_adjustFactors[trackBar1.Value];
				SetupSendProgressBar(1000);
				try
				{
					control.Cell.GetFromIndicator(m_comm);
				}
				finally
				{
					ResetProgressBar();
				}
			}
			message = "Initialization complete";
			return true;
		}

		private void ToggleTweakButtons(bool bEnabled)
		{
			foreach(LCMManualAdjustControl ctrl in m_cellControls)
			{
				ctrl.EnableButtons(bEnabled);
			}
			// Start is disabled whether rows are being enabled or disabled, so only a platform
			// reselection turns it back on.
			this.btnStart.Enabled=false;
		}

		/// <summary>
		/// Communications error handler - called if a timeout occurs while
		/// sending.
		/// </summary>
		/// <param name="Command">Command string sent to the indicator</param>
		/// <returns>True to retry</returns>
		public bool CommErrorHandler(string Command)
		{
			  // Always asks for a retry, so a timed-out send is retried as long as the sender
			  // keeps calling back.
			  return true;
		}

		/// <summary>
		/// Setup send progress bar max, min and start the timer.
		/// </summary>
		private void SetupSendProgressBar(int sendDelayTime)
		{
			//record the start time
			pbrSend.Minimum = 0;
			pbrSend.Maximum = sendDelayTime;
			m_startTime = timeGetTime();
			sendTimer.Enabled = true;
		}

		/// <summary>
		/// Disable the timer and reset send progress bar after done sending
		/// </summary>
		private void ResetProgressBar()
		{
			sendTimer.Enabled = false;
			pbrSend.Value = 0;
		}


		#endregion
	}
}
