/*
 * Abstract base for diagnostic devices that ties every subclass to the Diagnostics1280 dataset in
 * the indicator's XML and leaves the device identifier to the subclass.
 */
using System.Xml;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev1280.v301.Base;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev1280.v301.Diagnostics
{
    public abstract class DiagnosticDevice : IndicatorChildBase, IDiagnosticDevice
    {
        #region Protected Members
        protected const string XPATH = "//Revolution/Indicator/Dataset[@type='Diagnostics1280']";
        #endregion

        public abstract string DeviceId { get; }

        protected DiagnosticDevice(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, XPATH, indicator, 1)
        {
        }

    }
}
