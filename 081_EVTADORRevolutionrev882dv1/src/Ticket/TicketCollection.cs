using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev882d.v1.Ticket
{
    /// <summary>
    /// Class to contain all the configuration for all print formats, and to control
    /// access to them.
    /// </summary>
    public class TicketCollection : Base.IndicatorChildBase, IEnumerable, IChildPrint, IReloadDefaults,IChildCustomPersist
    {
        #region private variables

        private readonly Printers m_printers;
        private readonly Dictionary<string, Ticket> m_tickets = new Dictionary<string, Ticket>();

        #endregion private variables

        #region constructors

        /// <summary>
        /// Constructor for the collection object, used to read/write all format tickets to/from the indicator
        /// </summary>
        /// <param name="xmlDoc">XmlDocument containing all the config data</param>
        /// <param name="indicator"></param>
        public TicketCollection(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, string.Empty, indicator)
        {
            // The collection always holds exactly the four single-format print formats. Names are
            // unique, so Add cannot hit a duplicate key.
            m_printers = new Printers();

            // Add each format from the configuration to our list of formats
            Ticket ticket = new Ticket(TicketType.PrintFormat1, xmlDoc, indicator);
            m_tickets.Add(ticket.Name, ticket);
            ticket = new Ticket(TicketType.PrintFormat2, xmlDoc, indicator);
            m_tickets.Add(ticket.Name, ticket);
            ticket = new Ticket(TicketType.PrintFormat3, xmlDoc, indicator);
            m_tickets.Add(ticket.Name, ticket);
            ticket = new Ticket(TicketType.PrintFormat4, xmlDoc, indicator);
            m_tickets.Add(ticket.Name, ticket);
        }

        #endregion constructors

        #region protected methods

        /// <summary>
        /// Creation of the config data.
        /// </summary>
        protected internal override string GetConfigData()
        {
            StringBuilder sbData = new StringBuilder(MaxPrintLength);
            // Values follow the dictionary's iteration order, which this code depends on for both
            // the config text and the send order.
            foreach (Ticket format in m_tickets.Values)
            {
                sbData.Append(format.GetConfigData());
            }
            return (sbData.ToString());
        }

        /// <summary>
        /// Method for getting information from the indicator.
        /// </summary>
        /// <param name="IndicatorComm">the indicator to get the info from</param>
        /// <param name="ignoreUploadErrors">If true any errors that occur while uploading the configuration will be ignored</param>
        protected override bool GetFromIndicatorImpl(IIndicatorComm IndicatorComm, bool ignoreUploadErrors)
        {
            foreach (Ticket format in m_tickets.Values)
            {
                // Unless errors are ignored, stops at the first ticket that fails, leaving the later tickets unread.
                bool success = format.GetFromIndicator(IndicatorComm);

                if (!success && !ignoreUploadErrors)
                {
                    return false;
                }
            }

            return (true);
        }

        /// <summary>
        /// Method for loading information from a dictionary.  The Dictionary key will be the command for the 
        /// configuration setting (IND.COM#1.FUNCT) for example.  The dictionary values will be string representation
        /// of the settings.
        /// </summary>
        /// <param name="dicConfig">the dictionary containing the configuration data for the tickets</param>
        protected override void LoadImpl(Dictionary<string, string> dicConfig)
        {
            foreach (Ticket format in m_tickets.Values)
            {
                format.Load(dicConfig);
            }
        }

        /// <summary>
        /// Method for sending the configuration data to the indicator
        /// </summary>
        /// <param name="indicatorComm">the indicator to send the data to</param>
        /// <param name="callbackFunc">Method to call before sending each command</param>
        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, Func<String, bool> callbackFunc)
        {
            bool success = true;
            foreach (Ticket format in m_tickets.Values)
            {
                // Stops at the first failed ticket, so later tickets are not sent and stay dirty.
                if (!(success = format.SendToIndicator(indicatorComm, callbackFunc)))
                {
                    return success;
                }
            }
            return success;
        }

        #endregion protected methods

        #region public methods
        /// <summary>
        /// Restores printer and size settings, which the device config text omits, from the
        /// fragment written by CustomSave. The fragment is wrapped in a Data root before parsing,
        /// and malformed XML throws from LoadXml.
        /// </summary>
        public bool CustomLoad(string dataString)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(string.Format("<?xml version='1.0' ?><Data>{0}</Data>", dataString));
            foreach (Ticket ticket in m_tickets.Values)
            {
                // Tickets are matched by the enum name written by CustomSave, for example
                // "PrintFormat1". A missing node or a non-integer value leaves that setting
                // unchanged.
                string xPath = string.Format("//Data/Tickets/Ticket[@value='{0}']/Printer", ticket.TicketType);
                XmlNode node = doc.SelectSingleNode(xPath);
                int printer;
                if (node != null && int.TryParse(node.InnerText.Trim(), NumberStyles.Integer,
                    CultureInfo.InvariantCulture, out printer))
                {
                    ticket.Printer = printer;
                }
                xPath = string.Format("//Data/Tickets/Ticket[@value='{0}']/TicketHeight", ticket.TicketType);
                node = doc.SelectSingleNode(xPath);
                int height;
                if (node != null && int.TryParse(node.InnerText.Trim(), NumberStyles.Integer,
                    CultureInfo.InvariantCulture, out height))
                {
                    ticket.TicketHeight = height;
                }
                xPath = string.Format("//Data/Tickets/Ticket[@value='{0}']/TicketWidth", ticket.TicketType);
                node = doc.SelectSingleNode(xPath);
                int width;
                if (node != null && int.TryParse(node.InnerText.Trim(), NumberStyles.Integer,
                    CultureInfo.InvariantCulture, out width))
                {
                    ticket.TicketWidth = width;
                }
            }
            // Loaded values reflect saved state, so the dirty flags set by the property setters
            // are cleared.
            MarkAsNotDirty();
            return true;
        }

        /// <summary>
        /// Writes printer, height and width for each ticket with invariant-culture numbers, so
        /// CustomLoad parses them back regardless of locale. The newlines inside each element are
        /// removed by the Trim in CustomLoad.
        /// </summary>
        public string CustomSave()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<Tickets>" + System.Environment.NewLine);

            foreach (Ticket ticket in m_tickets.Values)
            {
                sb.Append("<Ticket value='");
                sb.Append(ticket.TicketType.ToString());
                sb.Append("'>" + System.Environment.NewLine);
                sb.Append("<Printer>" + System.Environment.NewLine);
                sb.Append(ticket.Printer.ToString(CultureInfo.InvariantCulture));
                sb.Append("</Printer>" + System.Environment.NewLine);
                sb.Append("<TicketHeight>" + System.Environment.NewLine);
                sb.Append(ticket.TicketHeight.ToString(CultureInfo.InvariantCulture));
                sb.Append("</TicketHeight>" + System.Environment.NewLine);
                sb.Append("<TicketWidth>" + System.Environment.NewLine);
                sb.Append(ticket.TicketWidth.ToString(CultureInfo.InvariantCulture));
                sb.Append("</TicketWidth>" + System.Environment.NewLine);
                sb.Append("</Ticket>" + System.Environment.NewLine);
            }
            sb.Append("</Tickets>\r\n");
            return sb.ToString();
        }
        
        /// <summary>
        /// GetEnumerator to allow iteration of the configured formats in this class
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return m_tickets.Values.GetEnumerator();
        }
        #endregion public methods
        #region public Properties
        /// <summary>
        /// boolean indicating that at least one ticket has been modified, but not downloaded to the indicator
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                bool isDirty = false;
                foreach (Ticket format in m_tickets.Values)
                {
                    isDirty = isDirty || format.IsDirty;
                }
                return (isDirty);
            }
        }


        /// <summary>
        /// Property for accessing the list of available printers
        /// </summary>
        public Printers Printers { get { return m_printers; } }

        /// <summary>
        /// Gets the printing data for the ticket collection.
        /// </summary>
        /// <param name="pc">the transformer taking care of the printing.</param>
        /// <returns>The string of data containing the tickets' data.</returns>
        public string GetPrintData(IPrintController pc)
        {
            StringBuilder sb = new StringBuilder(MaxPrintLength);
            sb.Append(pc.SectionToken);
            sb.Append("Ticket Configuration");
            sb.Append("\r\n");

            // Get the print data for each ticket.
            foreach (Ticket format in m_tickets.Values)
            {
                sb.Append(format.GetPrintData(pc));
            }
            return (sb.ToString());
        }

        /// <summary>
        /// Looks up a ticket by its display name, such as "Print Format 1", and returns null for
        /// unknown names.
        /// </summary>
        public Ticket GetTicket(string ticketName){
            if (m_tickets.ContainsKey(ticketName)){
                return m_tickets[ticketName];
            }
            return null;
        }
        #endregion public Properties

        #region IReloadDefaults Members

        /// <summary>
        /// Method for resetting configuration to the default configuration object/file.
        /// </summary>
        public void ReloadDefaults()
        {
            foreach (Ticket format in m_tickets.Values)
            {
                ((IReloadDefaults)format).ReloadDefaults();
            }
        }

        #endregion
    }
}
