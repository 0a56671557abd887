// From 081_EVTADORRevolutionrev882dv1/src/Communications/CommControl.Designer.cs, namespace renamed to rev880.v302: the designer half of CommControl.
namespace EVTADOR.Revolution.rev880.v302.Communications
{
	partial class CommControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.RichTextBox m_rtfTextView;
		internal System.Windows.Forms.Panel Panel1;
		private System.Windows.Forms.ErrorProvider ErrorProvider1;
		internal System.Windows.Forms.Panel Panel2;
		internal EVTADOR.Revolution.Library.TileLabel lblTitle;
		internal System.Windows.Forms.TabControl tabSections;
		internal System.Windows.Forms.TabPage TabPage1;
		internal System.Windows.Forms.Splitter splVSplitter;
		private System.Windows.Forms.Panel panel3;
		internal System.Windows.Forms.ListView lvwPorts;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox baudRateList;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListBox dataBitsList;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ListBox stopBitsList;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ListBox terminationList;
		private System.Windows.Forms.CheckBox commandEcho;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox eolDelay;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ListBox triggerList;
		private System.Windows.Forms.ListBox typeList;
		private System.Windows.Forms.Label typeLabel;
		private System.Windows.Forms.TextBox addressTextBox;
		private System.Windows.Forms.Label addressLabel;
		private System.Windows.Forms.ListBox printMessageList;
		private System.Windows.Forms.Label printMessageLabel;
		private System.Windows.Forms.CheckBox responseCheckBox;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_settings.SettingsChanged -= SettingsChanged;
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommControl));
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider();
			this.Panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.responseCheckBox = new System.Windows.Forms.CheckBox();
			this.printMessageList = new System.Windows.Forms.ListBox();
			this.printMessageLabel = new System.Windows.Forms.Label();
			this.addressTextBox = new System.Windows.Forms.TextBox();
			this.addressLabel = new System.Windows.Forms.Label();
			this.typeList = new System.Windows.Forms.ListBox();
			this.typeLabel = new System.Windows.Forms.Label();
			this.triggerList = new System.Windows.Forms.ListBox();
			this.label5 = new System.Windows.Forms.Label();
			this.eolDelay = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.commandEcho = new System.Windows.Forms.CheckBox();
			this.terminationList = new System.Windows.Forms.ListBox();
			this.label4 = new System.Windows.Forms.Label();
			this.stopBitsList = new System.Windows.Forms.ListBox();
			this.label3 = new System.Windows.Forms.Label();
			this.dataBitsList = new System.Windows.Forms.ListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.baudRateList = new System.Windows.Forms.ListBox();
			this.splVSplitter = new System.Windows.Forms.Splitter();
			this.lvwPorts = new System.Windows.Forms.ListView();
			this.imageList1 = new System.Windows.Forms.ImageList();
			this.Panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).BeginInit();
			this.Panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.tabSections.SuspendLayout();
			this.TabPage1.SuspendLayout();
			this.SuspendLayout();
			// 
			// Panel1
			// 
			this.Panel1.BackColor = System.Drawing.SystemColors.Control;
			this.Panel1.Controls.Add(this.lblTitle);
			this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.Panel1.Location = new System.Drawing.Point(0, 0);
			this.Panel1.Name = "Panel1";
			this.Panel1.Size = new System.Drawing.Size(712, 36);
			this.Panel1.TabIndex = 0;
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
			this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(712, 32);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = " Communications";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ErrorProvider1
			// 
			this.ErrorProvider1.ContainerControl = this;
			// 
			// Panel2
			// 
			this.Panel2.AutoScroll = true;
			this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Panel2.Controls.Add(this.panel3);
			this.Panel2.Controls.Add(this.splVSplitter);
			this.Panel2.Controls.Add(this.lvwPorts);
			this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Panel2.Location = new System.Drawing.Point(0, 36);
			this.Panel2.Name = "Panel2";
			this.Panel2.Padding = new System.Windows.Forms.Padding(4);
			this.Panel2.Size = new System.Drawing.Size(712, 508);
			this.Panel2.TabIndex = 1;
			// 
			// panel3
			// 
			this.panel3.AutoScroll = true;
			this.panel3.Controls.Add(this.tabSections);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(173, 4);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(531, 496);
			this.panel3.TabIndex = 3;
			// 
			// tabSections
			// 
			this.tabSections.Controls.Add(this.TabPage1);
			this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
			this.tabSections.Location = new System.Drawing.Point(3, 3);
			this.tabSections.Name = "tabSections";
			this.tabSections.SelectedIndex = 0;
			this.tabSections.Size = new System.Drawing.Size(498, 437);
			this.tabSections.TabIndex = 0;
			// 
			// TabPage1
			// 
			this.TabPage1.BackColor = System.Drawing.Color.Transparent;
			this.TabPage1.Controls.Add(this.responseCheckBox);
			this.TabPage1.Controls.Add(this.printMessageList);
			this.TabPage1.Controls.Add(this.printMessageLabel);
			this.TabPage1.Controls.Add(this.addressTextBox);
			this.TabPage1.Controls.Add(this.addressLabel);
			this.TabPage1.Controls.Add(this.typeList);
			this.TabPage1.Controls.Add(this.typeLabel);
			this.TabPage1.Controls.Add(this.triggerList);
			this.TabPage1.Controls.Add(this.label5);
			this.TabPage1.Controls.Add(this.eolDelay);
			this.TabPage1.Controls.Add(this.label9);
			this.TabPage1.Controls.Add(this.commandEcho);
			this.TabPage1.Controls.Add(this.terminationList);
			this.TabPage1.Controls.Add(this.label4);
			this.TabPage1.Controls.Add(this.stopBitsList);
			this.TabPage1.Controls.Add(this.label3);
			this.TabPage1.Controls.Add(this.dataBitsList);
			this.TabPage1.Controls.Add(this.label2);
			this.TabPage1.Controls.Add(this.label1);
			this.TabPage1.Controls.Add(this.baudRateList);
			this.TabPage1.Location = new System.Drawing.Point(4, 22);
			this.TabPage1.Name = "TabPage1";
			this.TabPage1.Size = new System.Drawing.Size(490, 411);
			this.TabPage1.TabIndex = 2;
			this.TabPage1.Text = "General";
			this.TabPage1.UseVisualStyleBackColor = true;
			// 
			// responseCheckBox
			// 
			this.responseCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.responseCheckBox.Location = new System.Drawing.Point(250, 332);
			this.responseCheckBox.Name = "responseCheckBox";
			this.responseCheckBox.Size = new System.Drawing.Size(176, 19);
			this.responseCheckBox.TabIndex = 11;
			this.responseCheckBox.Text = "Command Response";
			this.responseCheckBox.UseVisualStyleBackColor = false;
			this.responseCheckBox.CheckedChanged += new System.EventHandler(this.responseCheckBox_CheckedChanged);
			// 
			// printMessageList
			// 
			this.printMessageList.Location = new System.Drawing.Point(250, 260);
			this.printMessageList.Name = "printMessageList";
			this.printMessageList.Size = new System.Drawing.Size(176, 30);
			this.printMessageList.TabIndex = 19;
			this.printMessageList.SelectedIndexChanged += new System.EventHandler(this.printMessageList_SelectedIndexChanged);
			// 
			// printMessageLabel
			// 
			this.printMessageLabel.BackColor = System.Drawing.Color.Transparent;
			this.printMessageLabel.Location = new System.Drawing.Point(250, 241);
			this.printMessageLabel.Name = "printMessageLabel";
			this.printMessageLabel.Size = new System.Drawing.Size(176, 16);
			this.printMessageLabel.TabIndex = 18;
			this.printMessageLabel.Text = "Print Message";
			// 
			// addressTextBox
			// 
			this.addressTextBox.Location = new System.Drawing.Point(250, 204);
			this.addressTextBox.Name = "addressTextBox";
			this.addressTextBox.Size = new System.Drawing.Size(176, 21);
			this.addressTextBox.TabIndex = 17;
			this.addressTextBox.TextChanged += new System.EventHandler(this.addressTextBox_TextChanged);
			this.addressTextBox.Leave += new System.EventHandler(this.addressTextBox_Leave);
			// 
			// addressLabel
			// 
			this.addressLabel.BackColor = System.Drawing.Color.Transparent;
			this.addressLabel.Location = new System.Drawing.Point(250, 185);
			this.addressLabel.Name = "addressLabel";
			this.addressLabel.Size = new System.Drawing.Size(176, 16);
			this.addressLabel.TabIndex = 16;
			this.addressLabel.Text = "RS-485 Address";
			// 
			// typeList
			// 
			this.typeList.Location = new System.Drawing.Point(250, 126);
			this.typeList.Name = "typeList";
			this.typeList.Size = new System.Drawing.Size(176, 43);
			this.typeList.TabIndex = 15;
			this.typeList.SelectedIndexChanged += new System.EventHandler(this.typeList_SelectedIndexChanged);
			// 
			// typeLabel
			// 
			this.typeLabel.BackColor = System.Drawing.Color.Transparent;
			this.typeLabel.Location = new System.Drawing.Point(250, 107);
			this.typeLabel.Name = "typeLabel";
			this.typeLabel.Size = new System.Drawing.Size(176, 16);
			this.typeLabel.TabIndex = 14;
			this.typeLabel.Text = "Type";
			// 
			// triggerList
			// 
			this.triggerList.Location = new System.Drawing.Point(250, 35);
			this.triggerList.Name = "triggerList";
			this.triggerList.Size = new System.Drawing.Size(176, 56);
			this.triggerList.TabIndex = 13;
			this.triggerList.SelectedIndexChanged += new System.EventHandler(this.triggerList_SelectedIndexChanged);
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(250, 16);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(176, 16);
			this.label5.TabIndex = 12;
			this.label5.Text = "Trigger";
			// 
			// eolDelay
			// 
			this.eolDelay.Location = new System.Drawing.Point(20, 204);
			this.eolDelay.Name = "eolDelay";
			this.eolDelay.Size = new System.Drawing.Size(176, 21);
			this.eolDelay.TabIndex = 9;
			this.eolDelay.TextChanged += new System.EventHandler(this.eolDelay_TextChanged);
			this.eolDelay.Leave += new System.EventHandler(this.eolDelay_Leave);
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.Location = new System.Drawing.Point(20, 185);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(176, 16);
			this.label9.TabIndex = 8;
			this.label9.Text = "End of Line Delay (EOL)";
			// 
			// commandEcho
			// 
			this.commandEcho.BackColor = System.Drawing.Color.Transparent;
			this.commandEcho.Location = new System.Drawing.Point(250, 306);
			this.commandEcho.Name = "commandEcho";
			this.commandEcho.Size = new System.Drawing.Size(176, 16);
			this.commandEcho.TabIndex = 10;
			this.commandEcho.Text = "Command Echo";
			this.commandEcho.UseVisualStyleBackColor = false;
			this.commandEcho.CheckedChanged += new System.EventHandler(this.commandEcho_CheckedChanged);
			// 
			// terminationList
			// 
			this.terminationList.Location = new System.Drawing.Point(20, 325);
			this.terminationList.Name = "terminationList";
			this.terminationList.Size = new System.Drawing.Size(176, 30);
			this.terminationList.TabIndex = 7;
			this.terminationList.SelectedIndexChanged += new System.EventHandler(this.terminationList_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(20, 306);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(176, 16);
			this.label4.TabIndex = 6;
			this.label4.Text = "Line Termination";
			// 
			// stopBitsList
			// 
			this.stopBitsList.Location = new System.Drawing.Point(20, 260);
			this.stopBitsList.Name = "stopBitsList";
			this.stopBitsList.Size = new System.Drawing.Size(176, 30);
			this.stopBitsList.TabIndex = 5;
			this.stopBitsList.SelectedIndexChanged += new System.EventHandler(this.stopBitsList_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(20, 241);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(176, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Stop Bits";
			// 
			// dataBitsList
			// 
			this.dataBitsList.Location = new System.Drawing.Point(20, 126);
			this.dataBitsList.Name = "dataBitsList";
			this.dataBitsList.Size = new System.Drawing.Size(176, 43);
			this.dataBitsList.TabIndex = 3;
			this.dataBitsList.SelectedIndexChanged += new System.EventHandler(this.dataBitsList_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(20, 107);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(176, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Data Bits / Parity";
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(20, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(176, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Baud Rate";
			// 
			// baudRateList
			// 
			this.baudRateList.Location = new System.Drawing.Point(20, 35);
			this.baudRateList.Name = "baudRateList";
			this.baudRateList.Size = new System.Drawing.Size(176, 56);
			this.baudRateList.TabIndex = 1;
			this.baudRateList.SelectedIndexChanged += new System.EventHandler(this.baudRateList_SelectedIndexChanged);
			// 
			// splVSplitter
			// 
			this.splVSplitter.Location = new System.Drawing.Point(167, 4);
			this.splVSplitter.Name = "splVSplitter";
			this.splVSplitter.Size = new System.Drawing.Size(6, 496);
			this.splVSplitter.TabIndex = 2;
			this.splVSplitter.TabStop = false;
			// 
			// lvwPorts
			// 
			this.lvwPorts.Dock = System.Windows.Forms.DockStyle.Left;
			this.lvwPorts.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lvwPorts.HideSelection = false;
			this.lvwPorts.Location = new System.Drawing.Point(4, 4);
			this.lvwPorts.Name = "lvwPorts";
			this.lvwPorts.Size = new System.Drawing.Size(163, 496);
			this.lvwPorts.SmallImageList = this.imageList1;
			this.lvwPorts.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lvwPorts.TabIndex = 1;
			this.lvwPorts.UseCompatibleStateImageBehavior = false;
			this.lvwPorts.View = System.Windows.Forms.View.List;
			this.lvwPorts.SelectedIndexChanged += new System.EventHandler(this.lvwPorts_SelectedIndexChanged);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
			this.imageList1.Images.SetKeyName(0, "");
			// 
			// CommControl
			// 
			this.Controls.Add(this.Panel2);
			this.Controls.Add(this.Panel1);
			this.Name = "CommControl";
			this.Size = new System.Drawing.Size(712, 544);
			this.Panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
			this.Panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.tabSections.ResumeLayout(false);
			this.TabPage1.ResumeLayout(false);
			this.TabPage1.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
