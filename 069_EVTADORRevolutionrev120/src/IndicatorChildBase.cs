/*
 * Serves as the base for one configuration section of an indicator. It reads defaults and value
 * lists from an XML document under a given XPath, tracks a dirty flag, raises DataChanged, and
 * renders its settings as text lines through the subclass's GetConfigData. Save, ToString,
 * GetTextViewData and SendToIndicator all produce their output through GetConfigData.
 * SendToIndicator raises IsSending only while rendering, so the override can tell a download from
 * a save or display; it then sends each non-empty line as a command. Values read from the
 * indicator or from a loaded dictionary are parsed into slot USRINDEX of a caller-supplied array.
 */
using System;
using System.Collections.Specialized;
using System.Xml;
using System.Diagnostics;
using System.Windows.Forms;
using System.Globalization;

namespace EVTADOR.Revolution.rev120
{

	public abstract class IndicatorChildBase
	{
		/// <summary>
		/// Set by MarkAsDirty and cleared by Save and MarkAsNotDirty.
		/// </summary>
		private bool m_isDirty;
		private const int MAX_CONFIG_DATA_LEN = 10000;
		private const int MAX_PRINTOUT_LEN = 2000;
		private const int MAX_WEIGHT_VALUE = 999999;
		private XmlDocument m_xmlDoc;
		/// <summary>
		/// Prefix for every EDPcmd lookup in GetDefaultValue, GetHRValue and GetMRValue.
		/// </summary>
		private string m_XPath="";
		private EVTADOR.Revolution.Interfaces.IIndicator m_Indicator;
		/// <summary>
		/// True only while SendToIndicator is rendering GetConfigData, and exposed through
		/// IsSending.
		/// </summary>
		private bool m_Sending;

		/// <summary>
		/// Slot indexes into the arrays that SetArrayValue fills; only USRINDEX is written in this
		/// class.
		/// </summary>
		public readonly int DEFINDEX = 0;
		public readonly int USRINDEX = 1;

		/// <summary>
		/// What ends each config and print line, and what stands between a printed setting's name
		/// and its value (CommData writes with them).
		/// </summary>
		protected const string CRLF = "\r\n";
		protected const string COLON = ": ";

		// **********************************************************************************************
		//	Initialization routines
		// **********************************************************************************************
		protected IndicatorChildBase(XmlDocument xmlDoc, string XPath, EVTADOR.Revolution.Interfaces.IIndicator indicator)
		{
			m_xmlDoc = xmlDoc;
			m_XPath = XPath;
			m_Indicator = indicator;

			// These virtual calls run the subclass overrides before the subclass constructor body,
			// so the overrides cannot rely on state set there; children are created before
			// defaults are loaded.
			CreateMyChildren(xmlDoc);
			LoadFactoryDefaults(xmlDoc);
		}

		// **********************************************************************************************
		//		Abstract routines
		// **********************************************************************************************
		protected internal abstract string GetConfigData();
		protected abstract void CreateMyChildren(XmlDocument xmlDoc);
		protected abstract void LoadFactoryDefaults(XmlDocument xmlDoc);

		public abstract bool Load(ListDictionary dicConfig);
		public abstract bool GetFromIndicator(EVTADOR.Revolution.Interfaces.IIndicatorComm IndicatorComm);

		protected internal virtual string ObjectName()
		{
			return this.GetType().Name;
		}

		// **********************************************************************************************
		//		Initialization routines
		// **********************************************************************************************
		protected virtual string GetDefaultValue(string Parameter)
		{
			try
			{
				// With path "X" and Parameter "Unit" the query is
				// "X/EDPcmd[@name='Unit']/DefValue"; if no node matches, reading InnerText of the
				// null result throws, and the catch returns "".
				XmlNode DefValueItem = m_xmlDoc.SelectSingleNode(
						String.Format("{0}/EDPcmd[@name='{1}']/DefValue", m_XPath, Parameter));
				return DefValueItem.InnerText;
			}
			catch (Exception exc)
			{
				Trace.WriteLine(exc.ToString());
				return "";
			}
		}

