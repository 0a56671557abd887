// Stand-in for the old Unity 2/3 container API (namespace Microsoft.Practices.Unity), which no registry
// serves. Each type is a thin wrapper that hands on to the served Unity 5.11 container (namespace Unity):
// registrations, lifetimes, constructor injection, overrides and resolving are Unity 5.11's own work.
// Only the members that 028, 061 and 070 call are here.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Practices.Unity.InterceptionExtension;
using Microsoft.Practices.Unity.ObjectBuilder;

namespace Microsoft.Practices.Unity
{
    /// <summary>The old container interface; the generic forms are the extension methods below.</summary>
    public interface IUnityContainer : IDisposable
    {
        IUnityContainer RegisterType(Type from, Type to, string name, LifetimeManager lifetimeManager, params InjectionMember[] injectionMembers);
        IUnityContainer RegisterInstance(Type t, string name, object instance, LifetimeManager lifetime);
        object Resolve(Type t, string name, params ResolverOverride[] resolverOverrides);
        IUnityContainer AddExtension(UnityContainerExtension extension);
    }

    /// <summary>
    /// Wraps one Unity 5.11 container. The wrapper registers itself as the old IUnityContainer, so
    /// classes that take the container in their constructor (factories) get it injected.
    /// </summary>
    public class UnityContainer : IUnityContainer
    {
        private readonly global::Unity.UnityContainer m_inner = new global::Unity.UnityContainer();
        private readonly ChainAccess m_chain = new ChainAccess();
        private readonly Dictionary<Tuple<Type, string>, InjectionMember[]> m_interception = new Dictionary<Tuple<Type, string>, InjectionMember[]>();

        internal readonly PolicyList Policies = new PolicyList();

        public UnityContainer()
        {
            m_inner.AddExtension(m_chain);
            ((global::Unity.IUnityContainer)m_inner).RegisterInstance(typeof(IUnityContainer), null, this, new global::Unity.Lifetime.ExternallyControlledLifetimeManager());
        }

        internal global::Unity.Storage.IStagedStrategyChain<global::Unity.Strategies.BuilderStrategy, global::Unity.Builder.UnityBuildStage> Strategies
        {
            get { return m_chain.Chain; }
        }

        public IUnityContainer RegisterType(Type from, Type to, string name, LifetimeManager lifetimeManager, params InjectionMember[] injectionMembers)
        {
            var members = injectionMembers ?? new InjectionMember[0];
            var interception = members.Where(m => m.IsInterception).ToArray();
            // Interception members never reach Unity 5.11 here, unlike in the old Unity, where
            // they add interception policies to the container; they are only kept per registered
            // type (or the mapped-to type when from is null) and name, a later registration
            // replacing the earlier, for GetInterception to read.
            if (interception.Length > 0) m_interception[Tuple.Create(from ?? to, name)] = interception;

            // A Func<T> registered as itself would be built through the delegate's constructor; the old
            // container built it as a deferred resolve, which Unity 5.11 does on its own for an unregistered Func<T>.
            if (from == null && to.IsGenericType && to.GetGenericTypeDefinition() == typeof(Func<>)) return this;

            ((global::Unity.IUnityContainer)m_inner).RegisterType(from, to, name, (global::Unity.Lifetime.ITypeLifetimeManager)(lifetimeManager == null ? null : lifetimeManager.CreateInner()),
                                 members.Where(m => !m.IsInterception).Select(m => m.CreateInner()).ToArray());
            return this;
        }

        public IUnityContainer RegisterInstance(Type t, string name, object instance, LifetimeManager lifetime)
        {
            ((global::Unity.IUnityContainer)m_inner).RegisterInstance(t, name, instance,
                (global::Unity.Lifetime.IInstanceLifetimeManager)(lifetime ?? new ContainerControlledLifetimeManager()).CreateInner());
            return this;
        }

        public object Resolve(Type t, string name, params ResolverOverride[] resolverOverrides)
        {
            return ((global::Unity.IUnityContainer)m_inner).Resolve(t, name, (resolverOverrides ?? new ResolverOverride[0]).Select(o => o.Inner).ToArray());
        }

        public IUnityContainer AddExtension(UnityContainerExtension extension)
        {
            extension.InitializeExtension(new ExtensionContext(this));
            return this;
        }

