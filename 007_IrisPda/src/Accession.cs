/*
 * Holds one accession record as a CSLA-style business object with its child cultivation and taxon
 * image collections, and loads and saves them through SQL Server CE result sets. Property setters
 * check write access and raise change notices only when the value actually differs. Year, number,
 * type and provenance setters also rebuild the derived accession number strings. NewAccession
 * reserves an ID and number through InitNew, while GetAccession fetches the row and children and
 * marks the object old. Save checks permissions before the data portal save, then refreshes the
 * taxon's has-accessions data when AssignTaxonDetails changed the taxon.
 */
using System;
using CslaCE;
using CslaCE.Validation;

using IrisPda.Data;
using static IrisPda.Data.CodeResultSets;

using IrisPda.Data.AccessionRSResultSets;
namespace IrisPda.Data
{


[Serializable()]
public partial class Accession : BusinessBase<Accession>
{
    private int _accId = 0;
    private int _taxonId = 0;
    private string _taxonName = string.Empty;
    private int _genusId = 0;
    private int _familyId = 0;

    /// <summary>
    /// Set only by AssignTaxonDetails, not by the TaxonId setter. FetchObject clears it, and Save
    /// clears it after it updates the taxon's has-accessions data.
    /// </summary>
    private bool _taxonHasChanged = false;

    private string _accIdent = string.Empty;
    private string _accNoFull = string.Empty;
    private string _accYear = string.Empty;
    private int _accNo = 0;
    private int? _accType = null;
    private int? _detType = null;
    private int? _detLevel = null;
    private string _detDate = string.Empty;
    /// <summary>
    /// Holds the determination date both as a date and as text. FormatString stays null for day
    /// precision, or holds a coarser precision format taken from the stored string.
    /// </summary>
    private SmartDate _detDateTime = new SmartDate(DateTime.MinValue);
    private string _detPerson = string.Empty;
    private string _detComment = string.Empty;
    private int? _ProvenanceID = null;
    private int? _PropHistID = null;
    private string _SpecCount = string.Empty;
    private int? _MatTypeID = null;
    private int? _SexTypeID = null;
    private string _Comment = string.Empty;

    /// <summary>
    /// Starts as None. InitNew sets Insert and a fetch loads the stored value. Save and
    /// CanModifyObject refuse records whose kind is None and whose _accId is negative.
    /// </summary>
    private short _updateKind = (short)IrisPda.Data.UpdateKind.None;
    private SmartDate _regDate = new SmartDate(DateTime.Today);
    private string _regInit = string.Empty;
    private SmartDate _modDate = new SmartDate(DateTime.Today);
    private string _modInit = string.Empty;

    /// <summary>
    /// Both collections start empty for a new accession and are replaced wholesale by FetchChildren
    /// on load.
    /// </summary>
    private Cultivations _cultivations = Cultivations.NewCultivations();
    private TaxonImages _taxonimages = TaxonImages.NewTaxonImages();

    public int AccId { get { return _accId; } }

    public int TaxonId
    {
        get
        {
            return _taxonId;
        }
        set
        {
            CanWriteProperty("TaxonId", true);
            if (!_taxonId.Equals(value))
            {
                _taxonId = value;
                PropertyHasChanged("TaxonId");
            }
        }
    }

    public string TaxonName
    {
        get
        {
            return _taxonName;
        }
        set
        {
            CanWriteProperty("TaxonName", true);
            if (value == null) value = string.Empty;
            if (!_taxonName.Equals(value))
            {
                _taxonName = value;
                PropertyHasChanged("TaxonName");
                // AccTitle is built from _taxonName, so bindings to it must be told to refresh as
                // well.
                PropertyHasChanged("AccTitle");
            }
        }
    }

	public int GenusId
	{
		get
		{
			return _genusId;
		}
		set
		{
			CanWriteProperty("GenusId", true);
			if (!_genusId.Equals(value))
			{
				_genusId = value;
				PropertyHasChanged("GenusId");
			}
		}
	}

	public int FamilyId
	{
		get
		{
			return _familyId;
		}
		set
		{
			CanWriteProperty("FamilyId", true);
			if (!_familyId.Equals(value))
			{
				_familyId = value;
				PropertyHasChanged("FamilyId");
			}
		}
	}

    public string FamilyName
    {
        get
        {
            // Looked up from the Family code set on every read rather than stored, so it follows
            // FamilyId at once.
            return Family.LookupString(_familyId, "Family");
        }
    }

