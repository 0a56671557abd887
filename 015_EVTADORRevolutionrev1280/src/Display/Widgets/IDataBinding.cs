/*
 * Two binding contracts: one exposes integer-keyed source, field and sub-field maps, their
 * selected keys and a change notice; the other only a field-change notice.
 */
using System.Collections.Generic;

namespace EVTADOR.Revolution.rev1280.Display.Widgets
{
    public interface IDataBinding
    {
        void DataSourceChanged();
        Dictionary<int, string> DataSources { get; }
        Dictionary<int, string> DataFields { get; }
        Dictionary<int, string> DataSubFields { get; }

        int DataSource { get; set; }
        int DataField { get; set; }
        int DataSubField { get; set; }
    }

    public interface IDataFieldBinding
    {
        void DataFieldChanged();
    }
}
