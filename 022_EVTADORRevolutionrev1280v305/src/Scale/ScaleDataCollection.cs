using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.v308.Base;
using EVTADOR.Revolution.rev1280.v308.Properties;

namespace EVTADOR.Revolution.rev1280.v308.Scale
{
    /// <summary>
    /// Singleton holding the eight scale channels, keyed "#1" to "#8". Printing, export, load,
    /// upload and send are all passed on to each ScaleData in turn.
    /// </summary>
    public sealed class ScaleDataCollection : IndicatorChildBase, IChildPrint, IDisposable, IEnumerable<ScaleData>, IIRiteImport
    {
        #region Class Variables
        static private ScaleDataCollection m_singletonInstance;

        private Dictionary<string, ScaleData> m_scales;

        #endregion

        #region Constructors
        /// <summary>
        /// Private constructor. Use the Create method to create an Instance of the ScaleDataCollection and the
        /// Destroy method to destroy the singleton instance.
        /// </summary>
        /// <param name="xmlDoc">The Rite-Weigh <code>XmlDocument</code> that will be used as a default source for
        /// the data that is used by the <code>ScaleData</code> that are children of this
        /// class instance.</param>
        /// <param name="indicator">The <code>Indicator</code> to associate with this collection.</param>
        private ScaleDataCollection(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, "", indicator, 4)
        {
            // The children must exist before the base members that use m_scales are called.
            CreateChildren(xmlDoc, indicator);
        }

        #endregion

        #region IChildPrint Interface

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder sb = new StringBuilder(MaxPrintLength);

            sb.AppendFormat(Resources.ScaleDataCollection_GetPrintData_Scales_Configuration, pc.SectionToken, Environment.NewLine);
            foreach (KeyValuePair<string, ScaleData> kvp in m_scales)
            {
                sb.Append(((IChildPrint)kvp.Value).GetPrintData(pc));
            }

            return sb.ToString();
        }

        #endregion

        #region IDisposable Interface



        public void Dispose()
        {
            // Only the singleton reference is cleared, so the next Create builds a fresh
            // collection. The scales themselves are not disposed.
            m_singletonInstance = null;
        }

        #endregion

        #region IEnumerable Interface


        IEnumerator<ScaleData> IEnumerable<ScaleData>.GetEnumerator()
        {
 	        // The dictionary's struct enumerator implements IEnumerator<ScaleData>. This cast
 	        // boxes it and always succeeds.
 	        return (IEnumerator<ScaleData>) m_scales.Values.GetEnumerator();
        }

        /// <summary>
        /// Used for the <code>IEnumerable</code> interface.
        /// </summary>
        /// <returns>An <code>IEnumerator</code> to enumerate the children of this class instance.</returns>
        public IEnumerator GetEnumerator()
        {
            return m_scales.Values.GetEnumerator();
        }

        #endregion
        #region IIRiteImport Interface

        public string GetImportConfig()
        {
            StringBuilder sbConfig = new StringBuilder(MaxDataLength);

            sbConfig.AppendFormat(Properties.Resources.ScaleDataCollection_GetImportConfig____Scale_Aliases, Environment.NewLine);
            // Scales whose SC.KIND is "NONE" get no alias. The alias is left-aligned in 10
            // characters and the '#' is dropped from the suffix, so scale "#3" ends with ":= 3;".
            foreach (ScaleData scale in m_scales.Values.Where(scale => string.CompareOrdinal(scale["SC.KIND"].ToString(), "NONE") != 0))
            {
                sbConfig.Append(string.Format("{0, -10}", scale["SC.ALIAS"]));
                sbConfig.Append(": constant integer := ");
                sbConfig.Append(string.Format("{0};", scale.CommandSuffix.TrimStart('#')));
                sbConfig.Append(Environment.NewLine);
            }
            sbConfig.Append(Environment.NewLine);

            return sbConfig.ToString();
        }

        #endregion

