using System;
using System.Windows.Forms;
using System.Xml;
using System.Collections.Generic;
using System.Globalization;
using System.Diagnostics;
using System.Text;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev1280.v308.cyleDex
{
    /// ***********************************************************************************
    /// <summary>
    ///     Base class for opening the Indicator file and parsing the EDPcmd nodes
    /// </summary>
    /// ***********************************************************************************
    public abstract class IndicatorChildBase
    {
        public readonly int DefaultIndex = 0;
        public readonly int UserIndex = 1;
        private const int MAX_CONFIG_DATA_LEN = 10000;
        private const int MAX_PRINTOUT_LEN = 2000;
        private const int MAX_WEIGHT_VALUE = 999999;
        private readonly Indicator m_indicator;
        private readonly XmlDocument m_xmlDoc;
        private readonly string m_xPath;

        [NonSerialized]
        private DataChangedEventHandler m_dataChangedEventHandlerDelegate;

        private bool m_isDirty;
        private bool m_sending;

        /// <summary>
        /// This is used to provide text that will be placed in the output file
        /// </summary>
        /// <param name="savingToFile">true when saving to a file</param>
        /// <returns></returns>
        protected internal abstract string GetConfigData(bool savingToFile);

        protected abstract void CreateMyChildren(XmlDocument xmlDoc);

        protected abstract void LoadFactoryDefaults(XmlDocument xmlDoc);

        public abstract bool Load(Dictionary<string, string> dicConfig);

        public abstract bool GetFromIndicator(IIndicatorComm indicatorComm);

        /// ***********************************************************************************
        /// <summary>
        ///         Gets called to map or find the XML node that contains
        ///         the child settings
        /// </summary>
        /// <param name="xmlDoc">XML document with the factory related data in it</param>
        /// <param name="xPath">string xPath of this particular instance</param>
        /// ***********************************************************************************
        protected IndicatorChildBase(XmlDocument xmlDoc, string xPath, Indicator indicator)
        {
            m_xmlDoc = xmlDoc;
            m_xPath = xPath;
            m_indicator = indicator;

            // allow inherited classes to have their m_children created
            CreateMyChildren(xmlDoc);

            // get the values associated with this particular model
            LoadFactoryDefaults(xmlDoc);
        }

        protected internal virtual string ObjectName()
        {
            return (GetType().Name);
        }

        /// <summary>
        /// get the default value for the given property
        /// </summary>
        /// <param name="parameter">string containing the command</param>
        /// <returns>default value as a string</returns>
        protected virtual string GetDefaultValue(string parameter)
        {
            var sRetVal = "";
            try
            {
                var xmlNode = m_xmlDoc.SelectSingleNode(m_xPath + "/EDPcmd[@name='" + parameter + "']/DefValue");
                if (xmlNode != null)
                    sRetVal = xmlNode.InnerText;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
            return sRetVal;
        }

        protected internal virtual string GetCalibrationData()
        {
            return String.Empty;
        }

        protected virtual string GetHumanReadableValue(string parameter)
        {
            var sRetVal = "";
            try
            {
                var xmlNode = m_xmlDoc.SelectSingleNode(m_xPath + "/EDPcmd[@name='" + parameter + "']/HRvalues");
                if (xmlNode != null)
                {
                    sRetVal = xmlNode.InnerText.Length == 0
                        ? GetMachineReadableValue(parameter)
                        : xmlNode.InnerText;
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
            return sRetVal;
        }

        protected virtual string GetMachineReadableValue(string parameter)
        {
            var sRetVal = "";
            try
            {
                var xmlNode =
                    m_xmlDoc.SelectSingleNode(m_xPath + "/EDPcmd[@name='" + parameter + "']/MRvalues");
                if (xmlNode != null)
                    sRetVal = xmlNode.InnerText;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
            return sRetVal;
        }

        /// ***********************************************************************************
        /// <summary>
        /// Used by Unit Manager
        /// </summary>
        /// <returns></returns>
        /// ***********************************************************************************
        public virtual string GetTextViewData()
        {
            return GetConfigData(true);
        }

        /// ***********************************************************************************
        /// <summary>
        /// Save the data - string will be saved to a file, or sent to the Indicator
        /// </summary>
        /// ***********************************************************************************
        public virtual string Save()
        {
            m_isDirty = false;

            return GetConfigData(true);
        }

        /// ***********************************************************************************
        /// <summary>
        /// Send the data using the indicator object
        /// </summary>
        /// ***********************************************************************************
        public virtual bool SendToIndicator(IIndicatorComm indicatorComm,
            DownloadErrorHandlerCallback callbackFunc)
        {
            m_sending = true;
            var configData = GetConfigData(false);
            m_sending = false;
            return TransmitParameters(indicatorComm, callbackFunc, configData);
        }

        public virtual bool SendCalibrationToIndicator(IIndicatorComm indicatorComm,
            DownloadErrorHandlerCallback callbackFunc)
        {
            m_sending = true;
            var configData = GetCalibrationData();
            m_sending = false;
            return TransmitParameters(indicatorComm, callbackFunc, configData);
        }

        protected virtual bool TransmitParameters(IIndicatorComm indicatorComm,
            DownloadErrorHandlerCallback callbackFunc, string configLines)
        {

            const int MaxResponse = 0;
            const int RetryCount = 5;
            const bool AckEnquire = false;
            const bool IgnoreQuestion = true;

            configLines = configLines.Replace('\n', '\r');
            var sCmdArray = configLines.Split('\r');
            var busEnabled = Indicator.BusEnabled;

            // *** We send one command at a time...
            for (var ix = 0; ix <= sCmdArray.GetUpperBound(0); ix++)
            {
                // *** Must trim the incoming command line (some have leading CRLF)
                var sCmd = sCmdArray[ix].Trim();

                // *** Yea, lets not send the empty rows...
                if (sCmd.Length > 0)
                {
                    // *** Lets treat the bus as we normally do...
                    if (busEnabled == false)
                    {
                        var isSendAok = indicatorComm.SendCommand(sCmd, MaxResponse, MAX_CONFIG_DATA_LEN, RetryCount, Encoding.UTF8);

                        // *** I changed this to handle errors as we may want..
                        if (!isSendAok && callbackFunc.Invoke(sCmd))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // *** Bus traffic.  Just get "OK" and don't bother logging...
                        var sReply = indicatorComm.GetData(sCmd, MaxResponse, AckEnquire, IgnoreQuestion,
                            Encoding.UTF8);
                        var retVal = sReply.ToUpper().Trim(new char[] { '\x02', '\x03', '\x06', '\x007', '\n' });
                        if (retVal.IndexOf("OK", StringComparison.Ordinal) == -1)
                        {
                            if (callbackFunc.Invoke(sCmd))
                            {
                                return false;
                            }
                        }

                    }
                }
                Application.DoEvents();
            }
            return true;
        }

        /// <summary>
        /// load a parm value by sending command and reading result
        /// </summary>
        /// <param name="indicatorComm">handle for serial comm interface</param>
        /// <param name="command">command text to send</param>
        /// <param name="received">received value, if valid</param>
        protected void LoadParmValue(IIndicatorComm indicatorComm, string command, out string received)
        {
            var response = indicatorComm.GetData(command, 0, false, true, Encoding.UTF8).Trim();
            received = "";
            var index = response.IndexOf("=", StringComparison.Ordinal);
            if (index != -1)
            {
                response = response.Substring(index + 1);
            }
            if (IsValidResponse(response))
            {
                received = response;
            }
        }
        /// <summary>
        /// load a parm value by reading result from a dictionary
        /// </summary>
        /// <param name="dicConfig">dictionary</param>
        /// <param name="command">command text to look up</param>
        /// <param name="received">received value, if valid</param>
        protected void LoadParmValue(Dictionary<string, string> dicConfig, string command, out string received)
        {
            received = "";
            if (dicConfig.ContainsKey(command))
            {
                var response = dicConfig[command].Trim();
                received = response;
            }
        }

        /// <summary>
        /// load a parm value by sending command and reading result
        /// </summary>
        /// <param name="indicatorComm">handle for serial comm interface</param>
        /// <param name="command">command text to send</param>
        /// <param name="array">array in which to store the parameter value</param>
        protected void LoadParmValueArray(IIndicatorComm indicatorComm, string command, Array array)
        {
            var response = indicatorComm.GetData(command, 0, false, true, Encoding.UTF8).Trim();

            var index = response.IndexOf("=", StringComparison.Ordinal);
            if (index != -1)
            {
                response = response.Substring(index + 1);
            }
            if (IsValidResponse(response))
            {
                SetArrayValue(array, response, command);
            }
        }

        /// <summary>
        /// load a parm value by reading result from a dictionary
        /// </summary>
        /// <param name="dicConfig">dictionary of stored attributes</param>
        /// <param name="list">list of HR and MR lists to validate entry to array</param>
        /// <param name="command">command text to look up</param>
        /// <param name="array">array in which to store the parameter value</param>
        protected void LoadParmValueArray(Dictionary<string, string> dicConfig, TextList list, string command,
            Array array)
        {
            if (dicConfig.ContainsKey(command))
            {
                var response = dicConfig[command];
                response = response.Trim();
                if (list != null)
                {
                    if (list.IsMachineReadablePresent(response))
                    {
                        SetArrayValue(array, response, command);
                    }
                }
                else
                    SetArrayValue(array, response, command);
            }
            else
            {
                Trace.WriteLine(command + " not found in dictionary");
            }
        }

        private void SetArrayValue(Array dataArray, string dataValue, string command)
        {
            var enumerator = dataArray.GetEnumerator();
            enumerator.MoveNext();
            try
            {
                switch (enumerator.Current.GetType().Name)
                {
                    case "String":
                        dataArray.SetValue(dataValue, UserIndex);
                        break;
                    case "Int32":
                        dataArray.SetValue(int.Parse(dataValue, CultureInfo.InvariantCulture), UserIndex);
                        break;
                    case "Double":
                        dataArray.SetValue(double.Parse(dataValue, CultureInfo.InvariantCulture), UserIndex);
                        break;
                    case "Boolean":
                        dataArray.SetValue(bool.Parse(dataValue), UserIndex);
                        break;
                    case "Single":
                        dataArray.SetValue(float.Parse(dataValue, CultureInfo.InvariantCulture), UserIndex);
                        break;
                }
            }
            catch (FormatException fe)
            {
                Trace.WriteLine(command + "=" + dataValue + " - type conversion failed (" + fe + ")");
                throw new CommunicationsDataException("", fe) { DetailedMessage = command + " = " + dataValue };
            }
        }

        public string GetIndicatorParm(IIndicatorComm indicatorComm, string command)
        {
            var response = indicatorComm.GetData(command, 0, false, true, Encoding.UTF8).Trim();

            // Parse out the Value from EDP9 based commands.
            var index = response.IndexOf("=", StringComparison.Ordinal);
            if (index != -1)
                response = response.Substring(index + 1);

            if (IsValidResponse(response))
                return response;
            return "";
        }

        /// <summary>
        /// Needed to create ".ToString()" methods
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return GetConfigData(false);
        }

        protected void MarkAsDirty(string propertyName)
        {
            m_isDirty = true;
            OnDataChanged(new DataChangedEventArgs(propertyName));
        }

        protected virtual void MarkAsDirty()
        {
            m_isDirty = true;
            OnDataChanged(new DataChangedEventArgs(""));
        }

        internal virtual void MarkAsNotDirty()
        {
            m_isDirty = false;
        }

        protected bool IsValidResponse(string indicatorResponse)
        {
            return indicatorResponse.Length > 0 && !indicatorResponse.StartsWith("??");
        }

        protected internal TextList CreateTextList(string command)
        {
            return new TextList(GetHumanReadableValue(command), GetMachineReadableValue(command));
        }

        public event DataChangedEventHandler DataChanged
        {
            add { m_dataChangedEventHandlerDelegate += value; }
            remove { m_dataChangedEventHandlerDelegate -= value; }
        }

        protected virtual void OnDataChanged(DataChangedEventArgs e)
        {
            m_dataChangedEventHandlerDelegate?.Invoke(this, e);
        }

        public delegate void DataChangedEventHandler(object sender, DataChangedEventArgs args);

        public class DataChangedEventArgs : EventArgs
        {
            public readonly string PropertyName;

            public DataChangedEventArgs(string propertyName)
            {
                PropertyName = propertyName;
            }
        }

        public Indicator Indicator
        {
            get { return m_indicator; }
        }

        public static int MaxDataLength
        {
            get { return MAX_CONFIG_DATA_LEN; }
        }

        public static int MaxPrintLength
        {
            get { return MAX_PRINTOUT_LEN; }
        }

        public static int MaxWeightValue
        {
            get { return MAX_WEIGHT_VALUE; }
        }

        public virtual bool IsDirty
        {
            get { return m_isDirty; }
        }

        public virtual bool IsSending
        {
            get { return m_sending; }
        }
    }
}
