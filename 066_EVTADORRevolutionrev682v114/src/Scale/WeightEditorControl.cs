/*
 * A Windows Forms control that builds a bracketed weight-format token from its options and raises
 * InsertToken with it when Insert is clicked. Each numeric setting pairs a text box with a
 * vertical scroll bar. Scroll handlers write an inverted value into the text box. Text handlers
 * check it, fall back to the last good value kept in a test field, and move the scroll bar to
 * match. The decimal-mode radio buttons switch on only the inputs that their mode uses.
 */
#region Imports

using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

#endregion

namespace EVTADOR.Revolution.rev682.v114.Scale
{
    public class WeightEditorControl : UserControl
    {
        #region Constructor

        public WeightEditorControl()
        {
            InitializeComponent();

            // Allows a transparent BackColor to be set on this control.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        #endregion


        #region Cleanup

        /// <summary>
        /// The designer container is disposed only on an explicit Dispose, not when called from the
        /// finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion


        #region Designer Code

        private void InitializeComponent()
        {
            groupBox1 = new System.Windows.Forms.GroupBox();
            chkPolarityInclusion = new System.Windows.Forms.CheckBox();
            chkLeadingZeros = new System.Windows.Forms.CheckBox();
            scrlDigits = new System.Windows.Forms.VScrollBar();
            txtWeightDigits = new System.Windows.Forms.TextBox();
            groupBox2 = new System.Windows.Forms.GroupBox();
            chkEndDecimal = new System.Windows.Forms.CheckBox();
            label1 = new System.Windows.Forms.Label();
            scrlPlaces = new System.Windows.Forms.VScrollBar();
            txtFixedPlaces = new System.Windows.Forms.TextBox();
            optDecimalFixed = new System.Windows.Forms.RadioButton();
            optDecimalFloat = new System.Windows.Forms.RadioButton();
            optDecimalNone = new System.Windows.Forms.RadioButton();
            groupBox5 = new System.Windows.Forms.GroupBox();
            optJustLeft = new System.Windows.Forms.RadioButton();
            optJustRight = new System.Windows.Forms.RadioButton();
            btnInsert = new System.Windows.Forms.Button();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox5.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.BackColor = System.Drawing.SystemColors.Control;
            groupBox1.Controls.Add(chkPolarityInclusion);
            groupBox1.Controls.Add(chkLeadingZeros);
            groupBox1.Controls.Add(scrlDigits);
            groupBox1.Controls.Add(txtWeightDigits);
            groupBox1.Location = new System.Drawing.Point(8, 8);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(136, 104);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Weight Digits";
            // 
            // chkPolarityInclusion
            // 
            chkPolarityInclusion.BackColor = System.Drawing.Color.Transparent;
            chkPolarityInclusion.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            chkPolarityInclusion.Location = new System.Drawing.Point(8, 80);
            chkPolarityInclusion.Name = "chkPolarityInclusion";
            chkPolarityInclusion.Size = new System.Drawing.Size(120, 16);
            chkPolarityInclusion.TabIndex = 3;
            chkPolarityInclusion.Text = "Polarity Inclusion";
            chkPolarityInclusion.UseVisualStyleBackColor = false;
            // 
            // chkLeadingZeros
            // 
            chkLeadingZeros.BackColor = System.Drawing.Color.Transparent;
            chkLeadingZeros.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            chkLeadingZeros.Location = new System.Drawing.Point(8, 56);
            chkLeadingZeros.Name = "chkLeadingZeros";
            chkLeadingZeros.Size = new System.Drawing.Size(120, 16);
            chkLeadingZeros.TabIndex = 2;
            chkLeadingZeros.Text = "Leading Zeros";
            chkLeadingZeros.UseVisualStyleBackColor = false;
            // 
            // scrlDigits
            // 
            scrlDigits.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            scrlDigits.LargeChange = 1;
            scrlDigits.Location = new System.Drawing.Point(112, 24);
            scrlDigits.Maximum = 10;
            scrlDigits.Minimum = 1;
            scrlDigits.Name = "scrlDigits";
            scrlDigits.Size = new System.Drawing.Size(16, 20);
            scrlDigits.TabIndex = 1;
            scrlDigits.Value = 1;
            scrlDigits.Scroll += new System.Windows.Forms.ScrollEventHandler(scrlDigits_Scroll);
            // 
            // txtWeightDigits
            // 
            txtWeightDigits.Location = new System.Drawing.Point(8, 24);
            txtWeightDigits.Name = "txtWeightDigits";
            txtWeightDigits.Size = new System.Drawing.Size(96, 21);
            txtWeightDigits.TabIndex = 0;
            txtWeightDigits.Text = "7";
            txtWeightDigits.TextChanged += new System.EventHandler(txtWeightDigits_TextChanged);
            // 
            // groupBox2
            // 
            groupBox2.BackColor = System.Drawing.SystemColors.Control;
            groupBox2.Controls.Add(chkEndDecimal);
            groupBox2.Controls.Add(label1);
            groupBox2.Controls.Add(scrlPlaces);
            groupBox2.Controls.Add(txtFixedPlaces);
            groupBox2.Controls.Add(optDecimalFixed);
            groupBox2.Controls.Add(optDecimalFloat);
            groupBox2.Controls.Add(optDecimalNone);
            groupBox2.Location = new System.Drawing.Point(152, 8);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(136, 168);
            groupBox2.TabIndex = 2;
            groupBox2.TabStop = false;
            groupBox2.Text = "Decimal Point";
            // 
            // chkEndDecimal
            // 
            chkEndDecimal.BackColor = System.Drawing.Color.Transparent;
            chkEndDecimal.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            chkEndDecimal.Location = new System.Drawing.Point(24, 72);
            chkEndDecimal.Name = "chkEndDecimal";
            chkEndDecimal.Size = new System.Drawing.Size(96, 16);
            chkEndDecimal.TabIndex = 6;
            chkEndDecimal.Text = "End Decimal";
            chkEndDecimal.UseVisualStyleBackColor = false;
            // 
            // label1
            // 
            label1.BackColor = System.Drawing.Color.Transparent;
            label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label1.Location = new System.Drawing.Point(16, 120);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(88, 16);
            label1.TabIndex = 3;
            label1.Text = "Fixed Places";
            // 
            // scrlPlaces
            // 
            scrlPlaces.Enabled = false;
            scrlPlaces.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            scrlPlaces.LargeChange = 1;
            scrlPlaces.Location = new System.Drawing.Point(112, 136);
            scrlPlaces.Maximum = 5;
            scrlPlaces.Name = "scrlPlaces";
            scrlPlaces.Size = new System.Drawing.Size(16, 20);
            scrlPlaces.TabIndex = 5;
            scrlPlaces.Value = 5;
            scrlPlaces.Scroll += new System.Windows.Forms.ScrollEventHandler(scrlPlaces_Scroll);
            // 
            // txtFixedPlaces
            // 
            txtFixedPlaces.Enabled = false;
            txtFixedPlaces.Location = new System.Drawing.Point(16, 136);
            txtFixedPlaces.Name = "txtFixedPlaces";
            txtFixedPlaces.Size = new System.Drawing.Size(88, 21);
            txtFixedPlaces.TabIndex = 4;
            txtFixedPlaces.Text = "0";
            txtFixedPlaces.TextChanged += new System.EventHandler(txtFixedPlaces_TextChanged);
            // 
            // optDecimalFixed
            // 
            optDecimalFixed.BackColor = System.Drawing.SystemColors.Control;
            optDecimalFixed.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            optDecimalFixed.Location = new System.Drawing.Point(8, 96);
            optDecimalFixed.Name = "optDecimalFixed";
            optDecimalFixed.Size = new System.Drawing.Size(120, 16);
            optDecimalFixed.TabIndex = 2;
            optDecimalFixed.Text = "Fixed Decimal";
            optDecimalFixed.UseVisualStyleBackColor = false;
            optDecimalFixed.CheckedChanged += new System.EventHandler(optDecimal_CheckedChanged);
            // 
            // optDecimalFloat
            // 
            optDecimalFloat.BackColor = System.Drawing.SystemColors.Control;
            optDecimalFloat.Checked = true;
            optDecimalFloat.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            optDecimalFloat.Location = new System.Drawing.Point(8, 48);
            optDecimalFloat.Name = "optDecimalFloat";
            optDecimalFloat.Size = new System.Drawing.Size(120, 16);
            optDecimalFloat.TabIndex = 1;
            optDecimalFloat.TabStop = true;
            optDecimalFloat.Text = "Floating Decimal";
            optDecimalFloat.UseVisualStyleBackColor = false;
            optDecimalFloat.CheckedChanged += new System.EventHandler(optDecimal_CheckedChanged);
            // 
            // optDecimalNone
            // 
            optDecimalNone.BackColor = System.Drawing.SystemColors.Control;
            optDecimalNone.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            optDecimalNone.Location = new System.Drawing.Point(8, 24);
            optDecimalNone.Name = "optDecimalNone";
            optDecimalNone.Size = new System.Drawing.Size(120, 16);
            optDecimalNone.TabIndex = 0;
            optDecimalNone.Text = "No Decimal";
            optDecimalNone.UseVisualStyleBackColor = false;
            optDecimalNone.CheckedChanged += new System.EventHandler(optDecimal_CheckedChanged);
            // 
            // groupBox5
            // 
            groupBox5.BackColor = System.Drawing.SystemColors.Control;
            groupBox5.Controls.Add(optJustLeft);
            groupBox5.Controls.Add(optJustRight);
            groupBox5.Location = new System.Drawing.Point(8, 118);
            groupBox5.Name = "groupBox5";
            groupBox5.Size = new System.Drawing.Size(136, 72);
            groupBox5.TabIndex = 3;
            groupBox5.TabStop = false;
            groupBox5.Text = "Justification";
            // 
            // optJustLeft
            // 
            optJustLeft.BackColor = System.Drawing.SystemColors.Control;
            optJustLeft.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            optJustLeft.Location = new System.Drawing.Point(8, 48);
            optJustLeft.Name = "optJustLeft";
            optJustLeft.Size = new System.Drawing.Size(120, 16);
            optJustLeft.TabIndex = 1;
            optJustLeft.Text = "Left";
            optJustLeft.UseVisualStyleBackColor = false;
            // 
            // optJustRight
            // 
            optJustRight.BackColor = System.Drawing.SystemColors.Control;
            optJustRight.Checked = true;
            optJustRight.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            optJustRight.Location = new System.Drawing.Point(8, 24);
            optJustRight.Name = "optJustRight";
            optJustRight.Size = new System.Drawing.Size(120, 16);
            optJustRight.TabIndex = 0;
            optJustRight.TabStop = true;
            optJustRight.Text = "Right";
            optJustRight.UseVisualStyleBackColor = false;
            // 
            // btnInsert
            // 
            btnInsert.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnInsert.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btnInsert.Location = new System.Drawing.Point(328, 224);
            btnInsert.Name = "btnInsert";
            btnInsert.Size = new System.Drawing.Size(104, 32);
            btnInsert.TabIndex = 5;
            btnInsert.Text = "Insert";
            btnInsert.Click += new System.EventHandler(btnInsert_Click);
            // 
            // WeightEditorControl
            // 
            Controls.Add(btnInsert);
            Controls.Add(groupBox5);
            Controls.Add(groupBox2);
            Controls.Add(groupBox1);
            Font = new System.Drawing.Font("Tahoma", 8.25F);
            Name = "WeightEditorControl";
            Size = new System.Drawing.Size(440, 264);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox5.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion


        #region event handlers

    public class InsertTokenEventArgs: EventArgs
    {
        /// <summary>
        /// Holds the finished token, for example "&lt;W07.2&gt;", for subscribers to insert.
        /// </summary>
        public InsertTokenEventArgs(string weightTokenstring)
        {
            weightToken = weightTokenstring;
        }

        public readonly string weightToken;
    }

    public delegate void InsertTokenEventHandler(object sender, InsertTokenEventArgs args);

    public event InsertTokenEventHandler InsertToken
    {
        add { InsertTokenEventHandlerDelegate += value; }
        remove { InsertTokenEventHandlerDelegate -= value; }
    }

    /// <summary>
    /// A null delegate means there are no subscribers, so nothing is raised.
    /// </summary>
    protected virtual void OnInsertToken(InsertTokenEventArgs e)
    {
            if (InsertTokenEventHandlerDelegate != null)
                InsertTokenEventHandlerDelegate(this, e);
        }
        #endregion


        #region Private functions

        /// <summary>
        /// Appends parts in a fixed order: justification letter, polarity, zero flag, digit count,
        /// then the decimal part. For example, Right with Leading Zeros, 7 digits and Fixed Decimal
        /// with 2 places gives "&lt;W07.2&gt;". Floating with End Decimal on and 7 digits gives
        /// "&lt;W7..&gt;". No Decimal adds nothing after the digits.
        /// </summary>
        private string BuildToken()
        {
            StringBuilder sb = new StringBuilder(50);

            sb.Append("<");

            if(optJustRight.Checked == true)
                sb.Append("W");
            else
                sb.Append("w");

            if(chkPolarityInclusion.Checked == true)
                sb.Append("-");

            if(chkLeadingZeros.Checked == true)
                sb.Append("0");

            sb.Append(txtWeightDigits.Text);

            if(optDecimalFloat.Checked == true)
            {
                sb.Append(".");
                if(chkEndDecimal.Checked == true)
                    sb.Append(".");
            }

            if(optDecimalFixed.Checked == true)
            {
                sb.Append(".");
                sb.Append(txtFixedPlaces.Text);
            }

            sb.Append(">");

            return sb.ToString();
        }

        #endregion


        #region Private members

        private InsertTokenEventHandler InsertTokenEventHandlerDelegate;
        private int testFixedPlaces;
        private int testWeightDigits = 7;

        #endregion


        #region event handlers

        private void btnInsert_Click(object sender, System.EventArgs e)
        {
            string token = BuildToken();
            OnInsertToken(new InsertTokenEventArgs(token));
        }


        /// <summary>
        /// All three decimal radio buttons share this handler, so any change recomputes every
        /// dependent Enabled flag.
        /// </summary>
        private void optDecimal_CheckedChanged(object sender, System.EventArgs e)
        {
            this.txtFixedPlaces.Enabled = this.optDecimalFixed.Checked;
            this.scrlPlaces.Enabled = this.optDecimalFixed.Checked;
            this.chkEndDecimal.Enabled = this.optDecimalFloat.Checked;
        }


        /// <summary>
        /// A vertical scroll bar's value grows as the thumb moves down, so it is inverted to make
        /// the up arrow raise the count. With Maximum 10, value 1 shows 10 and value 10 shows 1.
        /// </summary>
        private void scrlDigits_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            this.txtWeightDigits.Text = ((this.scrlDigits.Maximum + 1) - this.scrlDigits.Value).ToString();
        }


        private void txtWeightDigits_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Text that does not parse or is outside 1..10 restores the last valid count.
                // Setting Text raises this handler again with that valid value.
                int iWeight = int.Parse(this.txtWeightDigits.Text, CultureInfo.CurrentCulture);
                if((iWeight > this.scrlDigits.Maximum) 
                    || (iWeight < this.scrlDigits.Minimum))
                {
                    this.txtWeightDigits.Text = this.testWeightDigits.ToString();
                    this.txtWeightDigits.SelectAll();
                }
                else
                {
                    this.testWeightDigits = iWeight;
                }
            }