        #region Properties
        /// <summary>
        /// Gets whether or not this <code>ScaleDataCollection</code> instance has been modified.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
				// True if any scale is dirty. An empty collection would give false.
				return m_scales.Values.Aggregate(false, (current, scale) => current || scale.IsDirty);
            }
        }

        public float TotalScaleSamples
        {
            get
            {
                var totalSamples = 0f;
                // Reset after each scale, so a scale that is neither LoadCell nor AnalogInput adds
                // 0 instead of the previous scale's rate.
                var samples = "0";

                foreach (var scale in m_scales.Values)
                {
					switch (scale.ScaleType)
					{
						case ScaleData.ScaleOperatingType.LoadCell:
							samples = ((SerialCommandList)scale["SC.SMPRAT"]).MachineValue;
							break;
						case ScaleData.ScaleOperatingType.AnalogInput:
							samples = ((SerialCommandList)scale["SC.SMPRAT.10V"]).MachineValue;
							break;
					}

                    // The "HZ" suffix is removed before parsing, so "100HZ" adds 100. Any other
                    // non-numeric text makes Convert.ToSingle throw.
                    totalSamples += Convert.ToSingle(samples.Replace("HZ", ""));
                    samples = "0";
                }
                return totalSamples;
            }
        }

        #endregion

        #region Class Methods
        /// <summary>
        /// The <code>Create</code> method creates the Singleton instance of
        /// the <code>ScaleDataCollection</code>.
        /// </summary>
        static public ScaleDataCollection Create(XmlDocument xmlDoc, Indicator indicator)
        {
            // Later calls return the existing instance and ignore their arguments until Dispose is
            // called.
            return m_singletonInstance ?? (m_singletonInstance = new ScaleDataCollection(xmlDoc, indicator));
        }

        /// <summary>
        /// Initializes the <code>ScaleData</code> instances in this collection.
        /// </summary>
        /// <param name="dicConfig">An <code>IDictionary</code> containing the config
        /// parameters for this instance along with their values.</param>
        protected override void LoadImpl(Dictionary<string, string> dicConfig)
        {
            // Call Load on the ScaleData instances.
            foreach (ScaleData scale in m_scales.Values)
            {
                scale.Load(dicConfig);
            }
        }

        /// <summary>
        /// Creates a string containing the current configuration data.
        /// </summary>
        protected internal override string GetConfigData()
        {
            var sbConfig = new StringBuilder(MaxDataLength);
            
            foreach (var scale in m_scales.Values)
                sbConfig.Append(scale.GetConfigData());

            return sbConfig.ToString();
        }

		protected override bool GetFromIndicatorImpl(IIndicatorComm indicatorComm, bool ignoreUploadErrors)
		{
			foreach (ScaleData scale in m_scales.Values)
			{
				// When errors are ignored, every scale is read whatever happens. Otherwise reading
				// stops at the first scale that fails.
				if (ignoreUploadErrors)
				{
					// If we are ignoring upload errors, don't worry if GetFromIndicator throws a DataException
					scale.GetFromIndicator(indicatorComm, true);
				}
				else if (!scale.GetFromIndicator(indicatorComm))
				{
					return false;
				}
			}
			return true;
		}

        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            var sbConfig = new StringBuilder(MaxDataLength);

            // Every channel is first set to NONE. Each kind is then applied again with the
            // non-Total scales before the Total ones, so the other scales already have their kinds
            // when a Total kind is applied.
            foreach (var scale in m_scales.Values)
            {
                sbConfig.Append("SC.KIND");
                sbConfig.Append(scale.CommandSuffix);
                sbConfig.Append("=");
                sbConfig.Append("NONE");
                sbConfig.Append(Environment.NewLine);
            }

            foreach (var scale in m_scales.Values.Where(scale => scale.ScaleType != ScaleData.ScaleOperatingType.Total))
                sbConfig.Append(scale["SC.KIND"].GetConfigData());
            foreach (var scale in m_scales.Values.Where(scale => scale.ScaleType == ScaleData.ScaleOperatingType.Total))
                sbConfig.Append(scale["SC.KIND"].GetConfigData());

            // Short-circuits: if the kind block fails, no scale settings are sent, and All stops
            // at the first scale whose send fails.
            return TransmitParameters(indicatorComm, callbackFunc, sbConfig.ToString()) &&
                   m_scales.Values.All(scale => scale.SendToIndicator(indicatorComm, callbackFunc));
        }

        /// <summary>
        /// Marks the data for this class instance as not dirty.
        /// </summary>
        protected override void MarkAsNotDirtyImpl()
        {
            // Call MarkAsNotDirty on the ScaleData instances.
            foreach (var scale in m_scales.Values)
                scale.MarkAsNotDirty();
        }

        /// <summary>
        /// Creates the <code>ScaleData</code> objects that are associated with this collection.
        /// </summary>
        private void CreateChildren(XmlDocument xmlDoc, Indicator indicator)
        {
            // The keys match each scale's CommandSuffix, which GetScaleData and the export rely
            // on.
            m_scales = new Dictionary<string, ScaleData>();

            // Create the ScaleData instances with their aliases.
            var scale1 = new ScaleData(xmlDoc, indicator, "#1");

            m_scales.Add("#1", scale1);

            // Add the other ScaleData instances. Their aliases will be based on the primary ScaleData instance
            // (the one for Scale #1).
            m_scales.Add("#2", new ScaleData(xmlDoc, indicator, "#2", scale1));
            m_scales.Add("#3", new ScaleData(xmlDoc, indicator, "#3", scale1));
            m_scales.Add("#4", new ScaleData(xmlDoc, indicator, "#4", scale1));
            m_scales.Add("#5", new ScaleData(xmlDoc, indicator, "#5", scale1));
            m_scales.Add("#6", new ScaleData(xmlDoc, indicator, "#6", scale1));
            m_scales.Add("#7", new ScaleData(xmlDoc, indicator, "#7", scale1));
            m_scales.Add("#8", new ScaleData(xmlDoc, indicator, "#8", scale1));
        }

        public void ReloadDefaults()
        {
            foreach (var scale in m_scales.Values)
                ((IReloadDefaults)scale).ReloadDefaults();
        }

        public ScaleData GetScaleData(string commandSuffix)
        {
            // The lookup is exact and includes the '#': "#2" finds a scale, "2" returns null.
            if (!m_scales.ContainsKey(commandSuffix))
                return null;

            return m_scales[commandSuffix];
        }

		#endregion
    }
}
