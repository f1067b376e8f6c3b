/*
 * Six classes each wrap one SQL Server Compact table as a strongly typed, scrollable and updatable
 * result set: Taxon_CF, GardenMap_CF, CultStatus_CF, UserRoleAccess_CF, DetermLevel_CF and
 * UserRole_CF. Every constructor works out a connection string and options, then calls Open. Open
 * opens a private connection and has SqlCeCommand.ExecuteResultSet fill the instance itself with
 * the whole table in TableDirect mode. Callers then position on a row with MoveToRow or Read and
 * use the typed properties to get or set columns of that row. They can also insert rows with the
 * Add…Record method, delete the current row, or bind the set to a BindingSource. Each instance
 * owns its connection until Dispose releases it, so the result set must stay undisposed for as
 * long as anything reads from it or is bound to it.
 */
namespace IrisPda.Data.CodeResultSetResultSets {
    
    #region Taxon_CFResultSet

    /// <summary>
    /// Typed view of the Taxon_CF table; the other five classes below follow the same pattern with
    /// different columns.
    /// </summary>
    public class Taxon_CFResultSet : System.Data.SqlServerCe.SqlCeResultSet{

        /// <summary>
        /// Flags passed to ExecuteResultSet in Open; they must be set before Open runs, which is
        /// why both constructors assign them first.
        /// </summary>
        private System.Data.SqlServerCe.ResultSetOptions resultSetOptions;
        
        /// <summary>
        /// Guards Dispose so a second call returns at once instead of disposing the connection and
        /// base result set again.
        /// </summary>
        private bool disposed = false;
        
        /// <summary>
        /// Read only by Open; each constructor must assign it before calling Open.
        /// </summary>
        private string resultSetConnectionString = null;

        /// <summary>
        /// Connection owned by this result set; it stays open while the set is in use, is set back
        /// to null if Open fails, and is disposed in Dispose.
        /// </summary>
        private System.Data.SqlServerCe.SqlCeConnection sqlCeConnection = null;

        /// <summary>
        /// Default constructor for designer and application use; it builds its own options and
        /// connection string and opens the table immediately, so any database error surfaces as an
        /// exception from the constructor.
        /// </summary>
        public Taxon_CFResultSet() {
            // Scrollable lets MoveToRow jump to any row, Updatable allows the setters, Insert and
            // Delete, and Sensitive lets the set reflect changes made to the table while it is
            // open.
            resultSetOptions = ((System.Data.SqlServerCe.ResultSetOptions)((
            	System.Data.SqlServerCe.ResultSetOptions.Scrollable | 
            	System.Data.SqlServerCe.ResultSetOptions.Updatable
            	|  System.Data.SqlServerCe.ResultSetOptions.Sensitive)));
            
            // At design time a fixed development database path is used, because the assembly
            // location then is not the deployed application folder.
            if ((CodeResultSetUtil.DesignerUtil.IsDesignTime())) {
                resultSetConnectionString = @"Data Source=C:\src.NET\IrisCF3\Windows\IrisPda\Data\IrisPda.sdf";
            } else {
            
                // At run time the database file is expected beside the executing assembly; for an
                // assembly directory of \Program Files\IrisPda this yields "Data Source =\Program
                // Files\IrisPda\IrisPda.sdf;".
                resultSetConnectionString = @"Data Source =" +
                System.IO.Path.GetDirectoryName(
                    System.Reflection.Assembly.GetExecutingAssembly().
                    GetName().CodeBase) + 
                        @"\IrisPda.sdf;";
             }
            
            // Opening here means a constructed instance is already positioned before its first row
            // and ready for Read or MoveToRow.
            this.Open();
        }

        /// <summary>
        /// Lets callers choose another database file or other options, for example a read-only or
        /// non-scrollable set; the options must include Updatable for the setters and Add/Delete
        /// methods to work.
        /// </summary>
        public Taxon_CFResultSet(string connectionString, System.Data.SqlServerCe.ResultSetOptions options) {
            resultSetConnectionString = connectionString;
            resultSetOptions = options;
            this.Open();
        }
        
        /// <summary>
        /// Exposes the live connection so callers can run other commands against the same database;
        /// it is null if Open failed.
        /// </summary>
        public System.Data.SqlServerCe.SqlCeConnection Connection {
            get {
                return this.sqlCeConnection;
            }
        }

        /// <summary>
        /// Every column property looks the column up by name with GetOrdinal on each access and
        /// reads or writes the current row, so a row must be positioned first.
        /// </summary>
        public int TaxonId {
            get {
                return this.GetInt32(this.GetOrdinal("TaxonId"));
            }
            // Setters only change the current row in the result set; the change stays pending
            // until Update is called on it.
            set {
                this.SetInt32(this.GetOrdinal("TaxonId"), value);
            }
        }

        public string TaxonName {
            get {
                return this.GetString(this.GetOrdinal("TaxonName"));
            }
            set {
                this.SetString(this.GetOrdinal("TaxonName"), value);
            }
        }

