/*
 * Writes Cultivation records to the handheld's SQL Server CE database. Insert, Update and
 * DeleteSelf are called with an open connection and, for the first two, the owning Accession. Each
 * first checks the object's dirty state, then converts geographic coordinates where a record write
 * follows, then writes through a Cultivation_CFResultSet or a command, and then resets the CSLA
 * new/old state. The static UpdateStatus, UpdateLabelDetails and UpdateLocation change many rows
 * at once. Their public overloads turn a collection into a comma separated id list, and a private
 * overload filters that list with SafeIdList and runs one UPDATE that also stamps UpdateKind, the
 * user's initials and the current time.
 */
using System;
using System.Data.SqlServerCe;
using System.Text;
using CslaCE;
using Pellavo.Data.Rules;
using IrisPda.Data;
using IrisPda.Data.AccessionRSResultSets;

namespace IrisPda.Data
{
	/// <summary>
	/// Cultivation (editable child object).<br/>
	/// This is a generated <see cref="Cultivation"/> business object.
	/// </summary>
	/// <remarks>
	/// The items of the <see cref="CultivationCF"/> collection are of this type.
	/// </remarks>
    public partial class Cultivation
    {
        /// <summary>
        /// Called for a new child while its parent saves. Coordinates are converted before
        /// ExecuteInsert so the fields the insert reads already hold both coordinate forms. MarkOld
        /// follows the write so that a later save takes the Update path rather than inserting the
        /// same CultId again.
        /// </summary>
        internal void Insert(SqlCeConnection cn, Accession parent)
        {
            if (!IsDirty)
                return;

            // convert geographic coordinates
            ConvertGeoCoord();

            // create sql command to insert a new Cultivation_CF record
            ExecuteInsert(cn, parent);

            // mark ourself as old
            MarkOld();

            // update child objects
            UpdateChildren(cn);
        }

        // keep only digits, minus signs (ids made on the handheld are negative) and commas of a comma separated id list
        static string SafeIdList(string _commalist)
        {
            StringBuilder ids = new StringBuilder();
            if (_commalist != null)
            {
                // Any other character is dropped, for example "12, -3;x,7" becomes "12,-3,7". A
                // null list yields an empty string.
                foreach (char ch in _commalist)
                {
                    if (char.IsDigit(ch) || ch == ',' || ch == '-')
                        ids.Append(ch);
                }
            }
            return ids.ToString();
        }

        #region Update Status

        /// <summary>
        /// The two public overloads differ only in the collection type. ItemCommaList supplies the
        /// ids and the private overload does the work.
        /// </summary>
        public static void UpdateStatus(SqlCeConnection cn, CollEventEntries _src, int _newStatus, DateTime _date)
        {
            UpdateStatus(cn, _src.ItemCommaList(), _newStatus, _date);
        }

        public static void UpdateStatus(SqlCeConnection cn, CollInspections _src, int _newStatus, DateTime _date)
        {
            UpdateStatus(cn, _src.ItemCommaList(), _newStatus, _date);
        }

        /// <summary>
        /// Sets the status, its date and the acting user on every CultID in the list with one
        /// statement. The filtered ids go straight into the IN clause, while every value goes
        /// through a parameter.
        /// </summary>
        static void UpdateStatus(SqlCeConnection cn, string _commalist, int _newStatus, DateTime _date)
        {
            // build the update command:            
            string query = "UPDATE Cultivation_CF " +
                "SET CultStatusID = @CultStatusID " +
                ",CultStatusDate = @CultStatusDate " +
                ",UpdateKind = @UpdateKind " +
                ",CultStatusPerson = @CultStatusPerson " +
                ",ModInit = @ModInit " +
                ",ModDate = @ModDate " +
                "WHERE CultID IN (" + SafeIdList(_commalist) + ")";

            // update the cultivations:
            using (SqlCeCommand command = new SqlCeCommand(query, cn))
            {
                command.Parameters.Add("@CultStatusID", _newStatus);
                // The date is stored as a day-precision string made by DayMonthOrYear, the same
                // form the CultStatusDateTimeString setter produces. Only ModDate receives a
                // DateTime itself.
                command.Parameters.Add("@CultStatusDate", DayMonthOrYear.ToDateString(_date, DatePrecision.Day));
                command.Parameters.Add("@CultStatusPerson", UserDetails.Instance.UserInit);
                // Each affected row is marked as updated, and the current user's initials are
                // written both as status person and as modifier.
                command.Parameters.Add("@UpdateKind", (short)IrisPda.Data.UpdateKind.Update);
                command.Parameters.Add("@ModInit", UserDetails.Instance.UserInit);
                command.Parameters.Add("@ModDate", DateTime.Now);
                command.ExecuteNonQuery();
            }
        }
        #endregion

        #region Update Label Details
        public static void UpdateLabelDetails(SqlCeConnection cn, CollEventEntries _src, LabelTypeIndex _index, int? _labelType, int? _labelStatusID, short? _labelCount)
        { UpdateLabelDetails(cn, _index, _src.ItemCommaList(), _labelType, _labelStatusID, _labelCount); }
        public static void UpdateLabelDetails(SqlCeConnection cn, CollInspections _src, LabelTypeIndex _index, int? _labelType, int? _labelStatusID, short? _labelCount)
        { UpdateLabelDetails(cn, _index, _src.ItemCommaList(), _labelType, _labelStatusID, _labelCount); }

