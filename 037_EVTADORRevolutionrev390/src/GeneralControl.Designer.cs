namespace EVTADOR.Revolution.rev390
{
    partial class GeneralControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_Settings.SettingsChanged -= new Library.AppSettings.SettingsChangedEventHandler(SettingsChanged);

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralControl));
            this.Panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            this.Panel2 = new System.Windows.Forms.Panel();
            this.tabSections = new System.Windows.Forms.TabControl();
            this.TabPage1 = new System.Windows.Forms.TabPage();
            this.txtUnitID = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lstSampleSize = new System.Windows.Forms.ListBox();
            this.label12 = new System.Windows.Forms.Label();
            this.lstCountMode = new System.Windows.Forms.ListBox();
            this.label11 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkLastMode = new System.Windows.Forms.CheckBox();
            this.txtStandbyDelay = new System.Windows.Forms.TextBox();
            this.lblStandbyDelay = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lstPowerup = new System.Windows.Forms.ListBox();
            this.txtConsNbrStart = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtConsNbr = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.lstRegulatory = new System.Windows.Forms.ListBox();
            this.label6 = new System.Windows.Forms.Label();
            this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(components);
            this.Panel1.SuspendLayout();
            this.Panel2.SuspendLayout();
            this.tabSections.SuspendLayout();
            this.TabPage1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).BeginInit();
            this.SuspendLayout();            
            // 
            // Panel1
            // 
            this.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.Panel1.Controls.Add(this.lblTitle);
            resources.ApplyResources(this.Panel1, "Panel1");
            this.Panel1.Name = "Panel1";
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblTitle.Name = "lblTitle";
            // 
            // Panel2
            // 
            resources.ApplyResources(this.Panel2, "Panel2");
            this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Panel2.Controls.Add(this.tabSections);
            this.Panel2.Name = "Panel2";
            // 
            // tabSections
            // 
            this.tabSections.Controls.Add(this.TabPage1);
            resources.ApplyResources(this.tabSections, "tabSections");
            this.tabSections.Name = "tabSections";
            this.tabSections.SelectedIndex = 0;            
            //
            // TabPage1
            // 
            this.TabPage1.BackColor = System.Drawing.Color.Transparent;
            this.TabPage1.Controls.Add(this.txtUnitID);
            this.TabPage1.Controls.Add(this.label10);
            this.TabPage1.Controls.Add(this.groupBox2);
            this.TabPage1.Controls.Add(this.groupBox1);
            this.TabPage1.Controls.Add(this.txtConsNbrStart);
            this.TabPage1.Controls.Add(this.label9);
            this.TabPage1.Controls.Add(this.txtConsNbr);
            this.TabPage1.Controls.Add(this.label8);
            this.TabPage1.Controls.Add(this.lstRegulatory);
            this.TabPage1.Controls.Add(this.label6);
            resources.ApplyResources(this.TabPage1, "TabPage1");
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.UseVisualStyleBackColor = true;
            // 
            // txtUnitID
            // 
            resources.ApplyResources(this.txtUnitID, "txtUnitID");
            this.txtUnitID.Name = "txtUnitID";
            this.txtUnitID.TextChanged += new System.EventHandler(this.txtUnitID_TextChanged);
            this.txtUnitID.Leave += new System.EventHandler(this.txtUnitID_Leave);
            this.txtUnitID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtUnitID_KeyPress);            
            //
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lstSampleSize);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.lstCountMode);
            this.groupBox2.Controls.Add(this.label11);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // lstSampleSize
            // 
            resources.ApplyResources(this.lstSampleSize, "lstSampleSize");
            this.lstSampleSize.Name = "lstSampleSize";
            this.lstSampleSize.SelectedIndexChanged += new System.EventHandler(this.lstSampleSize_SelectedIndexChanged);
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // lstCountMode
            // 
            resources.ApplyResources(this.lstCountMode, "lstCountMode");
            this.lstCountMode.Name = "lstCountMode";
            this.lstCountMode.SelectedIndexChanged += new System.EventHandler(this.lstCountMode_SelectedIndexChanged);
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkLastMode);
            this.groupBox1.Controls.Add(this.txtStandbyDelay);
            this.groupBox1.Controls.Add(this.lblStandbyDelay);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.lstPowerup);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // chkLastMode
            // 
            this.chkLastMode.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.chkLastMode, "chkLastMode");
            this.chkLastMode.Name = "chkLastMode";
            this.chkLastMode.UseVisualStyleBackColor = false;
            this.chkLastMode.CheckedChanged += new System.EventHandler(this.chkLastMode_CheckedChanged);
            // 
            // txtStandbyDelay
            // 
            resources.ApplyResources(this.txtStandbyDelay, "txtStandbyDelay");
            this.txtStandbyDelay.Name = "txtStandbyDelay";
            this.txtStandbyDelay.TextChanged += new System.EventHandler(this.txtStandbyDelay_TextChanged);
            this.txtStandbyDelay.Leave += new System.EventHandler(this.txtStandbyDelay_Leave);
            this.txtStandbyDelay.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtStandbyDelay_KeyPress);
            // 
            // lblStandbyDelay
            // 
            resources.ApplyResources(this.lblStandbyDelay, "lblStandbyDelay");
            this.lblStandbyDelay.Name = "lblStandbyDelay";
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // lstPowerup
            // 
            resources.ApplyResources(this.lstPowerup, "lstPowerup");
            this.lstPowerup.Name = "lstPowerup";
            this.lstPowerup.SelectedIndexChanged += new System.EventHandler(this.lstPowerup_SelectedIndexChanged);
            // 
            // txtConsNbrStart
            // 
            resources.ApplyResources(this.txtConsNbrStart, "txtConsNbrStart");
            this.txtConsNbrStart.Name = "txtConsNbrStart";
            this.txtConsNbrStart.TextChanged += new System.EventHandler(this.txtConsNbrStart_TextChanged);
            this.txtConsNbrStart.Leave += new System.EventHandler(this.txtConsNbrStart_Leave);
            this.txtConsNbrStart.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtConsNbrStart_KeyPress);
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // txtConsNbr
            // 
            resources.ApplyResources(this.txtConsNbr, "txtConsNbr");
            this.txtConsNbr.Name = "txtConsNbr";
            this.txtConsNbr.TextChanged += new System.EventHandler(this.txtConsNbr_TextChanged);
            this.txtConsNbr.Leave += new System.EventHandler(this.txtConsNbr_Leave);
            this.txtConsNbr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtConsNbr_KeyPress);
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // lstRegulatory
            // 
            resources.ApplyResources(this.lstRegulatory, "lstRegulatory");
            this.lstRegulatory.Name = "lstRegulatory";
            this.lstRegulatory.SelectedIndexChanged += new System.EventHandler(this.lstRegulatory_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";            
            // 
            // ErrorProvider1
            // 
            this.ErrorProvider1.ContainerControl = this;
            this.ErrorProvider1.DataMember = "";            
            resources.ApplyResources(this.ErrorProvider1, "ErrorProvider1");            
            // 
            // GeneralControl
            // 
            this.Controls.Add(this.Panel2);
            this.Controls.Add(this.Panel1);
            this.Name = "GeneralControl";
            resources.ApplyResources(this, "$this");
            this.Panel1.ResumeLayout(false);
            this.Panel2.ResumeLayout(false);
            this.tabSections.ResumeLayout(false);
            this.TabPage1.ResumeLayout(false);
            this.TabPage1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        internal System.Windows.Forms.Panel Panel1;
        internal System.Windows.Forms.Panel Panel2;
        private System.Windows.Forms.ErrorProvider ErrorProvider1;
        internal Library.TileLabel lblTitle;
        internal System.Windows.Forms.TabControl tabSections;
        internal System.Windows.Forms.TabPage TabPage1;
        internal System.Windows.Forms.Label label8;
        internal System.Windows.Forms.TextBox txtConsNbr;
        internal System.Windows.Forms.Label label9;
        internal System.Windows.Forms.TextBox txtConsNbrStart;
        internal System.Windows.Forms.ListBox lstRegulatory;
        internal System.Windows.Forms.Label label6;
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
    }
}
