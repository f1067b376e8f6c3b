/*
 * Keeps one shared, lazily opened instance of each code list result set on
 * Database.IrisPdaConnection, so forms reuse the same cursors instead of opening their own. Each
 * property tests its private static field, creates the result set on first use through a Check
 * method or inline, and returns that same object on every later call until DisposeInstances
 * disposes it and sets the field back to null, after which the next access opens a fresh one.
 * Because every caller gets the same object, moving its cursor with Read, ReadFirst or Seek
 * changes the current record for all other users. The item status comma texts and the propagation
 * context list are built once from the CultStatus result set and cached in their own fields.
 * Garden and GardenMap are moved onto their first record when created, and GardenMap is opened
 * with the map id read from Garden.
 */
using System;
using System.Data.SqlServerCe;

namespace IrisPda.Data
{
    /// <summary>
    /// Provides the code result sets as singleton classes anywhere in the program
    /// The result sets are created when they are accessed the first time
    /// </summary>
    public class CodeResultSets
    {
        /// <summary>
        /// Releases every cached result set: each block disposes the object and then sets its field
        /// to null, which is what makes the matching property open a new result set on its next
        /// access instead of handing out a disposed one. Calling it twice is harmless because a
        /// null field is skipped. The item status comma texts and the propagation context list are
        /// not touched here, so they keep the values read before this call.
        /// </summary>
        public static void DisposeInstances()
        {
            // free the reference to database object for code result sets
            if (m_AccType_Resultset != null)
            {
                // The field must still hold the object to be disposed, and must be null afterwards
                // so the AccType property reopens instead of returning the disposed set.
                m_AccType_Resultset.Dispose();
                m_AccType_Resultset = null;
            }

            if (m_Genus_Resultset != null)
            {
                m_Genus_Resultset.Dispose();
                m_Genus_Resultset = null;
            }

            if (m_GenusWithAccessions_Resultset != null)
            {
                m_GenusWithAccessions_Resultset.Dispose();
                m_GenusWithAccessions_Resultset = null;
            }

            if (m_Family_Resultset != null)
            {
                m_Family_Resultset.Dispose();
                m_Family_Resultset = null;
            }

            if (m_FamilyWithAccessions_Resultset != null)
            {
                m_FamilyWithAccessions_Resultset.Dispose();
                m_FamilyWithAccessions_Resultset = null;
            }


            if (m_CultPlace_Resultset != null)
            {
                m_CultPlace_Resultset.Dispose();
                m_CultPlace_Resultset = null;
            }


            // The three CultPlace fields hold separate result sets opened with different search
            // options, so each needs its own Dispose.
            if (m_CultPlaceByCodeTree_Resultset != null)
            {
                m_CultPlaceByCodeTree_Resultset.Dispose();
                m_CultPlaceByCodeTree_Resultset = null;
            }

            if (m_CultPlaceSurveyPoints_Resultset != null)
            {
                m_CultPlaceSurveyPoints_Resultset.Dispose();
                m_CultPlaceSurveyPoints_Resultset = null;
            }

            if (m_LabelType_Resultset != null)
            {
                m_LabelType_Resultset.Dispose();
                m_LabelType_Resultset = null;
            }

            // LabelType2 is a second LabelType_Resultset object opened with version 2, separate
            // from the version 1 set above.
            if (m_LabelType2_Resultset != null)
            {
                m_LabelType2_Resultset.Dispose();
                m_LabelType2_Resultset = null;
            }

            if (m_LabelStatusType_Resultset != null)
            {
                m_LabelStatusType_Resultset.Dispose();
                m_LabelStatusType_Resultset = null;
            }

            if (m_CultStatus_Resultset != null)
            {
                m_CultStatus_Resultset.Dispose();
                m_CultStatus_Resultset = null;
            }

            // GardenMap is built from the map id of Garden's current record; once both are
            // released, the next GardenMap access reopens Garden first through CheckGarden.
            if (m_GardenResultset != null)
            {
                m_GardenResultset.Dispose();
                m_GardenResultset = null;
            }

            if (m_GardenMapResultset != null)
            {
                m_GardenMapResultset.Dispose();
                m_GardenMapResultset = null;
            }

            if (m_Gender_Resultset != null)
            {
                m_Gender_Resultset.Dispose();
                m_Gender_Resultset = null;
            }

            if (m_MapProvider_Resultset != null)
            {
                m_MapProvider_Resultset.Dispose();
                m_MapProvider_Resultset = null;
            }

            if (m_MaterialType_Resultset != null)
            {
                m_MaterialType_Resultset.Dispose();
                m_MaterialType_Resultset = null;
            }

            if (m_TaskType_Resultset != null)
            {
                m_TaskType_Resultset.Dispose();
                m_TaskType_Resultset = null;
            }

            if (m_DetLevel_Resultset != null)
            {
                m_DetLevel_Resultset.Dispose();
                m_DetLevel_Resultset = null;
            }

            if (m_DetType_Resultset != null)
            {
                m_DetType_Resultset.Dispose();
                m_DetType_Resultset = null;
            }

            if (m_InspCond_Resultset != null)
            {
                m_InspCond_Resultset.Dispose();
                m_InspCond_Resultset = null;
            }

            if (m_InspValue_Resultset != null)
            {
                m_InspValue_Resultset.Dispose();
                m_InspValue_Resultset = null;
            }
            if (m_InspAgeClass_Resultset != null)
            {
                m_InspAgeClass_Resultset.Dispose();
                m_InspAgeClass_Resultset = null;
            }
            if (m_InspLifeExp_Resultset != null)
            {
                m_InspLifeExp_Resultset.Dispose();
                m_InspLifeExp_Resultset = null;
            }
            if (m_InspWorkType_Resultset != null)
            {
                m_InspWorkType_Resultset.Dispose();
                m_InspWorkType_Resultset = null;
            }
            if (m_Personnel_Resultset != null)
            {
                m_Personnel_Resultset.Dispose();
                m_Personnel_Resultset = null;
            }

            if (m_PropHist_Resultset != null)
            {
                m_PropHist_Resultset.Dispose();
                m_PropHist_Resultset = null;
            }

            if (m_Provenance_Resultset != null)
            {
                m_Provenance_Resultset.Dispose();
                m_Provenance_Resultset = null;
            }

        }

