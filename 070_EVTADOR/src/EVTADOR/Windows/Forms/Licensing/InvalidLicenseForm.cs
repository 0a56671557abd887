/*
 * Dialog that states no valid license was found and the application will run with limited
 * functionality. It adds explanatory labels and a home-page link to DialogBase's close button and
 * shows this machine's ID so a license can be requested.
 */
namespace EVTADOR.Windows.Forms.Licensing
{
    using System.ComponentModel;
    using System.Drawing;
    using GradientLabel = EVTADOR.Revolution.Library.GradientLabel;

    public class InvalidLicenseForm : DialogBase
    {
        private System.Windows.Forms.Label label1;
        private GradientLabel label2;
        private System.Windows.Forms.Label lblMachineID;
        private System.Windows.Forms.Label themedLabel1;
        private System.Windows.Forms.LinkLabel webLink;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(InvalidLicenseForm));
            label1 = new System.Windows.Forms.Label();
            label2 = new GradientLabel();
            lblMachineID = new System.Windows.Forms.Label();
            themedLabel1 = new System.Windows.Forms.Label();
            webLink = new System.Windows.Forms.LinkLabel();
            SuspendLayout();
            // 
            // closeButton
            // 
            closeButton.Location = new System.Drawing.Point(296, 264);
            // 
            // label1
            // 
            label1.BackColor = System.Drawing.Color.Transparent;
            label1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label1.Location = new System.Drawing.Point(9, 8);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(384, 56);
            label1.TabIndex = 1;
            label1.Text = "A valid license file was not found when starting the application. The application will now run with limited functionality.";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            label2.BorderColor = System.Drawing.SystemColors.Highlight;
            label2.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            label2.EnableColorBorder = true;
            label2.EnableGradient = true;
            label2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label2.ForeColor = System.Drawing.SystemColors.Highlight;
            label2.ColorLeft = System.Drawing.SystemColors.Window;
            label2.Location = new System.Drawing.Point(57, 144);
            label2.Name = "label2";
            label2.ColorRight = System.Drawing.SystemColors.Control;
            label2.Size = new System.Drawing.Size(288, 24);
            label2.TabIndex = 2;
            label2.Text = "Machine ID";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // machineIDLabel
            // 
            lblMachineID.BackColor = System.Drawing.Color.Transparent;
            lblMachineID.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblMachineID.ForeColor = System.Drawing.SystemColors.ControlText;
            lblMachineID.Location = new System.Drawing.Point(57, 176);
            lblMachineID.Name = "lblMachineID";
            lblMachineID.Size = new System.Drawing.Size(288, 48);
            lblMachineID.TabIndex = 3;
            lblMachineID.Text = "124387634";
            lblMachineID.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // themedLabel1
            // 
            themedLabel1.BackColor = System.Drawing.Color.Transparent;
            themedLabel1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            themedLabel1.Location = new System.Drawing.Point(9, 80);
            themedLabel1.Name = "themedLabel1";
            themedLabel1.Size = new System.Drawing.Size(384, 48);
            themedLabel1.TabIndex = 5;
            themedLabel1.Text = "Please contact Contoso Scale Company with the information listed below to obt" +
                "ain a license file to enable full functionality.";
            themedLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // webLink
            // 
            webLink.Location = new System.Drawing.Point(16, 272);
            webLink.Name = "webLink";
            webLink.Size = new System.Drawing.Size(216, 16);
            webLink.TabIndex = 6;
            webLink.TabStop = true;
            webLink.Text = "Contoso Scale Company Home Page";
            webLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(webLink_LinkClicked);
            // 
            // InvalidLicenseForm
            // 
            AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            ClientSize = new System.Drawing.Size(402, 312);
            ControlBox = true;
            Controls.Add(webLink);
            Controls.Add(themedLabel1);
            Controls.Add(lblMachineID);
            Controls.Add(label2);
            Controls.Add(label1);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            Name = "InvalidLicenseForm";
            ShowInTaskbar = true;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Invalid License";
            Controls.SetChildIndex(label1, 0);
            Controls.SetChildIndex(label2, 0);
            Controls.SetChildIndex(lblMachineID, 0);
            Controls.SetChildIndex(closeButton, 0);
            Controls.SetChildIndex(themedLabel1, 0);
            Controls.SetChildIndex(webLink, 0);
            ResumeLayout(false);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose; the finalizer path skips it.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Constructor

        public InvalidLicenseForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // InitializeComponent must run first because it creates lblMachineID; the designer
            // text is then replaced with Licensing.MachineID.
            lblMachineID.Text = EVTADOR.Licensing.Licensing.MachineID;
        }

        #endregion

        private void webLink_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Opens the home page address with the shell's default handler.
            System.Diagnostics.Process.Start("http://www.contoso.example");
        }
    }
}
