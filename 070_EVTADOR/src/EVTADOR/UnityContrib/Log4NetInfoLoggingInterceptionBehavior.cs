using System;
using System.Collections.Generic;
using log4net;
using Microsoft.Practices.Unity.InterceptionExtension;

namespace EVTADOR.UnityContrib
{
	/// <summary>
	/// Provides a method interception extension as described here
	/// http://msdn.microsoft.com/en-us/library/dd203133.aspx
	/// to log actions and exceptions to the log
	/// </summary>
	public class Log4NetInfoLoggingInterceptionBehavior : IInterceptionBehavior
	{
		private readonly ILog _logger;

		public Log4NetInfoLoggingInterceptionBehavior(ILog logger)
		{
			if (logger == null) throw new ArgumentNullException("logger", "logger is null.");
			_logger = logger;
		}

		/// <summary>
		/// No extra interfaces are added to the intercepted object.
		/// </summary>
		public IEnumerable<Type> GetRequiredInterfaces()
		{
			return Type.EmptyTypes;
		}

		/// <summary>
		/// Invokes the interceptor.
		/// </summary>
		/// <param name="input">mi</param>
		/// <param name="getNext">gn</param>
		/// <returns></returns>
		public IMethodReturn Invoke(IMethodInvocation input, GetNextInterceptionBehaviorDelegate getNext)
		{
				// Before invoking the method on the original target.
				_logger.Debug(string.Format("Entering {0}:{1}", input.Target.GetType().Name, input.MethodBase.Name));
				// The finally block logs the exit whether the next behavior returns or throws.
				try
				{
					// Invoke the next behavior in chain.
					return getNext()(input, getNext);
				}
				finally
				{
					// After invoking the method on the original target.
					_logger.Debug(string.Format("Exiting {0}:{1}", input.Target.GetType().Name, input.MethodBase.Name));
				}
		}

		/// <summary>
		/// Returns flag indicating if this behavior will actually do anything when invoked.
		/// This is used to optimize interception. If the behaviors won't actually
		/// do anything (for example, PIAB where no policies match) then the interception
		/// mechanism can be skipped completely.
		/// </summary>
		public bool WillExecute
		{
			// Tied to the debug level, since Invoke writes only Debug entries. When it is off, the
			// behavior can be left out of the chain.
			get { return _logger.IsDebugEnabled; }
		}
	}
}
