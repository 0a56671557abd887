/*
 * Detects whether another copy of the application is already running by creating a named mutex
 * that the constructing thread owns; FirstInstance is true only when this object created that
 * mutex.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace EVTADOR.Support
{
	public class SingleInstance : IDisposable
	{
		private bool _disposed;
		private bool _firstInstance;
		private Mutex _mutex;

		public SingleInstance()
		{
			string mutexName = Application.CommonAppDataPath.Replace("\\", "_");
			_mutex = new Mutex(true, mutexName, out _firstInstance);
		}
		
		protected virtual void Dispose(bool disposing)
		{
 			if (!_disposed)
 			{
				if (disposing)
				{
					// Only the first instance owns the mutex, and ReleaseMutex must run on the
					// thread that constructed this object.
					if (_mutex != null && _firstInstance)
					{
						_mutex.ReleaseMutex();
						_mutex.Close();
					}

					GC.SuppressFinalize(this);
				}

				_disposed = true;
			}
		}

		~SingleInstance()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
		}

		public bool FirstInstance
		{
			get { return _firstInstance; }
 		}
	}
}
