// From 047_EVTADORRevolutionrev320isplus/src/Scales/ScaleCalibrationControl.cs, namespace renamed: the Calibration screen of the v2.04 navigation; no rev320 part holds it.
using System;
using System.Windows.Forms;
using System.Drawing;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev320.v204.Scales
{
    /// <summary>
    ///  The scale calibration.
    /// </summary>
    public class ScaleCalibrationControl : System.Windows.Forms.UserControl, ICalibration, IChildView
	{
		#region Private Members

		/// <summary>
		///   Our private data items.
		/// </summary>
		ScalesData m_ScalesData = null;
		/// <summary>
		/// AppSettings instance from AppSettings.Create(); the constructor subscribes to its
		/// SettingsChanged event and Dispose unsubscribes, so this field must stay set for the
		/// control's lifetime.
		/// </summary>
		AppSettings m_Settings = null;
		/// <summary>
		/// Null while the graphical tab view is shown; SetView creates it on entering the text view
		/// and disposes it and resets it to null on returning.
		/// </summary>
		RichTextBox m_rtfTextView = null;
		#endregion

        /// <summary>
        /// scalesData must not be null, because LoadData below reads m_ScalesData.Calibration at
        /// once.
        /// </summary>
        public ScaleCalibrationControl(ScalesData scalesData)
        {
            // Must run first: lblTitle and the value labels only exist after InitializeComponent
            // creates them.
            InitializeComponent();
            m_Settings = AppSettings.Create();
            // Without the matching removal in Dispose, the AppSettings object would keep a
            // reference to this control through this handler.
            m_Settings.SettingsChanged +=
                new AppSettings.SettingsChangedEventHandler(SettingsChanged);
            this.lblTitle.TileImage = m_Settings.TileBackgrounds;
            this.lblTitle.TileImageIndex = m_Settings.TileImageIndex;

            // Save our data to our private members.
            m_ScalesData = scalesData;

            // Load our display members.
            LoadData();
        }

        #region Component Designer generated code
        internal Panel Panel1;
		internal TileLabel lblTitle;
		internal Panel Panel2;
        internal TabControl tabSections;
        private TabPage TabPage1;
		private GradientLabel lblWeightValue;
		internal Label Label13;
		internal Label label2;
		private GradientLabel lblSpanCounts;
		internal Label label1;
		private GradientLabel lblZeroCounts;
		private System.ComponentModel.IContainer components;
		private ErrorProvider errorProvider1;

        /// <summary>
        ///   Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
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


		/// <summary>
		///    This is the implementation of the ICalibration interface method.
        ///    We open our dialog here.
		/// </summary>
		void ICalibration.Show(IIndicatorComm indicatorComm)
		{
			// A null comm object opens no wizard and leaves the labels as they are.
			if(null != indicatorComm)
			{
				using(CalibrationWizardForm dlg = new CalibrationWizardForm(indicatorComm, this.m_ScalesData))
				{
					// ShowDialog blocks until the wizard closes, and the using block then disposes
					// the form; LoadData runs only after that, so the labels show the Calibration
					// values m_ScalesData holds once the wizard is done.
					dlg.ShowDialog(this);   // Show the dialog
                }

                // Reload our data
                LoadData();
            }
		}

        /// <summary>
        ///   Implementation of the IChildView Interface.
        /// </summary>
        void IChildView.SetView(ChildViewType newView)
        {
            // Layout stays suspended while controls are swapped in Panel2; ResumeLayout(true)
            // below applies the pending layout once.
            this.SuspendLayout();
            if (ChildViewType.ControllerGraphics == newView)
            {
                // If we are going back to a Graphical View, Remove the RichTextBox
                if (null != m_rtfTextView)
                {
                    this.m_rtfTextView.Visible = false;
                    // The box is removed from Panel2 before disposal and the field is nulled, so
                    // the next text-view request builds a new box and rereads the report.
                    Panel2.Controls.Remove(m_rtfTextView);
                    this.m_rtfTextView.Dispose();
                    this.m_rtfTextView = null;
                }
                this.tabSections.Visible = true;
            }
            else if (null == m_rtfTextView)
            {
                 
                // Any view other than the graphical one counts as text view; a repeat request while the
                // text box already exists does nothing, so the report is not rebuilt.
                this.tabSections.Visible = false;
                // We are going to a Textual View, Create the RichTextbox
                this.m_rtfTextView = new RichTextBox();
                this.m_rtfTextView.Dock = DockStyle.Fill;
                 this.m_rtfTextView.BorderStyle = BorderStyle.None;
            
                // Added after tabSections is hidden; Dock.Fill makes it take Panel2's whole client
                // area.
                Panel2.Controls.Add(m_rtfTextView);

                // Format our text and Show it
                string pReportData = m_ScalesData.Calibration.GetCalibrationData();
                // The report is read only once, here; LoadData updates only the three labels, so
                // an open text view keeps this text until it is rebuilt.
                this.m_rtfTextView.Text = pReportData;
                this.m_rtfTextView.BackColor = SystemColors.Window;
                this.m_rtfTextView.Visible = true;
            }
            this.ResumeLayout(true);
            return;
        }

		#region Overridden methods

		/// <summary>
		///    Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
            // On the finalizer path (disposing false), the event removal and component disposal
            // are skipped.
            if (disposing)
            {
                m_Settings.SettingsChanged -=
                    new AppSettings.SettingsChangedEventHandler(SettingsChanged);
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
		}

		#endregion

		#region Data and Events
		
		/// <summary>
		///    This is where we load the data from the schema
		///    and add it to the controls.
		/// </summary>
		void LoadData()
		{
			// Add our datasource to the controls.
            lblZeroCounts.Text = this.m_ScalesData.Calibration.ZeroCounts;
            // Calibration values are copied to the labels as they are, with no parsing or
            // formatting.
            lblSpanCounts.Text = this.m_ScalesData.Calibration.SpanCounts;
            lblWeightValue.Text = this.m_ScalesData.Calibration.WeightValue;
		}

		/// <summary>
		///   Our settings values have been changed, check this for this
		///   controls.
		/// </summary>
		void SettingsChanged(object sender, EventArgs e)
		{
            // Same two assignments as in the constructor; keep both places in step when the title
            // settings change.
            this.lblTitle.TileImage = m_Settings.TileBackgrounds;
            this.lblTitle.TileImageIndex = m_Settings.TileImageIndex;
		}

        #endregion

    }
}
