/*
 * Represents one photo of an accession as a CSLA editable child object. It carries the record's
 * ids, type, status, thumbnail, size, date, comment, provider, origin and modification fields, and
 * it checks the required type and the maximum lengths. Rows arrive through the result-set
 * constructor, which copies the columns and marks the object old. The full picture is not read at
 * that point; LoadImageFull reads it later, on demand, into one shared temporary file. The parent
 * accession calls Insert, Update or DeleteSelf with an open connection, and Insert and Update end
 * with ReleaseResources so the picture is read again on next demand.
 */
using System;
using System.Data.SqlServerCe;
using System.Drawing;
using CslaCE;
using CslaCE.Validation;
using IrisPda.Data.AccessionRSResultSets;
using System.Security;
using System.IO;
using System.Windows.Forms;

namespace IrisPda.Data
{
	/// <summary>
	/// TaxonImage (editable child object).
	/// </summary>
	[Serializable]
	public partial class TaxonImage : BusinessBase<TaxonImage>
	{
		#region Business Properties

		/// <summary>
		/// Shared by every instance and counting up from int.MinValue. Temporary ids are therefore
		/// negative and never repeat within a run, and the first one handed out is int.MinValue +
		/// 1.
		/// </summary>
		private static int m_tempImageId = int.MinValue;

		private Int32 _imageId = 0;

		/// <summary>
		/// Image Id ()
		/// </summary>
		public Int32 ImageId
		{
			// Falls back to the temporary id only while no stored id is set. FetchObject clears
			// the temporary id, so a fetched object always reports its stored id.
			get { return _imageId == 0? _tempImageId : _imageId; }
		}

		private Int32 _tempImageId = 0;

		/// <summary>
		/// Gives an unsaved object a temporary id once. It returns false and changes nothing when
		/// the object already has a stored or temporary id.
		/// </summary>
		public bool AssignTempImageId() {
			if (_tempImageId == 0 && _imageId == 0) {
				m_tempImageId++;
				_tempImageId = m_tempImageId;
				return true;
			} else
				return false;
		}

		private Int32 _taxonId = 0;

		/// <summary>
		/// Taxon Id ()
		/// </summary>
		public Int32 TaxonId
		{
			get { return _taxonId; }
			set
			{
				CanWriteProperty("TaxonId", true);
				if (!_taxonId.Equals(value))
				{
					_taxonId = value;
					PropertyHasChanged("TaxonId");
				}
			}
		}

		private Int32 _accId = 0;

		/// <summary>
		/// Accession Id ()
		/// </summary>
		public Int32 AccId
		{
			get { return _accId; }
			set
			{
				CanWriteProperty("AccId", true);
				if (!_accId.Equals(value))
				{
					_accId = value;
					PropertyHasChanged("AccId");
				}
			}
		}

		private Int32 _cultId = 0;

		/// <summary>
		/// Culture Id ()
		/// </summary>
		public Int32 CultId
		{
			get { return _cultId; }
			set
			{
				CanWriteProperty("CultId", true);
				if (!_cultId.Equals(value))
				{
					_cultId = value;
					PropertyHasChanged("CultId");
				}
			}
		}

        private string _imageType = string.Empty;

		public string ImageType {
			get { return _imageType; }
			set
			{
				CanWriteProperty("ImageType", true);
			    if (value == null) value = string.Empty;
				if (!_imageType.Equals(value)) {
					_imageType = value;
					PropertyHasChanged("ImageType");
				}
			}
		}

        private Int32 _statusType = 0;

		/// <summary>
		/// Status Type ()
		/// </summary>
		public Int32 StatusType {
			get { return _statusType; }
			set {
				CanWriteProperty("StatusType", true);
				if (!_statusType.Equals(value)) {
					_statusType = value;
					PropertyHasChanged("StatusType");
				}
			}
		}

        /// <summary>
        /// _imageFullLoaded records that a full-picture read was tried. _imageBytesRead holds how
        /// many bytes that read wrote to ImageFileName, and is zero when there were none.
        /// </summary>
        private bool _imageFullLoaded = false;
        private long _imageBytesRead = 0;

		/// <summary>
		/// Only resets the two load fields, so the next LoadImageFull queries the database again.
		/// The temporary file itself is left in place.
		/// </summary>
		public void ReleaseResources() {
			_imageFullLoaded = false;
			_imageBytesRead = 0;
		}

