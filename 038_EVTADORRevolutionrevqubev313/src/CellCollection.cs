/*
 * Holds the full grid of load cells as one process-wide instance and applies collection-level
 * operations to them. Create returns the same object on every call until Dispose clears the static
 * reference. CreateMyChildren fills a two-dimensional array indexed [cell, board] with one Cell
 * per slot, and the indexer, printing, sending and dirty check all walk that array.
 */
using System;
using EVTADOR.Revolution.Interfaces;
using System.Text;
using System.Collections;
using System.Xml;
using System.Windows.Forms;

namespace EVTADOR.Revolution.revqube.v313
{
    [Serializable]
    public class CellCollection : DataChildBase, IDisposable, IChildPrint, IEnumerable
    {
	    #region Members
        /// <summary>
        /// The first dimension is the cell index and the second the board index, sized from
        /// Indicator.MaxCellsPerBoard and Indicator.MaxBoards.
        /// </summary>
        private Cell[,] m_cellsList;
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Cells']";
        #endregion
        // Singleton implementation
        #region Singleton
        private static CellCollection m_singletonInstance = null;

        private CellCollection(XmlDocument xmlDoc)
            :base(xmlDoc, XPATH)
        {
        }

        /// <summary>
        /// The xmlDoc argument is used only on the first call; later calls return the existing
        /// instance and ignore it.
        /// </summary>
        public static CellCollection Create(XmlDocument xmlDoc)
        {
            if (m_singletonInstance == null)
            {
                m_singletonInstance = new CellCollection(xmlDoc);
            }
            return m_singletonInstance;
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // Only drops the static reference, so the next Create builds a fresh collection; the
            // cells themselves are not disposed.
            m_singletonInstance = null;
        }

        #endregion

        public Cell getCell(int cellIndex, int boardIndex)
        {
            // Arguments follow the array's [cell, board] order; indices outside it throw
            // IndexOutOfRangeException.
            return m_cellsList[cellIndex, boardIndex];
        }

        public Cell this[int cellIndex, int boardIndex]
        {
            get { return m_cellsList[cellIndex,boardIndex]; }
        }

        #region Protected-DataChildBase
        protected internal override String GetConfigData()
        {
	        return "";
        }
        protected override void CreateMyChildren(XmlDocument xmlDoc)
        {
	        // Create the cell list
	        m_cellsList = new Cell[Indicator.MaxCellsPerBoard, Indicator.MaxBoards];
	        // Outer loop over boards, inner loop over cells; each Cell receives its own indices
	        // and the same XML document for its defaults.
	        for (int x = 0; x < Indicator.MaxBoards; x++)
	        {
		        for (int y = 0; y < Indicator.MaxCellsPerBoard; y++)
		        {
			        m_cellsList[y, x] = new Cell((byte)y, (byte)x, xmlDoc);
		        }
	        }
        }
        protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
        {
	        // No definition, so nothing to do.
        }
        protected internal override String ObjectName()
        {
            return "Cells";
        }
        #endregion
        #region IChildPrint members
        public String GetPrintData(IPrintController pc)
        {
            StringBuilder retStr = new StringBuilder(MaxPrintLength);
            retStr.Append(pc.SectionToken);  
            retStr.Append("Load Cell Configuration");
            retStr.Append("\r\n");

            Cell[,] cCellsTemp = this.m_cellsList;
            // Visits every slot, dimension 0 outer and dimension 1 inner, and appends the block of
            // each enabled cell.
            for (int boardIndex = cCellsTemp.GetLowerBound(0); boardIndex <= cCellsTemp.GetUpperBound(0); boardIndex++)
            {
                for (int cellIndex = cCellsTemp.GetLowerBound(1); cellIndex <= cCellsTemp.GetUpperBound(1); cellIndex++)
                {
                    Cell c = cCellsTemp[boardIndex, cellIndex];
                    if (c.Enabled)
                    {
                        retStr.Append(((IChildPrint)c).GetPrintData(pc));
                    }
                }
            }
            retStr.Append("\r\n");

            retStr.Append("The remaining load cells are not enabled.");
            retStr.Append("\r\n\r\n");
            
            return retStr.ToString();
        }
        #endregion

        #region IEnumerable members

        public IEnumerator GetEnumerator()
        {
            return new CellEnumerator(m_cellsList);
        }
        #endregion

        #region IDataChildBase members

        public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
        {
            // no cell info currently requested from indicator
            return true;
        }

        public override bool SendToIndicator(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            Cell[,] cCellsTemp = m_cellsList;
            for (int boardIndex = cCellsTemp.GetLowerBound(0); boardIndex <= cCellsTemp.GetUpperBound(0); boardIndex++)
            {
                for (int cellIndex = cCellsTemp.GetLowerBound(1); cellIndex <= cCellsTemp.GetUpperBound(1); cellIndex++)
                {
                    Cell c = cCellsTemp[boardIndex, cellIndex];
                    // Disabled cells are skipped; the first enabled cell whose send fails ends the
                    // walk with false, and the cells after it are not sent.
                    if (c.Enabled && (!c.SendToIndicator(IndicatorComm, callbackFunc)))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        public override bool IsDirty
        {
            get
            {
                bool retVal = false;
                Cell[,] cCellsTemp = m_cellsList;
                for (int boardIndex = cCellsTemp.GetLowerBound(0); boardIndex <= cCellsTemp.GetUpperBound(0); boardIndex++)
                {
                    for (int cellIndex = cCellsTemp.GetLowerBound(1); cellIndex <= cCellsTemp.GetUpperBound(1); cellIndex++)
                    {
                        Cell c = cCellsTemp[boardIndex, cellIndex];
                        // Becomes true once any cell is dirty; the short-circuit || stops querying
                        // cells after the first dirty one.
                        retVal = retVal || c.IsDirty;
                    }
                }
                return retVal;
            }
        }
        
        public override byte[] BuildInitPacket()
        {
            // The collection sends no packet of its own; its cells are sent one by one in
            // SendToIndicator.
            return null;
        }
        #endregion
    }
}
