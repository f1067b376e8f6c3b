/*
 * Wraps the Cultivation_CF table of a SQL Server Compact database as a scrollable, updatable
 * result set. Its typed properties read and write columns of the current row. An instance either
 * opens and owns its own connection from a connection string, or reads through a caller's
 * connection, limited by index to one accession's rows. New rows are added through two insert
 * methods. Their keys come from two static counters that seed from the table over
 * Database.IrisPdaConnection and then count in memory. Lookup properties turn the current row's
 * place and status ids into text and coordinates through CodeResultSets.
 */
using System;
using System.IO;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;
namespace IrisPda.Data.AccessionRSResultSets {

    /// <summary>
    /// Inherits SqlCeResultSet, so the inherited Read, ReadFirst, ReadAbsolute, Insert and Delete
    /// act on this object, and every column property refers to whichever row the cursor is on.
    /// </summary>
    public class Cultivation_CFResultSet : SqlCeResultSet {

        /// <summary>
        /// Set on the first Dispose call so that later calls neither dispose the connection again
        /// nor call base.Dispose again.
        /// </summary>
        private bool disposed = false;
        /// <summary>
        /// Used only by the parameterless Open; the per-accession constructor never sets it.
        /// </summary>
        private string resultSetConnectionString = null;
        /// <summary>
        /// Holds the connection only when this object opened it itself in Open(), which makes this
        /// instance its owner and Dispose its closer; it stays null for the constructor that takes
        /// a caller's connection.
        /// </summary>
        private SqlCeConnection sqlCeConnection = null;
        private ResultSetOptions resultSetOptions;


        /// <summary>
        /// Last temporary CultID handed out. The value is 0 until first use and negative
        /// afterwards, and it is shared by all instances in the process.
        /// </summary>
        static private int m_NextCultID = 0;
        /// <summary>
        /// Last CultNo handed out for the accession held in m_NextCultAccid; shared by all
        /// instances.
        /// </summary>
        static private int m_NextCultNo = 0;
        /// <summary>
        /// Accession whose numbering m_NextCultNo currently continues; a call with any other
        /// accession re-reads the table.
        /// </summary>
        static private int m_NextCultAccid = 0;


        /// <summary>
        /// Binds this result set to the rows of one accession through the caller's connection; the
        /// connection is not stored, so Connection returns null and Dispose leaves it open for the
        /// caller to close.
        /// </summary>
        private void Open(int AccId, SqlCeConnection _connection) {
            using (SqlCeCommand cmd = _connection.CreateCommand())            {
                cmd.CommandText = "Cultivation_CF";
                // TableDirect opens the table itself rather than a query, which is what allows
                // IndexName and SetRange to be used.
                cmd.CommandType = CommandType.TableDirect;
                cmd.IndexName = "Cultivation_I1";
                // A Match range on index Cultivation_I1 keeps only rows whose leading index key
                // equals AccId; a null end key means the start key alone defines the range.
                cmd.SetRange(DbRangeOptions.Match, new object[] { AccId }, null);
                // Passing this as the target makes the command fill this object rather than return
                // a new result set, so the options given here decide whether the rows can be
                // scrolled and edited.
                cmd.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Sensitive | ResultSetOptions.Updatable, this);
            }
        }
        public Cultivation_CFResultSet(int AccId, SqlCeConnection _connection) { Open(AccId, _connection); }

        /// <summary>
        /// Returns a new negative CultID, one lower on each call. Only the first call queries the
        /// table; once the counter has gone below zero, the check below skips the query. Example:
        /// with MIN(CultID) = -5 the first call returns -6 and the next returns -7 without a query;
        /// with an empty table or a minimum of 12 the counter is forced to 0 and the first call
        /// returns -1.
        /// </summary>
        public static int GetNextCultID() {
            if (m_NextCultID >= 0)
            {
                // Queries over the shared Database.IrisPdaConnection, not this instance's
                // connection, because the method is static.
                using (SqlCeCommand cmd = Database.IrisPdaConnection.CreateCommand())
                {
                    cmd.CommandText = "SELECT MIN(CultID) FROM Cultivation_CF";
                    cmd.CommandType = CommandType.Text;
                    SqlCeResultSet rs = cmd.ExecuteResultSet(ResultSetOptions.None);
                    // MIN over a table always yields one row, even an empty table, which is why
                    // the Read result is not checked here.
                    rs.Read();
                    // An empty table makes MIN return NULL, which is treated as 0.
                    if (rs.IsDBNull(0))
                        m_NextCultID = 0;
                    else
                        m_NextCultID = (int)rs[0];
                    // Only negative existing ids are kept as the starting point, so ids handed out
                    // here stay below both zero and any id already stored.
                    if (m_NextCultID > 0)
                        m_NextCultID = 0;
                    rs.Dispose();
                }
            }
            // Decrementing after the seeding gives the first id below the stored minimum, or -1
            // when the counter was forced to zero.
            m_NextCultID--;
            return m_NextCultID;
        }



