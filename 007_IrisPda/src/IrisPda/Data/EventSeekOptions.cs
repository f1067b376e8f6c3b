/*
 * Holds the options for seeking events: an event kind, owner initials and an entry kind. An
 * EventKind of 0 means no seek condition is set.
 */
namespace IrisPda.Data
{
    public class EventSeekOptions
    {
        public EventSeekOptions()
        {
            // Clear runs here so OwnerInit starts as an empty string, not null.
            Clear();
        }
        int _eventKind;
        string _ownerInit;
        int _eventEntryKind;
        /// <summary>
        /// Get set EventKind. Can in addition to Int value take either enum
        /// Pellavo.Data.Rules.EventKinds.Collecting or Pellavo.Data.Rules.EventKinds.Transplanting
        /// When EventKind is 0 no event kind is included in criteria select.
        /// </summary>
        public int EventKind { get { return _eventKind; } set { _eventKind = value; } }
        public string OwnerInit { get { return _ownerInit; } set { _ownerInit = value; } }
        public int EventEntryKind { get { return _eventEntryKind; } set { _eventEntryKind = value; } }

        /// <summary>
        /// Get the current state of the class. When true no seek conditions are selected.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                // Only EventKind is tested, so owner initials or an entry kind set on their own
                // still leave the options empty.
                return EventKind == 0;
            }
        }

        /// <summary>
        /// Clear all stored seek options
        /// </summary>
        public void Clear()
        {
            EventKind = 0;
            OwnerInit = string.Empty;
            EventEntryKind = 0;
        }
    }
}
