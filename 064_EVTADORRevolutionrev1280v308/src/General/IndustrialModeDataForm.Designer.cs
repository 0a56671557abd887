namespace EVTADOR.Revolution.rev1280.v308.General {
    partial class IndustrialModeDataForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing ) {
            if ( disposing && components != null ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            okButton = new System.Windows.Forms.Button();
            label1 = new System.Windows.Forms.Label();
            snapshot = new System.Windows.Forms.ComboBox();
            mtare = new System.Windows.Forms.ComboBox();
            label5 = new System.Windows.Forms.Label();
            resetButton = new System.Windows.Forms.Button();
            auditAgency = new System.Windows.Forms.ComboBox();
            label15 = new System.Windows.Forms.Label();
            zeroBaseList = new System.Windows.Forms.ComboBox();
            label16 = new System.Windows.Forms.Label();
            label22 = new System.Windows.Forms.Label();
            underloadLimit = new System.Windows.Forms.TextBox();
            errorProvider1 = new System.Windows.Forms.ErrorProvider( components );
            checkBox_RKTARE = new System.Windows.Forms.CheckBox();
            checkBox_RTARE = new System.Windows.Forms.CheckBox();
            checkBox_DISPLAYCOUNTBY = new System.Windows.Forms.CheckBox();
            checkBox_DISPLAYCAPACITY = new System.Windows.Forms.CheckBox();
            checkBox_PRINTPT = new System.Windows.Forms.CheckBox();
            checkBox_CTARE = new System.Windows.Forms.CheckBox();
            checkBox_AZTNET = new System.Windows.Forms.CheckBox();
            checkBox_NEGTOTAL = new System.Windows.Forms.CheckBox();
            checkBox_MANUALCLEARTARE = new System.Windows.Forms.CheckBox();
            checkBox_KTARE = new System.Windows.Forms.CheckBox();
            checkBox_NTARE = new System.Windows.Forms.CheckBox();
            checkBox_ZTARE = new System.Windows.Forms.CheckBox();
            checkBox_ZEROINMOTION = new System.Windows.Forms.CheckBox();
            checkBox_TAREINMOTION = new System.Windows.Forms.CheckBox();
            checkBox_PRTMOT = new System.Windows.Forms.CheckBox();
            checkBox_HTARE = new System.Windows.Forms.CheckBox();
            checkBox_PRTHLD = new System.Windows.Forms.CheckBox();
            checkBox_CHILDZT = new System.Windows.Forms.CheckBox();
            ( (System.ComponentModel.ISupportInitialize)( errorProvider1 ) ).BeginInit();
            SuspendLayout();
            // 
            // okButton
            // 
            okButton.Anchor = ( (System.Windows.Forms.AnchorStyles)( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) );
            okButton.Location = new System.Drawing.Point( 315, 384 );
            okButton.Name = "okButton";
            okButton.Size = new System.Drawing.Size( 88, 40 );
            okButton.TabIndex = 45;
            okButton.Text = "OK";
            okButton.Click += new System.EventHandler( okButton_Click );
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point( 7, 66 );
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size( 176, 16 );
            label1.TabIndex = 2;
            label1.Text = "Weight Source for Print";
            // 
            // snapshot
            // 
            snapshot.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            snapshot.Location = new System.Drawing.Point( 8, 83 );
            snapshot.Name = "snapshot";
            snapshot.Size = new System.Drawing.Size( 157, 21 );
            snapshot.TabIndex = 3;
            snapshot.SelectedIndexChanged += new System.EventHandler( snapshot_SelectedIndexChanged );
            // 
            // mtare
            // 
            mtare.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            mtare.Location = new System.Drawing.Point( 8, 189 );
            mtare.Name = "mtare";
            mtare.Size = new System.Drawing.Size( 157, 21 );
            mtare.TabIndex = 13;
            mtare.SelectedIndexChanged += new System.EventHandler( mtare_SelectedIndexChanged );
            // 
            // label5
            // 
            label5.Location = new System.Drawing.Point( 7, 172 );
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size( 176, 16 );
            label5.TabIndex = 12;
            label5.Text = "Multiple Tare Action";
            // 
            // resetButton
            // 
            resetButton.Anchor = ( (System.Windows.Forms.AnchorStyles)( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) );
            resetButton.Location = new System.Drawing.Point( 199, 384 );
            resetButton.Name = "resetButton";
            resetButton.Size = new System.Drawing.Size( 88, 40 );
            resetButton.TabIndex = 44;
            resetButton.Text = "Reset to Defaults";
            resetButton.Click += new System.EventHandler( resetButton_Click );
            // 
            // auditAgency
            // 
            auditAgency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            auditAgency.Location = new System.Drawing.Point( 8, 30 );
            auditAgency.Name = "auditAgency";
            auditAgency.Size = new System.Drawing.Size( 157, 21 );
            auditAgency.TabIndex = 1;
            auditAgency.SelectedIndexChanged += new System.EventHandler( auditAgency_SelectedIndexChanged );
            // 
            // label15
            // 
            label15.Location = new System.Drawing.Point( 7, 13 );
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size( 176, 16 );
            label15.TabIndex = 0;
            label15.Text = "Audit Agency";
            // 
            // zeroBaseList
            // 
            zeroBaseList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            zeroBaseList.Location = new System.Drawing.Point( 8, 136 );
            zeroBaseList.Name = "zeroBaseList";
            zeroBaseList.Size = new System.Drawing.Size( 157, 21 );
            zeroBaseList.TabIndex = 27;
            zeroBaseList.SelectedIndexChanged += new System.EventHandler( zeroBaseList_SelectedIndexChanged );
            // 
            // label16
            // 
            label16.Location = new System.Drawing.Point( 10, 119 );
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size( 171, 16 );
            label16.TabIndex = 26;
            label16.Text = "Overload Zero Base";
            // 
            // label22
            // 
            label22.Location = new System.Drawing.Point( 10, 225 );
            label22.Name = "label22";
            label22.Size = new System.Drawing.Size( 171, 16 );
            label22.TabIndex = 42;
            label22.Text = "Underload Limit (Display Divisions)";
            // 
            // underloadLimit
            // 
            underloadLimit.Location = new System.Drawing.Point( 8, 242 );
            underloadLimit.Name = "underloadLimit";
            underloadLimit.Size = new System.Drawing.Size( 157, 21 );
            underloadLimit.TabIndex = 43;
            underloadLimit.TextChanged += new System.EventHandler( underloadLimit_TextChanged );
            underloadLimit.Leave += new System.EventHandler( underloadLimit_Leave );
            // 
            // errorProvider1
            // 
            errorProvider1.ContainerControl = this;
            // 
            // checkBox_RKTARE
            // 
            checkBox_RKTARE.AutoSize = true;
            checkBox_RKTARE.Location = new System.Drawing.Point( 193, 292 );
            checkBox_RKTARE.Name = "checkBox_RKTARE";
            checkBox_RKTARE.Size = new System.Drawing.Size( 125, 17 );
            checkBox_RKTARE.TabIndex = 81;
            checkBox_RKTARE.Text = "Use Fine Keyed Tare";
            checkBox_RKTARE.UseVisualStyleBackColor = true;
            checkBox_RKTARE.CheckedChanged += new System.EventHandler( checkBox_RKTARE_CheckedChanged );
            // 
            // checkBox_RTARE
            // 
            checkBox_RTARE.AutoSize = true;
            checkBox_RTARE.Location = new System.Drawing.Point( 193, 272 );
            checkBox_RTARE.Name = "checkBox_RTARE";
            checkBox_RTARE.Size = new System.Drawing.Size( 150, 17 );
            checkBox_RTARE.TabIndex = 80;
            checkBox_RTARE.Text = "Use Fine Pushbutton Tare";
            checkBox_RTARE.UseVisualStyleBackColor = true;
            checkBox_RTARE.CheckedChanged += new System.EventHandler( checkBox_RTARE_CheckedChanged );
            // 
            // checkBox_DISPLAYCOUNTBY
            // 
            checkBox_DISPLAYCOUNTBY.AutoSize = true;
            checkBox_DISPLAYCOUNTBY.Location = new System.Drawing.Point( 193, 252 );
            checkBox_DISPLAYCOUNTBY.Name = "checkBox_DISPLAYCOUNTBY";
            checkBox_DISPLAYCOUNTBY.Size = new System.Drawing.Size( 151, 17 );
            checkBox_DISPLAYCOUNTBY.TabIndex = 79;
            checkBox_DISPLAYCOUNTBY.Text = "Show Count By on Display";
            checkBox_DISPLAYCOUNTBY.UseVisualStyleBackColor = true;
            checkBox_DISPLAYCOUNTBY.CheckedChanged += new System.EventHandler( checkBox_DISPLAYCOUNTBY_CheckedChanged );
            //
            // checkBox_DISPLAYCAPACITY
            // 
            checkBox_DISPLAYCAPACITY.AutoSize = true;
            checkBox_DISPLAYCAPACITY.Location = new System.Drawing.Point( 193, 232 );
            checkBox_DISPLAYCAPACITY.Name = "checkBox_DISPLAYCAPACITY";
            checkBox_DISPLAYCAPACITY.Size = new System.Drawing.Size( 168, 17 );
            checkBox_DISPLAYCAPACITY.TabIndex = 78;
            checkBox_DISPLAYCAPACITY.Text = "Show the Capacity on Display";
            checkBox_DISPLAYCAPACITY.UseVisualStyleBackColor = true;
            checkBox_DISPLAYCAPACITY.CheckedChanged += new System.EventHandler( checkBox_DISPLAYCAPACITY_CheckedChanged );
            //
            // checkBox_PRINTPT
            // 
            checkBox_PRINTPT.AutoSize = true;
            checkBox_PRINTPT.Location = new System.Drawing.Point( 193, 212 );
            checkBox_PRINTPT.Name = "checkBox_PRINTPT";
            checkBox_PRINTPT.Size = new System.Drawing.Size( 172, 17 );
            checkBox_PRINTPT.TabIndex = 77;
            checkBox_PRINTPT.Text = "Add PT to Keyed Tare Printout";
            checkBox_PRINTPT.UseVisualStyleBackColor = true;
            checkBox_PRINTPT.CheckedChanged += new System.EventHandler( checkBox_PRINTPT_CheckedChanged ); 
            // 
            // checkBox_CTARE
            // 
            checkBox_CTARE.AutoSize = true;
            checkBox_CTARE.Location = new System.Drawing.Point( 193, 192 );
            checkBox_CTARE.Name = "checkBox_CTARE";
            checkBox_CTARE.Size = new System.Drawing.Size( 175, 17 );
            checkBox_CTARE.TabIndex = 76;
            checkBox_CTARE.Text = "Clear Tare/Accum from Keypad";
            checkBox_CTARE.UseVisualStyleBackColor = true;
            checkBox_CTARE.CheckedChanged += new System.EventHandler( checkBox_CTARE_CheckedChanged );
            //
            // checkBox_AZTNET
            // 
            checkBox_AZTNET.AutoSize = true;
            checkBox_AZTNET.Location = new System.Drawing.Point( 193, 172 );
            checkBox_AZTNET.Name = "checkBox_AZTNET";
            checkBox_AZTNET.Size = new System.Drawing.Size( 178, 17 );
            checkBox_AZTNET.TabIndex = 75;
            checkBox_AZTNET.Text = "Auto-Zero Tracking on Net Zero";
            checkBox_AZTNET.UseVisualStyleBackColor = true;
            checkBox_AZTNET.CheckedChanged += new System.EventHandler( checkBox_AZTNET_CheckedChanged );
            //
            // checkBox_NEGTOTAL
            // 
            checkBox_NEGTOTAL.AutoSize = true;
            checkBox_NEGTOTAL.Location = new System.Drawing.Point( 193, 152 );
            checkBox_NEGTOTAL.Name = "checkBox_NEGTOTAL";
            checkBox_NEGTOTAL.Size = new System.Drawing.Size( 166, 17 );
            checkBox_NEGTOTAL.TabIndex = 74;
            checkBox_NEGTOTAL.Text = "Allow Negative Total Weights";
            checkBox_NEGTOTAL.UseVisualStyleBackColor = true;
            checkBox_NEGTOTAL.CheckedChanged += new System.EventHandler( checkBox_NEGTOTAL_CheckedChanged );
            //
            // checkBox_MANUALCLEARTARE
            // 
            checkBox_MANUALCLEARTARE.AutoSize = true;
            checkBox_MANUALCLEARTARE.Location = new System.Drawing.Point( 193, 132 );
            checkBox_MANUALCLEARTARE.Name = "checkBox_MANUALCLEARTARE";
            checkBox_MANUALCLEARTARE.Size = new System.Drawing.Size( 141, 17 );
            checkBox_MANUALCLEARTARE.TabIndex = 73;
            checkBox_MANUALCLEARTARE.Text = "Allow Manual Clear Tare";
            checkBox_MANUALCLEARTARE.UseVisualStyleBackColor = true;
            checkBox_MANUALCLEARTARE.CheckedChanged += new System.EventHandler( checkBox_MANUALCLEARTARE_CheckedChanged );
            // 
            // checkBox_KTARE
            // 
            checkBox_KTARE.AutoSize = true;
            checkBox_KTARE.Location = new System.Drawing.Point( 193, 112 );
            checkBox_KTARE.Name = "checkBox_KTARE";
            checkBox_KTARE.Size = new System.Drawing.Size( 151, 17 );
            checkBox_KTARE.TabIndex = 72;
            checkBox_KTARE.Text = "Always Allow Keyed Tares";
            checkBox_KTARE.UseVisualStyleBackColor = true;
            checkBox_KTARE.CheckedChanged += new System.EventHandler( checkBox_KTARE_CheckedChanged );
            //
            // checkBox_NTARE
            // 
            checkBox_NTARE.AutoSize = true;
            checkBox_NTARE.Location = new System.Drawing.Point( 193, 92 );
            checkBox_NTARE.Name = "checkBox_NTARE";
            checkBox_NTARE.Size = new System.Drawing.Size( 148, 17 );
            checkBox_NTARE.TabIndex = 71;
            checkBox_NTARE.Text = "Allow Zero/Negative Tare";
            checkBox_NTARE.UseVisualStyleBackColor = true;
            checkBox_NTARE.CheckedChanged += new System.EventHandler( checkBox_NTARE_CheckedChanged );
            // 
            // checkBox_ZTARE
            // 
            checkBox_ZTARE.AutoSize = true;
            checkBox_ZTARE.Location = new System.Drawing.Point( 193, 72 );
            checkBox_ZTARE.Name = "checkBox_ZTARE";
            checkBox_ZTARE.Size = new System.Drawing.Size( 130, 17 );
            checkBox_ZTARE.TabIndex = 70;
            checkBox_ZTARE.Text = "Remove Tare on Zero";
            checkBox_ZTARE.UseVisualStyleBackColor = true;
            checkBox_ZTARE.CheckedChanged += new System.EventHandler( checkBox_ZTARE_CheckedChanged );
            //
            // checkBox_ZEROINMOTION
            // 
            checkBox_ZEROINMOTION.AutoSize = true;
            checkBox_ZEROINMOTION.Location = new System.Drawing.Point( 193, 52 );
            checkBox_ZEROINMOTION.Name = "checkBox_ZEROINMOTION";
            checkBox_ZEROINMOTION.Size = new System.Drawing.Size( 122, 17 );
            checkBox_ZEROINMOTION.TabIndex = 69;
            checkBox_ZEROINMOTION.Text = "Allow Zero in Motion";
            checkBox_ZEROINMOTION.UseVisualStyleBackColor = true;
            checkBox_ZEROINMOTION.CheckedChanged += new System.EventHandler( checkBox_ZEROINMOTION_CheckedChanged );
            //
            // checkBox_TAREINMOTION
            // 
            checkBox_TAREINMOTION.AutoSize = true;
            checkBox_TAREINMOTION.Location = new System.Drawing.Point( 193, 32 );
            checkBox_TAREINMOTION.Name = "checkBox_TAREINMOTION";
            checkBox_TAREINMOTION.Size = new System.Drawing.Size( 122, 17 );
            checkBox_TAREINMOTION.TabIndex = 68;
            checkBox_TAREINMOTION.Text = "Allow Tare in Motion";
            checkBox_TAREINMOTION.UseVisualStyleBackColor = true;
            checkBox_TAREINMOTION.CheckedChanged += new System.EventHandler( checkBox_TAREINMOTION_CheckedChanged );
            // 
            // checkBox_PRTMOT
            // 
            checkBox_PRTMOT.AutoSize = true;
            checkBox_PRTMOT.Location = new System.Drawing.Point( 193, 12 );
            checkBox_PRTMOT.Name = "checkBox_PRTMOT";
            checkBox_PRTMOT.Size = new System.Drawing.Size( 122, 17 );
            checkBox_PRTMOT.TabIndex = 67;
            checkBox_PRTMOT.Text = "Allow Print in Motion";
            checkBox_PRTMOT.UseVisualStyleBackColor = true;
            checkBox_PRTMOT.CheckedChanged += new System.EventHandler( checkBox_PRTMOT_CheckedChanged );
            // 
            //  checkBox_HTARE
            // 
            checkBox_HTARE.AutoSize = true;
            checkBox_HTARE.Location = new System.Drawing.Point( 193, 312 );
            checkBox_HTARE.Name = "checkBox_HTARE";
            checkBox_HTARE.Size = new System.Drawing.Size( 170, 17 );
            checkBox_HTARE.TabIndex = 82;
            checkBox_HTARE.Text = "Allow Tare during Display Hold";
            checkBox_HTARE.UseVisualStyleBackColor = true;
            checkBox_HTARE.CheckedChanged += new System.EventHandler( checkBox_HTARE_CheckedChanged );
            // 
            // checkBox_PRTHLD
            // 
            checkBox_PRTHLD.AutoSize = true;
            checkBox_PRTHLD.Location = new System.Drawing.Point( 193, 332 );
            checkBox_PRTHLD.Name = "checkBox_PRTHLD";
            checkBox_PRTHLD.Size = new System.Drawing.Size( 170, 17 );
            checkBox_PRTHLD.TabIndex = 83;
            checkBox_PRTHLD.Text = "Allow Print during Display Hold";
            checkBox_PRTHLD.UseVisualStyleBackColor = true;
            checkBox_PRTHLD.CheckedChanged += new System.EventHandler( checkBox_PRTHLD_CheckedChanged );
            // 
            // checkBox_CHILDZT
            // 
            checkBox_CHILDZT.AutoSize = true;
            checkBox_CHILDZT.Location = new System.Drawing.Point( 193, 352 );
            checkBox_CHILDZT.Name = "checkBox_CHILDZT";
            checkBox_CHILDZT.Size = new System.Drawing.Size( 220, 17 );
            checkBox_CHILDZT.TabIndex = 84;
            checkBox_CHILDZT.Text = "Clear Tare from Source Scale Separately";
            checkBox_CHILDZT.UseVisualStyleBackColor = true;
            checkBox_CHILDZT.CheckedChanged += new System.EventHandler( checkBox_CHILDZT_CheckedChanged );
            // 
            // IndustrialModeDataForm
            // 
            AcceptButton = okButton;
            AutoScaleBaseSize = new System.Drawing.Size( 5, 14 );
            ClientSize = new System.Drawing.Size( 420, 434 );
            Controls.Add( checkBox_CHILDZT );
            Controls.Add( checkBox_PRTHLD );
            Controls.Add( checkBox_HTARE );
            Controls.Add( checkBox_RKTARE );
            Controls.Add( checkBox_RTARE );
            Controls.Add( checkBox_DISPLAYCOUNTBY );
            Controls.Add( checkBox_DISPLAYCAPACITY );
            Controls.Add( checkBox_PRINTPT );
            Controls.Add( checkBox_CTARE );
            Controls.Add( checkBox_AZTNET );
            Controls.Add( checkBox_NEGTOTAL );
            Controls.Add( checkBox_MANUALCLEARTARE );
            Controls.Add( checkBox_KTARE );
            Controls.Add( checkBox_NTARE );
            Controls.Add( checkBox_ZTARE );
            Controls.Add( checkBox_ZEROINMOTION );
            Controls.Add( checkBox_TAREINMOTION );
            Controls.Add( checkBox_PRTMOT );
            Controls.Add( underloadLimit );
            Controls.Add( label22 );
            Controls.Add( zeroBaseList );
            Controls.Add( label16 );
            Controls.Add( auditAgency );
            Controls.Add( label15 );
            Controls.Add( resetButton );
            Controls.Add( mtare );
            Controls.Add( label5 );
            Controls.Add( snapshot );
            Controls.Add( label1 );
            Controls.Add( okButton );
            Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MaximumSize = new System.Drawing.Size( 436, 473 );
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size( 436, 473 );
            Name = "IndustrialModeDataForm";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Industrial Mode Configuration";
            ( (System.ComponentModel.ISupportInitialize)( errorProvider1 ) ).EndInit();
            ResumeLayout( false );
            PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox auditAgency;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox mtare;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button resetButton;
        private System.Windows.Forms.ComboBox snapshot;
        private System.Windows.Forms.ComboBox zeroBaseList;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox underloadLimit;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.CheckBox checkBox_RKTARE;
        private System.Windows.Forms.CheckBox checkBox_RTARE;
        private System.Windows.Forms.CheckBox checkBox_DISPLAYCOUNTBY;
        private System.Windows.Forms.CheckBox checkBox_DISPLAYCAPACITY;
        private System.Windows.Forms.CheckBox checkBox_PRINTPT;
        private System.Windows.Forms.CheckBox checkBox_CTARE;
        private System.Windows.Forms.CheckBox checkBox_AZTNET;
        private System.Windows.Forms.CheckBox checkBox_NEGTOTAL;
        private System.Windows.Forms.CheckBox checkBox_MANUALCLEARTARE;
        private System.Windows.Forms.CheckBox checkBox_KTARE;
        private System.Windows.Forms.CheckBox checkBox_NTARE;
        private System.Windows.Forms.CheckBox checkBox_ZTARE;
        private System.Windows.Forms.CheckBox checkBox_ZEROINMOTION;
        private System.Windows.Forms.CheckBox checkBox_TAREINMOTION;
        private System.Windows.Forms.CheckBox checkBox_PRTMOT;
        private System.Windows.Forms.CheckBox checkBox_CHILDZT;
        private System.Windows.Forms.CheckBox checkBox_PRTHLD;
        private System.Windows.Forms.CheckBox checkBox_HTARE;
    }
}
