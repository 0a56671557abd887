// From 085_EVTADORRevolutionrev120plus/src/ScaleCalibrationControl.cs (rev120plus), namespace renamed, without the gravity adjustment tab this CalibrationData has no settings for: the InterfaceHandler's Calibration screen; no rev120 part holds it.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev120 {
	/// <summary>
	/// Settings panel for one scale's calibration, shown either as tabs or as plain text, with
	/// edits written straight into the ScalesData passed to the constructor.
	/// </summary>
	public class ScaleCalibrationControl : UserControl, ICalibration, IChildView {

		#region Private Variables

		/// <summary>
		/// The caller's object, not a copy: LoadData and the text view read its Calibration, and
		/// the wizard is handed this same instance.
		/// </summary>
		ScalesData			m_ScalesData;
		private AppSettings m_Settings;
		/// <summary>
		/// True while LoadData fills the controls, so the change handlers do not write those same
		/// values back into the calibration.
		/// </summary>
		private bool		m_isLoading;
		
		#endregion // Private Variables

		#region Designer Variables

		/// <summary>
		/// This is null except while the text view is showing; SetView creates it and disposes it
		/// again.
		/// </summary>
		RichTextBox				m_rtfTextView;
		internal System.Windows.Forms.Panel Panel1;
		internal TileLabel lblTitle;
		internal System.Windows.Forms.Panel Panel2;
		internal System.Windows.Forms.TabControl tabSections;
		private System.Windows.Forms.TabPage TabPage1;
		internal System.Windows.Forms.Label Label13;
		private GradientLabel lblWeightValue;
		internal System.Windows.Forms.Label label2;
		private GradientLabel lblSpanCounts;
		internal System.Windows.Forms.Label label1;
		private GradientLabel lblZeroCounts;
		private System.Windows.Forms.ErrorProvider errorProvider1;

		#endregion // Designer Variables
		/// <summary>
		/// Owns errorProvider1 and is disposed with this control.
		/// </summary>
		private System.ComponentModel.IContainer components;
		


		#region Constructors/Initalizers/Disposers

		public ScaleCalibrationControl(ScalesData ScaleObj) {
			
			InitializeComponent();

			m_Settings = AppSettings.Create();
			// Unhooked in Dispose; without that, the settings object would keep this control alive
			// and keep calling into it after disposal.
			m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(SettingsChanged);

			// The current tile image is applied now, since SettingsChanged reports only later
			// changes.
			lblTitle.TileImage      = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;

			m_ScalesData = ScaleObj;
			// Runs after m_ScalesData is set, because LoadData reads it.
			LoadData();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {

			// The event unhook and the container disposal run only on an explicit Dispose, not
			// from a finalizer.
			if (disposing) {

				m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(SettingsChanged);

				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion // Constructors/Initalizers/Disposers

		#region Designer Generated Code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScaleCalibrationControl));
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.Panel2 = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.lblWeightValue = new EVTADOR.Revolution.Library.GradientLabel();
			this.label2 = new System.Windows.Forms.Label();
			this.lblSpanCounts = new EVTADOR.Revolution.Library.GradientLabel();
			this.label1 = new System.Windows.Forms.Label();
			this.Label13 = new System.Windows.Forms.Label();
			this.lblZeroCounts = new EVTADOR.Revolution.Library.GradientLabel();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.Panel1.SuspendLayout();
			this.Panel2.SuspendLayout();
			this.tabSections.SuspendLayout();
			this.TabPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			this.SuspendLayout();
			// 
			// Panel1
			// 
			this.Panel1.BackColor = System.Drawing.SystemColors.Control;
			this.Panel1.Controls.Add(this.lblTitle);
			this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.Panel1.Location = new System.Drawing.Point(0, 0);
			this.Panel1.Name = "Panel1";
			this.Panel1.Size = new System.Drawing.Size(512, 36);
			this.Panel1.TabIndex = 1;
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
			this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(512, 32);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = " Calibration";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Panel2
			// 
			this.Panel2.AutoScroll = true;
			this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Panel2.Controls.Add(this.tabSections);
			this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Panel2.Location = new System.Drawing.Point(0, 36);
			this.Panel2.Name = "Panel2";
			this.Panel2.Size = new System.Drawing.Size(512, 452);
			this.Panel2.TabIndex = 2;
			// 
			// tabSections
			// 
			this.tabSections.Controls.Add(this.TabPage1);
			this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
			this.tabSections.Location = new System.Drawing.Point(4, 4);
			this.tabSections.Name = "tabSections";
			this.tabSections.SelectedIndex = 0;
			this.tabSections.Size = new System.Drawing.Size(484, 420);
			this.tabSections.TabIndex = 0;
			// 
			// TabPage1
			// 
			this.TabPage1.Controls.Add(this.lblWeightValue);
			this.TabPage1.Controls.Add(this.label2);
			this.TabPage1.Controls.Add(this.lblSpanCounts);
			this.TabPage1.Controls.Add(this.label1);
			this.TabPage1.Controls.Add(this.Label13);
			this.TabPage1.Controls.Add(this.lblZeroCounts);
			this.TabPage1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.TabPage1.Location = new System.Drawing.Point(4, 22);
			this.TabPage1.Name = "TabPage1";
			this.TabPage1.Size = new System.Drawing.Size(476, 394);
			this.TabPage1.TabIndex = 0;
			this.TabPage1.Text = "Calibration";
			this.TabPage1.UseVisualStyleBackColor = true;
			// 
			// lblWeightValue
			// 
			this.lblWeightValue.BackColor = System.Drawing.SystemColors.Window;
			this.lblWeightValue.BorderColor = System.Drawing.SystemColors.Highlight;
			this.lblWeightValue.ColorLeft = System.Drawing.SystemColors.Window;
			this.lblWeightValue.ColorRight = System.Drawing.SystemColors.Control;
			this.lblWeightValue.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.lblWeightValue.EnableColorBorder = true;
			this.lblWeightValue.EnableGradient = true;
			this.lblWeightValue.Location = new System.Drawing.Point(32, 104);
			this.lblWeightValue.Name = "lblWeightValue";
			this.lblWeightValue.Size = new System.Drawing.Size(184, 21);
			this.lblWeightValue.TabIndex = 23;
			this.lblWeightValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label2.Location = new System.Drawing.Point(32, 88);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(184, 16);
			this.label2.TabIndex = 22;
			this.label2.Text = "Weight Value";
			// 
			// lblSpanCounts
			// 
			this.lblSpanCounts.BackColor = System.Drawing.SystemColors.Window;
			this.lblSpanCounts.BorderColor = System.Drawing.SystemColors.Highlight;
			this.lblSpanCounts.ColorLeft = System.Drawing.SystemColors.Window;
			this.lblSpanCounts.ColorRight = System.Drawing.SystemColors.Control;
			this.lblSpanCounts.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.lblSpanCounts.EnableColorBorder = true;
			this.lblSpanCounts.EnableGradient = true;
			this.lblSpanCounts.Location = new System.Drawing.Point(264, 40);
			this.lblSpanCounts.Name = "lblSpanCounts";
			this.lblSpanCounts.Size = new System.Drawing.Size(184, 21);
			this.lblSpanCounts.TabIndex = 21;
			this.lblSpanCounts.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label1.Location = new System.Drawing.Point(264, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(184, 16);
			this.label1.TabIndex = 20;
			this.label1.Text = "Span Counts";
			// 
			// Label13
			// 
			this.Label13.BackColor = System.Drawing.Color.Transparent;
			this.Label13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label13.Location = new System.Drawing.Point(32, 24);
			this.Label13.Name = "Label13";
			this.Label13.Size = new System.Drawing.Size(184, 16);
			this.Label13.TabIndex = 19;
			this.Label13.Text = "Zero Counts";
			// 
			// lblZeroCounts
			// 
			this.lblZeroCounts.BackColor = System.Drawing.SystemColors.Window;
			this.lblZeroCounts.BorderColor = System.Drawing.SystemColors.Highlight;
			this.lblZeroCounts.ColorLeft = System.Drawing.SystemColors.Window;
			this.lblZeroCounts.ColorRight = System.Drawing.SystemColors.Control;
			this.lblZeroCounts.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.lblZeroCounts.EnableColorBorder = true;
			this.lblZeroCounts.EnableGradient = true;
			this.lblZeroCounts.Location = new System.Drawing.Point(32, 40);
			this.lblZeroCounts.Name = "lblZeroCounts";
			this.lblZeroCounts.Size = new System.Drawing.Size(184, 21);
			this.lblZeroCounts.TabIndex = 17;
			this.lblZeroCounts.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			// 
			// ScaleCalibrationControl
			// 
			this.Controls.Add(this.Panel2);
			this.Controls.Add(this.Panel1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ScaleCalibrationControl";
			this.Size = new System.Drawing.Size(512, 488);
			this.Panel1.ResumeLayout(false);
			this.Panel2.ResumeLayout(false);
			this.tabSections.ResumeLayout(false);
			this.TabPage1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Support Functions

		/// <summary>
		/// Copies the calibration into the controls.
		/// </summary>
		private void LoadData() {
			m_isLoading = true;

			// The calibration values are shown as they are stored, with no formatting or parsing
			// here.
			lblZeroCounts.Text		 = m_ScalesData.Calibration.ZeroCounts;
			lblSpanCounts.Text       = m_ScalesData.Calibration.SpanCounts;
			lblWeightValue.Text      = m_ScalesData.Calibration.WeightValue;
			
			m_isLoading = false;
		}

		private void SettingsChanged(object sender, EventArgs e) {
			lblTitle.TileImage      = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;
		}

		#endregion // Support Functions

		#region ICalibration interface

		/// <summary>
		/// Does nothing when no indicator connection is given. After the modal wizard closes, the
		/// panel reloads to show the values the wizard may have changed.
		/// </summary>
		void ICalibration.Show(IIndicatorComm indicatorComm) {
			if (indicatorComm != null) {
				// The wizard edits m_ScalesData directly, and the using block disposes the form
				// once ShowDialog returns.
				using (CalibrationWizardForm frmCalibrationWizard = new CalibrationWizardForm(indicatorComm, m_ScalesData)) {
					frmCalibrationWizard.ShowDialog(this);
				}
				// The panel reloads however the wizard was closed, so the labels match whatever it
				// left in the calibration.
				LoadData();
			}
		}
		#endregion // ICalbiration interface
		
		#region IChildView interface

		/// <summary>
		/// Switching to text view builds the text box once and fills it then; while that view stays
		/// open, later changes are not reflected.
		/// </summary>
		void IChildView.SetView(ChildViewType newView) {
			
			// Layout stays suspended while controls are added or removed, so Panel2 lays out only
			// once when ResumeLayout(true) runs at the end.
			this.SuspendLayout();

			// Every view type other than ControllerGraphics is treated as the text view.
			if (newView == ChildViewType.ControllerGraphics) {
				if (m_rtfTextView != null){
					m_rtfTextView.Visible = false;
					// Removed from Panel2 before Dispose so the panel does not keep a disposed
					// child.
					this.Panel2.Controls.Remove(m_rtfTextView);
					// The text box is rebuilt from scratch the next time the text view is chosen.
					m_rtfTextView.Dispose();
					m_rtfTextView = null;
				}
				tabSections.Visible = true;
			} else {
				// Choosing the text view while it is already showing does nothing, so the tabs are
				// hidden and the text is built only once.
				if (m_rtfTextView == null) {
					tabSections.Visible = false;
					m_rtfTextView = new System.Windows.Forms.RichTextBox();
					m_rtfTextView.Dock        = DockStyle.Fill;
					m_rtfTextView.BorderStyle = BorderStyle.None;
					this.Panel2.Controls.Add(m_rtfTextView);

					// The configuration text comes first and the calibration text is appended
					// straight after it, with nothing inserted between them here.
					string outputText = m_ScalesData.Calibration.GetConfigData();
					outputText += m_ScalesData.Calibration.GetCalibrationData();
					
					m_rtfTextView.Text = outputText;
					m_rtfTextView.BackColor = SystemColors.Window;
					m_rtfTextView.Visible = true;
				}
			}

			// Passing true applies the layout that was held back, so the docked text box or the
			// tabs appear at their proper size.
			this.ResumeLayout(true);
		}

		#endregion // IChildView interface
	}
}
