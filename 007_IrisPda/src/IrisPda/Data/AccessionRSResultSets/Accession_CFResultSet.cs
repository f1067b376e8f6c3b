/*
 * Exposes the Accession_CF table of a SQL Server Compact database as a typed, scrollable,
 * updatable result set, and adds static helpers that query the shared
 * IrisPda.Data.Database.IrisPdaConnection. An instance is filled in one of two ways. It either
 * reads the whole table through a connection it creates and later disposes, or reads only the rows
 * whose primary key matches one AccId, through a connection the caller supplies and keeps. Typed
 * properties read and write columns of the current row by name, Is...Null/Set...Null pairs handle
 * the nullable columns, and two Add overloads insert rows. The static helpers hand out negative
 * placeholder ids and numbers below any existing minimum, and test whether a year/number pair is
 * already taken.
 */
namespace IrisPda.Data.AccessionRSResultSets {
    using System;
    using System.Data;
    using System.Data.SqlServerCe;
    using System.Reflection;

    /// <summary>
    /// Derives from SqlCeResultSet so that ExecuteResultSet can fill this very instance; the object
    /// is then both the cursor and the accessor for the current row.
    /// </summary>
    public class Accession_CFResultSet : System.Data.SqlServerCe.SqlCeResultSet {

        /// <summary>
        /// Read only by the parameterless Open(); the AccId constructor path ignores it and passes
        /// fixed options.
        /// </summary>
        private ResultSetOptions resultSetOptions;
        /// <summary>
        /// Set once Dispose has run, so that repeated Dispose calls do nothing.
        /// </summary>
        private bool disposed = false;
        private string resultSetConnectionString = null;
        /// <summary>
        /// Assigned only by Open(), which means this object owns it and disposes it; it stays null
        /// when the AccId constructor is used.
        /// </summary>
        private SqlCeConnection sqlCeConnection = null;

        /// <summary>
        /// Uses TableDirect on the Accession_CF_PK index with a Match range, so only rows whose key
        /// equals AccId enter the set; for AccId 42 that is the row keyed 42, or nothing. The
        /// command is disposed when the using block ends, while the set keeps reading through the
        /// caller's connection.
        /// </summary>
        private void Open(int AccId, SqlCeConnection _connection) {
               using (SqlCeCommand command = _connection.CreateCommand())   {
                    command.CommandText = "Accession_CF";
                    command.CommandType = CommandType.TableDirect;
                    command.IndexName = "Accession_CF_PK";
                    // Match takes its values in index column order; a single value is given here,
                    // for the key column.
                    object[] rangeValues = { AccId }; 
                    command.SetRange(DbRangeOptions.Match, rangeValues, null);
                    command.ExecuteResultSet(ResultSetOptions.Scrollable |
                        ResultSetOptions.Insensitive |
                        ResultSetOptions.Updatable, this);
               }
        }
        /// <summary>
        /// Static, so one counter is shared by every instance and every call. A value of 0 means it
        /// has not been seeded from the table; once negative, later calls only decrement it.
        /// </summary>
        private static int m_NextAccID = 0;   // Next Available AccId

        /// <summary>
        /// On the first call, while the counter is still 0 or above, it reads MIN(AccId), clamps a
        /// positive minimum to 0 and decrements. Example: ids 3 and 7 give min 3, clamped to 0, so
        /// it returns -1, then -2 and -3 with no further query. A min of -5 returns -6. Rows added
        /// by other code after seeding are not seen.
        /// </summary>
        public static int GetNextAccID()  // Returnerar nästa Ackesson-ID
        {
            // kolla bara DB om inte någon autonummer satts (m_NextAccId är 0)
            if (m_NextAccID >= 0)
            {
                using (SqlCeCommand command = IrisPda.Data.Database.IrisPdaConnection.CreateCommand())
                {
                    command.CommandText = "SELECT MIN(AccId) FROM Accession_CF";
                    command.CommandType = CommandType.Text;
                    // MIN without GROUP BY yields exactly one row, holding NULL when the table is
                    // empty, so the result of Read is not checked.
                    SqlCeResultSet rs = command.ExecuteResultSet(ResultSetOptions.None);
                    rs.Read();
                    if (rs.IsDBNull(0))
                        m_NextAccID = 0;
                    else
                        m_NextAccID = (int)rs[0];

                    // Only values at or below zero count, so a table holding only positive ids
                    // starts the sequence at -1.
                    if (m_NextAccID > 0)
                        m_NextAccID = 0;
                    rs.Dispose();
                }
            }
            m_NextAccID--;
            return m_NextAccID;
        }

