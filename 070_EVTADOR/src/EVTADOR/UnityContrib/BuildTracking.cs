/*
 * Unity container extension that records which build keys are being built. Its strategy runs at
 * the type-mapping stage. It pushes each key onto a shared stack before build-up and pops it
 * afterwards, so nested resolutions leave the innermost key on top.
 */
using System.Collections.Generic;
using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Unity.ObjectBuilder;

namespace EVTADOR.UnityContrib
{
  public interface IBuildTrackingPolicy : IBuilderPolicy
  {
    Stack<object> BuildKeys { get; }
  }

  public class BuildTrackingPolicy : IBuildTrackingPolicy
  {
    public BuildTrackingPolicy()
    {
      BuildKeys = new Stack<object>();
    }

    public Stack<object> BuildKeys { get; private set; }
  }

  public class BuildTrackingStrategy : BuilderStrategy
  {
    public override void PreBuildUp(IBuilderContext context)
    {
      var policy = BuildTracking.GetPolicy(context);
      // The first build creates the policy and stores it as the default, so lookups for any later
      // key find the same stack.
      if( policy == null ) policy = BuildTracking.SetPolicy(context);

      policy.BuildKeys.Push(context.BuildKey);
    }

    public override void PostBuildUp(IBuilderContext context)
    {
      var policy = BuildTracking.GetPolicy(context);

      // The count check avoids popping an empty stack, which would throw.
      if( policy != null && policy.BuildKeys.Count > 0 )
        policy.BuildKeys.Pop();
    }
  }

  /// <summary>
  /// Provides a Unity Container extension for use after EVTADOR.UnityContrib.LogCreation to track which lines where 
  /// used to build instances.
  /// </summary>
  public class BuildTracking : UnityContainerExtension
  {
    protected override void Initialize()
    {
      Context.Strategies.AddNew<BuildTrackingStrategy>( UnityBuildStage.TypeMapping );
    }

    public static IBuildTrackingPolicy GetPolicy(IBuilderContext context)
    {
      // Local-only lookup by the current build key; it falls back to the default that SetPolicy
      // stores.
      return context.Policies.Get<IBuildTrackingPolicy>(context.BuildKey, true);
    }

    public static IBuildTrackingPolicy SetPolicy(IBuilderContext context)
    {
      IBuildTrackingPolicy policy = new BuildTrackingPolicy();

      context.Policies.SetDefault(policy);

      return policy;
    }
  }
}
