/*
 * Holds one shared set of ticket formats for an indicator, keyed by each ticket's display name,
 * and passes every configuration, persistence, print and transfer operation on to them. The
 * private constructor builds 28 tickets: gross, net, twenty numbered auxiliary formats, alert,
 * accumulator, two headers, setpoint and audit. Create returns that one instance until an explicit
 * Dispose clears it, after which the next Create builds a fresh set. Transfer operations combine
 * ticket results with All, so they stop at the first failure.
 */
#region Using References

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;

using EVTADOR.Revolution.rev1280.Base;
using EVTADOR.Revolution.rev1280.Properties;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.Interfaces;
using EVTADOR.Revolution.Library;

#endregion Using References

namespace EVTADOR.Revolution.rev1280.Ticket
{
    public sealed class TicketCollection : IndicatorChildBase, IEnumerable<Ticket>, IDisposable, IChildPrint, IReloadDefaults, IChildCustomPersist, ILoad920I
    {
        #region Member Variables

        /// <summary>
        /// Shared by all Create calls and cleared only by an explicit Dispose.
        /// </summary>
        private static TicketCollection m_singletonInstance;
        private readonly Dictionary<string, Ticket> m_tickets = new Dictionary<string, Ticket>();
        private bool m_disposed;

        #endregion Member Variables

        #region Constructors

        /// <summary>
        /// Ticket names become dictionary keys, so two tickets with the same name would make Add
        /// throw; the numbered auxiliary tickets differ by their #1 to #20 suffix.
        /// </summary>
        private TicketCollection(XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, "", indicator)
        {
            Printers = new Printers();

            Ticket gt = new Ticket(TicketType.Gross, xmlDoc, indicator);
            m_tickets.Add(gt.Name, gt);

            Ticket nt = new Ticket(TicketType.Net, xmlDoc, indicator);
            m_tickets.Add(nt.Name, nt);

            // Indexes start at 1 because the indexed Ticket constructor rejects 0.
            for (int i = 0; i < 20; i++) {
                Ticket aux = new Ticket(TicketType.Auxiliary, xmlDoc, indicator, i + 1);
                m_tickets.Add(aux.Name, aux);
            }

            Ticket alt = new Ticket(TicketType.Alert, xmlDoc, indicator);
            m_tickets.Add(alt.Name, alt);

            Ticket acc = new Ticket(TicketType.Accumulator, xmlDoc, indicator);
            m_tickets.Add(acc.Name, acc);

            Ticket hdr1 = new Ticket(TicketType.Header1, xmlDoc, indicator);
            m_tickets.Add(hdr1.Name, hdr1);

            Ticket hdr2 = new Ticket(TicketType.Header2, xmlDoc, indicator);
            m_tickets.Add(hdr2.Name, hdr2);

            Ticket spt = new Ticket(TicketType.Setpoint, xmlDoc, indicator);
            m_tickets.Add(spt.Name, spt);

            Ticket aud = new Ticket(TicketType.Audit, xmlDoc, indicator);
            m_tickets.Add(aud.Name, aud);
        }

        #endregion Constructors

        #region Interface Method Implementations

        #region IChildCustomPersist

        public string CustomSave()
        {
            var printString = new StringBuilder(MaxPrintLength);

            foreach (var currentTicket in m_tickets.Values) {
                printString.Append(currentTicket.CustomSave());
            }

            return printString.ToString();
        }

        /// <summary>
        /// The same full text goes to every ticket and each parses it separately; the result is
        /// always true.
        /// </summary>
        public bool CustomLoad(string dataString)
        {
            foreach (var currentTicket in m_tickets.Values) {
                currentTicket.CustomLoad(dataString);
            }

            return true;
        }

        #endregion IChildCustomPersist

        #region IChildPrint

        public string GetPrintData(IPrintController pc)
        {
            var printString = new StringBuilder(MaxPrintLength);

            printString.Append(pc.SectionToken);
            printString.Append(Resources.TicketCollection_GetPrintData_Ticket_Configuration);
            printString.Append(Environment.NewLine);

            foreach (var currentTicket in m_tickets.Values) {
                printString.Append(currentTicket.GetPrintData(pc));
            }

            return printString.ToString();
        }

        #endregion IChildPrint

