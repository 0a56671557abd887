using System.Collections.Generic;

namespace EVTADOR.Revolution.rev1280.v308.Display
{
    /// <summary>
    /// Replaces the static collection we use for color user selection.
    /// Implement singleton pattern for local persistence and pseudo-thread safety
    /// </summary>
    public class CustomColorRepository
    {
        /// <summary>
        /// Locks only the first creation; once set, reads skip the lock.
        /// </summary>
        private static readonly object m_instanceLock = new object();
        /// <summary>
        /// Volatile so a thread that skips the lock does not read a reference before the object
        /// behind it is fully built.
        /// </summary>
        private static volatile CustomColorRepository m_instance;
        
        protected CustomColorRepository()
        {
            //prevent external instantiation
            //this is purposefully protected rather than private in case someone else wants to subclass this
            this.CustomColors = new List<int>();
        }

        /// <summary>
        /// Used for data binding
        /// </summary>
        public List<int> CustomColors { get; }

        /// <summary>
        /// Lazily creates the single shared instance with a double check. The CustomColors list
        /// itself is not locked, so callers on several threads must coordinate their own access.
        /// </summary>
        public static CustomColorRepository GetInstance()
        {
            if (m_instance == null)
            {
                lock (m_instanceLock)
                {
                    // Need to test for null again in case multiple threads all saw it not null the first time
                    if (m_instance == null)
                    {
                        m_instance = new CustomColorRepository();
                    }
                }
            }

            return m_instance;
        }
    }
}
