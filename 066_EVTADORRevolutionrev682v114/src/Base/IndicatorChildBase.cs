namespace EVTADOR.Revolution.rev682.v114.Base;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using EVTADOR.Revolution.Interfaces;

/// <summary>
/// Implements a base class for children of Indicator.
/// </summary>
/// <remarks>This class is base for all indicator child classes.  As such, it connect the child
/// to the parent (by using the Indicator instance that is passed in).  It also holds a list of the
/// indicator's children and manages any children created by a child of the indicator.</remarks>
public abstract class IndicatorChildBase : IReloadDefaults
{
    #region Const Declarations
    /// <summary>
    /// Starting StringBuilder capacity only; builders grow past it.
    /// </summary>
    protected const int INITIAL_CONFIG_DATA_LEN = 10000;

    protected const int INITIAL_PRINTOUT_LEN = 2000;

    protected const int MAX_WEIGHT_VALUE = 9999999;
    #endregion Const Declarations

    #region Member Declarations
    private readonly Dictionary<string, SerialCommandBase> m_parameters;

    private Indicator m_indicator;

    private XmlDocument m_xmlDoc;
    #endregion Member Declarations

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="IndicatorChildBase"/> class.
    /// </summary>
    /// <param name="xmlDoc">The XML doc.</param>
    /// <param name="xPath">The x path.</param>
    /// <param name="indicator">The indicator.</param>
    protected IndicatorChildBase(XmlDocument xmlDoc, string xPath, Indicator indicator)
        : this(xmlDoc, xPath, indicator, 50, string.Empty)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="IndicatorChildBase" /> class.
    /// </summary>
    /// <param name="xmlDoc">The XML doc.</param>
    /// <param name="xPath">The x path.</param>
    /// <param name="indicator">The indicator.</param>
    /// <param name="initialElements">The initial number of elements in the command dictionary.</param>
    protected IndicatorChildBase(XmlDocument xmlDoc, string xPath, Indicator indicator, int initialElements)
        : this(xmlDoc, xPath, indicator, initialElements, string.Empty)
    {
    }

    /// <summary>
    /// Creates a new instance of the <see cref="IndicatorChildBase"/> class.
    /// </summary>
    /// <param name="xmlDoc">The EDP XML Document.</param>
    /// <param name="xPath">The XPath to the command that is associated with this object in the XML document.</param>
    /// <param name="indicator">The associated indicator.</param>
    /// <param name="initialElements">The initial number of elements to put in the Serial Command dictionar.  Can
    /// exceed this number, if needed.</param>
    /// <param name="commandSuffix">The command suffix.</param>
    protected IndicatorChildBase(XmlDocument xmlDoc, string xPath, Indicator indicator, int initialElements, string commandSuffix)
    {
        // Save the variables + create the parameters.
        this.m_xmlDoc = xmlDoc;
        this.m_indicator = indicator;

        // A zero or negative count leaves the parameter dictionary null, and the members that
        // enumerate Parameters would then throw.
        if (initialElements > 0)
        {
            this.m_parameters = new Dictionary<string, SerialCommandBase>(initialElements);
        }

        this.m_commandSuffix = commandSuffix;

        // Load the parameters from the XML file.
        this.LoadXmlParameters(xPath);
    }

