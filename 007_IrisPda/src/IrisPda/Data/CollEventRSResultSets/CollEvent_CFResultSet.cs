/*
 * Wraps a SQL Server CE result set over the CollEvent_CF table, exposing each column as a typed
 * property with matching null tests and null setters. The first two constructors fix a connection
 * string and options, then call Open, which creates a connection owned by this instance and fills
 * this object in place. The (eventID, connection) constructor instead reads through the caller's
 * connection, limited by the primary key index to one EventID. Two insert helpers build an
 * updatable record from their parameters. GetNextEventID hands out negative IDs below the table's
 * minimum, using a static counter shared by every instance.
 */
using System;
using System.Data.SqlServerCe;
using System.Reflection;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlTypes;

namespace IrisPda.Data.CollEventRSResultSets
{
	/// <summary>
	/// 		/// this resultset is based on the following database command:
		/// 		/// CollEvent_CF
	/// </summary>
	public class CollEvent_CFResultSet : SqlCeResultSet
	{
		/// <summary>
		/// result set wide options used when executing this result set
		/// </summary>
		private ResultSetOptions resultSetOptions;

		/// <summary>
		/// Dispose has been called
		/// </summary>
		private bool disposed = false;

		/// <summary>
		/// connection string used for this result set instance
		/// </summary>
		private string resultSetConnectionString = null;

			/// <summary>
			/// Connection used for this Resultset
			/// </summary>
		private SqlCeConnection sqlCeConnection = null;
		/// <summary>
		/// default constructor, used by the Visual Studio's ResultSetGenerator
		/// </summary>
		public CollEvent_CFResultSet() : base() 
		{
			//Important: the ResultSetOptions.Scrollable is required for binding resultsets to the DataGrid
			resultSetOptions = ResultSetOptions.Scrollable;
			// Adding Sensitive and Updatable to Scrollable lets the set be written through the
			// setters, Insert and Delete as well as scrolled.
			resultSetOptions |= ResultSetOptions.Sensitive;
			resultSetOptions |= ResultSetOptions.Updatable;
			///check if we are in design time or runtime
			if (CollEventRSUtil.DesignerUtil.IsDesignTime())
			{
				// When DesignerUtil.IsDesignTime reports design time, a fixed absolute path to the
				// database file is used.
				resultSetConnectionString = 
					"Data Source=C:\\src.NET\\IrisCF3\\Windows\\IrisPda\\Data\\IrisPda.sdf";
			}
			else
			{
				// Otherwise the database file is looked for beside the executing assembly; for a
				// CodeBase of \Program Files\IrisPda\IrisPda.exe the string becomes "Data Source
				// =\Program Files\IrisPda\IrisPda.sdf;".
				resultSetConnectionString = "Data Source =" +
												Path.GetDirectoryName(
												System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase) +
												"\\IrisPda.sdf;";
			}

			// Open reads both resultSetConnectionString and resultSetOptions, so it must come
			// after they are set.
			Open();
		}

		/// <summary>
		/// allows a customized connection string and executes the resultset with ResultSetOptions
		/// </summary>
		/// <param name="connectionString">a valid connection string to connect to a SQL Server CE database</param>
		/// <param name="options">resultset options</param>
		public CollEvent_CFResultSet(string connectionString,ResultSetOptions options) : base() 
		{
			// The caller supplies both string and options; Open still creates and owns its own
			// connection from this string.
			resultSetConnectionString = connectionString;
			resultSetOptions = options;

			Open();
		}

		/// <summary>
		/// Holds the connection made by Open; it stays null after a failed Open and for instances
		/// built by the (eventID, connection) constructor, which never sets this field.
		/// </summary>
		public SqlCeConnection Connection
		{
			get
			{
				return sqlCeConnection;
			}
		}
		#region Field Accessors
        
		/// <summary>
		///		// EventID
		/// </summary>
		public int EventID
		{
			get
			{
				// Columns read without a try block are treated as non-null; GetOrdinal looks the
				// column up by name on every access, and any exception from the provider passes
				// through unwrapped.
				return (int)GetInt32(GetOrdinal("EventID"));
			}
			set
			{
				SetInt32(GetOrdinal("EventID"), value);
			}
		}
        
		/// <summary>
		///		// CollID
		/// </summary>
		public int CollID
		{
			get
			{
				return (int)GetInt32(GetOrdinal("CollID"));
			}
			set
			{
				SetInt32(GetOrdinal("CollID"), value);
			}
		}
        
