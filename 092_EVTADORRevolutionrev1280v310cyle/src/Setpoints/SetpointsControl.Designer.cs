using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev1280.v310.cyleDex3.Setpoints
{
	partial class SetpointsControl
	{
		private TextBox aliasTextBox;
		internal Button btnNew;
		private Button btnRemove;
		private ComboBox cboKind;
		private ComboBox cmbPushPrint;
		private ComboBox cmbTrip;
		private IContainer components;
		private ListBox digitalOutputCard;
		private ListBox digitalOutputPoint;
		private ErrorProvider ErrorProvider1;
		internal TextBox hysteresis;
		private ImageList imlParentToolbar;
		private Label label1;
		private Label label11;
		private Label label17;
		private Label label19;
		private Label label2;
		private Label label23;
		private Label digitalOutputSenselabel;
		private Label label27;
		private Label label30;
		private Label lblBandVal;
		private Label lblPushPrint;
		internal Label lblSptNumber;
		internal TileLabel lblTitle;
		private Label lblValueWt;
		internal Panel Panel1;
		internal Panel Panel2;
		private Panel Panel4;
		private ListBox preactType;
		private TextBox preactValue;
		private TabControl tabControl1;
		private TabControl tabControl2;
		private TabPage tabPage1;
		private TabPage tabPage2;
		private TabPage tabPage3;
		private TabPage tabPage4;
		private TabPage tabPage5;
		private TabPage tabPage6;
		private TabPage tabPage7;
		private Timer timer1;
		private ToolTip toolTip1;
		internal TextBox txtBandVal;
		internal TextBox txtValueWt;
		internal CheckBox chkEnable;
		private ListBox digitalOutputSense;
		private Label label3;
		private ComboBox cmb_SP_SOURCE;
		private Button btn_down;
		private Button btn_Up;

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_settings.SettingsChanged -= SettingsChanged;

				if (m_sptFlow != null)
				{
					m_sptFlow.Click -= Flow_AfterNodeSelect;
					m_sptFlow.MouseDown -= Flow_MouseDown;
					m_sptFlow.MouseUp -= Flow_MouseUp;
					m_sptFlow.MouseMove -= Flow_MouseMove;
				}

				if (m_parentToolbar != null)
				{
					try
					{
						((IChildStatus)m_parentToolbar).UpdateStatusText("");
					}
					catch
					{
					}

					m_parentToolbar.ToolBarButtonClicked -= ToolBarButton_Clicked;

					try
					{
						m_parentToolbar.RemoveToolbarButton(m_viewFreeRunningLinksButton);
						m_parentToolbar.RemoveToolbarButton(m_seperatorButton);
						m_parentToolbar.RemoveToolbarButton(m_viewRelativeLinksButton);
						m_parentToolbar.RemoveToolbarButton(m_insertModeButton);
						m_parentToolbar.RemoveToolbarButton(m_swapModeButton);
						m_parentToolbar.RemoveImage(m_imageIdxSwapMode);
						m_parentToolbar.RemoveImage(m_imageIdxInsertMode);
						m_parentToolbar.RemoveImage(m_imageIdxRelLinks);
						m_parentToolbar.RemoveImage(m_imageIdxFreeLinks);
					}
					catch (Exception ex)
					{
						Trace.WriteLine(ex);
					}
				}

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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetpointsControl));
			this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.Panel2 = new System.Windows.Forms.Panel();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.Panel4 = new System.Windows.Forms.Panel();
			this.btnNew = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.btn_down = new System.Windows.Forms.Button();
			this.btn_Up = new System.Windows.Forms.Button();
			this.label30 = new System.Windows.Forms.Label();
			this.tabControl2 = new System.Windows.Forms.TabControl();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.label3 = new System.Windows.Forms.Label();
			this.cmb_SP_SOURCE = new System.Windows.Forms.ComboBox();
			this.label11 = new System.Windows.Forms.Label();
			this.hysteresis = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cmbTrip = new System.Windows.Forms.ComboBox();
			this.txtValueWt = new System.Windows.Forms.TextBox();
			this.lblValueWt = new System.Windows.Forms.Label();
			this.lblBandVal = new System.Windows.Forms.Label();
			this.txtBandVal = new System.Windows.Forms.TextBox();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.label19 = new System.Windows.Forms.Label();
			this.preactValue = new System.Windows.Forms.TextBox();
			this.preactType = new System.Windows.Forms.ListBox();
			this.label17 = new System.Windows.Forms.Label();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.cmbPushPrint = new System.Windows.Forms.ComboBox();
			this.lblPushPrint = new System.Windows.Forms.Label();
			this.tabPage6 = new System.Windows.Forms.TabPage();
			this.digitalOutputSense = new System.Windows.Forms.ListBox();
			this.digitalOutputPoint = new System.Windows.Forms.ListBox();
			this.label27 = new System.Windows.Forms.Label();
			this.digitalOutputSenselabel = new System.Windows.Forms.Label();
			this.digitalOutputCard = new System.Windows.Forms.ListBox();
			this.label23 = new System.Windows.Forms.Label();
			this.tabPage7 = new System.Windows.Forms.TabPage();
			this.chkEnable = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.aliasTextBox = new System.Windows.Forms.TextBox();
			this.cboKind = new System.Windows.Forms.ComboBox();
			this.lblSptNumber = new System.Windows.Forms.Label();
			this.imlParentToolbar = new System.Windows.Forms.ImageList(this.components);
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).BeginInit();
			this.Panel1.SuspendLayout();
			this.Panel2.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabControl2.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.tabPage5.SuspendLayout();
			this.tabPage6.SuspendLayout();
			this.tabPage7.SuspendLayout();
			this.SuspendLayout();
			// 
			// ErrorProvider1
			// 
			this.ErrorProvider1.ContainerControl = this;
			// 
			// Panel1
			// 
			this.Panel1.Controls.Add(this.lblTitle);
			this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.Panel1.Location = new System.Drawing.Point(0, 0);
			this.Panel1.Name = "Panel1";
			this.Panel1.Size = new System.Drawing.Size(568, 36);
			this.Panel1.TabIndex = 1;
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
			this.lblTitle.Size = new System.Drawing.Size(568, 32);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = " Setpoint Definition";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Panel2
			// 
			this.Panel2.AutoScroll = true;
			this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Panel2.Controls.Add(this.tabControl1);
			this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel2.Location = new System.Drawing.Point(0, 36);
			this.Panel2.Name = "Panel2";
			this.Panel2.Size = new System.Drawing.Size(568, 492);
			this.Panel2.TabIndex = 2;
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Location = new System.Drawing.Point(8, 8);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(507, 464);
			this.tabControl1.TabIndex = 7;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.Panel4);
			this.tabPage2.Controls.Add(this.btnNew);
			this.tabPage2.Controls.Add(this.btnRemove);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(4);
			this.tabPage2.Size = new System.Drawing.Size(499, 438);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Overview";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// Panel4
			// 
			this.Panel4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.Panel4.AutoScroll = true;
			this.Panel4.BackColor = System.Drawing.SystemColors.Window;
			this.Panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Panel4.Location = new System.Drawing.Point(8, 40);
			this.Panel4.Name = "Panel4";
			this.Panel4.Size = new System.Drawing.Size(483, 392);
			this.Panel4.TabIndex = 6;
			// 
			// btnNew
			// 
			this.btnNew.Location = new System.Drawing.Point(8, 8);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(64, 24);
			this.btnNew.TabIndex = 5;
			this.btnNew.Text = "New";
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// btnRemove
			// 
			this.btnRemove.Location = new System.Drawing.Point(80, 8);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(64, 24);
			this.btnRemove.TabIndex = 6;
			this.btnRemove.Text = "Remove";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// tabPage1
			// 
			this.tabPage1.AutoScroll = true;
			this.tabPage1.Controls.Add(this.btn_down);
			this.tabPage1.Controls.Add(this.btn_Up);
			this.tabPage1.Controls.Add(this.label30);
			this.tabPage1.Controls.Add(this.tabControl2);
			this.tabPage1.Controls.Add(this.cboKind);
			this.tabPage1.Controls.Add(this.lblSptNumber);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(499, 438);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Details";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// btn_down
			// 
			this.btn_down.BackColor = System.Drawing.Color.Gainsboro;
			this.btn_down.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btn_down.Location = new System.Drawing.Point(28, 20);
			this.btn_down.Name = "btn_down";
			this.btn_down.Size = new System.Drawing.Size(25, 25);
			this.btn_down.TabIndex = 21;
			this.btn_down.Text = "<";
			this.btn_down.UseVisualStyleBackColor = false;
			this.btn_down.Click += new System.EventHandler(this.btn_down_Click);
			// 
			// btn_Up
			// 
			this.btn_Up.BackColor = System.Drawing.Color.Gainsboro;
			this.btn_Up.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btn_Up.Location = new System.Drawing.Point(113, 20);
			this.btn_Up.Name = "btn_Up";
			this.btn_Up.Size = new System.Drawing.Size(25, 25);
			this.btn_Up.TabIndex = 20;
			this.btn_Up.Text = ">";
			this.btn_Up.UseVisualStyleBackColor = false;
			this.btn_Up.Click += new System.EventHandler(this.btn_Up_Click);
			// 
			// label30
			// 
			this.label30.BackColor = System.Drawing.Color.Transparent;
			this.label30.Location = new System.Drawing.Point(158, 24);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(80, 16);
			this.label30.TabIndex = 19;
			this.label30.Text = "Setpoint Kind:";
			this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tabControl2
			// 
			this.tabControl2.Controls.Add(this.tabPage3);
			this.tabControl2.Controls.Add(this.tabPage4);
			this.tabControl2.Controls.Add(this.tabPage5);
			this.tabControl2.Controls.Add(this.tabPage6);
			this.tabControl2.Controls.Add(this.tabPage7);
			this.tabControl2.Location = new System.Drawing.Point(24, 64);
			this.tabControl2.Name = "tabControl2";
			this.tabControl2.SelectedIndex = 0;
			this.tabControl2.Size = new System.Drawing.Size(448, 360);
			this.tabControl2.TabIndex = 0;
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.label3);
			this.tabPage3.Controls.Add(this.cmb_SP_SOURCE);
			this.tabPage3.Controls.Add(this.label11);
			this.tabPage3.Controls.Add(this.hysteresis);
			this.tabPage3.Controls.Add(this.label1);
			this.tabPage3.Controls.Add(this.cmbTrip);
			this.tabPage3.Controls.Add(this.txtValueWt);
			this.tabPage3.Controls.Add(this.lblValueWt);
			this.tabPage3.Controls.Add(this.lblBandVal);
			this.tabPage3.Controls.Add(this.txtBandVal);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(440, 334);
			this.tabPage3.TabIndex = 0;
			this.tabPage3.Text = "Targets";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(16, 74);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(192, 16);
			this.label3.TabIndex = 32;
			this.label3.Text = "Source Scale";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmb_SP_SOURCE
			// 
			this.cmb_SP_SOURCE.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmb_SP_SOURCE.Location = new System.Drawing.Point(16, 90);
			this.cmb_SP_SOURCE.Name = "cmb_SP_SOURCE";
			this.cmb_SP_SOURCE.Size = new System.Drawing.Size(192, 21);
			this.cmb_SP_SOURCE.TabIndex = 33;
			this.cmb_SP_SOURCE.SelectedIndexChanged += new System.EventHandler(this.cmb_SP_SOURCE_SelectedIndexChanged);
			// 
			// label11
			// 
			this.label11.BackColor = System.Drawing.Color.Transparent;
			this.label11.Location = new System.Drawing.Point(232, 130);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(163, 16);
			this.label11.TabIndex = 30;
			this.label11.Text = "Hysteresis  (0 - 9999999.0)";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// hysteresis
			// 
			this.hysteresis.Location = new System.Drawing.Point(232, 149);
			this.hysteresis.Name = "hysteresis";
			this.hysteresis.Size = new System.Drawing.Size(192, 21);
			this.hysteresis.TabIndex = 31;
			this.hysteresis.TextChanged += new System.EventHandler(this.hysteresis_TextChanged);
			this.hysteresis.Leave += new System.EventHandler(this.hysteresis_Leave);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(232, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(30, 16);
			this.label1.TabIndex = 10;
			this.label1.Text = "Trip";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbTrip
			// 
			this.cmbTrip.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTrip.Location = new System.Drawing.Point(232, 32);
			this.cmbTrip.Name = "cmbTrip";
			this.cmbTrip.Size = new System.Drawing.Size(192, 21);
			this.cmbTrip.TabIndex = 11;
			this.cmbTrip.SelectedIndexChanged += new System.EventHandler(this.cmbTrip_SelectedIndexChanged);
			// 
			// txtValueWt
			// 
			this.txtValueWt.Location = new System.Drawing.Point(16, 32);
			this.txtValueWt.Name = "txtValueWt";
			this.txtValueWt.Size = new System.Drawing.Size(192, 21);
			this.txtValueWt.TabIndex = 13;
			this.txtValueWt.TextChanged += new System.EventHandler(this.txtValueWt_TextChanged);
			this.txtValueWt.Leave += new System.EventHandler(this.txtValueWt_Leave);
			// 
			// lblValueWt
			// 
			this.lblValueWt.BackColor = System.Drawing.Color.Transparent;
			this.lblValueWt.Location = new System.Drawing.Point(16, 16);
			this.lblValueWt.Name = "lblValueWt";
			this.lblValueWt.Size = new System.Drawing.Size(120, 18);
			this.lblValueWt.TabIndex = 12;
			this.lblValueWt.Text = "Value  (0 - 9999999.0)";
			this.lblValueWt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblBandVal
			// 
			this.lblBandVal.BackColor = System.Drawing.Color.Transparent;
			this.lblBandVal.Location = new System.Drawing.Point(232, 71);
			this.lblBandVal.Name = "lblBandVal";
			this.lblBandVal.Size = new System.Drawing.Size(150, 16);
			this.lblBandVal.TabIndex = 14;
			this.lblBandVal.Text = "Band Value  (0 - 9999999.0)";
			this.lblBandVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtBandVal
			// 
			this.txtBandVal.Location = new System.Drawing.Point(232, 90);
			this.txtBandVal.Name = "txtBandVal";
			this.txtBandVal.Size = new System.Drawing.Size(192, 21);
			this.txtBandVal.TabIndex = 15;
			this.txtBandVal.TextChanged += new System.EventHandler(this.txtBandVal_TextChanged);
			this.txtBandVal.Leave += new System.EventHandler(this.txtBandVal_Leave);
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.label19);
			this.tabPage4.Controls.Add(this.preactValue);
			this.tabPage4.Controls.Add(this.preactType);
			this.tabPage4.Controls.Add(this.label17);
			this.tabPage4.Location = new System.Drawing.Point(4, 22);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Size = new System.Drawing.Size(440, 334);
			this.tabPage4.TabIndex = 1;
			this.tabPage4.Text = "Preacts";
			this.tabPage4.UseVisualStyleBackColor = true;
			// 
			// label19
			// 
			this.label19.BackColor = System.Drawing.Color.Transparent;
			this.label19.Location = new System.Drawing.Point(18, 117);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(167, 16);
			this.label19.TabIndex = 7;
			this.label19.Text = "Preact Value  (0 - 9999999.0)";
			// 
			// preactValue
			// 
			this.preactValue.Location = new System.Drawing.Point(16, 133);
			this.preactValue.Name = "preactValue";
			this.preactValue.Size = new System.Drawing.Size(184, 21);
			this.preactValue.TabIndex = 5;
			this.preactValue.TextChanged += new System.EventHandler(this.preactValue_TextChanged);
			this.preactValue.Leave += new System.EventHandler(this.preactValue_Leave);
			// 
			// preactType
			// 
			this.preactType.Location = new System.Drawing.Point(16, 34);
			this.preactType.Name = "preactType";
			this.preactType.Size = new System.Drawing.Size(192, 69);
			this.preactType.TabIndex = 1;
			this.preactType.SelectedIndexChanged += new System.EventHandler(this.preactType_SelectedIndexChanged);
			// 
			// label17
			// 
			this.label17.BackColor = System.Drawing.Color.Transparent;
			this.label17.Location = new System.Drawing.Point(17, 18);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(88, 16);
			this.label17.TabIndex = 0;
			this.label17.Text = "Preact Type";
			// 
			// tabPage5
			// 
			this.tabPage5.Controls.Add(this.cmbPushPrint);
			this.tabPage5.Controls.Add(this.lblPushPrint);
			this.tabPage5.Location = new System.Drawing.Point(4, 22);
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.Size = new System.Drawing.Size(440, 334);
			this.tabPage5.TabIndex = 2;
			this.tabPage5.Text = "Actions";
			this.tabPage5.UseVisualStyleBackColor = true;
			// 
			// cmbPushPrint
			// 
			this.cmbPushPrint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPushPrint.Location = new System.Drawing.Point(23, 34);
			this.cmbPushPrint.Name = "cmbPushPrint";
			this.cmbPushPrint.Size = new System.Drawing.Size(192, 21);
			this.cmbPushPrint.TabIndex = 6;
			this.cmbPushPrint.SelectedIndexChanged += new System.EventHandler(this.cmbPushPrint_SelectedIndexChanged);
			// 
			// lblPushPrint
			// 
			this.lblPushPrint.BackColor = System.Drawing.Color.Transparent;
			this.lblPushPrint.Location = new System.Drawing.Point(23, 18);
			this.lblPushPrint.Name = "lblPushPrint";
			this.lblPushPrint.Size = new System.Drawing.Size(70, 16);
			this.lblPushPrint.TabIndex = 5;
			this.lblPushPrint.Text = "Push Print";
			this.lblPushPrint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tabPage6
			// 
			this.tabPage6.Controls.Add(this.digitalOutputSense);
			this.tabPage6.Controls.Add(this.digitalOutputPoint);
			this.tabPage6.Controls.Add(this.label27);
			this.tabPage6.Controls.Add(this.digitalOutputSenselabel);
			this.tabPage6.Controls.Add(this.digitalOutputCard);
			this.tabPage6.Controls.Add(this.label23);
			this.tabPage6.Location = new System.Drawing.Point(4, 22);
			this.tabPage6.Name = "tabPage6";
			this.tabPage6.Size = new System.Drawing.Size(440, 334);
			this.tabPage6.TabIndex = 3;
			this.tabPage6.Text = "Digital I/O";
			this.tabPage6.UseVisualStyleBackColor = true;
			// 
			// digitalOutputSense
			// 
			this.digitalOutputSense.Location = new System.Drawing.Point(235, 32);
			this.digitalOutputSense.Name = "digitalOutputSense";
			this.digitalOutputSense.Size = new System.Drawing.Size(192, 30);
			this.digitalOutputSense.TabIndex = 11;
			this.digitalOutputSense.SelectedIndexChanged += new System.EventHandler(this.digitalOutputSense_SelectedIndexChanged);
			// 
			// digitalOutputPoint
			// 
			this.digitalOutputPoint.Location = new System.Drawing.Point(16, 119);
			this.digitalOutputPoint.Name = "digitalOutputPoint";
			this.digitalOutputPoint.Size = new System.Drawing.Size(192, 69);
			this.digitalOutputPoint.TabIndex = 10;
			this.digitalOutputPoint.SelectedIndexChanged += new System.EventHandler(this.digitalOutputPoint_SelectedIndexChanged);
			// 
			// label27
			// 
			this.label27.BackColor = System.Drawing.Color.Transparent;
			this.label27.Location = new System.Drawing.Point(16, 102);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(136, 16);
			this.label27.TabIndex = 9;
			this.label27.Text = "Digital Output Point";
			// 
			// digitalOutputSenselabel
			// 
			this.digitalOutputSenselabel.BackColor = System.Drawing.Color.Transparent;
			this.digitalOutputSenselabel.Location = new System.Drawing.Point(234, 15);
			this.digitalOutputSenselabel.Name = "digitalOutputSenselabel";
			this.digitalOutputSenselabel.Size = new System.Drawing.Size(136, 16);
			this.digitalOutputSenselabel.TabIndex = 7;
			this.digitalOutputSenselabel.Text = "Digital Output Sense";
			// 
			// digitalOutputCard
			// 
			this.digitalOutputCard.Location = new System.Drawing.Point(16, 32);
			this.digitalOutputCard.Name = "digitalOutputCard";
			this.digitalOutputCard.Size = new System.Drawing.Size(192, 56);
			this.digitalOutputCard.TabIndex = 1;
			this.digitalOutputCard.SelectedIndexChanged += new System.EventHandler(this.digitalOutputCard_SelectedIndexChanged);
			// 
			// label23
			// 
			this.label23.BackColor = System.Drawing.Color.Transparent;
			this.label23.Location = new System.Drawing.Point(16, 16);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(100, 16);
			this.label23.TabIndex = 0;
			this.label23.Text = "Digital Output Card";
			// 
			// tabPage7
			// 
			this.tabPage7.Controls.Add(this.chkEnable);
			this.tabPage7.Controls.Add(this.label2);
			this.tabPage7.Controls.Add(this.aliasTextBox);
			this.tabPage7.Location = new System.Drawing.Point(4, 22);
			this.tabPage7.Name = "tabPage7";
			this.tabPage7.Size = new System.Drawing.Size(440, 334);
			this.tabPage7.TabIndex = 4;
			this.tabPage7.Text = "Settings";
			this.tabPage7.UseVisualStyleBackColor = true;
			// 
			// chkEnable
			// 
			this.chkEnable.Location = new System.Drawing.Point(23, 20);
			this.chkEnable.Name = "chkEnable";
			this.chkEnable.Size = new System.Drawing.Size(145, 16);
			this.chkEnable.TabIndex = 8;
			this.chkEnable.Text = "Enable the Setpoint";
			this.chkEnable.UseVisualStyleBackColor = true;
			this.chkEnable.CheckedChanged += new System.EventHandler(this.chkEnable_CheckedChanged);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(23, 46);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(118, 16);
			this.label2.TabIndex = 4;
			this.label2.Text = "Alias  (up to 8 chars)";
			// 
			// aliasTextBox
			// 
			this.aliasTextBox.Location = new System.Drawing.Point(23, 62);
			this.aliasTextBox.Name = "aliasTextBox";
			this.aliasTextBox.Size = new System.Drawing.Size(192, 21);
			this.aliasTextBox.TabIndex = 5;
			this.aliasTextBox.TextChanged += new System.EventHandler(this.aliasTextBox_TextChanged);
			this.aliasTextBox.Leave += new System.EventHandler(this.aliasTextBox_Leave);
			// 
			// cboKind
			// 
			this.cboKind.Location = new System.Drawing.Point(239, 22);
			this.cboKind.Name = "cboKind";
			this.cboKind.Size = new System.Drawing.Size(120, 21);
			this.cboKind.TabIndex = 18;
			this.cboKind.SelectedIndexChanged += new System.EventHandler(this.cboKind_SelectedIndexChanged);
			// 
			// lblSptNumber
			// 
			this.lblSptNumber.BackColor = System.Drawing.SystemColors.Info;
			this.lblSptNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblSptNumber.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSptNumber.Location = new System.Drawing.Point(58, 22);
			this.lblSptNumber.Name = "lblSptNumber";
			this.lblSptNumber.Size = new System.Drawing.Size(50, 21);
			this.lblSptNumber.TabIndex = 17;
			this.lblSptNumber.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// imlParentToolbar
			// 
			this.imlParentToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlParentToolbar.ImageStream")));
			this.imlParentToolbar.TransparentColor = System.Drawing.Color.Transparent;
			this.imlParentToolbar.Images.SetKeyName(0, "");
			this.imlParentToolbar.Images.SetKeyName(1, "");
			this.imlParentToolbar.Images.SetKeyName(2, "");
			this.imlParentToolbar.Images.SetKeyName(3, "");
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// toolTip1
			// 
			this.toolTip1.ShowAlways = true;
			// 
			// SetpointsControl
			// 
			this.Controls.Add(this.Panel2);
			this.Controls.Add(this.Panel1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "SetpointsControl";
			this.Size = new System.Drawing.Size(568, 528);
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
			this.Panel1.ResumeLayout(false);
			this.Panel2.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabControl2.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.tabPage3.PerformLayout();
			this.tabPage4.ResumeLayout(false);
			this.tabPage4.PerformLayout();
			this.tabPage5.ResumeLayout(false);
			this.tabPage6.ResumeLayout(false);
			this.tabPage7.ResumeLayout(false);
			this.tabPage7.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