        public int GenusId {
            get {
                return this.GetInt32(this.GetOrdinal("GenusId"));
            }
            set {
                this.SetInt32(this.GetOrdinal("GenusId"), value);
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
        /// Creates a new connection, opens the table named in CommandText with TableDirect (the
        /// whole table, no SQL query), and passes this as the target so ExecuteResultSet fills this
        /// object rather than returning a new one.
        /// </summary>
        public void Open() {
            System.Data.SqlServerCe.SqlCeCommand cmd = null;
            
            try {
                // The connection is stored in the field before it is opened so the catch block can
                // dispose it if Open or later steps throw.
                sqlCeConnection = new System.Data.SqlServerCe.SqlCeConnection(resultSetConnectionString);
                sqlCeConnection.Open();
                cmd = sqlCeConnection.CreateCommand();
                // With TableDirect the command text is the table name, not a SELECT statement.
                cmd.CommandText = "Taxon_CF";
                cmd.CommandType = System.Data.CommandType.TableDirect;
                // The result set keeps using the connection after this returns, which is why the
                // connection is not disposed here.
                cmd.ExecuteResultSet(resultSetOptions, this);
			} catch {
				// On any failure the connection is released and the field cleared, so Connection
				// returns null and Dispose has nothing to close.
				if (sqlCeConnection != null) {
					sqlCeConnection.Dispose();
					sqlCeConnection = null;
				}
				// A bare throw rethrows the original exception with its stack, so the constructor
				// fails with the real database error.
				throw;
			} finally {
			
                // The command is only needed to start the result set; it is disposed on both the
                // success and failure paths.
                if (cmd != null) {
                    cmd.Dispose();
                }
            }
        }

        /// <summary>
        /// Requires the Scrollable option; the bool from ReadAbsolute is not returned.
        /// </summary>
        public void MoveToRow(int Row) {
            this.ReadAbsolute(Row);
        }

        /// <summary>
        /// Removes the row the result set is currently positioned on, so call it only after a
        /// successful Read or MoveToRow.
        /// </summary>
        public void DeleteRecord() {
            this.Delete();
        }

        /// <summary>
        /// Inserts a new Taxon_CF row built from the arguments; ModDate is stored as given, not
        /// stamped with the current time.
        /// </summary>
        public void AddTaxon_CFRecord(
            int TaxonId,
            string TaxonName,
            int GenusId,
            System.DateTime ModDate) {
            // CreateRecord returns a record shaped like this table's columns, so the names set
            // below must match the table's column names or the assignment throws.
            System.Data.SqlServerCe.SqlCeUpdatableRecord record =
                this.CreateRecord();
            
            record["TaxonId"] = TaxonId;
            
            record["TaxonName"] = TaxonName;
            
            record["GenusId"] = GenusId;
            record["ModDate"] = ModDate;
            
            // Insert writes the record into the table through this result set; columns not set
            // above keep whatever the record had from CreateRecord.
            this.Insert(record);
        }
        
        /// <summary>
        /// Points the BindingSource at the result set's view, so bound controls read and edit the
        /// same open table; the binding breaks once this object is disposed.
        /// </summary>
        public void Bind(System.Windows.Forms.BindingSource bindingSource) {
            bindingSource.DataSource = this.ResultSetView;
        }

        /// <summary>
        /// Standard dispose pattern: managed resources are released only when disposing is true,
        /// and the base result set is always disposed.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Makes Dispose idempotent, so repeated or nested Dispose calls return without
            // touching the connection or the base class again.
            if (this.disposed) {
                return;
            }
            // The connection is disposed before base.Dispose runs.
            try {
                if (disposing) {
                
                    if ((this.sqlCeConnection != null)) {
                            this.sqlCeConnection.Dispose();
                    }
                }

                // Set only after the connection dispose has succeeded; if that throws, the flag
                // stays false, but the finally still disposes the base result set.
                this.disposed = true;
            }
            finally {
                // Runs even if disposing the connection throws, so the base result set is always
                // released.
                base.Dispose(disposing);
            }
        }
    }
    #endregion
    
    #region GardenMap_CFResultSet

    /// <summary>
    /// Typed view of GardenMap_CF; it is opened and disposed the same way as Taxon_CFResultSet but
    /// has more columns, two of which may hold database nulls.
    /// </summary>
    public class GardenMap_CFResultSet : System.Data.SqlServerCe.SqlCeResultSet{

        private System.Data.SqlServerCe.ResultSetOptions resultSetOptions;
        
        private bool disposed = false;
        
        private string resultSetConnectionString = null;

        private System.Data.SqlServerCe.SqlCeConnection sqlCeConnection = null;

        /// <summary>
        /// Same defaults as the Taxon_CF set: scrollable, updatable and sensitive, with the
        /// database file beside the assembly at run time.
        /// </summary>
        public GardenMap_CFResultSet() {
            resultSetOptions = ((System.Data.SqlServerCe.ResultSetOptions)((
            	System.Data.SqlServerCe.ResultSetOptions.Scrollable | 
            	System.Data.SqlServerCe.ResultSetOptions.Updatable
            	|  System.Data.SqlServerCe.ResultSetOptions.Sensitive)));
            
            if ((CodeResultSetUtil.DesignerUtil.IsDesignTime())) {
                resultSetConnectionString = @"Data Source=C:\src.NET\IrisCF3\Windows\IrisPda\Data\IrisPda.sdf";
            } else {
            
                resultSetConnectionString = @"Data Source =" +
                System.IO.Path.GetDirectoryName(
                    System.Reflection.Assembly.GetExecutingAssembly().
                    GetName().CodeBase) + 
                        @"\IrisPda.sdf;";
             }
            
            this.Open();
        }