        internal InjectionMember[] GetInterception(Type registeredType, string name)
        {
            InjectionMember[] members;
            return registeredType != null && m_interception.TryGetValue(Tuple.Create(registeredType, name), out members) ? members : null;
        }

        public void Dispose()
        {
            m_inner.Dispose();
        }

        /// <summary>Gives the wrapper the Unity 5.11 strategy chain, where the old strategies are added.</summary>
        private sealed class ChainAccess : global::Unity.Extension.UnityContainerExtension
        {
            public global::Unity.Storage.IStagedStrategyChain<global::Unity.Strategies.BuilderStrategy, global::Unity.Builder.UnityBuildStage> Chain { get; private set; }

            protected override void Initialize()
            {
                Chain = Context.Strategies;
            }
        }
    }

    /// <summary>The generic forms the callers use.</summary>
    public static class UnityContainerExtensions
    {
        public static IUnityContainer RegisterType<TFrom, TTo>(this IUnityContainer container, LifetimeManager lifetimeManager, params InjectionMember[] injectionMembers) where TTo : TFrom
        {
            return container.RegisterType(typeof(TFrom), typeof(TTo), null, lifetimeManager, injectionMembers);
        }

        public static IUnityContainer RegisterType<T>(this IUnityContainer container, LifetimeManager lifetimeManager, params InjectionMember[] injectionMembers)
        {
            return container.RegisterType(null, typeof(T), null, lifetimeManager, injectionMembers);
        }

        public static IUnityContainer RegisterInstance<TInterface>(this IUnityContainer container, TInterface instance)
        {
            return container.RegisterInstance(typeof(TInterface), null, instance, new ContainerControlledLifetimeManager());
        }

        public static T Resolve<T>(this IUnityContainer container, params ResolverOverride[] overrides)
        {
            return (T)container.Resolve(typeof(T), null, overrides);
        }

        public static T Resolve<T>(this IUnityContainer container, string name, params ResolverOverride[] overrides)
        {
            return (T)container.Resolve(typeof(T), name, overrides);
        }

        public static IUnityContainer AddNewExtension<TExtension>(this IUnityContainer container) where TExtension : UnityContainerExtension, new()
        {
            return container.AddExtension(new TExtension());
        }
    }

    public abstract class LifetimeManager
    {
        internal abstract global::Unity.Lifetime.LifetimeManager CreateInner();
    }

    /// <summary>A new object on every resolve.</summary>
    public class TransientLifetimeManager : LifetimeManager
    {
        internal override global::Unity.Lifetime.LifetimeManager CreateInner()
        {
            return new global::Unity.Lifetime.TransientLifetimeManager();
        }
    }

    /// <summary>One object per container, disposed with it.</summary>
    public class ContainerControlledLifetimeManager : LifetimeManager
    {
        internal override global::Unity.Lifetime.LifetimeManager CreateInner()
        {
            return new global::Unity.Lifetime.ContainerControlledLifetimeManager();
        }
    }

    public abstract class InjectionMember
    {
        internal virtual bool IsInterception
        {
            get { return false; }
        }

        /// <summary>
        /// Any injection member that does not override this throws NotSupportedException when
        /// passed to RegisterType, unlike the old Unity, which applies whatever policies its
        /// injection members add.
        /// </summary>
        internal virtual global::Unity.Injection.InjectionMember CreateInner()
        {
            throw new NotSupportedException(GetType().Name);
        }
    }

    /// <summary>Picks the constructor whose parameters take these values.</summary>
    public class InjectionConstructor : InjectionMember
    {
        private readonly object[] m_values;

        public InjectionConstructor(params object[] parameterValues)
        {
            m_values = parameterValues;
        }

        internal override global::Unity.Injection.InjectionMember CreateInner()
        {
            return new global::Unity.Injection.InjectionConstructor(m_values);
        }
    }

    public abstract class ResolverOverride
    {
        internal abstract global::Unity.Resolution.ResolverOverride Inner { get; }
    }

    /// <summary>Gives the named constructor parameter this value for one resolve.</summary>
    public class ParameterOverride : ResolverOverride
    {
        private readonly global::Unity.Resolution.ParameterOverride m_inner;

