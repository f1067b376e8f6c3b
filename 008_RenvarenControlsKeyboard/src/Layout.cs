/*
 * Holds a keyboard's key set, size and skin bitmaps, and paints the keys onto a Graphics in the
 * style chosen by UseSkin. Draw is the single entry point: it dispatches to a style painter that
 * repaints every key when changedKeys is empty, or only the listed keys otherwise, and some styles
 * then add text or debug overlays. Property changes and key-level refresh requests become
 * RefreshKeyRequired, RefreshRequired or ResizeRequired events for the owning control to act on.
 * OnMouseDown and OnMouseUp hit-test mouse points against key bounds and set each key's Pressed
 * state, which the painters read.
 */
namespace Renvaren.Controls.Keyboard
{
	using System;
	using System.Drawing;
	using System.Collections.Generic;

	public class Layout : IDisposable
	{
		private string m_Name = "Layout";
		/// <summary>
		/// Stored unscaled; the Width and Height getters multiply these by
		/// KeyDescriptor.m_ScaleFactor.
		/// </summary>
		private int m_Width = 240;
		private int m_Height = 100;
		private KeyDescriptorCollection m_KeyDescriptors = new KeyDescriptorCollection();

		/// <summary>
		/// Shifts a pressed key's text only when DisplayTextOnSkin draws text over the skin;
		/// ShouldSerializePressedTextOffset keeps it out of serialization.
		/// </summary>
		public Point PressedTextOffset = new Point(0, 0);
		private IParentControl m_Parent;
		/// <summary>
		/// Static, so it affects every Layout: keys are outlined, their ToughBounds are drawn as
		/// dotted rectangles, and skin text drawing is replaced by the debug overlay.
		/// </summary>
		internal static bool DebugMode;

		private Bitmap m_Skin;
		private Bitmap m_SkinSelected;
		private Bitmap m_SkinSelectedStretched;
		private Bitmap m_SkinDisabled;

		private SkinType m_UseSkin = SkinType.Skin;
		/// <summary>
		/// Static and shared by all layouts; when true the skin is scaled into the target rectangle
		/// and each key's source area in the skin is rescaled to match.
		/// </summary>
		internal static bool m_StretchImage = false;
		private bool m_EnableTextOnSkin;

		public Layout()
		{
			// Key-level refresh requests from the collection are forwarded as this layout's
			// RefreshKeyRequired event; the KeyDescriptors setter moves this subscription when the
			// collection is replaced.
			m_KeyDescriptors.RefreshKeyRequired += new RefreshKeyRequiredEventHandler(this.KeyDescriptors_RefreshKeyRequired);
		}

		// Events
		// Raising events:
		internal event RefreshKeyRequiredEventHandler RefreshKeyRequired;
		protected virtual void OnRefreshKeyRequired(KeyDescriptorEventArgs anArgs)
		{
			if (RefreshKeyRequired != null) RefreshKeyRequired(this, anArgs);
		}
		private void KeyDescriptors_RefreshKeyRequired(object sender, KeyDescriptorEventArgs e)
		{
			OnRefreshKeyRequired(e);
		}
		internal event EventHandler RefreshRequired;
		protected virtual void OnRefreshRequired()
		{
			if (RefreshRequired != null) RefreshRequired(this, EventArgs.Empty);
		}
		internal event EventHandler ResizeRequired;
		protected virtual void OnResizeRequired()
		{
			if (ResizeRequired != null) ResizeRequired(this, EventArgs.Empty);
		}

