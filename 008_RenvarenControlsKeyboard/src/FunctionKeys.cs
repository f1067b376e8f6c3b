/*
 * Builds a static list of every numeric code declared in the nested FnKeys enumeration, read
 * through reflection, so a member added to FnKeys joins the list without further edits. The static
 * constructor fills m_FunctionKeys once, before any static member of FunctionKeys is first used,
 * and nothing in the class changes it afterwards. FnKeys uses the same names and values as the
 * matching members of System.Windows.Forms.Keys. An entry therefore equals the uint that
 * KeyDescriptor.GetValue returns in Keys mode for the same key.
 */
using System;

namespace Renvaren.Controls.Keyboard
{
    /// <summary>
    /// Internal and holding only static data plus the nested enumeration; once built, the table
    /// lasts for the life of the application domain.
    /// </summary>
    internal class FunctionKeys
    {
        /// <summary>
        /// The initializer runs before the static constructor body, which then replaces this
        /// one-element array, so code outside the type only ever sees the reflected table. The
        /// field isn't readonly, so any code in the assembly can swap the array or change its
        /// entries.
        /// </summary>
        internal static uint[] m_FunctionKeys = new uint[] { (uint)FnKeys.Delete };
        /// <summary>
        /// The runtime runs this once per application domain, before m_FunctionKeys is first read.
        /// An exception here would surface as a TypeInitializationException on every later access
        /// to the type.
        /// </summary>
        static FunctionKeys()
        {
            Type t = typeof(FnKeys);
            // Public and static returns the named constants and leaves out the enum's hidden
            // instance field that holds the value. Every name yields an entry, so the table also
            // holds None (0), the KeyCode mask and the Shift, Control and Alt modifiers. Each
            // aliased value appears twice: Capital and CapsLock, Prior and PageUp, PageDown and
            // Next, Snapshot and PrintScreen. The order is whatever reflection returns, so the
            // array shouldn't be treated as sorted or searched with a binary search.
            System.Reflection.FieldInfo[] fis = t.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
            // Sized by the number of names, not by distinct values, so every alias counts toward
            // the length.
            m_FunctionKeys = new uint[fis.Length];
            // Index i of the field array fills index i of the table, in a single pass.
            for (int i = 0; i < fis.Length; i++)
            {
                // GetValue(null) is enough because the fields are static. It returns a boxed
                // FnKeys, which Convert.ToInt32 turns into its underlying int, for example Delete
                // into 46.
                int n = Convert.ToInt32(fis[i].GetValue(null));
                // Every declared value is non-negative, so the cast keeps each number unchanged,
                // for example Alt stays 0x40000.
                m_FunctionKeys[i] = (uint)n;
            }
        }

        #region KeyCodes

