/*
 * Shows a single image in a resizable tool window, centred over its parent and kept out of the
 * taskbar. The constructor sizes the client area from the image, and clicking either the image or
 * the Close button closes the form.
 */
using System.Drawing;
using System.Windows.Forms;

namespace EVTADOR.Revolution.Utility
{
	/// <summary>
	/// Captures images within the resource and then displays them as needed.
	/// </summary>
	public class ImageViewerForm : Form
	{
		private PictureBox imageViewer;
		private Button btnClose;
		private System.ComponentModel.IContainer components;
		public ImageViewerForm(string text, Image image)
		{
			InitializeComponent();

			this.Text = text;
			imageViewer.Image = image;
			// Overrides the designer size with 50 pixels of extra width and 100 of height around
			// the image, so a 200x150 image gives a 250x250 client area.
			this.ClientSize = new Size(image.Size.Width + 50,image.Size.Height + 100);
		}


		// Clean up any resources being used.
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


		#region Windows Forms Designer generated code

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

		/// <summary>
		/// Clicking anywhere on the picture closes the form, just like the button.
		/// </summary>
		private void imageViewer_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
