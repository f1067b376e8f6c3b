/*
 * Writes a cultivation's field values into the Cultivation_CF result set so it can be saved under
 * its parent accession. The insert path adds a whole new record in one positional call, and the
 * update path overwrites the current row column by column. Both paths first call
 * ApplyDefaultValues with the kind of save and the parent, so any field it fills is already set
 * when the values are read. The update path does not write CultId, CultIdRef, AccId, RegInit or
 * RegDate, so an update leaves those columns as they are in the row.
 */
using System;
using CslaCE;
using IrisPda.Data.AccessionRSResultSets;

namespace IrisPda.Data
{
    public partial class Cultivation
    {
        private void AddInsertParameters(Cultivation_CFResultSet rs, Accession parent)
        {
            // This must come before the record is added, because the values below are read at the
            // moment of the call.
            ApplyDefaultValues(IrisPda.Data.UpdateKind.Insert, parent);
            // The arguments are positional and must follow the parameter order of
            // AddCultivation_CFRecord; moving one, such as swapping _xCoord and _yCoord, still
            // compiles but stores the values in the wrong columns.
            rs.AddCultivation_CFRecord(_cultId, _cultIdRef, _accId, _accIdent, _itemAccNoFull,
                _taxonId, _genusId, _familyId, _taxonName,
                _cultNo, _placeId, _cultStatusId, _cultStatusDate, _cultStatusPerson,
                _specimenCount, _labelType, _labelCount, _labelStatusID,
                _labelTypeID2, _labelCount2, _labelStatusID2,
                _xCoord, _yCoord, _zCoord,
                _CoordLatDD, _CoordLongDD, _Altitude, _CoordPrecision,
                _active, _comment, _itemTypeID, _Height, _Trunks,
                _StemDiam, _StemGirth,
                _CrownN, _CrownS, _CrownE, _CrownW, _Condition,
                _PropEnvironment, _PropTreatment, _PropMedium, _PropContainer, _PropDuration,
                _PropMaterial, _PropQuantity, _PropFailure, _PropComment, _StorageNo,
                _updateKind, _regInit, _regDate.Date, _modInit, _modDate.Date);
        }

        private void AddUpdateParameters(Cultivation_CFResultSet rs, Accession parent)
        {
            ApplyDefaultValues(IrisPda.Data.UpdateKind.Update, parent);
            // Columns are named by string, so a name that matches no column of the result set
            // shows up only at run time. Each setter's type follows its field: Int16 for the label
            // counts and UpdateKind, Double for the coordinates, and Decimal for Altitude,
            // CoordPrecision, Height and the stem and crown values.
            rs.SafeSetValueString("AccIdent", _accIdent);
            rs.SafeSetValueString("ItemAccNoFull", _itemAccNoFull);
            rs.SafeSetValueInt32("TaxonId", _taxonId);
            rs.SafeSetValueInt32("GenusId", _genusId);
            rs.SafeSetValueInt32("FamilyId", _familyId);
            rs.SafeSetValueString("TaxonName", _taxonName);
            rs.SafeSetValueInt32("CultNo", _cultNo);
            rs.SafeSetValueInt32("PlaceId", _placeId);
            rs.SafeSetValueInt32("CultStatusId", _cultStatusId);
            rs.SafeSetValueString("CultStatusDate", _cultStatusDate);
            rs.SafeSetValueString("CultStatusPerson", _cultStatusPerson);
            rs.SafeSetValueString("SpecimenCount", _specimenCount);
            rs.SafeSetValueInt32("LabelType", _labelType);
            rs.SafeSetValueInt16("LabelCount", _labelCount);
            rs.SafeSetValueInt32("LabelStatusID", _labelStatusID);
            rs.SafeSetValueInt32("LabelTypeID2", _labelTypeID2);
            rs.SafeSetValueInt16("LabelCount2", _labelCount2);
            rs.SafeSetValueInt32("LabelStatusID2", _labelStatusID2);
            rs.SafeSetValueDouble("xCoord", _xCoord);
            rs.SafeSetValueDouble("yCoord", _yCoord);
            rs.SafeSetValueDouble("zCoord", _zCoord);
            rs.SafeSetValueDouble("CoordLatDD", _CoordLatDD);
            rs.SafeSetValueDouble("CoordLongDD", _CoordLongDD);
            rs.SafeSetValueDecimal("Altitude", _Altitude);
            rs.SafeSetValueDecimal("CoordPrecision", _CoordPrecision);
            // Active and ModDate are set through the column's ordinal and a typed setter rather
            // than through a SafeSetValue helper.
            rs.SetBoolean(rs.GetOrdinal("Active"), _active);
            rs.SafeSetValueString("Comment", _comment);
            rs.SafeSetValueInt32("ItemTypeID", _itemTypeID);
            rs.SafeSetValueDecimal("Height", _Height);
            rs.SafeSetValueInt32("Trunks", _Trunks);
            rs.SafeSetValueDecimal("StemDiam", _StemDiam);
            rs.SafeSetValueDecimal("StemGirth", _StemGirth);
            rs.SafeSetValueDecimal("CrownN", _CrownN);
            rs.SafeSetValueDecimal("CrownS", _CrownS);
            rs.SafeSetValueDecimal("CrownE", _CrownE);
            rs.SafeSetValueDecimal("CrownW", _CrownW);
            rs.SafeSetValueInt32("Condition", _Condition);
            rs.SafeSetValueString("PropEnvironment", _PropEnvironment);
            rs.SafeSetValueString("PropTreatment", _PropTreatment);
            rs.SafeSetValueString("PropMedium", _PropMedium);
            rs.SafeSetValueString("PropContainer", _PropContainer);
            rs.SafeSetValueString("PropDuration", _PropDuration);
            rs.SafeSetValueString("PropMaterial", _PropMaterial);
            rs.SafeSetValueString("PropQuantity", _PropQuantity);
            rs.SafeSetValueString("PropFailure", _PropFailure);
            rs.SafeSetValueString("PropComment", _PropComment);
            rs.SafeSetValueString("StorageNo", _StorageNo);
            rs.SafeSetValueInt16("UpdateKind", _updateKind);
            rs.SafeSetValueString("ModInit", _modInit);
            rs.SetDateTime(rs.GetOrdinal("ModDate"), _modDate.Date);
        }
    }
}
