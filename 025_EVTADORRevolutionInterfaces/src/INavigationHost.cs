using System.Windows.Forms;
namespace EVTADOR.Revolution.Interfaces
{
}
