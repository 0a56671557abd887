// From 047_EVTADORRevolutionrev320isplus/src/IndicatorChildBase.cs, namespace renamed: the v2.04 data classes derive from it and no rev320 part holds it.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using System.Windows.Forms;
using System.Diagnostics;
using System.Globalization;

namespace EVTADOR.Revolution.rev320.v204
{
	/// <summary>
	/// Base for the configuration data classes. Each instance reads its command metadata from the
	/// XML document under m_xpath and builds its configuration text through GetConfigData, which
	/// Save, ToString, GetTextViewData and SendToIndicator all share.
	/// </summary>
	public abstract class IndicatorChildBase
	{
		public readonly int DEFINDEX;
		/// <summary>
		/// SetArrayValue writes every parsed value into this slot, so any array passed to the
		/// loaders needs at least two elements.
		/// </summary>
		public readonly int USRINDEX = 1;
		private bool m_isDirty = false;
		private XmlDocument m_xmlDoc = null;
		string m_xpath = "";
        private IIndicator m_indicator = null;
		private bool m_sending = false;

        private const int MAX_CONFIG_DATA_LEN = 10000;
        private const int MAX_PRINTOUT_LEN = 2000;
        private const int MAX_WEIGHT_VALUE = 999999;

		protected IndicatorChildBase(XmlDocument xmlDoc, string xpath, IIndicator indicator)
		{
			// The fields are set before the two abstract calls below, so overrides can already use
			// GetDefaultValue, GetHRValue and GetMRValue. A derived constructor's body has not run
			// yet when they are called.
			m_xmlDoc = xmlDoc;
			m_xpath = xpath;
			m_indicator = indicator;
			CreateMyChildren(xmlDoc);
			LoadFactoryDefaults(xmlDoc);
		}

		protected internal virtual string ObjectName()
		{
			return this.GetType().Name;
		}
		protected internal abstract string GetConfigData();
		protected internal TextList CreateTextList(string command)
		{
            // The human-readable list comes from GetHRValue, which falls back to the
            // machine-readable values when HRvalues is empty.
            return new TextList(GetHRValue(command), GetMRValue(command));
		}

		protected virtual string GetDefaultValue(string parameter)
		{
			if (parameter != null && parameter != string.Empty)
			{
				// The query looks for the named EDPcmd under m_xpath. A missing node, or a null or
				// empty parameter, gives an empty string.
				XmlNode attrib = m_xmlDoc.SelectSingleNode(m_xpath + "/EDPcmd[@name='" + parameter + "']/DefValue");
				if (attrib != null)
				{
					return attrib.InnerText;
				}
			}
			return "";
		}
        protected virtual string GetHRValue(string parameter)
        {
            if (parameter != null && parameter != string.Empty)
            {
                XmlNode attrib = m_xmlDoc.SelectSingleNode(m_xpath + "/EDPcmd[@name='" + parameter + "']/HRvalues");
                if (attrib != null)
                {
                    // For example, an empty HRvalues element with MRvalues "0 1" returns "0 1",
                    // while a missing HRvalues element returns "".
                    if (attrib.InnerText.Length == 0)
                    {
                        return GetMRValue(parameter);
                    }
                    else
                        return attrib.InnerText;
                }
            }
            return "";
        }

        protected virtual string GetMRValue(string parameter)
        {
            if (parameter != null && parameter != string.Empty)
            {
                XmlNode attrib = m_xmlDoc.SelectSingleNode(m_xpath + "/EDPcmd[@name='" + parameter + "']/MRvalues");
                if (attrib != null)
                {
                    return attrib.InnerText;
                }
            }
            return "";
        }

		protected abstract void CreateMyChildren(XmlDocument xmlDoc);

		protected abstract void LoadFactoryDefaults(XmlDocument xmlDoc);

		protected virtual bool TransmitParameters(IIndicatorComm comm, DownloadErrorHandlerCallback callback, string configLines)
		{
            // Line feeds are dropped and the text is split on carriage returns. For "A\r\nB\r\n"
            // this gives A, B and an empty last element, and the loop runs for i = 0 and 1,
            // sending A and B.
            configLines = configLines.Replace("\n", "");
            string[] commandLine = configLines.Split('\r');

			for (int i = 0 ; i < commandLine.GetUpperBound(0) ; i++)
			{
				string command = commandLine[i].Trim();
				if (command.Length > 0)
				{
					// On a refusal the callback decides: true aborts the whole transfer with
					// false, and false goes on to the next line.
					if (!comm.SendCommand(command, 10))
					{
						if (callback(command) == true)
							return false;
					}
				}
				//Keep GUI functioning:
				if (i % 10 == 0)
					Application.DoEvents();
			}
			return true;
		}

