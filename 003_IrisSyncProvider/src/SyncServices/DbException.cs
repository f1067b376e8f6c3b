using System;

namespace Iris.SyncProvider.SyncServices
{
    /// <summary>
    /// Used to report db not found in pda or server post sync triggered by client
    /// </summary>
    public class IrisSyncBaseException : Exception
    {
        public IrisSyncBaseException(string message):base(message)
        {
        }
    }
    

    /// <summary>
    /// Used to report cancelled replication post sync
    /// </summary>
    public class IrisSyncCancelled : IrisSyncBaseException
    {
        public IrisSyncCancelled(string message) : base(message)
        {
        }
    }


    /// <summary>
    /// Database not found exception - sqlce or pda sync base exception
    /// </summary>
    public class IrisDatabaseNotFoundException : IrisSyncBaseException
    {
        public IrisDatabaseNotFoundException(string message) :base(message)
        {
        }
    }

    /// <summary>
    /// More specific exception when IRIS Mobile folder is not found in the device.
    /// </summary>
    public class IrisDeviceProgramFolderNotFoundException : IrisSyncBaseException
    {
        public IrisDeviceProgramFolderNotFoundException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// More specific exception when inbox is not committed in the post synq operations
    /// </summary>
    public class IrisInboxNotCommitedException : IrisSyncBaseException
    {
        public IrisInboxNotCommitedException(string message) : base(message)
        {
        }
    }


    /// <summary>
    /// This exception occurs when the there is a mismatch between the collection selected in the server and the collection specified in the iris protocol.config
    /// </summary>
    public class IrisInboxDifferentCollectionException : IrisSyncBaseException
    {
        public IrisInboxDifferentCollectionException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// Derived exception to throw SQL server exceptions
    /// </summary>
    public class IrisSyncException : IrisSyncBaseException
    {
        public IrisSyncState SyncState 
        { 
            get;
            set; 
        }

        public IrisSyncException(IrisSyncState state, string message) : base(message)
        {
            SyncState = state;
        }
    }


}
