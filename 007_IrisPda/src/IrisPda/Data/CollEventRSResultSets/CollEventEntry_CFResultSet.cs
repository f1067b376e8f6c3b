/*
 * A strongly typed, scrollable and updatable SqlCe result set over the CollEventEntry_CF table,
 * opened in TableDirect mode so the rows come straight from the table without a SQL query. The
 * parameterless and two-argument constructors go through the public Open, which creates a private
 * connection that this object owns and later disposes. The eventID constructor instead reads
 * through a caller's connection, using the CollEventEntry_I1 index to keep only the rows of one
 * event, and never stores that connection. Typed properties read and write columns of the current
 * row, with Is...Null/Set...Null pairs for the nullable columns. New rows get negative IDs from
 * GetNextEventEntryID, which reads the lowest stored ID once through the shared Database
 * connection and then counts down in a static field.
 */
namespace IrisPda.Data.CollEventRSResultSets {
    using System;
    using System.IO;
    using System.Data;
    using System.Windows.Forms;
    using System.Data.SqlServerCe;
    
    
    /// <summary>
    ///Represents a strongly-typed serializable SqlCeResultSet 
    ///</summary>
    public class CollEventEntry_CFResultSet : System.Data.SqlServerCe.SqlCeResultSet {
        
        /// <summary>
        /// Flags handed to ExecuteResultSet by the public Open; the parameterless constructor sets
        /// Sensitive, Scrollable and Updatable, and the two-argument constructor takes whatever the
        /// caller passes.
        /// </summary>
        private System.Data.SqlServerCe.ResultSetOptions resultSetOptions;
        
        /// <summary>
        /// Set once Dispose has run, so a second Dispose call returns at once without disposing the
        /// connection or calling base.Dispose again.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Connection string read by the public Open; it stays null on the eventID path, which
        /// never calls that Open.
        /// </summary>
        private string resultSetConnectionString = null;
        /// <summary>
        /// Connection created by the public Open and owned by this result set; it stays null when
        /// the eventID constructor is used, so Connection returns null and Dispose has nothing to
        /// close.
        /// </summary>
        private SqlCeConnection sqlCeConnection = null;
        
        /// <summary>
        ///Initializes a new instance of the CollEventEntry_CFResultSet class for a connectionstring based on the stored connectionstring
        ///</summary>    
        public CollEventEntry_CFResultSet() {
            // Scrollable is needed by ReadFirst and ReadAbsolute in MoveToEventEntryId and
            // MoveToRow, and Updatable by Insert, Delete and the property setters.
            resultSetOptions = ResultSetOptions.Sensitive;
            resultSetOptions |= ResultSetOptions.Scrollable;
            resultSetOptions |= ResultSetOptions.Updatable;
            
            // At design time the file is taken from a fixed development path instead of from the
            // running assembly's folder.
            if (CollEventRSUtil.DesignerUtil.IsDesignTime()) {
                resultSetConnectionString = "Data Source=" + @"C:\src.NET\IrisCF3\Windows\IrisPda\Data\IrisPda.sdf";
            }
            else {
                // The database file is looked for in the directory of the executing assembly's
                // CodeBase. This opens a separate connection from the one Database.Connect keeps,
                // although both point at a file named IrisPda.sdf.
                resultSetConnectionString = "Data Source =" + Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase) + "\\IrisPda.sdf;";
            }

            // Opens the connection and fills this object with the table's rows; any failure
            // propagates out of the constructor.
            Open();
        }
        
        /// <summary>
        ///Initializes a new instance of the CollEventEntry_CFResultSet class for a connectionstring based on the provided connectionstring and options
        ///</summary>
        public CollEventEntry_CFResultSet(string connectionString, System.Data.SqlServerCe.ResultSetOptions options) {
            // The caller's options are used as given, so a result set opened without Updatable
            // will reject the setters and Insert.
            resultSetConnectionString = connectionString;
            resultSetOptions = options;
            Open();
        }

        /// <summary>
        /// Gets the Connection
        /// </summary>
        public SqlCeConnection Connection {
            // Null for result sets built with the eventID constructor, because only the public
            // Open assigns this field.
            get {
                return this.sqlCeConnection;
            }
        }