        public GardenMap_CFResultSet(string connectionString, System.Data.SqlServerCe.ResultSetOptions options) {
            resultSetConnectionString = connectionString;
            resultSetOptions = options;
            this.Open();
        }
        
        public System.Data.SqlServerCe.SqlCeConnection Connection {
            get {
                return this.sqlCeConnection;
            }
        }

        /// <summary>
        /// The map identifier is a string column, unlike the integer ids in the other tables.
        /// </summary>
        public string GardenMapID {
            get {
                return this.GetString(this.GetOrdinal("GardenMapID"));
            }
            set {
                this.SetString(this.GetOrdinal("GardenMapID"), value);
            }
        }

        public int MapType {
            get {
                return this.GetInt32(this.GetOrdinal("MapType"));
            }
            set {
                this.SetInt32(this.GetOrdinal("MapType"), value);
            }
        }

        /// <summary>
        /// GetDouble already returns double, so the cast has no effect; all the coordinate and zoom
        /// columns are read the same way.
        /// </summary>
        public double CenterX {
            get {
                return ((double)(this.GetDouble(this.GetOrdinal("CenterX"))));
            }
            set {
                this.SetDouble(this.GetOrdinal("CenterX"), value);
            }
        }

        public double CenterY {
            get {
                return ((double)(this.GetDouble(this.GetOrdinal("CenterY"))));
            }
            set {
                this.SetDouble(this.GetOrdinal("CenterY"), value);
            }
        }

        public double CenterLatDD {
            get {
                return ((double)(this.GetDouble(this.GetOrdinal("CenterLatDD"))));
            }
            set {
                this.SetDouble(this.GetOrdinal("CenterLatDD"), value);
            }
        }

        public double CenterLongDD {
            get {
                return ((double)(this.GetDouble(this.GetOrdinal("CenterLongDD"))));
            }
            set {
                this.SetDouble(this.GetOrdinal("CenterLongDD"), value);
            }
        }

        public double DefaultZoom {
            get {
                return ((double)(this.GetDouble(this.GetOrdinal("DefaultZoom"))));
            }
            set {
                this.SetDouble(this.GetOrdinal("DefaultZoom"), value);
            }
        }

        public int MarkerTypeItem {
            get {
                return this.GetInt32(this.GetOrdinal("MarkerTypeItem"));
            }
            set {
                this.SetInt32(this.GetOrdinal("MarkerTypeItem"), value);
            }
        }

        public int MarkerTypeLoc {
            get {
                return this.GetInt32(this.GetOrdinal("MarkerTypeLoc"));
            }
            set {
                this.SetInt32(this.GetOrdinal("MarkerTypeLoc"), value);
            }
        }

        public int GeoDatum {
            get {
                return this.GetInt32(this.GetOrdinal("GeoDatum"));
            }
            set {
                this.SetInt32(this.GetOrdinal("GeoDatum"), value);
            }
        }

        public int CoordFormat {
            get {
                return this.GetInt32(this.GetOrdinal("CoordFormat"));
            }
            set {
                this.SetInt32(this.GetOrdinal("CoordFormat"), value);
            }
        }

        public string CoordPrefix {
            get {
                return this.GetString(this.GetOrdinal("CoordPrefix"));
            }
            set {
                this.SetString(this.GetOrdinal("CoordPrefix"), value);
            }
        }

