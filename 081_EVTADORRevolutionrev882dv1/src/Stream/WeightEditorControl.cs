// From 016_EVTADORRevolutionrev880v302/src/Stream/WeightEditorControl.cs, namespace renamed; without its unused import of the flow chart library.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

namespace EVTADOR.Revolution.rev882d.v1.Stream
{
	/// <summary>
	/// Summary description for WeightEditorControl.
	/// </summary>
	public class WeightEditorControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Path of the help file that the Help button opens.
		/// </summary>
		private string m_HelpPath;

		/// <summary>
		/// These hold the last accepted values. They start equal to the designer's text so that the
		/// first revert restores the same value.
		/// </summary>
		private int testWeightDigits = 7;
		private int testFixedPlaces = 0;

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.Button btnInsert;
		private System.Windows.Forms.TextBox txtWeightDigits;
		private System.Windows.Forms.CheckBox chkPolarityInclusion;
		private System.Windows.Forms.CheckBox chkLeadingZeros;
		private System.Windows.Forms.TextBox txtFixedPlaces;
		private System.Windows.Forms.RadioButton optDecimalFixed;
		private System.Windows.Forms.RadioButton optDecimalFloat;
		private System.Windows.Forms.RadioButton optDecimalNone;
		private System.Windows.Forms.RadioButton optUnitsSecondary;
		private System.Windows.Forms.RadioButton optUnitsPrimary;
		private System.Windows.Forms.RadioButton optUnitsActive;
		private System.Windows.Forms.RadioButton optUnitsNone;
		private System.Windows.Forms.RadioButton optModeNet;
		private System.Windows.Forms.RadioButton optModeTare;
		private System.Windows.Forms.RadioButton optModeGross;
		private System.Windows.Forms.RadioButton optModeActive;
		private System.Windows.Forms.RadioButton optJustLeft;
		private System.Windows.Forms.RadioButton optJustRight;
		private System.Windows.Forms.VScrollBar scrlDigits;
		private System.Windows.Forms.VScrollBar scrlPlaces;
		private System.Windows.Forms.CheckBox chkEndDecimal;
		private System.Windows.Forms.Button btnWeightHelp;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public WeightEditorControl(string helpPath)
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// Lets this control's BackColor be set to Color.Transparent.
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			m_HelpPath = helpPath;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Events

		/// <summary>
		/// Raised each time Insert is clicked, carrying the token built from the current choices.
		/// </summary>
		public event InsertTokenEventHandler InsertToken;

		public delegate void InsertTokenEventHandler(object sender, InsertTokenEventArgs args);

		/// <summary>
		/// Carries the built token text, such as "&lt;W-07.2/P&gt;".
		/// </summary>
		public class InsertTokenEventArgs : EventArgs
		{
			public readonly string weightToken;

			public InsertTokenEventArgs(string weightTokenstring)
			{
				weightToken = weightTokenstring;
			}
		}
		#endregion


