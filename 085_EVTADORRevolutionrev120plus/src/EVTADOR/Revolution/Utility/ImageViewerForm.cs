/*
 * Shows one image in a small tool window with a Close button, and the constructor sizes the window
 * to fit the image. Clicking either the image or the button closes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace EVTADOR.Revolution.Utility
{
	/// <summary>
	/// Summary description for ImageViewerForm.
	/// </summary>
	public class ImageViewerForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox imageViewer;
		private System.Windows.Forms.Button btnClose;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ImageViewerForm(string text, System.Drawing.Image image)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.Text = text;
			imageViewer.Image = image;
			// Sizes the client area larger than the image, e.g. a 200x150 image gives 250x250. The
			// extra height leaves room for the Close button anchored to the bottom edge.
			ClientSize = new Size( image.Size.Width + 50, image.Size.Height + 100 );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container is only created when the designer adds components, so it
			// may be null here.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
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
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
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
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "ImageViewerForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ImageViewerForm";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Clicking anywhere on the picture closes the form, the same as the Close button.
		/// </summary>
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
