using System;
using System.Xml;
using System.Text;
using System.Windows.Forms;
using System.Collections;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev720.Base;

namespace EVTADOR.Revolution.rev720.Analog
{
	/// <summary>
	/// Analog output configuration of the indicator.
	/// </summary>
	public class AnalogOut : IndicatorChildBase, IChildPrint, IDisposable
	{
#region Instance Fields

		/// <summary>Hardware ID for the Analog Output Board.</summary>
		private const string ANALOGOUTPUTCARD_ID = "4";
      private const string ANALOGOUTPUTCARD_ID_LEADINGZERO = "04";

      /// <summary>Path to the configuration section for Analog Output.</summary>
		private const string XPATH = @"//Revolution/Indicator/Dataset[@type='AnalogOut']";

      /// <summary>Global Alias command name.</summary>
      public const string ANALOG_ALIAS_COMMAND = "ALG.ALIAS#2";

      /// <summary>Global Source command name.</summary>
      public const string ANALOG_SOURCE_COMMAND = "ALG.SOURCE#2";
      
      /// <summary>Global AnalogMode command name.</summary>
      public const string ANALOG_MODE_COMMAND = "ALG.MODE#2";

      /// <summary>Global AnalogOffset command name.</summary>
      public const string ANALOG_OFFSET_COMMAND = "ALG.OFFSET#2";

      /// <summary>Global AnalogErrAct command name.</summary>
      public const string ANALOG_ERRACT_COMMAND = "ALG.ERRACT#2";

      /// <summary>Global Minimum Tracked command name.</summary>
      public const string ANALOG_MIN_COMMAND = "ALG.MIN#2";

      /// <summary>Global Maximum Tracked command name.</summary>
      public const string ANALOG_MAX_COMMAND = "ALG.MAX#2";

      /// <summary>Global Analog Zero command name.</summary>
      public const string ANALOG_ZERO_COMMAND = "ALG.ZERO#2";

      /// <summary>Global Analog Span command name.</summary>
      public const string ANALOG_SPAN_COMMAND = "ALG.SPAN#2";

      /// <summary>Global Analog Minus Negative Error command name.</summary>
      public const string ANALOG_MINNEG_COMMAND = "ALG.MINNEG#2";
      
      /// <summary>Global Analog Greater Than Negative Error command name.</summary>
      public const string ANALOG_MAXNEG_COMMAND = "ALG.MAXNEG#2";

      /// <summary>Singleton instance for the analog output</summary>
      private static AnalogOut m_singletonInstance = null;		

#endregion Instance Fields

#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		protected AnalogOut(XmlDocument xmlDoc, Indicator indicator)
			: base(xmlDoc, XPATH, indicator, 32)
		{
      }
#endregion Constructor

#region Singleton

		/// <summary>Create an instance of the Analog Output configuration class.</summary>
		/// <param name="xmlDoc">The XML document for this indicator configuration.</param>
		/// <param name="indicator">Back reference to the holding indicator configuration instance.</param>
		public static AnalogOut Create(XmlDocument xmlDoc, 
			Indicator indicator)
		{
			// If the singleton is null, create the instance
			if (AnalogOut.m_singletonInstance == null)
			{
				// Only the first call builds the instance; later calls return it and ignore the
				// document and indicator they pass, until Dispose clears it.
				m_singletonInstance = new AnalogOut(xmlDoc, indicator);
			}

			return AnalogOut.m_singletonInstance;
		}
#endregion Singleton

