/*
 * Holds one shared set of tickets, one each for Gross, Net and Accumulator, keyed by ticket name
 * and sharing one Printers list. Each load, save, print, reload and indicator transfer is
 * forwarded to every ticket in turn, with their texts concatenated or their boolean results
 * combined. Create returns a single cached instance, and Dispose clears it so the next Create
 * builds a fresh one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev380.v1.Base;
using EVTADOR.Revolution.rev380.v1.Properties;


namespace EVTADOR.Revolution.rev380.v1.Ticket
{
    public sealed class TicketCollection : IndicatorChildBase, IEnumerable<Ticket>, IDisposable, IChildPrint,
                                           IReloadDefaults, IChildCustomPersist
    {
        /// <summary>
        /// Set by Create and cleared only by Dispose when called with disposing true.
        /// </summary>
        private static TicketCollection m_singletonInstance;

        private bool m_disposed;
        private readonly Dictionary<string, Ticket> m_tickets = new Dictionary<string, Ticket>();


        /// <summary>
        /// Private, so instances come only from Create. All three tickets are unindexed, so their
        /// keys carry no '#n' suffix.
        /// </summary>
        private TicketCollection(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, "", indicator)
        {
            // The same Printers object is handed to every ticket so each can look up its printer
            // setting in it.
            Printers = new Printers();

            var ticket = new Ticket(TicketType.Gross, xmlDoc, indicator, Printers);
            m_tickets.Add(ticket.Name, ticket);

            ticket = new Ticket(TicketType.Net, xmlDoc, indicator, Printers);
            m_tickets.Add(ticket.Name, ticket);

            ticket = new Ticket(TicketType.Accumulator, xmlDoc, indicator, Printers);
            m_tickets.Add(ticket.Name, ticket);
        }

        public string CustomSave()
        {
            var ret = new StringBuilder(MaxPrintLength);

            foreach (var ticket in m_tickets.Values)
            {
                ret.Append(ticket.CustomSave());
            }

            return ret.ToString();
        }

        /// <summary>
        /// Each ticket gets the whole text and takes only the keys its own commands ask for.
        /// </summary>
        public bool CustomLoad(string dataString)
        {
            foreach (var ticket in m_tickets.Values)
            {
                ticket.CustomLoad(dataString);
            }

            return true;
        }

        public string GetPrintData(IPrintController pc)
        {
            var ret = new StringBuilder(MaxPrintLength);

            ret.Append(pc.SectionToken);
            ret.Append(Resources.TicketCollection_GetPrintData_Ticket_Configuration);
            ret.Append(Environment.NewLine);

            foreach (var ticket in m_tickets.Values)
            {
                ret.Append(ticket.GetPrintData(pc));
            }

            return ret.ToString();
        }

        public void Dispose()
        {
            Dispose(true);
        }

        public IEnumerator GetEnumerator()
        {
            return m_tickets.Values.GetEnumerator();
        }

        IEnumerator<Ticket> IEnumerable<Ticket>.GetEnumerator()
        {
            return m_tickets.Values.GetEnumerator();
        }

        public void ReloadDefaults()
        {
            foreach (var ticket in m_tickets.Values)
            {
                ((IReloadDefaults)ticket).ReloadDefaults();
            }
        }

        /// <summary>
        /// The arguments are used only when no instance is cached. Later calls return the cached
        /// collection even with a different document or indicator.
        /// </summary>
        public static TicketCollection Create(XmlDocument xmlDoc, Indicator indicator)
        {
            return m_singletonInstance ?? (m_singletonInstance = new TicketCollection(xmlDoc, indicator));
        }

        ~TicketCollection()
        {
            Dispose(false);
        }

        /// <summary>
        /// The m_disposed flag makes repeated calls do nothing. From the finalizer, disposing is
        /// false and the static reference is left as it is.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (m_disposed)
            {
                return;
            }

            if (disposing)
            {
                // Clearing the static lets Create build a new collection, and SuppressFinalize
                // keeps the finalizer from running later for this object.
                m_singletonInstance = null;
                GC.SuppressFinalize(this);
            }

            m_disposed = true;
        }

        protected internal override string GetConfigData()
        {
            var ret = new StringBuilder(MaxPrintLength);

            foreach (var ticket in m_tickets.Values)
            {
                ret.Append(ticket.GetConfigData());
            }

            return ret.ToString();
        }

        protected override bool GetFromIndicatorImpl(IIndicatorComm indicatorComm, bool ignoreUploadErrors)
        {
            // All stops at the first ticket whose read returns false, so the tickets after it are
            // not read.
            return m_tickets.Values.All(t => t.GetFromIndicator(indicatorComm));
        }

        protected override void LoadImpl(Dictionary<string, string> dicConfig)
        {
            foreach (var ticket in m_tickets.Values)
            {
                ticket.Load(dicConfig);
            }
        }

        public void Load920File(Dictionary<string, string> dicConfig)
        {
            foreach (var ticket in m_tickets.Values)
            {
                ticket.Load920File(dicConfig);
            }
        }

        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc)
        {
            // As with reading, the first ticket whose send returns false ends the sequence.
            return m_tickets.Values.All(t => t.SendToIndicator(indicatorComm, callbackFunc));
        }

        /// <summary>
        /// Looks up by the display name used as the key and returns null for an unknown name rather
        /// than throwing.
        /// </summary>
        public Ticket GetTicket(string ticketName)
        {
            if (m_tickets.ContainsKey(ticketName))
            {
                return m_tickets[ticketName];
            }

            return null;
        }

        public override bool IsDirty
        {
            // Aggregate visits every ticket, but the OR short-circuits, so once any ticket is
            // dirty the rest are not asked.
            get { return m_tickets.Values.Aggregate(false, (current, ticket) => current || ticket.IsDirty); }
        }

        public Printers Printers { get; private set; }
    }
}
