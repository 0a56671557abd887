/*
 * Shows one image centred in a resizable tool window with a Close button; clicking either the
 * image or the button closes the window.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System;

namespace EVTADOR.Revolution.Utility
{
	public class ImageViewerForm : System.Windows.Forms.Form
	{
		public ImageViewerForm( string text, Image image )
		{
			InitializeComponent();

			this.Text = text;
			imageViewer.Image = image;
			// The client area is 50 pixels wider and 100 taller than the image; for example, a
			// 200x150 image gives 250x250.
			this.ClientSize = new Size( image.Size.Width + 50, image.Size.Height + 100 );
		}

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
			this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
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
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																																	this.btnClose,
																																	this.imageViewer});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "ImageViewerForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ImageViewerForm";
			this.ResumeLayout(false);

		}
		#endregion

		private System.Windows.Forms.PictureBox imageViewer;
		private System.Windows.Forms.Button btnClose;
		private System.ComponentModel.Container components = null;

		private void imageViewer_Click( object sender, System.EventArgs e )
		{
			Close();
		}

		private void btnClose_Click( object sender, System.EventArgs e )
		{
			Close();		
		}
	}
}
