using EVTADOR.Revolution.rev1280.v308.Base;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev1280.v308
{
    partial class ImportFileForm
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.chkScales = new System.Windows.Forms.CheckBox();
            this.chkComm = new System.Windows.Forms.CheckBox();
            this.chkFeatures = new System.Windows.Forms.CheckBox();
            this.chkDIO = new System.Windows.Forms.CheckBox();
            this.chkAnalogOut = new System.Windows.Forms.CheckBox();
            this.chkSetpoints = new System.Windows.Forms.CheckBox();
            this.chkFieldbus = new System.Windows.Forms.CheckBox();
            this.chkTickets = new System.Windows.Forms.CheckBox();
            this.chkWidgets = new System.Windows.Forms.CheckBox();
            this.btnImportAll = new System.Windows.Forms.Button();
            this.chkDatabase = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 11.25F);
            this.lblTitle.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.lblTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(336, 40);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Import 920i File";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnImport
            // 
            this.btnImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnImport.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnImport.Location = new System.Drawing.Point(12, 177);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(88, 32);
            this.btnImport.TabIndex = 11;
            this.btnImport.Text = "&Import";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnClose.Location = new System.Drawing.Point(236, 177);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(88, 32);
            this.btnClose.TabIndex = 13;
            this.btnClose.Text = "&Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // chkScales
            // 
            this.chkScales.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkScales.Location = new System.Drawing.Point(22, 58);
            this.chkScales.Name = "chkScales";
            this.chkScales.Size = new System.Drawing.Size(147, 19);
            this.chkScales.TabIndex = 1;
            this.chkScales.Text = "&Scales";
            // 
            // chkComm
            // 
            this.chkComm.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkComm.Location = new System.Drawing.Point(22, 80);
            this.chkComm.Name = "chkComm";
            this.chkComm.Size = new System.Drawing.Size(147, 19);
            this.chkComm.TabIndex = 2;
            this.chkComm.Text = "&Communications";
            // 
            // chkFeatures
            // 
            this.chkFeatures.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkFeatures.Location = new System.Drawing.Point(22, 102);
            this.chkFeatures.Name = "chkFeatures";
            this.chkFeatures.Size = new System.Drawing.Size(147, 19);
            this.chkFeatures.TabIndex = 3;
            this.chkFeatures.Text = "&Features";
            // 
            // chkDIO
            // 
            this.chkDIO.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkDIO.Location = new System.Drawing.Point(22, 124);
            this.chkDIO.Name = "chkDIO";
            this.chkDIO.Size = new System.Drawing.Size(147, 19);
            this.chkDIO.TabIndex = 4;
            this.chkDIO.Text = "&Digital I/O";
            // 
            // chkAnalogOut
            // 
            this.chkAnalogOut.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkAnalogOut.Location = new System.Drawing.Point(22, 146);
            this.chkAnalogOut.Name = "chkAnalogOut";
            this.chkAnalogOut.Size = new System.Drawing.Size(147, 19);
            this.chkAnalogOut.TabIndex = 5;
            this.chkAnalogOut.Text = "&Analog Outputs";
            // 
            // chkSetpoints
            // 
            this.chkSetpoints.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkSetpoints.Location = new System.Drawing.Point(175, 146);
            this.chkSetpoints.Name = "chkSetpoints";
            this.chkSetpoints.Size = new System.Drawing.Size(147, 19);
            this.chkSetpoints.TabIndex = 10;
            this.chkSetpoints.Text = "&Setpoints";
            // 
            // chkFieldbus
            // 
            this.chkFieldbus.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkFieldbus.Location = new System.Drawing.Point(175, 80);
            this.chkFieldbus.Name = "chkFieldbus";
            this.chkFieldbus.Size = new System.Drawing.Size(147, 19);
            this.chkFieldbus.TabIndex = 7;
            this.chkFieldbus.Text = "&Fieldbus";
            // 
            // chkTickets
            // 
            this.chkTickets.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkTickets.Location = new System.Drawing.Point(175, 102);
            this.chkTickets.Name = "chkTickets";
            this.chkTickets.Size = new System.Drawing.Size(147, 19);
            this.chkTickets.TabIndex = 8;
            this.chkTickets.Text = "&Tickets";
            // 
            // chkWidgets
            // 
            this.chkWidgets.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkWidgets.Location = new System.Drawing.Point(175, 124);
            this.chkWidgets.Name = "chkWidgets";
            this.chkWidgets.Size = new System.Drawing.Size(147, 19);
            this.chkWidgets.TabIndex = 9;
            this.chkWidgets.Text = "&Widgets";
            // 
            // btnImportAll
            // 
            this.btnImportAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnImportAll.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnImportAll.Location = new System.Drawing.Point(124, 177);
            this.btnImportAll.Name = "btnImportAll";
            this.btnImportAll.Size = new System.Drawing.Size(88, 32);
            this.btnImportAll.TabIndex = 12;
            this.btnImportAll.Text = "&Import All";
            this.btnImportAll.Click += new System.EventHandler(this.btnImportAll_Click);
            // 
            // chkDatabase
            // 
            this.chkDatabase.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkDatabase.Location = new System.Drawing.Point(175, 58);
            this.chkDatabase.Name = "chkDatabase";
            this.chkDatabase.Size = new System.Drawing.Size(147, 19);
            this.chkDatabase.TabIndex = 6;
            this.chkDatabase.Text = "&Database";
            // 
            // ImportFileForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(336, 221);
            this.ControlBox = false;
            this.Controls.Add(this.chkDatabase);
            this.Controls.Add(this.btnImportAll);
            this.Controls.Add(this.chkWidgets);
            this.Controls.Add(this.chkTickets);
            this.Controls.Add(this.chkFieldbus);
            this.Controls.Add(this.chkSetpoints);
            this.Controls.Add(this.chkAnalogOut);
            this.Controls.Add(this.chkDIO);
            this.Controls.Add(this.chkFeatures);
            this.Controls.Add(this.chkComm);
            this.Controls.Add(this.chkScales);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.lblTitle);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportFileForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import";
            this.ResumeLayout(false);

        }

        #endregion

        internal TileLabel lblTitle;
        internal System.Windows.Forms.Button btnImport;
        internal System.Windows.Forms.Button btnClose;
        internal System.Windows.Forms.CheckBox chkScales;
        internal System.Windows.Forms.CheckBox chkComm;
        internal System.Windows.Forms.CheckBox chkFeatures;
        internal System.Windows.Forms.CheckBox chkDIO;
        internal System.Windows.Forms.CheckBox chkAnalogOut;
        internal System.Windows.Forms.CheckBox chkSetpoints;
        internal System.Windows.Forms.CheckBox chkFieldbus;
        internal System.Windows.Forms.CheckBox chkTickets;
        internal System.Windows.Forms.CheckBox chkWidgets;
        internal System.Windows.Forms.Button btnImportAll;
        internal System.Windows.Forms.CheckBox chkDatabase;
    }
}
