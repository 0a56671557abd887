/*
 * A Windows Forms user control that edits an indicator's core settings and shows its board
 * information. The constructor builds the controls, stores the indicator model and communication
 * object, sets the Read button from the connection state and subscribes to model and connection
 * events. LoadData copies model values into the controls while m_isLoading is set, so the change
 * handlers that fire during that copy do not write back. User edits flow the other way, from each
 * handler into m_indicator.Core, and parse or setter failures are shown through the error
 * provider. The sync, print and defaults interface methods delegate to Core, and Core's
 * DataChanged event triggers a fresh LoadData.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.revqube.v313
{
   	public class CoreControl : DataControlBase, IChildPrint, IChildSync, IReloadDefaults
	{
		/* Object to handle communications */
		private IIndicatorComm m_indicatorComm;
		/* Object to handle data storage */
		private Indicator m_indicator;
		/* Used for event handling */
		private System.Boolean m_isLoading;
		/* Gui stuff */
		#region GUI Items
		internal System.Windows.Forms.TabControl tabSections;
		internal System.Windows.Forms.TabPage TabPage1;
		internal System.Windows.Forms.Label label4;
		internal System.Windows.Forms.Label label1;
		internal System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.ListBox platformsList;
		private System.Windows.Forms.ListBox systemsList;
		private System.Windows.Forms.TextBox autoTransmitTime;
		private System.Windows.Forms.TextBox offsetCycleTime;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private System.Windows.Forms.ComboBox decimalPointList;
		private System.Windows.Forms.TabPage TabPage2;
		private System.Windows.Forms.Label readingLabel;
		private System.Windows.Forms.ListView boardConfigList;
		private System.Windows.Forms.ColumnHeader boardColumn;
		private System.Windows.Forms.ColumnHeader cellCountColumn;
		internal System.Windows.Forms.Label label8;
		private System.Windows.Forms.Button readSerialVersionButton;
		private System.Windows.Forms.ListBox serialNumberList;
		private System.Windows.Forms.ListBox versionNumberList;
		internal System.Windows.Forms.Label label7;
		internal System.Windows.Forms.Label label6;
		internal EVTADOR.Revolution.Library.GradientLabel autoTransmitLabel;
		private CheckBox enableAnalogEchoCheck;
		internal System.Windows.Forms.Label label5;
		private ComboBox autoTransmitPortList;
		private GroupBox autoTransmitGroup;

		#endregion
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;


		// A constructor for the control.
		public CoreControl(Indicator indicator, IIndicatorComm indicatorComm)
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			Initialize();

			// These are assigned after the designer setup. AddHandlers then reads m_indicator.Core
			// without a null check, so a null indicator throws in the constructor.
			m_indicator = indicator;
			m_indicatorComm = indicatorComm;

			// When no communication object is passed, the button keeps its designer default of
			// enabled.
			ToggleReadButton();
			AddHandlers();
		}


		// Clean up any resources being used.
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Unsubscribing before disposal stops Core and connection events from reaching
				// this control and calling LoadData on disposed controls.
				RemoveHandlers();

				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		#region Component Designer generated code
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CoreControl));
			this.tabSections = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.autoTransmitGroup = new System.Windows.Forms.GroupBox();
			this.systemsList = new System.Windows.Forms.ListBox();
			this.autoTransmitPortList = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.autoTransmitTime = new System.Windows.Forms.TextBox();
			this.autoTransmitLabel = new EVTADOR.Revolution.Library.GradientLabel();
			this.label11 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.platformsList = new System.Windows.Forms.ListBox();
			this.label4 = new System.Windows.Forms.Label();
			this.enableAnalogEchoCheck = new System.Windows.Forms.CheckBox();
			this.decimalPointList = new System.Windows.Forms.ComboBox();
			this.offsetCycleTime = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.TabPage2 = new System.Windows.Forms.TabPage();
			this.boardConfigList = new System.Windows.Forms.ListView();
			this.boardColumn = new System.Windows.Forms.ColumnHeader();
			this.cellCountColumn = new System.Windows.Forms.ColumnHeader();
			this.label8 = new System.Windows.Forms.Label();
			this.readSerialVersionButton = new System.Windows.Forms.Button();
			this.serialNumberList = new System.Windows.Forms.ListBox();
			this.versionNumberList = new System.Windows.Forms.ListBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.readingLabel = new System.Windows.Forms.Label();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider();
			this.contentPanel.SuspendLayout();
			this.tabSections.SuspendLayout();
			this.TabPage1.SuspendLayout();
			this.autoTransmitGroup.SuspendLayout();
			this.TabPage2.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(520, 32);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "Core Configuration";
			// 
			// titlePanel
			// 
			this.titlePanel.Name = "titlePanel";
			this.titlePanel.Size = new System.Drawing.Size(520, 36);
			// 
			// contentPanel
			// 
			this.contentPanel.Controls.Add(this.tabSections);
			this.contentPanel.DockPadding.All = 4;
			this.contentPanel.Name = "contentPanel";
			this.contentPanel.Size = new System.Drawing.Size(520, 452);
			// 
			// tabSections
			// 
			this.tabSections.Controls.Add(this.TabPage1);
			this.tabSections.Controls.Add(this.TabPage2);
			this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
			this.tabSections.Location = new System.Drawing.Point(8, 8);
			this.tabSections.Name = "tabSections";
			this.tabSections.SelectedIndex = 0;
			this.tabSections.Size = new System.Drawing.Size(484, 420);
			this.tabSections.TabIndex = 0;
			// 
			// TabPage1
			// 
			this.TabPage1.Controls.Add(this.autoTransmitGroup);
			this.TabPage1.Controls.Add(this.enableAnalogEchoCheck);
			this.TabPage1.Controls.Add(this.decimalPointList);
			this.TabPage1.Controls.Add(this.offsetCycleTime);
			this.TabPage1.Controls.Add(this.label2);
			this.TabPage1.Controls.Add(this.label1);
			this.TabPage1.Location = new System.Drawing.Point(4, 22);
			this.TabPage1.Name = "TabPage1";
			this.TabPage1.Size = new System.Drawing.Size(476, 394);
			this.TabPage1.TabIndex = 0;
			this.TabPage1.Text = "General";
			// 
			// autoTransmitGroup
			// 
			this.autoTransmitGroup.BackColor = System.Drawing.SystemColors.Control;
			this.autoTransmitGroup.Controls.Add(this.systemsList);
			this.autoTransmitGroup.Controls.Add(this.autoTransmitPortList);
			this.autoTransmitGroup.Controls.Add(this.label5);
			this.autoTransmitGroup.Controls.Add(this.autoTransmitTime);
			this.autoTransmitGroup.Controls.Add(this.autoTransmitLabel);
			this.autoTransmitGroup.Controls.Add(this.label11);
			this.autoTransmitGroup.Controls.Add(this.label10);
			this.autoTransmitGroup.Controls.Add(this.platformsList);
			this.autoTransmitGroup.Controls.Add(this.label4);
			this.autoTransmitGroup.Location = new System.Drawing.Point(248, 24);
			this.autoTransmitGroup.Name = "autoTransmitGroup";
			this.autoTransmitGroup.Size = new System.Drawing.Size(200, 240);
			this.autoTransmitGroup.TabIndex = 4;
			this.autoTransmitGroup.TabStop = false;
			this.autoTransmitGroup.Text = "Auto Transmit Settings";
			// 
			// systemsList
			// 
			this.systemsList.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4"});
			this.systemsList.Location = new System.Drawing.Point(8, 168);
			this.systemsList.Name = "systemsList";
			this.systemsList.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
			this.systemsList.Size = new System.Drawing.Size(88, 56);
			this.systemsList.TabIndex = 6;
			this.systemsList.SelectedIndexChanged += new System.EventHandler(this.systemsList_SelectedIndexChanged);
			// 
			// autoTransmitPortList
			// 
			this.autoTransmitPortList.Location = new System.Drawing.Point(8, 48);
			this.autoTransmitPortList.Name = "autoTransmitPortList";
			this.autoTransmitPortList.Size = new System.Drawing.Size(184, 21);
			this.autoTransmitPortList.TabIndex = 1;
			this.autoTransmitPortList.SelectedIndexChanged += new System.EventHandler(this.autoTransmitPortList_SelectedIndexChanged);
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(8, 32);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(184, 18);
			this.label5.TabIndex = 0;
			this.label5.Text = "Auto Transmit Port";
			// 
			// autoTransmitTime
			// 
			this.autoTransmitTime.Location = new System.Drawing.Point(8, 96);
			this.autoTransmitTime.Name = "autoTransmitTime";
			this.autoTransmitTime.Size = new System.Drawing.Size(184, 21);
			this.autoTransmitTime.TabIndex = 3;
			this.autoTransmitTime.Text = "";
			this.autoTransmitTime.TextChanged += new System.EventHandler(this.autoTransmitTime_TextChanged);
			this.autoTransmitTime.Leave += new System.EventHandler(this.autoTransmitTime_Leave);
			// 
			// autoTransmitLabel
			// 
			this.autoTransmitLabel.BackColor = System.Drawing.Color.Transparent;
			this.autoTransmitLabel.BorderColor = System.Drawing.SystemColors.Highlight;
			this.autoTransmitLabel.ColorLeft = System.Drawing.SystemColors.Window;
			this.autoTransmitLabel.ColorRight = System.Drawing.SystemColors.Control;
			this.autoTransmitLabel.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.autoTransmitLabel.EnableColorBorder = true;
			this.autoTransmitLabel.EnableGradient = false;
			this.autoTransmitLabel.Location = new System.Drawing.Point(8, 128);
			this.autoTransmitLabel.Name = "autoTransmitLabel";
			this.autoTransmitLabel.Size = new System.Drawing.Size(184, 18);
			this.autoTransmitLabel.TabIndex = 4;
			this.autoTransmitLabel.Text = "Auto Transmit Items";
			this.autoTransmitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label11
			// 
			this.label11.BackColor = System.Drawing.Color.Transparent;
			this.label11.Location = new System.Drawing.Point(104, 152);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(88, 16);
			this.label11.TabIndex = 7;
			this.label11.Text = "Platforms";
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.Transparent;
			this.label10.Location = new System.Drawing.Point(8, 152);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(88, 16);
			this.label10.TabIndex = 5;
			this.label10.Text = "Systems";
			// 
			// platformsList
			// 
			this.platformsList.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4"});
			this.platformsList.Location = new System.Drawing.Point(104, 168);
			this.platformsList.Name = "platformsList";
			this.platformsList.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
			this.platformsList.Size = new System.Drawing.Size(88, 56);
			this.platformsList.TabIndex = 8;
			this.platformsList.SelectedIndexChanged += new System.EventHandler(this.platformsList_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(8, 80);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(184, 18);
			this.label4.TabIndex = 2;
			this.label4.Text = "Auto Transmit Time (sec)";
			// 
			// enableAnalogEchoCheck
			// 
			this.enableAnalogEchoCheck.BackColor = System.Drawing.Color.Transparent;
			this.enableAnalogEchoCheck.Location = new System.Drawing.Point(32, 304);
			this.enableAnalogEchoCheck.Name = "enableAnalogEchoCheck";
			this.enableAnalogEchoCheck.Size = new System.Drawing.Size(408, 16);
			this.enableAnalogEchoCheck.TabIndex = 5;
			this.enableAnalogEchoCheck.Text = "Enable Remote Analog Output Board Support (Fiber Optic Output)";
			this.enableAnalogEchoCheck.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.enableAnalogEchoCheck.CheckedChanged += new System.EventHandler(this.enableAnalogEchoCheck_CheckedChanged);
			// 
			// decimalPointList
			// 
			this.decimalPointList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.decimalPointList.Location = new System.Drawing.Point(16, 368);
			this.decimalPointList.Name = "decimalPointList";
			this.decimalPointList.Size = new System.Drawing.Size(184, 21);
			this.decimalPointList.TabIndex = 21;
			this.decimalPointList.Visible = false;
			this.decimalPointList.SelectedIndexChanged += new System.EventHandler(this.decimalPointList_SelectedIndexChanged);
			// 
			// offsetCycleTime
			// 
			this.offsetCycleTime.Location = new System.Drawing.Point(32, 40);
			this.offsetCycleTime.Name = "offsetCycleTime";
			this.offsetCycleTime.Size = new System.Drawing.Size(184, 21);
			this.offsetCycleTime.TabIndex = 1;
			this.offsetCycleTime.Text = "";
			this.offsetCycleTime.TextChanged += new System.EventHandler(this.offsetCycleTime_TextChanged);
			this.offsetCycleTime.Leave += new System.EventHandler(this.offsetCycleTime_Leave);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(32, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(184, 18);
			this.label2.TabIndex = 0;
			this.label2.Text = "Offset Correction Cycle Time (sec)";
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(16, 352);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(184, 18);
			this.label1.TabIndex = 20;
			this.label1.Text = "Decimal Point";
			this.label1.Visible = false;
			// 
			// TabPage2
			// 
			this.TabPage2.Controls.Add(this.boardConfigList);
			this.TabPage2.Controls.Add(this.label8);
			this.TabPage2.Controls.Add(this.readSerialVersionButton);
			this.TabPage2.Controls.Add(this.serialNumberList);
			this.TabPage2.Controls.Add(this.versionNumberList);
			this.TabPage2.Controls.Add(this.label7);
			this.TabPage2.Controls.Add(this.label6);
			this.TabPage2.Controls.Add(this.readingLabel);
			this.TabPage2.Location = new System.Drawing.Point(4, 22);
			this.TabPage2.Name = "TabPage2";
			this.TabPage2.Size = new System.Drawing.Size(476, 394);
			this.TabPage2.TabIndex = 1;
			this.TabPage2.Text = "cyleDex Board Info";
			// 
			// boardConfigList
			// 
			this.boardConfigList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.boardColumn,
            this.cellCountColumn});
			this.boardConfigList.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.boardConfigList.GridLines = true;
			this.boardConfigList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.boardConfigList.Location = new System.Drawing.Point(256, 40);
			this.boardConfigList.MultiSelect = false;
			this.boardConfigList.Name = "boardConfigList";
			this.boardConfigList.Size = new System.Drawing.Size(184, 176);
			this.boardConfigList.TabIndex = 21;
			this.boardConfigList.View = System.Windows.Forms.View.Details;
			// 
			// boardColumn
			// 
			this.boardColumn.Text = "Board";
			this.boardColumn.Width = 75;
			// 
			// cellCountColumn
			// 
			this.cellCountColumn.Text = "# Cells";
			this.cellCountColumn.Width = 75;
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.label8.Location = new System.Drawing.Point(256, 24);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(184, 18);
			this.label8.TabIndex = 20;
			this.label8.Text = "Board Configuration";
			// 
			// readSerialVersionButton
			// 
			this.readSerialVersionButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.readSerialVersionButton.Location = new System.Drawing.Point(376, 256);
			this.readSerialVersionButton.Name = "readSerialVersionButton";
			this.readSerialVersionButton.Size = new System.Drawing.Size(64, 24);
			this.readSerialVersionButton.TabIndex = 22;
			this.readSerialVersionButton.Text = "Read";
			this.readSerialVersionButton.Click += new System.EventHandler(this.readSerialVersionButton_Click);
			// 
			// serialNumberList
			// 
			this.serialNumberList.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.serialNumberList.IntegralHeight = false;
			this.serialNumberList.Location = new System.Drawing.Point(32, 136);
			this.serialNumberList.Name = "serialNumberList";
			this.serialNumberList.Size = new System.Drawing.Size(184, 80);
			this.serialNumberList.TabIndex = 19;
			// 
			// versionNumberList
			// 
			this.versionNumberList.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.versionNumberList.IntegralHeight = false;
			this.versionNumberList.Location = new System.Drawing.Point(32, 40);
			this.versionNumberList.Name = "versionNumberList";
			this.versionNumberList.Size = new System.Drawing.Size(184, 72);
			this.versionNumberList.TabIndex = 17;
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.label7.Location = new System.Drawing.Point(32, 120);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(184, 18);
			this.label7.TabIndex = 18;
			this.label7.Text = "Board Serial Numbers";
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.label6.Location = new System.Drawing.Point(32, 24);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(184, 18);
			this.label6.TabIndex = 16;
			this.label6.Text = "Board Version Numbers";
			// 
			// readingLabel
			// 
			this.readingLabel.BackColor = System.Drawing.Color.Transparent;
			this.readingLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.readingLabel.ForeColor = System.Drawing.SystemColors.Highlight;
			this.readingLabel.Location = new System.Drawing.Point(256, 256);
			this.readingLabel.Name = "readingLabel";
			this.readingLabel.Size = new System.Drawing.Size(112, 24);
			this.readingLabel.TabIndex = 34;
			this.readingLabel.Text = "Reading...";
			this.readingLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.readingLabel.UseMnemonic = false;
			this.readingLabel.Visible = false;
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			// 
			// CoreControl
			// 
			this.Name = "CoreControl";
			this.Size = new System.Drawing.Size(520, 488);
			this.Load += new System.EventHandler(this.CoreControl_Load);
			this.contentPanel.ResumeLayout(false);
			this.tabSections.ResumeLayout(false);
			this.TabPage1.ResumeLayout(false);
			this.autoTransmitGroup.ResumeLayout(false);
			this.TabPage2.ResumeLayout(false);

		}

		#endregion

		#region Private Methods

		private void LoadData()
		{
			// Assigning Text, SelectedIndex or Checked below raises the matching change handlers.
			// Each handler returns early while this flag is true, so loading never writes the same
			// values back into Core.
			m_isLoading = true;

			// Setup decimal point combo
			decimalPointList.Items.Clear();
			decimalPointList.Items.AddRange(m_indicator.Core.DecimalPointsList.HumanReadableArray);
			// FindStringExact returns -1 when the stored value is not in the list. Setting
			// SelectedIndex to -1 leaves the combo with no selection.
			decimalPointList.SelectedIndex = decimalPointList.FindStringExact(m_indicator.Core.DecimalPoint);

			// Setup auto transmit port combo
			autoTransmitPortList.Items.Clear();
			autoTransmitPortList.Items.AddRange(m_indicator.Core.AutoTransmitPortList.HumanReadableArray);
			autoTransmitPortList.SelectedIndex = autoTransmitPortList.FindStringExact(m_indicator.Core.AutoTransmitPort);
			// ToString uses the current culture, matching the CurrentCulture parse in the
			// TextChanged handlers. For example, 2.5 shows as "2,5" under a comma-decimal culture
			// and parses back to 2.5.
			autoTransmitTime.Text = m_indicator.Core.AutoTransmitTime.ToString();
			offsetCycleTime.Text = m_indicator.Core.OffsetCorrectionTime.ToString();

			// BeginUpdate and EndUpdate hold off repainting while the list is cleared and
			// refilled.
			serialNumberList.BeginUpdate();
			serialNumberList.Items.Clear();
			foreach (int serialNumber in m_indicator.Core.SerialNumbers)
			{
				serialNumberList.Items.Add(serialNumber.ToString());
			}
			serialNumberList.EndUpdate();
	
			versionNumberList.BeginUpdate();
			versionNumberList.Items.Clear();
			foreach (int versionNumber in m_indicator.Core.VersionNumbers)
			{
				versionNumberList.Items.Add(versionNumber.ToString());
			}
			versionNumberList.EndUpdate();

			systemsList.BeginUpdate();
			// SetSelected throws if the index is past the end of the list, so MaxSystems must not
			// exceed the number of items in systemsList. This loop sets each item's selection to
			// match the stored flag.
			for (int system = 0; system < Indicator.MaxSystems; ++system)
			{
				systemsList.SetSelected(system, m_indicator.Core.getSystemAutoTransmit(system));
			}
			systemsList.EndUpdate();

			platformsList.BeginUpdate();
			// The designer fills platformsList with four items. SetSelected throws for an index
			// past the end, so MaxPlatforms must not exceed four.
			for (int platform = 0; platform < Indicator.MaxPlatforms; ++platform)
			{
				platformsList.SetSelected(platform, m_indicator.Core.getPlatformAutoTransmit(platform));
			}
			platformsList.EndUpdate();

			boardConfigList.BeginUpdate();
			boardConfigList.Items.Clear();
			for (int board = 0; board < Indicator.MaxBoards; ++board)
			{
				// Each board gets one row: Add returns the new item holding the board name, and
				// SubItems.Add fills the "# Cells" column with its count.
				boardConfigList.Items.Add(Indicator.getBoardName(board)).SubItems.Add(m_indicator.Core.getBoardCellCount(board).ToString());
			}
			boardConfigList.EndUpdate();

			// This checkbox reflects the Algorithm section rather than Core, and its handler
			// writes back to Algorithm.
			enableAnalogEchoCheck.Checked = m_indicator.Algorithm.AnalogOutEcho;

			m_isLoading = false;
		}

		private void SetError(Control control, string message)
		{
			// An empty message clears the error icon beside the control.
			errorProvider1.SetError(control, message);
		}

		// Disable the data readback button if we can't communicate.
		private void ToggleReadButton()
		{
			if (m_indicatorComm != null)
			{
				readSerialVersionButton.Enabled = m_indicatorComm.IsConnected;
			}
		}
	
		private void AddHandlers()
		{
			m_indicator.Core.DataChanged += new DataChildBase.DataChangedEventHandler(CoreDataChanged);
			if (m_indicatorComm != null)
			{
				m_indicatorComm.Connected += new ConnectedEventHandler(IIndicatorComm_Connected);
				m_indicatorComm.Disconnected += new DisconnectedEventHandler(IIndicatorComm_Disconnected);
			}
		}

		private void RemoveHandlers()
		{
			if (m_indicator != null && m_indicator.Core != null)
			{
				// A new delegate still unsubscribes, because delegate equality compares the target
				// object and method.
				m_indicator.Core.DataChanged -= new DataChildBase.DataChangedEventHandler(CoreDataChanged);
			}
			if (m_indicatorComm != null)
			{
				m_indicatorComm.Connected -= new ConnectedEventHandler(IIndicatorComm_Connected);
				m_indicatorComm.Disconnected -= new DisconnectedEventHandler(IIndicatorComm_Disconnected);
			}
		}

		// This method just ignores any download errors that are reported.
		private bool DownloadSectionErrorHandler(string command)
		{
			return false;
		}

		#endregion

		#region IChildPrint Members

		/// <summary>
		/// Returns an empty string when there is no Core. Otherwise the text comes entirely from
		/// Core's own IChildPrint implementation.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			if (m_indicator == null || m_indicator.Core == null)
			{
				return "";
			}
			return ((IChildPrint)m_indicator.Core).GetPrintData(pc);
		}

		#endregion

		#region IChildSync Members

		public Boolean SendToIndicator(IIndicatorComm indicatorComm)
		{
			// Return false if we don't have valid indicator object.
			if (m_indicator == null || m_indicator.Core == null)
			{
				return false;
			}

			// This class won't present any error message if it fails. The warning
			// counter will report the error.
			DownloadErrorHandlerCallback downloadErrorHandlerCallback = new DownloadErrorHandlerCallback(DownloadSectionErrorHandler);
			return m_indicator.Core.SendToIndicator(indicatorComm, downloadErrorHandlerCallback);
		}
		/// <summary>
		/// LoadData runs whatever the read returns, so after a failed read the controls show
		/// whatever Core then holds. The read result is passed back unchanged.
		/// </summary>
		public Boolean GetFromIndicator(IIndicatorComm indicatorComm)
		{
			// Return false if we don't have valid indicator object.
			if (m_indicator == null || m_indicator.Core == null)
			{
				return false;
			}

			// Set the data structures with an read.
			bool retVal = m_indicator.Core.GetFromIndicator(indicatorComm);

			// Now update the GUI
			LoadData();

			return retVal;
		}
		#endregion

		#region IReloadDefaults Members

		/// <summary>
		/// No LoadData call is made here. The controls change only if Core raises DataChanged while
		/// reloading.
		/// </summary>
		public void ReloadDefaults()
		{
			//This means that we have no valid indicator object.
			if (m_indicator == null || m_indicator.Core == null)
			{
				return;
			}
			((IReloadDefaults)m_indicator.Core).ReloadDefaults();
		}

		#endregion

		#region Event Handlers

		private void CoreDataChanged(object sender, DataChildBase.DataChangedEventArgs e)
		{
			// The flag is also set by the list handlers while they write flags. Without this
			// check, each setter call that raised DataChanged would reload the lists mid-update
			// and reset the user's selection.
			if (m_isLoading)
			{
				return;
			}

			LoadData();
		}

		// Connection to the indicator has been made, so enable the UI.
		private void IIndicatorComm_Connected(object sender, ConnectedEventArgs e)
		{
			ToggleReadButton();
		}

		// Connection to the indicator has been lost, so disable all UI.
		private void IIndicatorComm_Disconnected(object sender, System.EventArgs e)
		{
			ToggleReadButton();
		}

		private void autoTransmitTime_TextChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading || m_indicator == null || m_indicator.Core == null)
			{
				return;
			}

			try
			{
				// Empty or non-numeric text, such as "" or "abc", makes Single.Parse throw. The
				// message appears beside the box and Core keeps its previous value. An exception
				// thrown by the setter is shown the same way.
				m_indicator.Core.AutoTransmitTime = Single.Parse(autoTransmitTime.Text, CultureInfo.CurrentCulture);
				SetError(autoTransmitTime, "");
			}
			catch (Exception exc)
			{
				SetError(autoTransmitTime, exc.Message);
			}
		}

		private void offsetCycleTime_TextChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading || m_indicator == null || m_indicator.Core == null)
			{
				return;
			}

			try
			{
				m_indicator.Core.OffsetCorrectionTime = Single.Parse(offsetCycleTime.Text, CultureInfo.CurrentCulture);
				SetError(offsetCycleTime, "");
			}
			catch (Exception exc)
			{
				SetError(offsetCycleTime, exc.Message);
			}
		}

		private void systemsList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading || m_indicator == null || m_indicator.Core == null)
			{
				return;
			}
			// All flags are cleared first, then only the selected ones are set. For example, with
			// items 0 and 2 selected the flags become true, false, true, false.
			m_isLoading = true;
			for (int system = 0; system < Indicator.MaxSystems; ++system)
			{
				m_indicator.Core.setSystemAutoTransmit(system, false);
			}

			// SelectedIndices holds item positions, and these match system numbers because the
			// items "1" to "4" sit at indexes 0 to 3.
			for (int system = 0; system < systemsList.SelectedIndices.Count; ++system)
			{
				m_indicator.Core.setSystemAutoTransmit(systemsList.SelectedIndices[system], true);
			}
			m_isLoading = false;
		}

		private void platformsList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading || m_indicator == null || m_indicator.Core == null)
			{
				return;
			}
			// Same clear-then-set pattern as the systems list. The flag keeps DataChanged from
			// reloading the list between the two loops.
			m_isLoading = true;
			for (int platform = 0; platform < Indicator.MaxPlatforms; ++platform)
			{
				m_indicator.Core.setPlatformAutoTransmit(platform, false);
			}

			for (int platform = 0; platform < platformsList.SelectedIndices.Count; ++platform)
			{
				m_indicator.Core.setPlatformAutoTransmit(platformsList.SelectedIndices[platform], true);
			}
			m_isLoading = false;
		}

		// This class verifies that the data it receives is correct on validation
		// event. However, when the tabs are switched, we want to restore the GUI
		// to good data.
		private void offsetCycleTime_Leave(object sender, System.EventArgs e)
		{
			if (m_indicator == null || m_indicator.Core == null)
			{
				return;
			}
			// Invalid text reverts to the last accepted value. For example, if the user types
			// "abc" after 2.5, Core still holds 2.5 and the box shows "2.5" again. The resulting
			// TextChanged parses cleanly and clears the error icon.
			offsetCycleTime.Text = m_indicator.Core.OffsetCorrectionTime.ToString();
		}

		// This class verifies that the data it receives is correct on validation
		// event. However, when the tabs are switched, we want to restore the GUI
		// to good data.
		private void autoTransmitTime_Leave(object sender, System.EventArgs e)
		{
			if (m_indicator == null || m_indicator.Core == null)
			{
				return;
			}
			// Same restore as for the offset box. Setting Text fires autoTransmitTime_TextChanged,
			// which writes the unchanged value back and clears any error.
			autoTransmitTime.Text = m_indicator.Core.AutoTransmitTime.ToString();
		}

		/// <summary>
		/// Instructs the core object to read the board configuration of the target.
		/// The board lists are cleared before the read.
		/// </summary>
		private void readSerialVersionButton_Click(object sender, System.EventArgs e)
		{
			if (m_indicatorComm == null)
			{
				// Without a constructor-supplied object, the indicator's own communication object
				// is used. It is kept for later clicks.
				m_indicatorComm = m_indicator.Communications;
			}
			if (m_indicatorComm != null)
			{
				readingLabel.Visible = true;
				// Refresh paints the label at once. GetBoardConfig runs on the UI thread, so the
				// label would otherwise not appear until the read ended.
				readingLabel.Refresh();
				serialNumberList.Items.Clear();
				versionNumberList.Items.Clear();
				boardConfigList.Items.Clear();
				// The three cleared lists are refilled only through LoadData, for example when
				// Core raises DataChanged after the read.
				m_indicator.Core.GetBoardConfig(m_indicatorComm);
				readingLabel.Visible = false;
				readingLabel.Refresh();
			}
		}

		private void CoreControl_Load(object sender, System.EventArgs e)
		{
			// The controls are first filled here, once the control loads, not in the constructor.
			LoadData();
		}

		private void decimalPointList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading || m_indicator == null || m_indicator.Core == null)
			{
				return;
			}

			try
			{
				// decimalPointList is a drop-down list, so Text is always the selected item's
				// string.
				m_indicator.Core.DecimalPoint = decimalPointList.Text;
				SetError(decimalPointList, "");
			}
			catch (Exception exc)
			{
				SetError(decimalPointList, exc.Message);
			}
		}

		private void enableAnalogEchoCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading || m_indicator == null || m_indicator.Algorithm == null)
			{
				return;
			}
			m_indicator.Algorithm.AnalogOutEcho = enableAnalogEchoCheck.Checked;
		}

		private void autoTransmitPortList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading || m_indicator == null || m_indicator.Core == null)
			{
				return;
			}

			try
			{
				// This combo keeps the default editable style, yet only a change of selected item
				// reaches this handler. The setter can still reject the value, and its message is
				// then shown.
				m_indicator.Core.AutoTransmitPort = autoTransmitPortList.Text;
				SetError(autoTransmitPortList, "");
			}
			catch (Exception exc)
			{
				SetError(autoTransmitPortList, exc.Message);
			}
		}

		#endregion

	}
	/// <summary>
	/// Carries only a message and passes it to ApplicationException.
	/// </summary>
	public class PropertyException : System.ApplicationException
	{
		public PropertyException(string message) : base(message)
		{
		}
	}
}
