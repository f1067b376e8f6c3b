/*
 * Defines fixed, named dictionaries that pair column names across two schemas, one pair per
 * synchronised table, plus a lookup from a SyncSource value to a physical table name. Every map is
 * built once, when the type is initialised, by a private Create…Mapping builder whose bool flag
 * picks the direction. Public properties and Mappings(tableName) hand out those same shared
 * instances. A caller can resolve a table with TableName(source, DbPlatform.SqlCe) and pass the
 * result to Mappings to get its column map. The two AfterAssign… methods fit the
 * AfterAssignDatarow delegate and fill the derived AccIdent column once the mapped columns have
 * been copied.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Iris.SyncProvider.SyncServices
{
    /// <summary>
    /// Static holder for every column map. All state lives in the static fields declared near the
    /// end of the class. Each builder calls Dictionary.Add, which throws on a repeated key, so a
    /// duplicate entry in any builder makes the static initialiser fail and leaves the whole class
    /// unusable. In every map the first string is the key and the second is the value, in both
    /// directions. The direction flag only changes which pairs exist, never which side of a pair is
    /// the key.
    /// </summary>
    public static class ColumnMapper
    {
		/// <summary>
		/// Callback signature for post-copy fix-ups: it receives the destination row and the source
		/// row after the mapped columns have been assigned. AfterAssignAccessionRow and
		/// AfterAssignAccessionItemRow both match it.
		/// </summary>
		public delegate void AfterAssignDatarow(DataRow ADest, DataRow ASource);

		#region Field maps for collection objects (accessions)

		/// <summary>
		/// Builds the accession column map. With FromServerToDevice true it adds four taxon, group
		/// and full-number columns that the other direction never contains. With false it adds the
		/// UpdateKind/ExUpdKind pair instead. The remaining pairs are shared by both directions.
		/// </summary>
		private static Dictionary<string, string> CreateAccessionMapping(bool FromServerToDevice)
		{
			Dictionary<string, string> result = new Dictionary<string, string>();

			result.Add( "AccId", "ObjectID" );
			result.Add( "TaxonId", "TaxonID" );
			// These read-only descriptive columns (taxon name, genus and family group IDs, full
			// accession number) go out only in the server-to-device map, so they are never mapped
			// in the other direction.
			if( FromServerToDevice )
			{
				result.Add( "TaxonName", "TaxonName" );
				result.Add( "GenusId", "GroupID" );
				result.Add( "FamilyId", "GroupIDParent" );
				result.Add( "AccNoFull", "AccNoFull" );
			}
			result.Add( "AccType", "AccTypeID" );
			result.Add( "AccYear", "AccYear" );
			result.Add( "AccNo", "AccNo" );
			result.Add( "DetType", "DetTypeID" );
			result.Add( "DetLevel", "DetLevelID" );
			result.Add( "DetPerson", "DetPerson" );
			result.Add( "DetComment", "DetComment" );
			result.Add( "ProvenanceID", "ProvenanceID" );
			result.Add( "PropHistID", "PropHistID" );
			result.Add( "SpecCount", "SpecCount" );
			result.Add( "MatTypeID", "MatTypeID" );
			result.Add( "SexTypeID", "SexTypeID" );
			result.Add( "Comment", "Comment" );
			// Only the device-to-server map carries the update-kind column, which pairs UpdateKind
			// with ExUpdKind. The same pattern repeats in the event, event entry, inspection,
			// cultivation and taxon image builders.
			if( !FromServerToDevice )
				result.Add( "UpdateKind", "ExUpdKind" );
			result.Add( "RegInit", "RegInit" );
			result.Add( "RegDate", "RegDate" );
			result.Add( "DetDate", "DetDate" );
			result.Add( "ModDate", "ModDate" );
			result.Add( "ModInit", "ModInit" );

			return result;
		} // CreateAccessionMapping

		/// <summary>
		/// Returns the shared instance built once by CreateAccessionMapping(true), not a copy, so a
		/// change made through it is seen by every later caller, including
		/// Mappings("Accession_CF").
		/// </summary>
		public static Dictionary<string, string> AccessionServerToDevice
		{
			get { return _AccessionServerToDevice; }
		}

		/// <summary>
		/// Reached only through this property. Mappings never returns a device-to-server map.
		/// </summary>
		public static Dictionary<string, string> AccessionDeviceToServer
		{
			get { return _AccessionDeviceToServer; }
		}

		#endregion

		#region Field maps for collection events

		/// <summary>
		/// Builds the collection event map. Apart from UpdateKind/ExUpdKind, which only the
		/// device-to-server map gets, every pair is identical on both sides and appears in both
		/// directions.
		/// </summary>
		private static Dictionary<string, string> CreateCollEventMapping(bool FromServerToDevice)
		{
			Dictionary<string, string> result = new Dictionary<string, string>();

			result.Add( "EventID", "EventID" );
			result.Add( "EventKind", "EventKind" );
			result.Add( "EventNo", "EventNo" );
			result.Add( "EventName", "EventName" );
			result.Add( "EventTypeID", "EventTypeID" );
			result.Add( "EventStatus", "EventStatus" );
			result.Add( "EventStatusDate", "EventStatusDate" );
			result.Add( "EventEntryKind", "EventEntryKind" );
			result.Add( "Descr", "Descr" );
			result.Add( "Priority", "Priority" );
			result.Add( "OwnerInit", "OwnerInit" );
			result.Add( "ExpCost", "ExpCost" );
			result.Add( "ActCost", "ActCost" );
			result.Add( "StartDate", "StartDate" );
			result.Add( "EndDate", "EndDate" );
			result.Add( "Comment", "Comment" );
			if( !FromServerToDevice )
				result.Add( "UpdateKind", "ExUpdKind" );
			result.Add( "RegInit", "RegInit" );
			result.Add("RegDate", "RegDate" );
			result.Add("ModDate", "ModDate");
			result.Add("ModInit", "ModInit");

			return result;
		} // CreateCollEventMapping

		public static Dictionary<string, string> CollEventServerToDevice
		{
			get { return _CollEventServerToDevice; }
		}

		public static Dictionary<string, string> CollEventDeviceToServer
		{
			get { return _CollEventDeviceToServer; }
		}

		#endregion

		#region Field maps for collection event entries

		/// <summary>
		/// Builds the collection event entry map, linked to an event through EventID. Its only
		/// difference between directions is the device-to-server UpdateKind/ExUpdKind pair.
		/// </summary>
		private static Dictionary<string, string> CreateCollEventEntryMapping(bool FromServerToDevice)
		{
			Dictionary<string, string> result = new Dictionary<string, string>();

			result.Add("EventEntryID", "EventEntryID");
			result.Add("EventID", "EventID");
			result.Add( "EntryKind", "EntryKind" );
			result.Add("EntryName", "EntryName");
			result.Add("ObjectID", "ObjectID");
			result.Add("ItemID", "ItemID");
			result.Add("TaxonID", "TaxonID");
			result.Add("PlaceID", "PlaceID");
			result.Add("EntryStatus", "EntryStatus");
			result.Add("EntryStatusDate", "EntryStatusDate");
			result.Add("EntryInfo1", "EntryInfo1");
			result.Add("EntryInfo2", "EntryInfo2");
			result.Add("Comment", "Comment");
			if( !FromServerToDevice )
				result.Add( "UpdateKind", "ExUpdKind" );
			result.Add( "RegInit", "RegInit" );
			result.Add("RegDate", "RegDate" );
			result.Add("ModDate", "ModDate");
			result.Add("ModInit", "ModInit");

			return result;
		} // CreateCollEventEntryMapping

		public static Dictionary<string, string> CollEventEntryServerToDevice
		{
			get { return _CollEventEntryServerToDevice; }
		}

		public static Dictionary<string, string> CollEventEntryDeviceToServer
		{
			get { return _CollEventEntryDeviceToServer; }
		}

		#endregion

		#region Field maps for collection inspections

		/// <summary>
		/// Builds the inspection map. It uses the same entry-style columns as event entries,
		/// without TaxonID and PlaceID, plus the condition, damage and measurement columns. As with
		/// the other editable tables, only the device-to-server map has the UpdateKind/ExUpdKind
		/// pair.
		/// </summary>
		private static Dictionary<string, string> CreateCollInspMapping(bool FromServerToDevice)
		{
			Dictionary<string, string> result = new Dictionary<string, string>();

			result.Add("InspID", "InspID");
			result.Add("EventID", "EventID");
			result.Add( "EntryKind", "EntryKind" );
			result.Add("EntryName", "EntryName");
			result.Add("ObjectID", "ObjectID");
			result.Add("ItemID", "ItemID");
			result.Add("EntryStatus", "EntryStatus");
			result.Add("EntryStatusDate", "EntryStatusDate");
			result.Add("EntryInfo1", "EntryInfo1");
			result.Add("EntryInfo2", "EntryInfo2");
			result.Add("InspDate", "InspDate");
			result.Add("OverallCondID", "OverallCondID");
			result.Add("OverallValueID", "OverallValueID");
			result.Add("AgeClassID", "AgeClassID");
			result.Add("LifeTimeID", "LifeTimeID");
			result.Add("PhysCond", "PhysCond");
			result.Add("StructCond", "StructCond");
			result.Add("WorkTypeIDs", "WorkTypeIDs");
			result.Add("WorkPriority", "WorkPriority");
			result.Add("SafetyRisk", "SafetyRisk");
			result.Add("Management", "Management");
			result.Add("RootDamage", "RootDamage");
			result.Add("StemDamage", "StemDamage");
			result.Add("BranchDamage", "BranchDamage");
			result.Add("DecayDamage", "DecayDamage");
			result.Add("DiseaseDamage", "DiseaseDamage");
			result.Add("PestDamage", "PestDamage");
			result.Add("Height", "Height");
			result.Add("Trunks", "Trunks");
			result.Add("StemDiam", "StemDiam");
			result.Add("StemGirth", "StemGirth");
			result.Add("CrownN", "CrownN");
			result.Add("CrownS", "CrownS");
			result.Add("CrownE", "CrownE");
			result.Add("CrownW", "CrownW");
			result.Add("Comment", "Comment");
			if( !FromServerToDevice )
				result.Add( "UpdateKind", "ExUpdKind" );
			result.Add( "RegInit", "RegInit" );
			result.Add("RegDate", "RegDate" );
			result.Add("ModDate", "ModDate");
			result.Add("ModInit", "ModInit");

			return result;
		} // CreateCollInspMapping

		public static Dictionary<string, string> CollInspServerToDevice
		{
			get { return _CollInspServerToDevice; }
		}

		public static Dictionary<string, string> CollInspDeviceToServer
		{
			get { return _CollInspDeviceToServer; }
		}

		#endregion

		/// <summary>
		/// Sets AccIdent to the accession year and number joined by a hyphen. For example, AccYear
		/// 12 and AccNo 345 give "12-345". A DBNull in either source column formats as an empty
		/// string, so a missing year yields "-345". If either column is absent from the source
		/// table, or AccIdent is absent from the destination table, the DataRow indexer throws.
		/// </summary>
		public static void AfterAssignAccessionRow(DataRow ADest, DataRow ASource)
		{
			ADest["AccIdent"] = String.Format("{0}-{1}", ASource["AccYear"], ASource["AccNo"].ToString());
		}
		/// <summary>
		/// Performs the same year-hyphen-number computation as AfterAssignAccessionRow and writes
		/// it into the destination row's AccIdent column. The source row therefore needs AccYear
		/// and AccNo columns, and the destination needs AccIdent.
		/// </summary>
		public static void AfterAssignAccessionItemRow(DataRow ADest, DataRow ASource)
		{
			ADest["AccIdent"] = String.Format("{0}-{1}", ASource["AccYear"], ASource["AccNo"].ToString());
		}

		#region Field maps for individuals (cultivations)

		/// <summary>
		/// Builds the cultivation map. Several pairs rename columns (CultId to ItemID, AccId to
		/// ObjectID, xCoord/yCoord to MapCoordX/MapCoordY). The server-to-device map also gets the
		/// reference, taxon, group, active-flag and decimal-degree coordinate columns, while the
		/// device-to-server map gets only UpdateKind/ExUpdKind in addition to the shared pairs.
		/// </summary>
		private static Dictionary<string, string> CreateCultivationMapping(bool FromServerToDevice)
		{
			Dictionary<string, string> result = new Dictionary<string, string>();

			result.Add("CultId", "ItemID");
			result.Add("AccId", "ObjectID");
			result.Add("RegInit", "RegInit");
			result.Add( "RegDate", "RegDate" );
			// These server-to-device-only pairs carry identity and taxonomy data, including Active
			// paired with IsCurrent. They are left out of the device-to-server map, so those
			// columns are not mapped in that direction.
			if( FromServerToDevice )
			{
				result.Add( "CultIdRef", "ItemIDMain" );
				result.Add( "ItemAccNoFull", "ItemAccNoFull" );
				result.Add( "TaxonId", "TaxonID" );
				result.Add( "GenusId", "GroupID" );
				result.Add( "FamilyId", "GroupIDParent" );
				result.Add( "TaxonName", "TaxonName" );
				result.Add( "Active", "IsCurrent" );
			}
			result.Add("CultNo", "ItemNo");
			result.Add("PlaceId", "PlaceID" );
			result.Add("PlaceRef", "PlaceRef");
			result.Add("PlaceSubRef", "PlaceSubRef");
			result.Add("CultStatusId", "StatusID");
			result.Add("CultStatusDate", "StatusDate");
			result.Add("CultStatusPerson", "StatusPerson");
			result.Add("SpecimenCount", "SpecimenCount");
			result.Add("LabelType", "LabelTypeID");
			result.Add("LabelCount", "LabelCount");
			result.Add("LabelStatusID", "LabelStatusID");
			result.Add("LabelTypeID2", "LabelTypeID2");
			result.Add("LabelCount2", "LabelCount2");
			result.Add("LabelStatusID2", "LabelStatusID2");
			// Grid coordinates are mapped both ways under different names. The decimal-degree pair
			// below is added only for server to device.
			result.Add("xCoord", "MapCoordX");
			result.Add("yCoord", "MapCoordY");
			if( FromServerToDevice )
			{
				result.Add( "CoordLatDD", "CoordLatDD" );
				result.Add( "CoordLongDD", "CoordLongDD" );
			}
			result.Add("Altitude", "Altitude");
			result.Add("CoordPrecision", "CoordPrecision");
			result.Add("Comment", "Comment");
			result.Add("ItemTypeID", "ItemTypeID");
			result.Add("Height", "Height");
			result.Add("Trunks", "Trunks");
			result.Add("StemDiam", "StemDiam");
			result.Add("StemGirth", "StemGirth");
			result.Add("CrownN", "CrownN");
			result.Add("CrownS", "CrownS");
			result.Add("CrownE", "CrownE");
			result.Add("CrownW", "CrownW");
			result.Add("Condition", "Condition");
			result.Add("PropEnvironment", "PropEnvironment");
			result.Add("PropTreatment", "PropTreatment");
			result.Add("PropMedium", "PropMedium");
			result.Add("PropContainer", "PropContainer");
			result.Add("PropDuration", "PropDuration");
			result.Add("PropMaterial", "PropMaterial");
			result.Add("PropQuantity", "PropQuantity");
			result.Add("PropFailure", "PropFailure");
			result.Add("PropComment", "PropComment");
			result.Add("StorageNo", "StorageNo");

			// The update-kind pair is inserted here, before ModDate and ModInit. Position does not
			// affect how the dictionary is looked up.
			if( !FromServerToDevice )
				result.Add( "UpdateKind", "ExUpdKind" );

			result.Add("ModDate", "ModDate");
			result.Add("ModInit", "ModInit");

			return result;
		} // CreateCultivationMapping

		public static Dictionary<string, string> CultivationServerToDevice
		{
			get { return _CultivationServerToDevice; }
		}

		public static Dictionary<string, string> CultivationDeviceToServer
		{
			get { return _CultivationDeviceToServer; }
		}

		#endregion

		#region Field maps for taxon images

		/// <summary>
		/// Builds the taxon image map, which links an image to a taxon, accession (ObjectID) and
		/// cultivation (ItemID). ImageSize pairs with ImageSizeByte. The device-to-server map adds
		/// UpdateKind/ExUpdKind.
		/// </summary>
		private static Dictionary<string, string> CreateTaxonImageMapping(bool FromServerToDevice)
		{
			Dictionary<string, string> result = new Dictionary<string, string>();

			result.Add("ImageId", "ImageID");
			result.Add("TaxonId", "TaxonID");
			result.Add("AccId", "ObjectID");
			result.Add("CultId", "ItemID");
			result.Add("ImageType", "ImageType");
			result.Add("ImageFull", "ImageFull");
			result.Add("ImageThumb", "ImageThumb");
			result.Add("ImageSize", "ImageSizeByte");
			result.Add("ImageDate", "ImageDate");
			result.Add("StatusType", "StatusType");
			result.Add("Comment", "Comment");
			result.Add("Origin", "Origin");
			result.Add("Provider", "Provider");

			if( !FromServerToDevice )
				result.Add( "UpdateKind", "ExUpdKind" );

			result.Add("ModDate", "ModDate");
			result.Add("ModInit", "ModInit");

			return result;
		} // CreateTaxonImageMapping

		public static Dictionary<string, string> TaxonImageServerToDevice
		{
			get { return _TaxonImageServerToDevice; }
		}

		public static Dictionary<string, string> TaxonImageDeviceToServer
		{
			get { return _TaxonImageDeviceToServer; }
		}

		#endregion

		#region Field maps for code list names

		/// <summary>
		/// Builds the code list map of four identical column names. FromServerToDevice is not read
		/// here, and only the server-to-device instance is ever created.
		/// </summary>
		private static Dictionary<string, string> CreateCodeListNameMapping(bool FromServerToDevice)
		{
			Dictionary<string, string> result = new Dictionary<string, string>();

			result.Add("CodeID", "CodeID");
			result.Add("CodeListTypeID", "CodeListTypeID");
			result.Add("CodeValue", "CodeValue");
			result.Add("CodeName", "CodeName");

			return result;
		} // CreateCodeListNameMapping

		#endregion

		/// <summary>
		/// Returns the shared code list map built at type initialisation. Mappings("CodeList_CF")
		/// returns this same instance.
		/// </summary>
		public static Dictionary<string, string> CodelistServerToDevice
		{
			get { return _CodeListServerToDevice; }
		}

		#region Field maps for cultivation places

		/// <summary>
		/// Builds the cultivation place map. PlaceIdAbove pairs with PlaceIDParent to express the
		/// place hierarchy, and PlaceId is paired with itself in exactly that casing. The direction
		/// flag is not read.
		/// </summary>
		private static Dictionary<string, string> CreateCultPlaceMapping( bool FromServerToDevice)
		{
			Dictionary<string, string> result = new Dictionary<string, string>();

			result.Add("PlaceId", "PlaceId");
			result.Add("PlaceIdAbove", "PlaceIDParent");
			result.Add("PlaceCode", "PlaceCode");
			result.Add("PlaceName", "PlaceName");
			result.Add("PlaceCodeTree", "PlaceCodeTree");
			result.Add("MapCoordX", "MapCoordX");
			result.Add("MapCoordY", "MapCoordY");
			result.Add("CoordLatDD", "CoordLatDD");
			result.Add("CoordLongDD", "CoordLongDD");
			result.Add("PlaceKindType", "PlaceKindType");

			return result;
		} // CreateCultPlaceMapping

		public static Dictionary<string, string> CultPlaceServerToDevice
		{
			get { return _CultPlaceServerToDevice; }
		}

		#endregion

		#region Field maps for cultivation statuses

		/// <summary>
		/// Builds the cultivation status map. It renames the ID, text and type columns (CultActive
		/// pairs with StatusType) and keeps the sort and code columns. The direction flag is not
		/// read.
		/// </summary>
		private static Dictionary<string, string> CreateCultStatusMapping(bool FromServerToDevice)
		{
			Dictionary<string, string> result = new Dictionary<string, string>();

			result.Add( "CultStatusId", "StatusID" );
			result.Add( "CultStatusName", "StatusText" );
			result.Add( "CultActive", "StatusType" );
			result.Add( "SortSeq", "SortSeq" );
			result.Add( "StatusCode", "StatusCode" );
			result.Add( "StatusContext", "StatusContext" );

			return result;
		} // CreateCultStatusMapping

		public static Dictionary<string, string> CultStatusServerToDevice
		{
			get { return _CultStatusServerToDevice; }
		}

		#endregion

		#region Field maps for determination level

		/// <summary>
		/// Builds the determination level map from the generic CodeID/CodeName pair plus SortSeq.
		/// The direction flag is not read.
		/// </summary>
		private static Dictionary<string, string> CreateDetermLevelMapping(bool FromServerToDevice)
		{
			Dictionary<string, string> result = new Dictionary<string, string>();

			result.Add( "DetLevel", "CodeID" );
			result.Add( "DetLevelDescr", "CodeName" );
			result.Add( "SortSeq", "SortSeq" );

			return result;
		} // CreateDetermLevelMapping

		public static Dictionary<string, string> DetermLevelServerToDevice
		{
			get { return _DetermLevelServerToDevice; }
		}

		#endregion

		#region Field maps for determination types

		/// <summary>
		/// Builds the determination type map, shaped like the determination level map but with the
		/// DetType and DetTypeName keys. The direction flag is not read.
		/// </summary>
		private static Dictionary<string, string> CreateDetermTypeMapping(bool FromServerToDevice)
		{
			Dictionary<string, string> result = new Dictionary<string, string>();

			result.Add( "DetType", "CodeID" );
			result.Add( "DetTypeName", "CodeName" );
			result.Add( "SortSeq", "SortSeq" );

			return result;
		} // CreateDetermTypeMapping

		public static Dictionary<string, string> DetermTypeServerToDevice
		{
			get { return _DetermTypeServerToDevice; }
		}

		#endregion

		#region Field maps for label types

		/// <summary>
		/// Builds the label type map. LabelType pairs with LabelTypeID, the same pairing the
		/// cultivation map uses. The direction flag is not read.
		/// </summary>
		private static Dictionary<string, string> CreateLabelTypeMapping(bool FromServerToDevice)
		{
			Dictionary<string, string> result = new Dictionary<string, string>();

			result.Add( "LabelType", "LabelTypeID" );
			result.Add( "LabelName", "LabelName" );
			result.Add( "LabelDescr", "LabelDescr" );
			result.Add( "LabelUsage", "LabelUsage" );

			return result;
		} // CreateLabelTypeMapping

		public static Dictionary<string, string> LabelTypeServerToDevice
		{
			get { return _LabelTypeServerToDevice; }
		}

		#endregion

		#region Field maps for user accounts

		/// <summary>
		/// Builds the user account map from the personnel initials, full name, password and maximum
		/// access level columns. The direction flag is not read. Mappings returns this map for both
		/// "UserAccount_CF" and "UserRole".
		/// </summary>
		private static Dictionary<string, string> CreateUserAccountMapping(bool FromServerToDevice)
		{
			Dictionary<string, string> result = new Dictionary<string, string>();

			result.Add( "UserInit", "PersInit" );
			result.Add( "UserName", "FullName" );
			result.Add( "UserPwd", "Password" );
			result.Add( "RoleId", "AccLevelMax" );

			return result;
		} // CreateUserAccountMapping

		public static Dictionary<string, string> UserAccountServerToDevice
		{
			get { return _UserAccountServerToDevice; }
		}

		#endregion

		#region Field maps for user/role mappings

		/// <summary>
		/// Builds the user/role access map. Keys and values are spelled alike except for the CollID
		/// entry, whose key is written as shown below. The direction flag is not read.
		/// </summary>
		private static Dictionary<string, string> CreateUserRoleAccessMapping(bool FromServerToDevice)
		{
			Dictionary<string, string> result = new Dictionary<string, string>();

			result.Add( "UserRoleID", "UserRoleID" );
			result.Add( "RoleAuthID", "RoleAuthID" );
			result.Add( "PersInit", "PersInit" );
			result.Add( "RoleID", "RoleID" );
			result.Add( "ValidFrom", "ValidFrom" );
			result.Add( "ValidTo", "ValidTo" );
			result.Add( "AccLevel", "AccLevel" );
			result.Add( "Class", "Class" );
			result.Add( "!CollID", "CollID" );

			return result;
		} // CreateUserRoleAccessMapping

		/// <summary>
		/// This is the only map property without a direction in its name. It returns the instance
		/// built with true, which Mappings also returns for "UserRoleAccess_CF".
		/// </summary>
		public static Dictionary<string, string> UserRoleAccessMapping
		{
			get { return _UserRoleAccessMapping; }
		}

		#endregion

		#region Field maps for gardens

		/// <summary>
		/// Builds the garden map, which renames the Coll* columns to Garden* and AccNoFormat to
		/// AccFormat. The direction flag is not read.
		/// </summary>
		private static Dictionary<string, string> CreateGardenNameMapping(bool FromServerToDevice)
		{
			Dictionary<string, string> result = new Dictionary<string, string>();

			result.Add("GardenId", "CollID");
			result.Add("GardenCode", "CollCode");
			result.Add("GardenName", "CollName");
			result.Add("AccNoType", "AccNoType");
			result.Add("AccFormat", "AccNoFormat");
			result.Add("GardenMapID", "CollMapID");
			result.Add("MeasureUnit", "MeasureUnit");
			result.Add("ModInit", "ModInit");
			result.Add("ModDate", "ModDate");

			return result;
		} // CreateGardenNameMapping

		public static Dictionary<string, string> GardenServerToDevice
		{
			get { return _GardenServerToDevice; }
		}

		#endregion

		#region Field maps for garden maps

		/// <summary>
		/// Builds the garden map settings map. Only GardenMapID is renamed, pairing with CollMapID
		/// just as in the garden map. The direction flag is not read.
		/// </summary>
		private static Dictionary<string, string> CreateGardenMapNameMapping(bool FromServerToDevice)
		{
			Dictionary<string, string> result = new Dictionary<string, string>();

			result.Add("GardenMapID", "CollMapID");
			result.Add("MapType", "MapType");
			result.Add("CenterX", "CenterX");
			result.Add("CenterY", "CenterY");
			result.Add("CenterLatDD", "CenterLatDD");
			result.Add("CenterLongDD", "CenterLongDD");
			result.Add("DefaultZoom", "DefaultZoom");
			result.Add("MarkerTypeItem", "MarkerTypeItem");
			result.Add("MarkerTypeLoc", "MarkerTypeLoc");
			result.Add("GeoDatum", "GeoDatum");
			result.Add("CoordFormat", "CoordFormat");
			result.Add("CoordPrefix", "CoordPrefix");
			result.Add("UseAzimDist", "UseAzimDist");
			result.Add("ModInit", "ModInit");
			result.Add("ModDate", "ModDate");

			return result;
		} // CreateGardenMapNameMapping

		public static Dictionary<string, string> GardenMapServerToDevice
		{
			get { return _GardenMapServerToDevice; }
		}

		#endregion

		#region Field maps for genus

		/// <summary>
		/// Builds the genus map. A genus is a group row whose parent group is the family, so
		/// GroupID and GroupIDParent become GenusID and FamilyID. The direction flag is not read.
		/// </summary>
		private static Dictionary<string, string> CreateGenusMapping(bool FromServerToDevice)
		{
			Dictionary<string, string> result = new Dictionary<string, string>();

			result.Add("GenusID", "GroupID");
			result.Add("Genus", "GroupName");
			result.Add("FamilyID", "GroupIDParent");

			return result;
		} // CreateGenusMapping

		public static Dictionary<string, string> GenusServerToDevice
		{
			get { return _GenusServerToDevice; }
		}

		#endregion

		#region Field maps for family names

		/// <summary>
		/// Builds the family map. A family uses the same GroupID/GroupName columns as a genus, with
		/// no parent column. The direction flag is not read.
		/// </summary>
		private static Dictionary<string, string> CreateFamilyNameMapping(bool FromServerToDevice)
		{
			Dictionary<string, string> result = new Dictionary<string, string>();

			result.Add("FamilyID", "GroupID");
			result.Add("Family", "GroupName");

			return result;
		} // CreateFamilyNameMapping

		public static Dictionary<string, string> FamilyServerToDevice
		{
			get { return _FamilyServerToDevice; }
		}

		#endregion

		#region Field maps for taxon names

		/// <summary>
		/// Builds the taxon name map. GenusId and FamilyId pair with GroupID and GroupIDParent, the
		/// same pairing the accession and cultivation server-to-device maps use. The direction flag
		/// is not read.
		/// </summary>
		private static Dictionary<string, string> CreateTaxonNameMapping(bool FromServerToDevice)
		{
			Dictionary<string, string> result = new Dictionary<string, string>();

			result.Add("TaxonID", "TaxonID");
			result.Add("TaxonName", "TaxonName");
			result.Add("GenusId", "GroupID");
			result.Add("FamilyId", "GroupIDParent");

			return result;
		} // CreateTaxonNameMapping

		public static Dictionary<string, string> TaxonNameServerToDevice
		{
			get { return _TaxonNameServerToDevice; }
		}

		#endregion

		#region Field maps for map provider names

		/// <summary>
		/// Builds the map provider map, whose sixteen pairs all use identical names on both sides.
		/// The direction flag is not read.
		/// </summary>
		private static Dictionary<string, string> CreateMapProviderNameMapping(bool FromServerToDevice)
		{
			Dictionary<string, string> result = new Dictionary<string, string>();

			result.Add("DbID", "DbID");
			result.Add("Guid", "Guid");
			result.Add("ProviderType", "ProviderType");
			result.Add("ProviderName", "ProviderName");
			result.Add("Active", "Active");
			result.Add("ServiceUrl", "ServiceUrl");
			result.Add("Layer", "Layer");
			result.Add("Zoom", "Zoom");
			result.Add("Bounds", "Bounds");
			result.Add("TileFormat", "TileFormat");
			result.Add("Wkt", "Wkt");
			result.Add("Comment", "Comment");
			result.Add("SortSeq", "SortSeq");
			result.Add("ModInit", "ModInit");
			result.Add("ModDate", "ModDate");
			result.Add("BaseDbID", "BaseDbID");

			return result;
		} // CreateMapProviderNameMapping

		public static Dictionary<string, string> MapProvderServerToDevice
		{
			get { return _MapProvderServerToDevice; }
		}

		#endregion

		#region Field maps for personnel names

		/// <summary>
		/// Builds the smallest map, which has just the personnel initials and full name. The
		/// direction flag is not read.
		/// </summary>
		private static Dictionary<string, string> CreatePersonnelNameMapping(bool FromServerToDevice)
		{
			Dictionary<string, string> result = new Dictionary<string, string>();

			result.Add("PersInit", "PersInit");
			result.Add("FullName", "FullName");

			return result;
		} // CreatePersonnelNameMapping

		public static Dictionary<string, string> PersonnelServerToDevice
		{
			get { return _PersonnelServerToDevice; }
		}

		#endregion

		#region Internal main funtion to get mappings for a table

		 /// <summary>
		 /// The backing fields are initialised in textual order when the type is first used. A new
		 /// static field initialiser placed above this block that read one of these fields,
		 /// directly or through its property, would see null. Each builder depends on nothing else,
		 /// so reordering these lines has no effect.
		 /// </summary>
		 private static Dictionary<string, string> _AccessionServerToDevice = CreateAccessionMapping( true );
		 private static Dictionary<string, string> _AccessionDeviceToServer = CreateAccessionMapping( false );
		 private static Dictionary<string, string> _CultivationServerToDevice = CreateCultivationMapping( true );
		 private static Dictionary<string, string> _CultivationDeviceToServer = CreateCultivationMapping( false );
		 private static Dictionary<string, string> _TaxonImageServerToDevice = CreateTaxonImageMapping( true );
		 private static Dictionary<string, string> _TaxonImageDeviceToServer = CreateTaxonImageMapping( false );
		 private static Dictionary<string, string> _CultPlaceServerToDevice = CreateCultPlaceMapping( true );
		 private static Dictionary<string, string> _CultStatusServerToDevice = CreateCultStatusMapping( true );
		 private static Dictionary<string, string> _DetermLevelServerToDevice = CreateDetermLevelMapping( true );
		 private static Dictionary<string, string> _DetermTypeServerToDevice = CreateDetermTypeMapping( true );
		 private static Dictionary<string, string> _LabelTypeServerToDevice = CreateLabelTypeMapping( true );
		 private static Dictionary<string, string> _UserAccountServerToDevice = CreateUserAccountMapping( true );
		 private static Dictionary<string, string> _UserRoleAccessMapping = CreateUserRoleAccessMapping( true );
		 private static Dictionary<string, string> _GardenServerToDevice = CreateGardenNameMapping( true );
		 private static Dictionary<string, string> _GardenMapServerToDevice = CreateGardenMapNameMapping( true );
		 private static Dictionary<string, string> _GenusServerToDevice = CreateGenusMapping( true );
		 private static Dictionary<string, string> _FamilyServerToDevice = CreateFamilyNameMapping( true );
		 private static Dictionary<string, string> _TaxonNameServerToDevice = CreateTaxonNameMapping( true );
		 private static Dictionary<string, string> _MapProvderServerToDevice = CreateMapProviderNameMapping( true );
		 private static Dictionary<string, string> _PersonnelServerToDevice = CreatePersonnelNameMapping( true );
		 private static Dictionary<string, string> _CodeListServerToDevice = CreateCodeListNameMapping( true );
		 private static Dictionary<string, string> _CollEventServerToDevice = CreateCollEventMapping( true );
		 private static Dictionary<string, string> _CollEventDeviceToServer = CreateCollEventMapping( false );
		private static Dictionary<string, string> _CollEventEntryServerToDevice = CreateCollEventEntryMapping(true);
		private static Dictionary<string, string> _CollEventEntryDeviceToServer = CreateCollEventEntryMapping(false);
		private static Dictionary<string, string> _CollInspServerToDevice = CreateCollInspMapping(true);
		private static Dictionary<string, string> _CollInspDeviceToServer = CreateCollInspMapping(false);

		/// <summary>
		/// Looks up the column map for a table by exact, case-sensitive name. For example,
		/// "Accession_CF" returns the accession server-to-device map and "accession_cf" returns
		/// null. A null or unknown name, including every "_X" name produced by TableName for
		/// non-SqlCe platforms, also returns null, so callers must check the result. Every name
		/// TableName returns for DbPlatform.SqlCe has a case here. "DetermLevel_CF",
		/// "DetermType_CF" and "UserRole" are accepted here but are never produced by TableName.
		/// </summary>
		public static Dictionary<string, string> Mappings(string tableName)
		{
			switch (tableName)
			{
				case "Accession_CF":
					return _AccessionServerToDevice;
				case "Cultivation_CF":
					return _CultivationServerToDevice;
				case "TaxonImage_CF":
					return _TaxonImageServerToDevice;
				case "CollEvent_CF":
					return _CollEventServerToDevice;
				case "CollEventEntry_CF":
					return CollEventEntryServerToDevice;
				case "CollInsp_CF":
					return CollInspServerToDevice;
				case "CultPlace_CF":
					return _CultPlaceServerToDevice;
				case "CultStatus_CF":
					return _CultStatusServerToDevice;
				case "DetermLevel_CF":
					return _DetermLevelServerToDevice;
				case "DetermType_CF":
					return _DetermTypeServerToDevice;
				case "Garden_CF":
					return _GardenServerToDevice;
				case "GardenMap_CF":
					return _GardenMapServerToDevice;
				case "LabelType_CF":
					return _LabelTypeServerToDevice;
				case "UserAccount_CF":
					return _UserAccountServerToDevice;
				case "UserRole":
					return _UserAccountServerToDevice;
				case "UserRoleAccess_CF":
					return _UserRoleAccessMapping;
				case "Family_CF":
					return _FamilyServerToDevice;
				case "Genus_CF":
					return _GenusServerToDevice;
				case "Taxon_CF":
					return _TaxonNameServerToDevice;
				case "MapProvider_CF":
					return _MapProvderServerToDevice;
				case "CodeList_CF":
					return _CodeListServerToDevice;
				case "Personnel_CF":
					return _PersonnelServerToDevice;
				// Returning null rather than throwing means an unmapped table is reported only
				// through the caller's own null check.
				default:
					return null;
			}
		} // Mappings

		#endregion

		#region Table name map

		/// <summary>
		/// Maps a SyncSource value to a table name. For DbPlatform.SqlCe the result uses the "_CF"
		/// names that Mappings understands. For example, CollObject gives "Accession_CF" there but
		/// "CollObject_X" on any other platform. Both branches list the same nineteen sources and
		/// throw for any other value.
		/// </summary>
		public static string TableName( SyncSource table, DbPlatform platform )
		{
			// Only SqlCe is tested explicitly. Any other DbPlatform value falls through to the
			// "_X" naming in the else branch.
			if( platform == DbPlatform.SqlCe )
			{
				switch( table )
				{
					case SyncSource.CollObject:
						return "Accession_CF";
					case SyncSource.CollItem:
						return "Cultivation_CF";
					case SyncSource.Image:
						return "TaxonImage_CF";
					case SyncSource.CollEvent:
						return "CollEvent_CF";
					case SyncSource.CollEventEntry:
						return "CollEventEntry_CF";
					case SyncSource.CollInsp:
						return "CollInsp_CF";
					case SyncSource.CollLocation:
						return "CultPlace_CF";
					case SyncSource.ItemStatus:
						return "CultStatus_CF";
					case SyncSource.Collection:
						return "Garden_CF";
					case SyncSource.CollMap:
						return "GardenMap_CF";
					case SyncSource.LabelType:
						return "LabelType_CF";
					case SyncSource.UserAuth:
						return "UserAccount_CF";
					case SyncSource.UserRoleAccess:
						return "UserRoleAccess_CF";
					case SyncSource.Family:
						return "Family_CF";
					case SyncSource.Genus:
						return "Genus_CF";
					case SyncSource.Taxon:
						return "Taxon_CF";
					case SyncSource.MapProvider:
						return "MapProvider_CF";
					case SyncSource.CodeList:
						return "CodeList_CF";
					case SyncSource.Personnel:
						return "Personnel_CF";
					// An unlisted SyncSource raises System.Data's InvalidExpressionException
					// rather than returning null, which is unlike how Mappings handles unknown
					// input.
					default:
						throw new InvalidExpressionException("Unknown SyncSource.table");
				} // switch
			}
			else
			{
				switch (table)
				{
					case SyncSource.CollObject:
						return "CollObject_X";
					case SyncSource.CollItem:
						return "CollItem_X";
					case SyncSource.Image:
						return "Image_X";
					case SyncSource.CollEvent:
						return "CollEvent_X";
					case SyncSource.CollEventEntry:
						return "CollEventEntry_X";
					case SyncSource.CollInsp:
						return "CollInsp_X";
					case SyncSource.CollLocation:
						return "CollLocation_X";
					case SyncSource.ItemStatus:
						return "ItemStatus_X";
					case SyncSource.Collection:
						return "Collection_X";
					case SyncSource.CollMap:
						return "CollMap_X";
					case SyncSource.LabelType:
						return "LabelType_X";
					case SyncSource.UserAuth:
						return "UserAuth_X";
					case SyncSource.UserRoleAccess:
						return "UserRoleAccess_X";
					case SyncSource.Family:
						return "Family_X";
					case SyncSource.Genus:
						return "Genus_X";
					case SyncSource.Taxon:
						return "Taxon_X";
					case SyncSource.MapProvider:
						return "MapProvider_X";
					case SyncSource.CodeList:
						return "CodeList_X";
					case SyncSource.Personnel:
						return "Personnel_X";
					// Mirrors the SqlCe default, so a new SyncSource member needs a case in both
					// switches to avoid this exception on either platform.
					default:
						throw new InvalidExpressionException("Unknown SyncSource.table");
				} // switch
			}
		} // TableName

		#endregion
	}

	/// <summary>
	/// Immutable pair of a table name and a column name, fixed by the constructor. Neither value is
	/// checked, so null or empty strings are stored as given.
	/// </summary>
	public class SelfPopulatedDef
	{
		string _TableName;
		string _ColumnName;

		/// <summary>
		/// Stores both arguments unchanged. The class exposes no setters, so the pair cannot change
		/// after construction.
		/// </summary>
		public SelfPopulatedDef(string tableName, string columnName)
		{
			_TableName = tableName;
			_ColumnName = columnName;
		}

		public string TableName
		{
			get { return _TableName; }
		}

		public string ColumnName
		{
			get { return _ColumnName; }
		}
	}
}
