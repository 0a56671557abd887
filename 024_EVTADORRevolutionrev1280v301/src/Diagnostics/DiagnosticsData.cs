/*
 * Holds the diagnostics dataset as a dictionary of devices keyed by device identifier, filled here
 * with the single 1280 device, which is also registered as a child with the base class. Printing
 * writes a section header and then the print text of each device that implements IChildPrint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.rev1280.v301.Base;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev1280.v301.Diagnostics
{
    /// <summary>
    /// Represents the diagnostic data set.
    /// </summary>
    public sealed class DiagnosticsData : IndicatorChildBase, IChildPrint
    {
        #region Private Members
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Diagnostics']";
        #endregion

        #region Public Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagnosticsData"/> class.
        /// </summary>
        /// <param name="xmlDoc">The XML doc.</param>
        /// <param name="indicator">The indicator.</param>
        public DiagnosticsData(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, "", indicator, 1)
        {
            // Keys come from DeviceId, so adding a second device with the same identifier would
            // make Dictionary.Add throw ArgumentException.
            Devices = new Dictionary<string, IDiagnosticDevice>();

            var device = new DiagnosticDevice1280(xmlDoc, indicator);
            Devices.Add(device.DeviceId, device);

            AddChild(device);
        }
        #endregion

        #region IChildPrint Members

        string IChildPrint.GetPrintData(IPrintController printController)
        {
            // MaxPrintLength only sets the starting capacity; the builder grows if the text runs
            // longer.
            var sb = new StringBuilder(MaxPrintLength);

            sb.AppendFormat(Properties.Resources.DiagnosticsData_GetPrintData_Diagnostics,
                            printController.SectionToken, Environment.NewLine);
            
            // Devices that do not implement IChildPrint are skipped.
            foreach (var childPrint in Devices.Values.OfType<IChildPrint>())
            {
                sb.Append(childPrint.GetPrintData(printController));
            }

            sb.Append(Environment.NewLine);

            return sb.ToString();
        }
        #endregion

        public Dictionary<string, IDiagnosticDevice> Devices { get; private set; }
    }


}
