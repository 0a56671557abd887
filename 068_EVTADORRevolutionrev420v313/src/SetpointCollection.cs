/*
 * Holds one Setpoint per indicator setpoint and passes each whole-dataset operation (loading a
 * config dictionary, reading from the indicator, resetting defaults, building config and print
 * text) to every child in array order. Create keeps one shared instance, and Dispose clears it so
 * the next Create builds a new one. Dirty state is gathered from the children, and
 * SetpointEnumerator walks the same child array for foreach.
 */
using System;
using System.Xml;
using System.Text;
using System.Collections.Specialized;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev420.v313
{
	/// <summary>
	/// This is the top level control of the factory rollup for this 
	/// entire DataSet (only Setpoint #s)
	/// </summary>
	public class SetpointCollection : IndicatorChildBase, IDisposable, IReloadDefaults, IChildPrint, System.Collections.IEnumerable
	{
		#region Implemented methods
		private Setpoint[] m_childList;
		private const string XPATH  = "//Revolution/Indicator/Dataset[@type='Setpoints']";
		private static SetpointCollection m_singletonInstance;
		private SetpointCollection (XmlDocument xmlDoc, IIndicator indicator) : base(xmlDoc, XPATH, indicator)
		{
			// The array length comes from Indicator.NumberOfSetpoints, and each Setpoint gets its
			// zero-based index, which its command header turns into a one-based prefix: index 0
			// gives "SP1.".
			m_childList = new Setpoint[EVTADOR.Revolution.rev420.v313.Indicator.NumberOfSetpoints];
			for (int i = 0; i < EVTADOR.Revolution.rev420.v313.Indicator.NumberOfSetpoints; i++)
			{
				m_childList[i] = new Setpoint(i, xmlDoc, indicator);
			}
		}
		/// <summary>
		/// Control how the Singleton is created, ensuring that it is properly done.
		/// </summary>
		public static SetpointCollection Create (XmlDocument xmlDoc, IIndicator indicator)
		{
			// Once an instance exists, later calls return it and ignore their xmlDoc and indicator
			// arguments until Dispose resets the field.
			if (m_singletonInstance == null)
			{
				m_singletonInstance =  new SetpointCollection (xmlDoc, indicator);
			}
			return m_singletonInstance;
		}
		public void Dispose()
		{
			m_singletonInstance = null;
		}

		protected override void CreateMyChildren(XmlDocument xmlDoc) {}

		public override string Save()
		{
			// Children and this collection are marked clean before the base save runs.
			MarkAsNotDirty();
			return base.Save ();
		}

		/// <summary>
		/// GetConfigdata() implementation
		/// </summary>
		/// <returns>string representing configuration data</returns>
		protected internal override string GetConfigData()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder (MaxPrintLength);
			foreach (Setpoint o in m_childList)
			{
				// Each child's block already ends in CRLF, so this extra CRLF leaves a blank line
				// between setpoints.
				sb.Append(o.GetConfigData());
				sb.Append("\r\n");
			}
			return sb.ToString();
		}
		internal override void MarkAsNotDirty()
		{
			foreach (Setpoint o in m_childList)
			{
				o.MarkAsNotDirty();
			}
			base.MarkAsNotDirty ();
		}		
		protected override void LoadFactoryDefaults(XmlDocument xmlDoc) {}

		public override bool Load(ListDictionary dicConfig)
		{
			bool retval = true;
			foreach (Setpoint o in m_childList)
			{
				bool childResult = o.Load(dicConfig);
				// Every child is still loaded after one fails, and the result stays true only if
				// all children returned true; a null dictionary makes every Setpoint return false.
				if (retval && !childResult)
				{
					retval = false;
				}
			}
			return retval;
		}
		public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
		{
			bool retval = true;
			foreach (Setpoint o in m_childList)
			{
				bool childResult = o.GetFromIndicator(IndicatorComm);
				if (retval && !childResult)
				{
					retval = false;
				}
			}
			return retval;
		}

		/// <summary>
		/// Resets this dataset back to the Factory Default settings.
		/// Effectively cancel's the user's modifications, and starts
		/// from scratch.
		/// </summary>
		public void ReloadDefaults ()
		{
			foreach (Setpoint o in m_childList)
			{
				o.ReloadDefaults ();
			}
		}
		#endregion
		#region Public methods
		public string GetPrintData (IPrintController pc)
		{
			StringBuilder sb = new StringBuilder (MaxPrintLength);
			sb.Append (pc.SectionToken);
			sb.Append ("Setpoint Configuration");
			sb.Append ("\r\n");
			foreach (Setpoint o in m_childList)
			{
				sb.Append(o.GetPrintData(pc));
			}
			sb.Append("\r\n\r\n");
			return sb.ToString();
		}

		public System.Collections.IEnumerator GetEnumerator ()
		{
			return new SetpointEnumerator (m_childList);
		}
		#endregion
		#region Public member accessors
		public Setpoint this[int index]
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
				bool result = false;
				foreach (Setpoint o in m_childList)
				{
					// Only the children are checked; once one is dirty, the short-circuit skips
					// reading the rest.
					result = result || o.IsDirty;
				}
				return result;
			}
		}
		#endregion
	}

	public class SetpointEnumerator : System.Collections.IEnumerator
	{
		private Setpoint[] m_array;
		private int Cursor;

		public SetpointEnumerator (Setpoint[] SetpointArray)
		{
			m_array = SetpointArray;
			Cursor = -1;
		}

		#region IEnumerator Members

		void System.Collections.IEnumerator.Reset ()
		{
			Cursor = -1;
		}

		bool System.Collections.IEnumerator.MoveNext ()
		{
			// Cursor stops at Length, so calls after the end keep returning false: with two
			// setpoints, the cursor goes -1→0 (true), 0→1 (true), 1→2 (false), then stays at 2.
			if (Cursor < m_array.Length)
			{
				Cursor++;
			}
			return Cursor != m_array.Length;
		}

		object System.Collections.IEnumerator.Current
		{
			get
			{
				// Current throws before the first MoveNext (-1) and after the end (Length).
				if (Cursor < 0 || Cursor == m_array.Length)
				{
					throw new System.InvalidOperationException();
				}
				return m_array[Cursor];
			}
		}

		#endregion
	}
}
