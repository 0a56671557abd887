/*
 * Edits the scale's calibration block: zero and span counts, test weight and five linearization
 * pairs. The rows read and write the CalibrationData instance held by ScalesData. The
 * linearization properties are reached through the ILinearCalibration interface. The two overrides
 * redirect the text view and the download to the calibration-specific methods, so this screen
 * handles only that block.
 */
using System;

using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev710
{
	/// <summary>
	/// The Calibration screen: the scale's zero and span counts, the test weight and the five
	/// linearization points. Get/Send Section read and send these values (the calibration block),
	/// not the scale settings.
	/// </summary>
	public class ScaleCalibrationControl : ChildControlBase
	{
		private CalibrationData m_Calibration;

		public ScaleCalibrationControl( ScalesData ScalesObj ) : base( ScalesObj.Calibration, "Calibration" )
		{
			m_Calibration = ScalesObj.Calibration;
			// The linearization properties are used through this interface reference, so each
			// lambda captures it rather than m_Calibration.
			ILinearCalibration linear = m_Calibration;

			AddHeading( "Calibration" );
			// Values pass between the rows and the properties with no conversion here, unlike the
			// integer parsing on the analog screen.
			AddText( "Zero Counts", () => m_Calibration.ZeroCounts, value => m_Calibration.ZeroCounts = value );
			AddText( "Span Counts", () => m_Calibration.SpanCounts, value => m_Calibration.SpanCounts = value );
			AddText( "Test Weight Value", () => m_Calibration.WeightValue, value => m_Calibration.WeightValue = value );
			AddHeading( "Linearization" );
			AddText( "Linear Weight Value #1", () => linear.LinearValue1, value => linear.LinearValue1 = value );
			AddText( "Linear Counts #1", () => linear.LinearCounts1, value => linear.LinearCounts1 = value );
			AddText( "Linear Weight Value #2", () => linear.LinearValue2, value => linear.LinearValue2 = value );
			AddText( "Linear Counts #2", () => linear.LinearCounts2, value => linear.LinearCounts2 = value );
			AddText( "Linear Weight Value #3", () => linear.LinearValue3, value => linear.LinearValue3 = value );
			AddText( "Linear Counts #3", () => linear.LinearCounts3, value => linear.LinearCounts3 = value );
			AddText( "Linear Weight Value #4", () => linear.LinearValue4, value => linear.LinearValue4 = value );
			AddText( "Linear Counts #4", () => linear.LinearCounts4, value => linear.LinearCounts4 = value );
			AddText( "Linear Weight Value #5", () => linear.LinearValue5, value => linear.LinearValue5 = value );
			AddText( "Linear Counts #5", () => linear.LinearCounts5, value => linear.LinearCounts5 = value );

			LoadData();
		}

		protected override string GetTextViewData()
		{
			// Makes the text view show the calibration block instead of the base control's default
			// data.
			return m_Calibration.GetCalibrationData();
		}

		public override bool SendToIndicator( IIndicatorComm indicatorComm )
		{
			// The base class's download error handler is passed as the callback, so failures are
			// reported the same way as on other screens.
			return m_Calibration.SendCalibrationToIndicator( indicatorComm, new DownloadErrorHandlerCallback( DownloadScreenErrHandler ) );
		}
	}
}
