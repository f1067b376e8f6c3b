/*
 * Builds parameterized SQL Server CE queries from search options and opens their results as
 * updatable, scrollable result sets. A derived result set writes its SELECT, appends a condition
 * for each option that is set, then adds the parameters using the same emptiness tests so that
 * placeholders and parameters stay paired. Finally it executes into itself. The ref
 * conditionprefix starts as " WHERE " and becomes " AND " once the first condition is written.
 * CultivationSeekOptions holds cultivation criteria and turns the user wildcards * and ? into SQL
 * LIKE % and _.
 */
using System;
using System.Text;
using System.Data.Common;
using System.Data.SqlServerCe;



public class CodeResultSet
{
	public CodeResultSet()
	{
	}
}

namespace IrisPda.Data
{
public class Seek_Resultset : SqlCeResultSet
{
	protected static bool AddWhere(StringBuilder result, string tablealias, string fieldname, string paramname, string value, string sqloperator, ref string conditionprefix) {
		if( value.Length > 0 ) {
		
			result.AppendFormat("{0} {1}.{2} {3} {4}", new object[] {conditionprefix ,tablealias, fieldname, sqloperator, paramname });
			conditionprefix = " AND ";
			return true;
		} else
			return false;
	}
	
	/// <summary>
	/// Zero means no filter. The number's text only passes the emptiness test; the SQL gets the
	/// placeholder, not the number.
	/// </summary>
	protected static bool AddWhere(StringBuilder result, string tablealias, string fieldname, string paramname, int value, string sqloperator, ref string conditionprefix) {
		if( value != 0 ) {
			return AddWhere(result, tablealias, fieldname, paramname, value.ToString(), sqloperator, ref conditionprefix);
		} else
			return false;
	}
	
	/// <summary>
	/// The value is passed as the placeholder too, so its text goes straight into the SQL and no
	/// parameter is needed.
	/// </summary>
	protected static void AddNonParamWhere(StringBuilder result, string tablealias, string fieldname, string value, string sqloperator, ref string conditionprefix) {
	
		AddWhere(result, tablealias, fieldname, value, value, sqloperator, ref conditionprefix);
	}
	
	/// <summary>
	/// Skipping null or empty values mirrors AddWhere, so a parameter is added only where its
	/// placeholder was written.
	/// </summary>
	protected static void AddParam(SqlCeCommand command, string paramname, string value) {
		if( value != null && value.Length > 0) {
			command.Parameters.Add(paramname, value);
		}
	}
	
	/// <summary>
	/// The wildcard is appended only to a non-empty value, for example "Rosa" plus "%" gives
	/// "Rosa%", so a lone wildcard never becomes a filter.
	/// </summary>
	protected static void AddParam(SqlCeCommand command, string paramname, string value, string wildcard) {
		if( value != null && value.Length > 0) {
			AddParam(command, paramname, value+wildcard);
		}
	}
	
	protected static void AddParam(SqlCeCommand command, string paramname, int value) {
		if( value != 0 ) {
			command.Parameters.Add(paramname, value);
		}
	}
	/// <summary>
	/// Updatable with Scrollable lets callers move both ways through the rows and edit them.
	/// </summary>
	protected void Open(SqlCeCommand sqlCommand, SqlCeConnection connection) {
		ResultSetOptions ResultSetOptions = ResultSetOptions.Updatable;
		ResultSetOptions = (ResultSetOptions | ResultSetOptions.Scrollable);
		sqlCommand.ExecuteResultSet(ResultSetOptions, this);
	}
}



public class SeekEvent_Resultset : Seek_Resultset
{
	/// <summary>
	/// These ordinals follow the order of the SELECT list in PrepareCommand, so the two must change
	/// together.
	/// </summary>
	public const int COL_EventStatus = 0;
	public const int COL_OwnerInit = 1;
	public const int COL_EventEntryKind = 2;
	public const int COL_EventNo = 3;
	public const int COL_EventName = 4;
	public const int COL_EventID = 5;
	
	/// <summary>
	/// With no option set, the query has no WHERE clause and returns every row of CollEvent_CF.
	/// </summary>
	public static SqlCeCommand PrepareCommand(EventSeekOptions options, SqlCeConnection connection) {
	
		string conditionprefix = " WHERE ";
		StringBuilder commandstr = new StringBuilder("SELECT EventStatus, OwnerInit, EventEntryKind, EventNo, EventName, EventID FROM CollEvent_CF t0");
		if( true ) AddWhere(commandstr, "t0", "EventKind", "@EventKind", options.EventKind, "=", ref conditionprefix);
		if( true ) AddWhere(commandstr, "t0", "EventEntryKind", "@EventEntryKind", options.EventEntryKind, "=", ref conditionprefix);
		if( true ) AddWhere(commandstr, "t0", "OwnerInit", "@OwnerInit", options.OwnerInit, "=", ref conditionprefix);

		SqlCeCommand command = new SqlCeCommand(commandstr.ToString(), connection);

		if( true ) AddParam(command, "@EventKind", options.EventKind);
		if( true ) AddParam(command, "@EventEntryKind", options.EventEntryKind);
		if( true ) AddParam(command, "@OwnerInit", options.OwnerInit);
		
		return command;
	}
	
