/*
 * Holds a fixed set of 50 product ID records keyed "#1" to "#50" and forwards every load, save,
 * upload, download, print, reset and dirty check to each record in turn. Hashtable enumeration
 * order is not the creation order, so these loops may visit records in any order. A separate list
 * keeps the keys in creation order for Keys.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Text;
using System.Xml;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.sz15700.Base;


namespace EVTADOR.Revolution.sz15700
{
	/// <summary>
	/// Collection of the indicator's product ID records.
	/// </summary>
	public class IdCollection : IndicatorChildBase, IChildPrint, IEnumerable, IReloadDefaults
	{	
		Hashtable m_ids;
        /// <summary>
        /// Suffixes in creation order, "#1" first. Keys reads from this list.
        /// </summary>
        ArrayList m_orderedIds;
		public const int MAX_IDS = 50;


		
		public IdCollection(XmlDocument xmlDoc, Indicator indicator) 
            : base(xmlDoc, "", indicator, MAX_IDS) 
		{
			// The children are created once here and never added or removed afterwards, so the
			// count stays at MAX_IDS.
			CreateChildren(xmlDoc, indicator);
		}



		protected override void LoadImpl(ListDictionary dicConfig)
		{
			foreach(Id id in m_ids.Values)
			{
				id.Load(dicConfig);
			}
		}

		protected internal override string GetConfigData()
		{
			StringBuilder sb = new StringBuilder(MaxDataLength);			
			foreach(Id id in m_ids.Values)
			{
				sb.Append(id.GetConfigData());
			}

			return sb.ToString();
		}
		
		protected override bool GetFromIndicatorImpl(IIndicatorComm IndicatorComm, 
			bool ignoreUploadErrors)
		{
			// In strict mode the upload stops at the first record that fails and returns false.
			// With ignoreUploadErrors, every record is tried and the result is always true.
			foreach(Id id in m_ids.Values)
			{
				if(!ignoreUploadErrors) 
				{
					if(!id.GetFromIndicator(IndicatorComm)) 
					{
						return false;
					}
				}
				else
				{
					id.GetFromIndicator(IndicatorComm, ignoreUploadErrors);
				}
			}
			
			return true;
		}

		protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, 
			DownloadErrorHandlerCallback callbackFunc)
		{
			foreach (Id id in m_ids.Values)
			{
				// The download stops at the first record that fails. Records after it are not
				// sent.
				if(!id.SendToIndicator(IndicatorComm, callbackFunc))
				{
					return false;
				}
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
			for (int i = 0; i < MAX_IDS; i++)
			{
				// For i = 0 the suffix is "#1"; for i = 49 it is "#50". GetId expects keys in
				// exactly this form.
				string suffix = string.Format("#{0}", i +1);
				m_ids.Add(suffix, new Id(xmlDoc, indicator, suffix));
                m_orderedIds.Add(suffix);
			}
			
		}		

		#region IChildPrint

		string IChildPrint.GetPrintData(IPrintController pc)
		{
			StringBuilder sb = new StringBuilder(MaxPrintLength);
				
			sb.Append(pc.SectionToken + "Ids\r\n");

			foreach(Id id in m_ids.Values)
			{
				sb.Append(((IChildPrint)id).GetPrintData(pc));
			}
			return sb.ToString();
		}

		#endregion
				
		#region IReloadDefaults
		public void ReloadDefaults()
		{
			foreach(Id id in m_ids.Values)
			{
				((IReloadDefaults)id).ReloadDefaults();
			}
		}

		#endregion

		#region IEnumerable
		public IEnumerator GetEnumerator()
		{
			return m_ids.Values.GetEnumerator();
		}
		#endregion

        #region Accessors

        /// <summary>
        /// Returns null for any key outside "#1" to "#50", for example "#51" or a bare "1".
        /// </summary>
        public Id GetId(string commandSuffix)
        {
            if (m_ids.Contains(commandSuffix))
            {
                return m_ids[commandSuffix] as Id;
            }
            else
            {
                return null;
            }
        }
		public override bool IsDirty
		{
			get
			{
				bool result = false;
				foreach(Id id in m_ids.Values)
				{
					// Stays true once any record is dirty. After that point, || skips reading
					// IsDirty on the remaining records.
					result = result || id.IsDirty;
				}
				return result;
			}
		}

        public string[] Keys
        {
            get
            {
                // Returns a fresh copy, so callers can change the array without affecting the
                // stored key order.
                string[] result = new string[m_orderedIds.Count];
                m_orderedIds.CopyTo(0, result, 0, m_orderedIds.Count);

                return result;
            }
        }

		#endregion
	}	

}
