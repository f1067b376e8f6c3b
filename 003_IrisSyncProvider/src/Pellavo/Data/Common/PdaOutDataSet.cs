/*
 * The server data a handheld database is built from: the accession, item, image and open task
 * views of a collection, and the code tables, each named as its server table or view.
 */
using System;
using System.Data;

namespace Pellavo.Data.Common
{
	/// <summary>
	/// ItemStatus, LabelType and CodeList use the same column lists and keys as CodeDataSet, so
	/// rows can be copied between the two sets.
	/// </summary>
	public class PdaOutDataSet : DataSet
	{
		/// <summary>
		/// The three view tables are held as typed fields, so callers get typed rows and ValCollID
		/// without looking tables up by name. The other fields hold the plain tables that
		/// Schema.Add returns.
		/// </summary>
		public readonly CollObjectPdaViewTable CollObjectPdaView;
		public readonly CollItemPdaViewTable CollItemPdaView;
		public readonly ImagePdaViewTable ImagePdaView;
		public readonly DataTable CollEventTable;
		public readonly DataTable CollEventEntryPdaView;
		public readonly DataTable CollInspPdaView;

		public PdaOutDataSet()
		{
			DataSetName = "PdaOutDataSet";
			// The assignment inside Tables.Add both stores the table in the readonly field and
			// adds it to the set. The typed tables define their own columns and keys in their
			// constructors.
			Tables.Add(CollObjectPdaView = new CollObjectPdaViewTable());
			Tables.Add(CollItemPdaView = new CollItemPdaViewTable());
			Tables.Add(ImagePdaView = new ImagePdaViewTable());
			// The field is named CollEventTable, but the table it holds is called CollEvent, after
			// the server table, so look it up by that name.
			CollEventTable = Schema.Add(this, "CollEvent", @"EventID:i CollID:i EventKind:i EventNo:i EventName:s EventTypeID:i
				EventStatus:i EventStatusDate:s EventEntryKind:i Descr:s Priority:i OwnerInit:s ExpCost:d ActCost:d StartDate:s EndDate:s
				Comment:s RegInit:s RegDate:t ModDate:t ModInit:s", "EventID");
			// Unlike the inbox table ExCollEventEntry, this view also carries CollID and the
			// parent event's EventStatus.
			CollEventEntryPdaView = Schema.Add(this, "CollEventEntryPdaView", @"EventEntryID:i EventID:i EntryKind:i EntryName:s
				ObjectID:i ItemID:i TaxonID:i PlaceID:i EntryStatus:i EntryStatusDate:s EntryInfo1:s EntryInfo2:s Comment:s RegInit:s
				RegDate:t ModDate:t ModInit:s CollID:i EventStatus:i", "EventEntryID");
			// As with the entry view, CollID and EventStatus come last and are missing from the
			// inbox table ExCollInsp.
			CollInspPdaView = Schema.Add(this, "CollInspPdaView", @"InspID:i EventID:i EntryKind:i EntryName:s ObjectID:i ItemID:i
				EntryStatus:i EntryStatusDate:s EntryInfo1:s EntryInfo2:s InspDate:s OverallCondID:i OverallValueID:i AgeClassID:i
				LifeTimeID:i PhysCond:i StructCond:i WorkTypeIDs:s WorkPriority:i SafetyRisk:i Management:s RootDamage:i StemDamage:i
				BranchDamage:i DecayDamage:i DiseaseDamage:i PestDamage:i Height:d Trunks:i StemDiam:d StemGirth:d CrownN:d CrownS:d
				CrownE:d CrownW:d Comment:s RegInit:s RegDate:t ModDate:t ModInit:s CollID:i EventStatus:i", "InspID");

			// code tables
			Schema.Add(this, "CollLocation02", @"PlaceID:i PlaceIDParent:i PlaceCode:s PlaceName:s PlaceCodeTree:s MapCoordX:d
				MapCoordY:d CoordLatDD:d CoordLongDD:d PlaceKindType:i ItemTypeID:i CollID:i Active:b", "PlaceID");
			Schema.Add(this, "ItemStatus", "StatusID:i StatusText:s StatusType:i SortSeq:i StatusCode:s StatusContext:i ItemTypeID:i", "StatusID");
			Schema.Add(this, "Collection", @"CollID:i CollCode:s CollName:s AccNoType:i AccNoFormat:s CollMapID:i MeasureUnit:i
				ModInit:s ModDate:t", "CollID");
			Schema.Add(this, "CollMap", @"CollMapID:i MapType:i CenterX:d CenterY:d CenterLatDD:d CenterLongDD:d DefaultZoom:i
				MarkerTypeItem:i MarkerTypeLoc:i GeoDatum:i CoordFormat:i CoordPrefix:s UseAzimDist:i ModInit:s ModDate:t", "CollMapID");
			Schema.Add(this, "LabelType", "LabelTypeID:i LabelName:s LabelDescr:s LabelUsage:i ItemTypeID:i Active:b", "LabelTypeID");
			// The key is PersInit plus CollID together, so one user can have one row for each
			// collection.
			Schema.Add(this, "UserAuthPda", "PersInit:s FullName:s Password:s AccLevelMax:i CollID:i", "PersInit", "CollID");
			// The two-column key UserRoleID plus RoleAuthID is the same as in UserCredDataSet.
			Schema.Add(this, "UserRole01", @"UserRoleID:i RoleAuthID:i PersInit:s RoleID:i ValidFrom:t ValidTo:t AccLevel:i Class:s
				CollID:i SysUnitID:i", "UserRoleID", "RoleAuthID");
			Schema.Add(this, "TaxGroupPda", "GroupID:i GroupName:s GroupIDParent:i RankID:i", "GroupID");
			Schema.Add(this, "TaxonNamePda", "TaxonID:i TaxonName:s GroupID:i GroupIDParent:i", "TaxonID");
			Schema.Add(this, "MapProvider", @"DbID:i Guid:s ProviderType:i ProviderName:s Active:b ServiceUrl:s Layer:s Zoom:i Bounds:s
				TileFormat:s Wkt:s Comment:s SortSeq:i ModInit:s ModDate:t BaseDbID:i", "DbID");
			Schema.Add(this, "CodeList", "CodeID:i CodeListTypeID:i CodeValue:s CodeName:s SortSeq:i", "CodeID");
			Schema.Add(this, "Personnel", "PersInit:s FullName:s", "PersInit");
		}
	}

	/// <summary>
	/// GetRowType and NewRowFromBuilder are the DataTable hooks that make every row this table
	/// creates, including rows added by a fill, a CollObjectPdaViewRow. The new NewRow hides the
	/// base method only to return that typed row.
	/// </summary>
	public class CollObjectPdaViewTable : DataTable
	{
		public CollObjectPdaViewTable() : base("CollObjectPdaView")
		{
			Schema.Define(this, @"ObjectID:i CollID:i TaxonID:i AccTypeID:i AccYear:i AccNo:i AccNoFull:s DetTypeID:i DetLevelID:i
				DetPerson:s DetComment:s DetDate:s ProvenanceID:i PropHistID:i SpecCount:i MatTypeID:i SexTypeID:i Comment:s RegInit:s
				RegDate:t ModDate:t ModInit:s TaxonName:s GroupID:i GroupIDParent:i", "ObjectID");
		}
		/// <summary>
		/// The column is looked up by name on each call. It is always found, because the
		/// constructor defines CollID.
		/// </summary>
		public DataColumn ColCollID { get { return Columns["CollID"]; } }
		public new CollObjectPdaViewRow NewRow() { return (CollObjectPdaViewRow)base.NewRow(); }
		protected override Type GetRowType() { return typeof(CollObjectPdaViewRow); }
		protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new CollObjectPdaViewRow(builder); }
	}

	public class CollObjectPdaViewRow : DataRow
	{
		/// <summary>
		/// The constructor is internal, so these rows come only from the table's NewRowFromBuilder.
		/// </summary>
		internal CollObjectPdaViewRow(DataRowBuilder builder) : base(builder) { }
		/// <summary>
		/// The cast always holds, because only CollObjectPdaViewTable builds these rows.
		/// </summary>
		public new CollObjectPdaViewTable Table { get { return (CollObjectPdaViewTable)base.Table; } }
		/// <summary>
		/// The unboxing cast throws InvalidCastException when CollID holds DBNull, so test
		/// IsNull(Table.ColCollID) first on rows where it may be empty.
		/// </summary>
		public int ValCollID { get { return (int)this[Table.ColCollID]; } set { this[Table.ColCollID] = value; } }
	}

	public class CollItemPdaViewTable : DataTable
	{
		public CollItemPdaViewTable() : base("CollItemPdaView")
		{
			// Besides the item's own fields, the view carries the accession and taxon columns
			// (TaxonID, AccYear, AccNo, TaxonName, groups) and decimal-degree coordinates.
			Schema.Define(this, @"ItemID:i ObjectID:i ItemIDMain:i ItemAccNoFull:s IsCurrent:b ItemNo:i PlaceID:i PlaceRef:s
				PlaceSubRef:s StatusID:i StatusDate:s StatusPerson:s SpecimenCount:i LabelTypeID:i LabelCount:i LabelStatusID:i
				LabelTypeID2:i LabelCount2:i LabelStatusID2:i MapCoordX:d MapCoordY:d CoordLatDD:d CoordLongDD:d Altitude:d
				CoordPrecision:i Comment:s ItemTypeID:i Height:d Trunks:i StemDiam:d StemGirth:d CrownN:d CrownS:d CrownE:d CrownW:d
				Condition:i PropEnvironment:s PropTreatment:s PropMedium:s PropContainer:s PropDuration:s PropMaterial:s PropQuantity:i
				PropFailure:s PropComment:s StorageNo:s RegInit:s RegDate:t ModDate:t ModInit:s CollID:i TaxonID:i AccYear:i AccNo:i
				TaxonName:s GroupID:i GroupIDParent:i", "ItemID");
		}
		public DataColumn ColCollID { get { return Columns["CollID"]; } }
		public DataColumn ColItemTypeID { get { return Columns["ItemTypeID"]; } }
		public new CollItemPdaViewRow NewRow() { return (CollItemPdaViewRow)base.NewRow(); }
		protected override Type GetRowType() { return typeof(CollItemPdaViewRow); }
		protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new CollItemPdaViewRow(builder); }
	}

	public class CollItemPdaViewRow : DataRow
	{
		internal CollItemPdaViewRow(DataRowBuilder builder) : base(builder) { }
		public new CollItemPdaViewTable Table { get { return (CollItemPdaViewTable)base.Table; } }
		public int ValCollID { get { return (int)this[Table.ColCollID]; } set { this[Table.ColCollID] = value; } }
		/// <summary>
		/// Like ValCollID, this throws on a DBNull ItemTypeID.
		/// </summary>
		public int ValItemTypeID { get { return (int)this[Table.ColItemTypeID]; } set { this[Table.ColItemTypeID] = value; } }
	}

	public class ImagePdaViewTable : DataTable
	{
		public ImagePdaViewTable() : base("ImagePdaView")
		{
			Schema.Define(this, @"ImageID:i TaxonID:i ObjectID:i ItemID:i ImageType:s ImageFull:x ImageThumb:x ImageSizeByte:i
				ImageDate:s StatusType:i Comment:s Origin:s Provider:s ModDate:t ModInit:s CollID:i ItemTypeID:i", "ImageID");
		}
		public DataColumn ColCollID { get { return Columns["CollID"]; } }
		public DataColumn ColItemTypeID { get { return Columns["ItemTypeID"]; } }
		/// <summary>
		/// ImageFull has the x code, so this column holds byte[] values.
		/// </summary>
		public DataColumn ColImageFull { get { return Columns["ImageFull"]; } }
		public new ImagePdaViewRow NewRow() { return (ImagePdaViewRow)base.NewRow(); }
		protected override Type GetRowType() { return typeof(ImagePdaViewRow); }
		protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ImagePdaViewRow(builder); }
	}

	public class ImagePdaViewRow : DataRow
	{
		internal ImagePdaViewRow(DataRowBuilder builder) : base(builder) { }
		public new ImagePdaViewTable Table { get { return (ImagePdaViewTable)base.Table; } }
		public int ValCollID { get { return (int)this[Table.ColCollID]; } set { this[Table.ColCollID] = value; } }
		/// <summary>
		/// Reading it throws when ItemTypeID is DBNull; the setter boxes the int into the column.
		/// </summary>
		public int ValItemTypeID { get { return (int)this[Table.ColItemTypeID]; } set { this[Table.ColItemTypeID] = value; } }
	}
}
