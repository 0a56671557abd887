/*
 * Holds the single top-level database configuration object, which contains one Database child
 * stored under the suffix "#0". Create returns the shared instance, building it on first use, and
 * Dispose clears that shared reference so the next Create builds a fresh one. Every load, import,
 * print, reset, send and receive call is passed down to the contained databases and their results
 * are concatenated or combined.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.v308.Base;
using EVTADOR.Revolution.rev1280.v308.Properties;

namespace EVTADOR.Revolution.rev1280.v308.Database
{
    /// <summary>
    /// Singleton - only one is allowed per instance of the application.
    /// </summary>
    public sealed class DatabaseCollection : IndicatorChildBase, IChildPrint, IDisposable, IEnumerable<Database>, IReloadDefaults, ILoad920I, IIRiteImport
    {
        /// <summary>
        /// Keyed by command suffix; CreateChildren fills it with exactly one entry, "#0".
        /// </summary>
        private Dictionary<string, Database> m_memoryCards;

        /// <summary>
        /// Shared instance returned by Create; null until the first Create or after Dispose.
        /// </summary>
        private static DatabaseCollection m_singletonInstance;

        private DatabaseCollection(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, "", indicator, 32)
        {
            CreateChildren(xmlDoc, indicator);
        }

        #region IChildPrint Members

        public string GetPrintData(IPrintController pc)
        {
            StringBuilder sb = new StringBuilder(MaxPrintLength);

            // A section header precedes the print text of each contained database.
            sb.AppendFormat(Resources.DatabaseCollection_GetPrintData_Database_Configuration, pc.SectionToken, Environment.NewLine);
            foreach (Database childCS in m_memoryCards.Values)
            {
                sb.Append(childCS.GetPrintData(pc));
            }
            
            return sb.ToString();
        }
        #endregion
        #region IDisposable Members
        /// <summary>
        /// Must remove all references to allow garbage collection to work;
        /// </summary>
        public void Dispose()
        {
            // Allow GC
            m_singletonInstance = null;
        }		
        #endregion

        #region IEnumerable Members

        /// <summary>
        /// Enumerates the Database objects; the typed version below returns the same sequence.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return m_memoryCards.Values.GetEnumerator();
        }

        #endregion

        #region IEnumerable<Database> Members

        IEnumerator<Database> IEnumerable<Database>.GetEnumerator()
        {
            return m_memoryCards.Values.GetEnumerator();
        }

        #endregion

        #region IIRiteImport Members

        public string GetImportConfig()
        {
            StringBuilder sb = new StringBuilder(MaxDataLength);
            // A header line precedes the import text of every database, and a trailing blank line
            // follows them.
            sb.AppendFormat(Resources.DatabaseCollection_GetImportConfig____Database_Type_Definitions_and_Field_Aliases, Environment.NewLine);
            
            foreach (Database cs in m_memoryCards.Values)
            {
                sb.Append(cs.GetImportConfig());
            }

            sb.Append(Environment.NewLine);

            return sb.ToString();
        }
        
        #endregion
        #region ILoad920I members

        public void Load920File(Dictionary<string, string> dicConfig)
        {
            foreach (Database cs in m_memoryCards.Values)
            {
                cs.Load920File(dicConfig);
            }
        }

        #endregion
        #region IReloadDefaults members

        public void ReloadDefaults()
        {
            foreach (Database cs in m_memoryCards.Values)
            {
                cs.ReloadDefaults();
            }
        }

        #endregion
        #region Create Children methods
        private void CreateChildren(XmlDocument xmlDoc, Indicator indicator)
        {
            // The "#0" key is also passed as the database's command suffix, which
            // Database.GetSlotNumber parses to 0.
            m_memoryCards = new Dictionary<string, Database>()
            {
                { "#0", new Database(xmlDoc, indicator, "#0") }
            };

        }
        #endregion
        
        #region IndicatorChildBase overrides
        protected internal override string GetConfigData()
        {
            StringBuilder sb = new StringBuilder(MaxDataLength);

            foreach (Database child in m_memoryCards.Values)
            {
                sb.Append(child.GetConfigData());
            }

            return sb.ToString();
        }

        protected override void LoadImpl(Dictionary<string, string> dicConfig)
        {
            foreach (Database child in m_memoryCards.Values)
            {
                child.Load(dicConfig);
            }
        }

        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            foreach (Database child in m_memoryCards.Values)
            {
                child.SendToIndicator(indicatorComm, callbackFunc);
            }
            return true;
        }

        protected override bool GetFromIndicatorImpl(IIndicatorComm indicatorComm, bool ignoreUploadErrors)
        {
            // With ignoreUploadErrors each database is read and its result discarded; otherwise
            // reading stops and false is returned at the first database that fails.
            foreach (Database child in m_memoryCards.Values)
            {
                if (ignoreUploadErrors)
                {
                    child.GetFromIndicator(indicatorComm, true);
                }
                else
                {
                    if (!child.GetFromIndicator(indicatorComm))
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        #endregion
        /// <summary>
        /// Arguments are used only when no instance exists yet; later calls return the existing
        /// instance and ignore the given document and indicator.
        /// </summary>
        public static DatabaseCollection Create(XmlDocument xmlDoc, Indicator indicator)
        {
            return m_singletonInstance ?? (m_singletonInstance = new DatabaseCollection(xmlDoc, indicator));
        }
    }
}