		/// <summary>
		/// Loads Image Full
		/// </summary>
		/// <returns></returns>
		public bool LoadImageFull() {
			// Reads at most once until ReleaseResources is called. A missing row or a null column
			// also counts as loaded, so later calls return false without querying again.
			if (!_imageFullLoaded) FetchImageFull();
			return _imageBytesRead > 0;
		}

		public static int MaxFileSize {
			get {
				int bytes = 2146000; // about 8M picture
				// Calculate byte sizes, that are multiples of 512
				bytes = 512 * (1 + bytes / 512);
				return bytes;
				}
		}

		/// <summary>
		/// Fixed text for display; it is not computed from MaxFileSize.
		/// </summary>
		public static string MaxFileSizeText {
			get { return "2.14 MB/~8MP"; }
		}

		/// <summary>
		/// Returns the linear factor that brings width × height down to about newresolution pixels,
		/// and never more than 1. Example: 2000 × 1000 = 2000000 pixels with newresolution 500000
		/// gives sqrt(0.25) = 0.5, so the picture becomes 1000 × 500.
		/// </summary>
		public static float DownScaleFactor(int width, int height, int newresolution)
		{
			int oldresolution = width * height;
			if (newresolution > oldresolution)
				return ((float) 1.0);
	        return (float) Math.Sqrt(((double) newresolution) / ((double) oldresolution));
		}

	    /// <summary>
	    /// Fits the picture into a 200-pixel square while keeping its aspect ratio. It then returns
	    /// the box's width plus height divided by the picture's width plus height. Example: 400 ×
	    /// 200 gives a = 2, w = 200, h = 100 and a factor of 300 / 600 = 0.5; a 200 × 400 portrait
	    /// gives the same 0.5.
	    /// </summary>
	    public static float CalcThumbFactor(Size img) {
	        // split evenly thumb height+width based thumb dimensions
	        float a = ((float)img.Width / (float)img.Height);
	        int w = a >= 1 ? 200 : (int)(200f * a);
	        int h = a >= 1 ? (int)(200f / a) : 200;
	        return ((float)(h+w) / (float)(img.Width + img.Height)); 
		}

		private byte[] _imageThumb = new byte[]{};

		/// <summary>
		/// Image Thumb ()
		/// </summary>
		public byte[] ImageThumb
		{
			get { return _imageThumb; }
			set
			{
				CanWriteProperty("ImageThumb", true);
				// Array Equals compares references, so assigning a different array with identical
				// bytes still marks the object changed.
				if (!_imageThumb.Equals(value))
				{
					_imageThumb = value;
					PropertyHasChanged("ImageThumb");
				}
			}
		}

		private Int32 _imageSize = 0;

		/// <summary>
		/// Image Size ()
		/// </summary>
		public Int32 ImageSize
		{
			get { return _imageSize; }
			set
			{
				CanWriteProperty("ImageSize", true);
				if (!_imageSize.Equals(value))
				{
					_imageSize = value;
					PropertyHasChanged("ImageSize");
				}
			}
		}

		private string _imageDate = string.Empty;

		/// <summary>
		/// Holds the date text as read from the database or as rebuilt by the ImageDateTimeString
		/// setter; nothing else writes it.
		/// </summary>
		public string ImageDate {
			get {
				return _imageDate;
			}
		}

		private SmartDate _imageDateTime = new SmartDate(DateTime.MinValue);

		public DateTime ImageDateTime
		{
			get { return _imageDateTime.Date; }
			// Formats the value as a short date and routes it through ImageDateTimeString, so
			// ImageDateTime, ImageDateTimeString and ImageDate stay in step.
			set { ImageDateTimeString = SmartDate.DateToString(value, "d", true); }
		}

		public string ImageDateTimeString {
			get {
				return _imageDateTime.Text;
			}
			set {
                // A null or empty value clears both the date and ImageDate. Any other text is
                // parsed by SmartDate, and ImageDate is rebuilt from it at day precision.
                if (value == null) value = string.Empty;
			    if (!_imageDateTime.Equals(value)) {
					_imageDateTime.Text = value;
					if (value.Length == 0) {
						_imageDate = string.Empty;
					} else {
						_imageDate = DayMonthOrYear.ToDateString(_imageDateTime.Date, DatePrecision.Day);
					}
					// Clearing the format drops any month or year precision set by
					// SetImageDateTime, so an edited date shows in the default full-day format.
					_imageDateTime.FormatString = null;
					// All three properties read the same field, so each is announced as changed.
					PropertyHasChanged("ImageDateTimeString");
					PropertyHasChanged("ImageDateTime");
					PropertyHasChanged("ImageDate");
				}
			}
		}

