/*
 * Holds a fixed set of soft keys and passes each configuration operation on to every one of them.
 * The keys are "#1" through "#15", each mapped to its own SoftKeyData. They are built once by the
 * private constructor, which is reached through Create. Loading, dirty tracking, reading from and
 * sending to the indicator, building the config string, printing and reloading defaults all run
 * over the whole dictionary.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev682.v114.Base;

namespace EVTADOR.Revolution.rev682.v114.General {
	public sealed class SoftKeyCollection : IndicatorChildBase, IChildPrint {

		public override bool IsDirty {
			// True if any child reports dirty.
			get { return m_children.Values.Aggregate(false, (current, sk) => current || sk.IsDirty); }
		}

		public const int MAX_DEFINED_SOFTKEYS = 15;

		private Dictionary<string, SoftKeyData> m_children;

		// softkey currently displayed in designer UI
		private string m_currentSoftKey;

		public string CurrentSoftKeySuffix {
			get { return m_currentSoftKey; }
			set {
				// Unknown keys are ignored, so the current key always names an existing child.
				if (m_children.ContainsKey(value)) {
					m_currentSoftKey = value;
				}
			}
		}

		// constructor
		private SoftKeyCollection(XmlDocument xmlDoc, Indicator indicator)
			: base(xmlDoc, string.Empty, indicator, 10) {
			CreateChildren(xmlDoc, indicator);
			// Needs CreateChildren to run first; on an empty dictionary First() throws.
			m_currentSoftKey = m_children.First().Key;
		}

		protected internal override string GetConfigData() {
			StringBuilder sb = new StringBuilder(MaxDataLength);
			foreach (SoftKeyData sk in m_children.Values) {
				// The result is every child's config data joined in dictionary enumeration order.
				sb.Append(sk.GetConfigData());
			}

			return sb.ToString();
		}

		protected override bool GetFromIndicatorImpl(IIndicatorComm indicatorComm, bool ignoreUploadErrors)
		{
			foreach (SoftKeyData sktData in m_children.Values)
			{
				// In strict mode the first failing child ends the upload with false; in lenient
				// mode every child is read and the result is true.
				if (!ignoreUploadErrors)
				{
					if (!sktData.GetFromIndicator(indicatorComm)) return false;
					continue;
				}
				sktData.GetFromIndicator(indicatorComm, ignoreUploadErrors);
			}

			return true;
		}

		protected override void LoadImpl(Dictionary<string, string> dicConfig) {
			foreach (SoftKeyData sk in m_children.Values) {
				sk.Load(dicConfig);
			}
		}

		protected override void MarkAsNotDirtyImpl() {
			foreach (SoftKeyData sk in m_children.Values) {
				sk.MarkAsNotDirty();
			}
		}

		protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc) {
			// All() stops at the first child that returns false, so later keys are not sent.
			return m_children.Values.All(sk => sk.SendToIndicator(indicatorComm, callbackFunc));
		}

		// create the dictionary of soft keys
		private void CreateChildren(XmlDocument xmlDoc, Indicator indicator) {
			m_children = new Dictionary<string, SoftKeyData>();
			for (int i = 1; i <= MAX_DEFINED_SOFTKEYS; i++) {
				// Builds keys "#1" to "#15"; the same text is passed to each child as its suffix.
				m_children.Add(string.Format("#{0}", i),
					new SoftKeyData(xmlDoc, indicator, string.Format("#{0}", i)));
			}
		}

		// return an enumerator over the soft keys in the collection
		public IEnumerator GetEnumerator() {
			return m_children.Values.GetEnumerator();
		}

		public SoftKeyData GetSoftKey(string key) {
			// Returns null for an unknown key instead of throwing.
			return m_children.ContainsKey(key) ? m_children[key] : null;
		}

		public IEnumerable<string> GetChildrenKeys() {
			return m_children.Keys;
		}

		// reload all the soft key properties with their default values
		public void ReloadDefaults() {
			foreach (SoftKeyData sk in m_children.Values) {
				((IReloadDefaults)sk).ReloadDefaults();
			}
		}
		
		string IChildPrint.GetPrintData(IPrintController pc) {
			StringBuilder sb = new StringBuilder(IndicatorChildBase.MaxPrintLength);
            // The section header comes first, then each child's print data in dictionary order.
            sb.Append(pc.SectionToken + "Softkey Configuration" + "\r\n");
			foreach (SoftKeyData skt in m_children.Values) {
				sb.Append(((IChildPrint)skt).GetPrintData(pc));
			}
			return sb.ToString();
		}

		public static SoftKeyCollection Create(XmlDocument xmlDoc, Indicator indicator) {
			return new SoftKeyCollection(xmlDoc, indicator);
		}
	}
}
