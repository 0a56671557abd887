/*
 * Holds the source and zero/span calibration settings of one analog output, reading factory
 * defaults from the AnalogOut dataset that XPATH selects. Each setting is a two-slot array.
 * LoadFactoryDefaults fills the DEFINDEX slot, and ReloadDefaults copies it into the USRINDEX
 * slot. The properties, Load, GetFromIndicator, GetConfigData and the print output all work on the
 * USRINDEX slot. Indicator keys are the command name plus the one-based output number, so output 0
 * uses SOURCE1, ZERO1 and SPAN1. The source name list is static and shared by every instance.
 */
using System;
using System.Xml;
using System.Text;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Globalization;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;


namespace EVTADOR.Revolution.rev810
{
	public sealed class AnalogData : IndicatorChildBase, IReloadDefaults, IChildPrint 
	{
		#region Private Constants

		private const string XPATH = "//Revolution/Indicator/Dataset[@type='AnalogOut']";
		
		/// <summary>
		/// Inclusive upper bound enforced by both the TweakZero and TweakSpan setters; the lower
		/// bound is 0.
		/// </summary>
		private const int MAX_CAL_VALUE = 999990;
		private const int MAX_TWEAK_VALUE = 16383;

		// Command Strings
		private const string SOURCE = "SOURCE";
		private const string TWZERO = "ZERO";
		private const string TWSPAN = "SPAN"; 
		
		#endregion Private Constants

		#region Public Properties

		public int AnalogNumber
		{
			get {return m_analogNumber;}
		}

