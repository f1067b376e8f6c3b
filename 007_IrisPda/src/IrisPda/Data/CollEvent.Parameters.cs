/*
 * Writes a CollEvent into a CollEvent_CFResultSet, either as one new record or by setting the
 * current row's columns. ApplyDefaultValues runs first with Insert or Update, so the update kind
 * and the registration or modification stamps match the operation. Costs are written as decimals,
 * and the start and end dates are written as strings.
 */
using System;
using IrisPda.Data.CollEventRSResultSets;

namespace IrisPda.Data
{
    public partial class CollEvent
    {
        /// <summary>
        /// The start and end dates go through TaxonImage.GetNullableString here, and the event
        /// status date is passed as is. The registration and modification dates are reduced to
        /// their date part.
        /// </summary>
        private void AddInsertParameters(CollEvent_CFResultSet rs)
        {
            ApplyDefaultValues(IrisPda.Data.UpdateKind.Insert);
            rs.AddNewCollEvent_CFRecord(_eventID, _eventKind, _eventNo, _eventName, _eventTypeID, _eventStatus,
                _eventStatusDate, _eventEntryKind, _descr, _priority, _ownerInit, _expCost, _actCost,
                TaxonImage.GetNullableString(_startDate), TaxonImage.GetNullableString(_endDate), _comment,
                _updateKind, _regInit, _regDate.Date, _modInit, _modDate.Date);
        }

        /// <summary>
        /// EventID, EventKind and the registration columns are left as stored. Every other column
        /// is set by name, and ModDate goes through its ordinal with the time of day dropped.
        /// </summary>
        private void AddUpdateParameters(CollEvent_CFResultSet rs)
        {
            ApplyDefaultValues(IrisPda.Data.UpdateKind.Update);
            rs.SafeSetValueInt32("EventNo", _eventNo);
            rs.SafeSetValueString("EventName", _eventName);
            rs.SafeSetValueInt32("EventTypeID", _eventTypeID);
            rs.SafeSetValueInt32("EventStatus", _eventStatus);
            rs.SafeSetValueString("EventStatusDate", _eventStatusDate);
            rs.SafeSetValueInt32("EventEntryKind", _eventEntryKind);
            rs.SafeSetValueString("Descr", _descr);
            rs.SafeSetValueInt32("Priority", _priority);
            rs.SafeSetValueString("OwnerInit", _ownerInit);
            rs.SafeSetValueDecimal("ExpCost", _expCost);
            rs.SafeSetValueDecimal("ActCost", _actCost);
            rs.SafeSetValueString("StartDate", _startDate);
            rs.SafeSetValueString("EndDate", _endDate);
            rs.SafeSetValueString("Comment", _comment);
            rs.SafeSetValueInt16("UpdateKind", _updateKind);
            rs.SafeSetValueString("ModInit", _modInit);
            rs.SetDateTime(rs.GetOrdinal("ModDate"), _modDate.Date);
        }
    }
}
