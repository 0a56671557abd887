using EVTADOR.Revolution.rev680.v1.Keyboards;
using Lassalle.Flow;
using System.Windows.Forms;

namespace EVTADOR.Revolution.rev680.v1.DiagnosticsInitWizard
{
}
