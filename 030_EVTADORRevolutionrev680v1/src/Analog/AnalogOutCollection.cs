/*
 * Groups the indicator's analog outputs into one configuration node that passes each operation on
 * to its children: dirty checking, config text, upload from and download to the indicator,
 * loading, clearing the dirty flag, printing and reloading defaults. Children are kept in a
 * dictionary keyed by command suffix and created once in the constructor, where only the single
 * output with suffix #1 is added. Transfers to and from the indicator walk the children in
 * dictionary order and, unless upload errors are ignored, stop at the first child that fails.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev680.v1.Base;
using System.Xml;
using System.Windows.Forms;

namespace EVTADOR.Revolution.rev680.v1.Analog
{
    public class AnalogOutCollection : IndicatorChildBase, IChildPrint,
        IEnumerable<AnalogOut>, IReloadDefaults
    {
        #region Constants
        public const string ANALOG_OUT_1_SUFFIX = "#1";
        public const int MAX_ANALOG_OUTPUTS = 1;
        #endregion

        #region Member Variables

        /// <summary>
        /// Keyed by command suffix; filled by CreateChildren in the constructor and not changed
        /// afterwards by any member shown.
        /// </summary>
        private Dictionary<string, AnalogOut> _children;
        #endregion

        #region Constructor
        public AnalogOutCollection(XmlDocument xmlDoc, Indicator indicator)
            :
            base(xmlDoc, string.Empty, indicator, 4)
        {
            CreateChildren(xmlDoc, indicator);
        }
        #endregion

        #region Properties

        public override bool IsDirty
        {
            get
            {
                Boolean isDirty = false;
                foreach (AnalogOut analogOut in _children.Values)
                {
                    // Short-circuit OR: once a child reports dirty, IsDirty of later children is
                    // not evaluated; with no children the result stays false.
                    isDirty = isDirty || analogOut.IsDirty;
                }
                return isDirty;
            }
        }
        #endregion

        protected internal override string GetConfigData()
        {
            StringBuilder configData = new StringBuilder(MaxDataLength);
            foreach (AnalogOut child in _children.Values)
            {
                configData.Append(child.GetConfigData());
            }
            return configData.ToString();
        }

        /// <summary>
        /// With ignoreUploadErrors false, the first child whose GetFromIndicator returns false ends
        /// the loop with false and later children are not read; with it true every child is read,
        /// each result is discarded, and the method returns true.
        /// </summary>
        protected override bool GetFromIndicatorImpl(IIndicatorComm IndicatorComm, bool ignoreUploadErrors)
        {
            foreach (AnalogOut child in _children.Values)
            {

                if (!ignoreUploadErrors)
                {
                    if (!child.GetFromIndicator(IndicatorComm))
                    {
                        return false;
                    }
                }
                else
                {
                    child.GetFromIndicator(IndicatorComm, ignoreUploadErrors);
                }
            }
            return true;
        }

        protected override void LoadImpl(System.Collections.Generic.Dictionary<string, string> dicConfig)
        {
            foreach (AnalogOut child in _children.Values)
            {
                child.Load(dicConfig);
            }
        }

        protected override void MarkAsNotDirtyImpl()
        {
            foreach (AnalogOut child in _children.Values)
            {
                child.MarkAsNotDirty();
            }
        }

        /// <summary>
        /// Sends the children in turn with the same callback; a child that returns false ends the
        /// download at once with false, so outputs after it are not sent.
        /// </summary>
        protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, Func<string, bool> callbackFunc)
        {
            foreach (AnalogOut child in _children.Values)
            {
                if (!child.SendToIndicator(IndicatorComm, callbackFunc))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Each child gets its suffix both as its command suffix and as its dictionary key, so
        /// GetChild("#1") returns this output.
        /// </summary>
        private void CreateChildren(XmlDocument xmlDoc, Indicator indicator)
        {

            _children = new Dictionary<string, AnalogOut>();
            _children.Add(ANALOG_OUT_1_SUFFIX, new AnalogOut(xmlDoc, indicator, ANALOG_OUT_1_SUFFIX));
        }

        #region IChildPrint Members
     
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder sb = new StringBuilder(MaxPrintLength);
            sb.Append(pc.SectionToken + "Analog Output Configuration\r\n");
            foreach (AnalogOut analogOut in _children.Values)
            {
                sb.Append(((IChildPrint)analogOut).GetPrintData(pc));
            }
            return sb.ToString();
        }

        #endregion

        /// <summary>
        /// An unknown suffix yields null rather than an exception, so callers must check the
        /// result.
        /// </summary>
        public AnalogOut GetChild(string commandSuffix)
        {
            if (_children.ContainsKey(commandSuffix))
                return _children[commandSuffix];
            return null;
        }

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _children.Values.GetEnumerator();
        }


        #endregion

        #region IEnumerable<AnalogOut> Members

        IEnumerator<AnalogOut> IEnumerable<AnalogOut>.GetEnumerator()
        {
            return _children.Values.GetEnumerator();
        }

        #endregion

        #region IReloadDefaults Members

        public void ReloadDefaults()
        {
            foreach (AnalogOut analogOut in _children.Values)
            {
                ((IReloadDefaults)analogOut).ReloadDefaults();
            }
        }

        #endregion
    }
}
