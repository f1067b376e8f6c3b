/*
 * Holds one entry of a collecting event as a CSLA child object, pointing at an accession, an
 * accession item, a taxon or a location, with a status cycled through Planned, Registered and
 * Completed and a dated status change. The Assign methods fill an entry from a source and set it
 * to Planned. The factory methods either create a new entry or load one from a
 * CollEventEntry_CFResultSet row. Insert, Update and DeleteSelf work on a shared SqlCeConnection,
 * and the stored row's UpdateKind decides whether a deletion removes the row or only flags it.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using IrisPda.Data;
namespace IrisPda.Data
{

[Serializable()]
public partial class CollEventEntry : CslaCE.BusinessBase<CollEventEntry>
{
    #region business properties and methods

    /// <summary>
    /// Identity of the entry. It is set only by the constructor, by loading, or by
    /// ApplyDefaultValues on insert, and it is returned by GetIdValue.
    /// </summary>
    private int _eventEntryID = 0;
    public int EventEntryID
    {
        get { return _eventEntryID; }
    }

    private int _eventID = 0;
    public int EventID
    {
        get { return _eventID; }
        set
        {
            // Setters of this kind raise PropertyHasChanged only on a real change, so assigning
            // the current value leaves the object unchanged.
            if (!_eventID.Equals(value))
            {
                _eventID = value;
                PropertyHasChanged("EventID");
            }

        }
    }

    private int _entryKind = 0;
    public int EntryKind
    {
        get { return _entryKind; }
        set
        {
            if (!_entryKind.Equals(value))
            {
                _entryKind = value;
                PropertyHasChanged("EntryKind");
            }
        }
    }

    private string _entryName = string.Empty;
    public string EntryName
    {
        get { return _entryName; }
        set 
        {

            // Null is turned into an empty string before the comparison, so the stored name is a
            // string, never null.
            if (value == null)
                value = string.Empty;
            if (!_entryName.Equals(value))
            {
                _entryName = value; 
                PropertyHasChanged("EntryName");
            }
        }
    }

    private int? _objectID = null;
    public int? ObjectID
    {
        get { return _objectID; }
        set
        {
            // Nullable Equals treats two nulls as equal, so setting null on an ID that is already
            // null raises no change.
            if (!_objectID.Equals(value))
            {
                _objectID = value;
                PropertyHasChanged("ObjectID");
            }

        }
    }

    private int? _itemID = null;
    public int? ItemID
    {
        get { return _itemID; }
        set
        {
            if (!_itemID.Equals(value))
            {
                _itemID = value;
                PropertyHasChanged("ItemID");
            }
        }
    }

    private int? _taxonID = null;
    public int? TaxonID
    {
        get { return _taxonID; }
        set
        {
            if (!_taxonID.Equals(value))
            {
                _taxonID = value;
                PropertyHasChanged("TaxonID");
            }
        }
    }

    private int? _placeID = null;
    public int? PlaceID
    {
        get { return _placeID; }
        set
        {
            if (!_placeID.Equals(value))
            {
                _placeID = value;
                PropertyHasChanged("PlaceID");
            }
        }
    }


    private int? _entryStatus = null;
    public int? EntryStatus
    {
        get { return _entryStatus; }
        set
        {
            if (!_entryStatus.Equals(value))
            {
                _entryStatus = value;
                PropertyHasChanged("EntryStatus");
                // EntryStatusText is derived from the status, so bound views are told that it
                // changed as well.
                PropertyHasChanged("EntryStatusText");
            }
        }
    }

    public string EntryStatusText
    {
        get
        {
            // A missing status, or one with no name in EntryStatusList, gives an empty string
            // rather than an error.
            if (_entryStatus.HasValue == false) return string.Empty;
            string _entryStatusText;
            if (EntryStatusList.TryGetValue(_entryStatus.Value, out _entryStatusText))
                return _entryStatusText;
            return string.Empty;
        }
    }
    
    /// <summary>
    /// toggle the _entryStatus as follow: none or Completed -> Planned -> Registered -> Completed
    /// </summary>
    /// <returns></returns>
    public int ToggleEntryStatus()
    {
        // Example: null goes to Planned, Planned to Registered, Registered to Completed, and
        // Completed back to Planned. Any other stored value also falls through to Completed. The
        // assignments go through the EntryStatus property, so both the status and the status text
        // are announced.
        if (_entryStatus.HasValue == false || EntryStatus.Value == (int)Pellavo.Data.Rules.EventEntryStatus.Completed)
            EntryStatus = (int)Pellavo.Data.Rules.EventEntryStatus.Open;
        else if (EntryStatus.Value == (int)Pellavo.Data.Rules.EventEntryStatus.Open)
            EntryStatus = (int)Pellavo.Data.Rules.EventEntryStatus.Registered;
        else
            EntryStatus = (int)Pellavo.Data.Rules.EventEntryStatus.Completed;
        // Returns the new status so a caller can show it without reading the property again.
        return EntryStatus.Value;
    }
    
    private static Dictionary<int, string> _entryStatusList = null;
    public static Dictionary<int, string> EntryStatusList
    {
        get
        {
            // Built on first use and then shared by all entries; EntryStatusText looks names up
            // here.
            if (_entryStatusList == null)
            {
                _entryStatusList = EnumHelper.KeyValuePair(Pellavo.Data.Rules.EventEntryStatus.Completed);
            }
            return _entryStatusList;
        }
    }

    private string _entryStatusDate = string.Empty;
    /// <summary>
    /// The SmartDate holds the date itself, while _entryStatusDate keeps the day-precision display
    /// string derived from it and starts empty.
    /// </summary>
    private CslaCE.SmartDate _entryStatusDateTime = new CslaCE.SmartDate(DateTime.MinValue);
    public string EntryStatusDate
    {
        get { return _entryStatusDate; }
    }
    public DateTime EntryStatusDateTime
    {
        get { return _entryStatusDateTime.Date; }
        // A DateTime is routed through the string setter, so the date, its text and the display
        // string are updated and announced together.
        set {EntryStatusDateTimeString= CslaCE.SmartDate.DateToString(value, "d", true);}
    }
    public string EntryStatusDateTimeString
    {
        get { return _entryStatusDateTime.Text; }
        set 
        {
            if (value == null)
                value = string.Empty;
            // Work is done only when the text differs from the current date, so repeating a value
            // raises no notifications.
            if (!_entryStatusDateTime.Equals(value))
            {
                _entryStatusDateTime.Text = value;
                // An empty text clears the display string instead of formatting whatever date the
                // SmartDate keeps.
                if (value.Length == 0)
                    _entryStatusDate = string.Empty;
                else
                    _entryStatusDate = DayMonthOrYear.ToDateString(_entryStatusDateTime.Date, DatePrecision.Day);
                _entryStatusDateTime.FormatString = null;
                    
                // All three properties read the same SmartDate, so each one is announced.
                PropertyHasChanged("EntryStatusDateTimeString");
                PropertyHasChanged("EntryStatusDate");
                PropertyHasChanged("EntryStatusDateTime");
            }
        }
    }
    

    private string _entryInfo1 = string.Empty;
    public string EntryInfo1
    {
        get { return _entryInfo1; }
        set
        {
            if (value == null)
                value = string.Empty;
            if (!_entryInfo1.Equals(value))
            {
                _entryInfo1 = value;
                PropertyHasChanged("EntryInfo1");
            }
        }
    }

    private string _entryInfo2 = string.Empty;
    public string EntryInfo2
    {
        get { return _entryInfo2; }
        set
        {
            if (value == null)
                value = string.Empty;
            if (!_entryInfo2.Equals(value))
            {
                _entryInfo2 = value;
                PropertyHasChanged("EntryInfo2");
            }
        }
    }

    private string _comment = string.Empty;
    public string Comment
    {
        get { return _comment; }
        set
        {
            if (value == null)
                value = string.Empty;
            if (!_comment.Equals(value))
            {
                _comment = value;
                PropertyHasChanged("Comment");
            }
        }
    }

    /// <summary>
    /// ApplyDefaultValues sets 1 on insert and 2 on a later change unless the value is already 1.
    /// ExecuteDelete writes 3 to the stored row when it flags a deletion.
    /// </summary>
    private short _updateKind = 0;
    public short UpdateKind
    {
        get { return _updateKind; }
        set
        {
            if (!_updateKind.Equals(value))
            {
                _updateKind = value;
                PropertyHasChanged("UpdateKind");
            }
        }
    }

    /// <summary>
    /// The registration and modification stamps have no setters. They come only from loading or
    /// from ApplyDefaultValues.
    /// </summary>
    private string _regInit = string.Empty;
    public string RegInit
    {
        get { return _regInit; }
    }

    private CslaCE.SmartDate _regDate = new CslaCE.SmartDate(DateTime.Today);
    public DateTime RegDate
    {
        get { return _regDate.Date; }
    }

    private string _modInit = string.Empty;
    public string ModInit
    {
        get { return _modInit; }
    }

    private CslaCE.SmartDate _modDate = new CslaCE.SmartDate(DateTime.Today);
    public DateTime ModDate
    {
        get { return _modDate.Date; }
    }

    #endregion

    #region add new and Get Child methods

    /// <summary>
    /// The constructor it calls checks the rules at once and marks the object as a child.
    /// </summary>
    internal static CollEventEntry NewCollEventEntry(int eventEntryID)
    {
        return new CollEventEntry(eventEntryID);
    }

    internal static CollEventEntry GetCollEventEntry(CollEventRSResultSets.CollEventEntry_CFResultSet dr)
    {
        return new CollEventEntry(dr);
    }

    #endregion

    #region Business Rules
    /// <summary>
    /// The CollEventEntryStatus for the list of Status to be used in list boxes.
    /// </summary>
    private static IEnumerable<KeyValuePair<int, string>> _eventEntryStatusList = null;
    /// <summary>
    /// Gets a list of Events States for the list of Status to be used in list boxes.
    /// </summary>
    public static IEnumerable<KeyValuePair<int, string>> EventEntryStatusList
    {
        get
        {
            if (_eventEntryStatusList == null)
            {
                // Filled once on first read and cached. It is a separate cache from
                // EntryStatusList, which is built without the second argument.
                _eventEntryStatusList = EnumHelper.KeyValuePair(Pellavo.Data.Rules.EventEntryStatus.Completed, true);
            }
            return _eventEntryStatusList;
        }
    }
    
    protected override object GetIdValue()
    {
        // Returned to the CSLA base as the object's identity.
        return _eventEntryID;
    }

    public void AssignAccessionDetails(Accession _source)
    {
        // Kind and object ID are written to fields without notification. The property sets below
        // raise change notifications, and the status starts at Planned.
        _entryKind = (int)Pellavo.Data.Rules.EventEntryKind.Accession;
        _objectID = _source.AccId;
        EntryName = _source.AccNoFull;
        EntryInfo1 = _source.TaxonName;
        EntryStatus = (int)Pellavo.Data.Rules.EventEntryStatus.Open;
    }

    public void AssignAccessionItemDetails(Accession _parent, Cultivation _source)
    {
        // Same as for an accession, plus the item ID and the item's place code in EntryInfo2.
        _entryKind = (int)Pellavo.Data.Rules.EventEntryKind.Item;
        _objectID = _source.AccId;
        _itemID=_source.CultId;
        EntryName = _source.ItemAccNoFull;
        EntryInfo1 = _source.TaxonName;
        EntryInfo2=_source.PlaceCode;
        EntryStatus = (int)Pellavo.Data.Rules.EventEntryStatus.Open;
    }

    public void AssignLocationDetails(int placeId, string placeCodeTree, string placeName)
    {
        // Location entries use PlaceID, with the code tree as the name and the place name as the
        // first info line.
        _entryKind = (int)Pellavo.Data.Rules.EventEntryKind.Location;
        _placeID = placeId;
        EntryName = placeCodeTree;
        EntryInfo1 = placeName;
        EntryStatus = (int)Pellavo.Data.Rules.EventEntryStatus.Open;
    }

    public void AssignTaxonDetails(int taxonId, string taxonName)
    {
        // Taxon entries fill only TaxonID and the name; EntryInfo1 is left as it was.
        _entryKind = (int)Pellavo.Data.Rules.EventEntryKind.Taxon;
        _taxonID = taxonId;
        EntryName = taxonName;
        EntryStatus = (int)Pellavo.Data.Rules.EventEntryStatus.Open;
    }

    private void AddCustomRules()
    {
    }

    private void AddCommonRules()
    {
        // EntryName is required and at most 100 characters. RegInit and ModInit are each required
        // and at most 10 characters.
        ValidationRules.AddRule(CslaCE.Validation.CommonRules.StringRequired, "EntryName");
        ValidationRules.AddRule(CslaCE.Validation.CommonRules.StringMaxLength, new CslaCE.Validation.CommonRules.MaxLengthRuleArgs("EntryName", 100));

        ValidationRules.AddRule(CslaCE.Validation.CommonRules.StringRequired , "RegInit");
        ValidationRules.AddRule(CslaCE.Validation.CommonRules.StringMaxLength,  new CslaCE.Validation.CommonRules.MaxLengthRuleArgs("RegInit", 10));

        ValidationRules.AddRule(CslaCE.Validation.CommonRules.StringRequired, "ModInit");
        ValidationRules.AddRule(CslaCE.Validation.CommonRules.StringMaxLength, new CslaCE.Validation.CommonRules.MaxLengthRuleArgs("ModInit", 10));
    }

    protected override void AddBusinessRules()
    {
        AddCommonRules();
        AddCustomRules();
    }

    protected override void AddAuthorizationRules() { }

    #endregion

    private CollEventEntry(int eventEntryID)
    {
        _eventEntryID = eventEntryID;
        // Rules are checked at once, so a new entry reports its empty EntryName, RegInit and
        // ModInit as broken before any property is set.
        ValidationRules.CheckRules();
        MarkAsChild();
    }

    private CollEventEntry(CollEventRSResultSets.CollEventEntry_CFResultSet dr)
    {
        // MarkAsChild comes first, so the object is already a child while its data is loaded.
        MarkAsChild();
        Fetch(dr);
    }

    private void Fetch(CollEventRSResultSets.CollEventEntry_CFResultSet dr)
    {
        // Fields are loaded directly, without notifications. MarkOld then flags the entry as
        // stored and unchanged before the rules are checked against the loaded values.
        FetchObject(dr);
        MarkOld();
        ValidationRules.CheckRules();
        FetchChildren(dr);
    }

    private void FetchObject(CollEventRSResultSets.CollEventEntry_CFResultSet dr)
    {
        _eventEntryID = dr.EventEntryID;
        _eventID = dr.EventID;
        _entryKind = dr.EntryKind;
        _entryName = dr.EntryName;

        // Nullable columns are read through ResultSetHelper, so a database null becomes null
        // rather than failing a typed read.
        _objectID = ResultSetHelper.GetNullableInt(dr, "ObjectID");
        _itemID = ResultSetHelper.GetNullableInt(dr, "ItemID");
        _taxonID = ResultSetHelper.GetNullableInt(dr, "TaxonID");
        _placeID = ResultSetHelper.GetNullableInt(dr, "PlaceID");

        _entryStatus = ResultSetHelper.GetNullableInt(dr, "EntryStatus");
        _entryStatusDate = ResultSetHelper.SafelyGetString(dr, "EntryStatusDate");
        // The stored text also feeds the SmartDate, so EntryStatusDateTime and
        // EntryStatusDateTimeString agree with EntryStatusDate after a load.
        SmartDateHelper.SetDateTimeString(ref _entryStatusDateTime, _entryStatusDate);

        _entryInfo1 = ResultSetHelper.SafelyGetString(dr, "EntryInfo1");
        _entryInfo2 = ResultSetHelper.SafelyGetString(dr, "EntryInfo2");
        _comment= ResultSetHelper.SafelyGetString(dr, "Comment");
        _updateKind = ResultSetHelper.SafelyGetShort(dr, "UpdateKind");
        _regInit = dr.RegInit;
        _regDate = dr.RegDate;
        _modInit = dr.ModInit;
        _modDate = dr.ModDate;

    }

    private void FetchChildren(CollEventRSResultSets.CollEventEntry_CFResultSet dr)
    {
    }

    internal void Insert(SqlCeConnection cn, CollEvent parent)
    {
        // Unchanged entries are skipped. After writing, MarkOld clears the new and changed state,
        // so a second save does nothing.
        if (!IsDirty)
            return;
        ExecuteInsert(cn, parent);
        MarkOld();
        UpdateChildren(cn);
    }

    private void ApplyDefaultValues(IrisPda.Data.UpdateKind _update, CollEvent parent)
    {
        switch (_update)
        {
            case IrisPda.Data.UpdateKind.Insert:
                // Example: on insert the entry gets the next ID from the result set, a
                // registration stamp of now with the current user's initials, and UpdateKind 1.
                _eventEntryID = CollEventRSResultSets.CollEventEntry_CFResultSet.GetNextEventEntryID();
                _regDate = DateTime.Now;
                _regInit = UserDetails.Instance.UserInit;
                _updateKind = 1;
                break;
            case IrisPda.Data.UpdateKind.Update:
                break;
        }
        // Inserts and updates both get a fresh modification stamp. UpdateKind becomes 2 only if it
        // is not already 1, so an entry inserted and then edited stays at 1.
        if (_update == IrisPda.Data.UpdateKind.Insert || _update == IrisPda.Data.UpdateKind.Update)
        {
            _modDate = DateTime.Now;
            _modInit = UserDetails.Instance.UserInit;
            if (_updateKind != 1)
                _updateKind = 2;
        }

        // The event ID always follows the parent. A missing status defaults to Planned, using the
        // enum's hash code as its integer value.
        _eventID = parent.EventID;
        if (!_entryStatus.HasValue)
            _entryStatus = Pellavo.Data.Rules.EventEntryStatus.Open.GetHashCode();
    }

    private void ExecuteInsert(SqlCeConnection cn, CollEvent parent)
    {
        // The result set is opened for the parent's event and disposed by the using block once the
        // parameters are applied.
        using (CollEventRSResultSets.CollEventEntry_CFResultSet dr
            = new CollEventRSResultSets.CollEventEntry_CFResultSet(parent.EventID, cn))
        {
            AddInsertParameters(dr, parent);
        }
    }

    internal void Update(SqlCeConnection cn, CollEvent parent)
    {
        if (!IsDirty)
            return;
        if (IsDirty)
        {
            ExecuteUpdate(cn, parent);
            MarkOld();
        }
        UpdateChildren(cn);
    }

    private void ExecuteUpdate(SqlCeConnection cn, CollEvent parent)
    {
        using (CollEventRSResultSets.CollEventEntry_CFResultSet dr
            = new CollEventRSResultSets.CollEventEntry_CFResultSet(parent.EventID, cn))
        {

            // The result set covers the parent's event only. If the entry's row is not there, a
            // DataPortalException is raised and nothing is written.
            if (!dr.MoveToEventEntryId(_eventEntryID))
                throw new CslaCE.DataPortalException("ExecuteUpdate. Could not locate EventEntryID:" + _eventEntryID.ToString(), this);
            AddUpdateParameters(dr, parent);
            dr.Update();
        }
    }

    private void UpdateChildren(SqlCeConnection cn)
    {
    }

    internal void DeleteSelf(SqlCeConnection cn)
    {
        // A new entry has no stored row, so there is nothing to delete.
        if (IsNew)
            return;

        ExecuteDelete(cn, _eventID, _eventEntryID);
        // Marking the entry new after deletion makes IsNew true, so a later DeleteSelf returns at
        // once.
        MarkNew();
    }

    public override void Delete()
    {
        // Deletes from the store at once through Database.IrisPdaConnection.
        DeleteSelf(Database.IrisPdaConnection);
    }

    public bool CanBeDeleted
    {
        // True when deletion leaves no flagged row behind: either an entry never stored, or one
        // whose UpdateKind is 1, which ExecuteDelete removes outright.
        get { return IsNew || _updateKind == 1; }
    }

    private void ExecuteDelete(SqlCeConnection cn, Criteria criteria)
    {
        ExecuteDelete(cn, criteria.EventID, criteria.EventEntryID);
    }

    private void ExecuteDelete(SqlCeConnection cn, int eventID, int eventEntryID)
    {
        using (CollEventRSResultSets.CollEventEntry_CFResultSet dr
            = new CollEventRSResultSets.CollEventEntry_CFResultSet(eventID, cn))
        {
            if (!dr.MoveToEventEntryId(eventEntryID))
                throw new CslaCE.DataPortalException("ExecuteDelete. Could not locate EventEntryId:" + eventEntryID.ToString(), this);
            // The decision reads the stored row, not the in-memory field. Example: a row with
            // UpdateKind 1 is removed, while a row with 0, 2 or null is kept and set to 3 with a
            // new modification stamp.
            if (!dr.IsUpdateKindNull() && dr.UpdateKind == 1)
            {
                dr.Delete();
            }
            else
            {
                dr.UpdateKind = 3;
                dr.ModInit = UserDetails.Instance.UserInit;
                dr.ModDate = DateTime.Now;
                dr.Update();
            }
        }
    }

    protected override void DataPortal_DeleteSelf()
    {
        // Builds the criteria from the current IDs and takes the same path as DataPortal_Delete.
        DataPortal_Delete(new Criteria(EventID, EventEntryID));
    }

    [Serializable()]
    private class Criteria
    {
        /// <summary>
        /// Both IDs are needed, because the result set is opened per event and then positioned on
        /// the entry.
        /// </summary>
        public int EventID;
        public int EventEntryID;


        public Criteria(int eventID, int eventEntryID)
        {
            EventID = eventID;
            EventEntryID = eventEntryID;
        }
    }

    protected override void DataPortal_Delete(object criteria)
    {
        // Uses the shared Database.IrisPdaConnection rather than a connection passed in.
        ExecuteDelete(Database.IrisPdaConnection, (Criteria)criteria);
    }

}
}
