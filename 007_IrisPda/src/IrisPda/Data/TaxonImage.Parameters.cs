/*
 * Writes a taxon photo into the TaxonImage_CF result set, after first stamping the user's initials
 * and the current time on the photo's own fields. An insert gives the photo an id and takes its
 * accession, and its taxon if none is set, from the parent, then adds one record. An update writes
 * the columns, the thumbnail and the full picture file into the current row.
 */
using System;
using System.Data.SqlServerCe;
using CslaCE;
using IrisPda.Data.AccessionRSResultSets;

namespace IrisPda.Data
{
	public partial class TaxonImage
	{
		/// <summary>
		/// A new photo belongs to the accession (and its taxon) it is saved with; the full picture is
		/// read from ImageFileName.
		/// </summary>
		private void AddInsertParameters(TaxonImage_CFResultSet rs, Accession parent) {
			// An id of 0 means the photo has none yet; an id that is already set is kept.
			if (_imageId == 0)
				_imageId = TaxonImage_CFResultSet.GetNextImageId();
			_tempImageId = 0;
			_accId = parent.AccId;
			if (_taxonId == 0)
				_taxonId = parent.TaxonId;
			_updateKind = (short)IrisPda.Data.UpdateKind.Insert;
			_modInit = UserDetails.Instance.UserInit;
			_modDate = DateTime.Now;
			rs.AddTaxonImage(_imageId, _taxonId, _accId, _imageType, _statusType, ImageFileName, _imageThumb, _imageSize,
				GetNullableString(_imageDate), GetNullableString(_comment), GetNullableString(_origin), GetNullableString(_provider),
				_updateKind, _modInit, _modDate.Date, _cultId);
		}

		private void AddUpdateParameters(TaxonImage_CFResultSet rs, Accession parent) {
			_modInit = UserDetails.Instance.UserInit;
			_modDate = DateTime.Now;
			// A photo still waiting as an insert stays an insert after it is edited; any other
			// photo becomes an update.
			if (_updateKind != (short)IrisPda.Data.UpdateKind.Insert)
				_updateKind = (short)IrisPda.Data.UpdateKind.Update;
			rs.SafeSetValueInt32("TaxonId", _taxonId);
			rs.SafeSetValueString("ImageType", _imageType);
			rs.SafeSetValueInt32("StatusType", _statusType);
			rs.SafeSetValueInt32("ImageSize", _imageSize);
			rs.SafeSetValueString("ImageDate", _imageDate);
			rs.SafeSetValueString("Comment", _comment);
			rs.SafeSetValueString("Origin", _origin);
			rs.SafeSetValueString("Provider", _provider);
			// A CultId of 0 is written as null.
			rs.SafeSetValueInt32("CultId", _cultId == 0 ? (int?)null : _cultId);
			// the edited photo (fmImage) is in ImageFileName, as for a new one
			rs.SetImageThumb(_imageThumb);
			rs.SetBytesFromFile("ImageFull", ImageFileName);
			rs.UpdateKind = _updateKind;
			rs.ModInit = _modInit;
			rs.ModDate = _modDate.Date;
		}
	}
}
