/*
 * Groups the diagnostic settings of every scale with two settings that apply to the whole
 * indicator, noise threshold and noise time. It creates one Diagnostic per scale and forwards
 * loading, device reads, default reloading, dirty clearing, config output and printing to each of
 * them in index order. It then handles its own two noise values, whose keys carry no per-scale
 * prefix. Callers reach individual scales through the indexer or by enumerating the collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev1280.v308.cyleDex
{
    public class DiagnosticCollection : IndicatorChildBase, IReloadDefaults, IChildPrint, IEnumerable
    { // Command = Value
        #region Constructors

        /// <summary>
        /// Scales are numbered from 0 to Indicator.NumberOfScaleDiagnostics minus one, matching
        /// their array index. The noise defaults are parsed here with the invariant culture and
        /// copied into the user slot. A missing or unparsable default throws out of the
        /// constructor, because there is no catch.
        /// </summary>
        public DiagnosticCollection(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, "//Revolution/Indicator/cyleDex/Dataset[@type='Diagnostics']", indicator)
        {
            m_childList = new Diagnostic[Indicator.NumberOfScaleDiagnostics];
            for (int scaleNum = 0; scaleNum < Indicator.NumberOfScaleDiagnostics; scaleNum++)
            {
                m_childList[scaleNum] = new Diagnostic(scaleNum, xmlDoc, indicator);
            }

            m_noiseThreshold[DefaultIndex] = Double.Parse(GetDefaultValue(NOISETHRESH), System.Globalization.CultureInfo.InvariantCulture);
            m_noiseTime[DefaultIndex] = Int32.Parse(GetDefaultValue(NOISETIME), System.Globalization.CultureInfo.InvariantCulture);
            m_noiseThreshold[UserIndex] = m_noiseThreshold[DefaultIndex];
            m_noiseTime[UserIndex] = m_noiseTime[DefaultIndex];
        }
        #endregion Constructors
        #region Private Constants
        private const double MIN_NOISE_THRESHOLD = 0.01;
        private const double MAX_NOISE_THRESHOLD = 1000;
        private const int MIN_NOISE_TIME = 1;
        private const int MAX_NOISE_TIME = 300;
        private const string NOISETHRESH = "DIA.NOISE.THRESH";
        private const string NOISETIME = "DIA.NOISE.TIME";
        private const string XPATH = "//Revolution/Indicator/cyleDex/Dataset[@type='Diagnostics']";
        #endregion Private Constants
        #region Public Methods
        public string GetPrintData(IPrintController pc)
        {
            StringBuilder strData = new StringBuilder(MaxPrintLength);
            strData.Append(pc.SectionToken);
            strData.Append("Diagnostic Configuration");
            strData.Append("\r\n");
            foreach (Diagnostic diag in m_childList)
            {
                strData.Append(diag.GetPrintData(pc));
            }
            strData.Append("Noise Threshold: " + NoiseThreshold + "\r\n");
            strData.Append("Noise Time: " + NoiseTime + "\r\n");
            strData.Append("\r\n");
            strData.Append("\r\n");
            return strData.ToString();
        }

        /// <summary>
        /// Each call returns a new enumerator over the same child array, so separate loops do not
        /// share a position.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return new DiagnosticEnumerator(m_childList);
        }

        /// <summary>
        /// The collection's own flag is not set here. Each scale's ReloadDefaults marks that scale
        /// dirty, though, so IsDirty reports true whenever at least one scale exists.
        /// </summary>
        public void ReloadDefaults()
        {
            foreach (Diagnostic diag in m_childList)
            {
                diag.ReloadDefaults();
            }
            m_noiseThreshold[UserIndex] = m_noiseThreshold[DefaultIndex];
            m_noiseTime[UserIndex] = m_noiseTime[DefaultIndex];
        }

        protected override void CreateMyChildren(XmlDocument xmlDoc)
        {
        }

        /// <summary>
        /// Clears the flags of the collection and every scale before the base save runs.
        /// </summary>
        public override string Save()
        {
            MarkAsNotDirty();
            return base.Save();
        }
        #endregion Public Methods
        #region Internal Methods
        /// <summary>
        /// Each scale's block is followed by an extra blank line. The noise keys come last and,
        /// unlike scale keys, have no "SCn." prefix, for example "DIA.NOISE.TIME=10".
        /// </summary>
        internal protected override string GetConfigData(bool savingToFile)
        {
            StringBuilder strConfig = new StringBuilder(MaxPrintLength);
            // iterate through children
            foreach (Diagnostic diag in m_childList)
            {
                strConfig.Append(diag.GetConfigData(savingToFile));
                strConfig.Append("\r\n");
            }
            strConfig.Append(NOISETHRESH + "=" + m_noiseThreshold[UserIndex].ToString(System.Globalization.CultureInfo.InvariantCulture) + "\r\n");
            strConfig.Append(NOISETIME + "=" + m_noiseTime[UserIndex] + "\r\n");
            return strConfig.ToString();
        }

        /// <summary>
        /// Clears every scale first, so the collection and all its children end up clean together.
        /// </summary>
        internal override void MarkAsNotDirty()
        {
            foreach (Diagnostic diag in m_childList)
            {
                diag.MarkAsNotDirty();
            }
            base.MarkAsNotDirty();
        }

        protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
        {
        }
        #endregion Internal Methods
        #region Public Overrides
        /// <summary>
        /// Every scale is loaded even after one reports failure, and the result is false if any
        /// scale returned false. The noise values are loaded afterwards in either case.
        /// </summary>
        public override bool Load(Dictionary<string, string> dicConfig)
        {
            bool rtnValue = true;
            // iterate through children
            foreach (Diagnostic diag in m_childList)
            {
                bool bResult = diag.Load(dicConfig);
                if (true == rtnValue && false == bResult)
                {
                    rtnValue = false;
                }
            }

            // load our own stuff
            LoadParmValueArray(dicConfig, null, NOISETHRESH, m_noiseThreshold);
            LoadParmValueArray(dicConfig, null, NOISETIME, m_noiseTime);

            return rtnValue;
        }

        /// <summary>
        /// Same pattern as Load: all scales are read and any false result makes the overall result
        /// false. The two noise values are read afterwards.
        /// </summary>
        public override bool GetFromIndicator(IIndicatorComm indicatorComm)
        {
            bool rtnValue = true;
            // iterate through children
            foreach (Diagnostic diag in m_childList)
            {
                bool bResult = diag.GetFromIndicator(indicatorComm);
                if (true == rtnValue && false == bResult)
                {
                    rtnValue = false;
                }
            }

            // load our own stuff
            LoadParmValueArray(indicatorComm, NOISETHRESH, m_noiseThreshold);
            LoadParmValueArray(indicatorComm, NOISETIME, m_noiseTime);
            return rtnValue;
        }

        #endregion Public Overrides
        #region Public Properties

        /// <summary>
        /// Zero-based; an index outside the array throws IndexOutOfRangeException.
        /// </summary>
        public Diagnostic this[int index]
        {
            get
            {
                return m_childList[index];
            }
        }

        /// <summary>
        /// The collection's own flag and every scale are checked, so a noise setting change alone
        /// makes the collection report dirty.
        /// </summary>
        public override bool IsDirty => base.IsDirty || m_childList.Aggregate(false, (current, child) => current || child.IsDirty);

        /// <summary>
        /// Accepts 0.01 to 1000 inclusive, so zero is rejected. An accepted value goes into the
        /// user slot and sets the collection's own dirty flag.
        /// </summary>
        public double NoiseThreshold
        {
            get
            {
                return m_noiseThreshold[UserIndex];
            }
            set
            {
                if (value < MIN_NOISE_THRESHOLD || value > MAX_NOISE_THRESHOLD)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                m_noiseThreshold[UserIndex] = value;
                MarkAsDirty();
            }
        }

        /// <summary>
        /// Accepts 1 to 300 inclusive, and only the collection's own flag is set.
        /// </summary>
        public int NoiseTime
        {
            get
            {
                return m_noiseTime[UserIndex];
            }
            set
            {
                if (value < MIN_NOISE_TIME || value > MAX_NOISE_TIME)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                m_noiseTime[UserIndex] = value;
                MarkAsDirty();
            }
        }
        #endregion Public Properties
        #region Private Fields
        /// <summary>
        /// Sized once in the constructor; every forwarding method walks it in index order.
        /// </summary>
        private readonly Diagnostic[] m_childList;
        private readonly double[] m_noiseThreshold = new double[2];
        private readonly int[] m_noiseTime = new int[2];
        #endregion Private Fields
    }
}
