/*
 * Writes a collection inspection (condition, damage, work and tree measurements) into a
 * CollInsp_CFResultSet. ApplyDefaultValues is called with the parent CollEvent before any field is
 * read, and then the record is either added in one call or its current row is updated column by
 * column. The selected work types are stored as a single string built by GetWorktypesAsString, in
 * both paths.
 */
using System;
using IrisPda.Data.CollEventRSResultSets;

namespace IrisPda.Data
{
	public partial class CollInspection
	{
		/// <summary>
		/// ApplyDefaultValues must come before the AddNewCollInsp_CFRecord call, because the update
		/// kind, the registration fields and the modification fields are read from the object as
		/// arguments afterwards.
		/// </summary>
		private void AddInsertParameters(CollInsp_CFResultSet dr, CollEvent parent)
		{
			ApplyDefaultValues(IrisPda.Data.UpdateKind.Insert, parent);
			// The argument list is positional: the entry fields come first, then the condition
			// ids, the work-type string and the damage scores, then the seven measurements
			// (height, trunks, stem diameter, stem girth, crown north, south, east and west), and
			// last the comment and the stamps. Only EntryStatusDate is wrapped in
			// GetNullableString, while InspDate is passed as is.
			dr.AddNewCollInsp_CFRecord(_inspID, _eventID, _entryKind, _entryName, _objectID, _itemID, _entryStatus,
				TaxonImage.GetNullableString(_entryStatusDate), _entryInfo1, _entryInfo2, _inspDate,
				_overallCondID, _overallValueID, _ageClassID, _lifeTimeID, _physCond, _structCond,
				GetWorktypesAsString(), _workPriority, _safetyRisk, _management,
				_rootDamage, _stemDamage, _branchDamage, _decayDamage, _diseaseDamage, _pestDamage,
				_height, _trunks, _stemDiam, _stemGirth, _crownN, _crownS, _crownE, _crownW, _comment,
				_updateKind, _regInit, _regDate.Date, _modInit, _modDate.Date);
		}

		/// <summary>
		/// InspID and the registration columns are left as stored. Measurements with fractions
		/// (height, stem and crown sizes) are written as decimals, and the trunk count and damage
		/// scores are written as Int32.
		/// </summary>
		private void AddUpdateParameters(CollInsp_CFResultSet dr, CollEvent parent)
		{
			ApplyDefaultValues(IrisPda.Data.UpdateKind.Update, parent);
			dr.SafeSetValueInt32("EventID", _eventID);
			dr.SafeSetValueInt32("EntryKind", _entryKind);
			dr.SafeSetValueString("EntryName", _entryName);
			dr.SafeSetValueInt32("ObjectID", _objectID);
			dr.SafeSetValueInt32("ItemID", _itemID);
			dr.SafeSetValueInt32("EntryStatus", _entryStatus);
			dr.SafeSetValueString("EntryStatusDate", _entryStatusDate);
			dr.SafeSetValueString("EntryInfo1", _entryInfo1);
			dr.SafeSetValueString("EntryInfo2", _entryInfo2);
			dr.SafeSetValueString("InspDate", _inspDate);
			dr.SafeSetValueInt32("OverallCondID", _overallCondID);
			dr.SafeSetValueInt32("OverallValueID", _overallValueID);
			dr.SafeSetValueInt32("AgeClassID", _ageClassID);
			dr.SafeSetValueInt32("LifeTimeID", _lifeTimeID);
			dr.SafeSetValueInt32("PhysCond", _physCond);
			dr.SafeSetValueInt32("StructCond", _structCond);
			// The work-type list is rebuilt from the object on every update, so the stored string
			// always reflects the current selection.
			dr.SafeSetValueString("WorkTypeIDs", GetWorktypesAsString());
			dr.SafeSetValueInt32("WorkPriority", _workPriority);
			dr.SafeSetValueInt32("SafetyRisk", _safetyRisk);
			dr.SafeSetValueString("Management", _management);
			dr.SafeSetValueInt32("RootDamage", _rootDamage);
			dr.SafeSetValueInt32("StemDamage", _stemDamage);
			dr.SafeSetValueInt32("BranchDamage", _branchDamage);
			dr.SafeSetValueInt32("DecayDamage", _decayDamage);
			dr.SafeSetValueInt32("DiseaseDamage", _diseaseDamage);
			dr.SafeSetValueInt32("PestDamage", _pestDamage);
			dr.SafeSetValueDecimal("Height", _height);
			dr.SafeSetValueInt32("Trunks", _trunks);
			dr.SafeSetValueDecimal("StemDiam", _stemDiam);
			dr.SafeSetValueDecimal("StemGirth", _stemGirth);
			dr.SafeSetValueDecimal("CrownN", _crownN);
			dr.SafeSetValueDecimal("CrownS", _crownS);
			dr.SafeSetValueDecimal("CrownE", _crownE);
			dr.SafeSetValueDecimal("CrownW", _crownW);
			dr.SafeSetValueString("Comment", _comment);
			dr.SafeSetValueInt16("UpdateKind", _updateKind);
			dr.SafeSetValueString("ModInit", _modInit);
			// ModDate is written last through its ordinal, as the date part only.
			dr.SetDateTime(dr.GetOrdinal("ModDate"), _modDate.Date);
		}
	}
}