		/// <summary>
		///		// EventKind
		/// </summary>
		public int EventKind
		{
			get
			{
				return (int)GetInt32(GetOrdinal("EventKind"));
			}
			set
			{
				SetInt32(GetOrdinal("EventKind"), value);
			}
		}
        
		/// <summary>
		///		// EventNo
		/// </summary>
		public int EventNo
		{
			get
			{
				return (int)GetInt32(GetOrdinal("EventNo"));
			}
			set
			{
				SetInt32(GetOrdinal("EventNo"), value);
			}
		}
        
		/// <summary>
		///		// EventName
		/// </summary>
		public string EventName
		{
			get
			{
				Int32 columnOrdinal = GetOrdinal("EventName");
				try
				{
					// Reading a DBNull column throws InvalidCastException, rethrown as
					// StrongTypingException with the original as inner exception, so callers
					// should check IsEventNameNull first.
					return (string)GetString(columnOrdinal);
				}
				catch (System.InvalidCastException e)
				{
					throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
				}
			}
			set
			{
				SetString(GetOrdinal("EventName"), value);
			}
		}
        
		/// <summary>
		///		// EventTypeID
		/// </summary>
		public int EventTypeID
		{
			get
			{
				Int32 columnOrdinal = GetOrdinal("EventTypeID");
				try
				{
					// Same pattern as EventName: a null EventTypeID surfaces as
					// StrongTypingException rather than a default of zero.
					return (int)GetInt32(columnOrdinal);
				}
				catch (System.InvalidCastException e)
				{
					throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
				}
			}
			set
			{
				SetInt32(GetOrdinal("EventTypeID"), value);
			}
		}
        
		/// <summary>
		///		// EventStatus
		/// </summary>
		public int EventStatus
		{
			get
			{
				return (int)GetInt32(GetOrdinal("EventStatus"));
			}
			set
			{
				SetInt32(GetOrdinal("EventStatus"), value);
			}
		}
        
		/// <summary>
		///		// EventStatusDate
		/// </summary>
		public string EventStatusDate
		{
			get
			{
				// Unlike EventName, this string column is read without the DBNull wrapper.
				return (string)GetString(GetOrdinal("EventStatusDate"));
			}
			set
			{
				SetString(GetOrdinal("EventStatusDate"), value);
			}
		}
        
		/// <summary>
		///		// EventEntryKind
		/// </summary>
		public int EventEntryKind
		{
			get
			{
				return (int)GetInt32(GetOrdinal("EventEntryKind"));
			}
			set
			{
				SetInt32(GetOrdinal("EventEntryKind"), value);
			}
		}
        
		/// <summary>
		///		// Descr
		/// </summary>
		public string Descr
		{
			get
			{
				Int32 columnOrdinal = GetOrdinal("Descr");
				try
				{
					return (string)GetString(columnOrdinal);
				}
				catch (System.InvalidCastException e)
				{
					throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
				}
			}
			set
			{
				SetString(GetOrdinal("Descr"), value);
			}
		}
        
		/// <summary>
		///		// Priority
		/// </summary>
		public int Priority
		{
			get
			{
				Int32 columnOrdinal = GetOrdinal("Priority");
				try
				{
					return (int)GetInt32(columnOrdinal);
				}
				catch (System.InvalidCastException e)
				{
					throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
				}
			}
			set
			{
				SetInt32(GetOrdinal("Priority"), value);
			}
		}
        
		/// <summary>
		///		// OwnerInit
		/// </summary>
		public string OwnerInit
		{
			get
			{
				Int32 columnOrdinal = GetOrdinal("OwnerInit");
				try
				{
					return (string)GetString(columnOrdinal);
				}
				catch (System.InvalidCastException e)
				{
					throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
				}
			}
			set
			{
				SetString(GetOrdinal("OwnerInit"), value);
			}
		}
        
		/// <summary>
		///		// ExpCost
		/// </summary>
		public decimal ExpCost
		{
			get
			{
				Int32 columnOrdinal = GetOrdinal("ExpCost");
				try
				{
					// ExpCost and ActCost follow the nullable pattern, reading decimal values
					// through GetDecimal.
					return (decimal)GetDecimal(columnOrdinal);
				}
				catch (System.InvalidCastException e)
				{
					throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
				}
			}
			set
			{
				SetDecimal(GetOrdinal("ExpCost"), value);
			}
		}
        
