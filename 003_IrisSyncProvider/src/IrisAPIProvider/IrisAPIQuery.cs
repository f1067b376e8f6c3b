namespace Iris.SyncProvider.IrisAPIProvider
{
	using System;
	using System.Collections.Generic;
	using System.Data.Common;
	using Iris.SyncProvider.Properties;

	/// <summary>
	/// Represents a query to the Iris Sync API.
	/// </summary>
	public class IrisAPIQuery
	{
		/// <summary>
		/// Exception thrown when a problem occurs parsing Iris Sync query SQL.
		/// </summary>
		public class QueryException : Exception
		{
			/// <summary>
			/// Initializes a new instance of the <see cref="QueryException"/> class.
			/// </summary>
			/// <param name="message">Exception message.</param>
			public QueryException(string message) : base(message) { }
			/// <summary>
			/// Initializes a new instance of the <see cref="QueryException"/> class.
			/// </summary>
			/// <param name="message">Exception message.</param>
			/// <param name="sql">SQL parsed while exception occurred.</param>
			public QueryException(string message, string sql) : base(message) { }
			/// <summary>
			/// Initializes a new instance of the <see cref="QueryException"/> class.
			/// </summary>
			/// <param name="message">Exception message.</param>
			/// <param name="innerException">Inner exception.</param>
			public QueryException(string message, Exception innerException) : base(message, innerException) { }
		}

		/// <summary>
		/// Iris API SQL available commands.
		/// </summary>
		public enum IrisCommandType
		{
			/// <summary>
			/// No command type.
			/// </summary>
			None,
			/// <summary>
			/// Inbox command.
			/// </summary>
			INBOX,
			/// <summary>
			/// Outbox command.
			/// </summary>
			OUTBOX
		}

		/// <summary>
		/// Iris API SQL available actions.
		/// </summary>
		public enum IrisAction
		{
			/// <summary>
			/// No action specified.
			/// </summary>
			None,
			/// <summary>
			/// SELECT (data query) action.
			/// </summary>
			SELECT,
			/// <summary>
			/// INSERT (add new data) action.
			/// </summary>
			INSERT,
			/// <summary>
			/// UPDATE (update existing data) action.
			/// </summary>
			UPDATE,
			/// <summary>
			/// DELETE (delete existing data) action.
			/// </summary>
			DELETE
		}

		#region Private members

		private CommandParser _command;
		private ColumnsParser _columns;
		private CriteriaParser _criteria;

		#endregion

		#region Properties

		/// <summary>
		/// Specifies whether the Iris Sync query object has criteria for filtering the result data.
		/// </summary>
		public bool HasCriteria { get { return _criteria.HasCriteria; } }
		/// <summary>
		/// Specifies whether the Iris Sync query has an alias.
		/// </summary>
		public bool HasAlias { get { return _command.HasAlias; } }
		/// <summary>
		/// Gets the alias used in the Iris Sync query.
		/// </summary>
		public string Alias { get { return _command.Alias; } }
		/// <summary>
		/// Gets the Iris Sync query command type.
		/// </summary>
		public IrisCommandType CommandType { get { return _command.CommandType; } }
		/// <summary>
		/// Gets the Iris Sync query table name.
		/// </summary>
		public string TableName { get { return _command.TableName; } }
		/// <summary>
		/// Gets the Iris Sync query action.
		/// </summary>
		public IrisAction Action { get { return _command.Action; } }
		/// <summary>
		/// Gets the Iris Sync query distinct columns list.
		/// </summary>
		public IList<string> Columns { get { return _columns.ColumnNames; } }
		/// <summary>
		/// Gets the Iris Sync query criteria items.
		/// </summary>
		public IList<CriteriaParser.CriteriaItem> CriteriaItems { get { return _criteria.Where; } }

		#endregion

		#region Public methods

		/// <summary>
		/// Parses the Iris Sync query SQL.
		/// </summary>
		/// <param name="irisSyncSQL">The query's SQL.</param>
		/// <param name="parameters">Parameter collection for the query.</param>
		/// <remarks>
		/// Query format:
		/// 	INBOX <alias?> <Table> <Action> 
		/// 		[col1, [col2, [col3, ...]]]
		/// 		[WHERE col op value [join-operator col op value [join-operator col op value [...]]]]
		/// </remarks>
		/// <exception cref="IrisAPIQuery.QueryException">
		/// A general problem occurred while parsing the query.
		/// </exception>
		public void Parse(string irisSyncSQL, DbParameterCollection parameters)
		{
			if (irisSyncSQL.Length == 0)
			{
				throw new QueryException(Resources.EmptyIrisSQL);
			}

			try
			{
				// clean whitespaces
				irisSyncSQL = irisSyncSQL.Trim();
				irisSyncSQL = irisSyncSQL.Replace("\r", " ").Replace("\n", " ").Replace("\t", " ");
				while (irisSyncSQL.Contains("  "))
				{
					irisSyncSQL = irisSyncSQL.Replace("  ", " ");
				}

				// split
				string[] items = irisSyncSQL.Split(' ');
				if (items.Length < 3)
				{
					throw new QueryException(Resources.IrisSQLQueryMissingItems);
				}

				// parse command intro
				_command = new CommandParser(items);
				_command.Parse();

				// parse columns
				_columns = new ColumnsParser(items);
				_columns.Parse();

				// parse criteria
				_criteria = new CriteriaParser(items, parameters);
				_criteria.Parse();
			}
			catch (QueryException) { throw; }
			catch (ArgumentException ae)
			{
				throw new QueryException(Resources.InvalidIrisSQLItem, ae);
			}
			catch (Exception e)
			{
				throw new QueryException(Resources.IrisSQLUnexpectedParsingError, e);
			}
		}
		#endregion
	}
}
