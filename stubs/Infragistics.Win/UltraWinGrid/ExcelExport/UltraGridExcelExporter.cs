// Stand-in for Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter (Infragistics Windows
// Forms, not served): a component the 024 grid screen creates in its designer code and never calls.
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid.ExcelExport
{
    public class UltraGridExcelExporter : Component
    {
        public UltraGridExcelExporter(IContainer container)
        {
            container?.Add(this);
        }
    }
}
