/*
 * When the scale control is disposed explicitly, it detaches its settings-change handler and
 * disposes its component container, then always lets the base control finish cleanup.
 */
using System.Windows.Forms;
using EVTADOR.Common.Libraries.Communications;
using EVTADOR.Common.Libraries.Gui;
using EVTADOR.Common.Libraries.UI;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using Infragistics.Win.UltraWinDataSource;
using EVTADOR.Common.Libraries.Extensions;
using EVTADOR.Revolution.Interfaces.DatabaseRecordTypes;
using EVTADOR.Revolution.Library.Drawing;
using EVTADOR.Revolution.Library.Enums;
using EVTADOR.Revolution.Library.Events;
using EVTADOR.Revolution.Library.FileConnectors;
using EVTADOR.Revolution.Library.License;
using EVTADOR.Revolution.Library.License.Client;
using EVTADOR.Revolution.Library.OrderReport;
using EVTADOR.Revolution.Library.Repositories.Interfaces;
using EVTADOR.Revolution.Library.Reports;
using EVTADOR.Revolution.Library.Scale;
using EVTADOR.Revolution.Library.Scale.Services;
using EVTADOR.Revolution.Library.Weight.Services;
using ReportType = EVTADOR.Revolution.Library.Reports.ReportType;

namespace EVTADOR.Revolution.rev1280.v310.Scale
{
    public partial class ScalesControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync, IScaleWizard, ICalibration
    {
        protected override void Dispose(bool disposing)
        {
            // Managed cleanup runs only when disposing is true; on a finalizer call other managed
            // objects may already be finalized, so only the base call runs.
            if (disposing)
            {
                // The settings event holds a delegate referencing this control, so removing it
                // stops disposed-control callbacks and releases that reference.
                m_settings.SettingsChanged -= SettingsChanged;

                // The container may be null, so it is checked before disposal.
                if (components != null)
                {
                    components.Dispose();
                }
            }

            // Runs in both cases so the base control releases its own resources.
            base.Dispose(disposing);
        }
    }
}
