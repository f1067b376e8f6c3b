namespace Iris.SyncProvider.Events
{
	using System;

	using Iris.SyncProvider.IrisAPIProvider;

	/// <summary>
	/// Represents a copy operation event argument.
	/// </summary>
	public class BeforeCopyEventArgs : EventArgs
	{
		/// <summary>
		/// Represents the direction which the file is being copied
		/// </summary>
		public enum CopyDirection
		{
			/// <summary>
			/// No direction
			/// </summary>
			None, 
			/// <summary>
			/// From the PDA to the PC (e.g. receive file)
			/// </summary>
			FromPdaToWin32, 
			/// <summary>
			/// From the PC to the PDA (e.g. send file)
			/// </summary>
			FromWin32ToPda 
		}

		#region Public members

		/// <summary>
		/// Indicates which way the file is being copied
		/// </summary>
		public CopyDirection Direction;

		/// <summary>
		/// Size of the copied file in bytes.
		/// </summary>
		public int FileSize { get; set; }
		#endregion
	}
}