        public ParameterOverride(string parameterName, object parameterValue)
        {
            m_inner = new global::Unity.Resolution.ParameterOverride(parameterName, parameterValue);
        }

        internal override global::Unity.Resolution.ResolverOverride Inner
        {
            get { return m_inner; }
        }
    }

    /// <summary>Base of the old container extensions; Initialize adds strategies through Context.</summary>
    public abstract class UnityContainerExtension
    {
        protected ExtensionContext Context { get; private set; }

        public IUnityContainer Container
        {
            get { return Context.Container; }
        }

        public void InitializeExtension(ExtensionContext context)
        {
            Context = context;
            Initialize();
        }

        protected abstract void Initialize();
    }

    public class ExtensionContext
    {
        internal ExtensionContext(UnityContainer container)
        {
            Owner = container;
            Strategies = new StagedStrategyChain(container);
        }

        internal UnityContainer Owner { get; private set; }

        public IUnityContainer Container
        {
            get { return Owner; }
        }

        public StagedStrategyChain Strategies { get; private set; }
    }

    /// <summary>Adds old-style strategies to the Unity 5.11 chain at the stage of the same name.</summary>
    public class StagedStrategyChain
    {
        private readonly UnityContainer m_owner;

        internal StagedStrategyChain(UnityContainer owner)
        {
            m_owner = owner;
        }

        public void AddNew<TStrategy>(UnityBuildStage stage) where TStrategy : BuilderStrategy, new()
        {
            Add(new TStrategy(), stage);
        }

        public void Add(BuilderStrategy strategy, UnityBuildStage stage)
        {
            var innerStage = (global::Unity.Builder.UnityBuildStage)Enum.Parse(typeof(global::Unity.Builder.UnityBuildStage), stage.ToString());
            m_owner.Strategies.Add(new StrategyAdapter(m_owner, strategy), innerStage);
        }

        /// <summary>Runs an old strategy inside the Unity 5.11 build, copying the built object in and out.</summary>
        private sealed class StrategyAdapter : global::Unity.Strategies.BuilderStrategy
        {
            private readonly UnityContainer m_owner;
            private readonly BuilderStrategy m_strategy;

            public StrategyAdapter(UnityContainer owner, BuilderStrategy strategy)
            {
                m_owner = owner;
                m_strategy = strategy;
            }

            public override void PreBuildUp(ref global::Unity.Builder.BuilderContext context)
            {
                var old = new BuilderContext(m_owner, context.Type, context.Name, context.Existing);
                m_strategy.PreBuildUp(old);
                context.Existing = old.Existing;
                if (old.BuildComplete) context.BuildComplete = true;
            }

            public override void PostBuildUp(ref global::Unity.Builder.BuilderContext context)
            {
                var old = new BuilderContext(m_owner, context.Type, context.Name, context.Existing);
                m_strategy.PostBuildUp(old);
                context.Existing = old.Existing;
            }
        }
    }

    /// <summary>The old IServiceLocator over the container (CommonServiceLocator 2.0.5 does the rest).</summary>
    public class UnityServiceLocator : CommonServiceLocator.ServiceLocatorImplBase, Microsoft.Practices.ServiceLocation.IServiceLocator
    {
        private readonly IUnityContainer m_container;

        public UnityServiceLocator(IUnityContainer container)
        {
            m_container = container;
        }

        protected override object DoGetInstance(Type serviceType, string key)
        {
            return m_container.Resolve(serviceType, key);
        }

        protected override IEnumerable<object> DoGetAllInstances(Type serviceType)
        {
            // Resolving IEnumerable<T> in Unity 5.11 yields the unnamed registration as well as
            // the named ones, whereas the old UnityServiceLocator used ResolveAll, which returns
            // only the named registrations.
            return (IEnumerable<object>)m_container.Resolve(typeof(IEnumerable<>).MakeGenericType(serviceType), null);
        }
    }
}

namespace Microsoft.Practices.Unity.ObjectBuilder
{
    /// <summary>Build stages the callers name; each maps to the Unity 5.11 stage of the same name.</summary>
    public enum UnityBuildStage
    {
        TypeMapping,
        PreCreation,
        PostInitialization
    }
}
