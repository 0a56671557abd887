// From 085_EVTADORRevolutionrev120plus/src/ScalesControl.cs (rev120plus's copy of 036_EVTADORRevolutionrev710v311/src/ScalesControl.cs and ScalesControl.Handlers.cs), namespace renamed: the InterfaceHandler's Scale screen; no rev120 part holds it.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev120
{
	public partial class ScalesControl : System.Windows.Forms.UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync, IScaleWizard
	{
		//RichTextBox for RTF display of strings
		EVTADOR.Revolution.Library.AppSettings m_Settings = null;
		/// <summary>
		/// Exists only while a text view is showing: SetView creates it and disposes it again when
		/// the ControllerGraphics view returns, so a null value here is how SetView tells which
		/// view is on screen.
		/// </summary>
		private RichTextBox m_rtfTextView;
		//stores the scales Configuration Object
		private ScalesData m_Scales;
		// Flag used while loading to prevent ComboBoxes from triggering events
		private bool m_isLoading;

		//Required by the Windows Form Designer
		private System.ComponentModel.Container components;
		/// <summary>
		/// Flags txtGraduations and txtSecMultiplier when their text fails to parse; setting an
		/// empty error string on a good parse removes the icon again.
		/// </summary>
		internal ErrorProvider ErrorProvider1;
		internal Panel Panel1;
		internal Panel Panel2;
		internal TileLabel lblTitle;
		internal System.Windows.Forms.TabControl tabSections;
		internal System.Windows.Forms.TabPage TabPage1;
		internal System.Windows.Forms.ListBox lstMotionBand;
		internal System.Windows.Forms.ListBox lstPGAMode;
		internal System.Windows.Forms.ListBox lstOverload;
		internal System.Windows.Forms.ListBox lstZeroRange;
		internal System.Windows.Forms.ListBox lstZeroTrackBand;
		internal System.Windows.Forms.TextBox txtGraduations;
		internal System.Windows.Forms.Label Label4;
		internal System.Windows.Forms.Label Label12;
		internal System.Windows.Forms.Label Label13;
		internal System.Windows.Forms.Label Label14;
		internal System.Windows.Forms.Label Label15;
		internal System.Windows.Forms.Label Label16;
		internal System.Windows.Forms.TabPage TabPage2;
		internal System.Windows.Forms.TabControl tabFormatting;
		internal System.Windows.Forms.TabPage TabPage4;
		internal System.Windows.Forms.ListBox lstPriUnits;
		internal System.Windows.Forms.ListBox lstPriDspDiv;
		internal System.Windows.Forms.ListBox lstPriDecPoint;
		internal System.Windows.Forms.Label Label3;
		internal System.Windows.Forms.Label Label2;
		internal System.Windows.Forms.Label Label1;
		internal System.Windows.Forms.TabPage TabPage5;
		internal System.Windows.Forms.Button btnSelectSecMultiplier;
		internal System.Windows.Forms.TextBox txtSecMultiplier;
		internal System.Windows.Forms.Label Label18;
		internal System.Windows.Forms.ListBox lstSecUnits;
		internal System.Windows.Forms.ListBox lstSecDspDiv;
		internal System.Windows.Forms.ListBox lstSecDecPoint;
		internal System.Windows.Forms.Label Label5;
		internal System.Windows.Forms.Label Label6;
		internal System.Windows.Forms.Label Label17;
		internal System.Windows.Forms.TabPage TabPage3;
		internal System.Windows.Forms.ListBox lstDFThreshold;
		internal System.Windows.Forms.ListBox lstDFSensitivity;
		internal System.Windows.Forms.Label Label11;
		internal System.Windows.Forms.Label Label10;
		internal System.Windows.Forms.GroupBox GroupBox1;
		internal System.Windows.Forms.ListBox lstDigFilter2;
		internal System.Windows.Forms.ListBox lstDigFilter1;
		internal System.Windows.Forms.Label Label8;
		internal System.Windows.Forms.Label Label7;
		private Label label9;
		/// <summary>
		/// Mirrors the txtGraduations text; its TextChanged and Leave handlers and the Primary
		/// tab's Paint handler each copy it over.
		/// </summary>
		private GradientLabel lblPrimaryGrads;
		private Label label20;
		/// <summary>
		/// Filled by CalculateCapacities with the formatted primary capacity, or emptied when the
		/// numbers behind it cannot be parsed.
		/// </summary>
		private GradientLabel lblPrimaryCapacity;
		private Label label19;
		private Label label21;
		private GradientLabel lblSecondaryGrads;
		private GradientLabel lblSecondaryCapacity;
		private Button btnWizard;
		internal ListBox lstSampleRate;
		internal Label label22;
		private Button btnFilteringHelp;
		internal ListBox lstDisplayRate;
		internal Label label24;
		private Label label23;
		internal ListBox lstDigFilter3;

		/// <summary>
		/// InitializeComponent must run first because LoadData fills controls it creates, and
		/// m_Scales must be set before LoadData reads from it.
		/// </summary>
		public ScalesControl(ScalesData ScaleObj)
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// Add any initialization after the InitializeComponent() call
			m_Settings = AppSettings.Create();
			// Dispose removes this handler again; otherwise the AppSettings object would keep a
			// reference to this control and keep calling SettingsChanged on it.
			m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(SettingsChanged);
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;

			m_Scales = ScaleObj;

			LoadData();
		}

		//UserControl overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			// Managed cleanup runs only on an explicit Dispose, not from a finalizer.
			if (disposing)
			{
				// A new delegate instance still removes the earlier subscription, because
				// delegates compare equal when their target and method match.
				m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(this.SettingsChanged);
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region private functions
		/// <summary>
		/// Refills every field from m_Scales. It runs from the constructor, after a wizard OK,
		/// after ReloadDefaults and after GetFromIndicator. m_isLoading is raised first so that the
		/// TextChanged and SelectedIndexChanged events fired by these assignments do not write the
		/// values back into m_Scales.
		/// </summary>
		private void LoadData()
		{
			m_isLoading = true;

            // Fires txtGraduations_TextChanged, which still mirrors the text into both Graduations
            // labels while loading but skips storing Grads.
            txtGraduations.Text = m_Scales.Grads.ToString();

			// Clearing first keeps repeated LoadData calls from appending a second copy of the
			// choices.
			lstZeroTrackBand.Items.Clear();
			lstZeroTrackBand.Items.AddRange( m_Scales.ZeroTrackBands.HumanReadableArray );
			// FindStringExact does a case-insensitive whole-string match and returns -1 when the
			// stored value is not among the choices, which leaves the list with no selection.
			lstZeroTrackBand.SelectedIndex = lstZeroTrackBand.FindStringExact( m_Scales.ZeroTrackBand );

			lstZeroRange.Items.Clear();
			lstZeroRange.Items.AddRange( m_Scales.ZeroRanges.HumanReadableArray );
			lstZeroRange.SelectedIndex = lstZeroRange.FindStringExact( m_Scales.ZeroRange );

			lstMotionBand.Items.Clear();
			lstMotionBand.Items.AddRange( m_Scales.MotionBands.HumanReadableArray );
			lstMotionBand.SelectedIndex = lstMotionBand.FindStringExact( m_Scales.MotionBand );

			lstOverload.Items.Clear();
			lstOverload.Items.AddRange( m_Scales.OverloadRanges.HumanReadableArray );
			lstOverload.SelectedIndex = lstOverload.FindStringExact( m_Scales.OverloadRange );

			lstPGAMode.Items.Clear();
			lstPGAMode.Items.AddRange( m_Scales.PGAModeList.HumanReadableArray );
			lstPGAMode.SelectedIndex = lstPGAMode.FindStringExact( m_Scales.PGAMode );

			lstDisplayRate.Items.Clear();
			lstDisplayRate.Items.AddRange( m_Scales.DisplayRates.HumanReadableArray );
			lstDisplayRate.SelectedIndex = lstDisplayRate.FindStringExact( m_Scales.DisplayRate );

			lstPriDecPoint.Items.Clear();
			lstPriDecPoint.Items.AddRange( m_Scales.DecimalPoints.HumanReadableArray );
			lstPriDecPoint.SelectedIndex = lstPriDecPoint.FindStringExact( m_Scales.PrimaryDecimalPoint );

			lstSecDecPoint.Items.Clear();
			lstSecDecPoint.Items.AddRange( m_Scales.DecimalPoints.HumanReadableArray );
			lstSecDecPoint.SelectedIndex = lstSecDecPoint.FindStringExact( m_Scales.SecondaryDecimalPoint );

			lstPriDspDiv.Items.Clear();
			lstPriDspDiv.Items.AddRange( m_Scales.DisplayDivisions.HumanReadableArray );
			lstPriDspDiv.SelectedIndex = lstPriDspDiv.FindStringExact( m_Scales.PrimaryDisplayDivision );

			lstSecDspDiv.Items.Clear();
			lstSecDspDiv.Items.AddRange( m_Scales.DisplayDivisions.HumanReadableArray );
			lstSecDspDiv.SelectedIndex = lstSecDspDiv.FindStringExact( m_Scales.SecondaryDisplayDivision );

			lstPriUnits.Items.Clear();
			lstPriUnits.Items.AddRange( m_Scales.Units.HumanReadableArray );
			lstPriUnits.SelectedIndex = lstPriUnits.FindStringExact( m_Scales.PrimaryUnits );

			lstSecUnits.Items.Clear();
			lstSecUnits.Items.AddRange( m_Scales.Units.HumanReadableArray );
			lstSecUnits.SelectedIndex = lstSecUnits.FindStringExact( m_Scales.SecondaryUnits );
			// Fires txtSecMultiplier_TextChanged, which does not store the value while m_isLoading
			// is set.
			txtSecMultiplier.Text = m_Scales.SecondaryMultiplier.ToString();

			lstDigFilter1.Items.Clear();
			lstDigFilter1.Items.AddRange( m_Scales.DigitalFilters.HumanReadableArray );
			lstDigFilter1.SelectedIndex = lstDigFilter1.FindStringExact( m_Scales.DigitalFilter1 );

			lstDigFilter2.Items.Clear();
			lstDigFilter2.Items.AddRange( m_Scales.DigitalFilters.HumanReadableArray );
			lstDigFilter2.SelectedIndex = lstDigFilter2.FindStringExact( m_Scales.DigitalFilter2 );

			lstDigFilter3.Items.Clear();
			lstDigFilter3.Items.AddRange( m_Scales.DigitalFilters.HumanReadableArray );
			lstDigFilter3.SelectedIndex = lstDigFilter3.FindStringExact( m_Scales.DigitalFilter3 );

			lstDFSensitivity.Items.Clear();
			lstDFSensitivity.Items.AddRange( m_Scales.DFSensitivities.HumanReadableArray );
			lstDFSensitivity.SelectedIndex = lstDFSensitivity.FindStringExact( m_Scales.DFSensitivity );

			lstDFThreshold.Items.Clear();
			lstDFThreshold.Items.AddRange( m_Scales.DFThresholds.HumanReadableArray );
			lstDFThreshold.SelectedIndex = lstDFThreshold.FindStringExact( m_Scales.DFThreshold );

			lstSampleRate.Items.Clear();
			lstSampleRate.Items.AddRange( m_Scales.SampleRates.HumanReadableArray );
			lstSampleRate.SelectedIndex = lstSampleRate.FindStringExact( m_Scales.SampleRate );


			// The flag must drop before the call below, because CalculateCapacities does nothing
			// while loading.
			m_isLoading = false;

			CalculateCapacities();
		}

		/// <summary>
		/// Given to SendToIndicator as its error callback; it returns false for every command, so
		/// no error is handled by this screen.
		/// </summary>
		bool DownloadScreenErrHandler( String Command )
		{
			// If we don't handle the error we return false;
			return false;
		}


		/// <summary>
		/// Primary capacity is graduations × primary display division × the decimal multiplier, and
		/// secondary capacity is that result × the secondary multiplier. For example, graduations
		/// 10000, division 2 and decimal point "0.00" give 10000 × 2 × 0.01 = 200, shown as
		/// "200.00". A secondary multiplier of 2.2046 with "0.0" gives 440.92, shown as "440.9".
		/// </summary>
		private void CalculateCapacities()
		{
			if ( false == m_isLoading )
			{
				double decMultiplier = 1.0;
				string decDisplay = "";
				double prdCapacity=0;
				double secCapacity=0;
				
				
				// When nothing is selected the text is empty, which ParseDecimalPointInfo treats
				// as ones: multiplier 1 and precision "0".
				ParseDecimalPointInfo( this.lstPriDecPoint.Text, ref decDisplay, ref decMultiplier );

				try
				{
					// Int32.Parse throws on empty, non-numeric or out-of-range text, including an
					// unselected division list, and the catch then blanks the label.
					prdCapacity = Int32.Parse( this.txtGraduations.Text, CultureInfo.CurrentCulture )  * 
						Int32.Parse( this.lstPriDspDiv.Text, CultureInfo.CurrentCulture ) * 
						decMultiplier;

					// Builds a numeric format such as "{0:N2}", so the label shows the selected
					// number of decimals with the current culture's group separators.
					this.lblPrimaryCapacity.Text = String.Format("{0:N" + decDisplay + "}", prdCapacity );
				}
				catch
				{
					this.lblPrimaryCapacity.Text = "";
				}
				
				
				// The secondary calculation uses only the precision from this call; the capacity
				// itself is scaled by the multiplier text.
				ParseDecimalPointInfo( this.lstSecDecPoint.Text, ref decDisplay, ref decMultiplier ); // secondary
				
				try
				{
					secCapacity = prdCapacity  * Double.Parse( this.txtSecMultiplier.Text, CultureInfo.CurrentCulture);
					this.lblSecondaryCapacity.Text = String.Format("{0:N" + decDisplay + "}", secCapacity );
				}
				catch
				{
					this.lblSecondaryCapacity.Text = "";
				}
			}
		}
		
		/// <summary>
		/// Reads a decimal point choice such as "0.00" or "100". With a dot, the digits after it
		/// set the precision and give the multiplier 10^-digits: "0.00" has dot index 1 and length
		/// 4, so 2 digits and 0.01. Without a dot the precision is "0", and trailing zeros give
		/// 100, 10 or 1.
		/// </summary>
		private void ParseDecimalPointInfo( string decimalPointSelection, ref string displayedPrecision, ref double decimalMultiplier )
		{
			int decPointIndex = decimalPointSelection.IndexOf(".",0);
			
			if ( decPointIndex == -1 )
			{
				// Means no decimal point.
				displayedPrecision = "0";
				// "00" must be tested before "0", because every string ending in "00" also ends in
				// "0" and would otherwise get 10.
				if( decimalPointSelection.EndsWith("00") )
				{
					// Hundredths
					decimalMultiplier = 100;
				}
				else if( decimalPointSelection.EndsWith("0") )
				{
					// Tenths
					decimalMultiplier = 10;
				}
				else
				{
					// Ones
					decimalMultiplier = 1;
				}
			}
			else
			{
				int numDigits = decimalPointSelection.Length - decPointIndex - 1 ;
				displayedPrecision = numDigits.ToString();
				decimalMultiplier = Math.Pow(10, -numDigits); 
			}
		}
		#endregion

		#region event handlers
		/// <summary>
		/// Re-applies the tile background whenever the shared settings change.
		/// </summary>
		private void SettingsChanged(object sender, System.EventArgs e)
		{
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;
		}

		/// <summary>
		/// Convert.ToInt32 throws on empty or non-numeric text and on values beyond Int32. The
		/// catch then shows the error and skips the label update and recalculation, so
		/// m_Scales.Grads keeps its last accepted value.
		/// </summary>
		private void txtGraduations_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if ( !m_isLoading )
				{
					m_Scales.Grads = Convert.ToInt32(txtGraduations.Text);
					ErrorProvider1.SetError( this.txtGraduations, "" );
				}

				this.lblPrimaryGrads.Text   = this.txtGraduations.Text; 
				this.lblSecondaryGrads.Text = this.txtGraduations.Text;

				CalculateCapacities();
			}
			catch
			{
				// The icon goes on the left of the box.
				ErrorProvider1.SetIconAlignment( this.txtGraduations, ErrorIconAlignment.MiddleLeft );
				ErrorProvider1.SetError( this.txtGraduations, "Value out of range" );
			}
		}


		/// <summary>
		/// Puts back the last accepted Grads, so invalid typing is dropped when focus leaves. The
		/// assignment fires TextChanged again, which re-parses the good value and clears the error.
		/// </summary>
		private void txtGraduations_Leave(object sender, System.EventArgs e)
		{
			this.txtGraduations.Text = m_Scales.Grads.ToString();
			this.lblPrimaryGrads.Text   = this.txtGraduations.Text; 
			this.lblSecondaryGrads.Text = this.txtGraduations.Text;
			CalculateCapacities();
		}


		/// <summary>
		/// Each list handler stores the readable text of the chosen item, the same form that
		/// LoadData matches with FindStringExact.
		/// </summary>
		private void lstZeroRange_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
				m_Scales.ZeroRange = lstZeroRange.SelectedItem.ToString();
		}


		private void lstZeroTrackBand_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
				m_Scales.ZeroTrackBand = lstZeroTrackBand.SelectedItem.ToString();
		}


		private void lstOverload_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
				m_Scales.OverloadRange = lstOverload.SelectedItem.ToString();
		}


		private void lstPGAMode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
				m_Scales.PGAMode = lstPGAMode.SelectedItem.ToString();
		}


		private void lstMotionBand_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
				m_Scales.MotionBand = lstMotionBand.SelectedItem.ToString();
		}


		private void lstDisplayRate_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
				m_Scales.DisplayRate = lstDisplayRate.SelectedItem.ToString();
		}


		/// <summary>
		/// The decimal point changes the capacity scaling, so the capacities are recomputed after
		/// it is stored.
		/// </summary>
		private void lstPriDecPoint_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				m_Scales.PrimaryDecimalPoint = lstPriDecPoint.SelectedItem.ToString();
				CalculateCapacities();
			}
		}


		private void lstPriDspDiv_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				m_Scales.PrimaryDisplayDivision = lstPriDspDiv.SelectedItem.ToString();
				CalculateCapacities();
			}
		}


		/// <summary>
		/// After storing the units, this asks ScaleFormatMultiplier for a multiplier that suits the
		/// new pair of units. An empty result keeps the current text, and a new text goes through
		/// txtSecMultiplier_TextChanged, which stores it.
		/// </summary>
		private void lstPriUnits_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				m_Scales.PrimaryUnits = lstPriUnits.SelectedItem.ToString();
				string formattedMultiplier = ScaleFormatMultiplier.Calculate(this, txtSecMultiplier.Text, m_Scales.PrimaryUnits, m_Scales.SecondaryUnits);
				if (formattedMultiplier != "")
					txtSecMultiplier.Text = formattedMultiplier;
				CalculateCapacities();
			}
		}


		private void lstSecDecPoint_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				m_Scales.SecondaryDecimalPoint = lstSecDecPoint.SelectedItem.ToString();
				CalculateCapacities();
			}
		}


		private void lstSecDspDiv_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				m_Scales.SecondaryDisplayDivision = lstSecDspDiv.SelectedItem.ToString();
				CalculateCapacities();
			}
		}


		/// <summary>
		/// No explicit recalculation is needed here: units do not enter the capacity arithmetic,
		/// and a changed multiplier text recalculates through its own TextChanged handler.
		/// </summary>
		private void lstSecUnits_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				m_Scales.SecondaryUnits = lstSecUnits.SelectedItem.ToString();
				string formattedMultiplier = ScaleFormatMultiplier.Calculate(this, txtSecMultiplier.Text, m_Scales.PrimaryUnits, m_Scales.SecondaryUnits);
				if (formattedMultiplier != "")
					txtSecMultiplier.Text = formattedMultiplier;
			}
		}


		/// <summary>
		/// Double.Parse uses the current culture. On failure the error icon appears with its
		/// default alignment, the capacities are not recomputed, and SecondaryMultiplier keeps its
		/// last good value.
		/// </summary>
		private void txtSecMultiplier_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if ( !m_isLoading )
				{
					m_Scales.SecondaryMultiplier = Double.Parse(txtSecMultiplier.Text, CultureInfo.CurrentCulture);
					ErrorProvider1.SetError( this.txtSecMultiplier, "" );
				}
        
				CalculateCapacities();
			}
			catch
			{
        
				ErrorProvider1.SetError( this.txtSecMultiplier, "Value out of range" );
			}
		}


		/// <summary>
		/// Replaces whatever was typed with m_Scales' formatted form of the stored multiplier,
		/// which also fires TextChanged again.
		/// </summary>
		private void txtSecMultiplier_Leave(object sender, System.EventArgs e)
		{
			this.txtSecMultiplier.Text = m_Scales.GetFormattedSecondaryMultiplier();
		}


		/// <summary>
		/// Opens the multiplier dialog for the current units. An empty result leaves the box as it
		/// is; otherwise focus moves into the box, so leaving it later reformats the value through
		/// txtSecMultiplier_Leave.
		/// </summary>
		private void btnSelectSecMultiplier_Click(object sender, System.EventArgs e)
		{
			string formattedMultiplier = ScaleFormatMultiplier.Show(this, txtSecMultiplier.Text, m_Scales.PrimaryUnits, m_Scales.SecondaryUnits);

			if (formattedMultiplier != "")
			{
				txtSecMultiplier.Text = formattedMultiplier;
				txtSecMultiplier.Focus();
			}
		}


		/// <summary>
		/// Shared by all three filter stage lists; the sender decides which stage of m_Scales is
		/// set.
		/// </summary>
		private void lstDigFilters_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				if (sender == this.lstDigFilter1)
					m_Scales.DigitalFilter1 = lstDigFilter1.SelectedItem.ToString();
				else if (sender == this.lstDigFilter2)
					m_Scales.DigitalFilter2 = lstDigFilter2.SelectedItem.ToString();
				else if (sender == this.lstDigFilter3)
					m_Scales.DigitalFilter3 = lstDigFilter3.SelectedItem.ToString();
			}
		}


		private void lstDFSensitivity_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
				m_Scales.DFSensitivity = lstDFSensitivity.SelectedItem.ToString();
		}

		private void lstDFThreshold_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
				m_Scales.DFThreshold = lstDFThreshold.SelectedItem.ToString();
		}


		/// <summary>
		/// Every repaint refreshes the Graduations label and the capacities, so the tab shows
		/// current values when it comes into view. It then draws a dark line with a light one
		/// beneath at y 55 and 56, just under the Graduations/Capacity row, whose fields end at 34
		/// + 21 = 55.
		/// </summary>
		private void PrimaryTab_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{

			this.lblPrimaryGrads.Text   = this.txtGraduations.Text; 
			CalculateCapacities();

			e.Graphics.DrawLine( System.Drawing.SystemPens.ControlDark, 32, 55, 376, 55 );
			e.Graphics.DrawLine( System.Drawing.SystemPens.ControlLightLight, 32, 56, 376, 56 );
		}

		private void SecondaryTab_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			this.lblSecondaryGrads.Text = this.txtGraduations.Text;
			CalculateCapacities();

			e.Graphics.DrawLine( System.Drawing.SystemPens.ControlDark, 32, 55, 376, 55 );
			e.Graphics.DrawLine( System.Drawing.SystemPens.ControlLightLight, 32, 56, 376, 56 );
		}


		/// <summary>
		/// The wizard receives m_Scales. Only an OK result refills the controls through LoadData,
		/// but the capacities are recomputed either way, and the using block disposes the form.
		/// </summary>
		private void btnWizard_Click(object sender, EventArgs e)
		{
			using (ScaleWizardForm wiz = new ScaleWizardForm(m_Scales))
			{
				if (wiz.ShowDialog(this) == DialogResult.OK)
				{
					LoadData();
				}
			}

			CalculateCapacities();
		}

		private void lstSampleRate_SelectedIndexChanged(object sender, EventArgs e)
		{

			if (!m_isLoading)
				m_Scales.SampleRate = lstSampleRate.SelectedItem.ToString();

		}
        /// <summary>
        /// Any exception while finding the help path or opening the help topic is written to trace
        /// output and otherwise ignored.
        /// </summary>
        private void btnFilteringHelp_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.Help.ShowHelp( this, m_Scales.Indicator.HelpFilePath, HelpNavigator.Topic, "filter.htm" );
            }
            catch ( System.Exception ex )
            {
                System.Diagnostics.Trace.WriteLine( ex.ToString() );
            }
        }
		#endregion

		#region IScaleWizard implementation
		/// <summary>
		/// Lets the host start the wizard exactly as the button does.
		/// </summary>
		void IScaleWizard.Show()
		{
			btnWizard_Click(this, new EventArgs());
		}
		#endregion

		#region IChildView implementation
		/// <summary>
		/// ControllerGraphics brings back the tabs and removes and disposes the text box. Any other
		/// view builds the text box once, filled as plain text from GetTextViewData. Because the
		/// text is read only at creation, switching between two non-graphics views keeps the first
		/// text.
		/// </summary>
		void IChildView.SetView( ChildViewType newView)
		{
			this.SuspendLayout();
			if ( newView == ChildViewType.ControllerGraphics )
			{
				if ( m_rtfTextView != null )
				{
					m_rtfTextView.Visible = false;
					this.Panel2.Controls.Remove( m_rtfTextView );
					m_rtfTextView.Dispose();
					m_rtfTextView = null;
				}
				this.tabSections.Visible = true;
			}
			else
			{
				if ( m_rtfTextView == null )
				{
					this.tabSections.Visible = false;
					m_rtfTextView = new RichTextBox();
					m_rtfTextView.Dock = DockStyle.Fill;
					m_rtfTextView.BorderStyle = BorderStyle.None;
					Panel2.Controls.Add( m_rtfTextView );

					string indicatorData = m_Scales.GetTextViewData();

					m_rtfTextView.Text = indicatorData;
					m_rtfTextView.BackColor = System.Drawing.SystemColors.Window;
					m_rtfTextView.Visible = true;
				}
			}
			this.ResumeLayout( true );
		}
		#endregion
		#region IReloadDefaults implementation
		/// <summary>
		/// m_Scales resets itself first, then LoadData refills the controls, since they do not
		/// follow changes in m_Scales on their own.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			((IReloadDefaults)m_Scales).ReloadDefaults();
			LoadData();
		}
		#endregion
		#region IChildPrint implementation
		/// <summary>
		/// Reflection checks by name, ignoring case, whether m_Scales has IChildPrint; when it does
		/// not, an empty string is returned.
		/// </summary>
		string IChildPrint.GetPrintData( IPrintController pc )
		{
			string printData = "";

			// If the scales data supports print, do the work
			if ( m_Scales.GetType().GetInterface( "IChildPrint", true ) != null )
				printData = ((IChildPrint)m_Scales).GetPrintData( pc );

			return printData;
		}
		#endregion

		#region IChildSync implementation
		/// <summary>
		/// Sends the current m_Scales values with a callback that reports no error as handled here.
		/// </summary>
		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			DownloadErrorHandlerCallback callback = new DownloadErrorHandlerCallback(DownloadScreenErrHandler);
			return m_Scales.SendToIndicator(indicatorComm, callback);
		}

		/// <summary>
		/// The result of reading from the indicator is not examined; after reloading the controls
		/// this method returns true in every case.
		/// </summary>
		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			m_Scales.GetFromIndicator(indicatorComm);
			LoadData();
			return true;
		}
		#endregion
		#region IClipboard IIMplementation
		/// <summary>
		/// The clipboard commands act only when the focused control is a text box; cut and copy
		/// also need a non-empty selection.
		/// </summary>
		void IClipboard.Cut()
		{
			if (ActiveControl is TextBoxBase)
			{
				TextBoxBase txtBox = (TextBoxBase)ActiveControl;
				if (txtBox.SelectionLength > 0)
					txtBox.Cut();
			}
		}

		void IClipboard.Copy()
		{
			if (ActiveControl is TextBoxBase)
			{
				TextBoxBase txtBox = (TextBoxBase)ActiveControl;
				if (txtBox.SelectionLength > 0)
					txtBox.Copy();
			}
		}

		/// <summary>
		/// Pastes only when the clipboard holds text.
		/// </summary>
		void IClipboard.Paste()
		{
			if (ActiveControl is TextBoxBase)
			{
				if (Clipboard.ContainsText())
					((TextBoxBase)ActiveControl).Paste();
			}
		}

		void IClipboard.Undo()
		{
			if (ActiveControl is TextBoxBase)
			{
				TextBoxBase txtBox = (TextBoxBase)ActiveControl;
				if (txtBox.CanUndo)
					txtBox.Undo();
			}
		}

		/// <summary>
		/// Mirrors the Cut condition, so the host can enable the command exactly when Cut would
		/// act.
		/// </summary>
		bool IClipboard.CanCut { 
			get { return (	ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).SelectionLength > 0); } 
		}

		bool IClipboard.CanCopy { 
			get { return (	ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).SelectionLength > 0); }
		}

		/// <summary>
		/// Depends only on the clipboard having text, even when no text box has focus and Paste
		/// would do nothing.
		/// </summary>
		bool IClipboard.CanPaste { 
			get { return Clipboard.ContainsText();}
		}

		bool IClipboard.CanUndo { 
			get { return	ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).CanUndo;}
		}
		#endregion
	}
}
