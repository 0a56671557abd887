/*
 * Rule handlers are registered by name on a RuleManager, each with a RuleArgs naming the property
 * to check, and CheckRules runs them against a target object. The manager keeps a dictionary of
 * broken rules for every target, keyed by handler method name plus property name, so state carries
 * over between checks. RuleBroken is raised only when a rule starts failing, and RuleNotBroken
 * only when it passes again. Messages come from a DescriptionAttribute on the handler method,
 * formatted with the rule name, property name and target. CommonRules supplies reflection-based
 * handlers that read the named property and return false on anything they cannot check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace EVTADOR.BusinessRules
{
	/// <summary>
	/// Stores information about a broken rule.  Holds details for the target
	/// object, the name of the rule, the property name for which the rule applied
	/// and a message that describes the broken rule.
	/// </summary>
	public class BrokenRuleArgs
	{
		private string _description;
		private string _propertyName;
		private string _ruleName;
		private object _target;
		/// <summary>
		/// Holds a snapshot of one broken rule. Description is the already formatted message, and
		/// ToString returns it so GetBrokenRuleDescriptions can collect it directly.
		/// </summary>
		public BrokenRuleArgs(object target, string ruleName, string propertyName, string description)
		{
			_target = target;
			_ruleName = ruleName;
			_propertyName = propertyName;
			_description = description;
		}

		public override string ToString()
		{
			return _description;
		}

		public string Description
		{
			get { return _description; }
		}

		public string PropertyName
		{
			get { return _propertyName; }
		}

		public string RuleName
		{
			get { return _ruleName; }
		}

		public object Target
		{
			get { return _target; }
		}
	}

	/// <summary>
	/// A collection of standard rules that are commonly used.
	/// </summary>
	public class CommonRules
	{
        /// <summary>
        /// Rule.Description fills {0} with the rule name, not the property name. This attribute
        /// resolves to the DescriptionAttribute declared below, because a type in the enclosing
        /// namespace takes precedence over the System.ComponentModel import.
        /// </summary>
        [Description("{0} is required")]
		public static bool TextRequired(object target, RuleArgs e)
		{
			// Returns false instead of throwing when the property is missing, is not a string, is
			// null or is empty. Whitespace-only text such as " " passes.
			PropertyInfo propertyInfo = target.GetType().GetProperty(e.PropertyName);
			if (propertyInfo != null)
			{
				string val = propertyInfo.GetValue(target, null) as string;
				if (val != null)
				{
					return val.Length > 0;
				}
			}
			return false;
		}

        [Description("{0} is required")]
        public static bool IsNotNull(object target, RuleArgs e)
        {
            // Works for properties of any type; only a missing property or a null value fails.
            PropertyInfo propertyInfo = target.GetType().GetProperty(e.PropertyName);
            return propertyInfo != null && propertyInfo.GetValue(target, null) != null;
        }

        [Description("{0} has to many characters.")]
		public static bool MaxFieldLength(object target, RuleArgs e)
		{
			PropertyInfo propertyInfo = target.GetType().GetProperty(e.PropertyName);
			if (propertyInfo != null)
			{
				string val = propertyInfo.GetValue(target, null) as string;
				if (val != null)
				{
					// The limit comes from the args, so this rule must be registered with a
					// MaxLengthArgs. With plain RuleArgs, or with a null value, it reports broken.
					// Example: MaxLength 10 accepts "abcdefghij" (10 characters) and rejects 11.
					MaxLengthArgs valArgs = e as MaxLengthArgs;
					if (valArgs != null)
					{
						return val.Length <= valArgs.MaxLength;
					}
				}
			}
			return false;
		}

        [Description("{0} is out of the acceptable ranges of values.")]
		public static bool MinMaxFloatValues(object target, RuleArgs e)
		{
			PropertyInfo propertyInfo = target.GetType().GetProperty(e.PropertyName);
			if (propertyInfo != null)
			{
				try
				{
					// Convert.ToSingle accepts numbers and numeric strings and turns null into 0.
					// Values it cannot convert, and args that are not MinMaxFloatArgs, end in the
					// catch and report broken. Both bounds are inclusive.
					float val = Convert.ToSingle(propertyInfo.GetValue(target, null));
					MinMaxFloatArgs valArgs = e as MinMaxFloatArgs;
					if (e != null && val >= valArgs.MinValue && val <= valArgs.MaxValue)
					{
						return true;
					}
				}
				catch(Exception) { }
			}
			return false;
		}

        [Description("{0} is out of the acceptable ranges of values.")]
		public static bool MinMaxIntValues(object target, RuleArgs e)
		{
			PropertyInfo propertyInfo = target.GetType().GetProperty(e.PropertyName);
			if (propertyInfo != null)
			{
				try
				{
					// Works like the float rule but uses Convert.ToInt32, which rounds fractional
					// values first: 2.5 becomes 2 and 3.7 becomes 4 before the inclusive range
					// test.
					int val = Convert.ToInt32(propertyInfo.GetValue(target, null));
					MinMaxIntArgs valArgs = e as MinMaxIntArgs;
					if (e != null && val >= valArgs.MinValue && val <= valArgs.MaxValue)
					{
						return true;
					}
				}
				catch(Exception) { }
			}
			return false;
		}
    }

    /// <summary>
    /// Allowed only on methods. Rule.GetDescription reads the first instance and uses its ToString
    /// as a composite format string.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class DescriptionAttribute : Attribute
    {
        private string _text = "";
        public DescriptionAttribute(string description)
        {
            _text = description;
        }

        public override string ToString()
        {
            return _text;
        }

    }

    /// <summary>
    /// Provides arguments for rulesified for checking max lenghs.
    /// </summary>
    public class MaxLengthArgs : RuleArgs
    {
        private int _maxLength;

        public MaxLengthArgs(string propertyName, int maxLength) : base(propertyName)
        {
            _maxLength = maxLength;
        }

        public int MaxLength
        {
            get { return _maxLength; }
        }
    }

    public class MinMaxFloatArgs : RuleArgs
    {
        private float _maxValue;
        private float _minValue;
        /// <summary>
        /// Nothing orders the bounds; if minValue exceeds maxValue, every value is reported broken.
        /// </summary>
        public MinMaxFloatArgs(string propertyName, float minValue, float maxValue) : base(propertyName)
        {
            _minValue = minValue;
            _maxValue = maxValue;
        }

        public float MaxValue
        {
            get { return _maxValue; }
        }

        public float MinValue
        {
            get { return _minValue; }
        }
    }

    public class MinMaxIntArgs : RuleArgs
    {
        private int _maxValue;
        private int _minValue;
        public MinMaxIntArgs(string propertyName, int minValue, int maxValue) : base(propertyName)
        {
            _minValue = minValue;
            _maxValue = maxValue;
        }

        public int MaxValue
        {
            get { return _maxValue; }
        }
        public int MinValue
        {
            get { return _minValue; }
        }
    }

	public class RuleArgs
	{
        /// <summary>
        /// Shared instance behind RuleArgs.Empty and the AddRule overload without a property. Its
        /// PropertyName is an empty string, not null.
        /// </summary>
        private static RuleArgs _emptyArgs = new RuleArgs();
		private string _propertyName;

		public RuleArgs(string propertyName)
		{
			_propertyName = propertyName;
		}

		public RuleArgs()
		{
			_propertyName = "";
		}

        public static RuleArgs Empty
        {
            get { return _emptyArgs; }
        }

		public string PropertyName
		{
			get { return _propertyName; }
		}
	}

	public class RuleBrokenEventArgs : EventArgs
	{
		public RuleBrokenEventArgs(BrokenRuleArgs ruleBrokenRuleArgs)
		{
			Rule = ruleBrokenRuleArgs;
		}

		public BrokenRuleArgs Rule { get; private set; }
	}

	public class RuleManager
	{
		/// <summary>
		/// Maps each rule name to the rules registered under it. Several handlers may share a name,
		/// and CheckRules runs them grouped by name. The dictionary is created lazily through
		/// RulesList.
		/// </summary>
		private Dictionary<string, List<Rule>> _rulesList;

		public event EventHandler<RuleBrokenEventArgs> RuleBroken;
		public event EventHandler<RuleBrokenEventArgs> RuleNotBroken;

		/// <summary>
		/// Holds, for each target, the broken rules found so far, matching targets by the target
		/// object's own equality. The manager keeps a reference to every target it has checked or
		/// queried, because nothing here removes entries.
		/// </summary>
		private Dictionary<object, Dictionary<string, BrokenRuleArgs>> _targetList =
			new Dictionary<object, Dictionary<string, BrokenRuleArgs>>();

		public RuleManager()
		{
		}

		protected virtual void OnRuleBroken(RuleBrokenEventArgs e)
		{
			if (RuleBroken != null) 
			{
				RuleBroken(this, e);
			}
		}
		protected virtual void OnRuleNotBroken(RuleBrokenEventArgs e)
		{
			if (RuleNotBroken != null) 
			{
				RuleNotBroken(this, e);
			}
		}

		/// <summary>
		/// Creates and stores an empty set on first use. So even GetBrokenRuleDescriptions on a
		/// target that was never checked registers that target and returns an empty array.
		/// </summary>
		private Dictionary<string, BrokenRuleArgs> GetBrokenRulesForTarget(object target)
		{
			if (_targetList.ContainsKey(target))
			{
				return _targetList[target];
			}
			else
			{
				Dictionary<string, BrokenRuleArgs> ruleList = new Dictionary<string, BrokenRuleArgs>();
				_targetList.Add(target, ruleList);
				return ruleList;
			}
		}
		private List<Rule> GetRulesForName(string ruleName)
		{
			List<Rule> rules;
			if (RulesList.ContainsKey(ruleName))
			{
				rules = RulesList[ruleName];
			}
			else
			{
				rules = new List<Rule>();
				RulesList.Add(ruleName, rules);
			}
			return rules;
		}

		/// <summary>
		/// Stores the delegates that break rules on the target.
		/// </summary>
		private Dictionary<string, List<Rule>> RulesList
		{
			get
			{
				if (_rulesList == null)
				{
					_rulesList = new Dictionary<string, List<Rule>>();
				}
				return _rulesList;
			}
		}

		/// <summary>
		/// Duplicates are allowed: the same handler added twice under one name stores two rules,
		/// but both share one broken-rule key.
		/// </summary>
		public void AddRule(Func<object, RuleArgs, bool> handler, string ruleName, RuleArgs ruleArgs)
		{
			GetRulesForName(ruleName).Add(new Rule(handler, ruleName, ruleArgs));
		}

		public void AddRule(Func<object, RuleArgs, bool> handler, string ruleName, string propertyName)
		{
			GetRulesForName(ruleName).Add(new Rule(handler, ruleName, propertyName));
		}

		/// <summary>
		/// Uses the shared empty args. The handler receives PropertyName "", and the broken-rule
		/// key becomes the method name followed by "!".
		/// </summary>
		public void AddRule(Func<object, RuleArgs, bool> handler, string ruleName)
		{
			GetRulesForName(ruleName).Add(new Rule(handler, ruleName, RuleArgs.Empty));
		}
		/// <summary>
		/// Runs every registered rule against target and acts only on changes of state. A failing
		/// rule that is already recorded gets no new event and keeps its old message, and a passing
		/// rule that is not recorded is ignored.
		/// </summary>
		public void CheckRules(object target)
		{
			Dictionary<string, BrokenRuleArgs> brokenRules = GetBrokenRulesForTarget(target);
			foreach (KeyValuePair<string, List<Rule>> kvp in RulesList)
			{
				foreach (Rule rule in kvp.Value)
				{
					// test the rule
					if (rule.Invoke(target))
					{
						// rule is ok else if the broken rule dict contains the rule, remove it and raise the event
						if (brokenRules.ContainsKey(rule.ToString()))
						{
							//The rule is now ok so remove it from the broken rules and then raise the rule not broken event.
							brokenRules.Remove(rule.ToString());
                            // The entry was already removed, so this message is rebuilt from the
                            // target's current state just for the event.
                            OnRuleNotBroken(new RuleBrokenEventArgs(new BrokenRuleArgs(target, rule.RuleName, rule.Args.PropertyName, rule.Description(target))));
						}
					}
					else
					{
						// rule is broken: hasn't been tested yet so add it and raise the event
						if (!brokenRules.ContainsKey(rule.ToString()))
						{
							// The message is formatted once here and stays in the dictionary until
							// the rule passes again.
							string brokenRuleMessage = rule.Description(target);
							BrokenRuleArgs e = new BrokenRuleArgs(target, rule.RuleName, rule.Args.PropertyName, brokenRuleMessage);
							brokenRules.Add(rule.ToString(), e);
							OnRuleBroken(new RuleBrokenEventArgs(e));
						}
					}
				}
			}
		}

		/// <summary>
		/// Checks only the rules registered under ruleName, and rules under other names keep their
		/// recorded state. An unknown name returns before the target's broken-rule set is even
		/// created.
		/// </summary>
		public void CheckRules(object target, string ruleName)
		{
			List<Rule> ruleList;
			RulesList.TryGetValue(ruleName, out ruleList);
			if (ruleList == null) return;
			Dictionary<string, BrokenRuleArgs> brokenRules = GetBrokenRulesForTarget(target);
			foreach (Rule rule in ruleList)
			{
				// test the rule
				if (rule.Invoke(target))
				{
					// rule is ok else if the broken rule dict contains the rule, remove it and raise the event
					if (brokenRules.ContainsKey(rule.ToString()))
					{
						//The rule is now ok so remove it from the broken rules and then raise the rule not broken event.
						brokenRules.Remove(rule.ToString());
						OnRuleNotBroken(new RuleBrokenEventArgs(new BrokenRuleArgs(target, rule.RuleName, rule.Args.PropertyName, rule.Description(target))));
					}
				}
				else
				{
					// rule is broken: hasn't been tested yet so add it and raise the event
					if (!brokenRules.ContainsKey(rule.ToString()))
					{
						BrokenRuleArgs e = new BrokenRuleArgs(target, rule.RuleName, rule.Args.PropertyName, rule.Description(target));
						brokenRules.Add(rule.ToString(), e);
						OnRuleBroken(new RuleBrokenEventArgs(e));
					}
				}
			}
		}

		/// <summary>
		/// Runs no rules itself; it returns the messages stored by earlier CheckRules calls, in
		/// dictionary enumeration order.
		/// </summary>
		public string[] GetBrokenRuleDescriptions(object target)
		{
			Dictionary<string, BrokenRuleArgs> brokenRules = GetBrokenRulesForTarget(target);
			string[] retVal = new string[brokenRules.Count];
			int counter = 0;
			foreach (KeyValuePair<string, BrokenRuleArgs> kvp in brokenRules)
			{
				retVal[counter++] = kvp.Value.ToString();
			}
			return retVal;
		}

		/// <summary>
		/// The list is new, but the BrokenRuleArgs objects in it are the same ones the manager
		/// holds.
		/// </summary>
		public List<BrokenRuleArgs> GetBrokenRules(object target)
		{
			List<BrokenRuleArgs> retVal = new List<BrokenRuleArgs>();
			Dictionary<string, BrokenRuleArgs> brokenRules = GetBrokenRulesForTarget(target);
			foreach (KeyValuePair<string, BrokenRuleArgs> kvp in brokenRules)
			{
				retVal.Add(kvp.Value);
			}
			return retVal;
		}

		/// <summary>
		/// Binds a handler to its rule name and args, and reads the handler's description template
		/// once, at registration.
		/// </summary>
		private class Rule
		{
			private RuleArgs _args;
			private string _description;
			private Func<object, RuleArgs, bool> _handler;
			private string _ruleName;

			public Rule(Func<object, RuleArgs, bool> handler, string ruleName, string propertyName)
			{
				_handler = handler;
				_ruleName = ruleName;
				_args = new RuleArgs(propertyName);
				_description = GetDescription(handler);
			}
			public Rule(Func<object, RuleArgs, bool> handler, string ruleName, RuleArgs args)
			{
				_handler = handler;
				_ruleName = ruleName;

				_args = args;
				_description = GetDescription(handler);
			}

			private string GetDescription(Func<object, RuleArgs, bool> handler)
			{
				// Only the handler's own method is inspected, so lambdas and methods without the
				// attribute fall back to the default template.
				object[] atts = handler.Method.GetCustomAttributes(typeof(DescriptionAttribute), false);
				if (atts.Length > 0)
				{
					return atts[0].ToString();
				}
				else
				{
					// For rule name CheckName on a target of type Customer, the default template
					// gives "Customer.CheckName:<no description>".
					return "{2}.{0}:<no description>";
				}
			}
			public string Description(object target)
			{
				// The placeholders are {0} rule name, {1} property name, {2} target type name and
				// {3} target.ToString(). Example: the template "{0} is required" with rule name
				// "Name" gives "Name is required".
				return string.Format(_description, RuleName, Args.PropertyName, target.GetType().Name, target.ToString());
			}

			public bool Invoke(object target)
			{
				return _handler(target, _args);
			}
			/// <summary>
			/// This key identifies the rule in each target's broken set. Two rules with the same
			/// handler method and property therefore collide, even under different rule names.
			/// Example: TextRequired on "Name" gives "TextRequired!Name".
			/// </summary>
			public override string ToString()
			{
				if (Args.PropertyName == null)
				{
					return Handler.Method.Name;
				}
				else
				{
					return Handler.Method.Name + "!" + Args.PropertyName;
				}
			}

			public RuleArgs Args
			{
				get { return _args; }
			}
			public Func<object, RuleArgs, bool> Handler
			{
				get { return _handler; }
			}
			public string RuleName
			{
				get { return _ruleName; }
			}
		}
	}
}
