/*
 * Extension overloads on SqlCeParameterCollection that add a parameter bound to DBNull.Value when
 * the value counts as absent, and to the value itself otherwise. What counts as absent depends on
 * the type: null or empty for strings, null for int?, and zero for int, decimal and short.
 */
using System;
using System.Data.SqlServerCe;

namespace IrisPda.Data
{
    public static class SqlCeParameterCollectionHelper
    {
        public static SqlCeParameter AddWithNullableValue(this SqlCeParameterCollection obj, string parameterName, string value)
        {
            // Both null and "" become DBNull, so an empty string cannot be written through this
            // overload.
            if (string.IsNullOrEmpty(value))
                return obj.AddWithValue(parameterName, DBNull.Value);
            return obj.AddWithValue(parameterName, value);
        }
        public static SqlCeParameter AddWithNullableValue(this SqlCeParameterCollection obj, string parameterName, int value)
        {
            // Zero is taken as absent, so a real 0 is stored as NULL; the int? overload keeps 0 as
            // a value.
            if (value == 0)
                return obj.AddWithValue(parameterName, DBNull.Value);
            return obj.AddWithValue(parameterName, value);
        }
        public static SqlCeParameter AddWithNullableValue(this SqlCeParameterCollection obj, string parameterName, int? value)
        {
            // Only null maps to DBNull here, so 0 is passed through unchanged.
            if (value == null)
                return obj.AddWithValue(parameterName, DBNull.Value);
            return obj.AddWithValue(parameterName, value);
        }
        public static SqlCeParameter AddWithNullableValue(this SqlCeParameterCollection obj, string parameterName, decimal value)
        {
            // As with int and short, 0m is written as NULL.
            if (value == 0)
                return obj.AddWithValue(parameterName, DBNull.Value);
            return obj.AddWithValue(parameterName, value);
        }
        public static SqlCeParameter AddWithNullableValue(this SqlCeParameterCollection obj, string parameterName, short value)
        {
            if (value == 0)
                return obj.AddWithValue(parameterName, DBNull.Value);
            return obj.AddWithValue(parameterName, value);
        }
    }
}