        /// <summary>
        /// Nullable column: check IsModInitNull before reading, because a null value here surfaces
        /// as StrongTypingException instead of a string.
        /// </summary>
        public string ModInit {
            get {
                try {
                    return this.GetString(this.GetOrdinal("ModInit"));
                }
                catch (System.InvalidCastException e) {
                    throw new System.Data.StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set {
                this.SetString(this.GetOrdinal("ModInit"), value);
            }
        }

        /// <summary>
        /// Nullable like ModInit; use IsModDateNull first, since DateTime cannot represent a
        /// database null.
        /// </summary>
        public System.DateTime ModDate {
            get {
                try {
                    return this.GetDateTime(this.GetOrdinal("ModDate"));
                }
                catch (System.InvalidCastException e) {
                    throw new System.Data.StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set {
                this.SetDateTime(this.GetOrdinal("ModDate"), value);
            }
        }

        /// <summary>
        /// Same open sequence as Taxon_CFResultSet.Open, with GardenMap_CF as the table.
        /// </summary>
        public void Open() {
            System.Data.SqlServerCe.SqlCeCommand cmd = null;
            
            try {
                sqlCeConnection = new System.Data.SqlServerCe.SqlCeConnection(resultSetConnectionString);
                sqlCeConnection.Open();
                cmd = sqlCeConnection.CreateCommand();
                cmd.CommandText = "GardenMap_CF";
                cmd.CommandType = System.Data.CommandType.TableDirect;
                cmd.ExecuteResultSet(resultSetOptions, this);
			} catch {
				if (sqlCeConnection != null) {
					sqlCeConnection.Dispose();
					sqlCeConnection = null;
				}
				throw;
			} finally {
			
                if (cmd != null) {
                    cmd.Dispose();
                }
            }
        }

        public void MoveToRow(int Row) {
            this.ReadAbsolute(Row);
        }

        public void DeleteRecord() {
            this.Delete();
        }

        /// <summary>
        /// Returns true when the current row holds DBNull in ModInit; the ModInit getter should
        /// only be used when this is false.
        /// </summary>
        public bool IsModInitNull() {
            return this.IsDBNull(this.GetOrdinal("ModInit"));
        }

        /// <summary>
        /// The typed setter takes a string, so this is how a database null is written into the
        /// current row; like the setters, it needs Update to be stored.
        /// </summary>
        public void SetModInitNull() {
            this.SetValue(this.GetOrdinal("ModInit"), System.DBNull.Value);
        }

        /// <summary>
        /// Check this before reading ModDate, since a null there makes the getter throw.
        /// </summary>
        public bool IsModDateNull() {
            return this.IsDBNull(this.GetOrdinal("ModDate"));
        }

        /// <summary>
        /// Writes DBNull into ModDate on the current row, which the DateTime setter cannot express.
        /// </summary>
        public void SetModDateNull() {
            this.SetValue(this.GetOrdinal("ModDate"), System.DBNull.Value);
        }

        /// <summary>
        /// Inserts a full GardenMap_CF row; all fourteen columns, including the two nullable ones,
        /// are assigned from the arguments.
        /// </summary>
        public void AddGardenMap_CFRecord(
            string GardenMapID,
            int MapType,
            double CenterX,
            double CenterY,
            double CenterLatDD,
            double CenterLongDD,
            double DefaultZoom,
            int MarkerTypeItem,
            int MarkerTypeLoc,
            int GeoDatum,
            int CoordFormat,
            string CoordPrefix,
            string ModInit,
            System.DateTime ModDate) {
            System.Data.SqlServerCe.SqlCeUpdatableRecord record =
                this.CreateRecord();
            
            record["GardenMapID"] = GardenMapID;
            
            record["MapType"] = MapType;
            
            record["CenterX"] = CenterX;
            
            record["CenterY"] = CenterY;
            
            record["CenterLatDD"] = CenterLatDD;
            
            record["CenterLongDD"] = CenterLongDD;
            
            record["DefaultZoom"] = DefaultZoom;
            
            record["MarkerTypeItem"] = MarkerTypeItem;
            
            record["MarkerTypeLoc"] = MarkerTypeLoc;
            
            record["GeoDatum"] = GeoDatum;
            
            record["CoordFormat"] = CoordFormat;
            
            record["CoordPrefix"] = CoordPrefix;
            // Both nullable columns are always given values here.
            record["ModInit"] = ModInit;
            record["ModDate"] = ModDate;
            
            this.Insert(record);
        }
        
        /// <summary>
        /// Same binding as the Taxon_CF set; bound controls edit GardenMap_CF through this open
        /// result set.
        /// </summary>
        public void Bind(System.Windows.Forms.BindingSource bindingSource) {
            bindingSource.DataSource = this.ResultSetView;
        }

        /// <summary>
        /// Same guarded dispose sequence as Taxon_CFResultSet: connection first, then the base
        /// result set in a finally.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (this.disposed) {
                return;
            }
            try {
                if (disposing) {
                
                    if ((this.sqlCeConnection != null)) {
                            this.sqlCeConnection.Dispose();
                    }
                }

                this.disposed = true;
            }
            finally {
                base.Dispose(disposing);
            }
        }
    }
    #endregion
    
    #region CultStatus_CFResultSet

    /// <summary>
    /// Typed view of CultStatus_CF, with a boolean flag and a short sort key beside the id, name
    /// and date.
    /// </summary>
    public class CultStatus_CFResultSet : System.Data.SqlServerCe.SqlCeResultSet{

        private System.Data.SqlServerCe.ResultSetOptions resultSetOptions;
        
        private bool disposed = false;
        
        private string resultSetConnectionString = null;

        private System.Data.SqlServerCe.SqlCeConnection sqlCeConnection = null;

        /// <summary>
        /// Uses the same options and database location as the other default constructors.
        /// </summary>
        public CultStatus_CFResultSet() {
            resultSetOptions = ((System.Data.SqlServerCe.ResultSetOptions)((
            	System.Data.SqlServerCe.ResultSetOptions.Scrollable | 
            	System.Data.SqlServerCe.ResultSetOptions.Updatable
            	|  System.Data.SqlServerCe.ResultSetOptions.Sensitive)));
            
            if ((CodeResultSetUtil.DesignerUtil.IsDesignTime())) {
                resultSetConnectionString = @"Data Source=C:\src.NET\IrisCF3\Windows\IrisPda\Data\IrisPda.sdf";
            } else {
            
                resultSetConnectionString = @"Data Source =" +
                System.IO.Path.GetDirectoryName(
                    System.Reflection.Assembly.GetExecutingAssembly().
                    GetName().CodeBase) + 
                        @"\IrisPda.sdf;";
             }
            
            this.Open();
        }

        public CultStatus_CFResultSet(string connectionString, System.Data.SqlServerCe.ResultSetOptions options) {
            resultSetConnectionString = connectionString;
            resultSetOptions = options;
            this.Open();
        }
        
        public System.Data.SqlServerCe.SqlCeConnection Connection {
            get {
                return this.sqlCeConnection;
            }
        }

        public int CultStatusId {
            get {
                return this.GetInt32(this.GetOrdinal("CultStatusId"));
            }
            set {
                this.SetInt32(this.GetOrdinal("CultStatusId"), value);
            }
        }

        public string CultStatusName {
            get {
                return this.GetString(this.GetOrdinal("CultStatusName"));
            }
            set {
                this.SetString(this.GetOrdinal("CultStatusName"), value);
            }
        }

        /// <summary>
        /// Read with GetBoolean, so the column must hold a bit value; a null makes the read throw,
        /// since no null check is provided.
        /// </summary>
        public bool CultActive {
            get {
                return this.GetBoolean(this.GetOrdinal("CultActive"));
            }
            set {
                this.SetBoolean(this.GetOrdinal("CultActive"), value);
            }
        }

        /// <summary>
        /// Read and written as a 16-bit value, so values outside -32768..32767 cannot be stored
        /// through this property.
        /// </summary>
        public short Sortseq {
            get {
                return this.GetInt16(this.GetOrdinal("Sortseq"));
            }
            set {
                this.SetInt16(this.GetOrdinal("Sortseq"), value);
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

        public void Open() {
            System.Data.SqlServerCe.SqlCeCommand cmd = null;
            
            try {
                sqlCeConnection = new System.Data.SqlServerCe.SqlCeConnection(resultSetConnectionString);
                sqlCeConnection.Open();
                cmd = sqlCeConnection.CreateCommand();
                // Opens the CultStatus_CF table directly, following the same try/catch/finally
                // sequence as the other Open methods.
                cmd.CommandText = "CultStatus_CF";
                cmd.CommandType = System.Data.CommandType.TableDirect;
                cmd.ExecuteResultSet(resultSetOptions, this);
			} catch {
				if (sqlCeConnection != null) {
					sqlCeConnection.Dispose();
					sqlCeConnection = null;
				}
				throw;
			} finally {
			
                if (cmd != null) {
                    cmd.Dispose();
                }
            }
        }

        public void MoveToRow(int Row) {
            this.ReadAbsolute(Row);
        }

        public void DeleteRecord() {
            this.Delete();
        }

        /// <summary>
        /// Inserts a CultStatus_CF row; the caller supplies the id, so it must not clash with an
        /// existing row if the table requires unique ids.
        /// </summary>
        public void AddCultStatus_CFRecord(
            int CultStatusId,
            string CultStatusName,
            bool CultActive,
            short Sortseq,
            System.DateTime ModDate) {
            System.Data.SqlServerCe.SqlCeUpdatableRecord record =
                this.CreateRecord();
            
            record["CultStatusId"] = CultStatusId;
            record["CultStatusName"] = CultStatusName;
            
            record["CultActive"] = CultActive;
            
            // Sortseq is already short here, so it is stored without conversion.
            record["Sortseq"] = Sortseq;
            record["ModDate"] = ModDate;
            
            this.Insert(record);
        }
        
        /// <summary>
        /// Binds the CultStatus_CF view for display or editing.
        /// </summary>
        public void Bind(System.Windows.Forms.BindingSource bindingSource) {
            bindingSource.DataSource = this.ResultSetView;
        }

        /// <summary>
        /// Same guarded dispose sequence as the other result sets.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (this.disposed) {
                return;
            }
            try {
                if (disposing) {
                
                    if ((this.sqlCeConnection != null)) {
                            this.sqlCeConnection.Dispose();
                    }
                }

                this.disposed = true;
            }
            finally {
                base.Dispose(disposing);
            }
        }
    }
    #endregion
    
    #region UserRoleAccess_CFResultSet

    /// <summary>
    /// Typed view of UserRoleAccess_CF, linking a PersInit value to a RoleID with an optional
    /// validity range and an access level.
    /// </summary>
    public class UserRoleAccess_CFResultSet : System.Data.SqlServerCe.SqlCeResultSet{

        private System.Data.SqlServerCe.ResultSetOptions resultSetOptions;
        
        private bool disposed = false;
        
        private string resultSetConnectionString = null;

        private System.Data.SqlServerCe.SqlCeConnection sqlCeConnection = null;

        /// <summary>
        /// Opens the same database file as the other default constructors, with the same options.
        /// </summary>
        public UserRoleAccess_CFResultSet() {
            resultSetOptions = ((System.Data.SqlServerCe.ResultSetOptions)((
            	System.Data.SqlServerCe.ResultSetOptions.Scrollable | 
            	System.Data.SqlServerCe.ResultSetOptions.Updatable
            	|  System.Data.SqlServerCe.ResultSetOptions.Sensitive)));
            
            if ((CodeResultSetUtil.DesignerUtil.IsDesignTime())) {
                resultSetConnectionString = @"Data Source=C:\src.NET\IrisCF3\Windows\IrisPda\Data\IrisPda.sdf";
            } else {
            
                resultSetConnectionString = @"Data Source =" +
                System.IO.Path.GetDirectoryName(
                    System.Reflection.Assembly.GetExecutingAssembly().
                    GetName().CodeBase) + 
                        @"\IrisPda.sdf;";
             }
            
            this.Open();
        }

        public UserRoleAccess_CFResultSet(string connectionString, System.Data.SqlServerCe.ResultSetOptions options) {
            resultSetConnectionString = connectionString;
            resultSetOptions = options;
            this.Open();
        }
        
        public System.Data.SqlServerCe.SqlCeConnection Connection {
            get {
                return this.sqlCeConnection;
            }
        }

        public int UserRoleId {
            get {
                return this.GetInt32(this.GetOrdinal("UserRoleId"));
            }
            set {
                this.SetInt32(this.GetOrdinal("UserRoleId"), value);
            }
        }

        public string PersInit {
            get {
                return this.GetString(this.GetOrdinal("PersInit"));
            }
            set {
                this.SetString(this.GetOrdinal("PersInit"), value);
            }
        }

        public int RoleID {
            get {
                return this.GetInt32(this.GetOrdinal("RoleID"));
            }
            set {
                this.SetInt32(this.GetOrdinal("RoleID"), value);
            }
        }

        /// <summary>
        /// ValidFrom may be null; check IsValidFromNull before reading, or a null value raises
        /// StrongTypingException.
        /// </summary>
        public System.DateTime ValidFrom {
            get {
                try {
                    return this.GetDateTime(this.GetOrdinal("ValidFrom"));
                }
                catch (System.InvalidCastException e) {
                    throw new System.Data.StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set {
                this.SetDateTime(this.GetOrdinal("ValidFrom"), value);
            }
        }

        /// <summary>
        /// ValidTo is nullable like ValidFrom and needs the same IsValidToNull check before it is
        /// read.
        /// </summary>
        public System.DateTime ValidTo {
            get {
                try {
                    return this.GetDateTime(this.GetOrdinal("ValidTo"));
                }
                catch (System.InvalidCastException e) {
                    throw new System.Data.StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set {
                this.SetDateTime(this.GetOrdinal("ValidTo"), value);
            }
        }

        public int AccLevel {
            get {
                return this.GetInt32(this.GetOrdinal("AccLevel"));
            }
            set {
                this.SetInt32(this.GetOrdinal("AccLevel"), value);
            }
        }

        /// <summary>
        /// Property named Class maps the Class column as a string; it has no null check, unlike
        /// ValidFrom and ValidTo.
        /// </summary>
        public string Class {
            get {
                return this.GetString(this.GetOrdinal("Class"));
            }
            set {
                this.SetString(this.GetOrdinal("Class"), value);
            }
        }

        /// <summary>
        /// Same open sequence, for the UserRoleAccess_CF table.
        /// </summary>
        public void Open() {
            System.Data.SqlServerCe.SqlCeCommand cmd = null;
            
            try {
                sqlCeConnection = new System.Data.SqlServerCe.SqlCeConnection(resultSetConnectionString);
                sqlCeConnection.Open();
                cmd = sqlCeConnection.CreateCommand();
                cmd.CommandText = "UserRoleAccess_CF";
                cmd.CommandType = System.Data.CommandType.TableDirect;
                cmd.ExecuteResultSet(resultSetOptions, this);
			} catch {
				if (sqlCeConnection != null) {
					sqlCeConnection.Dispose();
					sqlCeConnection = null;
				}
				throw;
			} finally {
			
                if (cmd != null) {
                    cmd.Dispose();
                }
            }
        }

        public void MoveToRow(int Row) {
            this.ReadAbsolute(Row);
        }

        public void DeleteRecord() {
            this.Delete();
        }

        /// <summary>
        /// True when the current row has no ValidFrom value.
        /// </summary>
        public bool IsValidFromNull() {
            return this.IsDBNull(this.GetOrdinal("ValidFrom"));
        }

        /// <summary>
        /// Clears ValidFrom on the current row by writing DBNull; call Update on the result set to
        /// store it.
        /// </summary>
        public void SetValidFromNull() {
            this.SetValue(this.GetOrdinal("ValidFrom"), System.DBNull.Value);
        }

        /// <summary>
        /// True when the current row has no ValidTo value.
        /// </summary>
        public bool IsValidToNull() {
            return this.IsDBNull(this.GetOrdinal("ValidTo"));
        }

        /// <summary>
        /// Clears ValidTo on the current row in the same way as SetValidFromNull.
        /// </summary>
        public void SetValidToNull() {
            this.SetValue(this.GetOrdinal("ValidTo"), System.DBNull.Value);
        }

        /// <summary>
        /// Unlike the other Add methods, this one takes no id: UserRoleId is never set here, so the
        /// new row gets whatever value the table supplies for that column.
        /// </summary>
        public void AddUserRoleAccess_CFRecord(
            string PersInit,
            int RoleID,
            System.DateTime ValidFrom,
            System.DateTime ValidTo,
            int AccLevel,
            string Class) {
            System.Data.SqlServerCe.SqlCeUpdatableRecord record =
                this.CreateRecord();
            
            record["PersInit"] = PersInit;
            
            record["RoleID"] = RoleID;
            // Both validity dates are always set on insert; to leave one null, the row has to be
            // updated afterwards with SetValidFromNull or SetValidToNull.
            record["ValidFrom"] = ValidFrom;
            record["ValidTo"] = ValidTo;
            
            record["AccLevel"] = AccLevel;
            
            record["Class"] = Class;
            
            this.Insert(record);
        }
        
        /// <summary>
        /// Binds the UserRoleAccess_CF view to the given BindingSource.
        /// </summary>
        public void Bind(System.Windows.Forms.BindingSource bindingSource) {
            bindingSource.DataSource = this.ResultSetView;
        }

        /// <summary>
        /// Same guarded dispose sequence as the other result sets.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (this.disposed) {
                return;
            }
            try {
                if (disposing) {
                
                    if ((this.sqlCeConnection != null)) {
                            this.sqlCeConnection.Dispose();
                    }
                }

                this.disposed = true;
            }
            finally {
                base.Dispose(disposing);
            }
        }
    }
    #endregion
    
    #region DetermLevel_CFResultSet

    /// <summary>
    /// Typed view of DetermLevel_CF: an integer level, its description, a short sort key and a
    /// modification date.
    /// </summary>
    public class DetermLevel_CFResultSet : System.Data.SqlServerCe.SqlCeResultSet{

        private System.Data.SqlServerCe.ResultSetOptions resultSetOptions;
        
        private bool disposed = false;
        
        private string resultSetConnectionString = null;

        private System.Data.SqlServerCe.SqlCeConnection sqlCeConnection = null;

        /// <summary>
        /// Same default options and database location as the other result sets.
        /// </summary>
        public DetermLevel_CFResultSet() {
            resultSetOptions = ((System.Data.SqlServerCe.ResultSetOptions)((
            	System.Data.SqlServerCe.ResultSetOptions.Scrollable | 
            	System.Data.SqlServerCe.ResultSetOptions.Updatable
            	|  System.Data.SqlServerCe.ResultSetOptions.Sensitive)));
            
            if ((CodeResultSetUtil.DesignerUtil.IsDesignTime())) {
                resultSetConnectionString = @"Data Source=C:\src.NET\IrisCF3\Windows\IrisPda\Data\IrisPda.sdf";
            } else {
            
                resultSetConnectionString = @"Data Source =" +
                System.IO.Path.GetDirectoryName(
                    System.Reflection.Assembly.GetExecutingAssembly().
                    GetName().CodeBase) + 
                        @"\IrisPda.sdf;";
             }
            
            this.Open();
        }

        public DetermLevel_CFResultSet(string connectionString, System.Data.SqlServerCe.ResultSetOptions options) {
            resultSetConnectionString = connectionString;
            resultSetOptions = options;
            this.Open();
        }
        
        public System.Data.SqlServerCe.SqlCeConnection Connection {
            get {
                return this.sqlCeConnection;
            }
        }
        /// <summary>
        /// The level number is also the value the caller passes to AddDetermLevel_CFRecord, because
        /// this class does not generate it.
        /// </summary>
        public int DetLevel {
            get {
                return this.GetInt32(this.GetOrdinal("DetLevel"));
            }
            set {
                this.SetInt32(this.GetOrdinal("DetLevel"), value);
            }
        }

        public string DetLevelDescr {
            get {
                return this.GetString(this.GetOrdinal("DetLevelDescr"));
            }
            set {
                this.SetString(this.GetOrdinal("DetLevelDescr"), value);
            }
        }

        /// <summary>
        /// Stored as a 16-bit integer, as in CultStatus_CF.
        /// </summary>
        public short Sortseq {
            get {
                return this.GetInt16(this.GetOrdinal("Sortseq"));
            }
            set {
                this.SetInt16(this.GetOrdinal("Sortseq"), value);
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
        /// Same open sequence, for the DetermLevel_CF table.
        /// </summary>
        public void Open() {
            System.Data.SqlServerCe.SqlCeCommand cmd = null;
            
            try {
                sqlCeConnection = new System.Data.SqlServerCe.SqlCeConnection(resultSetConnectionString);
                sqlCeConnection.Open();
                cmd = sqlCeConnection.CreateCommand();
                // The table name must match the database exactly, since TableDirect opens it by
                // name.
                cmd.CommandText = "DetermLevel_CF";
                cmd.CommandType = System.Data.CommandType.TableDirect;
                cmd.ExecuteResultSet(resultSetOptions, this);
			} catch {
				if (sqlCeConnection != null) {
					sqlCeConnection.Dispose();
					sqlCeConnection = null;
				}
				throw;
			} finally {
			
                if (cmd != null) {
                    cmd.Dispose();
                }
            }
        }

        public void MoveToRow(int Row) {
            this.ReadAbsolute(Row);
        }

        public void DeleteRecord() {
            this.Delete();
        }

        /// <summary>
        /// Inserts a DetermLevel_CF row with all four columns taken from the arguments.
        /// </summary>
        public void AddDetermLevel_CFRecord(
            int DetLevel,
            string DetLevelDescr,
            short Sortseq,
            System.DateTime ModDate) {
            System.Data.SqlServerCe.SqlCeUpdatableRecord record =
                this.CreateRecord();
            
            record["DetLevel"] = DetLevel;
            
            record["DetLevelDescr"] = DetLevelDescr;
            
            record["Sortseq"] = Sortseq;
            record["ModDate"] = ModDate;
            
            this.Insert(record);
        }
        
        /// <summary>
        /// Binds the DetermLevel_CF view to the given BindingSource.
        /// </summary>
        public void Bind(System.Windows.Forms.BindingSource bindingSource) {
            bindingSource.DataSource = this.ResultSetView;
        }

        /// <summary>
        /// Same guarded dispose sequence as the other result sets.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (this.disposed) {
                return;
            }
            try {
                if (disposing) {
                
                    if ((this.sqlCeConnection != null)) {
                            this.sqlCeConnection.Dispose();
                    }
                }

                this.disposed = true;
            }
            finally {
                base.Dispose(disposing);
            }
        }
    }
    #endregion
    
    #region UserRole_CFResultSet

    /// <summary>
    /// Typed view of UserRole_CF, the smallest table here: a role id, its name and an integer
    /// RMobile column, none of them nullable.
    /// </summary>
    public class UserRole_CFResultSet : System.Data.SqlServerCe.SqlCeResultSet{

        private System.Data.SqlServerCe.ResultSetOptions resultSetOptions;
        
        private bool disposed = false;
        
        private string resultSetConnectionString = null;

        private System.Data.SqlServerCe.SqlCeConnection sqlCeConnection = null;

        /// <summary>
        /// Same default options and database location as the other result sets.
        /// </summary>
        public UserRole_CFResultSet() {
            resultSetOptions = ((System.Data.SqlServerCe.ResultSetOptions)((
            	System.Data.SqlServerCe.ResultSetOptions.Scrollable | 
            	System.Data.SqlServerCe.ResultSetOptions.Updatable
            	|  System.Data.SqlServerCe.ResultSetOptions.Sensitive)));
            
            if ((CodeResultSetUtil.DesignerUtil.IsDesignTime())) {
                resultSetConnectionString = @"Data Source=C:\src.NET\IrisCF3\Windows\IrisPda\Data\IrisPda.sdf";
            } else {
            
                resultSetConnectionString = @"Data Source =" +
                System.IO.Path.GetDirectoryName(
                    System.Reflection.Assembly.GetExecutingAssembly().
                    GetName().CodeBase) + 
                        @"\IrisPda.sdf;";
             }
            
            this.Open();
        }

        public UserRole_CFResultSet(string connectionString, System.Data.SqlServerCe.ResultSetOptions options) {
            resultSetConnectionString = connectionString;
            resultSetOptions = options;
            this.Open();
        }

        public System.Data.SqlServerCe.SqlCeConnection Connection {
            get {
                return this.sqlCeConnection;
            }
        }

        public int RoleId {
            get {
                return this.GetInt32(this.GetOrdinal("RoleId"));
            }
            set {
                this.SetInt32(this.GetOrdinal("RoleId"), value);
            }
        }

        public string RoleName {
            get {
                return this.GetString(this.GetOrdinal("RoleName"));
            }
            set {
                this.SetString(this.GetOrdinal("RoleName"), value);
            }
        }

        /// <summary>
        /// RMobile is read and written as a 32-bit integer, even though the name suggests a flag.
        /// </summary>
        public int RMobile {
            get {
                return this.GetInt32(this.GetOrdinal("RMobile"));
            }
            set {
                this.SetInt32(this.GetOrdinal("RMobile"), value);
            }
        }

        /// <summary>
        /// Same open sequence, for the UserRole_CF table.
        /// </summary>
        public void Open() {
            System.Data.SqlServerCe.SqlCeCommand cmd = null;
            
            try {
                sqlCeConnection = new System.Data.SqlServerCe.SqlCeConnection(resultSetConnectionString);
                sqlCeConnection.Open();
                cmd = sqlCeConnection.CreateCommand();
                // TableDirect on UserRole_CF loads every role row into this set.
                cmd.CommandText = "UserRole_CF";
                cmd.CommandType = System.Data.CommandType.TableDirect;
                cmd.ExecuteResultSet(resultSetOptions, this);
			} catch {
				if (sqlCeConnection != null) {
					sqlCeConnection.Dispose();
					sqlCeConnection = null;
				}
				throw;
			} finally {
			
                if (cmd != null) {
                    cmd.Dispose();
                }
            }
        }

        public void MoveToRow(int Row) {
            this.ReadAbsolute(Row);
        }

        public void DeleteRecord() {
            this.Delete();
        }

        /// <summary>
        /// Inserts a role with a caller-chosen RoleId, so callers must pick an id that does not
        /// collide with existing rows if the table enforces uniqueness.
        /// </summary>
        public void AddUserRole_CFRecord(int RoleId, string RoleName, int RMobile) {
            System.Data.SqlServerCe.SqlCeUpdatableRecord record =
                this.CreateRecord();
            
            record["RoleId"] = RoleId;
            
            record["RoleName"] = RoleName;
            
            record["RMobile"] = RMobile;
            
            this.Insert(record);
        }
        
        /// <summary>
        /// Binds the UserRole_CF view to the given BindingSource.
        /// </summary>
        public void Bind(System.Windows.Forms.BindingSource bindingSource) {
            bindingSource.DataSource = this.ResultSetView;
        }

        /// <summary>
        /// Same guarded dispose sequence: the connection is released first, then the base result
        /// set in the finally.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (this.disposed) {
                return;
            }
            try {
                if (disposing) {
                
                    if ((this.sqlCeConnection != null)) {
                            this.sqlCeConnection.Dispose();
                    }
                }

                this.disposed = true;
            }
            finally {
                base.Dispose(disposing);
            }
        }
    }
    #endregion
}
