/*
 * Builds the Scale screen as rows registered through the ChildControlBase helpers, each pairing a
 * reader and a writer on the one ScalesData instance the base also receives. Text rows format and
 * parse numbers with the invariant culture, and list rows take their choices, current value and
 * setter as three delegates. A hand-made checkbox among them holds the optimal secondary
 * graduations flag, and the constructor ends with LoadData once every row and loader is
 * registered.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace EVTADOR.Revolution.rev320.v204.Scales
{
	/// <summary>
	/// The Scale screen: the graduations, motion band, overload, zero and tare settings, the
	/// primary and secondary display units (with the secondary multiplier and graduations, optimal
	/// or a count), the digital filter and the display rate of 008's ScalesData.
	/// </summary>
	public class ScalesControl : ChildControlBase
	{
		private ScalesData m_Scales;
		private CheckBox chkSecondaryGradsOptimal;

		public ScalesControl( ScalesData ScalesObj ) : base( ScalesObj, "Scale" )
		{
			m_Scales = ScalesObj;

			AddHeading( "Scale" );
			// The invariant parse accepts "12" but throws FormatException on "1,000" or an empty
			// string.
			AddText( "Graduations", () => Show( m_Scales.Grads ), value => m_Scales.Grads = Int32.Parse( value, CultureInfo.InvariantCulture ) );
			AddList( "Motion Band", () => m_Scales.MotionBands, () => m_Scales.MotionBand, value => m_Scales.MotionBand = value );
			AddList( "Overload", () => m_Scales.OverloadRanges, () => m_Scales.OverloadRange, value => m_Scales.OverloadRange = value );
			AddList( "Zero Track Band", () => m_Scales.ZeroTrackBands, () => m_Scales.ZeroTrackBand, value => m_Scales.ZeroTrackBand = value );
			AddList( "Zero Range", () => m_Scales.ZeroRanges, () => m_Scales.ZeroRange, value => m_Scales.ZeroRange = value );
			AddList( "Tare Function", () => m_Scales.TareFunctions, () => m_Scales.TareFunction, value => m_Scales.TareFunction = value );

			AddHeading( "Primary Units" );
			AddList( "Primary Decimal Point", () => m_Scales.DecimalPoints, () => m_Scales.PrimaryDecimalPoint, value => m_Scales.PrimaryDecimalPoint = value );
			AddList( "Primary Display Division", () => m_Scales.DisplayDivisions, () => m_Scales.PrimaryDisplayDivision, value => m_Scales.PrimaryDisplayDivision = value );
			AddList( "Primary Units", () => m_Scales.Units, () => m_Scales.PrimaryUnits, value => m_Scales.PrimaryUnits = value );

			AddHeading( "Secondary Units" );
			AddList( "Secondary Decimal Point", () => m_Scales.SecondaryDecimalPointsList, () => m_Scales.SecondaryDecimalPoint, value => m_Scales.SecondaryDecimalPoint = value );
			AddList( "Secondary Display Division", () => m_Scales.SecondaryDisplayDivisionsList, () => m_Scales.SecondaryDisplayDivision, value => m_Scales.SecondaryDisplayDivision = value );
			AddList( "Secondary Units", () => m_Scales.SecondaryUnitsList, () => m_Scales.SecondaryUnits, value => m_Scales.SecondaryUnits = value );
			// Double.Parse with the invariant culture reads a comma as a group separator, so "1,5"
			// becomes 15 rather than 1.5.
			AddText( "Secondary Multiplier", () => m_Scales.GetFormattedSecondaryMultiplier(), value => m_Scales.SecondaryMultiplier = Double.Parse( value, CultureInfo.InvariantCulture ) );

			// Optimal secondary graduations (SEC.GRADS=OPTIML) or a count of its own.
			chkSecondaryGradsOptimal = new CheckBox();
			chkSecondaryGradsOptimal.Name = "chkSecondaryGradsOptimal";
			chkSecondaryGradsOptimal.Text = "Optimal Secondary Graduations";
			// Placed at the current NextTop, and NextTop is then moved on by 28 so the following
			// row sits below it.
			chkSecondaryGradsOptimal.Location = new System.Drawing.Point( 240, NextTop );
			chkSecondaryGradsOptimal.Width = 220;
			chkSecondaryGradsOptimal.CheckedChanged += delegate
			{
				// m_isLoading is checked so the loader's own assignment of Checked does not write
				// the flag back or start a second LoadData.
				if( !m_isLoading )
				{
					m_Scales.SecondaryGradsOptimal = chkSecondaryGradsOptimal.Checked;
					// Reloading after the change lets rows that depend on the flag, such as the
					// secondary graduations row below, be read again.
					LoadData();
				}
			};
			Panel2.Controls.Add( chkSecondaryGradsOptimal );
			NextTop += 28;
			// Registered as a loader so the box follows the data each time LoadData runs, not only
			// at construction.
			AddLoader( () => chkSecondaryGradsOptimal.Checked = m_Scales.SecondaryGradsOptimal );
			AddText( "Secondary Graduations", () => Show( m_Scales.SecondaryGrads ), value => m_Scales.SecondaryGrads = Int32.Parse( value, CultureInfo.InvariantCulture ),
				() => !m_Scales.SecondaryGradsOptimal );

			AddHeading( "Filtering" );
			AddList( "Digital Filter", () => m_Scales.DigitalFilters, () => m_Scales.DigitalFilter, value => m_Scales.DigitalFilter = value );
			AddList( "Filter Sensitivity", () => m_Scales.DFSensitivities, () => m_Scales.DFSensitivity, value => m_Scales.DFSensitivity = value );
			AddList( "Filter Threshold", () => m_Scales.DFThresholds, () => m_Scales.DFThreshold, value => m_Scales.DFThreshold = value );
			AddList( "Display Rate", () => m_Scales.DisplayRates, () => m_Scales.DisplayRate, value => m_Scales.DisplayRate = value );

			LoadData();
		}

		private static string Show( int value )
		{
			// Invariant formatting keeps the text in the form the invariant parse in the setters
			// reads back, so 1000 shows as "1000".
			return value.ToString( CultureInfo.InvariantCulture );
		}
	}
}
