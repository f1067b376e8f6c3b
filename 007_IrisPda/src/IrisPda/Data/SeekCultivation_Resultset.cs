/*
 * Builds and opens the filtered cultivation search behind the seek form. PrepareCommand writes a
 * SELECT over Cultivation_CF joined to CultPlace_CF, adds one filter clause per seek option plus
 * an optional status IN list, and then binds a parameter for each option. The constructor runs
 * that command through the base class Open, and the typed properties read the current row by the
 * column constants.
 */
using System.Data.SqlServerCe;
using System.Text;

namespace IrisPda.Data
{
    /// <summary>
    /// Result set for the seek cultivation records form. 
    /// ResultSets should be created by a Manager.
    /// They provide a strongly-typed wrapper around plain SqlCeResultSets.
    /// ResultSets create their own SqlCeCommand and should have one and only one
    /// Public constructor.
    /// </summary>
    public class SeekCultivation_Resultset : Seek_Resultset
    {

        #region columns

        /// <summary>
        /// This reads the same column index, 5, as COL_CultId.
        /// </summary>
        public const int COL_CultMapPrimekey = 5;

        /// <summary>
        /// These indices follow the order of the select list in PrepareCommand, so reordering or
        /// inserting a selected column means renumbering them.
        /// </summary>
        public const int COL_ItemAccNoFull = 0;
        public const int COL_TaxonName = 1;
        /// <summary>
        /// This column holds Placecode and PlaceName joined by a space, for example a code followed
        /// by the place's name.
        /// </summary>
        public const int COL_PlaceName = 2;
        public const int COL_CultNo = 3;
        public const int COL_Accid = 4;
        public const int COL_CultId = 5;

        public const int COL_CoordLatDD = 6;
        public const int COL_CoordLongDD = 7;

        /// <summary>
        /// These are the place's coordinates from the joined CultPlace_CF row, aliased so they
        /// don't clash with the cultivation's own CoordLatDD and CoordLongDD.
        /// </summary>
        public const int COL_PlaceCoordLatDD = 8;
        public const int COL_PlaceCoordLongDD = 9;

        #endregion // columns

        // other columns

        public int AccId
        {
            get { return GetInt32(SeekCultivation_Resultset.COL_Accid); }
        }

        public int CultId
        {
            get { return GetInt32(SeekCultivation_Resultset.COL_CultId); }
        }
        public string ItemAccNoFull
        {
            get { return GetString(SeekCultivation_Resultset.COL_ItemAccNoFull); }
        }
        public string TaxonName
        {
            get { return GetString(SeekCultivation_Resultset.COL_TaxonName); }
        }
        /// <summary>
        /// The cultivation's own coordinates can be DB null; IsCoordLatDDNull and
        /// IsCoordLongDDDDNull test those columns before a value is read.
        /// </summary>
        public double CoordLatDD
        {
            get { return GetDouble(COL_CoordLatDD); }
        }
        public double CoordLongDD
        {
            get { return GetDouble(COL_CoordLongDD); }
        }

        public bool IsCoordLatDDNull()
        {
            return IsDBNull(COL_CoordLatDD);
        }

        public bool IsCoordLongDDDDNull()
        {
            return IsDBNull(COL_CoordLongDD);
        }

        #region private and internal utility methods

