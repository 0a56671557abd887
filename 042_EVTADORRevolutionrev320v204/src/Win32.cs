// From 047_EVTADORRevolutionrev320isplus/src/Win32.cs, namespace renamed: the v2.04 Indicator uses it and no rev320 part holds it.
namespace EVTADOR.Revolution.rev320.v204
{
	/// <summary>
	/// Summary description for Win32.
	/// </summary>
	public sealed class Win32
	{
		private Win32()
		{
		}

		/// <summary>
		/// freq is in hertz and dur in milliseconds. The call blocks until the tone ends.
		/// </summary>
		// kernel32.dll is absent under Mono; Console.Beep sounds the same tone.
		public static bool Beep(int freq, int dur) { System.Console.Beep(freq, dur); return true; }    
    }
}
