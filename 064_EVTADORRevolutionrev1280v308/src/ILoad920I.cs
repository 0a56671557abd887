/*
 * Contract for loading settings from a string-keyed configuration dictionary.
 */
using System.Collections.Generic;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev1280.v308
{
	public interface ILoad920I
	{
		void Load920File(Dictionary<string, string> dicConfig);

	}
}
