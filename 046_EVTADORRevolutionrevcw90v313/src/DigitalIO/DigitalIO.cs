/*
 * Holds the digital I/O parameters for MAX_ONBOARD_IO points, loaded from the XML dataset selected
 * by XPATH. For each point it keeps three entries in Parameters: a list command, an integer timer
 * command and a list trip command. Their keys come from the "#{0}" patterns with a 1-based point
 * number. Sending pushes the entries in point order and stops at the first failure, and print data
 * writes the same three lines for each point.
 */
using System;
using System.Xml;
using EVTADOR.Revolution.revcw90.v313.Base;
using System.Text;
using System.Globalization;
using EVTADOR.Revolution.Interfaces;
using System.Collections;

namespace EVTADOR.Revolution.revcw90.v313.DigitalIO {
	public class DigitalIO : IndicatorChildBase, IChildPrint {
		const string XPATH = "//Revolution/Indicator/Dataset[@type='DigitalIO']";

		public const int MAX_ONBOARD_IO = 4;
		public const string DIO_BASE_COMMAND = "DIO";
		public const string DIO_BASE_TIMER_COMMAND = "DIO.TIMER";
		public const string DIO_BASE_TRIP_COMMAND = "DIO.TRIP";
		/// <summary>
		/// Formatting with a point number gives keys such as "DIO#2", "DIO.TIMER#2" and
		/// "DIO.TRIP#2"; this class and DigIOControl both index Parameters with these strings.
		/// </summary>
		public const string ONBOARD_DIGIO_COMMAND = DIO_BASE_COMMAND+"#{0}";
		public const string DIO_TIMER_COMMAND = DIO_BASE_TIMER_COMMAND+"#{0}";
		public const string DIO_TRIP_COMMAND = DIO_BASE_TRIP_COMMAND+"#{0}";

		#region Ctor/Dtor
		public DigitalIO(XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, XPATH, indicator, 32) {
		}
		#endregion

		#region Overrides
		protected override void LoadXMLParameters() {
			for(int i=0; i<DigitalIO.MAX_ONBOARD_IO; i++) {
				// With MAX_ONBOARD_IO at 4 this adds 12 entries, each stored under its own
				// EDPCommand.
				SerialCommandList digIO = new SerialCommandList(DigitalIO.DIO_BASE_COMMAND, string.Format("#{0}", (i+1)), ConfigDoc, XPATH, this.Indicator);
				this.Parameters.Add(digIO.EDPCommand, digIO);

				SerialCommandInt digTimer = new SerialCommandInt(DigitalIO.DIO_BASE_TIMER_COMMAND, string.Format("#{0}", (i+1)), ConfigDoc, XPATH, this.Indicator);
				this.Parameters.Add(digTimer.EDPCommand, digTimer);

				SerialCommandList digTrip = new SerialCommandList(DigitalIO.DIO_BASE_TRIP_COMMAND, string.Format("#{0}", (i+1)), ConfigDoc, XPATH, this.Indicator);
				this.Parameters.Add(digTrip.EDPCommand, digTrip);
			}
		}

		protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc) {
			// Builds the send order DIO#1, DIO.TIMER#1, DIO.TRIP#1, DIO#2, and so on; the foreach
			// casts each entry to SerialCommandBase.
			ArrayList coms = new ArrayList();
			for (int i=0; i<MAX_ONBOARD_IO; i++) {
				coms.Add(Parameters[string.Format(DigitalIO.ONBOARD_DIGIO_COMMAND, (i+1))]);
				coms.Add(Parameters[string.Format(DigitalIO.DIO_TIMER_COMMAND, (i+1))]);
				coms.Add(Parameters[string.Format(DigitalIO.DIO_TRIP_COMMAND, (i+1))]);
			}
		
			foreach(SerialCommandBase scb in coms) {
				// Returns false as soon as one command fails, so the commands after it are not
				// sent.
				if(!scb.SendToIndicator(IndicatorComm, callbackFunc)) {
					return false;
				}
			}

			return true;
		}
		#endregion

		string IChildPrint.GetPrintData(IPrintController pc) {
			// MaxPrintLength only sets the builder's starting capacity; the text can grow past it.
			StringBuilder print = new StringBuilder(DigitalIO.MaxPrintLength);
			print.Append(pc.SectionToken+"Digital I/O\r\n");

			for(int i=0; i<DigitalIO.MAX_ONBOARD_IO; i++) {
				// Formatting 1 to 4 gives the same digits as the (i+1) used elsewhere, so the keys
				// built from Num match the stored ones.
				string Num = (i+1).ToString(CultureInfo.CurrentCulture);
				print.Append(string.Format("Onboard Digital I/O #{0} : {1}{2}", Num, Parameters[string.Format(DigitalIO.ONBOARD_DIGIO_COMMAND, Num)].ToString(), Environment.NewLine));
				print.Append(string.Format("Onboard Digital I/O #{0} Timer : {1}{2}", Num, Parameters[string.Format(DigitalIO.DIO_TIMER_COMMAND, Num)].ToString(), Environment.NewLine));
				print.Append(string.Format("Onboard Digital I/O #{0} Trip : {1}{2}", Num, Parameters[string.Format(DigitalIO.DIO_TRIP_COMMAND, Num)].ToString(), Environment.NewLine));
			}
			// Ends the section with a blank line.
			print.Append("\r\n");
			return print.ToString();
		}
	}
}