        /// <summary>
        /// Returns the next cultivation number for an accession, one above the highest stored
        /// CultNo. Example: if accession 42 already has CultNo 3, successive calls with 42 return
        /// 4, then 5. A call with 43 resets the count and queries again, and a later return to 42
        /// queries again and starts from the stored maximum.
        /// </summary>
        public static int GetNextCultNo(int Accid)
        {
            if (m_NextCultAccid != Accid)
            {
                m_NextCultAccid = Accid;
                // The count is reset before the query, so an accession with no rows, or only NULL
                // CultNo values, starts at 0 and gets 1 first.
                m_NextCultNo = 0;
                using (SqlCeCommand cmd = Database.IrisPdaConnection.CreateCommand())
                {

                    // The id is an int formatted straight into the SQL text; MAX with a WHERE
                    // clause still returns one row, and that row is NULL when nothing matches.
                    cmd.CommandText = String.Format("SELECT MAX(CultNo) FROM Cultivation_CF WHERE AccID={0}", Accid);
                    cmd.CommandType = CommandType.Text;
                    SqlCeResultSet rs = cmd.ExecuteResultSet(ResultSetOptions.None);
                    if (rs.Read())
                    {
                        if (!rs.IsDBNull(0))
                        {
                            m_NextCultNo = (int)rs[0];
                        }
                    }
                    rs.Dispose();
                }
            }
            // The increment happens in memory, so numbers handed out but not yet inserted are not
            // seen by the query above.
            m_NextCultNo++;
            return m_NextCultNo;
        }

