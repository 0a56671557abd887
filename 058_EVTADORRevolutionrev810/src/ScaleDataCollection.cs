/*
 * Holds one ScaleData per scale of the indicator and passes each load, fetch, dirty-tracking and
 * print call on to every child in array order. Create hands out one shared instance kept in a
 * static field until Dispose clears it, so the next Create builds a fresh collection. Callers walk
 * the children by index or through ScaleDataEnumerator, which reads the same array the collection
 * owns.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;


namespace EVTADOR.Revolution.rev810
{
	public class ScaleDataCollection : IndicatorChildBase, IDisposable, IChildPrint, IEnumerable
    {
        /// <summary>
        /// Sized to Indicator.NumberOfScales at construction; slot i holds the ScaleData built with
        /// index i.
        /// </summary>
        private ScaleData[] m_childList;
		private static ScaleDataCollection m_singletonInstance;

		private ScaleDataCollection(XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, XPATH, indicator)
		{
			// Create the ScaleData list
			m_childList = new ScaleData[Indicator.NumberOfScales];
			
			for (int i = 0; i < Indicator.NumberOfScales; i++)
			{
				m_childList[i] = new ScaleData(i, xmlDoc, indicator);
			}
		}

        /// <summary>
        /// Returns the existing instance when there is one and ignores the arguments of this call;
        /// only the first call, or the first after Dispose, uses xmlDoc and indicator.
        /// </summary>
        public static ScaleDataCollection Create(XmlDocument xmlDoc, Indicator indicator)
        {
            if (m_singletonInstance == null)
            {
                m_singletonInstance = new ScaleDataCollection(xmlDoc, indicator);
            }

            return m_singletonInstance;
        }

		protected override void CreateMyChildren(XmlDocument xmlDoc)
		{

		}

		protected internal override string GetConfigData()
		{
			StringBuilder sData = new StringBuilder(MaxPrintLength);
			
			// Each child's config text is followed by CRLF, so two scales give two CRLF-terminated
			// blocks.
			foreach (ScaleData sd in m_childList)
			{
				sData.Append(sd.GetConfigData());
				sData.Append("\r\n");
			}

			return sData.ToString();
		}

        protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{

		}

		internal override void MarkAsNotDirty()
		{
			foreach (ScaleData sd in m_childList)
			{
				sd.MarkAsNotDirty();
			}

			base.MarkAsNotDirty ();
		}



        #region IDisposable Members

        public void Dispose()
        {
            m_singletonInstance = null;
        }

        #endregion

		#region IIndicatorPersistence methods

		public override string Save()
		{
			// Clears the dirty flags of every child and of the base before the base class writes
			// the data.
			MarkAsNotDirty();
			return base.Save ();
		}

        public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
		{
			bool retValue = true;
			foreach (ScaleData sd in m_childList)
			{
                bool bValue = sd.GetFromIndicator(IndicatorComm);
				// The non-short-circuit &= keeps calling every child after one fails; the result
				// is true only if all of them returned true.
				retValue &= bValue;
			}
			
			return retValue;
		}

		public override bool Load(ListDictionary dicConfig)
		{
			bool retValue = true;
			foreach (ScaleData sd in m_childList)
			{
				bool bValue = sd.Load (dicConfig);
				// As in GetFromIndicator, every child is loaded whatever the earlier results were.
				retValue &= bValue;
			}
			
			return retValue;
		}

		public string GetPrintData(IPrintController pc)
		{
			StringBuilder sData = new StringBuilder(MaxPrintLength);
			//	Section::= Scales
			sData.Append(pc.SectionToken);
			sData.Append("Scales Configuration");
			sData.Append("\r\n");
			foreach (ScaleData sd in m_childList)
			{
				sData.Append(((IChildPrint)sd).GetPrintData(pc));
			}
			sData.Append("\r\n\r\n");
			return sData.ToString();
		}

		#endregion

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            return new ScaleDataEnumerator(m_childList);
        }

        #endregion

        #region "Properties"

        public ScaleData this[int index]
        {
            get
            {
                return m_childList[index];
            }
        }

		public override bool IsDirty
		{
			get 
			{
				bool bReturn = false;
				foreach (ScaleData sd in m_childList)
				{
					// Once a dirty child is found, || skips reading IsDirty on the rest while the
					// loop runs to the end.
					bReturn = bReturn || sd.IsDirty;
				}

				return bReturn;
			}
		}
		#endregion

        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Scales']";            
	}

    public class ScaleDataEnumerator : IEnumerator
    {
        private ScaleData[] m_array;
        //Enumerators are positioned before the first element until the first MoveNext() call.
        private int Cursor;
        
        public ScaleDataEnumerator(ScaleData[] scaleDataArray)
        {
            m_array = scaleDataArray;
            Cursor = -1;
        }

        #region IEnumerator Members

        void IEnumerator.Reset()
        {
            Cursor = -1;
        }

        bool IEnumerator.MoveNext()
        {
            // Cursor stops at m_array.Length, so calls past the end keep returning false; with an
            // empty array the first call moves -1 to 0 and returns false.
            if (Cursor < m_array.Length)
            {
                Cursor++;
            }
            return (Cursor == m_array.Length) ? false : true;
        }

        object IEnumerator.Current
        {
            get 
            {
                // Current is valid only after a MoveNext that returned true.
                if (Cursor == -1)
                {
                    throw new InvalidOperationException();
                }

                if (Cursor == m_array.Length)
                {
                    throw new InvalidOperationException();
                }

                return m_array[Cursor];
            }
        }
        
        #endregion
    }
}
