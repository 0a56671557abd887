// From 073_EVTADORRevolutionrev1280v307cyle/src/SetpointCollection.cs, namespace renamed; created and disposed as 017's Indicator creates its sections (Create, Dispose), loaded from its ListDictionary, its dataset in the qube2 template.
using System;
using System.Collections.Specialized;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Text;

using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revqube2
{
    /// <summary>
    /// Class to model a collection of Setpoint objects.
    /// </summary>
    public class SetpointCollection : IndicatorChildBase, IDisposable, IReloadDefaults, IChildPrint, IEnumerable
    {
        #region Constants
        //_______________________________________________________________Constants
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Setpoints']";
        //______________________________________________________________ Constants
        #endregion

        #region Field(s)
        //_______________________________________________________________parameters
        private Setpoint[] m_childList;
        //_______________________________________________________________parameters
        #endregion

        /// <summary>
        /// Constructor for the SetpointCollection object. 
        /// </summary>
        /// <param name="xmlDoc">Reference to an open XmlDocument object.</param>
        private static SetpointCollection m_singletonInstance;

        /// <summary>
        /// As the Indicator creates its other sections: later calls return the existing instance until
        /// Dispose clears it.
        /// </summary>
        public static SetpointCollection Create(XmlDocument xmlDoc, Indicator indicator)
        {
            if (m_singletonInstance == null)
            {
                m_singletonInstance = new SetpointCollection(xmlDoc, indicator);
            }
            return m_singletonInstance;
        }

        public void Dispose()
        {
            m_singletonInstance = null;
        }

        public SetpointCollection(XmlDocument xmlDoc, Indicator indicator) 
            : base(xmlDoc, XPATH, indicator)
        {
            // One Setpoint per indicator setpoint, with the array index used as the zero-based
            // setpoint number.
            m_childList = new Setpoint[Revolution.revqube2.Indicator.NumberOfSetpoints];
            for (int i = 0; i < Revolution.revqube2.Indicator.NumberOfSetpoints; i++)
            {
                m_childList[i] = new Setpoint(i, xmlDoc, indicator);
            }
            
        }

        #region Construction and Initialization

        /// <summary>
        /// Overridden method to instantiate this object's children (none).
        /// </summary>
        protected override void CreateMyChildren(XmlDocument xmlDoc)
        {
            // do nothing
        }

        #endregion

        #region Methods

        /// <summary>
        /// override method to mark all the children as not dirty before saving
        /// </summary>
        /// <returns>the result of the base Save</returns>
        public override string Save()
        {
            // Children are cleared first so that IsDirty, which only checks the children, reports
            // clean after saving.
            MarkAsNotDirty();
            return base.Save();
        }
        
        /// <summary>
        /// Local method to retrieve the config commands.
        /// </summary>
        /// <param name="savingToFile">is the caller saving to a file or sending to the indicator?</param>
        /// <returns> A string containing the config commands of all setpoints, e.g.
        /// "SP1.KIND=..." or "SP1.VALUE=400"
        /// </returns>
        protected override internal string GetConfigData(bool savingToFile)
        {
            // Each setpoint block is followed by an extra blank line.
            StringBuilder line = new StringBuilder(MaxPrintLength);

            foreach (Setpoint sp in m_childList)
            {
                // False is always passed, whatever the caller gave, so every setpoint writes the
                // same commands for a file or for the device.
                line.Append( sp.GetConfigData( false));
                line.Append("\r\n");
            }
            return (line.ToString());
        }


        /// <summary>
        /// Marks the collection as "not dirty" so that the user will not
        /// be prompted to save once the collection has been communicated to indicator
        /// </summary>
        /// <remarks>
        /// marks all the children making up the collection
        /// </remarks>
        override internal void MarkAsNotDirty()
        {
            // Clears every child and then the collection itself; IsDirty reads only the children.
            foreach (Setpoint sp in m_childList)
            {
                sp.MarkAsNotDirty();
            }
            base.MarkAsNotDirty();
        }


        /// <summary>
        /// Overridden method to get default data from its corresponding XML node.
        /// The factory defaults must be loaded before property values are loaded.
        /// </summary>
        /// <param name="xmlDoc">An XmlDocument object.</param>
        protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
        {
        }


        /// <summary>
        /// Overridden load method to load each of this object's children
        /// from the CONFIG list.
        /// </summary>
        /// <param name="dicConfig">List of configuration commands read from config text file</param>
        /// <returns>If the param object could be loaded from the list</returns>
        public override bool Load(ListDictionary dicConfig)
        {
            bool success = true;

            foreach (Setpoint sp in m_childList)
            {
                // Every setpoint is loaded even after a failure; the result is false if any one
                // failed.
                bool loadResult = sp.Load(dicConfig);
                if (success && !loadResult)
                {
                    success = false;
                }
            }

            return (success);
        }

        /// <summary>
        /// Load this object's properties with data from an indicator
        /// </summary>
        /// <param name="indicatorComm">IIndicatorComm</param>
        public override bool GetFromIndicator(IIndicatorComm indicatorComm)
        {
            bool success = true;

            foreach (Setpoint sp in m_childList)
            {
                // As in Load, a failure does not stop the others from being read.
                bool loadResult = sp.GetFromIndicator(indicatorComm);
                if (success && !loadResult)
                {
                    success = false;
                }
            }
            return success;
        }

        /// <summary>
        /// Reloads the param object with factory defaults
        /// </summary>
        public void ReloadDefaults()
        {
            foreach (Setpoint sp in m_childList)
            {
                // Each child marks itself dirty, so the collection reports dirty afterwards.
                sp.ReloadDefaults();
            }
        }


        /// <summary>
        /// Override method for the object's GetPrintData method (from IPrint).
        /// </summary> 
        /// <param name="pc">The PrintController object responsible for coordinating
        /// document formatting, etc. See notes in IChildPrint for more detail.</param>
        /// <returns>A string containing the child element's print data.</returns>
        public string GetPrintData(IPrintController pc)
        {
            // The section heading comes first, then each setpoint's block in index order.
            StringBuilder line = new StringBuilder(MaxPrintLength);
            line.Append(pc.SectionToken);
            line.Append("Setpoint Configuration");
            line.Append("\r\n");
            foreach (Setpoint sp in m_childList)
            {
                line.Append(sp.GetPrintData(pc));
            }
            line.Append("\r\n\r\n");
            return (line.ToString());
        }
        #endregion

        #region IEnumerable (as extention of IChildBase)
        /// <summary>
        /// Implementation of IEnumerable interface (creates an enumerator class for use with
        /// foreach statements).
        /// </summary>
        /// <returns>An IEnumerator object to be used in foreach loops.</returns>
        public IEnumerator GetEnumerator()
        {
            // The enumerator walks the live array, not a copy, so it sees the current Setpoint
            // objects.
            return new SetpointEnumerator(m_childList);
        }
        #endregion

        #region Properties

        #region IChildBase
        //  Make the child setpoints individually visible

        /// <summary>
        /// Read only indexer for the setpoints
        /// </summary>
        public Setpoint this[int index]
        {
            // The index is zero-based; an index outside the array throws IndexOutOfRangeException.
            get { return m_childList[index]; }
        }

        /// <summary>
        /// Override read-only property to indicate if this object's children are "dirty"
        /// i.e. if the user has changed this nodes's values in the current session (since the last Save).
        /// The idea is to allow the application to offer the user a chance to save the
        /// data to a file before closing the active session.
        /// </summary>
        public override bool IsDirty
        {
            get 
            {
                // Dirty if any child is dirty; the collection's own flag is not consulted.
                bool dirtyStatus = false;
                foreach (Setpoint sp in m_childList)
                {
                    // Once dirtyStatus is true, short-circuiting skips reading the remaining
                    // children.
                    dirtyStatus = dirtyStatus || sp.IsDirty;
                }
                return dirtyStatus;
            }
        }
        #endregion
        #endregion
  

    }
}