        /// <summary>
        /// Builds one new row from the arguments and inserts it through this result set. Every
        /// string argument has its Length read, so none may be null. An empty string leaves that
        /// column unset instead of storing an empty value. Nullable arguments are written as given,
        /// so a missing value is passed on as null.
        /// </summary>
        public void AddCultivation_CFRecord(int CultId, int CultIdRef, int AccId, string AccIdent, string ItemAccNoFull,
            int TaxonId, int GenusId, int FamilyId, String TaxonName,
            int CultNo, Nullable<int> PlaceId, Nullable<int> CultStatusId, String CultStatusDate, String CultStatusPerson,
            String SpecimenCount, Nullable<int> LabelType, Nullable<short> LabelCount, Nullable<int> LabelStatusID,
            Nullable<int> LabelTypeID2, Nullable<short> LabelCount2, Nullable<int> LabelStatusID2,
            Nullable<double> xCoord, Nullable<double> yCoord, Nullable<double> zCoord,
            Nullable<double> CoordLatDD, Nullable<double> CoordLongDD, Nullable<decimal> Altitude, Nullable<decimal> CoordPrecision,
            bool Active, String Comment, int ItemTypeID, Nullable<decimal> Height, Nullable<int> Trunks, 
            Nullable<decimal> StemDiam, Nullable<decimal> StemGirth,
            Nullable<decimal> CrownN, Nullable<decimal> CrownS, Nullable<decimal> CrownE, Nullable<decimal> CrownW, Nullable<int> Condition,
            String PropEnvironment, String PropTreatment, String PropMedium, String PropContainer, String PropDuration,
            String PropMaterial, String PropQuantity, String PropFailure, String PropComment, String StorageNo,
            Int16 UpdateKind, String RegInit, DateTime RegDate, String ModInit, DateTime ModDate)
        {

            // CreateRecord gives a record shaped like this result set's columns, which is why the
            // table must already be open before this method is called.
            SqlCeUpdatableRecord rs = CreateRecord();

            rs["CultId"] = CultId;
            rs["CultIdRef"] = CultIdRef;
            rs["AccId"] = AccId;
            rs["AccIdent"] = AccIdent;
            rs["ItemAccNoFull"] = ItemAccNoFull;
            rs["TaxonId"] = TaxonId;
            rs["GenusId"] = GenusId;
            rs["FamilyId"] = FamilyId;
            rs["TaxonName"] = TaxonName;

            rs["CultNo"] = CultNo;
            rs["PlaceId"] = PlaceId;
            rs["CultStatusId"] = CultStatusId;
            // This empty-string check, and the similar ones below, apply only to free-text
            // columns; ids, coordinates and measurements are always written.
            if (CultStatusDate.Length > 0)
                rs["CultStatusDate"] = CultStatusDate;
            if (CultStatusPerson.Length > 0)
                rs["CultStatusPerson"] = CultStatusPerson;
            if (SpecimenCount.Length > 0)
                rs["SpecimenCount"] = SpecimenCount;
            rs["LabelType"] = LabelType;
            rs["LabelCount"] = LabelCount;
            rs["LabelStatusID"] = LabelStatusID;
            rs["LabelTypeID2"] = LabelTypeID2;
            rs["LabelCount2"] = LabelCount2;
            rs["LabelStatusID2"] = LabelStatusID2;
            rs["xCoord"] = xCoord;
            rs["yCoord"] = yCoord;
            rs["zCoord"] = zCoord;
            rs["CoordLatDD"] = CoordLatDD;
            rs["CoordLongDD"] = CoordLongDD;
            rs["Altitude"] = Altitude;
            rs["CoordPrecision"] = CoordPrecision;
            rs["Active"] = Active;
            if (Comment.Length > 0)
                rs["Comment"] = Comment;
            rs["ItemTypeID"] = ItemTypeID;
            rs["Height"] = Height;
            rs["Trunks"] = Trunks;
            rs["StemDiam"] = StemDiam;
            rs["StemGirth"] = StemGirth;
            rs["CrownN"] = CrownN;
            rs["CrownS"] = CrownS;
            rs["CrownE"] = CrownE;
            rs["CrownW"] = CrownW;
            rs["Condition"] = Condition;
            if (PropEnvironment.Length > 0)
                rs["PropEnvironment"] = PropEnvironment;
            if (PropTreatment.Length > 0)
                rs["PropTreatment"] = PropTreatment;
            if (PropMedium.Length > 0)
                rs["PropMedium"] = PropMedium;
            if (PropContainer.Length > 0)
                rs["PropContainer"] = PropContainer;
            if (PropDuration.Length > 0)
                rs["PropDuration"] = PropDuration;
            if (PropMaterial.Length > 0)
                rs["PropMaterial"] = PropMaterial;
            if (PropQuantity.Length > 0)
                rs["PropQuantity"] = PropQuantity;
            if (PropFailure.Length > 0)
                rs["PropFailure"] = PropFailure;
            if (PropComment.Length > 0)
                rs["PropComment"] = PropComment;
            if (StorageNo.Length > 0)
                rs["StorageNo"] = StorageNo;
            rs["UpdateKind"] = UpdateKind;

            rs["RegInit"] = RegInit;
            rs["RegDate"] = RegDate;
            rs["ModInit"] = ModInit;
            rs["ModDate"] = ModDate;

            // Insert adds the record to the table behind this result set; no transaction is opened
            // here.
            Insert(rs);
        }

        /// <summary>
        /// Joins the place code and place name of the current row's PlaceId with one space, for
        /// example "B12 Greenhouse"; both lookups resolve the PlaceId column of this row through
        /// CodeResultSets.CultPlace.
        /// </summary>
        public String PlaceName
        {
            get
            {
                return String.Format("{0} {1}", CodeResultSets.CultPlace.LookupString(this, "PlaceId", "PlaceCode"),
                                            CodeResultSets.CultPlace.LookupString(this, "PlaceId", "PlaceName"));
            }
        }

        /// <summary>
        /// Latitude of the place referenced by the current row's PlaceId, taken from the place
        /// table rather than from this row's own CoordLatDD column.
        /// </summary>
        public double PlaceCoordLatDD
        {
            get
            {
                return CodeResultSets.CultPlace.LookupDouble(this, "PlaceId", "CoordLatDD");
            }
        }

