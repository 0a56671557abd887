// Stand-in for the old Unity 2/3 interception API (namespace Microsoft.Practices.Unity.InterceptionExtension);
// no registry serves it (nor Unity.Interception for 5.11). A type registered with Interceptor<InterfaceInterceptor>
// and InterceptionBehavior<T> is handed out behind a proxy of its interface (System.Runtime.Remoting RealProxy)
// that runs the behaviors before the call, as the old container did; when no behavior WillExecute, the object
// itself is handed out. Called members only.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace Microsoft.Practices.Unity.InterceptionExtension
{
    public delegate IMethodReturn InvokeInterceptionBehaviorDelegate(IMethodInvocation input, GetNextInterceptionBehaviorDelegate getNext);

    public delegate InvokeInterceptionBehaviorDelegate GetNextInterceptionBehaviorDelegate();

    public interface IInterceptionBehavior
    {
        IEnumerable<Type> GetRequiredInterfaces();

        IMethodReturn Invoke(IMethodInvocation input, GetNextInterceptionBehaviorDelegate getNext);

        bool WillExecute { get; }
    }

    public interface IMethodInvocation
    {
        object Target { get; }

        MethodBase MethodBase { get; }
    }

    public interface IMethodReturn
    {
        object ReturnValue { get; }

        Exception Exception { get; }
    }

    /// <summary>Interceptor kind that proxies the registered interface.</summary>
    public class InterfaceInterceptor
    {
    }

    /// <summary>Container extension that turns on interception for registrations that ask for it.</summary>
    public class Interception : UnityContainerExtension
    {
        protected override void Initialize()
        {
            var owner = Context.Owner;
            owner.Strategies.Add(new InterceptionStrategy(owner), global::Unity.Builder.UnityBuildStage.PostInitialization);
        }
    }

    /// <summary>Registration member: intercept with TInterceptor.</summary>
    public class Interceptor<TInterceptor> : InjectionMember where TInterceptor : new()
    {
        internal override bool IsInterception
        {
            get { return true; }
        }
    }

    /// <summary>Registration member: run TBehavior (resolved from the container) on each call.</summary>
    public class InterceptionBehavior<TBehavior> : InterceptionBehaviorMember where TBehavior : IInterceptionBehavior
    {
        internal override Type BehaviorType
        {
            get { return typeof(TBehavior); }
        }
    }

    public abstract class InterceptionBehaviorMember : InjectionMember
    {
        internal override bool IsInterception
        {
            get { return true; }
        }

        internal abstract Type BehaviorType { get; }
    }

    internal sealed class InterceptionStrategy : global::Unity.Strategies.BuilderStrategy
    {
        private readonly UnityContainer m_owner;

        public InterceptionStrategy(UnityContainer owner)
        {
            m_owner = owner;
        }

        public override void PostBuildUp(ref global::Unity.Builder.BuilderContext context)
        {
            var registeredType = context.RegistrationType;
            var members = m_owner.GetInterception(registeredType, context.Name);
            if (members == null || context.Existing == null || !registeredType.IsInterface) return;
            if (!members.Any(m => m.GetType().IsGenericType && m.GetType().GetGenericTypeDefinition() == typeof(Interceptor<>))) return;

            var behaviors = members.OfType<InterceptionBehaviorMember>()
                                   .Select(m => (IInterceptionBehavior)m_owner.Resolve(m.BehaviorType, null))
                                   .Where(b => b.WillExecute)
                                   .ToArray();
            if (behaviors.Length == 0) return;

            // The proxy implements only the registered interface, and GetRequiredInterfaces is
            // never called. Unity, by contrast, adds the interfaces a behavior requires to the
            // intercepted object.
            context.Existing = new InterfaceProxy(registeredType, context.Existing, behaviors).GetTransparentProxy();
        }
    }

    internal sealed class InterfaceProxy : RealProxy
    {
        private readonly object m_target;
        private readonly IInterceptionBehavior[] m_behaviors;

        public InterfaceProxy(Type interfaceType, object target, IInterceptionBehavior[] behaviors) : base(interfaceType)
        {
            m_target = target;
            m_behaviors = behaviors;
        }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            var args = call.Args;
            var input = new MethodInvocation(m_target, call.MethodBase);
            var index = 0;
            GetNextInterceptionBehaviorDelegate getNext = null;
            getNext = () =>
            {
                if (index < m_behaviors.Length) return m_behaviors[index++].Invoke;
                return (invocation, next) =>
                {
                    try
                    {
                        return new MethodReturn(call.MethodBase.Invoke(m_target, args), null);
                    }
                    catch (TargetInvocationException e)
                    {
                        return new MethodReturn(null, e.InnerException);
                    }
                };
            };

            var result = getNext()(input, getNext);
            return result.Exception != null
                ? new ReturnMessage(result.Exception, call)
                : new ReturnMessage(result.ReturnValue, args, args.Length, call.LogicalCallContext, call);
        }

        private sealed class MethodInvocation : IMethodInvocation
        {
            public MethodInvocation(object target, MethodBase methodBase)
            {
                Target = target;
                MethodBase = methodBase;
            }

            public object Target { get; private set; }

            public MethodBase MethodBase { get; private set; }
        }

        private sealed class MethodReturn : IMethodReturn
        {
            public MethodReturn(object returnValue, Exception exception)
            {
                ReturnValue = returnValue;
                Exception = exception;
            }

            public object ReturnValue { get; private set; }

            public Exception Exception { get; private set; }
        }
    }
}
