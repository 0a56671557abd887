using System.Runtime.InteropServices;

namespace EVTADOR.Revolution.rev320isplus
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
		/// Milliseconds since Windows started. Read as int, values turn negative after 2^31 ms
		/// (about 24.8 days), so compare differences rather than absolute values.
		/// </summary>
		// winmm.dll and kernel32.dll are absent under Mono; Environment.TickCount counts the same
		// milliseconds and Console.Beep sounds the tone.
        public static int timeGetTime() => System.Environment.TickCount;

		/// <summary>
		/// freq is in hertz and dur in milliseconds. The call blocks until the tone ends.
		/// </summary>
		public static bool Beep(int freq, int dur) { System.Console.Beep(freq, dur); return true; }
    }
}
