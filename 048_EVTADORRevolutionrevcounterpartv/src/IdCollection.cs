/*
 * Groups the indicator's 150 product registers so they load, save, upload, download, print and
 * track changes as one unit. CreateChildren builds one Id for each suffix from "#1" to "#150" and
 * stores it in a Hashtable keyed by that suffix. It also records each suffix in m_orderedIds to
 * keep creation order. Every bulk operation forwards to each Id through the Hashtable's values,
 * and Hashtable enumeration has no defined order. Callers that need registers in numeric order
 * should walk Keys and call GetId.
 */
using System;
using System.Xml;
using System.Text;
using System.Collections;
using System.Collections.Specialized;
using EVTADOR.Revolution.revcounterpart.v2.Base;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revcounterpart.v2
{
	public class IdCollection : IndicatorChildBase, IChildPrint, IEnumerable, IReloadDefaults
	{
	    public const int MAX_IDS = 150;

		Hashtable m_ids;
        /// <summary>
        /// Holds the suffixes in creation order, which the Hashtable does not preserve.
        /// </summary>
        ArrayList m_orderedIds;

        public IdCollection(XmlDocument xmlDoc, Indicator indicator) 
            : base(xmlDoc, String.Empty, indicator, IdCollection.MAX_IDS)
        {
			// Children are built after the base constructor has run, so m_ids stays null until
			// this call returns.
			CreateChildren(xmlDoc, indicator);
		}

        protected override void LoadImpl(ListDictionary dicConfig)
        {
            foreach (Id id in m_ids.Values)
            {
                id.Load(dicConfig);
            }
        }

        protected internal override string GetConfigData()
        {
            StringBuilder data = new StringBuilder(IndicatorChildBase.MaxDataLength);

            foreach (Id id in m_ids.Values)
            {
                data.Append(id.GetConfigData());
            }
            return data.ToString();
        }

        protected override bool GetFromIndicatorImpl(IIndicatorComm IndicatorComm, bool ignoreUploadErrors)
        {
            foreach (Id id in m_ids.Values)
            {
                if (!ignoreUploadErrors)
                {
                    // In strict mode, the first register that fails to upload stops the loop, and
                    // the remaining registers are not read.
                    if (!id.GetFromIndicator(IndicatorComm))
                        return false;
                }
                else
                {
                    // When errors are ignored, every register is attempted and the method always
                    // returns true.
                    id.GetFromIndicator(IndicatorComm, ignoreUploadErrors);
                }
            }
            return true;
        }

        protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            foreach (Id id in m_ids.Values)
            {
                // A failed download stops the loop, so later registers are not sent.
                if (!id.SendToIndicator(IndicatorComm, callbackFunc))
                    return false;
            }
            return true;
        }

        protected override void MarkAsNotDirtyImpl()
        {
            foreach (Id id in m_ids.Values)
            {
                id.MarkAsNotDirty();
            }
        }

        void CreateChildren(XmlDocument xmlDoc, Indicator indicator)
		{
			//create 150 Id classes and load them into a hashtable
		    this.m_ids = new Hashtable();
            this.m_orderedIds = new ArrayList();

			for(int i = 0; i < IdCollection.MAX_IDS; i++)
			{
			    //suffix string is 1 based
                string suffix = string.Format("#{0}", i + 1);
			    this.m_ids.Add(suffix, new Id(xmlDoc, indicator, suffix));
                this.m_orderedIds.Add(suffix);
			}
		}

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder printData = new StringBuilder(IndicatorChildBase.MaxPrintLength);
            printData.Append(pc.SectionToken + "Product Registers\r\n");

            foreach (Id id in m_ids.Values)
            {
                // Each register adds its own heading and trailing blank line, so the text is one
                // block per register, in Hashtable order.
                printData.Append(((IChildPrint)id).GetPrintData(pc));
            }

            return printData.ToString();
        }

        public IEnumerator GetEnumerator()
        {
            return m_ids.Values.GetEnumerator();
        }

        public void ReloadDefaults()
        {
            foreach (Id id in m_ids.Values)
            {
                ((IReloadDefaults)id).ReloadDefaults();
            }
        }

        public Id GetId(string commandSuffix)
        {
            if (m_ids.Contains(commandSuffix))
            {
                return m_ids[commandSuffix] as Id;
            }
            else
            {
                // An unknown suffix, such as "#151" or "12" without the "#", yields null instead
                // of throwing.
                return null;
            }
        }

        public override bool IsDirty
        {
            get
            {
                bool isDirty = false;
                foreach (Id id in m_ids.Values)
                {
                    // Once a dirty register is found, short-circuiting skips reading IsDirty on
                    // the rest, though the loop still runs to the end.
                    isDirty = isDirty || id.IsDirty;
                }
                return isDirty;
            }
        }

        public string[] Keys
        {
            get
            {
                // Returns a fresh copy, so changes to the array do not alter the stored order.
                var arr = new string[m_orderedIds.Count];
                m_orderedIds.CopyTo(0, arr, 0, m_orderedIds.Count);
                return arr;
            }
        }
	}
}
