/*
 * Internal contract for import text; AnalogOutCollection uses it to emit alias constant
 * declarations.
 */
namespace EVTADOR.Revolution.rev1280.v308
{
	internal interface IIRiteImport
	{
		string GetImportConfig();
	}
}
