/*
 * Keeps dropdown value lists for combo boxes, each keyed by a column name and stored as rows of
 * one local table. Each list is read once into a BindingList when it is built, and the static
 * class builds each named list lazily, the first time it is asked for. After that, CheckNewValue
 * is the only way the list grows. It adds a typed value both to the bound list and as a new table
 * row, so the value comes back in later sessions.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.ComponentModel;
using CslaCE;

namespace IrisPda.Data
{
    #region Singleton SelfPopulatedList

    public static class SelfPopulatedLists
    {
        /// <summary>
        /// Each field stays null until its property is first read, so a list's database read
        /// happens at most once per process.
        /// </summary>
        private static SelfPopulatedList _PropTreatment = null;
        public static SelfPopulatedList PropTreatment
        {
            get
            {
                if (_PropTreatment == null)
                {
                    _PropTreatment = new SelfPopulatedList("PropTreatment");
                }
                return _PropTreatment;
            }
        }

        private static SelfPopulatedList _PropEnvironment = null;
        public static SelfPopulatedList PropEnvironment
        {
            get
            {
                if (_PropEnvironment == null)
                {
                    _PropEnvironment = new SelfPopulatedList("PropEnvironment");
                }
                return _PropEnvironment;
            }
        }

        private static SelfPopulatedList _PropMedium = null;
        public static SelfPopulatedList PropMedium
        {
            get
            {
                if (_PropMedium == null)
                {
                    _PropMedium = new SelfPopulatedList("PropMedium");
                }
                return _PropMedium;
            }
        }

        private static SelfPopulatedList _PropFailure = null;
        public static SelfPopulatedList PropFailure
        {
            get
            {
                if (_PropFailure == null)
                {
                    _PropFailure = new SelfPopulatedList("PropFailure");
                }
                return _PropFailure;
            }
        }

        private static SelfPopulatedList _PropContainer = null;
        public static SelfPopulatedList PropContainer
        {
            get
            {
                if (_PropContainer == null)
                {
                    _PropContainer = new SelfPopulatedList("PropContainer");
                }
                return _PropContainer;
            }
        }

        private static SelfPopulatedList _PropDuration = null;
        public static SelfPopulatedList PropDuration
        {
            get
            {
                if (_PropDuration == null)
                {
                    _PropDuration = new SelfPopulatedList("PropDuration");
                }
                return _PropDuration;
            }
        }

        private static SelfPopulatedList _PropMaterial = null;
        public static SelfPopulatedList PropMaterial
        {
            get
            {
                if (_PropMaterial == null)
                {
                    _PropMaterial = new SelfPopulatedList("PropMaterial");
                }
                return _PropMaterial;
            }
        }


    }
    #endregion

    #region Factory

    /// <summary>
    /// SelfPopulatedList for ComboBox support
    /// </summary>
    public class SelfPopulatedList
    {
        /// <summary>
        /// The key that picks this list's rows in the table, stored in its ColumnName column.
        /// </summary>
        private string _columnName;
        /// <summary>
        /// Bound controls see additions to this list through BindingList change notifications.
        /// </summary>
        private BindingList<string> _values;

        #region Factory Methods
        /// <summary>
        /// Building a list reads the database at once, so the shared connection must already be
        /// usable.
        /// </summary>
        public SelfPopulatedList(string columnName)
        {
            _columnName = columnName;
            LoadValues();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Load Previously saved values from the database to the dropdown list
        /// </summary>
        private void LoadValues()
        {
            _values = new BindingList<string>();
            using (SqlCeCommand cmd = new SqlCeCommand())
            {
                cmd.Connection = Database.IrisPdaConnection;
                // TableDirect opens the table itself through an index rather than running a query.
                cmd.CommandType = CommandType.TableDirect;
                cmd.CommandText = "SelfPopList_CF";

                // set IndexName and Range on the Command object explicitly
                cmd.IndexName = "SelfPopList_CF_I1";
                // The range and index together limit the rows read to those whose indexed key
                // equals this list's column name.
                cmd.SetRange(DbRangeOptions.Match, new object[] { _columnName },null);

                // Execute a result set and match the data based on the column name
                // Read the data one by one
                using (SqlCeResultSet rs = cmd.ExecuteResultSet(ResultSetOptions.Scrollable))
                {
                    // If no row has this column name, the seek fails and the list stays empty.
                    if (rs.Seek(DbSeekOptions.FirstEqual, new object[] { _columnName }))
                    {
                        int fieldOrdinal = rs.GetOrdinal("DropdownValue");
                        while (rs.Read())
                        {
                            _values.Add(rs.GetValue(fieldOrdinal).ToString());
                        }
                    }
                }
            }
        }
        #endregion


        /// <summary>
        /// Returns true only when the value was new and was stored; empty or already-present values
        /// return false and change nothing. A null value throws on its Length before anything is
        /// touched.
        /// </summary>
        public bool CheckNewValue(string newValue)
        {
            if (newValue.Length == 0)
                return false;
            // IndexOf uses string equality, so "Pot" and "pot" count as different values.
            if (_values.IndexOf(newValue) != -1)
                return false;
            // The value goes into the bound list before the row is written.
            _values.Add(newValue);

            using (SqlCeCommand cmd = new SqlCeCommand())
            {
                cmd.Connection = Database.IrisPdaConnection;
                cmd.CommandType = CommandType.TableDirect;
                cmd.CommandText = "SelfPopList_CF";
                // The result set must be updatable so that a new record can be inserted into it.
                using (SqlCeResultSet rs = cmd.ExecuteResultSet(ResultSetOptions.Updatable | ResultSetOptions.Scrollable))
                {
                    //edit two columns in result set
                    SqlCeUpdatableRecord record = rs.CreateRecord();
                    record.SetString(rs.GetOrdinal("ColumnName"), _columnName);
                    record.SetString(rs.GetOrdinal("DropdownValue"), newValue);
                    // Only the two named columns are set on the new row.
                    rs.Insert(record);
                }
            }
            return true;
        }

        public string ColumnName
        {
            get { return _columnName; }
        }

        /// <summary>
        /// Returns the same list instance each time, so a control bound to it keeps receiving
        /// values added later.
        /// </summary>
        public BindingList<string> Values
        {
            get { return _values; }
        }
    }
    #endregion
}