		/// <summary>
		///		// ActCost
		/// </summary>
		public decimal ActCost
		{
			get
			{
				Int32 columnOrdinal = GetOrdinal("ActCost");
				try
				{
					return (decimal)GetDecimal(columnOrdinal);
				}
				catch (System.InvalidCastException e)
				{
					throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
				}
			}
			set
			{
				SetDecimal(GetOrdinal("ActCost"), value);
			}
		}
        
		/// <summary>
		///		// StartDate
		/// </summary>
		public string StartDate
		{
			get
			{
				Int32 columnOrdinal = GetOrdinal("StartDate");
				try
				{
					return (string)GetString(columnOrdinal);
				}
				catch (System.InvalidCastException e)
				{
					throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
				}
			}
			set
			{
				SetString(GetOrdinal("StartDate"), value);
			}
		}
        
		/// <summary>
		///		// EndDate
		/// </summary>
		public string EndDate
		{
			get
			{
				Int32 columnOrdinal = GetOrdinal("EndDate");
				try
				{
					return (string)GetString(columnOrdinal);
				}
				catch (System.InvalidCastException e)
				{
					throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
				}
			}
			set
			{
				SetString(GetOrdinal("EndDate"), value);
			}
		}
        
		/// <summary>
		///		// Comment
		/// </summary>
		public string Comment
		{
			get
			{
				Int32 columnOrdinal = GetOrdinal("Comment");
				try
				{
					return (string)GetString(columnOrdinal);
				}
				catch (System.InvalidCastException e)
				{
					throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
				}
			}
			set
			{
				SetString(GetOrdinal("Comment"), value);
			}
		}
        
		/// <summary>
		///		// UpdateKind
		/// </summary>
		public short UpdateKind
		{
			get
			{
				Int32 columnOrdinal = GetOrdinal("UpdateKind");
				try
				{
					// UpdateKind is a 16-bit column, so it uses GetInt16 and SetInt16 rather than
					// the Int32 accessors.
					return (short)GetInt16(columnOrdinal);
				}
				catch (System.InvalidCastException e)
				{
					throw new StrongTypingException("StrongTyping_CananotAccessDBNull", e);
				}
			}
			set
			{
				SetInt16(GetOrdinal("UpdateKind"), value);
			}
		}
        
		/// <summary>
		///		// RegInit
		/// </summary>
		public string RegInit
		{
			get
			{
				return (string)GetString(GetOrdinal("RegInit"));
			}
			set
			{
				SetString(GetOrdinal("RegInit"), value);
			}
		}
        
		/// <summary>
		///		// RegDate
		/// </summary>
		public System.DateTime RegDate
		{
			get
			{
				// RegDate and ModDate are read as DateTime with no DBNull handling.
				return (System.DateTime)GetDateTime(GetOrdinal("RegDate"));
			}
			set
			{
				SetDateTime(GetOrdinal("RegDate"), value);
			}
		}
        
		/// <summary>
		///		// ModInit
		/// </summary>
		public string ModInit
		{
			get
			{
				return (string)GetString(GetOrdinal("ModInit"));
			}
			set
			{
				SetString(GetOrdinal("ModInit"), value);
			}
		}
        
		/// <summary>
		///		// ModDate
		/// </summary>
		public System.DateTime ModDate
		{
			get
			{
				return (System.DateTime)GetDateTime(GetOrdinal("ModDate"));
			}
			set
			{
				SetDateTime(GetOrdinal("ModDate"), value);
			}
		}
        #endregion

        /// <summary>
		/// open the CollEvent_CFResultSet and execute the underlying Sql Statement or Stored Procedure
		/// </summary>
		public void Open()
		{
			// Declared outside the try so the finally block can dispose it whether or not
			// execution succeeds.
			SqlCeCommand command = null;
			try
			{
				// Reopening first releases any earlier connection, so an instance holds at most
				// one connection at a time.
				if (sqlCeConnection != null)
				{
					sqlCeConnection.Dispose();
					sqlCeConnection = null;
				}
				sqlCeConnection = new SqlCeConnection(resultSetConnectionString); 
				sqlCeConnection.Open();  
  
				command = sqlCeConnection.CreateCommand();  			 
				// TableDirect opens the table by name with no SQL text, returning every row and
				// column.
				command.CommandText = "CollEvent_CF";
				command.CommandType = System.Data.CommandType.TableDirect;
		               
				// Passing this makes the provider fill this instance in place instead of returning
				// a new result set.
				command.ExecuteResultSet(resultSetOptions, this);
			}
			catch
			{
				// On any failure the new connection is disposed and the field reset to null before
				// the original exception is rethrown unchanged.
				if (sqlCeConnection != null)
				{
					sqlCeConnection.Dispose();
					sqlCeConnection = null;
				}
				throw;
			}
			finally
			{
				// Only the command is released here; the result set keeps reading through the
				// still-open connection.
				if (command != null)
				{
					command.Dispose();
				}
			}
		}
    
