using System;
using System.Xml;
using System.Collections;
using System.Collections.Specialized;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using System.Globalization;

namespace EVTADOR.Revolution.rev810
{
    public abstract class IndicatorChildBase
    {
        private bool m_isDirty = false;
        private XmlDocument m_xmlDoc;
        private string m_XPath = String.Empty;
        private Indicator m_Indicator;
        private bool m_Sending = false;

        #region Constants
        public readonly int DEFINDEX;
        public readonly int USRINDEX = 1;
        private const int MAX_CONFIG_DATA_LEN = 10000;
        private const int MAX_PRINTOUT_LEN = 2000;
        private const int MAX_WEIGHT_VALUE = 999999;
        #endregion Constants

        #region Public Properties
        /// <summary>
        /// IsDirty Property
        /// </summary>
        public virtual bool IsDirty
        {
            get { return m_isDirty; }
        }

        /// <summary>
        /// Indicator Property
        /// </summary>
        public Indicator Indicator
        {
            get { return m_Indicator; }
        }

        public static int MaxDataLength
        {
            get { return MAX_CONFIG_DATA_LEN; }
        }

        /// <summary>
        /// Gets the maximum length of the allowed printout from any individual child class
        /// </summary>
        public static int MaxPrintLength
        {
            get { return MAX_PRINTOUT_LEN; }
        }

        public static int MaxWeightValue
        {
            get { return MAX_WEIGHT_VALUE; }
        }

        public virtual bool IsSending
        {
            get { return m_Sending; }
        }
        #endregion Public Properties

        #region Constructors
        ///<summary>
        ///Constructor.
        ///</summary>
        ///<param name="xmlDoc">XML Document with the XML data file.</param>
        ///<param name="XPath">XPath search string to find this object's data in the XmlDocument.</param>
        ///<param name="indicator">Indicator that owns this object.</param>
        protected IndicatorChildBase(XmlDocument xmlDoc, string XPath, Indicator indicator)
        {
            m_xmlDoc = xmlDoc;
            m_XPath = XPath;
            m_Indicator = indicator;
            CreateMyChildren(xmlDoc);
            LoadFactoryDefaults(xmlDoc);
        }
        #endregion Constructors
        //FUNCTIONS
        #region Public Methods
        protected internal abstract string GetConfigData();
        /// <summary>
        /// Indicates the name of this class for identification purposes.
        /// </summary>
        /// <returns>The name of this object's class, as a string.</returns>
        protected internal virtual string ObjectName()
        {
            return GetType().Name;
        }
        protected abstract void CreateMyChildren(XmlDocument xmlDoc);
        protected abstract void LoadFactoryDefaults(XmlDocument xmlDoc);
        public abstract bool Load(ListDictionary dicConfig);
        public abstract bool GetFromIndicator(IIndicatorComm IndicatorComm);
        /// <summary>
        /// Gets a single parameter's default value from the XML file.
        /// </summary>
        /// <param name="Parameter">The parameter name whose default value will be returned.</param>
        /// <returns>A string containing the default value</returns>
        protected virtual string GetDefaultValue(string Parameter)
        {
            try
            {
                return m_xmlDoc.SelectSingleNode(m_XPath + "/EDPcmd[@name='" + Parameter + "']/DefValue").InnerText;
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine(e.ToString());
                return "";
            }
        }