		protected virtual string GetHRValue(string Parameter)
		{
			try
			{
				XmlNode HRvalueItem = m_xmlDoc.SelectSingleNode(
					String.Format("{0}/EDPcmd[@name='{1}']/HRvalues", m_XPath, Parameter));
				// A blank HRvalues node falls back to MRvalues, so callers still get a list when
				// no human-readable one exists.
				if (HRvalueItem.InnerText.Length == 0)
				{
					// if this is blank, get the MRvalues instead
					return GetMRValue(Parameter);
				}
				else
				{
					return HRvalueItem.InnerText;
				}
			}
			catch (Exception exc)
			{
				Trace.WriteLine(exc.ToString());
				return "";
			}
		}

		protected virtual string GetMRValue(string Parameter)
		{
			try
			{
				XmlNode MRvalueItem = m_xmlDoc.SelectSingleNode(
					String.Format("{0}/EDPcmd[@name='{1}']/MRvalues", m_XPath, Parameter));
				return MRvalueItem.InnerText;
			}
			catch (Exception exc)
			{
				Trace.WriteLine(exc.ToString());
				return "";
			}
		}

		// **********************************************************************************************
		[System.NonSerialized]
		private DataChangedEventHandler DataChangedEventHandlerDelegate = null;
		public class DataChangedEventArgs: EventArgs
		{
			public readonly string propertyName;

			public DataChangedEventArgs(string propertyName) 
			{
				this.propertyName = propertyName;
			}
		}
		public delegate void DataChangedEventHandler(object sender, DataChangedEventArgs args);
		/// <summary>
		/// Explicit accessors route subscribers into the private delegate, which OnDataChanged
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

		// **********************************************************************************************
		//		Public methods
		// **********************************************************************************************
		public virtual string GetTextViewData()
		{
			return GetConfigData();
		}

		public virtual string Save()
		{	
			// The flag is cleared before rendering, so the section counts as clean even if
			// GetConfigData then throws.
			m_isDirty = false;
			return GetConfigData();
		}

		public virtual bool SendToIndicator(EVTADOR.Revolution.Interfaces.IIndicatorComm IndicatorComm
			, DownloadErrorHandlerCallback callbackFunc)
		{
			// The flag wraps only the rendering, not the transmission that follows.
			m_Sending = true;
			string configLines = GetConfigData();
			m_Sending = false;
			return TransmitParameters(IndicatorComm, callbackFunc, configLines);
		}

		protected virtual bool TransmitParameters(EVTADOR.Revolution.Interfaces.IIndicatorComm IndicatorComm
			, DownloadErrorHandlerCallback callbackFunc, string configLines)
		{
			char delim1 = (char)13;
			char delim2 = (char)10;
			// LF is turned into CR before splitting on CR, so "A\r\nB" becomes "A\r\rB" and splits
			// into ["A","","B"]; the empty element is skipped below.
			configLines = configLines.Replace(delim2, delim1);
			string [] lines = configLines.Split(delim1);
			// The last element, text after the final line break, is sent too.
			for (int i = 0; i <= lines.GetUpperBound(0); i++)
			{
				String parm = lines[i].Trim();
				if (parm.Length > 0)
				{
					if (! IndicatorComm.SendCommand(parm))
					{
						// The callback decides the outcome: true aborts the whole download and
						// returns false, while false skips the failed line and continues.
						if (callbackFunc(parm))
						{
							return false;
						}
					}
				}
				// Runs after every element, blank ones included, so the UI keeps processing
				// messages during a long download.
				Application.DoEvents();
			}
			return true;
		}

		// **********************************************************************************************
		//		Methods
		// **********************************************************************************************
		protected void LoadParmValueArray(EVTADOR.Revolution.Interfaces.IIndicatorComm IndicatorComm, string command, Array array)
		{
			string data;

			// Get it from the indicator
			data = IndicatorComm.GetData(command, false, true).Trim();

			// Now load the dictionary with the parameter data
			if (IsValidResponse(data))
			{
				// Only a non-empty response not starting with "??" is stored; otherwise the array
				// keeps its previous value.
				SetArrayValue(array, data, command);
			}
		}

