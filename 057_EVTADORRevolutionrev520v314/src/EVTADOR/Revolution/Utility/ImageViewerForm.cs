/*
 * Shows one image in a resizable tool window that is centred on its parent and kept off the
 * taskbar. The window is sized from the image, and clicking the image or the Close button closes
 * it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVTADOR.Revolution.Utility
{
	/// <summary>
	/// Zoomable Image Viewer Form
	/// </summary>
	public class ImageViewerForm : Form
	{
		#region designer code
		private System.Windows.Forms.PictureBox imageViewer;
		private System.Windows.Forms.Button btnClose;
		private System.ComponentModel.Container components = null;

		public ImageViewerForm(string text, Image image)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			Text = text;
			imageViewer.Image = image;
			// The client area is the image size plus 50 wide and 100 high, so a 200x150 image
			// gives a 250x250 window.
			ClientSize = new Size(image.Size.Width + 50, image.Size.Height + 100);
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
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
			this.imageViewer.Size = new System.Drawing.Size(256, 306);
			this.imageViewer.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.imageViewer.TabIndex = 0;
			this.imageViewer.TabStop = false;
			this.imageViewer.Click += new System.EventHandler(this.imageViewer_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnClose.Location = new System.Drawing.Point(78, 280);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(94, 23);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// ImageViewerForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(256, 306);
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
		#endregion

		/// <summary>
		/// A click anywhere on the picture closes the form, just as the Close button does.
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