    public string AccIdent
    {
        get
        {
            return _accIdent;
        }
    }

    public string AccNoFull
    {
        get
        {
            // An empty _accNoFull means the number was never built or the stored column was empty,
            // so a placeholder is shown instead.
            if (String.IsNullOrEmpty(_accNoFull))
                return "<New accession>";
            else
                return _accNoFull;
        }
    }

    private void BuildAccNoFull()
    {
        // The short identifier is year and number joined by a hyphen, so _accNo 42 with year text
        // Y gives "Y-42".
        _accIdent = String.Format("{0}-{1}", _accYear, _accNo);
        // The full number also depends on the garden's format and code and on the type and
        // provenance codes. That is why the AccYear, AccNoAbs, AccType and ProvenanceID setters
        // all call this method. Only AccNoFull is announced, not AccIdent or AccTitle.
        _accNoFull = AccNoFormatHelper.AccNoFull(Garden.AccNoFormat, Garden.GardenCode, _accYear, _accNo, AccTypeCode, ProvenanceCode);
        PropertyHasChanged("AccNoFull");
    }

    public string AccTitle
    {
        get
        {
            if (String.IsNullOrEmpty(_accNoFull))
                return "<New accession>";
            else
                return _accNoFull + " " + _taxonName;
        }
    }
	
	public string AccYear
	{
		get
		{
			return _accYear;
		}
		set
		{
			CanWriteProperty("AccYear", true);
			if (!_accYear.Equals(value))
			{
				_accYear = value;
				PropertyHasChanged("AccYear");
                BuildAccNoFull();
			}
		}
	}

	/// <summary>
	/// Read-only and private; the duplicate-number check passes it to the result set.
	/// </summary>
	private int AccNo
	{
		get
		{
			return _accNo;
		}
	}

	public decimal? AccNoAbs
	{
		get
		{
			// A negative stored number is reported as null, so the UI shows no number.
			if (_accNo < 0)
				return null;
			else
				return (decimal?)_accNo;
		}
		set
		{
			// Null or negative input is ignored silently, before the write-access check. The int
			// cast truncates, so 12.7 is stored as 12.
			if (value == null || value < 0) return;

			CanWriteProperty("AccNo", true);
			if (!_accNo.Equals((int)value))
			{
				_accNo = (int)value;
				PropertyHasChanged("AccNo");
                PropertyHasChanged("AccNoAbs");
                BuildAccNoFull();
			}
		}
	}

	public int? AccType
	{
		get
		{
			return _accType;
		}
		set
		{
			CanWriteProperty("AccType", true);
			if (!_accType.Equals(value))
			{
				_accType = value;
                PropertyHasChanged("AccType");
                BuildAccNoFull();
			}
		}
	}

    /// <summary>
    /// Returns the CodeValue column of the AccType code set for the current type, or an empty
    /// string when no type is set, so numbering still works.
    /// </summary>
    private string AccTypeCode
    {
        get
        {
            if (_accType == null)
                return string.Empty;
            else
                return IrisPda.Data.CodeResultSets.AccType.LookupString((int)_accType, "CodeValue");
        }
    }
	
	public int? DetType
	{
		get
		{
			return _detType;
		}
		set
		{
			CanWriteProperty("DetType", true);
			if (!_detType.Equals(value))
			{
				_detType = value;
				PropertyHasChanged("DetType");
			}
		}
	}

	public int? DetLevel
	{
		get
		{
			return _detLevel;
		}
		set
		{
			CanWriteProperty("DetLevel", true);
			if (!_detLevel.Equals(value))
			{
				_detLevel = value;
				PropertyHasChanged("DetLevel");
			}
		}
	}

	public string DetLevelName
	{
		get
		{
            // Null level yields an empty string; otherwise the CodeName column of the DetLevel
            // code set is returned.
            if (_detLevel == null)
                return string.Empty;
            else
                return IrisPda.Data.CodeResultSets.DetLevel.LookupString((int)_detLevel, "CodeName");
        }
	}
	
	/// <summary>
	/// This string form is what FetchObject reads back. It is only rewritten by DetDateTimeString
	/// and the fetch.
	/// </summary>
	public string DetDate
	{
		get
		{
			return _detDate;
		}
	}

