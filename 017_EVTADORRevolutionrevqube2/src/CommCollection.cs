/*
 * Holds one CommData per serial port and passes each configuration operation down to those
 * children in index order: load, read from the indicator, config text, print text, reset to
 * defaults and dirty tracking. Instances come only from Create, which keeps one static instance
 * until Dispose clears it. Enumeration walks the same child array through ComPortEnumerator.
 */
using System;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using System.Collections.Specialized;
using System.Collections;

namespace EVTADOR.Revolution.revqube2
{
    public class CommCollection : IndicatorChildBase, IDisposable, IReloadDefaults, IChildPrint, IEnumerable
    {
        private CommData[] m_childList;
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='CommPorts']";
        private static CommCollection m_singletonInstance;

        private CommCollection(XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, XPATH, indicator)
        {
            // The children are built here rather than in CreateMyChildren, and each CommData
            // receives its zero-based port index.
            m_childList = new CommData[Indicator.NumberOfComPorts];
            for (int i = 0; i < Indicator.NumberOfComPorts; i++)
            {
                this.m_childList[i] = new CommData(i, xmlDoc, indicator);
            }
        }

        /// <summary>
        /// Later calls return the first instance and ignore their arguments, so a different
        /// document or indicator has no effect until Dispose has cleared the static field.
        /// </summary>
        public static CommCollection Create(XmlDocument xmlDoc, Indicator indicator)
        {
            if (m_singletonInstance == null)
            {
                m_singletonInstance = new CommCollection(xmlDoc, indicator);
            }
            return m_singletonInstance;
        }

        public void Dispose()
        {
            m_singletonInstance = null;
        }

        protected override void CreateMyChildren(XmlDocument xmlDoc)
        {
            // do nothing, children are created in the constructor
        }

        public override string Save()
        {
            MarkAsNotDirty();
            return base.Save();
        }

        protected internal override string GetConfigData(bool savingToFile)
        {
            // savingToFile is not used; each child is asked with false and followed by CRLF,
            // giving one block per port.
            System.Text.StringBuilder sbOut =
                new System.Text.StringBuilder(MaxPrintLength);
            foreach (CommData commData in this.m_childList)
            {
                sbOut.Append(commData.GetConfigData(false));
                sbOut.Append("\r\n");
            }
            return sbOut.ToString();
        }


        internal override void MarkAsNotDirty()
        {
            foreach (CommData commData in this.m_childList)
            {
                commData.MarkAsNotDirty();
            }
            base.MarkAsNotDirty();
        }


        protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
        {
            // Done in CommData Constructor
        }


        public override bool Load(ListDictionary dicConfig)
        {
            // Every child is loaded even after one fails, so one bad port does not stop the rest;
            // the result is false if any child returned false.
            bool bSuccess = true;
            foreach (CommData commData in this.m_childList)
            {
                bool bChildSuccess = commData.Load(dicConfig);
                if (bSuccess == true && bChildSuccess == false)
                {
                    bSuccess = false;
                }
            }
            return bSuccess;
        }

        public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
        {
            // This follows the same pattern as Load: every port is read, and one failure makes the
            // overall result false.
            bool bSuccess = true;
            foreach (CommData commData in this.m_childList)
            {
                bool bChildSuccess = commData.GetFromIndicator(IndicatorComm);
                if (bSuccess == true && bChildSuccess == false)
                {
                    bSuccess = false;
                }
            }
            return bSuccess;
        }

        public void ReloadDefaults()
        {
            foreach (CommData commData in this.m_childList)
            {
                commData.ReloadDefaults();
            }
        }

        public string GetPrintData(IPrintController pc)
        {
            System.Text.StringBuilder sbOut =
                new System.Text.StringBuilder(MaxPrintLength);
            // The output is the section token and heading, then each port's text, then two blank
            // lines closing the section.
            sbOut.Append(pc.SectionToken);
            sbOut.Append("Serial Port Configuration");
            sbOut.Append("\r\n");
            foreach (CommData commData in this.m_childList)
            {
                sbOut.Append(commData.GetPrintData(pc));
            }
            sbOut.Append("\r\n\r\n");
            return sbOut.ToString();
        }

        public IEnumerator GetEnumerator()
        {
            return new ComPortEnumerator(m_childList);
        }

        public CommData this[int index]
        {
            get
            {
                // Valid indexes run from 0 to NumberOfComPorts - 1; the array throws
                // IndexOutOfRangeException for any other value.
                return m_childList[index];
            }
        }

        public override bool IsDirty
        {
            get
            {
                // Dirty state comes only from the children, so the collection is dirty as soon as
                // any port is.
                bool bOut = false;
                foreach (CommData commData in this.m_childList)
                {
                    bOut = bOut || commData.IsDirty;
                }
                return bOut;
            }
        }
    }

    /// <summary>
    /// This enumerator holds the collection's own array, not a copy, so it sees the same CommData
    /// objects.
    /// </summary>
    public class ComPortEnumerator : IEnumerator
    {
        private CommData[] m_array;
        private int Cursor;

        public ComPortEnumerator(CommData[] ComPortArray)
        {
            m_array = ComPortArray;
            Cursor = -1;
        }

        void IEnumerator.Reset()
        {
            Cursor = -1;
        }

        bool IEnumerator.MoveNext()
        {
            // The cursor stops at Length, so calls after the end keep returning false. With two
            // ports the cursor moves from -1 to 0 (true), then 1 (true), then 2 (false), and stays
            // at 2 (false).
            if (Cursor < m_array.Length)
            {
                Cursor++;
            }
            return Cursor != m_array.Length;
        }

        object IEnumerator.Current
        {
            get
            {
                // Reading before the first MoveNext or after the end throws, as IEnumerator
                // expects.
                if (Cursor < 0 || Cursor == m_array.Length)
                {
                    throw new InvalidOperationException();
                }
                return m_array[Cursor];
            }
        }
    }
}
