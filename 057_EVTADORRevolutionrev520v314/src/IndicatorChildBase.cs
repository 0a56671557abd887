// From 068_EVTADORRevolutionrev420v313/src/IndicatorChildBase.cs, namespace renamed.
using System;
using System.Windows.Forms;
using System.Xml;
using System.Collections;
using System.Globalization;
using System.Diagnostics;
using System.Collections.Specialized;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;


namespace EVTADOR.Revolution.rev520.v314
{
    /// <summary>
    /// Base class for each configuration section. The constructor builds sub-objects and then loads
    /// factory defaults from the model XML.
    /// </summary>
    public abstract class IndicatorChildBase
    {
        private string m_XPath = "";

        //
        // Shared Constants
        //
        public readonly int DEFINDEX = 0;
        public readonly int USRINDEX = 1;
        private const int MAX_CONFIG_DATA_LEN = 10000;   // Max Number of characters accepted by UDP in a single message
        private const int MAX_PRINTOUT_LEN = 2000;  // Max bytes before printouts get split
        private const int MAX_WEIGHT_VALUE = 9999999;     // Max legal weight value
        /// <summary>
        /// Ends each line of configuration and print data: the parsers split on CR and drop LF.
        /// </summary>
        protected const string Eol = "\r\n";

        //
        // - Create my child objects
        //
        protected abstract void CreateMyChildren(XmlDocument xmlDoc);

        //
        // - Prepare the factory defaults
        //
        protected abstract void LoadFactoryDefaults(XmlDocument xmlDoc);

        //
        // - Protected instance vars
        //
        private bool m_isDirty = false;
        private XmlDocument m_xmlDoc;
        private IIndicator m_Indicator;
        private bool m_Sending = false;



        protected internal virtual string ObjectName()
        {
            return this.GetType().Name;
        }

        /// <summary>
        /// This routine loads this classes properties from Configdata
        /// </summary>
        /// <param name="dicConfig">Dictionary of configuration file items</param>
        /// <returns></returns>
        public abstract bool Load(ListDictionary dicConfig);

        protected IndicatorChildBase(XmlDocument xmlDoc, String XPath, IIndicator indicator)
        {
            m_xmlDoc = xmlDoc;
            m_XPath = XPath;
            m_Indicator = indicator;

            //
            // Create my children
            //
            CreateMyChildren(xmlDoc);

            //
            // Set the factory default values
            //
            LoadFactoryDefaults(xmlDoc);
        }

        protected virtual string GetDefaultValue(string Parameter)
        {
            try
            {
                // Missing parameters are traced and return an empty string instead of throwing.
                return m_xmlDoc.SelectSingleNode(m_XPath+"/EDPcmd[@name='" + Parameter + "']/DefValue").InnerText;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
                return "";
             }
        }

        protected virtual string GetHRValue(string Parameter)
        {
            try
            {
                XmlNode hrValueNode =  m_xmlDoc.SelectSingleNode(m_XPath + "/EDPcmd[@name='" + Parameter + "']/HRvalues");

                // If the human-readable list is empty, the machine-readable values are used
                // instead.
                if (hrValueNode.InnerText.Length == 0)
                {
                    return GetMRValue(Parameter);
                }
                return hrValueNode.InnerText;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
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
                System.Diagnostics.Trace.WriteLine(ex.ToString());
                return "";
            }
        }

        /// <summary>
        /// Verifies that the response issued by the indicator is valid
        /// </summary>
        /// <param name="IndicatorResponse">Response from the IndicatorComm Interface</param>
        /// <returns>True if response is valid, False otherwise</returns>
        protected bool IsValidResponse(string IndicatorResponse)
        {
            // An empty reply or one starting with "??" is taken as the indicator rejecting the
            // command.
            return (IndicatorResponse.Length > 0 && !IndicatorResponse.StartsWith("??"));
        }

        /// <summary>
        /// Used to load up a data array with values from the configuration dictionary
        /// </summary>
        /// <param name="dicConfig">Dictionary of configuration file items</param>
        /// <param name="list">Option list to use to verify that the value is present</param>
        /// <param name="command">index to the dictionary</param>
        /// <param name="array">array to load</param>
        protected void LoadParmValueArray(ListDictionary dicConfig, TextList list, string command, Array array)
        {
            try
            {
                // A missing key makes the lookup return null, and the NullReferenceException below
                // turns it into a trace message, leaving the array unchanged.
                string tempData = dicConfig[command].ToString().Trim();

                if (list != null)
                {
                    // When an option list is given, values it does not contain are silently
                    // ignored.
                    if (list.IsMachineReadablePresent(tempData))
                        SetArrayValue(array, tempData, command);
                }
                else
                {
                    SetArrayValue(array, tempData, command);
                }
            }
            catch (System.NullReferenceException ex)
            {
                System.Diagnostics.Trace.WriteLine(command + " not found in dictionary (" + ex.ToString() + ")");
            }
        }
        protected void LoadParmValueArray(IIndicatorComm IndicatorComm, string command, Array array)
        {
            string tempData = IndicatorComm.GetData(command,false, true).Trim();
            if (IsValidResponse(tempData))
                SetArrayValue(array, tempData, command);
        }

