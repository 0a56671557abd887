/*
 * Describes the 1280 diagnostic device: it reads its backlight parameters from the dataset its
 * base class selects, reports its identifier, and formats those two parameters as print text.
 */
using System;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev1280.v301.Properties;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev1280.v301.Diagnostics
{
    /// <summary>
    /// Represents the diagnostic settings of a Revolution Indicator.
    /// </summary>
    public class DiagnosticDevice1280 : DiagnosticDevice, IChildPrint
    {
        #region Public Members
        public static readonly string DeviceId1280 = "1280 Enterprise";
        public const string AUTOBACKLIGHT = "AUTOBKLGHT";
        public const string BACKLIGHT = "BKLGHT";
        #endregion

        #region Private Elements

        /// <summary>
        /// Static, so all instances share it; every constructor call stores the same 1280
        /// identifier here.
        /// </summary>
        private static string m_deviceId;
        #endregion

        #region Public Methods
        /// <summary>
        /// Initializes a new instance of the <see cref="DiagnosticDevice1280"/> class.
        /// </summary>
        /// <param name="xmlDoc">The XML doc.</param>
        /// <param name="indicator">The indicator.</param>
        public DiagnosticDevice1280(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, indicator)
        {
            m_deviceId = DeviceId1280;
        }
        #endregion

        #region IChildPrint Members
        /// <summary>
        /// Gets the print data.
        /// </summary>
        /// <param name="printController">The print controller.</param>
        public string GetPrintData(IPrintController printController)
        {
            var builder = new StringBuilder();
            // Header line: the controller's element token followed directly by the identifier,
            // with no separator between them.
            builder.AppendFormat("{0}{1}{2}", printController.ElementToken, DeviceId, Environment.NewLine);
            // Each resource format string receives the ": " separator, the parameter value from
            // Parameters and a newline as its three arguments, with the parameter keys taken from
            // the constants above.
            builder.AppendFormat(Resources.DiagnosticsData_GetPrintData_Automatic_Backlight_Control, ": ",
                                 Parameters[AUTOBACKLIGHT], Environment.NewLine);
            builder.AppendFormat(Resources.DiagnosticsData_GetPrintData_Manual_Backlight_Value, ": ",
                                 Parameters[BACKLIGHT], Environment.NewLine);
            return builder.ToString();
        }

        #endregion



        #region Overrides
        public override string ToString()
        {
            // Returns the identifier, which is also the string DiagnosticsData uses as this
            // device's key in Devices.
            return DeviceId;
        }
        #endregion

        #region public properties

        public override string DeviceId
        {
            get { return m_deviceId; }
        }
        #endregion
    }
}