		/// <summary>
		/// Null for full-day dates. It holds a coarser pattern when a fetched date has only month
		/// or year precision.
		/// </summary>
		public string ImageDateFormat {
			get {
				return _imageDateTime.FormatString;
			}
		}

		private string _comment = string.Empty;

		/// <summary>
		/// (512)
		/// </summary>
		public string Comment {
			get { return _comment; }
			set
			{
				CanWriteProperty("Comment", true);
                if (value == null) value = string.Empty;
				if (!_comment.Equals(value)) {
					_comment = value;
					PropertyHasChanged("Comment");
				}
			}
		}

		private string _provider = string.Empty;

		/// <summary>
		/// (100)
		/// </summary>
		public string Provider {
			get { return _provider; }
			set
			{
				CanWriteProperty("Provider", true);
                if (value == null) value = string.Empty;
				if (!_provider.Equals(value)) {
					_provider = value;
					PropertyHasChanged("Provider");
				}
			}
		}

        private string _origin = string.Empty;

		/// <summary>
		/// (100)
		/// </summary>
		public string Origin {
			get { return _origin; }
			set
			{
				CanWriteProperty("Origin", true);
                if (value == null) value = string.Empty;
			    if (!_origin.Equals(value)) {
					_origin = value;
					PropertyHasChanged("Origin");
				}
			}
		}

        private Int16 _updateKind = 0;

		/// <summary>
		/// Update Kind ()
		/// </summary>
		public Int16 UpdateKind {
			get { return _updateKind; }
			set
			{
				CanWriteProperty("UpdateKind", true);
				if (!_updateKind.Equals(value)) {
					_updateKind = value;
					PropertyHasChanged("UpdateKind");
				}
			}
		}

		private string _modInit = string.Empty;

		/// <summary>
		/// Mod Init (3)
		/// </summary>
		public string ModInit
		{
			get { return _modInit; }
			set
			{
				CanWriteProperty("ModInit", true);
                if (value == null) value = string.Empty;
				if (!_modInit.Equals(value)) {
					_modInit = value;
					PropertyHasChanged("ModInit");
				}
			}
		}

		/// <summary>
		/// Defaults to today for new objects; FetchObject replaces it with the stored value.
		/// </summary>
		private SmartDate _modDate = new SmartDate(DateTime.Today);

		/// <summary>
		/// Mod Date ()
		/// </summary>
		public DateTime ModDate
		{
			get { return _modDate.Date; }
		}
		
		/// <summary>
		/// Mod Date as text
		/// </summary>
		public string ModDateString
		{
			get { return _modDate.Text; }
			set
			{
				CanWriteProperty("ModDateString", true);	
                if (value == null) value = string.Empty;
				if (!_modDate.Equals(value))
				{
					_modDate.Text = value;
					PropertyHasChanged("ModDateString");
				}
			}			
		}
		
		/// <summary>
		/// Returns the image id.
		/// </summary>
		protected override object GetIdValue()
		{			
			// Uses the stored id only, so objects that hold just a temporary id all report 0 here.
			return _imageId;
		}

		#endregion

		#region Validation Rules

		/// <summary>
		/// Add custom validation rules to the current object.
		/// </summary>
		private void AddCustomRules()
		{
		}

		/// <summary>
		/// Add the default, reusable validation rules for 
		/// the TaxonImage object
		/// </summary>
		private void AddCommonRules()
		{
			// ImageType must be non-empty and at most 10 characters. Comment, Origin and Provider
			// have only maximum lengths.
			ValidationRules.AddRule(CommonRules.StringRequired, "ImageType");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new  CommonRules.MaxLengthRuleArgs("ImageType", 10));

