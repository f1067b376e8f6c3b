/*
 * Wraps the UserAccount_CF table in a typed SQL Server Compact result set, with properties for
 * UserInit, UserName, UserPwd, RoleId and ModDate on the current row. Each constructor picks a
 * connection string and flags and calls Open. Open fills the result set from the table over a
 * connection that this object owns, and first releases any earlier connection. Rows are
 * positioned, added, deleted and bound through the same result set, and Dispose closes the
 * connection.
 */
namespace IrisPda.Data.CodeResultSetResultSets {
    using System;
    using System.Data;
    using System.Data.SqlServerCe;
    using System.Windows.Forms;
    
    public class UserAccount_CFResultSet : SqlCeResultSet {

        /// <summary>
        /// Sent to ExecuteResultSet in Open. Without Scrollable, MoveToRow fails; without
        /// Updatable, the setters, AddUserAccount_CFRecord and DeleteRecord fail.
        /// </summary>
        private ResultSetOptions resultSetOptions;
        private bool disposed = false;
        private string resultSetConnectionString = null;
        private SqlCeConnection sqlCeConnection = null;

        /// <summary>
        /// Opens with default flags before the constructor returns.
        /// </summary>
        public UserAccount_CFResultSet() {
            resultSetOptions = ResultSetOptions.Updatable |
                               ResultSetOptions.Scrollable |
                               ResultSetOptions.Sensitive;

            // IsDesignTime chooses a fixed absolute path; otherwise IrisPda.sdf is expected in the
            // directory of the executing assembly.
            if (CodeResultSetUtil.DesignerUtil.IsDesignTime()) {
                resultSetConnectionString = @"Data Source=C:\src.NET\IrisCF3\Windows\IrisPda\Data\IrisPda.sdf";
            } else {
                resultSetConnectionString = @"Data Source =" + System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase) + "\\IrisPda.sdf;";
            }

            Open();
        }

        /// <summary>
        /// The caller's flags replace the defaults; Open runs immediately.
        /// </summary>
        public UserAccount_CFResultSet(string connectionString, ResultSetOptions options) {
            resultSetConnectionString = connectionString;
            resultSetOptions = options;
            Open();
        }

        /// <summary>
        /// Null after a failed Open, otherwise the connection that Open created most recently.
        /// </summary>
        public SqlCeConnection Connection {
            get { return this.sqlCeConnection; }
        }


        /// <summary>
        /// GetOrdinal resolves the column name on every access, and the value belongs to the
        /// current row.
        /// </summary>
        public  string UserInit {
            get {
                return this.GetString(this.GetOrdinal("UserInit"));
            }
            set {
                this.SetString(this.GetOrdinal("UserInit"), value);
            }
        }
        
        public  string UserName {
            get {
                return this.GetString(this.GetOrdinal("UserName"));
            }
            set {
                this.SetString(this.GetOrdinal("UserName"), value);
            }
        }
        
        /// <summary>
        /// Read and written as a plain string column of the current row, like the others.
        /// </summary>
        public  string UserPwd {
            get {
                return this.GetString(this.GetOrdinal("UserPwd"));
            }
            set {
                this.SetString(this.GetOrdinal("UserPwd"), value);
            }
        }
        
        /// <summary>
        /// An int column; a DBNull value here reaches the caller as whatever GetInt32 throws.
        /// </summary>
        public  int RoleId {
            get {
                return this.GetInt32(this.GetOrdinal("RoleId"));
            }
            set {
                this.SetInt32(this.GetOrdinal("RoleId"), value);
            }
        }
        
        public  DateTime ModDate {
            get {
                return this.GetDateTime(this.GetOrdinal("ModDate"));
            }
            set {
                this.SetDateTime(this.GetOrdinal("ModDate"), value);
            }
        }
        
        
        /// <summary>
        /// Can be called again to reload the table over a fresh connection.
        /// </summary>
        public void Open() {
            SqlCeCommand selectCommand = null;
            // Any earlier connection is disposed and the field is cleared before the try block. If
            // creating the new connection then fails, the field is already null.
            if (this.sqlCeConnection != null) {
                this.sqlCeConnection.Dispose();
                this.sqlCeConnection = null;
            }
            try {
                this.sqlCeConnection = new SqlCeConnection(this.resultSetConnectionString);
                this.sqlCeConnection.Open();
                selectCommand = this.sqlCeConnection.CreateCommand();
                selectCommand.CommandText = "UserAccount_CF";
                selectCommand.CommandType = System.Data.CommandType.TableDirect;
                selectCommand.ExecuteResultSet(this.resultSetOptions, this);
            }
            catch {
                if (this.sqlCeConnection != null) {
                    this.sqlCeConnection.Dispose();
                    this.sqlCeConnection = null;
                }
                throw;
            }
            finally {
                // The command is released once it has filled this object, whether or not that
                // succeeded.
                if (selectCommand != null) {
                    selectCommand.Dispose();
                }
            }
        }


        /// <summary>
        /// Requires Scrollable for ReadAbsolute.
        /// </summary>
        public void MoveToRow(int Row) {
            this.ReadAbsolute(Row);
        }
        
        public void DeleteRecord() {
            this.Delete();
        }
        
        /// <summary>
        /// Creates a record with the table's columns, sets all five by name and inserts it through
        /// the result set.
        /// </summary>
        public void AddUserAccount_CFRecord(string UserInit, string UserName, string UserPwd, int RoleId, DateTime ModDate) {
            SqlCeUpdatableRecord rec = this.CreateRecord();
            rec["UserInit"] = UserInit;
            rec["UserName"] = UserName;
            rec["UserPwd"] = UserPwd;
            rec["RoleId"] = RoleId;
            rec["ModDate"] = ModDate;
            this.Insert(rec);
        }

        /// <summary>
        /// <para>Binds this object's resultset to the given binding source.</para>
        /// </summary>
        public void Bind(BindingSource bindingSource) {
            bindingSource.DataSource = this.ResultSetView;
        }

        /// <summary>
        /// Returns at once after the first call. base.Dispose runs in the finally block even if
        /// releasing the connection throws.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposed) {
                return;
            }

            try {
                if (disposing) {
                    if (this.sqlCeConnection != null) this.sqlCeConnection.Dispose();
                }
                disposed = true;
            }
            finally {
                base.Dispose(disposing);
            }
        }
    }
}
