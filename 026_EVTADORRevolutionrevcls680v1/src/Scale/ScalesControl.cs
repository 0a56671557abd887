/*
 * A WinForms user control that shows a scale's calibration values from a ScaleData object and
 * launches a calibration wizard. LoadData and LoadCalibrationControls copy the entries keyed
 * "JB_WVAL" and "JB_WLIN.V1" to "JB_WLIN.V4" into text boxes, and wVal_TextChanged writes the
 * edited "JB_WVAL" text back. The print, sync and reload interfaces forward to the scale data and
 * then refresh the controls; the clipboard interfaces act on whichever text box has focus. The
 * m_isLoading flag is shared state: loaders set it so the TextChanged handlers ignore text the
 * code itself writes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.revcls680.v1.Calibration;

namespace EVTADOR.Revolution.revcls680.v1.Scale
{
	public class ScalesControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync, ICalibration
	{
		/// <summary>
		/// Scale data that every loader and handler reads; it is assigned only in the constructor
		/// and never null-checked there, so each method guards against null itself.
		/// </summary>
		private readonly ScaleData m_currentScale;
		/// <summary>
		/// True while text boxes are being filled from m_currentScale; TextChanged handlers return
		/// at once when it is set, so loading never writes values back.
		/// </summary>
		private bool m_isLoading = false;
        /// <summary>
        /// Subscribed to in the constructor and unsubscribed in Dispose; supplies the title tile
        /// image.
        /// </summary>
        private readonly AppSettings m_settings;
		/// <summary>
		/// Asked for an indicator connection each time the wizard button is clicked.
		/// </summary>
		private readonly IParentComm m_parentComm;

        #region DESIGNER CODE
		private System.ComponentModel.IContainer components = null;
		internal System.Windows.Forms.ErrorProvider ErrorProvider1;
		internal System.Windows.Forms.Panel Panel1;
		internal System.Windows.Forms.Panel Panel2;
		private RichTextBox m_rtfTextView;
        internal TileLabel lblTitle;
		internal TabControl tabSections;
		private Panel tabPanel;
		private ImageList imageList1;
        private TabPage tabPage8;
		private Label label38;
		private Label label39;
		private Label label40;
		private TextBox wZero;
		private TextBox wSpan;
		private TextBox wVal;
		private Label label41;
		private Label label42;
		private Label label43;
		private Label label44;
		private Label label45;
		private Label label46;
		private Label label47;
		private Label label48;
		private TextBox linWeight1;
		private TextBox linCount1;
		private TextBox linWeight2;
		private TextBox linCount2;
		private TextBox linWeight3;
		private TextBox linCount3;
		private TextBox linWeight4;
		private TextBox linCount4;
        private SeparatorLine seperatorLine1;
        private Panel linearPanel;
        private TextBox zeroReference;
        private Label label66;
        internal Label label17;
		private Button calibWizardBtn;
        #endregion

        /// <summary>
        /// InitializeComponent must run first because lblTitle is used next, and LoadData must come
        /// after m_currentScale is assigned, otherwise its null check would skip loading.
        /// </summary>
        public ScalesControl(
                ScaleData scaleData,
                IParentComm parentComm)
		{
			InitializeComponent();

            m_settings = AppSettings.Create();
            m_settings.SettingsChanged += SettingsChanged;

            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;

            m_parentComm = parentComm;
            m_currentScale = scaleData;

			//Load up the data in the controls:
			LoadData();
		}
        

        private static bool DownloadScreenErrHandler(string command)
        {
            // Return TRUE to ignore error
            return false;
        }

        #region IChildPrint Members

        /// <summary>
        /// Delegates printing to the scale data when it implements IChildPrint; otherwise returns
        /// an empty string.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            IChildPrint printable = m_currentScale as IChildPrint;

            return printable == null ? string.Empty : printable.GetPrintData(pc);
        }

        #endregion

        #region IChildSync Members

        /// <summary>
        /// Reads the scale from the indicator into m_currentScale, then reloads the controls;
        /// errors surface as exceptions, so a normal return is always true.
        /// </summary>
        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            // This virtual self will throw on error; 
            m_currentScale.GetFromIndicator(indicatorComm, true);

            LoadData();

            return true;
        }

        /// <summary>
        /// Passes DownloadScreenErrHandler, which returns false for every command, and returns the
        /// scale data's own success result.
        /// </summary>
        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            return m_currentScale.SendToIndicator(indicatorComm, DownloadScreenErrHandler);
        }

        #endregion

        #region IChildView Members

        /// <summary>
        /// Switches between the tab page and a read-only text dump. Normal view disposes the rich
        /// text box, so the next text view rebuilds it from a fresh GetTextViewData call. Text view
        /// creates the box only when none exists, so repeated text-view calls keep the text from
        /// the first call. SuspendLayout and ResumeLayout batch the layout work of adding or
        /// removing the box.
        /// </summary>
        void IChildView.SetView(ChildViewType newView)
        {
            this.SuspendLayout();
            {
                if (newView == ChildViewType.NormalView)
                {
                    if (m_rtfTextView != null)
                    {
                        m_rtfTextView.Visible = false;
                        tabPanel.Controls.Remove(m_rtfTextView);
                        m_rtfTextView.Dispose();
                        m_rtfTextView = null;
                    }

                    tabSections.Visible = true;
                }
                else
                {
                    if (m_rtfTextView == null)
                    {
                        tabSections.Visible = false;

                        m_rtfTextView = new RichTextBox();
                        m_rtfTextView.Dock = DockStyle.Fill;
                        m_rtfTextView.BorderStyle = BorderStyle.Fixed3D;
                        tabPanel.Controls.Add(m_rtfTextView);

                        string textStream = m_currentScale.GetTextViewData();
                        m_rtfTextView.Text = textStream;
                        m_rtfTextView.BackColor = SystemColors.Window;
            
                        m_rtfTextView.Visible = true;
                    }
                }
            }
            this.ResumeLayout(true);
        }

        #endregion

        #region IClipboard Members

        void IClipboard.Copy()
        {
            // Copies only when the focused control is a text box with a non-empty selection, the
            // same test CanCopy applies.
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase tb = (TextBoxBase)this.ActiveControl;
                if (tb.SelectionLength > 0)
                    tb.Copy();
            }
        }

        void IClipboard.Cut()
        {
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase tb = (TextBoxBase)this.ActiveControl;
                if (tb.SelectionLength > 0)
                    tb.Cut();
            }
        }

        void IClipboard.Paste()
        {
            // Pastes only when the clipboard holds text, so image or file data is ignored.
            if (this.ActiveControl is TextBoxBase)
                if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
                    ((TextBoxBase)this.ActiveControl).Paste();
        }

        void IClipboard.Undo()
        {
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase tb = (TextBoxBase)this.ActiveControl;
                if (tb.CanUndo)
                    tb.Undo();
            }
        }

        bool IClipboard.CanCopy
        {
            get
            {
                return this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).SelectionLength > 0;
            }
        }

        bool IClipboard.CanCut
        {
            get { return this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).SelectionLength > 0; }
        }

        /// <summary>
        /// Checks only the clipboard, not the focused control, so this can be true while Paste does
        /// nothing because no text box has focus.
        /// </summary>
        bool IClipboard.CanPaste
        {
            get { return Clipboard.GetDataObject().GetDataPresent(DataFormats.Text); }
        }

        bool IClipboard.CanUndo
        {
            get { return this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).CanUndo; }
        }

        #endregion

        #region IReloadDefaults Members

        /// <summary>
        /// The cast throws InvalidCastException if the scale data does not implement
        /// IReloadDefaults; after the reset, LoadData shows the default values.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            ((IReloadDefaults) m_currentScale).ReloadDefaults();
            LoadData();
        }

        #endregion


        /// <summary>
        /// Saves and restores m_isLoading instead of clearing it. Called from LoadData, the flag
        /// stays true; called from Show, it goes from false to true and back to false, so the text
        /// writes here never reach wVal_TextChanged's write-back.
        /// </summary>
        private void LoadCalibrationControls()
        {
            if (m_currentScale == null)
                return;

            bool isLoading = m_isLoading;
            m_isLoading = true;

            wZero.Enabled = true;
            wSpan.Enabled = true;
            wVal.Enabled = true;
            // Formatted with the current culture, the same culture wVal_TextChanged parses with,
            // so the text round-trips.
            wVal.Text = m_currentScale["JB_WVAL"].ToString(CultureInfo.CurrentCulture);

            zeroReference.Enabled = true;

            linearPanel.Visible = true;
            linWeight1.Text = m_currentScale["JB_WLIN.V1"].ToString(CultureInfo.CurrentCulture);
            linWeight2.Text = m_currentScale["JB_WLIN.V2"].ToString(CultureInfo.CurrentCulture);
            linWeight3.Text = m_currentScale["JB_WLIN.V3"].ToString(CultureInfo.CurrentCulture);
            linWeight4.Text = m_currentScale["JB_WLIN.V4"].ToString(CultureInfo.CurrentCulture);

            m_isLoading = isLoading;
        }

        
		/// <summary>
		/// Unlike LoadCalibrationControls, this always resets the flag to false afterward rather
		/// than restoring its earlier value.
		/// </summary>
		private void LoadData()
		{
			if (m_currentScale == null)
                return;

            m_isLoading = true; //<< Stop the control change events from hitting Modified()

			LoadCalibrationControls();

            m_isLoading = false;
		}

        /// <summary>
        /// Raised by AppSettings; reapplies the tile image settings that the constructor first set.
        /// </summary>
        private void SettingsChanged(object sender, EventArgs e)
        {
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;
        }

        /// <summary>
        /// Clears any error marker when focus leaves the box; nothing is written to the scale data.
        /// </summary>
        private void wSpan_Leave(object sender, System.EventArgs e)
        {
            if (m_currentScale == null)
                return;

            if (sender is TextBox)
            {
                ErrorProvider1.SetError((Control)sender, string.Empty);
            }
        }

        /// <summary>
        /// Only clears the error marker for the box; the span text is never written back to the
        /// scale data.
        /// </summary>
        private void wSpan_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_currentScale == null)
                return;

            if (sender is TextBox)
            {
                TextBox tb = (TextBox)sender;

                try
                {
                    ErrorProvider1.SetError(tb, String.Empty);
                }
                catch
                {
                    ErrorProvider1.SetError(tb, "Value out of range");
                }
            }
        }

        /// <summary>
        /// Replaces whatever was typed with the stored value on focus loss. For example, if the
        /// stored value is 10 and the user typed "abc", parsing failed and 10 was kept; the text
        /// resets to "10", TextChanged parses 10 again, and the error marker clears.
        /// </summary>
        private void wVal_Leave(object sender, System.EventArgs e)
        {
            if (m_currentScale == null)
                return;

            if (sender is TextBox)
            {
                TextBox tb = (TextBox)sender;
                tb.Text = m_currentScale["JB_WVAL"].ToString(CultureInfo.CurrentCulture);
                ErrorProvider1.SetError((Control)sender, string.Empty);
            }
        }

        /// <summary>
        /// Parses on every text change. A parse failure throws before the assignment, so the stored
        /// value is unchanged and the box is flagged "Value out of range". An exception from the
        /// value setter is caught the same way.
        /// </summary>
        private void wVal_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_currentScale == null)
                return;

            if (sender is TextBox)
            {
                TextBox tb = (TextBox)sender;

                try
                {
                    m_currentScale["JB_WVAL"].Value = Double.Parse(tb.Text, CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(tb, String.Empty);
                }
                catch
                {
                    ErrorProvider1.SetError(tb, "Value out of range");
                }
            }
        }

        /// <summary>
        /// Same as wSpan_Leave: clears the box's error marker on focus loss.
        /// </summary>
        private void wZero_Leave(object sender, System.EventArgs e)
        {
            if (m_currentScale == null)
                return;

            if (sender is TextBox)
            {
                ErrorProvider1.SetError((Control)sender, string.Empty);
            }
        }

        /// <summary>
        /// Only clears the error marker; the zero text is not written back to the scale data.
        /// </summary>
        private void wZero_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_currentScale == null)
                return;

            if (sender is TextBox)
            {
                TextBox tb = (TextBox)sender;

                try
                {
                    ErrorProvider1.SetError(tb, String.Empty);
                }
                catch
                {
                    ErrorProvider1.SetError(tb, "Value out of range");
                }
            }
        }

        private void zeroReference_Leave(object sender, System.EventArgs e)
        {
            if (m_currentScale == null)
                return;

            if (sender is TextBox)
            {
                ErrorProvider1.SetError((Control)sender, string.Empty);
            }
        }

        /// <summary>
        /// Only clears the error marker; the zero reference text is not written back to the scale
        /// data.
        /// </summary>
        private void zeroReference_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_currentScale == null)
                return;

            if (sender is TextBox)
            {
                TextBox tb = (TextBox)sender;

                try
                {
                    ErrorProvider1.SetError(tb, String.Empty);
                }
                catch
                {
                    ErrorProvider1.SetError(tb, "Value out of range");
                }
            }
        }

        /// <summary>
        /// Runs the wizard modally on the same ScaleData object, and the using block disposes the
        /// form afterward. The calibration controls are then reloaded so the text boxes match the
        /// scale data as the dialog left it.
        /// </summary>
        public void Show(IIndicatorComm indicatorComm)
        {
            if (m_currentScale == null) 
                return;

            using (var frm = new CalibrationWizardForm(indicatorComm, m_currentScale))
            {
                frm.ShowDialog(this);
            }

            LoadCalibrationControls();
        }

        /// <summary>
        /// Fetches the indicator connection from the parent on each click rather than caching it.
        /// </summary>
        private void calibWizardBtn_Click(object sender, EventArgs e)
        {
            Show(m_parentComm.GetCommReference());
        }

        /// <summary>
        /// Detaches the SettingsChanged handler attached in the constructor before disposing the
        /// designer components.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
                m_settings.SettingsChanged -= SettingsChanged;

                if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScalesControl));
            this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.Panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            this.Panel2 = new System.Windows.Forms.Panel();
            this.tabPanel = new System.Windows.Forms.Panel();
            this.tabSections = new System.Windows.Forms.TabControl();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.calibWizardBtn = new System.Windows.Forms.Button();
            this.zeroReference = new System.Windows.Forms.TextBox();
            this.label66 = new System.Windows.Forms.Label();
            this.linearPanel = new System.Windows.Forms.Panel();
            this.label42 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.linWeight4 = new System.Windows.Forms.TextBox();
            this.linCount4 = new System.Windows.Forms.TextBox();
            this.linWeight3 = new System.Windows.Forms.TextBox();
            this.linCount3 = new System.Windows.Forms.TextBox();
            this.linWeight2 = new System.Windows.Forms.TextBox();
            this.linCount2 = new System.Windows.Forms.TextBox();
            this.linCount1 = new System.Windows.Forms.TextBox();
            this.linWeight1 = new System.Windows.Forms.TextBox();
            this.label48 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.wVal = new System.Windows.Forms.TextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.wSpan = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.wZero = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.seperatorLine1 = new EVTADOR.Revolution.Library.SeparatorLine();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).BeginInit();
            this.Panel1.SuspendLayout();
            this.Panel2.SuspendLayout();
            this.tabPanel.SuspendLayout();
            this.tabSections.SuspendLayout();
            this.tabPage8.SuspendLayout();
            this.linearPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ErrorProvider1
            // 
            this.ErrorProvider1.ContainerControl = this;
            this.ErrorProvider1.Icon = ((System.Drawing.Icon)(resources.GetObject("ErrorProvider1.Icon")));
            // 
            // Panel1
            // 
            this.Panel1.Controls.Add(this.lblTitle);
            this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.Panel1.Location = new System.Drawing.Point(0, 0);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(656, 36);
            this.Panel1.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
            this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(656, 32);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = " Calibration";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Panel2
            // 
            this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Panel2.Controls.Add(this.tabPanel);
            this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel2.Location = new System.Drawing.Point(0, 36);
            this.Panel2.Name = "Panel2";
            this.Panel2.Padding = new System.Windows.Forms.Padding(4);
            this.Panel2.Size = new System.Drawing.Size(656, 444);
            this.Panel2.TabIndex = 1;
            // 
            // tabPanel
            // 
            this.tabPanel.AutoScroll = true;
            this.tabPanel.Controls.Add(this.tabSections);
            this.tabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPanel.Location = new System.Drawing.Point(4, 4);
            this.tabPanel.Name = "tabPanel";
            this.tabPanel.Size = new System.Drawing.Size(644, 432);
            this.tabPanel.TabIndex = 7;
            // 
            // tabSections
            // 
            this.tabSections.Controls.Add(this.tabPage8);
            this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
            this.tabSections.Location = new System.Drawing.Point(0, 0);
            this.tabSections.Name = "tabSections";
            this.tabSections.SelectedIndex = 0;
            this.tabSections.Size = new System.Drawing.Size(484, 420);
            this.tabSections.TabIndex = 4;
            // 
            // tabPage8
            // 
            this.tabPage8.Controls.Add(this.calibWizardBtn);
            this.tabPage8.Controls.Add(this.zeroReference);
            this.tabPage8.Controls.Add(this.label66);
            this.tabPage8.Controls.Add(this.linearPanel);
            this.tabPage8.Controls.Add(this.wVal);
            this.tabPage8.Controls.Add(this.label40);
            this.tabPage8.Controls.Add(this.wSpan);
            this.tabPage8.Controls.Add(this.label39);
            this.tabPage8.Controls.Add(this.wZero);
            this.tabPage8.Controls.Add(this.label38);
            this.tabPage8.Location = new System.Drawing.Point(4, 22);
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.Size = new System.Drawing.Size(476, 394);
            this.tabPage8.TabIndex = 3;
            this.tabPage8.Text = "Calibration";
            this.tabPage8.UseVisualStyleBackColor = true;
            // 
            // calibWizardBtn
            // 
            this.calibWizardBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.calibWizardBtn.Image = ((System.Drawing.Image)(resources.GetObject("calibWizardBtn.Image")));
            this.calibWizardBtn.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.calibWizardBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.calibWizardBtn.Location = new System.Drawing.Point(297, 317);
            this.calibWizardBtn.Name = "calibWizardBtn";
            this.calibWizardBtn.Size = new System.Drawing.Size(104, 72);
            this.calibWizardBtn.TabIndex = 63;
            this.calibWizardBtn.Text = "Launch Calibration Wizard";
            this.calibWizardBtn.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.calibWizardBtn.Click += new System.EventHandler(this.calibWizardBtn_Click);
            // 
            // zeroReference
            // 
            this.zeroReference.Location = new System.Drawing.Point(264, 80);
            this.zeroReference.Name = "zeroReference";
            this.zeroReference.ReadOnly = true;
            this.zeroReference.Size = new System.Drawing.Size(184, 21);
            this.zeroReference.TabIndex = 52;
            this.zeroReference.TextChanged += new System.EventHandler(this.zeroReference_TextChanged);
            this.zeroReference.Leave += new System.EventHandler(this.zeroReference_Leave);
            // 
            // label66
            // 
            this.label66.BackColor = System.Drawing.Color.Transparent;
            this.label66.Location = new System.Drawing.Point(264, 64);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(184, 16);
            this.label66.TabIndex = 51;
            this.label66.Text = "Zero Reference";
            // 
            // linearPanel
            // 
            this.linearPanel.BackColor = System.Drawing.Color.Transparent;
            this.linearPanel.Controls.Add(this.label42);
            this.linearPanel.Controls.Add(this.label41);
            this.linearPanel.Controls.Add(this.seperatorLine1);
            this.linearPanel.Controls.Add(this.linWeight4);
            this.linearPanel.Controls.Add(this.linCount4);
            this.linearPanel.Controls.Add(this.linWeight3);
            this.linearPanel.Controls.Add(this.linCount3);
            this.linearPanel.Controls.Add(this.linWeight2);
            this.linearPanel.Controls.Add(this.linCount2);
            this.linearPanel.Controls.Add(this.linCount1);
            this.linearPanel.Controls.Add(this.linWeight1);
            this.linearPanel.Controls.Add(this.label48);
            this.linearPanel.Controls.Add(this.label47);
            this.linearPanel.Controls.Add(this.label46);
            this.linearPanel.Controls.Add(this.label45);
            this.linearPanel.Controls.Add(this.label44);
            this.linearPanel.Controls.Add(this.label43);
            this.linearPanel.Location = new System.Drawing.Point(8, 128);
            this.linearPanel.Name = "linearPanel";
            this.linearPanel.Size = new System.Drawing.Size(456, 184);
            this.linearPanel.TabIndex = 50;
            // 
            // label42
            // 
            this.label42.BackColor = System.Drawing.Color.Transparent;
            this.label42.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label42.Location = new System.Drawing.Point(24, 40);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(48, 16);
            this.label42.TabIndex = 31;
            this.label42.Text = "Points";
            // 
            // label41
            // 
            this.label41.BackColor = System.Drawing.Color.Transparent;
            this.label41.Location = new System.Drawing.Point(16, 8);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(112, 16);
            this.label41.TabIndex = 30;
            this.label41.Text = "Linear Calibration";
            // 
            // linWeight4
            // 
            this.linWeight4.Location = new System.Drawing.Point(136, 144);
            this.linWeight4.Name = "linWeight4";
            this.linWeight4.ReadOnly = true;
            this.linWeight4.Size = new System.Drawing.Size(96, 21);
            this.linWeight4.TabIndex = 46;
            // 
            // linCount4
            // 
            this.linCount4.Location = new System.Drawing.Point(248, 144);
            this.linCount4.Name = "linCount4";
            this.linCount4.ReadOnly = true;
            this.linCount4.Size = new System.Drawing.Size(96, 21);
            this.linCount4.TabIndex = 45;
            // 
            // linWeight3
            // 
            this.linWeight3.Location = new System.Drawing.Point(136, 120);
            this.linWeight3.Name = "linWeight3";
            this.linWeight3.ReadOnly = true;
            this.linWeight3.Size = new System.Drawing.Size(96, 21);
            this.linWeight3.TabIndex = 44;
            // 
            // linCount3
            // 
            this.linCount3.Location = new System.Drawing.Point(248, 120);
            this.linCount3.Name = "linCount3";
            this.linCount3.ReadOnly = true;
            this.linCount3.Size = new System.Drawing.Size(96, 21);
            this.linCount3.TabIndex = 43;
            // 
            // linWeight2
            // 
            this.linWeight2.Location = new System.Drawing.Point(136, 96);
            this.linWeight2.Name = "linWeight2";
            this.linWeight2.ReadOnly = true;
            this.linWeight2.Size = new System.Drawing.Size(96, 21);
            this.linWeight2.TabIndex = 42;
            // 
            // linCount2
            // 
            this.linCount2.Location = new System.Drawing.Point(248, 96);
            this.linCount2.Name = "linCount2";
            this.linCount2.ReadOnly = true;
            this.linCount2.Size = new System.Drawing.Size(96, 21);
            this.linCount2.TabIndex = 41;
            // 
            // linCount1
            // 
            this.linCount1.Location = new System.Drawing.Point(248, 72);
            this.linCount1.Name = "linCount1";
            this.linCount1.ReadOnly = true;
            this.linCount1.Size = new System.Drawing.Size(96, 21);
            this.linCount1.TabIndex = 40;
            // 
            // linWeight1
            // 
            this.linWeight1.Location = new System.Drawing.Point(136, 72);
            this.linWeight1.Name = "linWeight1";
            this.linWeight1.ReadOnly = true;
            this.linWeight1.Size = new System.Drawing.Size(96, 21);
            this.linWeight1.TabIndex = 39;
            // 
            // label48
            // 
            this.label48.BackColor = System.Drawing.Color.Transparent;
            this.label48.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label48.Location = new System.Drawing.Point(24, 144);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(48, 16);
            this.label48.TabIndex = 37;
            this.label48.Text = "4";
            this.label48.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label47
            // 
            this.label47.BackColor = System.Drawing.Color.Transparent;
            this.label47.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label47.Location = new System.Drawing.Point(24, 120);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(48, 16);
            this.label47.TabIndex = 36;
            this.label47.Text = "3";
            this.label47.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label46
            // 
            this.label46.BackColor = System.Drawing.Color.Transparent;
            this.label46.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label46.Location = new System.Drawing.Point(24, 96);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(48, 16);
            this.label46.TabIndex = 35;
            this.label46.Text = "2";
            this.label46.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label45
            // 
            this.label45.BackColor = System.Drawing.Color.Transparent;
            this.label45.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label45.Location = new System.Drawing.Point(24, 72);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(48, 16);
            this.label45.TabIndex = 34;
            this.label45.Text = "1";
            this.label45.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label44
            // 
            this.label44.BackColor = System.Drawing.Color.Transparent;
            this.label44.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label44.Location = new System.Drawing.Point(248, 40);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(48, 16);
            this.label44.TabIndex = 33;
            this.label44.Text = "Count";
            // 
            // label43
            // 
            this.label43.BackColor = System.Drawing.Color.Transparent;
            this.label43.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label43.Location = new System.Drawing.Point(136, 40);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(48, 16);
            this.label43.TabIndex = 32;
            this.label43.Text = "Weight";
            // 
            // wVal
            // 
            this.wVal.Location = new System.Drawing.Point(24, 80);
            this.wVal.Name = "wVal";
            this.wVal.ReadOnly = true;
            this.wVal.Size = new System.Drawing.Size(184, 21);
            this.wVal.TabIndex = 29;
            this.wVal.TextChanged += new System.EventHandler(this.wVal_TextChanged);
            this.wVal.Leave += new System.EventHandler(this.wVal_Leave);
            // 
            // label40
            // 
            this.label40.BackColor = System.Drawing.Color.Transparent;
            this.label40.Location = new System.Drawing.Point(24, 64);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(184, 16);
            this.label40.TabIndex = 28;
            this.label40.Text = "Weight Value";
            // 
            // wSpan
            // 
            this.wSpan.Location = new System.Drawing.Point(264, 32);
            this.wSpan.Name = "wSpan";
            this.wSpan.ReadOnly = true;
            this.wSpan.Size = new System.Drawing.Size(184, 21);
            this.wSpan.TabIndex = 27;
            this.wSpan.TextChanged += new System.EventHandler(this.wSpan_TextChanged);
            this.wSpan.Leave += new System.EventHandler(this.wSpan_Leave);
            // 
            // label39
            // 
            this.label39.BackColor = System.Drawing.Color.Transparent;
            this.label39.Location = new System.Drawing.Point(264, 16);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(184, 16);
            this.label39.TabIndex = 26;
            this.label39.Text = "Weight Span";
            // 
            // wZero
            // 
            this.wZero.Location = new System.Drawing.Point(24, 32);
            this.wZero.Name = "wZero";
            this.wZero.ReadOnly = true;
            this.wZero.Size = new System.Drawing.Size(184, 21);
            this.wZero.TabIndex = 25;
            this.wZero.TextChanged += new System.EventHandler(this.wZero_TextChanged);
            this.wZero.Leave += new System.EventHandler(this.wZero_Leave);
            // 
            // label38
            // 
            this.label38.BackColor = System.Drawing.Color.Transparent;
            this.label38.Location = new System.Drawing.Point(24, 16);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(184, 16);
            this.label38.TabIndex = 0;
            this.label38.Text = "Weight Zero";
            // 
            // label17
            // 
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label17.Location = new System.Drawing.Point(29, 40);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(152, 16);
            this.label17.TabIndex = 21;
            this.label17.Text = "Decimal &Point";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            // 
            // seperatorLine1
            // 
            this.seperatorLine1.BackColor = System.Drawing.Color.Transparent;
            this.seperatorLine1.Location = new System.Drawing.Point(152, 16);
            this.seperatorLine1.Name = "seperatorLine1";
            this.seperatorLine1.Size = new System.Drawing.Size(296, 8);
            this.seperatorLine1.TabIndex = 49;
            // 
            // ScalesControl
            // 
            this.Controls.Add(this.Panel2);
            this.Controls.Add(this.Panel1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Name = "ScalesControl";
            this.Size = new System.Drawing.Size(656, 480);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
            this.Panel1.ResumeLayout(false);
            this.Panel2.ResumeLayout(false);
            this.tabPanel.ResumeLayout(false);
            this.tabSections.ResumeLayout(false);
            this.tabPage8.ResumeLayout(false);
            this.tabPage8.PerformLayout();
            this.linearPanel.ResumeLayout(false);
            this.linearPanel.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
