/*
 * Pairs the firmware revision an indicator reported with the revision a module was written for,
 * and writes a one-line verdict under them. Each property setter stores its text in a label and at
 * once recomputes the verdict, so the two may be assigned in either order. Until both are
 * non-empty the verdict stays blank.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVTADOR.Revolution {
	/// <summary>
	/// Shown after a connection (when AppSettings.ShowFirmwareSupportedDialog is set): the firmware
	/// the indicator reported beside the firmware the loaded module was written for, so the user
	/// sees when the two differ.
	/// </summary>
	public class FirmwareSupportedForm : System.Windows.Forms.Form {

		#region Windows Form Designer generated code

		public FirmwareSupportedForm() {
			//This call is required by the Windows Form Designer.
			InitializeComponent();
			// The title bar takes the application's product name rather than a fixed caption.
			this.Text = Application.ProductName;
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
		internal Label lblDeviceFirmwareCaption;
		internal Label lblDeviceFirmware;
		internal Label lblModuleSupportsCaption;
		internal Label lblModuleSupports;
		internal Label lblResult;
		internal Button btnOK;

		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent() {
			this.lblDeviceFirmwareCaption = new System.Windows.Forms.Label();
			this.lblDeviceFirmware = new System.Windows.Forms.Label();
			this.lblModuleSupportsCaption = new System.Windows.Forms.Label();
			this.lblModuleSupports = new System.Windows.Forms.Label();
			this.lblResult = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblDeviceFirmwareCaption
			// 
			this.lblDeviceFirmwareCaption.Location = new System.Drawing.Point(12, 12);
			this.lblDeviceFirmwareCaption.Name = "lblDeviceFirmwareCaption";
			this.lblDeviceFirmwareCaption.Size = new System.Drawing.Size(160, 18);
			this.lblDeviceFirmwareCaption.TabIndex = 0;
			this.lblDeviceFirmwareCaption.Text = "Indicator firmware:";
			// 
			// lblDeviceFirmware
			// 
			this.lblDeviceFirmware.Location = new System.Drawing.Point(176, 12);
			this.lblDeviceFirmware.Name = "lblDeviceFirmware";
			this.lblDeviceFirmware.Size = new System.Drawing.Size(156, 18);
			this.lblDeviceFirmware.TabIndex = 1;
			// 
			// lblModuleSupportsCaption
			// 
			this.lblModuleSupportsCaption.Location = new System.Drawing.Point(12, 34);
			this.lblModuleSupportsCaption.Name = "lblModuleSupportsCaption";
			this.lblModuleSupportsCaption.Size = new System.Drawing.Size(160, 18);
			this.lblModuleSupportsCaption.TabIndex = 2;
			this.lblModuleSupportsCaption.Text = "This module supports:";
			// 
			// lblModuleSupports
			// 
			this.lblModuleSupports.Location = new System.Drawing.Point(176, 34);
			this.lblModuleSupports.Name = "lblModuleSupports";
			this.lblModuleSupports.Size = new System.Drawing.Size(156, 18);
			this.lblModuleSupports.TabIndex = 3;
			// 
			// lblResult
			// 
			this.lblResult.Location = new System.Drawing.Point(12, 60);
			this.lblResult.Name = "lblResult";
			this.lblResult.Size = new System.Drawing.Size(320, 32);
			this.lblResult.TabIndex = 4;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(252, 100);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "OK";
			// 
			// FirmwareSupportedForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(344, 136);
			this.Controls.Add(this.lblDeviceFirmwareCaption);
			this.Controls.Add(this.lblDeviceFirmware);
			this.Controls.Add(this.lblModuleSupportsCaption);
			this.Controls.Add(this.lblModuleSupports);
			this.Controls.Add(this.lblResult);
			this.Controls.Add(this.btnOK);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FirmwareSupportedForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// The firmware revision the indicator reported.
		/// </summary>
		public string DeviceFirmware {
			get { return lblDeviceFirmware.Text; }
			set {
				lblDeviceFirmware.Text = value;
				UpdateResult();
			}
		}

		/// <summary>
		/// The firmware revision the loaded module was written for.
		/// </summary>
		public string ModuleSupports {
			get { return lblModuleSupports.Text; }
			set {
				lblModuleSupports.Text = value;
				UpdateResult();
			}
		}

		private void UpdateResult() {
			// The comparison trims both values and ignores case, so " 1.20a" and "1.20A " count as
			// a match. After the first setter only one side is filled, and this branch blanks the
			// result.
			if (DeviceFirmware.Length == 0 || ModuleSupports.Length == 0)
				lblResult.Text = string.Empty;
			else if (string.Compare(DeviceFirmware.Trim(), ModuleSupports.Trim(), true) == 0)
				lblResult.Text = "The indicator's firmware is supported by this module.";
			else
				lblResult.Text = "The indicator's firmware differs from the one this module supports; some settings may not apply.";
		}
	}
}
