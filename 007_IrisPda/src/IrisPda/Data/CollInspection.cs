/*
 * Holds one inspection row for a collection event, which can be loaded from, saved to and deleted
 * from the local database. Each setter stores the new value and raises a change notice only when
 * the value really differs, which marks the object dirty. The factories build either a new child
 * object or one filled from a result-set row through FetchObject. Insert, Update and DeleteSelf
 * take an open connection and the parent event, and stamp who changed the row and when. Lookup
 * lists and the ten work-type code identifiers are kept in static fields and shared by all
 * instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pellavo.Data.Rules;
using CslaCE;
using CslaCE.Validation;
using IrisPda.Data.CollEventRSResultSets;
using System.Data.SqlServerCe;

namespace IrisPda.Data
{
	[Serializable()]
	public partial class CollInspection : BusinessBase<CollInspection>
	{
		#region Business Properties and Methods

		private int _inspID = 0;

		public int InspID
		{
			get { return _inspID; }
		}

		private int _eventID = 0;

		public int EventID
		{
			get { return _eventID; }
			set
			{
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
				if (value == null) value = string.Empty;
				if (!_entryName.Equals(value))
				{
					_entryName = value;
					PropertyHasChanged("EntryName");
				}
			}
		}

		/// <summary>
		/// Joins the entry name and the first info text with a space, or returns only the info text
		/// when the name is empty; for example, a name "A1" and info "Quercus" give "A1 Quercus".
		/// </summary>
		public string EntryTitle
		{
			get
			{
				if (string.IsNullOrEmpty(_entryName))
					return _entryInfo1;
				else
					return _entryName + " " + _entryInfo1;
			}
		}

		private int _objectID = 0;

		public int ObjectID
		{
			get { return _objectID; }
			set
			{
				if (!_objectID.Equals(value))
				{
					_objectID = value;
					PropertyHasChanged("ObjectID");
				}
			}
		}

		private int _itemID = 0;

		public int ItemID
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
					// EntryStatusText is derived from the status, so bound views are told it
					// changed as well.
					PropertyHasChanged("EntryStatusText");
				}
			}
		}

		public string EntryStatusText
		{
			get
			{
				// A missing status, or a code that is not in EntryStatusList, shows as an empty
				// string.
				if (!_entryStatus.HasValue) return string.Empty;
				string status;
				if (EntryStatusList.TryGetValue(_entryStatus.Value, out status))
					return status;
				return string.Empty;
			}
		}

		/// <summary>
		/// Flips between 1 and 0 through the property setter, so change notices fire: null or 0
		/// becomes 1, and any other value (2, say) becomes 0. Returns the new value.
		/// </summary>
		public int ToggleEntryStatus()
		{
			if (!_entryStatus.HasValue || EntryStatus.Value == 0)
				EntryStatus = 1;
			else
				EntryStatus = 0;
			return EntryStatus.Value;
		}

		private string _entryStatusDate = string.Empty;
		private SmartDate _entryStatusDateTime = new SmartDate(DateTime.MinValue);

		/// <summary>
		/// Reloads every field from the stored row for this event and inspection id, so edits are
		/// thrown away. MarkOld clears the dirty state and the rules are checked again against the
		/// reloaded values. A new object has no stored row, so for it the call does nothing.
		/// </summary>
		public void UndoChanges()
		{
			if (!this.IsNew)
			{
				using (CollInsp_CFResultSet rs = new CollInsp_CFResultSet(_eventID, _inspID, Database.IrisPdaConnection))
				{
					FetchObject(rs);
					MarkOld();
					ValidationRules.CheckRules();
				}
			}
		}

		private static Dictionary<int, string> _entryStatusList = null;

		/// <summary>
		/// Built once on first use and then shared by every instance.
		/// </summary>
		public static Dictionary<int, string> EntryStatusList
		{
			get
			{
				if (_entryStatusList == null)
				{
					_entryStatusList = EnumHelper.KeyValuePair(EventEntryStatus.Completed);
				}
				return _entryStatusList;
			}
		}
		public string EntryStatusDate
		{
			get { return _entryStatusDate; }
		}

		public DateTime EntryStatusDateTime
		{
			get { return _entryStatusDateTime.Date; }
			// The date is formatted with the short "d" pattern and passed through
			// EntryStatusDateTimeString, so both setters share one code path.
			set { EntryStatusDateTimeString = SmartDate.DateToString(value, "d", true); }
		}

		public string EntryStatusDateTimeString
		{
			get { return _entryStatusDateTime.Text; }
			// Sets the SmartDate text and then derives the display string EntryStatusDate at day
			// precision. An empty value clears the display string. FormatString is reset to null
			// after the text is applied. All three date views raise change notices.
			set
			{
				if (value == null) value = string.Empty;
				if (!_entryStatusDateTime.Equals(value))
				{
					_entryStatusDateTime.Text = value;
					if (value.Length == 0)
						_entryStatusDate = string.Empty;
					else
						_entryStatusDate = DayMonthOrYear.ToDateString(_entryStatusDateTime.Date, DatePrecision.Day);
					_entryStatusDateTime.FormatString = null;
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
				if (value == null) value = string.Empty;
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
				if (value == null) value = string.Empty;
				if (!_entryInfo2.Equals(value))
				{
					_entryInfo2 = value;
					PropertyHasChanged("EntryInfo2");
				}
			}
		}

		private string _inspDate = string.Empty;
		private SmartDate _inspDateTime = new SmartDate(DateTime.MinValue);

		public string InspDate
		{
			get { return _inspDate; }
		}

		public DateTime InspDateTime
		{
			get { return _inspDateTime.Date; }
			set { InspDateTimeString = SmartDate.DateToString(value, "d", true); }
		}

		/// <summary>
		/// Follows the same steps as EntryStatusDateTimeString: sets the SmartDate text, derives
		/// InspDate at day precision (or empty when the text is empty), clears FormatString and
		/// notifies all three date properties.
		/// </summary>
		public string InspDateTimeString
		{
			get { return _inspDateTime.Text; }
			set
			{
				if (value == null) value = string.Empty;
				if (!_inspDateTime.Equals(value))
				{
					_inspDateTime.Text = value;
					if (value.Length == 0)
						_inspDate = string.Empty;
					else
						_inspDate = DayMonthOrYear.ToDateString(_inspDateTime.Date, DatePrecision.Day);
					_inspDateTime.FormatString = null;
					PropertyHasChanged("InspDate");
					PropertyHasChanged("InspDateTime");
					PropertyHasChanged("InspDateTimeString");
				}
			}
		}

		private int? _overallCondID = null;

		public int? OverallCondID
		{
			get { return _overallCondID; }
			set
			{
				if (!_overallCondID.Equals(value))
				{
					_overallCondID = value;
					PropertyHasChanged("OverallCondID");
				}
			}
		}

		private int? _overallValueID = null;

		public int? OverallValueID
		{
			get { return _overallValueID; }
			set
			{
				if (!_overallValueID.Equals(value))
				{
					_overallValueID = value;
					PropertyHasChanged("OverallValueID");
				}
			}
		}

		private int? _ageClassID = null;

		public int? AgeClassID
		{
			get { return _ageClassID; }
			set
			{
				if (!_ageClassID.Equals(value))
				{
					_ageClassID = value;
					PropertyHasChanged("AgeClassID");
				}
			}
		}

		private int? _lifeTimeID = null;

		public int? LifeTimeID
		{
			get { return _lifeTimeID; }
			set
			{
				if (!_lifeTimeID.Equals(value))
				{
					_lifeTimeID = value;
					PropertyHasChanged("LifeTimeID");
				}
			}
		}

		private int? _physCond = null;

		public int? PhysCond
		{
			get { return _physCond; }
			set
			{
				if (!_physCond.Equals(value))
				{
					_physCond = value;
					PropertyHasChanged("PhysCond");
				}
			}
		}

		private static Dictionary<int, string> _conditionTypeList = null;

		public static Dictionary<int, string> ConditionTypeList
		{
			get
			{
				if (_conditionTypeList == null)
				{
					_conditionTypeList = EnumHelper.KeyValuePair(InspConditionType.Fair, true);
				}
				return _conditionTypeList;
			}
		}

		private int? _structCond = null;

		public int? StructCond
		{
			get { return _structCond; }
			set
			{
				if (!_structCond.Equals(value))
				{
					_structCond = value;
					PropertyHasChanged("StructCond");
				}
			}
		}

		/// <summary>
		/// Holds the value read from the database; FetchObject turns it into the _worktypes flags
		/// through SetWorkTypes.
		/// </summary>
		private string _workTypeIDs = string.Empty;

		/// <summary>
		/// A '|' separated list of CodeIDs from CodeInspWorkType
		/// </summary>
		private string WorkTypeIDs
		{
			get { return _workTypeIDs; }
			set
			{
				if (value == null) value = string.Empty;
				if (!_workTypeIDs.Equals(value))
				{
					_workTypeIDs = value;
					PropertyHasChanged("WorkTypeIDs");
				}
			}
		}

		/// <summary>
		/// Fixes how many work-type slots exist. The identifier array, each instance's flag array
		/// and the WorkType0 to WorkType9 properties all depend on this count of ten.
		/// </summary>
		private static int WorkTypeLength = 10;
		private static int[] _workTypeIdents = new int[WorkTypeLength];

		/// <summary>
		/// Loads the work-type codes once into the shared dictionary and records the code ids in
		/// read order. Slot i therefore stands for the i-th code read, and that decides which
		/// WorkTypeN property maps to which code. Reading stops after ten codes, and any further
		/// codes are ignored. A repeated CodeID would make Dictionary.Add throw.
		/// </summary>
		private static void CheckWorkTypeList()
		{
			if (_workTypeList == null)
			{
				_workTypeList = new Dictionary<int, string>();
				bool more = CodeResultSets.InspWorkType.ReadFirst();
				int item = 0;
				while (more)
				{
					_workTypeList.Add(CodeResultSets.InspWorkType.CodeID, CodeResultSets.InspWorkType.CodeName);
					_workTypeIdents[item] = CodeResultSets.InspWorkType.CodeID;
					item++;
					more = CodeResultSets.InspWorkType.Read() && item < WorkTypeLength;
				}
			}
		}

		private static Dictionary<int, string> _workTypeList = null;

		public static Dictionary<int, string> WorkTypeList
		{
			get
			{
				CheckWorkTypeList();
				return _workTypeList;
			}
		}

		/// <summary>
		/// One flag per slot of _workTypeIdents; true means this inspection includes that work
		/// type.
		/// </summary>
		private bool[] _worktypes = new bool[WorkTypeLength];

		private bool GetWorkType(int _index)
		{
			return _worktypes[_index];
		}

		private void SetWorkType(int _index, bool value)
		{
			if (!_worktypes[_index].Equals(value))
			{
				_worktypes[_index] = value;
				// The notice name is built as WorkType0 to WorkType9, so it matches the public
				// property names.
				PropertyHasChanged(string.Format("WorkType{0}", _index));
			}
		}

		public bool WorkType0
		{
			get { return GetWorkType(0); }
			set { SetWorkType(0, value); }
		}
		public bool WorkType1
		{
			get { return GetWorkType(1); }
			set { SetWorkType(1, value); }
		}
		public bool WorkType2
		{
			get { return GetWorkType(2); }
			set { SetWorkType(2, value); }
		}
		public bool WorkType3
		{
			get { return GetWorkType(3); }
			set { SetWorkType(3, value); }
		}
		public bool WorkType4
		{
			get { return GetWorkType(4); }
			set { SetWorkType(4, value); }
		}
		public bool WorkType5
		{
			get { return GetWorkType(5); }
			set { SetWorkType(5, value); }
		}
		public bool WorkType6
		{
			get { return GetWorkType(6); }
			set { SetWorkType(6, value); }
		}
		public bool WorkType7
		{
			get { return GetWorkType(7); }
			set { SetWorkType(7, value); }
		}
		public bool WorkType8
		{
			get { return GetWorkType(8); }
			set { SetWorkType(8, value); }
		}
		public bool WorkType9
		{
			get { return GetWorkType(9); }
			set { SetWorkType(9, value); }
		}

		private int? _workPriority = null;

		public int? WorkPriority
		{
			get { return _workPriority; }
			set
			{
				if (!_workPriority.Equals(value))
				{
					_workPriority = value;
					PropertyHasChanged("WorkPriority");
				}
			}
		}
		
		private static Dictionary<int, string> _priorityTypeList = null;

		public static Dictionary<int, string> PriorityTypeList
		{
			get
			{
				if (_priorityTypeList == null)
				{
					_priorityTypeList = EnumHelper.KeyValuePair(EventPriority.None);
				}
				return _priorityTypeList;
			}
		}

		private int? _safetyRisk = null;

		public int? SafetyRisk
		{
			get { return _safetyRisk; }
			set
			{
				if (!_safetyRisk.Equals(value))
				{
					_safetyRisk = value;
					PropertyHasChanged("SafetyRisk");
				}
			}
		}
		private static Dictionary<int, string> _inspRiskTypeList = null;

		public static Dictionary<int, string> InspRiskTypeList
		{
			get
			{
				if (_inspRiskTypeList == null)
				{
					_inspRiskTypeList = EnumHelper.KeyValuePair(InspRiskType.None);
				}
				return _inspRiskTypeList;
			}
		}

		private string _management = string.Empty;

		public string Management
		{
			get { return _management; }
			set
			{
				if (value == null) value = string.Empty;
				if (!_management.Equals(value))
				{
					_management = value;
					PropertyHasChanged("Management");
				}
			}
		}

		private int? _rootDamage = null;

		public int? RootDamage
		{
			get { return _rootDamage; }
			set
			{
				if (!_rootDamage.Equals(value))
				{
					_rootDamage = value;
					PropertyHasChanged("RootDamage");
				}
			}
		}

		private static Dictionary<int, string> _inspDamageTypeList = null;

		public static Dictionary<int, string> InspDamageTypeList
		{
			get
			{
				if (_inspDamageTypeList == null)
				{
					_inspDamageTypeList = EnumHelper.KeyValuePair(InspDamageType.None, true);
				}
				return _inspDamageTypeList;
			}
		}

		private int? _stemDamage = null;

		public int? StemDamage
		{
			get { return _stemDamage; }
			set
			{
				if (!_stemDamage.Equals(value))
				{
					_stemDamage = value;
					PropertyHasChanged("StemDamage");
				}
			}
		}

		private int? _branchDamage = null;

		public int? BranchDamage
		{
			get { return _branchDamage; }
			set
			{
				if (!_branchDamage.Equals(value))
				{
					_branchDamage = value;
					PropertyHasChanged("BranchDamage");
				}
			}
		}

		private int? _decayDamage = null;

		public int? DecayDamage
		{
			get { return _decayDamage; }
			set
			{
				if (!_decayDamage.Equals(value))
				{
					_decayDamage = value;
					PropertyHasChanged("DecayDamage");
				}
			}
		}

		private int? _diseaseDamage = null;

		public int? DiseaseDamage
		{
			get { return _diseaseDamage; }
			set
			{
				if (!_diseaseDamage.Equals(value))
				{
					_diseaseDamage = value;
					PropertyHasChanged("DiseaseDamage");
				}
			}
		}

		private int? _pestDamage = null;

		public int? PestDamage
		{
			get { return _pestDamage; }
			set
			{
				if (!_pestDamage.Equals(value))
				{
					_pestDamage = value;
					PropertyHasChanged("PestDamage");
				}
			}
		}

		private decimal? _height = null;

		/// <summary>
		/// Two decimal places, so 1.5 is shown as "1.50".
		/// </summary>
		private static string decimalformat = "{0:0.00}";

		public decimal? Height
		{
			get { return _height; }
			set
			{
				if (!_height.Equals(value))
				{
					_height = value;
					PropertyHasChanged("Height");
					PropertyHasChanged("HeightString");
				}
			}
		}

		public string HeightString
		{
			get
			{
				if (!_height.HasValue) return string.Empty;
				return string.Format(decimalformat, _height.Value);
			}
		}

		private int? _trunks = null;

		public int? Trunks
		{
			get { return _trunks; }
			set
			{
				if (!_trunks.Equals(value))
				{
					_trunks = value;
					PropertyHasChanged("Trunks");
				}
			}
		}

		private decimal? _stemDiam = null;

		public decimal? StemDiam
		{
			get { return _stemDiam; }
			set
			{
				if (!_stemDiam.Equals(value))
				{
					_stemDiam = value;
					// The field is written directly rather than through StemGirth, so the two
					// setters do not call each other. For example, a diameter of 10 gives a girth
					// of about 31.4159. A null diameter gives a null girth.
					_stemGirth = _stemDiam * 3.14159265358979M;
					PropertyHasChanged("StemDiam");
					PropertyHasChanged("StemGirth");
				}
			}
		}

		public string StemDiamString
		{
			get
			{
				if (!_stemDiam.HasValue) return string.Empty;
				return string.Format(decimalformat, _stemDiam.Value);
			}
		}

		private decimal? _stemGirth = null;

		public decimal? StemGirth
		{
			get { return _stemGirth; }
			set
			{
				if (!_stemGirth.Equals(value))
				{
					_stemGirth = value;
					// A girth of 0 sets the diameter to 0, a null girth gives a null diameter, and
					// any other value is divided by pi; for example, 31.4159 gives about 10.
					if (_stemGirth == (decimal)0 && _stemGirth.HasValue)
						_stemDiam = 0;
					else
						_stemDiam = _stemGirth / 3.14159265358979M;
					PropertyHasChanged("StemGirth");
					PropertyHasChanged("StemDiam");
				}
			}
		}

		public string StemGirthString
		{
			get
			{
				if (!_stemGirth.HasValue) return string.Empty;
				return string.Format(decimalformat, _stemGirth.Value);
			}
		}

		private decimal? _crownN = null;

		public decimal? CrownN
		{
			get { return _crownN; }
			set
			{
				if (!_crownN.Equals(value))
				{
					_crownN = value;
					PropertyHasChanged("CrownN");
				}
			}
		}

		public string CrownNString
		{
			get
			{
				if (!_crownN.HasValue) return string.Empty;
				return string.Format(decimalformat, _crownN.Value);
			}
		}

		private decimal? _crownS = null;

		public decimal? CrownS
		{
			get { return _crownS; }
			set
			{
				if (!_crownS.Equals(value))
				{
					_crownS = value;
					PropertyHasChanged("CrownS");
				}
			}
		}

		public string CrownSString
		{
			get
			{
				if (!_crownS.HasValue) return string.Empty;
				return string.Format(decimalformat, _crownS.Value);
			}
		}

		private decimal? _crownE = null;

		public decimal? CrownE
		{
			get { return _crownE; }
			set
			{
				if (!_crownE.Equals(value))
				{
					_crownE = value;
					PropertyHasChanged("CrownE");
				}
			}
		}

		public string CrownEString
		{
			get
			{
				if (!_crownE.HasValue) return string.Empty;
				return string.Format(decimalformat, _crownE.Value);
			}
		}

		private decimal? _crownW = null;

		public decimal? CrownW
		{
			get { return _crownW; }
			set
			{
				if (!_crownW.Equals(value))
				{
					_crownW = value;
					PropertyHasChanged("CrownW");
				}
			}
		}

		public string CrownWString
		{
			get
			{
				if (!_crownW.HasValue) return string.Empty;
				return string.Format(decimalformat, _crownW.Value);
			}
		}

		private string _comment = string.Empty;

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

		private string _regInit = string.Empty;

		public string RegInit
		{
			get { return _regInit; }
		}

		/// <summary>
		/// Defaults to today for a new object; FetchObject or ApplyDefaultValues replaces it.
		/// </summary>
		private SmartDate _regDate = new SmartDate(DateTime.Today);

		public DateTime RegDate
		{
			get { return _regDate.Date; }
		}

		private string _modInit = string.Empty;

		public string ModInit
		{
			get { return _modInit; }
		}

		private SmartDate _modDate = new SmartDate(DateTime.Today);

		public DateTime ModDate
		{
			get { return _modDate.Date; }
		}

		/// <summary>
		/// Looks up the accession by ObjectID and returns it. The out cultivation is null when no
		/// accession is found; otherwise it is the accession's cultivation that matches ItemID.
		/// </summary>
		public Accession GetAccession(out Cultivation _cultivation)
		{
			Accession _accession = Accession.GetAccession(_objectID);
			if (_accession == null)
				_cultivation = null;
			else
				_cultivation = _accession.Cultivations.ItemByCultId(ItemID);
			return _accession;
		}

		#endregion

		#region Factory Methods

		/// <summary>
		/// Built once, with the helper's extra true argument that EntryStatusList does not pass.
		/// </summary>
		public static IEnumerable<KeyValuePair<int, string>> EventEntryStatusList
		{
			get
			{
				if (_eventEntryStatusList == null)
				{
					_eventEntryStatusList = EnumHelper.KeyValuePair(EventEntryStatus.Completed, true);
				}
				return _eventEntryStatusList;
			}
		}

		private static IEnumerable<KeyValuePair<int, string>> _eventEntryStatusList = null;

		protected override object GetIdValue()
		{
			return _inspID;
		}

		/// <summary>
		/// The kind, object and item ids are written to the fields directly, without change
		/// notices. The name, info texts and status go through their setters, which marks the
		/// object dirty. The status is set to 1.
		/// </summary>
		public void AssignAccessionItemDetails(Accession _parent, Cultivation _source)
		{
			_entryKind = (int)EventEntryKind.Accession;
			_objectID = _source.AccId;
			_itemID = _source.CultId;
			EntryName = _source.ItemAccNoFull;
			EntryInfo1 = _source.TaxonName;
			EntryInfo2 = _source.PlaceCode;
			EntryStatus = 1;
		}

		internal static CollInspection NewCollEventEntry(int eventEntryID)
		{
			return new CollInspection(eventEntryID);
		}

		internal static CollInspection GetCollEventEntry(CollInsp_CFResultSet dr)
		{
			return new CollInspection(dr);
		}

		/// <summary>
		/// The rules are checked at once, so a new object with an empty EntryName, RegInit and
		/// ModInit starts out invalid.
		/// </summary>
		private CollInspection(int eventEntryID)
		{
			_inspID = eventEntryID;
			ValidationRules.CheckRules();
			MarkAsChild();
		}
		/// <summary>
		/// The object is marked as a child before loading, and Fetch then leaves it not new and not
		/// dirty.
		/// </summary>
		private CollInspection(CollInsp_CFResultSet dr)
		{
			MarkAsChild();
			Fetch(dr);
		}

		/// <summary>
		/// MarkOld must come after FetchObject, because the field loads do not count as user edits
		/// and the object must not look new.
		/// </summary>
		private void Fetch(CollInsp_CFResultSet dr)
		{
			FetchObject(dr);
			MarkOld();
			ValidationRules.CheckRules();
			FetchChildren(dr);
		}

		/// <summary>
		/// Returns the slot whose recorded code id matches, or -1 when no slot matches.
		/// </summary>
		private int WorkTypeIndexOfCodeID(int _codeID)
		{
			for (int i = 0; i < WorkTypeLength; i++)
			{
				if (_workTypeIdents[i] == _codeID) return i;
			}
			return -1;
		}

		/// <summary>
		/// Collects the code ids of the set slots and wraps them in bars; for example, slots
		/// holding 3 and 7 give "|3|7|". When no slot is set, the result is an empty string.
		/// </summary>
		private string GetWorktypesAsString()
		{
			var _values = new List<int>();
			for (int i = 0; i < WorkTypeLength; i++)
			{
				if (_worktypes[i])
					_values.Add(_workTypeIdents[i]);
			}
			var strings = _values.Select(p => p.ToString()).ToArray();
			if (strings.Length == 0) return string.Empty;
			return "|" + string.Join("|", strings) + "|";
		}

		/// <summary>
		/// Splitting "|3|7|" gives empty pieces at both ends. Those pieces, and any other text that
		/// int.Parse rejects, are skipped by the catch. Ids that match no slot are ignored too. The
		/// flag array is replaced as a whole.
		/// </summary>
		private void SetWorkTypes(string _workTypeIDs)
		{
			bool[] _types = new bool[WorkTypeLength];
			string[] _split = _workTypeIDs.Split(new char[] { '|' });
			int _index;
			for (int i = 0; i < _split.Length; i++)
			{
				try
				{
					_index = WorkTypeIndexOfCodeID(int.Parse(_split[i]));
					if (_index >= 0)
						_types[_index] = true;
				}
				catch
				{ }
			}
			_worktypes = _types;
		}
		private void FetchObject(CollInsp_CFResultSet dr)
		{
			// The shared identifiers must be loaded before SetWorkTypes matches code ids against
			// them.
			CheckWorkTypeList();
			// Fields are assigned directly, so loading raises no change notices. Stem diameter and
			// girth are both read as stored, not derived from each other.
			_inspID = dr.InspID;
			_eventID = dr.EventID;
			_entryKind = dr.EntryKind;
			_entryName = dr.EntryName;
			_objectID = ResultSetHelper.SafelyGetInt(dr, "ObjectID");
			_itemID = ResultSetHelper.SafelyGetInt(dr, "ItemID");
			_entryStatus = ResultSetHelper.GetNullableInt(dr, "EntryStatus");
			_entryStatusDate = ResultSetHelper.SafelyGetString(dr, "EntryStatusDate");
			SmartDateHelper.SetDateTimeString(ref _entryStatusDateTime, _entryStatusDate);
			_entryInfo1 = ResultSetHelper.SafelyGetString(dr, "EntryInfo1");
			_entryInfo2 = ResultSetHelper.SafelyGetString(dr, "EntryInfo2");
			_inspDate = ResultSetHelper.SafelyGetString(dr, "InspDate");
			SmartDateHelper.SetDateTimeString(ref _inspDateTime, _inspDate);
			_overallCondID = ResultSetHelper.GetNullableInt(dr, "OverallCondID");
			_overallValueID = ResultSetHelper.GetNullableInt(dr, "OverallValueID");
			_ageClassID = ResultSetHelper.GetNullableInt(dr, "AgeClassID");
			_lifeTimeID = ResultSetHelper.GetNullableInt(dr, "LifeTimeID");
			_physCond = ResultSetHelper.GetNullableInt(dr, "PhysCond");
			_structCond = ResultSetHelper.GetNullableInt(dr, "StructCond");
			_workTypeIDs = ResultSetHelper.SafelyGetString(dr, "WorkTypeIDs");
			SetWorkTypes(_workTypeIDs);
			_workPriority = ResultSetHelper.GetNullableInt(dr, "WorkPriority");
			_safetyRisk = ResultSetHelper.GetNullableInt(dr, "SafetyRisk");
			_management = ResultSetHelper.SafelyGetString(dr, "Management");
			_rootDamage = ResultSetHelper.GetNullableInt(dr, "RootDamage");
			_stemDamage = ResultSetHelper.GetNullableInt(dr, "StemDamage");
			_branchDamage = ResultSetHelper.GetNullableInt(dr, "BranchDamage");
			_decayDamage = ResultSetHelper.GetNullableInt(dr, "DecayDamage");
			_diseaseDamage = ResultSetHelper.GetNullableInt(dr, "DiseaseDamage");
			_pestDamage = ResultSetHelper.GetNullableInt(dr, "PestDamage");
			_height = ResultSetHelper.GetNullableDecimal(dr, "Height");
			_trunks = ResultSetHelper.GetNullableInt(dr, "Trunks");
			_stemDiam = ResultSetHelper.GetNullableDecimal(dr, "StemDiam");
			_stemGirth = ResultSetHelper.GetNullableDecimal(dr, "StemGirth");
			_crownN = ResultSetHelper.GetNullableDecimal(dr, "CrownN");
			_crownS = ResultSetHelper.GetNullableDecimal(dr, "CrownS");
			_crownE = ResultSetHelper.GetNullableDecimal(dr, "CrownE");
			_crownW = ResultSetHelper.GetNullableDecimal(dr, "CrownW");
			_comment = ResultSetHelper.SafelyGetString(dr, "Comment");
			_updateKind = ResultSetHelper.SafelyGetShort(dr, "UpdateKind");
			_regInit = dr.RegInit;
			_regDate = dr.RegDate;
			_modInit = dr.ModInit;
			_modDate = dr.ModDate;
		}

		private void FetchChildren(CollInsp_CFResultSet dr)
		{
		}

		/// <summary>
		/// Does nothing when the object is not dirty. After the row is written, MarkOld makes later
		/// saves go through Update.
		/// </summary>
		internal void Insert(SqlCeConnection cn, CollEvent parent)
		{
			if (!this.IsDirty) return;
			ExecuteInsert(cn, parent);
			MarkOld();
			UpdateChildren(cn);
		}

		private void ExecuteInsert(SqlCeConnection cn, CollEvent parent)
		{
			using (CollInsp_CFResultSet dr = new CollInsp_CFResultSet(parent.EventID, cn))
			{
				AddInsertParameters(dr, parent);
			}
		}

		/// <summary>
		/// For an insert, this takes a new inspection id and stamps the registration initials and
		/// time. Both an insert and an update stamp the modification initials and time. An update
		/// keeps an update kind of Insert, so a row that has never been exported can still be
		/// removed outright on delete. The event id always comes from the parent, and a missing
		/// status defaults to 1.
		/// </summary>
		private void ApplyDefaultValues(UpdateKind _update, CollEvent parent)
		{
			if (_update == IrisPda.Data.UpdateKind.Insert)
			{
				_inspID = CollInsp_CFResultSet.GetNextInspID();
				_regDate = DateTime.Now;
				_regInit = UserDetails.Instance.UserInit;
				_updateKind = (short)IrisPda.Data.UpdateKind.Insert;
			}
			if (_update == IrisPda.Data.UpdateKind.Insert || _update == IrisPda.Data.UpdateKind.Update)
			{
				_modDate = DateTime.Now;
				_modInit = UserDetails.Instance.UserInit;
				if (_updateKind != (short)IrisPda.Data.UpdateKind.Insert)
					_updateKind = (short)IrisPda.Data.UpdateKind.Update;
			}
			_eventID = parent.EventID;
			if (!_entryStatus.HasValue) _entryStatus = 1;
		}

		internal void Update(SqlCeConnection cn, CollEvent parent)
		{
			if (!this.IsDirty) return;
			// The object's own fields are written only when it is dirty itself; UpdateChildren
			// runs in either case.
			if (base.IsDirty)
			{
				ExecuteUpdate(cn, parent);
				MarkOld();
			}
			UpdateChildren(cn);
		}

		private void ExecuteUpdate(SqlCeConnection cn, CollEvent parent)
		{
			// The result set covers the parent event's rows, and the row is found by inspection
			// id. If it is not found, the call throws a DataPortalException instead of writing
			// anything.
			using (CollInsp_CFResultSet dr = new CollInsp_CFResultSet(parent.EventID, cn))
			{
				if (!dr.MoveToInspId(_inspID))
					throw new DataPortalException("ExecuteUpdate. Could not locate EventEntryID:" + _inspID.ToString(), this);
				AddUpdateParameters(dr, parent);
				dr.Update();
			}
		}

		private void UpdateChildren(SqlCeConnection cn)
		{
		}

		#endregion

		#region Delete

		/// <summary>
		/// Does nothing for an object that was never saved. Afterwards MarkNew makes the object
		/// count as unsaved again.
		/// </summary>
		internal void DeleteSelf(SqlCeConnection cn)
		{
			if (this.IsNew) return;
			ExecuteDelete(cn, _eventID, _inspID);
			MarkNew();
		}

		public override void Delete()
		{
			DeleteSelf(Database.IrisPdaConnection);
		}

		/// <summary>
		/// True when the object is unsaved or its row still has the Insert update kind.
		/// </summary>
		public bool CanBeDeleted
		{
			get { return this.IsNew || _updateKind == (short)IrisPda.Data.UpdateKind.Insert; }
		}

		private void ExecuteDelete(SqlCeConnection cn, Criteria criteria)
		{
			ExecuteDelete(cn, criteria.EventID, criteria.InspID);
		}

		private void ExecuteDelete(SqlCeConnection cn, int eventID, int inspID)
		{
			using (CollInsp_CFResultSet dr = new CollInsp_CFResultSet(eventID, cn))
			{
				// Throws when the row for this inspection id is not found in the event's rows.
				if (!dr.MoveToInspId(inspID))
					throw new DataPortalException("ExecuteDelete. Could not locate InspID:" + inspID.ToString(), this);
				if (!dr.IsUpdateKindNull() && dr.UpdateKind == (short)IrisPda.Data.UpdateKind.Insert)
				{
					// Simply delete if not exported yet.
					dr.Delete();
				}
				else
				{
					// Otherwise flag for deletion on PC.
					dr.UpdateKind = (short)IrisPda.Data.UpdateKind.Delete;
					// The flagged row also records who marked it for deletion and when.
					dr.ModInit = UserDetails.Instance.UserInit;
					dr.ModDate = DateTime.Now;
					dr.Update();
				}
			}
		}

		/// <summary>
		/// Wraps this object's event id and inspection id into Criteria, because the row is located
		/// by both.
		/// </summary>
		protected override void DataPortal_DeleteSelf()
		{
			DataPortal_Delete(new Criteria(EventID, InspID));
		}

		protected override void DataPortal_Delete(object criteria)
		{
			ExecuteDelete(Database.IrisPdaConnection, (Criteria)criteria);
		}

		#endregion

		#region Data Access Rules

		/// <summary>
		/// Serializable so that it can be passed through the data portal to DataPortal_Delete.
		/// </summary>
		[Serializable]
		private class Criteria
		{
			public int EventID;
			public int InspID;
			public Criteria(int eventID, int inspID)
			{
				EventID = eventID;
				InspID = inspID;
			}
		}

		#endregion

		private void AddCustomRules()
		{
		}

		/// <summary>
		/// EntryName must be present and at most 100 characters long. RegInit and ModInit must each
		/// be present and at most 10 characters long.
		/// </summary>
		private void AddCommonRules()
		{
			ValidationRules.AddRule(CommonRules.StringRequired, "EntryName");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("EntryName", 100));

			ValidationRules.AddRule(CommonRules.StringRequired, "RegInit");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("RegInit", 10));

			ValidationRules.AddRule(CommonRules.StringRequired, "ModInit");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ModInit", 10));
		}

		protected override void AddBusinessRules()
		{
			AddCommonRules();
			AddCustomRules();
		}

		protected override void AddAuthorizationRules()
		{
		}
	}
}
