/*
 * Holds the indicator's fixed set of product registers, one Id for each suffix from "#1" to "#50".
 * It forwards each load, config, upload, download, clean, dirty and defaults operation to all of
 * them. The registers live in a Hashtable for lookup by suffix, while a parallel ArrayList keeps
 * the suffixes in creation order for Keys. Loops over the Hashtable values follow its internal
 * order rather than the numeric one, so printing and transfers need not run from #1 to #50.
 */
using System;
using System.Collections;
using System.Xml ;
using System.Xml.Schema ;
using System.Xml.XPath;
using System.Security.Permissions ;
using System.Text;
using EVTADOR.Revolution.Interfaces ;
using EVTADOR.Revolution.revcw90.v313.Base;
using System.Collections.Specialized ;

namespace EVTADOR.Revolution.revcw90.v313
{
	/// <summary>
	/// Keep track of a collection of Id objects.
	/// There are default methods that loop through all items.
	/// </summary>
	public class IdCollection : IndicatorChildBase, IChildPrint, IEnumerable, IReloadDefaults
	{
		/// <summary>
		/// Number of registers created, so suffixes run from #1 to #50.
		/// </summary>
		public const int MAX_IDS = 50;
		
		/// <summary>
		/// Registers keyed by their suffix string.
		/// </summary>
		private Hashtable m_ids;
		/// <summary>
		/// Suffixes in creation order, read only by Keys.
		/// </summary>
		private ArrayList m_orderedIds;

		/// <summary>
		/// public constructor.
		/// </summary>
		/// <param name="xmlDoc">indicator metdata</param>
		/// <param name="indicator">I'm my parent</param>
		public IdCollection(XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, "", indicator, MAX_IDS)
		{
			// The base receives an empty XPath, and each Id created here supplies its own.
			CreateChildren(xmlDoc, indicator);
		}


    #region IndicatorChild Implementation
		protected override void LoadImpl(ListDictionary dicConfig)
		{
			foreach(Id child in m_ids.Values)
			{
				child.Load(dicConfig);
			}
		}

		protected internal override string GetConfigData()
		{
			StringBuilder strData = new StringBuilder(MaxDataLength);
			
			foreach(Id child in m_ids.Values)
			{
				strData.Append(child.GetConfigData());
			}

			return strData.ToString();
		}

		/// <summary>
		/// Without ignoreUploadErrors, the first register that fails stops the upload and false is
		/// returned, so later registers stay unread. With it, every register is read with the flag
		/// passed on, its result is discarded, and true is returned.
		/// </summary>
		protected override bool GetFromIndicatorImpl(IIndicatorComm IndicatorComm, bool ignoreUploadErrors)
		{
			foreach (Id child in m_ids.Values)
			{
				if (!ignoreUploadErrors && !child.GetFromIndicator(IndicatorComm))
					return false;
				else if (ignoreUploadErrors)
					child.GetFromIndicator(IndicatorComm, ignoreUploadErrors);
			}
			return true;
		}

		protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
		{
			// Stops at the first register that fails, so the registers after it are not sent.
			foreach(Id child in m_ids.Values)
			{
				if (!child.SendToIndicator(IndicatorComm, callbackFunc))
					return false;
			}
			return true;
		}

		protected override void MarkAsNotDirtyImpl()
		{
			foreach(Id child in m_ids.Values)
			{
				child.MarkAsNotDirty();
			}
		}
    #endregion

		#region Child Creation
		/// <summary>
		/// Creates the product registers.
		/// </summary>
		/// <param name="xmlDoc"></param>
		/// <param name="indicator"></param>
		private void CreateChildren(XmlDocument xmlDoc, Indicator indicator)
		{
			m_ids = new Hashtable();
			m_orderedIds = new ArrayList();

			for (int i = 0; i < MAX_IDS; i++)
			{
				// Gives "#1" for i = 0 and "#50" for i = 49; GetId expects exactly this form.
				string suffix = string.Format("#{0}",i + 1);
				m_ids.Add(suffix, new Id(xmlDoc, indicator, suffix));
				m_orderedIds.Add(suffix);
			}
		}


		#endregion

		#region Public Interface
		#region IChildPrint Members

		string IChildPrint.GetPrintData(IPrintController pc)
		{
			StringBuilder strData = new StringBuilder(MaxPrintLength);
			// One heading for the whole collection, followed by each register's own block.
			strData.Append(pc.SectionToken + "Product Registers" + "\r\n");
			foreach(Id id in m_ids.Values)
			{
				strData.Append(((IChildPrint) id).GetPrintData(pc));
            }
			return strData.ToString();
		}
		#endregion

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			return m_ids.Values.GetEnumerator ();
		}
		#endregion

		#region IReloadDefaults Members

		public void ReloadDefaults()
		{
			// Each Id implements IReloadDefaults, so this cast holds for every value.
			foreach(IReloadDefaults child in m_ids.Values)
			{
				child.ReloadDefaults();
			}

		}

		public Id GetId(string commandSuffix)
		{
			// Returns null for any suffix not created here, such as "#51" or "1".
			if (m_ids.Contains(commandSuffix))
				return m_ids[commandSuffix] as Id;
			return null;
		}
		#endregion
		
		public override bool IsDirty
		{
			get
			{
				bool myStatus = false;

				foreach(Id child in m_ids.Values)
				{
					// The short-circuit OR stops querying registers once one reports dirty. The
					// result is true when any register is dirty.
					myStatus = myStatus || child.IsDirty;
				}

				return myStatus;
			}
		}

        /// <summary>
        /// Needed for data copy function
        /// </summary>
        public string[] Keys
        {
            get
            {
                // Builds a fresh array on each call, so callers cannot alter m_orderedIds through
                // it.
                string[] keys = new string[m_orderedIds.Count];
                m_orderedIds.CopyTo(0, keys, 0, m_orderedIds.Count);
                return keys;
            }
        }
		#endregion
	}
}
