// From 018_EVTADORRevolutionrev710/src/ScaleWizardForm.cs, namespace renamed.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace EVTADOR.Revolution.rev420.v313
{
	/// <summary>
	/// The scale wizard (Scale screen's Wizard button, IScaleWizard): the user gives the units,
	/// the capacity, the display division and the decimal point, and OK stores them in the scale
	/// data with the graduations they make (capacity / (division x decimal step)). A capacity that
	/// does not give a whole number of graduations within range is refused.
	/// </summary>
	public class ScaleWizardForm : Form
	{
		/// <summary>
		/// The scale data is read to fill the fields and is written back only by btnOK_Click, so
		/// Cancel leaves it unchanged.
		/// </summary>
		private ScalesData m_Scales;
		internal ComboBox cboUnits;
		internal TextBox txtCapacity;
		internal ComboBox cboDisplayDivision;
		internal ComboBox cboDecimalPoint;
		internal Label lblGraduations;
		internal Button btnOK;
		internal Button btnCancel;
		private ErrorProvider ErrorProvider1;

		public ScaleWizardForm( ScalesData scaleData )
		{
			m_Scales = scaleData;
			InitializeComponent();

			Fill( cboUnits, m_Scales.Units.HumanReadableArray, m_Scales.PrimaryUnits );
			Fill( cboDisplayDivision, m_Scales.DisplayDivisions.HumanReadableArray, m_Scales.PrimaryDisplayDivision );
			Fill( cboDecimalPoint, m_Scales.DecimalPoints.HumanReadableArray, m_Scales.PrimaryDecimalPoint );
			// This runs after the combos are filled because Step reads their text; with 2000
			// graduations, division 5 and "8888.88" the box shows 2000 x 0.05 = 100.
			txtCapacity.Text = ( m_Scales.Grads * Step ).ToString( CultureInfo.CurrentCulture );
			ShowGraduations();
		}

		private void InitializeComponent()
		{
			cboUnits = new ComboBox();
			txtCapacity = new TextBox();
			cboDisplayDivision = new ComboBox();
			cboDecimalPoint = new ComboBox();
			lblGraduations = new Label();
			btnOK = new Button();
			btnCancel = new Button();
			ErrorProvider1 = new ErrorProvider();
			SuspendLayout();

			AddRow( "Units:", cboUnits, nameof( cboUnits ), 0 );
			AddRow( "Capacity:", txtCapacity, nameof( txtCapacity ), 1 );
			AddRow( "Display Division:", cboDisplayDivision, nameof( cboDisplayDivision ), 2 );
			AddRow( "Decimal Point:", cboDecimalPoint, nameof( cboDecimalPoint ), 3 );
			AddRow( "Graduations:", lblGraduations, nameof( lblGraduations ), 4 );
			lblGraduations.BorderStyle = BorderStyle.Fixed3D;

			txtCapacity.TextChanged += delegate { ShowGraduations(); };
			cboDisplayDivision.SelectedIndexChanged += delegate { ShowGraduations(); };
			cboDecimalPoint.SelectedIndexChanged += delegate { ShowGraduations(); };

			btnOK.Name = "btnOK";
			btnOK.Text = "OK";
			btnOK.Location = new Point( 180, 170 );
			btnOK.Click += new EventHandler( btnOK_Click );
			btnCancel.Text = "Cancel";
			btnCancel.Location = new Point( 270, 170 );
			btnCancel.DialogResult = DialogResult.Cancel;
			Controls.Add( btnOK );
			Controls.Add( btnCancel );

			AcceptButton = btnOK;
			CancelButton = btnCancel;
			ClientSize = new Size( 370, 210 );
			Font = new Font( "Tahoma", 8.25F );
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Scale Wizard";
			ResumeLayout( false );
		}

		/// <summary>
		/// Places the caption and field on one row, 28 pixels per row; row 4 puts the field at y
		/// 128 and its label 4 pixels lower at y 132.
		/// </summary>
		private void AddRow( string caption, Control field, string name, int row )
		{
			field.Name = name;
			Label label = new Label();
			label.Text = caption;
			label.Location = new Point( 16, 20 + row * 28 );
			label.Size = new Size( 120, 16 );
			field.Location = new Point( 150, 16 + row * 28 );
			field.Size = new Size( 190, 21 );
			if( field is ComboBox )
				((ComboBox)field).DropDownStyle = ComboBoxStyle.DropDownList;
			Controls.Add( label );
			Controls.Add( field );
		}

		private static void Fill( ComboBox combo, string[] items, string selected )
		{
			combo.Items.AddRange( items );
			// A value not in the list gives index -1 and leaves no selection, and btnOK_Click then
			// refuses to save.
			combo.SelectedIndex = combo.FindStringExact( selected );
		}

		/// <summary>
		/// One display division in units: the division times the decimal point's step, e.g.
		/// division 5 and "8888.88" give 0.05. An unknown division counts as 1.
		/// </summary>
		private double Step
		{
			get
			{
				int division;
				if( !Int32.TryParse( cboDisplayDivision.Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out division ) )
					division = 1;

				string point = cboDecimalPoint.Text;
				int dot = point.IndexOf( '.' );
				double step = 1;
				// The digits after the dot set a fractional step, so "888.8" gives 10^-(5-3-1) =
				// 0.1; without a dot, trailing zeros give 100 or 10, and "00" is tested before "0"
				// because both end in "0".
				if( dot >= 0 )
					step = Math.Pow( 10, -(point.Length - dot - 1) );
				else if( point.EndsWith( "00" ) )
					step = 100;
				else if( point.EndsWith( "0" ) )
					step = 10;
				return division * step;
			}
		}

		/// <summary>
		/// The graduations the capacity makes, or 0 if they are not a whole number in range.
		/// </summary>
		public int Graduations
		{
			get
			{
				double capacity;
				if( !Double.TryParse( txtCapacity.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out capacity ) )
					return 0;
				double grads = capacity / Step;
				int whole = (int)Math.Round( grads );
				// The 1e-6 tolerance lets a floating-point quotient such as 1999.9999999 still
				// count as 2000; a result that is zero, negative or above MaxWeightValue gives 0.
				if( Math.Abs( grads - whole ) > 1e-6 || whole <= 0 || whole > m_Scales.MaxWeightValue )
					return 0;
				return whole;
			}
		}

		private void ShowGraduations()
		{
			int grads = Graduations;
			lblGraduations.Text = grads > 0 ? grads.ToString( CultureInfo.CurrentCulture ) : "";
			// An empty message clears the error icon beside the capacity box.
			ErrorProvider1.SetError( txtCapacity, grads > 0 ? "" : "The capacity must be a whole number of display divisions" );
		}

		private void btnOK_Click( object sender, EventArgs e )
		{
			int grads = Graduations;
			// Returning without setting DialogResult keeps the dialog open, so an invalid entry or
			// a missing selection does nothing on OK or Enter.
			if( grads <= 0 || cboUnits.SelectedIndex < 0 || cboDisplayDivision.SelectedIndex < 0 || cboDecimalPoint.SelectedIndex < 0 )
				return;

			m_Scales.PrimaryUnits = cboUnits.Text;
			m_Scales.PrimaryDisplayDivision = cboDisplayDivision.Text;
			m_Scales.PrimaryDecimalPoint = cboDecimalPoint.Text;
			m_Scales.Grads = grads;
			// Setting DialogResult closes the modal dialog with OK.
			DialogResult = DialogResult.OK;
		}
	}
}
