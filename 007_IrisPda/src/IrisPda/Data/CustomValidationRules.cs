/*
 * Provides a validation rule that fails when a nullable int property has no value. Also provides
 * extension methods that copy the broken-rule descriptions of one severity from a business object,
 * or from each business object in a list, into a caller's StringBuilder and report whether
 * anything was added.
 */
using System;
using System.Text;
using CslaCE.Core;
using CslaCE;
using CslaCE.Validation;

namespace IrisPda.Data
{
    public static class CustomRules
    {
        /// <summary>
        /// Reads the named property through CallByName and unboxes it as int?. A null value fails
        /// the rule, and the message becomes the name from RuleArgs.GetPropertyName followed by
        /// "required".
        /// </summary>
        public static bool IntValueRequired(object target, RuleArgs e)
        {
            if (((Nullable<int>)(Utilities.CallByName(target, e.PropertyName, CallType.Get))).HasValue == false)
            {
                e.Description = String.Format("{0} required", RuleArgs.GetPropertyName(e));
                return false;
            }
            return true;
        }
    }

    public static class ValidationHelper
    {
        static public bool BrokenRulesSummery(this BusinessBase source, RuleSeverity _severity, StringBuilder _summery)
        {
            if (source.BrokenRulesCollection.Count == 0)
                return false;
            bool result = false;
            foreach (BrokenRule br in source.BrokenRulesCollection)
            {
                if (br.Severity == _severity)
                {
                    _summery.AppendLine(br.Description);
                    result = true;
                }
            }
            return result;
        }
        /// <summary>
        /// Items that are not BusinessBase are skipped. The loop does not stop at the first hit, so
        /// matching descriptions from every item are appended.
        /// </summary>
        static public bool BrokenRulesSummery<C>(this ExtendedBindingList<C> source, RuleSeverity _severity, StringBuilder _summery)
        {
            bool result = false;
            for (int index = 0; index < source.Count; index++)
            {
                if (source[index] is BusinessBase)
                    if (((BusinessBase)(object)source[index]).BrokenRulesSummery(_severity, _summery))
                        result = true;
            }
            return result;
        }
    }
}
