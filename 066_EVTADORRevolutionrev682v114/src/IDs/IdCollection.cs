using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev682.v114.Base;
using EVTADOR.Revolution.rev682.v114.General;

namespace EVTADOR.Revolution.rev682.v114.IDs
{
    public class IdCollection : IndicatorChildBase, IChildPrint, IEnumerable, IReloadDefaults
    {
        public const Int32 MAX_IDS = 10;

        private Hashtable m_ids;
        private ArrayList m_orderedIds;

        private GeneralData m_GeneralData;

        /// <summary>
        /// IdCollection Class constructor.
        /// </summary>
        /// <param name="xmlDoc">The xml document used to get the caption from.</param>
        /// <param name="indicator">The related indicator.</param>
        public IdCollection(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, "", indicator, MAX_IDS)
        {
            // GeneralData is constructed before the children from the same document and indicator.
            m_GeneralData = new GeneralData(xmlDoc, indicator);

            CreateChildren(xmlDoc, indicator);
        }

        /// <summary>
        /// Fired when something needs to be loaded.
        /// </summary>
        /// <param name="dicConfig">List of configuration text keyed by the line number.</param>
        protected override void LoadImpl(Dictionary<String, String> dicConfig)
        {
            foreach (Id s in m_ids.Values)
            {
                s.Load(dicConfig);
            }
        }

        /// <summary>
        /// Fired when all the configuration data needs to be obtained.
        /// </summary>
        /// <returns>A string containing the necessary data. Null or empty when not to be sent.</returns>
        protected internal override String GetConfigData()
        {
            StringBuilder sb = new StringBuilder(MaxDataLength);

            // Hashtable order is not the "#1".."#10" order, so the Id strings are appended in an
            // unspecified order; the Keys property keeps the creation order.
            foreach (Id s in m_ids.Values)
            {
                sb.Append(s.GetConfigData());
            }

            return sb.ToString();
        }

        /// <summary>
        /// Gets all the ids from the indicator.
        /// </summary>
        /// <param name="IndicatorComm">The indicator communication.</param>
        /// <returns>True if successful.</returns>
        protected override bool GetFromIndicatorImpl(IIndicatorComm IndicatorComm, bool ignoreUploadErrors)
        {
            foreach (Id id in m_ids.Values)
            {
                // With ignoreUploadErrors set, each Id's result is discarded so every Id is
                // attempted and the method returns true.
                if (ignoreUploadErrors)
                {
                    id.GetFromIndicator(IndicatorComm, ignoreUploadErrors);
                }
                else
                {
                    // Stop if unsuccessful
                    if (!id.GetFromIndicator(IndicatorComm))
                    {
                        // Ids not yet visited keep their previous values when the upload stops
                        // here.
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Sends all the ids to the indicator.
        /// </summary>
        /// <param name="IndicatorComm">The indicator communication.</param>
        /// <returns>True if successful.</returns>
        protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, Func<string, bool> callbackFunc)
        {
            // The device's registers are cleared before any Id is sent, so a failed clear sends
            // nothing and a send that stops partway leaves the device with only the Ids sent so
            // far.
            if (ClearCurrentProductIDSettings(IndicatorComm))
            {
                // Stop if unsuccessful
                foreach (Id id in m_ids.Values)
                {
                    if (!id.SendToIndicator(IndicatorComm, callbackFunc))
                    {
                        return false;
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Marks the component as not dirty.
        /// </summary>
        protected override void MarkAsNotDirtyImpl()
        {
            foreach (Id id in m_ids.Values)
            {
                id.MarkAsNotDirty();
            }
        }

        /// <summary>
        /// Creates child object in the ids collection.
        /// </summary>
        /// <param name="xmlDoc">The xml document used to get the caption from.</param>
        /// <param name="indicator">The related indicator.</param>
        private void CreateChildren(XmlDocument xmlDoc, Indicator indicator)
        {
            // Both collections are recreated so the keyed set and the ordered key list always hold
            // the same ten suffixes.
            m_ids = new Hashtable();
            m_orderedIds = new ArrayList();

            for (int i = 0; i < MAX_IDS; i++)
            {
                // Format: "#n"
                String suffix = String.Format("#{0}", i + 1);

                // The suffix is both the lookup key for GetId and the value passed to each Id;
                // Hashtable.Add throws on a duplicate key, which cannot happen with the distinct
                // "#1".."#10" suffixes built here.
                m_ids.Add(suffix, new Id(xmlDoc, indicator, suffix));
                m_orderedIds.Add(suffix);
            }
        }

        /// <summary>
        /// Fired when all the print data needs to be obtained.
        /// </summary>
        /// <param name="pc">Print Controller.</param>
        /// <returns>A string containing the necessary data. Null or empty when not to be sent.</returns>
        String IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder sb = new StringBuilder(MaxPrintLength);
            sb.Append(pc.SectionToken + "Checkweigh ID Registers\r\n");

            // Ids print in Hashtable order, not in numeric order.
            foreach (Id id in m_ids.Values)
            {
                sb.Append((id as IChildPrint).GetPrintData(pc));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Get an IEnumerator type.
        /// </summary>
        /// <returns>GetEnumerator.</returns>
        public IEnumerator GetEnumerator()
        {
            return m_ids.Values.GetEnumerator();
        }

        /// <summary>
        /// Reload defaults.
        /// </summary>
        public void ReloadDefaults()
        {
            foreach (Id id in m_ids.Values)
            {
                (id as IReloadDefaults).ReloadDefaults();
            }
        }

        /// <summary>
        /// Gets the Id for the command specified.
        /// </summary>
        /// <param name="commandSuffix">Command suffix.</param>
        /// <returns>Returns the specified Id or Null.</returns>
        public Id GetId(String commandSuffix)
        {
            // Contains guards the lookup so an unknown suffix yields null; a null suffix makes
            // Contains throw.
            if (m_ids.Contains(commandSuffix))
            {
                return m_ids[commandSuffix] as Id;
            }

            return null;
        }

        /// <summary>
        /// Gets the value which determines if the member is dirty.
        /// </summary>
        public override Boolean IsDirty
        {
            get
            {
                Boolean isDirty = false;

                foreach (Id id in m_ids.Values)
                {
                    // Short-circuit means IsDirty is not read on the remaining Ids once one is
                    // dirty; the loop still visits every entry.
                    isDirty = isDirty || id.IsDirty;
                }

                return isDirty;
            }
        }

        /// <summary>
        /// Gets the value which specifies the keys.
        /// </summary>
        public String[] Keys
        {
            get
            {
                // A fresh copy is returned so callers cannot change the stored order.
                String[] keys = new String[m_orderedIds.Count];
                m_orderedIds.CopyTo(0, keys, 0, m_orderedIds.Count);
                return keys;
            }
        }

        /// <summary>
        /// Clears active ids.
        /// </summary>
        /// <param name="indicatorComm">Indicator Comm</param>
        /// <returns>True on success, false otherwise</returns>
        public static Boolean ClearCurrentProductIDSettings(IIndicatorComm indicatorComm)
        {
            // The timeout argument passed is 0.
            return indicatorComm.SendCommand("CW.CLRALL\r", 0);
        }
    }
}
