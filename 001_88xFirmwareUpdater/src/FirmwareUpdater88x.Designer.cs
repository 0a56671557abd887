namespace _88xFirmwareUpdater
{
    partial class FirmwareUpdater88x
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.IO.Ports.SerialPort SerialPort;
        private System.Windows.Forms.Label Box_Title;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox Box_S19File;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox Box_CommPort;
        private System.Windows.Forms.Label Box_Status;
        private System.Windows.Forms.Button button_Browse;
        private System.Windows.Forms.Button button_Program;
        private System.Windows.Forms.Button button_Close;
        private System.Windows.Forms.Label Box_Version;
        private System.Windows.Forms.Label Box_Instructions;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label Box_Warning;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FirmwareUpdater88x));
            this.Box_Title = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.Box_S19File = new System.Windows.Forms.TextBox();
            this.Box_CommPort = new System.Windows.Forms.ComboBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.Box_Status = new System.Windows.Forms.Label();
            this.button_Browse = new System.Windows.Forms.Button();
            this.button_Program = new System.Windows.Forms.Button();
            this.button_Close = new System.Windows.Forms.Button();
            this.Box_Version = new System.Windows.Forms.Label();
            this.Box_Instructions = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.Box_Warning = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Box_Title
            // 
            this.Box_Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Box_Title.ForeColor = System.Drawing.Color.DarkBlue;
            this.Box_Title.Location = new System.Drawing.Point(15, 1);
            this.Box_Title.Name = "Box_Title";
            this.Box_Title.Size = new System.Drawing.Size(557, 34);
            this.Box_Title.TabIndex = 18;
            this.Box_Title.Text = "88x Update Instructions";
            this.Box_Title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.Box_S19File);
            this.panel1.Controls.Add(this.Box_CommPort);
            this.panel1.Controls.Add(this.progressBar1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.Box_Status);
            this.panel1.Controls.Add(this.button_Browse);
            this.panel1.Controls.Add(this.button_Program);
            this.panel1.Location = new System.Drawing.Point(13, 253);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(559, 187);
            this.panel1.TabIndex = 21;
            // 
            // Box_S19File
            // 
            this.Box_S19File.BackColor = System.Drawing.Color.White;
            this.Box_S19File.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Box_S19File.ForeColor = System.Drawing.Color.Black;
            this.Box_S19File.Location = new System.Drawing.Point(96, 45);
            this.Box_S19File.Name = "Box_S19File";
            this.Box_S19File.Size = new System.Drawing.Size(403, 23);
            this.Box_S19File.TabIndex = 6;
            // 
            // Box_CommPort
            // 
            this.Box_CommPort.BackColor = System.Drawing.Color.White;
            this.Box_CommPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Box_CommPort.ForeColor = System.Drawing.Color.Black;
            this.Box_CommPort.FormattingEnabled = true;
            this.Box_CommPort.Location = new System.Drawing.Point(96, 11);
            this.Box_CommPort.Name = "Box_CommPort";
            this.Box_CommPort.Size = new System.Drawing.Size(121, 28);
            this.Box_CommPort.Sorted = true;
            this.Box_CommPort.TabIndex = 4;
            // 
            // progressBar1
            // 
            this.progressBar1.ForeColor = System.Drawing.Color.LimeGreen;
            this.progressBar1.Location = new System.Drawing.Point(72, 157);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(479, 13);
            this.progressBar1.Step = 1;
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar1.TabIndex = 12;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(-5, 147);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 29);
            this.label1.TabIndex = 11;
            this.label1.Text = "Progress:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(-3, 118);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(75, 28);
            this.label5.TabIndex = 10;
            this.label5.Text = "Status:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(-3, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 28);
            this.label2.TabIndex = 1;
            this.label2.Text = "Comm Port:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(-9, 47);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(105, 20);
            this.label3.TabIndex = 2;
            this.label3.Text = "Update File:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Box_Status
            // 
            this.Box_Status.BackColor = System.Drawing.Color.Gainsboro;
            this.Box_Status.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Box_Status.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Box_Status.ForeColor = System.Drawing.Color.Black;
            this.Box_Status.Location = new System.Drawing.Point(72, 118);
            this.Box_Status.Name = "Box_Status";
            this.Box_Status.Size = new System.Drawing.Size(479, 28);
            this.Box_Status.TabIndex = 9;
            this.Box_Status.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button_Browse
            // 
            this.button_Browse.BackColor = System.Drawing.Color.White;
            this.button_Browse.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Browse.ForeColor = System.Drawing.Color.Black;
            this.button_Browse.Location = new System.Drawing.Point(505, 44);
            this.button_Browse.Name = "button_Browse";
            this.button_Browse.Size = new System.Drawing.Size(46, 26);
            this.button_Browse.TabIndex = 7;
            this.button_Browse.Text = "...";
            this.button_Browse.UseVisualStyleBackColor = false;
            this.button_Browse.Click += new System.EventHandler(this.button_Browse_Click);
            // 
            // button_Program
            // 
            this.button_Program.BackColor = System.Drawing.Color.White;
            this.button_Program.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Program.ForeColor = System.Drawing.Color.Black;
            this.button_Program.Location = new System.Drawing.Point(201, 76);
            this.button_Program.Name = "button_Program";
            this.button_Program.Size = new System.Drawing.Size(179, 34);
            this.button_Program.TabIndex = 8;
            this.button_Program.Text = "Update";
            this.button_Program.UseVisualStyleBackColor = false;
            this.button_Program.Click += new System.EventHandler(this.button_Program_Click);
            // 
            // button_Close
            // 
            this.button_Close.BackColor = System.Drawing.Color.White;
            this.button_Close.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Close.ForeColor = System.Drawing.Color.Black;
            this.button_Close.Location = new System.Drawing.Point(475, 446);
            this.button_Close.Name = "button_Close";
            this.button_Close.Size = new System.Drawing.Size(98, 24);
            this.button_Close.TabIndex = 20;
            this.button_Close.Text = "Close";
            this.button_Close.UseVisualStyleBackColor = false;
            this.button_Close.Click += new System.EventHandler(this.button_Close_Click);
            // 
            // Box_Version
            // 
            this.Box_Version.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Box_Version.Location = new System.Drawing.Point(8, 447);
            this.Box_Version.Name = "Box_Version";
            this.Box_Version.Size = new System.Drawing.Size(265, 20);
            this.Box_Version.TabIndex = 19;
            this.Box_Version.Text = "Version";
            // 
            // Box_Instructions
            // 
            this.Box_Instructions.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Box_Instructions.Location = new System.Drawing.Point(6, 37);
            this.Box_Instructions.Name = "Box_Instructions";
            this.Box_Instructions.Size = new System.Drawing.Size(572, 163);
            this.Box_Instructions.TabIndex = 22;
            this.Box_Instructions.Text = "1.  Put instructions here!";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.Filter = ".S19 files|*.S19|All files|*.*";
            // 
            // Box_Warning
            // 
            this.Box_Warning.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Box_Warning.ForeColor = System.Drawing.Color.Red;
            this.Box_Warning.Location = new System.Drawing.Point(3, 197);
            this.Box_Warning.Name = "Box_Warning";
            this.Box_Warning.Size = new System.Drawing.Size(575, 58);
            this.Box_Warning.TabIndex = 23;
            this.Box_Warning.Text = "Put warning message here!";
            this.Box_Warning.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FirmwareUpdater88x
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 481);
            this.Controls.Add(this.Box_Instructions);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.button_Close);
            this.Controls.Add(this.Box_Version);
            this.Controls.Add(this.Box_Title);
            this.Controls.Add(this.Box_Warning);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(600, 520);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 520);
            this.Name = "FirmwareUpdater88x";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "88x Firmware Updater";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FirmwareUpdater88x_FormClosing);
            this.Load += new System.EventHandler(this.FirmwareUpdater88x_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
