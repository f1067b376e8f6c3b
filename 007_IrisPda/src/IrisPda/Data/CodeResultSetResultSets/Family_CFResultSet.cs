/*
 * Exposes the Family_CF table as a typed, updatable and scrollable SQL Server Compact result set.
 * Construction builds a connection string and calls Open, which opens a connection owned by this
 * object and fills the result set from the table. FamilyId, Family and ModDate then read or write
 * the row under the cursor. Records are added, deleted or bound to a BindingSource through the
 * same result set until Dispose closes the connection.
 */
namespace IrisPda.Data.CodeResultSetResultSets {
    using System;
    using System.Data;
    using System.Data.SqlServerCe;
    using System.Windows.Forms;
    
    public class Family_CFResultSet : SqlCeResultSet {

        /// <summary>
        /// Passed to ExecuteResultSet in Open; MoveToRow needs Scrollable, and the setters, Add and
        /// Delete need Updatable.
        /// </summary>
        private ResultSetOptions resultSetOptions;
        private bool disposed = false;
        private string resultSetConnectionString = null;
        private SqlCeConnection sqlCeConnection = null;

        /// <summary>
        /// Opens immediately with default flags, so the constructor throws if the database cannot
        /// be opened.
        /// </summary>
        public Family_CFResultSet() {
            resultSetOptions = ResultSetOptions.Updatable |
                               ResultSetOptions.Scrollable |
                               ResultSetOptions.Sensitive;

            // A fixed path is used when IsDesignTime returns true. Otherwise IrisPda.sdf is
            // expected in the directory of the running assembly.
            if (CodeResultSetUtil.DesignerUtil.IsDesignTime()) {
                resultSetConnectionString = @"Data Source=C:\src.NET\IrisCF3\Windows\IrisPda\Data\IrisPda.sdf";
            } else {
                resultSetConnectionString = @"Data Source =" + System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase) + "\\IrisPda.sdf;";
            }

            Open();
        }

        /// <summary>
        /// The caller supplies both the connection string and the flags; Open runs at once.
        /// </summary>
        public Family_CFResultSet(string connectionString, ResultSetOptions options) {
            resultSetConnectionString = connectionString;
            resultSetOptions = options;
            Open();
        }

        /// <summary>
        /// Returns the connection Open created; it is null after a failed Open.
        /// </summary>
        public SqlCeConnection Connection {
            get { return this.sqlCeConnection; }
        }


        /// <summary>
        /// Every accessor calls GetOrdinal by name and works on the row under the cursor. No column
        /// here has a null check, so a null value reaches the caller as whatever GetInt32,
        /// GetString or GetDateTime throws.
        /// </summary>
        public  int FamilyId {
            get {
                return this.GetInt32(this.GetOrdinal("FamilyId"));
            }
            set {
                this.SetInt32(this.GetOrdinal("FamilyId"), value);
            }
        }
        
        public  string Family {
            get {
                return this.GetString(this.GetOrdinal("Family"));
            }
            set {
                this.SetString(this.GetOrdinal("Family"), value);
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
        /// Opens a fresh connection and fills this object with the whole table. TableDirect treats
        /// the command text as a table name.
        /// </summary>
        public void Open() {
            SqlCeCommand selectCommand = null;
            try {
                this.sqlCeConnection = new SqlCeConnection(this.resultSetConnectionString);
                this.sqlCeConnection.Open();
                selectCommand = this.sqlCeConnection.CreateCommand();
                selectCommand.CommandText = "Family_CF";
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
                // The command is disposed once the result set is filled, or after a failure.
                if (selectCommand != null) {
                    selectCommand.Dispose();
                }
            }
        }


        /// <summary>
        /// Moves through ReadAbsolute, which requires Scrollable.
        /// </summary>
        public void MoveToRow(int Row) {
            this.ReadAbsolute(Row);
        }
        
        public void DeleteRecord() {
            this.Delete();
        }
        
        /// <summary>
        /// Builds a record with the table's columns, sets all three by name and inserts it.
        /// </summary>
        public void AddFamily_CFRecord(int FamilyId, string Family, DateTime ModDate) {
            SqlCeUpdatableRecord rec = this.CreateRecord();
            rec["FamilyId"] = FamilyId;
            rec["Family"] = Family;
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
        /// Returns at once if already disposed. The connection is released only when disposing is
        /// true, and base.Dispose always runs.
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
