/*
 * A base dialog form with a fixed single-border frame, no control box, minimize or maximize
 * buttons, and no taskbar entry. It paints its client area with a diagonal gradient and holds one
 * Close button. That button's click is routed through the virtual OnCloseButtonClick, so derived
 * dialogs can change what closing does.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;

namespace EVTADOR.Windows.Forms
{
	/// <summary>
	/// Summary description for DialogBase.
	/// </summary>
	public class DialogBase : System.Windows.Forms.Form
	{
		protected System.Windows.Forms.Button closeButton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Protected, so only derived dialogs can be created.
		/// </summary>
		protected DialogBase()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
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

		private void InitializeComponent()
		{
			this.closeButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// closeButton
			// 
			this.closeButton.Location = new System.Drawing.Point(224, 232);
			this.closeButton.Name = "closeButton";
			this.closeButton.Size = new System.Drawing.Size(88, 32);
			this.closeButton.TabIndex = 0;
			this.closeButton.Text = "Close";
			this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
			// 
			// DialogBase
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(330, 280);
			this.ControlBox = false;
			this.Controls.Add(this.closeButton);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DialogBase";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "DialogBase";
			this.ResumeLayout(false);
		}

		#region Protected Methods
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);

			// The gradient spans the whole client rectangle, and the brush is disposed after each
			// paint.
			using (LinearGradientBrush brush = new LinearGradientBrush(this.ClientRectangle,
				SystemColors.ControlLight,
				SystemColors.Control,
				LinearGradientMode.ForwardDiagonal
				))
			{
				e.Graphics.FillRectangle(brush, this.ClientRectangle);
			}
		}

		/// <summary>
		/// Override this to change the Close button's behaviour; by default it closes the form.
		/// </summary>
		protected virtual void OnCloseButtonClick()
		{
			Close();
		}
		#endregion

		private void closeButton_Click(object sender, System.EventArgs e)
		{
			OnCloseButtonClick();
		}
	}
}