	public DateTime DetDateTime
	{
		get
		{
			return _detDateTime.Date;
		}
        set
        {
            // Routes through the string setter so the date, its text and DetDate stay in step.
            // Neither path calls CanWriteProperty.
            DetDateTimeString = SmartDate.DateToString(value, "d", true);
        }
	}

	public string DetDateTimeString
	{
		get
		{
			return _detDateTime.Text;
		}
		set
		{
			if (value == null) value = string.Empty;
			// Compares the SmartDate with the incoming text, so setting the same text raises no
			// notices.
			if (!_detDateTime.Equals(value))
			{
				_detDateTime.Text = value;
                // Empty text clears the stored string. Any other text is stored with day
                // precision, even if it was typed as a month or a year.
                if (value.Length == 0)
                    _detDate = string.Empty;
                else
                    _detDate = DayMonthOrYear.ToDateString(
                        _detDateTime.Date, DatePrecision.Day);
                // Dropping the format means a coarser precision loaded by SetDetDateTime is lost
                // once the date is set here.
                _detDateTime.FormatString = null;
				PropertyHasChanged("DetDateTimeString");
				PropertyHasChanged("DetDateTime");
                PropertyHasChanged("DetDate");
			}
		}
	}

    /// <summary>
    /// Null when no date is set or the precision is a full day; otherwise the precision format
    /// chosen in SetDetDateTime.
    /// </summary>
    public string DetDateFormat
    {
        get
        {
            return _detDateTime.FormatString;
        }
    }
	
	public string DetPerson
	{
		get
		{
			return _detPerson;
		}
		set
		{
			CanWriteProperty("DetPerson", true);
			if (!_detPerson.Equals(value))
			{
				_detPerson = value;
				PropertyHasChanged("DetPerson");
			}
		}
	}

	public string DetComment
	{
		get
		{
			return _detComment;
		}
		set
		{
			CanWriteProperty("DetComment", true);
			if (!_detComment.Equals(value))
			{
				_detComment = value;
				PropertyHasChanged("DetComment");
			}
		}
	}

	public int? ProvenanceID
	{
		get
		{
			return _ProvenanceID;
		}
		set
		{
			CanWriteProperty("ProvenanceID", true);
			if (!_ProvenanceID.Equals(value))
			{
				_ProvenanceID = value;
                PropertyHasChanged("ProvenanceID");
                BuildAccNoFull();
			}
		}
	}

    /// <summary>
    /// Same lookup pattern as AccTypeCode, against the ProvenanceType code set; its value feeds the
    /// full accession number.
    /// </summary>
    private string ProvenanceCode
    {
        get
        {
            if (_ProvenanceID == null)
                return string.Empty;
            else
                return ProvenanceType.LookupString((int)_ProvenanceID, "CodeValue");
        }
    }

	public int? PropHistID
	{
		get
		{
			return _PropHistID;
		}
		set
		{
			CanWriteProperty("PropHistID", true);
			if (!_PropHistID.Equals(value))
			{
				_PropHistID = value;
				PropertyHasChanged("PropHistID");
			}
		}
	}

	public string SpecCount
	{
		get
		{
			return _SpecCount;
		}
		set
		{
			CanWriteProperty("SpecCount", true);
			if (!_SpecCount.Equals(value))
			{
				_SpecCount = value;
				PropertyHasChanged("SpecCount");
			}
		}
	}

	public int? MatTypeID
	{
		get
		{
			return _MatTypeID;
		}
		set
		{
			CanWriteProperty("MatTypeID", true);
			if (!_MatTypeID.Equals(value))
			{
				_MatTypeID = value;
				PropertyHasChanged("MatTypeID");
			}
		}
	}

	public int? SexTypeID
	{
		get
		{
			return _SexTypeID;
		}
		set
		{
			CanWriteProperty("SexTypeID", true);
			if (!_SexTypeID.Equals(value))
			{
				_SexTypeID = value;
				PropertyHasChanged("SexTypeID");
			}
		}
	}

	public string Comment
	{
		get
		{
			return _Comment;
		}
		set
		{
			CanWriteProperty("Comment", true);
			if (!_Comment.Equals(value))
			{
				_Comment = value;
				PropertyHasChanged("Comment");
			}
		}
	}

	/// <summary>
	/// Read-only; changed only by ApplyDefaultValues and FetchObject.
	/// </summary>
	public short UpdateKind
	{
		get
		{
			return _updateKind;
		}
	}

	public DateTime ModDate
	{
		get
		{
			return _modDate.Date;
		}
	}

