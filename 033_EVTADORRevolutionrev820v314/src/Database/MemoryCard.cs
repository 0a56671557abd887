/*
 * Declares a MemoryCard type that holds no fields and no behavior.
 */
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev820.v314.Database
{
	public class MemoryCard
	{
		/// <summary>
		/// Construction performs no setup.
		/// </summary>
		public MemoryCard()
		{
		}
	}
}
