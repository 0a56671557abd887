/*
 * Shows the analog output settings as an editable list of rows built on ChildControlBase. The
 * constructor registers each row with a getter and a setter that read and write the AnalogData
 * object. It then calls LoadData, which only works once every row exists. The four numeric fields
 * go through Show and Parse, so the text shown and the text read back use the same integer format.
 */
using System;
using System.Globalization;

namespace EVTADOR.Revolution.rev710
{
	/// <summary>
	/// The Analog Outputs screen: the analog output option's source, error action, offset, range
	/// and the zero and span tweaks.
	/// </summary>
	public class AnalogControl : ChildControlBase
	{
		private AnalogData m_Analog;

		public AnalogControl( AnalogData AnalogObj ) : base( AnalogObj, "Analog Output" )
		{
			m_Analog = AnalogObj;

			AddHeading( "Analog Output" );
			AddList( "Source", () => m_Analog.Sources, () => m_Analog.Source, value => m_Analog.Source = value );
			AddList( "Error Action", () => m_Analog.ErrActions, () => m_Analog.ErrAction, value => m_Analog.ErrAction = value );
			AddList( "Offset", () => m_Analog.Offsets, () => m_Analog.Offset, value => m_Analog.Offset = value );
			AddText( "Minimum", () => Show( m_Analog.Minimum ), value => m_Analog.Minimum = Parse( value ) );
			AddText( "Maximum", () => Show( m_Analog.Maximum ), value => m_Analog.Maximum = Parse( value ) );
			AddHeading( "Calibration" );
			AddText( "Zero Tweak", () => Show( m_Analog.TweakZero ), value => m_Analog.TweakZero = Parse( value ) );
			AddText( "Span Tweak", () => Show( m_Analog.TweakSpan ), value => m_Analog.TweakSpan = Parse( value ) );

			LoadData();
		}

		/// <summary>
		/// Uses the invariant culture so the text never changes with the PC's regional settings.
		/// </summary>
		private static string Show( int value )
		{
			return value.ToString( CultureInfo.InvariantCulture );
		}

		/// <summary>
		/// The reverse of Show. Text that is not a plain integer, or is out of Int32 range, makes
		/// Int32.Parse throw.
		/// </summary>
		private static int Parse( string text )
		{
			return Int32.Parse( text, CultureInfo.InvariantCulture );
		}
	}
}