        #region Resultset Navigation Methods
		/// <summary>
		/// move to a specific row in the resultset
		/// </summary>
		public void MoveToRow(Int32 Row)
		{
			// ReadAbsolute positions the cursor by row index, which relies on the Scrollable
			// option.
			this.ReadAbsolute(Row);
		}
				#endregion
        
		/// <summary>
		/// DeleteRecord
		/// </summary>
		public void DeleteRecord()
		{
			// Delete removes whichever row the cursor is on.
			this.Delete();
		}
	    		
		/// <summary>
		///	IsEventNameNull
		/// </summary>
		public bool IsEventNameNull()
		{
			// IsDBNull tests the column on the current row; the other Is...Null methods work the
			// same way for their columns.
			return IsDBNull(GetOrdinal("EventName"));
		}

		/// <summary>
		///	SetEventNameNull
		/// </summary>
		public void SetEventNameNull() {
			// Writing DBNull.Value through SetValue stores a database null in the current row;
			// each Set...Null method does this for its column.
			SetValue(GetOrdinal("EventName"), DBNull.Value);
		}
		
	    		
		/// <summary>
		///	IsEventTypeIDNull
		/// </summary>
		public bool IsEventTypeIDNull()
		{
			return IsDBNull(GetOrdinal("EventTypeID"));
		}

		/// <summary>
		///	SetEventTypeIDNull
		/// </summary>
		public void SetEventTypeIDNull() {
			SetValue(GetOrdinal("EventTypeID"), DBNull.Value);
		}
		
	    		
		/// <summary>
		///	IsDescrNull
		/// </summary>
		public bool IsDescrNull()
		{
			return IsDBNull(GetOrdinal("Descr"));
		}

		/// <summary>
		///	SetDescrNull
		/// </summary>
		public void SetDescrNull() {
			SetValue(GetOrdinal("Descr"), DBNull.Value);
		}
		
	    		
		/// <summary>
		///	IsPriorityNull
		/// </summary>
		public bool IsPriorityNull()
		{
			return IsDBNull(GetOrdinal("Priority"));
		}

		/// <summary>
		///	SetPriorityNull
		/// </summary>
		public void SetPriorityNull() {
			SetValue(GetOrdinal("Priority"), DBNull.Value);
		}
		
	    		
		/// <summary>
		///	IsOwnerInitNull
		/// </summary>
		public bool IsOwnerInitNull()
		{
			return IsDBNull(GetOrdinal("OwnerInit"));
		}

		/// <summary>
		///	SetOwnerInitNull
		/// </summary>
		public void SetOwnerInitNull() {
			SetValue(GetOrdinal("OwnerInit"), DBNull.Value);
		}
		
	    		
		/// <summary>
		///	IsExpCostNull
		/// </summary>
		public bool IsExpCostNull()
		{
			return IsDBNull(GetOrdinal("ExpCost"));
		}

		/// <summary>
		///	SetExpCostNull
		/// </summary>
		public void SetExpCostNull() {
			SetValue(GetOrdinal("ExpCost"), DBNull.Value);
		}
		
	    		
		/// <summary>
		///	IsActCostNull
		/// </summary>
		public bool IsActCostNull()
		{
			return IsDBNull(GetOrdinal("ActCost"));
		}

		/// <summary>
		///	SetActCostNull
		/// </summary>
		public void SetActCostNull() {
			SetValue(GetOrdinal("ActCost"), DBNull.Value);
		}
		
	    		
		/// <summary>
		///	IsStartDateNull
		/// </summary>
		public bool IsStartDateNull()
		{
			return IsDBNull(GetOrdinal("StartDate"));
		}

		/// <summary>
		///	SetStartDateNull
		/// </summary>
		public void SetStartDateNull() {
			SetValue(GetOrdinal("StartDate"), DBNull.Value);
		}
		
	    		
		/// <summary>
		///	IsEndDateNull
		/// </summary>
		public bool IsEndDateNull()
		{
			return IsDBNull(GetOrdinal("EndDate"));
		}