        /// <summary>
        /// The options must have been set before this is called
        /// </summary>
        /// <param name="options"></param>
        /// <param name="connection"></param>
        /// <returns></returns>
        public static SqlCeCommand PrepareCommand(CultivationSeekOptions options, SqlCeConnection connection)
        {
            // This connector text starts as " WHERE " and is passed by reference through every
            // AddWhere and AddNonParamWhere call, so the helpers can change it as clauses are
            // appended; the call order is the clause order.
            string sqlWhere = " WHERE ";
            StringBuilder sql = new StringBuilder(@"
SELECT t0.ItemAccNoFull
    , t0.TaxonName
    , t1.Placecode + ' ' + t1.PlaceName
    , t0.CultNo
    , t0.Accid
    , t0.CultId
    , t0.CoordLatDD
    , t0.CoordLongDD
    ,t1.CoordLatDD AS PlaceCoordLatDD
,t1.CoordLongDD AS PlaceCoordLongDD
FROM Cultivation_CF t0 INNER JOIN CultPlace_CF t1 ON t0.PlaceId = t1.PlaceId 
 ");
            AddWhere(sql, "t0", "AccId", "@AccId", options.AccId, "=", ref sqlWhere);
            AddWhere(sql, "t0", "GenusId", "@GenusId", options.GenusId, "=", ref sqlWhere);
            AddWhere(sql, "t0", "FamilyId", "@FamilyId", options.FamilyId, "=", ref sqlWhere);

            // A wildcard identifier is matched with LIKE against AccIdentSQLExpr, otherwise with
            // equality against AccIdent; the parameter binding further down makes the same choice
            // so @AccIdent gets the matching value.
            if (options.AccIdentHasWildCard)
                AddWhere(sql, "t0", "AccIdent", "@AccIdent", options.AccIdentSQLExpr, "LIKE", ref sqlWhere);
            else
                AddWhere(sql, "t0", "AccIdent", "@AccIdent", options.AccIdent, "=", ref sqlWhere);

            // The accession number filter is applied to ItemAccNoFull with LIKE, using the @AccNo
            // parameter name.
            AddWhere(sql, "t0", "ItemAccNoFull", "@AccNo", options.AccNoSQLExpr, "LIKE", ref sqlWhere);
            AddWhere(sql, "t0", "PlaceId", "@PlaceId", options.PlaceId, "=", ref sqlWhere);

            // The return of this TaxonName clause decides the ordering: when it is false, ORDER BY
            // t0.TaxonName is appended below.
            bool bSortedByTaxonId = AddWhere(sql, "t0", "TaxonName", "@TaxonName", options.TaxonNameSqlExpr, "LIKE", ref sqlWhere);
            AddWhere(sql, "t0", "TaxonId", "@TaxonId", options.TaxonId, "=", ref sqlWhere);
            AddWhere(sql, "t0", "CultNo", "@CultNo", options.CultNo, "=", ref sqlWhere);


            // ActiveSearch.All skips the status filter; Active and NotExisting use their own
            // status lists, and any other value uses the unknown-status list.
            if (options.SearchFor != ActiveSearch.All)
            {
                // active
                string status;
                if (options.SearchFor == ActiveSearch.Active)
                    status = "(" + CodeResultSets.ActiveItemStatusCommatext + ")";
                else if (options.SearchFor == ActiveSearch.NotExisting)
                    status = "(" + CodeResultSets.NotExistingItemStatusCommatext + ")";
                else
                    status = "(" + CodeResultSets.UnknownItemStatusCommatext + ")";
                // The parentheses alone are 2 characters, so an empty comma text gives "()" and no
                // IN clause is added. The list is inlined rather than bound, because it is a set
                // of values.
                if (status.Length > 2)
                    AddNonParamWhere(sql, "t0", "CultStatusId", status, "IN", ref sqlWhere);
            }

            if (!bSortedByTaxonId)
                sql.AppendLine(" ORDER BY t0.TaxonName");

            // The SQL text is complete at this point, and the parameters are added to the finished
            // command, one per named placeholder used above.
            SqlCeCommand command = new SqlCeCommand(sql.ToString(), connection);
            AddParam(command, "@AccId", options.AccId);
            AddParam(command, "@GenusId", options.GenusId);
            AddParam(command, "@FamilyId", options.FamilyId);
            if (options.AccIdentHasWildCard)
                AddParam(command, "@AccIdent", options.AccIdentSQLExpr);
            else
                AddParam(command, "@AccIdent", options.AccIdent);
            AddParam(command, "@AccNo", options.AccNoSQLExpr);
            AddParam(command, "@PlaceId", options.PlaceId);
            // Without a wildcard in the taxon name, an extra "%" argument is passed to AddParam
            // with the expression; with a wildcard, the expression is passed alone. Both bind
            // @TaxonName for the LIKE clause.
            if (options.TaxonNameHasWildCard)
                AddParam(command, "@TaxonName", options.TaxonNameSqlExpr);
            else
                AddParam(command, "@TaxonName", options.TaxonNameSqlExpr, "%");
            AddParam(command, "@TaxonId", options.TaxonId);
            AddParam(command, "@CultNo", options.CultNo);

            return command;
        }

        /// <summary>
        /// Creates the resultset from the given seek options.
        /// 
        /// The connection passed must be open. The caller keeps responsibility
        /// for disposing/closing it.
        /// 
        /// Will throw an exception if the resultset can not be created.
        /// </summary>
        /// <param name="options"></param>
        /// <param name="connection"></param>
        /// <returns></returns>
        public SeekCultivation_Resultset(CultivationSeekOptions options, SqlCeConnection connection)
        {
            // The command is disposed as soon as Open returns; the connection itself is left open.
            using (SqlCeCommand command = PrepareCommand(options, connection))
            {
                Open(command, connection);
            }
        }
        #endregion private and internal utility methods

    } // class
}
