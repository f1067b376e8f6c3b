namespace Iris.SyncProvider.IrisAPIProvider
{
	using System;
	using System.Data;
	using System.Data.Common;

	/// <summary>
	/// IrisAPIProvider connection: the server datasets of one collection, read through
	/// <see cref="IrisAPICommand"/>. The data layer keeps its own server connection, so opening and
	/// closing only mark the state; the provider is read-only and has no transactions.
	/// </summary>
	public class IrisAPIConnection : DbConnection
	{
		private ConnectionState _state = ConnectionState.Closed;

		/// <summary>
		/// Initializes a new instance of the <see cref="IrisAPIConnection"/> object.
		/// </summary>
		/// <param name="collectionId">The collection whose data the queries read.</param>
		public IrisAPIConnection(int collectionId)
		{
			CollectionId = collectionId;
		}

		/// <summary>
		/// Gets the collection whose data the queries read.
		/// </summary>
		public int CollectionId { get; private set; }

		/// <seealso cref="DbConnection.ConnectionString" />
		public override string ConnectionString { get; set; }
		/// <seealso cref="DbConnection.Database" />
		public override string Database { get { return string.Empty; } }
		/// <seealso cref="DbConnection.DataSource" />
		public override string DataSource { get { return string.Empty; } }
		/// <seealso cref="DbConnection.ServerVersion" />
		public override string ServerVersion { get { return string.Empty; } }
		/// <seealso cref="DbConnection.State" />
		public override ConnectionState State { get { return _state; } }

		/// <seealso cref="DbConnection.Open" />
		public override void Open()
		{
			_state = ConnectionState.Open;
		}

		/// <seealso cref="DbConnection.Close" />
		public override void Close()
		{
			_state = ConnectionState.Closed;
		}

		/// <seealso cref="DbConnection.ChangeDatabase" />
		public override void ChangeDatabase(string databaseName)
		{
			throw new NotSupportedException();
		}

		/// <seealso cref="DbConnection.BeginDbTransaction" />
		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
		{
			throw new NotSupportedException();
		}

		/// <seealso cref="DbConnection.CreateDbCommand" />
		protected override DbCommand CreateDbCommand()
		{
			return new IrisAPICommand(this);
		}
	}
}