		protected bool IsValidResponse(string indicatorResponse)
		{
			// A reply is rejected when it is empty or starts with "??". A null reply throws.
			return (indicatorResponse.Length > 0 && !(indicatorResponse.StartsWith("??")));
		}
		protected virtual void MarkAsDirty()
		{
			m_isDirty = true;
		}

		protected void LoadParmValueArray(IIndicatorComm comm, string command, Array array)
		{
			// The command is sent raw with CR LF appended and the trimmed reply is kept. The extra
			// "\r" that follows is sent whatever the reply was.
			command += "\r\n";
			string dataValue = comm.SendRawCommand(command, false, true).Trim();
			comm.SendCommand("\r");
			if (IsValidResponse(dataValue))
			{
				// An invalid reply leaves the array unchanged.
				SetArrayValue(array, dataValue, command);
			}
		}

		protected void LoadParmValueArray(ListDictionary dictionary, TextList list, string command, Array array)
		{
			try
			{
				// ListDictionary returns null for a missing key, so ToString throws and the catch
				// below only traces it, leaving the array unchanged.
				string dataValue = dictionary[command].ToString().Trim();
				if(list != null)
				{
					// With a list, the value is stored only when IsMachineReadablePresent accepts
					// it. Without a list it is stored as is.
					if (list.IsMachineReadablePresent(dataValue))
					{
						SetArrayValue(array, dataValue, command);
					}
				}
				else
				{
					SetArrayValue(array, dataValue, command);
				}
			}
			catch (NullReferenceException ex)
			{
				Trace.WriteLine(command + " not found in dictionary (" + ex.ToString() + ")");
			}
		}

		private void SetArrayValue(Array dataArray, string dataValue, string command)
		{
			// The target type is taken from the first element's runtime type, and types not listed
			// leave the array unchanged. For example, an int array {5, 5} given "12" becomes {5,
			// 12}.
			System.Collections.IEnumerator enumerator = dataArray.GetEnumerator();
			enumerator.MoveNext();
			try
			{
				switch (enumerator.Current.GetType().Name)
				{
					case "String":
						dataArray.SetValue(dataValue, USRINDEX);
						break;
					case "Int32":
						// Numbers parse in the invariant culture, so "1.5" reads the same on every
						// PC. Boolean.Parse takes "true" or "false" in any case.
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
			catch (FormatException ex)
			{
                Trace.WriteLine(command + "=" + dataValue + " - type conversion failed (" + ex.ToString() + ")");
				// A parse failure is traced, then rethrown as CommunicationsDataException with
				// "command = value" in DetailedMessage.
				CommunicationsDataException commDataException = new CommunicationsDataException("", ex);
                commDataException.DetailedMessage = command + " = " + dataValue;
                throw commDataException;
			}
		}

		public virtual string GetTextViewData()
		{
			return GetConfigData();
		}

		public virtual string Save()
		{
			// The dirty flag is cleared before the text is built.
			m_isDirty = false;
			return GetConfigData();
		}

		public virtual bool IsDirty
		{
			get { return m_isDirty; }
		}

		public virtual bool SendToIndicator(IIndicatorComm comm, DownloadErrorHandlerCallback callback)
		{
			// IsSending is true only while GetConfigData runs for a transfer, so overrides can
			// tell a send apart from a save or a display.
			m_sending = true;
			string localConfig = GetConfigData(); // we want to transmit what the customer sees
			m_sending = false;
			return TransmitParameters(comm, callback, localConfig);
		}

		public abstract bool Load(ListDictionary dictionary);
		public abstract bool GetFromIndicator(IIndicatorComm comm);

		public override string ToString()
		{
			return GetConfigData();
		}

		internal virtual void MarkAsNotDirty()
		{
			m_isDirty = false;
		}

		public static int MaxDataLength
		{
			get { return MAX_CONFIG_DATA_LEN;}
		}

		public static int MaxPrintLength
		{
			get {return MAX_PRINTOUT_LEN;}
		}

		public int MaxWeightValue
		{
			// This is the same 999999 ceiling the calibration wizard applies to its test weight.
			get {return MAX_WEIGHT_VALUE;}
		}

        public IIndicator Indicator
        {
            get { return m_indicator; }
        }

		public virtual bool IsSending
		{
			get { return m_sending; }
		}
	}
}
