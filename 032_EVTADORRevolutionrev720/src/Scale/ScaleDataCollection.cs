// From 033_EVTADORRevolutionrev820v314/src/Scale/ScaleDataCollection.cs, namespace renamed; the 720 has no totalizing or analog-input scales, so every source is sent in one pass and only load cell sample rates count.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Configuration;
using System.Xml;
using System.Windows.Forms;
using System.Text;
using EVTADOR.Revolution.rev720.Base;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev720.Scale
{
	public class ScaleDataCollection : IndicatorChildBase, IEnumerable, IDisposable, IChildPrint 
	{
        #region -----===== Fields =====-----
        /// <summary>
        /// Scales DualCommCard ID (returned by HARDWARE from indicator)
        /// </summary>
        const string DUALCOMMCARD_ID = "01";

		/// <summary>
		/// The single shared instance, held across all callers; Create fills it and Dispose clears
		/// it so the next Create builds a new one.
		/// </summary>
		private static ScaleDataCollection m_singletonInstance;

		/// <summary>
		/// The internal hashtable<br>
		/// Keyed off the command suffix [#1, #2, #3]
		/// </summary>
		private Hashtable m_scales;

	    public const int MAX_SCALES = 3, MAX_ATOD_COUNT = 2;
        public const string SCALE_1_SUFFIX = "#1", SCALE_2_SUFFIX = "#2", SCALE_3_SUFFIX = "#3";
        public const float MAX_SCALE_SAMPLES = 1260.0f;

        #endregion

        #region -----===== Constructor, Destructor =====-----
        /// <summary>
        /// The constructor is protected, so callers go through Create; the base constructor runs
        /// first, then the three scale children are built and stored in m_scales.
        /// </summary>
        protected ScaleDataCollection(XmlDocument xmlDoc, Indicator indicator) 
			: base(xmlDoc, "", indicator, 4)
		{
			CreateChildren(xmlDoc, indicator);
		}

		/// <summary>
		/// Singleton object factory
		/// </summary>
		/// <param name="xmlDoc"></param>
		/// <param name="indicator"></param>
		/// <returns></returns>
		public static ScaleDataCollection Create(XmlDocument xmlDoc, Indicator indicator)
		{
			// Only the first call uses xmlDoc and indicator; later calls return the existing
			// instance and ignore their arguments until Dispose sets the field back to null.
			if (m_singletonInstance == null)
			{
                m_singletonInstance = new ScaleDataCollection(xmlDoc, indicator);
			}
			return m_singletonInstance;
		}
        #endregion

        #region -----===== Overridden methods =====-----
        /// <summary>
        /// <see cref="IndicatorChildBase.LoadImpl"/>
        /// </summary>
        /// <param name="dicConfig"></param>
        protected override void LoadImpl(ListDictionary dicConfig)
		{
			// Hashtable enumeration order is not insertion order, so the scales are not guaranteed
			// to load in #1, #2, #3 order; each loop over m_scales.Values below has the same
			// property.
			foreach (ScaleData scale in m_scales.Values)
			{
				scale.Load(dicConfig);
			}
		}

        protected internal override string GetConfigData()
        {
            // Concatenates the config text of every scale into one string; with no scales the
            // result is empty.
            StringBuilder strConfigData = new StringBuilder(MaxDataLength);

            foreach (ScaleData scaleData in m_scales.Values)
            {
                strConfigData.Append(scaleData.GetConfigData());
            }

            return strConfigData.ToString();
        }
        
        /// <summary>
		/// <see cref="IndicatorChildBase.GetFromIndicatorImpl"/>
		/// </summary>
		/// <param name="IndicatorComm"></param>
		/// <param name="ignoreUploadErrors"></param>
		/// <returns></returns>
		protected override bool GetFromIndicatorImpl(IIndicatorComm IndicatorComm, bool ignoreUploadErrors)
		{
			foreach (ScaleData scale in m_scales.Values)
			{
				// In strict mode the first scale that fails aborts the upload and returns false;
				// with ignoreUploadErrors set, every scale is attempted, results are discarded and
				// the method returns true.
				if (!ignoreUploadErrors)
				{
					if (!scale.GetFromIndicator(IndicatorComm))
					{
						return false;
					}
				}
				else
				{
					scale.GetFromIndicator(IndicatorComm, ignoreUploadErrors);
				}
			}
			return true;
		}

		/// <summary>
		/// <see cref="IndicatorChildBase.SendToIndicatorImpl"/>
		/// </summary>
		/// <param name="IndicatorComm"></param>
		/// <param name="callbackFunc"></param>
		/// <returns></returns>
		protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
		{
            StringBuilder strConfigData = new StringBuilder(MaxDataLength);
            // The reply to HARDWARE is split on commas, and its second field is compared with
            // DUALCOMMCARD_ID below; a reply with fewer than two fields skips the extra ports.
            string[] strReturns = IndicatorComm.SendRawCommand("HARDWARE\r\n", 1, true, true, 500).Split(',');

            // Zero out all output routing values
            strConfigData.Append(((SerialCommandList)Indicator.CommPorts.GetCommPort(SCALE_3_SUFFIX)["EDP.INPUT"]).GetConfigData());
            // The EDP.INPUT entries of ports #3 and #4 are always added, before any scale source
            // lines.
            strConfigData.Append(((SerialCommandList)Indicator.CommPorts.GetCommPort("#4")["EDP.INPUT"]).GetConfigData());

            // 2 serial card
            if (strReturns.Length >= 2 && strReturns[1] == DUALCOMMCARD_ID)
            {
                // Ports #7 and #8 are included only when the hardware reply reports the dual comm
                // card.
                strConfigData.Append(((SerialCommandList)Indicator.CommPorts.GetCommPort("#7")["EDP.INPUT"]).GetConfigData());
                strConfigData.Append(((SerialCommandList)Indicator.CommPorts.GetCommPort("#8")["EDP.INPUT"]).GetConfigData());
            }

            // Clear all sources first
            foreach (ScaleData scaleData in m_scales.Values)
            {
                // Builds one line per scale, for example SC.SRC#2=NONE, and all of these precede
                // every real source line in the buffer, so each scale's source is cleared before
                // any new source is applied.
                strConfigData.Append("SC.SRC");
                strConfigData.Append(scaleData.CommandSuffix);
                strConfigData.Append("=NONE\r\n");
            }   

            // Apply the sources
            foreach (ScaleData scaleData in m_scales.Values)
            {
                // The real SC.SRC values follow the NONE lines in the same buffer, so they go out
                // in the single TransmitParameters call.
                strConfigData.Append(scaleData["SC.SRC"].GetConfigData());
            }

            // The remaining per-scale settings are sent only after the routing and source block
            // succeeds; the first scale whose SendToIndicator fails stops the loop and returns
            // false.
            if (base.TransmitParameters(IndicatorComm, callbackFunc, strConfigData.ToString()))
            {
                // Export other configuration options
		        foreach (ScaleData scale in m_scales.Values)
		        {
			        if (!scale.SendToIndicator(IndicatorComm, callbackFunc))
			        {
				        return false;
			        }
		        }
            }
            else
            {
                return false;
            }

            return true;
		}

		/// <summary>
		/// <see cref="IndicatorChildBase.MarkAsNotDirtyImpl"/>
		/// </summary>
		protected override void MarkAsNotDirtyImpl()
		{
			foreach (ScaleData scale in m_scales.Values)
			{
				scale.MarkAsNotDirty();
			}
		}

		#endregion

		#region -----===== Private methods =====-----
		/// <summary>
		/// Creates all child objects
		/// </summary>
		/// <param name="xmlDoc"></param>
		/// <param name="indicator"></param>
		private void CreateChildren(XmlDocument xmlDoc, Indicator indicator)
		{
			// creates three scales
			m_scales = new Hashtable();

			// Scale #1 is built first because the same object is passed into the constructors of
			// scales #2 and #3.
			ScaleData data = new ScaleData(xmlDoc, indicator, SCALE_1_SUFFIX);
			m_scales.Add(SCALE_1_SUFFIX, data);

			m_scales.Add(SCALE_2_SUFFIX, new ScaleData(xmlDoc, indicator, SCALE_2_SUFFIX, data));
			m_scales.Add(SCALE_3_SUFFIX, new ScaleData(xmlDoc, indicator, SCALE_3_SUFFIX, data));
		}

		/// <summary>
		/// <see cref="IChildPrint.GetPrintData"/>
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
            StringBuilder strPrint = new StringBuilder(MaxPrintLength);
            strPrint.Append(pc.SectionToken + "Scales Configuration\r\n");
            // Prints in explicit #1, #2, #3 order rather than the Hashtable order, under one
            // section header; GetScaleData returns non-null here because CreateChildren added all
            // three suffixes.
            strPrint.Append(((IChildPrint)GetScaleData(SCALE_1_SUFFIX)).GetPrintData(pc));
            strPrint.Append(((IChildPrint)GetScaleData(SCALE_2_SUFFIX)).GetPrintData(pc));
            strPrint.Append(((IChildPrint)GetScaleData(SCALE_3_SUFFIX)).GetPrintData(pc));

            return strPrint.ToString();
		}
		#endregion

		#region -----===== IDisposable Members =====-----
		public void Dispose()
		{
			// Only the static reference is cleared; m_scales and the scales themselves are left as
			// they are.
			m_singletonInstance = null;
        }
        #endregion

		#region -----===== IEnumerable Members =====-----
		public IEnumerator GetEnumerator()
		{
			// Enumerates the ScaleData values only, not the suffix keys.
			return m_scales.Values.GetEnumerator();
		}
		#endregion

		#region -----===== IReloadDefaults Members =====-----
		public void ReloadDefaults()
		{
			// Each scale is cast to IReloadDefaults and reloads its own defaults.
			foreach (ScaleData scale in m_scales.Values)
			{
				((IReloadDefaults)scale).ReloadDefaults();
			}
		}
		#endregion

		#region Public methods -- contained functions

		/// <summary>Retreives a specific scale's necessary information using the Command Suffix as an identifier</summary>
		/// <param name="commandSuffix">[#1, #2, #3]</param>
		public ScaleData GetScaleData(string commandSuffix)
		{
			// An unknown suffix, such as #4, returns null instead of throwing.
			if (m_scales.Contains(commandSuffix))
			{
				return m_scales[commandSuffix] as ScaleData;
			}
			else
			{
				return null;
			}
		}
		#endregion

		#region Public properties

		/// <summary>
		/// <see cref="Indicator.IsDirty"/>
		/// <see cref="AtodSettings.IsDirty"/>
		/// </summary>
		public override bool IsDirty
		{
			get 
			{
				// Dirty if any scale is dirty; once isDirty is true the short-circuit skips
				// reading IsDirty on the remaining scales.
				bool isDirty = false;

				foreach (ScaleData scale in m_scales.Values)
				{
					isDirty = isDirty || scale.IsDirty;
				}

				return isDirty;
			}
		}

        public float TotalScaleSamples
        {
            get
            {
                // Sums sample rates of load-cell scales only; for example #1 LoadCell at 120HZ, #2
                // another type, #3 LoadCell at 60HZ gives 120 + 0 + 60 = 180.
                float fRateTotal = 0;
                string strSampleRate = "0";
                foreach (ScaleData scale in m_scales.Values)
                {
                    if (scale.ScaleType == ScaleData.ScaleOperatingType.LoadCell)
                    {
                        strSampleRate = ((SerialCommandList)scale["SC.SMPRAT"]).MachineValue;
                    }

                    // Strips the HZ suffix and parses the remainder with Convert.ToSingle, which
                    // uses the current culture; a non-load-cell scale parses the string 0.
                    fRateTotal += Convert.ToSingle(strSampleRate.Replace("HZ", ""));
                    // Reset so that a scale that is not LoadCell adds 0 rather than the previous
                    // scale's rate.
                    strSampleRate = "0";
                }
                return fRateTotal;
            }
        }
        #endregion
    }
}
