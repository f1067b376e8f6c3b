/*
 * Provides the Personnel_CF table, with its PersInit and FullName columns, as a typed SQL Server
 * Compact result set. Construction builds a connection string and calls Open, which fills the
 * result set from the table over a connection this object keeps. A repeated Open disposes that
 * connection first. The two properties work on the row under the cursor, and the remaining members
 * add, delete, position and bind rows until Dispose releases the connection.
 */
namespace IrisPda.Data.CodeResultSetResultSets {
    using System.Data;
    using System.Data.SqlServerCe;
    using System.Windows.Forms;
    
    public class Personnel_CFResultSet : SqlCeResultSet {

        /// <summary>
        /// Flags used by ExecuteResultSet; Scrollable is needed by MoveToRow and Updatable by every
        /// changing member.
        /// </summary>
        private ResultSetOptions resultSetOptions;
        private bool disposed = false;
        private string resultSetConnectionString = null;
        private SqlCeConnection sqlCeConnection = null;

        /// <summary>
        /// Opens with default flags before returning, so the constructor throws if the database
        /// cannot be opened.
        /// </summary>
        public Personnel_CFResultSet() {
            resultSetOptions = ResultSetOptions.Updatable |
                               ResultSetOptions.Scrollable |
                               ResultSetOptions.Sensitive;

            // When IsDesignTime is true a fixed path is used; otherwise IrisPda.sdf beside the
            // executing assembly.
            if (CodeResultSetUtil.DesignerUtil.IsDesignTime()) {
                resultSetConnectionString = @"Data Source=C:\src.NET\IrisCF3\Windows\IrisPda\Data\IrisPda.sdf";
            } else {
                resultSetConnectionString = @"Data Source =" + System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase) + "\\IrisPda.sdf;";
            }

            Open();
        }

        /// <summary>
        /// Uses the caller's connection string and flags and opens at once.
        /// </summary>
        public Personnel_CFResultSet(string connectionString, ResultSetOptions options) {
            resultSetConnectionString = connectionString;
            resultSetOptions = options;
            Open();
        }

        /// <summary>
        /// The connection from the latest Open; null if that Open failed.
        /// </summary>
        public SqlCeConnection Connection {
            get { return this.sqlCeConnection; }
        }


        /// <summary>
        /// Both properties resolve their column by name on each call and read or write only the
        /// current row.
        /// </summary>
        public  string PersInit {
            get {
                return this.GetString(this.GetOrdinal("PersInit"));
            }
            set {
                this.SetString(this.GetOrdinal("PersInit"), value);
            }
        }
        
        public  string FullName {
            get {
                return this.GetString(this.GetOrdinal("FullName"));
            }
            set {
                this.SetString(this.GetOrdinal("FullName"), value);
            }
        }
        
        
        /// <summary>
        /// May be called again to reload the table over a new connection.
        /// </summary>
        public void Open() {
            SqlCeCommand selectCommand = null;
            try {
                // Disposes any connection from an earlier Open before replacing it.
                if (this.sqlCeConnection != null) this.sqlCeConnection.Dispose();
                this.sqlCeConnection = new SqlCeConnection(this.resultSetConnectionString);
                this.sqlCeConnection.Open();
                selectCommand = this.sqlCeConnection.CreateCommand();
                selectCommand.CommandText = "Personnel_CF";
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
                // The command is disposed after loading, or after a failure.
                if (selectCommand != null) {
                    selectCommand.Dispose();
                }
            }
        }


        /// <summary>
        /// ReadAbsolute works only when Scrollable was set.
        /// </summary>
        public void MoveToRow(int Row) {
            this.ReadAbsolute(Row);
        }
        
        public void DeleteRecord() {
            this.Delete();
        }
        
        /// <summary>
        /// Sets both columns of a new record by name and inserts it.
        /// </summary>
        public void AddPersonnel_CFRecord(string PersInit, string FullName) {
            SqlCeUpdatableRecord rec = this.CreateRecord();
            rec["PersInit"] = PersInit;
            rec["FullName"] = FullName;
            this.Insert(rec);
        }

        /// <summary>
        /// <para>Binds this object's resultset to the given binding source.</para>
        /// </summary>
        public void Bind(BindingSource bindingSource) {
            bindingSource.DataSource = this.ResultSetView;
        }

        /// <summary>
        /// The disposed flag stops repeat work. base.Dispose runs in the finally block even if
        /// disposing the connection throws.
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
