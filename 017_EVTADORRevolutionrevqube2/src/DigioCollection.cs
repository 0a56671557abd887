// From 073_EVTADORRevolutionrev1280v307cyle/src/DigioCollection.cs, namespace renamed; created and disposed as 017's Indicator creates its sections (Create, Dispose), loaded from its ListDictionary, its dataset in the qube2 template, the channel count as 017's Indicator names it.
namespace EVTADOR.Revolution.revqube2
{
	using System;
	using System.Collections;
	using System.Xml;
    using System.Text;
    using Revolution.Interfaces;

	/// <summary>
	/// Collection of the indicator's digital I/O channels.
	/// </summary>
	public class DigioCollection : IndicatorChildBase, IDisposable, IReloadDefaults, IChildPrint, IEnumerable
	{
		private DigitalIo[] m_childList;
		/// <summary>
		/// This path is passed to the base class to find this collection's dataset in the
		/// configuration XML.
		/// </summary>
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='DigitalIO']";


		private static DigioCollection m_singletonInstance;

		/// <summary>
		/// As the Indicator creates its other sections: later calls return the existing instance until
		/// Dispose clears it.
		/// </summary>
		public static DigioCollection Create(XmlDocument xmlDoc, Indicator indicator)
		{
		    if (m_singletonInstance == null)
		    {
		        m_singletonInstance = new DigioCollection(xmlDoc, indicator);
		    }
		    return m_singletonInstance;
		}

		public void Dispose()
		{
		    m_singletonInstance = null;
		}

		public DigioCollection(XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, XPATH, indicator)
		{
			// create a DigitalIo for each of the channels
            m_childList = new DigitalIo[Indicator.NumberOfDigitalIO];
			// One channel is created per index from 0 to NumberOfDigitalIO - 1. Each gets its own
			// index so it can locate its own settings.
			for (int i = 0; i < Indicator.NumberOfDigitalIO; i++)
			{
				m_childList[i] = new DigitalIo(i, xmlDoc, indicator);
			}
		}

        protected override void CreateMyChildren(XmlDocument xmlDoc)
        {
            // no more children just digital io
        }
		public override string Save()
		{
			// Dirty flags on every channel and on the collection are cleared before base.Save
			// runs.
			MarkAsNotDirty();
			return base.Save();
		}
		

		#region Class Properties
		/// <summary>
		/// provides public access to the IndicatorChildCollection
		/// </summary>
		public DigitalIo this [int index]
		{
			get
			{
				// Indexes are 0-based. An index outside the channel count throws
				// IndexOutOfRangeException.
				return m_childList[index];
			}
		}

        protected internal override string GetConfigData(bool savingToFile)
        {
            StringBuilder buf = new StringBuilder(MaxPrintLength);

            foreach (DigitalIo child in this.m_childList)
            {
                buf.Append(child.GetConfigData(savingToFile));
                // put a line between children information.
                buf.Append("\r\n");
            }

            return buf.ToString();
        }

        internal override void MarkAsNotDirty()
        {
            foreach (DigitalIo child in this.m_childList)
            {
                child.MarkAsNotDirty();
            }

            // Children are cleared first, then the collection's own flag.
            base.MarkAsNotDirty();
        }

		protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{	
		}
		#endregion

		#region Class Overrides

		/// <summary>
		/// override of the Load function
		/// </summary>
		/// <param name="dicConfig"></param>
		/// <returns>Whether all of the children loaded without error.</returns>
		public override bool Load(System.Collections.Specialized.ListDictionary dicConfig)
		{
			bool allLoaded = true;

			// Every channel is loaded even after one fails. The result is false if any channel
			// failed, and true for an empty list.
			foreach (IndicatorChildBase child in m_childList)
			{
				bool thisLoaded = child.Load(dicConfig);

				// if any child does not load then we want to return false
				if (allLoaded && !thisLoaded)
				{
					allLoaded = false;
				}
			}
			return allLoaded;
		}

        public override bool IsDirty
        {
            get
            {
                bool isDirty = false;

                foreach (IndicatorChildBase child in this.m_childList)
                {
                    // Once a dirty channel is found, the short-circuit skips the remaining
                    // getters. Only the channels are consulted, not the collection's own flag.
                    isDirty = isDirty || child.IsDirty;
                }

                return isDirty;
            }
        }

		/// <summary>
		/// override of the GetFromIndicator
		/// </summary>
		/// <param name="indicatorComm"></param>
		/// <returns>Whether all of the children loaded without error.</returns>
		public override bool GetFromIndicator(Revolution.Interfaces.IIndicatorComm indicatorComm)
		{
			bool allLoaded = true;

			// Every channel is read even after one fails, so one bad channel does not stop the
			// rest.
			foreach (IndicatorChildBase child in m_childList)
			{
				bool thisLoaded = child.GetFromIndicator(indicatorComm);

				// if any child does not load then we want to return false
				if (allLoaded && !thisLoaded)
				{
					allLoaded = false;
				}
			}
			return allLoaded;
		}

		#endregion

		#region IReloadDefaults Members

		public void ReloadDefaults()
		{
			foreach (DigitalIo child in this.m_childList)
			{
				child.ReloadDefaults();
			}
		}

		#endregion 
		#region IChildPrint Members
		
		public string GetPrintData(IPrintController pc)
		{
			// MaxPrintLength is only the starting capacity, and the builder grows past it if
			// needed.
			StringBuilder buf = new StringBuilder(MaxPrintLength);
			buf.Append(pc.SectionToken);
			buf.Append("Digital I/O Configuration");
			buf.Append("\r\n");
			
			foreach (DigitalIo child in this.m_childList)
			{
				buf.Append(child.GetPrintData(pc));
			}

			buf.Append("\r\n\r\n");
			return buf.ToString();
		}
		#endregion

        public IEnumerator GetEnumerator()
        {
            // The enumerator walks the collection's own array, so it sees any change to a channel
            // object.
            return new DigitalIoEnumerator(m_childList);
        }
	}

    public class DigitalIoEnumerator : IEnumerator
    {

        public DigitalIoEnumerator(DigitalIo[] DigitalIoArray)
        {
            m_array = DigitalIoArray;
            // -1 means positioned before the first element.
            Cursor = -1;
        }

        void IEnumerator.Reset()
        {
            Cursor = -1;
        }

        bool IEnumerator.MoveNext()
        {
            // The cursor stops at Length, so further MoveNext calls keep returning false instead
            // of running past the end.
            if (Cursor < m_array.Length)
                Cursor++;
            return Cursor != m_array.Length;
        }

        Object IEnumerator.Current
        {
            get
            {
                // Current throws before the first MoveNext and after the last element.
                if (Cursor < 0 || Cursor == m_array.Length)
                {
                    throw new System.InvalidOperationException();
                }
                return m_array[Cursor];
            }
        }

        DigitalIo[] m_array;
        int Cursor;

    }
}
