namespace EVTADOR.Windows.Forms
{
	/// <summary>
	/// Creates forms of type T.
	/// </summary>
	public interface IFormFactory<T> where T : System.Windows.Forms.Form
	{
		T Create();
	}
}
