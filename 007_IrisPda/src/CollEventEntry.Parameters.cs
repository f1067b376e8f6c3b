/*
 * Writes a collection event entry into a CollEventEntry_CFResultSet, either as a new record or by
 * setting the current row's columns. Both paths call ApplyDefaultValues with the parent CollEvent
 * before copying, so defaults derived from the parent are in place first.
 */
using System;
using IrisPda.Data.CollEventRSResultSets;

namespace IrisPda.Data
{
public partial class CollEventEntry
{
    /// <summary>
    /// EntryStatusDate passes through TaxonImage.GetNullableString on insert, while the update
    /// writes the raw string. The registration and modification dates are stored without their time
    /// of day.
    /// </summary>
    private void AddInsertParameters(CollEventEntry_CFResultSet dr, CollEvent parent)
    {
        ApplyDefaultValues(IrisPda.Data.UpdateKind.Insert, parent);
        dr.AddNewCollEventEntry_CFRecord(_eventEntryID, _eventID, _entryKind, _entryName, _objectID, _itemID,
            _taxonID, _placeID, _entryStatus, TaxonImage.GetNullableString(_entryStatusDate), _entryInfo1, _entryInfo2, _comment,
            _updateKind, _regInit, _regDate.Date, _modInit, _modDate.Date);
    }

    /// <summary>
    /// EventEntryID and the registration columns are not rewritten, so the update changes only the
    /// entry's content and its modification stamp. ModDate is set through its ordinal, looked up by
    /// column name.
    /// </summary>
    private void AddUpdateParameters(CollEventEntry_CFResultSet dr, CollEvent parent)
    {
        ApplyDefaultValues(IrisPda.Data.UpdateKind.Update, parent);
        dr.SafeSetValueInt32("EventID", _eventID);
        dr.SafeSetValueInt32("EntryKind", _entryKind);
        dr.SafeSetValueString("EntryName", _entryName);
        dr.SafeSetValueInt32("ObjectID", _objectID);
        dr.SafeSetValueInt32("ItemID", _itemID);
        dr.SafeSetValueInt32("TaxonID", _taxonID);
        dr.SafeSetValueInt32("PlaceID", _placeID);
        dr.SafeSetValueInt32("EntryStatus", _entryStatus);
        dr.SafeSetValueString("EntryStatusDate", _entryStatusDate);
        dr.SafeSetValueString("EntryInfo1", _entryInfo1);
        dr.SafeSetValueString("EntryInfo2", _entryInfo2);
        dr.SafeSetValueString("Comment", _comment);
        dr.SafeSetValueInt16("UpdateKind", _updateKind);
        dr.SafeSetValueString("ModInit", _modInit);
        dr.SetDateTime(dr.GetOrdinal("ModDate"), _modDate.Date);
    }
}
}