        /// <summary>
        /// Takes the field by ref so that setting the parameter to null clears the caller's
        /// variable itself, not just a local copy; a null argument is left as it is.
        /// </summary>
        private void DisposeMember(ref SqlCeResultSet _object)
        {
            if (_object != null)
            {
                _object.Dispose();
                _object = null;
            }
        }

        /// <summary>
        /// Opens the three result sets used for browsing ahead of time: families and genera that
        /// have accessions, and cult places ordered by code tree. Each Check call creates its set
        /// only when the field is null, so calling this again, or after a property has already
        /// opened one, reuses what exists.
        /// </summary>
        public static void LoadBrowseCodeLists() {
            CheckFamilyWithAccessions();
            CheckGenusWithAccessions();
            CheckCultPlaceByCodeTree();
        }

        /// <summary>
        /// Opens the all-genus variant with the flag false; it lives in a different field from the
        /// with-accessions variant, so both can be open at once with separate cursors.
        /// </summary>
        private static void CheckGenus()
        {
            if (m_Genus_Resultset == null)
            {
                m_Genus_Resultset = new Genus_Resultset(Database.IrisPdaConnection, false);
            }
        }
        
        /// <summary>
        /// Same Genus_Resultset class with the flag true, which makes it open on a different index;
        /// with an index name and no range, OpenTable excludes rows whose index key is null.
        /// </summary>
        private static void CheckGenusWithAccessions()
        {
            if (m_GenusWithAccessions_Resultset == null)
            {
                m_GenusWithAccessions_Resultset = new Genus_Resultset(Database.IrisPdaConnection, true);
            }
        }

