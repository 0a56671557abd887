// From 022_EVTADORRevolutionrev1280v305/src/Hardware/HardwareControl.Designer.cs, namespace renamed.
namespace EVTADOR.Revolution.rev882d.v1.Hardware
{
    partial class HardwareControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            this.hardwarePanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(840, 32);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "Hardware";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // hardwarePanel
            // 
            this.hardwarePanel.AutoScroll = true;
            this.hardwarePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hardwarePanel.Location = new System.Drawing.Point(0, 32);
            this.hardwarePanel.Name = "hardwarePanel";
            this.hardwarePanel.Size = new System.Drawing.Size(840, 544);
            this.hardwarePanel.TabIndex = 2;
            // 
            // HardwareControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.hardwarePanel);
            this.Controls.Add(this.lblTitle);
            this.Name = "HardwareControl";
            this.Size = new System.Drawing.Size(840, 576);
            this.Load += new System.EventHandler(this.HardwareControl_Load);
            this.ResumeLayout(false);

        }

        #endregion

        internal EVTADOR.Revolution.Library.TileLabel lblTitle;
        private System.Windows.Forms.Panel hardwarePanel;
    }
}
