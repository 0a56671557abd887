using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVTADOR.Revolution {
	/// <summary>
	/// Shown over the main form while an indicator module loads (My.MyProject.Forms.LoadingPleaseWait).
	/// StartPosition is Manual, so the caller positions the form.
	/// </summary>
	public class LoadingPleaseWait : System.Windows.Forms.Form {

		#region Windows Form Designer generated code

		public LoadingPleaseWait() {
			//This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components = null;
		internal Label lblLoading;

		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent() {
			this.lblLoading = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblLoading
			// 
			this.lblLoading.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblLoading.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblLoading.Name = "lblLoading";
			this.lblLoading.TabIndex = 0;
			this.lblLoading.Text = "Loading, please wait...";
			this.lblLoading.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// LoadingPleaseWait
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(296, 80);
			this.ControlBox = false;
			this.Controls.Add(this.lblLoading);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "LoadingPleaseWait";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.ResumeLayout(false);
		}

		#endregion
	}
}
