/*
 * Holds the indicator's USB settings, read from the XML dataset selected by XPATH and stored by
 * IndicatorChildBase as named parameters. GetPrintData writes them as a "USB" section of "Label:
 * value" lines. SendToIndicatorImpl sends each parameter and then each child, stopping at the
 * first failure. When the trigger value contains "REMOTE", the echo setting is not sent.
 */
using System;
using System.Linq;
using System.Xml;
using System.Text;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev682.v114.Base;
using System.Diagnostics;
using System.Windows.Forms;

namespace EVTADOR.Revolution.rev682.v114.Communications
{                                        
    public class UsbPort :  IndicatorChildBase, IChildPrint
    {
        #region Constants
        /// <summary>
        /// Key names for the Parameters collection; UsbControl uses them through the port's
        /// indexer.
        /// </summary>
        public const string USB_TRIGGER_COMMAND = "USB.TRIGGER";
        public const string USB_TERMINATION_COMMAND = "USB.LINETERM";
        public const string USB_ECHO_COMMAND = "USB.ECHO";
        public const string USB_RESPONSE_COMMAND = "USB.RESPONSE";
        public const string USB_EOL_DELAY_COMMAND = "USB.EOLDLY";
                                                  
        private const string XPATH = @"//Revolution/Indicator/Dataset[@type='USB']";
        #endregion
        #region Constructors/Destructors
        public UsbPort(XmlDocument xmlDoc,  Indicator indicator)
            : base(xmlDoc, XPATH, indicator, 20)
        { }
        #endregion
        #region Public Methods
        #region IChildPrint Members
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // MaxPrintLength is only the initial capacity; the builder grows if the text is
            // longer.
            StringBuilder sb = new StringBuilder(MaxPrintLength);
            sb.Append(pc.SectionToken + "USB\r\n");
            sb.Append(string.Format("Trigger{0}{1}\r\n", ": ", Parameters[USB_TRIGGER_COMMAND]));
            sb.Append(string.Format("Termination{0}{1}\r\n", ": ", Parameters[USB_TERMINATION_COMMAND]));
            sb.Append(string.Format("Echo{0}{1}\r\n", ": ", Parameters[USB_ECHO_COMMAND]));
            sb.Append(string.Format("Response{0}{1}\r\n", ": ", Parameters[USB_RESPONSE_COMMAND]));
            sb.Append(string.Format("End of Line Delay{0}{1}\r\n", ": ", Parameters[USB_EOL_DELAY_COMMAND]));
            sb.Append("\r\n");
            return sb.ToString();      
        }
        #endregion 
        #endregion
        #region Protected Methods
        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc)
        {
            try
            {
                // The trigger value is upper-cased first, so "Remote" or "remote" also takes this
                // branch.
                if (Parameters[USB_TRIGGER_COMMAND].Value.ToString().ToUpper().Contains("REMOTE"))
                {
                    // Any stops at the first parameter whose send fails, so later parameters are
                    // not sent and false is returned.
                    if(Parameters.Where(parm => parm.Key != USB_ECHO_COMMAND).Any(parm => !parm.Value.SendToIndicator(indicatorComm, callbackFunc)))
                       return false;
                }
                else
                if(Parameters.Any(parm => !parm.Value.SendToIndicator(indicatorComm, callbackFunc)))
                    return false;

                // A null Children collection counts as success; otherwise All stops at the first
                // child that fails.
                return Children == null || Children.All(child => child.SendToIndicator(indicatorComm, callbackFunc));
            }
            catch(Exception ex)
            {
                // Any exception from a send is traced, reported to the user once, and turned into
                // a false result.
                Trace.WriteLine(ex);
                MessageBox.Show("An error occurred when attempting to communicate with the device. Check the connection and try again.", Application.ProductName);
            }
            return false;
        }
        #endregion
    }
}
