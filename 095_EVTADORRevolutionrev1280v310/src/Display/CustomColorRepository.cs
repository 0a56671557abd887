/*
 * Holds one shared, process-wide list of integer color values. Callers reach it through
 * GetInstance, and anything they add to or remove from the list is seen by every other caller.
 */
using System.Collections.Generic;

namespace EVTADOR.Revolution.rev1280.v310.Display
{
    public class CustomColorRepository
    {
        private static readonly object m_instanceLock = new object();
        private static volatile CustomColorRepository m_instance;

        protected CustomColorRepository()
        {
            CustomColors = new List<int>();
        }

        /// <summary>
        /// Double-checked locking creates the instance at most once. The volatile field lets later
        /// callers skip the lock once it is set, and the constructor is protected so outside code
        /// cannot make its own instance.
        /// </summary>
        public static CustomColorRepository GetInstance()
        {
            if (m_instance == null)
            {
                lock (m_instanceLock)
                {
                    if (m_instance == null)
                    {
                        m_instance = new CustomColorRepository();
                    }
                }
            }
            return m_instance;
        }

        public List<int> CustomColors { get; }

    }
}
