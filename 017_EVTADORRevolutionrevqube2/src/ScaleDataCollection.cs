// From 073_EVTADORRevolutionrev1280v307cyle/src/ScaleDataCollection.cs, namespace renamed; created and disposed as 017's Indicator creates its sections (Create, Dispose), loaded from its ListDictionary, its dataset in the qube2 template.
using System;
using System.Collections.Specialized;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;

using EVTADOR.Revolution.Interfaces;


namespace EVTADOR.Revolution.revqube2 {
    /// <summary>
    /// Holds one ScaleData per scale and forwards load, save, print, read and dirty-tracking calls
    /// to each scale in index order, combining their results.
    /// </summary>
    public class ScaleDataCollection : IndicatorChildBase, IDisposable, IChildPrint, IEnumerable {
        #region DATA MEMBERS

        private const string        XPATH   = "//Revolution/Indicator/Dataset[@type='Scales']";

        /// <summary>
        /// Sized to Indicator.NumberOfScales when constructed; index i holds the ScaleData built
        /// with i.
        /// </summary>
        private readonly ScaleData[] m_childList;

        #endregion


        #region CONSTRUCTOR

        /// <summary>
        /// Static, so one instance is shared across all Indicator objects. Once it is set, Create
        /// returns it and ignores its arguments.
        /// </summary>
        private static ScaleDataCollection m_singletonInstance;

        /// <summary>
        /// As the Indicator creates its other sections: later calls return the existing instance until
        /// Dispose clears it.
        /// </summary>
        public static ScaleDataCollection Create(XmlDocument xmlDoc, Indicator indicator)
        {
            if (m_singletonInstance == null)
            {
                m_singletonInstance = new ScaleDataCollection(xmlDoc, indicator);
            }
            return m_singletonInstance;
        }

        /// <summary>
        /// Clears only the shared instance; the scales are not disposed, and the next Create builds
        /// a new collection. Calling this on any instance clears the shared one.
        /// </summary>
        public void Dispose()
        {
            m_singletonInstance = null;
        }

        /// <summary>
        /// Public, so instances can also be built outside Create without touching the shared one.
        /// </summary>
        public ScaleDataCollection (XmlDocument xmlDoc, Indicator indicator) : base (xmlDoc, XPATH, indicator) {

            // Instantiate all the Scales
            m_childList = new ScaleData[ Indicator.NumberOfScales ];
            for ( int cnt = 0 ; cnt < Indicator.NumberOfScales ; cnt++ ) {
                // Each scale receives its index along with the same document and indicator.
                m_childList[cnt] = new ScaleData( cnt, xmlDoc, indicator );
            }
        }

        #endregion


        /// <summary>
        /// Writes the section token and a heading line, then each scale's own print text, then two
        /// blank lines. MaxPrintLength is only the builder's initial capacity.
        /// </summary>
        public string GetPrintData( IPrintController pc ) {
            StringBuilder    sb = new StringBuilder(MaxPrintLength);

            sb.Append( pc.SectionToken );
            sb.Append( "Scales Configuration" );
            sb.Append( "\r\n" );

            foreach ( ScaleData sd in m_childList ) {
                sb.Append( ((IChildPrint)sd).GetPrintData( pc ) );
            }

            sb.Append( "\r\n\r\n" );

            return sb.ToString();
        }


        public IEnumerator GetEnumerator() {
            return new ScaleDataEnumerator( m_childList );
        }


        #region ABSTRACT BASE FUNCTIONS

        /// <summary>
        /// Empty because the scales are built in the constructor.
        /// </summary>
        protected override void CreateMyChildren( XmlDocument xmlDoc ) { }


        /// <summary>
        /// Produces one block per scale in index order, each followed by CRLF.
        /// </summary>
        protected internal override string GetConfigData( bool savingToFile ) {
            StringBuilder sb = new StringBuilder(MaxPrintLength);

            foreach ( ScaleData sd in m_childList ) {
                sb.Append( sd.GetConfigData( savingToFile ) );
                sb.Append( "\r\n" );
            }

            return sb.ToString();
        }

        
        protected internal override string GetCalibrationData() {
            StringBuilder sb = new StringBuilder(MaxPrintLength);

            foreach ( ScaleData sd in m_childList ) {
                sb.Append( sd.GetCalibrationData() );
                sb.Append( "\r\n" );
            }

            return sb.ToString();
        }


        /// <summary>
        /// Empty; no defaults are loaded at this level.
        /// </summary>
        protected override void LoadFactoryDefaults( XmlDocument xmlDoc ) { }


        internal override void MarkAsNotDirty() {
            foreach ( ScaleData sd in m_childList ) {
                sd.MarkAsNotDirty();
            }

            base.MarkAsNotDirty();
        }


        /// <summary>
        /// Clears dirty flags on the scales and the base before the base save runs.
        /// </summary>
        public override string Save() {
            MarkAsNotDirty();

            return base.Save();
        }


        /// <summary>
        /// &amp;= does not short-circuit, so every scale is queried even after one fails. The
        /// result is true only if all scales succeed, and it is true when there are no scales.
        /// </summary>
        public override bool GetFromIndicator( IIndicatorComm indicatorComm ) {
            bool successful = true;

            foreach ( ScaleData sd in m_childList ) {
                bool retVal = sd.GetFromIndicator( indicatorComm );
                successful &= retVal;
            }

            return successful;
        }


        /// <summary>
        /// Combines results the same way as GetFromIndicator: every scale loads from dicConfig, and
        /// the result is true only if all of them do.
        /// </summary>
        public override bool Load(ListDictionary dicConfig) {
            bool successful = true;

            foreach ( ScaleData sd in m_childList ) {
                bool retVal = sd.Load( dicConfig );
                successful &= retVal;
            }

            return successful;
        }

        #endregion


        #region DIRTY TRACKING

        public override bool IsDirty {
            get {
                // Reflects only the scales' flags, not the base flag, and is false with no scales.
                // Once current is true, || skips reading the remaining flags.
                return m_childList.Aggregate( false, (current, sd) => current || sd.IsDirty );
            }
        }

        #endregion

        #region PROPERTIES

        /// <summary>
        /// Throws IndexOutOfRangeException for any index outside 0 to NumberOfScales - 1.
        /// </summary>
        public ScaleData this[ int index ] {
            get {
                return m_childList[index];
            }
        }

        #endregion

    }

}
