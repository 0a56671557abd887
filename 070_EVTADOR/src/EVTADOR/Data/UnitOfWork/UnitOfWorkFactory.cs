/*
 * Hands out units of work by resolving IUnitOfWork from the injected Unity container on every
 * Create call; whether each call gets a new or a shared instance depends on the lifetime
 * registered in that container.
 */
namespace EVTADOR.Data.UnitOfWork
{
    using Microsoft.Practices.Unity;

    public class UnitOfWorkFactory : IUnitOfWorkFactory
    {
        private readonly IUnityContainer _container;

        public UnitOfWorkFactory(IUnityContainer container)
        {
            _container = container;
        }

        #region IUnitOfWorkFactory Members

        public IUnitOfWork Create()
        {
            return _container.Resolve<IUnitOfWork>();
        }
        #endregion
    }
}
