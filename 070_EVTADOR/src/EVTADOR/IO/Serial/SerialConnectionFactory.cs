/*
 * Resolves SerialConnection instances from the Unity container by registration name.
 */
using System;

using EVTADOR.IO.Net;

using Microsoft.Practices.Unity;

namespace EVTADOR.IO.Serial
{
    public class SerialConnectionFactory : ISerialConnectionFactory
    {
        private readonly IUnityContainer m_container;

        public SerialConnectionFactory(IUnityContainer container)
        {
            if (container == null)
            {
                throw new ArgumentNullException("container", "container is null.");
            }

            m_container = container;
        }

        public SerialConnection Create(String name)
        {
            // The name selects which named container registration builds the connection. An
            // unknown name makes Resolve fail.
            return m_container.Resolve<SerialConnection>(name);
        }
    }

}
