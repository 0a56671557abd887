using System;
using System.Threading;

namespace EVTADOR.Threading
{
    /// <summary>
    /// A lock that gives up instead of waiting forever: use it as
    /// <c>using (TimedLock.Lock(obj)) { ... }</c>. Lock throws LockTimeoutException when the
    /// object cannot be entered within the timeout (10 seconds unless given).
    /// </summary>
    public struct TimedLock : IDisposable
    {
        private readonly object m_target;

        private TimedLock(object target)
        {
            m_target = target;
        }

        public static TimedLock Lock(object target)
        {
            return Lock(target, TimeSpan.FromSeconds(10));
        }

        public static TimedLock Lock(object target, TimeSpan timeout)
        {
            if (!Monitor.TryEnter(target, timeout))
            {
                throw new LockTimeoutException();
            }

            return new TimedLock(target);
        }

        public void Dispose()
        {
            Monitor.Exit(m_target);
        }
    }

    /// <summary>
    /// Thrown by TimedLock.Lock when the lock was not had in time.
    /// </summary>
    [Serializable]
    public class LockTimeoutException : Exception
    {
        public LockTimeoutException() : base("Timeout waiting for lock")
        {
        }
    }
}
