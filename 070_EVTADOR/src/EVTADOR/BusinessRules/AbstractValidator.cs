/*
 * Base class for objects that validate themselves. Subclasses register rules on the protected
 * RuleManager, and Validate runs all of them against this instance and returns the broken-rule
 * messages.
 */
using EVTADOR.Data.Entities.Base;

namespace EVTADOR.BusinessRules
{
	/// <summary>
	/// Provides a simple abstract class for implementing IIsValid
	/// </summary>
	public abstract class AbstractValidator : IIsValid
	{
		private readonly RuleManager _rules = new RuleManager();
		protected AbstractValidator()
		{
		}

		public virtual string[] Validate()
		{
			_rules.CheckRules(this);
			return _rules.GetBrokenRuleDescriptions(this);
		}

		public virtual bool IsValid
		{
			get
			{
				// Each read runs every rule again, so reading this property can raise the
				// manager's RuleBroken or RuleNotBroken events.
				return Validate().Length == 0;
			}
		}

		protected RuleManager Rules
		{
			get { return _rules; }
		}
	}
}
