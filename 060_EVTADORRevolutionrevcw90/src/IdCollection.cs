/*
 * Holds the full, fixed set of 50 ID sets, keyed "#1" to "#50", and passes each load, upload,
 * download, print, dirty check and defaults reset on to every child. Children live in a Hashtable
 * for lookup by suffix, while an ArrayList keeps the keys in creation order. The operations that
 * loop over the Hashtable visit the children in an order the Hashtable does not specify, and only
 * Keys returns them in the order #1 to #50.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Specialized;
using EVTADOR.Revolution.revcw90.Base;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revcw90
{
	/// <summary>
	/// This class represents all the Id Sets in the indicator
	/// </summary>
	public class IdCollection : IndicatorChildBase, IChildPrint, IEnumerable, IReloadDefaults
	{
		public const int MAX_IDS = 50;

		/// <summary>
		/// Maps each command suffix such as "#1" to its Id. It is filled once by CreateChildren and
		/// never changed afterwards.
		/// </summary>
		private Hashtable m_ids;
		/// <summary>
		/// Keys in creation order, "#1" through "#50", kept because enumerating the Hashtable does
		/// not keep that order.
		/// </summary>
		private ArrayList m_orderedIds;

		//override
		protected override void LoadImpl(ListDictionary dicConfig)
		{
			foreach(Id currentId in m_ids.Values)
	        {
				currentId.Load(dicConfig);
	        }
		}

		protected internal override string GetConfigData()
		{
			System.Text.StringBuilder result = new System.Text.StringBuilder( MaxDataLength );

			foreach(Id currentId in m_ids.Values)
	        {
				result.Append( currentId.GetConfigData() );
	        }

			return result.ToString();
		}

		/// <summary>
		/// When ignoreUploadErrors is set, every child is asked for its data and failures are
		/// ignored, so the result is always true. Otherwise the loop stops at the first failing
		/// child and returns false, so the children after it are not read.
		/// </summary>
		protected override bool GetFromIndicatorImpl(IIndicatorComm IndicatorComm, bool ignoreUploadErrors )
		{
			foreach(Id currentId in m_ids.Values)
			{
				if( ignoreUploadErrors )
				{
					currentId.GetFromIndicator( IndicatorComm, ignoreUploadErrors );
				}
				else if( !currentId.GetFromIndicator( IndicatorComm ) )
				{
					return false;
				}
			}

			return true;
		}

		//override
		protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
		{
			// Stops at the first child that fails to send and returns false, so the children after
			// it are not sent.
			foreach(Id currentId in m_ids.Values)
			{
				if( !currentId.SendToIndicator( IndicatorComm, callbackFunc ) )
				{
					return false;
				}
			}

			return true;
		}

		protected override void MarkAsNotDirtyImpl()
		{
			foreach(Id currentId in m_ids.Values)
			{
				currentId.MarkAsNotDirty();
			}
		}

		#region Constructor/ChildrenCreators
		/// <summary>
		/// Passes an empty XPath to the base, since the data lives in the child datasets, which are
		/// all created here.
		/// </summary>
		public IdCollection(XmlDocument xmlDoc, Indicator indicator ): base(xmlDoc, "", indicator, MAX_IDS)
		{
			CreateChildren( xmlDoc, indicator );
		}

		private void CreateChildren( XmlDocument xmlDoc, Indicator indicator )
		{
			m_ids = new Hashtable();
			m_orderedIds = new ArrayList();

			for(int i=0; i<MAX_IDS; i++)
			{
				// For i = 0 the key is "#1", and for i = 49 it is "#50". The same string is both
				// the lookup key and each child's command suffix.
				string currentKey = String.Format("#{0}",i+1);
				m_ids.Add(currentKey, new Id(xmlDoc, indicator, currentKey ));
				m_orderedIds.Add( currentKey );
			}
		}
		#endregion // Constructor/ChildrenCreators

		#region IChildPrint
		string EVTADOR.Revolution.Interfaces.IChildPrint.GetPrintData(EVTADOR.Revolution.Interfaces.IPrintController pc)
		{
			System.Text.StringBuilder result = new System.Text.StringBuilder( MaxPrintLength );

			result.Append( pc.SectionToken + "Ids\r\n");

			foreach(Id currentId in m_ids.Values)
			{
				result.Append( ((IChildPrint)currentId).GetPrintData(pc) );
			}

			return result.ToString();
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
			foreach(Id currentId in m_ids.Values)
			{
				((IReloadDefaults)currentId).ReloadDefaults();
			}
		}

		#endregion
		/// <summary>
		/// Returns null for any suffix that is not one of the 50 keys, for example "#51", or "1"
		/// without the '#'.
		/// </summary>
		public Id GetId( string commandSuffix )
		{
			if( m_ids.Contains( commandSuffix ) )
			{
				return (Id) m_ids[commandSuffix];
			}

			return null;
		}

		#region Properties
		public override bool IsDirty
		{
			get
			{
				bool result = false;
				
				foreach(Id currentId in m_ids.Values)
				{
					// Once one child reports dirty, the || operator skips reading IsDirty on the
					// remaining children, but the loop still runs to the end.
					result = result || currentId.IsDirty;
				}

				return result;
			}
		}

		/// <summary>
		/// Returns a new copy on each call, so callers can change the array without touching the
		/// stored order.
		/// </summary>
		public string[] Keys
		{
			get
			{
				string[] result = new string[ m_orderedIds.Count ];
				m_orderedIds.CopyTo(0, result, 0, m_orderedIds.Count );

				return result;
			}
		}
		#endregion
	}
}