        /// <summary>
        /// Gets a single parameter's human readable values from the XML file.
        /// </summary>
        /// <param name="Parameter">The parameter name whose human readable values will be returned.</param>
        /// <returns>A string containing human readable xml element inner text of command</returns>
        protected virtual string GetHRValue(string Parameter)
        {
            try
            {
                XmlNode hrNode = m_xmlDoc.SelectSingleNode(m_XPath + "/EDPcmd[@name='" + Parameter + "']/HRvalues");
                if (hrNode.InnerText.Length == 0)
                {
                    return GetMRValue(Parameter);
                }
                else
                {
                    return hrNode.InnerText;
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine(e.ToString());
                return "";
            }
        }

        /// <summary>
        /// Gets a single parameter's machine readable values from the XML file.
        /// </summary>
        /// <param name="Parameter">The parameter name whose machine readable values will be returned.</param>
        /// <returns>A string containing the machine readable inner text of command</returns>
        protected virtual string GetMRValue(string Parameter)
        {
            try
            {
                return m_xmlDoc.SelectSingleNode(m_XPath + "/EDPcmd[@name='" + Parameter + "']/MRvalues").InnerText;
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine(e.ToString());
                return "";
            }
        }
        /// <summary>
        /// Returns the data that is to be displayed in the text edit box in the indicator section.
        /// </summary>
        /// <returns></returns>
        public virtual string GetTextViewData()
        {
            return GetConfigData();
        }
        /// <summary>
        /// Returns the data that will be written to disk for this entire collection of objects.
        /// </summary>
        /// <returns>A string containing a list of configuration values for this object.</returns>
        public virtual string Save()
        {
            m_isDirty = false;
            return GetConfigData();
        }
        /// <summary>
        /// Transmits an entire set of configuration parameters to an indicator.
        /// </summary>
        /// <param name="IndicatorComm">A driver that is connected to an indicator and has set up the port for communications.</param>
        /// <param name="callbackFunc">Point to a callback function that will be called if errors occur during the download.</param>
        /// <returns></returns>
        public virtual bool SendToIndicator(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            m_Sending = true;
            string configLines = GetConfigData();
            m_Sending = false;
            return TransmitParameters(IndicatorComm, callbackFunc, configLines);
        }
        /// <summary>
        /// Transmits an entire set of configuration parameters to an indicator.
        /// </summary>
        /// <param name="IndicatorComm">A driver that is connected to an indicator and has set up the port for communications.</param>
        /// <param name="callbackFunc">Point to a callback function that will be called if errors occur during the download.</param>
        /// <param name="configLines">String containing a list of configuration commands.</param>
        /// <returns></returns>
        protected virtual bool TransmitParameters(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc, string configLines)
        {
            char cr = (char)13;
            char lf = (char)10;
            //Ensure there are no <CR><LF> pairs by transforming them to just <CR>
            configLines = configLines.Replace(lf, cr);
            string[] setPoints = configLines.Split(cr);
            bool requiresACKPolling = Indicator.BusEnabled;

            for (int Count = 0; Count < setPoints.GetUpperBound(0); Count++)
            {
                string command = setPoints[Count].Trim();
                if (command.Length > 0)
                {
                    if (!requiresACKPolling)
                    {
                        if (!IndicatorComm.SendCommand(command))
                        {
                            if (callbackFunc(command))
                            {
                                return false;
                            }
                        }
                    }
                    else
                    {
                        string ackResponse = IndicatorComm.GetData(command, false, true).ToUpper().Trim("".ToCharArray());
                        
                        if (ackResponse.IndexOf("OK") == -1)
                        {
                            if (callbackFunc(command))
                            {
                                return false;
                            }
                        }
                    }
                }
                System.Windows.Forms.Application.DoEvents();
            }
            return true;
        }

        #endregion Public Methods

        #region Protected Methods

        protected void LoadParmValueArray(IIndicatorComm IndicatorComm, string command, Array array)
        {
            string indResponse = IndicatorComm.GetData(command, false, true).Trim();
            int Idx = indResponse.IndexOf("=");
            if (Idx != -1)
                indResponse = indResponse.Substring(Idx + 1);
            if (IsValidResponse(indResponse))
                SetArrayValue(array, indResponse, command);
        }

        protected void LoadParmValueArray(ListDictionary dicConfig, TextList list, string command, Array array)
        {
            try
            {
                string dicValue = dicConfig[command].ToString().Trim();
                if (list != null)
                {
                    if (list.IsMachineReadablePresent(dicValue))
                        SetArrayValue(array, dicValue, command);
                }
                else
                {
                    SetArrayValue(array, dicValue, command);
                }
            }
            catch (NullReferenceException ex)
            {
                System.Diagnostics.Trace.WriteLine(command + " not found in dictionary" + " (" + ex.ToString() + ")");
            }
        }


        void SetArrayValue(Array dataArray, string dataValue, string command)
        {
            IEnumerator IndIterator = dataArray.GetEnumerator();
            IndIterator.MoveNext();

            try
            {
                switch (IndIterator.Current.GetType().Name)
                {
                    case "String":
                        dataArray.SetValue(dataValue, USRINDEX);
                        break;
                    case "Int32":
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
            catch (System.FormatException ex)
            {
                System.Diagnostics.Trace.WriteLine(command + "=" + dataValue + " - type conversion failed" +
                    " (" + ex.ToString() + ")");
                throw new CommunicationsDataException("", ex) { DetailedMessage = command + " = " + dataValue };
            }
        }

        public string GetIndicatorParm(IIndicatorComm IndicatorComm, string command)
        {
            string indResponse = IndicatorComm.GetData(command, false, true).Trim();
            int Idx = indResponse.IndexOf("=");
            if (Idx != -1)
                indResponse = indResponse.Substring(Idx + 1);
            if (IsValidResponse(indResponse))
                return indResponse;
            return string.Empty;
        }

        #endregion Protected Methods

        #region Overrides
        /// <summary>
        /// Returns the configuration data that is, at the same time, output to the text editor box in the
        /// form.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return GetConfigData();
        }
        #endregion Overrides
        #region Private Methods
        /// <summary>
        /// Marks this object as dirty.
        /// </summary>
        protected virtual void MarkAsDirty()
        {
            m_isDirty = true;
        }
        /// <summary>
        /// Marks this object as not modified.
        /// </summary>
        internal virtual void MarkAsNotDirty()
        {
            m_isDirty = false;
        }
        /// <summary>
        /// Determines if the indicator being edited lacked the requested parameter
        /// and returned an error
        /// </summary>
        /// <param name="IndicatorResponse"></param>
        /// <returns></returns>
        protected bool IsValidResponse(string IndicatorResponse)
        {
            return IndicatorResponse.Length > 0 && !IndicatorResponse.StartsWith("??");
        }

        protected internal TextList CreateTextList(string command)
        {
            return new TextList(GetHRValue(command), GetMRValue(command));
        }
        #endregion
    }
}
