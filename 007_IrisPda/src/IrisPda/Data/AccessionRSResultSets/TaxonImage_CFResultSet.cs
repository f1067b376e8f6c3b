using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
namespace IrisPda.Data.AccessionRSResultSets
{
	/// <summary>
	/// Represents a strongly typed in-memory cache of data.
	/// </summary>
	
	public  class TaxonImage_CFResultSet : SqlCeResultSet  {
		ResultSetOptions resultSetOptions;
		bool disposed = false; // To detect redundant calls
		
		private string resultSetConnectionString = null;
		
		private SqlCeConnection sqlCeConnection = null;
        
		
		#region Methods
		
        private void Open(int AccId, SqlCeConnection _connection)
        {
            using (SqlCeCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandText = "TaxonImage_CF";
                cmd.CommandType = CommandType.TableDirect;
                cmd.IndexName = "TaxonImage_I1";
                cmd.SetRange(System.Data.SqlServerCe.DbRangeOptions.Match, new object[] { AccId }, null);
                cmd.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Updatable, this);
            }
        }
        private void OpenImage(int ImageID, SqlCeConnection _connection)
        {
            using (SqlCeCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandText = "TaxonImage_CF";
                cmd.CommandType = CommandType.TableDirect;
                cmd.IndexName = "TaxonImage_CF_PK";
                cmd.SetRange(System.Data.SqlServerCe.DbRangeOptions.Match, new object[] { ImageID }, null);
                cmd.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Updatable, this);
            }
        }
		
		/// <summary> 
		/// Moves to the record with the specified ImageId value.
		/// </summary>

        public bool MoveToImageId(int _imageid)
        {
            for (bool found = ReadFirst(); found; found = Read())
            {
                if (_imageid == ImageId)
                    return true ;
            }
            return false ;
        }

        public TaxonImage_CFResultSet(int AccId, SqlCeConnection _connection)
        {
            Open(AccId, _connection);
        }

        public TaxonImage_CFResultSet(int AccId, int ImageID, SqlCeConnection _connection)
        {
            OpenImage(ImageID, _connection);
        }
		#region Binary field ImageThumb Methods

		/// <summary>
		/// Determines if column ImageThumb value is DBNull
		/// </summary>
		/// <returns>
		/// Returns true if column ImageThumb value is DBNull; otherwise false.
		/// </returns>
		public bool IsImageThumbNull() {
			return IsDBNull(GetOrdinal("ImageThumb"));
		}

        public byte[] ImageThumb
        {
			get {
				return ((byte[])(this[this.GetOrdinal("ImageThumb")]));
			}
		}
		public void SetImageThumb(System.IO.MemoryStream st) 
		{
			st.Seek(0, System.IO.SeekOrigin.Begin);			SetBytes(GetOrdinal("ImageThumb"), 0L, st.ToArray(), 0, Convert.ToInt32(st.Length));
		}
		public void SetImageThumb(byte[] img)
		{
			SetBytes(GetOrdinal("ImageThumb"), 0L, img, 0, Convert.ToInt32(img.Length));
		}
		#endregion
		#region Binary field ImageFull Methods

		/// <summary>
		/// Determines if column ImageFull value is DBNull
		/// </summary>
		/// <returns>
		/// Returns true if column ImageFull value is DBNull; otherwise false.
		/// </returns>
		public bool IsImageFullNull() {
			return IsDBNull(GetOrdinal("ImageFull"));
		}

        public byte[] ImageFull
        {
			get {
				return ((byte[])(this[this.GetOrdinal("ImageFull")]));
			}
		}
		public void SetImageFull(System.IO.MemoryStream st) 
		{
			st.Seek(0, System.IO.SeekOrigin.Begin);			SetBytes(GetOrdinal("ImageFull"), 0L, st.ToArray(), 0, Convert.ToInt32(st.Length));
		}
		public void SetImageFull(byte[] img)
		{
			SetBytes(GetOrdinal("ImageFull"), 0L, img, 0, Convert.ToInt32(img.Length));
		}
		#endregion
        private static int m_NextImageid = 0;

        public static int GetNextImageId()
        {
            if (m_NextImageid >= 0)
            {
                using (SqlCeCommand cmd = Database.IrisPdaConnection.CreateCommand())
                {
                    cmd.CommandText = "SELECT MIN(ImageId) FROM TaxonImage_CF";
                    cmd.CommandType = CommandType.Text;
                    SqlCeResultSet results = cmd.ExecuteResultSet(ResultSetOptions.None);
                    results.Read();
                    if (results.IsDBNull(0))
                        m_NextImageid = 0;
                    else
                        m_NextImageid = (int)results[0];
                    if (m_NextImageid > 0)
                        m_NextImageid = 0;
                    results.Dispose();
                }
            }
            m_NextImageid--;
            return m_NextImageid;
        }

        public void AddTaxonImage(int ImageId, int TaxonId, int AccId, string ImageType, int StatusType, string ImageFullFileName, byte[] ImageThumb, int ImageSize, string ImageDate, string Comment, string Origin, string Provider, Int16 UpdateKind, string ModInit, DateTime ModDate, int CultId)
		{
			SqlCeUpdatableRecord rec = CreateRecord();
			rec["ImageId"] = ImageId;
			rec["TaxonId"] = TaxonId;
			rec["AccId"] = AccId;
			rec["ImageType"] = ImageType;
            rec["StatusType"] = StatusType;
            ResultSetHelper.SetBytesFromFile(rec,"ImageFull",  ImageFullFileName );
            rec["ImageThumb"] = ImageThumb;
			rec["ImageSize"] = ImageSize;
			rec["ImageDate"] = ImageDate;
			rec["Comment"] = Comment;
			rec["Origin"] = Origin;
            rec["Provider"] = Provider;
			rec["UpdateKind"] = UpdateKind;
			rec["ModInit"] = ModInit;
			rec["ModDate"] = ModDate;
			if(CultId == 0)
                rec["CultId"] = null;
			else
				rec["CultId"] = CultId;
			Insert(rec);
		}

		public TaxonImage_CFResultSet() {
			resultSetOptions = ResultSetOptions.Updatable;
			resultSetOptions |= ResultSetOptions.Sensitive;
			resultSetOptions |= ResultSetOptions.Scrollable;
			
			if (AccessionRSUtil.DesignerUtil.IsDesignTime())
			{
				resultSetConnectionString = "Data Source=C:\\src.NET\\IrisCF3\\Windows\\IrisPda\\Data\\IrisPda.sdf";
			}
			else
			{
                resultSetConnectionString = @"Data Source =" + System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase) + "\\IrisPda.sdf;";
			}
            Open();
		}

		public TaxonImage_CFResultSet(string connectionString, ResultSetOptions options) {
			resultSetConnectionString = connectionString;
			resultSetOptions = options;
            Open();
		}
		
		/// <summary> 
		/// Moves to specified Row value.
		/// </summary>
		public void MoveToRow(int Row) {
			this.ReadAbsolute(Row);
		}
		
		/// <summary> 
		/// Deletes the current record from the database.
		/// </summary>
		public void DeleteRecord() {
			this.Delete();
		}
		
		/// <summary>
		/// Determines if column AccId value is DBNull
		/// </summary>
		/// <returns>
		/// Returns true if column AccId value is DBNull; otherwise false.
		/// </returns>
		public bool IsAccIdNull() {
			return IsDBNull(GetOrdinal("AccId"));
		}
		
		/// <summary>
		/// Assigns DBNull to specified column AccId value.
		/// </summary>
		public void SetAccIdNull() {
			this.SetValue(GetOrdinal("AccId"), System.DBNull.Value);
		}
		
		/// <summary>
		/// Determines if column ImageDate value is DBNull
		/// </summary>
		/// <returns>
		/// Returns true if column ImageDate value is DBNull; otherwise false.
		/// </returns>
		public bool IsImageDateNull() {
			return IsDBNull(GetOrdinal("ImageDate"));
		}
		
		/// <summary>
		/// Assigns DBNull to specified column ImageDate value.
		/// </summary>
		public void SetImageDateNull() {
			this.SetValue(GetOrdinal("ImageDate"), System.DBNull.Value);
		}
		
		/// <summary>
		/// Determines if column Comment value is DBNull
		/// </summary>
		/// <returns>
		/// Returns true if column Comment value is DBNull; otherwise false.
		/// </returns>
		public bool IsCommentNull() {
			return IsDBNull(GetOrdinal("Comment"));
		}
		
		/// <summary>
		/// Assigns DBNull to specified column Comment value.
		/// </summary>
		public void SetCommentNull() {
			this.SetValue(GetOrdinal("Comment"), System.DBNull.Value);
		}
		
		/// <summary>
		/// Determines if column UpdateKind value is DBNull
		/// </summary>
		/// <returns>
		/// Returns true if column UpdateKind value is DBNull; otherwise false.
		/// </returns>
		public bool IsUpdateKindNull() {
			return IsDBNull(GetOrdinal("UpdateKind"));
		}
		
		/// <summary>
		/// Assigns DBNull to specified column UpdateKind value.
		/// </summary>
		public void SetUpdateKindNull() {
			this.SetValue(GetOrdinal("UpdateKind"), System.DBNull.Value);
		}
		
		
		/// <summary>
		/// Determines if column CultId value is DBNull
		/// </summary>
		/// <returns>
		/// Returns true if column CultId value is DBNull; otherwise false.
		/// </returns>
		public bool IsCultIdNull() {
			return IsDBNull(GetOrdinal("CultId"));
		}
		
		/// <summary>
		/// Assigns DBNull to specified column CultId value.
		/// </summary>
		public void SetCultIdNull() {
			this.SetValue(GetOrdinal("CultId"), System.DBNull.Value);
		}
		
		/// <summary>
		/// Inserts a new record with the given values.
		/// </summary>
		/// <param name="ImageId"></param>
		/// <param name="TaxonId"></param>
		/// <param name="AccId"></param>
		/// <param name="ImageType"></param>
		/// <param name="ImageFull"></param>
		/// <param name="ImageThumb"></param>
		/// <param name="ImageSize"></param>
		/// <param name="ImageDate"></param>
		/// <param name="Comment"></param>
		/// <param name="UpdateKind"></param>
		/// <param name="ModInit"></param>
		/// <param name="ModDate"></param>
		/// <param name="CultId"></param>
		public void AddTaxonImage_CFRecord(int ImageId, int TaxonId, int AccId, string ImageType, byte[] ImageFull, byte[] ImageThumb, int ImageSize, string ImageDate, string Comment, short UpdateKind, string ModInit, System.DateTime ModDate, int CultId) {
			SqlCeUpdatableRecord rec = CreateRecord();
			rec["ImageId"] = ImageId;
			rec["TaxonId"] = TaxonId;
			rec["AccId"] = AccId;
			rec["ImageType"] = ImageType;
			rec["ImageFull"] = ImageFull;
			rec["ImageThumb"] = ImageThumb;
			rec["ImageSize"] = ImageSize;
			rec["ImageDate"] = ImageDate;
			rec["Comment"] = Comment;
			rec["UpdateKind"] = UpdateKind;
			rec["ModInit"] = ModInit;
			rec["ModDate"] = ModDate;
			rec["CultId"] = CultId;
			Insert(rec);
		}
		
		#endregion
		
		#region Properties
			
		/// <summary>
		/// Gets the connection used to connect to the database.
		/// </summary>
		
		public SqlCeConnection Connection {
			get {
				return sqlCeConnection;
			}
		}
		
		#endregion

		#region ImageId Column Get/Set methods
        public int ImageId
        {
			get {
				return this.GetInt32(this.GetOrdinal("ImageId"));
			}
			set {
				this.SetInt32(this.GetOrdinal("ImageId"), value);
			}

			
		}
		#endregion

		#region TaxonId Column Get/Set methods
        public int TaxonId
        {
			get {
				return this.GetInt32(this.GetOrdinal("TaxonId"));
			}
			set {
				this.SetInt32(this.GetOrdinal("TaxonId"), value);
			}

			
		}
		#endregion

		#region AccId Column Get/Set methods
        public int AccId
        {
			get {
                try{
				return this.GetInt32(this.GetOrdinal("AccId"));
                }
                catch (InvalidCastException ex)
                {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", ex);
                }
			}
			set {
				this.SetInt32(this.GetOrdinal("AccId"), value);
			}

			
		}
		#endregion

		#region ImageType Column Get/Set methods
        public string ImageType
        {
			get {
				return this.GetString(this.GetOrdinal("ImageType"));
			}
			set {
				this.SetString(this.GetOrdinal("ImageType"), value);
			}

			
		}
		#endregion

        #region StatusType Column Get/Set methods
        public int StatusType
        {
            get
            {
                try
                {
                    return this.GetInt32(this.GetOrdinal("StatusType"));
                }
                catch (InvalidCastException ex)
                {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", ex);
                }
            }
            set
            {
                this.SetInt32(this.GetOrdinal("StatusType"), value);
            }
        }
        #endregion

		#region ImageSize Column Get/Set methods
        public int ImageSize
        {
			get {
				return this.GetInt32(this.GetOrdinal("ImageSize"));
			}
			set {
				this.SetInt32(this.GetOrdinal("ImageSize"), value);
			}

			
		}
		#endregion

		#region ImageDate Column Get/Set methods
        public string ImageDate
        {
			get {
                try{
				return this.GetString(this.GetOrdinal("ImageDate"));
                }
                catch (InvalidCastException ex)
                {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", ex);
                }
			}
			set {
				this.SetString(this.GetOrdinal("ImageDate"), value);
			}

			
		}
		#endregion

		#region Comment Column Get/Set methods
        public string Comment
        {
			get {
                try{
				return this.GetString(this.GetOrdinal("Comment"));
                }
                catch (InvalidCastException ex)
                {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", ex);
                }
			}
			set {
				this.SetString(this.GetOrdinal("Comment"), value);
			}

			
		}
		#endregion

		#region Origin Column Get/Set methods
        public string Origin
        {
			get {
                try{
				return this.GetString(this.GetOrdinal("Origin"));
                }
                catch (InvalidCastException ex)
                {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", ex);
                }
			}
			set {
				this.SetString(this.GetOrdinal("Origin"), value);
			}

			
		}
		#endregion

		#region Provider Column Get/Set methods
        public string Provider
        {
			get {
                try{
				return this.GetString(this.GetOrdinal("Provider"));
                }
                catch (InvalidCastException ex)
                {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", ex);
                }
			}
			set {
				this.SetString(this.GetOrdinal("Provider"), value);
			}

			
		}
		#endregion

		#region UpdateKind Column Get/Set methods
        public Int16 UpdateKind
        {
			get {
                try{
				return this.GetInt16(this.GetOrdinal("UpdateKind"));
                }
                catch (InvalidCastException ex)
                {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", ex);
                }
			}
			set {
				this.SetInt16(this.GetOrdinal("UpdateKind"), value);
			}

			
		}
		#endregion

		#region ModInit Column Get/Set methods
        public string ModInit
        {
			get {
				return this.GetString(this.GetOrdinal("ModInit"));
			}
			set {
				this.SetString(this.GetOrdinal("ModInit"), value);
			}

			
		}
		#endregion

		#region ModDate Column Get/Set methods
        public DateTime ModDate
        {
			get {
				return this.GetDateTime(this.GetOrdinal("ModDate"));
			}
			set {
				this.SetDateTime(this.GetOrdinal("ModDate"), value);
			}

			
		}
		#endregion

		#region CultId Column Get/Set methods
        public int CultId
        {
			get {
                try{
				return this.GetInt32(this.GetOrdinal("CultId"));
                }
                catch (InvalidCastException ex)
                {
                    throw new StrongTypingException("StrongTyping_CananotAccessDBNull", ex);
                }
			}
			set {
				this.SetInt32(this.GetOrdinal("CultId"), value);
			}

			
		}
		#endregion

        #region Strongly Typed Result Set Methods

        /// <summary> 
        /// Associates database to the dataset.     /// </summary>
        public void Open()
        {
            SqlCeCommand cmd = null;
            try
            {
                // Create a result set
                sqlCeConnection = new SqlCeConnection(resultSetConnectionString);
                sqlCeConnection.Open();

                cmd = sqlCeConnection.CreateCommand();
                cmd.CommandText = "TaxonImage_CF";
                cmd.CommandType = CommandType.TableDirect;

                cmd.ExecuteResultSet(resultSetOptions, this);
            }
            catch
            {
                if (sqlCeConnection != null)
                {
                    sqlCeConnection.Dispose();
                    sqlCeConnection = null;
                }
                throw;
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
            }
        }

        #endregion

		public void Bind(BindingSource bindingSource)
		{
			bindingSource.DataSource = this.ResultSetView;
		}

        protected override void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            try
            {
                // If disposing equals true, dispose all managed 
                // and unmanaged resources.
                if (disposing)
                {
                    // Dispose managed resources.
                    if (sqlCeConnection != null)
                        sqlCeConnection.Dispose();
                }
                disposed = true;
            }
            finally
            {
                // Call the appropriate methods to clean up 
                // unmanaged resources here.
                // If disposing is false, 
                // only the following code is executed.
                base.Dispose(disposing);
            }

        }
	}
}