        /// <summary>
        /// Gender is a plain code list read from the CodeList_CF table; only the GenderType
        /// property goes through this check.
        /// </summary>
        private static void CheckGender()
        {
            if (m_Gender_Resultset == null)
            {
                m_Gender_Resultset = new Gender_Resultset(Database.IrisPdaConnection);
            }
        }

        /// <summary>
        /// Family variant with the flag false, which opens on the family primary key index.
        /// </summary>
        private static void CheckFamily()
        {
            if (m_Family_Resultset == null)
            {
                m_Family_Resultset = new Family_Resultset(Database.IrisPdaConnection, false);
            }
        }

        /// <summary>
        /// The flag true switches Family_Resultset to its accessions index, again opened without
        /// null index keys.
        /// </summary>
        private static void CheckFamilyWithAccessions()
        {
            if (m_FamilyWithAccessions_Resultset == null)
            {
                m_FamilyWithAccessions_Resultset = new Family_Resultset(Database.IrisPdaConnection, true);
            }
        }

        /// <summary>
        /// ByCodeTree orders the cult places by their code tree index, the order used for browsing.
        /// </summary>
        private static void CheckCultPlaceByCodeTree()
        {
            if (m_CultPlaceByCodeTree_Resultset == null)
            {
                m_CultPlaceByCodeTree_Resultset = new CultPlace_Resultset(Database.IrisPdaConnection, CultPlaceSearchOption.ByCodeTree);
            }
        }

        /// <summary>
        /// SurveyPoints opens on an index with a Match range of the single value 1, so only records
        /// whose index key equals 1 are in this set.
        /// </summary>
        private static void CheckCultPlaceSurveyPoints()
        {
            if (m_CultPlaceSurveyPoints_Resultset == null)
            {
                m_CultPlaceSurveyPoints_Resultset = new CultPlace_Resultset(Database.IrisPdaConnection, CultPlaceSearchOption.SurveyPoints);
            }
        }

        /// <summary>
        /// Default falls through to the primary key index in CultPlace_Resultset, so this set holds
        /// all cult places in key order.
        /// </summary>
        private static void CheckCultPlace()
        {
            if (m_CultPlace_Resultset == null)
            {
                m_CultPlace_Resultset = new CultPlace_Resultset(Database.IrisPdaConnection, CultPlaceSearchOption.Default);
            }
        }

        /// <summary>
        /// Opened once and kept until DisposeInstances; the MaterialType property is its only
        /// caller.
        /// </summary>
        private static void CheckMaterialType()
        {
            if (m_MaterialType_Resultset == null)
            {
                m_MaterialType_Resultset = new MaterialType_Resultset(Database.IrisPdaConnection);
            }
        }

        /// <summary>
        /// Used by the ProvenanceType property; the name of the property differs from the field.
        /// </summary>
        private static void CheckProvenance()
        {
            if (m_Provenance_Resultset == null)
            {
                m_Provenance_Resultset = new Provenance_Resultset(Database.IrisPdaConnection);
            }
        }

        /// <summary>
        /// Used by the PropHistType property, following the same null test as the other checks.
        /// </summary>
        private static void CheckPropHist()
        {
            if (m_PropHist_Resultset == null)
            {
                m_PropHist_Resultset = new PropHist_Resultset(Database.IrisPdaConnection);
            }
        }