        /// <summary>
        /// Longitude of the referenced place, resolved the same way as PlaceCoordLatDD.
        /// </summary>
        public double PlaceCoordLongDD
        {
            get
            {
                return CodeResultSets.CultPlace.LookupDouble(this, "PlaceId", "CoordLongDD");
            }
        }

        /// <summary>
        /// Resolves the current row's CultStatusId to its status name through
        /// CodeResultSets.CultStatus.
        /// </summary>
        public String CultStatusName
        {
            get
            {
                return CodeResultSets.CultStatus.LookupString(this, "CultStatusId", "CultStatusName");
            }
        }

        /// <summary>
        /// Formats the stored CultStatusDate text through DayMonthOrYear; it reads the
        /// CultStatusDate property, so a NULL date throws StrongTypingException.
        /// </summary>
        public String CultStatusDateTimeString
        {
            get
            {
                return DayMonthOrYear.ToDateTimeString(CultStatusDate);
            }
        }

        /// <summary>
        /// Parses the CultStatusDate text into a DateTime; it also throws StrongTypingException
        /// when the column is NULL.
        /// </summary>
        public DateTime CultStatusDateTime
        {
            get
            {
                // The precision is seeded as Day and passed by reference; whatever value the
                // parser leaves in it is discarded, so callers cannot tell a year-only date from a
                // full date here.
                DatePrecision precission = DatePrecision.Day;
                return DayMonthOrYear.StringToDateTime(CultStatusDate, ref precission);
            }
        }

        /// <summary>
        /// Scans from the first row for a matching CultId and leaves the cursor on it. The search
        /// is linear in the number of rows in the set. On an empty set, or when no row matches, it
        /// returns false with the cursor no longer on a valid row.
        /// </summary>
        public Boolean MoveToCultId(int _cultId)
        {
            bool exit = false;
            // ReadFirst restarts at the top no matter where the cursor was, which requires the set
            // to have been opened as scrollable.
            for (bool more = ReadFirst(); more; more = Read())
            {
                exit = _cultId == CultId;
                if (exit)
                    break;
            }
            return exit;
        }


