namespace EVTADOR.Revolution.rev390.animalweigh {
    partial class GeneralControl {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralControl));
            Panel1 = new System.Windows.Forms.Panel();
            lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            Panel2 = new System.Windows.Forms.Panel();
            tabSections = new System.Windows.Forms.TabControl();
            TabPage1 = new System.Windows.Forms.TabPage();
            txtUnitID = new System.Windows.Forms.TextBox();
            label10 = new System.Windows.Forms.Label();
            groupBox2 = new System.Windows.Forms.GroupBox();
            lstSampleSize = new System.Windows.Forms.ListBox();
            label12 = new System.Windows.Forms.Label();
            lstCountMode = new System.Windows.Forms.ListBox();
            label11 = new System.Windows.Forms.Label();
            groupBox1 = new System.Windows.Forms.GroupBox();
            chkLastMode = new System.Windows.Forms.CheckBox();
            txtStandbyDelay = new System.Windows.Forms.TextBox();
            lblStandbyDelay = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            lstPowerup = new System.Windows.Forms.ListBox();
            txtConsNbrStart = new System.Windows.Forms.TextBox();
            label9 = new System.Windows.Forms.Label();
            txtConsNbr = new System.Windows.Forms.TextBox();
            label8 = new System.Windows.Forms.Label();
            lstRegulatory = new System.Windows.Forms.ListBox();
            label6 = new System.Windows.Forms.Label();
            tabPage2 = new System.Windows.Forms.TabPage();
            lstWeighMode = new System.Windows.Forms.ListBox();
            lstAutoPrint = new System.Windows.Forms.ListBox();
            txtDisplayTime = new System.Windows.Forms.TextBox();
            txtSampleTime = new System.Windows.Forms.TextBox();
            lstAnimalMode = new System.Windows.Forms.ListBox();
            label5 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            ErrorProvider1 = new System.Windows.Forms.ErrorProvider(components);
            Panel1.SuspendLayout();
            Panel2.SuspendLayout();
            tabSections.SuspendLayout();
            TabPage1.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox1.SuspendLayout();
            tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(ErrorProvider1)).BeginInit();
            SuspendLayout();
            // 
            // Panel1
            // 
            Panel1.BackColor = System.Drawing.SystemColors.Control;
            Panel1.Controls.Add(lblTitle);
            resources.ApplyResources(Panel1, "Panel1");
            Panel1.Name = "Panel1";
            // 
            // lblTitle
            // 
            lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
            resources.ApplyResources(lblTitle, "lblTitle");
            lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            lblTitle.Name = "lblTitle";
            // 
            // Panel2
            // 
            resources.ApplyResources(Panel2, "Panel2");
            Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            Panel2.Controls.Add(tabSections);
            Panel2.Name = "Panel2";
            // 
            // tabSections
            // 
            tabSections.Controls.Add(TabPage1);
            tabSections.Controls.Add(tabPage2);
            resources.ApplyResources(tabSections, "tabSections");
            tabSections.Name = "tabSections";
            tabSections.SelectedIndex = 0;
            // 
            // TabPage1
            // 
            TabPage1.BackColor = System.Drawing.Color.Transparent;
            TabPage1.Controls.Add(txtUnitID);
            TabPage1.Controls.Add(label10);
            TabPage1.Controls.Add(groupBox2);
            TabPage1.Controls.Add(groupBox1);
            TabPage1.Controls.Add(txtConsNbrStart);
            TabPage1.Controls.Add(label9);
            TabPage1.Controls.Add(txtConsNbr);
            TabPage1.Controls.Add(label8);
            TabPage1.Controls.Add(lstRegulatory);
            TabPage1.Controls.Add(label6);
            resources.ApplyResources(TabPage1, "TabPage1");
            TabPage1.Name = "TabPage1";
            TabPage1.UseVisualStyleBackColor = true;
            // 
            // txtUnitID
            // 
            resources.ApplyResources(txtUnitID, "txtUnitID");
            txtUnitID.Name = "txtUnitID";
            txtUnitID.TextChanged += new System.EventHandler(this.txtUnitID_TextChanged);
            txtUnitID.Leave += new System.EventHandler(this.txtUnitID_Leave);
            txtUnitID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtUnitID_KeyPress);
            // 
            // label10
            // 
            label10.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(label10, "label10");
            label10.Name = "label10";
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(lstSampleSize);
            groupBox2.Controls.Add(label12);
            groupBox2.Controls.Add(lstCountMode);
            groupBox2.Controls.Add(label11);
            resources.ApplyResources(groupBox2, "groupBox2");
            groupBox2.Name = "groupBox2";
            groupBox2.TabStop = false;
            // 
            // lstSampleSize
            // 
            resources.ApplyResources(lstSampleSize, "lstSampleSize");
            lstSampleSize.Name = "lstSampleSize";
            lstSampleSize.SelectedIndexChanged += new System.EventHandler(this.lstSampleSize_SelectedIndexChanged);
            // 
            // label12
            // 
            label12.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(label12, "label12");
            label12.Name = "label12";
            // 
            // lstCountMode
            // 
            resources.ApplyResources(lstCountMode, "lstCountMode");
            lstCountMode.Name = "lstCountMode";
            lstCountMode.SelectedIndexChanged += new System.EventHandler(this.lstCountMode_SelectedIndexChanged);
            // 
            // label11
            // 
            label11.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(label11, "label11");
            label11.Name = "label11";
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(chkLastMode);
            groupBox1.Controls.Add(txtStandbyDelay);
            groupBox1.Controls.Add(lblStandbyDelay);
            groupBox1.Controls.Add(label7);
            groupBox1.Controls.Add(lstPowerup);
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            // 
            // chkLastMode
            // 
            chkLastMode.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(chkLastMode, "chkLastMode");
            chkLastMode.Name = "chkLastMode";
            chkLastMode.UseVisualStyleBackColor = false;
            chkLastMode.CheckedChanged += new System.EventHandler(this.chkLastMode_CheckedChanged);
            // 
            // txtStandbyDelay
            // 
            resources.ApplyResources(txtStandbyDelay, "txtStandbyDelay");
            txtStandbyDelay.Name = "txtStandbyDelay";
            txtStandbyDelay.TextChanged += new System.EventHandler(this.txtStandbyDelay_TextChanged);
            txtStandbyDelay.Leave += new System.EventHandler(this.txtStandbyDelay_Leave);
            txtStandbyDelay.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtStandbyDelay_KeyPress);
            // 
            // lblStandbyDelay
            // 
            resources.ApplyResources(lblStandbyDelay, "lblStandbyDelay");
            lblStandbyDelay.Name = "lblStandbyDelay";
            // 
            // label7
            // 
            label7.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(label7, "label7");
            label7.Name = "label7";
            // 
            // lstPowerup
            // 
            resources.ApplyResources(lstPowerup, "lstPowerup");
            lstPowerup.Name = "lstPowerup";
            lstPowerup.SelectedIndexChanged += new System.EventHandler(lstPowerup_SelectedIndexChanged);
            // 
            // txtConsNbrStart
            // 
            resources.ApplyResources(txtConsNbrStart, "txtConsNbrStart");
            txtConsNbrStart.Name = "txtConsNbrStart";
            txtConsNbrStart.TextChanged += new System.EventHandler(this.txtConsNbrStart_TextChanged);
            txtConsNbrStart.Leave += new System.EventHandler(this.txtConsNbrStart_Leave);
            txtConsNbrStart.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtConsNbrStart_KeyPress);
            // 
            // label9
            // 
            label9.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(label9, "label9");
            label9.Name = "label9";
            // 
            // txtConsNbr
            // 
            resources.ApplyResources(txtConsNbr, "txtConsNbr");
            txtConsNbr.Name = "txtConsNbr";
            txtConsNbr.TextChanged += new System.EventHandler(this.txtConsNbr_TextChanged);
            txtConsNbr.Leave += new System.EventHandler(this.txtConsNbr_Leave);
            txtConsNbr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtConsNbr_KeyPress);
            // 
            // label8
            // 
            label8.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(label8, "label8");
            label8.Name = "label8";
            // 
            // lstRegulatory
            // 
            resources.ApplyResources(lstRegulatory, "lstRegulatory");
            lstRegulatory.Name = "lstRegulatory";
            lstRegulatory.SelectedIndexChanged += new System.EventHandler(this.lstRegulatory_SelectedIndexChanged);
            // 
            // label6
            // 
            label6.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(label6, "label6");
            label6.Name = "label6";
            // 
            // tabPage2
            // 
            tabPage2.Controls.Add(lstWeighMode);
            tabPage2.Controls.Add(lstAutoPrint);
            tabPage2.Controls.Add(txtDisplayTime);
            tabPage2.Controls.Add(txtSampleTime);
            tabPage2.Controls.Add(lstAnimalMode);
            tabPage2.Controls.Add(label5);
            tabPage2.Controls.Add(label4);
            tabPage2.Controls.Add(label3);
            tabPage2.Controls.Add(label2);
            tabPage2.Controls.Add(label1);
            resources.ApplyResources(tabPage2, "tabPage2");
            tabPage2.Name = "tabPage2";
            tabPage2.UseVisualStyleBackColor = true;
            // 
            // lstWeighMode
            // 
            resources.ApplyResources(lstWeighMode, "lstWeighMode");
            lstWeighMode.Name = "lstWeighMode";
            lstWeighMode.SelectedIndexChanged += new System.EventHandler(this.lstWeighMode_SelectedIndexChanged);
            // 
            // lstAutoPrint
            // 
            resources.ApplyResources(lstAutoPrint, "lstAutoPrint");
            lstAutoPrint.Name = "lstAutoPrint";
            lstAutoPrint.SelectedIndexChanged += new System.EventHandler(this.lstAutoPrint_SelectedIndexChanged);
            // 
            // txtDisplayTime
            // 
            resources.ApplyResources(txtDisplayTime, "txtDisplayTime");
            txtDisplayTime.Name = "txtDisplayTime";
            txtDisplayTime.TextChanged += new System.EventHandler(this.txtDisplayTime_TextChanged);
            txtDisplayTime.Leave += new System.EventHandler(this.txtDisplayTime_Leave);
            // 
            // txtSampleTime
            // 
            resources.ApplyResources(txtSampleTime, "txtSampleTime");
            txtSampleTime.Name = "txtSampleTime";
            txtSampleTime.TextChanged += new System.EventHandler(this.txtSampleTime_TextChanged);
            txtSampleTime.Leave += new System.EventHandler(this.txtSampleTime_Leave);
            // 
            // lstAnimalMode
            // 
            resources.ApplyResources(lstAnimalMode, "lstAnimalMode");
            lstAnimalMode.Name = "lstAnimalMode";
            lstAnimalMode.SelectedIndexChanged += new System.EventHandler(this.lstAnimalMode_SelectedIndexChanged);
            // 
            // label5
            // 
            label5.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";
            // 
            // label4
            // 
            label4.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // label3
            // 
            label3.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // label2
            // 
            label2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // label1
            // 
            label1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // ErrorProvider1
            // 
            ErrorProvider1.ContainerControl = this;
            ErrorProvider1.DataMember = "";
            resources.ApplyResources(ErrorProvider1, "ErrorProvider1");
            // 
            // GeneralControl
            // 
            Controls.Add(Panel2);
            Controls.Add(Panel1);
            Name = "GeneralControl";
            resources.ApplyResources(this, "$this");
            Panel1.ResumeLayout(false);
            Panel2.ResumeLayout(false);
            tabSections.ResumeLayout(false);
            TabPage1.ResumeLayout(false);
            TabPage1.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            tabPage2.ResumeLayout(false);
            tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(ErrorProvider1)).EndInit();
            ResumeLayout(false);
        }

        #endregion

        internal System.Windows.Forms.Panel Panel1;
        internal System.Windows.Forms.Panel Panel2;
        internal Library.TileLabel lblTitle;
        internal System.Windows.Forms.TabControl tabSections;
        internal System.Windows.Forms.TabPage TabPage1;
        internal System.Windows.Forms.Label label8;
        internal System.Windows.Forms.TextBox txtConsNbr;
        internal System.Windows.Forms.Label label9;
        internal System.Windows.Forms.TextBox txtConsNbrStart;
        internal System.Windows.Forms.ListBox lstRegulatory;
        internal System.Windows.Forms.Label label6;
        private System.Windows.Forms.ErrorProvider ErrorProvider1;
        internal System.Windows.Forms.GroupBox groupBox1;
        internal System.Windows.Forms.ListBox lstPowerup;
        internal System.Windows.Forms.Label label7;
        internal System.Windows.Forms.GroupBox groupBox2;
        internal System.Windows.Forms.Label lblStandbyDelay;
        internal System.Windows.Forms.TextBox txtStandbyDelay;
        internal System.Windows.Forms.ListBox lstCountMode;
        internal System.Windows.Forms.Label label11;
        internal System.Windows.Forms.ListBox lstSampleSize;
        internal System.Windows.Forms.Label label12;
        internal System.Windows.Forms.TextBox txtUnitID;
        internal System.Windows.Forms.Label label10;
        internal System.Windows.Forms.CheckBox chkLastMode;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ListBox lstAnimalMode;
        private System.Windows.Forms.TextBox txtSampleTime;
        private System.Windows.Forms.TextBox txtDisplayTime;
        private System.Windows.Forms.ListBox lstAutoPrint;
        private System.Windows.Forms.ListBox lstWeighMode;
    }
}
