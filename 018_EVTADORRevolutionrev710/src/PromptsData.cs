/*
 * Holds the 710's ten prompt texts, each with a factory-default slot and a user slot.
 * LoadFactoryDefaults reads the template defaults, copies them into the user slots through
 * ReloadDefaults and then clears the dirty flag. Load takes user values from a config dictionary,
 * and GetFromIndicator asks the indicator for them. GetConfigData writes the user slots back out
 * as SPNAME#n lines, and the indexer edits them from the screen. Create keeps one shared instance
 * until Dispose clears it.
 */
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
	/// The 710's prompt texts (SPNAME#1..SPNAME#10). A setpoint's NAME and a macro key's NAME.n
	/// refer to prompt n; 0 means none. Each prompt is a two-slot array of factory default and
	/// user value.
	/// </summary>
	public sealed class PromptsData : IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable
	{
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='Prompts']";
		private const string PROMPT = "SPNAME#";
		private const int MAX_PROMPTS = 10;
		/// <summary>
		/// The same seven-character limit guards Load, GetFromIndicator and the indexer setter, and
		/// PromptsControl uses it as its text box MaxLength.
		/// </summary>
		private const int MAX_LENGTH = 7;

		private static PromptsData m_singletonInstance;

		private string[][] m_Prompts = CreateSlots();

		private PromptsData( XmlDocument xmlDoc, Indicator indicator ) : base( xmlDoc, XPATH, indicator )
		{
		}

		/// <summary>
		/// Gives each of the ten prompts its own two-element array, indexed by DEFINDEX and
		/// USRINDEX.
		/// </summary>
		private static string[][] CreateSlots()
		{
			string[][] slots = new string[MAX_PROMPTS][];
			for( int i = 0; i < MAX_PROMPTS; i++ )
				slots[i] = new string[2];
			return slots;
		}

		/// <summary>
		/// Only the first call builds the instance; later calls return it until Dispose.
		/// </summary>
		public static PromptsData Create( XmlDocument xmlDoc, Indicator indicator )
		{
			if( m_singletonInstance == null )
			{
				m_singletonInstance = new PromptsData( xmlDoc, indicator );
			}
			return m_singletonInstance;
		}

		public void Dispose()
		{
			m_singletonInstance = null;
		}

		protected internal override string ObjectName()
		{
			return "Prompts";
		}

		protected override void CreateMyChildren( XmlDocument xmlDoc )
		{
		}

		protected override void LoadFactoryDefaults( XmlDocument xmlDoc )
		{
			try
			{
				for( int i = 0; i < MAX_PROMPTS; i++ )
				{
					// Keys run from "SPNAME#1" to "SPNAME#10"; for example, i = 0 reads
					// "SPNAME#1".
					m_Prompts[i][DEFINDEX] = GetDefaultValue( PROMPT + (i + 1).ToString() );
				}
				((IReloadDefaults)this).ReloadDefaults();
				// ReloadDefaults marks the object dirty, so this call makes freshly loaded
				// defaults count as unchanged. If an exception is thrown, the prompts after the
				// failing one keep null slots.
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
			for( int i = 0; i < MAX_PROMPTS; i++ )
			{
				// A null user slot gives "SPNAME#n=" with nothing after it, because string
				// concatenation treats null as empty.
				sb.Append( PROMPT + (i + 1).ToString() + "=" + m_Prompts[i][USRINDEX] + "\r\n" );
			}
			return sb.ToString();
		}

		void IReloadDefaults.ReloadDefaults()
		{
			for( int i = 0; i < MAX_PROMPTS; i++ )
			{
				m_Prompts[i][USRINDEX] = m_Prompts[i][DEFINDEX];
			}
			MarkAsDirty();
		}

		string IChildPrint.GetPrintData( IPrintController pc )
		{
			StringBuilder sb = new StringBuilder( MaxPrintLength );
			sb.Append( pc.SectionToken + "Prompts\r\n" );
			sb.Append( pc.ElementToken + "Setpoint Names / Macro Prompts\r\n" );
			for( int i = 0; i < MAX_PROMPTS; i++ )
			{
				sb.Append( "Prompt #" + (i + 1).ToString() + ": " + m_Prompts[i][USRINDEX] + "\r\n" );
			}
			return sb.ToString();
		}

		/// <summary>
		/// A prompt that is too long is skipped, the others are taken.
		/// </summary>
		public override bool Load( ListDictionary dicConfig )
		{
			if( dicConfig == null )
				return false;

			for( int i = 0; i < MAX_PROMPTS; i++ )
			{
				string value = dicConfig[PROMPT + (i + 1).ToString()] as string;
				// The length is counted after trimming, so " ABCDEFG " (7 characters) is taken but
				// "ABCDEFGH" (8) is not. A missing key leaves the slot as it was.
				if( value != null && value.Trim().Length <= MAX_LENGTH )
				{
					m_Prompts[i][USRINDEX] = value.Trim();
				}
			}
			MarkAsNotDirty();
			return true;
		}

		public override bool GetFromIndicator( IIndicatorComm IndicatorComm )
		{
			for( int i = 0; i < MAX_PROMPTS; i++ )
			{
				string value = IndicatorComm.GetData( PROMPT + (i + 1).ToString(), false, true ).Trim();
				// A reply that starts with "??" or is longer than seven characters is dropped, and
				// that prompt keeps its current text.
				if( !value.StartsWith( "??" ) && value.Length <= MAX_LENGTH )
				{
					m_Prompts[i][USRINDEX] = value;
				}
			}
			// Unlike Load, values read from the indicator are marked as unsaved.
			MarkAsDirty();
			return true;
		}

		public static int MaxPrompts
		{
			get { return MAX_PROMPTS; }
		}

		public static int MaxPromptLength
		{
			get { return MAX_LENGTH; }
		}

		/// <summary>
		/// Prompt index (0-based, prompt number index + 1). A text longer than MaxPromptLength or
		/// an index outside 0..MaxPrompts-1 throws ArgumentOutOfRangeException.
		/// </summary>
		public string this[int index]
		{
			get
			{
				if( index < 0 || index >= MAX_PROMPTS )
					throw new ArgumentOutOfRangeException( "index" );
				return m_Prompts[index][USRINDEX];
			}
			set
			{
				if( index < 0 || index >= MAX_PROMPTS )
					throw new ArgumentOutOfRangeException( "index" );
				// The setter checks the length without trimming, so surrounding spaces count
				// against the limit.
				if( value.Length > MAX_LENGTH )
					throw new ArgumentOutOfRangeException( "value", "String too long." );
				m_Prompts[index][USRINDEX] = value;
				MarkAsDirty();
			}
		}
	}
}
