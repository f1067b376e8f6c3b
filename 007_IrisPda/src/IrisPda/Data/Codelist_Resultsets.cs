using System;
using System.Data;
using System.Data.SqlServerCe;

namespace IrisPda.Data
{
    #region Base class for codelists

    /// <summary>
    /// Base class for all code resultsets
    /// Supports fast lookup method that mimics an index lookup
    /// </summary>
    public class Codelist_Resultset : SqlCeResultSet
    {

        private ResultSetOptions m_resultSetOptions;

        /// <summary>
        /// Opens the resultset as scrollable and sensitive from a SQL command text
        /// </summary>
        /// <param name="sqlCommandText">SQL statement to execute</param>
        /// <param name="connection">Open Sqlceconnection</param>
        protected void Open(string sqlCommandText, SqlCeConnection connection)
        {

            m_resultSetOptions = ResultSetOptions.Scrollable;
            m_resultSetOptions |= ResultSetOptions.Sensitive;
            using (SqlCeCommand command = new SqlCeCommand(sqlCommandText, connection))
            {
                command.CommandType = CommandType.Text;
                command.ExecuteResultSet(m_resultSetOptions, this);
            }
        }

        protected void OpenTable(string tablename, SqlCeConnection connection)
        {
            OpenTable(tablename, null, connection, null);
        }

        protected void OpenTable(string tablename, string indexname, SqlCeConnection connection)
        {
            OpenTable(tablename, indexname, connection, null);
        }

        protected void OpenTable(string tablename, string indexname, SqlCeConnection connection, object[] RangeParam)
        {
            using (SqlCeCommand command = new SqlCeCommand(tablename, connection))
            {
                command.CommandText = tablename;
                if (indexname != null)
                {
                    command.IndexName = indexname;
                }
                command.CommandType = CommandType.TableDirect;
                if (RangeParam != null)
                {
                    command.SetRange(DbRangeOptions.Match, RangeParam, null);
                }
                else if (indexname != null)
                {
                    command.SetRange(DbRangeOptions.ExcludeNulls, null, null);
                }
                command.ExecuteResultSet(ResultSetOptions.Scrollable, this);
            }

        }    

        /// <summary>
        /// The index key values that find the record of a key value
        /// </summary>
        protected virtual object[] SeekKey(object keyvalue)
        {
            return new object[] { keyvalue };
        }

        /// <summary>
        /// Lookup method that returns display member value for key value
        /// </summary>
        /// <param name="sender">The resultset that contains the key</param>
        /// <param name="keyname">Name of key field</param>
        /// <param name="displaymember">Name of display member</param>
        public string LookupString(SqlCeResultSet sender, string keyname, string displaymember)
        {
            int OrdinalPos = sender.GetOrdinal(keyname);

            if (sender.IsDBNull(OrdinalPos))
                return String.Empty;
            else if (Seek(DbSeekOptions.FirstEqual, SeekKey(sender.GetValue(OrdinalPos))))
            {
                if (Read())
                    return GetString(GetOrdinal(displaymember));
                else
                    return String.Empty;
            }
            else
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Lookup method that returns display member value for key value
        /// </summary>
        /// <param name="keyvalue">Key value to look up on unique index</param>
        /// <param name="displaymember">Name of display member</param>
        public string LookupString(int keyvalue, string displaymember)
        {
            if (keyvalue == 0)
                return String.Empty;
            else if (Seek(DbSeekOptions.FirstEqual, SeekKey(keyvalue)))
            {
                if (Read())
                    return GetString(GetOrdinal(displaymember));
                else
                    return String.Empty;
            }
            else
            {
                return String.Empty;
            }
        }
        /// <summary>
        /// Lookup method that returns display member value for key value
        /// </summary>
        /// <param name="keyvalue">Key value to look up on unique index</param>
        /// <param name="displaymember">Name of display member</param>
        public string LookupString(string keyvalue, string displaymember)
        {
            if (keyvalue.Length == 0)
                return String.Empty;
            else if (Seek(DbSeekOptions.FirstEqual, SeekKey(keyvalue)))
            {
                if (Read())
                    return GetString(GetOrdinal(displaymember));
                else
                    return String.Empty;
            }
            else
            {
                return String.Empty;
            }
        }


        /// <summary>
        /// Lookup method that returns display member value for key value
        /// </summary>
        /// <param name="sender">The resultset that contains the key</param>
        /// <param name="keyname">Name of key field</param>
        /// <param name="displaymember">Name of display member</param>
        public double LookupDouble(SqlCeResultSet sender, string keyname, string displaymember)
        {
            int OrdinalPos = sender.GetOrdinal(keyname);

            if (sender.IsDBNull(OrdinalPos))
                return 0;
            else if (Seek(DbSeekOptions.FirstEqual, SeekKey(sender.GetValue(OrdinalPos))))
            {
                if (Read())
                    return ResultSetHelper.SafelyGetDouble(this, displaymember);
                else
                    return 0;
            }
            else
            {
                return 0;
            }
        }


        /// <summary>
        /// Lookup method that returns display member value for key value
        /// </summary>
        /// <param name="keyvalue">Key value to look up on unique index</param>
        /// <param name="displaymember">Name of display member</param>
        public int LookupInt(int keyvalue, string displaymember)
        {
            if (keyvalue == 0)
                return 0;
            else if (Seek(DbSeekOptions.FirstEqual, SeekKey(keyvalue)))
            {
                if (Read())
                    return ResultSetHelper.SafelyGetInt(this, displaymember);
                else
                    return 0;
            }
            else
            {
                return 0;
            }
        }

    }

