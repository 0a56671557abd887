// Stand-in for Microsoft.Practices.ServiceLocation (CommonServiceLocator 1.x, not served): the old names
// hand on to the served CommonServiceLocator 2.0.5 (namespace CommonServiceLocator). Called members only.
using System;

namespace Microsoft.Practices.ServiceLocation
{
    public interface IServiceLocator : CommonServiceLocator.IServiceLocator
    {
    }

    public static class ServiceLocator
    {
        public static CommonServiceLocator.IServiceLocator Current
        {
            get { return CommonServiceLocator.ServiceLocator.Current; }
        }

        public static void SetLocatorProvider(Func<IServiceLocator> newProvider)
        {
            CommonServiceLocator.ServiceLocator.SetLocatorProvider(() => newProvider());
        }
    }
}
