/*
 * Holds the settings of one analog output, each kept in a two-slot array: the DEFINDEX slot holds
 * the factory default and the USRINDEX slot holds the working value. Values come from factory
 * defaults (LoadFactoryDefaults, which then calls ReloadDefaults), from a parsed configuration
 * dictionary (Load) or from the indicator (GetFromIndicator). They go out as "AOn.PARM=value"
 * lines through GetConfigData, or as readable text through GetPrintData. Source, error action and
 * offset are stored as machine codes and translated through static TextLists that all instances
 * share. Setters check each new value and mark the object dirty; Load leaves it clean, while
 * GetFromIndicator and ReloadDefaults leave it dirty.
 */
using System;
using System.Xml;
using System.Globalization;
using System.Collections.Specialized;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;
using System.Diagnostics ; 

namespace EVTADOR.Revolution.rev320isplus.Analog
{
	/// <summary>
	/// AnalogDataCollection creates one instance per output, numbered from zero.
	/// </summary>
	public class AnalogData : IndicatorChildBase , IReloadDefaults , IChildPrint
	{
		// Analog outut number below
		private int m_analogNumber ;

		/// <summary>
		/// Static, so the three lists are built for the first output and reused by every later one;
		/// the flag is set only after all three exist.
		/// </summary>
		static private bool m_haveLoadedLists = false ;
		static TextList m_sourcesList ;
		static TextList m_errorActionsList ;
		static TextList m_offsetList ;
		/// <summary>
		/// Inclusive upper bound for Minimum and Maximum; the lower bound is 0.
		/// </summary>
		private const int MAX_CAL_VALUE = 999990 ;		
		/// <summary>
		/// Inclusive upper bound for TweakZero and TweakSpan; the lower bound is 0.
		/// </summary>
		private const int MAX_TWEAK_VALUE = 65535 ;

		// xml path to ao data
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='AnalogOut']";

		// xml parm names for handshake, used in GetConfigData, GetFromIndicator, GetPrintData
		private const string HEADER = "AO" ; 
		/// <summary>
		/// Each name is joined to BuildCommandHeader to form the key; for example, SOURCE on output
		/// index 0 gives "AO1.SOURCE".
		/// </summary>
		private const string SOURCE = "SOURCE" ;
		private const string ERRACT = "ERRACT";
		private const string OFFSET = "OFFSET" ;
		private const string MIN = "MIN"	;
		private const string MAX = "MAX" ;
		private const string TWZERO = "TWZERO" ;
		private const string TWSPAN = "TWSPAN"	;

		/// <summary>
		/// Only the USRINDEX slot is sent, printed or exposed by properties; the DEFINDEX slot is
		/// read only by ReloadDefaults.
		/// </summary>
		private string [] m_source = new string [2];
		private string [] m_errorAction = new string [2] ;
		private string [] m_offset = new string [2] ;
		private float [] m_minimum = new float [2] ;
		private float [] m_maximum = new float [2] ;
		private int [] m_tweakZero = new int [2] ;
		private int [] m_tweakSpan = new int [2] ;

		// the only constructor
		public AnalogData( int	analogNumber , XmlDocument xmlDoc , IIndicator indicator) 
			: base ( xmlDoc , XPATH , indicator ) 
		{
			// Zero-based; the command header and the printout add 1.
			this.m_analogNumber = analogNumber ;

			// If an earlier LoadLists threw, the flag is still false and this constructor tries
			// again.
			if ( !m_haveLoadedLists )
			{
				LoadLists() ;
			}
		}

		protected override void CreateMyChildren (XmlDocument xmlDoc )
		{
			// nothing to do here
		}