    public class Codelist_CF_Resultset : Codelist_Resultset
    {
        private int m_codeListTypeID;

        protected void DoOpen(int codeListTypeID,SqlCeConnection connection)
        {
            m_codeListTypeID = codeListTypeID;
            object[] range = new object[1];
            range[0] = codeListTypeID;
            OpenTable("CodeList_CF", "CodeList_I1", connection,range);
        }

        /// <summary>
        /// CodeList_I1 is (CodeListTypeID, CodeID): a code is found with its list's type in front
        /// </summary>
        protected override object[] SeekKey(object keyvalue)
        {
            return new object[] { m_codeListTypeID, keyvalue };
        }

        /// <summary>
        /// Gets the code in the current record of the resultset
        /// </summary>
        public int CodeID
        {
            get { return GetInt32(GetOrdinal("CodeID")); }
        }

        /// <summary>
        /// Gets the code list type in the current record of the resultset
        /// </summary>
        protected int CodeListTypeID
        {
            get { return GetInt32(GetOrdinal("CodeListTypeID")); }
        }

        /// <summary>
        /// Gets the value in the current record of the resultset
        /// </summary>
        public string CodeValue
        {
            get { return GetString(GetOrdinal("CodeValue")); }
        }

        /// <summary>
        /// Gets the name in the current record of the resultset
        /// </summary>
        public string CodeName
        {
            get { return GetString(GetOrdinal("CodeName")); }
        }
        
    }

    public class AccType_Resultset : Codelist_CF_Resultset
    {
        public AccType_Resultset(SqlCeConnection connection)
        {
            DoOpen(17, connection);
        }
    }

    public class TaskType_Resultset : Codelist_CF_Resultset
    {
        /// <summary>
        /// Initializes the resultset by loading the records of the code list
        /// </summary>
        /// <param name="connection">SqlCeConnection object</param>
        public TaskType_Resultset(SqlCeConnection connection)
        {
            DoOpen(6, connection);
        }
    }

    public class DetLevel_Resultset : Codelist_CF_Resultset
    {
        /// <summary>
        /// Initializes the resultset by loading the records of the code list
        /// </summary>
        /// <param name="connection">SqlCeConnection object</param>
        public DetLevel_Resultset(SqlCeConnection connection)
        {
            DoOpen(9, connection);
        }
    }

    public class DetType_Resultset : Codelist_CF_Resultset
    {
        /// <summary>
        /// Initializes the resultset by loading the records of the code list
        /// </summary>
        /// <param name="connection">SqlCeConnection object</param>
        public DetType_Resultset(SqlCeConnection connection)
        {
            DoOpen(10, connection);
        }
    }

