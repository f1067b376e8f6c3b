namespace Iris.SyncProvider.SyncServices
{
    /// <summary>
    /// Status of a collection basket in CollectionBasket_CF: Unhandled until the desktop has
    /// processed it, any higher value once handled.
    /// </summary>
    public enum BasketStatus : short
    {
        Unhandled = 0
    }
}