	public SeekEvent_Resultset(EventSeekOptions options, SqlCeConnection connection)
	{
		using (SqlCeCommand command = PrepareCommand(options, connection)) {
			Open(command, connection);
		}
	}
}

public class CultivationSeekOptions
{
	private int _genusId;
	private int _familyId;
	private int _placeId;
	private int _accId;
	private string _accNo;
	private string _accIdent = string.Empty;
	private string _taxonName;
	private int _taxonId;
	private int _cultNo;
	private ActiveSearch _searchFor;

	public CultivationSeekOptions()
	{
		Clear();
	}
	public int GenusId{
		get {return _genusId;}
		set {_genusId = value;}
	}
	public int FamilyId{
		get {return _familyId;}
		set {_familyId = value;}
	}
	public int PlaceId{
		get {return _placeId;}
		set {_placeId = value;}
	}
	public int AccId{
		get {return _accId;}
		set {_accId = value;}
	}
	public string AccNo{
		get {return _accNo;}
		set {_accNo = value;}
	}
	
	public string AccIdent
	{
		get
		{
			return _accIdent;
		}
	}
	
	/// <summary>
	/// Removes the leading zeros of one part and puts the parts in a fixed order. YearNumber:
	/// "2005-0042" becomes "2005-42", and a value without a dash is kept as is. NumberYear:
	/// "0042-2005" becomes "2005-42" and needs exactly one dash. Other cases return false and leave
	/// _accIdent unchanged.
	/// </summary>
	public bool SetAccIdent(string value, AccessionNumberingStyle numberingStyle)
	{
		switch (numberingStyle)
		{
			case AccessionNumberingStyle.YearNumber:
			string[] s = value.Split(new char[]{'-'});
			if (s.Length == 1)
			{
				_accIdent = value;
				return true;
			}
			if (s.Length == 2)
			{
				_accIdent = string.Concat(s[0],'-',s[1].TrimStart(new char[]{'0'}));
                return true;
			}
			return false;
			case AccessionNumberingStyle.NumberYear:
			string[] s1 = value.Split(new char[]{'-'});
			if (s1.Length == 2)
			{
				_accIdent = string.Concat(s1[1],'-',s1[0].TrimStart(new char[]{'0'}));
				return true;
			}
			return false;
			default: return false;
		}
	}
	public string TaxonName{
		get {return _taxonName;}
		set {_taxonName = value;}
	}
	public int TaxonId{
		get {return _taxonId;}
		set {_taxonId = value;}
	}
	public int CultNo{
		get {return _cultNo;}
		set {_cultNo = value;}
	}
	public ActiveSearch SearchFor{
		get {return _searchFor;}
		set {_searchFor = value;}
	}
	/// <summary>
	/// For example, "2005-4*" becomes "2005-4%".
	/// </summary>
	public string AccIdentSQLExpr
	{
		get
		{
			if (AccIdent == null) return string.Empty;
			else return AccIdent.Replace('*','%').Replace('?','_');
		}
	}
	public bool AccIdentHasWildCard
	{
		get
		{
			return (StringHasWildCard(AccIdent));
		}
	}
	/// <summary>
	/// The trailing % makes this a prefix match, so "12?" becomes "12_%".
	/// </summary>
	public string AccNoSQLExpr
	{
		get
		{
			if (string.IsNullOrEmpty(AccNo)) return string.Empty;
			return AccNo.Replace('*','%').Replace('?','_') + "%";
		}
	}
	public bool TaxonNameHasWildCard
	{
		get
		{
			return (StringHasWildCard(TaxonName));
		}
	}
	/// <summary>
	/// Spaces also become %, so "Rosa can" matches "Rosa canina".
	/// </summary>
	public string TaxonNameSqlExpr
	{
		get
		{
			if (TaxonName == null || TaxonName.Length == 0) return string.Empty;
			return TaxonName.Replace('*','%').Replace('?','_').Replace(' ','%');
		}
	}
	/// <summary>
	/// SearchFor is ignored, so options that differ only in SearchFor both count as empty.
	/// </summary>
	public bool IsEmpty
	{
		get
		{
			return (GenusId == 0 && FamilyId == 0 && PlaceId == 0 && AccId == 0
				&& (AccIdent == null || AccIdent.Length == 0) && (AccNo == null || AccNo.Length == 0)
				&& (TaxonName == null || TaxonName.Length == 0) && TaxonId == 0 && CultNo == 0);
		}
	}
	/// <summary>
	/// Strings are reset to empty rather than null, so the SQL expression properties return empty
	/// after a reset.
	/// </summary>
	public void Clear()
	{
		GenusId = 0;
		FamilyId = 0;
		PlaceId = 0;
		AccId = 0;
		_accIdent = string.Empty;
		AccNo = string.Empty;
		TaxonName = string.Empty;
		TaxonId = 0;
		CultNo = 0;
		SearchFor = ActiveSearch.Active;
	}
	public static bool StringHasWildCard(string expression)
	{
		if (expression == null) return false;
		if (expression.IndexOf('*') > -1 || expression.IndexOf('?') > -1) return true;
		return false;
	}
}
}
