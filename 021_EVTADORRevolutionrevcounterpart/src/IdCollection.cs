using System;
using System.Collections;
using System.Collections.Specialized;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.revcounterpart.Base;

namespace EVTADOR.Revolution.revcounterpart
{
	/// <summary>
	/// Holds the MAX_IDS product registers and forwards load, upload, download, print, dirty and
	/// default handling to each one.
	/// </summary>
	public class IdCollection : IndicatorChildBase, 
        EVTADOR.Revolution.Interfaces.IChildPrint, 
        IEnumerable,
		IReloadDefaults
	{
		public const int MAX_IDS = 150;
		private Hashtable m_ids;
		private ArrayList m_orderedIds;

		public IdCollection(XmlDocument xmlDoc, Indicator indicator) 
			: base (xmlDoc, "", indicator, MAX_IDS)
		{
			// Every override below iterates m_ids, so the children must exist before any of them
			// runs.
			CreateChildren(xmlDoc, indicator);
		}

		// IndicatorChildBase Method Overrides
		protected override void LoadImpl(ListDictionary dicConfig)
		{
			// Ask each child to load itself
			foreach (Object obj in m_ids.Values)
			{
				((Id)obj).Load(dicConfig);
			}
		}

		protected internal override string GetConfigData()
		{
			// Ask each child to provide its config data
			StringBuilder builder = new StringBuilder(MaxDataLength);

			// Hashtable order is not insertion order, so registers are emitted in no particular
			// numeric order. Keys uses m_orderedIds to give that order.
			foreach (Id id in m_ids.Values)
				builder.Append(id.GetConfigData());
			
			return (builder.ToString());
		}

		protected override bool GetFromIndicatorImpl(IIndicatorComm IndicatorComm, bool ignoreUploadErrors)
		{
			// Let each child get its config data from indicator
			foreach (Id id in m_ids.Values)
			{
				// When errors are ignored, every register is attempted and the result is always
				// true. Otherwise the loop stops at the first failure and later registers are left
				// untouched.
				if (ignoreUploadErrors)
					id.GetFromIndicator(IndicatorComm, ignoreUploadErrors);
				else
					if (!id.GetFromIndicator(IndicatorComm))
						return (false);
			}
			return (true);
		}

		protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
		{
			// Let each child send its config data to indicator
			foreach (Object obj in m_ids.Values)
			{
				// Stops at the first failed register, so registers after it are not sent.
				if (!((Id)obj).SendToIndicator(IndicatorComm, callbackFunc))
					return(false);
			}
			return(true);
		}

		protected override void MarkAsNotDirtyImpl()
		{
			// Ask each child to revert its IsDirty flag
			foreach (Object obj in m_ids.Values)
			{
				((Id)obj).MarkAsNotDirty();
			}
		}

		// Create one child register per suffix
		private void CreateChildren(XmlDocument xmlDoc, Indicator indicator)
		{
			// Create new c# hashtable to hold children
			m_ids = new Hashtable();

			// We need a separate ArrayList to maintain insert order
			m_orderedIds = new ArrayList();
			
			// And create the children
			for (int i = 0; i < MAX_IDS; i++)
			{
				// Keys are "#1" through "#150". GetId needs the exact form, for example "#7", not
				// "7".
				string suffix = "#" + (i+1);
				m_ids.Add(suffix, new Id(xmlDoc, indicator, suffix));
				m_orderedIds.Add(suffix);
			}
		}

		// IChildPrint Interface Implementation
		string IChildPrint.GetPrintData (IPrintController pc)
		{
			StringBuilder sb = new StringBuilder(MaxPrintLength);
			sb.Append(pc.SectionToken + "Product Registers\r\n");
			foreach (Id id in this.m_ids.Values)
				sb.Append(((IChildPrint) id).GetPrintData(pc));
			return (sb.ToString());
		}

		// IEnumerable methods
		public IEnumerator GetEnumerator()
		{
			// Support foreach over the children
			return m_ids.Values.GetEnumerator();
		}

		public override bool IsDirty
		{
			get
			{
				// Return dirty if any child is dirty
				bool result = false;

				// Once one child is dirty, the short-circuit means IsDirty is no longer read on
				// the remaining children.
				foreach (Id c in this.m_ids.Values)
					result = result || c.IsDirty;

				return(result);
			}
		}

		// IReloadDefaults methods
		public void ReloadDefaults()
		{
			foreach (Id c in this.m_ids.Values)
				((IReloadDefaults) c).ReloadDefaults();
		}

		public Id GetId (string commandSuffix)
		{
			// Returns null for an unknown suffix rather than throwing.
			if (m_ids.Contains(commandSuffix))
				return(m_ids[commandSuffix] as Id);
			else
				return(null);
		}

		public string[] Keys
		{
			get
			{
				// Returns a copy in creation order, so changing the array does not change the
				// collection.
				string[] keyList = new string[m_orderedIds.Count];
				this.m_orderedIds.CopyTo(0, keyList, 0, m_orderedIds.Count);
				return (keyList);
			}
		}
	}
}
