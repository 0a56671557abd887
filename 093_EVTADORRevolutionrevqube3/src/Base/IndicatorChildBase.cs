// From 092_EVTADORRevolutionrev1280v310cyle/src/Base/IndicatorChildBase.cs (cyleDex3's Base), namespace renamed; the constructors that take an UploadRequest (CommPort's and CommPortCollection's), and a save that leaves the section unchanged.
namespace EVTADOR.Revolution.revqube3.Base {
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
	using Interfaces;

	/// <summary>
	/// Contains common data and methods for classes which are components of
	/// the Indicator class.
	/// </summary>
	public abstract class IndicatorChildBase : IReloadDefaults {
		#region Fields
		XmlDocument m_xmlDoc;
		Indicator m_indicator;
		/// <summary>
		/// Stays null when initialElements is 0 or less; every member that walks the parameters
		/// would then throw.
		/// </summary>
		readonly Dictionary<string, SerialCommandBase> m_parameters;
		#endregion // Fields

		#region Constants

		/// <summary>
		/// INITIAL_CONFIG_DATA_LEN is the initial size of a string builder.
		/// </summary>
		protected const int INITIAL_CONFIG_DATA_LEN = 10000;

		/// <summary>
		/// MaxPrintLength is the max quantity of characters that should be received from the indicator at one time.
		/// </summary>
		protected const int INITIAL_PRINTOUT_LEN = 2000;

		/// <summary>
		/// MaxWeightValue is the max value for a weight from the indicator.
		/// </summary>
		protected const int MAX_WEIGHT_VALUE = 9999999;
		#endregion // Constants