		protected void LoadParmValueArray(ListDictionary dicConfig, EVTADOR.Revolution.Library.TextList list, string command, Array array)
		{
			try
			{
				// A missing key gives null, so ToString throws a NullReferenceException that the
				// catch below logs, leaving the array unchanged.
				string data = dicConfig[command].ToString().Trim(); 

				if (list != null)
				{
					// With a list, a value is stored only if the list reports it as present;
					// otherwise it is dropped without a message.
					if (list.IsMachineReadablePresent(data))
						SetArrayValue(array, data, command);
				}
				else
				{
					SetArrayValue(array, data, command);
				}
			}
			catch (NullReferenceException exc)
			{
				Trace.WriteLine(String.Format("{0} not found in dictionary ({1})", command, exc));
			}
		}

		private void SetArrayValue(Array dataArray, string dataValue, string command)
		{
			System.Collections.IEnumerator arrayEnumerator = dataArray.GetEnumerator();
			// The type of the first element chooses the parser, so the array needs a non-null
			// element before this call.
			arrayEnumerator.MoveNext();
			try
			{
				// Element types other than these five are left untouched with no error.
				switch (arrayEnumerator.Current.GetType().Name)
				{
					case "String":
						dataArray.SetValue(dataValue, this.USRINDEX);
						break;
					case "Int32":
						// Invariant culture makes "1.5" parse the same under every locale.
						dataArray.SetValue(Int32.Parse(dataValue, CultureInfo.InvariantCulture),this.USRINDEX);
						break;
					case "Double":
						dataArray.SetValue(Double.Parse(dataValue, CultureInfo.InvariantCulture),this.USRINDEX);
						break;
					case "Boolean":
						// Boolean.Parse accepts "True" or "False" in any letter case; anything
						// else goes to the FormatException handler.
						dataArray.SetValue(Boolean.Parse(dataValue),this.USRINDEX);
						break;
					case "Single":
						dataArray.SetValue(Single.Parse(dataValue, CultureInfo.InvariantCulture),this.USRINDEX);
						break;
				}
			}
			catch (FormatException exc)
			{
				// A failed parse is rethrown as CommunicationsDataException with a "command =
				// value" detail, so callers see which setting failed.
				Trace.WriteLine(String.Format("{0}={1} - type conversion failed ({2})", command, dataValue, exc));
				throw new EVTADOR.Revolution.Library.CommunicationsDataException("", exc)
				{ DetailedMessage = String.Format("{0} = {1}", command, dataValue) };
			}
		}

		// **********************************************************************************************
		//		Overrides the ToString
		// **********************************************************************************************
		public override string ToString()
		{
			return GetConfigData();
		}

		// **********************************************************************************************
		//		Properties
		// **********************************************************************************************
		protected void MarkAsDirty()
		{
			m_isDirty = true;
			// Every call raises DataChanged with an empty property name, even if the section was
			// already dirty.
			OnDataChanged(new DataChangedEventArgs(""));
		}

		protected void MarkAsNotDirty()
		{
			m_isDirty = false;
		}

		protected bool IsValidResponse(string IndicatorResponse)
		{
			// "" and anything starting "??", such as "??E", are rejected, while "12" is accepted.
			return (IndicatorResponse.Length>0 && !(IndicatorResponse.StartsWith("??")));
		}

		public virtual bool IsDirty
		{
			get { return m_isDirty; }
		}
		
		public int MaxDataLength
		{
			get { return MAX_CONFIG_DATA_LEN; }
		}
		
		public int MaxPrintLength
		{
			get { return MAX_PRINTOUT_LEN; }
		}

		public int MaxWeightValue
		{
			get { return MAX_WEIGHT_VALUE; }
		}

		public EVTADOR.Revolution.Interfaces.IIndicator Indicator
		{
			get { return m_Indicator; }
		}

		public virtual bool IsSending
		{
			get { return m_Sending; }
		}

		protected virtual void OnDataChanged(DataChangedEventArgs e)
		{ 
			// Skipped when no handler is subscribed, so marking a section dirty with no listeners
			// raises nothing.
			if (DataChangedEventHandlerDelegate != null)
				DataChangedEventHandlerDelegate(this, e);
		}

	}
}
