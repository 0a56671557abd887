using System.Windows.Forms;
using Revolution.Library;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev880.v320.Configuration;
using EVTADOR.Revolution.rev880.v320.Base;


namespace EVTADOR.Revolution.rev880.v320
{
  /// <summary>
  /// Types that add a block to the generated script-import text.
  /// </summary>
  internal interface IIRiteImport
  {
    string GetImportConfig();
  }
}
