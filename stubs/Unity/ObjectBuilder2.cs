// Stand-in for the old Unity 2/3 builder API (namespace Microsoft.Practices.ObjectBuilder2), which no
// registry serves. Old-style strategies run inside the served Unity 5.11 build chain (see Unity.cs);
// this file holds the context, policy and strategy types they see. Called members only.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.ObjectBuilder2
{
    /// <summary>A strategy run at one build stage: PreBuildUp on the way in, PostBuildUp on the way out.</summary>
    public abstract class BuilderStrategy
    {
        public virtual void PreBuildUp(IBuilderContext context)
        {
        }

        public virtual void PostBuildUp(IBuilderContext context)
        {
        }
    }

    public interface IBuilderContext
    {
        /// <summary>The NamedTypeBuildKey of the object being built.</summary>
        object BuildKey { get; }

        /// <summary>The object built so far; a strategy that sets it may end the build with BuildComplete.</summary>
        object Existing { get; set; }

        bool BuildComplete { get; set; }

        IPolicyList Policies { get; }
    }

    public interface IBuilderPolicy
    {
    }

    public interface IBuildPlanPolicy : IBuilderPolicy
    {
        void BuildUp(IBuilderContext context);
    }

    /// <summary>Policies kept by the container; the callers set and read the default for a policy type.</summary>
    public interface IPolicyList
    {
        TPolicy Get<TPolicy>(object buildKey, bool localOnly) where TPolicy : IBuilderPolicy;

        void SetDefault<TPolicy>(TPolicy policy) where TPolicy : IBuilderPolicy;
    }

    /// <summary>Type and registration name of a build.</summary>
    public sealed class NamedTypeBuildKey
    {
        public NamedTypeBuildKey(Type type, string name)
        {
            Type = type;
            Name = name;
        }

        public Type Type { get; private set; }

        public string Name { get; private set; }

        public override bool Equals(object obj)
        {
            var other = obj as NamedTypeBuildKey;
            return other != null && other.Type == Type && other.Name == Name;
        }

        public override int GetHashCode()
        {
            return (Type == null ? 0 : Type.GetHashCode()) ^ (Name == null ? 0 : Name.GetHashCode());
        }

        public override string ToString()
        {
            return string.Format("Build Key[{0}, {1}]", Type, Name ?? "null");
        }
    }

    public static class EnumerableExtensions
    {
        public static void ForEach<TItem>(this IEnumerable<TItem> sequence, Action<TItem> action)
        {
            foreach (var item in sequence)
            {
                action(item);
            }
        }
    }
}

namespace Microsoft.Practices.Unity
{
    using Microsoft.Practices.ObjectBuilder2;

    internal sealed class PolicyList : IPolicyList
    {
        private readonly Dictionary<Type, object> m_defaults = new Dictionary<Type, object>();

        public TPolicy Get<TPolicy>(object buildKey, bool localOnly) where TPolicy : IBuilderPolicy
        {
            object policy;
            return m_defaults.TryGetValue(typeof(TPolicy), out policy) ? (TPolicy)policy : default(TPolicy);
        }

        public void SetDefault<TPolicy>(TPolicy policy) where TPolicy : IBuilderPolicy
        {
            m_defaults[typeof(TPolicy)] = policy;
        }
    }

    /// <summary>The old context over one step of a Unity 5.11 build.</summary>
    internal sealed class BuilderContext : IBuilderContext
    {
        private readonly UnityContainer m_owner;

        public BuilderContext(UnityContainer owner, Type type, string name, object existing)
        {
            m_owner = owner;
            BuildKey = new NamedTypeBuildKey(type, name);
            Existing = existing;
        }

        public object BuildKey { get; private set; }

        public object Existing { get; set; }

        public bool BuildComplete { get; set; }

        public IPolicyList Policies
        {
            get { return m_owner.Policies; }
        }
    }
}
