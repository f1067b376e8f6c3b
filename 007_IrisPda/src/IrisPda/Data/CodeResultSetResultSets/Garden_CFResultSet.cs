/*
 * Exposes the Garden_CF table as a typed, updatable, scrollable result set over a connection it
 * opens on construction and disposes with itself. The constructors store the options and
 * connection string, and Open then fills this instance with the whole table. Properties read and
 * write the current row by column name. Every column except GardenId and GardenName is nullable
 * and has a getter that turns an InvalidCastException into StrongTypingException, paired with
 * Is...Null/Set...Null methods. AddGarden_CFRecord inserts complete rows.
 */
namespace IrisPda.Data.CodeResultSetResultSets {
    using System;
    using System.Data;
    using System.Data.SqlServerCe;
    using System.Reflection;

    /// <summary>
    /// Inherits from SqlCeResultSet so that ExecuteResultSet fills this instance directly.
    /// </summary>
    public class Garden_CFResultSet : System.Data.SqlServerCe.SqlCeResultSet {

        private ResultSetOptions resultSetOptions;
        private bool disposed = false;
        private string resultSetConnectionString = null;
        /// <summary>
        /// Set only by Open(); this object owns it and disposes it.
        /// </summary>
        private SqlCeConnection sqlCeConnection = null;

