using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Xml;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev710
{
	/// <summary>
	/// The 710's eight setpoints and the global batching mode. Every setpoint starts as a copy of
	/// the template's one default record. The indicator takes a setpoint as "SETPOINT=n" followed by
	/// that setpoint's parameters, so a dump names them "KIND#n", "VALUE#n", ... (see
	/// Indicator.ParseConfigData). Which parameters a setpoint has depends on its kind.
	/// </summary>
	public sealed class SetpointsData : IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable
	{
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='Setpoints']";
		private const int MAX_SETPOINTS = 8;
		private const string NEWLINE = "\r\n";

		private const string BATCHING = "BATCHNG";
		private const string SETPOINT = "SETPOINT";
		private const string KIND = "KIND";
		private const string VALUE = "VALUE";
		private const string TRIP = "TRIP";
		private const string BANDVAL = "BANDVAL";
		private const string HYSTER = "HYSTER";
		private const string PREACT = "PREACT";
		private const string PREVAL = "PREVAL";
		private const string BATCH = "BATCH";
		private const string RELNUM = "RELNUM";
		private const string START = "START";
		private const string END = "END";
		private const string NAME = "NAME";
		private const string DIGOUT = "DIGOUT";
		private const string ACCESS = "ACCESS";
		private const string ALARM = "ALARM";
		private const string PSHPRINT = "PSHPRINT";
		private const string PSHACCM = "PSHACCM";
		private const string PSHTARE = "PSHTARE";

		/// <summary>
		/// The KIND names, indexed by eSptKind.
		/// </summary>
		private static readonly string[] TypeNames = { "OFF", "GROSS", "NET", "-REL", "%REL", "+REL", "PAUSE", "DELAY",
			"WAITSS", "COUNTER", "AUTOJOG", "COZ", "INMOTON", "INRANGE", "BATCHPR", "TIMER", "CONCUR" };

		private static SetpointsData m_singletonInstance;

		private static TextList m_Kinds;
		private static TextList m_Trips;
		private static TextList m_Preacts;
		private static TextList m_Batches;
		private static TextList m_DigOuts;
		private static TextList m_Accesses;
		private static TextList m_Alarms;
		private static TextList m_PushPrints;
		private static TextList m_PushAccums;
		private static TextList m_PushTares;
		private static TextList m_Batchings;

		private string[] m_Batching = new string[2];
		private Setpoint m_Default;
		private Setpoint[] m_Setpoints = new Setpoint[MAX_SETPOINTS];
		private PromptsData m_Prompts;

		private SetpointsData( XmlDocument xmlDoc, PromptsData PromptsObj, Indicator indicator ) : base( xmlDoc, XPATH, indicator )
		{
			m_Prompts = PromptsObj;
		}

		/// <summary>
		/// Only the first call builds the instance; later calls return it until Dispose.
		/// </summary>
		public static SetpointsData Create( XmlDocument xmlDoc, PromptsData PromptsObj, Indicator indicator )
		{
			if( m_singletonInstance == null )
			{
				m_singletonInstance = new SetpointsData( xmlDoc, PromptsObj, indicator );
			}
			return m_singletonInstance;
		}

		public void Dispose()
		{
			m_singletonInstance = null;
		}

		#region Overrides

		protected internal override string ObjectName()
		{
			return "Setpoints Data";
		}

		/// <summary>
		/// Runs before LoadFactoryDefaults, so the lists are there when the defaults are read.
		/// </summary>
		protected override void CreateMyChildren( XmlDocument xmlDoc )
		{
			m_Kinds		 = CreateTextList( KIND );
			m_Trips		 = CreateTextList( TRIP );
			m_Preacts	 = CreateTextList( PREACT );
			m_Batches	 = CreateTextList( BATCH );
			m_DigOuts	 = CreateTextList( DIGOUT );
			m_Accesses	 = CreateTextList( ACCESS );
			m_Alarms	 = CreateTextList( ALARM );
			m_PushPrints = CreateTextList( PSHPRINT );
			m_PushAccums = CreateTextList( PSHACCM );
			m_PushTares	 = CreateTextList( PSHTARE );
			m_Batchings	 = CreateTextList( BATCHING );
		}

		/// <summary>
		/// Reads the one default setpoint record and copies it into every setpoint. A number that
		/// does not parse is traced and leaves the records unset.
		/// </summary>
		protected override void LoadFactoryDefaults( XmlDocument xmlDoc )
		{
			try
			{
				m_Batching[DEFINDEX] = GetDefaultValue( BATCHING );

				m_Default = new Setpoint( 0 );
				m_Default.Kind		= DeriveTypeCode( GetDefaultValue( KIND ) );
				m_Default.Value		= ParseFloat( GetDefaultValue( VALUE ) );
				m_Default.Trip		= GetDefaultValue( TRIP );
				m_Default.BandVal	= ParseFloat( GetDefaultValue( BANDVAL ) );
				m_Default.Hysteresis = ParseFloat( GetDefaultValue( HYSTER ) );
				m_Default.Preact	= GetDefaultValue( PREACT );
				m_Default.PreactVal	= ParseFloat( GetDefaultValue( PREVAL ) );
				m_Default.Batch		= GetDefaultValue( BATCH );
				m_Default.RelNbr	= Int32.Parse( GetDefaultValue( RELNUM ), CultureInfo.InvariantCulture );
				m_Default.Start		= Int32.Parse( GetDefaultValue( START ), CultureInfo.InvariantCulture );
				m_Default.End		= Int32.Parse( GetDefaultValue( END ), CultureInfo.InvariantCulture );
				m_Default.Name		= GetDefaultValue( NAME );
				m_Default.DigOut	= GetDefaultValue( DIGOUT );
				m_Default.Access	= GetDefaultValue( ACCESS );
				m_Default.Alarm		= GetDefaultValue( ALARM );
				m_Default.PushPrint	= GetDefaultValue( PSHPRINT );
				m_Default.PushAccum	= GetDefaultValue( PSHACCM );
				m_Default.PushTare	= GetDefaultValue( PSHTARE );

				((IReloadDefaults)this).ReloadDefaults();
				MarkAsNotDirty();
			}
			catch( Exception ex )
			{
				Trace.WriteLine( ex.ToString() );
			}
		}

		/// <summary>
		/// BATCHNG first, then per setpoint "SETPOINT=n" and "KIND=...". An OFF setpoint sends
		/// nothing more; the others send the parameters their kind has.
		/// </summary>
		protected internal override string GetConfigData()
		{
			StringBuilder sb = new StringBuilder( MaxDataLength );
			sb.Append( BATCHING + "=" + m_Batching[USRINDEX] + NEWLINE );

			foreach( Setpoint spt in m_Setpoints )
			{
				sb.Append( SETPOINT + "=" + spt.SptNumber.ToString( CultureInfo.InvariantCulture ) + NEWLINE );
				sb.Append( KIND + "=" + TypeNames[(int)spt.Kind] + NEWLINE );

				if( spt.Kind == eSptKind.eOff )
					continue;

				if( IsWeightSetpoint( spt.Kind ) )
				{
					if( IsRelativeSetpoint( spt.Kind ) )
						sb.Append( RELNUM + "=" + spt.RelNbr.ToString( CultureInfo.InvariantCulture ) + NEWLINE );

					sb.Append( VALUE + "=" + FormatFloat( spt.Value ) + NEWLINE );
					sb.Append( TRIP + "=" + spt.Trip + NEWLINE );

					// A band trip takes a band value, the others a hysteresis.
					if( spt.Trip != null && spt.Trip.EndsWith( "BAND" ) )
						sb.Append( BANDVAL + "=" + FormatFloat( spt.BandVal ) + NEWLINE );
					else
						sb.Append( HYSTER + "=" + FormatFloat( spt.Hysteresis ) + NEWLINE );

					sb.Append( PREACT + "=" + spt.Preact + NEWLINE );
					if( spt.Preact != null && spt.Preact.Trim() != "OFF" )
						sb.Append( PREVAL + "=" + FormatFloat( spt.PreactVal ) + NEWLINE );

					sb.Append( BATCH + "=" + spt.Batch + NEWLINE );
				}
				else if( !IsConditionalSetpoint( spt.Kind ) )
				{
					sb.Append( VALUE + "=" + FormatFloat( spt.Value ) + NEWLINE );
				}

				if( IsOverlappedSetpoint( spt.Kind ) )
				{
					sb.Append( START + "=" + spt.Start.ToString( CultureInfo.InvariantCulture ) + NEWLINE );
					sb.Append( END + "=" + spt.End.ToString( CultureInfo.InvariantCulture ) + NEWLINE );
				}

				sb.Append( NAME + "=" + spt.Name + NEWLINE );
				sb.Append( DIGOUT + "=" + spt.DigOut + NEWLINE );
				sb.Append( ACCESS + "=" + spt.Access + NEWLINE );

				if( IsActionAllowed( spt.Kind ) )
				{
					sb.Append( PSHACCM + "=" + spt.PushAccum + NEWLINE );
					sb.Append( PSHPRINT + "=" + spt.PushPrint + NEWLINE );
					sb.Append( PSHTARE + "=" + spt.PushTare + NEWLINE );
				}

				if( IsAlarmAllowed( spt.Kind ) )
					sb.Append( ALARM + "=" + spt.Alarm + NEWLINE );
			}
			return sb.ToString();
		}

		/// <summary>
		/// Takes BATCHNG and each setpoint's "NAME#n" entries. A setpoint whose KIND#n is missing
		/// is left as it is; list values not in their list and numbers that do not parse are
		/// skipped.
		/// </summary>
		public override bool Load( ListDictionary dicConfig )
		{
			if( dicConfig == null )
				return false;

			string batching = dicConfig[BATCHING] as string;
			if( batching != null && m_Batchings.IsMachineReadablePresent( batching.Trim() ) )
				m_Batching[USRINDEX] = batching.Trim();

			foreach( Setpoint spt in m_Setpoints )
			{
				string suffix = "#" + spt.SptNumber.ToString( CultureInfo.InvariantCulture );
				string kind = dicConfig[KIND + suffix] as string;
				if( kind == null || !m_Kinds.IsMachineReadablePresent( kind.Trim() ) )
					continue;

				spt.Kind = DeriveTypeCode( kind.Trim() );
				ReadParameters( spt, delegate( string name ) { return dicConfig[name + suffix] as string; } );
			}

			MarkAsNotDirty();
			return true;
		}

		/// <summary>
		/// Selects each setpoint with "SETPOINT=n" and reads its parameters; a setpoint the
		/// indicator does not select is left as it is.
		/// </summary>
		public override bool GetFromIndicator( IIndicatorComm IndicatorComm )
		{
			string batching = IndicatorComm.GetData( BATCHING, false, true ).Trim();
			if( IsValidResponse( batching ) && m_Batchings.IsMachineReadablePresent( batching ) )
				m_Batching[USRINDEX] = batching;

			foreach( Setpoint spt in m_Setpoints )
			{
				if( !IndicatorComm.SendCommand( SETPOINT + "=" + spt.SptNumber.ToString( CultureInfo.InvariantCulture ) ) )
					continue;

				string kind = IndicatorComm.GetData( KIND, false, true ).Trim();
				if( !m_Kinds.IsMachineReadablePresent( kind ) )
					continue;

				spt.Kind = DeriveTypeCode( kind );
				ReadParameters( spt, delegate( string name )
				{
					string reply = IndicatorComm.GetData( name, false, true ).Trim();
					return IsValidResponse( reply ) ? reply : null;
				} );
			}

			MarkAsDirty();
			return true;
		}

		private delegate string ParameterSource( string name );

		/// <summary>
		/// Sets every parameter the source has a valid value for; null means none.
		/// </summary>
		private static void ReadParameters( Setpoint spt, ParameterSource source )
		{
			string s;
			float f;
			int n;
			if( TryFloat( source( VALUE ), out f ) )	spt.Value = f;
			if( TryFloat( source( BANDVAL ), out f ) )	spt.BandVal = f;
			if( TryFloat( source( HYSTER ), out f ) )	spt.Hysteresis = f;
			if( TryFloat( source( PREVAL ), out f ) )	spt.PreactVal = f;
			if( TryInt( source( RELNUM ), out n ) )		spt.RelNbr = n;
			if( TryInt( source( START ), out n ) )		spt.Start = n;
			if( TryInt( source( END ), out n ) )		spt.End = n;
			if( (s = InList( m_Trips, source( TRIP ) )) != null )			spt.Trip = s;
			if( (s = InList( m_Preacts, source( PREACT ) )) != null )		spt.Preact = s;
			if( (s = InList( m_Batches, source( BATCH ) )) != null )		spt.Batch = s;
			if( (s = InList( m_DigOuts, source( DIGOUT ) )) != null )		spt.DigOut = s;
			if( (s = InList( m_Accesses, source( ACCESS ) )) != null )		spt.Access = s;
			if( (s = InList( m_Alarms, source( ALARM ) )) != null )			spt.Alarm = s;
			if( (s = InList( m_PushPrints, source( PSHPRINT ) )) != null )	spt.PushPrint = s;
			if( (s = InList( m_PushAccums, source( PSHACCM ) )) != null )	spt.PushAccum = s;
			if( (s = InList( m_PushTares, source( PSHTARE ) )) != null )	spt.PushTare = s;
			if( TryInt( source( NAME ), out n ) && n >= 0 && n <= PromptsData.MaxPrompts )
				spt.Name = n.ToString( CultureInfo.InvariantCulture );
		}

		#endregion

		#region IReloadDefaults, IChildPrint

		void IReloadDefaults.ReloadDefaults()
		{
			m_Batching[USRINDEX] = m_Batching[DEFINDEX];
			for( int i = 0; i < MAX_SETPOINTS; i++ )
			{
				m_Setpoints[i] = (Setpoint)m_Default.Clone();
				m_Setpoints[i].SptNumber = i + 1;
			}
			MarkAsDirty();
		}

		/// <summary>
		/// OFF setpoints are printed only when the application settings ask for them.
		/// </summary>
		string IChildPrint.GetPrintData( IPrintController pc )
		{
			bool printOff = AppSettings.Create().PrintOffSetpoints;
			StringBuilder sb = new StringBuilder( MaxPrintLength );
			sb.Append( pc.SectionToken + "Setpoints" + NEWLINE );
			sb.Append( "Batching: " + GlobalBatching + NEWLINE );

			foreach( Setpoint spt in m_Setpoints )
			{
				if( spt.Kind == eSptKind.eOff && !printOff )
					continue;

				sb.Append( pc.ElementToken + "Setpoint " + spt.SptNumber.ToString() + NEWLINE );
				sb.Append( "Kind: " + GetTypeName( spt.Kind ) + NEWLINE );
				if( spt.Kind == eSptKind.eOff )
					continue;

				if( !IsConditionalSetpoint( spt.Kind ) )
					sb.Append( "Value: " + FormatFloat( spt.Value ) + NEWLINE );
				if( IsWeightSetpoint( spt.Kind ) )
				{
					sb.Append( "Trip: " + m_Trips.GetHumanReadable( spt.Trip ) + NEWLINE );
					sb.Append( "Band Value: " + FormatFloat( spt.BandVal ) + NEWLINE );
					sb.Append( "Hysteresis: " + FormatFloat( spt.Hysteresis ) + NEWLINE );
					sb.Append( "Preact: " + m_Preacts.GetHumanReadable( spt.Preact ) + NEWLINE );
					sb.Append( "Preact Value: " + FormatFloat( spt.PreactVal ) + NEWLINE );
					sb.Append( "Batch: " + m_Batches.GetHumanReadable( spt.Batch ) + NEWLINE );
				}
				if( IsRelativeSetpoint( spt.Kind ) )
					sb.Append( "Relative Setpoint: " + spt.RelNbr.ToString() + NEWLINE );
				if( IsOverlappedSetpoint( spt.Kind ) )
					sb.Append( "Start: " + spt.Start.ToString() + ", End: " + spt.End.ToString() + NEWLINE );
				sb.Append( "Name: " + GetNameText( spt.Name ) + NEWLINE );
				sb.Append( "Digital Output: " + m_DigOuts.GetHumanReadable( spt.DigOut ) + NEWLINE );
				sb.Append( "Access: " + m_Accesses.GetHumanReadable( spt.Access ) + NEWLINE );
				if( IsActionAllowed( spt.Kind ) )
				{
					sb.Append( "Push Accumulate: " + m_PushAccums.GetHumanReadable( spt.PushAccum ) + NEWLINE );
					sb.Append( "Push Print: " + m_PushPrints.GetHumanReadable( spt.PushPrint ) + NEWLINE );
					sb.Append( "Push Tare: " + m_PushTares.GetHumanReadable( spt.PushTare ) + NEWLINE );
				}
				if( IsAlarmAllowed( spt.Kind ) )
					sb.Append( "Alarm: " + m_Alarms.GetHumanReadable( spt.Alarm ) + NEWLINE );
			}
			return sb.ToString();
		}

		#endregion

		#region Setpoint access

		public static int MaxSetpoints
		{
			get { return MAX_SETPOINTS; }
		}

		/// <summary>
		/// Setpoint number n (1..MaxSetpoints). Edit a clone and hand it back through
		/// UpdateSetpoint.
		/// </summary>
		public Setpoint GetSetpoint( int SptNumber )
		{
			return m_Setpoints[SptNumber - 1];
		}

		/// <summary>
		/// Stores a copy of the edited setpoint in place of the one with its number.
		/// </summary>
		public void UpdateSetpoint( Setpoint spt )
		{
			m_Setpoints[spt.SptNumber - 1] = (Setpoint)spt.Clone();
			MarkAsDirty();
		}

		/// <summary>
		/// The global batching mode as the user sees it; a text not in the list throws.
		/// </summary>
		public string GlobalBatching
		{
			get { return m_Batchings.GetHumanReadable( m_Batching[USRINDEX] ); }
			set { SetListPropertyValue( m_Batchings, m_Batching, value ); }
		}

		public PromptsData Prompts			{ get { return m_Prompts; } }
		public TextList Kinds				{ get { return m_Kinds; } }
		public TextList Trips				{ get { return m_Trips; } }
		public TextList Preacts				{ get { return m_Preacts; } }
		public TextList Batches				{ get { return m_Batches; } }
		public TextList DigitalOutputs		{ get { return m_DigOuts; } }
		public TextList Accesses			{ get { return m_Accesses; } }
		public TextList Alarms				{ get { return m_Alarms; } }
		public TextList PushPrints			{ get { return m_PushPrints; } }
		public TextList PushAccums			{ get { return m_PushAccums; } }
		public TextList PushTares			{ get { return m_PushTares; } }
		public TextList BatchingList		{ get { return m_Batchings; } }

		/// <summary>
		/// The text of the prompt a NAME value refers to, "n : text"; "0" gives "None".
		/// </summary>
		public string GetNameText( string name )
		{
			int n;
			if( !TryInt( name, out n ) || n <= 0 || n > PromptsData.MaxPrompts || m_Prompts == null )
				return "None";
			return n.ToString() + " : " + m_Prompts[n - 1];
		}

		#endregion

		#region Kinds

		/// <summary>
		/// The kind as the user sees it, e.g. eGross gives the KIND list's text for "GROSS".
		/// </summary>
		public string GetTypeName( eSptKind eKind )
		{
			return m_Kinds.GetHumanReadable( TypeNames[(int)eKind] );
		}

		/// <summary>
		/// The kind for a text the user chose; a text not in the list gives eOff.
		/// </summary>
		public eSptKind GetTypeCode( string TypeName )
		{
			return DeriveTypeCode( m_Kinds.GetMachineReadable( TypeName ) );
		}

		/// <summary>
		/// The kind for a KIND name the indicator uses; an unknown name gives eOff.
		/// </summary>
		public static eSptKind DeriveTypeCode( string TypeLabel )
		{
			int i = Array.IndexOf( TypeNames, (TypeLabel == null) ? null : TypeLabel.Trim() );
			return ( i < 0 ) ? eSptKind.eOff : (eSptKind)i;
		}

		/// <summary>Gross, net and the relative kinds trip on a weight.</summary>
		public static bool IsWeightSetpoint( eSptKind eKind )
		{
			return eKind == eSptKind.eGross || eKind == eSptKind.eNet || IsRelativeSetpoint( eKind );
		}

		/// <summary>The relative kinds take the number of the setpoint they are relative to.</summary>
		public static bool IsRelativeSetpoint( eSptKind eKind )
		{
			return eKind == eSptKind.eNegRel || eKind == eSptKind.ePctRel || eKind == eSptKind.ePosRel;
		}

		/// <summary>The kinds that wait for a condition and take no value.</summary>
		public static bool IsConditionalSetpoint( eSptKind eKind )
		{
			return eKind == eSptKind.ePause || eKind == eSptKind.eWaitSS || eKind == eSptKind.eCOZ ||
				eKind == eSptKind.eInMotion || eKind == eSptKind.eInRange || eKind == eSptKind.eBatchPr;
		}

		/// <summary>Timer and concurrent setpoints run from a start to an end setpoint.</summary>
		public static bool IsOverlappedSetpoint( eSptKind eKind )
		{
			return eKind == eSptKind.eTimer || eKind == eSptKind.eConcur;
		}

		/// <summary>The kinds that can accumulate, print and tare when they trip.</summary>
		public static bool IsActionAllowed( eSptKind eKind )
		{
			return IsWeightSetpoint( eKind ) || eKind == eSptKind.ePause || eKind == eSptKind.eDelay || eKind == eSptKind.eWaitSS;
		}

		/// <summary>The kinds that can raise an alarm.</summary>
		public static bool IsAlarmAllowed( eSptKind eKind )
		{
			return IsWeightSetpoint( eKind ) || eKind == eSptKind.eDelay || eKind == eSptKind.eWaitSS;
		}

		#endregion

		#region Number helpers

		private static float ParseFloat( string text )
		{
			return Single.Parse( text, CultureInfo.InvariantCulture );
		}

		private static string FormatFloat( float value )
		{
			return value.ToString( CultureInfo.InvariantCulture );
		}

		private static bool TryFloat( string text, out float value )
		{
			return Single.TryParse( text, NumberStyles.Float, CultureInfo.InvariantCulture, out value );
		}

		private static bool TryInt( string text, out int value )
		{
			return Int32.TryParse( text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value );
		}

		private static string InList( TextList list, string value )
		{
			return ( value != null && list.IsMachineReadablePresent( value.Trim() ) ) ? value.Trim() : null;
		}

		#endregion
	}
}
