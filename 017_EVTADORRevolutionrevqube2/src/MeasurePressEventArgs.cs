/*
 * Event data carrying one integer control index, set once by the constructor and exposed read-only
 * through ControlIndex.
 */
using System;

namespace EVTADOR.Revolution.revqube2
{
    public class MeasurePressEventArgs : EventArgs
    {
        int m_controlIndex;

        public MeasurePressEventArgs(int controlIndex) : base()
        {
            m_controlIndex = controlIndex;
        }
        
        public int ControlIndex
        {
            get
            {
                return m_controlIndex;
            }
        }
    }
}
