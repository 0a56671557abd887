/*
 * Answers role-membership checks for the current Windows user; each overload builds a new
 * WindowsPrincipal from WindowsIdentity.GetCurrent() on every call, so the answer reflects the
 * identity in effect at that moment, including impersonation.
 */
using System.Security.Principal;

namespace EVTADOR.Support.Security
{
	public class WindowsPrincipalAdapter : IWindowsPrincipal
	{
		public bool IsInRole(WindowsBuiltInRole role)
		{
			return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(role);
		}
			
		public bool IsInRole(string role)
		{
			return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(role);
		}
			
		public bool IsInRole(SecurityIdentifier sid)
		{
			return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(sid);
		}
	}
}