	public string ModDateString
	{
		get
		{
			return _modDate.Text;
		}
		set
		{
			CanWriteProperty("ModDateString", true);
			if (value == null) value = string.Empty;
			if (!_modDate.Equals(value))
			{
				_modDate.Text = value;
				PropertyHasChanged("ModDateString");
			}
		}
	}

	public string ModInit
	{
		get
		{
			return _modInit;
		}
		set
		{
			CanWriteProperty("ModInit", true);
			if (value == null) value = string.Empty;
			if (!_modInit.Equals(value))
			{
				_modInit = value;
				PropertyHasChanged("ModInit");
			}
		}
	}

	/// <summary>
	/// Does nothing when TaxonID is null. When it has a value, GenusID and FamilyID are read with
	/// .Value, so they must have values too, or an InvalidOperationException is thrown. The flag is
	/// set first so Save later updates the taxon. The same details are then pushed to each
	/// cultivation.
	/// </summary>
	public void AssignTaxonDetails(TaxonDetails _details)
	{
		if (_details.TaxonID.HasValue)
		{
			_taxonHasChanged = true;
			TaxonId = _details.TaxonID.Value;
			GenusId = _details.GenusID.Value;
			TaxonName = _details.TaxonName;
			FamilyId = _details.FamilyID.Value;

            foreach (Cultivation c in Cultivations)
                c.AssignTaxonDetails(_details);
		}
	}

	public Cultivations Cultivations
	{
		get { return _cultivations; }
	}

	public TaxonImages Taxonimages
	{
		get { return _taxonimages; }
	}

	/// <summary>
	/// The accession is valid only when its own rules and both child collections pass.
	/// </summary>
	public override bool IsValid
	{
		get
		{
			return base.IsValid && _cultivations.IsValid && _taxonimages.IsValid;
		}
	}

	/// <summary>
	/// Includes the children so Save proceeds when only a cultivation or image changed.
	/// DataPortal_Update then uses base.IsDirty to decide whether the accession row itself is
	/// written.
	/// </summary>
	public override bool IsDirty
	{
		get
		{
			return base.IsDirty || _cultivations.IsDirty
                || _taxonimages.IsDirty;
		}
	}

    protected override object GetIdValue()
    {
        return _accId;
    }

    public void InitNew()
    {
        ApplyDefaultValues(IrisPda.Data.UpdateKind.Insert);
    }

    /// <summary>
    /// Collects quoted labels for the missing values. With both missing, fieldnames becomes
    /// "'Provenance' and 'Taxon Name'" and the result is true. With neither missing, it is an empty
    /// string and false.
    /// </summary>
    public bool RequiredFieldsAreMissing(out string fieldnames)
    {
        bool result = false;

        fieldnames = string.Empty;
        if (_ProvenanceID == null)
        {
            fieldnames = "'Provenance'";
            result = true;
        }
        if (String.IsNullOrEmpty(_taxonName))
        {
            if (fieldnames.Length > 0)
                fieldnames = fieldnames + " and 'Taxon Name'";
            else
                fieldnames = "'Taxon Name'";
            result = true;
        }
        return result;
    }

    /// <summary>
    /// A negative number never counts as in use. Otherwise the result set checks whether the year
    /// and number pair already exists.
    /// </summary>
    public bool AccessionNumberAlreadyInUse()
    {
        if (_accNo < 0)
            return false;

        if (!Accession_CFResultSet.AccYearNoInUse(AccYear, AccNo))
            return false;

        return true;
    }

    /// <summary>
    /// Insert fills any unset ID (0), year (current year) and number (0), builds the numbers, and
    /// stamps the determination and registration fields with today's date and the current user.
    /// Insert and Update both fall through to the modification stamp. Any other kind returns with
    /// nothing changed.
    /// </summary>
    private void ApplyDefaultValues(IrisPda.Data.UpdateKind _update)
    {
        switch (_update)
        {
            case IrisPda.Data.UpdateKind.Insert:
                if (_accId == 0)
                {
                    _accId = Accession_CFResultSet.GetNextAccID();
                }

                if (String.IsNullOrEmpty(_accYear)) _accYear = DateTime.Today.Year.ToString();
                if (_accNo == 0) _accNo = Accession_CFResultSet.GetNextAccNo();
                _accIdent = String.Format("{0}-{1}", _accYear, _accNo);

                BuildAccNoFull();

                // Goes through the property, so DetDate and the change notices are set as well.
                DetDateTime = DateTime.Today;
                _detPerson = UserDetails.Instance.UserName;
                _regDate = DateTime.Now;
                _regInit = UserDetails.Instance.UserInit;
                _updateKind = (short)IrisPda.Data.UpdateKind.Insert;
                break;
            case IrisPda.Data.UpdateKind.Update:
                break;
            default:
                return;
        }

        _modDate = DateTime.Now;
        _modInit = UserDetails.Instance.UserInit;
        // Keeps the Insert marker on a record that has not yet been saved, so it is not turned
        // into an update.
        if (_updateKind != (short)IrisPda.Data.UpdateKind.Insert)
            _updateKind = (short)IrisPda.Data.UpdateKind.Update;
    }

