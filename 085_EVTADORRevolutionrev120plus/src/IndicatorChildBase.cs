using System;
using System.Xml;
using System.Collections;
using System.Collections.Specialized;
using System.Diagnostics;
using EVTADOR.Revolution.Interfaces;
using System.Globalization;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev120plus
{
	/// <summary>
	/// This is the base object for all multi-setting objects.
	/// </summary>
	/// <remarks>
	/// This object and objects that derive from it define the specific user-level 
	/// data storage implementation and data validation rules.
	/// </remarks>
	public abstract class IndicatorChildBase
	{
		#region "Public Events"
		/// <summary>
		/// Invoked each time OnDataChanged raises an event.
		/// </summary>
		[NonSerialized] private DataChangedEventHandler DataChangedEventHandlerDelegate;
		public delegate void DataChangedEventHandler(object sender, DataChangedEventArgs args);
		#endregion
		#region "Nested Types"
		public class DataChangedEventArgs : EventArgs
		{
			public readonly string propertyName;
			
			public DataChangedEventArgs(string propertyName)
			{
				this.propertyName = propertyName;
			}
		}
		#endregion

        #region Constants
        /// <summary>
        /// Value arrays hold the default at DEFINDEX (0) and the user value at USRINDEX (1), so
        /// they need at least two elements.
        /// </summary>
        public readonly int DEFINDEX = 0;

        private const int MAX_CONFIG_DATA_LEN = 10000;
        private const int MAX_PRINTOUT_LEN = 2000;
        private const int MAX_WEIGHT_VALUE = 999999;
        
        // array indexes:
        public readonly int USRINDEX = 1;
        #endregion
		
		private bool m_isDirty = false;
		private string m_XPath = "";
		private XmlDocument m_xmlDoc;
		
		private IIndicator m_Indicator;
		private bool m_Sending = false;

        protected IndicatorChildBase(
				XmlDocument xmlDoc,
				string XPath,
				IIndicator indicator)
		{
			m_xmlDoc = xmlDoc;
			m_XPath = XPath;
			m_Indicator = indicator;

			// These virtual calls run inside the base constructor. Derived field initializers have
			// run, but derived constructor bodies have not, so overrides must not depend on state
			// set there.
			CreateMyChildren(xmlDoc);

			// Children are created before the defaults are loaded into them.
			LoadFactoryDefaults(xmlDoc);
		}
		
		#region "Public methods"
		/// <summary>
		/// Sends the configuration data of this child to the indicator.
		/// </summary>
		/// <param name="IndicatorComm">The communications control.</param>
		/// <param name="callbackFunc">Called for each line the indicator rejects.</param>
		/// <returns>True if all lines were sent, false if the transfer was aborted.</returns>
		public virtual bool SendToIndicator(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
		{
			bool output;
			// m_Sending is true only while GetConfigData builds the text, not during transmission.
			// IsSending reports only that window.
			m_Sending = true;
			string Configuration = GetConfigData();
			m_Sending = false;
			if (TransmitParameters(IndicatorComm, callbackFunc, Configuration)) 
			{
				output = true;
			} 
			else 
			{
				output = false;
			}
			return output;
		}

		/// <summary>
		/// Custom ToString method meant to be overriden with an implementation that give sthe user 
		/// a idea of the content of the object.
		/// </summary>
		/// <returns>The configuration data.</returns>
		public override string ToString()
		{
			return GetConfigData();
		}
		
		/// <summary>
		/// Returns the transmission method name.
		/// </summary>
		protected internal virtual string ObjectName()
		{
			return this.GetType().Name;
		}

		#endregion
		
		#region "Protected Methods"

		/// <summary>
		/// Retrieves the specified default value from the XML Data File.
		/// </summary>
		/// <param name="command">The 120 serial command of the desired field.</param>
		/// <returns>Default value.</returns>
		protected virtual string GetDefaultValue(string command)
		{
			try
			{
				// The command is placed inside single quotes in the XPath. A missing node throws
				// NullReferenceException, which is caught, and string.Empty is returned.
				string Xpath = m_XPath + "/EDPcmd[@name='" + command + "']/DefValue";
				return m_xmlDoc.SelectSingleNode(Xpath).InnerText;
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.ToString());
				return string.Empty;;
			}
		}

		/// <summary>
		/// Gets high-resolution value from the XML file
		/// </summary>
		/// <param name="command">indicator command</param>
		/// <returns>The high-resolution values, or the medium-resolution values if none are given.</returns>
		protected virtual string GetHRValue(string command)
		{
			try
			{
				string Xpath = m_XPath + "/EDPcmd[@name='" + command + "']/HRvalues";
				XmlNode hrValues = m_xmlDoc.SelectSingleNode(Xpath);
				// An empty HRvalues element falls back to the MR values. A missing HRvalues node
				// throws, and string.Empty is returned instead.
				if (hrValues.InnerText.Length == 0)
				{
					return GetMRValue(command);
				}
				else
				{
					return hrValues.InnerText;
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.ToString());
				return string.Empty;
			}
		}
		
		/// <summary>
		/// Gets medium-resolution value from the XML file
		/// </summary>
		/// <param name="command">indicator command</param>
		/// <returns>The medium-resolution values.</returns>
		protected virtual string GetMRValue(string command)
		{
			try
			{
				string Xpath = m_XPath + "/EDPcmd[@name='" + command + "']/MRvalues";
				return m_xmlDoc.SelectSingleNode(Xpath).InnerText;
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.ToString());
				return string.Empty; ;
			}
		}

		/// <summary>
		/// Should be overriden by derived classes
		/// </summary>
		/// <returns>The configuration data.</returns>
		public virtual string GetTextViewData()
		{
			return GetConfigData();
		}

		/// <summary>
		/// Queries an IIndicator for a single parameter
		/// </summary>
		/// <param name="IndicatorComm"><see cref="EVTADOR.Revolution.Interfaces.IIndicatorComm">IIndicatorComm</see>-implementing ActiveX</param>
		/// <param name="command">indicator command</param>
		/// <param name="array">The array to store the query data in</param>
		protected void LoadParmValueArray(IIndicatorComm IndicatorComm, string command, Array array)
		{
			// An empty response or one starting with "??" leaves the array unchanged.
			string parmValue = IndicatorComm.GetData(command, false, true).Trim();
				
			if (IsValidResponse(parmValue))
			{
				SetArrayValue(array, parmValue, command);
			}
		}
		
		/// <summary>
		/// Loads data from a dictionary into the specified array
		/// </summary>
		protected void LoadParmValueArray(ListDictionary dicConfig, TextList list, string command, Array array)
		{
			try
			{
				// A missing keyword makes the indexer return null, and ToString then throws
				// NullReferenceException, which is logged. Other exceptions, such as
				// CommunicationsDataException from SetArrayValue, propagate.
				string parmValue = dicConfig[command].ToString().Trim();
				if (list != null)
				{
					// When a list is given, only values it knows as machine-readable are stored.
					// Other values are dropped without notice.
					if (list.IsMachineReadablePresent(parmValue))
					{
						SetArrayValue(array, parmValue, command);
					}
				}
				else
				{
					SetArrayValue(array, parmValue, command);
				}
			}
			catch (NullReferenceException ex)
			{
				Trace.WriteLine(command + " not found in dictionary (" + ex.ToString() + ")");
			}
		}

		/// <summary>
		/// Returns all machine-readable data for this child, equal to what would be returned by the transmitted commands for that data
		/// </summary>
		public virtual string Save()
		{
			// The dirty flag is cleared before the text is built, so a child counts as clean once
			// its data has been collected for a file.
			m_isDirty = false;
			return GetConfigData();
		}

		protected void MarkAsDirty()
		{
			m_isDirty = true;
			// An empty property name means the change is not tied to one property.
			OnDataChanged(new DataChangedEventArgs(String.Empty));
			
		}
		
		protected void MarkAsNotDirty()
		{
			m_isDirty = false;
		}

		#endregion
		
		#region "Methods meant to be overriden"

		/// <summary>
		/// Loads all machine-readable info for this child, equal to what would be returned by the transmitted commands for that data
		/// </summary>
		public abstract bool Load(ListDictionary dicConfig);

		/// <summary>
		/// Gets configuration data from indicator
		/// </summary>
		/// <param name="IndicatorComm"><see cref="EVTADOR.Revolution.Interfaces.IIndicatorComm">IIndicatorComm</see>-implementing ActiveX</param>
		/// <returns>True on success.</returns>
		public abstract bool GetFromIndicator(IIndicatorComm IndicatorComm);
		
		#endregion

		/// <summary>
		/// Raises the DataChanged event.
		/// </summary>
        protected virtual void OnDataChanged(DataChangedEventArgs e)
        {
            if (DataChangedEventHandlerDelegate != null)
            {
                DataChangedEventHandlerDelegate(this, e);
            }
        }
		
		#region "Protected methods meant to be overriden"

        protected internal abstract string GetConfigData();
		protected abstract void CreateMyChildren(XmlDocument xmlDoc);
		protected abstract void LoadFactoryDefaults(XmlDocument xmlDoc);
		#endregion


        #region "Private Methods"
        /// <summary>
        /// Attempts to send the configuration lines to the indicator.
        /// </summary>
        /// <param name="IndicatorComm">The communications control.</param>
        /// <param name="callbackFunc">Called for each line the indicator rejects; returning true aborts the transfer.</param>
        /// <param name="configLines">The carriage-return-separated configuration lines.</param>
        /// <returns>True if the transfer was not aborted.</returns>
		protected virtual bool TransmitParameters(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc, string configLines)
		{
			char LineSeparater = '\r';
		    char Eliminator = '\n';

		    configLines = configLines.Replace(Eliminator, LineSeparater);

		    string[] ConfigArray = configLines.Split(LineSeparater);

		    for (int index=0; index <= ConfigArray.GetUpperBound(0); ++index )
			{
				string dataLine = ConfigArray[index].Trim();

				if (dataLine.Length > 0)
				{
					// The callback runs only for a rejected line. Returning true from it aborts
					// the remaining lines.
					if (!IndicatorComm.SendCommand(dataLine) &&
						callbackFunc(dataLine))
					{
						return false;
					}
				}
				// DoEvents keeps the UI responsive between lines, which lets other UI events run
				// during the transfer.
				System.Windows.Forms.Application.DoEvents();
			}
			return true;
		}

		/// <summary>
		/// Associates a machine-readable XML File value to its respective element in the applicable destination array 
		/// </summary>
		/// <param name="dataArray">an array to be refreshed by the dataValue</param>
		/// <param name="dataValue">Value to be asscoiated with an index in the array refreshed based on a determined functionality group</param>
		/// <param name="command">The XML Document keyword passed to retrieve the value from</param>
		private void SetArrayValue(Array dataArray, string dataValue, string command)
		{
			IEnumerator enumeration = dataArray.GetEnumerator();
			// The runtime type of the first element decides the conversion. On an empty array,
			// Current throws InvalidOperationException. Element types not listed leave the array
			// unchanged.
			enumeration.MoveNext();
			try 
			{
		    	switch (enumeration.Current.GetType().Name) 
				{
					case "String": 
						dataArray.SetValue(dataValue, USRINDEX);
						break;
					case "Int32": 
						// The invariant culture makes "1.5" parse the same way on every system
						// locale.
						dataArray.SetValue(Int32.Parse(dataValue, CultureInfo.InvariantCulture), USRINDEX);
						break;
					case "Double": 
						dataArray.SetValue(Double.Parse(dataValue, CultureInfo.InvariantCulture), USRINDEX);
						break;
					case "Boolean": 
						dataArray.SetValue(Boolean.Parse(dataValue), USRINDEX);
						break;
					case "Single": 
						dataArray.SetValue(Single.Parse(dataValue, CultureInfo.InvariantCulture), USRINDEX);
						break;
				}
			}
			catch (FormatException fe)
			{
				Trace.WriteLine(command + "=" + dataValue + " - type conversion failed (" + fe.ToString() + ")");
				// Only FormatException is wrapped. OverflowException, for example from a value
				// beyond Int32 range, propagates unchanged.
				throw new CommunicationsDataException("", fe){DetailedMessage = command + " = " + dataValue};
			}
		}

        /// <summary>
        /// Identifies whether the response from the communications was an error
        /// </summary>
        /// <param name="IndicatorResponse">The response of the indicator.</param>
        /// <returns>True if the response is not empty and not an error.</returns>
        protected bool IsValidResponse(string IndicatorResponse)
        {
            bool output = false;

            if (IndicatorResponse.Length > 0)
            {
                // A reply beginning with "??" is the indicator's error reply. An empty reply is
                // also treated as invalid.
                output = !IndicatorResponse.StartsWith("??");
            }
            
            return output;
        }
        #endregion

		#region "Public Properties"
		/// <summary>
		/// Indicates whether the data has changed since the last save.
		/// </summary>
		public virtual bool IsDirty
		{
			get
			{
				return m_isDirty;
			}
		}

		/// <summary>
		/// Returns the maximum length for a config string of this object.
		/// </summary>
		public int MaxDataLength
		{
			get
			{
				return MAX_CONFIG_DATA_LEN;
			}
		}
		
		/// <summary>
		/// Returns the maximum printout length.
		/// </summary>
		public int MaxPrintLength
		{
			get
			{
				return MAX_PRINTOUT_LEN;
			}
		}
		
		/// <summary>
		/// Returns the maximum value that the scales can contain.
		/// </summary>
		public int MaxWeightValue
		{
			get
			{
				return MAX_WEIGHT_VALUE;
			}
		}

		/// <summary>
		/// Gets the indicator for which the instance is derived.
		/// </summary>
		public IIndicator Indicator
		{
			get
			{
				return m_Indicator;
			}
		}
		
		/// <summary>
		/// Gets whether the task is sending commands to Indicator or not
		/// </summary>
		public virtual bool IsSending
		{
			get
			{
				return m_Sending;
			}
		}
		#endregion

		#region "Data Change Event declaration"
		/// <summary>
		/// Explicit accessors route subscriptions to the private delegate, which OnDataChanged
		/// invokes.
		/// </summary>
		public event DataChangedEventHandler DataChanged
		{
			add
			{
				DataChangedEventHandlerDelegate += value;
			}
			remove
			{
				DataChangedEventHandlerDelegate -= value;
			}
		}

		#endregion

	}
}
