/*
 * Holds one cultivation record of an accession as a CSLA editable child object. Values live in
 * private fields. Most setters normalise null strings, return when the value is unchanged and
 * raise PropertyHasChanged. Several keep related fields in step: place name with place, status
 * date and person with status, stem girth with diameter, and change flags for the two coordinate
 * forms. Objects come from NewCultivation or, through a result set cursor, GetCultivation, whose
 * Fetch copies columns into the fields and marks the object old before checking rules.
 * ConvertGeoCoord turns whichever coordinate form changed into the other using the garden map
 * settings.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Security;
using CslaCE;
using CslaCE.Validation;
using Pellavo.Data.Rules;
using IrisPda.Data;
using IrisPda.Data.AccessionRSResultSets;
using static IrisPda.Data.SelfPopulatedLists;

namespace IrisPda.Data
{
	/// <summary>
	/// Cultivation (editable child object).<br/>
	/// This is a generated <see cref="Cultivation"/> base class.
	/// </summary>
	/// <remarks>
	/// This class is an item of <see cref="CultivationCF"/> collection.
	/// </remarks>
    [Serializable]
    public partial class Cultivation : BusinessBase<Cultivation>
    {
        #region Declarations
        /// <summary>
        /// Cache for CanChangeCoordDD. Both fields are static, so the map-support check runs once
        /// for all instances and its result is kept for the rest of the process.
        /// </summary>
        private static bool m_CanChangeCoordDD = false, m_MapSupportIsChecked = false;
        int _cultId = 0;
        int _cultIdRef = 0;
        int _accId = 0;
        string _accIdent = string.Empty;
        string _itemAccNoFull = string.Empty;
        int _taxonId = 0;
        int _genusId = 0;
        int _familyId = 0;
        string _taxonName = string.Empty;
        int _cultNo = 0;
        int? _placeId = null;
        string _placename = string.Empty;
        double _PlaceCoordLatDD = 0;
        double _PlaceCoordLongDD = 0;
        int? _cultStatusId = null;
        string _cultStatusDate = string.Empty;
        /// <summary>
        /// Parsed status date with its display formats; it starts at DateTime.MinValue. It is set
        /// from the stored string on fetch, or from CultStatusDateTimeString on edit, while
        /// _cultStatusDate holds the stored string form.
        /// </summary>
        SmartDate _CultStatusDateTime = new SmartDate(DateTime.MinValue);
        string _cultStatusPerson = string.Empty;
        string _specimenCount = string.Empty;
        int? _labelType = null;
        short? _labelCount = null;
        int? _labelStatusID = null;
        int? _labelTypeID2 = null;
        short? _labelCount2 = null;
        int? _labelStatusID2 = null;
        double? _xCoord = null;
        double? _yCoord = null;
        double? _zCoord = null;
        double? _CoordLatDD = null;
        double? _CoordLongDD = null;
        decimal? _Altitude = null;
        decimal? _CoordPrecision = null;
        decimal? _Height = null;
        int? _Trunks = null;
        decimal? _StemDiam = null;
        decimal? _StemGirth = null;
        decimal? _CrownN = null;
        decimal? _CrownS = null;
        decimal? _CrownE = null;
        decimal? _CrownW = null;
        int? _Condition = null;
        string _PropEnvironment = string.Empty;
        string _PropTreatment = string.Empty;
        string _PropMedium = string.Empty;
        string _PropContainer = string.Empty;
        string _PropDuration = string.Empty;
        string _PropMaterial = string.Empty;
        string _PropQuantity = string.Empty;
        string _PropFailure = string.Empty;
        string _PropComment = string.Empty;
        string _StorageNo = string.Empty;
        /// <summary>
        /// Set by the decimal-degree setters and by the XCoord/YCoord setters, and cleared on fetch
        /// and by ConvertGeoCoord. They tell ConvertGeoCoord which coordinate form to derive from
        /// the other.
        /// </summary>
        bool _CoordDDHasChanged = false;
        bool _XYCoordHasChanged = false;
        bool _active = false;
        string _comment = string.Empty;
        int _itemTypeID = 0;
        /// <summary>
        /// Read-only from outside. ApplyDefaultValues sets it to Insert for new records and to
        /// Update on later edits of records that are no longer pending insert.
        /// </summary>
        short _updateKind = 0;
        string _regInit = string.Empty;
        /// <summary>
        /// Registration and modification dates default to today and are replaced on fetch or by
        /// ApplyDefaultValues.
        /// </summary>
        SmartDate _regDate = new SmartDate(DateTime.Today);
        string _modInit = string.Empty;
        SmartDate _modDate = new SmartDate(DateTime.Today);
        #endregion

        #region Properties
        /// <summary>
        /// Set only at construction, by FetchObject or by ApplyDefaultValues, and returned by
        /// GetIdValue as the object's identity.
        /// </summary>
        public int CultId
        {
            get { return _cultId; }
        }

        public int CultIdRef
        {
            get { return _cultIdRef; }
            set
            {
                // Write permission is checked before any change, as in the other guarded setters.
                // An equal value returns without raising a change, so the object only becomes
                // dirty on a real edit.
                CanWriteProperty("CultIdRef", true);

                if (!_cultIdRef.Equals(value))
                {
                    _cultIdRef = value;
                    PropertyHasChanged("CultIdRef");
                }
            }
        }

        public int AccId
        {
            get { return _accId; }
            set
            {
                CanWriteProperty("AccId", true);
                if (!_accId.Equals(value))
                {
                    _accId = value;
                    PropertyHasChanged("AccId");
                }
            }
        }

        public string AccIdent
        {
            get { return _accIdent; }
        }

        public string ItemAccNoFull
        {
            get { return _itemAccNoFull; }
        }

        public int TaxonId
        {
            get { return _taxonId; }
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

        public int GenusId
        {
            get { return _genusId; }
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
            get { return _familyId; }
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

        public string TaxonName
        {
            get { return _taxonName; }
            set
            {
                CanWriteProperty("TaxonName", true);
                // Null becomes an empty string, so the Equals call below works on a string and the
                // TaxonName required rule treats null as missing.
                if (value == null) value = string.Empty;
                if (!_taxonName.Equals(value))
                {
                    _taxonName = value;
                    PropertyHasChanged("TaxonName");
                }
            }
        }

        public int CultNo
        {
            get { return _cultNo; }
            set
            {
                CanWriteProperty("CultNo", true);
                if (!_cultNo.Equals(value))
                {
                    _cultNo = value;
                    PropertyHasChanged("CultNo");
                }
            }
        }

        public string CultDetails
        {
            // Combines number and place name; for example _cultNo 3 with place name North Bed
            // gives "[3] North Bed".
            get { return string.Format("[{0}] {1}", _cultNo, _placename); }
        }

        public int? PlaceId
        {
            get { return _placeId; }
            set
            {
                CanWriteProperty("PlaceId", true);
                if (!_placeId.Equals(value))
                {
                    _placeId = value;
                    PropertyHasChanged("PlaceId");
                    // A new place also refreshes the cached place name from the CultPlace code
                    // table; a null PlaceId looks up id 0. Both PlaceId and PlaceName are reported
                    // as changed.
                    _placename = IrisPda.Data.CodeResultSets.CultPlace.LookupString(_placeId.GetValueOrDefault(), "PlaceName");
                    PropertyHasChanged("PlaceName");
                }
            }
        }

        public string PlaceName
        {
            get { return _placename; }
        }

        public string PlaceNameFull
        {
            // Place code and name joined by a space, looked up on every read; empty when no place
            // is set.
            get { if (_placeId.HasValue) return IrisPda.Data.CodeResultSets.CultPlace.LookupString((int)_placeId, "PlaceCode") + " " + _placename; else return string.Empty; }
        }

        public string PlaceCode
        {
            get { if (_placeId.HasValue) return IrisPda.Data.CodeResultSets.CultPlace.LookupString((int)_placeId, "PlaceCode"); else return string.Empty; }
        }

        public double PlaceCoordLatDD
        {
            // Place coordinates are read-only and only filled by FetchObject, so they stay 0 on a
            // new object.
            get { return _PlaceCoordLatDD; }
        }

        public double PlaceCoordLongDD
        {
            get { return _PlaceCoordLongDD; }
        }

        public int? CultStatusId
        {
            get { return _cultStatusId; }
            set
            {
                CanWriteProperty("CultStatusId", true);
                if (!_cultStatusId.Equals(value))
                {
                    _cultStatusId = value;
                    // Changing the status resets the status date to today through
                    // CultStatusDateTime. That rewrites _cultStatusDate and stamps
                    // CultStatusPerson with the current user, all before CultStatusId itself is
                    // reported as changed.
                    CultStatusDateTime = DateTime.Today;
                    PropertyHasChanged("CultStatusId");
                }
            }
        }

        public bool CultStatusIsActive
        {
            // Active when the status row's CultActive column equals 1; no status counts as
            // inactive.
            get { if (_cultStatusId.HasValue) return CodeResultSets.CultStatus.LookupInt((int)_cultStatusId, "CultActive") == 1; else return false; }
        }

        public string CultStatusName
        {
            get { if (_cultStatusId.HasValue) return CodeResultSets.CultStatus.LookupString((int)_cultStatusId, "CultStatusName"); else return string.Empty; }
        }

        public string CultStatusDate
        {
            get { return _cultStatusDate; }
        }

        public DateTime CultStatusDateTime
        {
            get { return _CultStatusDateTime.Date; }
            // Converts the date to text with the "d" format and hands it to
            // CultStatusDateTimeString, so both ways of setting the date share the same side
            // effects.
            set { CultStatusDateTimeString = SmartDate.DateToString(value, "d", true); }
        }

        public string CultStatusDateTimeString
        {
            get { return _CultStatusDateTime.Text; }
            set
            {
                if (value == null) value = string.Empty;
                // Compares the SmartDate with the new text; only a real change updates the stored
                // string, the format and the person.
                if (!_CultStatusDateTime.Equals(value))
                {
                    _CultStatusDateTime.Text = value;
                    // An empty text clears the stored date string. Otherwise the date is stored at
                    // day precision, so a status date loaded with another precision becomes a full
                    // day once edited.
                    if (value.Length == 0)
                        _cultStatusDate = string.Empty;
                    else
                        _cultStatusDate = DayMonthOrYear.ToDateString(_CultStatusDateTime.Date, DatePrecision.Day);
                    // Clearing FormatString drops any precision format set by
                    // SetCultStatusDateTime, so an edited date shows in the default format.
                    _CultStatusDateTime.FormatString = null;
                    PropertyHasChanged("CultStatusDateTimeString");
                    PropertyHasChanged("CultStatusDate");
                    PropertyHasChanged("CultStatusDateTime");
                    // update user as well on every change
                    CultStatusPerson = UserDetails.Instance.UserInit;
                }
            }
        }

        public string CultStatusDateFormat
        {
            // Null for a day-precision date or after an edit; otherwise the format chosen by
            // SetCultStatusDateTime on fetch.
            get { return _CultStatusDateTime.FormatString; }
        }

        public string CultStringDateFormatFull
        {
            get { return _CultStatusDateTime.FormatStringFull; }
        }

        /// <summary>
        /// Also written by CultStatusDateTimeString whenever the status date changes.
        /// </summary>
        public string CultStatusPerson
        {
            get { return _cultStatusPerson; }
            set
            {
                CanWriteProperty("CultStatusPerson", true);
                if (value == null) value = string.Empty;
                if (!_cultStatusPerson.Equals(value))
                {
                    _cultStatusPerson = value;
                    PropertyHasChanged("CultStatusPerson");
                }
            }
        }

        public string SpecimenCount
        {
            get { return _specimenCount; }
            set
            {
                CanWriteProperty("SpecimenCount", true);
                if (value == null) value = string.Empty;
                if (!_specimenCount.Equals(value))
                {
                    _specimenCount = value;
                    PropertyHasChanged("SpecimenCount");
                }
            }
        }

        /// <summary>
        /// First label set. The static UpdateLabelDetails can write the same columns for many
        /// cultivations at once, without going through this object.
        /// </summary>
        public int? LabelType
        {
            get { return _labelType; }
            set
            {
                CanWriteProperty("LabelType", true);
                if (!_labelType.Equals(value))
                {
                    _labelType = value;
                    PropertyHasChanged("LabelType");
                }
            }
        }

        public short? LabelCount
        {
            get { return _labelCount; }
            set
            {
                CanWriteProperty("LabelCount", true);
                if (!_labelCount.Equals(value))
                {
                    _labelCount = value;
                    PropertyHasChanged("LabelCount");
                }
            }
        }

        public int? LabelStatusID
        {
            get { return _labelStatusID; }
            set
            {
                CanWriteProperty("LabelStatusID", true);
                if (!_labelStatusID.Equals(value))
                {
                    _labelStatusID = value;
                    PropertyHasChanged("LabelStatusID");
                }
            }
        }

        /// <summary>
        /// Second label set, matching the columns UpdateLabelDetails writes for any index other
        /// than Label1.
        /// </summary>
        public int? LabelTypeID2
        {
            get { return _labelTypeID2; }
            set
            {
                CanWriteProperty("LabelTypeID2", true);
                if (!_labelTypeID2.Equals(value))
                {
                    _labelTypeID2 = value;
                    PropertyHasChanged("LabelTypeID2");
                }
            }
        }

        public short? LabelCount2
        {
            get { return _labelCount2; }
            set
            {
                CanWriteProperty("LabelCount2", true);
                if (!_labelCount2.Equals(value))
                {
                    _labelCount2 = value;
                    PropertyHasChanged("LabelCount2");
                }
            }
        }

        public int? LabelStatusID2
        {
            get { return _labelStatusID2; }
            set
            {
                CanWriteProperty("LabelStatusID2", true);
                if (!_labelStatusID2.Equals(value))
                {
                    _labelStatusID2 = value;
                    PropertyHasChanged("LabelStatusID2");
                }
            }
        }

        public double? XCoord
        {
            get { return _xCoord; }
            set
            {
                CanWriteProperty("XCoord", true);
                if (!_xCoord.Equals(value))
                {
                    _xCoord = value;
                    // Marks the map coordinates as the changed form, so ConvertGeoCoord derives
                    // latitude and longitude from them. ZCoord below sets no flag and takes no
                    // part in the conversion.
                    _XYCoordHasChanged = true;
                    PropertyHasChanged("XCoord");
                }
            }
        }

        public double? YCoord
        {
            get { return _yCoord; }
            set
            {
                CanWriteProperty("YCoord", true);
                if (!_yCoord.Equals(value))
                {
                    _yCoord = value;
                    _XYCoordHasChanged = true;
                    PropertyHasChanged("YCoord");
                }
            }
        }

        public double? ZCoord
        {
            get { return _zCoord; }
            set
            {
                CanWriteProperty("ZCoord", true);
                if (!_zCoord.Equals(value))
                {
                    _zCoord = value;
                    PropertyHasChanged("ZCoord");
                }
            }
        }
        #region Taxonomy Methods

        public void AssignTaxonDetails(TaxonDetails _details)
        {
            // Copies taxon, genus, name and family only when TaxonID is present, through the
            // setters so each value is checked and reported as changed. With no TaxonID nothing is
            // touched.
            if (_details.TaxonID != null)
            {
                TaxonId = (int)_details.TaxonID;
                GenusId = (int)_details.GenusID;
                TaxonName = _details.TaxonName;
                FamilyId = (int)_details.FamilyID;
            }
        }
        #endregion

        #region Geographic Coordinates

        public static bool CanChangeCoordDD
        {
            get
            {
                // check if latitude and longitude are supported
                if (!m_MapSupportIsChecked)
                {
                    m_CanChangeCoordDD = true; // assume coordinates are supported
                    if (CodeResultSets.GardenMap.IsEmpty)
                    {
                        m_CanChangeCoordDD = false;
                    }
                    try
                    {
                        // The two casts only test whether they throw; their values are discarded.
                        GeoDatumType Dummy1 = (GeoDatumType)CodeResultSets.GardenMap.GeoDatum;
                        CoordFormatType Dummy2 = (CoordFormatType)CodeResultSets.GardenMap.CoordFormat;
                    }
                    catch
                    {
                        m_CanChangeCoordDD = false;
                    }
                    m_MapSupportIsChecked = true;	// we only need to check this once 
                }
                return m_CanChangeCoordDD;
            }
        }

        public double CoordLatDDSafe
        {
            get { if (_CoordLatDD.HasValue) return (double)_CoordLatDD; else return 0; }
            // 0 stands for no value both ways: a null latitude reads as 0, and writing 0 stores
            // null through CoordLatDD with all its checks.
            set { if (value == 0) CoordLatDD = null; else CoordLatDD = value; }
        }

        public double? CoordLatDD
        {
            get { return _CoordLatDD; }
            set
            {
                CanWriteProperty("CoordLatDD", true);
                if (!_CoordLatDD.Equals(value))
                {
                    // Without usable map settings, a changed latitude is refused with a
                    // SecurityException carrying Resources.MissingMapSettings. Writing the same
                    // value again never throws.
                    if (!CanChangeCoordDD)
                    {
                        var m = new SecurityException(Resources.MissingMapSettings);
                        throw m;
                    }
                    _CoordLatDD = value;
                    // Marks decimal degrees as the changed form for ConvertGeoCoord.
                    _CoordDDHasChanged = true;
                    PropertyHasChanged("CoordLatDD");
                }
            }
        }

        public string CoordLatDDString
        {
            // Formatted by DegreesMinutesSeconds.DecimalDegreesToString; empty when no latitude is
            // set.
            get { if (_CoordLatDD.HasValue) return IrisPda.Data.DegreesMinutesSeconds.DecimalDegreesToString((double)_CoordLatDD); else return string.Empty; }
        }

        public double CoordLongDDSafe
        {
            get { if (_CoordLongDD.HasValue) return (double)_CoordLongDD; else return 0; }
            set { if (value == 0) CoordLongDD = null; else CoordLongDD = value; }
        }

        public double? CoordLongDD
        {
            get { return _CoordLongDD; }
            set
            {
                CanWriteProperty("CoordLongDD", true);
                if (!_CoordLongDD.Equals(value))
                {
                    // Same guard and flag as CoordLatDD. While either value is null,
                    // ConvertGeoCoord clears the map coordinates instead of converting.
                    if (!CanChangeCoordDD)
                    {
                        var m = new SecurityException(Resources.MissingMapSettings);
                        throw m;
                    }
                    _CoordLongDD = value;
                    _CoordDDHasChanged = true;
                    PropertyHasChanged("CoordLongDD");
                }
            }
        }

        public string CoordLongDDString
        {
            get { if (_CoordLongDD.HasValue) return IrisPda.Data.DegreesMinutesSeconds.DecimalDegreesToString((double)_CoordLongDD); else return string.Empty; }
        }

        public decimal AltitudeSafe
        {
            get { if (_Altitude.HasValue) return (decimal)_Altitude; else return (decimal)0; }
            // As with the coordinates, 0 means no altitude: null reads as 0 and writing 0 stores
            // null.
            set { if (value == 0) Altitude = null; else Altitude = value; }
        }

        public decimal? Altitude
        {
            get { return _Altitude; }
            set
            {
                if (!_Altitude.Equals(value))
                {
                    _Altitude = value;
                    PropertyHasChanged("Altitude");
                }
            }
        }

        public decimal? CoordPrecision
        {
            get { return _CoordPrecision; }
            set
            {
                if (!_CoordPrecision.Equals(value))
                {
                    _CoordPrecision = value;
                    PropertyHasChanged("CoordPrecision");
                }
            }
        }

        public decimal? Height
        {
            get { return _Height; }
            set
            {
                CanWriteProperty("Height", true);
                if (!_Height.Equals(value))
                {
                    _Height = value;
                    PropertyHasChanged("Height");
                    // HeightString is reported too, because it is derived from the same field.
                    PropertyHasChanged("HeightString");
                }
            }
        }

        /// <summary>
        /// Two fixed decimals, so 1.5 is shown as 1.50. The decimal separator follows the current
        /// culture.
        /// </summary>
        static string decimalformat = "{0:0.00}";
        public string HeightString
        {
            get { if (!_Height.HasValue) return string.Empty; else return string.Format(decimalformat, _Height.Value); }
        }

        public int? Trunks
        {
            get { return _Trunks; }
            set
            {
                CanWriteProperty("Trunks", true);
                if (!_Trunks.Equals(value))
                {
                    _Trunks = value;
                    PropertyHasChanged("Trunks");
                }
            }
        }

        public decimal? StemDiam
        {
            get { return _StemDiam; }
            set
            {
                CanWriteProperty("StemDiam", true);
                if (!_StemDiam.Equals(value))
                {
                    _StemDiam = value;
                    // Girth is kept as diameter times pi and written to the field directly, so the
                    // StemGirth setter does not run in turn. A diameter of 10 gives a girth of
                    // about 31.416, and a null diameter gives a null girth.
                    _StemGirth = _StemDiam * (decimal)3.14159265358979323846264338327950288;
                    PropertyHasChanged("StemDiam");
                    PropertyHasChanged("StemGirth");
                }
            }
        }

        public string StemDiamString
        {
            get { if (!_StemDiam.HasValue) return string.Empty; else return string.Format(decimalformat, _StemDiam.Value); }
        }

        public decimal? StemGirth
        {
            get { return _StemGirth; }
            set
            {
                CanWriteProperty("StemGirth", true);
                if (!_StemGirth.Equals(value))
                {
                    _StemGirth = value;
                    // Inverse of the diameter rule. Girth 0 gives diameter 0, girth 31.416 gives
                    // about 10, and a null girth fails the comparison and yields a null diameter
                    // through the lifted division.
                    if (_StemGirth == 0)
                        _StemDiam = 0;
                    else
                        _StemDiam = StemGirth / (decimal)3.14159265358979323846264338327950288;
                    PropertyHasChanged("StemGirth");
                    PropertyHasChanged("StemDiam");
                }
            }
        }

        public string StemGirthString
        {
            get { if (!_StemGirth.HasValue) return string.Empty; else return string.Format(decimalformat, _StemGirth.Value); }
        }

        public decimal? CrownN
        {
            get { return _CrownN; }
            set
            {
                CanWriteProperty("CrownN", true);
                if (!_CrownN.Equals(value))
                {
                    _CrownN = value;
                    PropertyHasChanged("CrownN");
                }
            }
        }

        public string CrownNString
        {
            get { if (!_CrownN.HasValue) return string.Empty; else return string.Format(decimalformat, _CrownN.Value); }
        }

        public decimal? CrownS
        {
            get { return _CrownS; }
            set
            {
                CanWriteProperty("CrownS", true);
                if (!_CrownS.Equals(value))
                {
                    _CrownS = value;
                    PropertyHasChanged("CrownS");
                }
            }
        }

        public string CrownSString
        {
            get { if (!_CrownS.HasValue) return string.Empty; else return string.Format(decimalformat, _CrownS.Value); }
        }

        public decimal? CrownE
        {
            get { return _CrownE; }
            set
            {
                CanWriteProperty("CrownE", true);
                if (!_CrownE.Equals(value))
                {
                    _CrownE = value;
                    PropertyHasChanged("CrownE");
                }
            }
        }

        public string CrownEString
        {
            get { if (!_CrownE.HasValue) return string.Empty; else return string.Format(decimalformat, _CrownE.Value); }
        }

        public decimal? CrownW
        {
            get { return _CrownW; }
            set
            {
                CanWriteProperty("CrownW", true);
                if (!_CrownW.Equals(value))
                {
                    _CrownW = value;
                    PropertyHasChanged("CrownW");
                }
            }
        }

        public string CrownWString
        {
            get { if (!_CrownW.HasValue) return string.Empty; else return string.Format(decimalformat, _CrownW.Value); }
        }

        public int? Condition
        {
            get { return _Condition; }
            set
            {
                if (!_Condition.Equals(value))
                {
                    _Condition = value;
                    PropertyHasChanged("Condition");
                }
            }
        }

        static IEnumerable<KeyValuePair<int, string>> _ConditionList = null;
        public static IEnumerable<KeyValuePair<int, string>> ConditionList
        {
            get
            {
                // Built once from EnumHelper.KeyValuePair for ItemConditionType and cached in the
                // static field for all instances.
                if (_ConditionList == null)
                {
                    _ConditionList = IrisPda.Data.EnumHelper.KeyValuePair(Pellavo.Data.Rules.ItemConditionType.Poor, true);
                }
                return _ConditionList;
            }
        }
        #endregion
        #region Propagation Details
        public string PropEnvironment
        {
            get { return _PropEnvironment; }
            set
            {
                // Null becomes an empty string. On every insert or update, the value is offered to
                // the PropEnvironment self-populated list; treatment, medium, container, duration,
                // material and failure are handled the same way.
                if (value == null) value = string.Empty;
                if (!_PropEnvironment.Equals(value))
                {
                    _PropEnvironment = value;
                    PropertyHasChanged("PropEnvironment");
                }
            }
        }

        public string PropTreatment
        {
            get { return _PropTreatment; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_PropTreatment.Equals(value))
                {
                    _PropTreatment = value;
                    PropertyHasChanged("PropTreatment");
                }
            }
        }

        public string PropMedium
        {
            get { return _PropMedium; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_PropMedium.Equals(value))
                {
                    _PropMedium = value;
                    PropertyHasChanged("PropMedium");
                }
            }
        }

        public string PropContainer
        {
            get { return _PropContainer; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_PropContainer.Equals(value))
                {
                    _PropContainer = value;
                    PropertyHasChanged("PropContainer");
                }
            }
        }

        public string PropDuration
        {
            get { return _PropDuration; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_PropDuration.Equals(value))
                {
                    _PropDuration = value;
                    PropertyHasChanged("PropDuration");
                }
            }
        }

        public string PropMaterial
        {
            get { return _PropMaterial; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_PropMaterial.Equals(value))
                {
                    _PropMaterial = value;
                    PropertyHasChanged("PropMaterial");
                }
            }
        }

        /// <summary>
        /// Unlike most propagation fields, quantity and comment are not offered to a self-populated
        /// list when the record is written.
        /// </summary>
        public string PropQuantity
        {
            get { return _PropQuantity; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_PropQuantity.Equals(value))
                {
                    _PropQuantity = value;
                    PropertyHasChanged("PropQuantity");
                }
            }
        }

        public string PropFailure
        {
            get { return _PropFailure; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_PropFailure.Equals(value))
                {
                    _PropFailure = value;
                    PropertyHasChanged("PropFailure");
                }
            }
        }

        public string PropComment
        {
            get { return _PropComment; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_PropComment.Equals(value))
                {
                    _PropComment = value;
                    PropertyHasChanged("PropComment");
                }
            }
        }
        #endregion
        #region Storage
        public string StorageNo
        {
            get { return _StorageNo; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_StorageNo.Equals(value))
                {
                    _StorageNo = value;
                    PropertyHasChanged("StorageNo");
                }
            }
        }
        #endregion

        /// <summary>
        /// ApplyDefaultValues sets this to true for records it creates.
        /// </summary>
        public bool Active
        {
            get { return _active; }
            set
            {
                CanWriteProperty("Active", true);
                if (!_active.Equals(value))
                {
                    _active = value;
                    PropertyHasChanged("Active");
                }
            }
        }

        public string Comment
        {
            get { return _comment; }
            set
            {
                CanWriteProperty("Comment", true);
                if (value == null) value = string.Empty;
                if (!_comment.Equals(value))
                {
                    _comment = value;
                    PropertyHasChanged("Comment");
                }
            }
        }

        /// <summary>
        /// New records get ItemKindType.Living from ApplyDefaultValues.
        /// </summary>
        public int ItemTypeID
        {
            get { return _itemTypeID; }
            set
            {
                CanWriteProperty("ItemTypeID", true);
                if (!_itemTypeID.Equals(value))
                {
                    _itemTypeID = value;
                    PropertyHasChanged("ItemTypeID");
                }
            }
        }

        public short UpdateKind
        {
            get { return _updateKind; }
        }

        public string RegInit
        {
            get { return _regInit; }
            set
            {
                CanWriteProperty("RegInit", true);
                if (value == null) value = string.Empty;
                if (!_regInit.Equals(value))
                {
                    _regInit = value;
                    PropertyHasChanged("RegInit");
                }
            }
        }

        public DateTime RegDate
        {
            get { return _regDate.Date; }
        }

        public string RegDateString
        {
            get { return _regDate.Text; }
            set
            {
                CanWriteProperty("RegDateString", true);
                if (value == null) value = string.Empty;
                // The SmartDate is compared with the text, and only a changed text is parsed into
                // it.
                if (!_regDate.Equals(value))
                {
                    _regDate.Text = value;
                    PropertyHasChanged("RegDateString");
                }
            }
        }

        /// <summary>
        /// ApplyDefaultValues overwrites the field with the current user on every insert or update.
        /// </summary>
        public string ModInit
        {
            get { return _modInit; }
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

        public DateTime ModDate
        {
            get { return _modDate.Date; }
        }

        public string ModDateString
        {
            get { return _modDate.Text; }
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
        #endregion


        #region Factory Methods

        internal static Cultivation NewCultivation(int cultId)
        {
            // Creates a new child with the given key; the other fields stay at their declared
            // defaults until InitNew fills them.
            return new Cultivation(cultId);
        }

        #region Object Cursor

        internal static Cultivation GetCultivation(Cultivation_CFResultSet dr)
        {
            // Builds an existing child from the result set's current row.
            return new Cultivation(dr);
        }

        #endregion
        #endregion

        #region Constructor

        private Cultivation(int cultId)
        {
            _cultId = cultId;
            // Rules run on the bare object, so required fields such as TaxonName and RegInit are
            // reported broken until InitNew fills the defaults and checks again.
            ValidationRules.CheckRules();
            this.MarkAsChild();
        }

        // constructor for object cursor
        private Cultivation(Cultivation_CFResultSet dr)
        {
            // MarkAsChild runs before Fetch, which ends with MarkOld, so the result is a child
            // with no pending changes.
            MarkAsChild();
            Fetch(dr);
        }
        #endregion

        #region Fetch

        private void Fetch(Cultivation_CFResultSet dr)
        {
            // Fields are filled first, then MarkOld clears the new and dirty state. Only after
            // that are rules checked, so they see the loaded values.
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        private void FetchObject(Cultivation_CFResultSet dr)
        {
            // Writes straight into the fields, so no setter side effects run: no permission check,
            // no change events, no status date reset and no girth recalculation.
            _cultId = dr.CultId;
            _cultIdRef = dr.CultIdRef;
            _accId = dr.AccId;
            _accIdent = ResultSetHelper.SafelyGetString(dr, "AccIdent");
            _itemAccNoFull = ResultSetHelper.SafelyGetString(dr, "ItemAccNoFull");
            _taxonId = ResultSetHelper.SafelyGetInt(dr, "TaxonId");
            _genusId = ResultSetHelper.SafelyGetInt(dr, "GenusId");
            _familyId = ResultSetHelper.SafelyGetInt(dr, "FamilyId");
            _taxonName = ResultSetHelper.SafelyGetString(dr, "TaxonName");
            _cultNo = ResultSetHelper.SafelyGetInt(dr, "CultNo");
            _placeId = dr.PlaceId;
            _placename = dr.PlaceName;
            _PlaceCoordLatDD = dr.PlaceCoordLatDD;
            _PlaceCoordLongDD = dr.PlaceCoordLongDD;
            _cultStatusId = dr.CultStatusId;
            // Trailing spaces are trimmed before SetCultStatusDateTime parses the string, so its
            // empty check and precision detection see only the date text.
            _cultStatusDate = ResultSetHelper.SafelyGetString(dr, "CultStatusDate").TrimEnd(' ');
            SetCultStatusDateTime(_cultStatusDate);
            _cultStatusPerson = ResultSetHelper.SafelyGetString(dr, "CultStatusPerson");
            _specimenCount = ResultSetHelper.SafelyGetString(dr, "SpecimenCount");
            _labelType = ResultSetHelper.GetNullableInt(dr, "LabelType");
            _labelCount = ResultSetHelper.GetNullableShort(dr, "LabelCount");
            _labelStatusID = ResultSetHelper.GetNullableInt(dr, "LabelStatusID");
            _labelTypeID2 = ResultSetHelper.GetNullableInt(dr, "LabelTypeID2");
            _labelCount2 = ResultSetHelper.GetNullableShort(dr, "LabelCount2");
            _labelStatusID2 = ResultSetHelper.GetNullableInt(dr, "LabelStatusID2");
            _xCoord = ResultSetHelper.GetNullableDouble(dr, "xCoord");
            _yCoord = ResultSetHelper.GetNullableDouble(dr, "yCoord");
            _zCoord = ResultSetHelper.GetNullableDouble(dr, "zCoord");
            _CoordLatDD = ResultSetHelper.GetNullableDouble(dr, "CoordLatDD");
            _CoordLongDD = ResultSetHelper.GetNullableDouble(dr, "CoordLongDD");
            // Both change flags are cleared so the loaded coordinates are not converted on the
            // next save.
            _CoordDDHasChanged = false;
            _XYCoordHasChanged = false;
            _CoordPrecision = ResultSetHelper.GetNullableDecimal(dr, "CoordPrecision");
            _Altitude = ResultSetHelper.GetNullableDecimal(dr, "Altitude");
            _Height = ResultSetHelper.GetNullableDecimal(dr, "Height");
            _Trunks = ResultSetHelper.GetNullableInt(dr, "Trunks");
            _StemDiam = ResultSetHelper.GetNullableDecimal(dr, "StemDiam");
            _StemGirth = ResultSetHelper.GetNullableDecimal(dr, "StemGirth");
            _CrownN = ResultSetHelper.GetNullableDecimal(dr, "CrownN");
            _CrownS = ResultSetHelper.GetNullableDecimal(dr, "CrownS");
            _CrownE = ResultSetHelper.GetNullableDecimal(dr, "CrownE");
            _CrownW = ResultSetHelper.GetNullableDecimal(dr, "CrownW");
            _Condition = ResultSetHelper.GetNullableInt(dr, "Condition");
            _PropEnvironment = ResultSetHelper.SafelyGetString(dr, "PropEnvironment");
            _PropTreatment = ResultSetHelper.SafelyGetString(dr, "PropTreatment");
            _PropMedium = ResultSetHelper.SafelyGetString(dr, "PropMedium");
            _PropContainer = ResultSetHelper.SafelyGetString(dr, "PropContainer");
            _PropDuration = ResultSetHelper.SafelyGetString(dr, "PropDuration");
            _PropMaterial = ResultSetHelper.SafelyGetString(dr, "PropMaterial");
            _PropQuantity = ResultSetHelper.SafelyGetString(dr, "PropQuantity");
            _PropFailure = ResultSetHelper.SafelyGetString(dr, "PropFailure");
            _PropComment = ResultSetHelper.SafelyGetString(dr, "PropComment");
            _StorageNo = ResultSetHelper.SafelyGetString(dr, "StorageNo");
            _active = dr.Active;
            _comment = ResultSetHelper.SafelyGetString(dr, "Comment");
            _itemTypeID = ResultSetHelper.SafelyGetInt(dr, "ItemTypeID");
            _updateKind = ResultSetHelper.SafelyGetShort(dr, "UpdateKind");
            _regInit = dr.RegInit;
            _regDate = (SmartDate)dr.RegDate;
            _modInit = dr.ModInit;
            _modDate = (SmartDate)dr.ModDate;
        }

        // set the status date and its display format from the stored date string
        private void SetCultStatusDateTime(string value)
        {
            // An empty string clears the date text and its short format.
            if (value.Length == 0)
            {
                _CultStatusDateTime.FormatString = null;
                _CultStatusDateTime.Text = null;
            }
            else
            {
                // precision starts at Day and is passed by ref, and StringToDateTime sets it to
                // the precision found in the string. Day precision uses the default formats. Any
                // other precision gets the short and full formats from PrecisionFormat and
                // PrecisionFormatFull.
                DatePrecision precision = DatePrecision.Day;
                _CultStatusDateTime.Date = DayMonthOrYear.StringToDateTime(value, ref precision);
                if (precision == DatePrecision.Day)
                {
                    _CultStatusDateTime.FormatString = null;
                    _CultStatusDateTime.FormatStringFull = null;
                }
                else
                {
                    _CultStatusDateTime.FormatString = DayMonthOrYear.PrecisionFormat(precision);
                    _CultStatusDateTime.FormatStringFull = DayMonthOrYear.PrecisionFormatFull(precision);
                }
            }
        }

        private void FetchChildren(Cultivation_CFResultSet dr)
        {
        }
        #endregion

        #region Object Id Value

        /// <summary>
        /// Overrides <see cref="BusinessBase{T}.GetIdValue()">BusinessBase&lt;T&gt;.GetIdValue</see> to return the 
        /// primary key (<see cref="CultId"/>).
        /// </summary>
        /// <returns>
        /// The primary key for this <see cref="Cultivation"/> object.
        /// </returns>
        protected override object GetIdValue()
        {
            return _cultId;
        }
        #endregion
        #region Geographic Coordinates
        public bool CommitGeoCoordChanges()
        {
            // Lets callers run the conversion before a save. True means a conversion pass ran and
            // the flags were cleared.
            return ConvertGeoCoord();
        }

        // Convert geographic coordinates from Coordinates property to DD and vice versa
        private bool ConvertGeoCoord()
        {
            // Returns false without touching the flags when nothing changed or the garden map is
            // empty, so the pending change can still be converted by a later call.
            if (!_XYCoordHasChanged && !_CoordDDHasChanged)
            {
                return false;	// coordinate values haven't been changed
            }
            else if (IrisPda.Data.CodeResultSets.GardenMap.IsEmpty)
            {
                return false;
            }
            // we now have all the information we need
            GeoDatumType datum = (GeoDatumType)CodeResultSets.GardenMap.GeoDatumEnum;
            // format is passed by ref to Convert2DecDeg below and may be changed there.
            CoordFormatType format = (CoordFormatType)CodeResultSets.GardenMap.CoordFormatEnum;
            // When both forms changed, decimal degrees win and the map coordinates are recomputed
            // from them.
            if (_CoordDDHasChanged)
            {
                if (_CoordLatDD == null || _CoordLongDD == null)
                {
                    _xCoord = null;
                    _yCoord = null;
                }
                else
                {
                    double[] dd = { (double)_CoordLatDD, (double)_CoordLongDD };
                    string[] Result = Pellavo.Data.Rules.GeoCoord.Convert2Coord(dd, datum, format);

                    // An empty first element counts as a failed conversion and leaves the map
                    // coordinates as they were. For UTM and MGRS, x and y sit at indexes 2 and 3,
                    // otherwise at 0 and 1; UTM gives Index 2, so _xCoord comes from Result[2] and
                    // _yCoord from Result[3].
                    if (Result[0] != string.Empty)
                    {
                        int Index = format == CoordFormatType.UTM || format == CoordFormatType.MGRS ? 2 : 0;
                        _xCoord = Convert.ToDouble(Result[Index]);
                        _yCoord = Convert.ToDouble(Result[Index + 1]);
                    }
                }
            }
            else if (_XYCoordHasChanged)
            {
                if (_xCoord == null || _yCoord == null)
                {
                    _CoordLatDD = null;
                    _CoordLongDD = null;
                }
                else
                {
                    double[] dd = Pellavo.Data.Rules.GeoCoord.Convert2DecDeg(_xCoord.ToString(), YCoord.ToString(), datum, ref format);
                    // A returned latitude of 0 counts as a failed conversion and keeps the
                    // previous decimal degrees.
                    if (dd[0] != 0)
                    {
                        _CoordLatDD = dd[0];
                        _CoordLongDD = dd[1];
                    }
                }
            }
            // Flags are cleared and true is returned even when a result was rejected above.
            _XYCoordHasChanged = false;
            _CoordDDHasChanged = false;
            return true;
        }
        #endregion

        #region Business Rules

        private void AddCustomRules()
        {
        }

        private void AddCommonRules()
        {
            // Required values and length limits enforced whenever CheckRules runs. The
            // CultStatusDate limit of 8 applies to the stored date string, and CultStatusId and
            // PlaceId use the IntValueRequired rule from CustomRules.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("AccIdent", 30));
            ValidationRules.AddRule(CommonRules.StringRequired, "TaxonName");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("TaxonName", 255));
            ValidationRules.AddRule(CustomRules.IntValueRequired, "CultStatusId");
            ValidationRules.AddRule(CustomRules.IntValueRequired, "PlaceId");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CultStatusDate", 8));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CultStatusPerson", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Comment", 1024));
            ValidationRules.AddRule(CommonRules.StringRequired, "RegInit");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("RegInit", 10));
            ValidationRules.AddRule(CommonRules.StringRequired, "RegDateString");
            ValidationRules.AddRule(CommonRules.StringRequired, "ModInit");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ModInit", 10));
            ValidationRules.AddRule(CommonRules.StringRequired, "ModDateString");
        }

        /// <summary>
        /// Allows the set up of simple, shared validation rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Common rules are registered before custom ones, and AddCustomRules adds none.
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Allows the definition of custom rules for object creation.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }
        #endregion
    }
}
