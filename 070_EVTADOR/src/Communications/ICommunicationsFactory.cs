using System.IO;

namespace Communications
{
	/// <summary>
	/// Builds the channel that the communications settings select.
	/// </summary>
	public interface ICommunicationsFactory
	{
		IIndicatorCommunications GetCommunications(StreamWriter commLogStream);
	}
}