        /// <summary>
        /// Code resultset Genus
        /// </summary>
        public static Genus_Resultset Genus
        {
            get
            {
                // The first caller pays the cost of opening the table; later calls get the same
                // object with its cursor where the last user left it.
                CheckGenus();
                return m_Genus_Resultset;
            }
        }
        /// <summary>
        /// Code resultset Genus that have accessions
        /// </summary>
        public static Genus_Resultset GenusWithAccessions
        {
            get
            {
                // Also opened in advance by LoadBrowseCodeLists, so after that call this getter
                // only returns the existing set.
                CheckGenusWithAccessions();
                return m_GenusWithAccessions_Resultset;
            }
        }
        /// <summary>
        /// Code resultset Family
        /// </summary>
        public static Family_Resultset Family
        {
            get
            {
                CheckFamily();
                return m_Family_Resultset;
            }
        }
        /// <summary>
        /// Code resultset Family that dhave accessions
        /// </summary>
        public static Family_Resultset FamilyWithAccessions
        {
            get
            {
                // Shares its creation with LoadBrowseCodeLists through CheckFamilyWithAccessions,
                // so both paths yield one object.
                CheckFamilyWithAccessions();
                return m_FamilyWithAccessions_Resultset;
            }
        }

        /// <summary>
        /// Code resultset CultPlace sorted on the code tree field used for browsing
        /// </summary>
        public static CultPlace_Resultset CultPlaceByCodeTree
        {
            get
            {
                CheckCultPlaceByCodeTree();
                return m_CultPlaceByCodeTree_Resultset;
            }
        }
        /// <summary>
        /// Code resultset CultPlace limited to survey points
        /// </summary>
        public static CultPlace_Resultset CultPlaceSurveyPoints
        {
            get
            {
                // The range on the index limits this set, so Seek and Read here only ever see
                // survey point records.
                CheckCultPlaceSurveyPoints();
                return m_CultPlaceSurveyPoints_Resultset;
            }
        }
        /// <summary>
        /// Code resultset CultPlace
        /// </summary>
        public static CultPlace_Resultset CultPlace
        {
            get
            {
                CheckCultPlace();
                return m_CultPlace_Resultset;
            }
        }

        /// <summary>
        /// Code resultset AccType
        /// </summary>
        public static AccType_Resultset AccType
        {
            get
            {
                // AccType and several properties below do the null test inline instead of through
                // a Check method; the effect is the same.
                if (m_AccType_Resultset == null)
                {
                    m_AccType_Resultset = new AccType_Resultset(Database.IrisPdaConnection);
                }
                return m_AccType_Resultset;
            }
        }

        /// <summary>
        /// Code resultset LabelType (version 1)
        /// </summary>
        public static LabelType_Resultset LabelType
        {
            get
            {
                if (m_LabelType_Resultset == null)
                {
                    // The second constructor argument is the only difference from LabelType2; both
                    // use one class but keep separate cursors.
                    m_LabelType_Resultset = new LabelType_Resultset(Database.IrisPdaConnection, 1);
                }
                return m_LabelType_Resultset;
            }
        }

        /// <summary>
        /// Code resultset LabelType (version 2)
        /// </summary>
        public static LabelType_Resultset LabelType2
        {
            get
            {
                if (m_LabelType2_Resultset == null)
                {
                    m_LabelType2_Resultset = new LabelType_Resultset(Database.IrisPdaConnection, 2);
                }
                return m_LabelType2_Resultset;
            }
        }

        /// <summary>
        /// Code resultset LabelStatusType
        /// </summary>
        public static LabelStatusType_Resultset LabelStatusType
        {
            get
            {
                if (m_LabelStatusType_Resultset == null)
                {
                    m_LabelStatusType_Resultset = new LabelStatusType_Resultset(Database.IrisPdaConnection);
                }
                return m_LabelStatusType_Resultset;
            }
        }

        /// <summary>
        /// Code resultset CultStatus
        /// </summary>
        public static CultStatus_Resultset CultStatus
        {
            get
            {
                if (m_CultStatus_Resultset == null)
                {
                    // LoadItemStatusArrays walks this same object with ReadFirst and Read, so
                    // loading the status texts moves this cursor for every other user.
                    m_CultStatus_Resultset = new CultStatus_Resultset(Database.IrisPdaConnection);
                }
                return m_CultStatus_Resultset;
            }
        }

