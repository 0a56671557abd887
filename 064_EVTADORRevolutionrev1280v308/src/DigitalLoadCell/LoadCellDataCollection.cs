using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.v308.Base;
namespace EVTADOR.Revolution.rev1280.v308.DigitalLoadCell
{
    /// <summary>
    /// Class: LoadCellDataCollection Class
    /// </summary>
    /// <remarks>
    /// IMPLEMENTED OF SINGLETON DESIGN PATTERN...CAN ONLY CALL CONSTRUCTOR ONE TIME
    /// 
    /// This class holds the configuration of every digital load cell and aggregates
    /// their configuration, print, upload and download operations.
    /// </remarks>
    public sealed class LoadCellDataCollection : IndicatorChildBase, IChildPrint, IDisposable, IEnumerable<LoadCellData>, IEnumerable
    {
        static private LoadCellDataCollection m_singletonInstance = null;

        Dictionary<string, LoadCellData> m_cells;

        private LoadCellDataCollection(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, "", indicator, Indicator.SectionType.LoadCells)
        {
            CreateChildren(xmlDoc, indicator);
        }

        /// <summary>
        /// This is a Singleton Class...Only create a new instance if it hasnt been created yet
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="indicator"></param>
        /// <returns></returns>
        static public LoadCellDataCollection Create(XmlDocument xmlDoc, Indicator indicator)
        {
            // Only the first call builds the instance; later calls return it and ignore their
            // xmlDoc and indicator until Dispose clears it.
            if (m_singletonInstance == null)
            {
                m_singletonInstance = new LoadCellDataCollection(xmlDoc, indicator);
            }

            return m_singletonInstance;
        }

        /// <summary>
        /// Get print data for load cells. 
        /// </summary>
        /// <param name="pc">Object that decides how to save data.</param>
        /// <returns></returns>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder strData = new StringBuilder(MaxPrintLength);

            // The section heading is written once, before the text for every cell.
            strData.AppendFormat(Properties.Resources.ScaleDataCollection_GetPrintData_Scales_Configuration, pc.SectionToken, System.Environment.NewLine);
            foreach (KeyValuePair<string, LoadCellData> pair in m_cells)
            {
                strData.Append(((IChildPrint)pair.Value).GetPrintData(pc));
            }

            return strData.ToString();
        }

        /// <summary>
        /// Get specific load cell configuration data
        /// </summary>
        /// <param name="commandSuffix"> </param>
        /// <returns></returns>
        public LoadCellData GetLoadCellData(string commandSuffix)
        {
            // Any suffix outside "#1" to "#16" returns null rather than throwing, so callers must
            // check the result.
            if (!m_cells.ContainsKey(commandSuffix))
            {
                return null;
            }
            return m_cells[commandSuffix];
        }

        #region IDisposable Members
        public void Dispose()
        {
            // Dispose only clears the shared reference, so the next Create builds a new collection
            // from its own arguments.
            m_singletonInstance = null;
        }
        #endregion

        #region IEnumerable<LoadCellData> Members

        IEnumerator<LoadCellData> IEnumerable<LoadCellData>.GetEnumerator()
        {
            return m_cells.Values.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            return m_cells.Values.GetEnumerator();
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Create Load Cell objects and put them in a dictionary for later retrieval
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="indicator"></param>
        private void CreateChildren(XmlDocument xmlDoc, Indicator indicator)
        {
            m_cells = new Dictionary<string, LoadCellData>();
            LoadCellData newLoadCell = new LoadCellData(xmlDoc, indicator, "#1");
            m_cells.Add("#1", newLoadCell);

            // Keys run "#2" to "#16", so the collection always holds exactly sixteen cells keyed
            // "#1" to "#16".
            for (int i = 2; i <= 16; i++)
            {
                // Cells 2 to 16 each receive cell #1 as an extra constructor argument, so #1 has
                // to exist before the loop.
                m_cells.Add(string.Format("#{0}", i), new LoadCellData(xmlDoc, indicator, string.Format("#{0}", i), newLoadCell));
            }
        }

        #endregion

        #region Properties
        public override bool IsDirty
        {
            // The collection is dirty if at least one cell is dirty; with sixteen clean cells it
            // is false.
            get { return m_cells.Values.Aggregate(false, (current, scale) => current || scale.IsDirty); }
        }

        #endregion

        #region IndicatorChildBase Protected Members
        public void ReloadDefaults()
        {
            foreach (LoadCellData loadCell in m_cells.Values)
            {
                ((IReloadDefaults)loadCell).ReloadDefaults();
            }
        }

        protected internal override string GetConfigData()
        {
            StringBuilder builder = new StringBuilder(MaxDataLength);

            foreach (LoadCellData loadCell in m_cells.Values)
            {
                // The saved configuration is each cell's text joined with nothing between, so each
                // cell's text must carry its own separators.
                builder.Append(loadCell.GetConfigData());
            }

            return builder.ToString();
        }

        protected override bool GetFromIndicatorImpl(IIndicatorComm indicatorComm, bool ignoreUploadErrors)
        {
            foreach (LoadCellData loadCell in m_cells.Values)
            {
                if (ignoreUploadErrors)
                {
                    // With ignoreUploadErrors, every cell is read whatever its result, and the
                    // method returns true.
                    loadCell.GetFromIndicator(indicatorComm, true);
                }
                else
                {
                    // Without ignoreUploadErrors, the first failing cell ends the upload with
                    // false and the remaining cells are not read.
                    if (!loadCell.GetFromIndicator(indicatorComm))
                        return false;
                }
            }

            return true;
        }

        protected override void LoadImpl(Dictionary<string, string> dicConfig)
        {
            foreach (LoadCellData loadCell in m_cells.Values)
            {
                // Every cell reads its own entries from the same dictionary.
                loadCell.Load(dicConfig);
            }
        }

        protected override void MarkAsNotDirtyImpl()
        {
            foreach (LoadCellData loadCell in m_cells.Values)
            {
                loadCell.MarkAsNotDirty();
            }
        }

        /// <summary>
        /// We send all load cell data because the collection for this version are sent as a whole.
        /// </summary>
        /// <param name="indicatorComm"></param>
        /// <param name="callbackFunc"> </param>
        /// <returns></returns>
        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            // All stops at the first cell whose send returns false, so later cells are not sent
            // and false is returned; true means every one of the sixteen cells was sent.
            return m_cells.All(pair => pair.Value.SendToIndicator(indicatorComm, callbackFunc));
        }
        #endregion
    }
}
