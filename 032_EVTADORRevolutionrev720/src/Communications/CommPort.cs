/*
 * Models one serial comm port of an indicator as a set of named parameters loaded from the
 * CommPort dataset of an XML configuration document. After the base load, LoadXMLParameters
 * replaces the input-type and port-type parameters with choice lists that depend on the port
 * suffix. Validate adds a rule for alias values and leaves every other command to the base class.
 * SendToIndicatorImpl picks an ordered subset of parameters from the current input type, stream
 * setting and stream format, then sends them one at a time. GetPrintData renders the same
 * parameters as labelled text lines.
 */
using System;
using System.Text;
using System.Collections;
using System.Xml;
using System.Text.RegularExpressions;

using EVTADOR.Revolution.rev720.Base;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev720.Communications
{
	/// <summary>
	/// CommPort
	///     Models the Comm Port collection.
	///     Enables the user to retrieve and set the information for the Comm Port.
	/// </summary>
	[Serializable]
	public class CommPort : IndicatorChildBase, IChildPrint
	{
		/// <summary>
		/// Compared with the second comma-separated field of the HARDWARE reply; both spellings are
		/// accepted, so "1" and "01" both count as a match.
		/// </summary>
		private const string DUALCOMMCARD_ID = "1";
		private const string DUALCOMMCARD_ID_LEADINGZERO = "01";

		/// <summary>
		/// Selects the dataset node; it is passed both to the base class and to each
		/// SerialCommandList built in LoadXMLParameters.
		/// </summary>
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='CommPort']";
		/// <summary>
		/// Each keyword has '|' on both sides, so Validate's lookup of '|' + id + '|' matches only
		/// whole words: "end" is found as "|end|", but "en" is not, because "|en|" never occurs.
		/// </summary>
		private const string KEYWORDS =
			"|and|array|begin|builtin|constant|database|datetime|else|elsif|end|exit|for|function|handler|if|integer|is|loop|mod|not|of|" +
			"or|program|real|record|return|step|string|then|to|type|var|while|";
		/// <summary>
		/// One leading character from the bracketed class, then at most seven word characters, so
		/// an accepted alias is one to eight characters long.
		/// </summary>
		private const string ALIAS_PATTERN = @"^[a-zA-z_]\w{0,7}$";

		// serial parameter commands
		public const string BAUD_RATE_COMMAND = "EDP.BAUD";
		public const string DATA_BITS_COMMAND = "EDP.BITS";
		public const string STOP_BITS_COMMAND = "EDP.STOPBITS";
		public const string TERMINATION_COMMAND = "EDP.TERMIN";
		public const string ALIAS_COMMAND = "EDP.ALIAS";
		public const string COMMAND_ECHO_COMMAND = "EDP.ECHO";
		public const string COMMAND_RESPONSE_COMMAND = "EDP.RESPONSE";
		public const string HANDSHAKE_COMMAND = "EDP.HANDSHK";
		public const string INPUT_TYPE_COMMAND = "EDP.INPUT";
		public const string EOL_DELAY_COMMAND = "EDP.EOLDLY";
		public const string PORT_TYPE_COMMAND = "EDP.TYPE";
		public const string DUPLEX_COMMAND = "EDP.DUPLEX";
		public const string ADDRESS_COMMAND = "EDP.ADDRESS";
		public const string STREAM_COMMAND = "EDP.STREAM";
		public const string STREAM_SOURCE_COMMAND = "EDP.SOURCE";
		public const string STREAM_FORMAT_COMMAND = "EDP.FORMAT";
		public const string STREAM_SFMT_COMMAND = "EDP.SFMT";
		/// <summary>
		/// These token parameters are sent and printed only for custom stream formats, or for scale
		/// input types when sending.
		/// </summary>
		public const string STR_POS = "STR.POS";
		public const string STR_NEG = "STR.NEG";
		public const string STR_PRI = "STR.PRI";
		public const string STR_SEC = "STR.SEC";
		public const string STR_TER = "STR.TER";
		public const string STR_GROSS = "STR.GROSS";
		public const string STR_TARE = "STR.TARE";
		public const string STR_NET = "STR.NET";
		public const string STR_MOTION = "STR.MOTION";
		public const string STR_OK = "STR.OK";
		public const string STR_RANGE = "STR.RANGE";
		public const string STR_INVALID = "STR.INVALID";

		/// <summary>
		/// Passes the XPath, the indicator, the suffix and the fixed value 20 to the base
		/// constructor, which loads from xmlDoc.
		/// </summary>
		public CommPort(XmlDocument xmlDoc, Indicator indicator, string commandSuffix)
			: base( xmlDoc, XPATH, indicator, 20, commandSuffix )
		{
		}

		/// <summary>
		/// Passes an existing CommPort to the base constructor along with the indicator and suffix.
		/// </summary>
		public CommPort(XmlDocument xmlDoc, Indicator indicator, string commandSuffix, CommPort commPort)
			: base( xmlDoc, XPATH, commPort, indicator, commandSuffix )
		{
		}

		protected override void LoadXMLParameters()
		{
			// The base load runs first, so the two parameters replaced below override whatever it
			// loaded under the same keys.
			base.LoadXMLParameters();

			// The list stays null unless the suffix is "#2", so only port #2 is given the Command
			// Processor choice for input type.
			TextList list = null;

			if ( CommandSuffix == "#2" )
				list = new TextList("Command Processor", "CMD");

			// remove the existing input type if they are already in the collection
			if ( Parameters.ContainsKey(INPUT_TYPE_COMMAND) )
				Parameters.Remove(INPUT_TYPE_COMMAND);

			SerialCommandList cl = new SerialCommandList( INPUT_TYPE_COMMAND, CommandSuffix, list, ConfigDoc, XPATH, this.Indicator );
			Parameters.Add( INPUT_TYPE_COMMAND, cl );

			// Only port "#7" offers RS-485; every other suffix gets an RS-232-only list.
			if ( CommandSuffix == "#7" )
				list = new TextList("RS-232,RS-485", "232,485");
			else
				list = new TextList("RS-232", "232");

			// remove the existing port type if they are already in the collection
			if ( Parameters.ContainsKey(PORT_TYPE_COMMAND) )
				Parameters.Remove(PORT_TYPE_COMMAND);

			cl = new SerialCommandList( PORT_TYPE_COMMAND, CommandSuffix, list, ConfigDoc, XPATH, this.Indicator );
			Parameters.Add( PORT_TYPE_COMMAND, cl );
		}

		/// <summary>
		/// Applies to any command whose name contains the alias command string. A null, empty or
		/// non-string value is rejected. The keyword check is case-sensitive, so "loop" is rejected
		/// but "Loop" passes.
		/// </summary>
		protected override bool Validate(string command, object newValue)
		{
			if ( command.IndexOf( ALIAS_COMMAND ) != -1 )
			{
				string id = newValue as string;

				if ( id != null && id.Length > 0 )
				{
					if ( Regex.IsMatch( id, ALIAS_PATTERN, RegexOptions.Singleline ) && KEYWORDS.IndexOf( '|' + id + '|', 0 ) == -1 )
						return true;
					else
						return false;
				}
				else
					return false;			
			}

			return base.Validate( command, newValue );
		}

		/// <summary>
		/// Returns false as soon as one parameter fails to send, and true when all of them succeed
		/// or when the send is skipped.
		/// </summary>
		protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
		{
			// Ports "#7" and "#8" first read HARDWARE. A reply such as "a,2" has a second field
			// other than "1" or "01", so nothing is sent and true is returned. A reply with fewer
			// than two fields falls through and all parameters are sent.
			if ( CommandSuffix == "#7" || CommandSuffix == "#8" )
			{
				string result = IndicatorComm.GetData("HARDWARE", 1, true, true );

				string[] info = result.Split( ',' );

				if ( info.Length >= 2 && info[1] != DUALCOMMCARD_ID && info[1] != DUALCOMMCARD_ID_LEADINGZERO )
					return true;
			}

			// Parameters are sent in the order they are added, starting with these thirteen, which
			// are always sent.
			ArrayList pList = new ArrayList();

			pList.Add( Parameters[ BAUD_RATE_COMMAND ] );
			pList.Add( Parameters[ DATA_BITS_COMMAND ] );
			pList.Add( Parameters[ STOP_BITS_COMMAND ] );
			pList.Add( Parameters[ TERMINATION_COMMAND ] );
			pList.Add( Parameters[ ALIAS_COMMAND ] );
			pList.Add( Parameters[ COMMAND_ECHO_COMMAND ] );
			pList.Add( Parameters[ COMMAND_RESPONSE_COMMAND ] );
			pList.Add( Parameters[ HANDSHAKE_COMMAND ] );
			pList.Add( Parameters[ EOL_DELAY_COMMAND ] );
			pList.Add( Parameters[ PORT_TYPE_COMMAND ] );
			pList.Add( Parameters[ DUPLEX_COMMAND ] );
			pList.Add( Parameters[ ADDRESS_COMMAND ] );
			pList.Add( Parameters[ INPUT_TYPE_COMMAND ] );
			
			// The machine value of input type decides which stream parameters follow. Input types
			// not matched below send only the thirteen above.
			string inputType = ((SerialCommandList)Parameters[ INPUT_TYPE_COMMAND ]).MachineValue;

			// For PROGIN or CMD, the stream parameter is always added. Source and format are added
			// only when stream is not "OFF", and the custom format string and tokens only when the
			// format is "CUSTOM". The comparisons are case-sensitive.
			if ( string.Compare( inputType, "PROGIN", false ) == 0 || string.Compare( inputType, "CMD", false ) == 0 )
			{
				pList.Add( Parameters[ STREAM_COMMAND ] );
			
				if ( ((SerialCommandList)Parameters[ STREAM_COMMAND ]).MachineValue != "OFF" )
				{
					pList.Add( Parameters[ STREAM_SOURCE_COMMAND ] );
					pList.Add( Parameters[ STREAM_FORMAT_COMMAND ] );

					if ( string.Compare( ((SerialCommandList)Parameters[ STREAM_FORMAT_COMMAND ]).MachineValue, "CUSTOM", false ) == 0 )
					{
						pList.Add( Parameters[ STREAM_SFMT_COMMAND ] );
						pList.Add( Parameters[ STR_POS ] );
						pList.Add( Parameters[ STR_NEG ] );
						pList.Add( Parameters[ STR_PRI ] );
						pList.Add( Parameters[ STR_SEC ] );
						pList.Add( Parameters[ STR_TER ] );
						pList.Add( Parameters[ STR_GROSS ] );
						pList.Add( Parameters[ STR_TARE ] );
						pList.Add( Parameters[ STR_NET ] );
						pList.Add( Parameters[ STR_MOTION ] );
						pList.Add( Parameters[ STR_OK ] );
						pList.Add( Parameters[ STR_RANGE ] );
						pList.Add( Parameters[ STR_INVALID ] );
					}
				}
			}
			else if ( string.Compare( inputType, "IND SC", false ) == 0 || string.Compare( inputType, "SCALE", false ) == 0 )
			{
				pList.Add( Parameters[ STREAM_COMMAND ] );
				pList.Add( Parameters[ STREAM_SFMT_COMMAND ] );
				pList.Add( Parameters[ STR_POS ] );
				pList.Add( Parameters[ STR_NEG ] );
				pList.Add( Parameters[ STR_PRI ] );
				pList.Add( Parameters[ STR_SEC ] );
				pList.Add( Parameters[ STR_TER ] );
				pList.Add( Parameters[ STR_GROSS ] );
				pList.Add( Parameters[ STR_TARE ] );
				pList.Add( Parameters[ STR_NET ] );
				pList.Add( Parameters[ STR_MOTION ] );
				pList.Add( Parameters[ STR_OK ] );
				pList.Add( Parameters[ STR_RANGE ] );
				pList.Add( Parameters[ STR_INVALID ] );
			}
			
			// Stops at the first parameter that reports failure; parameters sent before it are not
			// undone.
			foreach( SerialCommandBase scb in pList )
			{
				if ( !scb.SendToIndicator( IndicatorComm, callbackFunc ) )
					return false;
			}

			return true;
		}
		#region IChildPrint Members

		/// <summary>
		/// Unlike sending, printing always lists the stream, source and format lines whatever the
		/// input type. The custom format string and tokens are printed only when the stream format
		/// is "CUSTOM".
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			// MaxPrintLength sets only the builder's starting capacity; longer output still grows.
			StringBuilder sb = new StringBuilder( MaxPrintLength );
			sb.Append( pc.SectionToken + "Comm Port " + CommandSuffix + "\r\n" );
			sb.Append( "Baud Rate: " + Parameters[ BAUD_RATE_COMMAND ].ToString() + "\r\n" );
			sb.Append( "Data Bits: " + Parameters[ DATA_BITS_COMMAND ].ToString() + "\r\n" );
			sb.Append( "Stop Bits: " + Parameters[ STOP_BITS_COMMAND ].ToString() + "\r\n" );
			sb.Append( "Termination: " + Parameters[ TERMINATION_COMMAND ].ToString() + "\r\n" );
			sb.Append( "Echo: " + Parameters[ COMMAND_ECHO_COMMAND ].ToString() + "\r\n" );
			sb.Append( "Response: " + Parameters[ COMMAND_RESPONSE_COMMAND ].ToString() + "\r\n" );
			sb.Append( "Handshaking: " + Parameters[ HANDSHAKE_COMMAND ].ToString() + "\r\n" );
			sb.Append( "Input Type: " + Parameters[ INPUT_TYPE_COMMAND ].ToString() + "\r\n" );
			sb.Append( "End of Line Delay: " + Parameters[ EOL_DELAY_COMMAND ].ToString() + "\r\n" );
			sb.Append( "Port Type: " + Parameters[ PORT_TYPE_COMMAND ].ToString() + "\r\n" );
			sb.Append( "Duplex: " + Parameters[ DUPLEX_COMMAND ].ToString() + "\r\n" );
			sb.Append( "Address: " + Parameters[ ADDRESS_COMMAND ].ToString() + "\r\n" );
			sb.Append( "Stream: " + Parameters[ STREAM_COMMAND ].ToString() + "\r\n" );
			sb.Append( "Stream Source: " + Parameters[ STREAM_SOURCE_COMMAND ].ToString() + "\r\n" );
			sb.Append( "Stream Format: " + Parameters[ STREAM_FORMAT_COMMAND ].ToString() + "\r\n" );

			if ( string.Compare( ((SerialCommandList)Parameters[ STREAM_FORMAT_COMMAND ]).MachineValue, "CUSTOM", false ) == 0 )
			{
				sb.Append( "Custom Stream Format: " + Parameters[ STREAM_SFMT_COMMAND ].ToString() + "\r\n" );
				sb.Append( "Stream Positive Polarity: " + Parameters[ STR_POS ].ToString() + "\r\n" );
				sb.Append( "Stream Negative Polarity: " + Parameters[ STR_NEG ].ToString() + "\r\n" );
				sb.Append( "Stream Primary Token: " + Parameters[ STR_PRI ].ToString() + "\r\n" );
				sb.Append( "Stream Secondary Token: " + Parameters[ STR_SEC ].ToString() + "\r\n" );
				sb.Append( "Stream Tertiary Token: " + Parameters[ STR_TER ].ToString() + "\r\n" );
				sb.Append( "Stream Gross Token: " + Parameters[ STR_GROSS ].ToString() + "\r\n" );
				sb.Append( "Stream Tare Token: " + Parameters[ STR_TARE ].ToString() + "\r\n" );
				sb.Append( "Stream Net Token: " + Parameters[ STR_NET ].ToString() + "\r\n" );
				sb.Append( "Stream Motion Token: " + Parameters[ STR_MOTION ].ToString() + "\r\n" );
				sb.Append( "Stream OK Token: " + Parameters[ STR_OK ].ToString() + "\r\n" );
				sb.Append( "Stream Range Token: " + Parameters[ STR_RANGE ].ToString() + "\r\n" );
				sb.Append( "Stream Invalid Token: " + Parameters[ STR_INVALID ].ToString() + "\r\n" );
			}
	
			// The trailing blank line ends this port's section of the printout.
			sb.Append( "\r\n" );

			return sb.ToString();
		}

		#endregion
	}
}
