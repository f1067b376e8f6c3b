namespace Iris.SyncProvider.Events
{
    /// <summary>
    /// A method which represent progress in the sync operation
    /// </summary>
    /// <typeparam name="T">the type of the sender object</typeparam>
    /// <param name="sender">the object who invoked this method</param>
    /// <param name="e">a ProgressEventArgs object witch contains progress information</param>
    public delegate void ProgressDelegate<T>(T sender, ProgressEventArgs e);
    /// <summary>
    /// A method which will be notified before the synchronization has taken place
    /// </summary>
    /// <param name="sender">the object who invoked this method (IrisSynchronizer normally)</param>
    /// <param name="e">BeforeSyncEventArgs with the assosiated datatables</param>
    public delegate void BeforeSyncDelegate(IrisSynchronizer sender, BeforeSyncEventArgs e);
    /// <summary>
    /// A method which will be notifed when the synchronization has been performed
    /// </summary>
    /// <param name="sender">the object who invoked this method (IrisSynchronizer normally)</param>
    /// <param name="e">AfterSyncEventArgs with the assosiated datatables</param>
    public delegate void AfterSyncDelegate(IrisSynchronizer sender, AfterSyncEventArgs e);

    public delegate void ProcessFinishedDelegate(object sender, ProcessFinishedEventArgs e);
}