        /// <summary>
        /// _index chooses which label column set is written. Label1 uses LabelType, LabelStatusID
        /// and LabelCount, and any other index uses LabelTypeID2, LabelStatusID2 and LabelCount2. A
        /// null argument leaves its column untouched, because neither its SET fragment nor its
        /// parameter is added.
        /// </summary>
        static void UpdateLabelDetails(SqlCeConnection cn, LabelTypeIndex _index, string _commalist, int? _labelType, int? _labelStatusID, short? _labelCount)
        {
            string LabelTypeColumn = string.Empty;
            string LabelStatusIDColumn = string.Empty;
            string LabelCountColumn = string.Empty;
            if (_index == LabelTypeIndex.Label1)
            {
                if (_labelType.HasValue) LabelTypeColumn = ",LabelType = @LabelType ";
                if (_labelStatusID.HasValue) LabelStatusIDColumn = ",LabelStatusID = @LabelStatusID ";
                if (_labelCount.HasValue) LabelCountColumn = ",LabelCount = @LabelCount ";
            }
            else
            {
                if (_labelType.HasValue) LabelTypeColumn = ",LabelTypeID2 = @LabelType ";
                if (_labelStatusID.HasValue) LabelStatusIDColumn = ",LabelStatusID2 = @LabelStatusID ";
                if (_labelCount.HasValue) LabelCountColumn = ",LabelCount2 = @LabelCount ";
            }
            // build the update command:            
            string query = string.Format("UPDATE Cultivation_CF " +
                      "SET UpdateKind = @UpdateKind, ModInit = @ModInit, ModDate = @ModDate " +
                      " {0} {1} {2} "
                      + "WHERE CultID IN ({3})", LabelTypeColumn, LabelStatusIDColumn, LabelCountColumn, SafeIdList(_commalist));

            // update the cultivations:
            using (SqlCeCommand command = new SqlCeCommand(query, cn))
            {
                // Parameters are added under the same HasValue conditions as the SET fragments, so
                // every placeholder in the statement has one matching parameter. Both column sets
                // share the parameter names.
                if (_labelType.HasValue) command.Parameters.Add("@LabelType", _labelType);
                if (_labelStatusID.HasValue) command.Parameters.Add("@LabelStatusID", _labelStatusID);
                if (_labelCount.HasValue) command.Parameters.Add("@LabelCount", _labelCount);
                command.Parameters.Add("@UpdateKind", (short)IrisPda.Data.UpdateKind.Update);
                command.Parameters.Add("@ModInit", UserDetails.Instance.UserInit);
                command.Parameters.Add("@ModDate", DateTime.Now);
                command.ExecuteNonQuery();
            }
        }
        #endregion

        #region Update Location

        public static void UpdateLocation(SqlCeConnection cn, CollEventEntries _src, int _PlaceID)
        {
            UpdateLocation(cn, _src.ItemCommaList(), _PlaceID);
        }

        public static void UpdateLocation(SqlCeConnection cn, CollInspections _src, int _PlaceID)
        {
            UpdateLocation(cn, _src.ItemCommaList(), _PlaceID);
        }

        /// <summary>
        /// Moves every listed cultivation to _PlaceID in one statement, stamping update kind, user
        /// and time as the other bulk updates do.
        /// </summary>
        static void UpdateLocation(SqlCeConnection cn, string _commalist, int _PlaceID)
        {
            // build the update command:            
            string query = "UPDATE Cultivation_CF " +
                "SET PlaceID = @PlaceID " +
                ",UpdateKind = @UpdateKind " +
                ",ModInit = @ModInit " +
                ",ModDate = @ModDate " +
                "WHERE CultID IN (" + SafeIdList(_commalist) + ")";

            // update the cultivations:
            using (SqlCeCommand command = new SqlCeCommand(query, cn))
            {
                command.Parameters.Add("@PlaceID", _PlaceID);
                command.Parameters.Add("@UpdateKind", (short)IrisPda.Data.UpdateKind.Update);
                command.Parameters.Add("@ModInit", UserDetails.Instance.UserInit);
                command.Parameters.Add("@ModDate", DateTime.Now);
                command.ExecuteNonQuery();
            }
        }
        #endregion

        # region Initialization and private housekeeping
        // called to initialize a new Cultivation
        public void InitNew(Accession parent)
        {
            // Fills the defaults for a new record from the parent accession before the rules run,
            // so required-field rules such as RegInit and ModInit see the filled values.
            ApplyDefaultValues(IrisPda.Data.UpdateKind.Insert, parent);
            ValidationRules.CheckRules();
        }
        string BuildItemAccNoFull(Accession parent)
        {
            return parent.BuildItemAccNoFull(_cultNo, null);
        }