    /// <summary>
    /// Item numbers use the garden's item format with the same year, number, type and provenance
    /// codes plus the item number and type code.
    /// </summary>
    public string BuildItemAccNoFull(int _itemNo, object _ItemTypeCode)
    {
        return AccNoFormatHelper.ItemAccNoFull(Garden.ItemNoFormat, Garden.GardenCode,
            _accYear, _accNo, AccTypeCode, ProvenanceCode, _itemNo, _ItemTypeCode);
    }

    private void AddCustomRules()
    {
    }
    /// <summary>
    /// TaxonName is required and at most 255 characters; AccIdent is at most 30. ProvenanceID uses
    /// the custom int-required rule. ModDateString and ModInit are required, with ModInit at most
    /// 10 characters.
    /// </summary>
    private void AddCommonRules()
    {
        ValidationRules.AddRule(CommonRules.StringRequired, "TaxonName");
        ValidationRules.AddRule(CommonRules.StringMaxLength, 
            new CommonRules.MaxLengthRuleArgs("TaxonName", 255));
        ValidationRules.AddRule(CommonRules.StringMaxLength,
            new CommonRules.MaxLengthRuleArgs("AccIdent", 30));
        ValidationRules.AddRule(CustomRules.IntValueRequired, "ProvenanceID");
        ValidationRules.AddRule(CommonRules.StringRequired, "ModDateString");
        ValidationRules.AddRule(CommonRules.StringRequired, "ModInit");
        ValidationRules.AddRule(CommonRules.StringMaxLength,
            new CommonRules.MaxLengthRuleArgs("ModInit", 10));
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
        // anybody can load the penal
        return true;
    }

    public static bool CanAddObject()
    {
        return UserDetails.Instance.HasAccessionPermission(RoleAccess.Write);
    }

    public static bool CanEditObject()
    {
        return UserDetails.Instance.HasAccessionPermission(RoleAccess.Write);
    }

    public static bool CanEditAccessionItems()
    {
        return UserDetails.Instance.HasCultivationPermission(RoleAccess.Write);
    }

    public static bool CanEditTaxonImages()
    {
        return UserDetails.Instance.HasTaxonImagesPermission(RoleAccess.Write);
    }

    /// <summary>
    /// Write permission on any one of the accession, its items or its images is enough to pass
    /// Save's edit check.
    /// </summary>
    public static bool CanEditPartOfObject()
    {
        return CanEditObject()
            || CanEditAccessionItems()
            || CanEditTaxonImages();
    }

    /// <summary>
    /// Deletion is never permitted, so Save on a deleted object always throws.
    /// </summary>
    public static bool CanDeleteObject()
    {
        return false;
    }

    /// <summary>
    /// Private so instances come only from NewAccession, GetAccession or the data portal.
    /// </summary>
    private Accession()
    {
    }

    /// <summary>
    /// Checks insert permission first, then InitNew reserves a new ID and number from the result
    /// set.
    /// </summary>
    public static Accession NewAccession()
    {
        if (!CanAddObject())
            throw new System.Security.SecurityException(Resources.CannotInsert);

        Accession _newacc = new Accession();
        _newacc.InitNew();

        return _newacc;
    }

	/// <summary>
	/// Calls DataPortal_Fetch directly rather than through the data portal. MarkOld then makes a
	/// later Save update the row instead of inserting it.
	/// </summary>
	public static Accession GetAccession(int accId)
	{
		if (!CanGetObject())
			throw new System.Security.SecurityException(Resources.CannotView);

		Accession _acc = new Accession();
		_acc.DataPortal_Fetch(new Criteria(accId));

        // retrieve existing record
        _acc.MarkOld();

		return _acc;
	}

