/*
 * Owns one Loadcell per indicator load cell and passes every operation on to each of them. Their
 * config and calibration text is concatenated, load and read results are combined, defaults are
 * reloaded and print sections are assembled. A single instance is shared through the static
 * Create, and Dispose clears it so the next Create builds a fresh set. Dirty state lives in the
 * children: IsDirty ORs theirs, and MarkAsNotDirty clears theirs before its own.
 */
using System;
using System.Collections.Specialized;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revqube2
{
	/// <summary>
	/// Summary description for LoadcellCollection.
	/// </summary>
	public class LoadcellCollection : IndicatorChildBase, IDisposable, IReloadDefaults, IChildPrint, System.Collections.IEnumerable
	{
		#region Initialize ( constructor, destructor, create children, etc )
		Loadcell[]		m_childList;
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='Loadcells']";

		/// <summary>
		/// Create returns this instance on later calls and ignores the arguments they pass.
		/// </summary>
		private static LoadcellCollection m_singletonInstance;
		private LoadcellCollection(XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, XPATH, indicator)
		{
			//create loadcells
			m_childList = new Loadcell[Indicator.NumberOfLoadcells];
			// Cells get zero-based numbers 0 to NumberOfLoadcells-1; with four cells their headers
			// run from LC1. to LC4.
			for (int loadcellNum = 0; loadcellNum < Indicator.NumberOfLoadcells; loadcellNum++)
			{
				m_childList[loadcellNum] = new Loadcell(loadcellNum, xmlDoc, indicator);
			}
		}

		public static LoadcellCollection Create(XmlDocument xmlDoc, Indicator indicator)
		{
			if (m_singletonInstance == null)
			{
				m_singletonInstance = new LoadcellCollection(xmlDoc, indicator);
			}
			return m_singletonInstance;
		}

		public void Dispose()
		{
			// Only drops the static reference; the children are not touched.
			m_singletonInstance = null;
		}

		protected override void CreateMyChildren(XmlDocument xmlDoc)
		{
		}

		public override string Save()
		{
			// Children are cleared first, so IsDirty, which reads only the children, reports clean
			// after saving.
			MarkAsNotDirty();
			return base.Save();
		}
		#endregion

		#region Get Config/Cal Data to write to xml file or to send to indicator
		/// <summary>
		/// gets config data for the children 
		/// </summary>
		protected internal override string GetConfigData(bool savingToFile)
		{
			StringBuilder sb = new StringBuilder(MaxPrintLength);
			foreach (Loadcell cell in m_childList)
			{
				sb.Append(cell.GetConfigData(savingToFile));
				// A blank line separates each cell's block.
				sb.Append("\r\n");
			}
			return sb.ToString();
		}

		/// <summary>
		/// gets calibration data for the children
		/// </summary>
		protected internal override string GetCalibrationData()
		{
			StringBuilder sb = new StringBuilder(MaxPrintLength);
			foreach (Loadcell cell in m_childList)
			{
				sb.Append(cell.GetCalibrationData());
				sb.Append("\r\n");
			}
			return sb.ToString();
		}
		#endregion

		#region Loading Factory Defaults ( GetDefaultValue, LoadFactoryDefaults, ReloadDefaults )
		internal override void MarkAsNotDirty()
		{
			foreach (Loadcell childLoadcell in m_childList)
			{
				childLoadcell.MarkAsNotDirty();
			}

			base.MarkAsNotDirty();
		}

		/// <summary>
		/// Empty, since each Loadcell reads its own defaults.
		/// </summary>
		protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
		}

		/// <summary>
		/// loads the config settings of the loadcells
		/// </summary>
		public override bool Load(ListDictionary dicConfig)
		{
			bool retVal = true;

			foreach (Loadcell cell in m_childList)
			{
				// The call runs before the test, so every cell loads even after an earlier one
				// failed. The result is false if any cell failed, and true when there are no
				// cells.
				bool cellLoadResult = cell.Load(dicConfig);

				if (retVal && !cellLoadResult)
				{
					retVal = false;
				}
			}
			return retVal;
		}

		public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
		{
			bool retVal = true;

			foreach (Loadcell cell in m_childList)
			{
				bool cellLoadResult = cell.GetFromIndicator(IndicatorComm);

				if (retVal && !cellLoadResult)
				{
					retVal = false;
				}
			}
			return retVal;
		}

		public void ReloadDefaults()
		{
			foreach (Loadcell childLoadcell in m_childList)
			{
				childLoadcell.ReloadDefaults();
			}
		}
		#endregion

		#region Get PrintData ( IChildPrint )
		public string GetPrintData(IPrintController pc)
		{
			StringBuilder sb = new StringBuilder(MaxPrintLength);
			sb.Append(pc.SectionToken);
			sb.Append("Loadcell Configuration");
			sb.Append("\r\n");

			foreach (Loadcell loadCell in m_childList)
			{
				sb.Append(loadCell.GetPrintData(pc));
			}

			sb.Append("\r\n\r\n");

			return sb.ToString();
		}
		#endregion

		#region LoadcellCollection implementation of IEnumerable
		/// <summary>
		/// required to implement IEnumerable
		/// </summary>
		/// <returns>an enumerator for this object</returns>
		public System.Collections.IEnumerator GetEnumerator()
		{
			return new LoadcellEnumerator(m_childList);
		}

		/// <summary>
		/// An out-of-range index throws IndexOutOfRangeException from the array.
		/// </summary>
		public Loadcell this[int index]
		{
			get { return m_childList[index]; }
		}
		#endregion

		#region Properties ( IsDirty )
		public override bool IsDirty
		{
			get
			{
				bool retval = false;
				// The collection's own base flag is not consulted; with no cells the result is
				// false.
				foreach (Loadcell cell in m_childList)
				{
					retval = retval || cell.IsDirty;
				}
				return retval;
			}
		}
		#endregion
	}
}
