/*
 * Wraps the CultPlace_CF table of the local SQL Server Compact database as a result set with one
 * typed property per column. A constructor chooses the connection string and options, then calls
 * Open. Open creates a connection that this object owns and fills the result set straight from the
 * table. Dispose later releases that connection. The typed properties read and write whichever row
 * the cursor is on, so a caller first positions it with Read, MoveToRow or a bound BindingSource.
 * AddCultPlace_CFRecord and DeleteRecord change the table through the same cursor.
 */
namespace IrisPda.Data.CodeResultSetResultSets {
    using System;
    using System.Data;
    using System.Data.SqlServerCe;
    using System.Windows.Forms;
    
    public class CultPlace_CFResultSet : SqlCeResultSet {

        /// <summary>
        /// Flags handed to ExecuteResultSet. They decide whether the cursor can scroll, which
        /// MoveToRow needs, and whether rows can be changed, which the setters, inserts and deletes
        /// need.
        /// </summary>
        private ResultSetOptions resultSetOptions;
        private bool disposed = false;
        private string resultSetConnectionString = null;
        private SqlCeConnection sqlCeConnection = null;

        /// <summary>
        /// Uses fixed options that allow updating and scrolling and see underlying changes, builds
        /// a connection string to IrisPda.sdf, and opens at once, so the object can be read as soon
        /// as construction returns.
        /// </summary>
        public CultPlace_CFResultSet() {
            resultSetOptions = ResultSetOptions.Updatable |
                               ResultSetOptions.Scrollable |
                               ResultSetOptions.Sensitive;

            // When IsDesignTime reports true, a fixed absolute path is used. Otherwise the file is
            // looked for beside the running assembly: for an assembly directory of \App the string
            // becomes "Data Source =\App\IrisPda.sdf;".
            if (CodeResultSetUtil.DesignerUtil.IsDesignTime()) {
                resultSetConnectionString = @"Data Source=C:\src.NET\IrisCF3\Windows\IrisPda\Data\IrisPda.sdf";
            } else {
                resultSetConnectionString = @"Data Source =" + System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase) + "\\IrisPda.sdf;";
            }

            Open();
        }

        /// <summary>
        /// Opens at once with the caller's string and flags. Leaving out Scrollable or Updatable
        /// makes MoveToRow or the changing members fail.
        /// </summary>
        public CultPlace_CFResultSet(string connectionString, ResultSetOptions options) {
            resultSetConnectionString = connectionString;
            resultSetOptions = options;
            Open();
        }

        /// <summary>
        /// The connection created by Open and disposed by Dispose; it is null after a failed Open.
        /// </summary>
        public SqlCeConnection Connection {
            get { return this.sqlCeConnection; }
        }


        /// <summary>
        /// Each accessor looks its column up by name with GetOrdinal on every call and works on the
        /// current row. A setter changes that row in the result set, and SqlCeResultSet.Update
        /// writes the change back.
        /// </summary>
        public  int PlaceId {
            get {
                return this.GetInt32(this.GetOrdinal("PlaceId"));
            }
            set {
                this.SetInt32(this.GetOrdinal("PlaceId"), value);
            }
        }
        
        /// <summary>
        /// This is the one column that has the null helpers below. An InvalidCastException from
        /// GetInt32 is rethrown as StrongTypingException with the original as the inner exception,
        /// so check IsPlaceIdAboveNull first.
        /// </summary>
        public  int PlaceIdAbove {
            get {
                try {
                    return this.GetInt32(this.GetOrdinal("PlaceIdAbove"));
                }
                catch (InvalidCastException e) {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set {
                this.SetInt32(this.GetOrdinal("PlaceIdAbove"), value);
            }
        }
        
        public  string PlaceCode {
            get {
                return this.GetString(this.GetOrdinal("PlaceCode"));
            }
            set {
                this.SetString(this.GetOrdinal("PlaceCode"), value);
            }
        }
        
        public  string PlaceName {
            get {
                return this.GetString(this.GetOrdinal("PlaceName"));
            }
            set {
                this.SetString(this.GetOrdinal("PlaceName"), value);
            }
        }
        
        public  string PlaceCodeTree {
            get {
                return this.GetString(this.GetOrdinal("PlaceCodeTree"));
            }
            set {
                this.SetString(this.GetOrdinal("PlaceCodeTree"), value);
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
        /// Creates a new connection on each call, opens it, and lets ExecuteResultSet fill this
        /// object with every row of the table. TableDirect means the command text is a table name,
        /// not SQL.
        /// </summary>
        public void Open() {
            SqlCeCommand selectCommand = null;
            try {
                this.sqlCeConnection = new SqlCeConnection(this.resultSetConnectionString);
                this.sqlCeConnection.Open();
                selectCommand = this.sqlCeConnection.CreateCommand();
                selectCommand.CommandText = "CultPlace_CF";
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
                // The command has done its work once it has filled this object, so it is disposed
                // on success and failure alike.
                if (selectCommand != null) {
                    selectCommand.Dispose();
                }
            }
        }


        /// <summary>
        /// Moves through ReadAbsolute, which needs the Scrollable option; the typed properties then
        /// read the row reached.
        /// </summary>
        public void MoveToRow(int Row) {
            this.ReadAbsolute(Row);
        }
        
        /// <summary>
        /// Removes the row under the cursor; needs the Updatable option.
        /// </summary>
        public void DeleteRecord() {
            this.Delete();
        }
        
        public  bool IsPlaceIdAboveNull() {
            return this.IsDBNull(this.GetOrdinal("PlaceIdAbove"));
        }

        /// <summary>
        /// Writes DBNull into PlaceIdAbove of the current row. The setter and AddCultPlace_CFRecord
        /// both take a plain int, so this is the only way here to clear the column.
        /// </summary>
        public  void SetPlaceIdAboveNull() {
            this.SetValue(this.GetOrdinal("PlaceIdAbove"), DBNull.Value);
        }

        /// <summary>
        /// CreateRecord gives an empty record shaped like the table. Every column is filled by name
        /// and the record is inserted through this result set.
        /// </summary>
        public void AddCultPlace_CFRecord(int PlaceId, int PlaceIdAbove, string PlaceCode, string PlaceName, string PlaceCodeTree, DateTime ModDate) {
            SqlCeUpdatableRecord rec = this.CreateRecord();
            rec["PlaceId"] = PlaceId;
            rec["PlaceIdAbove"] = PlaceIdAbove;
            rec["PlaceCode"] = PlaceCode;
            rec["PlaceName"] = PlaceName;
            rec["PlaceCodeTree"] = PlaceCodeTree;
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
        /// A second call returns at once because of the disposed flag. The connection is released
        /// only when disposing is true, and base.Dispose runs in the finally block even if
        /// releasing it throws.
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