    public class InspCond_Resultset : Codelist_CF_Resultset
    {
        /// <summary>
        /// Initializes the resultset by loading the records of the code list
        /// </summary>
        /// <param name="connection">SqlCeConnection object</param>
        public InspCond_Resultset(SqlCeConnection connection)
        {
            DoOpen(22, connection);
        }
    }

    public class InspValue_Resultset : Codelist_CF_Resultset
    {
        public InspValue_Resultset(SqlCeConnection connection)
        {
            DoOpen(23, connection);
        }
    }
    public class InspAgeClass_Resultset : Codelist_CF_Resultset
    {
        /// <summary>
        /// Initializes the resultset by loading the records of the code list
        /// </summary>
        /// <param name="connection">SqlCeConnection object</param>
        public InspAgeClass_Resultset(SqlCeConnection connection)
        {
            DoOpen(24, connection);
        }
    }

    public class InspLifeExp_Resultset : Codelist_CF_Resultset
    {
        /// <summary>
        /// Initializes the resultset by loading the records of the code list
        /// </summary>
        /// <param name="connection">SqlCeConnection object</param>
        public InspLifeExp_Resultset(SqlCeConnection connection)
        {
            DoOpen(25, connection);
        }
    }

    public class InspWorkType_Resultset : Codelist_CF_Resultset
    {
        /// <summary>
        /// Initializes the resultset by loading the records of the code list
        /// </summary>
        /// <param name="connection">SqlCeConnection object</param>
        public InspWorkType_Resultset(SqlCeConnection connection)
        {
            DoOpen(26, connection);
        }
    }

    public class Gender_Resultset : Codelist_CF_Resultset
    {
        /// <summary>
        /// Initializes the resultset by loading the records of the code list
        /// </summary>
        /// <param name="connection">SqlCeConnection object</param>
        public Gender_Resultset(SqlCeConnection connection)
        {
            DoOpen(1, connection);
        }
    }
#endregion

    #region Genus
    /// <summary>
    /// Genus Code list
    /// </summary>
    /// <remarks>Strongly typed codelist resultset for accession form</remarks>
    public class Genus_Resultset: Codelist_Resultset
    {
        /// <summary>
        /// Creates a strongly typed codelist resultset 
        /// with all genus
        /// </summary>
        /// <param name="connection">Open Sqlceconnection</param>
        /// <param name="HasAccessions">If true result set contains only genus that have accesions</param>
        public Genus_Resultset(SqlCeConnection connection, bool HasAccessions)
        {
            if (HasAccessions)
                OpenTable("Genus_CF", "Genus_I1", connection);
            else
                OpenTable("Genus_CF", "Genus_CF_UC1", connection);
        }

        /// <summary>
        /// Read genusid from resultset record 
        /// </summary>
        public int GenusId
        {
            get { return GetInt32(GetOrdinal("GenusId")); }
        }

        /// <summary>
        /// Read genus from resultset record 
        /// </summary>
        public string Genus
        {
            get { return GetString(GetOrdinal("Genus")); }
        }

        /// <summary>
        /// Read HasAccession from resultset record <br/>
        /// Will return false when value is NULL
        /// </summary>
        public bool HasAccessions
        {
            get {
                int ordinal = GetOrdinal("HasAccessions"); 
                if (IsDBNull(ordinal))
                    return false;
                else
                    return GetBoolean(ordinal); 
            }
        }
    }

    #endregion

    #region Family
    /// <summary>
    /// Family Code list
    /// </summary>
    /// <remarks>Strongly typed codelist resultset for accession form</remarks>
    public class Family_Resultset : Codelist_Resultset
    {
        /// <summary>
        /// Creates a strongly typed codelist resultset 
        /// with all family
        /// </summary>
        /// <param name="connection">Open Sqlceconnection</param>
        /// <param name="WithAccessions">If true result set contains only families that have accessions</param>
        public Family_Resultset(SqlCeConnection connection, bool WithAccessions)
        {
            if (WithAccessions)
                OpenTable("Family_CF", "Family_I2", connection);
            else
                OpenTable("Family_CF", "Family_PK", connection);
        }

        /// <summary>
        /// Read familyid from resultset record 
        /// </summary>
        public int FamilyId
        {
            get { return GetInt32(GetOrdinal("FamilyId")); }
        }

