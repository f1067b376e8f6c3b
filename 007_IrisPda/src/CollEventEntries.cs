/*
 * Holds the entries of one collection event as a child list, loaded from a result set and saved
 * through the parent event's connection. Entries are added through four typed methods, each of
 * which first scans the list and refuses a duplicate by returning null. Each method then creates
 * the entry through the base AddNew, which runs the AddNewCore override, and fills it from the
 * source. ItemCommaList turns the entries' item ids into one comma-separated string.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using CslaCE;
using CslaCE.Core;
using IrisPda.Data.CollEventRSResultSets;
namespace IrisPda.Data
{

/// <summary>
/// Retrieve all the CollEvent entries
/// </summary>
[Serializable()]
public class CollEventEntries : BusinessListBase<CollEventEntries,CollEventEntry>
{
		

          #region Factory Methods
        internal static CollEventEntries NewEventEntries()
        {
            return new CollEventEntries();
        }
        internal static CollEventEntries GetEventEntries(CollEventEntry_CFResultSet dr)
        {
            return new CollEventEntries(dr);
        }
        #endregion
        #region Constructors
        /// <summary>
        /// Marking the list as a child means it is saved through the parent's Update call with the
        /// parent's connection, not on its own.
        /// </summary>
        private CollEventEntries() { MarkAsChild(); }
        private CollEventEntries(CollEventEntry_CFResultSet dr)
        {
            MarkAsChild();
            Fetch(dr);
        }
        #endregion

        #region Private Methods
        private void Fetch(CollEventEntry_CFResultSet dr)
        {
            // Turning off list-changed events during the load stops bound controls from being
            // notified once per row.
            this.RaiseListChangedEvents = false;

            while (dr.Read())
                this.Add(CollEventEntry.GetCollEventEntry(dr));
            this.RaiseListChangedEvents = true;
        }
        #endregion

        #region Update Methods

        internal void Update(SqlCeConnection cn, CollEvent parent)
        {
            this.RaiseListChangedEvents = false;
            foreach (CollEventEntry obj in this)
            {
                // New entries are inserted and the rest are updated, all on the one connection the
                // parent passes in.
                if (obj.IsNew)
                    obj.Insert(cn, parent);
                else
                    obj.Update(cn, parent);
            }
            this.RaiseListChangedEvents = true;
        }

        #endregion

        /// <summary>
        /// The base AddNew calls this, so every AddNew method below gets an entry made by
        /// NewCollEventEntry(0) that is already in the list.
        /// </summary>
        protected override object AddNewCore() //optional - how to extend a BindingList 
        {
            CollEventEntry item = CollEventEntry.NewCollEventEntry(0);
            this.Add(item);
            return item;
        }

        /// <summary>
        /// An accession is seen as present whenever any entry has that ObjectID, whatever its other
        /// fields hold.
        /// </summary>
        private bool AccessionEntryExist(int objectID)
        {
            foreach (CollEventEntry obj in this)
            {
                if (obj.ObjectID.Equals(objectID))
                    return true;
            }
            return false;
        }
 
        /// <summary>
        /// Both ids must match, so two items of the same accession are both allowed.
        /// </summary>
        private bool AccessionItemEntryExist(int objectID, int itemID)
        {
            foreach (CollEventEntry obj in this)
            {
                if (obj.ObjectID.Equals(objectID) && obj.ItemID.Equals(itemID))
                    return true;
            }
            return false;
        }

        private bool LocationEntryExist(int placeID)
        {
            foreach (CollEventEntry obj in this)
            {
                if (obj.PlaceID.Equals(placeID))
                    return true;
            }
            return false;
        }

        private bool TaxonEntryExist(int taxonID)
        {
            foreach (CollEventEntry obj in this)
            {
                if (obj.TaxonID.Equals(taxonID))
                    return true;
            }
            return false;
        }




        /// <summary>
        /// A null return means the accession is already listed and nothing was added.
        /// </summary>
        public CollEventEntry AddNewAccession(Accession _source)
        {
            if (AccessionEntryExist(_source.AccId) == true)
                return null;

            CollEventEntry cee = base.AddNew();
            cee.AssignAccessionDetails(_source);
            return cee;
        }

        public CollEventEntry AddNewLocation(int placeId, string placeCodeTree, string placeName) 
        {
            if (LocationEntryExist(placeId) == true)
                return null;

            CollEventEntry cee = base.AddNew();
            cee.AssignLocationDetails(placeId, placeCodeTree, placeName);
            return cee;
        }

        public CollEventEntry AddNewTaxon(int taxonId, string taxonName)
        {
            if (TaxonEntryExist(taxonId) == true)
                return null;

            CollEventEntry cee = base.AddNew();
            cee.AssignTaxonDetails(taxonId, taxonName);
            return cee;
        }

        /// <summary>
        /// The duplicate check uses the cultivation's own AccId, not the accession passed in as the
        /// parent.
        /// </summary>
        public CollEventEntry AddNewAccessionItem(Accession _parent, Cultivation _source)
        {
            if (AccessionItemEntryExist(_source.AccId, _source.CultId) == true)
                return null;

            CollEventEntry cee = base.AddNew();
            cee.AssignAccessionItemDetails(_parent, _source);
            return cee;
        }

        /// <summary>
        /// Entries with ids 12 and 40 give "12,40", and an empty list gives an empty string.
        /// </summary>
        public String ItemCommaList()
        {
            String[] itemList = new string[this.Count];
            int i = 0;
            foreach (CollEventEntry cee in this)
            {
                // Every entry must carry an item id, and the message names the position of the
                // first one that doesn't.
                if (!cee.ItemID.HasValue)
                    throw new InvalidExpressionException(String.Format("CollEventEntry.ItemCommaList[{0}].ItemID is null", i));

                itemList[i] = cee.ItemID.Value.ToString();
                i++;
            }
            return String.Join(",", itemList);
        }

}
}
