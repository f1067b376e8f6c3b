/*
 * Serves read-only queries over Iris PDA data through the ADO.NET DbCommand interface.
 * ExecuteDbDataReader requires an open connection. It parses CommandText with the bound Parameters
 * into an IrisAPIQuery, then sends OUTBOX queries to the PdaOutDataSet rules and every other
 * command type to the inbox ExJobDataSet rules. Either path fills a dataset and checks that the
 * queried table exists. PrepareTable then applies the WHERE criteria and the alias, and the table
 * is returned as a data reader.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlTypes;

using Pellavo.Data.Common;
using Pellavo.Data.Rules;

using Iris.SyncProvider.Properties;

namespace Iris.SyncProvider.IrisAPIProvider
{
	/// <summary>
	/// IrisAPIProvider default Command implementation.
	/// </summary>
	public class IrisAPICommand : DbCommand
	{
		#region Private members

		/// <summary>
		/// Backs DbParameterCollection, so values added through Parameters reach IrisAPIQuery.Parse
		/// as the query's parameter collection.
		/// </summary>
		readonly IrisParameterCollection _parameters = new IrisParameterCollection();

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="IrisAPICommand"/> object.
		/// </summary>
		/// <param name="connection">The Iris Sync API database connection.</param>
		public IrisAPICommand(DbConnection connection)
		{
			// Stored without checks; whether the connection is open is only tested when a reader
			// is executed.
			this.Connection = connection;
		}

		#endregion

		#region Public properties

		/// <seealso cref="DbCommand.CommandText" />
		public override string CommandText { get; set; }
		/// <seealso cref="DbCommand.CommandTimeout" />
		public override int CommandTimeout { get; set; }
		/// <seealso cref="DbCommand.CommandType" />
		public override System.Data.CommandType CommandType { get; set; }
		/// <seealso cref="DbCommand.UpdatedRowSource" />
		public override System.Data.UpdateRowSource UpdatedRowSource { get; set; }
		/// <seealso cref="DbCommand.DbConnection" />
		protected override DbConnection DbConnection { get; set; }
		/// <seealso cref="DbCommand.DbParameterCollection" />
		protected override DbParameterCollection DbParameterCollection { get { return _parameters; } }
		/// <seealso cref="DbCommand.DbTransaction" />
		protected override DbTransaction DbTransaction { get; set; }
		/// <seealso cref="DbCommand.DesignTimeVisible" />
		public override bool DesignTimeVisible { get; set; }

		#endregion

		#region Public methods

		/// <seealso cref="DbCommand.Cancel" />
		public override void Cancel()
		{
		}

		/// <seealso cref="DbCommand.ExecuteNonQuery" />
		public override int ExecuteNonQuery()
		{
			// Only reader execution touches data; this returns -1 without running CommandText.
			return -1;
		}

		/// <seealso cref="DbCommand.ExecuteScalar" />
		public override object ExecuteScalar()
		{
			return -1;
		}

		#endregion

		#region Protected methods

		/// <seealso cref="DbCommand.CreateDbParameter" />
		protected override DbParameter CreateDbParameter()
		{
			// Parameters made through CreateParameter are the collection's own Parameter type, so
			// they fit _parameters.
			return new IrisParameterCollection.Parameter();
		}

		/// <seealso cref="DbCommand.ExecuteDbDataReader" />
		protected override DbDataReader ExecuteDbDataReader(System.Data.CommandBehavior behavior)
		{
			// A null or not-open connection is rejected before any parsing, even though the rows
			// come from the rules classes rather than from the connection.
			if (Connection == null || Connection.State != System.Data.ConnectionState.Open)
			{
				throw new InvalidOperationException();
			}

			// Parse throws QueryException for empty text, for fewer than three items, or for items
			// it cannot parse.
			IrisAPIQuery query = new IrisAPIQuery();
			query.Parse(CommandText, Parameters);

			// Only OUTBOX is tested, so INBOX and None both take the inbox path.
			if (query.CommandType == IrisAPIQuery.IrisCommandType.OUTBOX)
			{
				return ExecuteOutbox(query);
			}
			else
			{
				return ExecuteInbox(query);
			}
		}

		#endregion

		#region Private methods

		private static DbDataReader ExecuteOutbox(IrisAPIQuery query)
		{
			// The rules are built from DbConfig.DbSettings and StaticDataSet.LookupData on each
			// call, so every execution fills a new dataset.
			PdaOutDataSetRules rules = new PdaOutDataSetRules(DbConfig.DbSettings, StaticDataSet.LookupData);
			PdaOutDataSet dataset = new PdaOutDataSet();

			// fill with specific item data
			DataTable table = dataset.Tables[query.TableName];
			// Only the queried table is passed for filling, with an empty string as the third
			// argument.
			rules.FillData(dataset, table, string.Empty);

			// check for query table existance
			string normalizedtablename = query.TableName;
			// Contains matches the name as given; an unknown name raises QueryException with the
			// table name and command type in its message.
			if (!dataset.Tables.Contains(normalizedtablename))
			{
				throw new IrisAPIQuery.QueryException(
					String.Format(Resources.IrisSQLTableNotFound,
								  normalizedtablename,
								  query.CommandType));
			}

			// filter and select needed data
			DataTable transformedtable = PrepareTable(query, dataset.Tables[normalizedtablename]);

			// return data reader
			return transformedtable.CreateDataReader();
		}

		private static DbDataReader ExecuteInbox(IrisAPIQuery query)
		{
			PdaInDataSetRules irisrules = new PdaInDataSetRules(DbConfig.DbSettings, StaticDataSet.LookupData);
			ExJobDataSet dataset = new ExJobDataSet();
			// Unlike the outbox path, the whole ExJobDataSet is filled before the table name is
			// looked up.
			irisrules.FillData(dataset);

			// check for query table existance
			string normalizedtablename = query.TableName;
			if (!dataset.Tables.Contains(normalizedtablename))
			{
				throw new IrisAPIQuery.QueryException(
					String.Format(Resources.IrisSQLTableNotFound,
								  normalizedtablename,
								  query.CommandType));
			}

			// filter and select needed data
			DataTable transformedtable = PrepareTable(query, dataset.Tables[normalizedtablename]);

			// return data reader
			return transformedtable.CreateDataReader();
		}

		/// <summary>
		/// With no criteria, the dataset's own table is returned, so an alias renames that table in
		/// place.
		/// </summary>
		private static DataTable PrepareTable(IrisAPIQuery query, DataTable table)
		{
			if (query.HasCriteria)
			{
				table = FilterTable(table, query.CriteriaItems);
			}

			if (query.HasAlias)
			{
				table.TableName = query.Alias;
			}

			return table;
		}

		private static DataTable FilterTable(DataTable table, IEnumerable<CriteriaParser.CriteriaItem> criteriaItems)
		{
			// create empty table
			DataTable destinationTable = table.Clone();
			destinationTable.Rows.Clear();
			// Constraints are dropped so copied rows are not checked against the source table's
			// keys or unique constraints.
			destinationTable.Constraints.Clear();
			DataRow destinationRow;
			int colidx;

			// select candidate rows
			foreach (DataRow row in table.Rows)
			{
				// check criteria
				if (CriteriaParser.CriteriaItem.IsSatisfied(criteriaItems, row))
				{
					// copy to the new row
					destinationRow = destinationTable.NewRow();
					for (colidx = 0; colidx < table.Columns.Count; colidx++)
					{
						// Columns are copied by position, which lines up because the clone keeps
						// the source's column order.
						destinationRow[colidx] = row[colidx];
					}
					destinationTable.Rows.Add(destinationRow);
				}
			}

			// If no row meets the criteria, the result is an empty table with the full schema, not
			// an error.
			return destinationTable;
		}

		#endregion

		#region Unused methods / properties

		/// <seealso cref="DbCommand.Prepare" />
		public override void Prepare()
		{
		}

		#endregion
	}
}