        /// <summary>
        /// Code resultset TaskType
        /// </summary>
        public static TaskType_Resultset TaskType
        {
            get
            {
                // Each Codelist_CF set is opened by DoOpen with its own list type id, which is
                // also put in front of every seek key for lookups.
                if (m_TaskType_Resultset == null) m_TaskType_Resultset = new TaskType_Resultset(Database.IrisPdaConnection);
                return m_TaskType_Resultset;
            }
        }

        /// <summary>
        /// Code resultset DetLevel
        /// </summary>
        public static DetLevel_Resultset DetLevel
        {
            get
            {
                if (m_DetLevel_Resultset == null) m_DetLevel_Resultset = new DetLevel_Resultset(Database.IrisPdaConnection);
                return m_DetLevel_Resultset;
            }
        }

        /// <summary>
        /// Code resultset DetType
        /// </summary>
        public static DetType_Resultset DetType
        {
            get
            {
                if (m_DetType_Resultset == null) m_DetType_Resultset = new DetType_Resultset(Database.IrisPdaConnection);
                return m_DetType_Resultset;
            }
        }

        /// <summary>
        /// Code resultset Gender
        /// </summary>
        public static Gender_Resultset GenderType
        {
            get
            {
                // The property is named GenderType but goes through CheckGender and the
                // m_Gender_Resultset field.
                CheckGender();
                return m_Gender_Resultset;
            }
        }

        /// <summary>
        /// Code resultset InspCond
        /// </summary>
        public static InspCond_Resultset InspCond
        {
            get
            {
                if (m_InspCond_Resultset == null) m_InspCond_Resultset = new InspCond_Resultset(Database.IrisPdaConnection);
                return m_InspCond_Resultset;
            }
        }

        /// <summary>
        /// Code resultset InspValue
        /// </summary>
        public static InspValue_Resultset InspValue
        {
            get
            {
                if (m_InspValue_Resultset == null) m_InspValue_Resultset = new InspValue_Resultset(Database.IrisPdaConnection);
                return m_InspValue_Resultset;
            }
        }

        /// <summary>
        /// Code resultset InspAgeClass
        /// </summary>
        public static InspAgeClass_Resultset InspAgeClass
        {
            get
            {
                if (m_InspAgeClass_Resultset == null) m_InspAgeClass_Resultset = new InspAgeClass_Resultset(Database.IrisPdaConnection);
                return m_InspAgeClass_Resultset;
            }
        }

        /// <summary>
        /// Code resultset InspLifeExp
        /// </summary>
        public static InspLifeExp_Resultset InspLifeExp
        {
            get
            {
                if (m_InspLifeExp_Resultset == null) m_InspLifeExp_Resultset = new InspLifeExp_Resultset(Database.IrisPdaConnection);
                return m_InspLifeExp_Resultset;
            }
        }
        /// <summary>
        /// Code resultset InspWorkType
        /// </summary>
        public static InspWorkType_Resultset InspWorkType
        {
            get
            {
                if (m_InspWorkType_Resultset == null) m_InspWorkType_Resultset = new InspWorkType_Resultset(Database.IrisPdaConnection);
                return m_InspWorkType_Resultset;
            }
        }

        /// <summary>
        /// Code resultset MaterialType
        /// </summary>
        public static MaterialType_Resultset MaterialType
        {
            get
            {
                // Same lazy pattern as the inline getters, routed through CheckMaterialType.
                CheckMaterialType();
                return m_MaterialType_Resultset;
            }
        }

        /// <summary>
        /// Code resultset Personnel
        /// </summary>
        public static Personnel_Resultset Personnel
        {
            get
            {
                if (m_Personnel_Resultset == null) m_Personnel_Resultset = new Personnel_Resultset(Database.IrisPdaConnection);
                return m_Personnel_Resultset;
            }
        }

