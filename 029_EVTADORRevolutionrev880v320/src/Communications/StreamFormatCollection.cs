/*
 * Holds the two stream format entries, SFMT1 and SFMT2, and passes each base-class operation on to
 * them one by one. The constructor creates both from the shared XML document and indicator.
 * Building config, uploading, loading, sending, clearing the dirty flag, reloading defaults and
 * printing then loop over the hashtable values. A Hashtable does not keep insertion order, so the
 * order in which the two entries are visited, and with it the order of their config and print
 * text, is not tied to the order they were added.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev880.v302.Base;

namespace EVTADOR.Revolution.rev880.v302.Communications
{
    public class StreamFormatCollection : IndicatorChildBase, IChildPrint, IEnumerable, IReloadDefaults

    {
        #region Member Variables

        private Hashtable m_streamFormats;

        #endregion

        #region Constructors
        public StreamFormatCollection(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, String.Empty, indicator, CommPortCollection.MAX_COMM_PORTS)
        {
            CreateChildren(xmlDoc, indicator);
        }

        #endregion

        #region Protected/Internal Methods

        protected internal override string GetConfigData()
        {
            // The entries' config strings are joined with no separator, in hashtable enumeration
            // order.
            StringBuilder data = new StringBuilder(MaxDataLength);
            foreach (StreamFormat StreamFormat in m_streamFormats.Values)
            {
                data.Append(StreamFormat.GetConfigData());
            }

            return data.ToString();
        }

        protected override bool GetFromIndicatorImpl(IIndicatorComm IndicatorComm, bool ignoreUploadErrors)
        {
            foreach (StreamFormat StreamFormat in m_streamFormats.Values)
            {
                // When ignoreUploadErrors is true, each entry's upload result is ignored and true
                // is returned. Otherwise the first failing entry stops the loop and false is
                // returned.
                if (ignoreUploadErrors)
                {
                    StreamFormat.GetFromIndicator(IndicatorComm, ignoreUploadErrors);
                    continue;
                }

                if (!StreamFormat.GetFromIndicator(IndicatorComm))
                {
                    return false;
                }
            }

            return true;
        }

        protected override void LoadImpl(System.Collections.Specialized.ListDictionary dicConfig)
        {
            foreach (StreamFormat StreamFormat in m_streamFormats.Values)
            {
                StreamFormat.Load(dicConfig);
            }
        }

        protected override void MarkAsNotDirtyImpl()
        {
            foreach (StreamFormat StreamFormat in m_streamFormats.Values)
            {
                StreamFormat.MarkAsNotDirty();
            }
        }

        protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, Func<string, bool> callbackFunc)
        {
            // Stops at the first entry whose send returns false, so any entry visited after it is
            // not sent.
            foreach (StreamFormat StreamFormat in m_streamFormats.Values)
            {
                if (!StreamFormat.SendToIndicator(IndicatorComm, callbackFunc))
                {
                    return false;
                }
            }

            return true;
        }

        #endregion

        #region Private Methods

        void CreateChildren(XmlDocument xmlDoc, Indicator indicator)
        {
            // The keys equal the suffixes given to each StreamFormat; GetStreamFormat looks
            // entries up by them, and StreamFormat's print switch matches on them.
            m_streamFormats = new System.Collections.Hashtable();

            m_streamFormats.Add("SFMT1", new StreamFormat(xmlDoc, indicator, "SFMT1"));
            m_streamFormats.Add("SFMT2", new StreamFormat(xmlDoc, indicator, "SFMT2"));

        }

        #endregion

        #region IChildPrint Members

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder data = new StringBuilder(MaxPrintLength);

            data.Append(pc.SectionToken + "Stream Format Configuration\r\n");

            foreach (StreamFormat StreamFormat in m_streamFormats.Values)
            {
                // The cast reaches StreamFormat's explicit IChildPrint implementation, so each
                // entry adds its own heading block under this section heading.
                data.Append(((IChildPrint)StreamFormat).GetPrintData(pc));
            }

            return data.ToString();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// An unknown suffix returns null, and a null suffix makes Hashtable.Contains throw
        /// ArgumentNullException. The as cast yields a StreamFormat, since CreateChildren stores
        /// only StreamFormat instances.
        /// </summary>
        public StreamFormat GetStreamFormat(string commandSuffix)
        {
            if (!m_streamFormats.Contains(commandSuffix))
            {
                return null;
            }

            return m_streamFormats[commandSuffix] as StreamFormat;
        }
        #endregion

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            return m_streamFormats.Values.GetEnumerator();
        }

        #endregion

        #region IReloadDefaults Members

        public void ReloadDefaults()
        {
            foreach (StreamFormat streamFormat in m_streamFormats.Values)
            {
                ((IReloadDefaults)streamFormat).ReloadDefaults();
            }
        }

        #endregion

        #region Properties

        public override bool IsDirty
        {
            get
            {
                bool dirty = false;

                foreach (StreamFormat streamFormat in m_streamFormats.Values)
                {
                    // As in the comm port collection, || short-circuits, so after the first dirty
                    // entry the rest are not queried.
                    dirty = dirty || streamFormat.IsDirty;
                }

                return dirty;
            }
        }

        #endregion
    }
}
