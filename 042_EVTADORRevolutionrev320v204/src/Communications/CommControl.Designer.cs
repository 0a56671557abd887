namespace EVTADOR.Revolution.rev320.v204.Communications {
    partial class CommControl {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                m_settings.SettingsChanged -= new EVTADOR.Revolution.Library.AppSettings.SettingsChangedEventHandler(SettingsChanged);
                if (components != null) {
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommControl));
            this.Panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.Panel2 = new System.Windows.Forms.Panel();
            this.tabSections = new System.Windows.Forms.TabControl();
            this.edpPage = new System.Windows.Forms.TabPage();
            this.edpResponseList = new System.Windows.Forms.ListBox();
            this.label15 = new System.Windows.Forms.Label();
            this.lstEDPEcho = new System.Windows.Forms.ListBox();
            this.label6 = new System.Windows.Forms.Label();
            this.lstEDPPort = new System.Windows.Forms.ListBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtEDPAddress = new System.Windows.Forms.TextBox();
            this.lblAddress = new System.Windows.Forms.Label();
            this.txtEDPEOL = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.lstEDPTerm = new System.Windows.Forms.ListBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lstEDPBits = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lstEDPBaud = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.prnPage = new System.Windows.Forms.TabPage();
            this.lstPRNEcho = new System.Windows.Forms.ListBox();
            this.lstPRNPort = new System.Windows.Forms.ListBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtPRNAddress = new System.Windows.Forms.TextBox();
            this.txtPRNEOL = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.lstPRNTerm = new System.Windows.Forms.ListBox();
            this.label12 = new System.Windows.Forms.Label();
            this.lstPRNBits = new System.Windows.Forms.ListBox();
            this.label13 = new System.Windows.Forms.Label();
            this.lstPRNBaud = new System.Windows.Forms.ListBox();
            this.label14 = new System.Windows.Forms.Label();
            this.generalPage = new System.Windows.Forms.TabPage();
            this.lstStream = new System.Windows.Forms.ListBox();
            this.label10 = new System.Windows.Forms.Label();
            this.lstPrintDest = new System.Windows.Forms.ListBox();
            this.label18 = new System.Windows.Forms.Label();
            this.prnResponseList = new System.Windows.Forms.ListBox();
            this.label16 = new System.Windows.Forms.Label();
            this.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).BeginInit();
            this.Panel2.SuspendLayout();
            this.tabSections.SuspendLayout();
            this.edpPage.SuspendLayout();
            this.prnPage.SuspendLayout();
            this.generalPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // Panel1
            // 
            this.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.Panel1.Controls.Add(this.lblTitle);
            this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.Panel1.Location = new System.Drawing.Point(0, 0);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(504, 36);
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
            this.lblTitle.Size = new System.Drawing.Size(504, 32);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = " Communications";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ErrorProvider1
            // 
            this.ErrorProvider1.ContainerControl = this;
            this.ErrorProvider1.DataMember = "";
            // 
            // Panel2
            // 
            this.Panel2.AutoScroll = true;
            this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Panel2.Controls.Add(this.tabSections);
            this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Panel2.Location = new System.Drawing.Point(0, 36);
            this.Panel2.Name = "Panel2";
            this.Panel2.Size = new System.Drawing.Size(504, 440);
            this.Panel2.TabIndex = 1;
            // 
            // tabSections
            // 
            this.tabSections.Controls.Add(this.edpPage);
            this.tabSections.Controls.Add(this.prnPage);
            this.tabSections.Controls.Add(this.generalPage);
            this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
            this.tabSections.Location = new System.Drawing.Point(4, 4);
            this.tabSections.Name = "tabSections";
            this.tabSections.SelectedIndex = 0;
            this.tabSections.Size = new System.Drawing.Size(484, 420);
            this.tabSections.TabIndex = 0;
            // 
            // edpPage
            // 
            this.edpPage.BackColor = System.Drawing.Color.Transparent;
            this.edpPage.Controls.Add(this.edpResponseList);
            this.edpPage.Controls.Add(this.label15);
            this.edpPage.Controls.Add(this.lstEDPEcho);
            this.edpPage.Controls.Add(this.label6);
            this.edpPage.Controls.Add(this.lstEDPPort);
            this.edpPage.Controls.Add(this.label4);
            this.edpPage.Controls.Add(this.txtEDPAddress);
            this.edpPage.Controls.Add(this.lblAddress);
            this.edpPage.Controls.Add(this.txtEDPEOL);
            this.edpPage.Controls.Add(this.label5);
            this.edpPage.Controls.Add(this.lstEDPTerm);
            this.edpPage.Controls.Add(this.label3);
            this.edpPage.Controls.Add(this.lstEDPBits);
            this.edpPage.Controls.Add(this.label2);
            this.edpPage.Controls.Add(this.lstEDPBaud);
            this.edpPage.Controls.Add(this.label1);
            this.edpPage.Location = new System.Drawing.Point(4, 22);
            this.edpPage.Name = "edpPage";
            this.edpPage.Size = new System.Drawing.Size(476, 394);
            this.edpPage.TabIndex = 2;
            this.edpPage.Text = "EDP Port";
            this.edpPage.UseVisualStyleBackColor = true;
            // 
            // edpResponseList
            // 
            this.edpResponseList.Location = new System.Drawing.Point(320, 251);
            this.edpResponseList.Name = "edpResponseList";
            this.edpResponseList.Size = new System.Drawing.Size(128, 69);
            this.edpResponseList.TabIndex = 15;
            this.edpResponseList.SelectedIndexChanged += new System.EventHandler(this.edpResponseList_SelectedIndexChanged);
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.Location = new System.Drawing.Point(320, 235);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(128, 16);
            this.label15.TabIndex = 14;
            this.label15.Text = "Response";
            // 
            // lstEDPEcho
            // 
            this.lstEDPEcho.Location = new System.Drawing.Point(320, 144);
            this.lstEDPEcho.Name = "lstEDPEcho";
            this.lstEDPEcho.Size = new System.Drawing.Size(128, 69);
            this.lstEDPEcho.TabIndex = 13;
            this.lstEDPEcho.SelectedIndexChanged += new System.EventHandler(this.lstEDPEcho_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(320, 128);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(128, 16);
            this.label6.TabIndex = 12;
            this.label6.Text = "Echo";
            // 
            // lstEDPPort
            // 
            this.lstEDPPort.Location = new System.Drawing.Point(320, 40);
            this.lstEDPPort.Name = "lstEDPPort";
            this.lstEDPPort.Size = new System.Drawing.Size(128, 69);
            this.lstEDPPort.TabIndex = 11;
            this.lstEDPPort.SelectedIndexChanged += new System.EventHandler(this.lstEDPPort_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(320, 24);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(128, 16);
            this.label4.TabIndex = 10;
            this.label4.Text = "Port";
            // 
            // txtEDPAddress
            // 
            this.txtEDPAddress.Location = new System.Drawing.Point(32, 251);
            this.txtEDPAddress.Name = "txtEDPAddress";
            this.txtEDPAddress.Size = new System.Drawing.Size(176, 21);
            this.txtEDPAddress.TabIndex = 3;
            this.txtEDPAddress.TextChanged += new System.EventHandler(this.txtEDPAddress_TextChanged);
            this.txtEDPAddress.Leave += new System.EventHandler(this.txtEDPAddress_Leave);
            // 
            // lblAddress
            // 
            this.lblAddress.BackColor = System.Drawing.Color.Transparent;
            this.lblAddress.Location = new System.Drawing.Point(32, 235);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(176, 18);
            this.lblAddress.TabIndex = 2;
            this.lblAddress.Text = "RS-485 Address";
            // 
            // txtEDPEOL
            // 
            this.txtEDPEOL.Location = new System.Drawing.Point(32, 304);
            this.txtEDPEOL.Name = "txtEDPEOL";
            this.txtEDPEOL.Size = new System.Drawing.Size(176, 21);
            this.txtEDPEOL.TabIndex = 5;
            this.txtEDPEOL.TextChanged += new System.EventHandler(this.txtEDPEOL_TextChanged);
            this.txtEDPEOL.Leave += new System.EventHandler(this.txtEDPEOL_Leave);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(32, 288);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(176, 18);
            this.label5.TabIndex = 4;
            this.label5.Text = "End of Line Delay";
            // 
            // lstEDPTerm
            // 
            this.lstEDPTerm.Location = new System.Drawing.Point(176, 144);
            this.lstEDPTerm.Name = "lstEDPTerm";
            this.lstEDPTerm.Size = new System.Drawing.Size(128, 69);
            this.lstEDPTerm.TabIndex = 9;
            this.lstEDPTerm.SelectedIndexChanged += new System.EventHandler(this.lstEDPTerm_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(176, 128);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(128, 16);
            this.label3.TabIndex = 8;
            this.label3.Text = "Line Termination";
            // 
            // lstEDPBits
            // 
            this.lstEDPBits.Location = new System.Drawing.Point(176, 40);
            this.lstEDPBits.Name = "lstEDPBits";
            this.lstEDPBits.Size = new System.Drawing.Size(128, 69);
            this.lstEDPBits.TabIndex = 7;
            this.lstEDPBits.SelectedIndexChanged += new System.EventHandler(this.lstEDPBits_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(176, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(128, 18);
            this.label2.TabIndex = 6;
            this.label2.Text = "Data Bits";
            // 
            // lstEDPBaud
            // 
            this.lstEDPBaud.Location = new System.Drawing.Point(32, 40);
            this.lstEDPBaud.Name = "lstEDPBaud";
            this.lstEDPBaud.Size = new System.Drawing.Size(128, 173);
            this.lstEDPBaud.TabIndex = 1;
            this.lstEDPBaud.SelectedIndexChanged += new System.EventHandler(this.lstEDPBaud_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(32, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(128, 18);
            this.label1.TabIndex = 0;
            this.label1.Text = "Baud Rate";
            // 
            // prnPage
            // 
            this.prnPage.BackColor = System.Drawing.Color.Transparent;
            this.prnPage.Controls.Add(this.prnResponseList);
            this.prnPage.Controls.Add(this.label16);
            this.prnPage.Controls.Add(this.lstPRNEcho);
            this.prnPage.Controls.Add(this.lstPRNPort);
            this.prnPage.Controls.Add(this.label9);
            this.prnPage.Controls.Add(this.label8);
            this.prnPage.Controls.Add(this.label7);
            this.prnPage.Controls.Add(this.txtPRNAddress);
            this.prnPage.Controls.Add(this.txtPRNEOL);
            this.prnPage.Controls.Add(this.label11);
            this.prnPage.Controls.Add(this.lstPRNTerm);
            this.prnPage.Controls.Add(this.label12);
            this.prnPage.Controls.Add(this.lstPRNBits);
            this.prnPage.Controls.Add(this.label13);
            this.prnPage.Controls.Add(this.lstPRNBaud);
            this.prnPage.Controls.Add(this.label14);
            this.prnPage.Location = new System.Drawing.Point(4, 22);
            this.prnPage.Name = "prnPage";
            this.prnPage.Size = new System.Drawing.Size(476, 394);
            this.prnPage.TabIndex = 3;
            this.prnPage.Text = "Printer Port";
            this.prnPage.UseVisualStyleBackColor = true;
            // 
            // lstPRNEcho
            // 
            this.lstPRNEcho.Location = new System.Drawing.Point(320, 144);
            this.lstPRNEcho.Name = "lstPRNEcho";
            this.lstPRNEcho.Size = new System.Drawing.Size(128, 69);
            this.lstPRNEcho.TabIndex = 13;
            this.lstPRNEcho.SelectedIndexChanged += new System.EventHandler(this.lstPRNEcho_SelectedIndexChanged);
            // 
            // lstPRNPort
            // 
            this.lstPRNPort.Location = new System.Drawing.Point(320, 40);
            this.lstPRNPort.Name = "lstPRNPort";
            this.lstPRNPort.Size = new System.Drawing.Size(128, 69);
            this.lstPRNPort.TabIndex = 11;
            this.lstPRNPort.SelectedIndexChanged += new System.EventHandler(this.lstPRNPort_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Location = new System.Drawing.Point(320, 128);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(128, 16);
            this.label9.TabIndex = 12;
            this.label9.Text = "Echo";
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Location = new System.Drawing.Point(320, 24);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(128, 16);
            this.label8.TabIndex = 10;
            this.label8.Text = "Port";
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(35, 233);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(176, 16);
            this.label7.TabIndex = 2;
            this.label7.Text = "RS-485 Address";
            // 
            // txtPRNAddress
            // 
            this.txtPRNAddress.Location = new System.Drawing.Point(35, 249);
            this.txtPRNAddress.Name = "txtPRNAddress";
            this.txtPRNAddress.Size = new System.Drawing.Size(176, 21);
            this.txtPRNAddress.TabIndex = 3;
            this.txtPRNAddress.TextChanged += new System.EventHandler(this.txtPRNAddress_TextChanged);
            this.txtPRNAddress.Leave += new System.EventHandler(this.txtPRNAddress_Leave);
            // 
            // txtPRNEOL
            // 
            this.txtPRNEOL.Location = new System.Drawing.Point(35, 297);
            this.txtPRNEOL.Name = "txtPRNEOL";
            this.txtPRNEOL.Size = new System.Drawing.Size(176, 21);
            this.txtPRNEOL.TabIndex = 5;
            this.txtPRNEOL.TextChanged += new System.EventHandler(this.txtPRNEOL_TextChanged);
            this.txtPRNEOL.Leave += new System.EventHandler(this.txtPRNEOL_Leave);
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Location = new System.Drawing.Point(35, 281);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(176, 16);
            this.label11.TabIndex = 4;
            this.label11.Text = "End of Line Delay";
            // 
            // lstPRNTerm
            // 
            this.lstPRNTerm.Location = new System.Drawing.Point(176, 144);
            this.lstPRNTerm.Name = "lstPRNTerm";
            this.lstPRNTerm.Size = new System.Drawing.Size(128, 69);
            this.lstPRNTerm.TabIndex = 9;
            this.lstPRNTerm.SelectedIndexChanged += new System.EventHandler(this.lstPRNTerm_SelectedIndexChanged);
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Location = new System.Drawing.Point(176, 128);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(128, 16);
            this.label12.TabIndex = 8;
            this.label12.Text = "Line Termination";
            // 
            // lstPRNBits
            // 
            this.lstPRNBits.Location = new System.Drawing.Point(176, 40);
            this.lstPRNBits.Name = "lstPRNBits";
            this.lstPRNBits.Size = new System.Drawing.Size(128, 69);
            this.lstPRNBits.TabIndex = 7;
            this.lstPRNBits.SelectedIndexChanged += new System.EventHandler(this.lstPRNBits_SelectedIndexChanged);
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.Location = new System.Drawing.Point(176, 24);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(128, 18);
            this.label13.TabIndex = 6;
            this.label13.Text = "Data Bits";
            // 
            // lstPRNBaud
            // 
            this.lstPRNBaud.Location = new System.Drawing.Point(32, 40);
            this.lstPRNBaud.Name = "lstPRNBaud";
            this.lstPRNBaud.Size = new System.Drawing.Size(128, 173);
            this.lstPRNBaud.TabIndex = 1;
            this.lstPRNBaud.SelectedIndexChanged += new System.EventHandler(this.lstPRNBaud_SelectedIndexChanged);
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.Location = new System.Drawing.Point(32, 24);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(128, 18);
            this.label14.TabIndex = 0;
            this.label14.Text = "Baud Rate";
            // 
            // generalPage
            // 
            this.generalPage.BackColor = System.Drawing.Color.Transparent;
            this.generalPage.Controls.Add(this.lstStream);
            this.generalPage.Controls.Add(this.label10);
            this.generalPage.Controls.Add(this.lstPrintDest);
            this.generalPage.Controls.Add(this.label18);
            this.generalPage.Location = new System.Drawing.Point(4, 22);
            this.generalPage.Name = "generalPage";
            this.generalPage.Size = new System.Drawing.Size(476, 394);
            this.generalPage.TabIndex = 4;
            this.generalPage.Text = "General";
            this.generalPage.UseVisualStyleBackColor = true;
            // 
            // lstStream
            // 
            this.lstStream.Location = new System.Drawing.Point(272, 40);
            this.lstStream.Name = "lstStream";
            this.lstStream.Size = new System.Drawing.Size(168, 160);
            this.lstStream.TabIndex = 18;
            this.lstStream.SelectedIndexChanged += new System.EventHandler(this.lstStream_SelectedIndexChanged);
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Location = new System.Drawing.Point(272, 24);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(168, 16);
            this.label10.TabIndex = 17;
            this.label10.Text = "Stream";
            // 
            // lstPrintDest
            // 
            this.lstPrintDest.Location = new System.Drawing.Point(32, 40);
            this.lstPrintDest.Name = "lstPrintDest";
            this.lstPrintDest.Size = new System.Drawing.Size(168, 160);
            this.lstPrintDest.TabIndex = 16;
            this.lstPrintDest.SelectedIndexChanged += new System.EventHandler(this.lstPrintDest_SelectedIndexChanged);
            // 
            // label18
            // 
            this.label18.BackColor = System.Drawing.Color.Transparent;
            this.label18.Location = new System.Drawing.Point(32, 24);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(168, 16);
            this.label18.TabIndex = 2;
            this.label18.Text = "Print Destination";
            // 
            // prnResponseList
            // 
            this.prnResponseList.Location = new System.Drawing.Point(320, 249);
            this.prnResponseList.Name = "prnResponseList";
            this.prnResponseList.Size = new System.Drawing.Size(128, 69);
            this.prnResponseList.TabIndex = 15;
            this.prnResponseList.SelectedIndexChanged += new System.EventHandler(this.prnResponseList_SelectedIndexChanged);
            // 
            // label16
            // 
            this.label16.BackColor = System.Drawing.Color.Transparent;
            this.label16.Location = new System.Drawing.Point(320, 233);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(128, 16);
            this.label16.TabIndex = 14;
            this.label16.Text = "Response";
            // 
            // CommControl
            // 
            this.Controls.Add(this.Panel2);
            this.Controls.Add(this.Panel1);
            this.Name = "CommControl";
            this.Size = new System.Drawing.Size(504, 476);
            this.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
            this.Panel2.ResumeLayout(false);
            this.tabSections.ResumeLayout(false);
            this.edpPage.ResumeLayout(false);
            this.edpPage.PerformLayout();
            this.prnPage.ResumeLayout(false);
            this.prnPage.PerformLayout();
            this.generalPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
