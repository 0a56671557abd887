using System;
using log4net;
using log4net.Repository.Hierarchy;
using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Practices.Unity;

namespace EVTADOR.UnityContrib
{
	///<summary>
	///Provides a Build Plan Policy for a given logtype that is called by the LogCreationStrategy 
	///to return an ILog for a given type.
	///</summary>
	public class LogBuildPlanPolicy : IBuildPlanPolicy
	{
		public LogBuildPlanPolicy(Type logType)
		{
			LogType = logType;
		}

		public Type LogType { get; private set; }

		#region IBuildPlanPolicy Members

		/// <summary>
		/// Does nothing when an instance already exists, so an object set by an earlier strategy or
		/// build is kept.
		/// </summary>
		public void BuildUp(IBuilderContext context)
		{
			// handle save recursion
			if (context.Existing == null)
			{
				// The logger is named after LogType, not after the type that requested the build.
				context.Existing = LogManager.GetLogger(LogType);
			}
		}

		#endregion
	}

	public class LogCreation : UnityContainerExtension
	{
		protected override void Initialize()
		{
			// PreCreation comes before Creation, so the strategy runs before Unity constructs an
			// instance.
			Context.Strategies.AddNew<LogCreationStrategy>(Microsoft.Practices.Unity.ObjectBuilder.UnityBuildStage.PreCreation);
		}
	}
}
