// From 073_EVTADORRevolutionrev1280v307cyle/src/CalibrationSelectionForm.Designer.cs, namespace renamed.
namespace EVTADOR.Revolution.revqube2
{
    partial class CalibrationSelectionForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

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
            this.uxStandard = new System.Windows.Forms.Button();
            this.uxTempZero = new System.Windows.Forms.Button();
            this.uxTheoretical = new System.Windows.Forms.Button();
            this.uxCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // uxStandard
            // 
            this.uxStandard.Location = new System.Drawing.Point(53, 40);
            this.uxStandard.Name = "uxStandard";
            this.uxStandard.Size = new System.Drawing.Size(112, 40);
            this.uxStandard.TabIndex = 0;
            this.uxStandard.Text = "Calibrate";
            this.uxStandard.Click += new System.EventHandler(this.uxStandard_Click);
            // 
            // uxTempZero
            // 
            this.uxTempZero.Location = new System.Drawing.Point(53, 96);
            this.uxTempZero.Name = "uxTempZero";
            this.uxTempZero.Size = new System.Drawing.Size(112, 40);
            this.uxTempZero.TabIndex = 1;
            this.uxTempZero.Text = "Perform Temporary Zero Calibration";
            this.uxTempZero.Click += new System.EventHandler(this.uxTempZero_Click);
            // 
            // uxTheoretical
            // 
            this.uxTheoretical.Location = new System.Drawing.Point(53, 152);
            this.uxTheoretical.Name = "uxTheoretical";
            this.uxTheoretical.Size = new System.Drawing.Size(112, 40);
            this.uxTheoretical.TabIndex = 2;
            this.uxTheoretical.Text = "Perform Theoretical Calibration";
            this.uxTheoretical.Click += new System.EventHandler(this.uxTheoretical_Click);
            // 
            // uxCancel
            // 
            this.uxCancel.Location = new System.Drawing.Point(72, 240);
            this.uxCancel.Name = "uxCancel";
            this.uxCancel.Size = new System.Drawing.Size(75, 23);
            this.uxCancel.TabIndex = 3;
            this.uxCancel.Text = "Cancel";
            this.uxCancel.Click += new System.EventHandler(this.uxCancel_Click);
            // 
            // CalibrationSelectionForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(224, 273);
            this.Controls.Add(this.uxCancel);
            this.Controls.Add(this.uxTheoretical);
            this.Controls.Add(this.uxTempZero);
            this.Controls.Add(this.uxStandard);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CalibrationSelectionForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Calibration";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button uxStandard;
        private System.Windows.Forms.Button uxTempZero;
        private System.Windows.Forms.Button uxTheoretical;
        private System.Windows.Forms.Button uxCancel;
    }
}
