using System.Security.Principal;

namespace EVTADOR.Support.Security
{
	/// <summary>
	/// Each check builds a principal from the current Windows identity at call time, so results
	/// follow any impersonation in effect.
	/// </summary>
	public class WindowsPrincipalAdapter : IWindowsPrincipal
	{
		public bool IsInRole(WindowsBuiltInRole role)
		{
			WindowsPrincipal wp = new WindowsPrincipal(WindowsIdentity.GetCurrent());
			return wp.IsInRole(role);
		}
			
		public bool IsInRole(string role)
		{
			WindowsPrincipal wp = new WindowsPrincipal(WindowsIdentity.GetCurrent());
			return wp.IsInRole(role);
		}
			
		public bool IsInRole(SecurityIdentifier sid)
		{
			WindowsPrincipal wp = new WindowsPrincipal(WindowsIdentity.GetCurrent());
			return wp.IsInRole(sid);
		}
	}
}
