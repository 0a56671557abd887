/*
 * Wraps the SOFTKEY dataset found by XPath in the shared XML document and formats its function
 * parameter as printable text, with loading left to the base class.
 */
using System.Linq;
using System.Text;
using EVTADOR.Revolution.rev682.v114.Base;
using EVTADOR.Revolution.Interfaces;
using System.Xml;

namespace EVTADOR.Revolution.rev682.v114.General
{
    public class SoftKeyData : IndicatorChildBase, IChildPrint
    {
        /// <summary>
        /// The leading "//" matches this Dataset under a Revolution/Indicator path anywhere in the
        /// document.
        /// </summary>
        const string XPATH = "//Revolution/Indicator/Dataset[@type='SOFTKEY']";

        #region Parameter Keys

        public const string SOFTKEY_COMMAND = "SOFTKEY.FUNCTION";

        #endregion Parameter Keys

        #region Constructor

        public SoftKeyData(XmlDocument xmlDoc, Indicator indicator, string commandSuffix) : base(xmlDoc, XPATH, indicator, 10, commandSuffix)
        {
        }

        #endregion

        #region IChildPrint Members

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder sb = new StringBuilder(MaxPrintLength);

            sb.Append(pc.SectionToken + "SoftKey " + this.CommandSuffix + "\r\n");
            // Reading this parameter assumes the base class loaded it from the dataset.
            sb.Append(string.Format("Function{0}{1}\r\n", ": ", this.Parameters[SOFTKEY_COMMAND]));
            // A blank line closes the block.
            sb.Append("\r\n");

            return sb.ToString();
        }

        #endregion



    }
}
