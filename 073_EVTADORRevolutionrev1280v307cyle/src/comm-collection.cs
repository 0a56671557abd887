/*
 * Groups one serial-port configuration object per indicator COM port and passes load, fetch,
 * print, save and default-reset operations on to each of them in index order. The children are
 * built in the constructor, so the empty CreateMyChildren and LoadFactoryDefaults overrides add
 * nothing. Dirty state comes only from the children, and marking the collection clean also clears
 * every child before the base. A small enumerator walks the same fixed array for foreach use.
 */
using System;
using System.Xml;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev1280.v308.cyleDex
{
    public class CommCollection : IndicatorChildBase, IReloadDefaults, IEnumerable, IChildPrint
    {
        private const string XPATH = "//Revolution/Indicator/cyleDex/Dataset[@type='CommPorts']";

        readonly CommData[] m_childList;

		#region Constructor

		public CommCollection(XmlDocument xmlDoc, Indicator indicator)
			: base(xmlDoc, XPATH, indicator)
		{

            // The array size is fixed by Indicator.NumberOfComPorts, and each child gets its
            // zero-based port index.
            m_childList = new CommData[Indicator.NumberOfComPorts];

            for(int count = 0; count < Indicator.NumberOfComPorts; count++)
            {
                m_childList[count] = new CommData(count, xmlDoc, indicator);
            }
		
		}

        #endregion

        #region GetPrintInfo

        public string GetPrintData(IPrintController pc)
        {
            // Gives a section-token header line, then each port's own print text, then two blank
            // lines.
            StringBuilder sb = new StringBuilder(MaxPrintLength);
            sb.Append(pc.SectionToken);
            sb.Append("Serial Port Configuration");
            sb.Append("\r\n");

            foreach(CommData commData in m_childList)
            {
                sb.Append(commData.GetPrintData(pc));
            }
            sb.Append("\r\n\r\n");
            return sb.ToString();
        }

        #endregion

        #region implementation of IEnumerable

        public IEnumerator GetEnumerator()
        {
            return new ComPortEnumerator(m_childList);
        }

        #endregion

        #region IProcess implementation

        public void ReloadDefaults()
        {
            foreach (CommData IterateChild in m_childList)
                IterateChild.ReloadDefaults();
        }

        #endregion

        #region LoadChildren
        
        protected override void CreateMyChildren(XmlDocument xmlDoc)
		{
		}

        #endregion

        #region Save

        public override string Save()
        {
            // Clears dirty flags on the children and the base before the base save runs.
            MarkAsNotDirty();

            return base.Save();
        }
        #endregion

        #region Internal and Protected Methods
        protected internal override string GetConfigData(bool savingToFile)
        {
            StringBuilder sb = new StringBuilder(MaxPrintLength);
            // Each port's config text is followed by a CRLF, so every port starts on its own line.
            foreach (CommData commData in m_childList)
            {
                sb.Append(commData.GetConfigData(savingToFile));
                sb.Append("\r\n");
            }

            return sb.ToString();
        }

		internal override void MarkAsNotDirty()
		{
            foreach (CommData commData in m_childList)
			{
				commData.MarkAsNotDirty();
			}
			base.MarkAsNotDirty();
		}
        #endregion

        #region LoadFactoryDefaults
        protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
        {
        }
        
        #endregion

        #region Load Config

        public override bool Load(Dictionary<String, String> dicConfig)
        {
            bool wasLoaded = true;

            // Every port is loaded even after one fails. The result is true only if all of them
            // succeed, and an empty array returns true.
            foreach (var commData in m_childList)
            {
                bool loaded = commData.Load(dicConfig);
                if(wasLoaded && !loaded)
                {
                    wasLoaded = false;
                }
            }

            return wasLoaded;
        }

        #endregion

        #region GetFromIndicatorm

        public override bool GetFromIndicator(IIndicatorComm indicatorComm)
        {
            bool wasLoaded = true;

            // Same rule as Load: every port is queried, and any single failure makes the overall
            // result false.
            foreach (var commData in m_childList)
            {
                bool loaded = commData.GetFromIndicator(indicatorComm);
                if (wasLoaded && !loaded)
                {
                    wasLoaded = false;
                }
            }

            return wasLoaded;
        }

        #endregion

        #region Properties

        public CommData this[int index]
            {
                // An index outside 0 to NumberOfComPorts - 1 throws the array's
                // IndexOutOfRangeException.
                get { return m_childList[index]; }
            }

        public override bool IsDirty
		{
			get
			{
			    // True if any child is dirty. The base class's own dirty state is not checked.
			    return m_childList.Aggregate(false, (current, child) => current || child.IsDirty);
			}
		}
		#endregion
	}

    /// <summary>
    /// Walks the array passed in by reference, so changes to the collection's elements show up
    /// during iteration.
    /// </summary>
    public class ComPortEnumerator : IEnumerator
    {
        int m_cursor;
        readonly CommData[] m_array;


        public ComPortEnumerator(CommData[] comPortArray)
        {
            m_array = comPortArray;
            m_cursor = -1;
        }

        void IEnumerator.Reset()
        {
            m_cursor = -1;
        }

        /// <summary>
        /// The cursor stops at Length and goes no further. With two ports, the calls move it -1→0
        /// (true), →1 (true), →2 (false), then stay at 2 (false).
        /// </summary>
        bool IEnumerator.MoveNext()
        {
            if(m_cursor < m_array.Length)
            {
                ++m_cursor;
            }

            return (m_cursor != m_array.Length);
        }

        object IEnumerator.Current
        {
            get
            {
                // Reading Current before the first MoveNext or after the end throws.
                if(m_cursor < 0 || m_cursor == m_array.Length)
                    throw new InvalidOperationException();

                return m_array[m_cursor];
            }
        }
    }
}
