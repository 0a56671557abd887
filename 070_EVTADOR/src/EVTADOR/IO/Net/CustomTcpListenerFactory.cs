/*
 * Resolves ICustomTcpListener from the Unity container for a given address and port.
 */
using System;
using System.Net;
using Microsoft.Practices.Unity;

namespace EVTADOR.IO.Net
{
    public class CustomTcpListenerFactory : ICustomTcpListenerFactory
    {
        private readonly IUnityContainer _container;

        public CustomTcpListenerFactory(IUnityContainer container)
        {
            _container = container;
        }

        public ICustomTcpListener Create(IPAddress address, Int32 port)
        {
            // Both override names must match constructor parameter names of the registered
            // listener type, as "address" and "port" do in CustomTcpListener.
            return _container.Resolve<ICustomTcpListener>(new ParameterOverride("address", address),
                                                  new ParameterOverride("port", port));
        }
    }
}