			ValidationRules.AddRule(CommonRules.StringMaxLength, new  CommonRules.MaxLengthRuleArgs("Comment", 512));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new  CommonRules.MaxLengthRuleArgs("Origin", 100));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new  CommonRules.MaxLengthRuleArgs("Provider", 100));
		}

		/// <summary>
		/// Sets up rules for the class.
		/// </summary>
		protected override void AddBusinessRules()
		{
			AddCommonRules();
			AddCustomRules();
		}

		/// <summary>
		/// Sets up authorization rules.
		/// </summary>
		protected override void AddAuthorizationRules()
		{
		}

		#endregion

		#region Factory Methods
	  
		/// <summary>
		/// Create a new object.
		/// </summary>
		internal static TaxonImage NewTaxonImage(int imageId) {
			// With imageId 0 the object can later take a temporary id through AssignTempImageId;
			// any other value blocks that.
			return new TaxonImage(imageId);
		}

		/// <summary>
		///  Getting a TaxonImage_CF child.
		/// </summary>
		internal static TaxonImage GetTaxonImage(TaxonImage_CFResultSet dr)
		{
			return new TaxonImage(dr);
		}

		/// <summary>
		/// Private constructor
		/// </summary>
		private TaxonImage(int imageId)
		{
			_imageId = imageId;
			// Rules run at once, so a new object with an empty ImageType starts out invalid.
			ValidationRules.CheckRules();
			MarkAsChild(); 
		}

		#endregion

		#region Internal data access methods
		
		/// <summary>
		/// Loads data from the database to initialize the properties
		/// of an existing object.
		/// </summary>
		private TaxonImage(TaxonImage_CFResultSet dr)
		{	
			MarkAsChild();	
			Fetch(dr); 		
		}

		
		private void Fetch(TaxonImage_CFResultSet dr) {
			FetchObject(dr);
			// Marked old before the rule check. A freshly read object is therefore neither new nor
			// dirty, yet still reports rules broken by the stored data.
			MarkOld();
			ValidationRules.CheckRules();
		}

		private void FetchImageFull()
		{
			// Looks up the row by accession and image id on the shared connection, and uses only
			// the first row found.
			using (var cmd = new TaxonImage_CFResultSet(_accId, _imageId, Database.IrisPdaConnection))
			if (cmd.ReadFirst()) {
				FetchImageFull(cmd);
			} else {
				// No record found
				_imageBytesRead = 0;
				_imageFullLoaded = true;
			}
		}

		/// <summary>
		/// Every instance writes to the same ImageFileName path, so loading one picture replaces
		/// the file of the one loaded before. The returned byte count decides what LoadImageFull
		/// reports.
		/// </summary>
		private void FetchImageFull(TaxonImage_CFResultSet dr)
		{
			// Write the image to temporary file
			_imageBytesRead = ResultSetHelper.GetBytesToFile(dr, "ImageFull", ImageFileName);
			_imageFullLoaded = true;
		}

		/// <summary>
		/// Loads a TaxonImage_CF object from a result set.
		/// </summary>
		private void FetchObject(TaxonImage_CFResultSet dr)
		{
			_imageId = dr.ImageId;
			_tempImageId = 0; // remove temp id
			_taxonId = dr.TaxonId;
			_accId = ResultSetHelper.SafelyGetInt(dr, "AccId");
			_cultId = ResultSetHelper.SafelyGetInt(dr, "CultId");
			_imageType = dr.ImageType;
			_statusType = ResultSetHelper.SafelyGetInt(dr, "StatusType");
			// A null full-picture column is recorded as loaded with no bytes, so LoadImageFull
			// returns false without a query. Otherwise the flags are reset so the first call reads
			// the picture.
			if (dr.IsImageFullNull()) {
				_imageBytesRead = 0;
				_imageFullLoaded = true;
			} else {
				ReleaseResources();
			}
			_imageThumb = ResultSetHelper.SafelyGetBytes(dr, "ImageThumb");
			_imageSize = dr.ImageSize;
			// Kept as the stored text; SetImageDateTime parses a separate copy for the SmartDate.
			_imageDate = ResultSetHelper.SafelyGetString(dr, "ImageDate");
			SetImageDateTime(_imageDate);
			_comment = ResultSetHelper.SafelyGetString(dr, "Comment");
			_provider = ResultSetHelper.SafelyGetString(dr, "Provider");
			_origin = ResultSetHelper.SafelyGetString(dr, "Origin");
			_updateKind = ResultSetHelper.SafelyGetShort(dr, "UpdateKind");
			_modInit = dr.ModInit;
			_modDate = (SmartDate) ResultSetHelper.SafelyGetDateTime(dr, "ModDate");
		}

		/// <summary>
		/// Parses text that may carry only a month or a year. The precision found picks a
		/// FormatString so that Text shows no more detail than was stored, while full-day dates
		/// keep the default format.
		/// </summary>
		private void SetImageDateTime(string value) {
			if (value.Length == 0) {
				_imageDateTime.FormatString = null;
				_imageDateTime.Text = null;
			} else {
				DatePrecision precision = DatePrecision.Day;
				_imageDateTime.Date = DayMonthOrYear.StringToDateTime(value, ref precision);
				if (precision == DatePrecision.Day) {
					_imageDateTime.FormatString = null;
				} else {
					_imageDateTime.FormatString = DayMonthOrYear.PrecisionFormat(precision);
				}
			}
		}

		/// <summary>
		/// Inserts a new TaxonImage_CF object in the database.
		/// </summary>
		internal void Insert(SqlCeConnection cn, Accession parent) {
			// Nothing to write, but the load flags are still reset, just as after a save.
			if (!IsDirty) {
				ReleaseResources();
				return;
			}
			ExecuteInsert(cn, parent);
			MarkOld();
			ReleaseResources();
		}

		private void ExecuteInsert(SqlCeConnection cn, Accession parent) {
			using (var cmd = new TaxonImage_CFResultSet(parent.AccId, cn))
				AddInsertParameters(cmd, parent);
		}
		
		/// <summary>
		/// Maps an empty string to null for nullable columns. Value must not be null, since its
		/// Length is read first.
		/// </summary>
		public static string GetNullableString(string value) {
		    return value.Length == 0 ? null : value;
        }

		/// <summary>
		/// Updates in the database all changes made to the TaxonImage_CF object.
		/// </summary>
		internal void Update(SqlCeConnection cn, Accession parent) {
			if (!IsDirty) {
				ReleaseResources();
				return;
			}
			if (base.IsDirty) {
				ExecuteUpdate(cn, parent);
				MarkOld();
				ReleaseResources();
			}
		}

		private void ExecuteUpdate(SqlCeConnection cn, Accession parent) {
			using (var cmd = new TaxonImage_CFResultSet(parent.AccId, cn)) {
				// If the row is not found under the parent's accession, DataPortalException is
				// thrown with the image id and nothing is written.
				if (!cmd.MoveToImageId(_imageId)) {
					throw new DataPortalException("ExecuteUpdate. Could not locate ImageId:" + _imageId, this);
				}
				AddUpdateParameters(cmd, parent);
				cmd.Update();
			}
		}
		
		public static string ImageFileName
		{
		    // A fixed name in the temp folder, shared by every instance and every call.
		    get { return Path.GetTempPath() + Path.DirectorySeparatorChar + "~irisbg.jpg"; }
		}
		
		/// <summary>
		/// Self deletes the TaxonImage_CF object from database.
		/// </summary>
		public override void Delete() {
			// Uses the shared application connection rather than one supplied by a caller.
			DeleteSelf(Database.IrisPdaConnection);
		}

		internal void DeleteSelf(SqlCeConnection cn) {
			// An unsaved object has no row, so there is nothing to delete.
			if (IsNew)
				return;
			// A stored object with UpdateKind 0 and a negative id is refused with a
			// SecurityException carrying the CannotEditInInbox resource text.
			if (_updateKind == 0 && _imageId < 0) {
				throw new SecurityException(Resources.CannotEditInInbox);
			}
			ExecuteDelete(cn);
			// Afterwards the object counts as new, so a second DeleteSelf returns at once.
			MarkNew();
		}

		private void ExecuteDelete(SqlCeConnection cn) {
			using (var cmd = new TaxonImage_CFResultSet(_accId, cn)) {
				if (!cmd.MoveToImageId(_imageId)) throw new DataPortalException("ExecuteDelete. Could not locate ImageId:" + _imageId, this);
				// Rows whose UpdateKind is 1 are removed outright. Any other row stays and is
				// flagged with UpdateKind 3, the current user's initials and the current time.
				if (!cmd.IsUpdateKindNull() && cmd.UpdateKind == 1) {
					cmd.Delete();
				} else {
					cmd.UpdateKind = 3;
					cmd.ModInit = UserDetails.Instance.UserInit;
					cmd.ModDate = DateTime.Now;
					cmd.Update();
				}
			}
		}

		/// <summary>
		/// Self deletes the TaxonImage_CF object from the database.
		/// </summary>
		/// <remarks>
		/// Do not call this method, it called by the DataPortal framework.
		/// Instead call Delete() or DeleteChild() which will invoke
		/// this method after firing the delete events.
		/// </remarks>
		protected override void DataPortal_DeleteSelf()
		{
			// The criteria carries ImageId, which is the temporary id when no stored id is set.
			DataPortal_Delete(new Criteria(ImageId));
		}
		#endregion

		#region Privates

		/// <summary>
		/// Carries the image id handed to DataPortal_Delete.
		/// </summary>
		[Serializable()]
		private class Criteria
		{
			public Int32 ImageId;
			public Criteria(Int32 imageId) {
				ImageId = imageId;
			}

			}

		protected override void DataPortal_Delete(object criteria)
		{
			// Ignores the criteria and deletes by the object's own _accId and _imageId on the
			// shared connection.
			ExecuteDelete(Database.IrisPdaConnection);
		}
		#endregion
	}
}
