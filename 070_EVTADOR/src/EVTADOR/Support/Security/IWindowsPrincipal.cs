using System.Security.Principal;

namespace EVTADOR.Support.Security
{
	/// <summary>
	/// Role checks of the current Windows user.
	/// </summary>
	public interface IWindowsPrincipal
	{
		bool IsInRole(WindowsBuiltInRole role);

		bool IsInRole(string role);

		bool IsInRole(SecurityIdentifier sid);
	}
}
