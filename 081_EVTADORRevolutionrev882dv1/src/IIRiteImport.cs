/*
 * Contract for producing an import configuration text block.
 */
namespace EVTADOR.Revolution.rev882d.v1
{
    internal interface IIRiteImport
    {
        string GetImportConfig();
    }
}