        /// <summary>
        /// Opens the whole Cultivation_CF table with scrollable, change-sensitive and updatable
        /// options, owning a connection it creates itself.
        /// </summary>
        public Cultivation_CFResultSet()
        {

            resultSetOptions = ResultSetOptions.Scrollable;
            resultSetOptions |= ResultSetOptions.Sensitive;
            resultSetOptions |= ResultSetOptions.Updatable;

            // At design time the database is opened from a fixed development path; at run time it
            // is looked for next to the executing assembly.
            if (AccessionRSUtil.DesignerUtil.IsDesignTime())
            {
                resultSetConnectionString = "Data Source=C:\\src.NET\\IrisCF3\\Windows\\IrisPda\\Data\\IrisPda.sdf";
            }
            else
            {
                // CodeBase is the assembly location, so the database file must sit in the same
                // directory as the program.
                resultSetConnectionString = string.Format("Data Source ={0}\\IrisPda.sdf;", Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase));
            }
            // Opening in the constructor means a missing or locked database makes construction
            // throw.
            Open();
        }


        /// <summary>
        /// Lets the caller choose the database and the cursor options; for example, without
        /// Updatable the insert and setter methods cannot succeed.
        /// </summary>
        public Cultivation_CFResultSet(string connectionString, ResultSetOptions options)
        {
            resultSetConnectionString = connectionString;
            resultSetOptions = options;
            Open();
        }

        /// <summary>
        /// Returns the connection this instance owns, or null when it was built on a caller's
        /// connection or when Open failed.
        /// </summary>
        public SqlCeConnection Connection
        {
            get
            {
                return sqlCeConnection;
            }
        }

        public int CultId
        {
            get
            {
                // GetOrdinal is resolved by name on every access; reading a NULL column through an
                // accessor without a try block throws whatever the provider's GetInt32 throws.
                return this.GetInt32(this.GetOrdinal("CultId"));
            }
            set
            {
                this.SetInt32(this.GetOrdinal("CultId"), value);
            }
        }

        public int CultIdRef
        {
            get
            {
                return this.GetInt32(this.GetOrdinal("CultIdRef"));
            }
            set
            {
                this.SetInt32(this.GetOrdinal("CultIdRef"), value);
            }
        }

        public int AccId
        {
            get
            {
                return this.GetInt32(this.GetOrdinal("AccId"));
            }
            set
            {
                this.SetInt32(this.GetOrdinal("AccId"), value);
            }
        }

        /// <summary>
        /// A cast failure while reading is rethrown as StrongTypingException, keeping the
        /// provider's exception as the inner exception; the same pattern repeats in the other
        /// guarded accessors below.
        /// </summary>
        public int CultNo
        {
            get
            {
                try
                {
                    return this.GetInt32(this.GetOrdinal("CultNo"));
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set
            {
                this.SetInt32(this.GetOrdinal("CultNo"), value);
            }
        }

        /// <summary>
        /// No null guard here, although the insert method accepts a null PlaceId; check the column
        /// before reading it when it may be empty.
        /// </summary>
        public int PlaceId
        {
            get
            {
                return this.GetInt32(this.GetOrdinal("PlaceId"));
            }
            set
            {
                this.SetInt32(this.GetOrdinal("PlaceId"), value);
            }
        }

        public int CultStatusId
        {
            get
            {
                return this.GetInt32(this.GetOrdinal("CultStatusId"));
            }
            set
            {
                this.SetInt32(this.GetOrdinal("CultStatusId"), value);
            }
        }

        public string CultStatusDate
        {
            get
            {
                try
                {
                    return this.GetString(this.GetOrdinal("CultStatusDate"));
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set
            {
                this.SetString(this.GetOrdinal("CultStatusDate"), value);
            }
        }

        public string CultStatusPerson
        {
            get
            {
                try
                {
                    return this.GetString(this.GetOrdinal("CultStatusPerson"));
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("StrongTyping_CannotAccessDBNull", e);
                }
            }
            set
            {
                this.SetString(this.GetOrdinal("CultStatusPerson"), value);
            }
        }

        public string SpecimenCount
        {
            get
            {
                try
                {
                    return this.GetString(this.GetOrdinal("SpecimenCount"));
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("StrongTyping_CannotAccessDBNull", e);
                }
            }
            set
            {
                this.SetString(this.GetOrdinal("SpecimenCount"), value);
            }
        }

        public int LabelType
        {
            get
            {
                try
                {
                    return this.GetInt32(this.GetOrdinal("LabelType"));
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("StrongTyping_CannotAccessDBNull", e);
                }
            }
            set
            {
                this.SetInt32(this.GetOrdinal("LabelType"), value);
            }
        }

        public Int16 LabelCount
        {
            get
            {
                try
                {
                    return this.GetInt16(this.GetOrdinal("LabelCount"));
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set
            {
                this.SetInt16(this.GetOrdinal("LabelCount"), value);
            }
        }
        public int LabelStatusID
        {
            get
            {
                try
                {
                    return this.GetInt32(this.GetOrdinal("LabelStatusID"));
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("StrongTyping_CannotAccessDBNull", e);
                }
            }
            set
            {
                this.SetInt32(this.GetOrdinal("LabelStatusID"), value);
            }
        }
        /// <summary>
        /// The property name omits "ID", but it reads and writes the LabelTypeID2 column.
        /// </summary>
        public int LabelType2
        {
            get
            {
                try
                {
                    return this.GetInt32(this.GetOrdinal("LabelTypeID2"));
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("StrongTyping_CannotAccessDBNull", e);
                }
            }
            set
            {
                this.SetInt32(this.GetOrdinal("LabelTypeID2"), value);
            }
        }

        public Int16 LabelCount2
        {
            get
            {
                try
                {
                    return this.GetInt16(this.GetOrdinal("LabelCount2"));
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set
            {
                this.SetInt16(this.GetOrdinal("LabelCount2"), value);
            }
        }

        public int LabelStatusID2
        {
            get
            {
                try
                {
                    return this.GetInt32(this.GetOrdinal("LabelStatusID2"));
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("StrongTyping_CannotAccessDBNull", e);
                }
            }
            set
            {
                this.SetInt32(this.GetOrdinal("LabelStatusID2"), value);
            }
        }
        /// <summary>
        /// SetDouble and GetDouble require the column to hold double values; the explicit cast on
        /// the getter does not change the value.
        /// </summary>
        public double xCoord
        {
            get
            {
                try
                {
                    return (double)this.GetDouble(this.GetOrdinal("xCoord"));
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set
            {
                this.SetDouble(this.GetOrdinal("xCoord"), value);
            }
        }

        public double yCoord
        {
            get
            {
                try
                {
                    return (double)this.GetDouble(this.GetOrdinal("yCoord"));
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set
            {
                this.SetDouble(this.GetOrdinal("yCoord"), value);
            }
        }

        public double zCoord
        {
            get
            {
                try
                {
                    return (double)this.GetDouble(this.GetOrdinal("zCoord"));
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set
            {
                this.SetDouble(this.GetOrdinal("zCoord"), value);
            }
        }

        /// <summary>
        /// Read without a null guard, like the registration columns below.
        /// </summary>
        public bool Active
        {
            get
            {
                return this.GetBoolean(this.GetOrdinal("Active"));
            }
            set
            {
                this.SetBoolean(this.GetOrdinal("Active"), value);
            }
        }

        public string Comment
        {
            get
            {
                try
                {
                    return this.GetString(this.GetOrdinal("Comment"));
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set
            {
                this.SetString(this.GetOrdinal("Comment"), value);
            }
        }

        /// <summary>
        /// UpdateKind is stored as a 16-bit value, so the setter takes Int16 rather than int.
        /// </summary>
        public Int16 UpdateKind
        {
            get
            {
                try
                {
                    return this.GetInt16(this.GetOrdinal("UpdateKind"));
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set
            {
                this.SetInt16(this.GetOrdinal("UpdateKind"), value);
            }
        }

        public string RegInit
        {
            get
            {
                return this.GetString(this.GetOrdinal("RegInit"));
            }
            set
            {
                this.SetString(this.GetOrdinal("RegInit"), value);
            }
        }

        public System.DateTime RegDate
        {
            get
            {
                return this.GetDateTime(this.GetOrdinal("RegDate"));
            }
            set
            {
                this.SetDateTime(this.GetOrdinal("RegDate"), value);
            }
        }

        public string ModInit
        {
            get
            {
                return this.GetString(this.GetOrdinal("ModInit"));
            }
            set
            {
                this.SetString(this.GetOrdinal("ModInit"), value);
            }
        }

        public System.DateTime ModDate
        {
            get
            {
                return this.GetDateTime(this.GetOrdinal("ModDate"));
            }
            set
            {
                this.SetDateTime(this.GetOrdinal("ModDate"), value);
            }
        }

        public int TaxonId
        {
            get
            {
                return this.GetInt32(this.GetOrdinal("TaxonId"));
            }
            set
            {
                this.SetInt32(this.GetOrdinal("TaxonId"), value);
            }
        }

        public int GenusId
        {
            get
            {
                return this.GetInt32(this.GetOrdinal("GenusId"));
            }
            set
            {
                this.SetInt32(this.GetOrdinal("GenusId"), value);
            }
        }

        public int FamilyId
        {
            get
            {
                return this.GetInt32(this.GetOrdinal("FamilyId"));
            }
            set
            {
                this.SetInt32(this.GetOrdinal("FamilyId"), value);
            }
        }

        public string TaxonName
        {
            get
            {
                return this.GetString(this.GetOrdinal("TaxonName"));
            }
            set
            {
                this.SetString(this.GetOrdinal("TaxonName"), value);
            }
        }

        public string AccIdent
        {
            get
            {
                try
                {
                    return this.GetString(this.GetOrdinal("AccIdent"));
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set
            {
                this.SetString(this.GetOrdinal("AccIdent"), value);
            }
        }

        public string ItemAccNoFull
        {
            get
            {
                try
                {
                    return this.GetString(this.GetOrdinal("ItemAccNoFull"));
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set
            {
                this.SetString(this.GetOrdinal("ItemAccNoFull"), value);
            }
        }


        /// <summary>
        /// Creates and opens a new connection from resultSetConnectionString, then fills this
        /// object with the whole table using resultSetOptions. Both fields must be set before the
        /// call, as the two non-accession constructors do. On success the connection stays open for
        /// the life of the result set.
        /// </summary>
        public void Open()
        {
            SqlCeCommand selectCommand = null;
            try
            {
                sqlCeConnection = new SqlCeConnection(resultSetConnectionString);
                sqlCeConnection.Open();
                selectCommand = sqlCeConnection.CreateCommand();
                selectCommand.CommandText = "Cultivation_CF";
                selectCommand.CommandType = CommandType.TableDirect;
                selectCommand.ExecuteResultSet(resultSetOptions, this);
            }
            catch
            {
                // On any failure the half-built connection is disposed and cleared before the
                // exception is rethrown, so Connection never returns a connection that failed to
                // open.
                if (sqlCeConnection != null)
                {
                    sqlCeConnection.Dispose();
                    sqlCeConnection = null;
                }
                throw;
            }
            finally
            {
                // The command is only needed to execute the result set and is disposed in every
                // case; the open result set does not depend on keeping it.
                if (selectCommand != null)
                {
                    selectCommand.Dispose();
                }
            }
        }

        /// <summary>
        /// Positions the cursor by absolute row number through ReadAbsolute, which needs a
        /// scrollable set; the row numbering is as ReadAbsolute defines it.
        /// </summary>
        public void MoveToRow(int Row)
        {
            ReadAbsolute(Row);
        }

        /// <summary>
        /// Deletes whichever row the cursor is on, so position it first, for example with
        /// MoveToCultId.
        /// </summary>
        public void DeleteRecord()
        {
            Delete();
        }

        public bool IsCultNoNull()
        {
            return this.IsDBNull(this.GetOrdinal("CultNo"));
        }

        /// <summary>
        /// Writes DBNull rather than a default value, so the guarded getter afterwards throws
        /// StrongTypingException until a value is set; the other Set...Null helpers follow the same
        /// rule.
        /// </summary>
        public void SetCultNoNull()
        {
            this.SetValue(this.GetOrdinal("CultNo"), DBNull.Value);
        }

        public bool IsCultStatusDateNull()
        {
            return this.IsDBNull(this.GetOrdinal("CultStatusDate"));
        }
        public void SetCultStatusDateNull()
        {
            this.SetValue(this.GetOrdinal("CultStatusDate"), DBNull.Value);
        }
        public bool IsCultStatusPersonNull()
        {
            return this.IsDBNull(this.GetOrdinal("CultStatusPerson"));
        }
        public void SetCultStatusPersonNull()
        {
            this.SetValue(this.GetOrdinal("CultStatusPerson"), DBNull.Value);
        }
        public bool IsSpecimenCountNull()
        {
            return this.IsDBNull(this.GetOrdinal("SpecimenCount"));
        }
        public void SetSpecimenCountNull()
        {
            this.SetValue(this.GetOrdinal("SpecimenCount"), DBNull.Value);
        }
        public bool IsLabelTypeNull()
        {
            return this.IsDBNull(this.GetOrdinal("LabelType"));
        }
        public void SetLabelTypeNull()
        {
            this.SetValue(this.GetOrdinal("LabelType"), DBNull.Value);
        }
        public bool IsLabelCountNull()
        {
            return this.IsDBNull(this.GetOrdinal("LabelCount"));
        }
        public void SetLabelCountNull()
        {
            this.SetValue(this.GetOrdinal("LabelCount"), DBNull.Value);
        }

        public bool IsxCoordNull()
        {
            return this.IsDBNull(this.GetOrdinal("xCoord"));
        }
        public void SetxCoordNull()
        {
            this.SetValue(this.GetOrdinal("xCoord"), DBNull.Value);
        }
        public bool IsyCoordNull()
        {
            return this.IsDBNull(this.GetOrdinal("yCoord"));
        }
        public void SetyCoordNull()
        {
            this.SetValue(this.GetOrdinal("yCoord"), DBNull.Value);
        }
        public bool IszCoordNull()
        {
            return this.IsDBNull(this.GetOrdinal("zCoord"));
        }
        public void SetzCoordNull()
        {
            this.SetValue(this.GetOrdinal("zCoord"), DBNull.Value);
        }

        public bool IsCommentNull()
        {
            return this.IsDBNull(this.GetOrdinal("Comment"));
        }
        public void SetCommentNull()
        {
            this.SetValue(this.GetOrdinal("Comment"), DBNull.Value);
        }

        public bool IsUpdateKindNull()
        {
            return this.IsDBNull(this.GetOrdinal("UpdateKind"));
        }
        public void SetUpdateKindNull()
        {
            this.SetValue(this.GetOrdinal("UpdateKind"), DBNull.Value);
        }

        public bool IsAccIdentNull()
        {
            return this.IsDBNull(this.GetOrdinal("AccIdent"));
        }
        public void SetAccIdentNull()
        {
            this.SetValue(this.GetOrdinal("AccIdent"), DBNull.Value);
        }
        public bool IsItemAccNoFulltNull()
        {
            return this.IsDBNull(this.GetOrdinal("ItemAccNoFull"));
        }
        public void SetItemAccNoFullNull()
        {
            this.SetValue(this.GetOrdinal("ItemAccNoFull"), DBNull.Value);
        }
        /// <summary>
        /// Inserts a row with an older, shorter set of arguments. Unlike the larger overload it
        /// writes every string as given, empty strings included, and it always writes all three
        /// coordinates. It leaves ItemAccNoFull and the place, measurement and propagation columns
        /// unset.
        /// </summary>
        public void AddCultivation_CFRecord(int CultId, int CultIdRef, int AccId,
            int CultNo, int PlaceId, int CultStatusId, String CultStatusDate, String CultStatusPerson,
            String SpecimenCount, Nullable<int> LabelType, Nullable<Int16> LabelCount, Nullable<int> LabelStatusID,
            Nullable<int> LabelType2, Nullable<Int16> LabelCount2, Nullable<int> LabelStatusID2,
            double xCoord, double yCoord, double zCoord, bool Active, String Comment,
            Int16 UpdateKind, String RegInit, System.DateTime RegDate, String ModInit, System.DateTime ModDate,
            int TaxonId, int GenusId, int FamilyId, String TaxonName, String AccIdent)
        {

            // Like the other insert, this needs the table already open so that CreateRecord knows
            // the columns.
            SqlCeUpdatableRecord rs = this.CreateRecord();

            rs["CultId"] = CultId;
            rs["CultIdRef"] = CultIdRef;
            rs["AccId"] = AccId;
            rs["CultNo"] = CultNo;
            rs["PlaceId"] = PlaceId;
            rs["CultStatusId"] = CultStatusId;
            rs["CultStatusDate"] = CultStatusDate;
            rs["CultStatusPerson"] = CultStatusPerson;
            rs["SpecimenCount"] = SpecimenCount;
            rs["LabelType"] = LabelType;
            rs["LabelCount"] = LabelCount;
            rs["LabelStatusID"] = LabelStatusID;
            rs["LabelType2"] = LabelType2;
            rs["LabelCount2"] = LabelCount2;
            rs["LabelStatusID2"] = LabelStatusID2;
            rs["xCoord"] = xCoord;
            rs["yCoord"] = yCoord;
            rs["zCoord"] = zCoord;
            rs["Active"] = Active;
            rs["Comment"] = Comment;
            rs["UpdateKind"] = UpdateKind;
            rs["RegInit"] = RegInit;
            rs["RegDate"] = RegDate;
            rs["ModInit"] = ModInit;
            rs["ModDate"] = ModDate;
            rs["TaxonId"] = TaxonId;
            rs["GenusId"] = GenusId;
            rs["FamilyId"] = FamilyId;
            rs["TaxonName"] = TaxonName;
            rs["AccIdent"] = AccIdent;
   
            this.Insert(rs);
        }

        /// <summary>
        /// Exposes this result set through its ResultSetView, so controls bound to the
        /// BindingSource show its rows and edits go back through this object.
        /// </summary>
        public  void Bind(BindingSource bindingSource)
        {
            bindingSource.DataSource = this.ResultSetView;
        }

        /// <summary>
        /// Disposes the owned connection only on an explicit Dispose (disposing true) and only
        /// once. When this object did not open its own connection the field is null and nothing is
        /// closed. base.Dispose runs in a finally block so the result set itself is released even
        /// if closing the connection throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                try
                {
                    if (disposing)
                    {
                        if (sqlCeConnection != null)
                            sqlCeConnection.Dispose();
                    }
                    // The flag is set before base.Dispose runs, so a call back into Dispose from
                    // the base class does nothing.
                    disposed = true;
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }
    }
}
