// From 021_EVTADORRevolutionrevcounterpart/src/Stream/WeightEditorControl.cs, namespace renamed.
using System;
using System.Globalization;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Resources;
using System.Text;
using System.Windows.Forms;

namespace EVTADOR.Revolution.revcw90.v313.Stream
{
		#region class WeightEditorControl
    /// <summary>
    /// Summary description for Weight Editor Control.
    /// </summary>
	public class WeightEditorControl : UserControl
	{

        #region --- Private Members ---

        /// <summary>
        /// Builds a weight token string from the user's choices on this panel and hands it to
        /// listeners through the InsertToken event. When Insert is clicked, BuildToken reads the
        /// live state of the radio buttons, check boxes and text boxes in a fixed order, and
        /// OnInsertToken raises the event with the result. Each count has a text box and a scroll
        /// bar that keep each other in step. The testWeightDigits and testFixedPlaces fields hold
        /// the last accepted value, so invalid typing snaps back to it. The decimal handler enables
        /// only the inputs that the chosen decimal style uses, and the help path given to the
        /// constructor is used only by the Help button.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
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
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnWeightHelp;


        private System.ComponentModel.Container components = null;	// Required designer variable.

        // Delegates and event handling
        public delegate void InsertTokenEventHandler(object sender, InsertTokenEventArgs args);
        /// <summary>
        /// Subscribers are added to and removed from the private delegate field through these
        /// accessors. The control raises the event only from OnInsertToken, so a listener sees a
        /// token only after Insert is clicked.
        /// </summary>
        public event InsertTokenEventHandler InsertToken
        {
            add
            {
                InsertTokenEventHandlerDelegate += value;
            }
            remove
            {
                InsertTokenEventHandlerDelegate -= value;
            }
        }
        /// <summary>
        /// Carries the finished token text to listeners. The field is readonly and set once by the
        /// constructor, so a handler cannot change what other handlers receive.
        /// </summary>
        public class InsertTokenEventArgs : EventArgs
        {
            public readonly string weightToken;

            public InsertTokenEventArgs(string weightTokenstring)
            {
                weightToken = weightTokenstring;
            }
        }

        /// <summary>
        /// Stays null until the first handler is added, and returns to null when the last one is
        /// removed. OnInsertToken checks for that null before calling it.
        /// </summary>
        private InsertTokenEventHandler InsertTokenEventHandlerDelegate;
        private int testWeightDigits = 7;
        private int testFixedPlaces;
        /// <summary>
        /// Set once by the constructor and read only by btnWeightHelp_Click.
        /// </summary>
        private string m_HelpPath;

        #endregion

        /// <summary>
        /// InitializeComponent has to run before anything else here, because every field that names
        /// a child control is null until it does.
        /// </summary>
        public WeightEditorControl(string helpPath)
		{
			// Required for designer support.
			InitializeComponent();
           
            // Make control tansparent
            this.SetStyle(System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true);
            // The path is stored without any check. An empty or wrong path only matters when Help
            // is clicked, and that handler catches the failure.
            m_HelpPath = helpPath;
        }

        /////////////////////////////////////////////////////////////////////////////////////////

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is released only on an explicit Dispose, not from a
			// finalizer. The base call still runs in both cases and also disposes the child
			// controls that were added to Controls.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /////////////////////////////////////////////////////////////////////////////////////////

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
            this.groupBox1.Controls.Add(this.chkPolarityInclusion);
            this.groupBox1.Controls.Add(this.chkLeadingZeros);
            this.groupBox1.Controls.Add(this.scrlDigits);
            this.groupBox1.Controls.Add(this.txtWeightDigits);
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
            this.groupBox2.Controls.Add(this.chkEndDecimal);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.scrlPlaces);
            this.groupBox2.Controls.Add(this.txtFixedPlaces);
            this.groupBox2.Controls.Add(this.optDecimalFixed);
            this.groupBox2.Controls.Add(this.optDecimalFloat);
            this.groupBox2.Controls.Add(this.optDecimalNone);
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
            this.optDecimalNone.CheckedChanged += new System.EventHandler(this.optDecimal_CheckedChanged);
            //
            // groupBox3
            //
            this.groupBox3.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox3.Controls.Add(this.optUnitsSecondary);
            this.groupBox3.Controls.Add(this.optUnitsPrimary);
            this.groupBox3.Controls.Add(this.optUnitsActive);
            this.groupBox3.Controls.Add(this.optUnitsNone);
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
            //
            // groupBox4
            //
            this.groupBox4.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox4.Controls.Add(this.optModeNet);
            this.groupBox4.Controls.Add(this.optModeTare);
            this.groupBox4.Controls.Add(this.optModeGross);
            this.groupBox4.Controls.Add(this.optModeActive);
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
            //
            // groupBox5
            //
            this.groupBox5.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox5.Controls.Add(this.optJustLeft);
            this.groupBox5.Controls.Add(this.optJustRight);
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
            //
            // btnInsert
            //
            this.btnInsert.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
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
            this.btnWeightHelp.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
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
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /////////////////////////////////////////////////////////////////////////////////////////

