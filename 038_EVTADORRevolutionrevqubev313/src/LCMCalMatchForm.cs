/*
 * Runs a load-cell calibration-match session for a chosen platform of an indicator over a comms
 * link. Choosing a platform builds one matching control per assigned load cell. Start sends two
 * packets: one sets the calibration type, the other begins the session. Each cell's measure press
 * then sends one step with the typed test weight, and an acknowledgement unlocks the next cell, or
 * Finish after the last. Finish sends the ending packet, rereads normalization values and
 * calibration data, and closing mid-session sends an abort. m_calStep and m_isCalibrating carry
 * the session state between these handlers, and every send drives the shared status-bar progress
 * bar.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.ComponentModel;
using System.Collections;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.revqube.v313
{

	public class LCMCalMatchForm : System.Windows.Forms.Form
	{
		// winmm.dll is absent under Mono; Environment.TickCount counts the same milliseconds.
		private static int timeGetTime() => Environment.TickCount;

		/// <summary>
		/// Source of the platform list and of the calibration record that is indexed by platform
		/// number.
		/// </summary>
		private Indicator m_indicator;
		/// <summary>
		/// Link to the indicator. When it is null or not connected, the Start and Finish buttons
		/// are disabled.
		/// </summary>
		private IIndicatorComm m_comm;
		private Platform m_currentPlatform;
		private Calibration m_thisCalibration;
		/// <summary>
		/// Cell controls in display order, so position i matches the control index i passed to
		/// InitializeControl and later returned as CtrlIndex.
		/// </summary>
		private ArrayList m_cellControls = new ArrayList();
		/// <summary>
		/// Step number sent with each cell: 0 before Start, 1 after a successful Start, plus one
		/// per acknowledged cell, and set to LastCalMatchStep after Finish. btnExit_Click reads it
		/// to decide whether to ask before closing.
		/// </summary>
		private int m_calStep;
		/// <summary>
		/// Tick count at the start of the current send, which sendTimer_Elapsed uses to compute
		/// elapsed milliseconds.
		/// </summary>
		private int m_startTime;
		/// <summary>
		/// Set after a Start attempt and cleared only by a successful Finish. While it is set,
		/// closing the form sends an abort packet.
		/// </summary>
		private bool m_isCalibrating;

		public LCMCalMatchForm( Indicator indicator, IIndicatorComm comm )
		{
			InitializeComponent();

			// Reparents the progress bar from the data panel into the status bar, where
			// statusBar1_DrawItem lays it over the owner-drawn panel.
			this.statusBar1.Controls.Add( this.pbrSend );

			m_indicator = indicator;
			m_comm = comm;

			// Runs after the indicator and link are stored, because platform loading and button
			// states read both.
			InitializeControls();
		}


		protected override void Dispose(bool disposing)
		{
			if ( disposing )
			{
				// Detaches this form's handler from each cell control still listed.
				foreach( LCMCalMatchControl ctrl in m_cellControls )
				{
					ctrl.MeasurePress -= new LCMCalMatchControl.MeasurePressEventHandler(Cell_MeasurePress);
				}

				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LCMCalMatchForm));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.pnlData = new System.Windows.Forms.Panel();
			this.pbrSend = new System.Windows.Forms.ProgressBar();
			this.btnExit = new System.Windows.Forms.Button();
			this.lblNormal = new System.Windows.Forms.Label();
			this.lvwPlatform = new System.Windows.Forms.ListView();
			this.itemColumn = new System.Windows.Forms.ColumnHeader();
			this.lblFinish = new EVTADOR.Revolution.Library.GradientLabel();
			this.lblStart = new EVTADOR.Revolution.Library.GradientLabel();
			this.btnFinish = new System.Windows.Forms.Button();
			this.btnStart = new System.Windows.Forms.Button();
			this.txtWeight = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.lblWtPosition = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider();
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			this.statusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel2 = new System.Windows.Forms.StatusBarPanel();
			this.sendTimer = new System.Timers.Timer();
			this.pnlData.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sendTimer)).BeginInit();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// pnlData
			// 
			this.pnlData.AutoScroll = true;
			this.pnlData.Controls.Add(this.pbrSend);
			this.pnlData.Controls.Add(this.btnExit);
			this.pnlData.Controls.Add(this.lblNormal);
			this.pnlData.Controls.Add(this.lvwPlatform);
			this.pnlData.Controls.Add(this.lblFinish);
			this.pnlData.Controls.Add(this.lblStart);
			this.pnlData.Controls.Add(this.btnFinish);
			this.pnlData.Controls.Add(this.btnStart);
			this.pnlData.Controls.Add(this.txtWeight);
			this.pnlData.Controls.Add(this.label4);
			this.pnlData.Controls.Add(this.label3);
			this.pnlData.Controls.Add(this.lblWtPosition);
			this.pnlData.Controls.Add(this.label1);
			this.pnlData.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlData.Location = new System.Drawing.Point(0, 0);
			this.pnlData.Name = "pnlData";
			this.pnlData.Size = new System.Drawing.Size(538, 539);
			this.pnlData.TabIndex = 0;
			// 
			// pbrSend
			// 
			this.pbrSend.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.pbrSend.Location = new System.Drawing.Point(428, 56);
			this.pbrSend.Name = "pbrSend";
			this.pbrSend.Size = new System.Drawing.Size(48, 8);
			this.pbrSend.Step = 1;
			this.pbrSend.TabIndex = 15;
			this.pbrSend.Visible = false;
			// 
			// btnExit
			// 
			this.btnExit.Location = new System.Drawing.Point(420, 8);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(80, 23);
			this.btnExit.TabIndex = 4;
			this.btnExit.Text = "Exit";
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// lblNormal
			// 
			this.lblNormal.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.lblNormal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblNormal.Location = new System.Drawing.Point(388, 106);
			this.lblNormal.Name = "lblNormal";
			this.lblNormal.Size = new System.Drawing.Size(102, 22);
			this.lblNormal.TabIndex = 11;
			this.lblNormal.Text = "Normalized Value";
			this.lblNormal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lvwPlatform
			// 
			this.lvwPlatform.AutoArrange = false;
			this.lvwPlatform.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.itemColumn});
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
			// itemColumn
			// 
			this.itemColumn.Width = 110;
			// 
			// lblFinish
			// 
			this.lblFinish.BackColor = System.Drawing.Color.Transparent;
			this.lblFinish.BorderColor = System.Drawing.SystemColors.Highlight;
			this.lblFinish.ColorLeft = System.Drawing.SystemColors.Window;
			this.lblFinish.ColorRight = System.Drawing.SystemColors.Control;
			this.lblFinish.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.lblFinish.EnableColorBorder = true;
			this.lblFinish.EnableGradient = true;
			this.lblFinish.Location = new System.Drawing.Point(234, 74);
			this.lblFinish.Name = "lblFinish";
			this.lblFinish.Size = new System.Drawing.Size(156, 18);
			this.lblFinish.TabIndex = 9;
			this.lblFinish.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblStart
			// 
			this.lblStart.BackColor = System.Drawing.Color.Transparent;
			this.lblStart.BorderColor = System.Drawing.SystemColors.Highlight;
			this.lblStart.ColorLeft = System.Drawing.SystemColors.Window;
			this.lblStart.ColorRight = System.Drawing.SystemColors.Control;
			this.lblStart.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.lblStart.EnableColorBorder = true;
			this.lblStart.EnableGradient = true;
			this.lblStart.Location = new System.Drawing.Point(234, 10);
			this.lblStart.Name = "lblStart";
			this.lblStart.Size = new System.Drawing.Size(156, 18);
			this.lblStart.TabIndex = 8;
			this.lblStart.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnFinish
			// 
			this.btnFinish.Location = new System.Drawing.Point(150, 72);
			this.btnFinish.Name = "btnFinish";
			this.btnFinish.Size = new System.Drawing.Size(80, 23);
			this.btnFinish.TabIndex = 3;
			this.btnFinish.Text = "Finish";
			this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
			// 
			// btnStart
			// 
			this.btnStart.Location = new System.Drawing.Point(150, 8);
			this.btnStart.Name = "btnStart";
			this.btnStart.Size = new System.Drawing.Size(80, 23);
			this.btnStart.TabIndex = 1;
			this.btnStart.Text = "No Load";
			this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
			// 
			// txtWeight
			// 
			this.txtWeight.Location = new System.Drawing.Point(268, 40);
			this.txtWeight.Name = "txtWeight";
			this.txtWeight.Size = new System.Drawing.Size(122, 21);
			this.txtWeight.TabIndex = 2;
			this.txtWeight.Text = "";
			this.txtWeight.Leave += new System.EventHandler(this.txtWeight_Leave);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label4.Location = new System.Drawing.Point(239, 106);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(152, 22);
			this.label4.TabIndex = 4;
			this.label4.Text = "Status";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label3.Location = new System.Drawing.Point(148, 106);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(92, 22);
			this.label3.TabIndex = 3;
			this.label3.Text = "Action";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblWtPosition
			// 
			this.lblWtPosition.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.lblWtPosition.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblWtPosition.Location = new System.Drawing.Point(18, 106);
			this.lblWtPosition.Name = "lblWtPosition";
			this.lblWtPosition.Size = new System.Drawing.Size(132, 22);
			this.lblWtPosition.TabIndex = 2;
			this.lblWtPosition.Text = "Weight Position";
			this.lblWtPosition.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(150, 42);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(116, 18);
			this.label1.TabIndex = 0;
			this.label1.Text = "Calibration Weight:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			this.errorProvider1.DataMember = "";
			// 
			// statusBar1
			// 
			this.statusBar1.Location = new System.Drawing.Point(0, 517);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.statusBarPanel1,
            this.statusBarPanel2});
			this.statusBar1.ShowPanels = true;
			this.statusBar1.Size = new System.Drawing.Size(538, 22);
			this.statusBar1.SizingGrip = false;
			this.statusBar1.TabIndex = 10;
			this.statusBar1.DrawItem += new System.Windows.Forms.StatusBarDrawItemEventHandler(this.statusBar1_DrawItem);
			// 
			// statusBarPanel1
			// 
			this.statusBarPanel1.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.statusBarPanel1.Width = 388;
			// 
			// statusBarPanel2
			// 
			this.statusBarPanel2.Style = System.Windows.Forms.StatusBarPanelStyle.OwnerDraw;
			this.statusBarPanel2.Width = 150;
			// 
			// sendTimer
			// 
			this.sendTimer.Interval = 500;
			this.sendTimer.SynchronizingObject = this;
			this.sendTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.sendTimer_Elapsed);
			// 
			// LCMCalMatchForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(538, 539);
			this.ControlBox = false;
			this.Controls.Add(this.statusBar1);
			this.Controls.Add(this.pnlData);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "LCMCalMatchForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Load Cell Matching - Cal Match";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.LCMCalMatchForm_Closing);
			this.pnlData.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sendTimer)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion


		#region Form Setup

		private void InitializeControls()
		{
			LoadPlatformList();
			// Selecting the item raises SelectedIndexChanged, which loads the platform too. The
			// explicit LoadPlatform(0) call then rebuilds the same cell controls again, since
			// LoadPlatform always clears the old ones first.
			this.lvwPlatform.Items[0].Selected = true;
			LoadPlatform(0);
			InitializeStartupState();
		}

		/// <summary>
		/// Button and label state for a platform that is not yet calibrated. Finish stays disabled
		/// until the last cell is acknowledged.
		/// </summary>
		private void InitializeStartupState()
		{
			if ( (m_comm == null) || !m_comm.IsConnected )
			{
				btnStart.Enabled	= false;
				btnFinish.Enabled	= false;
				lblStart.Text		= "No Connection";
				lblFinish.Text		= "No Connection";
			}
			else
			{
				btnStart.Enabled	= true;
				lblStart.Text		= "Pending";
				btnFinish.Enabled	= false;
				lblFinish.Text		= "Pending";
			}
			statusBar1.Panels[0].Text = "";
		}

		/// <summary>
		/// Same enabling as InitializeStartupState, so a calibrated platform can be run again, but
		/// with labels saying it was already calibrated.
		/// </summary>
		private void PreviouslyCalibratedState()
		{
			if ( (m_comm == null) || !m_comm.IsConnected )
			{
				btnStart.Enabled	= false;
				btnFinish.Enabled	= false;
				lblStart.Text		= "No Connection";
				lblFinish.Text		= "No Connection";
			}
			else
			{
				btnStart.Enabled	= true;
				lblStart.Text		= "Previously Calibrated";
				btnFinish.Enabled	= false;
				lblFinish.Text		= "Previously Calibrated";
			}
			statusBar1.Panels[0].Text = "";
		}

		private void LoadPlatformList()
		{
			this.lvwPlatform.BeginUpdate();

			this.lvwPlatform.Items.Clear();
			foreach( Platform platform in m_indicator.Platforms )
			{
				ListViewItem item = new ListViewItem();
				item.Text = platform.Name;
				item.Tag  = platform;
				// Image 0 marks platforms with cells assigned, and image 1 marks those without.
				item.ImageIndex = platform.CellsAssigned ? 0 : 1;
				this.lvwPlatform.Items.Add( item );
			}

			this.lvwPlatform.EndUpdate();
		}

		private void LoadPlatform( int platformNumber )
		{
			// platformNumber is used both as the list index and as the key into Calibrations.
			m_currentPlatform = m_indicator.Platforms[platformNumber];
			m_thisCalibration = m_indicator.Calibrations[m_currentPlatform.PlatformNumber];

			ClearCellControls();
			// A platform with no assigned cells gets no cell controls and keeps its current button
			// states.
			if ( m_currentPlatform.CellsAssigned )
			{
				int xpos = lblWtPosition.Location.X;
				// Stacks the controls under the column header: with the designer sizes, ypos = 106
				// + 22 + 1 = 129, so cell i sits at 129 + i × (Height + 1).
				int ypos = lblWtPosition.Location.Y + lblWtPosition.Height + 1;
				int numCells = m_currentPlatform.AssignedCellCount();
				// Add cell controls for each load cell on the platform.
				for( int i = 0; i < numCells; i++ )
				{
					Cell loadCell = m_currentPlatform.GetLoadCell(i);

					LCMCalMatchControl cellCtrl = new LCMCalMatchControl();
					cellCtrl.InitializeControl( loadCell, i );
					cellCtrl.Location = new System.Drawing.Point( xpos, ypos + (i * (cellCtrl.Height+1)) );
					cellCtrl.MeasurePress += new LCMCalMatchControl.MeasurePressEventHandler(Cell_MeasurePress);
					cellCtrl.EnableButton(false);

					// Every cell control shares Finish's tab index.
					cellCtrl.TabIndex = this.btnFinish.TabIndex;
					pnlData.Controls.Add( cellCtrl );
					m_cellControls.Add( cellCtrl );
				}

				if ( !m_currentPlatform.Calibrated )
				{
					InitializeStartupState();
				}
				else
				{
					PreviouslyCalibratedState();
				}
			}
		}

		/// <summary>
		/// Only detaches the controls from the panel and forgets them.
		/// </summary>
		private void ClearCellControls()
		{
			foreach( LCMCalMatchControl cell in m_cellControls )
			{
				pnlData.Controls.Remove( cell );
			}
			m_cellControls.Clear();
		}

		/// <summary>
		/// Marks the platform and each of its assigned cells as uncalibrated before a new run.
		/// </summary>
		private void ResetCalibratedFlags()
		{
			m_currentPlatform.Calibrated = false;
			for( int i=0; i<m_currentPlatform.AssignedCellCount(); i++)
			{
				m_currentPlatform.GetLoadCell( i ).Calibrated = false;
			}
		}
		#endregion

		#region LoadCell Support

		/// <summary>
		/// Refreshes the cell from the indicator over the link, then shows its normalization value.
		/// </summary>
		private void DisplayNormalization( Cell loadCell, LCMCalMatchControl cellCtrl )
		{
			loadCell.GetFromIndicator( m_comm );
			string normal = loadCell.NormalizationValue.ToString();
			cellCtrl.SetNormalization( normal );
		}

		private void DisplayAllNormalizations()
		{
			foreach( LCMCalMatchControl cell in m_cellControls )
			{
				DisplayNormalization( cell.Cell, cell );
			}
		}

		/// <summary>
		/// Two-phase start: each phase sends one packet and needs an ACK before the next phase. It
		/// returns false with a message on an empty reply or a non-ACK reply, and also puts the
		/// reset or NAK reason in the status bar.
		/// </summary>
		private bool InitiateCalibration( out string message )
		{
			m_thisCalibration.CalibrationType = CalibrationType.CalMatch;
			m_calStep = 0;

			SetupSendProgressBar(1000);
			try
			{
				// The packet builder returns bytes, and code page 1252 turns them into the string
				// that SendRawCommand takes. Packet.ConvertTo turns the reply back into bytes.
				System.Text.Encoding encoding = System.Text.Encoding.GetEncoding(1252);

				// Send a packet to set the Cal Type.
				string packet = encoding.GetString( m_thisCalibration.BuildCalTypePacket() );
				string response = m_comm.SendRawCommand( packet, false, true );
				byte[] ua_response = Packet.ConvertTo( response );
				// An empty reply string is treated as no response at all.
				if ( response.Length == 0 )
				{
					message = "No Response (1)";
					return false;
				}
				if ( !Packet.IsAckPacket( ua_response ) )
				{
					message = "Unable to Set Cal Type";

					// A reply containing a startup packet is reported as a reset. Any other
					// non-ACK reply is reported with its extracted NAK reason.
					if ( Packet.ContainsStartupPacket( ua_response ) )
						statusBar1.Panels[0].Text = "cyleDex error. Reset response received.";
					else
						statusBar1.Panels[0].Text = PacketSupport.ExtractNAKreason( response );

					return false;
				}
			}
			finally
			{
				ResetProgressBar();
			}

			// The start packet gets a 30000 ms wait, and the progress bar uses the same span as
			// its maximum.
			SetupSendProgressBar(30000);
			try
			{
				System.Text.Encoding encoding = System.Text.Encoding.GetEncoding(1252);
				string packet = encoding.GetString( m_thisCalibration.BuildStartingCalMatchPacket() );
				string response = m_comm.SendRawCommand( packet, false, true, 30000 );
				byte[] ua_response = Packet.ConvertTo( response );
				if ( response.Length == 0 )
				{
					message = "No Response (2)";
					return false;
				}
				if ( !Packet.IsAckPacket( ua_response ) )
				{
					message = "Unable to Initiate Calibration";

					if ( Packet.ContainsStartupPacket( ua_response ) )
						statusBar1.Panels[0].Text = "cyleDex error. Reset response received.";
					else
						statusBar1.Panels[0].Text = PacketSupport.ExtractNAKreason( response );

					return false;
				}
			}
			finally
			{
				ResetProgressBar();
			}

			message = "Completed";
			return true;
		}
		#endregion


		#region Control Handlers

		/// <summary>
		/// Sets the bar's maximum to the expected wait in milliseconds and records the start tick.
		/// The timer then advances the bar toward that maximum.
		/// </summary>
		private void SetupSendProgressBar(int sendDelayTime)
		{
			this.pbrSend.Minimum = 0;
			this.pbrSend.Maximum = sendDelayTime;
			m_startTime = timeGetTime();
			this.sendTimer.Enabled = true;
		}


		/// <summary>
		/// Stops the timer before zeroing the bar, so a pending tick does not refill it.
		/// </summary>
		private void ResetProgressBar()
		{
			this.sendTimer.Enabled = false;
			this.pbrSend.Value = 0;
		}

		private void lvwPlatform_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if ( this.lvwPlatform.SelectedItems.Count > 0 )
			{
				Platform platform = this.lvwPlatform.SelectedItems[0].Tag as Platform;
				if (platform != null)
				{
					LoadPlatform( platform.PlatformNumber );
				}
			}
		}


		private void btnStart_Click(object sender, System.EventArgs e)
		{
			bool retValue=false;
			// With no cells there is no first control to enable later, so nothing is sent.
			if ( m_currentPlatform.AssignedCellCount() == 0 )
				return;

			ResetCalibratedFlags();

			lblStart.Text = "Transmitting ...";

			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			string message;
			try
			{
				retValue = InitiateCalibration(out message);
				m_isCalibrating = true;
			}
			finally
			{
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}

			lblStart.Text = message;

			if ( retValue )
			{
				btnStart.Enabled  = false;
				lvwPlatform.Enabled = false;	// Disable selection of platforms.

				// Step 1 goes to the first cell, and only the first cell's button is enabled,
				// which forces the cells to be measured in order.
				m_calStep = 1;

				LCMCalMatchControl cellCtrl = m_cellControls[0] as LCMCalMatchControl;
				cellCtrl.EnableButton(true);

				txtWeight.Focus();
			}
		}

		/// <summary>
		/// Sends the step for one cell with the test weight. On ACK it advances m_calStep and hands
		/// off to the next control, or to Finish after the last one. On NAK or no reply the same
		/// cell's button is enabled again for a retry.
		/// </summary>
		public void Cell_MeasurePress(object sender, LCMCalMatchControl.MeasurePressEventArgs e)
		{
			Cell loadCell = e.LoadCell;
			string response;
			byte[] ua_response;
			// The control's index picks the next control, while m_calStep is the step number the
			// packet carries. Done in order, cell i is sent as step i + 1.
			int calibrationStep = e.CtrlIndex;
			LCMCalMatchControl cellCtrl = (LCMCalMatchControl)sender;

			cellCtrl.EnableButton(false);
			cellCtrl.SetStatus("Transmitting ...");
			try
			{
				// txtWeight_Leave only flags bad input, so the weight is parsed again here. Any
				// exception in this handler lands in the catch below, which reports it as a
				// missing weight.
				float testWeight = float.Parse( txtWeight.Text, System.Globalization.CultureInfo.CurrentCulture );
				System.Text.Encoding encoding = System.Text.Encoding.GetEncoding(1252);

				SetupSendProgressBar(10000);
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				try
				{
					string packet = encoding.GetString( m_thisCalibration.BuildPerformCalibrationPacket( m_calStep, testWeight ) );
					response = m_comm.SendRawCommand( packet, false, true, 10000 );
					ua_response = Packet.ConvertTo( response );
				}
				finally
				{
					ResetProgressBar();
					this.Cursor = System.Windows.Forms.Cursors.Default;
				}

				if ( response.Length > 0 )
				{
					if ( !Packet.IsAckPacket( ua_response ) )
					{
						cellCtrl.SetStatus("Calibration Failure");
						cellCtrl.EnableButton(true);

						if ( Packet.ContainsStartupPacket( ua_response ) )
							statusBar1.Panels[0].Text = "cyleDex error. Reset response received.";
						else
							statusBar1.Panels[0].Text = PacketSupport.ExtractNAKreason( response );
					}
					else
					{
						cellCtrl.SetStatus("Completed");
						cellCtrl.EnableButton(false);

						// Complete the step.
						++m_calStep;
						// Enbable other cells not completed....
						if ( calibrationStep < m_cellControls.Count-1 )
						{
							// calibrationStep < Count − 1 guarantees this index exists. For
							// example, with 4 cells, index 2 enables index 3, and index 3 enables
							// Finish instead.
							LCMCalMatchControl nextCtrl = m_cellControls[ (calibrationStep+1) ] as LCMCalMatchControl;
							nextCtrl.EnableButton(true);
						}
						else
						{
							this.btnFinish.Enabled = true;
						}
					}
				}
				else
				{
					cellCtrl.SetStatus("No Response");
					cellCtrl.EnableButton(true);
				}
			}
			catch( Exception )
			{
				cellCtrl.SetStatus("Missing weight value");
				cellCtrl.EnableButton(true);
				txtWeight.Focus();
			}
		}


		private void btnFinish_Click(object sender, System.EventArgs e)
		{
			lblFinish.Text = "Transmitting ... ";

			byte[] ua_response;
			string response;
			System.Text.Encoding encoding = System.Text.Encoding.GetEncoding(1252);
			// Larger platforms get a longer wait for the ending packet: 8 cells wait 10000 ms, and
			// 9 or more wait 40000 ms.
			int delaytime = m_currentPlatform.AssignedCellCount() <= 8 ? 10000 : 40000;

			SetupSendProgressBar( delaytime );
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			try
			{
				string packet = encoding.GetString( m_thisCalibration.BuildEndingCalMatchPacket() );
				response = m_comm.SendRawCommand( packet, false, true, delaytime );
				ua_response = Packet.ConvertTo( response );
			}
			finally
			{
				ResetProgressBar();
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}

			if ( response.Length > 0 )
			{
				if ( !Packet.IsAckPacket( ua_response ) )
				{
					lblFinish.Text = "Unable to Commit Changes";

					if ( Packet.ContainsStartupPacket( ua_response ) )
						statusBar1.Panels[0].Text = "cyleDex error. Reset response received.";
					else
						statusBar1.Panels[0].Text = PacketSupport.ExtractNAKreason( response );
				}
				else
				{
					lblFinish.Text = "Getting Values ...";

					// Runs only after the indicator has acknowledged the ending packet, so the
					// normalization values read back are the new ones.
					DisplayAllNormalizations();

					SetupSendProgressBar(1000);
					try
					{
						if ( !m_thisCalibration.GetFromIndicator( m_comm ) )
						{
							lblFinish.Text = "Unable to Get New Calibration.";
						}
					}
					finally
					{
						ResetProgressBar();
					}

					lblFinish.Text = "Completed";

					m_isCalibrating = false;
					// Setting the step to LastCalMatchStep lets Exit close without a prompt.
					m_calStep = m_thisCalibration.LastCalMatchStep;
					m_currentPlatform.Calibrated = true;

					lvwPlatform.Enabled = true;	// Reenable selection of platforms.
                    btnFinish.Enabled = false;
				}
			}
			else
			{
				lblFinish.Text = "No Response (3)";
			}
		}

		/// <summary>
		/// Validates on focus loss through the error provider only. A weight of 0, a negative
		/// weight or text that will not parse shows an error but does not block the other handlers.
		/// </summary>
		private void txtWeight_Leave(object sender, System.EventArgs e)
		{
			try
			{
				float wt = float.Parse( txtWeight.Text, System.Globalization.CultureInfo.CurrentCulture );
				if ( wt <= 0 )
				{
					errorProvider1.SetError( txtWeight, "Test Weight must be greater than zero." );
				}
				else 
				{
					errorProvider1.SetError( txtWeight, "" );
				}
			}
			catch(Exception ex)
			{
				errorProvider1.SetError( txtWeight, ex.Message );
			}
		}

		private void btnExit_Click(object sender, System.EventArgs e)
		{
			// Asks only partway through a run. At step 0 (never started), or at or beyond
			// LastCalMatchStep (finished), the form closes at once.
			if ( m_calStep > 0 && m_calStep < m_thisCalibration.LastCalMatchStep )
			{
				// Ask to exit....
				if ( MessageBox.Show("Calibration not complete. Exit Anyway?", "CalMatch Exit", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes )
				{
					Close();
				}
			}
			else
			{
				Close();
			}
		}

		/// <summary>
		/// Panel 1 is the owner-drawn one. Each draw resizes the progress bar to that panel's
		/// bounds, grown by 1 pixel on each side.
		/// </summary>
		private void statusBar1_DrawItem(object sender, System.Windows.Forms.StatusBarDrawItemEventArgs sbdevent)
		{
			if ( sbdevent.Index == 1 )
			{
				Rectangle r = sbdevent.Bounds;
				r.Inflate( 1,1 );
				this.pbrSend.Bounds = r;
				this.pbrSend.Visible = true;
			}
		}

		/// <summary>
		/// Runs on the form's thread through SynchronizingObject every 500 ms. For example, 2500 ms
		/// into a 10000 ms send, the bar shows 2500 of 10000. Values past the maximum are skipped,
		/// and an exception stops the timer.
		/// </summary>
		private void sendTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			try
			{
				int time = timeGetTime() - m_startTime;
				if ( time <= this.pbrSend.Maximum )
					this.pbrSend.Value = time;
			}
			catch
			{
				sendTimer.Enabled = false;
			}
		}


		/// <summary>
		/// With the control box off, closing normally comes through Exit. If a session is still
		/// marked active, an abort packet is sent and its outcome is shown in the status bar.
		/// </summary>
		private void LCMCalMatchForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if ( m_isCalibrating )
			{
				// User must not have closed the form normally.  Lets abort the calibration.
				statusBar1.Panels[0].Text = "Aborting Calibration...";
				string packet = System.Text.Encoding.GetEncoding(1252).GetString( Calibration.BuildAbortCalibrationPacket() );
				string response = m_comm.SendRawCommand( packet, false, true );
				byte[] ua_response = Packet.ConvertTo( response );
				if( response.Length == 0 )
				{
					statusBar1.Panels[0].Text = "No Response";
				}

				if ( !Packet.IsAckPacket( ua_response ) )
				{
					if ( Packet.ContainsStartupPacket( ua_response ) )
						statusBar1.Panels[0].Text = "cyleDex error. Reset response received.";
					else
						statusBar1.Panels[0].Text = PacketSupport.ExtractNAKreason( response );
				}
			}
		}
		#endregion
		private System.Windows.Forms.Panel pnlData;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtWeight;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Label lblWtPosition;
		private System.Windows.Forms.Button btnStart;
		private System.Windows.Forms.Button btnFinish;
		private EVTADOR.Revolution.Library.GradientLabel lblStart;
		private EVTADOR.Revolution.Library.GradientLabel lblFinish;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private System.Windows.Forms.ListView lvwPlatform;
		private System.Windows.Forms.Label lblNormal;
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.ColumnHeader itemColumn;
        private StatusBar statusBar1;
        private StatusBarPanel statusBarPanel1;
        private StatusBarPanel statusBarPanel2;
        /// <summary>
        /// Internal rather than private, unlike the other designer fields.
        /// </summary>
        internal ProgressBar pbrSend;
        private System.Timers.Timer sendTimer;
        private IContainer components;
	}
}