		/// <summary>
		///	SetEndDateNull
		/// </summary>
		public void SetEndDateNull() {
			SetValue(GetOrdinal("EndDate"), DBNull.Value);
		}
		
	    		
		/// <summary>
		///	IsCommentNull
		/// </summary>
		public bool IsCommentNull()
		{
			return IsDBNull(GetOrdinal("Comment"));
		}

		/// <summary>
		///	SetCommentNull
		/// </summary>
		public void SetCommentNull() {
			SetValue(GetOrdinal("Comment"), DBNull.Value);
		}
		
	    		
		/// <summary>
		///	IsUpdateKindNull
		/// </summary>
		public bool IsUpdateKindNull()
		{
			return IsDBNull(GetOrdinal("UpdateKind"));
		}

		/// <summary>
		///	SetUpdateKindNull
		/// </summary>
		public void SetUpdateKindNull() {
			SetValue(GetOrdinal("UpdateKind"), DBNull.Value);
		}
		        
		/// <summary>
		/// AddCollEvent_CFRecord
		/// </summary>
		public void AddCollEvent_CFRecord(
		int EventID,
		 int CollID,
		 int EventKind,
		 int EventNo,
		 string EventName,
		 int EventTypeID,
		 int EventStatus,
		 string EventStatusDate,
		 int EventEntryKind,
		 string Descr,
		 int Priority,
		 string OwnerInit,
		 decimal ExpCost,
		 decimal ActCost,
		 string StartDate,
		 string EndDate,
		 string Comment,
		 short UpdateKind,
		 string RegInit,
		 System.DateTime RegDate,
		 string ModInit,
		 System.DateTime ModDate)
		{
			// CreateRecord yields a record shaped like this set's columns; all 22 columns, CollID
			// included, are assigned by name before Insert adds the row.
			SqlCeUpdatableRecord record = CreateRecord();
            record["EventID"]  = EventID;
            record["CollID"]  = CollID;
            record["EventKind"]  = EventKind;
            record["EventNo"]  = EventNo;
            record["EventName"]  = EventName ;
            record["EventTypeID"]  = EventTypeID;
            record["EventStatus"]  = EventStatus;
            record["EventStatusDate"]  = EventStatusDate;
            record["EventEntryKind"]  = EventEntryKind;
            record["Descr"]  = Descr ;
            record["Priority"]  = Priority;
            record["OwnerInit"]  = OwnerInit ;
            record["ExpCost"]  = ExpCost;
            record["ActCost"]  = ActCost;
            record["StartDate"]  = StartDate ;
            record["EndDate"]  = EndDate ;
            record["Comment"]  = Comment ;
            record["UpdateKind"]  = UpdateKind;
            record["RegInit"]  = RegInit;
            record["RegDate"]  = RegDate;
            record["ModInit"]  = ModInit;
            record["ModDate"]  = ModDate;
			Insert(record);
		}

		
        #region Data Binding Helper Method

        /// <summary>
		/// Used for two way data binding via BindingSource resource of VS 2005
		/// </summary>
		/// <param name="bindingSource">valid BindingSource instance</param>
		public void Bind(BindingSource bindingSource)
		{
			// Binding to ResultSetView, not a copy, is what lets edits in bound controls flow back
			// into the table.
			bindingSource.DataSource = ResultSetView;
		}


        #endregion

