using System.Timers;
using System.Windows.Forms;
using AxRVTICKETLib;
using Lassalle.Flow;
using Revolution.Library;
using Revolution.Library.Classes;
using Revolution.Library.Interfaces;
using EVTADOR.Revolution.rev680.v1.Base;
using EVTADOR.Revolution.rev680.v1.DatabaseEditor;
using EVTADOR.Revolution.rev680.v1.DiagnosticsInitWizard;
using EVTADOR.Revolution.rev680.v1.DisplayEditor;
using EVTADOR.Revolution.rev680.v1.DisplayEditor.Screen;
using EVTADOR.Revolution.rev680.v1.Fieldbus;
using EVTADOR.Revolution.rev680.v1.General;
using EVTADOR.Revolution.rev680.v1.IndicatorDesigner;
using EVTADOR.Revolution.rev680.v1.IndicatorInfo;
using EVTADOR.Revolution.rev680.v1.IndicatorUploader;
using EVTADOR.Revolution.rev680.v1.IO;
using EVTADOR.Revolution.rev680.v1.Keyboards;
using EVTADOR.Revolution.rev680.v1.MacroEditor;
using EVTADOR.Revolution.rev680.v1.Navigation;
using EVTADOR.Revolution.rev680.v1.Prompts;
using EVTADOR.Revolution.rev680.v1.Review;
using EVTADOR.Revolution.rev680.v1.Scales;
using EVTADOR.Revolution.rev680.v1.Setpoint;
using EVTADOR.Revolution.rev680.v1.Simulator.Keyboard;
using EVTADOR.Revolution.rev680.v1.Ticket;
using EVTADOR.Revolution.rev680.v1.TicketEditor;
using EVTADOR.Revolution.rev680.v1.TicketEditor.HeaderDesign;
using EVTADOR.Revolution.rev680.v1.UnlockWizard;
using Revolution.Library.Enums;

namespace EVTADOR.Revolution.rev680.v1
{
}