        // set default values for a new object
        private void ApplyDefaultValues(IrisPda.Data.UpdateKind _update, Accession parent)
        {
            if (_update == IrisPda.Data.UpdateKind.Insert)
            {
                if (_cultId == 0)  // if updating existing cultivation these will already have been set
                {
                    _accIdent = parent.AccNoFull;
                    _accId = parent.AccId;
                    _taxonId = parent.TaxonId;
                    _genusId = parent.GenusId;
                    _familyId = parent.FamilyId;
                    _taxonName = parent.TaxonName;
                    // GetNextCultID supplies the key and GetNextCultNo supplies a number within
                    // this accession. _cultNo must be set before BuildItemAccNoFull, which passes
                    // it to the parent.
                    _cultId = AccessionRSResultSets.Cultivation_CFResultSet.GetNextCultID();
                    _cultNo = AccessionRSResultSets.Cultivation_CFResultSet.GetNextCultNo(_accId);
                    _itemAccNoFull = BuildItemAccNoFull(parent);
                    _active = true;
                    _itemTypeID = (int)ItemKindType.Living;
                }
                _regDate = (SmartDate)DateTime.Now;
                _regInit = UserDetails.Instance.UserInit;
                _updateKind = (short)IrisPda.Data.UpdateKind.Insert;
            }
            if (_update == IrisPda.Data.UpdateKind.Insert || _update == IrisPda.Data.UpdateKind.Update)
            {
                // these are set for each update or insert
                _modDate = (SmartDate)DateTime.Now;
                _modInit = UserDetails.Instance.UserInit;
                // A record whose UpdateKind is still Insert keeps it when edited again; any other
                // value becomes Update.
                if (_updateKind != (short)IrisPda.Data.UpdateKind.Insert)
                    _updateKind = (short)IrisPda.Data.UpdateKind.Update;
            }

            // Reassigned from the parent on every call, whatever the update kind.
            _accId = parent.AccId;
        }

        // create the sql commands        
        private void ExecuteInsert(SqlCeConnection cn, Accession _parent)
        {
            // The result set is opened for the parent's AccId and disposed right after
            // AddInsertParameters has used it. The self-populated lists are refreshed only after
            // that.
            using (Cultivation_CFResultSet rs = new Cultivation_CFResultSet(_parent.AccId, cn))
                AddInsertParameters(rs, _parent);
            RefreshSelfPopulatedValues();
        }

        void RefreshSelfPopulatedValues()
        {
            // Offers each of seven propagation values to the CheckNewValue of its matching
            // self-populated list. PropQuantity and PropComment are not passed.
            SelfPopulatedLists.PropTreatment.CheckNewValue(_PropTreatment);
            SelfPopulatedLists.PropContainer.CheckNewValue(_PropContainer);
            SelfPopulatedLists.PropDuration.CheckNewValue(_PropDuration);
            SelfPopulatedLists.PropEnvironment.CheckNewValue(_PropEnvironment);
            SelfPopulatedLists.PropMaterial.CheckNewValue(_PropMaterial);
            SelfPopulatedLists.PropMedium.CheckNewValue(_PropMedium);
            SelfPopulatedLists.PropFailure.CheckNewValue(_PropFailure);
        }
        #endregion

        internal void Update(SqlCeConnection cn, Accession parent)
        {
            if (!IsDirty)   // Children might be dirty even if parent is not 
                return;

            // Only the object's own base dirty state triggers coordinate conversion, the record
            // write and MarkOld. UpdateChildren runs whenever IsDirty is true.
            if (base.IsDirty)
            {
                // convert geographic coordinates
                ConvertGeoCoord();

                // update the Cultivation_CF record
                ExecuteUpdate(cn, parent);

                // mark ourself as old
                MarkOld();
            }
            // update child objects
            UpdateChildren(cn);
        }

        private void ExecuteUpdate(SqlCeConnection cn, Accession parent)
        {
            using (Cultivation_CFResultSet rs = new Cultivation_CFResultSet(parent.AccId, cn))
            {
                // The row is looked up by CultId inside the parent accession's result set. If it
                // is not found, a DataPortalException carrying this object is thrown and nothing
                // is written.
                if (!rs.MoveToCultId(_cultId))
                    throw new CslaCE.DataPortalException("ExecuteUpdate. Could not locate CultId:" + this._cultId.ToString(), this);
                AddUpdateParameters(rs, parent);
                rs.Update();
                RefreshSelfPopulatedValues();
            }
        }

        private void UpdateChildren(SqlCeConnection cn)
        {

        }

        internal void DeleteSelf(SqlCeConnection cn)
        {
            if (!IsDirty)   // Children might be dirty even if parent is not 
                return;

            // A new object has no row yet, so no statement runs. After the delete, MarkNew leaves
            // the object new and dirty, so saving it again would insert it.
            if (IsNew)
                return;

            ExecuteDelete(cn);

            // Mark ourself as new (and dirty)
            MarkNew();
        }

        // create the sql command
        private void ExecuteDelete(SqlCeConnection cn)
        {
            using (SqlCeCommand command = cn.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = "DELETE FROM Cultivation_CF WHERE CultId = @CultId";
                command.Parameters.AddWithValue("@CultId", this._cultId);
                command.ExecuteNonQuery();
            }
        }
    }
}
