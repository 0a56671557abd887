/*
 * Holds the serial ports as CommPort objects keyed by their suffixes "#1" to "#6". Every
 * collection-level operation fans out to them: printing, reloading defaults, dirty tracking,
 * config text, upload, load and send. The ports are created in the constructor and stored in a
 * Hashtable, so iteration follows the table's hashing rather than port number. That order decides
 * the order of printed sections, config text and sends. Upload and send stop at the first port
 * that fails, unless upload errors are ignored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Xml;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.revqube3.Base;

namespace EVTADOR.Revolution.revqube3.Communications
{
    public class CommPortCollection : IndicatorChildBase, IChildPrint, IEnumerable, IReloadDefaults
    {
        public const string COMM_1_PORT_SUFFIX = "#1";
        public const string COMM_2_PORT_SUFFIX = "#2";
        public const string COMM_3_PORT_SUFFIX = "#3";
        public const string COMM_4_PORT_SUFFIX = "#4";
        public const string COMM_5_PORT_SUFFIX = "#5";
        public const string COMM_6_PORT_SUFFIX = "#6";
        
        /// <summary>
        /// Matches the six entries created in CreateChildren.
        /// </summary>
        public const int MAX_COMM_PORTS = 6;

        /// <summary>
        /// Keys are suffix strings and values are CommPort objects; the members below cast the
        /// untyped values back to CommPort.
        /// </summary>
        private System.Collections.Hashtable m_commPorts;

        /// <summary>
        /// The base receives an empty xpath because each port reads its own EDP dataset.
        /// CreateChildren runs only after the base constructor has finished.
        /// </summary>
        public CommPortCollection(XmlDocument xmlDoc, Indicator indicator) : base( xmlDoc, string.Empty, indicator, (uint)UploadRequest.COMMUNICATION )
        {
            CreateChildren( xmlDoc, indicator );
        }

        #region IChildPrint Members
        /// <summary>
        /// Emits one heading, then appends each port's own section in table order.
        /// </summary>
        string IChildPrint.GetPrintData( IPrintController pc )
        {
            StringBuilder sb = new StringBuilder(MaxPrintLength);
            sb.Append(pc.SectionToken + "Comm Port Configuration\r\n");

            foreach ( CommPort thisCommPort in m_commPorts.Values )
            {
                sb.Append( ((IChildPrint)thisCommPort).GetPrintData(pc) );
            }

            return sb.ToString();
        }
        #endregion

        /// <summary>
        /// Yields the CommPort values, not their suffix keys.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return m_commPorts.Values.GetEnumerator();
        }

        #region IReloadDefaults Members

        public void ReloadDefaults()
        {
            foreach ( CommPort port in this.m_commPorts.Values )
            {
                ((IReloadDefaults)port).ReloadDefaults();
            }
        }

        #endregion

        /// <summary>
        /// Returns null for a suffix outside the six, such as "#7", so callers must check the
        /// result.
        /// </summary>
        public CommPort GetCommPort( string commandSuffix )
        {
            if ( m_commPorts.Contains( commandSuffix ) )
            {
                return m_commPorts[commandSuffix] as CommPort; 
            }

            return null;
        }

        #region Overrides of IndicatorChildBase

        public override bool IsDirty
        {
            get
            {
                // True if any port is dirty. Once current is true, the || operator skips reading
                // IsDirty on the remaining ports.
                return this.m_commPorts.Values.Cast<CommPort>().Aggregate(false, (current, port) => current || port.IsDirty);
            }
        }

        /// <summary>
        /// Concatenates each port's config text without adding any separator.
        /// </summary>
        protected internal override string GetConfigData()
        {
            StringBuilder sb = new StringBuilder(MaxDataLength);

            foreach ( CommPort port in this.m_commPorts.Values )
            {
                 sb.Append(port.GetConfigData());
            }

            return sb.ToString();
        }

        /// <summary>
        /// In strict mode, the first port that fails returns false and the later ports are not
        /// read. With ignoreUploadErrors set, every port is read, each result is discarded, and
        /// true is returned.
        /// </summary>
        protected override bool GetFromIndicatorImpl( IIndicatorComm indicatorComm, bool ignoreUploadErrors )
        {
            foreach ( CommPort port in this.m_commPorts.Values )
            {
                if ( !ignoreUploadErrors )
                {
                    if ( !port.GetFromIndicator( indicatorComm ) )
                    {
                        return false;
                    }
                }
                else
                {
                    port.GetFromIndicator( indicatorComm, ignoreUploadErrors );
                }
            }

            return true;
        }

        protected override void LoadImpl( Dictionary<string, string> dicConfig )
        {
            foreach ( CommPort port in this.m_commPorts.Values )
            {
                port.Load( dicConfig );
            }
        }

        protected override void MarkAsNotDirtyImpl()
        {
            foreach ( CommPort port in this.m_commPorts.Values )
            {
                port.MarkAsNotDirty();
            }
        }

        protected override bool SendToIndicatorImpl( IIndicatorComm indicatorComm, Func<string, bool> callbackFunc )
        {
            // All stops at the first port whose send returns false, so the later ports are not
            // sent and the result is false.
            return m_commPorts.Values.Cast<CommPort>().All( port => port.SendToIndicator( indicatorComm, callbackFunc ) );
        }
        #endregion

        #region private methods
        private void CreateChildren(XmlDocument xmlDoc, Indicator indicator)
        {
            // Each port receives its own suffix, which CommPort uses to choose its type options
            // and printed lines.
            m_commPorts = new System.Collections.Hashtable()
            {
                {COMM_1_PORT_SUFFIX, new CommPort(xmlDoc, indicator, COMM_1_PORT_SUFFIX)},
                {COMM_2_PORT_SUFFIX, new CommPort(xmlDoc, indicator, COMM_2_PORT_SUFFIX)},
                {COMM_3_PORT_SUFFIX, new CommPort(xmlDoc, indicator, COMM_3_PORT_SUFFIX)},
                {COMM_4_PORT_SUFFIX, new CommPort(xmlDoc, indicator, COMM_4_PORT_SUFFIX)},
                {COMM_5_PORT_SUFFIX, new CommPort(xmlDoc, indicator, COMM_5_PORT_SUFFIX)},
                {COMM_6_PORT_SUFFIX, new CommPort(xmlDoc, indicator, COMM_6_PORT_SUFFIX)}
            };
        }
        #endregion
    }
}
