namespace Iris.SyncProvider.SyncServices
{
    /// <summary>
    /// Enumerates the different syncsources available to the IrisSynchronizer
    /// </summary>
    public enum SyncSource
    {
        /// <summary>
        /// When combined with Inbox: sync the collobject (virtual accession)
        /// </summary>
        CollObject = 0,
        /// <summary>
        /// When combined with Inbox: sync the collitem (virtual cultivation)
        /// </summary>
        CollItem,
        /// <summary>
        /// When combined with Inbox: sync images to Inbox
        /// </summary>
        Image,
        /// <summary>
        /// When combined with Inbox: sync virtual event
        /// </summary>
        CollEvent,
        /// <summary>
        /// When combined with Inbox: sync virtual event entry
        /// </summary>
        CollEventEntry,
        /// <summary>
        /// When combined with Inbox: sync inspections
        /// </summary>
        CollInsp,
        /// <summary>
        /// When combined with Code: sync the collection location table
        /// </summary>
        CollLocation,
        /// <summary>
        /// When combined with Code: sync itemstatus code table
        /// </summary>
        ItemStatus,
        /// <summary>
        /// When combined with Code: sync collection code table
        /// </summary>
        Collection,
        /// <summary>
        /// When combined with Code: sync collectiondata code table
        /// </summary>
        CollMap,
        /// <summary>
        /// When combined with Code: sync labeltype code table
        /// </summary>
        LabelType,
        /// <summary>
        /// When combined with Code: sync the user authentication information
        /// </summary>
        UserAuth,
        /// <summary>
        /// When combined with Code: sync the user role access information
        /// </summary>
        UserRoleAccess,
        /// <summary>
        /// When combined with Code: sync the Family codetable
        /// </summary>
        Family,
        /// <summary>
        /// When combined with Code: sync the Genus codetable
        /// </summary>
        Genus,
        /// <summary>
        /// When combined with Code: sync the Taxon codetable
        /// </summary>
        Taxon,
        /// <summary>
        /// When combined with Code: sync the ContextData codeTable
        /// </summary>
        MapProvider,
        /// <summary>
        /// When combined with Code: sync the CodeList codetable
        /// </summary>
        CodeList,
        /// <summary>
        /// When combined with Code: sync the Personnel codetable
        /// </summary>
        Personnel
        
       
    }

    /// <summary>
    /// Describes where the synchronized code data should go to in the database
    /// </summary>
    public enum InboxDestination
    {
        /// <summary>
        /// Send the data to the accession table
        /// </summary>
        Accession,
        /// <summary>
        /// Send the data to the cultivation table
        /// </summary>
        Cultivation,
        /// <summary>
        /// Send the data to the image table
        /// </summary>
        Image,
        /// <summary>
        /// Send the data to the collevent table
        /// </summary>
        CollEvent,
        CollEventEntries,
        CollInspections
    }
}
