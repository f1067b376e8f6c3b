/*
 * The server inbox: one ExJob per upload from a handheld and the uploaded rows, each with the job
 * it belongs to and its ExUpdKind (ExUpdKindType).
 */
using System.Data;

namespace Pellavo.Data.Common
{
	public class ExJobDataSet : DataSet
	{
		/// <summary>
		/// Prefix of every uploaded-row table. ExID is the row's own key and ExJobID points at the
		/// ExJob row of its upload. The trailing space keeps ExJobID apart from the first column
		/// name that follows when the strings are joined.
		/// </summary>
		private const string JobColumns = "ExID:i ExJobID:i ";

		public ExJobDataSet()
		{
			DataSetName = "ExJobDataSet";
			// The ExJob table is kept in a local so that the loop at the end can tell it apart
			// from the row tables. It is keyed on ExJobID.
			DataTable job = Schema.Add(this, "ExJob", "ExJobID:i CollID:i PersInit:s JobStatus:i RecordCount:i RegDate:t CommitDate:t", "ExJobID");
			// The verbatim strings run over several lines; Schema.Define splits on spaces, tabs
			// and line breaks, so the indentation never becomes part of a column name.
			Schema.Add(this, "ExCollObject", JobColumns + @"ObjectID:i TaxonID:i AccTypeID:i AccYear:i AccNo:i DetTypeID:i DetLevelID:i
				DetPerson:s DetComment:s ProvenanceID:i PropHistID:i SpecCount:i MatTypeID:i SexTypeID:i Comment:s ExUpdKind:i RegInit:s
				RegDate:t DetDate:s ModDate:t ModInit:s", "ExID");
			Schema.Add(this, "ExCollItem", JobColumns + @"ItemID:i ObjectID:i RegInit:s RegDate:t ItemNo:i PlaceID:i PlaceRef:s
				PlaceSubRef:s StatusID:i StatusDate:s StatusPerson:s SpecimenCount:i LabelTypeID:i LabelCount:i LabelStatusID:i
				LabelTypeID2:i LabelCount2:i LabelStatusID2:i MapCoordX:d MapCoordY:d Altitude:d CoordPrecision:i Comment:s ItemTypeID:i
				Height:d Trunks:i StemDiam:d StemGirth:d CrownN:d CrownS:d CrownE:d CrownW:d Condition:i PropEnvironment:s
				PropTreatment:s PropMedium:s PropContainer:s PropDuration:s PropMaterial:s PropQuantity:i PropFailure:s PropComment:s
				StorageNo:s ExUpdKind:i ModDate:t ModInit:s", "ExID");
			Schema.Add(this, "ExImage", JobColumns + @"ImageID:i TaxonID:i ObjectID:i ItemID:i ImageType:s ImageFull:x ImageThumb:x
				ImageSizeByte:i ImageDate:s StatusType:i Comment:s Origin:s Provider:s ExUpdKind:i ModDate:t ModInit:s", "ExID");
			Schema.Add(this, "ExCollEvent", JobColumns + @"EventID:i EventKind:i EventNo:i EventName:s EventTypeID:i EventStatus:i
				EventStatusDate:s EventEntryKind:i Descr:s Priority:i OwnerInit:s ExpCost:d ActCost:d StartDate:s EndDate:s Comment:s
				ExUpdKind:i RegInit:s RegDate:t ModDate:t ModInit:s", "ExID");
			Schema.Add(this, "ExCollEventEntry", JobColumns + @"EventEntryID:i EventID:i EntryKind:i EntryName:s ObjectID:i ItemID:i
				TaxonID:i PlaceID:i EntryStatus:i EntryStatusDate:s EntryInfo1:s EntryInfo2:s Comment:s ExUpdKind:i RegInit:s RegDate:t
				ModDate:t ModInit:s", "ExID");
			Schema.Add(this, "ExCollInsp", JobColumns + @"InspID:i EventID:i EntryKind:i EntryName:s ObjectID:i ItemID:i EntryStatus:i
				EntryStatusDate:s EntryInfo1:s EntryInfo2:s InspDate:s OverallCondID:i OverallValueID:i AgeClassID:i LifeTimeID:i
				PhysCond:i StructCond:i WorkTypeIDs:s WorkPriority:i SafetyRisk:i Management:s RootDamage:i StemDamage:i BranchDamage:i
				DecayDamage:i DiseaseDamage:i PestDamage:i Height:d Trunks:i StemDiam:d StemGirth:d CrownN:d CrownS:d CrownE:d CrownW:d
				Comment:s ExUpdKind:i RegInit:s RegDate:t ModDate:t ModInit:s", "ExID");
			// Every table other than ExJob gets a relation from ExJob.ExJobID to its own ExJobID,
			// named by joining the two table names, for example ExJobExCollItem. This overload
			// also creates constraints, so while constraints are enforced a row whose ExJobID has
			// no ExJob row is rejected.
			foreach (DataTable rows in Tables)
				if (rows != job) Relations.Add(job.TableName + rows.TableName, job.Columns["ExJobID"], rows.Columns["ExJobID"]);
		}
	}
}
