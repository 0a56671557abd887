using System.Windows.Forms;
using EVTADOR.UnityContrib;
using EVTADOR.Windows.Forms;
using log4net;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Unity.InterceptionExtension;
using Xunit;

namespace Framework.Tests
{
    /// <summary>
    /// The container set-up of 028's and 061's Bootstrapper: the Interception, BuildTracking and LogCreation
    /// extensions, so that every class built gets an ILog named after itself and the container itself.
    /// </summary>
    public class ContainerTests
    {
        public interface IService
        {
            ILog Logger { get; }
        }

        public class Service : IService
        {
            public Service(ILog logger)
            {
                Logger = logger;
            }

            public ILog Logger { get; }
        }

        private static IUnityContainer Bootstrap() =>
            new UnityContainer()
                .AddNewExtension<Interception>()
                .AddNewExtension<BuildTracking>()
                .AddNewExtension<LogCreation>()
                .RegisterType<IService, Service>(new ContainerControlledLifetimeManager(),
                    new Interceptor<InterfaceInterceptor>(), new InterceptionBehavior<Log4NetInfoLoggingInterceptionBehavior>());

        [Fact]
        public void EachClassGetsALoggerNamedAfterItself()
        {
            using (var container = Bootstrap())
            {
                var service = container.Resolve<IService>();

                Assert.Equal(typeof(Service).FullName, service.Logger.Logger.Name);
                Assert.Same(service, container.Resolve<IService>());

                // FormFactory takes a logger and the container, and builds forms through it.
                var factory = container.Resolve<FormFactory<Form>>();
                using (var form = factory.Create())
                    Assert.IsType<Form>(form);
            }
        }
    }
}
