/*
 * Shows one AnalogData object in a tabbed page of list boxes, text boxes and check boxes and
 * writes each user edit straight back into it. LoadData fills every control from the data object
 * while m_isLoading is set, so the change handlers skip writing during a load and act only on user
 * input. The text boxes convert their text on each change, flag failures with ErrorProvider1, and
 * reload the stored value when focus leaves. Defaults, printing and indicator sync are handed to
 * m_Analog, and the UI is reloaded afterwards where the data may have changed. Clipboard commands
 * act on whichever text box has focus.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Utility;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev520.v314
{
	/// <summary>
	/// AnalogControl is the UI component that represents the analog out config section of the
	/// indicator configuration tree.
	/// </summary>
	public class AnalogControl : System.Windows.Forms.UserControl, IChildView,  IReloadDefaults, IChildPrint, IClipboard, IChildSync
	{
		/// <summary>
		/// The txtMin and txtMax KeyPress handlers stop accepting typed characters once the text is
		/// this long (8).
		/// </summary>
		private const int MAX_MIN_LIMIT = 8;
		/// <summary>
		/// Same typing limit for the zero and span calibration boxes (7 characters).
		/// </summary>
		private const int TWEAK_LIMIT = 7;
		/// <summary>
		/// Character code 8 (backspace) is always let through, so a full box can still be
		/// shortened.
		/// </summary>
		private const int BACK_KEY = 8;

		// Form controls
		internal System.Windows.Forms.Panel Panel1;
		internal System.Windows.Forms.Panel Panel2;
		/// <summary>
		/// Shows "Value out of range" beside a text box whose text fails to convert, and is cleared
		/// by the next successful conversion in that box.
		/// </summary>
		private System.Windows.Forms.ErrorProvider ErrorProvider1;

        internal EVTADOR.Revolution.Library.TileLabel lblTitle;
		internal System.Windows.Forms.TabControl tabSections;
		internal System.Windows.Forms.TabPage TabPage1;
		internal System.Windows.Forms.Label label1;
		internal System.Windows.Forms.ListBox lstSource;
		internal System.Windows.Forms.Label label2;
		internal System.Windows.Forms.ListBox lstErrorAction;
		internal System.Windows.Forms.Label label3;
		internal System.Windows.Forms.ListBox lstOffset;
		internal System.Windows.Forms.Label label4;
		internal System.Windows.Forms.TextBox txtMin;
		internal System.Windows.Forms.Label label5;
		internal System.Windows.Forms.TextBox txtMax;
		internal System.Windows.Forms.Label label6;
		internal System.Windows.Forms.TextBox txtTWZero;
		internal System.Windows.Forms.Label label7;
		internal System.Windows.Forms.TextBox txtTWSpan;
		internal System.Windows.Forms.CheckBox chkMinNeg;
		internal System.Windows.Forms.CheckBox chkMaxNeg;
		private System.ComponentModel.IContainer components = null;

		// Non-form control members
		/// <summary>
		/// The analog object that provides the data to display and modify.
		/// </summary>
		private AnalogData m_Analog = null;

		/// <summary>
		/// The RichTextBox control used for TextView display/edit
		/// </summary>
		private RichTextBox		m_rtfTextView = null;

		/// <summary>
		/// True only while loading data from the AnalogObj into the UI - prevents
		/// the UI change event handlers from changing data.
		/// </summary>
		private bool			m_isLoading = false;

		/// <summary>
		/// Used to load the proper tile background image and color.
		/// </summary>
		private AppSettings		m_Settings;


		/// <summary>
		/// Constructor
		/// </summary>
		public AnalogControl(AnalogData AnalogObj)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_Settings = AppSettings.Create();

			// Dispose removes this same handler, so the two lines must stay paired.
			m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(SettingsChanged);
            lblTitle.TileImage = m_Settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex;	

			// Connect the objects
			m_Analog = AnalogObj;
	
			// Must run after m_Analog is assigned, because LoadData reads every value from it.
			LoadData();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The settings handler is unwired and components disposed only on an explicit dispose.
			if( disposing )
			{
				// Unwire from events
				m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(SettingsChanged);
				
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnalogControl));
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.Panel2 = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.chkMaxNeg = new System.Windows.Forms.CheckBox();
			this.chkMinNeg = new System.Windows.Forms.CheckBox();
			this.txtTWSpan = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.txtTWZero = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txtMax = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtMin = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.lstOffset = new System.Windows.Forms.ListBox();
			this.label3 = new System.Windows.Forms.Label();
			this.lstErrorAction = new System.Windows.Forms.ListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.lstSource = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.Panel1.SuspendLayout();
			this.Panel2.SuspendLayout();
			this.tabSections.SuspendLayout();
			this.TabPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).BeginInit();
			this.SuspendLayout();
			// 
			// Panel1
			// 
			this.Panel1.BackColor = System.Drawing.SystemColors.Control;
			this.Panel1.Controls.Add(this.lblTitle);
			this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.Panel1.Location = new System.Drawing.Point(0, 0);
			this.Panel1.Name = "Panel1";
			this.Panel1.Size = new System.Drawing.Size(504, 36);
			this.Panel1.TabIndex = 0;
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
			this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(504, 32);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = " Analog Output";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Panel2
			// 
			this.Panel2.AutoScroll = true;
			this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Panel2.Controls.Add(this.tabSections);
			this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Panel2.Location = new System.Drawing.Point(0, 36);
			this.Panel2.Name = "Panel2";
			this.Panel2.Size = new System.Drawing.Size(504, 440);
			this.Panel2.TabIndex = 1;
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
			this.TabPage1.Controls.Add(this.chkMaxNeg);
			this.TabPage1.Controls.Add(this.chkMinNeg);
			this.TabPage1.Controls.Add(this.txtTWSpan);
			this.TabPage1.Controls.Add(this.label7);
			this.TabPage1.Controls.Add(this.txtTWZero);
			this.TabPage1.Controls.Add(this.label6);
			this.TabPage1.Controls.Add(this.txtMax);
			this.TabPage1.Controls.Add(this.label5);
			this.TabPage1.Controls.Add(this.txtMin);
			this.TabPage1.Controls.Add(this.label4);
			this.TabPage1.Controls.Add(this.lstOffset);
			this.TabPage1.Controls.Add(this.label3);
			this.TabPage1.Controls.Add(this.lstErrorAction);
			this.TabPage1.Controls.Add(this.label2);
			this.TabPage1.Controls.Add(this.lstSource);
			this.TabPage1.Controls.Add(this.label1);
			this.TabPage1.Location = new System.Drawing.Point(4, 22);
			this.TabPage1.Name = "TabPage1";
			this.TabPage1.Size = new System.Drawing.Size(476, 394);
			this.TabPage1.TabIndex = 0;
			this.TabPage1.Text = "General";
			this.TabPage1.UseVisualStyleBackColor = true;
			// 
			// chkMaxNeg
			// 
			this.chkMaxNeg.BackColor = System.Drawing.Color.Transparent;
			this.chkMaxNeg.Location = new System.Drawing.Point(264, 178);
			this.chkMaxNeg.Name = "chkMaxNeg";
			this.chkMaxNeg.Size = new System.Drawing.Size(182, 18);
			this.chkMaxNeg.TabIndex = 14;
			this.chkMaxNeg.Text = "Maximum Negative Value";
			this.chkMaxNeg.UseVisualStyleBackColor = false;
			this.chkMaxNeg.CheckedChanged += new System.EventHandler(this.chkMaxNeg_CheckedChanged);
			// 
			// chkMinNeg
			// 
			this.chkMinNeg.BackColor = System.Drawing.Color.Transparent;
			this.chkMinNeg.Location = new System.Drawing.Point(264, 142);
			this.chkMinNeg.Name = "chkMinNeg";
			this.chkMinNeg.Size = new System.Drawing.Size(182, 18);
			this.chkMinNeg.TabIndex = 13;
			this.chkMinNeg.Text = "Minimum Negative Value";
			this.chkMinNeg.UseVisualStyleBackColor = false;
			this.chkMinNeg.CheckedChanged += new System.EventHandler(this.chkMinNeg_CheckedChanged);
			// 
			// txtTWSpan
			// 
			this.txtTWSpan.Location = new System.Drawing.Point(266, 304);
			this.txtTWSpan.Name = "txtTWSpan";
			this.txtTWSpan.Size = new System.Drawing.Size(184, 21);
			this.txtTWSpan.TabIndex = 9;
			this.txtTWSpan.TextChanged += new System.EventHandler(this.txtTWSpan_TextChanged);
			this.txtTWSpan.Leave += new System.EventHandler(this.txtTWSpan_Leave);
			this.txtTWSpan.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTWSpan_KeyPress);
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Location = new System.Drawing.Point(266, 288);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(184, 34);
			this.label7.TabIndex = 12;
			this.label7.Text = "Span Calibration";
			// 
			// txtTWZero
			// 
			this.txtTWZero.Location = new System.Drawing.Point(264, 256);
			this.txtTWZero.Name = "txtTWZero";
			this.txtTWZero.Size = new System.Drawing.Size(184, 21);
			this.txtTWZero.TabIndex = 8;
			this.txtTWZero.TextChanged += new System.EventHandler(this.txtTWZero_TextChanged);
			this.txtTWZero.Leave += new System.EventHandler(this.txtTWZero_Leave);
			this.txtTWZero.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTWZero_KeyPress);
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Location = new System.Drawing.Point(264, 240);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(184, 34);
			this.label6.TabIndex = 10;
			this.label6.Text = "Zero Calibration";
			// 
			// txtMax
			// 
			this.txtMax.Location = new System.Drawing.Point(264, 88);
			this.txtMax.Name = "txtMax";
			this.txtMax.Size = new System.Drawing.Size(184, 21);
			this.txtMax.TabIndex = 5;
			this.txtMax.TextChanged += new System.EventHandler(this.txtMax_TextChanged);
			this.txtMax.Leave += new System.EventHandler(this.txtMax_Leave);
			this.txtMax.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMax_KeyPress);
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(264, 72);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(184, 18);
			this.label5.TabIndex = 8;
			this.label5.Text = "Maximum Value Tracked";
			// 
			// txtMin
			// 
			this.txtMin.Location = new System.Drawing.Point(264, 40);
			this.txtMin.Name = "txtMin";
			this.txtMin.Size = new System.Drawing.Size(184, 21);
			this.txtMin.TabIndex = 4;
			this.txtMin.TextChanged += new System.EventHandler(this.txtMin_TextChanged);
			this.txtMin.Leave += new System.EventHandler(this.txtMin_Leave);
			this.txtMin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMin_KeyPress);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(264, 24);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(184, 18);
			this.label4.TabIndex = 6;
			this.label4.Text = "Minimum Value Tracked";
			// 
			// lstOffset
			// 
			this.lstOffset.Location = new System.Drawing.Point(32, 256);
			this.lstOffset.Name = "lstOffset";
			this.lstOffset.Size = new System.Drawing.Size(184, 69);
			this.lstOffset.TabIndex = 3;
			this.lstOffset.SelectedIndexChanged += new System.EventHandler(this.lstOffset_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(32, 238);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(184, 18);
			this.label3.TabIndex = 4;
			this.label3.Text = "Offset";
			// 
			// lstErrorAction
			// 
			this.lstErrorAction.Location = new System.Drawing.Point(32, 144);
			this.lstErrorAction.Name = "lstErrorAction";
			this.lstErrorAction.Size = new System.Drawing.Size(184, 69);
			this.lstErrorAction.TabIndex = 2;
			this.lstErrorAction.SelectedIndexChanged += new System.EventHandler(this.lstErrorAction_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(32, 128);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(184, 18);
			this.label2.TabIndex = 2;
			this.label2.Text = "Error Action";
			// 
			// lstSource
			// 
			this.lstSource.Location = new System.Drawing.Point(32, 40);
			this.lstSource.Name = "lstSource";
			this.lstSource.Size = new System.Drawing.Size(184, 69);
			this.lstSource.TabIndex = 1;
			this.lstSource.SelectedIndexChanged += new System.EventHandler(this.lstSource_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(32, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(184, 18);
			this.label1.TabIndex = 0;
			this.label1.Text = "Source";
			// 
			// ErrorProvider1
			// 
			this.ErrorProvider1.ContainerControl = this;
			this.ErrorProvider1.DataMember = "";
			// 
			// AnalogControl
			// 
			this.Controls.Add(this.Panel2);
			this.Controls.Add(this.Panel1);
			this.Name = "AnalogControl";
			this.Size = new System.Drawing.Size(504, 476);
			this.Panel1.ResumeLayout(false);
			this.Panel2.ResumeLayout(false);
			this.tabSections.ResumeLayout(false);
			this.TabPage1.ResumeLayout(false);
			this.TabPage1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Loads the data from the AnalogData object into the UI
		/// </summary>
		private void LoadData()
		{
			// Set before any control is touched, because assigning SelectedIndex, Text and Checked
			// below raises the change handlers, which would otherwise write these values back into
			// m_Analog.
			m_isLoading = true;

			// Each list is rebuilt on every load, so it reflects the current choices in the data
			// object.
			lstSource.Items.Clear();
			lstSource.Items.AddRange(m_Analog.Sources.HumanReadableArray);
			// FindStringExact returns -1 when the stored value is not one of the listed names,
			// which leaves the list with no selection.
			lstSource.SelectedIndex = lstSource.FindStringExact(m_Analog.Source);

			lstErrorAction.Items.Clear();
			lstErrorAction.Items.AddRange(m_Analog.ErrActions.HumanReadableArray);
			lstErrorAction.SelectedIndex = lstErrorAction.FindStringExact(m_Analog.ErrAction);

			lstOffset.Items.Clear();
			lstOffset.Items.AddRange(m_Analog.Offsets.HumanReadableArray);
			lstOffset.SelectedIndex = lstOffset.FindStringExact(m_Analog.Offset);

			txtMin.Text = m_Analog.Minimum.ToString();
			txtMax.Text = m_Analog.Maximum.ToString();
			
			txtTWZero.Text = m_Analog.TweakZero.ToString();
			txtTWSpan.Text = m_Analog.TweakSpan.ToString();

			// Checked only when the stored state equals "ON" ignoring case; any other text leaves
			// the box unchecked.
			bool isON = (m_Analog.MinimumNegative.ToUpper() == "ON") ;
			chkMinNeg.Checked = isON;

			isON = (m_Analog.MaximumNegative.ToUpper() == "ON") ;
			chkMaxNeg.Checked = isON;

			// Cleared so that later user edits reach m_Analog.
			m_isLoading = false;
		}

		/// <summary>
		/// Passed to m_Analog.SendToIndicator as its download error callback; it returns false for
		/// every command.
		/// </summary>
		private bool DownloadScreenErrHandler(string Command)
		{
			return false;
		}

		#region Event Handlers
		private void SettingsChanged(object sender, System.EventArgs e)
		{
		    lblTitle.TileImage = m_Settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex;	
		}

		private void lstSource_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Skips writes caused by LoadData setting the selection.
			if (!m_isLoading) 
			{
				m_Analog.Source = lstSource.SelectedItem.ToString();
			}
		}

		private void lstErrorAction_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading) 
			{
				m_Analog.ErrAction = lstErrorAction.SelectedItem.ToString();
			}
		}

		private void lstOffset_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading) 
			{
				m_Analog.Offset = lstOffset.SelectedItem.ToString();
			}
		}

		/// <summary>
		/// Runs on every keystroke, so half-typed input such as "" or "-" fails to convert; the
		/// catch then shows the error and m_Analog keeps its last accepted Minimum.
		/// </summary>
		private void txtMin_TextChanged(object sender, System.EventArgs e)
		{
			try 
			{
				if (!m_isLoading)
				{
					m_Analog.Minimum = Convert.ToSingle(txtMin.Text);

					// An empty message removes any error icon left by an earlier bad entry.
					ErrorProvider1.SetError(txtMin, "");
				}
			}
			catch
			{
				ErrorProvider1.SetIconAlignment(txtMin, ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(txtMin, "Value out of range");
			}
		}

		/// <summary>
		/// Also rewrites an invalid entry to the last accepted value, for example "abc" reverts to
		/// the stored number and "1.50" is shown as "1.5". Setting Text here raises TextChanged
		/// again, which converts the same value once more.
		/// </summary>
		private void txtMin_Leave(object sender, System.EventArgs e)
		{
			// The user may have entered a value with too much precision - correct for it.
			txtMin.Text = m_Analog.Minimum.ToString();
		}

		private void txtMin_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Typing over a selection is also refused at the limit; pasted text does not raise
			// KeyPress, so it is not limited here.
			if ((e.KeyChar != (char)BACK_KEY) && (txtMin.Text.Length >= MAX_MIN_LIMIT))
			{
				e.Handled = true;	// Disallow additional input
			}
		}

		/// <summary>
		/// Same pattern as txtMin_TextChanged, applied to Maximum.
		/// </summary>
		private void txtMax_TextChanged(object sender, System.EventArgs e)
		{
			try 
			{
				if (!m_isLoading)
				{
					m_Analog.Maximum = Convert.ToSingle(txtMax.Text);

					ErrorProvider1.SetError(txtMax, "");
				}
			}
			catch
			{
				ErrorProvider1.SetIconAlignment(txtMax, ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(txtMax, "Value out of range");
			}
		}

		private void txtMax_Leave(object sender, System.EventArgs e)
		{
			// The user may have entered a value with too much precision - correct for it.
			txtMax.Text = m_Analog.Maximum.ToString();
		}

		private void txtMax_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if ((e.KeyChar != (char)BACK_KEY) && (txtMax.Text.Length >= MAX_MIN_LIMIT))
			{
				e.Handled = true;	// Disallow additional input
			}
		}


		/// <summary>
		/// Uses Convert.ToInt32, so decimal input such as "1.5" fails and shows the error; only
		/// whole numbers are stored.
		/// </summary>
		private void txtTWZero_TextChanged(object sender, System.EventArgs e)
		{
			try 
			{
				if (!m_isLoading)
				{
					m_Analog.TweakZero = Convert.ToInt32(txtTWZero.Text);

					ErrorProvider1.SetError(txtTWZero, "");
				}
			}
			catch
			{
				ErrorProvider1.SetIconAlignment(txtTWZero, ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(txtTWZero, "Value out of range");
			}
		}

		/// <summary>
		/// Restores the stored integer, dropping any text that failed to convert.
		/// </summary>
		private void txtTWZero_Leave(object sender, System.EventArgs e)
		{
			// The user may have entered a value with too much precision - correct for it.
			txtTWZero.Text = m_Analog.TweakZero.ToString();
		}

		private void txtTWZero_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if ((e.KeyChar != (char)BACK_KEY) && (txtTWZero.Text.Length >= TWEAK_LIMIT))
			{
				e.Handled = true;	// Disallow additional input
			}
		}

		/// <summary>
		/// Same integer conversion as the zero box, applied to TweakSpan.
		/// </summary>
		private void txtTWSpan_TextChanged(object sender, System.EventArgs e)
		{
			try 
			{
				if (!m_isLoading)
				{
					m_Analog.TweakSpan = Convert.ToInt32(txtTWSpan.Text);

					ErrorProvider1.SetError(txtTWSpan, "");
				}
			}
			catch
			{
				ErrorProvider1.SetIconAlignment(txtTWSpan, ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(txtTWSpan, "Value out of range");
			}
		}

		private void txtTWSpan_Leave(object sender, System.EventArgs e)
		{
			// The user may have entered a value with too much precision - correct for it.
			txtTWSpan.Text = m_Analog.TweakSpan.ToString();
		}

		private void txtTWSpan_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if ((e.KeyChar != (char)BACK_KEY) && (txtTWSpan.Text.Length >= TWEAK_LIMIT))
			{
				e.Handled = true;	// Disallow additional input
			}
		}

		/// <summary>
		/// Checked converts to 0 or 1, so the unchecked state stores entry 0 and the checked state
		/// entry 1 of MinNegStates. LoadData re-checks the box only if the stored entry reads "ON"
		/// ignoring case.
		/// </summary>
		private void chkMinNeg_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				int index = Convert.ToInt32(chkMinNeg.Checked);
				m_Analog.MinimumNegative = m_Analog.MinNegStates.HumanReadableArray[index];
			}
		}

		/// <summary>
		/// Same mapping as chkMinNeg, using MaxNegStates.
		/// </summary>
		private void chkMaxNeg_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				int index = Convert.ToInt32(chkMaxNeg.Checked);
				m_Analog.MaximumNegative = m_Analog.MaxNegStates.HumanReadableArray[index];
			}
		}
		#endregion

		#region IChildView Implementor
		/// <summary>
		/// ControllerGraphics removes and disposes the text view and shows the tabs again; any
		/// other value shows the text view. Layout is suspended so the swap is applied in one pass.
		/// </summary>
		void IChildView.SetView(ChildViewType newView)
		{
			SuspendLayout();

			if (newView == ChildViewType.ControllerGraphics)
			{
				if (m_rtfTextView != null)
				{
					m_rtfTextView.Visible = false;
					Panel2.Controls.Remove(m_rtfTextView);
					m_rtfTextView.Dispose();
					m_rtfTextView = null;
				}
				tabSections.Visible = true;
			}
			else // newView == ChildViewType.TextView
			{
				// If the text view already exists it is kept as is, so its text is not refreshed.
				if (m_rtfTextView == null)
				{
					tabSections.Visible = false;
					m_rtfTextView = new RichTextBox();
					m_rtfTextView.Dock = DockStyle.Fill;
					m_rtfTextView.BorderStyle = BorderStyle.None;
					Panel2.Controls.Add(m_rtfTextView);

					// The text is taken from m_Analog when the view is created; nothing in this
					// class reads the box's text back.
					string textViewData = m_Analog.GetTextViewData();
					m_rtfTextView.Text = textViewData;
					m_rtfTextView.BackColor = SystemColors.Window;
					m_rtfTextView.Visible = true;
				}
			}

			ResumeLayout(true);
		}
		#endregion

		#region IReloadDefaults implementor
		/// <summary>
		/// Resets the data first and then reloads, so the controls show the new defaults rather
		/// than the old values.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			((IReloadDefaults)m_Analog).ReloadDefaults();
			LoadData();
		}
		#endregion

		#region IChildPrint implementor
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			return ((IChildPrint)m_Analog).GetPrintData(pc);
		}
		#endregion

		#region IChildSync implementor
		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			// Wraps DownloadScreenErrHandler as the callback SendToIndicator uses for download
			// errors.
			DownloadErrorHandlerCallback downloadErr = new DownloadErrorHandlerCallback(DownloadScreenErrHandler);
			return m_Analog.SendToIndicator(indicatorComm, downloadErr);
		}

		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			bool func = m_Analog.GetFromIndicator(indicatorComm);
			// The UI is reloaded whether or not the read succeeded, and the read's result is
			// returned afterwards.
			LoadData();
			return func;
		}

		#endregion

		#region Clipboard Functionality
		void IClipboard.Cut()
		{
			// Clipboard commands act only when the focused control is a text box; TextBoxBase also
			// covers the RichTextBox text view.
			if (this.ActiveControl is TextBoxBase)
			{
				TextBoxBase t = (TextBoxBase)this.ActiveControl;
				// Cut runs only when text is selected.
				if (t.SelectionLength > 0)
				{
					t.Cut();
				}
			}
		}

		void IClipboard.Copy()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				TextBoxBase t = (TextBoxBase)this.ActiveControl;
				if (t.SelectionLength > 0)
				{
					t.Copy();
				}
			}
		}

		void IClipboard.Paste()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				// Paste runs only when the clipboard holds text.
				if (	Clipboard.ContainsText())
				{
					((TextBoxBase)this.ActiveControl).Paste();
				}
			}
		}

		void IClipboard.Undo()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				TextBoxBase t = (TextBoxBase)this.ActiveControl;
				// Undo runs only when the box has something to undo.
				if (t.CanUndo)
				{
					t.Undo();
				}
			}
		}

		/// <summary>
		/// CanCut and CanCopy use the same checks as Cut and Copy, so a menu enabled by them
		/// matches what the command will do.
		/// </summary>
		bool IClipboard.CanCut
		{
			get 
			{ 
				return ((this.ActiveControl is TextBoxBase) && (((TextBoxBase)this.ActiveControl).SelectionLength > 0));
			}
		}

		bool IClipboard.CanCopy
		{
			get 
			{ 
				return ((this.ActiveControl is TextBoxBase) && (((TextBoxBase)this.ActiveControl).SelectionLength > 0));
			}
		}

		bool IClipboard.CanPaste
		{
			get
			{
				// Looks only at the clipboard; Paste also needs a focused text box before it acts.
				return (Clipboard.ContainsText());
			}
		}

		bool IClipboard.CanUndo
		{
			get
			{
				return ((this.ActiveControl is TextBoxBase) && (((TextBoxBase)this.ActiveControl).CanUndo));
			}
		}
		#endregion
	}
}
