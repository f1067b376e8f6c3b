/*
 * Copies an accession's fields into an Accession_CFResultSet. On insert, all fields go into a new
 * record through one AddAccession_CFRecord call. On update, only the changeable columns of the
 * current row are set. Both paths call ApplyDefaultValues first, so the update kind and the
 * modification stamp are set before anything is copied, and every date is written with its time of
 * day dropped.
 */
using System;
using IrisPda.Data.AccessionRSResultSets;

namespace IrisPda.Data
{
public partial class Accession
{
    // The defaults of a new accession were applied by InitNew (NewAccession); saving only stamps the change.
    private void AddInsertParameters(Accession_CFResultSet dr)
    {
        ApplyDefaultValues(IrisPda.Data.UpdateKind.Update);
        // The arguments are positional and must follow the column order that AddAccession_CFRecord
        // expects, ending with the registration and modification stamps. Both dates pass through
        // .Date, so 14:30 on a day is stored as midnight of that day.
        dr.AddAccession_CFRecord(_accId, _taxonId, _taxonName, _genusId, _familyId, _accIdent, _accNoFull,
            _accYear, _accNo, _accType, _detType, _detLevel, _detDate, _detPerson, _detComment,
            _ProvenanceID, _PropHistID, _SpecCount, _MatTypeID, _SexTypeID, _Comment,
            _regDate.Date, _regInit, _updateKind, _modDate.Date, _modInit);
    }

    /// <summary>
    /// The update leaves AccId, RegDate and RegInit untouched, so the original registration
    /// survives every save. Taxon, genus, family and accession numbers use the result set's typed
    /// properties, while the other columns are set by name through the SafeSetValue helpers.
    /// </summary>
    private void AddUpdateParameters(Accession_CFResultSet dr)
    {
        ApplyDefaultValues(IrisPda.Data.UpdateKind.Update);
        dr.TaxonId = _taxonId;
        dr.TaxonName = _taxonName;
        dr.GenusId = _genusId;
        dr.FamilyId = _familyId;
        dr.SafeSetValueString("AccIdent", _accIdent);
        dr.SafeSetValueString("AccNoFull", _accNoFull);
        dr.AccYear = _accYear;
        dr.AccNo = _accNo;
        dr.SafeSetValueInt32("AccType", _accType);
        dr.SafeSetValueInt32("DetType", _detType);
        dr.SafeSetValueInt32("DetLevel", _detLevel);
        dr.SafeSetValueString("DetDate", _detDate);
        dr.SafeSetValueString("DetPerson", _detPerson);
        dr.SafeSetValueString("DetComment", _detComment);
        dr.SafeSetValueInt32("ProvenanceID", _ProvenanceID);
        dr.SafeSetValueInt32("PropHistID", _PropHistID);
        dr.SafeSetValueString("SpecCount", _SpecCount);
        dr.SafeSetValueInt32("MatTypeID", _MatTypeID);
        dr.SafeSetValueInt32("SexTypeID", _SexTypeID);
        dr.SafeSetValueString("Comment", _Comment);
        dr.UpdateKind = _updateKind;
        dr.ModDate = _modDate.Date;
        dr.ModInit = _modInit;
    }
}
}
