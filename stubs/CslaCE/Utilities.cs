// Stand-in for CslaCE (CSLA business object framework for the Compact Framework): late-bound member access.
using System;
using System.Reflection;

namespace CslaCE
{
    public enum CallType
    {
        Get
    }

    public static class Utilities
    {
        /// <summary>Reads the public property <paramref name="methodName"/> of the target.</summary>
        public static object CallByName(object target, string methodName, CallType callType)
        {
            PropertyInfo property = target.GetType().GetProperty(methodName, BindingFlags.Public | BindingFlags.Instance);
            if (property == null)
                throw new MissingMemberException(target.GetType().FullName, methodName);
            return property.GetValue(target, null);
        }
    }
}
