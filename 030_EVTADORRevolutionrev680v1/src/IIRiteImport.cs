/*
 * Declares a contract for producing import configuration as a string.
 */
namespace EVTADOR.Revolution.rev680.v1
{
    interface IIRiteImport
    {
        string GetImportConfig();
    }
}