        /// <summary>
        /// Read family from resultset record 
        /// </summary>
        public string Family
        {
            get { return GetString(GetOrdinal("Family")); }
        }

        
        /// <summary>
        /// Read HasAccession from resultset record <br/>
        /// Will return false when value is NULL
        /// </summary>
        public bool HasAccessions
        {
            get
            {
                int ordinal = GetOrdinal("HasAccessions");
                if (IsDBNull(ordinal))
                    return false;
                else
                    return GetBoolean(ordinal); 
            }
        }
    
    
    
    
    }
    #endregion

    #region CultPlace
    /// <summary>
    /// CultPlace Code list
    /// </summary>
    /// <remarks>Strongly typed codelist resultset for accession form</remarks>
    public class CultPlace_Resultset : Codelist_Resultset
    {
        /// <summary>
        /// Creates a strongly typed codelist resultset 
        /// with cult places in the order given by the search option
        /// </summary>
        /// <param name="connection">Open Sqlceconnection</param>
        /// <param name="option">Selects the index and range used</param>
        public CultPlace_Resultset(SqlCeConnection connection, CultPlaceSearchOption option)
        {
            if (option == CultPlaceSearchOption.ByCodeTree)
                OpenTable("CultPlace_CF", "CultPlace_CF_I3", connection);
            else if (option == CultPlaceSearchOption.SurveyPoints)
                OpenTable("CultPlace_CF", "CultPlace_CF_I4", connection, new object[] { 1 });
            else if (option == CultPlaceSearchOption.PlaceName)
                OpenTable("CultPlace_CF", "CultPlace_CF_I2", connection);
            else 
                OpenTable("CultPlace_CF", "Place_CF_PK", connection);
        }
        /// <summary>
        /// Creates a strongly typed codelist resultset 
        /// with all cult places
        /// </summary>
        /// <param name="connection">Open Sqlceconnection</param>
        public CultPlace_Resultset(SqlCeConnection connection)
        {
            OpenTable("CultPlace_CF", "Place_CF_PK", connection);
        }

        /// <summary>
        /// Read placeid from resultset record 
        /// </summary>
        public int PlaceId
        {
            get { return GetInt32(GetOrdinal("PlaceId")); }
        }

        /// <summary>
        /// Read place name from resultset record 
        /// </summary>
        public string PlaceName
        {
            get { return GetString(GetOrdinal("PlaceName")); }
        }

        /// <summary>
        /// Read full place name from resultset record 
        /// </summary>
        public string PlaceNameFull
        {
            get { return GetString(GetOrdinal("PlaceCode")) + " " + GetString(GetOrdinal("PlaceName")); }
        }

        /// <summary>
        /// Read place code from resultset record 
        /// </summary>
        public string PlaceCode
        {
            get { return GetString(GetOrdinal("PlaceCode")); }
        }

        /// <summary>
        /// Read MapCoordX from resultset record
        /// </summary>
        public double MapCoordX
        {
            get { return ResultSetHelper.SafelyGetDouble(this, "MapCoordX");            }
        }

        /// <summary>
        /// Read MapCoordY from resultset record
        /// </summary>
        public double MapCoordY
        {
            get { return ResultSetHelper.SafelyGetDouble(this, "MapCoordY"); }
        }

        /// <summary>
        /// Read CoordLatDD from resultset record
        /// </summary>
        public double CoordLatDD
        {
            get { return ResultSetHelper.SafelyGetDouble(this, "CoordLatDD"); }
        }

        /// <summary>
        /// Tests if CoordLatDD field is NULL <br/>
        /// </summary>
        public bool CoordLatDDisDBNull
        {
            get { return IsDBNull(GetOrdinal("CoordLatDD")); }
        }

        /// <summary>
        /// Read CordLongDD from resultset record
        /// </summary>
        public double CoordLongDD
        {
            get { return ResultSetHelper.SafelyGetDouble(this, "CoordLongDD"); }
        }
        /// <summary>
        /// Tests if CoordLongDD field is NULL <br/>
        /// </summary>
        public bool CoordLongDDisDBNull
        {
            get { return IsDBNull(GetOrdinal("CoordLongDD")); }
        }

    
    
    
    
    }
    #endregion

}
