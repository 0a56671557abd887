// From 024_EVTADORRevolutionrev1280v301/src/DigitalIO/DigitalIoCollection.cs, namespace renamed; its slots made by this model's DigitalIo card types, created with new as this model's Indicator does.
namespace EVTADOR.Revolution.rev882d.v1.DigitalIO
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Xml;

    using rev882d.v1.Base;
    using rev882d.v1.Hardware;
    
    
    using Interfaces;

    using static rev882d.v1.Properties.Resources;

    
    /// <summary>
    /// Holds the digital I/O blocks, keyed "#0", "#1", and so on. "#0" is the onboard block, made
    /// in the constructor, and LoadChildren never touches that key. Option slot "#i" of
    /// HardwareCards feeds key "#(i+1)". Load, upload, download, print and config text all walk the
    /// dictionary's Values and hand the work to each DigitalIo.
    /// </summary>
    public sealed class DigitalIoCollection : IndicatorChildBase, IChildPrint, IDisposable, IEnumerable<DigitalIo>, IEnumerable, IReloadDefaults, IIRiteImport
    {
    	#region Private Data Members
        /// <summary>
        /// Shared by every instance: Create hands this back while it is set, and Dispose clears it
        /// so that the next Create builds a new collection.
        /// </summary>
        private static DigitalIoCollection m_singletonInstance;
        
        private readonly Indicator m_indicator;
        private readonly XmlDocument m_xmlDoc;

        private Dictionary<string, DigitalIo> m_digitalIOs;
        #endregion
 

        public DigitalIoCollection(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, string.Empty, indicator, 1)
        {
            // Runs before the fields below are set, so CreateChildren works from the parameters.
            // LoadChildren reads the fields and must only run once construction is done.
            CreateChildren(xmlDoc, indicator);

            m_xmlDoc = xmlDoc;
            m_indicator = indicator;
        }

        #region IChildPrint Members
        public string GetPrintData(IPrintController pc)
        {
            var parms = new StringBuilder(MaxPrintLength);

            parms.AppendFormat(DigitalIoCollection_GetPrintData_Digital_I_O_Configuration, pc.SectionToken, Environment.NewLine);

            foreach (DigitalIo parm in m_digitalIOs.Values)
            {
                parms.Append(((IChildPrint)parm).GetPrintData(pc));
            }
            return parms.ToString();
        }
        #endregion

        #region IDisposable Members
        public void Dispose()
        {
            m_singletonInstance = null;
        }
        #endregion

        #region IEnumerable<DigitalIo> Method Implementations

        /// <summary>
        /// A foreach over the collection's own type binds to this public method and gets items as
        /// object. Typed DigitalIo items come through the explicit IEnumerable&lt;DigitalIo&gt;
        /// method below, for example in LINQ.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return ((IEnumerable)m_digitalIOs.Values).GetEnumerator();
        }

        IEnumerator<DigitalIo> IEnumerable<DigitalIo>.GetEnumerator()
        {
            return m_digitalIOs.Values.GetEnumerator();
        }
        #endregion

        #region IIRiteImport Members
        public string GetImportConfig()
        {
            var parms = new StringBuilder(MaxDataLength);
            
            parms.AppendFormat(DigitalIoCollection_GetImportConfig____Digital_I_O_Aliases, Environment.NewLine);            

            foreach (DigitalIo DigIO in m_digitalIOs.Values)
            {
                // Strips the leading '#' from the key. For "#2" the line becomes "DIOCRD2   :
                // constant integer := 2;", because {1,-4} pads the suffix to four characters. The
                // block's own import text follows on the next line.
                string suffix = DigIO.CommandSuffix.TrimStart(new[] { '#' });

                parms.Append(string.Format("{0}{1,-4}", "DIOCRD",suffix));
                parms.Append(": constant integer := ");
                parms.Append(suffix + ";");

                parms.Append(Environment.NewLine);
                parms.Append(DigIO.GetImportConfig());
                parms.Append(Environment.NewLine);

            }
            parms.Append(Environment.NewLine);
            return parms.ToString();
        }
        #endregion

        #region IReloadDefaults Members

        public void ReloadDefaults()
        {
            foreach (DigitalIo digIO in m_digitalIOs.Values)
            {
                ((IReloadDefaults)digIO).ReloadDefaults();
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Only the onboard block exists at first; LoadChildren adds the blocks for option cards.
        /// </summary>
        private void CreateChildren(XmlDocument xmlDoc, Indicator indicator)
        {
            m_digitalIOs = new Dictionary<string, DigitalIo>
                {
                    {"#0",new DigitalIo(xmlDoc, indicator, "#0", DigitalIo.DIOTypes.DIO_ONBOARD)},
                };
        }

        /// <summary>
        /// Brings the option-card blocks into line with the current slot list. A slot holding a
        /// non-digital card removes its key. A matching block is kept, and a missing or different
        /// one is replaced. For example, a RelayCard in slot "#0" gives key "#1" of type
        /// DIO_RELAY_CARD. This can run many times, since each slot change in the hardware screen
        /// calls it.
        /// </summary>
        public void LoadChildren()
        {
            for (int i = 0; i < m_indicator.HardwareCards.OptionCards.Count; i++)
            {
                string OptCardKey = string.Format("#{0}", i);
                string OptCardDioKey = string.Format("#{0}", (i + 1));

                DigitalIo.DIOTypes type;
                switch (m_indicator.HardwareCards.OptionCards[OptCardKey])
                {
                    case HardwareCollection.OptionCard.DigitalIo:
                        type = DigitalIo.DIOTypes.DIO_24CHAN_CARD;
                        break;
                    case HardwareCollection.OptionCard.Digital24VIo:
                        type = DigitalIo.DIOTypes.DIO_24VOLT_CARD;
                        break;
                    case HardwareCollection.OptionCard.RelayCard:
                        type = DigitalIo.DIOTypes.DIO_RELAY_CARD;
                        break;
                    default:
                        m_digitalIOs.Remove(OptCardDioKey);
                        continue;
                }

                // An existing block of the same type is kept, so its loaded or edited values
                // survive. A type change discards the old block's values with it.
                if (!m_digitalIOs.ContainsKey(OptCardDioKey) || m_digitalIOs[OptCardDioKey].DIOType != type)
                {
                    m_digitalIOs.Remove(OptCardDioKey);
                    m_digitalIOs.Add(OptCardDioKey, new DigitalIo(m_xmlDoc, m_indicator, OptCardDioKey, type));
                }
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Create the singleton instance
        /// </summary>
        /// <returns></returns>
        public static DigitalIoCollection Create(XmlDocument xmlDoc, Indicator indicator)
        {
            // Lazily builds the shared instance on the first call. Later calls return it and
            // ignore their arguments.
            return m_singletonInstance ?? (m_singletonInstance = new DigitalIoCollection(xmlDoc, indicator));
        }
        #endregion

        protected override void LoadImpl(Dictionary<string, string> dicConfig)
        {
            // The block set is rebuilt from the current card list first, so that each block
            // present reads its settings from dicConfig.
            LoadChildren();

            foreach (DigitalIo parm in m_digitalIOs.Values)
            {
                parm.Load(dicConfig);
            }
        }

        /// <summary>
        /// In strict mode the first block that fails to upload stops the loop, and later blocks are
        /// not read. When ignoring errors, every block is read and the result is true.
        /// </summary>
        protected override bool GetFromIndicatorImpl(IIndicatorComm indicatorComm, bool ignoreUploadErrors)
        {
            foreach (DigitalIo parm in m_digitalIOs.Values)
            {
                if (!ignoreUploadErrors)
                {
                    if (!parm.GetFromIndicator(indicatorComm))
                    {
                        return false;
                    }
                }
                else
                {
                    parm.GetFromIndicator(indicatorComm, ignoreUploadErrors);
                }
            }
            return true;
        }

        /// <summary>
        /// Every block is sent and their results are not checked, so this always reports success.
        /// </summary>
        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc)
        {
            foreach (DigitalIo parm in m_digitalIOs.Values)
            {
                parm.SendToIndicator(indicatorComm, callbackFunc);
            }
            return true;
        }


        /// <summary>
        /// The config text is each block's config text joined in enumeration order.
        /// </summary>
        protected internal override string GetConfigData()
        {
            var returnValue = new StringBuilder(MaxDataLength);

            foreach (DigitalIo parm in m_digitalIOs.Values)
            {
                returnValue.Append(parm.GetConfigData());
            }
            return returnValue.ToString();
        }
    }
}