        /// <summary>
        /// Code resultset PropHistType
        /// </summary>
        public static PropHist_Resultset PropHistType
        {
            get
            {
                CheckPropHist();
                return m_PropHist_Resultset;
            }
        }

        /// <summary>
        /// Code resultset Provenance
        /// </summary>
        public static Provenance_Resultset ProvenanceType
        {
            get
            {
                CheckProvenance();
                return m_Provenance_Resultset;
            }
        }

        private static void LoadItemStatusArrays()
        {
            System.Collections.ArrayList active = new System.Collections.ArrayList();
            System.Collections.ArrayList inactive = new System.Collections.ArrayList();
            System.Collections.ArrayList unknown = new System.Collections.ArrayList();
            System.Collections.ArrayList procedure = new System.Collections.ArrayList();
            // A new list is created on every run, so ids are never appended to a list from an
            // earlier load.
            m_PropagationContextItemStatus = new System.Collections.ArrayList();

            // build list of active and not existing itemstatus, s.a. when a cultivar place is not existing
            for (bool moreData = CodeResultSets.CultStatus.ReadFirst(); moreData; moreData = CodeResultSets.CultStatus.Read())
            {
                // Status ids are grouped by CultActive: 1 active, 0 not existing, 2 unknown, 3
                // procedure; any other value puts the id in no group. For example, ids 4 and 9
                // with CultActive 1 end up as "4,9" in the active text.
                switch (CodeResultSets.CultStatus.CultActive)
                {
                    // Ids are stored as text here because each group is later joined into one
                    // comma separated string.
                    case 1: active.Add(CodeResultSets.CultStatus.CultStatusId.ToString()); break;
                    case 0: inactive.Add(CodeResultSets.CultStatus.CultStatusId.ToString()); break;
                    case 2: unknown.Add(CodeResultSets.CultStatus.CultStatusId.ToString()); break;
                    case 3: procedure.Add(CodeResultSets.CultStatus.CultStatusId.ToString()); break;
                }


                // StatusContext is nullable; a null context never counts, and only the value 1
                // marks a propagation context. The id is added as the value itself, not as text,
                // which is what ItemStatusIsPropagationContext compares against.
                if (CodeResultSets.CultStatus.StatusContext.HasValue && CodeResultSets.CultStatus.StatusContext.Value == 1)
                {
                    m_PropagationContextItemStatus.Add(CodeResultSets.CultStatus.CultStatusId);
                }
            }
            // String.Join on an empty array returns an empty string, not null, so a group with no
            // statuses still counts as loaded and its getter does not rerun the loop.
            m_ActiveItemStatusCommatext = String.Join(",",(string[]) active.ToArray(typeof(string)));
            m_NotExistingItemStatusCommatext = String.Join(",", (string[])inactive.ToArray(typeof(string)));
            m_UnknownItemStatusCommatext = String.Join(",", (string[])unknown.ToArray(typeof(string)));
            m_ProcedureItemStatusCommatext = String.Join(",", (string[])procedure.ToArray(typeof(string)));
        }

        /// <summary>
        /// Readonly property that shows all active cultstatus in a Transact-SQL commatext string
        /// </summary>
        public static string ActiveItemStatusCommatext
        {
            get {
                // One call to LoadItemStatusArrays sets all four texts and the propagation list,
                // so whichever getter runs first loads the others too.
                if (m_ActiveItemStatusCommatext == null) LoadItemStatusArrays();
                return m_ActiveItemStatusCommatext;
            }
        }

        /// <summary>
        /// Readonly property that shows all not existing cultstatus in a Transact-SQL commatext string
        /// </summary>
        public static string NotExistingItemStatusCommatext
        {
            get
            {
                // Reuses the load done by any of the other item status getters; only a null field
                // triggers a reload.
                if (m_NotExistingItemStatusCommatext == null) LoadItemStatusArrays();
                return m_NotExistingItemStatusCommatext;
            }
        }