		/// <summary>
		/// sets all the values to the factory defaults, which != reload default
		/// </summary>
		/// <param name="xmlDoc"></param>
		protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
			// Any exception is traced and swallowed, so defaults after a failed conversion stay
			// unset and ReloadDefaults is not reached.
			try
			{
				// readonly values, load here, not in reload default
				m_source [DEFINDEX] = GetDefaultValue ( SOURCE ) ;
				m_errorAction [DEFINDEX] = GetDefaultValue ( ERRACT ) ;
				m_offset [DEFINDEX]  = GetDefaultValue ( OFFSET ) ;
				// Invariant culture, so a default such as "2.5" parses the same under any machine
				// locale.
				m_minimum [DEFINDEX]  = Convert.ToSingle ( GetDefaultValue (MIN) , CultureInfo.InvariantCulture) ;
				m_maximum[DEFINDEX] = Convert.ToSingle ( GetDefaultValue (MAX) , CultureInfo.InvariantCulture) ;
				m_tweakZero [DEFINDEX] = Convert.ToInt32 ( GetDefaultValue ( TWZERO ) , CultureInfo.InvariantCulture ) ;
				m_tweakSpan [DEFINDEX] = Convert.ToInt32 ( GetDefaultValue ( TWSPAN ) , CultureInfo.InvariantCulture ) ;
				
				// ReloadDefaults marks the object dirty, so MarkAsNotDirty must come after it for
				// fresh defaults to count as clean.
				ReloadDefaults() ;
				
				// sets flag to !dirty
				base.MarkAsNotDirty() ;
			}
			catch ( Exception ex )
			{
				Trace.WriteLine ( ex.ToString()) ;
			}		

		}//LoadFactoryDefaults

		protected internal override string GetConfigData ()
		{
			// send the values back to the indicator for permanent storage
			System.Text.StringBuilder sb = new System.Text.StringBuilder ( MaxDataLength ) ;

			// Each line is header, name, '=', value and CRLF, for example "AO2.TWZERO=..." for
			// index 1; numbers use invariant culture to match how defaults are parsed.
			sb.Append ( BuildCommandHeader() + SOURCE + '=' + m_source [ USRINDEX ] + "\r\n") ;
			sb.Append ( BuildCommandHeader() + ERRACT + "=" + m_errorAction [ USRINDEX ] + "\r\n") ;
			sb.Append ( BuildCommandHeader() + OFFSET + "=" + m_offset [ USRINDEX ] + "\r\n") ;
			sb.Append ( BuildCommandHeader() + MIN + "=" +  m_minimum [ USRINDEX ].ToString( CultureInfo.InvariantCulture ) + "\r\n") ;
			sb.Append ( BuildCommandHeader() + MAX + "=" + m_maximum [ USRINDEX ].ToString( CultureInfo.InvariantCulture ) + "\r\n") ;
			sb.Append ( BuildCommandHeader() + TWZERO + "=" + m_tweakZero [ USRINDEX ].ToString( CultureInfo.InvariantCulture ) + "\r\n") ;
			sb.Append ( BuildCommandHeader() + TWSPAN + "=" + m_tweakSpan [ USRINDEX ].ToString( CultureInfo.InvariantCulture ) + "\r\n") ;

			return sb.ToString() ;
		}

		protected string BuildCommandHeader()
		{
			// Index 0 gives "AO1." and index 2 gives "AO3.".
			return ( HEADER + (m_analogNumber + 1).ToString( CultureInfo.InvariantCulture ) + "." ) ;
		}

		private void LoadLists() 
		{
			try
			{
				m_sourcesList = CreateTextList ( SOURCE ) ;
				m_errorActionsList = CreateTextList ( ERRACT ) ; 
				m_offsetList = CreateTextList ( OFFSET ) ; 
	
				// Set last, so a throw from any CreateTextList call leaves the lists marked as not
				// loaded.
				m_haveLoadedLists = true ;
			}
			catch ( Exception ex )
			{
				Trace.WriteLine ( ex.ToString() ) ;
			}

		}// LoadLists

		public void ReloadDefaults ()
		{
			// Copies every default into the working slot and ends dirty; a caller that wants a
			// clean state must clear the flag afterwards.
			m_source [ USRINDEX ] = m_source [ DEFINDEX ] ;
			m_errorAction [ USRINDEX ] = m_errorAction [ DEFINDEX ] ;
			m_offset [ USRINDEX ] = m_offset [ DEFINDEX ] ;
			m_minimum [ USRINDEX ] = m_minimum [ DEFINDEX ] ;
			m_maximum [ USRINDEX ] = m_maximum [ DEFINDEX ] ;
			m_tweakZero [ USRINDEX ] = m_tweakZero [ DEFINDEX ] ;
			m_tweakSpan [ USRINDEX ] = m_tweakSpan [ DEFINDEX ] ;

			// set the flag to dirty
			base.MarkAsDirty() ;
		}

		#region  IChildPrint Members

		/// <summary>
		/// Explicit interface member, reachable only through IChildPrint, as the collection calls
		/// it. It uses the current culture, and the three text settings appear as display text
		/// through their properties.
		/// </summary>
		string IChildPrint.GetPrintData( IPrintController pc )
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder ( MaxPrintLength ) ;

			sb.Append ( "\r\n" ) ;
			sb.Append ( pc.ElementToken ) ;
			sb.Append ( "Analog Output # " + ( m_analogNumber + 1).ToString( CultureInfo.CurrentCulture ) + "\r\n" ) ;
			sb.Append ( "Source: " + this.Source + "\r\n" ) ;
			sb.Append ( "Error Action: " + this.ErrAction + "\r\n" ) ;
			sb.Append ( "Offset: " + this.Offset + "\r\n" ) ;
			sb.Append ( "Mininum: " + this.Minimum.ToString( CultureInfo.CurrentCulture ) + "\r\n" ) ;
			sb.Append ( "Maxinum: " + this.Maximum.ToString( CultureInfo.CurrentCulture ) + "\r\n" ) ;
		    sb.Append ( "Tweak Zero: " + this.TweakZero.ToString( CultureInfo.CurrentCulture ) + "\r\n" ) ;
			sb.Append ( "Tweak Span: " + this.TweakSpan.ToString( CultureInfo.CurrentCulture ) + "\r\n" ) ;

			return sb.ToString() ;
		}

		#endregion

		#region IIndicatorData Properties
		public override bool Load(ListDictionary dictionary)
		{
			// A null dictionary returns false without touching any value or the dirty flag.
			if ( dictionary == null )
			{
				return false ;
			}

			// Text settings pass their TextList; the numeric settings pass null.
			LoadParmValueArray ( dictionary , m_sourcesList  , BuildCommandHeader() + SOURCE , m_source ) ;
			LoadParmValueArray ( dictionary , m_errorActionsList  , BuildCommandHeader() + ERRACT , m_errorAction ) ; 
			LoadParmValueArray ( dictionary , m_offsetList  , BuildCommandHeader() + OFFSET , m_offset ) ; 
			LoadParmValueArray ( dictionary , null , BuildCommandHeader() + MIN , m_minimum ) ;
			LoadParmValueArray ( dictionary , null , BuildCommandHeader() + MAX , m_maximum ) ; 
			LoadParmValueArray ( dictionary , null , BuildCommandHeader() + TWZERO , m_tweakZero ) ; 
			LoadParmValueArray ( dictionary , null , BuildCommandHeader() + TWSPAN , m_tweakSpan ) ;

			// set flag state to !dirty
			base.MarkAsNotDirty() ;

			return true ;
	
		}//End Load

		public override bool GetFromIndicator(IIndicatorComm comm)
		{
			bool everyOperationSuccessful = true ;

			// Reads the same keys from the indicator into the same arrays; unlike Load, this
			// method ends by marking the object dirty.
			LoadParmValueArray ( comm , BuildCommandHeader() + SOURCE , m_source ) ;
			LoadParmValueArray ( comm , BuildCommandHeader() + ERRACT , m_errorAction ) ;
			LoadParmValueArray ( comm , BuildCommandHeader() + OFFSET , m_offset ) ;
			LoadParmValueArray ( comm , BuildCommandHeader() + MIN , m_minimum ) ;
			LoadParmValueArray ( comm , BuildCommandHeader() + MAX , m_maximum ) ;
			LoadParmValueArray ( comm , BuildCommandHeader() + TWZERO , m_tweakZero ) ;
			LoadParmValueArray ( comm , BuildCommandHeader() + TWSPAN , m_tweakSpan ) ;

			// set flag state to dirty
			base.MarkAsDirty() ;
		
			return everyOperationSuccessful ;
		}

		/// <summary>
		/// Returns the raw stored code, without the translation that the Offset property applies.
		/// </summary>
		public string getOffsetValue() {
			return m_offset [ USRINDEX ] ;
		}

		public int AnalogNumber
		{
			get
			{
				return this.m_analogNumber ;
			}
		}

		public string Source
		{
			get
			{
				// Translates the stored machine code into its display text.
				return m_sourcesList.GetHumanReadable( m_source [ USRINDEX ] ) ;
			}
			set
			{
				// look up the new value
				string mRvalue = m_sourcesList.GetMachineReadable ( value ) ;

				if ( mRvalue != null &&  mRvalue.Length > 0 ) 
				{
					m_source [ USRINDEX ] = mRvalue ; 
					base.MarkAsDirty() ;
				}
				else
				{
					throw new ArgumentOutOfRangeException ( "Value out of range" ) ;
				}
			}
		}

		public TextList Sources 
		{
			get
			{
				// The same list object is returned for every output.
				return m_sourcesList ;
			}
		}

		public string ErrAction
		{
			get
			{
				return m_errorActionsList.GetHumanReadable( m_errorAction [ USRINDEX ] ) ;
			}
			set
			{
				// look up the new value
				string machineRValue = m_errorActionsList.GetMachineReadable( value ) ;

				if ( machineRValue != null  
					&& machineRValue.Length > 0 ) 
				{
					m_errorAction [ USRINDEX ] = machineRValue ; 
					base.MarkAsDirty() ;
				}
				else
				{
					throw new ArgumentOutOfRangeException ( "Value out of range" ) ;
				}
				
			}// End set

		}//End ErrAction

		public TextList ErrActions
		{
			get
			{
				return m_errorActionsList ;
			}
		}

		public string Offset
		{
			get
			{
				return m_offsetList.GetHumanReadable( m_offset [ USRINDEX ] ) ; 
			}
			set
			{			// look up the new value
				// Same lookup and rejection rule as Source, using the offset list.
				string machineRValue = m_offsetList.GetMachineReadable( value ) ;

				if ( machineRValue != null  
					&& machineRValue.Length > 0 ) 
				{
					m_offset [ USRINDEX ] = machineRValue ; 
					base.MarkAsDirty() ;
				}
				else
				{
					throw new ArgumentOutOfRangeException ( "Value out of range" ) ;
				}
			}
		}

		public TextList Offsets
		{
			get
			{
				return m_offsetList ;
			}
		}

		public float Minimum 
		{
			get
			{
				return m_minimum [ USRINDEX ] ; 
			}
			set
			{
				// Inclusive range 0 to 999990: 999990 is accepted, while -0.1, 999991 and NaN all
				// fail the test and throw.
				if ( value >= 0 && value <= MAX_CAL_VALUE )
				{
					m_minimum [ USRINDEX ] = value ; 
					base.MarkAsDirty() ;
				}
				else
				{
					throw new ArgumentOutOfRangeException ( "Value out of range" ) ;
				}

			}
		}

		public float Maximum 
		{
			get
			{
				return m_maximum [ USRINDEX ] ; 
			}
			set
			{
				// Same range as Minimum; each bound is checked alone, not against the other.
				if ( value >= 0 && value <= MAX_CAL_VALUE )
				{
					m_maximum [ USRINDEX ] = value ; 
					base.MarkAsDirty() ;
				}
				else
				{
					throw new ArgumentOutOfRangeException ( "Value out of range" ) ;
				}

			}
		}

		public int TweakZero
		{
			get
			{
				return m_tweakZero [ USRINDEX ] ; 
			}
			set
			{
				// Inclusive range 0 to 65535; 65536 or -1 throws and leaves the stored value as it
				// was.
				if ( value >= 0 && value <= MAX_TWEAK_VALUE )
				{
					m_tweakZero [ USRINDEX ] = value ; 
					base.MarkAsDirty() ;
				}
				else
				{
					throw new ArgumentOutOfRangeException ( "Value out of range" ) ;
				}
			}
		}

		public int TweakSpan
		{
			get
			{
				return m_tweakSpan [ USRINDEX ] ; 
			}
			set
			{
				// Same inclusive 0 to 65535 rule as TweakZero.
				if ( value >= 0 && value <= MAX_TWEAK_VALUE )
				{
					m_tweakSpan [ USRINDEX ] = value ; 
					base.MarkAsDirty() ;
				}
				else
				{
					throw new ArgumentOutOfRangeException ( "Value out of range" ) ;
				}
			}
		}

		#endregion

	}//End AnalogData

}
