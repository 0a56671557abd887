using System.Windows.Forms;

namespace EVTADOR.Windows.Forms.MVC
{
    /// <summary>
	/// Base interface to be implemented by all Views.
	/// </summary>
	/// <remarks>
	/// The interface defines a simple contract that all views must fulfil to work
	/// with the application's presenters.
	/// </remarks>
	public interface IView
    {
        /// <summary>
        /// Accesses the view's main Form
        /// </summary>
        Form ViewForm { get; }
    }
}