        /// <summary>
        /// Readonly property that shows all unknown cultstatus in a Transact-SQL commatext string
        /// </summary>
        public static string UnknownItemStatusCommatext
        {
            get
            {
                // Holds the ids whose CultActive is 2, joined with commas.
                if (m_UnknownItemStatusCommatext == null) LoadItemStatusArrays();
                return m_UnknownItemStatusCommatext;
            }
        }

        /// <summary>
        /// Used to determine if an itemstatus is a propagation context
        /// </summary>
        /// <param name="itemstatus">The item status that should be tested</param>
        /// <returns>If item status is propagation context returns true, otherwise false</returns>
        public static bool ItemStatusIsPropagationContext(object itemstatus) {
            // A null argument returns false before any loading, so it never causes a read of
            // CultStatus.
            if (itemstatus == null) return false;

            // The list is filled together with the comma texts, so this may run the whole status
            // load on first use.
            if (m_PropagationContextItemStatus == null) LoadItemStatusArrays();
            // IndexOf compares with Equals against the stored CultStatusId values, so an argument
            // of another type, such as the text form used in the comma texts, does not match even
            // when it prints the same.
            return m_PropagationContextItemStatus.IndexOf(itemstatus) >= 0;
        }

        /// <summary>
        /// Creating the Garden set also calls Read once, so its fields such as GardenMapID can be
        /// read straight away.
        /// </summary>
        private static void CheckGarden()
        {
            if (m_GardenResultset == null)
            {
                m_GardenResultset = new Garden_Resultset(Database.IrisPdaConnection);
                m_GardenResultset.Read();
            }
        }
        /// <summary>
        /// Code resultset Garden
        /// </summary>
        public static Garden_Resultset Garden
        {
            get
            {
                // Garden is positioned only when it is created; later callers get the cursor
                // wherever the last caller left it.
                CheckGarden();
                return m_GardenResultset;
            }
        }

        /// <summary>
        /// Code resultset GardenMap
        /// </summary>
        public static GardenMap_Resultset GardenMap
        {
            get
            {
                if (m_GardenMapResultset == null)
                {
                    // CheckGarden must run first because the map id comes from Garden's current
                    // record; if another caller has moved Garden by then, the id of that record is
                    // used.
                    CheckGarden();
                    m_GardenMapResultset = new GardenMap_Resultset(m_GardenResultset.GardenMapID, Database.IrisPdaConnection);
                    // Read positions the map on its first record right after opening, as is done
                    // for Garden.
                    m_GardenMapResultset.Read();
                }
                return m_GardenMapResultset;
            }
        }

        /// <summary>
        /// Code resultset MapProvider
        /// </summary>
        public static MapProvider_Resultset MapProvider
        {
            get
            {
                if (m_MapProvider_Resultset == null)
                {
                    // MapProvider is opened without a Read, unlike Garden and GardenMap, so
                    // callers position it themselves.
                    m_MapProvider_Resultset = new MapProvider_Resultset(Database.IrisPdaConnection);
                }
                return m_MapProvider_Resultset;
            }
        }



        /// <summary>
        ///     The code resultset for AccType
        /// </summary>
        private static AccType_Resultset m_AccType_Resultset = null;
        /// <summary>
        ///     The code resultset for genus (all)
        /// </summary>
        private static Genus_Resultset m_Genus_Resultset = null;

        /// <summary>
        ///     The code resultset for genus that have accessions
        ///     (used for browsing)
        /// </summary>
        private static Genus_Resultset m_GenusWithAccessions_Resultset = null;

        /// <summary>
        ///     The code resultset for families (all)
        /// </summary>
        private static Family_Resultset m_Family_Resultset = null;

        /// <summary>
        ///     The code resultset for families that have accessions
        ///     (used for browsing)
        /// </summary>
        private static Family_Resultset m_FamilyWithAccessions_Resultset = null;