        private void SetArrayValue(Array dataArray, string dataValue, string command)
        {
                System.Collections.IEnumerator i = dataArray.GetEnumerator();
                // The element type is taken from the first array entry, so that entry must not be
                // null. Only the user slot is written.
                i.MoveNext();
                
                try
                {
                    switch (i.Current.GetType().Name)
                    {
                        case "String":
                            {
                                dataArray.SetValue(dataValue, this.USRINDEX);
                            } break;
                        case "Int32":
                            {
                                // Invariant culture keeps parsing independent of the PC's regional
                                // settings, matching the indicator's number format.
                                dataArray.SetValue(Int32.Parse(dataValue, System.Globalization.CultureInfo.InvariantCulture), this.USRINDEX);
                            } break;
                        case "Double":
                            {
                                dataArray.SetValue(double.Parse(dataValue, CultureInfo.InvariantCulture), this.USRINDEX);
                            } break;
                        case "Boolean":
                            {
                                dataArray.SetValue(bool.Parse(dataValue), this.USRINDEX);
                            } break;
                        case "Single":
                            {
                                dataArray.SetValue(float.Parse(dataValue, CultureInfo.InvariantCulture), this.USRINDEX);
                            } break;
                    }
                }
                catch (FormatException ex)
                {
                    Trace.WriteLine(command + "=" + dataValue + " - type conversion failed (" + ex.ToString() + ")");
                    throw new CommunicationsDataException("", ex) { DetailedMessage = command + " = " + dataValue };
                }
        }

        public abstract bool GetFromIndicator(IIndicatorComm IndicatorComm);

        /// <summary>
        /// Returns the EDP configuration information for this object as a string
        /// </summary>
        /// <returns>Configuration string that is formatted for download</returns>
        protected internal abstract string GetConfigData();

        public virtual string GetTextViewData()
        {
            return GetConfigData();
        }

        /// <summary>
        /// Saves the data for this instance
        /// </summary>
        /// <returns></returns>
        public virtual string Save()
        {
            // Saving clears this section's dirty flag before the text is produced.
            m_isDirty = false;
            return GetConfigData();
        }

        public virtual bool SendToIndicator(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            // IsSending is true only while GetConfigData runs, letting overrides shape their
            // output for a download rather than a save.
            m_Sending = true;
            string configData = GetConfigData();

            m_Sending = false;
            return TransmitParameters(IndicatorComm, callbackFunc, configData);
        }

        public override string ToString()
        {
            return GetConfigData();
        }

        /// <summary>
        /// Send the parameter listed in the config data to the indicator
        /// </summary>
        /// <param name="IndicatorComm">Indicator comm object for sending data to the indicator</param>
        /// <param name="callbackFunc">Error handler invoked when a parameter is rejected</param>
        /// <param name="configLines">config data used to send the parameters to the indicator</param>
        protected virtual bool TransmitParameters(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc, string configLines)
        {
            //
            // Ensure LF's are removed
            //
            const char delimiter = '\r';
            const char lf = '\n';
            configLines.Replace(lf, delimiter);

            //
            // Split on the CR
            //
            string[] parms = configLines.Split(delimiter);

            //
            // Send each one followed by a CR
            //
            for (int pIndex = 0; pIndex < parms.GetUpperBound(0); pIndex++)
            {
                string parm = parms[pIndex].Trim();
                if (parm.Length > 0)
                {
                    if (!IndicatorComm.SendCommand(parm))
                    {
                        // Invoke the Error handler.  If the function is True, cancel download
                        if (callbackFunc(parm))
                            return false;
                    }
                }
                // Lets the download dialog repaint and react to input between commands.
                System.Windows.Forms.Application.DoEvents();
            }
            return true;
        }

        /// <summary>
        /// Sets the object as dirty when a value has changed
        /// </summary>
        protected virtual void MarkAsDirty()
        {
            this.m_isDirty = true;
        }

        internal virtual void MarkAsNotDirty()
        {
            this.m_isDirty = false;
        }

        #region PROPERTIES

    	/// <summary>
    	/// True if the object is dirty, it needs to be saved
    	/// </summary>
        public virtual bool IsDirty
        {
            get { return m_isDirty; }
        }

        /// <summary>
        /// Max bytes supported by a printer
        /// </summary>
        public int MaxDataLength
        {
            // The limit for one UDP message.
            get { return MAX_CONFIG_DATA_LEN; }
        }

        /// <summary>
        /// Max characters supported by a printer per line
        /// </summary>
        public int MaxPrintLength
        {
            // The printout size at which output is split.
            get { return MAX_PRINTOUT_LEN; }
        }

        /// <summary>
        /// Max characters supported for weight values in Revolution
        /// </summary>
        public int MaxWeightValue
        {
            get
            {
                return MAX_WEIGHT_VALUE;
            }
        }

        /// <summary>
        /// Returns a referenece to my parent Indicator object
        /// </summary>
        public IIndicator Indicator
        {
            get
            {
                return this.m_Indicator;
            }
        }

        /// <summary>
        /// True while the configuration data is being gathered for sending
        /// </summary>
        public virtual bool IsSending
        {
            get { return m_Sending; }
        }

    	#endregion
    }
}
