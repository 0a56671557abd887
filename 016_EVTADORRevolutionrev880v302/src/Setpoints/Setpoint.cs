/*
 * Models one indicator setpoint as a set of serial commands keyed by the SP.* codes, and decides
 * which of them apply to the setpoint's kind. When sending, the machine value of SP.KIND picks one
 * of the Load*SetpointConfig builders. Each builder returns an ordered list that starts with
 * SP.KIND and adds optional commands only when the trip, preact, batch or digital slot settings
 * call for them; the commands are then sent in that order. After reading from the indicator,
 * loading a saved configuration, or changing kind through ChangeSetpointKind, batch-control kinds
 * have SP.BATSEQ forced to ON. The static Is* helpers classify a setpoint by its current kind, and
 * GetPrintData renders the same parameters as text.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.rev880.v302.Base;
using EVTADOR.Revolution.Interfaces;
namespace EVTADOR.Revolution.rev880.v302.Setpoints
{
	//##############################################################################
	//## A to Z setpoint command codes
	//##############################################################################
	//  SP.BATSEQ      Batch setpoint sequence
	//  SP.CLRACCM     Clear the accumulator
	//  SP.CLRTARE     Clear the tare
	//  SP.DIGOUT      Set up digital output
	//  SP.DSLOT       Set up digital card slot
	//  SP.END         End branch
	//  SP.HYSTER      Set the hysteresis
	//  SP.KIND        Set kind of setpoint
	//  SP.PREACT      Set preact type
	//  SP.PREADJ      Set preact adjustment %
	//  SP.PRESTAB     Set preact threshold band
	//  SP.PREVAL      Set preact value
	//  SP.PSHACCM     Push accumulator
	//  SP.PSHPRINT    Push print demand
	//  SP.PSHTARE     Push tare
	//  SP.SENSE       Set sense of output
	//  SP.START       Start events
	//  SP.TRIP        Set trip pattern
	//##############################################################################
	[Serializable]
	public class Setpoint : IndicatorChildBase, IChildPrint, ICloneable
	{
		/// <summary>
		/// Command codes that serve as keys for this setpoint's commands, both through the indexer
		/// and through Parameters; each builder below selects commands by these keys.
		/// </summary>
		public const string SP_ACCESS = "SP.ACCESS";
		public const string SP_BANDVAL = "SP.BANDVAL";
		public const string SP_BATCH = "SP.BATSEQ";
		public const string SP_BRANCH = "SP.BRANCH";
		public const string SP_ENABLE = "SP.ENABLE";
		public const string SP_CLRACCM = "SP.CLRACCM";
		public const string SP_CLRTARE = "SP.CLRTARE";
		public const string SP_DIGOUT = "SP.DIGOUT";
		public const string SP_DSLOT = "SP.DSLOT";
		public const string SP_END = "SP.END";
		public const string SP_HYSTER = "SP.HYSTER";
		public const string SP_KIND = "SP.KIND";
		public const string SP_NAME = "SP.NAME";
		public const string SP_PCOUNT = "SP.PCOUNT";
		public const string SP_PREACT = "SP.PREACT";
		public const string SP_PREADJ = "SP.PREADJ";
		public const string SP_PRESTAB = "SP.PRESTAB";
		public const string SP_PREVAL = "SP.PREVAL";
		public const string SP_PSHACCM = "SP.PSHACCM";
		public const string SP_PSHPRINT = "SP.PSHPRINT";
		public const string SP_PSHTARE = "SP.PSHTARE";
		public const string SP_RELNUM = "SP.RELNUM";
		public const string SP_SENSE = "SP.SENSE";
		public const string SP_START = "SP.START";
		public const string SP_TRIP = "SP.TRIP";
		public const string SP_VALUE = "SP.VALUE";
		/// <summary>
		/// XPath handed to both base constructors to locate the setpoint dataset in the
		/// configuration document.
		/// </summary>
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='Setpoints']";
		//Real machine setpoint kinds (after translation, if necessary)
		private const string STR_AUTOJOG = "AUTJOG";
		private const string STR_CONCUR = "CONCUR";
		private const string STR_COUNTER = "COUNTR";
		private const string STR_DELAY = "DELAY";
		private const string STR_GROSS = "GROSS";
		private const string STR_NEGGROSS = "-GROSS";
		private const string STR_NEGNET = "-NET";
		private const string STR_NET = "NET";
		private const string STR_PAUSE = "PAUSE";
		private const string STR_PERCENTREL = "%REL";
		private const string STR_TIMER = "TIMER";
		private const string STR_WAITSS = "WAITSS";

		//--------------------------------------------------------------------------
		public Setpoint( XmlDocument xmlDoc, Indicator indicator, string commandSuffix, Setpoint setpoint )
			: base( xmlDoc, Setpoint.XPATH, setpoint, indicator, commandSuffix )
		{ }

		//--------------------------------------------------------------------------
		public Setpoint( XmlDocument xmlDoc, Indicator indicator, string commandSuffix )
			: base( xmlDoc, Setpoint.XPATH, indicator, 20, commandSuffix )
		{ }

		//--------------------------------------------------------------------------
		protected override bool GetFromIndicatorImpl( IIndicatorComm IndicatorComm, bool ignoreUploadErrors )
		{
			// The base does the actual read; this override only adjusts SP.BATSEQ afterwards and
			// returns the base's completion flag unchanged.
			bool completed = base.GetFromIndicatorImpl( IndicatorComm, ignoreUploadErrors );

			// For COUNTR, PAUSE, AUTJOG, WAITSS and DELAY kinds, the value read for SP.BATSEQ is
			// discarded. It is replaced by the human-readable form of ON, so these kinds always
			// show batch as on.
			if( Setpoint.IsBatchControlSetpoint( this ) )
			{
				// GetHumanReadable converts the machine token ON into the display text that Value
				// expects, which is why the token is not assigned directly.
				string batchOn = ( ( SerialCommandList ) this[SP_BATCH] ).ParameterList.GetHumanReadable( "ON" );
				this[ SP_BATCH ].Value = batchOn;
			}

			return completed;
		}

		//--------------------------------------------------------------------------
		protected override void LoadImpl( ListDictionary dicConfig )
		{
			// Same post-processing as after an upload, so a saved configuration and a fresh read
			// end up with the same SP.BATSEQ value for batch-control kinds.
			base.LoadImpl( dicConfig );

			if( Setpoint.IsBatchControlSetpoint( this ) )
			{
				string batchOn = ( ( SerialCommandList ) this[SP_BATCH] ).ParameterList.GetHumanReadable( "ON" );
				this[ SP_BATCH ].Value = batchOn;
			}
		}

		//--------------------------------------------------------------------------
		protected override bool SendToIndicatorImpl( IIndicatorComm IndicatorComm, Func<string, bool> callbackFunc )
		{
			// Only the commands relevant to the current kind are sent; the rest of Parameters
			// stays local.
			List<SerialCommandBase> commandList = new List<SerialCommandBase>();

			string kind = ( ( SerialCommandList ) this[SP_KIND] ).MachineValue;
			// A string switch matches exactly and is case-sensitive, so the kind must match the
			// STR_ constants or OFF character for character. A kind that matches none of them
			// falls to default, leaves the list empty, sends nothing and still returns true.
			switch( kind )
			{
			case "OFF":
				commandList.AddRange( LoadOffSetpointConfig() );
				break;
			// All four weight-based kinds share one command layout.
			case Setpoint.STR_GROSS:
			case Setpoint.STR_NET:
			case Setpoint.STR_NEGGROSS:
			case Setpoint.STR_NEGNET:
				commandList.AddRange( LoadGrossSetpointConfig() );
				break;
			case Setpoint.STR_PERCENTREL:
				commandList.AddRange( LoadRelativeSetpointConfig() );
				break;
			case Setpoint.STR_WAITSS:
				commandList.AddRange( LoadWaitSSSetpointConfig() );
				break;
			case Setpoint.STR_DELAY:
				commandList.AddRange( LoadDelaySetpointConfig() );
				break;
			case Setpoint.STR_COUNTER:
				commandList.AddRange( LoadCounterSetpointConfig() );
				break;
			case Setpoint.STR_PAUSE:
				commandList.AddRange( LoadPauseSetpointConfig() );
				break;
			case Setpoint.STR_AUTOJOG:
				commandList.AddRange( LoadAutoJogSetpointConfig() );
				break;
			// TIMER and CONCUR share the concurrent layout: value, start and end instead of trip
			// and preact settings.
			case Setpoint.STR_TIMER:
			case Setpoint.STR_CONCUR:
				commandList.AddRange( LoadConcurSetpointConfig() );
				break;
			default:
				break;
			}

			// Commands go out in list order, and the first failure stops the loop with false.
			// Commands already sent stay applied, and the remaining ones are never sent.
			foreach( SerialCommandBase cmd in commandList )
			{
				if( !cmd.SendToIndicator( IndicatorComm, callbackFunc ) ) { return false; }
			}

			return true;
		}

		//--------------------------------------------------------------------------
		string IChildPrint.GetPrintData( IPrintController pc )
		{
			// MaxPrintLength only sets the builder's starting capacity; the text can grow past it.
			StringBuilder printBuffer = new StringBuilder( Setpoint.MaxPrintLength );

			// The section token and the command suffix form a header line, so several setpoints
			// can be told apart in one printout.
			printBuffer.Append( pc.SectionToken + "Setpoint" + this.CommandSuffix + "\r\n" );
			printBuffer.Append( "Setpoint Kind: " + Parameters[ Setpoint.SP_KIND ].ToString() + "\r\n" );

			// The OFF test is case-sensitive (ignoreCase false). An OFF setpoint prints only the
			// header, the kind line and the trailing blank line.
			if( string.Compare( ( ( SerialCommandList ) this.Parameters[ Setpoint.SP_KIND ] ).MachineValue, "OFF", false ) != 0 )
			{
				// Every parameter is printed for any non-OFF kind, including ones that the kind's
				// builder would never send, such as SP.RELNUM for a GROSS setpoint.
				printBuffer.Append( "Value: " + Parameters[ Setpoint.SP_VALUE ].ToString() + "\r\n" );
				printBuffer.Append( "Trip: " + Parameters[ Setpoint.SP_TRIP ].ToString() + "\r\n" );
				printBuffer.Append( "Band Value: " + Parameters[ Setpoint.SP_BANDVAL ].ToString() + "\r\n" );
				printBuffer.Append( "Hysteresis: " + Parameters[ Setpoint.SP_HYSTER ].ToString() + "\r\n" );

				printBuffer.Append( "Preact: " + Parameters[ Setpoint.SP_PREACT ].ToString() + "\r\n" );
				printBuffer.Append( "Preact Value: " + Parameters[ Setpoint.SP_PREVAL ].ToString() + "\r\n" );
				printBuffer.Append( "Preact Adjust: " + Parameters[ Setpoint.SP_PREADJ ].ToString() + "\r\n" );
				printBuffer.Append( "Preact Stability: " + Parameters[ Setpoint.SP_PRESTAB ].ToString() + "\r\n" );
				printBuffer.Append( "Preact Count: " + Parameters[ Setpoint.SP_PCOUNT ].ToString() + "\r\n" );

				printBuffer.Append( "Batch: " + Parameters[ Setpoint.SP_BATCH ].ToString() + "\r\n" );
				printBuffer.Append( "Clear Accumulator: " + Parameters[ Setpoint.SP_CLRACCM ].ToString() + "\r\n" );
				printBuffer.Append( "Clear Tare: " + Parameters[ Setpoint.SP_CLRTARE ].ToString() + "\r\n" );
				printBuffer.Append( "Push Accumulator: " + Parameters[ Setpoint.SP_PSHACCM ].ToString() + "\r\n" );
				printBuffer.Append( "Push Print: " + Parameters[ Setpoint.SP_PSHPRINT ].ToString() + "\r\n" );
				printBuffer.Append( "Push Tare: " + Parameters[ Setpoint.SP_PSHTARE ].ToString() + "\r\n" );

				printBuffer.Append( "Name: " + Parameters[ Setpoint.SP_NAME ].ToString() + "\r\n" );
				printBuffer.Append( "Access: " + Parameters[ Setpoint.SP_ACCESS ].ToString() + "\r\n" );
				printBuffer.Append( "Digital Output Slot: " + Parameters[ Setpoint.SP_DSLOT ].ToString() + "\r\n" );
				printBuffer.Append( "Digital Output Point: " + Parameters[ Setpoint.SP_DIGOUT ].ToString() + "\r\n" );
				printBuffer.Append( "Sense: " + Parameters[ Setpoint.SP_SENSE ].ToString() + "\r\n" );
				printBuffer.Append( "Branch: " + Parameters[ Setpoint.SP_BRANCH ].ToString() + "\r\n" );
				printBuffer.Append( "Relative Number: " + Parameters[ Setpoint.SP_RELNUM ].ToString() + "\r\n" );
				printBuffer.Append( "Start: " + Parameters[ Setpoint.SP_START ].ToString() + "\r\n" );
				printBuffer.Append( "End: " + Parameters[ Setpoint.SP_END ].ToString() + "\r\n" );
				printBuffer.Append( "Enable: " + Parameters[ Setpoint.SP_ENABLE ].ToString() + "\r\n" );
			}

			// A blank line ends each setpoint's section.
			printBuffer.Append( "\r\n" );

			return printBuffer.ToString();
		}

		//--------------------------------------------------------------------------
		private List<SerialCommandBase> LoadAutoJogSetpointConfig()
		{
			// AUTJOG sends the value and the accumulator, tare and print actions, but no trip,
			// preact or batch settings.
			List<SerialCommandBase> commandList = new List<SerialCommandBase>();

			commandList.Add( this[ Setpoint.SP_KIND ] );
			commandList.Add( this[ Setpoint.SP_ENABLE ] );
			commandList.Add( this[ Setpoint.SP_VALUE ] );
			commandList.Add( this[ Setpoint.SP_CLRACCM ] );
			commandList.Add( this[ Setpoint.SP_CLRTARE ] );
			commandList.Add( this[ Setpoint.SP_PSHACCM ] );
			commandList.Add( this[ Setpoint.SP_PSHPRINT ] );
			commandList.Add( this[ Setpoint.SP_PSHTARE ] );
			commandList.Add( this[ Setpoint.SP_ACCESS ] );
			commandList.Add( this[ Setpoint.SP_NAME ] );
			commandList.Add( this[ Setpoint.SP_DSLOT ] );

			// SP.DIGOUT is sent only when a digital slot is chosen; a slot of NONE, in any letter
			// case, skips it. SP.DSLOT itself is always sent, and before SP.DIGOUT.
			if( string.Compare( ( ( SerialCommandList ) this[Setpoint.SP_DSLOT] ).MachineValue, "NONE", true ) != 0 )
			{
				commandList.Add( this[ Setpoint.SP_DIGOUT ] );
			}

			commandList.Add( this[ Setpoint.SP_SENSE ] );

			return commandList;
		}

		//--------------------------------------------------------------------------
		private List<SerialCommandBase> LoadConcurSetpointConfig()
		{
			// Used for both CONCUR and TIMER kinds.
			List<SerialCommandBase> commandList = new List<SerialCommandBase>();

			commandList.Add( this[ Setpoint.SP_KIND ] );
			commandList.Add( this[ Setpoint.SP_ENABLE ] );
			commandList.Add( this[ Setpoint.SP_VALUE ] );
			commandList.Add( this[ Setpoint.SP_START ] );
			commandList.Add( this[ Setpoint.SP_END ] );
			commandList.Add( this[ Setpoint.SP_ACCESS ] );
			commandList.Add( this[ Setpoint.SP_NAME ] );

			commandList.Add( this[ Setpoint.SP_DSLOT ] );
			if( string.Compare( ( ( SerialCommandList ) this[Setpoint.SP_DSLOT] ).MachineValue, "NONE", true ) != 0 )
			{
				commandList.Add( this[ Setpoint.SP_DIGOUT ] );
			}

			commandList.Add( this[ Setpoint.SP_SENSE ] );

			return commandList;
		}

		//--------------------------------------------------------------------------
		private List<SerialCommandBase> LoadCounterSetpointConfig()
		{
			// COUNTR sends SP.BRANCH without checking SP.BATSEQ, unlike the weight builders.
			List<SerialCommandBase> commandList = new List<SerialCommandBase>();

			commandList.Add( this[ Setpoint.SP_KIND ] );
			commandList.Add( this[ Setpoint.SP_ENABLE ] );
			commandList.Add( this[ Setpoint.SP_VALUE ] );
			commandList.Add( this[ Setpoint.SP_BRANCH ] );
			commandList.Add( this[ Setpoint.SP_ACCESS ] );
			commandList.Add( this[ Setpoint.SP_NAME ] );

			commandList.Add( this[ Setpoint.SP_DSLOT ] );
			if( string.Compare( ( ( SerialCommandList ) this[Setpoint.SP_DSLOT] ).MachineValue, "NONE", true ) != 0 )
			{
				commandList.Add( this[ Setpoint.SP_DIGOUT ] );
			}

			commandList.Add( this[ Setpoint.SP_SENSE ] );

			return commandList;
		}

		//--------------------------------------------------------------------------
		private List<SerialCommandBase> LoadDelaySetpointConfig()
		{
			// DELAY uses the same command set and order as AUTJOG.
			List<SerialCommandBase> commandList = new List<SerialCommandBase>();

			commandList.Add( this[ Setpoint.SP_KIND ] );
			commandList.Add( this[ Setpoint.SP_ENABLE ] );
			commandList.Add( this[ Setpoint.SP_VALUE ] );
			commandList.Add( this[ Setpoint.SP_CLRACCM ] );
			commandList.Add( this[ Setpoint.SP_CLRTARE ] );
			commandList.Add( this[ Setpoint.SP_PSHACCM ] );
			commandList.Add( this[ Setpoint.SP_PSHPRINT ] );
			commandList.Add( this[ Setpoint.SP_PSHTARE ] );
			commandList.Add( this[ Setpoint.SP_ACCESS ] );
			commandList.Add( this[ Setpoint.SP_NAME ] );

			commandList.Add( this[ Setpoint.SP_DSLOT ] );
			if( string.Compare( ( ( SerialCommandList ) this[Setpoint.SP_DSLOT] ).MachineValue, "NONE", true ) != 0 )
			{
				commandList.Add( this[ Setpoint.SP_DIGOUT ] );
			}

			commandList.Add( this[ Setpoint.SP_SENSE ] );

			return commandList;
		}

		//--------------------------------------------------------------------------
		private List<SerialCommandBase> LoadOffSetpointConfig()
		{
			// An OFF setpoint sends only its kind.
			return new List<SerialCommandBase>( new SerialCommandBase[] {
				this[ Setpoint.SP_KIND ]
			} );
		}

		//--------------------------------------------------------------------------
		private List<SerialCommandBase> LoadGrossSetpointConfig()
		{
			// Order here is kind, enable, value, batch, trip, then the trip-dependent settings.
			// Example: trip HIGHER, preact FLOW, batch ON and a slot other than NONE gives 22
			// commands: the 5 above, HYSTER, PREACT, PREVAL, PREADJ, PCOUNT and PRESTAB (11),
			// BRANCH (12), the 5 push/clear actions (17), ACCESS and NAME (19), DSLOT and DIGOUT
			// (21), and SENSE (22).
			List<SerialCommandBase> commandList = new List<SerialCommandBase>();

			commandList.Add( this[ Setpoint.SP_KIND ] );
			commandList.Add( this[ Setpoint.SP_ENABLE ] );
			commandList.Add( this[ Setpoint.SP_VALUE ] );
			commandList.Add( this[ Setpoint.SP_BATCH ] );
			commandList.Add( this[ Setpoint.SP_TRIP ] );

			string trip = ( ( SerialCommandList ) this[Setpoint.SP_TRIP] ).MachineValue;

			// The trip comparison ignores case. Only LOWER and HIGHER use hysteresis and preact;
			// any other trip pattern sends the band value instead.
			if( string.Compare( trip, "LOWER", true ) == 0 ||
				string.Compare( trip, "HIGHER", true ) == 0 )
			{
				commandList.Add( this[ Setpoint.SP_HYSTER ] );
				commandList.Add( this[ Setpoint.SP_PREACT ] );

				string preact = ( ( SerialCommandList ) this[Setpoint.SP_PREACT] ).MachineValue;
				// With preact OFF, neither the preact value nor its tuning parameters are sent.
				if( string.Compare( preact, "OFF", true ) != 0 )
				{
					commandList.Add( this[ Setpoint.SP_PREVAL ] );

					// LEARN and FLOW add adjustment, count and stability on top of the preact
					// value; any other non-OFF preact sends only the value.
					if( string.Compare( preact, "LEARN", true ) == 0 ||
						string.Compare( preact, "FLOW", true ) == 0 )
					{
						commandList.Add( this[ Setpoint.SP_PREADJ ] );
						commandList.Add( this[ Setpoint.SP_PCOUNT ] );
						commandList.Add( this[ Setpoint.SP_PRESTAB ] );
					}
				}
			}
			else
			{
				commandList.Add( this[ Setpoint.SP_BANDVAL ] );
			}

			// This ON test is case-sensitive (ignoreCase false), unlike IsBatchSetpoint. SP.BRANCH
			// is sent only when batching is on.
			if( string.Compare( ( ( SerialCommandList ) this[Setpoint.SP_BATCH] ).MachineValue, "ON", false ) == 0 )
			{
				commandList.Add( this[ Setpoint.SP_BRANCH ] );
			}

			commandList.Add( this[ Setpoint.SP_CLRACCM ] );
			commandList.Add( this[ Setpoint.SP_CLRTARE ] );
			commandList.Add( this[ Setpoint.SP_PSHACCM ] );
			commandList.Add( this[ Setpoint.SP_PSHPRINT ] );
			commandList.Add( this[ Setpoint.SP_PSHTARE ] );
			commandList.Add( this[ Setpoint.SP_ACCESS ] );
			commandList.Add( this[ Setpoint.SP_NAME ] );

			commandList.Add( this[ Setpoint.SP_DSLOT ] );
			if( string.Compare( ( ( SerialCommandList ) this[Setpoint.SP_DSLOT] ).MachineValue, "NONE", true ) != 0 )
			{
				commandList.Add( this[ Setpoint.SP_DIGOUT ] );
			}

			commandList.Add( this[ Setpoint.SP_SENSE ] );

			return commandList;
		}

		//--------------------------------------------------------------------------
		private List<SerialCommandBase> LoadPauseSetpointConfig()
		{
			// PAUSE has no value; it sends only enable, access, name and output settings.
			List<SerialCommandBase> commandList = new List<SerialCommandBase>();

			commandList.Add( this[ Setpoint.SP_KIND ] );
			commandList.Add( this[ Setpoint.SP_ENABLE ] );
			commandList.Add( this[ Setpoint.SP_ACCESS ] );
			commandList.Add( this[ Setpoint.SP_NAME ] );

			commandList.Add( this[ Setpoint.SP_DSLOT ] );
			if( string.Compare( ( ( SerialCommandList ) this[Setpoint.SP_DSLOT] ).MachineValue, "NONE", true ) != 0 )
			{
				commandList.Add( this[ Setpoint.SP_DIGOUT ] );
			}

			commandList.Add( this[ Setpoint.SP_SENSE ] );

			return commandList;
		}

		//--------------------------------------------------------------------------
		private List<SerialCommandBase> LoadRelativeSetpointConfig()
		{
			// Identical to the gross builder except that SP.RELNUM is appended last. With the same
			// example settings this gives 23 commands.
			List<SerialCommandBase> commandList = new List<SerialCommandBase>();

			commandList.Add( this[ Setpoint.SP_KIND ] );
			commandList.Add( this[ Setpoint.SP_ENABLE ] );
			commandList.Add( this[ Setpoint.SP_VALUE ] );
			commandList.Add( this[ Setpoint.SP_BATCH ] );
			commandList.Add( this[ Setpoint.SP_TRIP ] );

			string trip = ( ( SerialCommandList ) this[Setpoint.SP_TRIP] ).MachineValue;

			if( string.Compare( trip, "LOWER", true ) == 0 ||
				string.Compare( trip, "HIGHER", true ) == 0 )
			{
				commandList.Add( this[ Setpoint.SP_HYSTER ] );
				commandList.Add( this[ Setpoint.SP_PREACT ] );

				string preact = ( ( SerialCommandList ) this[Setpoint.SP_PREACT] ).MachineValue;
				if( string.Compare( preact, "OFF", true ) != 0 )
				{
					commandList.Add( this[ Setpoint.SP_PREVAL ] );

					if( string.Compare( preact, "LEARN", true ) == 0 ||
						string.Compare( preact, "FLOW", true ) == 0 )
					{
						commandList.Add( this[ Setpoint.SP_PREADJ ] );
						commandList.Add( this[ Setpoint.SP_PCOUNT ] );
						commandList.Add( this[ Setpoint.SP_PRESTAB ] );
					}
				}
			}
			else
			{
				commandList.Add( this[ Setpoint.SP_BANDVAL ] );
			}

			if( string.Compare( ( ( SerialCommandList ) this[Setpoint.SP_BATCH] ).MachineValue, "ON", false ) == 0 )
			{
				commandList.Add( this[ Setpoint.SP_BRANCH ] );
			}

			commandList.Add( this[ Setpoint.SP_CLRACCM ] );
			commandList.Add( this[ Setpoint.SP_CLRTARE ] );
			commandList.Add( this[ Setpoint.SP_PSHACCM ] );
			commandList.Add( this[ Setpoint.SP_PSHPRINT ] );
			commandList.Add( this[ Setpoint.SP_PSHTARE ] );
			commandList.Add( this[ Setpoint.SP_ACCESS ] );
			commandList.Add( this[ Setpoint.SP_NAME ] );

			commandList.Add( this[ Setpoint.SP_DSLOT ] );
			if( string.Compare( ( ( SerialCommandList ) this[Setpoint.SP_DSLOT] ).MachineValue, "NONE", true ) != 0 )
			{
				commandList.Add( this[ Setpoint.SP_DIGOUT ] );
			}

			commandList.Add( this[ Setpoint.SP_SENSE ] );
			commandList.Add( this[ Setpoint.SP_RELNUM ] );

			return commandList;
		}

		//--------------------------------------------------------------------------
		private List<SerialCommandBase> LoadWaitSSSetpointConfig()
		{
			// WAITSS sends no value, but sends the same clear and push actions as DELAY.
			List<SerialCommandBase> commandList = new List<SerialCommandBase>();

			commandList.Add( this[ Setpoint.SP_KIND ] );
			commandList.Add( this[ Setpoint.SP_ENABLE ] );
			commandList.Add( this[ Setpoint.SP_CLRACCM ] );
			commandList.Add( this[ Setpoint.SP_CLRTARE ] );
			commandList.Add( this[ Setpoint.SP_PSHACCM ] );
			commandList.Add( this[ Setpoint.SP_PSHPRINT ] );
			commandList.Add( this[ Setpoint.SP_PSHTARE ] );
			commandList.Add( this[ Setpoint.SP_ACCESS ] );
			commandList.Add( this[ Setpoint.SP_NAME ] );

			commandList.Add( this[ Setpoint.SP_DSLOT ] );
			if( string.Compare( ( ( SerialCommandList ) this[Setpoint.SP_DSLOT] ).MachineValue, "NONE", true ) != 0 )
			{
				commandList.Add( this[ Setpoint.SP_DIGOUT ] );
			}

			commandList.Add( this[ Setpoint.SP_SENSE ] );

			return commandList;
		}

		//--------------------------------------------------------------------------
		//Use this function instead of simply replacing the value of this[SP_KIND]
		//to make sure that no illegal values are in place
		public void ChangeSetpointKind( string newMachineKind )
		{
			// Compares the machine value of SP.KIND against the new machine value, case-insensitively;
			// when the two already match, nothing is reset or rewritten.
			if( string.Compare( ( ( SerialCommandList ) this[ Setpoint.SP_KIND ] ).MachineValue, newMachineKind, true ) != 0 )
			{
				// Both checks must hold: the current kind is weight-based and the new kind is
				// weight-based. For example, GROSS to NET keeps every value, while GROSS to DELAY
				// or PAUSE to NET resets all of them.
				if( IsWeightSetpoint( this ) && IsWeightKind( newMachineKind ) )
				{
					//Don't touch anything; old values will still be valid.
				}
				else
				{
					// ReloadDefault runs on every parameter, SP.KIND included. The kind is
					// therefore rewritten just below, after the reset, so the reset cannot undo
					// it.
					foreach( SerialCommandBase cmd in this.Parameters.Values )
					{
						cmd.ReloadDefault();
					}
				}

				// newMachineKind must be in machine form here, because it is converted with
				// GetHumanReadable, whereas IsWeightKind above accepts either form.
				string newHumanKind = ( ( SerialCommandList ) this[Setpoint.SP_KIND] ).ParameterList.GetHumanReadable(
					newMachineKind );
				this[ Setpoint.SP_KIND ].Value = newHumanKind;

				// Checked after SP.KIND is set, so it tests the new kind. This reapplies the
				// batch-on rule that the reset may have cleared.
				if( IsBatchControlSetpoint( this ) )
				{
					string batchOn = ( ( SerialCommandList ) this[Setpoint.SP_BATCH] ).ParameterList.GetHumanReadable(
						"ON" );
					this[ Setpoint.SP_BATCH ].Value = batchOn;
				}
			}
		}

		//--------------------------------------------------------------------------
		public object Clone()
		{
			// Builds the copy through the constructor that takes a setpoint, with the same
			// document, indicator and suffix.
			return new Setpoint( this.ConfigDoc, this.Indicator, this.CommandSuffix, this );
		}

		//--------------------------------------------------------------------------
		public static bool IsActionAllowed( Setpoint setpoint )
		{
			// Exact, case-sensitive match. True for GROSS, NET, %REL, PAUSE, DELAY and WAITSS;
			// false for -GROSS, -NET, COUNTR, AUTJOG, CONCUR, TIMER, OFF and anything else.
			string kind = ( ( SerialCommandList ) setpoint[Setpoint.SP_KIND] ).MachineValue;

			if( kind == Setpoint.STR_GROSS ||
				kind == Setpoint.STR_NET ||
				kind == Setpoint.STR_PERCENTREL ||
				kind == Setpoint.STR_PAUSE ||
				kind == Setpoint.STR_DELAY ||
				kind == Setpoint.STR_WAITSS )
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		//--------------------------------------------------------------------------
		public static bool IsBatchControlSetpoint( Setpoint setpoint )
		{
			// These five kinds are the ones that GetFromIndicatorImpl, LoadImpl and
			// ChangeSetpointKind force to batch ON.
			string kind = ( ( SerialCommandList ) setpoint[Setpoint.SP_KIND] ).MachineValue;

			if( kind == Setpoint.STR_COUNTER ||
				kind == Setpoint.STR_PAUSE ||
				kind == Setpoint.STR_AUTOJOG ||
				kind == Setpoint.STR_WAITSS ||
				kind == Setpoint.STR_DELAY )
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		//--------------------------------------------------------------------------
		public static bool IsBatchSetpoint( Setpoint setpoint )
		{
			// Reads the stored machine value, so it reflects the forced ON for batch-control kinds
			// once one of those paths has run.
			string batchOnOff = ( ( SerialCommandList ) setpoint[Setpoint.SP_BATCH] ).MachineValue;

			// Case-insensitive, so on or On also count as batch.
			return ( string.Compare( batchOnOff, "ON", true ) == 0 );
		}

		//--------------------------------------------------------------------------
		public static bool IsConditionalSetpoint( Setpoint setpoint )
		{
			// True only for PAUSE and WAITSS.
			string kind = ( ( SerialCommandList ) setpoint[Setpoint.SP_KIND] ).MachineValue;

			if( kind == Setpoint.STR_PAUSE ||
				kind == Setpoint.STR_WAITSS )
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		//--------------------------------------------------------------------------
		public static bool IsOverlappedSetpoint( Setpoint setpoint )
		{
			// True only for CONCUR and TIMER, the two kinds that share the concurrent command
			// layout.
			string kind = ( ( SerialCommandList ) setpoint[Setpoint.SP_KIND] ).MachineValue;

			if( kind == Setpoint.STR_CONCUR ||
				kind == Setpoint.STR_TIMER )
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		//--------------------------------------------------------------------------
		public bool IsRelativeKind( string kind )
		{
			// Accepts either a machine token or its human-readable text. A string not found among
			// the machine values is treated as display text and converted.
			string machineKind = kind;

			try
			{
				if( !( ( SerialCommandList ) this[Setpoint.SP_KIND] ).ParameterList.IsMachineReadablePresent( machineKind ) )
				{
					machineKind = ( ( SerialCommandList ) this[Setpoint.SP_KIND] ).ParameterList.GetMachineReadable(
						kind );
				}

				if( machineKind == Setpoint.STR_PERCENTREL )
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch( Exception )
			{
				return false;
			}
		}

		//--------------------------------------------------------------------------
		public static bool IsRelativeSetpoint( Setpoint setpoint )
		{
			// Unlike IsRelativeKind, this reads the setpoint's own current kind and needs no
			// conversion.
			if( ( ( SerialCommandList ) setpoint[Setpoint.SP_KIND] ).MachineValue == Setpoint.STR_PERCENTREL )
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		//--------------------------------------------------------------------------
		public bool IsWeightKind( string kind )
		{
			// Same two-form lookup as IsRelativeKind, so ChangeSetpointKind can pass either form;
			// a conversion failure yields false.
			string machineKind = kind;

			try
			{
				if( !( ( SerialCommandList ) this[Setpoint.SP_KIND] ).ParameterList.IsMachineReadablePresent( machineKind ) )
				{
					machineKind = ( ( SerialCommandList ) this[Setpoint.SP_KIND] ).ParameterList.GetMachineReadable(
						kind );
				}

				// The same five weight kinds as IsWeightSetpoint, so a setpoint's current kind and
				// a candidate kind are classified alike.
				if( machineKind == Setpoint.STR_GROSS ||
					machineKind == Setpoint.STR_NET ||
					machineKind == Setpoint.STR_PERCENTREL ||
					machineKind == Setpoint.STR_NEGGROSS ||
					machineKind == Setpoint.STR_NEGNET )
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch( Exception )
			{
				return false;
			}
		}

		//--------------------------------------------------------------------------
		public static bool IsWeightSetpoint( Setpoint setpoint )
		{
			// Static counterpart of IsWeightKind, applied to the current machine value only.
			// ChangeSetpointKind uses it to test the kind being replaced.
			string kind = ( ( SerialCommandList ) setpoint[Setpoint.SP_KIND] ).MachineValue;

			if( kind == Setpoint.STR_GROSS ||
				kind == Setpoint.STR_NET ||
				kind == Setpoint.STR_PERCENTREL ||
				kind == Setpoint.STR_NEGGROSS ||
				kind == Setpoint.STR_NEGNET )
			{
				return true;
			}
			else
			{
				return false;
			}
		}
	}
}
