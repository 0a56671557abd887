/*
 * Creates and owns 150 Id registers with suffixes "#1" to "#150". Loading, reading from and
 * sending to the indicator, clearing the dirty flag, reloading defaults and printing are all
 * passed on to each register in turn. Registers are stored in a Hashtable keyed by suffix, and an
 * ArrayList keeps the suffixes in the order they were created.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Text;
using System.Xml;
using System.Windows.Forms;

using EVTADOR.Revolution.revcounterpart.v202.Base;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revcounterpart.v202
{
	public class IdCollection : IndicatorChildBase, IChildPrint, IEnumerable, IReloadDefaults
	{
		#region Class Fields

		/// <summary>
		/// Number of registers created, and also the value handed to the base constructor.
		/// </summary>
		public const int MAX_IDS = 150;

		/// <summary>
		/// Suffix to Id map; it is used for lookups and for every loop over registers.
		/// </summary>
		private Hashtable m_ids;
		/// <summary>
		/// Suffixes in creation order, so that Keys can return them from "#1" upward.
		/// </summary>
		private ArrayList m_orderedIds;

		#endregion

		/// <summary>
		/// Passes an empty XPath because the collection reads no dataset of its own; each child Id
		/// carries its own.
		/// </summary>
		public IdCollection(XmlDocument xmlDoc, Indicator indicator) 
			:base(xmlDoc, "", indicator, MAX_IDS)
		{
			CreateChildren(xmlDoc, indicator);
		}

		protected override void LoadImpl(ListDictionary dicConfig)
		{
			// Load individual registers
			foreach(Id id in m_ids.Values)
			{
				id.Load(dicConfig);
			}
		}

		protected internal override string GetConfigData()
		{            
			StringBuilder configData = new StringBuilder(MaxDataLength);
			foreach(Id id in m_ids.Values)
			{
				configData.Append(id.GetConfigData());
			}
			return configData.ToString();
		}

		/// <summary>
		/// When ignoreUploadErrors is true, each register's result is thrown away and every
		/// register is tried; otherwise the first failure returns false and the rest are skipped.
		/// </summary>
		protected override bool GetFromIndicatorImpl(IIndicatorComm IndicatorComm, bool ignoreUploadErrors)
		{
			// Get the selected Indicator's Id configuration
			foreach(Id id in m_ids.Values)
			{
				if (ignoreUploadErrors)
				{
					id.GetFromIndicator(IndicatorComm, ignoreUploadErrors);
				}
				else
				{
					if (!id.GetFromIndicator(IndicatorComm))
						return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Stops at the first register that fails to send and returns false; the ones not yet
		/// reached are not sent.
		/// </summary>
		protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
		{			
			// Sync the revIndicator's Ids
			foreach(Id id in m_ids.Values)
			{
				if (!id.SendToIndicator(IndicatorComm, callbackFunc))
					return false;
			}
			return true;
		}

		protected override void MarkAsNotDirtyImpl()
		{
			foreach(Id id in m_ids.Values)
			{
				id.MarkAsNotDirty();
			}
		}

		private void CreateChildren(XmlDocument xmlDoc, Indicator indicator)
		{
			m_ids = new Hashtable();
			m_orderedIds = new ArrayList();

			// create the product registers
			for (int i = 0; i < MAX_IDS; i++)
			{
				// Suffix for register i is "#" plus i + 1, so i = 0 gives "#1" and i = 149 gives
				// "#150".
				string cmdSuffix = string.Format("#{0}", i + 1);
				m_ids.Add(cmdSuffix, new Id(xmlDoc, indicator, cmdSuffix));
				m_orderedIds.Add(cmdSuffix);
			}
		}

		#region IChildPrint Members

		string IChildPrint.GetPrintData(IPrintController pc)
		{
			// build the print queue
			StringBuilder sb = new StringBuilder(MaxPrintLength);
			sb.Append(pc.SectionToken + "Product Registers\r\n");

			foreach(Id id in m_ids.Values)
			{
				sb.Append(((IChildPrint)id).GetPrintData(pc));
			}
			
			return sb.ToString();
		}

		#endregion

		#region IEnumerable Members

		/// <summary>
		/// Enumerates the Id objects in Hashtable order, not in suffix order.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return m_ids.Values.GetEnumerator();
		}

		#endregion

		#region IReloadDefaults Members

		public void ReloadDefaults()
		{
			foreach (Id id in m_ids.Values)
			{
				((IReloadDefaults)id).ReloadDefaults();
			}
		}

		#endregion

		/// <summary>
		/// Returns null for any suffix that was not created, such as "#0" or "#151".
		/// </summary>
		public Id GetId(string commandSuffix)
		{
			if (m_ids.Contains(commandSuffix))
				return m_ids[commandSuffix] as Id;
			return null;
		}

		public override bool IsDirty
		{
			get
			{
				bool blnIdIsDirty = false;

				// Because of the short-circuit ||, once one register is dirty the rest are not
				// asked.
				foreach(Id id in m_ids.Values)
					blnIdIsDirty = blnIdIsDirty || id.IsDirty;

				return blnIdIsDirty;
			}
		}

		/// <summary>
		/// Returns a fresh array copy, so changing it does not touch the collection.
		/// </summary>
		public string[] Keys
		{
			get
			{
				string[] tmp = new string[m_orderedIds.Count];

				m_orderedIds.CopyTo(0, tmp, 0, m_orderedIds.Count);

				return tmp;
			}
		}
	}
}
