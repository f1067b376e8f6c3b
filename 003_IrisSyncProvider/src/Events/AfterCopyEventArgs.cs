namespace Iris.SyncProvider.Events
{
	using System;

	using Iris.SyncProvider.IrisAPIProvider;
	using Microsoft.Synchronization.Data.Server;

	/// <summary>
	/// Represents a copy operation event argument.
	/// </summary>
	public class AfterCopyEventArgs : EventArgs
	{
	}

	/// <summary>
	/// Represents the event argument raised before a synchronization starts.
	/// </summary>
	public class BeforeSyncEventArgs : EventArgs
	{
		/// <summary>
		/// Gets or sets whether the synchronization is cancelled.
		/// </summary>
		public bool Cancel { get; set; }
	}
}