    public static void DeleteAccession(int accId)
    {
        // Always throws; accessions are removed only through DataPortal_DeleteSelf.
        throw new NotSupportedException();
    }

    public override Accession Save()
    {
        // check security again before save
        if (IsDeleted && !CanDeleteObject())
            throw new System.Security.SecurityException(Resources.CannotDelete);
        if (IsNew && !CanAddObject())
            throw new System.Security.SecurityException(Resources.CannotInsert);
        if (!CanEditPartOfObject())
            throw new System.Security.SecurityException(Resources.CannotEdit);
        // Matches the check in CanModifyObject: a record loaded with no update kind and a negative
        // ID cannot be saved.
        if (_updateKind == (short)IrisPda.Data.UpdateKind.None && _accId < 0)
            throw new System.Security.SecurityException(Resources.CannotEditInInbox);

        Accession _acc = base.Save();

        // The flag is read from the object returned by base.Save. The details are built from this
        // instance's properties.
        if (_acc._taxonHasChanged)
        {
            TaxonDetails _details = new TaxonDetails(TaxonId, GenusId, FamilyId, TaxonName);
            Taxon_Resultset.UpdateHasAccessions(Database.IrisPdaConnection, _details);

            _acc._taxonHasChanged = false;
        }

        return _acc;
    }

    /// <summary>
    /// Applies the edit-permission and update-kind checks that Save uses, without the insert,
    /// delete or child-permission checks.
    /// </summary>
    public bool CanModifyObject()
    {
        if (!CanEditObject()) return false;

        if (_updateKind == (short)IrisPda.Data.UpdateKind.None && _accId < 0)
            return false;

        return true;
    }

    #region Criteria

    /// <summary>
    /// Carries only the accession ID into the fetch and delete routines.
    /// </summary>
    [Serializable()]
    private class Criteria
    {
        public int AccId;
        public Criteria(int accId)
        { AccId = accId; }
    }

    #endregion // Criteria

    #region Data Access

    /// <summary>
    /// Sets only the ID and runs the rules; the defaults come from ApplyDefaultValues, not from
    /// here.
    /// </summary>
    private void DataPortal_Create(Criteria criteria)
    {
        _accId = criteria.AccId;
        ValidationRules.CheckRules();
    }

    private void DataPortal_Fetch(Criteria criteria)
    {
        ExecuteFetch(Database.IrisPdaConnection, criteria);
    }

    /// <summary>
    /// Rules are checked after the fields are loaded, so they see stored values. The children are
    /// loaded on the same connection while the result set is still open.
    /// </summary>
    private void ExecuteFetch(System.Data.SqlServerCe.SqlCeConnection cn, Criteria criteria)
    {
        using (Accession_CFResultSet dr = new Accession_CFResultSet(criteria.AccId, cn))
        {
            FetchObject(dr);
            ValidationRules.CheckRules();
            FetchChildren(cn);
        }
    }
    private void FetchObject(Accession_CFResultSet dr)
    {
        dr.Read();
        _accId = dr.AccId;

        _taxonId = dr.TaxonId;
        _taxonName = dr.TaxonName;
        _genusId = dr.GenusId;
        _familyId = dr.FamilyId;

        // A freshly loaded record has no pending taxon update.
        _taxonHasChanged = false;

        _accIdent = ResultSetHelper.SafelyGetString(dr, "AccIdent");
        _accNoFull = ResultSetHelper.SafelyGetString(dr, "AccNoFull");
        _accYear = ResultSetHelper.SafelyGetString(dr, "AccYear");
        _accNo = ResultSetHelper.SafelyGetInt(dr, "AccNo");
        _accType = ResultSetHelper.GetNullableInt(dr, "AccType");
        _detType = ResultSetHelper.GetNullableInt(dr, "DetType");
        _detLevel = ResultSetHelper.GetNullableInt(dr, "DetLevel");
        _detDate = ResultSetHelper.SafelyGetString(dr, "DetDate");
        _detPerson = ResultSetHelper.SafelyGetString(dr, "DetPerson");
        _detComment = ResultSetHelper.SafelyGetString(dr, "DetComment");
        _ProvenanceID = ResultSetHelper.GetNullableInt(dr, "ProvenanceID");
        _PropHistID = ResultSetHelper.GetNullableInt(dr, "PropHistID");
        _SpecCount = ResultSetHelper.SafelyGetString(dr, "SpecCount");
        _MatTypeID = ResultSetHelper.GetNullableInt(dr, "MatTypeID");
        _SexTypeID = ResultSetHelper.GetNullableInt(dr, "SexTypeID");
        _Comment = ResultSetHelper.SafelyGetString(dr, "Comment");

        // Rebuilds the SmartDate from the stored string so its precision, and hence DetDateFormat,
        // is recovered.
        SetDetDateTime(_detDate);

        _updateKind = ResultSetHelper.SafelyGetShort(dr, "UpdateKind");
        _regDate = dr.RegDate;
        _regInit = dr.RegInit;
        _modDate = dr.ModDate;
        _modInit = dr.ModInit;
    }