            catch
            {
                this.txtWeightDigits.Text = this.testWeightDigits.ToString();
                this.txtWeightDigits.SelectAll();
            }

            // Keeps the scroll bar in step with the accepted count; 7 digits gives value 11 - 7 =
            // 4.
            this.scrlDigits.Value = this.scrlDigits.Maximum + 1 - this.testWeightDigits;
        }


        private void scrlPlaces_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            // Also inverted: with Maximum 5, value 5 shows 0 places and value 3 shows 2.
            this.txtFixedPlaces.Text = (scrlPlaces.Maximum - scrlPlaces.Value).ToString();
        }


        private void txtFixedPlaces_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Accepts 0..5; anything else, including unparsable text, falls back to
                // testFixedPlaces.
                int iPlaces = int.Parse(this.txtFixedPlaces.Text, CultureInfo.CurrentCulture);
                if((iPlaces > this.scrlPlaces.Maximum)
                    || (iPlaces < this.scrlPlaces.Minimum))
                {
                    this.txtFixedPlaces.Text = this.testFixedPlaces.ToString();
                    this.txtFixedPlaces.SelectAll();
                }
                else
                {
                    this.testFixedPlaces = iPlaces;
                }
            }
            catch
            {
                this.txtFixedPlaces.Text = this.testFixedPlaces.ToString();
                this.txtFixedPlaces.SelectAll();
            }
            // Two places gives scroll value 5 - 2 = 3.
            this.scrlPlaces.Value = this.scrlPlaces.Maximum - this.testFixedPlaces;
        }


        #endregion


        #region Designer generated code

        private Button btnInsert;
        private CheckBox chkEndDecimal;
        private CheckBox chkLeadingZeros;
        private CheckBox chkPolarityInclusion;
        private System.ComponentModel.Container components = null;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox5;
        private Label label1;
        private RadioButton optDecimalFixed;
        private RadioButton optDecimalFloat;
        private RadioButton optDecimalNone;
        private RadioButton optJustLeft;
        private RadioButton optJustRight;
        private VScrollBar scrlDigits;
        private VScrollBar scrlPlaces;
        private TextBox txtFixedPlaces;
        private TextBox txtWeightDigits;

        #endregion
    }
}
