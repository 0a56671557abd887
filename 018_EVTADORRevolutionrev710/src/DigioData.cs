using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Text;
using System.Xml;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev710
{
	/// <summary>
	/// The functions of the 710's digital inputs (DIGIN1..DIGIN4), each a two-slot array of
	/// factory default and user value like the other sections. All inputs share one list of
	/// functions, read from DIGIN1's entry in the template.
	/// </summary>
	public sealed class DigioData : IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable
	{
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='DigitalIO']";
		private const string DIGINBASE = "DIGIN";
		private const int MAX_DIGINS = 4;

		private static DigioData m_singletonInstance;
		private static TextList m_Functions;

		private string[][] m_DigIns = { new string[2], new string[2], new string[2], new string[2] };

		private DigioData( XmlDocument xmlDoc, Indicator indicator ) : base( xmlDoc, XPATH, indicator )
		{
		}

		/// <summary>
		/// Only the first call builds the instance; later calls return it until Dispose.
		/// </summary>
		public static DigioData Create( XmlDocument xmlDoc, Indicator indicator )
		{
			if( m_singletonInstance == null )
			{
				m_singletonInstance = new DigioData( xmlDoc, indicator );
			}
			return m_singletonInstance;
		}

		public void Dispose()
		{
			m_singletonInstance = null;
		}

		protected internal override string ObjectName()
		{
			return "Digital I/O Data";
		}

		/// <summary>
		/// Runs before LoadFactoryDefaults, so the list is there when the defaults are read.
		/// </summary>
		protected override void CreateMyChildren( XmlDocument xmlDoc )
		{
			m_Functions = CreateTextList( DIGINBASE + "1" );
		}

		protected override void LoadFactoryDefaults( XmlDocument xmlDoc )
		{
			try
			{
				for( int i = 0; i < MAX_DIGINS; i++ )
				{
					m_DigIns[i][DEFINDEX] = GetDefaultValue( DIGINBASE + (i + 1).ToString() );
				}
				((IReloadDefaults)this).ReloadDefaults();
				MarkAsNotDirty();
			}
			catch( Exception ex )
			{
				Trace.WriteLine( ex.ToString() );
			}
		}

		protected internal override string GetConfigData()
		{
			StringBuilder sb = new StringBuilder( MaxDataLength );
			for( int i = 0; i < MAX_DIGINS; i++ )
			{
				sb.Append( DIGINBASE + (i + 1).ToString() + "=" + m_DigIns[i][USRINDEX] + "\r\n" );
			}
			return sb.ToString();
		}

		void IReloadDefaults.ReloadDefaults()
		{
			for( int i = 0; i < MAX_DIGINS; i++ )
			{
				m_DigIns[i][USRINDEX] = m_DigIns[i][DEFINDEX];
			}
			MarkAsDirty();
		}

		string IChildPrint.GetPrintData( IPrintController pc )
		{
			StringBuilder sb = new StringBuilder( MaxPrintLength );
			sb.Append( pc.SectionToken + "Digital I/O\r\n" );
			sb.Append( pc.ElementToken + "Digital Inputs\r\n" );
			for( int i = 0; i < MAX_DIGINS; i++ )
			{
				sb.Append( "Digital Input #" + (i + 1).ToString() + ": " + this[i] + "\r\n" );
			}
			return sb.ToString();
		}

		/// <summary>
		/// Values that are not in the list of functions are skipped.
		/// </summary>
		public override bool Load( ListDictionary dicConfig )
		{
			if( dicConfig == null )
				return false;

			for( int i = 0; i < MAX_DIGINS; i++ )
			{
				string value = dicConfig[DIGINBASE + (i + 1).ToString()] as string;
				if( value != null && m_Functions.IsMachineReadablePresent( value.Trim() ) )
				{
					m_DigIns[i][USRINDEX] = value.Trim();
				}
			}
			MarkAsNotDirty();
			return true;
		}

		public override bool GetFromIndicator( IIndicatorComm IndicatorComm )
		{
			for( int i = 0; i < MAX_DIGINS; i++ )
			{
				string value = IndicatorComm.GetData( DIGINBASE + (i + 1).ToString(), false, true ).Trim();
				if( IsValidResponse( value ) && m_Functions.IsMachineReadablePresent( value ) )
				{
					m_DigIns[i][USRINDEX] = value;
				}
			}
			MarkAsDirty();
			return true;
		}

		public int MaxDigitalInputs
		{
			get { return MAX_DIGINS; }
		}

		/// <summary>
		/// The function of input index (0-based) as the user sees it. Setting a text that is not in
		/// the list throws.
		/// </summary>
		public string this[int index]
		{
			get { return m_Functions.GetHumanReadable( m_DigIns[index][USRINDEX] ); }
			set { SetListPropertyValue( m_Functions, m_DigIns[index], value ); }
		}

		public TextList Functions
		{
			get { return m_Functions; }
		}
	}
}