        protected virtual void OnInsertToken(InsertTokenEventArgs e)
        {
            // Raise the event only when a handler is attached.
            if (InsertTokenEventHandlerDelegate != null)
                InsertTokenEventHandlerDelegate(this, e);
        }

        /////////////////////////////////////////////////////////////////////////////////////////

        private string BuildToken()
        {
            // Start with open angle bracket
            StringBuilder Str = new StringBuilder(50);
            // The token order is fixed: mode letter, optional "-", optional "0", digit count,
            // decimal part, units, then ">". Right justification makes the mode letter upper case
            // and left makes it lower case. For example Active, Right, Leading Zeros, 6 digits,
            // fixed 2 places and Primary units give "<W06.2/P>".
            Str.Append("<");

            // Weight Mode
            if (optModeActive.Checked)
                Str.Append(optJustRight.Checked ? "W" : "w");
            else if (optModeGross.Checked)
                Str.Append(optJustRight.Checked ? "G" : "g");
            else if (optModeTare.Checked)
                Str.Append(optJustRight.Checked ? "T" : "t");
            else if (optModeNet.Checked)
                Str.Append(optJustRight.Checked ? "N" : "n");

            // Weight Polarity inclusion in number of WeightDigits
            if (chkPolarityInclusion.Checked)
                Str.Append("-");

            // Weight Leading Zeros inclusion in number of WeightDigits
            if (chkLeadingZeros.Checked)
                Str.Append("0");

            // Weight digit count
            Str.Append(txtWeightDigits.Text);

            // Decimal Point
            if (optDecimalFloat.Checked)
            {
                Str.Append(".");
                // A floating decimal is one "." and gets a second "." when End Decimal is checked,
                // e.g. "<W7..>".
                if (chkEndDecimal.Checked)
                    Str.Append(".");
            }
            else if (optDecimalFixed.Checked)
            {
                // Fixed decimal with 0 places still writes ".0", unlike No Decimal, which appends
                // nothing.
                Str.Append(".");
                // The box text is appended exactly as it stands. txtFixedPlaces_TextChanged has
                // already replaced any text that does not parse or lies outside 0..5, so the token
                // only gets text that passed that check.
                Str.Append(txtFixedPlaces.Text);
            }


            // Units
            if (optUnitsActive.Checked)
                Str.Append("/D");
            else if (optUnitsPrimary.Checked)
                Str.Append("/P");
            else if (optUnitsSecondary.Checked)
                Str.Append("/S");

            // Close angle bracket
            Str.Append(">");

            return Str.ToString();
        }

        /////////////////////////////////////////////////////////////////////////////////////////

        private void btnInsert_Click(object sender, System.EventArgs e)
        {
            // The token is rebuilt from the controls on every click, and nothing is cached.
            // Changing an option and clicking again gives a new string, while two clicks with no
            // change give identical tokens.
            string token = BuildToken();

            // A new args object is created for each click and passed to every subscribed handler.
            OnInsertToken(new InsertTokenEventArgs(token));
        }

        /////////////////////////////////////////////////////////////////////////////////////////

        private void optDecimal_CheckedChanged(object sender, System.EventArgs e)
        {
            // All three decimal radio buttons share this handler, and it fires both for the button
            // turning off and for the one turning on. It reads the current state, so either call
            // leaves the enabled flags matching what BuildToken uses.
            txtFixedPlaces.Enabled = optDecimalFixed.Checked;
            // Keeping the scroll bar's enabled flag tied to the text box means the places value
            // can only be changed while Fixed Decimal is selected.
            scrlPlaces.Enabled = optDecimalFixed.Checked;
            // End Decimal is only read by the floating branch of BuildToken, so it is greyed out
            // for the other two styles. Its checked state is kept while it is disabled.
            chkEndDecimal.Enabled = optDecimalFloat.Checked;
        }

        /////////////////////////////////////////////////////////////////////////////////////////

