/*
 * Value tests on single fields of a data row.
 */
using System;
using System.Data;

namespace Evrinor.Data.Access
{
    public static class Field
    {
        /// <summary>
        /// true if the column's current value differs from its original one; an added row counts as
        /// changed in every column that has a value, a deleted or detached row in none.
        /// </summary>
        public static bool HasChanged(DataRow rw, DataColumn dc)
        {
            switch (rw.RowState)
            {
                case DataRowState.Added:
                    return HasValue(rw[dc]);
                case DataRowState.Modified:
                    return !Equals(rw[dc, DataRowVersion.Original], rw[dc, DataRowVersion.Current]);
                default:
                    return false;
            }
        }

        /// <summary>
        /// true if value is neither null, DBNull nor an empty or blank string.
        /// </summary>
        public static bool HasValue(object value)
        {
            if (value == null || Convert.IsDBNull(value)) return false;
            if (value is string) return ((string)value).Trim().Length > 0;
            return true;
        }
    }
}