        #region IDisposable

        public void Dispose()
        {
            Dispose(true);
        }

        #endregion IDisposable

        #region IEnumerable<Ticket> Members

        /// <summary>
        /// The non-generic and generic enumerators both walk the dictionary values, so foreach
        /// yields Ticket objects.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return m_tickets.Values.GetEnumerator();
        }

        IEnumerator<Ticket> IEnumerable<Ticket>.GetEnumerator()
        {
            return m_tickets.Values.GetEnumerator();
        }

        #endregion IEnumerable<Ticket> Members

        #region IReloadDefaults

        public void ReloadDefaults()
        {
            // The cast is required because Ticket implements ReloadDefaults explicitly.
            foreach (var currentTicket in m_tickets.Values) {
                ((IReloadDefaults) currentTicket).ReloadDefaults();
            }
        }

        #endregion IReloadDefaults

        #endregion Interface Method Implementations

        #region Methods

        /// <summary>
        /// Singleton Create Method
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="indicator"></param>
        /// <returns></returns>
        public static TicketCollection Create(XmlDocument xmlDoc, Indicator indicator)
        {
            // Later calls return the existing instance and ignore their arguments, even when they
            // pass a different document or indicator.
            return m_singletonInstance ?? (m_singletonInstance = new TicketCollection(xmlDoc, indicator));
        }

        /// <summary>
        /// Dispose Destructor
        /// </summary>
        ~TicketCollection()
        {
            // The finalizer path only sets the disposed flag and leaves the singleton field alone.
            Dispose(false);
        }  

        /// <summary>
        /// Internal IDisposable implementation
        /// calls the SuppressFinalize method.
        /// </summary>
        /// <param name="disposing"></param>
        private void Dispose(bool disposing)
        {
            // Repeat calls do nothing.
            if (m_disposed) {
                return;
            }

            // Clearing the static field lets the next Create build a new collection; the tickets
            // themselves are not disposed.
            if (disposing) {
                // Instance being disposed explicitly.
                // Set the singleton to null for future use.
                m_singletonInstance = null;

                // The destructor no longer needs to run for this instance.
                GC.SuppressFinalize(this);
            }

            m_disposed = true;
        }

        /// <summary>
        /// Gets Configuration Data.
        /// </summary>
        /// <returns>Configuration File Data.</returns>
        protected internal override string GetConfigData()
        {
            var sb = new StringBuilder(MaxPrintLength);

            foreach (var currentTicket in m_tickets.Values) {
                sb.Append(currentTicket.GetConfigData());
            }
            return sb.ToString();
        }

        protected override bool GetFromIndicatorImpl(IIndicatorComm indicatorComm, bool ignoreUploadErrors)
        {
            // Stops at the first ticket whose read fails; ignoreUploadErrors is not passed on.
            return m_tickets.Values.All(t => t.GetFromIndicator(indicatorComm));
        }

        protected override void LoadImpl(Dictionary<string, string> dicConfig)
        {
            foreach (var t in m_tickets.Values) {
                t.Load(dicConfig);
            }
        }

        public void Load920File(Dictionary<string, string> dicConfig)
        {
            foreach (var t in m_tickets.Values)
            {
                t.Load920File(dicConfig);
            }
        }

        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            // Stops at the first ticket whose send fails, leaving the remaining tickets unsent.
            return m_tickets.Values.All(t => t.SendToIndicator(indicatorComm, callbackFunc));
        }

        /// <summary>
        /// Looks up by display name as produced by Ticket.Name or Ticket.GetNameForType; unknown
        /// names give null rather than an exception.
        /// </summary>
        public Ticket GetTicket(string ticketName)
        {
            if (m_tickets.ContainsKey(ticketName)) {
                return m_tickets[ticketName];
            }

            return null;
        }

        #endregion Methods

        #region Properties

        public override bool IsDirty
        {
            // Once one ticket is dirty, || skips asking the remaining tickets, though Aggregate
            // still iterates over all of them.
            get { return m_tickets.Values.Aggregate(false, (current, ticket) => current || ticket.IsDirty); }
        }

        /// <summary>
        /// Model list created once in the constructor.
        /// </summary>
        public Printers Printers { get; private set; }

        #endregion Properties
    }
}
