/*
 * Holds the settings of one on-screen key as a designer component: the value it returns when
 * pressed, how it is drawn and where it reacts to touch. Nearly every setter that changes
 * appearance calls Invalidate. Invalidate only raises RefreshKeyRequired with the descriptor as
 * event data, and the repaint is left to whoever handles that event. Geometry is stored unscaled
 * and multiplied on each read by the static m_ScaleFactor, which every key shares, so changing
 * that factor resizes every key at once. The ShouldSerialize methods compare each property with
 * the default set in the constructor, so the designer writes only values that differ from it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renvaren.Controls.Keyboard
{
    /// <summary>
    /// Describes the keys settings.
    /// </summary>
    public class KeyDescriptor : System.ComponentModel.Component
    {
        /// <summary>
        /// Returns the key values.
        /// </summary>
        public enum KeyDataSource
        {
            /// <summary>
            /// Returns a value based on KeyText.
            /// </summary>
            KeyText,
            /// <summary>
            /// Returns a value based on Keys.
            /// </summary>
            Keys,
            /// <summary>
            /// The name CustomKeyboard uses for KeyText: the characters of KeyText are typed.
            /// </summary>
            UnicodeChars = KeyText
        };

        #region Key refreshing

        /// <summary>
        /// Raised through Invalidate on each visual change; handlers receive this descriptor as
        /// KeyDescriptorEventArgs.Key.
        /// </summary>
        internal event RefreshKeyRequiredEventHandler RefreshKeyRequired;
        protected virtual void OnRefreshKeyRequired()
        {
            // With no handler attached the request is dropped, so changes made before any
            // subscription, such as Enabled in the constructor, have no effect beyond storing the
            // value.
            if (RefreshKeyRequired != null)
                RefreshKeyRequired(this, new KeyDescriptorEventArgs(this));
        }

        internal static int m_VgaOffset = 1;
        /// <summary>
        /// Shared by every KeyDescriptor. The getters of Bounds, ToughBounds, BorderWidth and
        /// ToughMargin multiply their stored values by it, while their setters store what they are
        /// given. A factor of 1 by 1 returns the stored rectangles as they are.
        /// </summary>
        internal static SizeF m_ScaleFactor = new SizeF(1, 1);

        #endregion

        #region Attributes

        #region Behaivor

        /// <summary>
        /// Read only by Refresh; when it is null, Refresh falls back to Invalidate.
        /// </summary>
        internal IParentControl m_Parent;

        private bool m_Pressed;
        internal bool Pressed
        {
            get { return m_Pressed; }
            // Changing the pressed state raises no refresh request, unlike the visual setters.
            set
            {
                if (m_Pressed != value)
                    m_Pressed = value;
            }
        }

        /// <summary>
        /// Read first by ToString. Nothing here enforces uniqueness, and the setter raises no
        /// refresh.
        /// </summary>
        private string m_Name;
        /// <summary>
        /// gets or sets the associated key text (must be unique)
        /// </summary>
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        private string m_KeyText;
        /// <summary>
        /// gets or sets the key text
        /// </summary>
        public string KeyText
        {
            get { return m_KeyText; }
            set
            {
                // Text is seeded from KeyText only while Text is an empty string, so an explicitly
                // set caption survives later KeyText changes, and a null Text stays null. Example:
                // with Text "" setting KeyText to "q" gives Text "q"; setting KeyText to "w"
                // afterwards leaves Text at "q".
                if (m_KeyText != value)
                {
                    m_KeyText = value;
                    if (m_Text != null && m_Text.Length == 0)
                        m_Text = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Always true, so KeyText is written even when empty.
        /// </summary>
        protected virtual bool ShouldSerializeKeyText()
        {
            return true;
        }

        private Keys m_Keys;
        /// <summary>
        /// gets or sets the Keys
        /// </summary>
        public Keys Keys
        {
            get { return m_Keys; }
            set
            {
                // Also overwrites KeyText with the enum name, for example Keys.A gives "A". The
                // field is assigned directly, so only one refresh is raised. In KeyText mode
                // GetValue then returns the characters of that name, not the key code.
                if (m_Keys != value)
                {
                    m_Keys = value;
                    m_KeyText = m_Keys.ToString();
                    if (m_Text != null && m_Text.Length == 0)
                        m_Text = m_KeyText;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Keys.None, the constructor default, is not serialized.
        /// </summary>
        protected virtual bool ShouldSerializeKeys()
        {
            return !(m_Keys == Keys.None);
        }

        private string m_Text;
        /// <summary>
        /// gets or sets the text
        /// </summary>
        public string Text
        {
            get { return m_Text; }
            set
            {
                // On Windows CE a Text change raises no refresh request; on other platforms it
                // does.
                if (m_Text != value)
                {
                    m_Text = value;
                    if (Environment.OSVersion.Platform != PlatformID.WinCE)
                        this.Invalidate();
                }
            }
        }

        protected virtual bool ShouldSerializeText()
        {
            return true;
        }

        private bool m_Enabled;
        /// <summary>
        /// gets or sets the enability state
        /// </summary>
        public bool Enabled
        {
            get { return m_Enabled; }
            // Raises a refresh even when the value is unchanged.
            set
            {
                m_Enabled = value;
                Invalidate();
            }
        }

        private KeyDataSource m_KeyValueSource;
        /// <summary>
        /// gets or sets the source of key value
        /// </summary>
        public KeyDescriptor.KeyDataSource KeyValueSource
        {
            // Not set in the constructor, so it starts at the enum's first member, KeyText.
            // Changing it raises no refresh because it affects only GetValue.
            get { return m_KeyValueSource; }
            set { m_KeyValueSource = value; }
        }

        /// <summary>
        /// Builds a new array through GetValue on every read.
        /// </summary>
        internal uint[] Value
        {
            get { return GetValue(); }
        }

        #endregion

        #region Outstanding

        private System.Drawing.Color m_BackColor;
        /// <summary>
        /// gets or sets the background color
        /// </summary>
        public System.Drawing.Color BackColor
        {
            get { return m_BackColor; }
            set { m_BackColor = value; Invalidate(); }
        }

        protected virtual bool ShouldSerializeBackColor()
        {
            // White matches the constructor default.
            return !m_BackColor.Equals(System.Drawing.Color.White);
        }

        private GradientColor m_GradientBackColor;
        
        /// <summary>
        /// Specifies the gradient background color of the key.
        /// </summary>
        public GradientColor GradientBackColor
        {
            get { return m_GradientBackColor; }
            set { m_GradientBackColor = value; Invalidate(); }
        }

        private GradientColor m_DisabledGradientBackColor;

        /// <summary>
        /// Specifies the gradient background color of the key when disabled.
        /// </summary>
        public GradientColor DisabledGradientBackColor
        {
            get { return m_DisabledGradientBackColor; }
            set { m_DisabledGradientBackColor = value; Invalidate(); }
        }

        protected virtual bool ShouldSerializeGradientBackColor()
        {
            Color StartColor = m_GradientBackColor.StartColor;
            // The non-short-circuit | evaluates all three tests. The result is true when the start
            // colour differs from light grey or the end colour from dark grey by ARGB value, or
            // when the direction isn't Vertical.
            return !(StartColor.ToArgb() == Color.LightGray.ToArgb()) |
                !(m_GradientBackColor.EndColor.ToArgb() == Color.DarkGray.ToArgb()) |
                !(m_GradientBackColor.FillDirection == FillDirection.Vertical);
        }

        protected virtual bool ShouldSerializeDisabledGradientBackColor()
        {
            Color StartColor = m_DisabledGradientBackColor.StartColor;
            // Same test as for the enabled gradient, applied to the disabled one.
            return !(StartColor.ToArgb() == Color.LightGray.ToArgb()) |
                !(m_DisabledGradientBackColor.EndColor.ToArgb() == Color.DarkGray.ToArgb()) |
                !(m_DisabledGradientBackColor.FillDirection == FillDirection.Vertical);
        }

        private System.Drawing.Color m_ForeColor;
        /// <summary>
        /// gets or sets the foreground color
        /// </summary>
        public System.Drawing.Color ForeColor
        {
            get { return m_ForeColor; }
            set { m_ForeColor = value; Invalidate(); }
        }

        protected virtual bool ShouldSerializeForeColor()
        {
            return !m_ForeColor.Equals(Color.Black);
        }

        private System.Drawing.Color m_SelectedBackColor;
        /// <summary>
        /// gets or sets the selected background color
        /// </summary>
        public System.Drawing.Color SelectedBackColor
        {
            get { return m_SelectedBackColor; }
            set { m_SelectedBackColor = value; Invalidate(); }
        }

        protected virtual bool ShouldSerializeSelectedBackColor()
        {
            return !m_SelectedBackColor.Equals(System.Drawing.Color.White);
        }

        private System.Drawing.Color m_SelectedForeColor;
        /// <summary>
        /// gets or sets the selected foreground color
        /// </summary>
        public System.Drawing.Color SelectedForeColor
        {
            get { return m_SelectedForeColor; }
            set { m_SelectedForeColor = value; Invalidate(); }
        }

        protected virtual bool ShouldSerializeSelectedForeColor()
        {
            // Blue matches the constructor default for the selected text colour.
            return !m_SelectedForeColor.Equals(Color.Blue);
        }

        private System.Drawing.Font m_Font;
        /// <summary>
        /// gets or sets the font
        /// </summary>
        public System.Drawing.Font Font
        {
            get
            {
                return m_Font;
            }
            set
            {
                // The font held before is disposed here, and Dispose releases whichever font the
                // descriptor holds at that time, so a font assigned here shouldn't be one that other
                // code keeps using.
                if (m_Font != null && !object.ReferenceEquals(m_Font, value))
                    m_Font.Dispose();
                m_Font = value;
                Invalidate();
            }
        }

        private StringFormat m_TextFormat;
        /// <summary>
        /// gets the text format
        /// </summary>
        public StringFormat TextFormat
        {
            // Created in the constructor and kept in step with TextAlignment. Callers get the live
            // object, and it is null after Dispose.
            get { return m_TextFormat; }
        }

        private Alignment m_TextAlignment;
        /// <summary>
        /// gets or sets the text alignment
        /// </summary>
        public Alignment TextAlignment
        {
            get { return m_TextAlignment; }
            set
            {
                m_TextAlignment = value;
                // Runs before Invalidate so that handlers already see the updated StringFormat.
                OnTextAlignmentChanged();
                Invalidate();
            }
        }

        private void OnTextAlignmentChanged()
        {

            // The vertical part goes to LineAlignment and the horizontal part to Alignment: Top
            // and Left map to Near, Middle and Center to Center, Bottom and Right to Far. Example:
            // BottomLeft gives LineAlignment Far and Alignment Near. A value outside these nine
            // leaves the format unchanged.
            switch (m_TextAlignment)
            {
                case Alignment.TopLeft:
                    m_TextFormat.LineAlignment = StringAlignment.Near;
                    m_TextFormat.Alignment = StringAlignment.Near;
                    break;
                case Alignment.TopCenter:
                    m_TextFormat.LineAlignment = StringAlignment.Near;
                    m_TextFormat.Alignment = StringAlignment.Center;
                    break;
                case Alignment.TopRight:
                    m_TextFormat.LineAlignment = StringAlignment.Near;
                    m_TextFormat.Alignment = StringAlignment.Far;
                    break;
                case Alignment.MiddleLeft:
                    m_TextFormat.LineAlignment = StringAlignment.Center;
                    m_TextFormat.Alignment = StringAlignment.Near;
                    break;
                case Alignment.MiddleCenter:
                    m_TextFormat.LineAlignment = StringAlignment.Center;
                    m_TextFormat.Alignment = StringAlignment.Center;
                    break;
                case Alignment.MiddleRight:
                    m_TextFormat.LineAlignment = StringAlignment.Center;
                    m_TextFormat.Alignment = StringAlignment.Far;
                    break;
                case Alignment.BottomLeft:
                    m_TextFormat.LineAlignment = StringAlignment.Far;
                    m_TextFormat.Alignment = StringAlignment.Near;
                    break;
                case Alignment.BottomCenter:
                    m_TextFormat.LineAlignment = StringAlignment.Far;
                    m_TextFormat.Alignment = StringAlignment.Center;
                    break;
                case Alignment.BottomRight:
                    m_TextFormat.LineAlignment = StringAlignment.Far;
                    m_TextFormat.Alignment = StringAlignment.Far;
                    break;
            }
        }

        /// <summary>
        /// Unscaled touch area, filled from m_Bounds only when a ToughMargin is accepted, or set
        /// directly through ToughBounds. Changing Bounds later leaves it as it was.
        /// </summary>
        private Rectangle m_ToughBounds;
        /// <summary>
        /// gets the tough bounds
        /// </summary>
        internal Rectangle ToughBounds
        {
            get
            {
                // The int casts truncate the scaled values: an X of 15 with factor 1.5 becomes 22.
                if (m_ScaleFactor.Width == 1 && m_ScaleFactor.Height == 1)
                    return m_ToughBounds;
                else
                    return new Rectangle((int)(m_ToughBounds.X * m_ScaleFactor.Width), (int)(m_ToughBounds.Y * m_ScaleFactor.Height), (int)(m_ToughBounds.Width * m_ScaleFactor.Width), (int)(m_ToughBounds.Height * m_ScaleFactor.Height));
            }
            set { m_ToughBounds = value; }
        }

        private Rectangle m_Bounds;

        /// <summary>
        /// gets or sets the bounds
        /// </summary>
        public Rectangle Bounds
        {
            get
            {
                // Example: stored (10, 5, 30, 20) with factor 2 by 1.5 is returned as (20, 7, 60,
                // 30), since 7.5 truncates to 7.
                if (m_ScaleFactor.Width == 1 && m_ScaleFactor.Height == 1)
                    return m_Bounds;
                else
                    return new Rectangle((int)(m_Bounds.X * m_ScaleFactor.Width), (int)(m_Bounds.Y * m_ScaleFactor.Height), (int)(m_Bounds.Width * m_ScaleFactor.Width), (int)(m_Bounds.Height * m_ScaleFactor.Height));
            }
            // Stores the value unscaled; the touch area isn't recalculated here.
            set { m_Bounds = value; Invalidate(); }
        }

        private System.Windows.Forms.BorderStyle m_BorderStyle;
        /// <summary>
        /// gets or sets the border style
        /// </summary>
        public System.Windows.Forms.BorderStyle BorderStyle
        {
            get
            {
                return m_BorderStyle;
            }
            set
            {
                m_BorderStyle = value;
                Invalidate();
            }
        }

        protected virtual bool ShouldSerializeBorderStyle()
        {
            return !m_BorderStyle.Equals(System.Windows.Forms.BorderStyle.FixedSingle);
        }

        private Color m_BorderColor;
        /// <summary>
        /// gets or sets the border color
        /// </summary>
        public Color BorderColor
        {
            get { return m_BorderColor; }
            set { m_BorderColor = value; Invalidate(); }
        }

        protected virtual bool ShouldSerializeBorderColor()
        {
            return !m_BorderColor.Equals(Color.Black);
        }

        private float m_BorderWidth;
        /// <summary>
        /// gets or sets the border width
        /// </summary>
        public float BorderWidth
        {
            get
            {
                // Only the horizontal scale is applied, and the result stays a float.
                return m_BorderWidth * m_ScaleFactor.Width;
            }
            set
            {
                m_BorderWidth = value;
                Invalidate();
            }
        }

        protected virtual bool ShouldSerializeBorderWidth()
        {
            // Compares the stored, unscaled width with the constructor default of 1.
            return !(m_BorderWidth == 1);
        }

        #endregion

        #region Touch panel

        private bool m_IsFunctionKey;
        /// <summary>
        /// gets or sets whether the key is a function key (it won't flicker while other key pressed)
        /// </summary>
        public bool IsFunctionKey
        {
            get { return m_IsFunctionKey; }
            // The setter raises no refresh.
            set { m_IsFunctionKey = value; }
        }

        protected virtual bool ShouldSerializeIsFunctionKey()
        {
            return m_IsFunctionKey;
        }

        private bool m_IsIrregularKey;
        /// <summary>
        /// gets or sets whether the key is an irregular key
        /// </summary>
        public bool IsIrregularKey
        {
            get { return m_IsIrregularKey; }
            set { m_IsIrregularKey = value; }
        }

        protected virtual bool ShouldSerializeIsIrregularKey()
        {
            return m_IsIrregularKey;
        }

        private int m_ToughMargin;
        /// <summary>
        /// gets or sets the tough margin
        /// </summary>
        public int ToughMargin
        {
            get
            {
                // Truncated after scaling: a margin of 3 with factor 1.5 reads as 4.
                return (int)(m_ToughMargin * m_ScaleFactor.Width);
            }
            set
            {
                // The raw value is compared with the scaled Bounds. A value that isn't strictly
                // smaller than both width and height is ignored without an error. Example at scale
                // 1 with Bounds 40 by 30: 5 is accepted, 30 is not.
                Rectangle r = this.Bounds;
                if (r.Width > value && this.Bounds.Height > value)
                {
                    m_ToughMargin = value;
                    OnToughMarginChanged();
                    Invalidate();
                }
            }
        }

        private void OnToughMarginChanged()
        {
            // Each call starts again from the unscaled bounds, so margins don't accumulate.
            // Inflate grows every side by the margin: (10, 10, 40, 30) with 5 gives (5, 5, 50,
            // 40). A negative margin passes the size check and shrinks the area.
            m_ToughBounds = m_Bounds;
            m_ToughBounds.Inflate(m_ToughMargin, m_ToughMargin);
        }

        protected virtual bool ShouldSerializeToughMargin()
        {
            return !(m_ToughMargin == 0);
        }

        #endregion

        #endregion

        #region Ctor & Dtor

        /// <summary>
        /// These defaults are the values the ShouldSerialize methods treat as unchanged. Enabled
        /// goes through its setter, which raises RefreshKeyRequired, but no handler can be attached
        /// yet.
        /// </summary>
        public KeyDescriptor()
        {
            m_Pressed = false;
            m_Name = string.Empty;
            m_Text = string.Empty;
            m_KeyText = string.Empty;
            m_Font = new System.Drawing.Font("Arial", 10, System.Drawing.FontStyle.Regular);
            m_BorderWidth = 1;
            m_IsIrregularKey = false;
            m_IsFunctionKey = false;
            Enabled = true;

            // Set directly to centre in both directions, matching MiddleCenter without calling
            // OnTextAlignmentChanged.
            m_TextFormat = new StringFormat();
            m_TextFormat.Alignment = StringAlignment.Center;
            m_TextFormat.LineAlignment = StringAlignment.Center;
            m_TextAlignment = Alignment.MiddleCenter;

            m_BackColor = Color.White;
            m_ForeColor = Color.Black;

            m_SelectedBackColor = Color.White;
            m_SelectedForeColor = Color.Blue;

            m_BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            m_BorderColor = Color.Black;

            m_ToughMargin = 0;

            this.m_Keys = Keys.None;

            // Each gradient gets its own new GradientColor, both running from light grey to dark
            // grey vertically.
            m_GradientBackColor = new GradientColor(Color.LightGray, Color.DarkGray, FillDirection.Vertical);
            m_DisabledGradientBackColor = new GradientColor(Color.LightGray, Color.DarkGray, FillDirection.Vertical);
        }

        protected override void Dispose(bool disposing)
        {
            // Only the font and the string format are released. Both fields are nulled, so a
            // second call skips them and Font and TextFormat then return null.
            if (disposing)
            {
                if (m_Font != null)
                {
                    m_Font.Dispose();
                    m_Font = null;
                }

                if (m_TextFormat != null)
                {
                    m_TextFormat.Dispose();
                    m_TextFormat = null;
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Overrides
        public override string ToString()
        {
            // Prefers Name, then KeyText. Null and empty both fall through, so a key with neither
            // shows the base Component text.
            if (Name != null && Name.Length > 0)
                return Name;
            else if (KeyText != null && KeyText.Length > 0)
                return KeyText;
            else
                return base.ToString();
        }
        #endregion

        #region Private methods

        private uint[] GetValue()
        {
            // The default branch treats any other source value like KeyText.
            switch (m_KeyValueSource)
            {
                case KeyDataSource.Keys:
                    // The key code goes through int to uint in a single element; Keys.A gives
                    // {65}.
                    uint n = (uint)(int)Keys;
                    return new uint[] { n };
                case KeyDataSource.KeyText:
                default:
                    // Each UTF-16 char becomes one element: "ab" gives {97, 98}, an empty KeyText
                    // gives an empty array, and a character outside the basic plane yields two
                    // elements.
                    if (KeyText == null) return new uint[] { };
                    char[] sa = KeyText.ToCharArray();
                    uint[] va = new uint[sa.Length];
                    for (int i = 0; i < sa.Length; i++)
                        va[i] = sa[i];
                    return va;
            }
        }

        internal void Invalidate()
        {
            // Paints nothing itself; it only asks subscribers to redraw.
            OnRefreshKeyRequired();
        }

        private void Refresh()
        {
            // With a parent set, the parent is asked to repaint directly; otherwise this falls
            // back to the refresh event.
            if (m_Parent != null)
                m_Parent.ForceRefresh();
            else
                Invalidate();
        }

        
        #endregion
    }
}
