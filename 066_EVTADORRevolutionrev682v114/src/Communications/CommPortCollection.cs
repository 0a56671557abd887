/*
 * Groups five CommPort objects, one for each suffix "#1" to "#5", under a single
 * IndicatorChildBase and passes every operation on to them. The base constructor receives an empty
 * XPath, so this object loads no commands of its own. The ports are built afterwards by
 * CreateChildren and kept in a Hashtable keyed by suffix. Config text, print text, loading,
 * uploading, sending, dirty checks, clean marking, default reloading and enumeration all walk that
 * table's values, and a Hashtable does not fix their order.
 */
namespace EVTADOR.Revolution.rev682.v114.Communications;

using System.Collections;
using System.Linq;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev682.v114.Base;

public class CommPortCollection : IndicatorChildBase, IChildPrint, IEnumerable, IReloadDefaults
{
    #region Const Declarations
    public const string COMM_1_PORT_SUFFIX = "#1";

    public const string COMM_2_PORT_SUFFIX = "#2";

    public const string COMM_3_PORT_SUFFIX = "#3";

    public const string COMM_4_PORT_SUFFIX = "#4";

    public const string COMM_5_PORT_SUFFIX = "#5";

    /// <summary>
    /// Equals the number of suffix constants and of ports that CreateChildren builds.
    /// </summary>
    public const int MAX_COMM_PORTS = 5;
    #endregion Const Declarations

    #region Member Declarations

    /// <summary>
    /// The communication ports for this collection.
    /// </summary>
    private Hashtable m_commPorts;
    #endregion Member Declarations

    #region Constructors
    /// <summary>
    /// The base gets an empty XPath, so its parameter dictionary stays empty. m_commPorts is null
    /// until CreateChildren runs at the end of this constructor.
    /// </summary>
    public CommPortCollection(XmlDocument xmlDoc, Indicator indicator)
        : base(xmlDoc, string.Empty, indicator, 4)
    {
        // Create the communication ports.
        this.CreateChildren(xmlDoc, indicator);
    }

    #endregion Constructors

    #region IChildPrint Implementations
    string IChildPrint.GetPrintData(IPrintController pc)
    {
        var data = new StringBuilder(MaxPrintLength);

        // Print the data
        data.Append(pc.SectionToken + "Comm Port Configuration\r\n");
        // Sections come out in Hashtable order, so port 1 need not print first.
        foreach (CommPort port in this.m_commPorts.Values)
        {
            data.Append(((IChildPrint)port).GetPrintData(pc));
        }

        // Return the data.
        return data.ToString();
    }
    #endregion IChildPrint Implementations

    #region IEnumerable Implementations
    public IEnumerator GetEnumerator()
    {
        return this.m_commPorts.Values.GetEnumerator();
    }
    #endregion IEnumerable Implementations

    #region IReloadDefaults Implementations
    public void ReloadDefaults()
    {
        foreach (IReloadDefaults ipa in this.m_commPorts.Values)
        {
            ipa.ReloadDefaults();
        }
    }
    #endregion IReloadDefaults Implementations

    #region Methods
    /// <summary>
    /// Lookup is by exact key, so an unknown suffix such as "#6" returns null, while a null suffix
    /// makes Hashtable.Contains throw.
    /// </summary>
    public CommPort GetCommPort(string commandSuffix)
    {
        if (this.m_commPorts.Contains(commandSuffix))
        {
            return this.m_commPorts[commandSuffix] as CommPort;
        }
        else
        {
            return null;
        }
    }
    #endregion Methods

    #region Virtual Methods

    protected internal override string GetConfigData()
    {
        var data = new StringBuilder(MaxDataLength);
        foreach (CommPort port in this.m_commPorts.Values)
        {
            data.Append(port.GetConfigData());
        }

        return data.ToString();
    }

    /// <summary>
    /// When errors count, the first port that fails stops the upload and later ports are not read.
    /// When they are ignored, every port is read and the result is always true.
    /// </summary>
    protected override bool GetFromIndicatorImpl(IIndicatorComm indicatorComm, bool ignoreUploadErrors)
    {
        foreach (CommPort port in this.m_commPorts.Values)
        {
            if (!ignoreUploadErrors)
            {
                if (!port.GetFromIndicator(indicatorComm))
                    return false;
            }
            else
            {
                port.GetFromIndicator(indicatorComm, ignoreUploadErrors);
            }
        }

        return true;
    }

    /// <summary>
    /// Unlike the base LoadImpl, a null dictionary is not filtered here, and MarkAsNotDirty is not
    /// called at this level.
    /// </summary>
    protected override void LoadImpl(System.Collections.Generic.Dictionary<string, string> dicConfig)
    {
        foreach (CommPort port in this.m_commPorts.Values)
        {
            port.Load(dicConfig);
        }
    }

    protected override void MarkAsNotDirtyImpl()
    {
        // Mark the CommPorts as not dirty.
        foreach (CommPort commPort in this.m_commPorts.Values)
        {
            commPort.MarkAsNotDirty();
        }
    }

    /// <summary>
    /// All stops at the first port whose send returns false. There is no try/catch here, so
    /// exceptions from a port propagate.
    /// </summary>
    protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, System.Func<string, bool> callbackFunc)
    {
        return this.m_commPorts.Values
            .Cast<CommPort>()
            .All(port => port.SendToIndicator(indicatorComm, callbackFunc));
    }

    #endregion Virtual Methods

    #region Properties
    public override bool IsDirty
    {
        get
        {
            // Iteration covers every port, but once one is dirty the short-circuit skips reading
            // IsDirty on the rest. The base Parameters are not consulted.
            return this.m_commPorts.Values.Cast<CommPort>().Aggregate(false, (current, port) => current || port.IsDirty);
        }
    }
    #endregion Properties

    #region Private Helpers
    private void CreateChildren(XmlDocument xmlDoc, Indicator indicator)
    {
        // Each suffix serves both as the table key and as the port's command suffix. All ports
        // share the same document and indicator.
        this.m_commPorts = new Hashtable
        {
            { COMM_1_PORT_SUFFIX, new CommPort(xmlDoc, indicator, COMM_1_PORT_SUFFIX) },
            { COMM_2_PORT_SUFFIX, new CommPort(xmlDoc, indicator, COMM_2_PORT_SUFFIX) },
            { COMM_3_PORT_SUFFIX, new CommPort(xmlDoc, indicator, COMM_3_PORT_SUFFIX) },
            { COMM_4_PORT_SUFFIX, new CommPort(xmlDoc, indicator, COMM_4_PORT_SUFFIX) },
            { COMM_5_PORT_SUFFIX, new CommPort(xmlDoc, indicator, COMM_5_PORT_SUFFIX) }
        };
    }
    #endregion Private Helpers
}
