/*
 * Resolves an ITcpConnection from the Unity container for an accepted client. The constructor
 * argument is passed by name.
 */
using System;
using Microsoft.Practices.Unity;

namespace EVTADOR.IO.Net
{
    public class TcpConnectionFactory : ITcpConnectionFactory
    {
        private readonly IUnityContainer _container;

        public TcpConnectionFactory(IUnityContainer container)
        {
            if (container == null)
            {
                throw new ArgumentNullException("container", "container is null.");
            }

            _container = container;
        }

        public ITcpConnection Create(ICustomTcpClient client)
        {
            // The registered type's constructor must have a parameter named "client" for this
            // override to bind.
            return _container.Resolve<ITcpConnection>(new ParameterOverride("client", client));
        }
    }

}
