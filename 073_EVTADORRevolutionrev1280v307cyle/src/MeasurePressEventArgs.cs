using System;

// @MyNameSpace@
namespace EVTADOR.Revolution.rev1280.v308.cyleDex
{
	// @revlang@
	/// <summary>
	/// Summary description for MeasurePressEventArgs.
	/// </summary>
	public class MeasurePressEventArgs : EventArgs
	{
		/// <summary>
		/// Index of the control whose measure button was pressed, fixed when the event is raised.
		/// </summary>
		private int m_controlIndex;

		// constructor
		public MeasurePressEventArgs(int controlIndex)
		{
			m_controlIndex = controlIndex;
		}

		// read-only properties
		public int ControlIndex { get { return(m_controlIndex); } }
	}
}
