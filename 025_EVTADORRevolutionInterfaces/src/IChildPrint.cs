/*
 * Lets a child return a print string when given an IPrintController and its tokens.
 */
namespace EVTADOR.Revolution.Interfaces
{
	public interface IChildPrint
	{
		string GetPrintData(IPrintController pc);
	}
}
