// Stand-in for the Renvaren toolkit's letter bar (Renvaren.Controls.ScrollBar.LetterBar), an extension of a
// VScrollBar: the letters A-Z (indexes 0-25) are drawn along the bar's track. A tap on an enabled letter raises
// IndexToValue with the letter's index, and a result of 0 or more becomes the scroll bar's Value; each change
// of the scroll value raises ValueToIndex with the value, and the letter at the returned index is highlighted.
using System;
using System.Drawing;

namespace Renvaren.Controls.ScrollBar
{
	public class ScrollBarExtensionBase
	{
		public delegate int ValueIndexConversionHandler(object sender, ValueIndexConversionEventArgs e);

		public class ValueIndexConversionEventArgs : EventArgs
		{
			public ValueIndexConversionEventArgs(int parameter)
			{
				Parameter = parameter;
			}

			public int Parameter { get; private set; }
		}

		public event ValueIndexConversionHandler IndexToValue;

		public event ValueIndexConversionHandler ValueToIndex;

		internal VScrollBar Owner { get; set; }

		/// <summary>
		/// -1 when nobody converts.
		/// </summary>
		protected int OnIndexToValue(int index)
		{
			return IndexToValue != null ? IndexToValue(this, new ValueIndexConversionEventArgs(index)) : -1;
		}

		protected int OnValueToIndex(int value)
		{
			return ValueToIndex != null ? ValueToIndex(this, new ValueIndexConversionEventArgs(value)) : -1;
		}

		internal virtual void Paint(Graphics g, Rectangle track)
		{
		}

		/// <summary>
		/// A tap at offset along a track of the given length.
		/// </summary>
		internal virtual void Tapped(int offset, int length)
		{
		}

		internal virtual void ScrollValueChanged(int value)
		{
		}
	}

	public class LetterBar : ScrollBarExtensionBase
	{
		private const int LetterCount = 26;

		private readonly bool[] enabled = new bool[LetterCount];
		private int highlighted = -1;

		public LetterBar()
		{
			for (int i = 0; i < LetterCount; i++) enabled[i] = true;
			ForeColor = Color.Black;
			HighlightColor = Color.Blue;
		}

		public Color BorderColor { get; set; }

		public ScrollBarBorderStyle BorderStyle { get; set; }

		public Color Color { get; set; }

		public Color ForeColor { get; set; }

		public Color HighlightColor { get; set; }

		public char IndexToLetter(int index)
		{
			return (char)('A' + index);
		}

		public int LetterToIndex(char letter)
		{
			return Char.ToUpperInvariant(letter) - 'A';
		}

		public void EnableLetter(char letter, bool enable)
		{
			int index = LetterToIndex(letter);
			if (index < 0 || index >= LetterCount) return;
			enabled[index] = enable;
			if (Owner != null) Owner.Invalidate();
		}

		/// <summary>
		/// letter is the character code.
		/// </summary>
		public void EnableLetter(int letter, bool enable)
		{
			EnableLetter((char)letter, enable);
		}

		internal override void Paint(Graphics g, Rectangle track)
		{
			if (!Color.IsEmpty)
			{
				using (Brush b = new SolidBrush(Color)) g.FillRectangle(b, track);
			}
			Font font = Owner.Font;
			using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
			{
				for (int i = 0; i < LetterCount; i++)
				{
					Color color = i == highlighted ? HighlightColor : enabled[i] ? ForeColor : SystemColors.GrayText;
					RectangleF r = new RectangleF(track.X, track.Y + (float)track.Height * i / LetterCount, track.Width, (float)track.Height / LetterCount);
					using (Brush b = new SolidBrush(color)) g.DrawString(IndexToLetter(i).ToString(), font, b, r, format);
				}
			}
		}

		internal override void Tapped(int offset, int length)
		{
			if (length <= 0) return;
			int index = offset * LetterCount / length;
			if (index < 0 || index >= LetterCount || !enabled[index]) return;
			highlighted = index;
			Owner.Invalidate();
			int value = OnIndexToValue(index);
			if (value >= 0) Owner.Value = value;
		}

		internal override void ScrollValueChanged(int value)
		{
			int index = OnValueToIndex(value);
			highlighted = index >= 0 && index < LetterCount ? index : -1;
			Owner.Invalidate();
		}
	}
}
