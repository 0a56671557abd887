/*
 * Signature for a handler that gets the failed command text and returns a bool.
 */
using EVTADOR.WiFi.WizardWorks;
using EVTADOR.Revolution.Library;
 
namespace EVTADOR.Revolution.revqube2 {
	public delegate bool DownloadErrorHandlerCallback(string failedCmd);
}