		/// <summary>
		/// Public method to send output definitions to the indicator.
		/// </summary>
		/// <param name="callbackFunc">The download error handler callback function
		///   used to obey the users Abort/Retry/Ignore instructions when confronting
		///   a set command download failure.</param>
		/// <param name="IndicatorComm">A reference to the serial comms object.</param>
		protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, 
			DownloadErrorHandlerCallback callbackFunc)
		{
			// Check that the analog output card is installed
			string syshardwareResp = IndicatorComm.GetData("HARDWARE", 1, 
                                                         true, true);
         
         string [] hw = syshardwareResp.Split(',');

         // The card ID is the second comma-separated field of the HARDWARE reply and is accepted
         // with or without a leading zero. A reply with fewer than two fields counts as no card,
         // so nothing is sent and the method still returns true.
         if (hw.Length >= 2 && (hw[1] == ANALOGOUTPUTCARD_ID || hw[1] == ANALOGOUTPUTCARD_ID_LEADINGZERO))
			{
				ArrayList cmdArray = new ArrayList();
				// Source is sent before alias and the rest in this fixed order; the minus and
				// greater-than negative error commands are never sent from here. Each entry is
				// cast to SerialCommandBase in the loop, so a parameter of another type throws
				// InvalidCastException there.
				cmdArray.Add(this.Parameters[AnalogOut.ANALOG_SOURCE_COMMAND]);
            cmdArray.Add(this.Parameters[AnalogOut.ANALOG_ALIAS_COMMAND]);
            cmdArray.Add(this.Parameters[AnalogOut.ANALOG_MODE_COMMAND]);
            cmdArray.Add(this.Parameters[AnalogOut.ANALOG_OFFSET_COMMAND]);
            cmdArray.Add(this.Parameters[AnalogOut.ANALOG_ERRACT_COMMAND]);
            cmdArray.Add(this.Parameters[AnalogOut.ANALOG_MIN_COMMAND]);
            cmdArray.Add(this.Parameters[AnalogOut.ANALOG_MAX_COMMAND]);
            cmdArray.Add(this.Parameters[AnalogOut.ANALOG_ZERO_COMMAND]);
            cmdArray.Add(this.Parameters[AnalogOut.ANALOG_SPAN_COMMAND]);
			
				foreach (SerialCommandBase cmd in cmdArray)
				{
					// The first command that reports failure stops the download and the remaining
					// commands are not sent; any retry or ignore handling is left to the command
					// and the callback.
					if (cmd.SendToIndicator(IndicatorComm, 
                                           callbackFunc) == false)
						return false;
				}
			}
		
			// Also reached when the card is absent, so a missing card is not treated as a download
			// failure.
			return true;
		}
      
      #region IChildPrint Members
      string IChildPrint.GetPrintData(IPrintController pc)
		{
			// MaxPrintLength is only the starting capacity; the builder grows if the summary is
			// longer.
			StringBuilder str = new StringBuilder(IndicatorChildBase.MaxPrintLength);

			// Alias is not part of the printed summary even though it is downloaded.
			str.Append(pc.SectionToken + "Analog Output\r\n");
			str.Append("Source: " + this.Parameters[AnalogOut.ANALOG_SOURCE_COMMAND].ToString() + "\r\n");
			str.Append("Mode: " + this.Parameters[AnalogOut.ANALOG_MODE_COMMAND].ToString() + "\r\n");
			str.Append("Offset: " + this.Parameters[AnalogOut.ANALOG_OFFSET_COMMAND].ToString() + "\r\n");
			str.Append("Error Action: " + this.Parameters[AnalogOut.ANALOG_ERRACT_COMMAND].ToString() + "\r\n");
			str.Append("Minimum Tracked: " + this.Parameters[AnalogOut.ANALOG_MIN_COMMAND].ToString() + "\r\n");
			str.Append("Maximum Tracked: " + this.Parameters[AnalogOut.ANALOG_MAX_COMMAND].ToString() + "\r\n");
			str.Append("Zero: " + this.Parameters[AnalogOut.ANALOG_ZERO_COMMAND].ToString() + "\r\n");
			str.Append("Span: " + this.Parameters[AnalogOut.ANALOG_SPAN_COMMAND].ToString() + "\r\n");
			// The blank line ends this section of the printout.
			str.Append("\r\n");

			return str.ToString();
		}
      #endregion

      #region IDisposable Members
      ///<summary> Releases the singleton instance </summary>
      public void Dispose()
      {
         // Clears only the shared reference, letting the next Create build a fresh instance from a
         // new document; this object itself stays usable.
         m_singletonInstance = null;
      }
      #endregion
	}
}