		/// <summary>
		/// With no subscribers the token is dropped.
		/// </summary>
		protected virtual void OnInsertToken(InsertTokenEventArgs e)
		{
			if (InsertToken != null)
			{
				InsertToken(this, e);
			}
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.chkPolarityInclusion = new System.Windows.Forms.CheckBox();
			this.chkLeadingZeros = new System.Windows.Forms.CheckBox();
			this.scrlDigits = new System.Windows.Forms.VScrollBar();
			this.txtWeightDigits = new System.Windows.Forms.TextBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.chkEndDecimal = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.scrlPlaces = new System.Windows.Forms.VScrollBar();
			this.txtFixedPlaces = new System.Windows.Forms.TextBox();
			this.optDecimalFixed = new System.Windows.Forms.RadioButton();
			this.optDecimalFloat = new System.Windows.Forms.RadioButton();
			this.optDecimalNone = new System.Windows.Forms.RadioButton();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.optUnitsSecondary = new System.Windows.Forms.RadioButton();
			this.optUnitsPrimary = new System.Windows.Forms.RadioButton();
			this.optUnitsActive = new System.Windows.Forms.RadioButton();
			this.optUnitsNone = new System.Windows.Forms.RadioButton();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.optModeNet = new System.Windows.Forms.RadioButton();
			this.optModeTare = new System.Windows.Forms.RadioButton();
			this.optModeGross = new System.Windows.Forms.RadioButton();
			this.optModeActive = new System.Windows.Forms.RadioButton();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.optJustLeft = new System.Windows.Forms.RadioButton();
			this.optJustRight = new System.Windows.Forms.RadioButton();
			this.btnInsert = new System.Windows.Forms.Button();
			this.btnWeightHelp = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.SuspendLayout();
			//
			// groupBox1
			//
			this.groupBox1.BackColor = System.Drawing.SystemColors.Control;
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																															this.chkPolarityInclusion,
																															this.chkLeadingZeros,
																															this.scrlDigits,
																															this.txtWeightDigits});
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(136, 104);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Weight Digits";
			//
			// chkPolarityInclusion
			//
			this.chkPolarityInclusion.BackColor = System.Drawing.Color.Transparent; 
			this.chkPolarityInclusion.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chkPolarityInclusion.Location = new System.Drawing.Point(8, 80);
			this.chkPolarityInclusion.Name = "chkPolarityInclusion";
			this.chkPolarityInclusion.Size = new System.Drawing.Size(120, 16);
			this.chkPolarityInclusion.TabIndex = 3;
			this.chkPolarityInclusion.Text = "Polarity Inclusion";
			this.chkPolarityInclusion.UseVisualStyleBackColor = false;
			//
			// chkLeadingZeros
			//
			this.chkLeadingZeros.BackColor = System.Drawing.Color.Transparent;
			this.chkLeadingZeros.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chkLeadingZeros.Location = new System.Drawing.Point(8, 56);
			this.chkLeadingZeros.Name = "chkLeadingZeros";
			this.chkLeadingZeros.Size = new System.Drawing.Size(120, 16);
			this.chkLeadingZeros.TabIndex = 2;
			this.chkLeadingZeros.Text = "Leading Zeros";
			this.chkLeadingZeros.UseVisualStyleBackColor = false;
			//
			// scrlDigits
			//
			this.scrlDigits.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.scrlDigits.LargeChange = 1;
			this.scrlDigits.Location = new System.Drawing.Point(112, 24);
			this.scrlDigits.Maximum = 7;
			this.scrlDigits.Minimum = 1;
			this.scrlDigits.Name = "scrlDigits";
			this.scrlDigits.Size = new System.Drawing.Size(16, 20);
			this.scrlDigits.TabIndex = 1;
			this.scrlDigits.Value = 1;
			this.scrlDigits.Scroll += new System.Windows.Forms.ScrollEventHandler(this.scrlDigits_Scroll);
			//
			// txtWeightDigits
			//
			this.txtWeightDigits.Location = new System.Drawing.Point(8, 24);
			this.txtWeightDigits.Name = "txtWeightDigits";
			this.txtWeightDigits.Size = new System.Drawing.Size(96, 21);
			this.txtWeightDigits.TabIndex = 0;
			this.txtWeightDigits.Text = "7";
			this.txtWeightDigits.TextChanged += new System.EventHandler(this.txtWeightDigits_TextChanged);
			//
			// groupBox2
			//
			this.groupBox2.BackColor = System.Drawing.SystemColors.Control;
			this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
																															this.chkEndDecimal,
																															this.label1,
																															this.scrlPlaces,
																															this.txtFixedPlaces,
																															this.optDecimalFixed,
																															this.optDecimalFloat,
																															this.optDecimalNone});
			this.groupBox2.Location = new System.Drawing.Point(152, 8);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(136, 168);
			this.groupBox2.TabIndex = 2;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Decimal Point";
			//
			// chkEndDecimal
			//
			this.chkEndDecimal.BackColor = System.Drawing.Color.Transparent;
			this.chkEndDecimal.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chkEndDecimal.Location = new System.Drawing.Point(24, 72);
			this.chkEndDecimal.Name = "chkEndDecimal";
			this.chkEndDecimal.Size = new System.Drawing.Size(96, 16);
			this.chkEndDecimal.TabIndex = 6;
			this.chkEndDecimal.Text = "End Decimal";
			this.chkEndDecimal.UseVisualStyleBackColor = false;
			//
			// label1
			//
			this.label1.BackColor = System.Drawing.Color.Transparent; 
			this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label1.Location = new System.Drawing.Point(16, 120);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "Fixed Places";
			//
			// scrlPlaces
			//
			this.scrlPlaces.Enabled = false;
			this.scrlPlaces.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.scrlPlaces.LargeChange = 1;
			this.scrlPlaces.Location = new System.Drawing.Point(112, 136);
			this.scrlPlaces.Maximum = 5;
			this.scrlPlaces.Name = "scrlPlaces";
			this.scrlPlaces.Size = new System.Drawing.Size(16, 20);
			this.scrlPlaces.TabIndex = 5;
			this.scrlPlaces.Value = 5;
			this.scrlPlaces.Scroll += new System.Windows.Forms.ScrollEventHandler(this.scrlPlaces_Scroll);
			//
			// txtFixedPlaces
			//
			this.txtFixedPlaces.Enabled = false;
			this.txtFixedPlaces.Location = new System.Drawing.Point(16, 136);
			this.txtFixedPlaces.Name = "txtFixedPlaces";
			this.txtFixedPlaces.Size = new System.Drawing.Size(88, 21);
			this.txtFixedPlaces.TabIndex = 4;
			this.txtFixedPlaces.Text = "0";
			this.txtFixedPlaces.TextChanged += new System.EventHandler(this.txtFixedPlaces_TextChanged);
			//
			// optDecimalFixed
			//
			this.optDecimalFixed.BackColor = System.Drawing.SystemColors.Control;
			this.optDecimalFixed.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.optDecimalFixed.Location = new System.Drawing.Point(8, 96);
			this.optDecimalFixed.Name = "optDecimalFixed";
			this.optDecimalFixed.Size = new System.Drawing.Size(120, 16);
			this.optDecimalFixed.TabIndex = 2;
			this.optDecimalFixed.Text = "Fixed Decimal";
			this.optDecimalFixed.UseVisualStyleBackColor = false;
			this.optDecimalFixed.CheckedChanged += new System.EventHandler(this.optDecimal_CheckedChanged);
			//
			// optDecimalFloat
			//
			this.optDecimalFloat.BackColor = System.Drawing.SystemColors.Control;
			this.optDecimalFloat.Checked = true;
			this.optDecimalFloat.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.optDecimalFloat.Location = new System.Drawing.Point(8, 48);
			this.optDecimalFloat.Name = "optDecimalFloat";
			this.optDecimalFloat.Size = new System.Drawing.Size(120, 16);
			this.optDecimalFloat.TabIndex = 1;
			this.optDecimalFloat.TabStop = true;
			this.optDecimalFloat.Text = "Floating Decimal";
			this.optDecimalFloat.UseVisualStyleBackColor = false;
			this.optDecimalFloat.CheckedChanged += new System.EventHandler(this.optDecimal_CheckedChanged);
			//
			// optDecimalNone
			//
			this.optDecimalNone.BackColor = System.Drawing.SystemColors.Control;
			this.optDecimalNone.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.optDecimalNone.Location = new System.Drawing.Point(8, 24);
			this.optDecimalNone.Name = "optDecimalNone";
			this.optDecimalNone.Size = new System.Drawing.Size(120, 16);
			this.optDecimalNone.TabIndex = 0;
			this.optDecimalNone.Text = "No Decimal";
			this.optDecimalNone.UseVisualStyleBackColor = false;
			this.optDecimalNone.CheckedChanged += new System.EventHandler(this.optDecimal_CheckedChanged);
			//
			// groupBox3
			//
			this.groupBox3.BackColor = System.Drawing.SystemColors.Control;
			this.groupBox3.Controls.AddRange(new System.Windows.Forms.Control[] {
																															this.optUnitsSecondary,
																															this.optUnitsPrimary,
																															this.optUnitsActive,
																															this.optUnitsNone});
			this.groupBox3.Location = new System.Drawing.Point(296, 8);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(136, 152);
			this.groupBox3.TabIndex = 4;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Units";
			//
			// optUnitsSecondary
			//
			this.optUnitsSecondary.BackColor = System.Drawing.SystemColors.Control;
			this.optUnitsSecondary.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.optUnitsSecondary.Location = new System.Drawing.Point(8, 96);
			this.optUnitsSecondary.Name = "optUnitsSecondary";
			this.optUnitsSecondary.Size = new System.Drawing.Size(120, 16);
			this.optUnitsSecondary.TabIndex = 3;
			this.optUnitsSecondary.Text = "Secondary";
			this.optUnitsSecondary.UseVisualStyleBackColor = false;
			//
			// optUnitsPrimary
			//
			this.optUnitsPrimary.BackColor = System.Drawing.SystemColors.Control;
			this.optUnitsPrimary.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.optUnitsPrimary.Location = new System.Drawing.Point(8, 72);
			this.optUnitsPrimary.Name = "optUnitsPrimary";
			this.optUnitsPrimary.Size = new System.Drawing.Size(120, 16);
			this.optUnitsPrimary.TabIndex = 2;
			this.optUnitsPrimary.Text = "Primary";
			this.optUnitsPrimary.UseVisualStyleBackColor = false;
			//
			// optUnitsActive
			//
			this.optUnitsActive.BackColor = System.Drawing.SystemColors.Control;
			this.optUnitsActive.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.optUnitsActive.Location = new System.Drawing.Point(8, 48);
			this.optUnitsActive.Name = "optUnitsActive";
			this.optUnitsActive.Size = new System.Drawing.Size(120, 16);
			this.optUnitsActive.TabIndex = 1;
			this.optUnitsActive.Text = "Active";
			this.optUnitsActive.UseVisualStyleBackColor = false;
			//
			// optUnitsNone
			//
			this.optUnitsNone.BackColor = System.Drawing.SystemColors.Control;
			this.optUnitsNone.Checked = true;
			this.optUnitsNone.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.optUnitsNone.Location = new System.Drawing.Point(8, 24);
			this.optUnitsNone.Name = "optUnitsNone";
			this.optUnitsNone.Size = new System.Drawing.Size(120, 16);
			this.optUnitsNone.TabIndex = 0;
			this.optUnitsNone.TabStop = true;
			this.optUnitsNone.Text = "None";
			this.optUnitsNone.UseVisualStyleBackColor = false;
			//
			// groupBox4
			//
			this.groupBox4.BackColor = System.Drawing.SystemColors.Control;
			this.groupBox4.Controls.AddRange(new System.Windows.Forms.Control[] {
																															this.optModeNet,
																															this.optModeTare,
																															this.optModeGross,
																															this.optModeActive});
			this.groupBox4.Location = new System.Drawing.Point(8, 120);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(136, 136);
			this.groupBox4.TabIndex = 1;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Mode";
			//
			// optModeNet
			//
			this.optModeNet.BackColor = System.Drawing.SystemColors.Control;
			this.optModeNet.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.optModeNet.Location = new System.Drawing.Point(8, 92);
			this.optModeNet.Name = "optModeNet";
			this.optModeNet.Size = new System.Drawing.Size(120, 16);
			this.optModeNet.TabIndex = 3;
			this.optModeNet.Text = "Net";
			this.optModeNet.UseVisualStyleBackColor = false;
			//
			// optModeTare
			//
			this.optModeTare.BackColor = System.Drawing.SystemColors.Control;
			this.optModeTare.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.optModeTare.Location = new System.Drawing.Point(8, 68);
			this.optModeTare.Name = "optModeTare";
			this.optModeTare.Size = new System.Drawing.Size(120, 16);
			this.optModeTare.TabIndex = 2;
			this.optModeTare.Text = "Tare";
			this.optModeTare.UseVisualStyleBackColor = false;
			//
			// optModeGross
			//
			this.optModeGross.BackColor = System.Drawing.SystemColors.Control;
			this.optModeGross.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.optModeGross.Location = new System.Drawing.Point(8, 44);
			this.optModeGross.Name = "optModeGross";
			this.optModeGross.Size = new System.Drawing.Size(120, 16);
			this.optModeGross.TabIndex = 1;
			this.optModeGross.Text = "Gross";
			this.optModeGross.UseVisualStyleBackColor = false;
			//
			// optModeActive
			//
			this.optModeActive.BackColor = System.Drawing.SystemColors.Control;
			this.optModeActive.Checked = true;
			this.optModeActive.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.optModeActive.Location = new System.Drawing.Point(8, 20);
			this.optModeActive.Name = "optModeActive";
			this.optModeActive.Size = new System.Drawing.Size(120, 16);
			this.optModeActive.TabIndex = 0;
			this.optModeActive.TabStop = true;
			this.optModeActive.Text = "Active";
			this.optModeActive.UseVisualStyleBackColor = false;
			//
			// groupBox5
			//
			this.groupBox5.BackColor = System.Drawing.SystemColors.Control;
			this.groupBox5.Controls.AddRange(new System.Windows.Forms.Control[] {
																															this.optJustLeft,
																															this.optJustRight});
			this.groupBox5.Location = new System.Drawing.Point(152, 184);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(136, 72);
			this.groupBox5.TabIndex = 3;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Justification";
			//
			// optJustLeft
			//
			this.optJustLeft.BackColor = System.Drawing.SystemColors.Control;
			this.optJustLeft.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.optJustLeft.Location = new System.Drawing.Point(8, 48);
			this.optJustLeft.Name = "optJustLeft";
			this.optJustLeft.Size = new System.Drawing.Size(120, 16);
			this.optJustLeft.TabIndex = 1;
			this.optJustLeft.Text = "Left";
			this.optJustLeft.UseVisualStyleBackColor = false;
			//
			// optJustRight
			//
			this.optJustRight.BackColor = System.Drawing.SystemColors.Control;
			this.optJustRight.Checked = true;
			this.optJustRight.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.optJustRight.Location = new System.Drawing.Point(8, 24);
			this.optJustRight.Name = "optJustRight";
			this.optJustRight.Size = new System.Drawing.Size(120, 16);
			this.optJustRight.TabIndex = 0;
			this.optJustRight.TabStop = true;
			this.optJustRight.Text = "Right";
			this.optJustRight.UseVisualStyleBackColor = false;
			//
			// btnInsert
			//
			this.btnInsert.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
			this.btnInsert.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnInsert.Location = new System.Drawing.Point(328, 224);
			this.btnInsert.Name = "btnInsert";
			this.btnInsert.Size = new System.Drawing.Size(104, 32);
			this.btnInsert.TabIndex = 5;
			this.btnInsert.Text = "Insert";
			this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
			//
			// btnWeightHelp
			//
			this.btnWeightHelp.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnWeightHelp.Location = new System.Drawing.Point(328, 180);
			this.btnWeightHelp.Name = "btnWeightHelp";
			this.btnWeightHelp.Size = new System.Drawing.Size(104, 32);
			this.btnWeightHelp.TabIndex = 14;
			this.btnWeightHelp.Text = "Help";
			this.btnWeightHelp.Visible = false;
			this.btnWeightHelp.Click += new System.EventHandler(this.btnWeightHelp_Click);
			//
			// WeightEditorControl
			//
			this.Controls.Add(this.btnWeightHelp);
			this.Controls.Add(this.btnInsert);
			this.Controls.Add(this.groupBox5);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.Name = "WeightEditorControl";
			this.Size = new System.Drawing.Size(440, 264);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The token is built from the controls' state at the moment of the click; nothing is kept
		/// between clicks.
		/// </summary>
		private void btnInsert_Click(object sender, System.EventArgs e)
		{
			string tok = BuildToken();

			OnInsertToken(new InsertTokenEventArgs(tok));
		}

		private void btnWeightHelp_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Opens the stream token topic of the help file at m_HelpPath.
				Help.ShowHelp(this, m_HelpPath, HelpNavigator.Topic, "wt_stream_token.htm");
			}
			catch (Exception ex)
			{
				// A failure to show help is only traced and never reaches the caller.
				Trace.WriteLine(ex.ToString());
			}
		}

		/// <summary>
		/// Example: Active mode, right justified, polarity, leading zeros, 7 digits, fixed 2 places
		/// and Primary units give "&lt;W-07.2/P&gt;".
		/// </summary>
		private string BuildToken()
		{
			// As a second example, Gross mode, left justified, no polarity or leading zeros, 5
			// digits, floating decimal with End Decimal and no units give "<g5..>".
			StringBuilder sb = new StringBuilder(50);

			sb.Append("<");

			// The mode buttons share one group box and Active starts checked, so exactly one mode
			// letter is written.
			if (optModeActive.Checked)
			{
				// An upper-case letter means right justification and a lower-case letter means
				// left.
				sb.Append((optJustRight.Checked) ? "W" : "w");
			}
			else if (optModeGross.Checked)
			{
				sb.Append((optJustRight.Checked) ? "G" : "g");
			}
			else if (optModeTare.Checked)
			{
				sb.Append((optJustRight.Checked) ? "T" : "t");
			}
			else if (optModeNet.Checked)
			{
				sb.Append((optJustRight.Checked) ? "N" : "n");
			}

			if (chkPolarityInclusion.Checked)
			{
				sb.Append("-");
			}

			if (chkLeadingZeros.Checked)
			{
				sb.Append("0");
			}

			// The digit text is appended as typed. The TextChanged validation keeps it a single
			// digit from 1 to 7.
			sb.Append(txtWeightDigits.Text);

			// Each decimal option is read only in its own branch. A checked but disabled End
			// Decimal box, or a value left in the disabled Fixed Places text, is ignored.
			if (optDecimalFloat.Checked)
			{
				sb.Append(".");

				// With End Decimal checked, the token has ".." after the digits.
				if (chkEndDecimal.Checked)
				{
					sb.Append(".");
				}
			}
			else if (optDecimalFixed.Checked)
			{
				sb.Append(".");
				sb.Append(txtFixedPlaces.Text);
			}

			// With None selected no units suffix is added.
			if (optUnitsActive.Checked)
			{
				sb.Append("/D");
			}
			else if (optUnitsPrimary.Checked)
			{
				sb.Append("/P");
			}
			else if (optUnitsSecondary.Checked)
			{
				sb.Append("/S");
			}

			sb.Append(">");

			return sb.ToString();
		}

		private void optDecimal_CheckedChanged(object sender, System.EventArgs e)
		{
			// All three buttons are read instead of the sender, so the last of the paired events
			// leaves the right state.
			txtFixedPlaces.Enabled = optDecimalFixed.Checked;
			scrlPlaces.Enabled = optDecimalFixed.Checked;
			chkEndDecimal.Enabled = optDecimalFloat.Checked;
		}

		#region Updowns
		/// <summary>
		/// Setting the text raises txtWeightDigits_TextChanged, which writes 8 minus the same count
		/// back to the bar, so the bar and the text stay in step.
		/// </summary>
		private void scrlDigits_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			// The scroll bar's value grows downward, so it is inverted to make the up arrow add
			// digits: value 1 gives 7 digits and value 7 gives 1.
			txtWeightDigits.Text = (8 - scrlDigits.Value).ToString();
		}

		/// <summary>
		/// The text change likewise writes the same value back to the bar.
		/// </summary>
		private void scrlPlaces_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			// Inverted the same way: value 0 gives 5 places and value 5 gives 0, which matches the
			// starting text of "0".
			txtFixedPlaces.Text = (5 - scrlPlaces.Value).ToString();
		}
		#endregion

		#region Validation
		/// <summary>
		/// Keeps the fixed places between 0 and 5 and in step with the bar. Empty, non-numeric or
		/// int-overflowing text throws in int.Parse, and other out-of-range numbers fail the check.
		/// Both cases restore the last accepted value.
		/// </summary>
		private void txtFixedPlaces_TextChanged(object sender, System.EventArgs e)
		{

			try
			{
				int p = int.Parse(txtFixedPlaces.Text, CultureInfo.CurrentCulture);
				if (p > 5 || p < 0)
				{
					// Assigning Text re-enters this handler, which accepts the restored value. For
					// example, typing 9 after 2 restores "2" and sets the bar to 3.
					txtFixedPlaces.Text = testFixedPlaces.ToString();
					txtFixedPlaces.SelectAll();
				}
				else
				{
					testFixedPlaces = p;
				}
			}
			catch
			{
				txtFixedPlaces.Text = testFixedPlaces.ToString();
				txtFixedPlaces.SelectAll();
			}

			// testFixedPlaces stays within 0 to 5, so this value stays within 0 to 5.
			scrlPlaces.Value = 5 - testFixedPlaces;
		}

		private void txtWeightDigits_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// For example, typing 12 when 7 was last accepted restores "7" and sets the bar to
				// 1. Typing 4 is kept and sets the bar to 4.
				int d = int.Parse(txtWeightDigits.Text, CultureInfo.CurrentCulture);
				if ((d > 7) || (d < 1))
				{
					// Setting Text raises TextChanged again. That second pass parses the restored
					// value, so the scroll bar is always set from a value in the range 1 to 7.
					// Empty or non-numeric text reverts the same way.
					txtWeightDigits.Text = testWeightDigits.ToString();
					txtWeightDigits.SelectAll();
				}
				else
				{
					testWeightDigits = d;
				}
			}
			catch
			{
				txtWeightDigits.Text = testWeightDigits.ToString();
				txtWeightDigits.SelectAll();
			}

			// testWeightDigits stays within 1 to 7, so this value stays within the bar's range of
			// 1 to 7.
			scrlDigits.Value = 8 - testWeightDigits;
		}
		#endregion
	}
}
