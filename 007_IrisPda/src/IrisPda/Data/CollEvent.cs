/*
 * Represents one collection event as a CslaCE business object that reads from and writes to the
 * handheld's SQL Server Compact database. The property setters store a value only when it changes
 * and then call PropertyHasChanged. Each date is kept in two synced forms, a display string and a
 * SmartDate. The event kind decides which child list is used: entries for a Task, inspections for
 * an Inspection. NewEvent assigns a fresh ID, while GetEvent fetches the event row and its
 * children and then marks the object old. Save checks permissions and hands off to the base class,
 * which runs the insert or update. A deleted event is never actually removed.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Data.SqlServerCe;
using CslaCE;
using CslaCE.Validation;
using Pellavo.Data.Rules;
using Rules = Pellavo.Data.Rules;
using IrisPda.Data.CollEventRSResultSets;

namespace IrisPda.Data
{
    [Serializable()]
    public partial class CollEvent : BusinessBase<CollEvent>
    {
        #region Business Properties and Methods

        //declare members
        private int _eventID = 0;
        /// <summary>
        /// Numeric value of Rules.EventKind; it picks which child list is loaded, saved, counted as
        /// dirty and closed, and whether EventNoText adds an entry-kind suffix.
        /// </summary>
        private int _eventKind = 0;
        private int _eventNo = 0;
        private string _eventName = string.Empty;
        private int? _eventTypeID = null;
        private int? _eventStatus = null;
        /// <summary>
        /// Display string for the status date, kept in step with _eventStatusDateTime by the
        /// EventStatusDateTimeString setter and by FetchObject.
        /// </summary>
        private string _eventStatusDate = string.Empty;
        /// <summary>
        /// A new event's status date starts at today.
        /// </summary>
        private SmartDate _eventStatusDateTime = new SmartDate(DateTime.Today);
        private int _eventEntryKind;
        private string _descr = string.Empty;
        private int? _priority = null;
        private string _ownerInit = string.Empty;
        private decimal? _expCost = null;
        private decimal? _actCost = null;
        private string _startDate = string.Empty;
        private SmartDate _startDateTime = new SmartDate(DateTime.MinValue);
        private string _endDate = string.Empty;
        private SmartDate _endDateTime = new SmartDate(DateTime.MinValue);
        private string _comment = string.Empty;
        /// <summary>
        /// Stays 0 until InitNewEvent, FetchObject or ApplyDefaultValues sets it; together with a
        /// negative ID, 0 makes CanModifyObject refuse edits.
        /// </summary>
        private short _updateKind = 0;
        private string _regInit = string.Empty;
        private SmartDate _regDate = new SmartDate(DateTime.Today);
        private string _modInit = string.Empty;
        private SmartDate _modDate = new SmartDate(DateTime.MinValue);
        //child list
        CollEventEntries _eventEntries = null;
        CollInspections _inspections = null;

        public int EventID
        {
            get { return _eventID; }
        }

        /// <summary>
        /// Gives an unsaved event its identity: the next ID comes from CollEvent_CFResultSet,
        /// EventNo starts equal to that ID, and the kind is fixed here because EventKind has no
        /// setter. Calling it on an event that already has an ID throws.
        /// </summary>
        internal void InitNewEvent(EventKind eventKind)
        {
            if (_eventID != 0)
                throw new Exception("CollEvent.InitNewEvent cannot be called unless EventID = 0");

            _eventID = CollEvent_CFResultSet.GetNextEventID();
            _eventNo = _eventID;
            _eventKind = (int)eventKind;
            _updateKind = (short)IrisPda.Data.UpdateKind.Insert;//must be set for create operation sent to server
        }
        /// <summary>
        /// EventKind Read
        /// </summary>
        public int EventKind
        {
            get { return _eventKind; }
        }
        /// <summary>
        /// EventNo Read/Write
        /// </summary>
        public int EventNo
        {
            get
            {
                return _eventNo;
            }
            set
            {
                // The equality check makes setting the current value a no-op, so the object is not
                // marked changed without a real change.
                if (!_eventNo.Equals(value))
                {
                    _eventNo = value;
                    PropertyHasChanged("EventNo");
                }
            }
        }
        /// <summary>
        /// EventNo with prefix
        /// </summary>
        public string EventNoText
        {
            get
            {
                // An event of kind None has no number text, so EventTitle becomes just "/"
                // followed by the name.
                if (_eventKind == (int)Rules.EventKind.None) return string.Empty;

                string s;
                // The prefix is the kind's display name from EventKindList; a kind missing from
                // that list also gives an empty string. For a Task with display name s, number 12
                // and entry kind text t, the result is "s #12 (t)"; other kinds give "s #12".
                if (EventKindList.TryGetValue(_eventKind, out s))
                {
                    if (_eventKind == (int)Rules.EventKind.Task)
                        return String.Format("{0} #{1:0} ({2})", s, _eventNo, EventEntryKindText);
                    else
                        return String.Format("{0} #{1:0}", s, _eventNo);
                }
                else
                    return string.Empty;
            }
        }
        /// <summary>
        /// EventName Read/Write
        /// </summary>
        public string EventName
        {
            get { return _eventName; }
            set
            {
                // Null is stored as an empty string, so Equals and the later length checks never
                // see null.
                if (value == null) value = string.Empty;
                if (!_eventName.Equals(value))
                {
                    _eventName = value;
                    PropertyHasChanged("EventName");
                }
            }
        }

        /// <summary>
        /// EventTitle Read
        /// </summary>
        public string EventTitle
        {
            // Built on every read from EventNoText and EventName; it is not stored and raises no
            // change notification of its own.
            get { return EventNoText + "/" + EventName; }
        }

        /// <summary>
        /// EventTypeID Read/Write
        /// </summary>
        public int? EventTypeID
        {
            get { return _eventTypeID; }
            set
            {
                if (!_eventTypeID.Equals(value))
                {
                    _eventTypeID = value;
                    PropertyHasChanged("EventTypeID");
                }
            }
        }
        /// <summary>
        /// EventStatus Read/Write
        /// </summary>
        public int? EventStatus
        {
            get { return _eventStatus; }
            set
            {
                // For int?, Equals treats two nulls as equal, so setting null on a null status
                // does nothing.
                if (!_eventStatus.Equals(value))
                {
                    _eventStatus = value;
                    PropertyHasChanged("EventStatus");
                    // Each real status change stamps the status date with the current date. It
                    // goes through the string setter so the string and DateTime forms stay in
                    // sync.
                    EventStatusDateTimeString = SmartDate.DateToString(System.DateTime.Now, "d", true);
                    // Setting the status to Completed also marks every loaded child entry or
                    // inspection as Completed. Children that have not been loaded are left alone.
                    if (_eventStatus == (int)Rules.EventStatus.Completed) CloseAllEntries();
                }
            }
        }
        /// <summary>
        /// EventStatusDate Read
        /// </summary>
        public string EventStatusDate
        {
            get { return _eventStatusDate; }
        }
        /// <summary>
        /// EventStatusDateTime Read/Write - DateTime value
        /// </summary>
        public DateTime EventStatusDateTime
        {
            get { return _eventStatusDateTime.Date; }
            // The DateTime is converted to a short-date string ("d") and passed through the string
            // setter, so one code path updates all three views of the date.
            set { EventStatusDateTimeString = SmartDate.DateToString(value, "d", true); }
        }
        /// <summary>
        /// EventStatusDateTime Read/Write - string value
        /// </summary>
        public string EventStatusDateTimeString
        {
            get { return _eventStatusDateTime.Text; }
            set
            {

                if (value == null) value = string.Empty;
                // Only when the new value differs from the stored date does the setter change the
                // fields and raise notifications.
                if (!_eventStatusDateTime.Equals(value))
                {
                    _eventStatusDateTime.Text = value;

                    // An empty string clears the display date; otherwise the parsed date is
                    // rendered at day precision by DayMonthOrYear.
                    if (value.Length == 0)
                        _eventStatusDate = String.Empty;
                    else
                        _eventStatusDate = DayMonthOrYear.ToDateString(_eventStatusDateTime.Date, DatePrecision.Day);

                    // The format string is reset after every change.
                    _eventStatusDateTime.FormatString = null;
                    // All three properties that expose this date are reported as changed, because
                    // any of them may be bound.
                    PropertyHasChanged("EventStatusDate");
                    PropertyHasChanged("EventStatusDateTime");
                    PropertyHasChanged("EventStatusDateTimeString");
                }
            }
        }
        /// <summary>
        /// EventEntryKind Read/Write
        /// </summary>
        public int EventEntryKind
        {
            get { return _eventEntryKind; }
            set
            {
                if (!_eventEntryKind.Equals(value))
                {
                    _eventEntryKind = value;
                    PropertyHasChanged("EventEntryKind");
                }
            }
        }
        /// <summary>
        /// EventEntryKind Read
        /// </summary>
        public string EventEntryKindText
        {
            get
            {
                string s;
                // An entry kind that is not in EventEntryKindList gives an empty string, and
                // EventNoText then ends with "()".
                if (EventEntryKindList.TryGetValue(_eventEntryKind, out s))
                    return s;
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Descr Read/Write
        /// </summary>
        public string Descr
        {
            get { return _descr; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_descr.Equals(value))
                {
                    _descr = value;
                    PropertyHasChanged("Descr");
                }
            }
        }
        /// <summary>
        /// Priority Read/Write
        /// </summary>
        public int? Priority
        {
            get { return _priority; }
            set
            {
                if (!_priority.Equals(value))
                {
                    _priority = value;
                    PropertyHasChanged("Priority");
                }
            }
        }
        /// <summary>
        /// OwnerInit Read/Write
        /// </summary>
        public string OwnerInit
        {
            get { return _ownerInit; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_ownerInit.Equals(value))
                {
                    _ownerInit = value;
                    PropertyHasChanged("OwnerInit");
                }
            }
        }
        /// <summary>
        /// Shared format for both cost strings: two decimals, so 12.5 becomes "12.50", using the
        /// current culture's decimal separator.
        /// </summary>
        private static string decimalformat = "{0:0.00}";
        /// <summary>
        /// ExpCost Read/Write
        /// </summary>
        public decimal? ExpCost
        {
            get { return _expCost; }
            set
            {
                if (!_expCost.Equals(value))
                {
                    _expCost = value;
                    PropertyHasChanged("ExpCost");
                    // ExpCostString is derived from this value, so it is reported as changed too.
                    PropertyHasChanged("ExpCostString");
                }
            }
        }
        /// <summary>
        /// ExpCost Read
        /// </summary>
        public string ExpCostString
        {
            get
            {
                if (!_expCost.HasValue)
                    return string.Empty;
                else
                    return string.Format(decimalformat, _expCost.Value);
            }
        }
        /// <summary>
        /// ActCost Read/Write
        /// </summary>
        public decimal? ActCost
        {
            get { return _actCost; }
            set
            {
                if (!_actCost.Equals(value))
                {
                    _actCost = value;
                    PropertyHasChanged("ActCost");
                    // ActCostString is derived from this value, so it is reported as changed too.
                    PropertyHasChanged("ActCostString");
                }
            }
        }
        /// <summary>
        /// ActCost Read
        /// </summary>
        public string ActCostString
        {
            get
            {
                if (!_actCost.HasValue)
                    return string.Empty;
                else
                    return string.Format(decimalformat, _actCost.Value);
            }
        }
        /// <summary>
        /// StartDate Read
        /// </summary>
        public string StartDate
        {
            get { return _startDate; }
        }

        /// <summary>
        /// StartDateTime Read/Write - DateTime value
        /// </summary>
        public DateTime StartDateTime
        {
            get { return _startDateTime.Date; }
            set { StartDateTimeString = SmartDate.DateToString(value, "d", true); }
        }
        /// <summary>
        /// StartDateTime Read/Write - string value
        /// </summary>
        public string StartDateTimeString
        {
            get { return _startDateTime.Text; }
            set
            {

                if (value == null) value = string.Empty;
                if (!_startDateTime.Equals(value))
                {
                    _startDateTime.Text = value;

                    if (value.Length == 0)
                        _startDate = String.Empty;
                    else
                        _startDate = DayMonthOrYear.ToDateString(_startDateTime.Date, DatePrecision.Day);

                    // Clears the format string, so StartDateFormat returns null after any change
                    // made through this setter.
                    _startDateTime.FormatString = null;
                    PropertyHasChanged("StartDateTimeString");
                    PropertyHasChanged("StartDate");
                    PropertyHasChanged("StartDateTime");
                }
            }
        }

        /// <summary>
        /// StartDateFormat Read
        /// </summary>
        public string StartDateFormat { get { return _startDateTime.FormatString; } }

        /// <summary>
        /// EndDate Read
        /// </summary>
        public string EndDate
        {
            get { return _endDate; }
        }

        /// <summary>
        /// EndDateTime Read/Write - DateTime value
        /// </summary>
        public DateTime EndDateTime
        {
            get { return _endDateTime.Date; }
            set { EndDateTimeString = SmartDate.DateToString(value, "d", true); }
        }
        /// <summary>
        /// EndDateTime Read/Write - string value
        /// </summary>
        public string EndDateTimeString
        {
            get { return _endDateTime.Text; }
            set
            {

                if (value == null) value = string.Empty;
                if (!_endDateTime.Equals(value))
                {
                    _endDateTime.Text = value;

                    if (value.Length == 0)
                        _endDate = String.Empty;
                    else
                        _endDate = DayMonthOrYear.ToDateString(_endDateTime.Date, DatePrecision.Day);

                    // Clears the format string, so EndDateFormat returns null after any change
                    // made through this setter.
                    _endDateTime.FormatString = null;
                    PropertyHasChanged("EndDateTimeString");
                    PropertyHasChanged("EndDate");
                    PropertyHasChanged("EndDateTime");
                }
            }
        }

        /// <summary>
        /// EndDateFormat Read
        /// </summary>
        public string EndDateFormat { get { return _endDateTime.FormatString; } }

        /// <summary>
        /// Comment Read/Write
        /// </summary>
        public string Comment
        {
            get { return _comment; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_comment.Equals(value))
                {
                    _comment = value;
                    PropertyHasChanged("Comment");
                }
            }
        }
        /// <summary>
        /// UpdateKind Read/Write
        /// </summary>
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
        /// RegInit Read
        /// </summary>
        public string RegInit
        {
            get { return _regInit; }
        }
        /// <summary>
        /// RegDate Read
        /// </summary>
        public DateTime RegDate
        {
            get { return _regDate.Date; }
        }

        /// <summary>
        /// ModInit Read
        /// </summary>
        public string ModInit
        {
            get { return _modInit; }
        }
        /// <summary>
        /// ModDate Read
        /// </summary>
        public DateTime ModDate
        {
            get { return _modDate.Date; }
        }



        /// <summary>
        /// EventEntries Read
        /// </summary>
        public CollEventEntries EventEntries
        {
            get
            {
                // The list is created on first access only for Task events; for every other kind
                // this returns null, so callers must check the kind or test for null.
                if (EventKind == (int)Rules.EventKind.Task)
                {
                    if (_eventEntries == null)
                        _eventEntries = CollEventEntries.NewEventEntries();
                }
                return _eventEntries;
            }
        }
        /// <summary>
        /// Inspections Read
        /// </summary>
        public CollInspections Inspections
        {
            get
            {
                // The list is created on first access only for Inspection events; for every other
                // kind this returns null.
                if (EventKind == (int)Rules.EventKind.Inspection)
                {
                    if (_inspections == null)
                        _inspections = CollInspections.NewInspections();
                }
                return _inspections;
            }
        }


        //-----------------------------
        private static Dictionary<int, string> _eventStatusList = null;
        public static Dictionary<int, string> EventStatusList
        {
            get
            {
                // Static cache shared by all instances: it is built from Rules.EventStatus through
                // EnumHelper on first access and reused after that.
                if (_eventStatusList == null)
                {
                    _eventStatusList = EnumHelper.KeyValuePair(Rules.EventStatus.Completed);
                }
                return _eventStatusList;
            }
        }
        private static Dictionary<int, string> _eventPriorityList = null;
        public static Dictionary<int, string> EventPriorityList
        {
            get
            {
                // Built once from EventPriority through EnumHelper and then shared by all
                // instances.
                if (_eventPriorityList == null)
                {
                    _eventPriorityList = EnumHelper.KeyValuePair(EventPriority.None, true);
                }
                return _eventPriorityList;
            }
        }

        //--------------------------------

        private static Dictionary<int, string> _eventEntryKindList = null;
        public static Dictionary<int, string> EventEntryKindList
        {
            get
            {
                // Built once from Rules.EventEntryKind through EnumHelper; EventEntryKindText
                // looks values up here.
                if (_eventEntryKindList == null)
                {
                    _eventEntryKindList = EnumHelper.KeyValuePair(Rules.EventEntryKind.Note);
                }
                return _eventEntryKindList;
            }
        }

        /// <summary>
        /// Only Taxon, Accession, Item and Location count as supported entry kinds; any other
        /// value, including Note, returns false.
        /// </summary>
        private static bool EntryKindIsSupported(int entryKind)
        {
            switch (entryKind)
            {
                case (int)Rules.EventEntryKind.Taxon:
                case (int)Rules.EventEntryKind.Accession:
                case (int)Rules.EventEntryKind.Item:
                case (int)Rules.EventEntryKind.Location:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Uses reflection to walk the public static fields of the EventEntryKind enum, which are
        /// its members. It keeps only the supported ones, mapping each numeric value to the
        /// member's name, for example Taxon's value to "Taxon".
        /// </summary>
        private static Dictionary<int, string> SupportedEntryKind()
        {
            Type eventEntryKind = typeof(EventEntryKind);
            System.Reflection.FieldInfo[] entryKinds = eventEntryKind.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
            Dictionary<int, string> list = new Dictionary<int, string>();
            for (int i = 0; i < entryKinds.Length; i++)
            {
                // The fields are static, so the object passed to GetValue is not used to read
                // them.
                int value = Convert.ToInt32(entryKinds[i].GetValue(eventEntryKind));
                if (EntryKindIsSupported(value))
                    list.Add(value, entryKinds[i].Name);
            }
            return list;
        }
        private static Dictionary<int, string> _eventEntryKindListSupported = null;
        public static Dictionary<int, string> EventEntryKindListSupported
        {
            get
            {
                // Built on first access from SupportedEntryKind and cached for all instances.
                if (_eventEntryKindListSupported == null)
                    _eventEntryKindListSupported = SupportedEntryKind();
                return _eventEntryKindListSupported;
            }
        }
        private static Dictionary<int, string> _eventKindList = null;
        public static Dictionary<int, string> EventKindList
        {
            get
            {
                // Built on first access through EnumHelper; EventNoText reads kind display names
                // from this list.
                if (_eventKindList == null)
                    _eventKindList = EnumHelper.KeyValuePair(Rules.EventKind.None);
                return _eventKindList;
            }
        }

        //--------------------------------

        public override bool IsValid
        {
            get
            {
                // Only the event's own rules are counted; child lists do not affect validity here.
                bool _res = base.IsValid;
                return _res;
            }
        }

        public override bool IsDirty
        {
            get
            {
                // The object counts as dirty when its own fields changed or when the child list
                // for its kind is loaded and dirty. Children that were never loaded are not
                // checked.
                if (EventKind == (int)Rules.EventKind.Task && _eventEntries != null)
                {
                    return base.IsDirty || _eventEntries.IsDirty;
                }
                else if (EventKind == (int)Rules.EventKind.Inspection && _inspections != null)
                {
                    return base.IsDirty || _inspections.IsDirty;
                }
                return base.IsDirty;
            }
        }

        protected override object GetIdValue()
        {
            // The event ID serves as the identity value for the base class.
            return _eventID;
        }

        private void AddCustomRules()
        {
        }

        private void AddCommonRules()
        {
            // EventName must not be empty, and EventName, Descr and Comment are capped at 100, 512
            // and 1024 characters.
            ValidationRules.AddRule(CommonRules.StringRequired, "EventName");

            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("EventName", 100));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Descr", 512));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Comment", 1024));
        }

        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        protected override void AddAuthorizationRules()
        {
        }

        public static bool CanGetObject()
        {
            return true;
        }

        public static bool CanAddObject()
        {
            // Add and edit both require task write permission; Inspection events are checked
            // against inspection permission in NewEvent and CanModifyObject instead.
            return UserDetails.Instance.HasTaskPermission(RoleAccess.Write);
        }

        public static bool CanEditObject()
        {
            return UserDetails.Instance.HasTaskPermission(RoleAccess.Write);
        }

        public static bool CanDeleteObject()
        {
            // Deletion is never allowed, so Save on an event marked deleted always throws.
            return false;
        }

        public bool CanModifyObject()
        {
            // The permission depends on the kind: Inspection events need inspection write rights
            // and all other kinds need task write rights.
            bool canWrite = false;
            if (EventKind == (int)Rules.EventKind.Inspection)
                canWrite = UserDetails.Instance.HasInspectionPermission(RoleAccess.Write);
            else
                canWrite = UserDetails.Instance.HasTaskPermission(RoleAccess.Write);

            if (!canWrite)
                return false;
            // A negative ID with UpdateKind 0 marks a read-only record. For example, ID -5 with
            // UpdateKind 0 returns false even for a user with write rights, while ID -5 with
            // UpdateKind Insert returns true.
            if (_updateKind == 0 && _eventID < 0)
                return false;
            return true;
        }

        #endregion // Business Properties and Methods

        #region Factory Methods

        /// <summary>
        /// The constructor is private, so instances come only from NewEvent and GetEvent.
        /// </summary>
        private CollEvent()
        {
        }

        public static CollEvent NewEvent(EventKind _eventKind)
        {
            // Inspection events need inspection write permission; every other kind goes through
            // CanAddObject, which checks task write permission.
            if (_eventKind == Rules.EventKind.Inspection ? !UserDetails.Instance.HasInspectionPermission(RoleAccess.Write) : !CanAddObject())
                throw new SecurityException(Resources.CannotInsert);

            var obj = new CollEvent();
            obj.InitNewEvent(_eventKind);
            return obj;
        }

        public static CollEvent GetEvent(int eventID)
        {
            if (!CanGetObject())
                throw new SecurityException(Resources.CannotView);

            var obj = new CollEvent();
            // Fetches in-process and then calls MarkOld, so a later Save runs an update rather
            // than an insert.
            obj.DataPortal_Fetch(new Criteria(eventID));
            obj.MarkOld();
            return obj;
        }

        public static void DeleteEvent(int eventID)
        {
            // Events cannot be deleted through this factory; every call throws.
            throw new NotSupportedException();
        }

        public override CollEvent Save()
        {
            // Checks run in order: a deleted object always fails, then a new object that cannot be
            // modified fails as an insert, then any object that cannot be modified fails as an
            // edit.
            if ((IsDeleted) && (!CanDeleteObject()))
                throw new SecurityException(Resources.CannotDelete);
            if ((IsNew) && (!CanModifyObject()))
                throw new SecurityException(Resources.CannotInsert);
            if (!CanModifyObject())
                throw new SecurityException(Resources.CannotEdit);

            if (_updateKind == 0 && _eventID < 0)
                throw new SecurityException(Resources.CannotEditInInbox);

            // The base Save picks DataPortal_Insert, DataPortal_Update or DataPortal_DeleteSelf
            // from the object's new, deleted and dirty state.
            return base.Save();
        }

        [Serializable()]
        private class Criteria
        {
            /// <summary>
            /// Carries the event ID from the factory methods into the data portal methods.
            /// </summary>
            public int EventID;
            public Criteria(int eventID)
            {
                EventID = eventID;
            }
        }

        private void DataPortal_Create(Criteria criteria)
        {
            // Only sets the ID and runs the validation rules; no database call is made here.
            _eventID = criteria.EventID;
            ValidationRules.CheckRules();
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            ExecuteFetch(Database.IrisPdaConnection, criteria);
        }

        private void ExecuteFetch(SqlCeConnection cn, Criteria criteria)
        {
            // The result set is opened for this ID and disposed after the children are read, so
            // FetchChildren runs while it is still open.
            using (var dr = new CollEvent_CFResultSet(criteria.EventID, cn))
            {
                FetchObject(dr);
                // Rules are checked once all fields are loaded, so a stored event with an empty or
                // overlong name shows as invalid right after GetEvent.
                ValidationRules.CheckRules();
                FetchChildren(cn);
            }
        }

        private void FetchObject(CollEvent_CFResultSet dr)
        {
            // Moves to the first row before the fields are read.
            dr.Read();
            _eventID = dr.EventID;
            _eventKind = dr.EventKind;
            _eventNo = dr.EventNo;
            _eventName = dr.SafelyGetString("EventName");
            _eventTypeID = dr.GetNullableInt("EventTypeID");
            _eventStatus = dr.GetNullableInt("EventStatus");
            _eventStatusDate = dr.SafelyGetString("EventStatusDate");
            // Parses the stored string into the SmartDate so both forms of the status date match;
            // the start and end dates below are handled the same way.
            SmartDateHelper.SetDateTimeString(ref _eventStatusDateTime, _eventStatusDate);
            _eventEntryKind = dr.EventEntryKind;
            _descr = dr.SafelyGetString("Descr");
            _priority = dr.GetNullableInt("Priority");
            _ownerInit = dr.SafelyGetString("OwnerInit");
            // SafelyGetDecimal returns a plain decimal that is wrapped here, so after a fetch both
            // costs always have a value and the cost strings always show a number.
            _expCost = new Nullable<decimal>(dr.SafelyGetDecimal("ExpCost"));
            _actCost = new Nullable<decimal>(dr.SafelyGetDecimal("ActCost"));
            _startDate = dr.SafelyGetString("StartDate");
            SmartDateHelper.SetDateTimeString(ref _startDateTime, _startDate);
            _endDate = dr.SafelyGetString("EndDate");
            SmartDateHelper.SetDateTimeString(ref _endDateTime, _endDate);
            _comment = dr.SafelyGetString("Comment");
            _updateKind = dr.SafelyGetShort("UpdateKind");
            _regInit = dr.RegInit;
            _regDate = dr.RegDate;
            _modInit = dr.ModInit;
            _modDate = dr.ModDate;
        }

        private void FetchChildren(SqlCeConnection cn)
        {
            // Loads only the child list that belongs to the event kind; for other kinds both lists
            // stay null.
            if (EventKind == (int)Rules.EventKind.Task)
            {
                using (var dr = new CollEventEntry_CFResultSet(EventID, cn))
                {
                    _eventEntries = CollEventEntries.GetEventEntries(dr);
                }
            }
            else if (EventKind == (int)Rules.EventKind.Inspection)
            {
                using (var dr = new CollInsp_CFResultSet(EventID, cn))
                {
                    _inspections = CollInspections.GetInspections(dr);
                }
            }
        }

        //====================
        protected override void DataPortal_Insert()
        {
            // Writes the event row first and then lets the children save on the same connection.
            ExecuteInsert(Database.IrisPdaConnection);
            UpdateChildren(Database.IrisPdaConnection);
        }

        private void ExecuteInsert(SqlCeConnection cn)
        {
            // USE CF result
            using (CollEvent_CFResultSet rs = new CollEvent_CFResultSet(EventID, cn))
            {
                // AddInsertParameters copies this object's fields into the open result set.
                AddInsertParameters(rs);
            }
        }

        /// <summary>
        /// Stamps audit fields and fills defaults before a write. Insert assigns an ID if there is
        /// none and records the registering user and time. Insert and Update both record the
        /// modifier and time. A record already marked Insert stays Insert even when it is updated
        /// again, so it is still created on the server.
        /// </summary>
        private void ApplyDefaultValues(UpdateKind _update)
        {
            if (_update == IrisPda.Data.UpdateKind.Insert)
            {
                if (_eventID == 0)
                {
                    _eventID = CollEvent_CFResultSet.GetNextEventID();
                    _eventNo = this.EventID;
                }

                _regDate = System.DateTime.Now;
                _regInit = UserDetails.Instance.UserInit;
                _updateKind = (short)IrisPda.Data.UpdateKind.Insert;
            }
            if (_update == IrisPda.Data.UpdateKind.Insert || _update == IrisPda.Data.UpdateKind.Update)
            {
                _modDate = System.DateTime.Now;
                _modInit = UserDetails.Instance.UserInit;
                if (_updateKind != (short)IrisPda.Data.UpdateKind.Insert)
                    _updateKind = (short)IrisPda.Data.UpdateKind.Update;
            }

            // A missing status becomes Open, and an empty status date becomes today.
            if (!_eventStatus.HasValue)
                _eventStatus = (int)Rules.EventStatus.Open;

            if (_eventStatusDateTime.IsEmpty)
                EventStatusDateTimeString = SmartDate.DateToString(System.DateTime.Now, "d", true);

            // An event with no owner is assigned to the current user.
            if (_ownerInit.Length == 0)
                _ownerInit = UserDetails.Instance.UserInit;
        }

        //====================
        /// <summary>
        /// Self Update
        /// </summary>
        protected override void DataPortal_Update()
        {
            // The event row is rewritten only if its own fields changed; children are always
            // handed to UpdateChildren, whatever the parent's own state.
            if (base.IsDirty)
            {
                ExecuteUpdate(Database.IrisPdaConnection);
            }
            UpdateChildren(Database.IrisPdaConnection);
        }

        private void ExecuteUpdate(SqlCeConnection cn)
        {
            // USE CF Result for dr
            using (CollEvent_CFResultSet rs = new CollEvent_CFResultSet(_eventID, cn))
            {
                // navigate the result set and locate the appropriate record
                if (!rs.MoveToEventId(EventID))
                {
                    throw new DataPortalException("ExecuteUpdate. Could not locate Accid:" + EventID.ToString(), this);
                }
                AddUpdateParameters(rs);
                // AddUpdateParameters puts the values on the row, and Update commits them.
                rs.Update();
            }
        }

        //============================================
        /// <summary>
        /// UpdateChildren : will update child  list having msDataAccessor and as isdirty
        /// </summary>
        /// <param name="cn"></param>
        private void UpdateChildren(SqlCeConnection cn)
        {
            // Saves only the list that matches the kind and has been loaded; the event itself is
            // passed so the children can refer to their parent.
            if (EventKind == (int)Rules.EventKind.Task)
            {
                if (_eventEntries != null)
                    _eventEntries.Update(cn, this);
            }
            else if (EventKind == (int)Rules.EventKind.Inspection)
            {
                if (_inspections != null)
                    _inspections.Update(cn, this);
            }
        }

        /// <summary>
        /// Set entry status to Completed for all entries and inspections
        /// </summary>
        private void CloseAllEntries()
        {
            // Sets every loaded child entry or inspection to Completed; with no children loaded,
            // nothing changes.
            if (EventKind == (int)Rules.EventKind.Task && _eventEntries != null)
            {
                // evententry
                foreach (CollEventEntry _item in _eventEntries)
                {
                    _item.EntryStatus = (int)Rules.EventEntryStatus.Completed;
                }
            }
            else if (EventKind == (int)Rules.EventKind.Inspection && _inspections != null)
            {
                // inspection
                foreach (CollInspection _item in _inspections)
                {
                    _item.EntryStatus = (int)Rules.EventEntryStatus.Completed;
                }
            }
        }

        protected override void DataPortal_DeleteSelf()
        {
            // Deleting goes through DataPortal_Delete to ExecuteDelete, which removes nothing from
            // the database.
            DataPortal_Delete(new Criteria(_eventID));
        }

        /// <summary>
        /// Used in BusinessList.DataPortal_DeleteChild - do nothing
        /// </summary>
        /// <param name="criteria"></param>
        private void DataPortal_Delete(Criteria criteria)
        {
            ExecuteDelete(Database.IrisPdaConnection, criteria);
        }

        private void ExecuteDelete(SqlCeConnection cn, Criteria criteria)
        {
            // we do not delete  event in PDA database or on Server yet   
            // Event will be transfered in different status. If not completed part of it, else all.
        }
        #endregion // Factory Methods
    }
}
