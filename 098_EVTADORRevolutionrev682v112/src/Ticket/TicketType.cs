/*
 * Names each ticket kind as an enum whose integer values run from 0 to 26 without gaps.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Printing;

namespace EVTADOR.Revolution.rev682.v114.Ticket
{
    public enum TicketType
    {
        Gross,
        Net,
        Count,
        EDP,
        Setpoint,
        Header,
        TruckIn,
        TruckOut,
        Auxiliary,
        Header1,
        Header2,
        Accumulator,
        TruckRegister,
        Alert,
        Audit,
        Buffer,
        Pallet,
        Total,
        PartCount,
        /// <summary>
        /// None is 19, not 0, so an unset or default TicketType value is Gross.
        /// </summary>
        None,
        GPFMT,
        LDFMT,
        /// <summary>
        /// 22 equals the implicit value that would follow LDFMT (21), so the numbering stays
        /// unbroken.
        /// </summary>
        PrintFormat1 = 22,
        PrintFormat2 = 23,
        PrintFormat3 = 24,
        PrintFormat4 = 25,
        CountAverage = 26,
    }
}
