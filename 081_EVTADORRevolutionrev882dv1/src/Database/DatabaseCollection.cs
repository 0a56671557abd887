/*
 * Holds the Database objects for the indicator as one process-wide instance, keyed by command
 * suffix. At present there is a single entry, "#0". Create returns the stored instance if there is
 * one and otherwise builds it. Dispose clears that stored reference, so the next Create builds a
 * fresh instance from its own arguments. Printing, import text, default reload, loading, sending,
 * uploading and config data each loop over the databases and call the matching Database member.
 */
#define DETAILED_TRACE
using System;
using System.Collections;
using System.Text;
using System.Xml;
using System.Collections.Generic;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev882d.v1.Base;
using EVTADOR.Revolution.rev882d.v1.Properties;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev882d.v1.Database
{
    public sealed class DatabaseCollection : IndicatorChildBase, IChildPrint, IDisposable, IEnumerable<Database>, IReloadDefaults, IIRiteImport
    {
        /// <summary>
        /// Set by the first Create after start-up or after Dispose. While it is set, Create ignores
        /// its xmlDoc and indicator arguments.
        /// </summary>
        private static DatabaseCollection m_singletonInstance;
        private Dictionary<string, Database> m_memoryCards;

        private DatabaseCollection(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, "", indicator, 32)
        {
            CreateChildren(xmlDoc, indicator);
        }

        #region IChildPrint Members

        public string GetPrintData(IPrintController pc)
        {
            var result = new StringBuilder(MaxPrintLength);

            // Writes the collection header once, followed by each database's own print section.
            result.AppendFormat(Resources.DatabaseCollection_GetPrintData_Database_Configuration, pc.SectionToken, Environment.NewLine);
            foreach (Database memoryCard in m_memoryCards.Values)
            {
                result.Append(memoryCard.GetPrintData(pc));
            }

            return result.ToString();
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Only drops the static reference so that Create builds a new instance next time. The
        /// databases are not touched, and this object can still be used.
        /// </summary>
        public void Dispose()
        {
            m_singletonInstance = null;
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// The non-generic and generic enumerators both walk the same dictionary values.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return m_memoryCards.Values.GetEnumerator();
        }

        IEnumerator<Database> IEnumerable<Database>.GetEnumerator()
        {
            return m_memoryCards.Values.GetEnumerator();
        }

        #endregion

        #region IIRiteImport Members

        public string GetImportConfig()
        {
            var result = new StringBuilder(MaxDataLength);
            result.AppendFormat(Resources.DatabaseCollection_GetImportConfig____Database_Type_Definitions_and_Field_Aliases, Environment.NewLine);

            foreach (Database database in m_memoryCards.Values)
            {
                result.Append(database.GetImportConfig());
            }
            result.Append(Environment.NewLine);

            return result.ToString();
        }

        #endregion

        #region IReloadDefaults Members

        public void ReloadDefaults()
        {
            foreach (var child in m_memoryCards.Values)
            {
                child.ReloadDefaults();
            }
        }

        #endregion

        private void CreateChildren(XmlDocument xmlDoc, Indicator indicator)
        {
            // The key matches the command suffix given to the Database. Its GetSlotNumber
            // therefore parses "#0" to slot 0.
            m_memoryCards = new Dictionary<string, Database>
            {
                { "#0", new Database(xmlDoc, indicator, "#0") },
            };
        }

        protected internal override string GetConfigData()
        {
            var configData = new StringBuilder(MaxDataLength);
            foreach (Database database in m_memoryCards.Values)
            {
                configData.Append(database.GetConfigData());
            }

            return configData.ToString();
        }

        protected override void LoadImpl(Dictionary<string, string> dicConfig)
        {
            foreach (Database database in m_memoryCards.Values)
            {
                database.Load(dicConfig);
            }
        }

        /// <summary>
        /// Calls each database's public SendToIndicator in turn and then reports true.
        /// </summary>
        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc)
        {
            foreach (Database database in m_memoryCards.Values)
            {
                database.SendToIndicator(indicatorComm, callbackFunc);
            }

            return true;
        }

        /// <summary>
        /// In strict mode the first database whose upload returns false stops the loop, and the
        /// method returns false. With ignoreUploadErrors the upload is asked to ignore errors, and
        /// its result is not checked.
        /// </summary>
        protected override bool GetFromIndicatorImpl(IIndicatorComm indicatorComm, bool ignoreUploadErrors)
        {
            foreach (Database database in m_memoryCards.Values)
            {
                if (ignoreUploadErrors == false)
                {
                    if (database.GetFromIndicator(indicatorComm) == false)
                        return false;
                }
                else
                {
                    database.GetFromIndicator(indicatorComm, true);
                }
            }

            return true;
        }

        /// <summary>
        /// The instance is created lazily on first call. Later calls return the same object until
        /// Dispose clears it.
        /// </summary>
        public static DatabaseCollection Create(XmlDocument xmlDoc, Indicator indicator)
        {
            return m_singletonInstance ?? (m_singletonInstance = new DatabaseCollection(xmlDoc, indicator));
        }
    }
}
