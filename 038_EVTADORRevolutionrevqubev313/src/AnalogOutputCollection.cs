/*
 * Keeps the indicator's analog outputs in one process-wide instance returned by Create.
 * CreateMyChildren builds one AnalogOutput per index, and reading, sending, dirty checks and
 * printing go to each output in index order. Dispose clears the static instance, so the next
 * Create builds a new collection. The enumerator walks the same array.
 */
using System;
using System.Collections;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revqube.v313
{
	[Serializable]
	public class AnalogOutputCollection : DataChildBase, IDisposable, IChildPrint, IEnumerable
    {
		private AnalogOutput[] m_analogList;

		private const string XPATH = "//Revolution/Indicator/Dataset[@type='Analog']";

		/// <summary>
		/// Create builds this only on its first call; later calls return it and ignore their
		/// xmlDoc.
		/// </summary>
		private static AnalogOutputCollection m_singletonInstance;
		private AnalogOutputCollection(XmlDocument xmlDoc) : base(xmlDoc, XPATH)
		{
		}

		public static AnalogOutputCollection Create(XmlDocument xmlDoc)
		{
			if(m_singletonInstance == null)
			{
				m_singletonInstance = new AnalogOutputCollection(xmlDoc);
			}
			return m_singletonInstance;
		}

		public void Dispose()
		{
			m_singletonInstance = null;
		}

   		public AnalogOutput	getAnalogOutput(int index)
		{
			// Throws IndexOutOfRangeException outside 0 to MaxAnalogOutputs minus 1, the same as
			// the indexer.
			return m_analogList[index];
		}

		public AnalogOutput this[int index]
		{
			get
			{
				return m_analogList[index];
			}
		}

		#region Overrides from DataChildBase
		protected internal override string GetConfigData()
		{
			return "";
		}

		protected override void CreateMyChildren(XmlDocument xmlDoc)
		{
			m_analogList = new AnalogOutput[Indicator.MaxAnalogOutputs];

			for(int i=0; i<Indicator.MaxAnalogOutputs; i++)
			{
				m_analogList[i] = new AnalogOutput((byte)i, xmlDoc);
			}
		}

		protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
		}

		protected internal override string ObjectName()
		{
			return "AnalogOutputs";
		}
		#endregion

        #region Serial Communication
		public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
		{
			for(int i=0; i<Indicator.MaxAnalogOutputs; i++)
			{
				// Stops at the first failing output; outputs read before it keep their new values.
				if(!(m_analogList[i].GetFromIndicator(IndicatorComm)))
				{
					return false;
				}
			}
			return true;
		}

		public override bool SendToIndicator(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
		{
			for(int i=0; i<Indicator.MaxAnalogOutputs; i++)
			{
				if	(!m_analogList[i].SendToIndicator(IndicatorComm, callbackFunc))
				{
					return false;
				}
			}
			return true;
		}

		public override byte[] BuildInitPacket()
		{
			// The collection has no packet of its own; each output builds its own.
			return null;
		}

        #endregion

		public override bool IsDirty
		{
			get
			{
				bool _isDirty = false;
				for(int i=0; i<Indicator.MaxAnalogOutputs; i++)
				{
					// True if any output is dirty. Once true, || stops checking the remaining
					// outputs.
					_isDirty = _isDirty || m_analogList[i].IsDirty;
				}
				return _isDirty;
			}
		}

		#region Interface IChildPrint
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			StringBuilder _printData = new System.Text.StringBuilder(400);
			// A section header comes first, then each output's block in index order.
			_printData.Append(pc.SectionToken);
			_printData.Append("Analog Output Configuration");
			_printData.Append("\r\n");
			for(int i=0; i<Indicator.MaxAnalogOutputs; i++)
			{
				_printData.Append(((IChildPrint)m_analogList[i]).GetPrintData(pc));
			}
			return _printData.ToString();
		}
		#endregion

		#region Implement IEnumerable
		public IEnumerator GetEnumerator()
		{
			return new AnalogOutputEnumerator(m_analogList);
		}
		#endregion
	}

	public class AnalogOutputEnumerator : IEnumerator
	{
		private AnalogOutput[] m_array;
		private int Cursor;

		public AnalogOutputEnumerator(AnalogOutput[] analogArray)
		{
			m_array = analogArray;
			// -1 means positioned before the first element.
			Cursor = -1;
		}

		#region Implement IEnumerator
		void IEnumerator.Reset()
		{
			Cursor = -1;
		}

		bool IEnumerator.MoveNext()
		{
			// The cursor stops at Length: with two outputs, MoveNext moves to 0 and 1 returning
			// true, then to 2 returning false, and stays there.
			if (Cursor < m_array.Length)
				Cursor ++;
			return Cursor == m_array.Length ? false : true;
		}

		object IEnumerator.Current
		{
			get
			{
				// Reading before the first MoveNext or after the end throws.
				if (Cursor < 0 || Cursor == m_array.Length)
					throw new InvalidOperationException();
				return m_array[Cursor];
			}
		}
		#endregion
	}
}
