/*
 * Serves as the base for the indicator's configuration sections; each section reads its command
 * definitions from the shared definition XML under its own XPath. Parameter arrays keep their
 * default at index DEFINDEX, and its runtime type decides how text is parsed into index USRINDEX.
 * The constructor builds sub-objects and factory defaults right away, so a section has data to
 * save even if it is never loaded. Values arrive either from a parsed dictionary or straight from
 * the indicator. GetConfigData supplies the text for Save, ToString, the text view and
 * SendToIndicator, and TransmitParameters sends it one line at a time.
 */
using System;
using System.Collections.Specialized;
using System.Xml;
using System.Windows.Forms;
using System.Diagnostics;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using System.Globalization;

namespace EVTADOR.Revolution.revlaserlt
{
    public abstract class IndicatorChildBase
    {
        const int MAX_CONFIG_DATA_LEN = 10000;
        const int MAX_PRINTOUT_LEN = 2000;
        const int MAX_WEIGHT_VALUE = 999999;
        public readonly int DEFINDEX = 0;
        IIndicator m_Indicator;
        bool m_isDirty = false;
        string m_XPath = "";
        bool m_Sending = false;
        public readonly int USRINDEX = 1;
        XmlDocument m_xmlDoc;


        protected IndicatorChildBase(XmlDocument xmlDoc, string XPath, IIndicator indicator)
        {
            this.m_xmlDoc = xmlDoc;
            this.m_XPath = XPath;
            this.m_Indicator = indicator;

            // Both abstract calls run from the base constructor, before any derived constructor
            // body, so overrides cannot rely on fields that body sets.
            this.CreateMyChildren(xmlDoc);

            // Default values must be in place as soon as we are instantiated
            // in case we don't occur a load and only a save, we still write out some needed information
            // Instantiate default values
            this.LoadFactoryDefaults(xmlDoc);


            // If we are to load user data we would do it in the load of our container class
        }

        /// <summary>
        /// Creates any child classes for configuration or printing.
        /// </summary>
        /// <param name="xmlDoc"></param>
        protected abstract void CreateMyChildren(XmlDocument xmlDoc);

        /// <summary>
        /// Loads the factory default values.
        /// </summary>
        /// <param name="xmlDoc"></param>
        protected abstract void LoadFactoryDefaults(XmlDocument xmlDoc);

        public abstract bool GetFromIndicator(IIndicatorComm IndicatorComm);

        public abstract bool Load(ListDictionary dicConfig);

        protected internal abstract string GetConfigData();

        protected virtual string GetDefaultValue(string Parameter)
        {
            try
            {
                // Looks up, for example, m_XPath/EDPcmd[@name='GRADS']/DefValue; a missing node
                // throws inside the try and yields an empty string.
                return this.m_xmlDoc.SelectSingleNode(m_XPath + "/EDPcmd[@name='" + Parameter + "']" + "/DefValue").InnerText;
            }

            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
                return "";
            }
        }

