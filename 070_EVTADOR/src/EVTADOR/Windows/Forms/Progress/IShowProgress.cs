/*
 * Reports progress as a float percent, through an interface or a matching delegate.
 */
namespace EVTADOR.Windows.Forms.Progress
{
    public interface IShowProgress
    {
        void Show(float percent);
    }

    public delegate void ShowProgressInvoker(float percent);
}
