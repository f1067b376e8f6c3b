/*
 * Turns the members of an enum type into a dictionary that maps each integer value to its member
 * name. If asked, the value is shown in front of the name.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace IrisPda.Data
{
    /// <summary>
    /// Helper class for working with Enums.
    /// </summary>
    public static class EnumHelper
    {
        /// <summary>
        /// Convert a given Enum type into a Dictionary.
        /// </summary>
        /// <param name="enumeration"></param>
        /// <returns></returns>
        public static Dictionary<int, string> KeyValuePair(Enum enumeration)
        {
            return KeyValuePair(enumeration, false);
        }

        /// <summary>
        /// Convert a given Enum type into a Dictionary.
        /// </summary>
        /// <param name="enumeration"></param>
        /// <returns></returns>
        public static Dictionary<int, string> KeyValuePair(Enum enumeration, bool includeKey)
        {
            Type type = enumeration.GetType();
            // The public static fields of an enum type are exactly its members. The instance
            // passed in only supplies the type, and its own value is ignored.
            FieldInfo[] fields = type.GetFields(BindingFlags.Static | BindingFlags.Public);
            Dictionary<int, string> array = new Dictionary<int, string>(fields.Length);

            if (includeKey)
            {
                for (int i = 0; i < fields.Length; ++i)
                {
                    // With includeKey, the value is put before the name, so member 3 named Open
                    // gives "3: Open". If two members share a value, Dictionary.Add throws
                    // ArgumentException.
                    int id = Convert.ToInt32(fields[i].GetValue(type));
                    array.Add(id, id.ToString() + ": " + fields[i].Name);
                }
            }
            else
            {
                for (int i = 0; i < fields.Length; ++i)
                    array.Add(Convert.ToInt32(fields[i].GetValue(type)), fields[i].Name);
            }
            return array;
        }
    }
}
