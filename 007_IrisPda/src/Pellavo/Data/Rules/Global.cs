/*
 * Declares ten empty marker attributes, each limited by AttributeUsage to fields. They carry no
 * data or behaviour and only tag a field with a category, so any effect comes from code that reads
 * them.
 */
using System;
using System.Data;
using IrisPda.Data;
using System.Data.SqlServerCe;

#region "DataMapper"

namespace Pellavo.Data.Rules
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class GlobalMapAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class LocalMapAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class LivingAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class PreservedAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class PublicEntryAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class WizardEntryAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TrailEntryAttribute : Attribute { }

    /// <summary>
    /// These three lack the Attribute suffix, so C# applies them in brackets only under their exact
    /// names.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class CommonCode : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class ItemCode : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class AccessLevelPart : Attribute { }
}
#endregion
