/*
 * Builds ICustomTcpClient instances through the Unity container, so the registered type gets its
 * accepted socket passed in.
 */
using System;
using System.Net.Sockets;
using Microsoft.Practices.Unity;

namespace EVTADOR.IO.Net
{    
    public class CustomTcpClientFactory : ICustomTcpClientFactory
    {
        private readonly IUnityContainer _container;
        
        public CustomTcpClientFactory(IUnityContainer container)
        {
            if (container == null)
            {
                throw new ArgumentNullException("container", "container is null.");
            }
            
            _container = container;
        }

        public ICustomTcpClient Create(Socket socket)
        {
            // The override name must match the constructor parameter name "socket" of the
            // registered type, or Unity will not apply it.
            return _container.Resolve<ICustomTcpClient>(new ParameterOverride("socket", socket));
        }
    }
}
