/*
 * Holds the single set of tickets for an indicator and fans each operation out to them. The
 * private constructor builds Gross, Net, 20 indexed Auxiliary tickets, Alert, Accumulator,
 * Header1, Header2, Setpoint and Audit, 28 in all. The tickets are keyed by Ticket.Name and share
 * one Printers table. Create keeps returning the first instance until Dispose clears it. Load,
 * save, print, upload, download, reset and dirty checks all iterate the dictionary's values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.rev1280.v308.Base;
using EVTADOR.Revolution.rev1280.v308.Properties;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev1280.v308.Ticket
{
    public sealed class TicketCollection : IndicatorChildBase, IEnumerable<Ticket>, IDisposable, IChildPrint,
                                           IReloadDefaults, IChildCustomPersist, ILoad920I
    {
        /// <summary>
        /// Cached by Create and cleared only by Dispose(true); the next Create then builds a new
        /// collection from its own arguments.
        /// </summary>
        private static TicketCollection m_singletonInstance;
        /// <summary>
        /// Keyed by ticket display name; if two tickets had the same name, Add in the constructor
        /// would throw.
        /// </summary>
        private readonly Dictionary<string, Ticket> m_tickets = new Dictionary<string, Ticket>();
        private bool m_disposed;

        private TicketCollection(XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, String.Empty, indicator)
        {
            Printers = new Printers();

            Ticket ticket = new Ticket(TicketType.Gross, xmlDoc, indicator, Printers);
            m_tickets.Add(ticket.Name, ticket);

            ticket = new Ticket(TicketType.Net, xmlDoc, indicator, Printers);
            m_tickets.Add(ticket.Name, ticket);

            // Make 20 Auxiliary Ticket Formats
            for (int index = 0; index < 20; index++)
            {
                // Indexes run from 1 to 20 because Ticket rejects 0 and below; the names become
                // the auxiliary name plus "#1" through "#20".
                ticket = new Ticket(TicketType.Auxiliary, xmlDoc, indicator, index + 1, Printers);
                m_tickets.Add(ticket.Name, ticket);
            }

            ticket = new Ticket(TicketType.Alert, xmlDoc, indicator, Printers);
            m_tickets.Add(ticket.Name, ticket);

            ticket = new Ticket(TicketType.Accumulator, xmlDoc, indicator, Printers);
            m_tickets.Add(ticket.Name, ticket);

            ticket = new Ticket(TicketType.Header1, xmlDoc, indicator, Printers);
            m_tickets.Add(ticket.Name, ticket);

            ticket = new Ticket(TicketType.Header2, xmlDoc, indicator, Printers);
            m_tickets.Add(ticket.Name, ticket);

            ticket = new Ticket(TicketType.Setpoint, xmlDoc, indicator, Printers);
            m_tickets.Add(ticket.Name, ticket);

            ticket = new Ticket(TicketType.Audit, xmlDoc, indicator, Printers);
            m_tickets.Add(ticket.Name, ticket);
        }

        public string CustomSave()
        {
            StringBuilder data = new StringBuilder(MaxPrintLength);

            foreach (Ticket ticket in m_tickets.Values)
            {
                data.Append(ticket.CustomSave());
            }

            return data.ToString();
        }

        /// <summary>
        /// Hands the whole text to every ticket, and each setting picks out its own keys;
        /// individual results are ignored and true is returned.
        /// </summary>
        public bool CustomLoad(string dataString)
        {
            foreach (Ticket ticket in m_tickets.Values)
            {
                ticket.CustomLoad(dataString);
            }

            return true;
        }

        public string GetPrintData(IPrintController pc)
        {
            StringBuilder data = new StringBuilder(MaxPrintLength);

            data.Append(pc.SectionToken);
            data.Append(Resources.TicketCollection_GetPrintData_Ticket_Configuration);
            data.Append(Environment.NewLine);

            foreach (Ticket ticket in m_tickets.Values)
            {
                data.Append(ticket.GetPrintData(pc));
            }

            return data.ToString();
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
            foreach (Ticket ticket in m_tickets.Values)
            {
                ((IReloadDefaults)ticket).ReloadDefaults();
            }
        }

        /// <summary>
        /// Later calls ignore xmlDoc and indicator and return the instance built by the first call.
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
        /// Only the managed path clears the singleton and suppresses finalization; m_disposed makes
        /// every call after the first do nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!m_disposed)
            {
                if (disposing)
                {
                    m_singletonInstance = null;
                    GC.SuppressFinalize(this);
                }

                m_disposed = true;
            }
        }

        protected internal override string GetConfigData()
        {
            StringBuilder data = new StringBuilder(MaxPrintLength);

            foreach (Ticket ticket in m_tickets.Values)
            {
                data.Append(ticket.GetConfigData());
            }

            return data.ToString();
        }

        protected override bool GetFromIndicatorImpl(IIndicatorComm indicatorComm, bool ignoreUploadErrors)
        {
            // All stops at the first ticket whose upload returns false, so the remaining tickets
            // are not read.
            return m_tickets.Values.All(t => t.GetFromIndicator(indicatorComm));
        }

        protected override void LoadImpl(Dictionary<string, string> dicConfig)
        {
            foreach (Ticket ticket in m_tickets.Values)
            {
                ticket.Load(dicConfig);
            }
        }

        public void Load920File(Dictionary<string, string> dicConfig)
        {
            foreach (Ticket ticket in m_tickets.Values)
            {
                ticket.Load920File(dicConfig);
            }
        }

        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            // Stops at the first ticket whose download returns false, so the remaining tickets are
            // not sent.
            return m_tickets.Values.All(t => t.SendToIndicator(indicatorComm, callbackFunc));
        }

        /// <summary>
        /// Returns null for an unknown name, and a null name throws from the dictionary;
        /// Ticket.GetNameForType builds valid names, using the index overload for auxiliary
        /// tickets.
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
            // After the first dirty ticket, || skips the remaining IsDirty getters, although
            // Aggregate still walks the whole list.
            get { return m_tickets.Values.Aggregate(false, (current, ticket) => current || ticket.IsDirty); }
        }

        /// <summary>
        /// Created in the constructor and passed to every ticket for printer-model lookups.
        /// </summary>
        public Printers Printers { get; private set; }
    }
}