        /// <summary>
        /// Unlike GetNextAccID, it queries on every call and caches nothing, so two calls with no
        /// insert between them return the same value. Example: min AccNo 12 gives 0 and then -1;
        /// min -1 gives -2; an empty table gives -1.
        /// </summary>
        public static int GetNextAccNo()  // Returnerar nästa Ackesson-nr att använda
        {
            int AccNo = 0;

            using (SqlCeCommand command = IrisPda.Data.Database.IrisPdaConnection.CreateCommand())
            {
                command.CommandText = String.Format(@"SELECT MIN(AccNo) FROM Accession_CF");
                command.CommandType = CommandType.Text;
                SqlCeResultSet rs = command.ExecuteResultSet(ResultSetOptions.None);
                // Both a missing row and a NULL minimum fall back to 0, which becomes -1 after the
                // decrement.
                if (!rs.Read())
                    AccNo = 0;
                else if (rs.IsDBNull(0))
                    AccNo = 0;
                else
                    AccNo = (int)rs[0];
                if (AccNo > 0)
                    AccNo = 0;
                rs.Dispose();
            }
            AccNo--;
            return AccNo;
        }

        /// <summary>
        /// Returns true when the first matching row has a non-null AccId. A null year is sent as an
        /// empty string, so it matches rows whose AccYear is empty, not rows where it is NULL. The
        /// values go in as parameters rather than into the SQL text.
        /// </summary>
        public static bool AccYearNoInUse(string _AccYear, int _AccNo)
        {
            bool inUse = false;

            using (SqlCeCommand command = IrisPda.Data.Database.IrisPdaConnection.CreateCommand())
            {
                command.CommandText = "SELECT AccId FROM Accession_CF WHERE AccYear = @AccYear AND AccNo = @AccNo";
                command.CommandType = CommandType.Text;
                command.Parameters.AddWithValue("@AccYear", _AccYear ?? string.Empty);
                command.Parameters.AddWithValue("@AccNo", _AccNo);
                command.IndexName = "Accession_CF_I2";
                SqlCeResultSet rs = command.ExecuteResultSet(ResultSetOptions.None);
                if (!rs.Read())
                    inUse = false;
                else if (!rs.IsDBNull(0))
                    inUse = true;
                else
                    inUse = false;
                rs.Dispose();
            }
            return inUse;
        }

