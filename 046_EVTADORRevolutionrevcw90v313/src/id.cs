/*
 * Represents one product register of the indicator. Its parameters come from the Id dataset in the
 * indicator metadata and are addressed by the ID_* keys. The command suffix passed in tells one
 * register from another and appears in its printed heading. GetPrintData renders the register's
 * parameters as text lines, and IsDefault reports whether every one of them still holds its
 * default value.
 */
using System.Xml ;
using System.Xml.Schema ;
using System.Xml.XPath;
using System.Resources;
using System.Text;
using EVTADOR.Revolution.Interfaces ;
using EVTADOR.Revolution.revcw90.v313.Base;

namespace EVTADOR.Revolution.revcw90.v313
{
	public class Id : IndicatorChildBase, IReloadDefaults, IChildPrint
    {
        /// <summary>
        /// XPath of the metadata dataset that defines this register's parameters. It is the same
        /// for every register; only the command suffix differs.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Id']";

        /// <summary>
        /// Keys into Parameters, read by both GetPrintData and IsDefault.
        /// </summary>
        public const string ID_UNITS = "ID.UNITS";
		public const string ID_UNDER = "ID.UNDER";
		public const string ID_OVER = "ID.OVER";
		public const string ID_TARGET = "ID.TARGET";
        public const string ID_TARE = "ID.TARE";
        public const string ID_DESC1 = "ID.DESC1";
        public const string ID_DESC2 = "ID.DESC2";
        public const string ID_NUMBER = "ID.PRODID";
 
		public Id(XmlDocument xmlDoc, Indicator indicator, string commandSuffix) : 
            base(xmlDoc, XPATH, indicator, 50, commandSuffix)
		{
        }

		#region IChildPrint Members

		string IChildPrint.GetPrintData(IPrintController pc)
		{
            // Builds a block that starts with the controller's section token and the suffix, for
            // example "Register #3", then one "Label: value" line per parameter, each ended by
            // CRLF. A final blank line separates this block from the next register's block.
            StringBuilder strData = new StringBuilder(MaxPrintLength);

            strData.Append( pc.SectionToken + "Register " + CommandSuffix + "\r\n");
            strData.Append("Product ID: " + this.Parameters[ID_NUMBER].ToString() + "\r\n");
            strData.Append("Under: " + this.Parameters[ID_UNDER].ToString() + "\r\n");
            strData.Append("Over: " + this.Parameters[ID_OVER].ToString() + "\r\n");
            strData.Append("Target: " + this.Parameters[ID_TARGET].ToString() + "\r\n");
            strData.Append("Tare: " + this.Parameters[ID_TARE].ToString() + "\r\n");
            strData.Append("Units: " + this.Parameters[ID_UNITS].ToString() + "\r\n");
            strData.Append("Tare: " + this.Parameters[ID_TARE].ToString() + "\r\n");
            strData.Append("Description 1: " + this.Parameters[ID_DESC1].ToString() + "\r\n");
            strData.Append("Description 2: " + this.Parameters[ID_DESC2].ToString() + "\r\n");
            strData.Append("\r\n");

            return strData.ToString();
		}

        #endregion

        #region IReloadDefaults Members

        public bool IsDefault
        {
            get
            {
                // Checks each parameter in turn and returns false at the first one that differs
                // from its default. Each cast names the parameter's expected command type, so a
                // parameter of another type raises InvalidCastException instead of giving a
                // result.
                if (((SerialCommandList)this.Parameters[ID_UNITS]).IsValueDefault == false)
                    return false;
                if (((SerialCommandDouble)this.Parameters[ID_UNDER]).IsValueDefault == false)
                    return false;
                if (((SerialCommandDouble)this.Parameters[ID_OVER]).IsValueDefault == false)
                    return false;
                if (((SerialCommandDouble)this.Parameters[ID_TARGET]).IsValueDefault == false)
                    return false;
                if (((SerialCommandDouble)this.Parameters[ID_TARE]).IsValueDefault == false)
                    return false;
                if (((SerialCommandString)this.Parameters[ID_DESC1]).IsValueDefault == false)
                    return false;
                if (((SerialCommandString)this.Parameters[ID_DESC2]).IsValueDefault == false)
                    return false;
                if (((SerialCommandInt)this.Parameters[ID_NUMBER]).IsValueDefault == false)
                    return false;

                return true;
            }
        }

        #endregion
    }
}
