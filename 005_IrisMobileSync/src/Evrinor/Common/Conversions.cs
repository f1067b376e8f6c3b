/*
 * Conversions the main window's older map code reads values with: typed getters for a DataRow's
 * column (DBNull gives the type's default) and conversions of a setting or property value.
 */
using System;
using System.Data;
using System.Reflection;

namespace Evrinor.Common
{
	public static class Conversions
	{
		public static string String(this DataRow row, string column)
		{
			return row.IsNull(column) ? string.Empty : Convert.ToString(row[column]);
		}

		public static short Short(this DataRow row, string column)
		{
			return row.IsNull(column) ? (short)0 : Convert.ToInt16(row[column]);
		}

		public static int Int32(this DataRow row, string column)
		{
			return row.IsNull(column) ? 0 : Convert.ToInt32(row[column]);
		}

		/// <summary>
		/// null and DBNull give 0.
		/// </summary>
		public static int ToInt32(this object value)
		{
			return (value == null || Convert.IsDBNull(value)) ? 0 : Convert.ToInt32(value);
		}

		/// <summary>
		/// true for "true", "yes", "y" and "1" in any case; anything else, null included, is false.
		/// </summary>
		public static bool ToBoolean(this string value)
		{
			switch ((value ?? string.Empty).Trim().ToUpperInvariant())
			{
				case "TRUE":
				case "YES":
				case "Y":
				case "1":
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// The public static field or property of type named by value (as GMapProviders names its
		/// providers); null when there is none.
		/// </summary>
		public static object ToEnum(this string value, Type type)
		{
			FieldInfo field = type.GetField(value, BindingFlags.Public | BindingFlags.Static);
			if (field != null)
				return field.GetValue(null);
			PropertyInfo property = type.GetProperty(value, BindingFlags.Public | BindingFlags.Static);
			return property == null ? null : property.GetValue(null, null);
		}
	}
}
