// Stand-in for CslaCE (CSLA business object framework for the Compact Framework): validation rules.
// Rules are registered per property, run when that property changes or on CheckRules(), and every
// failed rule is kept as a broken rule with the description the rule gave.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace CslaCE.Validation
{
    public delegate bool RuleHandler(object target, RuleArgs e);

    public enum RuleSeverity
    {
        Error
    }

    public class RuleArgs
    {
        private string _propertyName;

        public RuleArgs(string propertyName)
        {
            _propertyName = propertyName;
        }

        public string PropertyName
        {
            get { return _propertyName; }
        }

        public string Description { get; set; }

        public static string GetPropertyName(RuleArgs e)
        {
            return e.PropertyName;
        }
    }

    public class BrokenRule
    {
        internal BrokenRule(RuleHandler handler, RuleArgs args)
        {
            Handler = handler;
            Args = args;
            Description = args.Description;
        }

        internal RuleHandler Handler { get; private set; }
        internal RuleArgs Args { get; private set; }

        public RuleSeverity Severity
        {
            // In this stub every broken rule is an error and so makes the object invalid; in CSLA
            // a rule can set its severity through RuleArgs to Warning or Information, and only
            // errors count against IsValid.
            get { return RuleSeverity.Error; }
        }

        public string Description { get; private set; }
    }

    public class BrokenRulesCollection : ReadOnlyCollection<BrokenRule>
    {
        internal BrokenRulesCollection(List<BrokenRule> list)
            : base(list)
        {
        }
    }

    public class ValidationRules
    {
        private class Rule
        {
            public RuleHandler Handler;
            public RuleArgs Args;
        }

        private object _target;
        private List<Rule> _rules = new List<Rule>();
        private List<BrokenRule> _broken = new List<BrokenRule>();
        private BrokenRulesCollection _brokenRules;

        internal ValidationRules(object target)
        {
            _target = target;
            _brokenRules = new BrokenRulesCollection(_broken);
        }

        public void AddRule(RuleHandler handler, string propertyName)
        {
            AddRule(handler, new RuleArgs(propertyName));
        }

        public void AddRule(RuleHandler handler, RuleArgs args)
        {
            _rules.Add(new Rule { Handler = handler, Args = args });
        }

        /// <summary>Runs every rule of the object.</summary>
        public void CheckRules()
        {
            foreach (Rule rule in _rules)
                CheckRule(rule);
        }

        /// <summary>Runs the rules of one property.</summary>
        public void CheckRules(string propertyName)
        {
            foreach (Rule rule in _rules)
                if (rule.Args.PropertyName == propertyName)
                    CheckRule(rule);
        }

        private void CheckRule(Rule rule)
        {
            _broken.RemoveAll(b => b.Handler == rule.Handler && b.Args == rule.Args);
            if (!rule.Handler(_target, rule.Args))
                _broken.Add(new BrokenRule(rule.Handler, rule.Args));
        }

        internal bool IsValid
        {
            get { return _broken.Count == 0; }
        }

        internal BrokenRulesCollection BrokenRules
        {
            get { return _brokenRules; }
        }

        internal List<BrokenRule> Snapshot()
        {
            return new List<BrokenRule>(_broken);
        }

        internal void Restore(List<BrokenRule> snapshot)
        {
            _broken.Clear();
            _broken.AddRange(snapshot);
        }
    }

    public static class CommonRules
    {
        /// <summary>The string property named by the args must not be empty.</summary>
        public static bool StringRequired(object target, RuleArgs e)
        {
            string value = (string)Utilities.CallByName(target, e.PropertyName, CallType.Get);
            if (String.IsNullOrEmpty(value))
            {
                e.Description = String.Format("{0} required", RuleArgs.GetPropertyName(e));
                return false;
            }
            return true;
        }

        /// <summary>The string property named by the args must not be longer than MaxLength.</summary>
        public static bool StringMaxLength(object target, RuleArgs e)
        {
            int max = ((MaxLengthRuleArgs)e).MaxLength;
            string value = (string)Utilities.CallByName(target, e.PropertyName, CallType.Get);
            if (value != null && value.Length > max)
            {
                e.Description = String.Format("{0} can not exceed {1} characters", RuleArgs.GetPropertyName(e), max);
                return false;
            }
            return true;
        }

        public class MaxLengthRuleArgs : RuleArgs
        {
            private int _maxLength;

            public MaxLengthRuleArgs(string propertyName, int maxLength)
                : base(propertyName)
            {
                _maxLength = maxLength;
            }

            public int MaxLength
            {
                get { return _maxLength; }
            }
        }
    }

    public class ValidationException : Exception
    {
        public ValidationException(string message)
            : base(message)
        {
        }
    }
}
