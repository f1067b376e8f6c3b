/*
 * Carries the KeyDescriptor that raised an event; KeyDescriptor passes itself when it asks for a
 * refresh. The reference is stored as given, with no null check.
 */
using System;

namespace Renvaren.Controls.Keyboard
{
    /// <summary>
    /// Provides event data for a key.
    /// </summary>
    public class KeyDescriptorEventArgs : System.EventArgs
    {
        KeyDescriptor m_Key;

        /// <summary>
        /// Initializes KeyDescriptorEventArgs event data.
        /// </summary>
        /// <param name="aKey">The KeyDescriptor instance of this event.</param>
        public KeyDescriptorEventArgs(KeyDescriptor aKey)
        {
            m_Key = aKey;
        }

        /// <summary>
        /// Gets the KeyDescriptor of this event.
        /// </summary>
        public KeyDescriptor Key { get { return m_Key; } }
    }
}
