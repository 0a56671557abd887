// From 016_EVTADORRevolutionrev880v302/src/Stream/StreamControl.Designer.cs, namespace renamed: the v2 InterfaceHandler opens the Stream Editor and no rev882is part holds it.
#pragma warning disable 0108

namespace EVTADOR.Revolution.rev882is.v2.Stream
{
	partial class StreamControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				this._settings.SettingsChanged -=new EVTADOR.Revolution.Library.AppSettings.SettingsChangedEventHandler(SettingsChanged);
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StreamControl));
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tabSections = new System.Windows.Forms.TabControl();
            this.TabPage1 = new System.Windows.Forms.TabPage();
            this.btnSaveFormatAs = new System.Windows.Forms.Button();
            this.btnSaveFormat = new System.Windows.Forms.Button();
            this.btnDeleteFormat = new System.Windows.Forms.Button();
            this.btnLoadFormat = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lstFormats = new System.Windows.Forms.ListBox();
            this.TabPage2 = new System.Windows.Forms.TabPage();
            this.txtCenterOfZero = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.seperatorLine2 = new EVTADOR.Revolution.Library.SeparatorLine();
            this.seperatorLine1 = new EVTADOR.Revolution.Library.SeparatorLine();
            this.txtInvalid = new System.Windows.Forms.TextBox();
            this.txtRange = new System.Windows.Forms.TextBox();
            this.txtOK = new System.Windows.Forms.TextBox();
            this.txtMotion = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txtNet = new System.Windows.Forms.TextBox();
            this.txtTare = new System.Windows.Forms.TextBox();
            this.txtAlternate1Units = new System.Windows.Forms.TextBox();
            this.txtGross = new System.Windows.Forms.TextBox();
            this.txtPrimaryUnits = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cboNegativePolarity = new System.Windows.Forms.ComboBox();
            this.cboPositivePolarity = new System.Windows.Forms.ComboBox();
            this.Label4 = new System.Windows.Forms.Label();
            this.Label13 = new System.Windows.Forms.Label();
            this.TabPage3 = new System.Windows.Forms.TabPage();
            this.editorToolbarPanel = new System.Windows.Forms.Panel();
            this.txtFormat = new System.Windows.Forms.TextBox();
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.tbbPolarity = new System.Windows.Forms.ToolBarButton();
            this.tbbUnits = new System.Windows.Forms.ToolBarButton();
            this.tbbMode = new System.Windows.Forms.ToolBarButton();
            this.tbbStatus = new System.Windows.Forms.ToolBarButton();
            this.tbbBits = new System.Windows.Forms.ToolBarButton();
            this.tbbWeight = new System.Windows.Forms.ToolBarButton();
            this.tbbCheckweigh = new System.Windows.Forms.ToolBarButton();
            this.tbbCR = new System.Windows.Forms.ToolBarButton();
            this.tbbLF = new System.Windows.Forms.ToolBarButton();
            this.tbbASCII = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton11 = new System.Windows.Forms.ToolBarButton();
            this.tbbHelp = new System.Windows.Forms.ToolBarButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.panel4 = new System.Windows.Forms.Panel();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.splVSplitter = new System.Windows.Forms.Splitter();
            this.lvwPorts = new System.Windows.Forms.ListView();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tabSections.SuspendLayout();
            this.TabPage1.SuspendLayout();
            this.TabPage2.SuspendLayout();
            this.TabPage3.SuspendLayout();
            this.editorToolbarPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblTitle);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(704, 36);
            this.panel1.TabIndex = 2;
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
            this.lblTitle.Size = new System.Drawing.Size(704, 32);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Custom Stream";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.splVSplitter);
            this.panel2.Controls.Add(this.lvwPorts);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(4, 4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(692, 440);
            this.panel2.TabIndex = 3;
            // 
            // tabSections
            // 
            this.tabSections.Controls.Add(this.TabPage1);
            this.tabSections.Controls.Add(this.TabPage2);
            this.tabSections.Controls.Add(this.TabPage3);
            this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
            this.tabSections.Location = new System.Drawing.Point(0, 0);
            this.tabSections.Name = "tabSections";
            this.tabSections.SelectedIndex = 0;
            this.tabSections.Size = new System.Drawing.Size(484, 420);
            this.tabSections.TabIndex = 0;
            this.tabSections.SelectedIndexChanged += new System.EventHandler(this.tabSections_SelectedIndexChanged);
            // 
            // TabPage1
            // 
            this.TabPage1.BackColor = System.Drawing.Color.Transparent;
            this.TabPage1.Controls.Add(this.btnSaveFormatAs);
            this.TabPage1.Controls.Add(this.btnSaveFormat);
            this.TabPage1.Controls.Add(this.btnDeleteFormat);
            this.TabPage1.Controls.Add(this.btnLoadFormat);
            this.TabPage1.Controls.Add(this.label1);
            this.TabPage1.Controls.Add(this.lstFormats);
            this.TabPage1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.TabPage1.Location = new System.Drawing.Point(4, 22);
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.Size = new System.Drawing.Size(476, 394);
            this.TabPage1.TabIndex = 0;
            this.TabPage1.Text = "Pre-Built Formats";
            this.TabPage1.UseVisualStyleBackColor = true;
            // 
            // btnSaveFormatAs
            // 
            this.btnSaveFormatAs.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnSaveFormatAs.Location = new System.Drawing.Point(128, 336);
            this.btnSaveFormatAs.Name = "btnSaveFormatAs";
            this.btnSaveFormatAs.Size = new System.Drawing.Size(96, 32);
            this.btnSaveFormatAs.TabIndex = 5;
            this.btnSaveFormatAs.Text = "Save As...";
            this.btnSaveFormatAs.Click += new System.EventHandler(this.btnSaveFormatAs_Click);
            // 
            // btnSaveFormat
            // 
            this.btnSaveFormat.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnSaveFormat.Location = new System.Drawing.Point(16, 336);
            this.btnSaveFormat.Name = "btnSaveFormat";
            this.btnSaveFormat.Size = new System.Drawing.Size(96, 32);
            this.btnSaveFormat.TabIndex = 4;
            this.btnSaveFormat.Text = "Save Format";
            this.btnSaveFormat.Click += new System.EventHandler(this.btnSaveFormat_Click);
            // 
            // btnDeleteFormat
            // 
            this.btnDeleteFormat.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnDeleteFormat.Location = new System.Drawing.Point(128, 296);
            this.btnDeleteFormat.Name = "btnDeleteFormat";
            this.btnDeleteFormat.Size = new System.Drawing.Size(96, 32);
            this.btnDeleteFormat.TabIndex = 3;
            this.btnDeleteFormat.Text = "Delete Format";
            this.btnDeleteFormat.Click += new System.EventHandler(this.btnDeleteFormat_Click);
            // 
            // btnLoadFormat
            // 
            this.btnLoadFormat.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnLoadFormat.Location = new System.Drawing.Point(16, 296);
            this.btnLoadFormat.Name = "btnLoadFormat";
            this.btnLoadFormat.Size = new System.Drawing.Size(96, 32);
            this.btnLoadFormat.TabIndex = 2;
            this.btnLoadFormat.Text = "Load Format";
            this.btnLoadFormat.Click += new System.EventHandler(this.btnLoadFormat_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(8, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(224, 112);
            this.label1.TabIndex = 1;
            this.label1.Text = "Select a Pre-Built format from the list or create your own format using the Tokens" +
                " and Format Editor tabs.";
            // 
            // lstFormats
            // 
            this.lstFormats.Location = new System.Drawing.Point(240, 16);
            this.lstFormats.Name = "lstFormats";
            this.lstFormats.Size = new System.Drawing.Size(224, 355);
            this.lstFormats.TabIndex = 0;
            // 
            // TabPage2
            // 
            this.TabPage2.BackColor = System.Drawing.Color.Transparent;
            this.TabPage2.Controls.Add(this.txtCenterOfZero);
            this.TabPage2.Controls.Add(this.label14);
            this.TabPage2.Controls.Add(this.seperatorLine2);
            this.TabPage2.Controls.Add(this.seperatorLine1);
            this.TabPage2.Controls.Add(this.txtInvalid);
            this.TabPage2.Controls.Add(this.txtRange);
            this.TabPage2.Controls.Add(this.txtOK);
            this.TabPage2.Controls.Add(this.txtMotion);
            this.TabPage2.Controls.Add(this.label9);
            this.TabPage2.Controls.Add(this.label10);
            this.TabPage2.Controls.Add(this.label11);
            this.TabPage2.Controls.Add(this.label12);
            this.TabPage2.Controls.Add(this.txtNet);
            this.TabPage2.Controls.Add(this.txtTare);
            this.TabPage2.Controls.Add(this.txtAlternate1Units);
            this.TabPage2.Controls.Add(this.txtGross);
            this.TabPage2.Controls.Add(this.txtPrimaryUnits);
            this.TabPage2.Controls.Add(this.label7);
            this.TabPage2.Controls.Add(this.label5);
            this.TabPage2.Controls.Add(this.label6);
            this.TabPage2.Controls.Add(this.label2);
            this.TabPage2.Controls.Add(this.label3);
            this.TabPage2.Controls.Add(this.cboNegativePolarity);
            this.TabPage2.Controls.Add(this.cboPositivePolarity);
            this.TabPage2.Controls.Add(this.Label4);
            this.TabPage2.Controls.Add(this.Label13);
            this.TabPage2.Location = new System.Drawing.Point(4, 22);
            this.TabPage2.Name = "TabPage2";
            this.TabPage2.Size = new System.Drawing.Size(476, 394);
            this.TabPage2.TabIndex = 1;
            this.TabPage2.Text = "Tokens";
            this.TabPage2.UseVisualStyleBackColor = true;
            this.TabPage2.Visible = false;
            // 
            // txtCenterOfZero
            // 
            this.txtCenterOfZero.Location = new System.Drawing.Point(32, 352);
            this.txtCenterOfZero.Name = "txtCenterOfZero";
            this.txtCenterOfZero.Size = new System.Drawing.Size(184, 21);
            this.txtCenterOfZero.TabIndex = 21;
            this.txtCenterOfZero.TextChanged += new System.EventHandler(this.txtCenterOfZero_TextChanged);
            this.txtCenterOfZero.Leave += new System.EventHandler(this.txtCenterOfZero_Leave);
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label14.Location = new System.Drawing.Point(32, 336);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(184, 16);
            this.label14.TabIndex = 20;
            this.label14.Text = "Center of Zero";
            // 
            // seperatorLine2
            // 
            this.seperatorLine2.BackColor = System.Drawing.Color.Transparent;
            this.seperatorLine2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.seperatorLine2.Location = new System.Drawing.Point(32, 224);
            this.seperatorLine2.Name = "seperatorLine2";
            this.seperatorLine2.Size = new System.Drawing.Size(416, 8);
            this.seperatorLine2.TabIndex = 32;
            // 
            // seperatorLine1
            // 
            this.seperatorLine1.BackColor = System.Drawing.Color.Transparent;
            this.seperatorLine1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.seperatorLine1.Location = new System.Drawing.Point(32, 64);
            this.seperatorLine1.Name = "seperatorLine1";
            this.seperatorLine1.Size = new System.Drawing.Size(416, 8);
            this.seperatorLine1.TabIndex = 31;
            // 
            // txtInvalid
            // 
            this.txtInvalid.Location = new System.Drawing.Point(264, 304);
            this.txtInvalid.Name = "txtInvalid";
            this.txtInvalid.Size = new System.Drawing.Size(184, 21);
            this.txtInvalid.TabIndex = 25;
            this.txtInvalid.TextChanged += new System.EventHandler(this.txtInvalid_TextChanged);
            this.txtInvalid.Leave += new System.EventHandler(this.txtInvalid_Leave);
            // 
            // txtRange
            // 
            this.txtRange.Location = new System.Drawing.Point(32, 304);
            this.txtRange.Name = "txtRange";
            this.txtRange.Size = new System.Drawing.Size(184, 21);
            this.txtRange.TabIndex = 19;
            this.txtRange.TextChanged += new System.EventHandler(this.txtRange_TextChanged);
            this.txtRange.Leave += new System.EventHandler(this.txtRange_Leave);
            // 
            // txtOK
            // 
            this.txtOK.Location = new System.Drawing.Point(264, 256);
            this.txtOK.Name = "txtOK";
            this.txtOK.Size = new System.Drawing.Size(184, 21);
            this.txtOK.TabIndex = 23;
            this.txtOK.TextChanged += new System.EventHandler(this.txtOK_TextChanged);
            this.txtOK.Leave += new System.EventHandler(this.txtOK_Leave);
            // 
            // txtMotion
            // 
            this.txtMotion.Location = new System.Drawing.Point(32, 256);
            this.txtMotion.Name = "txtMotion";
            this.txtMotion.Size = new System.Drawing.Size(184, 21);
            this.txtMotion.TabIndex = 17;
            this.txtMotion.TextChanged += new System.EventHandler(this.txtMotion_TextChanged);
            this.txtMotion.Leave += new System.EventHandler(this.txtMotion_Leave);
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label9.Location = new System.Drawing.Point(264, 288);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(184, 16);
            this.label9.TabIndex = 24;
            this.label9.Text = "Invalid";
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label10.Location = new System.Drawing.Point(32, 288);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(184, 16);
            this.label10.TabIndex = 18;
            this.label10.Text = "Range";
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label11.Location = new System.Drawing.Point(264, 240);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(184, 16);
            this.label11.TabIndex = 22;
            this.label11.Text = "OK";
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label12.Location = new System.Drawing.Point(32, 240);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(184, 16);
            this.label12.TabIndex = 16;
            this.label12.Text = "Motion";
            // 
            // txtNet
            // 
            this.txtNet.Location = new System.Drawing.Point(264, 192);
            this.txtNet.Name = "txtNet";
            this.txtNet.Size = new System.Drawing.Size(184, 21);
            this.txtNet.TabIndex = 15;
            this.txtNet.TextChanged += new System.EventHandler(this.txtNet_TextChanged);
            this.txtNet.Leave += new System.EventHandler(this.txtNet_Leave);
            // 
            // txtTare
            // 
            this.txtTare.Location = new System.Drawing.Point(264, 144);
            this.txtTare.Name = "txtTare";
            this.txtTare.Size = new System.Drawing.Size(184, 21);
            this.txtTare.TabIndex = 13;
            this.txtTare.TextChanged += new System.EventHandler(this.txtTare_TextChanged);
            this.txtTare.Leave += new System.EventHandler(this.txtTare_Leave);
            // 
            // txtAlternate1Units
            // 
            this.txtAlternate1Units.Location = new System.Drawing.Point(32, 144);
            this.txtAlternate1Units.Name = "txtAlternate1Units";
            this.txtAlternate1Units.Size = new System.Drawing.Size(184, 21);
            this.txtAlternate1Units.TabIndex = 7;
            this.txtAlternate1Units.TextChanged += new System.EventHandler(this.txtAlternate1Units_TextChanged);
            this.txtAlternate1Units.Leave += new System.EventHandler(this.txtAlternate1Units_Leave);
            // 
            // txtGross
            // 
            this.txtGross.Location = new System.Drawing.Point(264, 96);
            this.txtGross.Name = "txtGross";
            this.txtGross.Size = new System.Drawing.Size(184, 21);
            this.txtGross.TabIndex = 11;
            this.txtGross.TextChanged += new System.EventHandler(this.txtGross_TextChanged);
            this.txtGross.Leave += new System.EventHandler(this.txtGross_Leave);
            // 
            // txtPrimaryUnits
            // 
            this.txtPrimaryUnits.Location = new System.Drawing.Point(32, 96);
            this.txtPrimaryUnits.Name = "txtPrimaryUnits";
            this.txtPrimaryUnits.Size = new System.Drawing.Size(184, 21);
            this.txtPrimaryUnits.TabIndex = 5;
            this.txtPrimaryUnits.TextChanged += new System.EventHandler(this.txtPrimaryUnits_TextChanged);
            this.txtPrimaryUnits.Leave += new System.EventHandler(this.txtPrimaryUnits_Leave);
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label7.Location = new System.Drawing.Point(264, 176);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(184, 16);
            this.label7.TabIndex = 14;
            this.label7.Text = "Net";
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label5.Location = new System.Drawing.Point(264, 128);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(184, 16);
            this.label5.TabIndex = 12;
            this.label5.Text = "Tare";
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label6.Location = new System.Drawing.Point(32, 128);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(184, 16);
            this.label6.TabIndex = 6;
            this.label6.Text = "Secondary Units";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(264, 80);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(184, 16);
            this.label2.TabIndex = 10;
            this.label2.Text = "Gross";
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(32, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(184, 16);
            this.label3.TabIndex = 4;
            this.label3.Text = "Primary Units";
            // 
            // cboNegativePolarity
            // 
            this.cboNegativePolarity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNegativePolarity.ItemHeight = 13;
            this.cboNegativePolarity.Location = new System.Drawing.Point(264, 32);
            this.cboNegativePolarity.Name = "cboNegativePolarity";
            this.cboNegativePolarity.Size = new System.Drawing.Size(184, 21);
            this.cboNegativePolarity.TabIndex = 3;
            this.cboNegativePolarity.SelectedIndexChanged += new System.EventHandler(this.cboNegativePolarity_SelectedIndexChanged);
            // 
            // cboPositivePolarity
            // 
            this.cboPositivePolarity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPositivePolarity.ItemHeight = 13;
            this.cboPositivePolarity.Location = new System.Drawing.Point(32, 32);
            this.cboPositivePolarity.Name = "cboPositivePolarity";
            this.cboPositivePolarity.Size = new System.Drawing.Size(184, 21);
            this.cboPositivePolarity.TabIndex = 1;
            this.cboPositivePolarity.SelectedIndexChanged += new System.EventHandler(this.cboPositivePolarity_SelectedIndexChanged);
            // 
            // Label4
            // 
            this.Label4.BackColor = System.Drawing.Color.Transparent;
            this.Label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label4.Location = new System.Drawing.Point(264, 16);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(184, 16);
            this.Label4.TabIndex = 2;
            this.Label4.Text = "Negative Polarity";
            // 
            // Label13
            // 
            this.Label13.BackColor = System.Drawing.Color.Transparent;
            this.Label13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label13.Location = new System.Drawing.Point(32, 16);
            this.Label13.Name = "Label13";
            this.Label13.Size = new System.Drawing.Size(184, 16);
            this.Label13.TabIndex = 0;
            this.Label13.Text = "Positive Polarity";
            // 
            // TabPage3
            // 
            this.TabPage3.BackColor = System.Drawing.Color.Transparent;
            this.TabPage3.Controls.Add(this.editorToolbarPanel);
            this.TabPage3.Location = new System.Drawing.Point(4, 22);
            this.TabPage3.Name = "TabPage3";
            this.TabPage3.Size = new System.Drawing.Size(476, 394);
            this.TabPage3.TabIndex = 2;
            this.TabPage3.Text = "Format Editor";
            this.TabPage3.UseVisualStyleBackColor = true;
            this.TabPage3.Visible = false;
            // 
            // editorToolbarPanel
            // 
            this.editorToolbarPanel.BackColor = System.Drawing.Color.Transparent;
            this.editorToolbarPanel.Controls.Add(this.txtFormat);
            this.editorToolbarPanel.Controls.Add(this.toolBar1);
            this.editorToolbarPanel.Location = new System.Drawing.Point(18, 16);
            this.editorToolbarPanel.Name = "editorToolbarPanel";
            this.editorToolbarPanel.Size = new System.Drawing.Size(440, 96);
            this.editorToolbarPanel.TabIndex = 1;
            // 
            // txtFormat
            // 
            this.txtFormat.HideSelection = false;
            this.txtFormat.Location = new System.Drawing.Point(16, 48);
            this.txtFormat.MaxLength = 200;
            this.txtFormat.Multiline = true;
            this.txtFormat.Name = "txtFormat";
            this.txtFormat.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.txtFormat.Size = new System.Drawing.Size(408, 40);
            this.txtFormat.TabIndex = 1;
            this.txtFormat.WordWrap = false;
            this.txtFormat.TextChanged += new System.EventHandler(this.txtFormat_TextChanged);
            this.txtFormat.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFormat_KeyDown);
            this.txtFormat.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFormat_KeyPress);
            this.txtFormat.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtFormat_KeyUp);
            // 
            // toolBar1
            // 
            this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.tbbPolarity,
            this.tbbUnits,
            this.tbbMode,
            this.tbbStatus,
            this.tbbBits,
            this.tbbWeight,
            this.tbbCheckweigh,
            this.tbbCR,
            this.tbbLF,
            this.tbbASCII,
            this.toolBarButton11,
            this.tbbHelp});
            this.toolBar1.ButtonSize = new System.Drawing.Size(23, 22);
            this.toolBar1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolBar1.DropDownArrows = true;
            this.toolBar1.ImageList = this.imageList1;
            this.toolBar1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.toolBar1.Location = new System.Drawing.Point(8, 8);
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.ShowToolTips = true;
            this.toolBar1.Size = new System.Drawing.Size(424, 28);
            this.toolBar1.TabIndex = 0;
            this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
            // 
            // tbbPolarity
            // 
            this.tbbPolarity.ImageIndex = 6;
            this.tbbPolarity.Name = "tbbPolarity";
            this.tbbPolarity.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.tbbPolarity.ToolTipText = "Polarity";
            // 
            // tbbUnits
            // 
            this.tbbUnits.ImageIndex = 9;
            this.tbbUnits.Name = "tbbUnits";
            this.tbbUnits.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.tbbUnits.ToolTipText = "Units";
            // 
            // tbbMode
            // 
            this.tbbMode.ImageIndex = 5;
            this.tbbMode.Name = "tbbMode";
            this.tbbMode.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.tbbMode.ToolTipText = "Mode";
            // 
            // tbbStatus
            // 
            this.tbbStatus.ImageIndex = 8;
            this.tbbStatus.Name = "tbbStatus";
            this.tbbStatus.ToolTipText = "Status";
            // 
            // tbbBits
            // 
            this.tbbBits.ImageIndex = 1;
            this.tbbBits.Name = "tbbBits";
            this.tbbBits.ToolTipText = "Bit Field";
            // 
            // tbbWeight
            // 
            this.tbbWeight.ImageIndex = 10;
            this.tbbWeight.Name = "tbbWeight";
            this.tbbWeight.ToolTipText = "Weight Token";
            // 
            // tbbCheckweigh
            // 
            this.tbbCheckweigh.ImageIndex = 11;
            this.tbbCheckweigh.Name = "tbbCheckweigh";
            this.tbbCheckweigh.ToolTipText = "Checkweigh Status";
            // 
            // tbbCR
            // 
            this.tbbCR.ImageIndex = 2;
            this.tbbCR.Name = "tbbCR";
            this.tbbCR.ToolTipText = "Carriage Return";
            // 
            // tbbLF
            // 
            this.tbbLF.ImageIndex = 4;
            this.tbbLF.Name = "tbbLF";
            this.tbbLF.ToolTipText = "Line Feed";
            // 
            // tbbASCII
            // 
            this.tbbASCII.ImageIndex = 0;
            this.tbbASCII.Name = "tbbASCII";
            this.tbbASCII.ToolTipText = "ASCII Value";
            // 
            // toolBarButton11
            // 
            this.toolBarButton11.Name = "toolBarButton11";
            this.toolBarButton11.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbHelp
            // 
            this.tbbHelp.ImageIndex = 3;
            this.tbbHelp.Name = "tbbHelp";
            this.tbbHelp.ToolTipText = "Help";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            this.imageList1.Images.SetKeyName(4, "");
            this.imageList1.Images.SetKeyName(5, "");
            this.imageList1.Images.SetKeyName(6, "");
            this.imageList1.Images.SetKeyName(7, "");
            this.imageList1.Images.SetKeyName(8, "");
            this.imageList1.Images.SetKeyName(9, "");
            this.imageList1.Images.SetKeyName(10, "");
            this.imageList1.Images.SetKeyName(11, "");
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // panel4
            // 
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel4.Controls.Add(this.panel2);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 36);
            this.panel4.Name = "panel4";
            this.panel4.Padding = new System.Windows.Forms.Padding(4);
            this.panel4.Size = new System.Drawing.Size(704, 452);
            this.panel4.TabIndex = 4;
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList2.Images.SetKeyName(0, "");
            // 
            // splVSplitter
            // 
            this.splVSplitter.Location = new System.Drawing.Point(163, 0);
            this.splVSplitter.Name = "splVSplitter";
            this.splVSplitter.Size = new System.Drawing.Size(6, 440);
            this.splVSplitter.TabIndex = 4;
            this.splVSplitter.TabStop = false;
            // 
            // lvwPorts
            // 
            this.lvwPorts.Dock = System.Windows.Forms.DockStyle.Left;
            this.lvwPorts.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvwPorts.HideSelection = false;
            this.lvwPorts.Location = new System.Drawing.Point(0, 0);
            this.lvwPorts.Name = "lvwPorts";
            this.lvwPorts.Size = new System.Drawing.Size(163, 440);
            this.lvwPorts.SmallImageList = this.imageList1;
            this.lvwPorts.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvwPorts.TabIndex = 3;
            this.lvwPorts.UseCompatibleStateImageBehavior = false;
            this.lvwPorts.View = System.Windows.Forms.View.List;
            this.lvwPorts.SelectedIndexChanged += new System.EventHandler(this.lvwPorts_SelectedIndexChanged);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.tabSections);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(169, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(523, 440);
            this.panel3.TabIndex = 5;
            // 
            // StreamControl
            // 
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Name = "StreamControl";
            this.Size = new System.Drawing.Size(704, 488);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.tabSections.ResumeLayout(false);
            this.TabPage1.ResumeLayout(false);
            this.TabPage2.ResumeLayout(false);
            this.TabPage2.PerformLayout();
            this.TabPage3.ResumeLayout(false);
            this.editorToolbarPanel.ResumeLayout(false);
            this.editorToolbarPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
#pragma warning restore 0108
