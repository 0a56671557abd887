// From 097_EVTADORRevolutionrev680v116/src/Ticket/TicketCollection.cs (as rev680.v1 builds it), namespace renamed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.rev682.v114.Base;
using EVTADOR.Revolution.rev682.v114.Properties;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev682.v114.Ticket
{
  /// <summary>
  /// Holds one Ticket for each of seven ticket types, keyed by ticket name. It fans the base
  /// class's load, config, upload, download, print and dirty-check operations out to every ticket.
  /// All tickets share the single Printers instance built in the constructor.
  /// </summary>
  public sealed class TicketCollection : IndicatorChildBase, IEnumerable<Ticket>, IDisposable, IChildPrint, IReloadDefaults, IChildCustomPersist
  {
    #region Member Variables

    /// <summary>
    /// Shared instance handed out by Create; Dispose(true) sets it back to null so the next Create
    /// builds a fresh collection.
    /// </summary>
    private static TicketCollection m_singletonInstance;
    private bool m_disposed;
    /// <summary>
    /// Keyed by Ticket.Name, so the seven ticket types must produce distinct names, or
    /// Dictionary.Add in the constructor throws ArgumentException.
    /// </summary>
    private readonly Dictionary<string, Ticket> m_tickets = new Dictionary<string, Ticket>();

    #endregion

    #region Construction and Destruction

    /// <summary>
    /// Private, so Create is the only way to build a collection, passing an empty section name to
    /// the base class.
    /// </summary>
    private TicketCollection(XmlDocument xmlDoc, Indicator indicator)
        : base(xmlDoc, "", indicator)  // No XML section name, collection is entire document
    {
      // Printers must exist before the tickets are built, since every Ticket constructor receives
      // this same instance.
      Printers = new Printers();

      var ticket = new Ticket(TicketType.Gross, xmlDoc, indicator, Printers);
      m_tickets.Add(ticket.Name, ticket);

      ticket = new Ticket(TicketType.Net, xmlDoc, indicator, Printers);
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
    #endregion

    #region IChildCustomPersist methods
    // Saves all tickets to custom data format
    public string CustomSave()
    {
      // MaxPrintLength is only the starting capacity; the builder grows if the tickets' combined
      // output is longer.
      StringBuilder output = new StringBuilder(MaxPrintLength);
      foreach (var ticket in m_tickets.Values)
      {
        // Each ticket's custom data is appended directly, with no separator between tickets.
        output.Append(ticket.CustomSave());
      }
      return output.ToString();
    }

    // Loads all tickets from custom data format
    public bool CustomLoad(string dataString)
    {
      // Every ticket receives the same full data string, and the tickets' results are not checked,
      // so this always returns true.
      foreach (var ticket in m_tickets.Values)
      {
        ticket.CustomLoad(dataString);
      }

      return true;
    }
    #endregion

    #region IChildPrint methods

    public string GetPrintData(IPrintController pc)
    {
      var printString = new StringBuilder(MaxPrintLength);

      // The section token and heading line come first, then each ticket's own print block.
      printString.Append(pc.SectionToken);
      printString.Append(Resources.TicketCollection_GetPrintData_Ticket_Configuration);
      printString.Append(Environment.NewLine);

      // Collect ticket definitions from all n tickets
      foreach (var ticket in m_tickets.Values)
      {
        printString.Append(ticket.GetPrintData(pc));
      }

      return printString.ToString();
    }
    #endregion

    #region IDisposable and IEnumerable members

    public void Dispose()
    {
      // Runs the managed path: it clears the singleton and suppresses the finalizer.
      Dispose(true);
    }

    /// <summary>
    /// A foreach over the collection binds to this public non-generic method, so items come back as
    /// object and are cast by the loop variable, as in TicketEditorControl.LoadLists.
    /// </summary>
    public IEnumerator GetEnumerator()
    {
      return m_tickets.Values.GetEnumerator();
    }

    IEnumerator<Ticket> IEnumerable<Ticket>.GetEnumerator()
    {
      return m_tickets.Values.GetEnumerator();
    }
    #endregion

    #region IReloadDefaults methods
    /// <summary>
    /// Reload Default values for all ticket components to initialize state.
    /// This will mark each data structure as dirty ensuring a condition 
    /// where all tickets will be loaded into the indicator.
    /// </summary>
    public void ReloadDefaults()
    {
      // Each ticket resets itself, through its IReloadDefaults implementation.
      foreach (var ticket in m_tickets.Values)
      {
        ((IReloadDefaults)ticket).ReloadDefaults();
      }
    }
    #endregion

    #region Public Member functions
    public static TicketCollection Create(XmlDocument xmlDoc, Indicator indicator)
    {
      // Only the first call uses its arguments; later calls return the existing instance and
      // ignore xmlDoc and indicator until Dispose(true) clears it.
      return m_singletonInstance ?? (m_singletonInstance = new TicketCollection(xmlDoc, indicator));
    }
    #endregion

    #region Destructor and Dispose

    ~TicketCollection()
    {
      // Finalizer path: it only marks the object disposed and leaves the static reference alone.
      Dispose(false);
    }

    private void Dispose(bool disposing)
    {
      // A second call does nothing.
      if (m_disposed)
      {
        return;
      }

      // True only when called from Dispose(), not from the finalizer.
      if (disposing)
      {
        //Free other state (managed objects).
        m_singletonInstance = null;

        //Get rid of the finalizer since it is not needed from this point.
        GC.SuppressFinalize(this);
      }

      m_disposed = true;
    }
    #endregion

    #region Overridden methods

    protected internal override string GetConfigData()
    {
      var configData = new StringBuilder(MaxPrintLength);

      // Get configuration data from each Ticket component
      foreach (var ticket in m_tickets.Values)
      {
        // Ticket config strings are joined with no separator.
        configData.Append(ticket.GetConfigData());
      }
      return configData.ToString();
    }

    protected override bool GetFromIndicatorImpl(IIndicatorComm indicatorComm, bool ignoreUploadErrors)
    {
      // All stops at the first ticket that returns false, so later tickets are not read from the
      // indicator; with no tickets it would return true.
      return m_tickets.Values.All(t => t.GetFromIndicator(indicatorComm));
    }

    protected override void LoadImpl(Dictionary<string, string> dicConfig)
    {
      foreach (var ticket in m_tickets.Values)
      {
        // The same config dictionary is passed to every ticket.
        ticket.Load(dicConfig);
      }
    }

    protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc)
    {
      // Sending stops at the first ticket that returns false, and callbackFunc is forwarded
      // unchanged to each ticket.
      return m_tickets.Values.All(t => t.SendToIndicator(indicatorComm, callbackFunc));
    }
    #endregion

    #region Ticket Lookup

    /// <summary>
    /// Returns null for an unknown name instead of throwing; a null name makes ContainsKey throw
    /// ArgumentNullException.
    /// </summary>
    public Ticket GetTicket(string ticketName)
    {
      if (m_tickets.ContainsKey(ticketName))
      {
        return m_tickets[ticketName];
      }

      return null;
    }
    #endregion

    #region Overriden Properties

    public override bool IsDirty
    {
      // True if any ticket is dirty; once current is true, the || skips reading IsDirty on the
      // remaining tickets.
      get { return m_tickets.Values.Aggregate(false, (current, ticket) => current || ticket.IsDirty); }
    }

    #endregion


    /// <summary>
    /// Assigned once in the constructor and shared with every ticket and with the editor's
    /// print-code dialog.
    /// </summary>
    public Printers Printers { get; private set; }
  }
}
