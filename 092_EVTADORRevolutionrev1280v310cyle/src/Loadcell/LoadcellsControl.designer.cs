using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using EVTADOR.Revolution.rev1280.v310.cyleDex3.Loadcell;

namespace EVTADOR.Revolution.rev1280.v310.cyleDex3.Loadcell
{
	public partial class LoadcellsControl
	{
		#region Component Designer generated code

		/// <summary>
		/// Required by Windows Forms Designer
		/// </summary>
		private IContainer components;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EVTADOR.Revolution.rev1280.v310.cyleDex3.Loadcell.LoadcellsControl));
			this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.Panel2 = new System.Windows.Forms.Panel();
			this.tabPanel = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.btn_ApplyToAll = new System.Windows.Forms.Button();
			this.tb_CMD_LC_SRLNUM = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.tb_CMD_LC_TRIM = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.tb_CMD_LC_SENS = new System.Windows.Forms.TextBox();
			this.tb_CMD_LC_ID = new System.Windows.Forms.TextBox();
			this.tb_CMD_LC_CAPACITY = new System.Windows.Forms.TextBox();
			this.Label12 = new System.Windows.Forms.Label();
			this.Label13 = new System.Windows.Forms.Label();
			this.Label16 = new System.Windows.Forms.Label();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.lvwLoadcells = new System.Windows.Forms.ListView();
			this.splVSplitter = new System.Windows.Forms.Splitter();
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).BeginInit();
			this.Panel1.SuspendLayout();
			this.Panel2.SuspendLayout();
			this.tabPanel.SuspendLayout();
			this.tabSections.SuspendLayout();
			this.TabPage1.SuspendLayout();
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
			this.Panel1.Size = new System.Drawing.Size(725, 36);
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
			this.lblTitle.Size = new System.Drawing.Size(725, 32);
			this.lblTitle.TabIndex = 1;
			this.lblTitle.Text = " Individual Load Cell Settings";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Panel2
			// 
			this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Panel2.Controls.Add(this.tabPanel);
			this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel2.Location = new System.Drawing.Point(126, 36);
			this.Panel2.Name = "Panel2";
			this.Panel2.Padding = new System.Windows.Forms.Padding(4);
			this.Panel2.Size = new System.Drawing.Size(599, 472);
			this.Panel2.TabIndex = 1;
			// 
			// tabPanel
			// 
			this.tabPanel.AutoScroll = true;
			this.tabPanel.Controls.Add(this.tabSections);
			this.tabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabPanel.Location = new System.Drawing.Point(4, 4);
			this.tabPanel.Name = "tabPanel";
			this.tabPanel.Size = new System.Drawing.Size(587, 460);
			this.tabPanel.TabIndex = 7;
			// 
			// tabSections
			// 
			this.tabSections.Controls.Add(this.TabPage1);
			this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
			this.tabSections.Location = new System.Drawing.Point(0, 0);
			this.tabSections.Name = "tabSections";
			this.tabSections.SelectedIndex = 0;
			this.tabSections.Size = new System.Drawing.Size(526, 457);
			this.tabSections.TabIndex = 4;
			// 
			// TabPage1
			// 
			this.TabPage1.BackColor = System.Drawing.Color.Transparent;
			this.TabPage1.Controls.Add(this.btn_ApplyToAll);
			this.TabPage1.Controls.Add(this.tb_CMD_LC_SRLNUM);
			this.TabPage1.Controls.Add(this.label1);
			this.TabPage1.Controls.Add(this.tb_CMD_LC_TRIM);
			this.TabPage1.Controls.Add(this.label8);
			this.TabPage1.Controls.Add(this.tb_CMD_LC_SENS);
			this.TabPage1.Controls.Add(this.tb_CMD_LC_ID);
			this.TabPage1.Controls.Add(this.tb_CMD_LC_CAPACITY);
			this.TabPage1.Controls.Add(this.Label12);
			this.TabPage1.Controls.Add(this.Label13);
			this.TabPage1.Controls.Add(this.Label16);
			this.TabPage1.Location = new System.Drawing.Point(4, 22);
			this.TabPage1.Name = "TabPage1";
			this.TabPage1.Size = new System.Drawing.Size(518, 431);
			this.TabPage1.TabIndex = 0;
			this.TabPage1.Text = "Load Cell #n";
			this.TabPage1.UseVisualStyleBackColor = true;
			// 
			// btn_ApplyToAll
			// 
			this.btn_ApplyToAll.Location = new System.Drawing.Point(14, 201);
			this.btn_ApplyToAll.Name = "btn_ApplyToAll";
			this.btn_ApplyToAll.Size = new System.Drawing.Size(188, 45);
			this.btn_ApplyToAll.TabIndex = 15;
			this.btn_ApplyToAll.Text = "Apply Cell 1 Capacity And\r\nSensitivity To All Cells";
			this.btn_ApplyToAll.UseVisualStyleBackColor = true;
			this.btn_ApplyToAll.Click += new System.EventHandler(this.btn_ApplyToAll_Click);
			// 
			// tb_CMD_LC_SRLNUM
			// 
			this.tb_CMD_LC_SRLNUM.Location = new System.Drawing.Point(14, 136);
			this.tb_CMD_LC_SRLNUM.Name = "tb_CMD_LC_SRLNUM";
			this.tb_CMD_LC_SRLNUM.Size = new System.Drawing.Size(188, 21);
			this.tb_CMD_LC_SRLNUM.TabIndex = 14;
			this.tb_CMD_LC_SRLNUM.TextChanged += new System.EventHandler(this.tb_CMD_LC_SRLNUM_TextChanged);
			this.tb_CMD_LC_SRLNUM.Leave += new System.EventHandler(this.tb_CMD_LC_SRLNUM_Leave);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label1.Location = new System.Drawing.Point(15, 119);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(191, 16);
			this.label1.TabIndex = 13;
			this.label1.Text = "Serial Number (0 - 16 char)";
			// 
			// tb_CMD_LC_TRIM
			// 
			this.tb_CMD_LC_TRIM.Location = new System.Drawing.Point(260, 87);
			this.tb_CMD_LC_TRIM.MaxLength = 7;
			this.tb_CMD_LC_TRIM.Name = "tb_CMD_LC_TRIM";
			this.tb_CMD_LC_TRIM.Size = new System.Drawing.Size(188, 21);
			this.tb_CMD_LC_TRIM.TabIndex = 12;
			this.tb_CMD_LC_TRIM.TextChanged += new System.EventHandler(this.tb_CMD_LC_TRIM_TextChanged);
			this.tb_CMD_LC_TRIM.Leave += new System.EventHandler(this.tb_CMD_LC_TRIM_Leave);
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label8.Location = new System.Drawing.Point(261, 70);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(191, 16);
			this.label8.TabIndex = 11;
			this.label8.Text = "Normalization Value";
			// 
			// tb_CMD_LC_SENS
			// 
			this.tb_CMD_LC_SENS.Location = new System.Drawing.Point(260, 38);
			this.tb_CMD_LC_SENS.Name = "tb_CMD_LC_SENS";
			this.tb_CMD_LC_SENS.Size = new System.Drawing.Size(188, 21);
			this.tb_CMD_LC_SENS.TabIndex = 5;
			this.tb_CMD_LC_SENS.TextChanged += new System.EventHandler(this.tb_CMD_LC_SENS_TextChanged);
			this.tb_CMD_LC_SENS.Leave += new System.EventHandler(this.tb_CMD_LC_SENS_Leave);
			// 
			// tb_CMD_LC_ID
			// 
			this.tb_CMD_LC_ID.Location = new System.Drawing.Point(14, 87);
			this.tb_CMD_LC_ID.Name = "tb_CMD_LC_ID";
			this.tb_CMD_LC_ID.Size = new System.Drawing.Size(188, 21);
			this.tb_CMD_LC_ID.TabIndex = 3;
			this.tb_CMD_LC_ID.TextChanged += new System.EventHandler(this.tb_CMD_LC_ID_TextChanged);
			this.tb_CMD_LC_ID.Leave += new System.EventHandler(this.tb_CMD_LC_ID_Leave);
			// 
			// tb_CMD_LC_CAPACITY
			// 
			this.tb_CMD_LC_CAPACITY.Location = new System.Drawing.Point(14, 38);
			this.tb_CMD_LC_CAPACITY.MaxLength = 7;
			this.tb_CMD_LC_CAPACITY.Name = "tb_CMD_LC_CAPACITY";
			this.tb_CMD_LC_CAPACITY.Size = new System.Drawing.Size(188, 21);
			this.tb_CMD_LC_CAPACITY.TabIndex = 1;
			this.tb_CMD_LC_CAPACITY.TextChanged += new System.EventHandler(this.tb_CMD_LC_CAPACITY_TextChanged);
			this.tb_CMD_LC_CAPACITY.Leave += new System.EventHandler(this.tb_CMD_LC_CAPACITY_Leave);
			// 
			// Label12
			// 
			this.Label12.BackColor = System.Drawing.Color.Transparent;
			this.Label12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label12.Location = new System.Drawing.Point(261, 21);
			this.Label12.Name = "Label12";
			this.Label12.Size = new System.Drawing.Size(191, 16);
			this.Label12.TabIndex = 4;
			this.Label12.Text = "Factory Sensitivity (0.1 - 10.0 mV/V)";
			// 
			// Label13
			// 
			this.Label13.BackColor = System.Drawing.Color.Transparent;
			this.Label13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label13.Location = new System.Drawing.Point(15, 21);
			this.Label13.Name = "Label13";
			this.Label13.Size = new System.Drawing.Size(191, 16);
			this.Label13.TabIndex = 0;
			this.Label13.Text = "Capacity (0 - 1000000)";
			// 
			// Label16
			// 
			this.Label16.BackColor = System.Drawing.Color.Transparent;
			this.Label16.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label16.Location = new System.Drawing.Point(15, 70);
			this.Label16.Name = "Label16";
			this.Label16.Size = new System.Drawing.Size(191, 16);
			this.Label16.TabIndex = 2;
			this.Label16.Text = "Name (0 - 16 char)";
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			// 
			// lvwLoadcells
			// 
			this.lvwLoadcells.Dock = System.Windows.Forms.DockStyle.Left;
			this.lvwLoadcells.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lvwLoadcells.HideSelection = false;
			this.lvwLoadcells.Location = new System.Drawing.Point(0, 36);
			this.lvwLoadcells.Name = "lvwLoadcells";
			this.lvwLoadcells.Size = new System.Drawing.Size(120, 472);
			this.lvwLoadcells.SmallImageList = this.imageList1;
			this.lvwLoadcells.TabIndex = 2;
			this.lvwLoadcells.UseCompatibleStateImageBehavior = false;
			this.lvwLoadcells.View = System.Windows.Forms.View.List;
			this.lvwLoadcells.SelectedIndexChanged += new System.EventHandler(this.lvwLoadcells_SelectedIndexChanged);
			// 
			// splVSplitter
			// 
			this.splVSplitter.Location = new System.Drawing.Point(120, 36);
			this.splVSplitter.Name = "splVSplitter";
			this.splVSplitter.Size = new System.Drawing.Size(6, 472);
			this.splVSplitter.TabIndex = 3;
			this.splVSplitter.TabStop = false;
			// 
			// LoadcellsControl
			// 
			this.Controls.Add(this.Panel2);
			this.Controls.Add(this.splVSplitter);
			this.Controls.Add(this.lvwLoadcells);
			this.Controls.Add(this.Panel1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.Name = "LoadcellsControl";
			this.Size = new System.Drawing.Size(725, 508);
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
			this.Panel1.ResumeLayout(false);
			this.Panel2.ResumeLayout(false);
			this.tabPanel.ResumeLayout(false);
			this.tabSections.ResumeLayout(false);
			this.TabPage1.ResumeLayout(false);
			this.TabPage1.PerformLayout();
			this.ResumeLayout(false);

		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_Settings.SettingsChanged -= SettingsChanged;
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Form Control Definitions

		internal ErrorProvider ErrorProvider1;
		internal Panel Panel1;
		internal Panel Panel2;
		internal EVTADOR.Revolution.Library.TileLabel lblTitle;
		internal TabControl tabSections;
		internal TabPage TabPage1;
		internal System.Windows.Forms.TextBox tb_CMD_LC_CAPACITY;
		internal Label Label12;
		internal Label Label13;
		internal Label Label16;
		private Panel tabPanel;
		private ImageList imageList1;
		private System.Windows.Forms.TextBox tb_CMD_LC_ID;
		private System.Windows.Forms.TextBox tb_CMD_LC_SENS;
		internal System.Windows.Forms.TextBox tb_CMD_LC_TRIM;
		internal Label label8;
		internal System.Windows.Forms.ListView lvwLoadcells;
		internal Splitter splVSplitter;
		private System.Windows.Forms.TextBox tb_CMD_LC_SRLNUM;
		internal Label label1;
		private System.Windows.Forms.Button btn_ApplyToAll;

		#endregion
	}
}