        /// <summary>
        /// Specifies key codes and modifiers.
        /// </summary>
        [Flags]
        public enum FnKeys
        {
            /// <summary>
            /// No key pressed.
            /// </summary>
            None = 0,
            /// <summary>
            ///  The left mouse button.
            /// </summary>
            LButton = 0x1,
            /// <summary>
            /// The right mouse button.
            /// </summary>
            RButton = 0x2,
            /// <summary>
            /// The CANCEL key.
            /// </summary>
            Cancel = 0x3,
            /// <summary>
            ///  The middle mouse button (three-button mouse).
            /// </summary>
            MButton = 0x4,
            /// <summary>
            ///  The first x mouse button (five-button mouse).
            /// </summary>
            XButton1 = 0x5,
            /// <summary>
            /// The second x mouse button (five-button mouse).
            /// </summary>
            XButton2 = 0x6,
            /// <summary>
            ///  The line feed key.
            /// </summary>
            LineFeed = 0xa,
            /// <summary>
            /// The CLEAR key.
            /// </summary>
            Clear = 0xc,
            /// <summary>
            /// The SHIFT key.
            /// </summary>
            ShiftKey = 0x10,
            /// <summary>
            ///  The CTRL key.
            /// </summary>
            ControlKey = 0x11,
            /// <summary>
            ///  The ALT key.
            /// </summary>
            Menu = 0x12,
            /// <summary>
            /// The PAUSE key.
            /// </summary>
            Pause = 0x13,
            /// <summary>
            /// The CAPS LOCK key.
            /// </summary>
            Capital = 0x14,
            /// <summary>
            /// The CAPS LOCK key.
            /// </summary>
            CapsLock = 0x14,
            /// <summary>
            /// The ESC key.
            /// </summary>
            Escape = 0x1b,
            /// <summary>
            /// The PAGE UP key.
            /// </summary>
            Prior = 0x21,
            /// <summary>
            ///  The PAGE UP key.
            /// </summary>
            PageUp = 0x21,
            /// <summary>
            /// The PAGE DOWN key.
            /// </summary>
            PageDown = 0x22,
            /// <summary>
            ///  The PAGE DOWN key.
            /// </summary>
            Next = 0x22,
            /// <summary>
            /// The END key.
            /// </summary>
            End = 0x23,
            /// <summary>
            /// The HOME key.
            /// </summary>
            Home = 0x24,
            /// <summary>
            /// The LEFT ARROW key.
            /// </summary>
            Left = 0x25,
            /// <summary>
            /// The UP ARROW key.
            /// </summary>
            Up = 0x26,
            /// <summary>
            /// The RIGHT ARROW key.
            /// </summary>
            Right = 0x27,
            /// <summary>
            ///  The DOWN ARROW key.
            /// </summary>
            Down = 0x28,
            /// <summary>
            /// The SELECT key.
            /// </summary>
            Select = 0x29,
            /// <summary>
            /// The PRINT key.
            /// </summary>
            Print = 0x2a,
            /// <summary>
            /// The EXECUTE key.
            /// </summary>
            Execute = 0x2b,
            /// <summary>
            ///  The PRINT SCREEN key.
            /// </summary>
            Snapshot = 0x2c,
            /// <summary>
            /// The PRINT SCREEN key.
            /// </summary>
            PrintScreen = 0x2c,
            /// <summary>
            ///  The INS key.
            /// </summary>
            Insert = 0x2d,
            /// <summary>
            /// The DEL key.
            /// </summary>
            Delete = 0x2e,
            /// <summary>
            /// The HELP key.
            /// </summary>
            Help = 0x2f,
            /// <summary>
            /// The left Windows logo key (Microsoft Natural Keyboard).
            /// </summary>
            LWin = 0x5b,
            /// <summary>
            /// The right Windows logo key (Microsoft Natural Keyboard).
            /// </summary>
            RWin = 0x5c,
            /// <summary>
            /// The Application key (Microsoft Natural Keyboard).
            /// </summary>
            Apps = 0x5d,
            /// <summary>
            /// The separator key (Microsoft Natural Keyboard).
            /// </summary>
            Separator = 0x6c,
            /// <summary>
            /// The DECIMAL key.
            /// </summary>
            Decimal = 0x6e,
            /// <summary>
            /// The F1 key.
            /// </summary>
            F1 = 0x70,
            /// <summary>
            ///  The F2 key.
            /// </summary>
            F2 = 0x71,
            /// <summary>
            /// The F3 key.
            /// </summary>
            F3 = 0x72,
            /// <summary>
            /// The F4 key.
            /// </summary>
            F4 = 0x73,
            /// <summary>
            /// The F5 key.
            /// </summary>
            F5 = 0x74,
            /// <summary>
            /// The F6 key.
            /// </summary>
            F6 = 0x75,
            /// <summary>
            /// The F7 key.
            /// </summary>
            F7 = 0x76,
            /// <summary>
            /// The F8 key.
            /// </summary>
            F8 = 0x77,
            /// <summary>
            /// The F9 key.
            /// </summary>
            F9 = 0x78,
            /// <summary>
            /// The F10 key.
            /// </summary>
            F10 = 0x79,
            /// <summary>
            /// The F11 key.
            /// </summary>
            F11 = 0x7a,
            /// <summary>
            /// The F12 key.
            /// </summary>
            F12 = 0x7b,
            /// <summary>
            /// The F13 key.
            /// </summary>
            F13 = 0x7c,
            /// <summary>
            /// The F14 key.
            /// </summary>
            F14 = 0x7d,
            /// <summary>
            /// The F15 key.
            /// </summary>
            F15 = 0x7e,
            /// <summary>
            /// The F16 key.
            /// </summary>
            F16 = 0x7f,
            /// <summary>
            /// The F17 key.
            /// </summary>
            F17 = 0x80,
            /// <summary>
            /// The F18 key.
            /// </summary>
            F18 = 0x81,
            /// <summary>
            ///  The F19 key.
            /// </summary>
            F19 = 0x82,
            /// <summary>
            /// The F20 key.
            /// </summary>
            F20 = 0x83,
            /// <summary>
            /// The F21 key.
            /// </summary>
            F21 = 0x84,
            /// <summary>
            /// The F22 key.
            /// </summary>
            F22 = 0x85,
            /// <summary>
            /// The F23 key.
            /// </summary>
            F23 = 0x86,
            /// <summary>
            /// The F24 key.
            /// </summary>
            F24 = 0x87,
            /// <summary>
            /// The NUM LOCK key.
            /// </summary>
            NumLock = 0x90,
            /// <summary>
            /// The SCROLL LOCK key.
            /// </summary>
            Scroll = 0x91,
            /// <summary>
            ///  The left SHIFT key.
            /// </summary>
            LShiftKey = 0xa0,
            /// <summary>
            ///  The right SHIFT key.
            /// </summary>
            RShiftKey = 0xa1,
            /// <summary>
            ///  The left CTRL key.
            /// </summary>
            LControlKey = 0xa2,
            /// <summary>
            ///  The right CTRL key.
            /// </summary>
            RControlKey = 0xa3,
            /// <summary>
            ///  The left ALT key.
            /// </summary>
            LMenu = 0xa4,
            /// <summary>
            ///  The right ALT key.
            /// </summary>
            RMenu = 0xa5,
            /// <summary>
            ///  The PROCESS KEY key.
            /// </summary>
            ProcessKey = 0xe5,
            /// <summary>
            /// The ATTN key.
            /// </summary>
            Attn = 0xf6,
            /// <summary>
            /// The CRSEL key.
            /// </summary>
            Crsel = 0xf7,
            /// <summary>
            /// The EXSEL key.
            /// </summary>
            Exsel = 0xf8,
            /// <summary>
            /// The ERASE EOF key.
            /// </summary>
            EraseEof = 0xf9,
            /// <summary>
            /// The PLAY key.
            /// </summary>
            Play = 0xfa,
            /// <summary>
            /// The ZOOM key.
            /// </summary>
            Zoom = 0xfb,
            /// <summary>
            /// A constant reserved for future use.
            /// </summary>
            NoName = 0xfc,
            /// <summary>
            /// The PA1 key.
            /// </summary>
            Pa1 = 0xfd,
            /// <summary>
            ///  The CLEAR key.
            /// </summary>
            OemClear = 0xfe,
            /// <summary>
            ///  The bitmask to extract a key code without modifiers from a key value.
            /// </summary>
            KeyCode = 0xffff,
            /// <summary>
            /// The SHIFT modifier key.
            /// </summary>
            Shift = 0x10000,
            /// <summary>
            ///  The CTRL modifier key.
            /// </summary>
            Control = 0x20000,
            /// <summary>
            /// The ALT modifier key.
            /// </summary>
            Alt = 0x40000,
        }
        #endregion
    }
}
