/*
 * Holds the indicator's fixed set of eight ticket settings in a Hashtable keyed by each ticket's
 * display name. Configuration, upload, download, load, print and default-reload calls are passed
 * on to every ticket in turn. Printer, height and width are not part of the tickets' indicator
 * data. Instead they are saved and restored through an XML fragment, using CustomSave and
 * CustomLoad. Hashtable order is unspecified, so tickets are handled in no fixed order.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using System.Xml;
using System.Text;

using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.revcounterpart.Base;

namespace EVTADOR.Revolution.revcounterpart.Ticket
{
	public class TicketCollection : IndicatorChildBase, IEnumerable, IChildPrint, IReloadDefaults, IChildCustomPersist
	{
		/// <summary>
		/// Keys are Ticket.Name values such as "Gross Format". Adding two tickets whose types share
		/// a name would throw.
		/// </summary>
		private Hashtable m_tickets = new Hashtable();
		private Printers m_printers;

		#region Constructors

		public TicketCollection(XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, "", indicator)
		{
			m_printers = new Printers();

			// The constructor adds only these eight types. PartCount, which shares Count's display
			// name, is left out.
			Ticket ticket = new Ticket(TicketType.Gross, xmlDoc, indicator);
			m_tickets.Add(ticket.Name, ticket);

			ticket = new Ticket(TicketType.Net, xmlDoc, indicator);
			m_tickets.Add(ticket.Name, ticket);

			ticket = new Ticket(TicketType.Accumulator, xmlDoc, indicator);
			m_tickets.Add(ticket.Name, ticket);

			ticket = new Ticket(TicketType.Header1, xmlDoc, indicator);
			m_tickets.Add(ticket.Name, ticket);

			ticket = new Ticket(TicketType.Header2, xmlDoc, indicator);
			m_tickets.Add(ticket.Name, ticket);

			ticket = new Ticket(TicketType.Pallet, xmlDoc, indicator);
			m_tickets.Add(ticket.Name, ticket);

			ticket = new Ticket(TicketType.Total, xmlDoc, indicator);
			m_tickets.Add(ticket.Name, ticket);

			ticket = new Ticket(TicketType.Count, xmlDoc, indicator);
			m_tickets.Add(ticket.Name, ticket);

		}

		#endregion

		#region Configuration Methods

		protected internal override string GetConfigData()
		{
			StringBuilder strData = new StringBuilder(MaxPrintLength);

			foreach (Ticket ticket in m_tickets.Values)
				strData.Append(ticket.GetConfigData());

			return strData.ToString();
		}

		/// <summary>
		/// Stops at the first ticket that fails, leaving the rest not read, unless upload errors
		/// are ignored.
		/// </summary>
		protected override bool GetFromIndicatorImpl(IIndicatorComm IndicatorComm, bool ignoreUploadErrors)
		{
			foreach (Ticket ticket in m_tickets.Values)
				if (ticket.GetFromIndicator(IndicatorComm) == false && !ignoreUploadErrors)
					return false;

			return true;
		}

		/// <summary>
		/// Each ticket marks itself clean after loading, so the collection needs no separate
		/// clean-up here.
		/// </summary>
		protected override void LoadImpl(ListDictionary dicConfig)
		{
			foreach (Ticket ticket in m_tickets.Values)
				ticket.Load(dicConfig);
		}

		/// <summary>
		/// Stops at the first ticket that fails, so any tickets not yet reached are not sent.
		/// </summary>
		protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
		{
			foreach (Ticket ticket in m_tickets.Values)
				if (ticket.SendToIndicator(IndicatorComm, callbackFunc) == false)
					return false;

			return true;
		}

		protected override void MarkAsNotDirtyImpl()
		{
			foreach (Ticket ticket in m_tickets.Values)
				ticket.MarkAsNotDirty();
		}
		#endregion

		#region Public API Interface

		public IEnumerator GetEnumerator()
		{
			return m_tickets.Values.GetEnumerator();
		}

		public string GetPrintData(IPrintController pc)
		{
			StringBuilder strData = new StringBuilder(MaxPrintLength);

			strData.Append(pc.SectionToken);
			strData.Append("Ticket Configuration");
			strData.Append("\r\n");

			foreach (Ticket ticket in m_tickets.Values)
				strData.Append(ticket.GetPrintData(pc));

			return strData.ToString();
		}
		#endregion

		#region IReloadDefaults Members

		public void ReloadDefaults()
		{
			foreach(IReloadDefaults ticket in m_tickets.Values)
				ticket.ReloadDefaults();
		}

		#endregion

		#region IChildCustomPersist Members

		public bool CustomLoad(string dataString) 
		{
			// make a document so we can load it
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;

			// we want data to load
			doc.LoadXml("<?xml version='1.0' ?><Data>" + dataString + "</Data>");

			foreach (Ticket ticket in m_tickets.Values)
			{
				string strXPath = "//Data/Tickets/Ticket[@value='" + ticket.TicketType.ToString() + "']/Printer";
				XmlNode node = doc.SelectSingleNode(strXPath);

				if (node != null)
				{
					try
					{
						// Trim removes the line breaks that CustomSave writes around each number.
						// Setting a value on a header ticket does nothing, because headers have no
						// printer, height or width command.
						ticket.Printer = int.Parse(node.InnerText.Trim(), CultureInfo.InvariantCulture);
					}
					catch (Exception) {}
				}

				strXPath = "//Data/Tickets/Ticket[@value='" + ticket.TicketType.ToString() + "']/TicketHeight";
				node = doc.SelectSingleNode(strXPath);

				if (node != null)
				{
					try
					{
						ticket.TicketHeight = int.Parse(node.InnerText.Trim(), CultureInfo.InvariantCulture);
					}
					catch(Exception) {}
				}

				strXPath = "//Data/Tickets/Ticket[@value='" + ticket.TicketType.ToString() + "']/TicketWidth";
				node = doc.SelectSingleNode(strXPath);

				if (node != null)
				{
					try
					{
						ticket.TicketWidth = int.Parse(node.InnerText.Trim(), CultureInfo.InvariantCulture);
					}
					catch(Exception) {}
				}
			}

			// Values restored here count as saved state, not as pending edits.
			MarkAsNotDirty();
			return true;
		}

		/// <summary>
		/// Writes one Ticket element per ticket, holding its printer, height and width as
		/// invariant-culture integers on their own lines. Header tickets write 0 for all three.
		/// </summary>
		public string CustomSave()
		{
			StringBuilder strData = new StringBuilder();

			strData.Append("<Tickets>" + Environment.NewLine);
			foreach (Ticket ticket in m_tickets.Values)
			{
				strData.Append("<Ticket value='");
				strData.Append(ticket.TicketType.ToString());
				strData.Append("'>" + Environment.NewLine);

				strData.Append("<Printer>" + Environment.NewLine);
				strData.Append(ticket.Printer.ToString(CultureInfo.InvariantCulture));
				strData.Append("</Printer>" + Environment.NewLine);

				strData.Append("<TicketHeight>" + Environment.NewLine);
				strData.Append(ticket.TicketHeight.ToString(CultureInfo.InvariantCulture));
				strData.Append("</TicketHeight>" + Environment.NewLine);

				strData.Append("<TicketWidth>" + Environment.NewLine);
				strData.Append(ticket.TicketWidth.ToString(CultureInfo.InvariantCulture));
				strData.Append("</TicketWidth>" + Environment.NewLine);

				strData.Append("</Ticket>" + Environment.NewLine);
			}
			strData.Append("</Tickets>\r\n");

			return strData.ToString();
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Looks up a ticket by display name, for example "Net Format", not by TicketType. It
		/// returns null when the name is not present.
		/// </summary>
		public Ticket GetTicket(string ticketName)
		{
			if (m_tickets.ContainsKey(ticketName))
				return (Ticket)m_tickets[ticketName];

			return null;
		}

		/// <summary>
		/// True as soon as any one ticket reports a change.
		/// </summary>
		public override bool IsDirty
		{
			get
			{
				bool bDirty = false;
				foreach (Ticket ticket in m_tickets.Values)
					bDirty = bDirty || ticket.IsDirty;

				return bDirty;
			}
		}

		public Printers Printers
		{
			get { return m_printers; }
		}
		#endregion
	}
}
