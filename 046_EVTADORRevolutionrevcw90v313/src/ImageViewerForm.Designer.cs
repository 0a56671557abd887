namespace EVTADOR.Revolution.revcw90.v313
{
    public class ImageViewerForm : System.Windows.Forms.Form
    {

        private System.Windows.Forms.PictureBox imageViewer;

        private System.Windows.Forms.Button btnClose;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components            = null;

        public ImageViewerForm(string text, System.Drawing.Image image)
        {
            this.InitializeComponent();
            this.Text = text;
            this.imageViewer.Image = image;
            this.ClientSize = new System.Drawing.Size(image.Size.Width + 50,
                image.Size.Height + 100);
        }
        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.imageViewer = new System.Windows.Forms.PictureBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // imageViewer
            // 
            this.imageViewer.BackColor = System.Drawing.Color.White;
            this.imageViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageViewer.Location = new System.Drawing.Point(0, 0);
            this.imageViewer.Name = "imageViewer";
            this.imageViewer.Size = new System.Drawing.Size(208, 196);
            this.imageViewer.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.imageViewer.TabIndex = 0;
            this.imageViewer.TabStop = false;
            this.imageViewer.Click += new System.EventHandler(this.imageViewer_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.None));
            this.btnClose.Location = new System.Drawing.Point(54, 170);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(94, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // ImageViewerForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(208, 196);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.imageViewer);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "ImageViewerForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ImageViewerForm";
            this.ResumeLayout(false);

        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }

        private void imageViewer_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            Close();
        }
    }
}