        /// <summary>
        /// Scans linearly from the first row and leaves the cursor on the first match. It returns
        /// false for an empty set or when nothing matches, and each step looks up the AccId ordinal
        /// again.
        /// </summary>
        public bool MoveToAccId(int _accid)
        {
            for (bool found = base.ReadFirst(); found; found = this.Read())
            {
                if (_accid == AccId)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Inserts a row with every column. DetDate, DetPerson, DetComment, SpecCount and Comment
        /// are assigned only when they are neither null nor empty; otherwise they keep whatever
        /// CreateRecord gave them. All other values, including the nullable ints, are assigned as
        /// passed.
        /// </summary>
        public void AddAccession_CFRecord(int AccId, int TaxonId, string TaxonName, int GenusId, int FamilyId, string AccIdent, string AccNoFull, string AccYear, int AccNo, int? AccType, int? DetType, int? DetLevel, string DetDate, string DetPerson, string DetComment, int? ProvenanceID, int? PropHistID, string SpecCount, int? MatTypeID, int? SexTypeID, string Comment, System.DateTime RegDate, string RegInit, short UpdateKind, System.DateTime ModDate, string ModInit) {
            SqlCeUpdatableRecord record = base.CreateRecord();
            record["AccId"] = AccId;
            record["TaxonId"] = TaxonId;
            record["TaxonName"] = TaxonName;
            record["GenusId"] = GenusId;
            record["FamilyId"] = FamilyId;
            record["AccIdent"] = AccIdent;
            record["AccNoFull"] = AccNoFull;
            record["AccYear"] = AccYear;
            record["AccNo"] = AccNo;
            record["AccType"] = AccType;
            record["DetType"] = DetType;
            record["DetLevel"] = DetLevel;
            if (!string.IsNullOrEmpty(DetDate)) record["DetDate"] = DetDate;
            if (!string.IsNullOrEmpty(DetPerson)) record["DetPerson"] = DetPerson;
            if (!string.IsNullOrEmpty(DetComment)) record["DetComment"] = DetComment;
            record["ProvenanceID"] = ProvenanceID;
            record["PropHistID"] = PropHistID;
            if (!string.IsNullOrEmpty(SpecCount)) record["SpecCount"] = SpecCount;
            record["MatTypeID"] = MatTypeID;
            record["SexTypeID"] = SexTypeID;
            if (!string.IsNullOrEmpty(Comment)) record["Comment"] = Comment;
            record["RegDate"] = RegDate;
            record["RegInit"] = RegInit;
            record["UpdateKind"] = UpdateKind;
            record["ModDate"] = ModDate;
            record["ModInit"] = ModInit;
            base.Insert(record);
        }

        /// <summary>
        /// Takes the key-filtered path through a connection the caller supplies. The set reads
        /// through that connection, so it must stay open while the set is in use. Since
        /// sqlCeConnection stays null, Connection returns null and Dispose leaves the caller's
        /// connection open.
        /// </summary>
        public Accession_CFResultSet(int AccId, SqlCeConnection _connection) {
            Open(AccId, _connection);
        }

        /// <summary>
        /// Uses Updatable, Insensitive and Scrollable, so that positioning, setters and inserts all
        /// work. At design time it takes a fixed connection string; otherwise it points at
        /// IrisPda.sdf in the directory of the executing assembly.
        /// </summary>
        public Accession_CFResultSet() {
            this.resultSetOptions = ResultSetOptions.Updatable |
                                        ResultSetOptions.Insensitive|
                                        ResultSetOptions.Scrollable;
            if (AccessionRSUtil.DesignerUtil.IsDesignTime()) {
                resultSetConnectionString = "Data Source=C:\\src.NET\\IrisCF3\\Windows\\IrisPda\\Data\\IrisPda.sdf";
            } else {
                // GetDirectoryName removes the assembly file name from CodeBase, leaving the
                // folder that IrisPda.sdf is appended to.
                resultSetConnectionString = "Data Source =" + System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase) + "\\IrisPda.sdf;";
            }
            Open();
        }

        /// <summary>
        /// Here the caller chooses the options: MoveToRow and MoveToAccId need Scrollable, and the
        /// setters, Insert and Delete need Updatable.
        /// </summary>
        public Accession_CFResultSet(string connectionString, ResultSetOptions options) {
            this.resultSetConnectionString = connectionString;
            this.resultSetOptions = options;
            Open();
        }

        /// <summary>
        /// Returns null after the AccId constructor or a failed Open, because only Open() assigns
        /// the field.
        /// </summary>
        public SqlCeConnection Connection {
            get { return sqlCeConnection; }
        }

        /// <summary>
        /// Getters without try/catch, like this one, look up the ordinal on each access and let any
        /// read exception pass through unchanged.
        /// </summary>
        public int AccId {
            get { return (int)base.GetInt32(base.GetOrdinal("AccId")); }
            set { base.SetInt32(base.GetOrdinal("AccId"), value); }
        }

        public int TaxonId {
            get { return (int)base.GetInt32(base.GetOrdinal("TaxonId")); }
            set { base.SetInt32(base.GetOrdinal("TaxonId"), value); }
        }

        public string TaxonName {
            get { return base.GetString(base.GetOrdinal("TaxonName")); }
            set { base.SetString(base.GetOrdinal("TaxonName"), value); }
        }

        public int GenusId {
            get { return (int)base.GetInt32(base.GetOrdinal("GenusId")); }
            set { base.SetInt32(base.GetOrdinal("GenusId"), value); }
        }

        public int FamilyId {
            get { return (int)base.GetInt32(base.GetOrdinal("FamilyId")); }
            set { base.SetInt32(base.GetOrdinal("FamilyId"), value); }
        }
        
        public string AccYear {
            get { return base.GetString(base.GetOrdinal("AccYear")); }
            set { base.SetString(base.GetOrdinal("AccYear"), value); }
        }

        public int AccNo {
            get { return (int)base.GetInt32(base.GetOrdinal("AccNo")); }
            set { base.SetInt32(base.GetOrdinal("AccNo"), value); }
        }

        /// <summary>
        /// An InvalidCastException from the read is rethrown as StrongTypingException with the
        /// original as inner exception; call IsAccIdentNull first to avoid it. AccNoFull, AccType,
        /// DetType, DetLevel, UpdateKind and DetDate follow the same pattern.
        /// </summary>
        public string AccIdent {
            get {
                try {
                    return (string)(base.GetString(base.GetOrdinal("AccIdent")));
                } catch (InvalidCastException e) {
                    throw new System.Data.StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set { base.SetString(base.GetOrdinal("AccIdent"), value); }
        }

        public string AccNoFull {
            get {
                try {
                    return (string)(base.GetString(base.GetOrdinal("AccNoFull")));
                } catch (InvalidCastException e) {
                    throw new System.Data.StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set { base.SetString(base.GetOrdinal("AccNoFull"), value); }
        }

        /// <summary>
        /// Returns a plain int even though the column can hold NULL, as SetAccTypeNull and the int?
        /// insert parameter show.
        /// </summary>
        public int AccType {
            get {
                try {
                    return (int)(base.GetInt32(base.GetOrdinal("AccType")));
                } catch (InvalidCastException e) {
                    throw new System.Data.StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set { base.SetInt32(base.GetOrdinal("AccType"), value); }
        }
        public int DetType {
            get {
                try {
                    return (int)(base.GetInt32(base.GetOrdinal("DetType")));
                } catch (InvalidCastException e) {
                    throw new System.Data.StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set { base.SetInt32(base.GetOrdinal("DetType"), value); }
        }

        public int DetLevel {
            get {
                try {
                    return (int)(base.GetInt32(base.GetOrdinal("DetLevel")));
                } catch (InvalidCastException e) {
                    throw new System.Data.StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set { base.SetInt32(base.GetOrdinal("DetLevel"), value); }
        }

        /// <summary>
        /// The column is read and written as Int16, to match the short type of the property.
        /// </summary>
        public short UpdateKind {
            get {
                try {
                    return (short)(base.GetInt16(base.GetOrdinal("UpdateKind")));
                } catch (InvalidCastException e) {
                    throw new System.Data.StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set { base.SetInt16(base.GetOrdinal("UpdateKind"), value); }
        }

        public System.DateTime ModDate {
            get { return base.GetDateTime(base.GetOrdinal("ModDate")); }
            set { base.SetDateTime(base.GetOrdinal("ModDate"), value); }
        }

        public string ModInit {
            get { return base.GetString(base.GetOrdinal("ModInit")); }
            set { base.SetString(base.GetOrdinal("ModInit"), value); }
        }

        public string RegInit {
            get { return base.GetString(base.GetOrdinal("RegInit")); }
            set { base.SetString(base.GetOrdinal("RegInit"), value); }
        }

        public System.DateTime RegDate {
            get { return base.GetDateTime(base.GetOrdinal("RegDate")); }
            set { base.SetDateTime(base.GetOrdinal("RegDate"), value); }
        }

        public string DetDate {
            get {
                try {
                    return (string)(base.GetString(base.GetOrdinal("DetDate")));
                } catch (InvalidCastException e) {
                    throw new System.Data.StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set { base.SetString(base.GetOrdinal("DetDate"), value); }
        }

        /// <summary>
        /// Creates and opens a new connection that this object owns, then fills this instance with
        /// the whole table through TableDirect. On any failure the connection is disposed and the
        /// field reset to null before the exception is rethrown. The command is disposed in every
        /// case, while the set keeps its connection.
        /// </summary>
        public void Open() {
            SqlCeCommand command = null;
            try {
                sqlCeConnection = new SqlCeConnection(this.resultSetConnectionString);
                sqlCeConnection.Open();
                command = sqlCeConnection.CreateCommand();
                command.CommandText = "Accession_CF";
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
        /// The bool that ReadAbsolute returns is discarded, so an out-of-range Row gives no signal
        /// here.
        /// </summary>
        public void MoveToRow(int Row) {
            base.ReadAbsolute(Row);
        }

        public void DeleteRecord() {
            base.Delete();
        }

        /// <summary>
        /// Each Is...Null/Set...Null pair acts on the current row; Set writes DBNull.Value, so the
        /// matching strongly typed getter then throws until a value is set again.
        /// </summary>
        public bool IsAccIdentNull() {
            return base.IsDBNull(base.GetOrdinal("AccIdent"));
        }
        public void SetAccIdentNull() {
            base.SetValue(base.GetOrdinal("AccIdent"), System.DBNull.Value);
        }

        public bool IsAccNoFullNull() {
            return base.IsDBNull(base.GetOrdinal("AccNoFull"));
        }
        public void SetAccNoFullNull() {
            base.SetValue(base.GetOrdinal("AccNoFull"), System.DBNull.Value);
        }

        public bool IsAccTypeNull() {
            return base.IsDBNull(base.GetOrdinal("AccType"));
        }
        public void SetAccTypeNull() {
            base.SetValue(base.GetOrdinal("AccType"), System.DBNull.Value);
        }

        public bool IsDetTypeNull() {
            return base.IsDBNull(base.GetOrdinal("DetType"));
        }
        public void SetDetTypeNull() {
            base.SetValue(base.GetOrdinal("DetType"), System.DBNull.Value);
        }

        public bool IsDetLevelNull() {
            return base.IsDBNull(base.GetOrdinal("DetLevel"));
        }
        public void SetDetLevelNull() {
            base.SetValue(base.GetOrdinal("DetLevel"), System.DBNull.Value);
        }

        public bool IsUpdateKindNull() {
            return base.IsDBNull(base.GetOrdinal("UpdateKind"));
        }
        public void SetUpdateKindNull() {
            base.SetValue(base.GetOrdinal("UpdateKind"), System.DBNull.Value);
        }

        public bool IsDetDateNull() {
            return base.IsDBNull(base.GetOrdinal("DetDate"));
        }
        public void SetDetDateNull() {
            base.SetValue(base.GetOrdinal("DetDate"), System.DBNull.Value);
        }

        /// <summary>
        /// Sets only thirteen columns, so AccYear, AccNo, RegDate and the others keep their
        /// CreateRecord values. Unlike the longer overload, DetDate is assigned even when it is
        /// null or empty, and the type fields take plain ints.
        /// </summary>
        public void AddAccession_CFRecord(int AccId, int TaxonId, string TaxonName, int GenusId, int FamilyId, string AccIdent, int AccType, int DetType, int DetLevel, short UpdateKind, System.DateTime ModDate, string ModInit, string DetDate) {
            SqlCeUpdatableRecord record = base.CreateRecord();
            record["AccId"] = AccId;
            record["TaxonId"] = TaxonId;
            record["TaxonName"] = TaxonName;
            record["GenusId"] = GenusId;
            record["FamilyId"] = FamilyId;
            record["AccIdent"] = AccIdent;
            record["AccType"] = AccType;
            record["DetType"] = DetType;
            record["DetLevel"] = DetLevel;
            record["UpdateKind"] = UpdateKind;
            record["ModDate"] = ModDate;
            record["ModInit"] = ModInit;
            record["DetDate"] = DetDate;
            base.Insert(record);
        }

        /// <summary>
        /// Points the BindingSource at ResultSetView, so bound controls read and edit the rows
        /// through this set.
        /// </summary>
        public void Bind(System.Windows.Forms.BindingSource bindingSource) {
            bindingSource.DataSource = this.ResultSetView;
        }

        /// <summary>
        /// The owned connection is disposed only when disposing is true, not when called from a
        /// finalizer. base.Dispose runs in finally, even if disposing the connection throws.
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
