/*
 * Creates forms of type T by resolving them from a Unity container. Whether each Create call
 * returns a new or a shared form depends on how T is registered in that container.
 */
using System.Windows.Forms;
using Microsoft.Practices.Unity;
using log4net;
using System;

namespace EVTADOR.Windows.Forms
{
	public class FormFactory<T> : IFormFactory<T> where T : System.Windows.Forms.Form
	{
		#region Private Members
		readonly IUnityContainer m_container = null;
		readonly ILog m_logger = null;
		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="FormFactory&lt;T&gt;"/> class.
		/// </summary>
		/// <param name="logger">Logger</param>
		/// <param name="container">Unity Container</param>
		public FormFactory(ILog logger, IUnityContainer container)
		{
			// Both dependencies are checked here, so Create can use the container without a null
			// check.
			if (logger == null) { throw new ArgumentNullException("logger", "logger is null."); }
			if (container == null) {throw new ArgumentNullException("container", "container is null.");}

			m_logger = logger;
			m_container = container;
		}

		#endregion

		#region IFormFactory Members

		/// <summary>
		/// Virtual, so a derived factory can configure the resolved form before returning it.
		/// </summary>
		public virtual T Create()
		{
			return m_container.Resolve<T>();
		}

		#endregion
	}
}
