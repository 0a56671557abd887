/*
 * Internal contract for types producing import configuration text.
 */
namespace EVTADOR.Revolution.rev1280
{
    internal interface IIRiteImport
    {
        string GetImportConfig();
    }
}