        /// <summary>
        ///     The code resultset for cultivar places
        /// </summary>
        private static CultPlace_Resultset m_CultPlace_Resultset = null;
        /// <summary>
        /// Cult places ordered by the code tree index; LoadBrowseCodeLists opens this one in
        /// advance.
        /// </summary>
        private static CultPlace_Resultset m_CultPlaceByCodeTree_Resultset = null;
        /// <summary>
        /// Cult places restricted by the survey point index range.
        /// </summary>
        private static CultPlace_Resultset m_CultPlaceSurveyPoints_Resultset = null;

        /// <summary>
        ///     The code resultset for labeltype (version 1)
        /// </summary>
        private static LabelType_Resultset m_LabelType_Resultset = null;

        /// <summary>
        ///     The code resultset for labeltype (version 2)
        /// </summary>
        private static LabelType_Resultset m_LabelType2_Resultset = null;

        /// <summary>
        ///     The code resultset for label status types
        /// </summary>       
        private static LabelStatusType_Resultset m_LabelStatusType_Resultset = null;

        /// <summary>
        ///     The code resultset for cultivation statuses
        /// </summary>       
        private static CultStatus_Resultset m_CultStatus_Resultset = null;

        /// <summary>
        /// GardenResultset
        /// </summary>
        private static Garden_Resultset m_GardenResultset = null;

        /// <summary>
        /// GardenMapResultset
        /// </summary>
        private static GardenMap_Resultset m_GardenMapResultset = null;

        /// <summary>
        ///     The code resultset for gender
        /// </summary>       
        private static Gender_Resultset m_Gender_Resultset = null;

        /// <summary>
        /// The code resultset for MapProvider
        /// </summary>
        private static MapProvider_Resultset m_MapProvider_Resultset = null;

        /// <summary>
        /// The code resultset for material type
        /// </summary>
        private static MaterialType_Resultset m_MaterialType_Resultset = null;

        /// <summary>
        /// The code resultset for task type
        /// </summary>
        private static TaskType_Resultset m_TaskType_Resultset = null;

        /// <summary>
        /// The code resultset for DetLevel
        /// </summary>
        private static DetLevel_Resultset m_DetLevel_Resultset = null;

        /// <summary>
        /// The code resultset for DetType
        /// </summary>
        private static DetType_Resultset m_DetType_Resultset = null;

        /// <summary>
        /// Inspection code lists; each is a separate CodeList_CF result set filtered on its own
        /// list type id.
        /// </summary>
        private static InspCond_Resultset m_InspCond_Resultset = null;
        private static InspValue_Resultset m_InspValue_Resultset = null;
        private static InspAgeClass_Resultset m_InspAgeClass_Resultset = null;
        private static InspLifeExp_Resultset m_InspLifeExp_Resultset = null;
        private static InspWorkType_Resultset m_InspWorkType_Resultset = null;
        /// <summary>
        /// Personnel result set, created inline by the Personnel property.
        /// </summary>
        private static Personnel_Resultset m_Personnel_Resultset = null;
        private static Provenance_Resultset m_Provenance_Resultset = null;
        private static PropHist_Resultset m_PropHist_Resultset = null;

        /// <summary>
        /// Null means not yet loaded; LoadItemStatusArrays fills this together with the three texts
        /// below.
        /// </summary>
        private static string m_ActiveItemStatusCommatext = null;
        private static string m_NotExistingItemStatusCommatext = null;
        private static string m_UnknownItemStatusCommatext = null;
        /// <summary>
        /// Filled with the ids whose CultActive is 3, alongside the other three texts.
        /// </summary>
        private static string m_ProcedureItemStatusCommatext = null;
        /// <summary>
        /// Holds the CultStatusId values whose StatusContext is 1; stays null until the first
        /// status load.
        /// </summary>
        private static System.Collections.ArrayList m_PropagationContextItemStatus = null;

    }
}