		#region Constructors
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="xmlDoc">XmlDocument containing legacy configuration data</param>
		/// <param name="xPath">X path statement for the loop</param>
		/// <param name="indicator">Indicator class</param>
		protected IndicatorChildBase(XmlDocument xmlDoc, string xPath, Indicator indicator)
			: this(xmlDoc, xPath, indicator, 50, "") {
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="xmlDoc">XmlDocument containing legacy configuration data</param>
		/// <param name="xPath">X Path to the root of the cyleDex's configuration data</param>
		/// <param name="indicator">Indicator class</param>
		/// <param name="initialElements">Number of initial elements to create</param>
		protected IndicatorChildBase(XmlDocument xmlDoc, string xPath, Indicator indicator, int initialElements)
			: this(xmlDoc, xPath, indicator, initialElements, "") {
		}

		/// <summary>
		/// Constructor for a section named by the upload request it answers; the request's value is
		/// the section's size.
		/// </summary>
		protected IndicatorChildBase(XmlDocument xmlDoc, string xPath, Indicator indicator, uint uploadRequest)
			: this(xmlDoc, xPath, indicator, (int)uploadRequest, "") {
		}

		/// <summary>
		/// Constructor for one of several like sections (#1-#6) named by the upload request it answers.
		/// </summary>
		protected IndicatorChildBase(XmlDocument xmlDoc, string xPath, Indicator indicator, uint uploadRequest, string commandSuffix)
			: this(xmlDoc, xPath, indicator, (int)uploadRequest, commandSuffix) {
		}

		string m_commandSuffix = "";
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="xmlDoc">XmlDocument containing legacy configuration data</param>
		/// <param name="xPath">X Path to the root of the cyleDex's configuration data</param>
		/// <param name="indicator">Indicator class</param>
		/// <param name="initialElements">Number of initial elements to create</param>
		/// <param name="commandSuffix">#1-#6</param>
		protected IndicatorChildBase(XmlDocument xmlDoc, string xPath, Indicator indicator, int initialElements, string commandSuffix) {
			this.m_xmlDoc = xmlDoc;
			this.m_indicator = indicator;
			// A zero or negative count leaves m_parameters null, so only positive counts give a
			// usable object.
			if (initialElements > 0) {
				m_parameters = new Dictionary<string, SerialCommandBase>(initialElements);
			}
			m_commandSuffix = commandSuffix;
			// This virtual call runs before any subclass constructor body, so overrides must not
			// depend on fields set there.
			LoadXmlParameters(xPath);
		}

		/// <summary>
		/// Copy Constructor. Does a deep copy of dynamic objects.
		/// </summary>
		/// <param name="copy">IndicatorChildBase class to copy</param> 
		/// <param name="indicator">Indicator class</param>
		/// <param name="xmlDoc">XmlDocument containing legacy configuration data</param>
		/// <param name="xPath">X Path to the root of the cyleDex's configuration data</param>
		/// <param name="commandSuffix">#1-#6</param>
		protected IndicatorChildBase(XmlDocument xmlDoc, string xPath, IndicatorChildBase copy, Indicator indicator, string commandSuffix) {
			m_xmlDoc = null;

			// If any argument is null, the object is left without parameters, document or
			// indicator.
			if ((xmlDoc != null) && (xPath != null) && (copy != null) && (indicator != null) && (commandSuffix != null)) {
				m_xmlDoc = xmlDoc;
				m_indicator = indicator;
				m_commandSuffix = commandSuffix;

				// clone the parameters
				m_parameters = copy.GetParameters();
				foreach (SerialCommandBase value in m_parameters.Values) {
					value.ConfigDoc = m_xmlDoc;
					value.Indicator = m_indicator;
					value.CommandSuffix = m_commandSuffix;
					value.Validate += (parameter_Validate);
				}
			}
		}
		#endregion // Constructors

		#region Properties

		public virtual bool IsDirty {
			get {
				// True when at least one parameter is dirty; an empty parameter set gives false.
				return Parameters.Where(parm => parm.Value.IsDirty).Aggregate(false, (current, parm) => true);
			}
		}

		/// <summary>
		/// Gets or sets the indicator associated with the class.
		/// </summary>
		public Indicator Indicator {
			get { return m_indicator; }
			set {
				this.m_indicator = value;
				foreach (SerialCommandBase sc in m_parameters.Values) {
					sc.Indicator = this.m_indicator;
				}
			}
		}

		public XmlDocument ConfigDoc {
			get { return (m_xmlDoc); }
			set {
				m_xmlDoc = value;
				foreach (SerialCommandBase sc in m_parameters.Values) {
					sc.ConfigDoc = m_xmlDoc;
				}
			}
		}

		protected Dictionary<string, SerialCommandBase> Parameters { get { return m_parameters; } }

		internal List<IndicatorChildBase> Children { get; private set; }

		public string CommandSuffix {
			get { return m_commandSuffix; }
			set {
				m_commandSuffix = value;
				foreach (SerialCommandBase serialCommand in m_parameters.Values) {
					serialCommand.CommandSuffix = value;
				}
			}
		}

		public SerialCommandBase this[string command] {
			get { return Parameters[command]; }
		}

		/// <summary>
		/// Gets the max length for cyleDex configuration data, not including print template data.
		/// </summary>
		public static int MaxDataLength {
			get { return INITIAL_CONFIG_DATA_LEN; }
		}

		/// <summary>
		/// Max length for print out data <b>plus</b> template.
		/// </summary>
		public static int MaxPrintLength {
			get { return INITIAL_PRINTOUT_LEN; }
		}

		/// <summary>
		/// MaxWeightValue gets the maximum value allowed for any weight.
		/// </summary>
		public static int MaxWeightValue {
			get { return MAX_WEIGHT_VALUE; }
		}
		#endregion // Properties

		#region Methods - Public

		/// <summary>
		/// Restores the default value of every parameter
		/// </summary>
		void IReloadDefaults.ReloadDefaults() {
			foreach (KeyValuePair<string, SerialCommandBase> parameter in Parameters) {
				parameter.Value.ReloadDefault();
			}
		}

		/// <summary>
		/// Load the supplied configuration over the existing configuration
		/// </summary>
		/// <param name="dicConfig">Configuration data</param>
		public void Load(Dictionary<string, string> dicConfig) {
			LoadImpl(dicConfig);
		}

		/// <summary>
		/// Gets the configuration of the indicator
		/// </summary>
		/// <param name="indicatorComm">Indicator Communication object</param>
		/// <returns>true on success</returns>
		public bool GetFromIndicator(IIndicatorComm indicatorComm) {
			return GetFromIndicatorImpl(indicatorComm, false);
		}

		/// <summary>
		/// Gets the configuration of the indicator
		/// </summary>
		/// <param name="indicatorComm">Indicator Communication object</param>
		/// <returns>true on success</returns>
		public bool GetFromIndicator(IIndicatorComm indicatorComm, bool ignoreUploadErrors) {
			return GetFromIndicatorImpl(indicatorComm, ignoreUploadErrors);
		}

		/// <summary>
		/// Gets the indicator data in a string format suitable for patproj text files
		/// </summary>
		/// <returns>String representation of the configuration data</returns>
		public virtual string GetTextViewData() {
			// this is a MINIMAL implementation as we don't have a good way to get at the
			// "unknown data" after upload is done.
			return GetConfigData().Replace("IQ3.", "");
		}

		/// <summary>
		/// Saves configuration for a child class.
		/// </summary>
		/// <returns>Contents of the child class in text format.</returns>
		public string Save() {
			return SaveImpl();
		}

		/// <summary>
		/// Transmits the configuration of the class to the indicator.
		/// </summary>
		/// <param name="indicatorComm">Indicator Communication Object</param>
		/// <param name="callbackFunc">Function to call on error</param>
		/// <returns>true on success</returns>
		public bool SendToIndicator(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc) {
			return SendToIndicatorImpl(indicatorComm, callbackFunc);
		}

		/// <summary>
		/// ToString returns a representation of the configuration data. 
		/// Note: this is as a string suitable for transmission to the
		/// Indicator as settings.
		/// </summary>
		/// <returns>String representation of ToString</returns>
		public override string ToString() {
			return GetConfigData();
		}

		/// <summary>
		/// Marks all parameters as unchanged
		/// </summary>
		internal void MarkAsNotDirty() {
			MarkAsNotDirtyImpl();
		}

		#endregion // Methods - Public

		#region Methods - Protected

		/// <summary>
		/// Adds a child for this Collection of IndicatorChildBase objects.
		/// </summary>
		/// <param name="child">Child of this collection</param>
		protected void AddChild(IndicatorChildBase child) {
			if (Children == null) {
				Children = new List<IndicatorChildBase>();
			}
			Children.Add(child);
		}

		/// <summary>
		/// Gets configuration data of all parameters and children.
		/// </summary>
		/// <returns>Concatenated configuration data</returns>
		protected internal virtual string GetConfigData() {
			StringBuilder configData = new StringBuilder(INITIAL_CONFIG_DATA_LEN);

			foreach (KeyValuePair<string, SerialCommandBase> parameter in m_parameters) {
				configData.Append(parameter.Value.GetConfigData());
			}

			if (Children != null) {
				foreach (IndicatorChildBase child in Children) {
					configData.Append(child.GetConfigData());
				}
			}
			return configData.ToString();
		}

		/// <summary>
		/// Loads an individual command into this IndicatorChildBase's parameter list
		/// </summary>
		/// <param name="xpathRoot">Root XPath for the dataset</param>
		/// <param name="node">Node to load the command from</param>
		/// <returns>Command and reference to the resulting or "" and null if the operation failed</returns>
		protected virtual KeyValuePair<string, SerialCommandBase> LoadCommand(string xpathRoot, XmlNode node) {
			string commandName;
			bool multiChannel;

			try {
				commandName = node?.Attributes?.GetNamedItem("name")?.Value ?? null;
				// A "multichannel" attribute that is present but not "true" or "false" makes Parse
				// throw, and the node is skipped.
				multiChannel = Boolean.Parse(node?.Attributes?.GetNamedItem("multichannel")?.Value ?? "false");
			}
			catch {
				return new KeyValuePair<string, SerialCommandBase>("", null);
			}

			if (!String.IsNullOrWhiteSpace(commandName)) {
				StringBuilder xpath = new StringBuilder();

				xpath.Append(xpathRoot);
				// The command step is added only when the root does not already name a command;
				// the path is then resolved from the node itself.
				if (!xpathRoot.Contains(@"/EDPCommand[@name='")) {
					xpath.Append(@"/EDPCommand[@name='");
					xpath.Append(commandName);
					xpath.Append("']");
				}
				xpath.Append("/Type");

				XmlNode typeNode = node.SelectSingleNode(xpath.ToString());

				if (typeNode != null) {
					try {
						string assemblyName = typeNode.InnerText;
						// The text of the Type node must be the full name of a type in this
						// assembly, with a constructor taking (name, suffix, document, root XPath,
						// indicator). Any failure here drops the command without notice.
						SerialCommandBase sc = Activator.CreateInstance(Assembly.GetExecutingAssembly().GetType(assemblyName), new object[] {
							commandName,
							m_commandSuffix,
							m_xmlDoc,
							xpathRoot,
							Indicator
						}) as SerialCommandBase;

						if (sc != null) {
							sc.MultiChannel = multiChannel;

							sc.Validate += parameter_Validate;
							return new KeyValuePair<string, SerialCommandBase>(commandName, sc);
						}
					}
					catch (System.Exception) {
					}
				}
			}
			return new KeyValuePair<string, SerialCommandBase>("", null);
		}

		/// <summary>
		/// Loads parameters from the configuration XDocument
		/// </summary>
		protected virtual void LoadXmlParameters(string xpathRoot) {
			if (xpathRoot != String.Empty) {
				XmlNode root = m_xmlDoc.SelectSingleNode(xpathRoot);

				if ((root != null) && root.HasChildNodes) {
					foreach (XmlNode node in root.ChildNodes) {
						KeyValuePair<string, SerialCommandBase> command = LoadCommand(xpathRoot, node);

						if ((command.Value != null) && (!String.IsNullOrWhiteSpace(command.Key))) {
							// A repeated command name makes Add throw, which stops the load
							// partway through.
							this.Parameters.Add(command.Key, command.Value);
						}
					}
				}
			}
		}

		/// <summary>
		/// Validates that the command being set is valid.
		/// </summary>
		/// <param name="command">Command for which to retrieve the validation</param>
		/// <param name="newValue">Value to set for the command</param>
		/// <returns>true if valid, otherwise false</returns>
		protected virtual bool Validate(string command, object newValue) {
			return (true);
		}

		protected internal virtual string ObjectName() {
			return (this.GetType().Name);
		}

		#endregion // Methods - Protected

		#region Methods - Virtual Protected
		protected virtual bool GetFromIndicatorImpl(IIndicatorComm indicatorComm, bool ignoreUploadErrors) {
			foreach (KeyValuePair<string, SerialCommandBase> parameter in Parameters) {
				if (!ignoreUploadErrors) {
					if (parameter.Value.GetFromIndicator(indicatorComm))
						continue;
					return false;
				}
				else {
					parameter.Value.GetFromIndicator(indicatorComm);
				}
			}

			if (Children != null) {
				return Children.All(child => child.GetFromIndicator(indicatorComm, ignoreUploadErrors));
			}

			return true;
		}

		/// <summary>
		/// Load the supplied configuration over the existing configuration
		/// </summary>
		/// <param name="dicConfig">Configuration data</param>		
		protected virtual void LoadImpl(Dictionary<string, string> dicConfig) {
			// A null dictionary changes nothing and leaves the dirty flags as they were.
			if (dicConfig != null) {
				foreach (KeyValuePair<string, SerialCommandBase> parameter in Parameters) {
					try {
						// Some settings may not exist due to new settings added
						// in later revisions. These new settings should remain default
						parameter.Value.Load(dicConfig);
					}
					catch (System.Exception) {
					}
				}

				if (Children != null) {
					foreach (IndicatorChildBase child in Children) {
						child.Load(dicConfig);
					}
				}
				MarkAsNotDirty();
			}
		}

		protected virtual void MarkAsNotDirtyImpl() {
			foreach (KeyValuePair<string, SerialCommandBase> parameter in Parameters) {
				parameter.Value.MarkAsNotDirty();
			}
		}

		/// <summary>
		/// Gets the dictionary of parameters via a deep copy (though does not support validation delegate)
		/// </summary>
		/// <returns>Deep copy of the parameter dictionary</returns>
		internal Dictionary<string, SerialCommandBase> GetParameters() {
			// need to remove the validation event reference as this can't be serialized
			foreach (SerialCommandBase value in m_parameters.Values) {
				value.Validate -= parameter_Validate;
			}

			// Serialize and deserialize in memory to obtain a deep copy
			MemoryStream stream = new MemoryStream();
			BinaryFormatter formatter1 = new BinaryFormatter();
			formatter1.Serialize(stream, m_parameters);
			stream.Seek(0, SeekOrigin.Begin);
			// Round-tripping through BinaryFormatter requires every SerialCommandBase and
			// everything it references to be [Serializable].
			var parameters = (Dictionary<string, SerialCommandBase>)formatter1.Deserialize(stream);
			foreach (SerialCommandBase value in m_parameters.Values) {
				value.Validate += parameter_Validate;
			}
			return parameters;
		}

		protected virtual string SaveImpl() {
			// What is saved is the section's unchanged state again, as after a load.
			string configData = GetConfigData();
			MarkAsNotDirty();
			return configData;
		}

		protected virtual bool SendToIndicatorImpl(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc) {
			try {
				if (Parameters.Any(parm => !parm.Value.SendToIndicator(indicatorComm, callbackFunc))) {
					return false;
				}
				return Children == null || Children.All(child => child.SendToIndicator(indicatorComm, callbackFunc));
			}
			catch (Exception ex) {
				Trace.WriteLine(ex);
				MessageBox.Show("An error occurred when attempting to communicate with the device. Check the connection and try again.", Application.ProductName);
			}
			return false;
		}

		protected virtual bool TransmitParameters(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc, string configLines) {
			// replace \n with \r
			configLines = configLines.Replace('\n', '\r');

			// split by lines
			string[] lines = configLines.Split('\r');

			for (int i = 0; i <= lines.GetUpperBound(0); i++) {
				if (lines[i].Trim().Length > 0) {
					// Send commands to indicator, one command (line) at a time
					string command = PrepareOutgoingCommand(lines[i]);

					// Send command
					if (!indicatorComm.SendCommand(command, 0)) {
						// The callback decides whether a failure aborts: true stops the transfer,
						// false moves on to the next line.
						if (callbackFunc(command)) {
							return false;
						}
					}
				}
				// Lets the UI keep processing messages while lines are sent one at a time.
				Application.DoEvents();
			}

			return true;
		}
		#endregion // Methods - Virtual Protected

		#region Methods - Private
		string PrepareOutgoingCommand(string command) {
			if (command.EndsWith("\r\n")) {
				// "A\r\n" becomes "A\r"; every command leaves with exactly one trailing carriage
				// return.
				command = command.Substring(0, command.Length - 1);
			}

			if (!command.EndsWith("\r")) {
				command += "\r";
			}

			return (command);
		}
		#endregion // Methods - Private

		#region Methods - Event Handlers
		protected void parameter_Validate(object sender, SerialCommandBase.ValidateEventArgs e) {
			SerialCommandBase pid = sender as SerialCommandBase;
			if (pid != null) {
				// A false from Validate sets Cancel, which rejects the new value for that command.
				e.Cancel = !Validate(pid.EdpCommand, e.NewValue);
			}
		}
		#endregion // Methods - Event Handlers
	} // Class
} // Namespace