		public string Source
		{
			// The value is stored in machine-readable form. The getter translates it to the name
			// shown to users, and the setter translates it back. The setter throws when the name
			// is not in the list, so the stored value is never set empty.
			get { return m_Sources.GetHumanReadable(m_Source[USRINDEX]); }
			set 
			{
				string temp = m_Sources.GetMachineReadable(value);
				if(temp.Length > 0)
				{
					m_Source[USRINDEX] = temp;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		public TextList Sources
		{
			get {return m_Sources;}
		}

		public double TweakZero
		{
			get { return m_TWZero[USRINDEX]; }
			set
			{
				if( value < 0 || value > MAX_CAL_VALUE )
					throw new ArgumentOutOfRangeException("Value out of range");
				m_TWZero[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		public double TweakSpan
		{
			get { return m_TWSpan[USRINDEX]; }
			set
			{
				if( value < 0 || value > MAX_CAL_VALUE )
					throw new ArgumentOutOfRangeException("Value out of range");
				m_TWSpan[USRINDEX] = value;
				MarkAsDirty();
			}
		}
		#endregion Public Properties

		#region Construction and Factory Initialization

		public AnalogData( int AnalogNumber, XmlDocument xmlDoc, Indicator indicator ) : base(xmlDoc, XPATH, indicator )
		{
			m_analogNumber = AnalogNumber;
			// The list is static, so only the first instance whose LoadLists succeeds builds it.
			// If loading fails, the flag stays false and the next instance tries again.
			if(!m_haveLoadedLists)
				LoadLists();
		}
		private string CommandFooter()
		{
			// One-based suffix for command keys; for example, AnalogNumber 2 gives "3".
			return ( m_analogNumber + 1 ).ToString() ;
		}
	  
		#endregion Construction and Factory Initialization


		#region Create Nodes and Reset

		protected internal override string ObjectName()
		{
			return "Analog Output Data";
		}

		protected override void CreateMyChildren( XmlDocument xmlDoc )
		{

		}

     protected override void LoadFactoryDefaults( XmlDocument xmlDoc)
     {
			 // Defaults are parsed with the invariant culture. ReloadDefaults marks the object
			 // dirty, so MarkAsNotDirty must follow it for freshly loaded defaults to count as
			 // clean. Any failure is only traced, and values already set are kept.
			 try
			 {
       m_Source[DEFINDEX] = GetDefaultValue(SOURCE);
       m_TWZero[DEFINDEX] = Convert.ToDouble(this.GetDefaultValue(TWZERO), CultureInfo.InvariantCulture );
       m_TWSpan[DEFINDEX] = Convert.ToDouble(this.GetDefaultValue(TWSPAN), CultureInfo.InvariantCulture );

       // so Reset recognizes what's here already
       ReloadDefaults();
       MarkAsNotDirty();
			 }
			 catch(Exception e)
			 {
				 Trace.WriteLine(e.ToString());
			 }
     }

		#endregion

		#region Protected Member functions
		private void LoadLists()
		{
			try
			{
				m_Sources = new TextList(GetHRValue(SOURCE),GetMRValue(SOURCE));
				m_haveLoadedLists = true;
			}
			catch(Exception e)
			{
				Trace.WriteLine(e.ToString());
			}
		}
		
		protected internal override string GetConfigData()
		{
			// Produces one KEY=value line per setting, such as "ZERO1=" followed by the number,
			// using the stored machine-readable source.
			StringBuilder sbCommandString = new StringBuilder(MaxDataLength);
			sbCommandString.Append(SOURCE + CommandFooter() + "=" + m_Source[USRINDEX].ToString() + "\r\n");
			sbCommandString.Append(TWZERO + CommandFooter() + "=" + m_TWZero[USRINDEX].ToString() + "\r\n");
			sbCommandString.Append(TWSPAN + CommandFooter() + "=" + m_TWSpan[USRINDEX].ToString() + "\r\n");
			return sbCommandString.ToString();
		}

		private bool VerifyParameters()
		{
			bool valid = true;
			StringBuilder errors = new StringBuilder();
    
			if (m_Source[DEFINDEX].ToString().Length == 0)
				 errors.Append("Empty Parameter - SOURCE\n");
			if (m_TWZero[DEFINDEX].ToString().Length == 0)
				errors.Append("Empty Parameter - ZERO\n");
			if (m_TWSpan[DEFINDEX].ToString().Length == 0)
				errors.Append("Empty Parameter - SPAN\n");

			// A text list with one entry or none counts as empty.
			if(m_Sources.Count <= 1)
				errors.Append("Empty Textlist  - SOURCE\n");

			// All problems are gathered and traced together; any one of them makes the result
			// false.
			if (errors.Length > 0)
			{
				Trace.WriteLine(errors.ToString());
				valid = false;
			}
    
			return valid;
		}

		public void ReloadDefaults()
    {
       // Copies each default slot into the user slot, then marks the object dirty so the reset
       // values count as unsaved changes.
       m_Source[USRINDEX] = m_Source[DEFINDEX];
       m_TWZero[USRINDEX] = m_TWZero[DEFINDEX];
       m_TWSpan[USRINDEX] = m_TWSpan[DEFINDEX];
       MarkAsDirty();
    }


		string IChildPrint.GetPrintData(IPrintController pc)
		{
			// Writes a section header and an element header using the controller's tokens,
			// followed by the human-readable values.
			StringBuilder sbCommandString = new StringBuilder(MaxPrintLength);
			sbCommandString.Append(pc.SectionToken + "Analog Output" + "\r\n");
			sbCommandString.Append(pc.ElementToken + "Analog Output #" + CommandFooter() + "\r\n");
			sbCommandString.Append(("Source: " + this.Source.ToString() + "\r\n"));
			sbCommandString.Append(("Zero: " + this.TweakZero.ToString() + "\r\n"));
			sbCommandString.Append(("Span: " + this.TweakSpan.ToString() + "\r\n"));
			return sbCommandString.ToString();
		}
#endregion Protected Member functions

		#region Public Member functions
	 

		public override bool Load( ListDictionary dicConfig )
		{
			bool retVal = false;
			// A null dictionary loads nothing and returns false. The source key is read with
			// m_Sources passed in, and the numeric keys without a list. Afterwards the object
			// counts as clean.
			if ( dicConfig != null )
			{
				LoadParmValueArray( dicConfig, m_Sources, SOURCE + CommandFooter(), m_Source); 
				LoadParmValueArray( dicConfig, null, TWZERO + CommandFooter(), m_TWZero); 
				LoadParmValueArray( dicConfig, null, TWSPAN + CommandFooter(), m_TWSpan); 
				MarkAsNotDirty();
				retVal = true;
			}
			return retVal;
		}
		public override bool GetFromIndicator( IIndicatorComm IndicatorComm ) 
		{
			// Returns true whatever the reads yield. The object is marked dirty after its values
			// are replaced.
			bool downloadSucceeded = true;
			LoadParmValueArray(IndicatorComm,SOURCE  + CommandFooter(),m_Source);
			LoadParmValueArray(IndicatorComm,TWZERO  + CommandFooter(),m_TWZero);
			LoadParmValueArray(IndicatorComm,TWSPAN  + CommandFooter(),m_TWSpan);
			MarkAsDirty();
			return downloadSucceeded ;
		}

	#endregion Public Member functions

	#region Private Members

		private static bool m_haveLoadedLists = false;
		private static TextList m_Sources;
    private int m_analogNumber;

   
		/// <summary>
		/// Index USRINDEX holds the user value and DEFINDEX holds the factory default.
		/// </summary>
		private string[] m_Source = new string[2];
		private  double[] m_TWZero = new double[2];
		private  double[] m_TWSpan = new double[2];
   

   
	#endregion Private Members

  }
}