		/// <summary>
		/// IDisposableImplementation
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// A second Dispose returns early, so the connection is never disposed twice.
			if (disposed) {
				return;
			}
			try
			{
				if (disposing)
				{
                    // The connection is released only on explicit disposal; a connection passed to
                    // the (eventID, connection) constructor is never stored here and so stays with
                    // its caller.
                    if(sqlCeConnection != null)	sqlCeConnection.Dispose();
				}
	
				disposed = true;
			}
			finally 
			{
				// The base class is disposed even if disposing the connection throws.
				base.Dispose(disposing);
			}
		}
		        /// <summary>
		        /// This overload reads through the caller's open connection without keeping it, so
		        /// the caller controls that connection's lifetime.
		        /// </summary>
		        private void Open(Int32 eventID, SqlCeConnection _connection)
		{
			using (SqlCeCommand command = _connection.CreateCommand())
			{

				command.CommandText = "CollEvent_CF";
				command.CommandType = CommandType.TableDirect;
				// SetRange needs an index; the primary key index lets the range be matched on
				// EventID.
				command.IndexName = "CollEvent_CF_PK";


				// Match with start key { eventID } and no end key keeps only rows whose key equals
				// eventID, giving zero or one row under a primary key.
				command.SetRange(DbRangeOptions.Match, new object[] { eventID }, null);

				// The options are fixed here rather than taken from resultSetOptions, which this
				// path leaves unset.
				command.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Sensitive | ResultSetOptions.Updatable, this);
			}
		}

		/// <summary>
		/// Unlike the other constructors, this one sets no connection string and stores no
		/// connection; it depends entirely on the connection passed in.
		/// </summary>
		public CollEvent_CFResultSet(Int32 eventID, SqlCeConnection _connection)
         : base()
		{
			Open(eventID,_connection);
		}

		/// <summary>
		/// Scans linearly from the first row and leaves the cursor on the first match; with no
		/// match it returns false after Read has run past the last row.
		/// </summary>
		public bool MoveToEventId(int _eventID)
		{
			for (bool readStatus = this.ReadFirst(); readStatus; readStatus = this.Read())
				if (_eventID == this.EventID)
					return true;

			return false;
		}

		/// <summary>
		/// Holds the last ID handed out; it starts at 0 and is shared by every instance.
		/// </summary>
		static int m_NextEventID = 0;

		public static int GetNextEventID()
		{
			// The query runs only while the counter is zero or above, which is on the first call;
			// every later call skips it because the counter is then negative.
			if (m_NextEventID >= 0)
			{
				using (SqlCeCommand dbCommand = Database.IrisPdaConnection.CreateCommand())
				{
					// The smallest existing EventID is read through Database.IrisPdaConnection,
					// not through any instance's connection.
					dbCommand.CommandText = "SELECT MIN(EventID) FROM CollEvent_CF";
					dbCommand.CommandType = CommandType.Text;
					SqlCeResultSet rs = dbCommand.ExecuteResultSet(ResultSetOptions.None);
					rs.Read();
					// An empty table yields DBNull from MIN, treated as 0.
					if (rs.IsDBNull(0))
						m_NextEventID = 0;
					else
						m_NextEventID = (int)rs.GetInt32(0);
					// A positive minimum is clamped to 0, so handed-out IDs are always negative
					// and never collide with positive IDs.
					if (m_NextEventID > 0)
						m_NextEventID = 0;
					rs.Dispose();
				}
			}
			// Worked example: a minimum of -3 returns -4, and the next call returns -5 without
			// querying; a minimum of 12 is clamped to 0 and returns -1.
			m_NextEventID--;
			return m_NextEventID;
		}

		/// <summary>
		/// AddNewCollEvent_CFRecord
		/// </summary>
		public void AddNewCollEvent_CFRecord(int EventID,
			int EventKind,
			int EventNo,
			string EventName,
			int? EventTypeID,
			int? EventStatus,
			string EventStatusDate,
			int EventEntryKind,
			string Descr,
			int? Priority,
			string OwnerInit,
			decimal? ExpCost,
			decimal? ActCost,
			string StartDate,
			string EndDate,
			string Comment,
			short UpdateKind,
			string RegInit,
			DateTime RegDate,
			string ModInit,
			DateTime ModDate)
		{
			// Unlike AddCollEvent_CFRecord, this helper never assigns CollID and accepts nullable
			// numbers, which are stored as boxed values or null.
			SqlCeUpdatableRecord record = CreateRecord();
			record["EventID"] = EventID;
			record["EventKind"] = EventKind;
			record["EventNo"] = EventNo;
			record["EventName"] = EventName;
			record["EventTypeID"] = EventTypeID;
			record["EventStatus"] = EventStatus;
			record["EventStatusDate"] = EventStatusDate;
			record["EventEntryKind"] = EventEntryKind;
			// Descr and Comment are assigned only when non-empty, so an empty string leaves that
			// column unassigned; a null argument throws NullReferenceException at Length.
			if (Descr.Length > 0) record["Descr"] = Descr;
			record["Priority"] = Priority;
			record["OwnerInit"] = OwnerInit;
			record["ExpCost"] = ExpCost;
			record["ActCost"] = ActCost;
			record["StartDate"] = StartDate;
			record["EndDate"] = EndDate;
			if (Comment.Length > 0) record["Comment"] = Comment;
			record["UpdateKind"] = UpdateKind;
			record["RegInit"] = RegInit;
			record["RegDate"] = RegDate;
			record["ModInit"] = ModInit;
			record["ModDate"] = ModDate;
			Insert(record);
		}


	}
}