        private void scrlDigits_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            // The scroll bar runs upside down: Value = 8 - digits, so pressing up lowers Value and
            // raises the count. With Minimum 1, Maximum 7 and LargeChange 1, Value spans 1..7, so
            // Value 1 gives 7 digits and Value 7 gives 1 digit.
            txtWeightDigits.Text = (8 - scrlDigits.Value).ToString();
        }

        /////////////////////////////////////////////////////////////////////////////////////////

        private void txtWeightDigits_TextChanged(object sender, System.EventArgs e)
        {
            // Int32.Parse throws on empty or non-numeric text and on values too large for an int.
            // The catch below sends all of these to the same restore path.
            try
            {
                // Current-culture parsing also accepts surrounding spaces and a leading sign, so
                // text such as " 5" counts as valid. That text stays in the box as typed, and
                // BuildToken appends it verbatim.
                int test = Int32.Parse(txtWeightDigits.Text, System.Globalization.CultureInfo.CurrentCulture); 
                if (test > 7 || test < 1)
                {
                    // Writing Text here raises TextChanged again. That nested call parses the
                    // restored value and succeeds, so it goes only one level deep.
                    txtWeightDigits.Text = testWeightDigits.ToString();
                    // Selecting the restored text lets the next keystroke overwrite it instead of
                    // adding to it.
                    txtWeightDigits.SelectAll();
                }
                else
                {
                    // testWeightDigits keeps the last accepted count. It starts at 7 to match the
                    // designer text "7" and scroll Value 1.
                    testWeightDigits = test;
                }
            } 
            catch
            {
                // Empty or non-numeric text also falls back to the last good value, so the box is
                // never left blank.
                txtWeightDigits.Text = testWeightDigits.ToString();
                // The same select-all step as the out-of-range path, so the user can retype at
                // once.
                txtWeightDigits.SelectAll();
            }
            // Runs after the text is settled, so the scroll bar always shows the last accepted
            // count. Setting Value from code does not raise Scroll, so the two handlers do not
            // call each other in a loop.
            scrlDigits.Value = 8 - testWeightDigits;
        }

        /////////////////////////////////////////////////////////////////////////////////////////

        private void scrlPlaces_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            // Places use the same inversion, Value = 5 - places. Places 0 is Value 5 (the designer
            // default) and places 2 is Value 3.
            txtFixedPlaces.Text = (5 - scrlPlaces.Value).ToString();
        }

        /////////////////////////////////////////////////////////////////////////////////////////

        private void txtFixedPlaces_TextChanged(object sender, System.EventArgs e)
        {
            // This follows the same restore-on-failure pattern as the digit box, with the range
            // 0..5 in place of 1..7.
            try
            {
                int test = Int32.Parse(txtFixedPlaces.Text, System.Globalization.CultureInfo.CurrentCulture);
                // Places are limited to 0..5. testFixedPlaces starts at 0 to match the designer
                // text "0".
                if (test > 5 || test < 0)
                {
                    // This assignment raises TextChanged again. The nested call parses the
                    // restored value, accepts it and stops, so the recursion is one level deep.
                    txtFixedPlaces.Text = testFixedPlaces.ToString();
                    txtFixedPlaces.SelectAll();
                }
                else
                {
                    testFixedPlaces = test;
                }
                
            }
            catch
            {
                // Empty or non-numeric input falls back to the last accepted places count, which
                // keeps the box from staying blank.
                txtFixedPlaces.Text = testFixedPlaces.ToString();
                txtFixedPlaces.SelectAll();
            }
            // Places 0..5 map to Value 5..0, which lies inside the scroll bar's default Minimum of
            // 0 and its Maximum of 5. For example, 3 places gives Value 2.
            scrlPlaces.Value = 5 - testFixedPlaces;
        }

        /////////////////////////////////////////////////////////////////////////////////////////

        private void btnWeightHelp_Click(object sender, EventArgs e)
        {
            // The handler only runs once the hidden Help button is made visible somewhere outside
            // this class. It opens the fixed topic inside the file at m_HelpPath.
            try
            {
                // The Help button starts hidden. Errors opening the help file are only written to
                // trace, so the panel keeps running.
                Help.ShowHelp(this, m_HelpPath, HelpNavigator.Topic, "wt_stream_token.htm");
            }
            catch (Exception except)
            {
                // The exception details go only to trace listeners. Nothing is shown to the user,
                // and the click simply returns.
                Trace.WriteLine(except.ToString());
            }
        }
	}

   
		#endregion
}
