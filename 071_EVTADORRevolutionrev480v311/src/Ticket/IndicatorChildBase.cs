// From 055_EVTADORRevolutionrev590ag/src/IndicatorChildBase.cs, namespace renamed: the base of the ticket data, which the 480 holds in the 590AG's form.
//
// Model: 590AG
//

using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Globalization;
using System.Xml;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev480.v311.Ticket
{
	/// <summary>
	/// The base class for all Indicator Functions and data - this method provides associated data storage
	/// and retrieval functionality.
	/// 
	/// AS A NOTE - child overridden setter functions should call MarkAsDirty to keep the NOT dirty
	/// function working properly
	/// 
	/// This base class implements the IChildPrint method call - all child classes can override
	/// this method to provide additional (or no) functionality
	/// </summary>
	public abstract class IndicatorChildBase
	{
		#region Protected Constants and Variables
		/// <summary>
		/// Limits returned to callers through the Max properties; nothing in this class enforces
		/// them.
		/// </summary>
		private const int MAX_CONFIG_DATA_LEN  = 10000; // known as config data
		private const int MAX_PRINTOUT_LEN     =  2000; // known as printer output
		private const int MAX_WEIGHT_VALUE     = 999999; // known as 6 digit indicator max
		/// <summary>
		/// Parameter arrays hold the factory default at index 0 and the user value at index 1.
		/// </summary>
		public readonly int USRINDEX = 1;
		public readonly int DEFINDEX = 0;
		
		#endregion

		#region Constructors and Destructors
		/// <summary>
		/// This constructor will create all children, and build the factory defaults based on the passed 
		/// xml file information and the xpath to the node of this object.
		/// </summary>
		/// <param name="xmlDoc">The XML document under the root node for the configuration file.</param>
		/// <param name="XPath">The xpath below the XMLdoc root that the node situates.</param>
		/// <param name="Indicator">a reference the main indicator object.</param>
		protected IndicatorChildBase(XmlDocument xmlDoc, string XPath, IIndicator Indicator)
		{
			m_xmlDoc = xmlDoc;
			m_XPath = XPath;
			m_Indicator = Indicator;

			// These abstract calls run from the base constructor, before the derived constructor
			// body, so overrides may rely only on the document, XPath and indicator stored above.
			CreateMyChildren(xmlDoc);
			// Children are created before defaults load, so defaults can be applied to them.
			LoadFactoryDefaults(xmlDoc);
		}

		#endregion

		#region Protected Methods
		/// <summary>
		/// This method retrieves the default value as specified in the XML file for the parameter
		/// specified.
		/// </summary>
		/// <param name="Parameter">The name of the default parameter specified in the XML file DefValue section.</param>
		/// <returns>Default value of parameter as specified in the XML file.</returns>
		protected virtual string GetDefaultValue(string Parameter) 
		{
			string rc;
			// The parameter name is placed inside a single-quoted XPath literal. A missing node
			// raises a NullReferenceException that is caught below and gives "".
			try 
			{return m_xmlDoc.SelectSingleNode(m_XPath+"/EDPcmd[@name='"+Parameter+"']/DefValue").InnerText;}
			catch(Exception e) 
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
				rc = "";
			}
			return rc;
		}

		/// <summary>
		/// This method retrieves the HR values as specified in the XML file for the parameter
		/// specified - if no HR values are specified, the MR values will be used instead.
		/// </summary>
		/// <param name="Parameter">The name of the HR parameter specified in the XML file HRvalues section.</param>
		/// <returns>Available HR values for the parameter as defined in the XML file.</returns>
		protected virtual string GetHRValue(string Parameter) 
		{
			string rc;
			try 
			{
				// special case for some labels
				XmlNode xn = m_xmlDoc.SelectSingleNode(m_XPath+"/EDPcmd[@name='"+Parameter+"']/HRvalues");
				// An empty HR list falls back to the MR list for the same parameter.
				if(xn.InnerText.Length == 0)
					rc = GetMRValue(Parameter);
				else
					rc = xn.InnerText;
			}
			catch(Exception e) 
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
				rc = "";
			}
			return rc;
		}
		
		/// <summary>
		/// This method retrieves the MR values as specified in the XML file for the parameter
		/// specified.
		/// </summary>
		/// <param name="Parameter">The name of the MR parameter specified in the XML file MRvalues section.</param>
		/// <returns>Available MR values for the parameter as defined in the XML file.</returns>
		protected virtual string GetMRValue(string Parameter) 
		{
			string rc;
			try 
			{return m_xmlDoc.SelectSingleNode(m_XPath+"/EDPcmd[@name='"+Parameter+"']/MRvalues").InnerText;}
			catch(Exception e) 
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
				rc = "";
			}
			return rc;
		}

		/// <summary>
		/// This method screens out a response from the indicator to see if it is a valid response
		/// (ie not an error).
		/// </summary>
		/// <param name="IndicatorResponse">The response from the indicator.</param>
		/// <returns></returns>
		protected bool IsValidResponse(string IndicatorResponse) 
		{
			// A response counts as valid only when it is non-empty and does not start with "??".
			return ( (IndicatorResponse.Length > 0) && (! IndicatorResponse.StartsWith("??")) );
		}

		/// <summary>
		/// This method loads the parameter specified into the data type of the array
		/// </summary>
		/// <param name="IndicatorComm">Reference of the Indicator Communications being used to communicate.</param>
		/// <param name="command">The command to retrieve the value for.</param>
		/// <param name="array">The array to store the value in.</param>
		protected void LoadParmValueArray(IIndicatorComm IndicatorComm, string command, Array array) 
		{
			// Invalid or error responses leave the array untouched.
			string commandResponse = IndicatorComm.GetData(command, false, true).Trim();
			if(IsValidResponse(commandResponse)) 
				SetArrayValue(array, commandResponse, command);
		
		}

		/// <summary>
		/// This method loads the parameter specified into the data type of the array
		/// from the config file
		/// </summary>
		/// <param name="dicConfig">Reference of the dictionary of command/values to load from</param>
		/// <param name="list">Reference to the list to validate against.</param>
		/// <param name="command">The command to retrieve the value for.</param>
		/// <param name="array">The array to store the value in.</param>
		protected void LoadParmValueArray(ListDictionary dicConfig, TextList list, string command, Array array) 
		{
			try 
			{
				// A missing key gives null, and the NullReferenceException from ToString is caught
				// below, so absent commands keep their current value.
				string value = dicConfig[command].ToString().Trim();
				if(list != null) 
				{
					// With a list, only values it knows are stored; anything else is ignored
					// without a trace.
					if(list.IsMachineReadablePresent(value))
						SetArrayValue(array, value, command);
				}
				else
					SetArrayValue(array, value, command);
			}
			catch(NullReferenceException ex)
			{
				System.Diagnostics.Trace.WriteLine(command + " not found in dictionary (" + ex.ToString() + ")");
			}
		}


		/// <summary>
		/// This method marks the current child as "dirty" for UI purposes.
		/// ALL child setter overloads and other methods that cause the object to be changed
		/// should call this method for proper operation.
		/// </summary>
		protected void MarkAsDirty()
		{
			m_isDirty = true;
		}

		/// <summary>
		/// This method marks the current child as NOT "dirty" for UI purposes.
		/// </summary>
		protected void MarkAsNotDirty()
		{
			m_isDirty = false;
		}


		/// <summary>
		/// This method retrieves the class name of the current child and places this in the IAXML completion
		/// packet to provide specific data for a given child. Great example is the LabelData class - this 
		/// would be called LabelData in the packet so the back end service knows it is a LabelData and not
		/// a printer data object.
		/// </summary>
		/// <returns></returns>
		protected internal virtual string ObjectName()
		{
			return this.GetType().Name;
		}

		/// <summary>
		/// This method transmits the parameters to the indicator.
		/// </summary>
		/// <param name="IndicatorComm">IndicatorComm object to use for transmission.</param>
		/// <param name="callbackFunc">The callback func to send back to on failure.</param>
		/// <param name="configLines">The list of commands to send to the indicator - one on each line in carriage return separated data.</param> 
		/// <returns>false if transmission fails.</returns>
		protected virtual bool TransmitParameters(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc, string configLines)
		{
			char LF = '\r';
			char vbLF = '\n';
			// Line feeds are turned into carriage returns, so a CRLF pair produces an empty entry
			// that the length check below skips.
			configLines = configLines.Replace(vbLF, LF);
			
			string[] subLines = configLines.Split(LF);

			for(int i=0; i<= subLines.GetUpperBound(0);i++)
			{
				string aConfigLine = subLines[i].Trim();
				// allow blank lines

				if(aConfigLine.Length > 0) 
				{
					// Every command is sent to the user slot, index 1.
					if(! IndicatorComm.SendCommand(aConfigLine, USRINDEX) )
					{
						// The callback decides whether a failed command aborts; returning false
						// moves on to the next line.
						if(callbackFunc(aConfigLine))	// returns true if we should cancel, otherwise ignore.
							return false;
					}
				}
				// Messages are pumped after each line so the UI stays responsive during a long
				// download.
				Application.DoEvents();
			}

			return true;
		}

		/// <summary>
		/// This method sets the value of an array based on the type of the array.
		/// It is used to shorten the response back from the indicator into the 
		/// </summary>
		/// <param name="dataArray">The array to load data into.</param>
		/// <param name="dataValue">Value string to extract values from.</param>
		/// <param name="command">The command associated with the value.</param>
		private void SetArrayValue(Array dataArray, string dataValue, string command)
		{
			System.Collections.IEnumerator Ie = dataArray.GetEnumerator();
			// The element type is taken from the first element, so the array must be non-empty and
			// of one element type.
			Ie.MoveNext();

			try 
			{
				// Only the listed type names are handled; any other element type leaves the array
				// unchanged.
				switch(Ie.Current.GetType().Name) 
				{
					case "String":
						// Writing to index 1 needs an array of at least two elements; index 0
						// keeps the default.
						dataArray.SetValue(dataValue, USRINDEX);
						break;
					case "Int32":
						// Invariant culture makes "1.5" and "5000" parse the same on any system
						// locale. OverflowException from an out-of-range number is not caught here
						// and reaches the caller.
						dataArray.SetValue(int.Parse(dataValue, CultureInfo.InvariantCulture), USRINDEX);
						break;
					case "Double":
						dataArray.SetValue(double.Parse(dataValue, CultureInfo.InvariantCulture), USRINDEX);
						break;
					case "Boolean":
						dataArray.SetValue(bool.Parse(dataValue), USRINDEX);
						break;
					case "Single":
						dataArray.SetValue(float.Parse(dataValue, CultureInfo.InvariantCulture), USRINDEX);
						break;
				}
			}
			catch(FormatException ex) 
			{
				string msg = command + "=" + dataValue + " - type conversion failed (" + ex.ToString() + ")";
				System.Diagnostics.Trace.WriteLine(msg);
				// The failing name and value travel in DetailedMessage, e.g. "GRADS = abc".
				throw new CommunicationsDataException("", ex){DetailedMessage = command + " = " + dataValue};
			}
		}
		#endregion

		#region Public Overrideables
		/// <summary>
		/// This method directly polls the object's children to ask for the stored configuration data.
		/// </summary>
		/// <returns>configuration string in a predefined format</returns>
		protected internal abstract string GetConfigData();

		///	<summary>
		///	This method (if overridden) loads the factory defaults into the child after load has taken place.
		/// </summary>
		/// <param name="xmlDoc">Reference to the xml file for the config</param>
		/// <returns></returns>
		protected abstract void LoadFactoryDefaults(XmlDocument xmlDoc);

		///	<summary>
		/// Create the children within the given class instance
		/// </summary>
		/// <param name="xmlDoc">Reference to the xml file for the config</param>
		/// <returns></returns>
		protected abstract void CreateMyChildren(XmlDocument xmlDoc);  


		///	<summary>
		///	Get a response from the indicator (GetData/SendCommand) to load this specific child
		///	</summary>
		///	<param name="IndicatorComm">references the indicator comm object</param>
		///	<returns></returns>
		public abstract bool GetFromIndicator(IIndicatorComm IndicatorComm);

		/// <summary>
		/// Loads the child with the contents of the stored string in the database
		/// </summary>
		/// <param name="dicConfig">Reference of the dictionary of command/values to load from</param>
		/// <returns></returns>
		public abstract bool Load(ListDictionary dicConfig);
		#endregion

		#region Public Methods
		///	<summary>
		///	Customized method to return the data that would be shown in the text view
		///	window. This is used rarely - only when a button is not present. 
		///	</summary>
		///	<returns></returns>
		public virtual string GetTextViewData()
		{
			return GetConfigData();
		}

		///	<summary>
		///	This method saves the configuration data in the form of command/value pairs, delimited by
		///	carriage returns, and also embedded comment lines delimited by comment characters - the predefined
		///	format. This method will always reset the UsrDirty flag to false. It returns the string of data.
		///	</summary>
		///	<returns></returns>
		public virtual string Save()
		{
			// The flag is cleared before the text is produced, so a caller that never writes the
			// text still sees the child as clean.
			m_isDirty = false;
			return GetConfigData();
		}


		/// <summary>
		/// This method will transmit the configuartion data of the child to the indicator.
		/// </summary>
		/// <param name="IndicatorComm">reference of the indicator comm object to use for communication</param>
		/// <param name="callbackFunc">callback to notify when an error occurs - stepping function, and return true to stop, etc.</param>
		/// <returns>false if transmit fails due to an error condition (timeouts and communication failures are definitive)</returns>
		public virtual bool SendToIndicator(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
		{
			// IsSending is true only while the text is built, not during transmission.
			m_Sending = true;
			string configLines = GetConfigData();
			m_Sending = false;
			return TransmitParameters(IndicatorComm, callbackFunc, configLines);
		}


		/// <summary>
		/// This method displays the configuration string representation of the object. Basically is calls
		/// the save method as the default format of the string representation.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return GetConfigData();
		}
		#endregion 

		#region Declarations
		private IIndicator m_Indicator;
		private bool m_isDirty = false;
		private bool m_Sending;
		private XmlDocument m_xmlDoc;
		private string m_XPath = "";
		#endregion

		#region Properties

		/// <summary>
		/// allows access to the owner object from the children1
		/// </summary>
		public IIndicator Indicator
		{
			get{return m_Indicator;}
		}

		///	<summary>
		///	This method returns true if the child data has been modified locally and not saved. Overrideable
		///	by the child to provide additional information.
		///	</summary>
		public virtual bool IsDirty
		{
			get{return m_isDirty;}
		}

		///	<summary>
		///	This returns whether or not this child is in the process of downloading to the unit
		///	</summary>
		public virtual bool IsSending
		{
			get {return m_Sending;}
		}
		
		/// <summary>
		/// This method returns the maximum width of the printer output data - for all indicators there
		/// are specific fields in the 590 data (including the heading pattern for pole display) that
		/// can only be displayed a certain number of display, if this does not exist, this method
		/// should return a value of -1 or not be overridden.
		/// </summary>
		public int MaxDataLength
		{
			get {return MAX_CONFIG_DATA_LEN;}
		}

		/// <summary>
		/// This method returns the maximum width of the printer output data - for all indicators there
		/// are specific fields in the 590 data (including the heading pattern for pole display) that
		/// can only be displayed a certain number of display, if this does not exist, this method
		/// should return a value of -1 or not be overridden.
		/// </summary>
		public int MaxPrintLength
		{
			get {return MAX_PRINTOUT_LEN;}
		}

		/// <summary>
		/// This method returns the maximum weight value supported by the child for simplicity in check processing
		/// </summary>
		public int MaxWeightValue
		{
			get{return MAX_WEIGHT_VALUE;}
		}

		#endregion
	}
}
