/*
 * Keeps the image rows of one accession as a CSLA child list. A parent either creates it empty or
 * loads it from a TaxonImage_CFResultSet. It is saved later through Update, using an open
 * SqlCeConnection and the owning Accession. Each row becomes a TaxonImage child, and AddNewCore
 * lets bound controls append blank ones.
 */
using System;
using CslaCE;
using CslaCE.Core;
using System.Data.SqlServerCe;
using IrisPda.Data.AccessionRSResultSets;

namespace IrisPda.Data
{
    [Serializable()]
    public class TaxonImages : BusinessListBase<TaxonImages, TaxonImage>
    {
        #region Factory Methods

        internal static TaxonImages NewTaxonImages()
        {
            return new TaxonImages();
        }

        internal static TaxonImages GetTaxonImages(TaxonImage_CFResultSet dr)
        {
            return new TaxonImages(dr);
        }

        /// <summary>
        /// Marking the list as a child means it is saved through its parent rather than on its own.
        /// </summary>
        private TaxonImages()
        { 
            MarkAsChild();
        }

        private TaxonImages(TaxonImage_CFResultSet dr)
        {
            MarkAsChild();
            Fetch(dr);
        }
        #endregion

        #region Data Access

        private void Fetch(TaxonImage_CFResultSet dr)
        {
            // List-changed events stay off while rows are added, so bound controls are not
            // notified once per row.
            RaiseListChangedEvents = false;
            while (dr.Read())
                this.Add(TaxonImage.GetTaxonImage(dr));
            RaiseListChangedEvents = true;
        }

        internal void Update(SqlCeConnection cn, Accession parent)
        {
            RaiseListChangedEvents = false;

            // loop through the list and update any edited codes
            foreach (TaxonImage child in this)
            {
                // New children are inserted and all others are updated, each with the same
                // connection and parent.
                if (child.IsNew) child.Insert(cn, parent); else child.Update(cn, parent);
            }

            RaiseListChangedEvents = true;
        }
        #endregion

        #region Search

        public TaxonImage ItemByImageId(int imageid)
        {
            // An id of 0 is rejected with InvalidOperationException. Otherwise the first match is
            // returned, or null when nothing matches.
            if (imageid == 0)
                throw new InvalidOperationException("ItemByImageId(0) is not supported!");

            foreach (TaxonImage child in this)
            {
                if (child.ImageId == imageid)
                    return child;
            }
            // ho hum, not there...
            return null;
        }
        #endregion

        #region New
        protected override object AddNewCore()
        {
            TaxonImage item = TaxonImage.NewTaxonImage(0);
            this.Add(item);
            return item;
        }
        #endregion

    }
}
