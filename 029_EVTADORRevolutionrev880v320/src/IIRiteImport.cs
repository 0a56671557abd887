/*
 * Contract for a part that returns its own import-configuration text.
 */
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev880.v302.Base;


namespace EVTADOR.Revolution.rev880.v302
{
  internal interface IIRiteImport
  {
    string GetImportConfig();
  }
}
