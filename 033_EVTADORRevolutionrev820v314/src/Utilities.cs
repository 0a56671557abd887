using System;
using System.Diagnostics;

namespace EVTADOR.Revolution.rev820.v314
{
	/// <summary>
	/// Helpers the Indicator calls where a failure is only reported, not raised.
	/// </summary>
	internal static class Utilities
	{
		/// <summary>
		/// Writes the exception to the trace listeners (the debug output, or the log when one is
		/// configured).
		/// </summary>
		public static void DebugPrint(Exception ex)
		{
			Trace.WriteLine(ex.ToString());
		}
	}
}
