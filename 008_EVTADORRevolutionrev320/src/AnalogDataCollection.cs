/*
 * Keeps one shared collection of AnalogData objects, one per analog output, sized by
 * Indicator.NumberOfAnalogOutputs and indexed from zero. Loading, reading from the indicator,
 * resetting defaults, building config text and printing are each passed on to every child in array
 * order. IsDirty reports dirty when any child is dirty. Create returns the existing instance and
 * ignores its arguments until Dispose clears the static reference; the next Create then builds a
 * fresh set of children.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Xml;
using System.Collections;
using System.Collections.Specialized;

using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev320.v204.Analog
{
    public class AnalogDataCollection : IndicatorChildBase, IDisposable, IReloadDefaults, IChildPrint, IEnumerable
    {

        private AnalogData[] m_childList;
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Analog']";
        /// <summary>
        /// Static instance handed out by Create; only Dispose resets it.
        /// </summary>
        static private AnalogDataCollection m_singletonInstance;

        //ctor
        private AnalogDataCollection(XmlDocument xmlDoc, IIndicator indicator) : base( xmlDoc, XPATH, indicator )
        {
            // Child i receives analog number i, so its keys use the prefix AO(i+1).
            m_childList = new AnalogData[EVTADOR.Revolution.rev320.v204.Indicator.NumberOfAnalogOutputs];

            for (int i = 0; i < EVTADOR.Revolution.rev320.v204.Indicator.NumberOfAnalogOutputs; i++)
            {
                m_childList[i] = new AnalogData(i, xmlDoc, indicator);
            }
        }

        static public AnalogDataCollection Create(XmlDocument xmlDoc, IIndicator indicator)
        {
        // Return the singleton instance and it's initialized list in the XML file.
            if (m_singletonInstance == null)
            {
                m_singletonInstance = new AnalogDataCollection(xmlDoc, indicator);
            }
 
            return m_singletonInstance;
        }
        #region IDisposable Members
        public void Dispose()
        {
            // Set the singleton so that it may be used again
            m_singletonInstance = null;
        }
        #endregion

        //overrides

        override protected void CreateMyChildren(XmlDocument xmlDoc)
        {
            /// Analog Data is managed in its own class named AnalogData.cs.
            /// AnalogData will never have children, regardless of how many Analogs there might be.
        }

        public override string Save()
        {
            // Clears the dirty flags on every child and on this object before the base save runs.
            MarkAsNotDirty();
            return base.Save ();
        }

#region overrides

        #region protecteds
        
        override protected internal string GetConfigData()
        {
            StringBuilder sb = new StringBuilder(MaxPrintLength);

            // Each child's block is followed by an extra CRLF, leaving a blank line between
            // outputs.
            foreach(AnalogData analogData in m_childList)
            {
                sb.Append(analogData.GetConfigData());
                sb.Append("\r\n");
            }
            return sb.ToString();
        }

        #endregion

        /// <summary>
        /// Children are cleared first, then the collection's own flag.
        /// </summary>
        override internal void MarkAsNotDirty()
        {
            foreach(AnalogData analogData in m_childList)
            {
                analogData.MarkAsNotDirty();
            }
            base.MarkAsNotDirty();
        }

        override protected void LoadFactoryDefaults(XmlDocument xmlDoc)
        {
        }

        #region public stuff

        // The main public method to populate this object with values taken directly from the Indicator...   almost identical in all classes...
        //
        public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
        {
            bool bRetVal = true;

            // Every child is read even after one fails, so all outputs are attempted; the result
            // is false if any child returned false.
            foreach(AnalogData analogData in m_childList)
            {
                bool b = analogData.GetFromIndicator(IndicatorComm);

                // If one fails, return false.
                if(bRetVal && !b ) bRetVal = false;
            }
            return bRetVal;
        }

        public override bool Load(ListDictionary dicConfig)
        {
            bool bRetVal = true;

            // Same rule as GetFromIndicator: every child loads, and one false result makes the
            // whole result false.
            foreach(AnalogData analogData in m_childList)
            {
                bool b = analogData.Load(dicConfig);

                // If one fails, return false.
                if(bRetVal && !b ) bRetVal = false;
            }
            return bRetVal;
        }
        #endregion

#endregion overrides

        #region public stuff

        /// <summary>
        /// Called by the Factory Reset function.  This function will set all of the 'usr' escape codes of every instance to that of
        /// the 'def' equivalent.
        /// </summary>
        public void ReloadDefaults()
        {
            foreach(AnalogData analogData in m_childList)
            {
                analogData.ReloadDefaults();
            }
        }

        #region IChildPrint Members

        public string GetPrintData(IPrintController pc)
        {
            StringBuilder sb = new StringBuilder(MaxPrintLength);

            sb.Append(pc.SectionToken); 
            sb.Append("Analog Output Configuration");
            sb.Append("\r\n"); 
            // After the section title, each child adds its own element header and numbered block.
            foreach(AnalogData analogData in m_childList)
            {
                sb.Append(((IChildPrint)analogData).GetPrintData(pc));
            }
            sb.Append("\r\n\r\n"); 
            return sb.ToString();
        }

        #endregion


        #region Enumerator Methods
        public IEnumerator GetEnumerator()
        {
            return new AnalogDataEnumerator(m_childList);
        }
        # endregion
        #endregion public stuff

        #region public get/set parameters

        public AnalogData this[int index]
        {
            get { return m_childList[index]; }
        }

        /// <summary>
        /// Derived only from the children; the collection's own base flag is not consulted here.
        /// </summary>
        public override bool IsDirty
        {
            get 
            {
                bool lsRetVal = false;
                foreach(AnalogData o in m_childList)
                {
                    lsRetVal = lsRetVal || o.IsDirty;
                }
                return lsRetVal;
            }
        }
        #endregion public get/set parameters				
    }

    /// <summary>
    /// Walks the array from index 0; Cursor is -1 before the first MoveNext and equals the array
    /// length once the end is passed.
    /// </summary>
    public class AnalogDataEnumerator: IEnumerator
    {
        AnalogData[] m_array;
        int Cursor;
        public AnalogDataEnumerator(AnalogData[] analogDataArray)
        {
            m_array = analogDataArray;
            Cursor = -1;
        }

        #region IEnumerator Members

        void IEnumerator.Reset()
        {
            Cursor = -1;
        }

        bool IEnumerator.MoveNext()
        {
            // Cursor stops at the length, so calls past the end keep returning false; for two
            // items the calls give Cursor 0 (true), 1 (true), 2 (false), then 2 again (false).
            if(Cursor < m_array.Length)
            {
                Cursor++;
            }
            return (Cursor != m_array.Length);
        }

        object IEnumerator.Current
        {
            get
            { 
                // Throws before the first MoveNext and after enumeration has passed the last item.
                if( (Cursor < 0) || (Cursor == m_array.Length) )
                    throw new System.InvalidOperationException();
                return m_array[Cursor];
            }

        }

        #endregion
    }
}
