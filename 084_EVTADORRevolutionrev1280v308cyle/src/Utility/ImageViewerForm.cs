// The picture window the module's info screens open (a copy of the one each module part ships, here 004's).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVTADOR.Revolution.Utility
{
	/// <summary>
	/// A resizable tool window that shows one image centred on a white background. Clicking the
	/// picture or the Close button closes it.
	/// </summary>
	public class ImageViewerForm : Form
	{
		//---------------------------------------------------------------------
		public ImageViewerForm (String text, Image image)
		{
			// InitializeComponent has to run first because it creates the PictureBox that the next
			// lines fill. The default 208 by 196 client size and caption it sets are then
			// overwritten here.
			InitializeComponent();

			Text = text;
			imageViewer.Image = image;
			// The client area is the image plus 50 pixels of width and 100 of height, so a 300 by
			// 200 image gives a 350 by 300 area. CenterImage does not scale the picture, so this
			// margin surrounds it and leaves space near the bottom edge for the button.
			ClientSize = new Size (image.Size.Width + 50, image.Size.Height + 100);
		}
		//---------------------------------------------------------------------
		private System.Windows.Forms.PictureBox imageViewer;
		private System.Windows.Forms.Button btnClose;
		private System.ComponentModel.Container components = null;
		//---------------------------------------------------------------------
		private void btnClose_Click (object sender, EventArgs e)
		{
			Close();
		}
		//---------------------------------------------------------------------
		private void imageViewer_Click (object sender, EventArgs e)
		{
			Close ();
		}

		//---------------------------------------------------------------------
		private void InitializeComponent ()
		{ 
			imageViewer = new System.Windows.Forms.PictureBox();
			btnClose = new System.Windows.Forms.Button();
			SuspendLayout();
			// 
			// imageViewer
			// 
			imageViewer.BackColor = System.Drawing.Color.White;
			// Docked to Fill, the picture covers the whole client area, so a click anywhere except
			// on the button reaches imageViewer_Click.
			imageViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			imageViewer.Location = new System.Drawing.Point(0, 0);
			imageViewer.Name = "imageViewer";
			imageViewer.Size = new System.Drawing.Size(208, 196);
			imageViewer.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			imageViewer.TabIndex = 0;
			imageViewer.TabStop = false;
			imageViewer.Click += new System.EventHandler(this.imageViewer_Click);
			// 
			// btnClose
			// 
			btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			btnClose.Location = new System.Drawing.Point(54, 170);
			btnClose.Name = "btnClose";
			btnClose.Size = new System.Drawing.Size(94, 23);
			btnClose.TabIndex = 1;
			btnClose.Text = "Close";
			btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// ImageViewerForm
			// 
			AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			ClientSize = new System.Drawing.Size(208, 196);
			// The button is added before the picture so that it sits in front of the full-size
			// picture in the z-order and stays clickable.
			Controls.Add(btnClose);
			Controls.Add(imageViewer);
			Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			Name = "ImageViewerForm";
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "ImageViewerForm";
			ResumeLayout(false);

		}
		//---------------------------------------------------------------------
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