        /// <summary>
        /// Every typed property looks up the column ordinal by name on each access and reads or
        /// writes the current row, so the cursor must sit on a row first. For example, after
        /// ReadFirst or MoveToEventEntryId has returned true.
        /// </summary>
        public int EventEntryID {
            get {
                return this.GetInt32(this.GetOrdinal("EventEntryID"));
            }
            set {
                this.SetInt32(this.GetOrdinal("EventEntryID"), value);
            }
        }

        public int EventID {
            get {
                return this.GetInt32(this.GetOrdinal("EventID"));
            }
            set {
                this.SetInt32(this.GetOrdinal("EventID"), value);
            }
        }

        public int EntryKind {
            get {
                return this.GetInt32(this.GetOrdinal("EntryKind"));
            }
            set {
                this.SetInt32(this.GetOrdinal("EntryKind"), value);
            }
        }

        /// <summary>
        /// Columns read without a try/catch, such as this one and RegInit to ModDate, let any
        /// exception from the read reach the caller unwrapped.
        /// </summary>
        public string EntryName {
            get {
                return this.GetString(this.GetOrdinal("EntryName"));
            }
            set {
                this.SetString(this.GetOrdinal("EntryName"), value);
            }
        }

        /// <summary>
        /// For the nullable columns, an InvalidCastException from the read is rethrown as
        /// StrongTypingException. Callers can test IsObjectIDNull first to avoid it.
        /// </summary>
        public int ObjectID {
            get {
                try {
                    return this.GetInt32(this.GetOrdinal("ObjectID"));
                }
                catch (System.InvalidCastException e) {
                    throw new System.Data.StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set {
                this.SetInt32(this.GetOrdinal("ObjectID"), value);
            }
        }

        public int ItemID {
            get {
                try {
                    return this.GetInt32(this.GetOrdinal("ItemID"));
                }
                catch (System.InvalidCastException e) {
                    throw new System.Data.StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set {
                this.SetInt32(this.GetOrdinal("ItemID"), value);
            }
        }

        public int TaxonID {
            get {
                try {
                    return this.GetInt32(this.GetOrdinal("TaxonID"));
                }
                catch (System.InvalidCastException e) {
                    throw new System.Data.StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set {
                this.SetInt32(this.GetOrdinal("TaxonID"), value);
            }
        }

        public int PlaceID {
            get {
                try {
                    return this.GetInt32(this.GetOrdinal("PlaceID"));
                }
                catch (System.InvalidCastException e) {
                    throw new System.Data.StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set {
                this.SetInt32(this.GetOrdinal("PlaceID"), value);
            }
        }

        public int EntryStatus {
            get {
                try {
                    return this.GetInt32(this.GetOrdinal("EntryStatus"));
                }
                catch (System.InvalidCastException e) {
                    throw new System.Data.StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set {
                this.SetInt32(this.GetOrdinal("EntryStatus"), value);
            }
        }

        /// <summary>
        /// The status date is held as text, not as a DateTime, so its format is whatever the caller
        /// wrote.
        /// </summary>
        public string EntryStatusDate {
            get {
                try {
                    return this.GetString(this.GetOrdinal("EntryStatusDate"));
                }
                catch (System.InvalidCastException e) {
                    throw new System.Data.StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set {
                this.SetString(this.GetOrdinal("EntryStatusDate"), value);
            }
        }

        public string EntryInfo1 {
            get {
                try {
                    return this.GetString(this.GetOrdinal("EntryInfo1"));
                }
                catch (System.InvalidCastException e) {
                    throw new System.Data.StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set {
                this.SetString(this.GetOrdinal("EntryInfo1"), value);
            }
        }

        public string EntryInfo2 {
            get {
                try {
                    return this.GetString(this.GetOrdinal("EntryInfo2"));
                }
                catch (System.InvalidCastException e) {
                    throw new System.Data.StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set {
                this.SetString(this.GetOrdinal("EntryInfo2"), value);
            }
        }

        public string Comment {
            get {
                try {
                    return this.GetString(this.GetOrdinal("Comment"));
                }
                catch (System.InvalidCastException e) {
                    throw new System.Data.StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set {
                this.SetString(this.GetOrdinal("Comment"), value);
            }
        }

        /// <summary>
        /// Read and written as Int16, so the column must be a smallint for GetInt16 and SetInt16 to
        /// match.
        /// </summary>
        public short Sortseq {
            get {
                try {
                    return this.GetInt16(this.GetOrdinal("Sortseq"));
                }
                catch (System.InvalidCastException e) {
                    throw new System.Data.StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set {
                this.SetInt16(this.GetOrdinal("Sortseq"), value);
            }
        }

        public short UpdateKind {
            get {
                try {
                    return this.GetInt16(this.GetOrdinal("UpdateKind"));
                }
                catch (System.InvalidCastException e) {
                    throw new System.Data.StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set {
                this.SetInt16(this.GetOrdinal("UpdateKind"), value);
            }
        }

        public string RegInit {
            get {
                return this.GetString(this.GetOrdinal("RegInit"));
            }
            set {
                this.SetString(this.GetOrdinal("RegInit"), value);
            }
        }

        public System.DateTime RegDate {
            get {
                return this.GetDateTime(this.GetOrdinal("RegDate"));
            }
            set {
                this.SetDateTime(this.GetOrdinal("RegDate"), value);
            }
        }

        public string ModInit {
            get {
                return this.GetString(this.GetOrdinal("ModInit"));
            }
            set {
                this.SetString(this.GetOrdinal("ModInit"), value);
            }
        }

        public System.DateTime ModDate {
            get {
                return this.GetDateTime(this.GetOrdinal("ModDate"));
            }
            set {
                this.SetDateTime(this.GetOrdinal("ModDate"), value);
            }
        }
        
        /// <summary>
        ///Represents the Open method of the CollEventEntry_CFResultSet
        ///</summary>
        public void Open() {
            // Declared outside the try so the finally block can dispose the command whether or not
            // ExecuteResultSet succeeds.
            SqlCeCommand cmd = null;
            try {
                // Each call creates a fresh connection from the stored string and assigns it to
                // the field.
                this.sqlCeConnection = new System.Data.SqlServerCe.SqlCeConnection(this.resultSetConnectionString);
                this.sqlCeConnection.Open();

                cmd = this.sqlCeConnection.CreateCommand();
                cmd.CommandText = "CollEventEntry_CF";
                // With TableDirect, CommandText holds a table name rather than a SQL statement.
                cmd.CommandType = System.Data.CommandType.TableDirect;
                // Passing this as the target makes this object the result set that
                // ExecuteResultSet fills, rather than creating a new one.
                cmd.ExecuteResultSet(this.resultSetOptions, this);
            }
            catch {
                // On failure the half-opened connection is disposed and the field is cleared
                // before the exception is rethrown, so Dispose will not touch it again.
                if (this.sqlCeConnection != null) {
                    this.sqlCeConnection.Dispose();
                    this.sqlCeConnection = null;
                }
                throw;
            }
            finally {
                if ((cmd != null)) {
                    cmd.Dispose();
                }
            }
        }
        
        /// <summary>
        ///Represents the MoveToRow method of the CollEventEntry_CFResultSet
        ///</summary>
        public void MoveToRow(int Row) {
            // Moves to an absolute position, which needs the Scrollable option.
            base.ReadAbsolute(Row);
        }
        
        /// <summary>
        ///Represents the DeleteRecord method of the CollEventEntry_CFResultSet
        ///</summary>
        public void DeleteRecord() {
            // Removes the current row from the table.
            this.Delete();
        }

        /// <summary>
        ///Represents the IsObjectIDNull method of the CollEventEntry_CFResultSet
        ///</summary>
        public bool IsObjectIDNull() {
            // Each Is...Null method checks the current row's column for DBNull. Each matching
            // Set...Null writes DBNull.Value into that column.
            return this.IsDBNull(this.GetOrdinal("ObjectID"));
        }

        /// <summary>
        ///Represents the SetObjectIDNull method of the CollEventEntry_CFResultSet
        ///</summary>
        public void SetObjectIDNull() {
            this.SetValue(this.GetOrdinal("ObjectID"), System.DBNull.Value);
        }

        /// <summary>
        ///Represents the IsItemIDNull method of the CollEventEntry_CFResultSet
        ///</summary>
        public bool IsItemIDNull() {
            return this.IsDBNull(this.GetOrdinal("ItemID"));
        }
        
        /// <summary>
        ///Represents the SetItemIDNull method of the CollEventEntry_CFResultSet
        ///</summary>
        public void SetItemIDNull() {
            this.SetValue(this.GetOrdinal("ItemID"), System.DBNull.Value);
        }
        
        /// <summary>
        ///Represents the IsTaxonIDNull method of the CollEventEntry_CFResultSet
        ///</summary>
        public bool IsTaxonIDNull() {
            return this.IsDBNull(this.GetOrdinal("TaxonID"));
        }
        
        /// <summary>
        ///Represents the SetTaxonIDNull method of the CollEventEntry_CFResultSet
        ///</summary>
        public void SetTaxonIDNull() {
            this.SetValue(this.GetOrdinal("TaxonID"), System.DBNull.Value);
        }
        
        /// <summary>
        ///Represents the IsPlaceIDNull method of the CollEventEntry_CFResultSet
        ///</summary>
        public bool IsPlaceIDNull() {
            return this.IsDBNull(this.GetOrdinal("PlaceID"));
        }
        
        /// <summary>
        ///Represents the SetPlaceIDNull method of the CollEventEntry_CFResultSet
        ///</summary>
        public void SetPlaceIDNull() {
            this.SetValue(this.GetOrdinal("PlaceID"), System.DBNull.Value);
        }
        
        /// <summary>
        ///Represents the IsEntryStatusNull method of the CollEventEntry_CFResultSet
        ///</summary>
        public bool IsEntryStatusNull() {
            return this.IsDBNull(this.GetOrdinal("EntryStatus"));
        }
        
        /// <summary>
        ///Represents the SetEntryStatusNull method of the CollEventEntry_CFResultSet
        ///</summary>
        public void SetEntryStatusNull() {
            this.SetValue(this.GetOrdinal("EntryStatus"), System.DBNull.Value);
        }
        
        /// <summary>
        ///Represents the IsEntryStatusDateNull method of the CollEventEntry_CFResultSet
        ///</summary>
        public bool IsEntryStatusDateNull() {
            return this.IsDBNull(this.GetOrdinal("EntryStatusDate"));
        }
        
        /// <summary>
        ///Represents the SetEntryStatusDateNull method of the CollEventEntry_CFResultSet
        ///</summary>
        public void SetEntryStatusDateNull() {
            this.SetValue(this.GetOrdinal("EntryStatusDate"), System.DBNull.Value);
        }
        
        /// <summary>
        ///Represents the IsEntryInfo1Null method of the CollEventEntry_CFResultSet
        ///</summary>
        public bool IsEntryInfo1Null() {
            return this.IsDBNull(this.GetOrdinal("EntryInfo1"));
        }
        
        /// <summary>
        ///Represents the SetEntryInfo1Null method of the CollEventEntry_CFResultSet
        ///</summary>
        public void SetEntryInfo1Null() {
            this.SetValue(this.GetOrdinal("EntryInfo1"), System.DBNull.Value);
        }
        
        /// <summary>
        ///Represents the IsEntryInfo2Null method of the CollEventEntry_CFResultSet
        ///</summary>
        public bool IsEntryInfo2Null() {
            return this.IsDBNull(this.GetOrdinal("EntryInfo2"));
        }
        
        /// <summary>
        ///Represents the SetEntryInfo2Null method of the CollEventEntry_CFResultSet
        ///</summary>
        public void SetEntryInfo2Null() {
            this.SetValue(this.GetOrdinal("EntryInfo2"), System.DBNull.Value);
        }
        
        /// <summary>
        ///Represents the IsCommentNull method of the CollEventEntry_CFResultSet
        ///</summary>
        public bool IsCommentNull() {
            return this.IsDBNull(this.GetOrdinal("Comment"));
        }
        
        /// <summary>
        ///Represents the SetCommentNull method of the CollEventEntry_CFResultSet
        ///</summary>
        public void SetCommentNull() {
            this.SetValue(this.GetOrdinal("Comment"), System.DBNull.Value);
        }
        
        /// <summary>
        ///Represents the IsSortseqNull method of the CollEventEntry_CFResultSet
        ///</summary>
        public bool IsSortseqNull() {
            return this.IsDBNull(this.GetOrdinal("Sortseq"));
        }

        /// <summary>
        ///Represents the SetSortseqNull method of the CollEventEntry_CFResultSet
        ///</summary>
        public void SetSortseqNull() {
            this.SetValue(this.GetOrdinal("Sortseq"), System.DBNull.Value);
        }
        
        /// <summary>
        ///Represents the IsUpdateKindNull method of the CollEventEntry_CFResultSet
        ///</summary>
        public bool IsUpdateKindNull() {
            return this.IsDBNull(this.GetOrdinal("UpdateKind"));
        }
        
        /// <summary>
        ///Represents the SetUpdateKindNull method of the CollEventEntry_CFResultSet
        ///</summary>
        public void SetUpdateKindNull() {
            this.SetValue(this.GetOrdinal("UpdateKind"), System.DBNull.Value);
        }
        
        /// <summary>
        ///Represents the AddCollEventEntry_CFRecord method of the CollEventEntry_CFResultSet
        ///</summary>
        public void AddCollEventEntry_CFRecord(int EventEntryID, int EventID, int EntryKind, string EntryName, int ObjectID, int ItemID, int TaxonID, int PlaceID, int EntryStatus, string EntryStatusDate, string EntryInfo1, string EntryInfo2, string Comment, short Sortseq, short UpdateKind, string RegInit, System.DateTime RegDate, string ModInit, System.DateTime ModDate) {
            // CreateRecord yields a record shaped like this table. Every column is then given a
            // value, so nullable columns such as ObjectID are stored as the ints passed and never
            // as null. Insert writes the new row through this result set.
            SqlCeUpdatableRecord record = this.CreateRecord();
            record["EventEntryID"] = EventEntryID;
            record["EventID"] = EventID;
            record["EntryKind"] = EntryKind;
            record["EntryName"] = EntryName;
            record["ObjectID"] = ObjectID;
            record["ItemID"] = ItemID;
            record["TaxonID"] = TaxonID;
            record["PlaceID"] = PlaceID;
            record["EntryStatus"] = EntryStatus;
            record["EntryStatusDate"] = EntryStatusDate;
            record["EntryInfo1"] = EntryInfo1;
            record["EntryInfo2"] = EntryInfo2;
            record["Comment"] = Comment;
            record["Sortseq"] = Sortseq;
            record["UpdateKind"] = UpdateKind;
            record["RegInit"] = RegInit;
            record["RegDate"] = RegDate;
            record["ModInit"] = ModInit;
            record["ModDate"] = ModDate;
            this.Insert(record);
        }

        /// <summary>
        /// Points the BindingSource at ResultSetView, so bound controls show and edit the rows of
        /// this open result set.
        /// </summary>
        public void Bind(BindingSource bindingSource) {
            bindingSource.DataSource = base.ResultSetView;
        }

        protected override void Dispose(bool disposing) {
            if (this.disposed) {
                return;
            }
            try {
                if (disposing) {
                    // Only the connection this object created in the public Open is disposed. A
                    // connection passed to the eventID constructor is left open for its owner.
                    if ((this.sqlCeConnection != null))
                        this.sqlCeConnection.Dispose();
                }
                // Marked disposed before base.Dispose runs in the finally block. Base cleanup
                // therefore still happens even if disposing the connection throws.
                this.disposed = true;
            }
            finally {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Static counter shared by every instance. A value of 0 or more means it has not yet been
        /// seeded from the database; after the first call it stays negative, so later calls just
        /// decrement it.
        /// </summary>
        static int m_NextEventEntryID = 0;

        /// <summary>
        /// Reads rows through the caller's connection without storing it, so the caller must keep
        /// that connection open for as long as this result set is used.
        /// </summary>
        private void Open(int eventID, SqlCeConnection _connection) {
            using (SqlCeCommand cmd = _connection.CreateCommand()) {
                cmd.CommandText = "CollEventEntry_CF";
                cmd.CommandType = System.Data.CommandType.TableDirect;
                // An index name is needed before SetRange. The one-element values array is matched
                // against the index's key, and Match with a null end key limits the rows to that
                // one key.
                cmd.IndexName = "CollEventEntry_I1";

                object[] values = new object[] { eventID };
                cmd.SetRange(System.Data.SqlServerCe.DbRangeOptions.Match, values, null);

                // The options are fixed here as Scrollable, Updatable and Sensitive, whatever the
                // other constructors would use.
                cmd.ExecuteResultSet(System.Data.SqlServerCe.ResultSetOptions.Scrollable | System.Data.SqlServerCe.ResultSetOptions.Updatable | System.Data.SqlServerCe.ResultSetOptions.Sensitive, this);
            }
        }
        
        /// <summary>Open table adapter with event ID parameter</summary>
        ///<param name="eventID">Event ID param</param>
        ///<param name="_connection">The SqlCeDatabase connection</param> 
        public CollEventEntry_CFResultSet(int eventID, SqlCeConnection _connection) {
            // Unlike the other constructors, this never creates a connection of its own.
            this.Open(eventID, _connection);
        }

        /// <summary>
        /// Search the records to match an event entry ID
        /// </summary>
        /// <param name="_eventEntryID">event entry id</param>
        /// <returns>True if eventEntryID matches the EventEntryID column value</returns>
        public bool MoveToEventEntryId(int _eventEntryID)
        {
            // A linear scan from the first row that stops on the first match, leaving the cursor
            // on that row. For example, with IDs 5, -1 and 7, searching for -1 reads two rows and
            // returns true. A miss reads every row and leaves the cursor past the end.
            for (bool success = this.ReadFirst(); success; success = this.Read())
            {
                if (_eventEntryID == EventEntryID) return true;
            }
            return false;
        }

        /// <summary>
        /// Get value for next event Entry ID for a locally created EventEntry
        /// NOTE: This implementation chooses unique declining negative numbers for new entries, starting below the lowest value stored in the database.
        /// </summary>
        public static int GetNextEventEntryID()
        {
            // Queries the table only while the counter is unseeded, on the first call in the
            // process.
            if (m_NextEventEntryID >= 0)
            {
                // Uses the shared Database connection, which Database.IrisPdaConnection opens on
                // demand, rather than any result set's own connection.
                using (SqlCeCommand cmd = Database.IrisPdaConnection.CreateCommand())
                {
                    cmd.CommandText = "SELECT MIN(EventEntryID) FROM CollEventEntry_CF";
                    cmd.CommandType = System.Data.CommandType.Text;

                    // A forward-only, read-only result. MIN yields one row, whose value is DBNull
                    // when the table is empty.
                    SqlCeResultSet rs = cmd.ExecuteResultSet(System.Data.SqlServerCe.ResultSetOptions.None);
                    rs.Read();
                    // An empty table seeds the counter at 0.
                    if (rs.IsDBNull(0)) m_NextEventEntryID = 0;
                    else m_NextEventEntryID = (int)rs[0];
                    // A positive minimum is clamped to 0, so new IDs start at -1 below any
                    // server-assigned positive IDs. For example, a minimum of 12 gives -1, a
                    // minimum of -4 gives -5, and an empty table gives -1.
                    if (m_NextEventEntryID > 0) m_NextEventEntryID = 0;
                    rs.Dispose();
                }
            }
            // Decremented before returning, so the value returned is always below both the seed
            // and every earlier value.
            --m_NextEventEntryID;
            return m_NextEventEntryID; 
        }

        /// <summary>
        /// Add new record from scratch as it were
        /// </summary>
        public void AddNewCollEventEntry_CFRecord(int EventEntryID, int EventID, int EntryKind, string EntryName, int? ObjectID, int? ItemID, int? TaxonID, int? PlaceID, int? EntryStatus, string EntryStatusDate, string EntryInfo1, string EntryInfo2, string Comment, short UpdateKind, string RegInit, System.DateTime RegDate, string ModInit, System.DateTime ModDate) {
            // Unlike AddCollEventEntry_CFRecord, this takes nullable ints for the optional IDs and
            // never sets Sortseq.
            SqlCeUpdatableRecord record = this.CreateRecord();
            record["EventEntryID"] = EventEntryID;
            record["EventID"] = EventID;
            record["EntryKind"] = EntryKind;
            record["EntryName"] = EntryName;
            record["ObjectID"] = ObjectID;
            record["ItemID"] = ItemID;
            record["TaxonID"] = TaxonID;
            record["PlaceID"] = PlaceID;
            record["EntryStatus"] = EntryStatus;
            record["EntryStatusDate"] = EntryStatusDate;
            // Empty strings leave EntryInfo1, EntryInfo2 and Comment unset on the record instead
            // of storing "". A null argument throws NullReferenceException at .Length, so callers
            // must pass "" for no text.
            if (EntryInfo1.Length > 0) record["EntryInfo1"] = EntryInfo1;
            if (EntryInfo2.Length > 0) record["EntryInfo2"] = EntryInfo2;
            if (Comment.Length > 0) record["Comment"] = Comment;
            record["UpdateKind"] = UpdateKind;
            record["RegInit"] = RegInit;
            record["RegDate"] = RegDate;
            record["ModInit"] = ModInit;
            record["ModDate"] = ModDate;
            // Insert adds the row through this result set, which must have been opened with
            // Updatable.
            this.Insert(record);
        }
    }
    
}
