/*
 * Holds one serial port's EDP settings, read from the EDP dataset of the XML configuration and
 * keyed by the command strings below. After the base class loads the parameters, LoadXmlParameters
 * trims or extends them according to the port suffix. GetPrintData formats the same parameters as
 * a printable section. SendToIndicatorImpl sends the parameters and then any child objects, and
 * stops at the first failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Diagnostics;
using EVTADOR.Revolution.rev682.v114.Base;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev682.v114.Communications
{
    [Serializable]
    public class CommPort : IndicatorChildBase, IChildPrint
    {
        /// <summary>
        /// These command strings are the keys into Parameters, and the code below both reads and
        /// edits parameters through them.
        /// </summary>
        public const string TYPE_COMMAND = "EDP.TYPE";
        public const string BAUD_RATE_COMMAND = "EDP.BAUD";
        public const string DATA_BITS_COMMAND = "EDP.BITS";
        public const string TERMINATION_COMMAND = "EDP.TERMIN";
        public const string STOP_BITS_COMMAND = "EDP.STOPBITS";
        public const string ECHO_COMMAND = "EDP.ECHO";
        public const string RESPONSE_COMMAND = "EDP.RESPONSE";
        public const string EOL_DELAY_COMMAND = "EDP.EOLDLY";
        public const string ADDRESS_COMMAND = "EDP.ADDRESS";
        public const string TRIGGER_COMMAND = "EDP.TRIGGER";
        public const string DUPLEX_COMMAND = "EDP.DUPLEX";

        /// <summary>
        /// XPath that picks the EDP dataset from the configuration document, used by both
        /// constructors and by the type command.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='EDP']";

        /// <summary>
        /// Passes an existing CommPort to the base constructor along with the indicator and suffix.
        /// </summary>
        public CommPort(XmlDocument xmlDoc, Indicator indicator, string commandSuffix, CommPort commPort) : base(xmlDoc, XPATH, commPort, indicator, commandSuffix) {}

        public CommPort(XmlDocument xmlDoc, Indicator indicator, string commandSuffix) : base(xmlDoc, XPATH, indicator, 20, commandSuffix) {}

        #region IChildPrint Members

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder builder = new StringBuilder(IndicatorChildBase.MaxPrintLength);
            
            // The header combines the controller's section token with the suffix, for example
            // "Serial Port #3".
            builder.Append(pc.SectionToken + "Serial Port " + CommandSuffix + "\r\n");
            builder.Append(string.Format("Trigger{0}{1}\r\n", ": ", this.Parameters[TRIGGER_COMMAND]));
            builder.Append(string.Format("Baud Rate{0}{1}\r\n", ": ", this.Parameters[BAUD_RATE_COMMAND]));
            builder.Append(string.Format("Data Bits{0}{1}\r\n", ": ", this.Parameters[DATA_BITS_COMMAND]));
            builder.Append(string.Format("Stop Bits{0}{1}\r\n", ": ", this.Parameters[STOP_BITS_COMMAND]));
            builder.Append(string.Format("Termination{0}{1}\r\n", ": ", this.Parameters[TERMINATION_COMMAND]));
            builder.Append(string.Format("End of Line Delay{0}{1}\r\n", ": ", this.Parameters[EOL_DELAY_COMMAND]));
            builder.Append(string.Format("Echo{0}{1}\r\n", ": ", this.Parameters[ECHO_COMMAND]));
            builder.Append(string.Format("Response{0}{1}\r\n", ": ", this.Parameters[RESPONSE_COMMAND]));
            // Only ports #3 to #5 keep address and duplex parameters after loading, so only they
            // print these lines.
            if(this.CommandSuffix == "#3" || this.CommandSuffix == "#4" || this.CommandSuffix == "#5")
            {
                builder.Append(string.Format("RS-485 Address{0}{1}\r\n", ": ", this.Parameters[ADDRESS_COMMAND]));
                builder.Append("RS-485 Duplex: " + this.Parameters[DUPLEX_COMMAND] + "\r\n");
            }
            if (this.CommandSuffix == "#4" || this.CommandSuffix == "#5")
            {
                // Only ports #4 and #5 get a type parameter in LoadXmlParameters.
                builder.Append(string.Format("Type{0}{1}\r\n", ": ", this.Parameters[TYPE_COMMAND]));
            }
            // A blank line ends the section, separating it from the next printed child.
            builder.Append("\r\n");

            return builder.ToString();
        }

        #endregion

        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc)
		{
            try
            {
                // When the trigger is "Remote", every setting except the echo is sent;
                // otherwise all settings are sent.
                if (this.Parameters[TRIGGER_COMMAND].Value.ToString().ToUpper().Contains("REMOTE"))
                {
                    // Remote
                    if (this.Parameters.Where(parm => parm.Key != ECHO_COMMAND).Any(parm => !parm.Value.SendToIndicator(indicatorComm, callbackFunc)))
                    {
                        // Any stops at the first parameter whose send returns false, so the
                        // parameters after it are never sent.
                        return false;
                    }
                }
                else
                {
                    // Not Remote
                    if (this.Parameters.Any(parm => !parm.Value.SendToIndicator(indicatorComm, callbackFunc)))
                    {
                        return false;
                    }
                }
			    // Children are sent only after every parameter succeeded. A null Children counts
			    // as success, and All stops at the first child that fails.
			    return this.Children == null || this.Children.All(child => child.SendToIndicator(indicatorComm, callbackFunc));
            }
            catch (Exception exc)
            {
                // Any exception is traced and reported to the user, then control falls through to
                // return false.
                Trace.WriteLine(exc);
                MessageBox.Show("An error occurred when attempting to communicate with the device. Check the connection and try again.", Application.ProductName);
            }
            return false;
        }

        protected override void LoadXmlParameters(string xpathRoot)
        {
            base.LoadXmlParameters(xpathRoot);

            // Two comma-separated lists of the two type options, used only by the type command
            // built for ports #4 and #5.
            TextList typeOptions = new TextList("RS-232,RS-485", "RS232,RS485");
            // Any type parameter loaded from XML is dropped, so ports #1 to #3 end up with none.
            // This also keeps the Add below from meeting an existing key.
            if (this.Parameters.ContainsKey(TYPE_COMMAND))
            {
                this.Parameters.Remove(TYPE_COMMAND);
            }
            // Ports #1 and #2 also lose duplex and address, while port #3 keeps them but gets no
            // type.
            if(this.CommandSuffix == "#1" || this.CommandSuffix == "#2")
            {
                if (Parameters.ContainsKey(DUPLEX_COMMAND))
                {
                    Parameters.Remove(DUPLEX_COMMAND);
                }
                if (Parameters.ContainsKey(ADDRESS_COMMAND))
                {
                    Parameters.Remove(ADDRESS_COMMAND);
                }
            }
            else if (this.CommandSuffix == "#4" || this.CommandSuffix == "#5")
            {
                SerialCommandList typeCommand = new SerialCommandList(TYPE_COMMAND, this.CommandSuffix, typeOptions, this.ConfigDoc, XPATH, this.Indicator);
                this.Parameters.Add(TYPE_COMMAND, typeCommand);
            }

            // Clears the dirty state so that the removals and the addition made while loading do
            // not count as changes.
            this.MarkAsNotDirty();
        }
    }
}