		// Properties
		internal IParentControl Parent
		{
			get { return m_Parent; }
			set
			{
				// Kept in step with the collection's parent field; the KeyDescriptors setter
				// copies it again for a newly assigned collection.
				m_Parent = value;
				m_KeyDescriptors.m_Parent = m_Parent;
			}
		}
		/// <summary>
		/// Disposes every skin bitmap assigned through the properties, so the layout owns a bitmap
		/// once it is set, then disposes each key and empties the collection. Fields are nulled, so
		/// a second call finds nothing left to free.
		/// </summary>
		public void Dispose()
		{
			// skin
			if (m_Skin != null)
			{
				m_Skin.Dispose();
				m_Skin = null;
			}
			if (m_SkinSelected != null)
			{
				m_SkinSelected.Dispose();
				m_SkinSelected = null;
			}
			if (m_SkinDisabled != null)
			{
				m_SkinDisabled.Dispose();
				m_SkinDisabled = null;
			}
			if (m_SkinSelectedStretched != null)
			{
				m_SkinSelectedStretched.Dispose();
				m_SkinSelectedStretched = null;
			}
			// KeyDescriptors
			if (m_KeyDescriptors != null)
			{
				for (int i = 0; i < m_KeyDescriptors.Count; i++)
				{
					KeyDescriptor xKey = m_KeyDescriptors[i];
					if (xKey != null)
					{
						xKey.Dispose();
						xKey = null;
					}
				}
				m_KeyDescriptors.Clear();
			}
		}
		public bool EnableTextOnSkin
		{
			get { return m_EnableTextOnSkin; }
			set
			{
				if (m_EnableTextOnSkin != value)
				{
					m_EnableTextOnSkin = value;
					// Text over the skin is only drawn in Skin mode, so the other modes need no
					// repaint for this change.
					if (m_UseSkin == SkinType.Skin)
						Invalidate();
				}
			}
		}
		/// <summary>
		/// These ShouldSerialize methods follow the designer serialization naming pattern;
		/// returning false keeps the value out of generated code.
		/// </summary>
		protected virtual bool ShouldSerializeEnableTextOnSkin()
		{
			return m_EnableTextOnSkin;
		}
		public string Name
		{
			get { return m_Name; }
			set { this.m_Name = value; }
		}
		protected virtual bool ShouldSerializeName()
		{
			if (m_Name == null || m_Name.Length == 0)
				return false;
			return true;
		}
		public KeyDescriptorCollection KeyDescriptors
		{
			get { return m_KeyDescriptors; }
			set
			{
				if (m_KeyDescriptors != null)
					m_KeyDescriptors.RefreshKeyRequired -= new RefreshKeyRequiredEventHandler(this.KeyDescriptors_RefreshKeyRequired);
				m_KeyDescriptors = value;
				if (m_KeyDescriptors != null)
				{
					m_KeyDescriptors.RefreshKeyRequired += new RefreshKeyRequiredEventHandler(this.KeyDescriptors_RefreshKeyRequired);
					m_KeyDescriptors.m_Parent = m_Parent;
				}
			}
		}
		protected virtual bool ShouldSerializeKeyList()
		{
			if (m_KeyDescriptors == null || m_KeyDescriptors.Count == 0)
				return false;
			return true;
		}
		public int Width
		{
			// Example: a stored width of 240 with a scale factor width of 1.5 reports 360, while
			// the setter compares and stores the raw, unscaled value.
			get { return (int)(m_Width * KeyDescriptor.m_ScaleFactor.Width); }
			set
			{
				if (m_Width != value)
				{
					m_Width = value;
					// Only an actual change raises ResizeRequired.
					OnResizeRequired();
				}
			}
		}
		protected virtual bool ShouldSerializeWidth()
		{
			return true;
		}
		public int Height
		{
			get { return (int)(m_Height * KeyDescriptor.m_ScaleFactor.Height); }
			set
			{
				if (m_Height != value)
				{
					m_Height = value;
					OnResizeRequired();
				}
			}
		}
		protected virtual bool ShouldSerializeHeight()
		{
			return true;
		}
		protected virtual bool ShouldSerializePressedTextOffset()
		{
			return false;
		}
		public Bitmap Skin
		{
			get { return m_Skin; }
			set
			{
				m_Skin = value;
				Invalidate();
			}
		}
		public Bitmap SkinSelected
		{
			get { return m_SkinSelected; }
			set
			{
				m_SkinSelected = value;
				if (m_SkinSelectedStretched != null)
				{
					m_SkinSelectedStretched.Dispose();
					m_SkinSelectedStretched = null;
				}
			}
		}
		public Bitmap SkinDisabled
		{
			get { return m_SkinDisabled; }
			set
			{
				m_SkinDisabled = value;
				Invalidate();
			}
		}
		public SkinType UseSkin
		{
			get { return m_UseSkin; }
			set
			{
				if (m_UseSkin != value)
				{
					m_UseSkin = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// changedKeys must not be null. An empty list means a full repaint; a non-empty one limits
		/// key painting to those keys, though the Skin style still draws text for every key. Any
		/// SkinType value not listed here falls to the flat, bitmap-free painter.
		/// </summary>
		internal void Draw(Graphics gr, Rectangle aRect, List<KeyDescriptor> changedKeys)
		{
			switch (m_UseSkin)
			{
				case SkinType.Skin:
					DrawWithSkin(gr, aRect, changedKeys);
					break;
				case SkinType.VistaStyle:
					DrawVistaStyleSkin(gr, aRect, changedKeys);
					break;
				case SkinType.Gradient:
					DrawGradientSkin(gr, aRect, changedKeys);
					break;
				default:
					DrawWithoutSkin(gr, aRect, changedKeys);
					break;
			}
		}
		private void DrawGradientSkin(Graphics gr, Rectangle aRect, List<KeyDescriptor> changedKeys)
		{
			// With no keys nothing is drawn, not even the debug overlay.
			if (m_KeyDescriptors == null || m_KeyDescriptors.Count == 0)
				return;

			if (changedKeys.Count == 0)
			{
				int count = m_KeyDescriptors.Count;
				for (int i = 0; i < count; i++)
				{
					KeyDescriptor key = m_KeyDescriptors[i];
					if (key == null)
						continue;
					DrawGradientKey(gr, key);
				}
			}
			else
			{
				int count = changedKeys.Count;
				for (int i = 0; i < count; i++)
					DrawGradientKey(gr, changedKeys[i]);
			}
			ShowKeysInDebugMode(gr);
		}
		private void DrawGradientKey(Graphics gr, KeyDescriptor key)
		{
			Color foreColor = key.Pressed ? key.SelectedForeColor : key.ForeColor;
			if (!key.Enabled)
				foreColor = Color.Gray;
			Rectangle r = key.Bounds;
			// Shrinks the fill by one pixel on each side; the border lines below sit on that outer
			// pixel ring and stop short of the corners. Example: bounds (0,0,40,30) give r
			// (1,1,38,28); the top line runs x 1..38 at y 0 and the right line sits at x 39.
			r.Inflate(-1, -1);

			// A new GradientColor is built from the key's colors so the swap below leaves the
			// key's own gradient untouched; disabled keys take DisabledGradientBackColor instead.
			GradientColor grColor = key.Enabled ?
					new GradientColor(key.GradientBackColor.StartColor, key.GradientBackColor.EndColor, key.GradientBackColor.FillDirection) :
					new GradientColor(key.DisabledGradientBackColor.StartColor, key.DisabledGradientBackColor.EndColor,
					key.DisabledGradientBackColor.FillDirection);

			if (grColor == null)
			{
				using (SolidBrush xBrush = new SolidBrush(key.BackColor))
					gr.FillRectangle(xBrush, key.Bounds);
			}
			else
			{
				// Pressed keys show the same gradient reversed.
				if (key.Pressed)
				{
					Color temp = grColor.StartColor;
					grColor.StartColor = grColor.EndColor;
					grColor.EndColor = temp;
				}
				grColor.DrawGradient(gr, r);
			}
			using (Pen pen = new Pen(key.BorderColor))
			{
				gr.DrawLine(pen, r.X, r.Y - 1, r.X + r.Width - 1, r.Y - 1); //top
				gr.DrawLine(pen, r.X, r.Y + r.Height, r.X + r.Width - 1, r.Y + r.Height); // bottom
				gr.DrawLine(pen, r.X - 1, r.Y, r.X - 1, r.Y + r.Height - 1); // left
				gr.DrawLine(pen, r.X + r.Width, r.Y, r.X + r.Width, r.Y + r.Height - 1); // right
			}
			{
				// Text is laid out in the full key bounds, not in the shrunken fill rectangle.
				RectangleF rectangle = key.Bounds;
				DrawText(gr, key.Text, key.Font, foreColor, rectangle, key.TextAlignment);
				DrawAreaRectangle(gr, key.ToughBounds);
			}
		}

		private void DrawVistaStyleSkin(Graphics gr, Rectangle aRect, List<KeyDescriptor> changedKeys)
		{
			if (m_KeyDescriptors == null || m_KeyDescriptors.Count == 0)
				return;

			if (changedKeys.Count == 0)
			{
				int count = m_KeyDescriptors.Count;
				for (int i = 0; i < count; i++)
				{
					KeyDescriptor key = m_KeyDescriptors[i];
					if (key == null)
						continue;
					DrawVistaStyleKey(gr, key);
				}
			}
			else
			{
				int count = changedKeys.Count;
				for (int i = 0; i < count; i++)
					DrawVistaStyleKey(gr, changedKeys[i]);
			}
			ShowKeysInDebugMode(gr);
		}
		private void DrawVistaStyleKey(Graphics gr, KeyDescriptor key)
		{
			Color foreColor = key.Pressed ? key.SelectedForeColor : key.ForeColor;
			// Unlike the gradient style, pressing changes the base color handed to the Vista
			// gradient instead of reversing it.
			Color backColor = key.Pressed ? key.SelectedBackColor : key.BackColor;
			if (!key.Enabled)
				foreColor = Color.Gray;
			Rectangle r = key.Bounds;
			r.Inflate(-1, -1);

			GradientFill.DrawVistaGradient(gr, backColor, r, FillDirection.Vertical);

			using (Pen pen = new Pen(key.BorderColor))
			{
				gr.DrawLine(pen, r.X, r.Y - 1, r.X + r.Width - 1, r.Y - 1); //top
				gr.DrawLine(pen, r.X, r.Y + r.Height, r.X + r.Width - 1, r.Y + r.Height); // bottom
				gr.DrawLine(pen, r.X - 1, r.Y, r.X - 1, r.Y + r.Height - 1); // left
				gr.DrawLine(pen, r.X + r.Width, r.Y, r.X + r.Width, r.Y + r.Height - 1); // right
			}
			{
				RectangleF rectangle = key.Bounds;
				DrawText(gr, key.Text, key.Font, foreColor, rectangle, key.TextAlignment);
				DrawAreaRectangle(gr, key.ToughBounds);
			}
		}

		private void DrawText(Graphics gr, string aText, Font aFont, Color aColor, RectangleF aRectF, Alignment anAlignment)
		{
			if (aText == null || aText.Length == 0)
				return;
			// Works on a copy of the key's font, which is disposed at the end.
			Font xFont = new Font(aFont.Name, aFont.Size, aFont.Style);
			// The current clip is saved and replaced by the key rectangle, so text that overflows
			// the key is cut off; the saved clip is restored at the end.
			Region clip = gr.Clip;
			Region newClip = new Region(new Rectangle((int)aRectF.X, (int)aRectF.Y, (int)aRectF.Width, (int)aRectF.Height));
			gr.Clip = newClip;
			SolidBrush xSolid = new SolidBrush(aColor);
			string[] textParts;
			// A literal backslash followed by n (two characters, not a newline) breaks lines. It
			// is reduced to a single backslash before splitting, so any other lone backslash in
			// such text also breaks a line: Caps\nLock gives Caps and Lock.
			if (aText.IndexOf("\\n") > -1)
			{
				string xText = aText.Replace("\\n", "\\");
				textParts = xText.Split(new Char[] { '\\' });
			}
			else
			{
				textParts = new string[1];
				textParts[0] = aText;
			}

			SizeF xSizeF = new SizeF(0, 0);
			float vWidth = 0;
			float vHeight = 0;

			// The block is as wide as the widest line and as tall as the tallest line times the
			// line count. Example: lines measuring 18x12 and 30x14 give a 30x28 block.
			for (int i = 0; i < textParts.Length; i++)
			{
				xSizeF = gr.MeasureString(textParts[i], xFont);
				if (vWidth < xSizeF.Width)
					vWidth = xSizeF.Width;
				if (vHeight < xSizeF.Height)
					vHeight = xSizeF.Height;
			}

			SizeF xControlSize = new SizeF(vWidth, vHeight * textParts.Length);
			Size xParentSize = new Size((int)aRectF.Width, (int)aRectF.Height);

			int vTextLeft, vTextTop;
			// The offsets are relative to the key's top-left corner and are added to it below.
			GetLocationByAlignment(anAlignment, xControlSize, xParentSize, out vTextLeft, out vTextTop);

			Rectangle rectangle = new Rectangle((int)aRectF.X + vTextLeft, (int)aRectF.Y + vTextTop, (int)xControlSize.Width + 1, (int)xControlSize.Height + 1);
			// Each line gets a rectangle one line tall that steps down by that height; the
			// StringFormat then aligns the text inside that rectangle as well.
			rectangle.Height = (int)vHeight;

			// draw string
			StringFormat format = GetStringFormat(anAlignment);
			for (int i = 0; i < textParts.Length; i++)
			{
				gr.DrawString(textParts[i], xFont, xSolid, rectangle, format);
				rectangle.Y += (int)(vHeight);
			}
			format.Dispose();

			// clear changes
			gr.Clip = clip;
			clip.Dispose();
			newClip.Dispose();
			newClip = null;
			xSolid.Dispose();
			xSolid = null;
			xFont.Dispose();
			xFont = null;
		}
		/// <summary>
		/// Maps the vertical part of the alignment to LineAlignment and the horizontal part to
		/// Alignment as Near, Center or Far; any other value leaves the StringFormat defaults.
		/// </summary>
		private StringFormat GetStringFormat(Alignment anAlignment)
		{
			StringFormat xstrFormat = new StringFormat();
			switch (anAlignment)
			{
				case Alignment.TopLeft:
					xstrFormat.LineAlignment = StringAlignment.Near;
					xstrFormat.Alignment = StringAlignment.Near;
					break;
				case Alignment.TopCenter:
					xstrFormat.LineAlignment = StringAlignment.Near;
					xstrFormat.Alignment = StringAlignment.Center;
					break;
				case Alignment.TopRight:
					xstrFormat.LineAlignment = StringAlignment.Near;
					xstrFormat.Alignment = StringAlignment.Far;
					break;
				case Alignment.MiddleLeft:
					xstrFormat.LineAlignment = StringAlignment.Center;
					xstrFormat.Alignment = StringAlignment.Near;
					break;
				case Alignment.MiddleCenter:
					xstrFormat.LineAlignment = StringAlignment.Center;
					xstrFormat.Alignment = StringAlignment.Center;
					break;
				case Alignment.MiddleRight:
					xstrFormat.LineAlignment = StringAlignment.Center;
					xstrFormat.Alignment = StringAlignment.Far;
					break;
				case Alignment.BottomLeft:
					xstrFormat.LineAlignment = StringAlignment.Far;
					xstrFormat.Alignment = StringAlignment.Near;
					break;
				case Alignment.BottomCenter:
					xstrFormat.LineAlignment = StringAlignment.Far;
					xstrFormat.Alignment = StringAlignment.Center;
					break;
				case Alignment.BottomRight:
					xstrFormat.LineAlignment = StringAlignment.Far;
					xstrFormat.Alignment = StringAlignment.Far;
					break;
			}
			return xstrFormat;
		}
		/// <summary>
		/// Places the text block 1 pixel from the left or top, centered, or 2 pixels in from the
		/// right or bottom. Example: MiddleCenter with a 40x30 key and a 20x14 block gives left
		/// (40-20)/2 = 10 and top (30-14)/2 = 8. Offsets go negative when the block is larger than
		/// the key, and the clip then trims the text. Unlisted values center the block.
		/// </summary>
		private void GetLocationByAlignment(Alignment anAlignment, SizeF aControlSize, Size aParentSize, out int aTextLeft, out int aTextTop)
		{
			int xMargin = 2;
			int xMargin2 = 2;
			switch (anAlignment)
			{
				case Alignment.TopLeft:
					aTextTop = 1;
					aTextLeft = 1;
					break;
				case Alignment.TopCenter:
					aTextTop = 1;
					aTextLeft = (int)(aParentSize.Width - aControlSize.Width) / 2;
					break;
				case Alignment.TopRight:
					aTextTop = 1;
					aTextLeft = (int)(aParentSize.Width - aControlSize.Width) - xMargin;
					break;
				case Alignment.MiddleLeft:
					aTextTop = (int)(aParentSize.Height - aControlSize.Height) / 2;
					aTextLeft = 1;
					break;
				case Alignment.MiddleCenter:
					aTextLeft = (int)(aParentSize.Width - aControlSize.Width) / 2;
					aTextTop = (int)(aParentSize.Height - aControlSize.Height) / 2;
					break;
				case Alignment.MiddleRight:
					aTextTop = (int)(aParentSize.Height - aControlSize.Height) / 2;
					aTextLeft = (int)(aParentSize.Width - aControlSize.Width) - xMargin;
					break;
				case Alignment.BottomLeft:
					aTextTop = (int)(aParentSize.Height - aControlSize.Height) - xMargin2;
					aTextLeft = 1;
					break;
				case Alignment.BottomCenter:
					aTextTop = (int)(aParentSize.Height - aControlSize.Height) - xMargin2;
					aTextLeft = (int)(aParentSize.Width - aControlSize.Width) / 2;
					break;
				case Alignment.BottomRight:
					aTextTop = (int)(aParentSize.Height - aControlSize.Height) - 2;
					aTextLeft = (int)(aParentSize.Width - aControlSize.Width) - xMargin;
					break;
				default:
					aTextLeft = (int)(aParentSize.Width - aControlSize.Width) / 2;
					aTextTop = (int)(aParentSize.Height - aControlSize.Height) / 2;
					break;
			}

		}

		private void DrawWithSkin(Graphics gr, Rectangle aRect, List<KeyDescriptor> changedKeys)
		{
			// Without a base skin, the Skin style paints nothing at all, not even text or the
			// debug overlay.
			if (m_Skin == null)
				return;

			if (changedKeys.Count == 0)
			{
				// Unstretched, the bitmap is drawn at its own pixel size from the origin;
				// stretched, it fills aRect.
				if (!m_StretchImage)
				{
					Rectangle src = new Rectangle(0, 0, m_Skin.Width, m_Skin.Height);
					gr.DrawImage(m_Skin, src, src, GraphicsUnit.Pixel);
				}
				else
					gr.DrawImage(m_Skin, aRect, new Rectangle(0, 0, m_Skin.Width, m_Skin.Height), GraphicsUnit.Pixel);

				// In a full repaint, only the first pressed key in collection order is overlaid
				// with the selected skin.
				if (m_SkinSelected != null)
				{
					int count = m_KeyDescriptors.Count;
					for (int i = 0; i < count; i++)
					{
						KeyDescriptor key = m_KeyDescriptors[i];
						if (key.Pressed)
						{
							DrawWithSkinKey(gr, aRect, m_SkinSelected, key, m_StretchImage);
							break;
						}
					}
				}
				// Disabled keys are drawn after the pressed overlay, so a key that is both pressed
				// and disabled shows the disabled skin.
				if (m_SkinDisabled != null)
				{
					int count = m_KeyDescriptors.Count;
					for (int i = 0; i < count; i++)
					{
						KeyDescriptor key = m_KeyDescriptors[i];
						if ((!key.Enabled) && (m_SkinDisabled != null))
							DrawWithSkinKey(gr, aRect, m_SkinDisabled, key, m_StretchImage);
					}
				}
			}
			else
			{
				int count = changedKeys.Count;
				for (int i = 0; i < count; i++)
				{
					KeyDescriptor key = changedKeys[i];
					// In a partial repaint the disabled skin comes first, then the selected skin
					// for pressed keys; otherwise the base skin restores the key's normal look.
					if ((!key.Enabled) && (m_SkinDisabled != null))
					{
						DrawWithSkinKey(gr, aRect, m_SkinDisabled, key, m_StretchImage);
						continue;
					}
					DrawWithSkinKey(gr, aRect, m_SkinSelected != null && key.Pressed ? m_SkinSelected : m_Skin, key, m_StretchImage);
				}
			}
			DisplayTextOnSkin(gr);
			ShowKeysInDebugMode(gr);
		}
		private void DrawWithSkinKey(Graphics gr, Rectangle aRect, Bitmap skin, KeyDescriptor key, bool stretch)
		{
			// The key's bounds are the destination; the source is the same rectangle in the skin,
			// rescaled when the skin is stretched.
			Rectangle src = key.Bounds;
			if (stretch)
			{
				int xWidth = skin.Width;
				int xHeight = skin.Height;
				int xLayoutWidth = aRect.Width;
				int xLayoutHeight = aRect.Height;
				// Example: a 480x200 skin drawn into a 240x100 area; a key at (10,10,20,20) reads
				// from (20,20,40,40) in the skin. Integer division truncates.
				if ((xLayoutWidth != xWidth) || (xLayoutHeight != xHeight))
				{
					src.X = (src.X * xWidth) / xLayoutWidth;
					src.Y = (src.Y * xHeight) / xLayoutHeight;
					src.Width = (src.Width * xWidth) / xLayoutWidth;
					src.Height = (src.Height * xHeight) / xLayoutHeight;
				}
			}
			gr.DrawImage(skin, key.Bounds, src, GraphicsUnit.Pixel);
		}
		private void DisplayTextOnSkin(Graphics gr)
		{
			// Skipped in debug mode because ShowKeysInDebugMode draws the text instead.
			if ((!m_EnableTextOnSkin) || DebugMode || (m_UseSkin != SkinType.Skin))
				return;

			int count = m_KeyDescriptors.Count;
			for (int i = 0; i < count; i++)
			{
				KeyDescriptor key = m_KeyDescriptors[i];
				RectangleF keyBoundary = key.Bounds;

				if (key.Pressed)
				{
					keyBoundary.X += PressedTextOffset.X;
					keyBoundary.Y += PressedTextOffset.Y;
				}
				// Pressed keys keep ForeColor here, so only disabled keys change color, to gray.
				DrawText(gr, key.Text, key.Font, (key.Enabled) ? key.ForeColor : Color.Gray, keyBoundary, key.TextAlignment);
			}
		}
		private void ShowKeysInDebugMode(Graphics gr)
		{
			if (!DebugMode)
				return;

			int count = m_KeyDescriptors.Count;
			for (int i = 0; i < count; i++)
			{
				KeyDescriptor key = m_KeyDescriptors[i];
				Pen pen = new Pen(key.BorderColor, key.BorderWidth);
				gr.DrawRectangle(pen, key.Bounds);
				RectangleF rectangle = key.Bounds;
				// Vista and gradient keys have already drawn their text, so only the other styles
				// get it here.
				if ((UseSkin != SkinType.VistaStyle) && (UseSkin != SkinType.Gradient))
					DrawText(gr, key.Text, key.Font, key.ForeColor, rectangle, key.TextAlignment);
				DrawAreaRectangle(gr, key.ToughBounds);
				pen.Dispose();
			}
		}

		private void DrawWithoutSkin(Graphics gr, Rectangle aRect, List<KeyDescriptor> changedKeys)
		{
			// Flat painter: the key's own colors and border style are used, and no
			// ShowKeysInDebugMode pass follows.
			if (changedKeys.Count == 0)
			{
				int count = m_KeyDescriptors.Count;
				for (int i = 0; i < count; i++)
				{
					KeyDescriptor key = m_KeyDescriptors[i];
					if (key == null)
						continue;
					DrawKey(gr, key);
				}
			}
			else
			{
				int count = changedKeys.Count;
				for (int i = 0; i < count; i++)
					DrawKey(gr, changedKeys[i]);
			}
		}
		private void DrawKey(Graphics gr, KeyDescriptor key)
		{
			Color foreColor = key.Pressed ? key.SelectedForeColor : key.ForeColor;
			Color backColor = key.Pressed ? key.SelectedBackColor : key.BackColor;
			if (!key.Enabled)
				foreColor = Color.Gray;

			// The background is filled first so that the border and text land on top of it.
			using (SolidBrush xBrush = new SolidBrush(backColor))
				gr.FillRectangle(xBrush, key.Bounds);
			// Only FixedSingle and Fixed3D get a border; any other style leaves just the fill.
			if (key.BorderStyle == System.Windows.Forms.BorderStyle.FixedSingle)
			{
				Pen pen = new Pen(key.BorderColor, key.BorderWidth);
				gr.DrawRectangle(pen, key.Bounds);
				pen.Dispose();
			}
			else if (key.BorderStyle == System.Windows.Forms.BorderStyle.Fixed3D)
				DrawFixed3DBorder(gr, key);
			{
				RectangleF rectangle = key.Bounds;
				DrawText(gr, key.Text, key.Font, foreColor, rectangle, key.TextAlignment);
				DrawAreaRectangle(gr, key.ToughBounds);
			}
		}
		/// <summary>
		/// Each edge gets an outer and an inner line: top and left use darkGray outside and black
		/// inside, while bottom and right use pure white outside and the light color in white
		/// inside, so the upper-left edges are darker than the lower-right ones.
		/// </summary>
		static void DrawFixed3DBorder(Graphics gr, KeyDescriptor key)
		{
			Color white = Color.FromArgb(227, 227, 227);
			Color black = Color.FromArgb(106, 106, 106);
			Color darkGray = Color.FromArgb(166, 166, 166);
			Pen whitePen = new Pen(Color.White, 1);
			Pen grayPen = new Pen(white, 1);
			Pen blackPen = new Pen(black, 1);
			Pen darkGrayPen = new Pen(darkGray, 1);

			int x, y, width, height;

			x = key.Bounds.X;
			y = key.Bounds.Y;
			width = key.Bounds.X + key.Bounds.Width - 1;
			height = key.Bounds.Y;
			gr.DrawLine(darkGrayPen, x, y, width, height);

			gr.DrawLine(blackPen, x + 1, y + 1, width - 1, height + 1);

			x = key.Bounds.X;
			y = key.Bounds.Y + key.Bounds.Height;
			width = key.Bounds.X + key.Bounds.Width;
			height = key.Bounds.Y + key.Bounds.Height;
			gr.DrawLine(whitePen, x, y, width, height);

			gr.DrawLine(grayPen, x + 1, y - 1, width - 1, height - 1);

			x = key.Bounds.X;
			y = key.Bounds.Y;
			width = key.Bounds.X;
			height = key.Bounds.Y + key.Bounds.Height - 1;
			gr.DrawLine(darkGrayPen, x, y, width, height);

			gr.DrawLine(blackPen, x + 1, y + 1, width + 1, height - 1);

			x = key.Bounds.X + key.Bounds.Width;
			y = key.Bounds.Y;
			width = key.Bounds.X + key.Bounds.Width;
			height = key.Bounds.Y + key.Bounds.Height;
			gr.DrawLine(whitePen, x, y, width, height);

			gr.DrawLine(grayPen, x - 1, y + 1, width - 1, height - 1);

			whitePen.Dispose();
			grayPen.Dispose();
			blackPen.Dispose();
			darkGrayPen.Dispose();
		}
		/// <summary>
		/// Debug only: a solid white outline is overdrawn with short black segments every 3 pixels.
		/// The horizontal edges stop before rc.X + rc.Width, while the vertical edges include the
		/// bottom row.
		/// </summary>
		private void DrawAreaRectangle(Graphics gr, Rectangle rc)
		{
			if (DebugMode)
			{
				using (Pen whitePen = new Pen(Color.White))
				{
					gr.DrawRectangle(whitePen, rc);
				}
				using (Pen pen = new Pen(Color.Black))
				{
					int xTop = rc.X + rc.Width;
					int yLeft = rc.Y;
					int yRight = rc.Y + rc.Height;

					for (int i = rc.X; i < xTop; i += 3)
					{
						gr.DrawLine(pen, i, yLeft, i + 1, yLeft);
						gr.DrawLine(pen, i, yRight, i + 1, yRight);
					}
					int yBottom = rc.Y + rc.Height;
					int xLeft = rc.X;
					int xRight = rc.X + rc.Width;

					for (int i = rc.Y; i <= yBottom; i += 3)
					{
						gr.DrawLine(pen, xLeft, i, xLeft, i + 1);
						gr.DrawLine(pen, xRight, i, xRight, i + 1);
					}
				}
			}
		}

		/// <summary>
		/// Hit-tests in collection order, so where keys overlap the earliest one wins; that key is
		/// marked pressed and returned, or null is returned when the point misses every key.
		/// </summary>
		internal KeyDescriptor OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			Point p = new Point(e.X, e.Y);
			int count = m_KeyDescriptors.Count;
			for (int i = 0; i < count; i++)
			{
				KeyDescriptor key = m_KeyDescriptors[i];
				if (key == null)
					continue;
				if (key.Bounds.Contains(p))
				{
					key.Pressed = true;
					return key;
				}
			}
			return null;
		}		
		/// <summary>
		/// Finds the first pressed key regardless of where the button was released. Its Pressed
		/// stays true only if the release point is still inside its bounds, and it is returned
		/// either way; null is returned when no key is pressed.
		/// </summary>
		internal KeyDescriptor OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			Point p = new Point(e.X, e.Y);
			int count = m_KeyDescriptors.Count;
			for (int i = 0; i < count; i++)
			{
				KeyDescriptor key = m_KeyDescriptors[i];
				if (key == null)
					continue;
				if (key.Pressed)
				{
					key.Pressed = key.Bounds.Contains(p);
					return key;
				}
			}
			return null;
		}

		/// <summary>
		/// Only raises RefreshRequired; no drawing happens here.
		/// </summary>
		public void Invalidate()
		{
			OnRefreshRequired();
		}
		public override string ToString()
		{
			// Falls back to the type name when Name is null or empty.
			if (m_Name != null && m_Name.Length > 0)
				return m_Name;
			return base.ToString();
		}
	}
}