        protected virtual string GetHRValue(string Parameter)
        {
            try
            {
                var xmlNode = this.m_xmlDoc.SelectSingleNode(m_XPath + "/EDPcmd[@name='" + Parameter + "']" + "/HRvalues");

                // An empty HRvalues list falls back to the MRvalues list for the same command.
                if (xmlNode.InnerText.Length == 0)
                    return this.GetMRValue(Parameter);

                return (xmlNode.InnerText);
            }

            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
                return "";
            }
        }


        protected virtual string GetMRValue(string Parameter)
        {
            try
            {
                return m_xmlDoc.SelectSingleNode(m_XPath + "/EDPcmd[@name='" + Parameter + "']/MRvalues").InnerText;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
                return "";
            }
        }


        protected bool IsValidResponse(string IndicatorResponse)
        {
            // An empty reply or one beginning with "??" counts as rejected.
            return ((IndicatorResponse.Length > 0) && (!IndicatorResponse.StartsWith("??")));
        }


        protected void LoadParmValueArray(IIndicatorComm IndicatorComm, string command, Array array)
        {
            // Only a valid reply is stored; otherwise the array keeps its current user value.
            var resp = IndicatorComm.GetData(command, false, true).Trim();

            if (this.IsValidResponse(resp))
                this.SetArrayValue(array, resp, command);
        }

        protected void LoadParmValueArray(ListDictionary dicConfig, EVTADOR.Revolution.Library.TextList list, string command, Array array)
        {
            string sValue;

            try
            {
                // A missing key gives null, whose ToString throws; that exception is traced and
                // the array is left unchanged.
                sValue = dicConfig[command].ToString().Trim();

                if (list != null)
                {    // Input is validated against a specfic list
                    // With a list, a value outside its machine-readable entries is silently
                    // ignored.
                    if (list.IsMachineReadablePresent(sValue))
                        this.SetArrayValue(array, sValue, command);
                }

                else
                    this.SetArrayValue(array, sValue, command);
            }

            catch (NullReferenceException ex)
            {
                Trace.WriteLine(command + " not found in dictionary (" + ex.ToString() + ")");
            }
        }

        protected void MarkAsDirty()
        {
            this.m_isDirty = true;
        }

        protected void MarkAsNotDirty()
        {
            this.m_isDirty = false;
        }


        protected internal virtual string ObjectName()
        {
            return GetType().Name;
        }
        private void SetArrayValue(Array dataArray, string dataValue, string command)
        {
            // The first element, the default at DEFINDEX, decides how the text is parsed.
            var en = dataArray.GetEnumerator();   // Default value
            en.MoveNext();

            try
            {
                switch (en.Current.GetType().Name)
                {

                    case "String":
                        dataArray.SetValue(dataValue, this.USRINDEX);
                        break;

                    case "Int32":
                        // Invariant culture is used, so "2.5" parses as 2.5 even where the decimal
                        // separator is a comma; element types not listed leave the array
                        // unchanged, and exceptions other than FormatException, such as overflow,
                        // are not caught.
                        dataArray.SetValue(Int32.Parse(dataValue, CultureInfo.InvariantCulture), this.USRINDEX);
                        break;

                    case "Double":
                        dataArray.SetValue(Double.Parse(dataValue, CultureInfo.InvariantCulture), this.USRINDEX);
                        break;

                    case "Boolean":
                        dataArray.SetValue(Boolean.Parse(dataValue), this.USRINDEX);
                        break;

                    case "Single":
                        dataArray.SetValue(Single.Parse(dataValue, CultureInfo.InvariantCulture), this.USRINDEX);
                        break;
                }
            }

            catch (FormatException ex)
            {
                Trace.WriteLine(command + "=" + dataValue + " - type conversion failed (" + ex.ToString() + ")");

                // A bad value is raised again as CommunicationsDataException, with DetailedMessage
                // such as "GRADS = abc".
                var commDataException = new CommunicationsDataException("", ex);
                commDataException.DetailedMessage = command + " = " + dataValue;

                throw commDataException;
            }
        }


        public virtual string Save()
        {
            // The dirty flag is cleared before the text is built, whether or not the caller goes
            // on to write it.
            this.m_isDirty = false;
            return this.GetConfigData();
        }


        public virtual bool SendToIndicator(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            // IsSending is true only while the text is being built, not while it is transmitted.
            m_Sending = true;
            string configData = GetConfigData();
            m_Sending = false;

            return TransmitParameters(IndicatorComm, callbackFunc, configData);
        }


        protected virtual bool TransmitParameters(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc, string configLines)
        {
            // This is the indicator specfic stuff
            char separator = '\r';
            char end = '\n';

            // Line feeds become separators too, so "A=1\r\nB=2" splits into "A=1", "" and "B=2",
            // and the empty entry is skipped.
            configLines = configLines.Replace(end, separator);

            var commandLines = configLines.Split(separator);

            for (int i = 0; i <= commandLines.GetUpperBound(0); i++)
            {
                var cmd = commandLines[i].Trim();

                if (cmd.Length > 0)
                {
                    if (!IndicatorComm.SendCommand(cmd))
                    {
                        // A callback that returns true aborts the transfer with false; otherwise
                        // sending continues with the next line.
                        if (callbackFunc.Invoke(cmd))
                            return false;
                    }
                }

                // Pumps UI messages after every line so the window stays responsive during a long
                // transfer.
                System.Windows.Forms.Application.DoEvents();
            }

            return true;
        }


        public override string ToString()
        {
            return GetConfigData();
        }

        public virtual string GetTextViewData()
        {
            return this.GetConfigData();
        }

        /// 
        /// Holds the indicator reference    
        /// 
        public IIndicator Indicator
        {
            get { return this.m_Indicator; }
        }

        public virtual bool IsDirty
        {
            get { return this.m_isDirty; }
        }

        /// 
        /// Records that we are in the sending state - this prevents changes
        /// to options while we are sending data 
        /// 
        public virtual bool IsSending
        {
            get { return this.m_Sending; }
        }

        /// <summary>
        /// Fixed limits of 10000 characters of config data, 2000 of printout and a weight value of
        /// 999999.
        /// </summary>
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
    }
}
