/*
 * Wraps the CollInsp_CF table of a SQL Server Compact database as a typed result set that is
 * scrollable and updatable. Each instance opens itself during construction in one of two ways:
 * over the whole table, through a connection it creates and owns, or over the rows an index range
 * selects, through a connection the caller owns. Typed properties read and write columns of the
 * current row by name. Is...Null/Set...Null pairs handle the nullable columns, and two Add methods
 * insert complete rows. A static counter hands out negative InspIDs, seeded once from the table's
 * minimum. Bind exposes the rows to WinForms data binding, and Dispose releases only the
 * connection this instance opened itself.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace IrisPda.Data.CollEventRSResultSets
{
    /// <summary>
    /// Derives from SqlCeResultSet so that a command's ExecuteResultSet can fill this very
    /// instance. Every read, write, move, insert and delete below then acts on the base class's
    /// cursor and its current row.
    /// </summary>
    public class CollInsp_CFResultSet : SqlCeResultSet
    {
        /// <summary>
        /// Read by Open, so it serves only the parameterless and (string, options) constructors.
        /// The index-range opens pass their own fixed Scrollable, Updatable and Sensitive flags
        /// instead.
        /// </summary>
        ResultSetOptions resultSetOptions;
        /// <summary>
        /// Becomes true once Dispose has completed without throwing, so a later call returns before
        /// touching the connection or the base class again.
        /// </summary>
        private bool disposed = false;
        /// <summary>
        /// Must be set by a constructor before Open runs, because Open builds its connection from
        /// this string.
        /// </summary>
        string resultSetConnectionString = null;
        /// <summary>
        /// Holds a connection only when Open created it. The constructors that take a caller's
        /// connection leave this null, so Dispose never closes a connection it was handed.
        /// </summary>
        SqlCeConnection sqlCeConnection = null;

        #region Constructors

        /// <summary>
        /// Opens the whole table with Scrollable, Sensitive and Updatable options. The database
        /// file is located one way inside the designer and another way at run time.
        /// </summary>
        public CollInsp_CFResultSet()
        {
            // Scrollable lets ReadFirst and ReadAbsolute move freely, and Updatable lets the
            // setters, Insert and Delete work. The flags are combined with |= so all three hold
            // together.
            resultSetOptions = ResultSetOptions.Scrollable;
            resultSetOptions |= ResultSetOptions.Sensitive;
            resultSetOptions |= ResultSetOptions.Updatable;

            // Inside the designer a fixed development path is used. At run time the database file
            // is expected next to the executing assembly.
            if (CollEventRSUtil.DesignerUtil.IsDesignTime())
            {
                resultSetConnectionString = "Data Source=C:\\src.NET\\IrisCF3\\Windows\\IrisPda\\Data\\IrisPda.sdf";
            }
            else
            {
                // GetDirectoryName strips the file name from the assembly's CodeBase, and
                // IrisPda.sdf is appended. For an assembly in folder X this gives "Data Source
                // =X\IrisPda.sdf;".
                resultSetConnectionString = "Data Source =" + System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase) + "\\IrisPda.sdf;";
            }
            
            // Runs last because Open reads both the connection string and the options set above.
            // If Open throws, the exception leaves the constructor and no instance is returned.
            Open();
        }

        /// <summary>
        /// Lets the caller choose both the database and the options. The options decide which
        /// members work: moving back requires Scrollable, while setters, Insert and Delete require
        /// Updatable.
        /// </summary>
        public CollInsp_CFResultSet(string connectionString, ResultSetOptions options)
        {
            resultSetConnectionString = connectionString;
            resultSetOptions = options;
            Open();
        }

        /// <summary>
        /// Gives callers the owned connection so they can run further commands on the same
        /// database. It is null after a failed Open and for instances built on a caller's
        /// connection.
        /// </summary>
        public SqlCeConnection Connection { get { return sqlCeConnection; } }
        #endregion

        #region Column accessors

        /// <summary>
        /// Each accessor looks the ordinal up by column name on every call and acts on the current
        /// row, so a row must be positioned first with ReadFirst, Read or ReadAbsolute. These first
        /// six accessors have no wrapping around the base getter, so any exception it raises passes
        /// through unchanged. Setters change only the current row, and SqlCeResultSet writes such
        /// changes to the table when Update is called, which nothing in this class does.
        /// </summary>
        public int InspID { get { return GetInt32(GetOrdinal("InspID")); } set { SetInt32(GetOrdinal("InspID"), value); } }
        public int EventID { get { return GetInt32(GetOrdinal("EventID")); } set { SetInt32(GetOrdinal("EventID"), value); } }
        public int EntryKind { get { return GetInt32(GetOrdinal("EntryKind")); } set { SetInt32(GetOrdinal("EntryKind"), value); } }
        public string EntryName { get { return GetString(GetOrdinal("EntryName")); } set { SetString(GetOrdinal("EntryName"), value); } }
        public int ObjectID { get { return GetInt32(GetOrdinal("ObjectID")); } set { SetInt32(GetOrdinal("ObjectID"), value); } }
        public int ItemID { get { return GetInt32(GetOrdinal("ItemID")); } set { SetInt32(GetOrdinal("ItemID"), value); } }
        /// <summary>
        /// This is the pattern for every wrapped accessor from here through UpdateKind. An
        /// InvalidCastException from the base read is rethrown as StrongTypingException with the
        /// original as inner exception, and other exceptions pass through untouched.
        /// IsEntryStatusNull lets a caller test for DBNull before reading.
        /// </summary>
        public int EntryStatus
        {
            get
            {
                try
                {
                    return GetInt32(GetOrdinal("EntryStatus"));
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set { SetInt32(GetOrdinal("EntryStatus"), value); }
        }
        /// <summary>
        /// Dates here and in InspDate are stored and returned as plain strings, so no parsing or
        /// format check happens on read or write.
        /// </summary>
        public string EntryStatusDate
        {
            get
            {
                try
                {
                    return GetString(GetOrdinal("EntryStatusDate"));
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set { SetString(GetOrdinal("EntryStatusDate"), value); }
        }
        public string EntryInfo1
        {
            get
            {
                try
                {
                    return GetString(GetOrdinal("EntryInfo1"));
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set { SetString(GetOrdinal("EntryInfo1"), value); }
        }
        public string EntryInfo2
        {
            get
            {
                try
                {
                    return GetString(GetOrdinal("EntryInfo2"));
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set { SetString(GetOrdinal("EntryInfo2"), value); }
        }
        public string InspDate
        {
            get
            {
                try
                {
                    return GetString(GetOrdinal("InspDate"));
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set { SetString(GetOrdinal("InspDate"), value); }
        }
        public int OverallCondID
        {
            get
            {
                try
                {
                    return GetInt32(GetOrdinal("OverallCondID"));
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set { SetInt32(GetOrdinal("OverallCondID"), value); }
        }
        public int OverallValueID
        {
            get
            {
                try
                {
                    return GetInt32(GetOrdinal("OverallValueID"));
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set { SetInt32(GetOrdinal("OverallValueID"), value); }
        }
        public int AgeClassID
        {
            get
            {
                try
                {
                    return GetInt32(GetOrdinal("AgeClassID"));
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set { SetInt32(GetOrdinal("AgeClassID"), value); }
        }
        public int LifeTimeID
        {
            get
            {
                try
                {
                    return GetInt32(GetOrdinal("LifeTimeID"));
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set { SetInt32(GetOrdinal("LifeTimeID"), value); }
        }
        public int PhysCond
        {
            get
            {
                try
                {
                    return GetInt32(GetOrdinal("PhysCond"));
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set { SetInt32(GetOrdinal("PhysCond"), value); }
        }
        public int StructCond
        {
            get
            {
                try
                {
                    return GetInt32(GetOrdinal("StructCond"));
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set { SetInt32(GetOrdinal("StructCond"), value); }
        }
        /// <summary>
        /// Returned exactly as stored. Nothing here splits or validates the contents.
        /// </summary>
        public string WorkTypeIDs
        {
            get
            {
                try
                {
                    return GetString(GetOrdinal("WorkTypeIDs"));
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set { SetString(GetOrdinal("WorkTypeIDs"), value); }
        }
        public int WorkPriority
        {
            get
            {
                try
                {
                    return GetInt32(GetOrdinal("WorkPriority"));
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set { SetInt32(GetOrdinal("WorkPriority"), value); }
        }
        public int SafetyRisk
        {
            get
            {
                try
                {
                    return GetInt32(GetOrdinal("SafetyRisk"));
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set { SetInt32(GetOrdinal("SafetyRisk"), value); }
        }
        public string Management
        {
            get
            {
                try
                {
                    return GetString(GetOrdinal("Management"));
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set { SetString(GetOrdinal("Management"), value); }
        }
        public int RootDamage
        {
            get
            {
                try
                {
                    return GetInt32(GetOrdinal("RootDamage"));
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set { SetInt32(GetOrdinal("RootDamage"), value); }
        }
        public int StemDamage
        {
            get
            {
                try
                {
                    return GetInt32(GetOrdinal("StemDamage"));
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set { SetInt32(GetOrdinal("StemDamage"), value); }
        }
        public int BranchDamage
        {
            get
            {
                try
                {
                    return GetInt32(GetOrdinal("BranchDamage"));
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set { SetInt32(GetOrdinal("BranchDamage"), value); }
        }
        public int DecayDamage
        {
            get
            {
                try
                {
                    return GetInt32(GetOrdinal("DecayDamage"));
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set { SetInt32(GetOrdinal("DecayDamage"), value); }
        }
        public int DiseaseDamage
        {
            get
            {
                try
                {
                    return GetInt32(GetOrdinal("DiseaseDamage"));
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set { SetInt32(GetOrdinal("DiseaseDamage"), value); }
        }
        public int PestDamage
        {
            get
            {
                try
                {
                    return GetInt32(GetOrdinal("PestDamage"));
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set { SetInt32(GetOrdinal("PestDamage"), value); }
        }
        /// <summary>
        /// Height, StemDiam, StemGirth and the four Crown columns go through GetDecimal and
        /// SetDecimal. A read that fails with InvalidCastException surfaces as
        /// StrongTypingException, as with the int columns.
        /// </summary>
        public decimal Height
        {
            get
            {
                try
                {
                    return GetDecimal(GetOrdinal("Height"));
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set { SetDecimal(GetOrdinal("Height"), value); }
        }
        public int Trunks
        {
            get
            {
                try
                {
                    return GetInt32(GetOrdinal("Trunks"));
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set { SetInt32(GetOrdinal("Trunks"), value); }
        }
        public decimal StemDiam
        {
            get
            {
                try
                {
                    return GetDecimal(GetOrdinal("StemDiam"));
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set { SetDecimal(GetOrdinal("StemDiam"), value); }
        }
        public decimal StemGirth
        {
            get
            {
                try
                {
                    return GetDecimal(GetOrdinal("StemGirth"));
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set { SetDecimal(GetOrdinal("StemGirth"), value); }
        }
        public decimal CrownN
        {
            get
            {
                try
                {
                    return GetDecimal(GetOrdinal("CrownN"));
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set { SetDecimal(GetOrdinal("CrownN"), value); }
        }
        public decimal CrownS
        {
            get
            {
                try
                {
                    return GetDecimal(GetOrdinal("CrownS"));
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set { SetDecimal(GetOrdinal("CrownS"), value); }
        }
        public decimal CrownE
        {
            get
            {
                try
                {
                    return GetDecimal(GetOrdinal("CrownE"));
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set { SetDecimal(GetOrdinal("CrownE"), value); }
        }
        public decimal CrownW
        {
            get
            {
                try
                {
                    return GetDecimal(GetOrdinal("CrownW"));
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set { SetDecimal(GetOrdinal("CrownW"), value); }
        }
        public string Comment
        {
            get
            {
                try
                {
                    return GetString(GetOrdinal("Comment"));
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set { SetString(GetOrdinal("Comment"), value); }
        }
        /// <summary>
        /// The only 16-bit column, read with GetInt16 and written with SetInt16. Because the setter
        /// takes Int16, callers must already have a value within -32768..32767.
        /// </summary>
        public Int16 UpdateKind
        {
            get
            {
                try
                {
                    return GetInt16(GetOrdinal("UpdateKind"));
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                }
            }
            set { SetInt16(GetOrdinal("UpdateKind"), value); }
        }
        /// <summary>
        /// RegInit through ModDate have no StrongTypingException wrapping, like the first six
        /// accessors. RegDate and ModDate are the only DateTime columns in the table mapping.
        /// </summary>
        public string RegInit { get { return GetString(GetOrdinal("RegInit")); } set { SetString(GetOrdinal("RegInit"), value); } }
        public System.DateTime RegDate { get { return GetDateTime(GetOrdinal("RegDate")); } set { SetDateTime(GetOrdinal("RegDate"), value); } }
        public string ModInit { get { return GetString(GetOrdinal("ModInit")); } set { SetString(GetOrdinal("ModInit"), value); } }
        public System.DateTime ModDate { get { return GetDateTime(GetOrdinal("ModDate")); } set { SetDateTime(GetOrdinal("ModDate"), value); } }
        #endregion


        #region ResultSet open and read

        /// <summary>
        /// Builds a new connection from resultSetConnectionString and opens table CollInsp_CF
        /// directly through TableDirect, with no SQL text and no index range, so all rows are
        /// visible. On success the connection stays open because this result set reads through it,
        /// and Dispose closes it later.
        /// </summary>
        public void Open()
        {
            SqlCeCommand command = null;
            
            try
            {
                sqlCeConnection = new SqlCeConnection(resultSetConnectionString);
                sqlCeConnection.Open();
                
                command = sqlCeConnection.CreateCommand();
                command.CommandText = "CollInsp_CF";
                command.CommandType = CommandType.TableDirect;

                // Passing this makes the command attach the opened cursor to this instance instead
                // of returning a new result set. From this point the accessors see the table's
                // rows.
                command.ExecuteResultSet(resultSetOptions, this);
            }
            catch
            {
                // On any failure the half-opened connection is disposed and the field reset to
                // null, so Connection returns null and Dispose has nothing of its own to close.
                // The bare throw then rethrows the original exception.
                if (sqlCeConnection != null)
                {
                    sqlCeConnection.Dispose();
                    sqlCeConnection = null;
                }
                throw;
            }
            finally
            {
                // The command is disposed on every path, success included. Reading continues
                // afterwards through this result set, as it also does after the using blocks
                // further down.
                if (command != null)
                {
                    command.Dispose();
                }
            }
        }
        /// <summary>
        /// Moves to an absolute row position with ReadAbsolute, which needs the Scrollable option.
        /// </summary>
        public void MoveToRow(int Row)
        {
            ReadAbsolute(Row);
        }
        /// <summary>
        /// Removes the current row from the table. This needs the Updatable option and a positioned
        /// row.
        /// </summary>
        public void DeleteRecord()
        {
            Delete();
        }

        #endregion

        #region Null value methods

        /// <summary>
        /// Each Is...Null method reads the current row's column and returns true for DBNull. Each
        /// Set...Null method writes DBNull through SetValue, which, like the typed setters, changes
        /// only the current row until Update is called. Pairs exist only for EntryStatus through
        /// UpdateKind, the columns whose getters convert InvalidCastException.
        /// </summary>
        public bool IsEntryStatusNull() { return IsDBNull(GetOrdinal("EntryStatus")); }
        public void SetEntryStatusNull() { SetValue(GetOrdinal("EntryStatus"), DBNull.Value); }
        public bool IsEntryStatusDateNull() { return IsDBNull(GetOrdinal("EntryStatusDate")); }
        public void SetEntryStatusDateNull() { SetValue(GetOrdinal("EntryStatusDate"), DBNull.Value); }
        public bool IsEntryInfo1Null() { return IsDBNull(GetOrdinal("EntryInfo1")); }
        public void SetEntryInfo1Null() { SetValue(GetOrdinal("EntryInfo1"), DBNull.Value); }
        public bool IsEntryInfo2Null() { return IsDBNull(GetOrdinal("EntryInfo2")); }
        public void SetEntryInfo2Null() { SetValue(GetOrdinal("EntryInfo2"), DBNull.Value); }
        public bool IsInspDateNull() { return IsDBNull(GetOrdinal("InspDate")); }
        public void SetInspDateNull() { SetValue(GetOrdinal("InspDate"), DBNull.Value); }
        public bool IsOverallCondIDNull() { return IsDBNull(GetOrdinal("OverallCondID")); }
        public void SetOverallCondIDNull() { SetValue(GetOrdinal("OverallCondID"), DBNull.Value); }
        public bool IsOverallValueIDNull() { return IsDBNull(GetOrdinal("OverallValueID")); }
        public void SetOverallValueIDNull() { SetValue(GetOrdinal("OverallValueID"), DBNull.Value); }
        public bool IsAgeClassIDNull() { return IsDBNull(GetOrdinal("AgeClassID")); }
        public void SetAgeClassIDNull() { SetValue(GetOrdinal("AgeClassID"), DBNull.Value); }
        public bool IsLifeTimeIDNull() { return IsDBNull(GetOrdinal("LifeTimeID")); }
        public void SetLifeTimeIDNull() { SetValue(GetOrdinal("LifeTimeID"), DBNull.Value); }
        public bool IsPhysCondNull() { return IsDBNull(GetOrdinal("PhysCond")); }
        public void SetPhysCondNull() { SetValue(GetOrdinal("PhysCond"), DBNull.Value); }
        public bool IsStructCondNull() { return IsDBNull(GetOrdinal("StructCond")); }
        public void SetStructCondNull() { SetValue(GetOrdinal("StructCond"), DBNull.Value); }
        public bool IsWorkTypeIDsNull() { return IsDBNull(GetOrdinal("WorkTypeIDs")); }
        public void SetWorkTypeIDsNull() { SetValue(GetOrdinal("WorkTypeIDs"), DBNull.Value); }
        public bool IsWorkPriorityNull() { return IsDBNull(GetOrdinal("WorkPriority")); }
        public void SetWorkPriorityNull() { SetValue(GetOrdinal("WorkPriority"), DBNull.Value); }
        public bool IsSafetyRiskNull() { return IsDBNull(GetOrdinal("SafetyRisk")); }
        public void SetSafetyRiskNull() { SetValue(GetOrdinal("SafetyRisk"), DBNull.Value); }
        public bool IsManagementNull() { return IsDBNull(GetOrdinal("Management")); }
        public void SetManagementNull() { SetValue(GetOrdinal("Management"), DBNull.Value); }
        public bool IsRootDamageNull() { return IsDBNull(GetOrdinal("RootDamage")); }
        public void SetRootDamageNull() { SetValue(GetOrdinal("RootDamage"), DBNull.Value); }
        public bool IsStemDamageNull() { return IsDBNull(GetOrdinal("StemDamage")); }
        public void SetStemDamageNull() { SetValue(GetOrdinal("StemDamage"), DBNull.Value); }
        public bool IsBranchDamageNull() { return IsDBNull(GetOrdinal("BranchDamage")); }
        public void SetBranchDamageNull() { SetValue(GetOrdinal("BranchDamage"), DBNull.Value); }
        public bool IsDecayDamageNull() { return IsDBNull(GetOrdinal("DecayDamage")); }
        public void SetDecayDamageNull() { SetValue(GetOrdinal("DecayDamage"), DBNull.Value); }
        public bool IsDiseaseDamageNull() { return IsDBNull(GetOrdinal("DiseaseDamage")); }
        public void SetDiseaseDamageNull() { SetValue(GetOrdinal("DiseaseDamage"), DBNull.Value); }
        public bool IsPestDamageNull() { return IsDBNull(GetOrdinal("PestDamage")); }
        public void SetPestDamageNull() { SetValue(GetOrdinal("PestDamage"), DBNull.Value); }
        public bool IsHeightNull() { return IsDBNull(GetOrdinal("Height")); }
        public void SetHeightNull() { SetValue(GetOrdinal("Height"), DBNull.Value); }
        public bool IsTrunksNull() { return IsDBNull(GetOrdinal("Trunks")); }
        public void SetTrunksNull() { SetValue(GetOrdinal("Trunks"), DBNull.Value); }
        public bool IsStemDiamNull() { return IsDBNull(GetOrdinal("StemDiam")); }
        public void SetStemDiamNull() { SetValue(GetOrdinal("StemDiam"), DBNull.Value); }
        public bool IsStemGirthNull() { return IsDBNull(GetOrdinal("StemGirth")); }
        public void SetStemGirthNull() { SetValue(GetOrdinal("StemGirth"), DBNull.Value); }
        public bool IsCrownNNull() { return IsDBNull(GetOrdinal("CrownN")); }
        public void SetCrownNNull() { SetValue(GetOrdinal("CrownN"), DBNull.Value); }
        public bool IsCrownSNull() { return IsDBNull(GetOrdinal("CrownS")); }
        public void SetCrownSNull() { SetValue(GetOrdinal("CrownS"), DBNull.Value); }
        public bool IsCrownENull() { return IsDBNull(GetOrdinal("CrownE")); }
        public void SetCrownENull() { SetValue(GetOrdinal("CrownE"), DBNull.Value); }
        public bool IsCrownWNull() { return IsDBNull(GetOrdinal("CrownW")); }
        public void SetCrownWNull() { SetValue(GetOrdinal("CrownW"), DBNull.Value); }
        public bool IsCommentNull() { return IsDBNull(GetOrdinal("Comment")); }
        public void SetCommentNull() { SetValue(GetOrdinal("Comment"), DBNull.Value); }
        public bool IsUpdateKindNull() { return IsDBNull(GetOrdinal("UpdateKind")); }
        public void SetUpdateKindNull() { SetValue(GetOrdinal("UpdateKind"), DBNull.Value); }
        #endregion
 
        #region ResultSet updates
        /// <summary>
        /// Inserts one complete row, writing each of the 41 columns from the arguments. Every
        /// numeric parameter here is non-nullable, so this method cannot put DBNull into a numeric
        /// column. String arguments are passed through as given, empty strings included.
        /// </summary>
        public void AddCollInsp_CFRecord(int InspID, int EventID, int EntryKind, string EntryName, int ObjectID, int ItemID, int EntryStatus, string EntryStatusDate, string EntryInfo1, string EntryInfo2, string InspDate, int OverallCondID, int OverallValueID, int AgeClassID, int LifeTimeID, int PhysCond, int StructCond, string WorkTypeIDs, int WorkPriority, int SafetyRisk, string Management, int RootDamage, int StemDamage, int BranchDamage, int DecayDamage, int DiseaseDamage, int PestDamage, decimal Height, int Trunks, decimal StemDiam, decimal StemGirth, decimal CrownN, decimal CrownS, decimal CrownE, decimal CrownW, string Comment, Int16 UpdateKind, string RegInit, DateTime RegDate, string ModInit, DateTime ModDate)
        {
            // CreateRecord returns a record with this result set's columns, so each name used
            // below must match a column name of CollInsp_CF.
            SqlCeUpdatableRecord record = CreateRecord();
            record["InspID"] = InspID;
            record["EventID"] = EventID;
            record["EntryKind"] = EntryKind;
            record["EntryName"] = EntryName;
            record["ObjectID"] = ObjectID;
            record["ItemID"] = ItemID;
            record["EntryStatus"] = EntryStatus;
            record["EntryStatusDate"] = EntryStatusDate;
            record["EntryInfo1"] = EntryInfo1;
            record["EntryInfo2"] = EntryInfo2;
            record["InspDate"] = InspDate;
            record["OverallCondID"] = OverallCondID;
            record["OverallValueID"] = OverallValueID;
            record["AgeClassID"] = AgeClassID;
            record["LifeTimeID"] = LifeTimeID;
            record["PhysCond"] = PhysCond;
            record["StructCond"] = StructCond;
            record["WorkTypeIDs"] = WorkTypeIDs;
            record["WorkPriority"] = WorkPriority;
            record["SafetyRisk"] = SafetyRisk;
            record["Management"] = Management;
            record["RootDamage"] = RootDamage;
            record["StemDamage"] = StemDamage;
            record["BranchDamage"] = BranchDamage;
            record["DecayDamage"] = DecayDamage;
            record["DiseaseDamage"] = DiseaseDamage;
            record["PestDamage"] = PestDamage;
            record["Height"] = Height;
            record["Trunks"] = Trunks;
            record["StemDiam"] = StemDiam;
            record["StemGirth"] = StemGirth;
            record["CrownN"] = CrownN;
            record["CrownS"] = CrownS;
            record["CrownE"] = CrownE;
            record["CrownW"] = CrownW;
            record["Comment"] = Comment;
            record["UpdateKind"] = UpdateKind;
            record["RegInit"] = RegInit;
            record["RegDate"] = RegDate;
            record["ModInit"] = ModInit;
            record["ModDate"] = ModDate;
            // Insert writes the new row straight to the table, so no Update call is needed here,
            // unlike with the property setters.
            Insert(record);
        }
        #endregion

        #region ResultSet binding

        /// <summary>
        /// Sets the BindingSource's data source to ResultSetView, so controls bound to that source
        /// read and edit the rows of this result set through its view.
        /// </summary>
        public void Bind(BindingSource bindingSource)
        {
            bindingSource.DataSource = ResultSetView;
        }

        #endregion

        #region IDisposable Support

        /// <summary>
        /// Releases the owned connection only on an explicit Dispose (disposing true), never on the
        /// finalizer path, where other managed objects must not be touched. base.Dispose sits in
        /// finally, so the underlying result set is released even if disposing the connection
        /// throws.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            // A repeat call after a completed Dispose returns here, so neither the connection nor
            // base.Dispose is disposed a second time.
            if (disposed)
            {
                return;
            }

            try
            {
                if (disposing)
                {
                    if (sqlCeConnection != null)
                        sqlCeConnection.Dispose();
                }

                // Reached only if the connection disposal did not throw. If it did throw, the flag
                // stays false and a later call tries the whole sequence again.
                disposed = true;
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #endregion


        /// <summary>
        /// Shared by every instance. 0 means nothing has been drawn yet; after the first
        /// GetNextInspID call it holds the last negative InspID handed out.
        /// </summary>
        private static int m_NextInspID = 0;

        /// <summary>
        /// Opens only the rows whose CollInsp_I1 key matches eventID, through the caller's
        /// connection. That connection is not stored, so Connection does not expose it and Dispose
        /// does not close it. The caller must keep it open while this result set is in use.
        /// </summary>
        private void Open(int eventID, SqlCeConnection _connection)
        {
            using (SqlCeCommand command = _connection.CreateCommand())
            {
                command.CommandText = "CollInsp_CF";
                command.CommandType = CommandType.TableDirect;
                command.IndexName = "CollInsp_I1";
                // DbRangeOptions.Match with a single key value and a null end key restricts the
                // cursor to index entries equal to that value. For example, with eventID 42 only
                // rows whose CollInsp_I1 key matches 42 are visible.
                command.SetRange(DbRangeOptions.Match
                    , new object[] { eventID }
                    , null);
                command.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Updatable
                        | ResultSetOptions.Sensitive, this);
            }
        }

        /// <summary>
        /// Works like the event-range open but over index CollInsp_CF_PK matched on inspID.
        /// ReadFirst then positions on the first match, and the method returns whether one was
        /// found.
        /// </summary>
        private bool OpenInspection(int inspID, SqlCeConnection _connection)
        {
            using (SqlCeCommand command = _connection.CreateCommand())
            {
                command.CommandText = "CollInsp_CF";
                command.CommandType = CommandType.TableDirect;
                command.IndexName = "CollInsp_CF_PK";
                command.SetRange(DbRangeOptions.Match
                    , new object[] { inspID }
                    , null);
                command.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Updatable
                        | ResultSetOptions.Sensitive, this);
            }
            return ReadFirst();
        }


        /// <summary>
        /// Opens the event's rows without positioning on any of them, so a ReadFirst or Read is
        /// needed before any column accessor can be used.
        /// </summary>
        public CollInsp_CFResultSet(int eventID, System.Data.SqlServerCe.SqlCeConnection _connection)
        {
            Open(eventID, _connection);
        }

        /// <summary>
        /// Rows are selected by inspID alone. When a match exists the reader is already on it, so
        /// accessors can be used at once.
        /// </summary>
        public CollInsp_CFResultSet(int eventID, int inspID, SqlCeConnection _connection)
        {
            OpenInspection(inspID, _connection);
        }

        /// <summary>
        /// Scans from the first row with ReadFirst and then Read, comparing InspID, and stops on
        /// the first match so that row becomes the current one. On a miss it returns false after
        /// reading past the last row. For example, with rows 7, -2, 9 and _inspID -2, ReadFirst
        /// lands on 7, Read moves to -2, and true is returned. The cost grows linearly with the
        /// number of rows.
        /// </summary>
        public bool MoveToInspId(int _inspID)
        {
            for (bool result = ReadFirst(); result; result = Read())
            {
                if (_inspID == InspID)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Queries the table's smallest InspID only while the counter is not negative, which in
        /// practice means the first call in the process, and then decrements the counter once per
        /// call. If the table minimum is 5, the counter seeds to 0 and calls return -1, -2, -3. If
        /// the minimum is -3, the first call returns -4. Rows added later by other means are never
        /// rechecked against the counter.
        /// </summary>
        public static int GetNextInspID()
        {
            if (m_NextInspID >= 0)
            {
                // Uses the connection held by Database rather than any instance's connection, so
                // the static method needs no result set to exist.
                using (System.Data.SqlServerCe.SqlCeCommand Command = Database.IrisPdaConnection.CreateCommand())
                {
                    Command.CommandText = "SELECT MIN(InspID) FROM CollInsp_CF";
                    Command.CommandType = System.Data.CommandType.Text;
                    // MIN over the whole table always produces exactly one row, so a single Read
                    // positions on it. An empty table yields DBNull there, which seeds the counter
                    // to 0.
                    System.Data.SqlServerCe.SqlCeResultSet result = Command.ExecuteResultSet(System.Data.SqlServerCe.ResultSetOptions.None);
                    result.Read();
                    if (result.IsDBNull(0))
                        m_NextInspID = 0;
                    else
                        m_NextInspID = (int)result[0];
                    // A positive minimum is clamped to 0, so the first ID handed out is -1 and
                    // every value from this counter stays negative.
                    if (m_NextInspID > 0)
                        m_NextInspID = 0;
                    result.Dispose();
                }
            }
            // Runs on every call, seeded or not, so each call returns a value one lower than the
            // one before.
            m_NextInspID--;
            return m_NextInspID;
        }

        /// <summary>
        /// Works like AddCollInsp_CFRecord but accepts missing data. The Nullable parameters are
        /// stored as given, and six strings (EntryInfo1, EntryInfo2, InspDate, WorkTypeIDs,
        /// Management, Comment) are written only when non-empty, leaving the column as CreateRecord
        /// prepared it otherwise. Those six must not be null, because their Length is read.
        /// EntryName, EntryStatusDate, RegInit and ModInit are written unconditionally.
        /// </summary>
        public void AddNewCollInsp_CFRecord(int InspID, int EventID, int EntryKind, string EntryName, int ObjectID, int ItemID, Nullable<int> EntryStatus, string EntryStatusDate, string EntryInfo1, string EntryInfo2, string InspDate, Nullable<int> OverallCondID, Nullable<int> OverallValueID, Nullable<int> AgeClassID, Nullable<int> LifeTimeID, Nullable<int> PhysCond, Nullable<int> StructCond, string WorkTypeIDs, Nullable<int> WorkPriority, Nullable<int> SafetyRisk, string Management, Nullable<int> RootDamage, Nullable<int> StemDamage, Nullable<int> BranchDamage, Nullable<int> DecayDamage, Nullable<int> DiseaseDamage, Nullable<int> PestDamage, Nullable<decimal> Height, Nullable<int> Trunks, Nullable<decimal> StemDiam, Nullable<decimal> StemGirth, Nullable<decimal> CrownN, Nullable<decimal> CrownS, Nullable<decimal> CrownE, Nullable<decimal> CrownW, string Comment, Int16 UpdateKind, string RegInit, DateTime RegDate, string ModInit, DateTime ModDate)
        {
            SqlCeUpdatableRecord record = CreateRecord();
            record["InspID"] = InspID;
            record["EventID"] = EventID;
            record["EntryKind"] = EntryKind;
            record["EntryName"] = EntryName;
            record["ObjectID"] = ObjectID;
            record["ItemID"] = ItemID;
            // Assigning a Nullable<int> boxes it. A value becomes a boxed int, while a null
            // becomes a null reference rather than DBNull.Value.
            record["EntryStatus"] = EntryStatus;
            record["EntryStatusDate"] = EntryStatusDate;
            // For example, an empty EntryInfo1 skips this assignment, while "A" writes it. A null
            // argument throws NullReferenceException here, before Insert runs, so no row is added.
            if (EntryInfo1.Length > 0)
                record["EntryInfo1"] = EntryInfo1;
            if (EntryInfo2.Length > 0)
                record["EntryInfo2"] = EntryInfo2;
            if (InspDate.Length > 0)
                record["InspDate"] = InspDate;
            record["OverallCondID"] = OverallCondID;
            record["OverallValueID"] = OverallValueID;
            record["AgeClassID"] = AgeClassID;
            record["LifeTimeID"] = LifeTimeID;
            record["PhysCond"] = PhysCond;
            record["StructCond"] = StructCond;
            if (WorkTypeIDs.Length > 0)
                record["WorkTypeIDs"] = WorkTypeIDs;
            record["WorkPriority"] = WorkPriority;
            record["SafetyRisk"] = SafetyRisk;
            if (Management.Length > 0)
                record["Management"] = Management;
            record["RootDamage"] = RootDamage;
            record["StemDamage"] = StemDamage;
            record["BranchDamage"] = BranchDamage;
            record["DecayDamage"] = DecayDamage;
            record["DiseaseDamage"] = DiseaseDamage;
            record["PestDamage"] = PestDamage;
            record["Height"] = Height;
            record["Trunks"] = Trunks;
            record["StemDiam"] = StemDiam;
            record["StemGirth"] = StemGirth;
            record["CrownN"] = CrownN;
            record["CrownS"] = CrownS;
            record["CrownE"] = CrownE;
            record["CrownW"] = CrownW;
            if (Comment.Length > 0)
                record["Comment"] = Comment;
            record["UpdateKind"] = UpdateKind;
            record["RegInit"] = RegInit;
            record["RegDate"] = RegDate;
            record["ModInit"] = ModInit;
            record["ModDate"] = ModDate;
            // Insert writes the row at once, with whatever the columns skipped above were left
            // holding by CreateRecord.
            Insert(record);
        }
    }
}
