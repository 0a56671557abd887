using System;
using System.Linq;
using log4net;
using Microsoft.Practices.ObjectBuilder2;

namespace EVTADOR.UnityContrib
{
	/// <summary>
	/// Builds an ILog for a constructor that asks for one, named after the type that asked (the
	/// entry below the top of the BuildTracking stack), through a LogBuildPlanPolicy. An ILog
	/// resolved on its own is named after ILog. Added by the LogCreation extension.
	/// </summary>
	public class LogCreationStrategy : BuilderStrategy
	{
		public override void PreBuildUp(IBuilderContext context)
		{
			var key = context.BuildKey as NamedTypeBuildKey;
			if (key == null || key.Type != typeof(ILog)) return;

			Type logType = typeof(ILog);
			var tracking = BuildTracking.GetPolicy(context);
			if (tracking != null && tracking.BuildKeys.Count > 1)
			{
				var requester = tracking.BuildKeys.ElementAt(1) as NamedTypeBuildKey;
				if (requester != null) logType = requester.Type;
			}

			new LogBuildPlanPolicy(logType).BuildUp(context);
			context.BuildComplete = true;
		}
	}
}