    private void SetDetDateTime(string value)
    {
        // An empty string clears both the format and the text.
        if (value.Length == 0)
        {
            _detDateTime.FormatString = null;
            _detDateTime.Text = null;
        }
        else
        {
            DatePrecision _precision = DatePrecision.Day;
            // The parser reports through _precision whether the string held a day, a month or only
            // a year.
            _detDateTime.Date = DayMonthOrYear.StringToDateTime(value, ref _precision);
            if (_precision == DatePrecision.Day)
                _detDateTime.FormatString = null;
            else
                _detDateTime.FormatString = DayMonthOrYear.PrecisionFormat(_precision);
        }
    }

    /// <summary>
    /// Replaces both collections with ones read for this _accId.
    /// </summary>
    private void FetchChildren(System.Data.SqlServerCe.SqlCeConnection cn)
    {
        using (Cultivation_CFResultSet dr = new Cultivation_CFResultSet(_accId, cn))
        {
            _cultivations = Cultivations.GetCultivations(dr);
        }

        using (TaxonImage_CFResultSet dr = new TaxonImage_CFResultSet(_accId, cn))
        {
            _taxonimages = TaxonImages.GetTaxonImages(dr);
        }
    }

    protected override void DataPortal_Insert()
    {
        // The row is written before the children, which receive this accession as parent.
        ExecuteInsert(Database.IrisPdaConnection);
        UpdateChildren(Database.IrisPdaConnection);
    }
    private void ExecuteInsert(System.Data.SqlServerCe.SqlCeConnection cn)
    {
        using (Accession_CFResultSet dr = new Accession_CFResultSet(AccId, cn))
        {
            AddInsertParameters(dr);
        }
    }

    protected override void DataPortal_Update()
    {
        // The accession row is rewritten only when its own fields changed. The children are always
        // given their own chance to save.
        if (base.IsDirty)
        {
            ExecuteUpdate(Database.IrisPdaConnection);
        }
        UpdateChildren(Database.IrisPdaConnection);
    }

    private void ExecuteUpdate(System.Data.SqlServerCe.SqlCeConnection cn)
    {
        using (Accession_CFResultSet dr = new Accession_CFResultSet(_accId, cn))
        {
            // The update needs the existing row, so a missing ID throws a DataPortalException
            // naming it.
            if (!dr.MoveToAccId(_accId))
                throw new DataPortalException("ExecuteUpdate. Could not locate Accid:" +
                    _accId.ToString(), this);

            AddUpdateParameters(dr);
            dr.Update();
        }
    }

    private void UpdateChildren(System.Data.SqlServerCe.SqlCeConnection cn)
    {
        // Cultivations are saved before taxon images, both on the same connection.
        _cultivations.Update(cn, this);
        _taxonimages.Update(cn, this);
    }

    protected override void DataPortal_DeleteSelf()
    {
        // Deletes by the current ID through the same path as a criteria delete.
        DataPortal_Delete(new Criteria(_accId));
    }

    private void DataPortal_Delete(Criteria criteria)
    {
        ExecuteDelete(Database.IrisPdaConnection, criteria);
    }

    private void ExecuteDelete(System.Data.SqlServerCe.SqlCeConnection cn, Criteria criteria)
    {
        using (System.Data.SqlServerCe.SqlCeCommand command = cn.CreateCommand())
        {
            command.CommandType = System.Data.CommandType.StoredProcedure;
            // Deletion is delegated to the DeleteAccession stored procedure, with the ID passed as
            // @AccId.
            command.CommandText = "DeleteAccession";
            command.Parameters.AddWithValue("@AccId", criteria.AccId);

            command.ExecuteNonQuery();
        }
    }

    #endregion
}
}
