/*
 * Edits the indicator's setpoints one at a time. A number list chooses which setpoint the fields
 * show. Every field reads and writes that setpoint through Current, which fetches it from the
 * setpoint data on each call. Edits to the kind, trip or preact decide which fields apply, so they
 * reload the screen and the enable conditions are tested again. Other edits are stored without a
 * reload.
 */
using System;
using System.Globalization;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev710
{
	/// <summary>
	/// The Setpoint Definition screen: the global batching mode, and for the chosen setpoint its
	/// kind and the parameters that kind has (the others are greyed). Each edit is made on a copy
	/// of the setpoint that is then stored back in the setpoint data.
	/// </summary>
	public class SetpointsControl : ChildControlBase
	{
		private SetpointsData m_Setpoints;
		/// <summary>
		/// One-based number of the setpoint on screen; it starts at 1, so the first LoadData shows
		/// the first setpoint.
		/// </summary>
		private int m_SptNumber = 1;
		/// <summary>
		/// Numbers 1..MaxSetpoints serve as both the shown and the stored text, so the chosen text
		/// parses straight back into m_SptNumber.
		/// </summary>
		private TextList m_Numbers;

		public SetpointsControl( Indicator indicator, IParentToolbar parentToolbar ) : base( indicator.Setpoints, "Setpoint Definition" )
		{
			m_Setpoints = indicator.Setpoints;

			// Builds the comma-separated list, so with MaxSetpoints 3 it gives "1,2,3"; the digits
			// are invariant, so Int32.Parse in the setter reads them back.
			string numbers = "";
			for( int i = 1; i <= SetpointsData.MaxSetpoints; i++ )
				numbers += ( i > 1 ? "," : "" ) + i.ToString( CultureInfo.InvariantCulture );
			m_Numbers = new TextList( numbers, numbers );

			AddList( "Batching", () => m_Setpoints.BatchingList, () => m_Setpoints.GlobalBatching, value => m_Setpoints.GlobalBatching = value );
			AddHeading( "Setpoint" );
			// Setting the number only changes which setpoint Current returns, so LoadData must
			// follow to refill every field from the new setpoint.
			AddList( "Setpoint Number", () => m_Numbers, () => m_SptNumber.ToString( CultureInfo.InvariantCulture ),
				value => { m_SptNumber = Int32.Parse( value, CultureInfo.InvariantCulture ); LoadData(); } );
			// Kind edits reload because nearly every condition below depends on the kind.
			AddList( "Kind", () => m_Setpoints.Kinds, () => m_Setpoints.GetTypeName( Current.Kind ),
				value => Modify( spt => spt.Kind = m_Setpoints.GetTypeCode( value ), true ) );
			// The last lambda of a field gives the condition under which it applies; Value applies
			// to every kind except off and the conditional kinds.
			AddText( "Value", () => Show( Current.Value ), value => Modify( spt => spt.Value = ParseFloat( value ), false ),
				() => IsOn && !SetpointsData.IsConditionalSetpoint( Current.Kind ) );
			// Trip reloads because IsBand reads the trip, and IsBand chooses between Band Value
			// and Hysteresis.
			AddList( "Trip", () => m_Setpoints.Trips, () => m_Setpoints.Trips.GetHumanReadable( Current.Trip ),
				value => Modify( spt => spt.Trip = m_Setpoints.Trips.GetMachineReadable( value ), true ), () => IsWeight );
			// Band Value and Hysteresis never apply together: for a weight setpoint exactly one of
			// them does, according to IsBand.
			AddText( "Band Value", () => Show( Current.BandVal ), value => Modify( spt => spt.BandVal = ParseFloat( value ), false ),
				() => IsWeight && IsBand );
			AddText( "Hysteresis", () => Show( Current.Hysteresis ), value => Modify( spt => spt.Hysteresis = ParseFloat( value ), false ),
				() => IsWeight && !IsBand );
			AddList( "Preact", () => m_Setpoints.Preacts, () => m_Setpoints.Preacts.GetHumanReadable( Current.Preact ),
				value => Modify( spt => spt.Preact = m_Setpoints.Preacts.GetMachineReadable( value ), true ), () => IsWeight );
			// Compares the stored machine value, not the shown text, so Preact Value applies for
			// every preact except OFF; the Preact field reloads, so this condition is checked
			// again.
			AddText( "Preact Value", () => Show( Current.PreactVal ), value => Modify( spt => spt.PreactVal = ParseFloat( value ), false ),
				() => IsWeight && Current.Preact != "OFF" );
			AddList( "Batch Sequence", () => m_Setpoints.Batches, () => m_Setpoints.Batches.GetHumanReadable( Current.Batch ),
				value => Modify( spt => spt.Batch = m_Setpoints.Batches.GetMachineReadable( value ), false ), () => IsWeight );
			// RelNbr, Start and End hold setpoint numbers, and ParseSetpoint limits them to
			// 1..MaxSetpoints.
			AddText( "Relative To Setpoint", () => Current.RelNbr.ToString( CultureInfo.InvariantCulture ),
				value => Modify( spt => spt.RelNbr = ParseSetpoint( value ), false ), () => SetpointsData.IsRelativeSetpoint( Current.Kind ) );
			AddText( "Start Setpoint", () => Current.Start.ToString( CultureInfo.InvariantCulture ),
				value => Modify( spt => spt.Start = ParseSetpoint( value ), false ), () => SetpointsData.IsOverlappedSetpoint( Current.Kind ) );
			AddText( "End Setpoint", () => Current.End.ToString( CultureInfo.InvariantCulture ),
				value => Modify( spt => spt.End = ParseSetpoint( value ), false ), () => SetpointsData.IsOverlappedSetpoint( Current.Kind ) );
			// The name list is rebuilt on each read and each write, so it shows the prompt texts
			// as they stand at that moment.
			AddList( "Name", CreateNameList, () => m_Setpoints.GetNameText( Current.Name ),
				value => Modify( spt => spt.Name = CreateNameList().GetMachineReadable( value ), false ), () => IsOn );
			AddList( "Digital Output", () => m_Setpoints.DigitalOutputs, () => m_Setpoints.DigitalOutputs.GetHumanReadable( Current.DigOut ),
				value => Modify( spt => spt.DigOut = m_Setpoints.DigitalOutputs.GetMachineReadable( value ), false ), () => IsOn );
			AddList( "Access", () => m_Setpoints.Accesses, () => m_Setpoints.Accesses.GetHumanReadable( Current.Access ),
				value => Modify( spt => spt.Access = m_Setpoints.Accesses.GetMachineReadable( value ), false ), () => IsOn );
			AddList( "Push Accumulate", () => m_Setpoints.PushAccums, () => m_Setpoints.PushAccums.GetHumanReadable( Current.PushAccum ),
				value => Modify( spt => spt.PushAccum = m_Setpoints.PushAccums.GetMachineReadable( value ), false ), () => IsAction );
			AddList( "Push Print", () => m_Setpoints.PushPrints, () => m_Setpoints.PushPrints.GetHumanReadable( Current.PushPrint ),
				value => Modify( spt => spt.PushPrint = m_Setpoints.PushPrints.GetMachineReadable( value ), false ), () => IsAction );
			AddList( "Push Tare", () => m_Setpoints.PushTares, () => m_Setpoints.PushTares.GetHumanReadable( Current.PushTare ),
				value => Modify( spt => spt.PushTare = m_Setpoints.PushTares.GetMachineReadable( value ), false ), () => IsAction );
			AddList( "Alarm", () => m_Setpoints.Alarms, () => m_Setpoints.Alarms.GetHumanReadable( Current.Alarm ),
				value => Modify( spt => spt.Alarm = m_Setpoints.Alarms.GetMachineReadable( value ), false ),
				() => IsOn && SetpointsData.IsAlarmAllowed( Current.Kind ) );

			// Runs after every field is added, so all of them show setpoint 1 from the start.
			LoadData();
		}

		/// <summary>
		/// Fetched on every read rather than cached, so after Modify stores a copy the next read
		/// already sees the change.
		/// </summary>
		private Setpoint Current
		{
			get { return m_Setpoints.GetSetpoint( m_SptNumber ); }
		}

		private bool IsOn		{ get { return Current.Kind != eSptKind.eOff; } }
		private bool IsWeight	{ get { return SetpointsData.IsWeightSetpoint( Current.Kind ); } }
		private bool IsAction	{ get { return IsOn && SetpointsData.IsActionAllowed( Current.Kind ); } }
		/// <summary>
		/// A null trip counts as not band; any trip whose machine value ends in BAND selects the
		/// band fields.
		/// </summary>
		private bool IsBand		{ get { return Current.Trip != null && Current.Trip.EndsWith( "BAND" ); } }

		/// <summary>
		/// Changes a copy of the current setpoint and stores it; a change that decides which
		/// fields apply reloads the screen.
		/// </summary>
		private void Modify( Action<Setpoint> change, bool reload )
		{
			// The clone is changed instead of the stored setpoint, and UpdateSetpoint stores it
			// back.
			Setpoint edit = (Setpoint)Current.Clone();
			change( edit );
			m_Setpoints.UpdateSetpoint( edit );
			// Only edits that change which fields apply reload the screen; the others leave it as
			// it is.
			if( reload )
				LoadData();
		}

		/// <summary>
		/// "None" and each prompt as "n : text", standing for the NAME values 0..MaxPrompts.
		/// </summary>
		private TextList CreateNameList()
		{
			// Starts empty and takes one entry for each NAME value from 0 to MaxPrompts inclusive,
			// MaxPrompts + 1 entries in all, each shown with GetNameText.
			TextList names = new TextList( "", "" );
			for( int i = 0; i <= PromptsData.MaxPrompts; i++ )
			{
				string value = i.ToString( CultureInfo.InvariantCulture );
				names.SetHumanReadableValue( value, m_Setpoints.GetNameText( value ) );
			}
			return names;
		}

		private static string Show( float value )
		{
			// Uses the invariant culture, as ParseFloat does, so a shown value such as 2.5 parses
			// back unchanged in any locale.
			return value.ToString( CultureInfo.InvariantCulture );
		}

		private static float ParseFloat( string text )
		{
			// NumberStyles.Float accepts a sign, a decimal point and an exponent but no thousands
			// separator, so "1.5e2" gives 150 and "1,5" throws FormatException.
			return Single.Parse( text, NumberStyles.Float, CultureInfo.InvariantCulture );
		}

		private static int ParseSetpoint( string text )
		{
			// Text that is not a number throws FormatException before the range check is reached.
			int value = Int32.Parse( text, CultureInfo.InvariantCulture );
			// Setpoints are numbered from 1, so both 0 and MaxSetpoints + 1 are rejected.
			if( value < 1 || value > SetpointsData.MaxSetpoints )
				throw new ArgumentOutOfRangeException( "Value out of range" );
			return value;
		}
	}
}
