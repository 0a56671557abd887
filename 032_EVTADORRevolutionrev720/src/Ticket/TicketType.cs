using System;
using System.Windows.Forms;

using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev720.Base;

using AxRVTICKETLib;

namespace EVTADOR.Revolution.rev720.Ticket
{
   #region TicketType Enumeration
   /// <summary>Source of a ticket.</summary>
   public enum TicketType
   {
      /// <summary>Tickets representing gross weight.</summary>
      Gross,

      /// <summary>Tickets representing net weight.</summary>
      Net,

      /// <summary>Tickets representing part counts.</summary>
      Count,

      /// <summary>Tickets representing Error During Print.</summary>
      EDP,

      /// <summary>Tickets representing a setpoint.</summary>
      Setpoint,

      /// <summary>Tickets representing custom (Header) data.</summary>
      Header,

      /// <summary>Tickets representing a truck in a weighment.</summary>
      TruckIn,

      /// <summary>Tickets representing a truck out of a weighment.</summary>
      TruckOut,

      /// <summary>Tickets representing a totalizer.</summary>
      Auxiliary,

      /// <summary>Tickets representing a header1 (Header) data.</summary>
      Header1,

      /// <summary>Tickets representing a header2 (Header) data.</summary>
      Header2,

      /// <summary>Tickets representing an accumulator (not for ticket.)</summary>
      Accumulator,

      /// <summary>Tickets representing a truck removal. (For e925)</summary>
      TruckRegister,

      /// <summary>Tickets representing an alert. (For e925)</summary>
      Alert,

      /// <summary>Tickets representing audit data. (For e925)</summary>
      Audit,

      /// <summary>Tickets representing buffer string data. (For accumulation)</summary>
      Buffer,

      /// <summary>Tickets representing pallet and wrap. (For e925)</summary>
      Pallet,

      /// <summary>Tickets representing total.</summary>
      Total,
      
      /// <summary>Tickets representing part counts.</summary>
      PartCount,


      /// <summary>No ticket type.</summary>
      None
   }
   #endregion TicketType Enumeration

}// end namespace
