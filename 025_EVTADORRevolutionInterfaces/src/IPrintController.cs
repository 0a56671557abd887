/*
 * Supplies the two string tokens available to IChildPrint.GetPrintData through its argument.
 */
namespace EVTADOR.Revolution.Interfaces
{
	public interface IPrintController
	{
		string SectionToken {get;}
		string ElementToken {get;}
	}
}
