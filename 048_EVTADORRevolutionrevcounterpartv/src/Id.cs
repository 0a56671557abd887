/*
 * Represents one product register of the indicator, a single instance of the 'Id' dataset told
 * apart by its command suffix. The base class holds the register's values in Parameters, keyed by
 * the ID_ constants. GetPrintData turns those values into labelled text lines for a printout.
 * IsDefault reports whether every value still equals its default.
 */
using System.Xml;
using System.Text;
using EVTADOR.Revolution.revcounterpart.v2.Base;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revcounterpart.v2
{
    public class Id : IndicatorChildBase, IReloadDefaults, IChildPrint
    {
        //string constants
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Id']";

        #region User Registers
        /// <summary>
        /// Keys into Parameters for the values of one register, each of which must be present for
        /// printing and IsDefault to work.
        /// </summary>
        public const string ID_CODE = "ID.CODE";
        public const string ID_DESC1 = "ID.DESC";
        public const string ID_LOCATION = "ID.LOCATION";
        public const string ID_LOT = "ID.LOT";
        public const string ID_PARTNUMBER = "ID.PARTNUMBER";
        public const string ID_QUANTITY = "ID.QUANTITY";
        public const string ID_UNITS = "ID.UNITS";
        public const string ID_TARE = "ID.TARE";
        public const string ID_UNITWEIGHT = "ID.UNITWEIGHT";
        #endregion

        /// <summary>
        /// commandSuffix selects which numbered register this object stands for. The 150 passed to
        /// the base matches IdCollection.MAX_IDS.
        /// </summary>
        public Id(XmlDocument xmlDoc, Indicator indicator, string commandSuffix) :
            base(xmlDoc, XPATH, indicator, 150, commandSuffix)
        {
        }

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder printData = new StringBuilder(IndicatorChildBase.MaxPrintLength);
            // The heading names the register by its suffix, for example "Register #12", and is
            // preceded by the print controller's section token.
            printData.Append(pc.SectionToken + "Register " + this.CommandSuffix + "\r\n");

            printData.Append("Code: " + Parameters[ID_CODE].ToString() + "\r\n");
            printData.Append("Description: " + Parameters[ID_DESC1].ToString() + "\r\n");
            printData.Append("Location: " + Parameters[ID_LOCATION].ToString() + "\r\n");
            printData.Append("Lot: " + Parameters[ID_LOT].ToString() + "\r\n");
            printData.Append("Part Number: " + Parameters[ID_PARTNUMBER].ToString() + "\r\n");
            printData.Append("Quantity: " + Parameters[ID_QUANTITY].ToString() + "\r\n");
            printData.Append("Tare: " + Parameters[ID_TARE].ToString() + "\r\n");
            printData.Append("Units: " + Parameters[ID_UNITS].ToString() + "\r\n");
            printData.Append("Tare: " + Parameters[ID_TARE].ToString() + "\r\n");
            printData.Append("Unit Weight: " + Parameters[ID_UNITWEIGHT].ToString() + "\r\n");

            // A blank line separates this register from the next one in a combined printout.
            printData.Append("\r\n");

            return printData.ToString();
        }

        public bool IsDefault
        {
            get
            {
                // Each value is cast to its concrete command type to read IsValueDefault, so a
                // parameter of any other type would throw InvalidCastException. The checks stop at
                // the first value that differs from its default, and the result is true only when
                // all nine match.
                if (!((SerialCommandString)Parameters[ID_CODE]).IsValueDefault)
                    return false;

                if (!((SerialCommandString)Parameters[ID_DESC1]).IsValueDefault)
                    return false;

                if (!((SerialCommandString)Parameters[ID_LOCATION]).IsValueDefault)
                    return false;

                if (!((SerialCommandString)Parameters[ID_LOT]).IsValueDefault)
                    return false;

                if (!((SerialCommandString)Parameters[ID_PARTNUMBER]).IsValueDefault)
                    return false;

                if (!((SerialCommandInt)Parameters[ID_QUANTITY]).IsValueDefault)
                    return false;

                if (!((SerialCommandList)Parameters[ID_UNITS]).IsValueDefault)
                    return false;

                if (!((SerialCommandDouble)Parameters[ID_TARE]).IsValueDefault)
                    return false;

                if (!((SerialCommandDouble)Parameters[ID_UNITWEIGHT]).IsValueDefault)
                    return false;

                return true;
            }
        }
    }
}
