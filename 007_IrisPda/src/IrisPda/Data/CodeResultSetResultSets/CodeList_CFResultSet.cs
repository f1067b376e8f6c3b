/*
 * Exposes the CodeList_CF table as a typed, updatable, scrollable result set that opens its own
 * connection when constructed and disposes it along with itself. Constructors set the options and
 * connection string and then call Open, which fills this instance with the whole table through
 * TableDirect. Typed properties read and write the current row's columns by name. A small helper
 * class also tells design time from run time, which decides the connection string.
 */
namespace IrisPda.Data.CodeResultSetResultSets {
    using System.Data;
    using System.Data.SqlServerCe;

    public class CodeList_CFResultSet : System.Data.SqlServerCe.SqlCeResultSet {
        private SqlCeConnection sqlCeConnection = null;

        private ResultSetOptions resultSetOptions;
        private bool disposed = false;
        private string resultSetConnectionString = null;

        /// <summary>
        /// Picks a fixed database path when the designer check succeeds; otherwise it uses
        /// IrisPda.sdf beside the executing assembly.
        /// </summary>
        public CodeList_CFResultSet() {
            this.resultSetOptions = ResultSetOptions.Updatable |
                                        ResultSetOptions.Insensitive|
                                        ResultSetOptions.Scrollable;
            if (CodeResultSetUtil.DesignerUtil.IsDesignTime()) {
                resultSetConnectionString = "Data Source=C:\\src.NET\\IrisCF3\\Windows\\IrisPda\\Data\\IrisPda.sdf";
            } else {
                resultSetConnectionString = "Data Source =" + System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase) + "\\IrisPda.sdf;";
            }
            Open();
        }

        /// <summary>
        /// Scrolling and editing work only if the options the caller passes include Scrollable and
        /// Updatable.
        /// </summary>
        public CodeList_CFResultSet(string connectionString, ResultSetOptions options) {
            this.resultSetConnectionString = connectionString;
            this.resultSetOptions = options;
            Open();
        }

        public SqlCeConnection Connection {
            get { return sqlCeConnection; }
        }

        public int CodeID {
            get { return (int)base.GetInt32(base.GetOrdinal("CodeID")); }
            set { base.SetInt32(base.GetOrdinal("CodeID"), value); }
        }

        public int CodeListTypeID {
            get { return (int)base.GetInt32(base.GetOrdinal("CodeListTypeID")); }
            set { base.SetInt32(base.GetOrdinal("CodeListTypeID"), value); }
        }

        public string CodeValue {
            get { return base.GetString(base.GetOrdinal("CodeValue")); }
            set { base.SetString(base.GetOrdinal("CodeValue"), value); }
        }

        public string CodeName {
            get { return base.GetString(base.GetOrdinal("CodeName")); }
            set { base.SetString(base.GetOrdinal("CodeName"), value); }
        }

        /// <summary>
        /// The connection is owned by this object: on failure it is disposed and set to null before
        /// rethrowing, and the command is always disposed.
        /// </summary>
        public void Open() {
            SqlCeCommand command = null;
            try {
                sqlCeConnection = new SqlCeConnection(this.resultSetConnectionString);
                sqlCeConnection.Open();
                command = sqlCeConnection.CreateCommand();
                command.CommandText = "CodeList_CF";
                command.CommandType = CommandType.TableDirect;
                command.ExecuteResultSet(resultSetOptions, this);
            } catch {
                if (sqlCeConnection != null) {
                    sqlCeConnection.Dispose();
                    sqlCeConnection = null;
                }
                throw;
            } finally {
                if (command != null) { command.Dispose(); }
            }
        }

        /// <summary>
        /// Any failure reported by ReadAbsolute is discarded.
        /// </summary>
        public void MoveToRow(int Row) {
            base.ReadAbsolute(Row);
        }

        public void DeleteRecord() {
            base.Delete();
        }

        /// <summary>
        /// Writes all four columns exactly as given.
        /// </summary>
        public void AddCodeList_CFRecord(int CodeID, int CodeListTypeID, string CodeValue, string CodeName) {
            SqlCeUpdatableRecord record = base.CreateRecord();
            record["CodeID"] = CodeID;
            record["CodeListTypeID"] = CodeListTypeID;
            record["CodeValue"] = CodeValue;
            record["CodeName"] = CodeName;
            base.Insert(record);
        }

        public void Bind(System.Windows.Forms.BindingSource bindingSource) {
            bindingSource.DataSource = this.ResultSetView;
        }

        /// <summary>
        /// The disposed flag makes repeat calls return at once; base.Dispose always runs through
        /// finally.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (this.disposed) {
                return;
            }

            try {
                if (disposing) {
                    if (this.sqlCeConnection != null) { this.sqlCeConnection.Dispose(); }
                }
                this.disposed = true;
            } finally {
                base.Dispose(disposing);
            }
        }
    }
}
namespace CodeResultSetUtil {
    using System.Reflection;

    /// <summary>
    /// Decides by comparing the public key token at the end of the full name of the assembly that
    /// defines int against fixed values, so the runtime hosting the code decides the answer.
    /// </summary>
    public class DesignerUtil {
        public static bool IsDesignTime() {
            Assembly assembly = typeof(int).Assembly;
            if (assembly != null) {
                // ToUpper makes the comparison ignore case.
                if (assembly.FullName.ToUpper().EndsWith("B77A5C561934E089")) { return true; }     // PublicKeyToken = "B77A5C561934E089"
            }
            return false;
        }

        /// <summary>
        /// Same test against another token; both methods return false when neither token matches.
        /// </summary>
        public static bool IsRunTime() {
            Assembly assembly = typeof(int).Assembly;
            if (assembly != null) {
                if (assembly.FullName.ToUpper().EndsWith("969DB8053D3322AC")) { return true; }     // PublicKeyToken = "969DB8053D3322AC"
            }
            return false;
        }
    }
}