    /// <summary>
    /// Creates a new instance of the <see cref="IndicatorChildBase"/> class using
    /// an existing <see cref="IndicatorChildBase"/> instance.
    /// </summary>
    /// <param name="xmlDoc">The EDP XML Document.</param>
    /// <param name="xPath">The XPath to the command that is associated with this object in the XML document.</param>
    /// <param name="copy">The copy to use.</param>
    /// <param name="indicator">The associated indicator.</param>
    /// <param name="commandSuffix">The command suffix.</param>
    protected IndicatorChildBase(XmlDocument xmlDoc, string xPath, IndicatorChildBase copy, Indicator indicator, string commandSuffix)
    {
        // Any null argument leaves the object unconfigured with a null parameter dictionary.
        if (xmlDoc == null || xPath == null || copy == null || indicator == null || commandSuffix == null)
            return;

        this.m_xmlDoc = xmlDoc;
        this.m_indicator = indicator;
        this.m_commandSuffix = commandSuffix;

        // Create the parameter collection and get the parameters from the copy.
        this.m_parameters = copy.GetParameters();
        foreach (var parm in this.m_parameters.Values)
        {
            parm.ConfigDoc = this.m_xmlDoc;
            parm.Indicator = this.m_indicator;
            parm.CommandSuffix = this.m_commandSuffix;
            parm.Validate += this.parameter_Validate;
        }
    }
    #endregion Constructors

    #region Protected Properties
    /// <summary>
    /// Gets the serial commands of this object, keyed by command name.
    /// </summary>
    protected Dictionary<string, SerialCommandBase> Parameters => this.m_parameters;

    #endregion Protected Properties

    #region IReloadDefaults Implementations
    void IReloadDefaults.ReloadDefaults()
    {
        // Reload the defaults for each parameter.
        foreach (KeyValuePair<string, SerialCommandBase> parameter in this.Parameters)
        {
            parameter.Value.ReloadDefault();
        }
    }

    #endregion IReloadDefaults Implementations

    #region Public and Internal Methods
    /// <summary>
    /// Adds a child of this <see cref="IndicatorChildBase"/> to the collection of children.
    /// </summary>
    /// <param name="child">The child to add.</param>
    protected void AddChild(IndicatorChildBase child)
    {
        if (this.Children == null)
        {
            this.Children = new List<IndicatorChildBase>();
        }

        this.Children.Add(child);
    }

    /// <summary>
    /// Gets the configuration data for this object.
    /// </summary>
    /// <returns>The configuration data (in the XPath traversal order for commands from the configuration file; IndicatorChildBase children's
    /// data is always retrieved after the parent.</returns>
    protected internal virtual string GetConfigData()
    {
        var data = new StringBuilder(INITIAL_CONFIG_DATA_LEN);

        // Output the parameter data.
        foreach (var item in this.m_parameters)
        {
            data.Append(item.Value.GetConfigData());
        }

        if (this.Children != null)
        {
            foreach (var child in this.Children)
            {
                // The output the the data from the children.
                data.Append(child.GetConfigData());
            }
        }

        // Return the data.
        return data.ToString();
    }
    #endregion Public and Internal Methods

    #region Protected Virtual Methods

    /// <summary>
    /// Builds one serial command from an XML child node by creating the class named in its Type
    /// element; returns an empty-key, null-value pair for anything unusable, which
    /// LoadXmlParameters then skips.
    /// </summary>
    protected virtual KeyValuePair<string, SerialCommandBase> LoadCommand(string xpathRoot, XmlNode node)
    {
        // Get the commands name, and if the command is multichannel.
        bool multiChannel;
        string commandName;
        try
        {
            commandName = node?.Attributes?.GetNamedItem("name")?.Value;
            // A multichannel attribute that is not "true" or "false" makes bool.Parse throw, and
            // the whole command is dropped.
            multiChannel = bool.Parse(node?.Attributes?.GetNamedItem("multichannel")?.Value ?? "false");
        }
        catch
        {
            return CreateDefaultPair();
        }

        if (!string.IsNullOrWhiteSpace(commandName))
        {
            // Get the Type data for the command.
            StringBuilder sBuilder = new StringBuilder();
            sBuilder.Append(xpathRoot);
            // Appends the name filter only when the root does not already select a specific
            // command, so the Type lookup is not filtered twice.
            if (!xpathRoot.Contains("/EDPCommand[@name='"))
            {
                sBuilder.Append("/EDPCommand[@name='");
                sBuilder.Append(commandName);
                sBuilder.Append("']");
            }
            sBuilder.Append("/Type");
            var typeNode = node.SelectSingleNode(sBuilder.ToString());

            if (typeNode != null)
            {
                try
                {
                    var typeData = typeNode.InnerText;
                    // Type name is looked up only in the executing assembly; the class must have a
                    // constructor taking name, suffix, document, XPath root and indicator, in that
                    // order.
                    if (Activator.CreateInstance(Assembly.GetExecutingAssembly().GetType(typeData), commandName, this.m_commandSuffix, this.m_xmlDoc, xpathRoot, this.Indicator) is SerialCommandBase serialCommand)
                    {
                        serialCommand.MultiChannel = multiChannel;
                        serialCommand.Validate += this.parameter_Validate;
                        return new KeyValuePair<string, SerialCommandBase>(commandName, serialCommand);
                    }
                }
                catch (Exception)
                {
                    //Catch all exceptions...
                }
            }
        }

        return CreateDefaultPair();
    }

