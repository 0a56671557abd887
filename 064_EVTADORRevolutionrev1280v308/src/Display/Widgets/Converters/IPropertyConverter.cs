/*
 * Declares two read-only arrays: integer machine-readable values and string human-readable values.
 */
using System;

using EVTADOR.Revolution.rev1280.v308.Base;

namespace EVTADOR.Revolution.rev1280.v308.Display.Widgets.Converters
{
	public interface IPropertyConverter
	{
		Int32[] MachineReadables { get; }
		String[] HumanReadables { get; }
	}
}