        /// <summary>
        /// Uses the design-time check from CodeResultSetUtil.DesignerUtil, shared with
        /// CodeList_CFResultSet, to choose between a fixed path and IrisPda.sdf beside the
        /// executing assembly.
        /// </summary>
        public Garden_CFResultSet() {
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
        /// The caller's options decide whether MoveToRow, the setters, Insert and Delete can work.
        /// </summary>
        public Garden_CFResultSet(string connectionString, ResultSetOptions options) {
            this.resultSetConnectionString = connectionString;
            this.resultSetOptions = options;
            Open();
        }

        /// <summary>
        /// Null if Open failed.
        /// </summary>
        public SqlCeConnection Connection {
            get { return sqlCeConnection; }
        }

        /// <summary>
        /// GardenId and GardenName have no try/catch, so read exceptions reach the caller
        /// unchanged.
        /// </summary>
        public int GardenId {
            get { return (int)base.GetInt32(base.GetOrdinal("GardenId")); }
            set { base.SetInt32(base.GetOrdinal("GardenId"), value); }
        }

        /// <summary>
        /// A failed cast on the read is rethrown as StrongTypingException wrapping the original;
        /// check IsGardenCodeNull first.
        /// </summary>
        public string GardenCode {
            get {
                try {
                    return ((string)(base.GetString(base.GetOrdinal("GardenCode"))));
                } catch (InvalidCastException e) {
                    throw new System.Data.StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set { base.SetString(base.GetOrdinal("GardenCode"), value); }
        }

        public string GardenName {
            get { return base.GetString(base.GetOrdinal("GardenName")); }
            set { base.SetString(base.GetOrdinal("GardenName"), value); }
        }

        public string GardenName2 {
            get {
                try {
                    return ((string)(base.GetString(base.GetOrdinal("GardenName2"))));
                } catch (InvalidCastException e) {
                    throw new System.Data.StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set { base.SetString(base.GetOrdinal("GardenName2"), value); }
        }

        public string GeoRefSystem {
            get {
                try {
                    return ((string)(base.GetString(base.GetOrdinal("GeoRefSystem"))));
                } catch (InvalidCastException e) {
                    throw new System.Data.StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set { base.SetString(base.GetOrdinal("GeoRefSystem"), value); }
        }

        /// <summary>
        /// Returns int, so a NULL cannot come back as a value; test IsAccNoTypeNull before reading.
        /// </summary>
        public int AccNoType {
            get {
                try {
                    return ((int)(base.GetInt32(base.GetOrdinal("AccNoType"))));
                } catch (InvalidCastException e) {
                    throw new System.Data.StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set { base.SetInt32(base.GetOrdinal("AccNoType"), value); }
        }

        public string AccFormat {
            get {
                try {
                    return ((string)(base.GetString(base.GetOrdinal("AccFormat"))));
                } catch (InvalidCastException e) {
                    throw new System.Data.StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set { base.SetString(base.GetOrdinal("AccFormat"), value); }
        }

        public string ModInit {
            get {
                try {
                    return ((string)(base.GetString(base.GetOrdinal("ModInit"))));
                } catch (InvalidCastException e) {
                    throw new System.Data.StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set { base.SetString(base.GetOrdinal("ModInit"), value); }
        }

        /// <summary>
        /// DateTime is a value type, so a NULL ModDate surfaces only as the wrapped exception;
        /// IsModDateNull avoids it.
        /// </summary>
        public System.DateTime ModDate {
            get {
                try {
                    return ((System.DateTime)(base.GetDateTime(base.GetOrdinal("ModDate"))));
                } catch (InvalidCastException e) {
                    throw new System.Data.StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set { base.SetDateTime(base.GetOrdinal("ModDate"), value); }
        }

        public int GardenMapID {
            get {
                try {
                    return ((int)(base.GetInt32(base.GetOrdinal("GardenMapID"))));
                } catch (InvalidCastException e) {
                    throw new System.Data.StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set { base.SetInt32(base.GetOrdinal("GardenMapID"), value); }
        }

        /// <summary>
        /// Opens a new owned connection and loads the whole Garden_CF table with TableDirect. On
        /// failure it disposes the connection and nulls the field before rethrowing, and it always
        /// disposes the command.
        /// </summary>
        public void Open() {
            SqlCeCommand command = null;
            try {
                sqlCeConnection = new SqlCeConnection(this.resultSetConnectionString);
                sqlCeConnection.Open();
                command = sqlCeConnection.CreateCommand();
                command.CommandText = "Garden_CF";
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
        /// The result of ReadAbsolute is dropped, so a bad Row is not reported here.
        /// </summary>
        public void MoveToRow(int Row) {
            base.ReadAbsolute(Row);
        }

        public void DeleteRecord() {
            base.Delete();
        }

        /// <summary>
        /// The null pairs act on the current row; Set writes DBNull.Value, after which the matching
        /// getter throws until a value is set.
        /// </summary>
        public bool IsGardenCodeNull() {
            return base.IsDBNull(base.GetOrdinal("GardenCode"));
        }
        public void SetGardenCodeNull() {
            base.SetValue(base.GetOrdinal("GardenCode"), System.DBNull.Value);
        }

        public bool IsGardenName2Null() {
            return base.IsDBNull(base.GetOrdinal("GardenName2"));
        }
        public void SetGardenName2Null() {
            base.SetValue(base.GetOrdinal("GardenName2"), System.DBNull.Value);
        }

        public bool IsGeoRefSystemNull() {
            return base.IsDBNull(base.GetOrdinal("GeoRefSystem"));
        }
        public void SetGeoRefSystemNull() {
            base.SetValue(base.GetOrdinal("GeoRefSystem"), System.DBNull.Value);
        }

        public bool IsAccNoTypeNull() {
            return base.IsDBNull(base.GetOrdinal("AccNoType"));
        }
        public void SetAccNoTypeNull() {
            base.SetValue(base.GetOrdinal("AccNoType"), System.DBNull.Value);
        }

        public bool IsAccFormatNull() {
            return base.IsDBNull(base.GetOrdinal("AccFormat"));
        }
        public void SetAccFormatNull() {
            base.SetValue(base.GetOrdinal("AccFormat"), System.DBNull.Value);
        }

        public bool IsModInitNull() {
            return base.IsDBNull(base.GetOrdinal("ModInit"));
        }
        public void SetModInitNull() {
            base.SetValue(base.GetOrdinal("ModInit"), System.DBNull.Value);
        }

        public bool IsModDateNull() {
            return base.IsDBNull(base.GetOrdinal("ModDate"));
        }
        public void SetModDateNull() {
            base.SetValue(base.GetOrdinal("ModDate"), System.DBNull.Value);
        }

        public bool IsGardenMapIDNull() {
            return base.IsDBNull(base.GetOrdinal("GardenMapID"));
        }
        public void SetGardenMapIDNull() {
            base.SetValue(base.GetOrdinal("GardenMapID"), System.DBNull.Value);
        }

        /// <summary>
        /// Assigns all ten columns as passed. AccNoType, ModDate and GardenMapID are value types
        /// here, so this overload cannot write NULL to them.
        /// </summary>
        public void AddGarden_CFRecord(int GardenId, string GardenCode, string GardenName, string GardenName2, string GeoRefSystem, int AccNoType, string AccFormat, string ModInit, DateTime ModDate, int GardenMapID) {
            SqlCeUpdatableRecord record = base.CreateRecord();
            record["GardenId"] = GardenId;
            record["GardenCode"] = GardenCode;
            record["GardenName"] = GardenName;
            record["GardenName2"] = GardenName2;
            record["GeoRefSystem"] = GeoRefSystem;
            record["AccNoType"] = AccNoType;
            record["AccFormat"] = AccFormat;
            record["ModInit"] = ModInit;
            record["ModDate"] = ModDate;
            record["GardenMapID"] = GardenMapID;
            base.Insert(record);
        }

        /// <summary>
        /// Hands ResultSetView to the BindingSource, so bound controls work directly on this set.
        /// </summary>
        public void Bind(System.Windows.Forms.BindingSource bindingSource) {
            bindingSource.DataSource = this.ResultSetView;
        }

        /// <summary>
        /// Repeat calls return at once. The owned connection is disposed only when disposing is
        /// true, and base.Dispose runs in finally.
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
