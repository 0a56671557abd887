/*
 * Groups the indicator's analog outputs and passes every base-class operation on to them. The
 * constructor creates a fixed set of AnalogOut children, keyed by command suffix, before any other
 * member can run. Printing, config export, loading, upload from and download to the indicator,
 * marking clean and reloading defaults each loop over that dictionary and delegate to the
 * children. IsDirty combines the children's flags.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using System.Linq;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev1280.v310.cyleDex3.Base;
using EVTADOR.Revolution.rev1280.v310.cyleDex3.Datasets;
using EVTADOR.Revolution.rev1280.v310.cyleDex3.Navigation;

namespace EVTADOR.Revolution.rev1280.v310.cyleDex3.Analog
{
    #region Class AnalogOutCollection
    public class AnalogOutCollection : IndicatorChildBase, IChildPrint, IEnumerable, IReloadDefaults
    {
        #region Constants
        /// <summary>
        /// Number of outputs CreateChildren builds; with 2 the suffixes are #1 and #2.
        /// </summary>
        public const int MAX_ANALOGOUTS = 2;
        #endregion

        #region Members
        /// <summary>
        /// Keyed by command suffix such as #1; filled once in CreateChildren and not modified
        /// anywhere else in this class.
        /// </summary>
        private Dictionary<string, AnalogOut> m_analogOuts;
        #endregion

        #region Constructors
        public AnalogOutCollection(XmlDocument xmlDoc,
                                   Indicator indicator) :
            base(xmlDoc,
                 String.Empty,
                 indicator,
                 4)
        {
            // Has to run in the constructor because every other member dereferences m_analogOuts.
            CreateChildren(xmlDoc, indicator);

        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Writes a single Analog Out Configuration header, then appends each child's own section
        /// beneath it.
        /// </summary>
        public string GetPrintData(IPrintController pc)
        {
            StringBuilder sbPrintData = new StringBuilder(IndicatorChildBase.MaxPrintLength);

            sbPrintData.Append(pc.SectionToken + "Analog Out Configuration\r\n");

            foreach (AnalogOut ao in m_analogOuts.Values)
            {
                // The cast is required because AnalogOut implements GetPrintData explicitly
                // through IChildPrint.
                sbPrintData.Append(((IChildPrint)ao).GetPrintData(pc));
            }

            return sbPrintData.ToString();
        }

        public IEnumerator GetEnumerator()
        {
            return m_analogOuts.Values.GetEnumerator();
        }

        public void ReloadDefaults()
        {
            foreach (AnalogOut ao in m_analogOuts.Values)
            {
                ((IReloadDefaults)ao).ReloadDefaults();
            }
        }

        /// <summary>
        /// Returns null rather than throwing for an unknown suffix; for example, #3 gives null
        /// because only #1 and #2 are created.
        /// </summary>
        public AnalogOut GetAnalogOut(string commandSuffix)
        {
            if (m_analogOuts.ContainsKey(commandSuffix))
                return m_analogOuts[commandSuffix];
            else
                return null;
        }
        #endregion

        #region Private Methods
        protected internal override string GetConfigData()
        {
            StringBuilder sbCommands = new StringBuilder(IndicatorChildBase.MaxDataLength);

            foreach (AnalogOut ao in m_analogOuts.Values)
            {
                sbCommands.Append(ao.GetConfigData());
            }

            return sbCommands.ToString();
        }

        /// <summary>
        /// When upload errors are ignored, every child is read and its result is discarded.
        /// Otherwise the first child that fails ends the loop with false, and the outputs after it
        /// are not read.
        /// </summary>
        protected override bool GetFromIndicatorImpl(IIndicatorComm indicatorComm,
                                                     bool ignoreUploadErrors)
        {
            foreach (AnalogOut ao in m_analogOuts.Values)
            {
                if (ignoreUploadErrors)
                {
                    ao.GetFromIndicator(indicatorComm, ignoreUploadErrors);
                }
                else
                {
                    if (!ao.GetFromIndicator(indicatorComm))
                        return false;
                }
            }

            return true;
        }

        protected override void LoadImpl(Dictionary<string, string> dicConfig)
        {
            foreach (AnalogOut ao in m_analogOuts.Values)
            {
                ao.Load(dicConfig);
            }
        }

        protected override void MarkAsNotDirtyImpl()
        {
            foreach (AnalogOut ao in m_analogOuts.Values)
            {
                ao.MarkAsNotDirty();
            }
        }

        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm,
                                                    Func<string, bool> callbackFunc)
        {
            // Send the analog output configuration commands
            foreach (AnalogOut ao in m_analogOuts.Values)
            {
                // The children's return values are not consulted; the method reports true once the
                // loop has sent every output.
                ao.SendToIndicator(indicatorComm, callbackFunc);
            }

            return true;
        }

        private void CreateChildren(XmlDocument xmlDoc,
                                    Indicator   indicator)
        {
            m_analogOuts = new Dictionary<string, AnalogOut>();

            for (int i = 0; i < MAX_ANALOGOUTS; ++i)
            {
                // Builds suffixes from a one-based index: i = 0 gives #1 and i = 1 gives #2.
                string commandSuffix = String.Format("#{0}", i + 1);
                AnalogOut analogOut = new AnalogOut(xmlDoc, indicator, commandSuffix);
                // Add throws on a duplicate key, but the suffixes produced by the loop are
                // distinct.
                m_analogOuts.Add(commandSuffix, analogOut);
            }
        }
        #endregion

        #region Public Properties
        public override bool IsDirty
        {
            get
            {
                // True when any child is dirty; once current is true, the || stops reading IsDirty
                // on the remaining children.
                return m_analogOuts.Values.Aggregate(false, (current, port) => current || port.IsDirty);
            }
        }
        #endregion
    }
    #endregion
}