    /// <summary>
    /// Loads the EDP Command Suffix data from the XML file.
    /// </summary>
    /// <param name="xpathRoot">The XPath root.</param>
    protected virtual void LoadXmlParameters(string xpathRoot)
    {
        if (xpathRoot != string.Empty)
        {
            var root = this.m_xmlDoc.SelectSingleNode(xpathRoot);
            if (root != null && root.HasChildNodes)
            {
                foreach (XmlNode node in root.ChildNodes)
                {
                    // Get the command and verify it is proper.
                    var pair = this.LoadCommand(xpathRoot, node);
                    // Add throws on a duplicate command name within one root.
                    if (pair.Value != null && !string.IsNullOrWhiteSpace(pair.Key))
                    {
                        this.Parameters.Add(pair.Key, pair.Value);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Accepts every value; subclasses override it to veto changes through parameter_Validate.
    /// </summary>
    protected virtual bool Validate(string command, object newValue)
    {
        return true;
    }
    #endregion Protected Virtual Methods

    #region IConfigSource Implementations
    internal protected virtual string ObjectName()
    {
        return this.GetType().Name;
    }

    #endregion IConfigSource Implementations

    #region IndicatorChildBase Implementations
    protected virtual bool GetFromIndicatorImpl(IIndicatorComm indicatorComm, bool ignoreUploadErrors)
    {
        foreach (var parameter in this.Parameters)
        {
            if (!ignoreUploadErrors)
            {
                if (!parameter.Value.GetFromIndicator(indicatorComm))
                    return false;
            }
            else
            {
                parameter.Value.GetFromIndicator(indicatorComm);
            }
        }

        if (this.Children != null)
        {
            // All short-circuits, so a failing child stops the remaining children even in lenient
            // mode, because the child result is still checked.
            return this.Children.All(child => child.GetFromIndicator(indicatorComm, ignoreUploadErrors));
        }

        return true;
    }

    protected virtual void LoadImpl(System.Collections.Generic.Dictionary<string, string> dicConfig)
    {
        if (dicConfig != null)
        {
            // Load the parameters from the dictionary.
            foreach (var parameter in this.Parameters)
            {
                try
                {
                    // A parameter that fails to load keeps its previous value and the rest still
                    // load.
                    parameter.Value.Load(dicConfig);
                }
                catch (Exception)
                {
                    //Catch all...
                }
            }

            if (this.Children != null)
            {
                // Load the Children from the dictionary.
                foreach (var child in this.Children)
                {
                    child.Load(dicConfig);
                }
            }

            // Mark this, and all the children as not dirty.
            this.MarkAsNotDirty();
        }
    }

    protected virtual void MarkAsNotDirtyImpl()
    {
        // Mark each parameter as not dirty.
        foreach (var parameter in this.Parameters)
        {
            parameter.Value.MarkAsNotDirty();
        }
    }

    /// <summary>
    /// Removes this object's handler before serializing so the copy does not carry a subscription
    /// back to this object; the handler is restored afterwards.
    /// </summary>
    internal Dictionary<string, SerialCommandBase> GetParameters()
    {
        // Unhook our event handler, so we don't have it twice in the following call's result.
        foreach (var parm in this.m_parameters.Values)
        {
            parm.Validate -= this.parameter_Validate;
        }

        // Create a deep copy of our current parameters.
        var memStream = new MemoryStream();
        var formatter = new BinaryFormatter();
        formatter.Serialize(memStream, this.m_parameters);
        memStream.Seek(0, SeekOrigin.Begin);
        var copyParameters = (Dictionary<string, SerialCommandBase>)formatter.Deserialize(memStream);

        // Hook our event handler back up on our own parameters.
        foreach (var parm in this.m_parameters.Values)
        {
            parm.Validate += this.parameter_Validate;
        }

        return copyParameters;
    }

    protected virtual string SaveImpl()
    {
        // Saved values are the clean baseline again, as after a load.
        this.MarkAsNotDirty();
        return this.GetConfigData();
    }

    protected virtual bool SendToIndicatorImpl(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc)
    {
        try
        {
            // Send each parameter's data.
            if (this.Parameters.Any(parm => !parm.Value.SendToIndicator(indicatorComm, callbackFunc)))
                return false;

            return this.Children == null || this.Children.All(child => child.SendToIndicator(indicatorComm, callbackFunc));
        }
        catch (Exception ex)
        {
            Trace.WriteLine(ex);

            // Any exception during sending shows one message and reports failure.
            MessageBox.Show(@"An error occurred when attempting to communicate with the device. Check the connection and try again.", Application.ProductName);
        }

        return false;
    }

    protected virtual bool TransmitParameters(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc, string configLines)
    {
        configLines = configLines.Replace('\n', '\r');
        var allLines = configLines.Split('\r');
        // GetUpperBound is the last index, so the final split element is sent too; text ending
        // in a line break leaves only an empty element there.
        for (var i = 0; i <= allLines.GetUpperBound(0); i++)
        {
            if (allLines[i].Trim().Length > 0)
            {
                // We need to add the carriage return back in, or it won't work.
                var command = PrepareOutgoingCommand(allLines[i]);

                // We need to send a command and receive zero bytes back.
                // We also use the long format for setting and the standard format for getting.
                if (!indicatorComm.SendCommand(command, 0, 400, 1) && callbackFunc(command))
                    return false;
            }

            // Keeps the Windows Forms UI responsive during a long transmit on the UI thread.
            Application.DoEvents();
        }

        return true;
    }

    /// <summary>
    /// Prepares the outgoing command.
    /// </summary>
    /// <param name="command">The command.</param>
    /// <returns>Command formatted with a trailing carriage return.</returns>
    private string PrepareOutgoingCommand(string command)
    {
        // Test to see if the command ends in a carriage return + new line feed.
        if (command.EndsWith("\r\n"))
        {
            // Drops only the trailing line feed, leaving the carriage return; for example "AB\r\n"
            // becomes "AB\r".
            command = command.Substring(0, command.Length - 1);
        }

        // Now test to see if it ends with a carriage return.
        if (!command.EndsWith("\r"))
        {
            // We need to add one on.
            command = command + "\r";
        }

        return command;
    }

    #endregion IndicatorChildBase Implementations

    #region Protected Event Handlers
    /// <summary>
    /// Handle the Parameter's Validate event.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">The event data.</param>
    protected void parameter_Validate(object sender, SerialCommandBase.ValidateEventArgs e)
    {
        // Cast to the proper instance type.
        if (sender is SerialCommandBase parm)
        {
            // Call our virtual validate method and set the cancel property.
            e.Cancel = !this.Validate(parm.EdpCommand, e.NewValue);
        }
    }
    #endregion Protected Event Handlers

    #region IChildOfIndicator Implementations
    public void Load(Dictionary<string, string> dicConfig)
    {
        this.LoadImpl(dicConfig);
    }

    public bool GetFromIndicator(IIndicatorComm indicatorComm)
    {
        return this.GetFromIndicatorImpl(indicatorComm, false);
    }

    /// <summary>
    /// Performs the linked commands' GetFromIndicator() functions.
    /// </summary>
    /// <param name="indicatorComm">The indicator COMM.</param>
    /// <param name="ignoreUploadErrors">if set to <c>true</c> IndicatorComm.GetCommand's output is ignored.</param>
    /// <returns>
    /// True if the function succeeded.
    /// </returns>
    /// <remarks>Performs a "get" on each command found within the XML document (from the Xpath query to the attributes and
    /// children).</remarks>
    public bool GetFromIndicator(IIndicatorComm indicatorComm, bool ignoreUploadErrors)
    {
        return this.GetFromIndicatorImpl(indicatorComm, ignoreUploadErrors);
    }

    public virtual string GetTextViewData()
    {
        return this.GetConfigData();
    }

    public string Save()
    {
        return this.SaveImpl();
    }

    public bool SendToIndicator(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc)
    {
        return this.SendToIndicatorImpl(indicatorComm, callbackFunc);
    }

    public override string ToString()
    {
        return this.GetConfigData();
    }
    #endregion IChildOfIndicator Implementations

    #region Internal Methods
    internal void MarkAsNotDirty()
    {
        this.MarkAsNotDirtyImpl();
    }
    #endregion Internal Methods

    #region Other members
    #region Members
    private string m_commandSuffix = string.Empty;
    #endregion Members

    #region Properties
    public string CommandSuffix
    {
        get => this.m_commandSuffix;
        set
        {
            this.m_commandSuffix = value;
            // Pushes the new suffix to every parameter so their commands stay addressed
            // consistently.
            foreach (var parm in this.m_parameters.Values)
            {
                parm.CommandSuffix = value;
            }
        }
    }

    internal List<IndicatorChildBase> Children { get; private set; }

    /// <summary>
    /// Gets the <see cref="SerialCommandBase" /> with the specified command.
    /// </summary>
    /// <value>
    /// The <see cref="SerialCommandBase" />.
    /// </value>
    /// <param name="command">The command.</param>
    /// <returns>The associated command's <see cref="SerialCommandBase" />.</returns>
    public SerialCommandBase this[string command] => this.Parameters[command];

    /// <summary>
    /// True when at least one parameter is dirty; children are not consulted here.
    /// </summary>
    public virtual bool IsDirty => this.Parameters.Where(parm => parm.Value.IsDirty).Any(parm => true);

    public Indicator Indicator
    {
        get => this.m_indicator;
        set
        {
            this.m_indicator = value;
            foreach (var parameter in this.m_parameters.Values)
            {
                parameter.Indicator = this.m_indicator;
            }
        }
    }

    /// <summary>
    /// Gets or sets the configuration document.  The default implementation sets to each parameter
    /// within the associated serial commands.
    /// </summary>
    /// <value>
    /// The configuration document.
    /// </value>
    public XmlDocument ConfigDoc
    {
        get => this.m_xmlDoc;
        set
        {
            this.m_xmlDoc = value;
            foreach (var parameter in this.m_parameters.Values)
            {
                parameter.ConfigDoc = this.m_xmlDoc;
            }
        }
    }

    public static int MaxDataLength => INITIAL_CONFIG_DATA_LEN;

    public static int MaxPrintLength => INITIAL_PRINTOUT_LEN;

    public static int MaxWeightValue => MAX_WEIGHT_VALUE;
    #endregion Properties

    #region Private Helpers
    private static KeyValuePair<string, SerialCommandBase> CreateDefaultPair()
    {
        return new KeyValuePair<string, SerialCommandBase>(string.Empty, null);
    }
    #endregion Private Helpers
    #endregion Other members
}
