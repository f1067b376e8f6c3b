// Stand-in for the Renvaren toolkit's numeric editor (Renvaren.Controls.NumericUpDown): a text box between
// (or beside) a minus and a plus SpinButton. Value is a decimal kept within Minimum..Maximum, shown with
// DecimalPlaces; the buttons step it by Increment, typed text is taken on Enter or when the box loses the
// focus, and each change raises ValueChanged (so Value can be data bound). SpinButton is also a plain
// button control of its own.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Renvaren.Controls.NumericUpDown
{
	public enum AdornmentType
	{
		None,
		MinusRect,
		PlusRect
	}

	public enum RenvarenBorderStyle
	{
		None,
		Disable,
		Fixed3D,
		FixedSingle,
		SplitFlat
	}

	public enum UpDownAlignment
	{
		Both,
		Left,
		Right
	}

	public enum UpDownStyle
	{
		Horizontal,
		Decimal,
		Vertical
	}

	public class SpinButton : Control
	{
		public SpinButton()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.Selectable, false);
		}

		public AdornmentType AdornmentType { get; set; }

		public int AdornmentSize { get; set; }

		public RenvarenBorderStyle BorderStyle { get; set; }

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			string label = AdornmentType == AdornmentType.MinusRect ? "-" : AdornmentType == AdornmentType.PlusRect ? "+" : Text;
			TextRenderer.DrawText(e.Graphics, label, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText,
				TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
			if (BorderStyle != RenvarenBorderStyle.None)
				ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
		}
	}

	public class NumericUpDown : Control
	{
		private readonly TextBox box = new TextBox();
		private readonly SpinButton minusButton = new SpinButton();
		private readonly SpinButton plusButton = new SpinButton();
		private decimal value;
		private decimal minimum;
		private decimal maximum = 100;
		private int decimalPlaces;
		private int upDownWidth = 16;
		private UpDownAlignment upDownAlign = UpDownAlignment.Right;

		public NumericUpDown()
		{
			minusButton.AdornmentType = AdornmentType.MinusRect;
			plusButton.AdornmentType = AdornmentType.PlusRect;
			Increment = 1;
			minusButton.Click += delegate { Step(-Increment); };
			plusButton.Click += delegate { Step(Increment); };
			box.KeyDown += OnBoxKeyDown;
			box.Leave += delegate { TakeText(); };
			Controls.Add(box);
			Controls.Add(minusButton);
			Controls.Add(plusButton);
			ShowValue();
		}

		public event EventHandler ValueChanged;

		public decimal Value
		{
			get { return value; }
			set
			{
				decimal v = Math.Max(minimum, Math.Min(maximum, value));
				bool changed = v != this.value;
				this.value = v;
				ShowValue();
				if (changed && ValueChanged != null) ValueChanged(this, EventArgs.Empty);
			}
		}

		public decimal Minimum
		{
			get { return minimum; }
			set
			{
				minimum = value;
				if (maximum < minimum) maximum = minimum;
				Value = this.value;
			}
		}

		public decimal Maximum
		{
			get { return maximum; }
			set
			{
				maximum = value;
				if (minimum > maximum) minimum = maximum;
				Value = this.value;
			}
		}

		public decimal Increment { get; set; }

		public int DecimalPlaces
		{
			get { return decimalPlaces; }
			set
			{
				decimalPlaces = value;
				ShowValue();
			}
		}

		public bool AllowNoneValue { get; set; }

		public bool ReadOnly
		{
			get { return box.ReadOnly; }
			set
			{
				box.ReadOnly = value;
				minusButton.Enabled = !value;
				plusButton.Enabled = !value;
			}
		}

		public BorderStyle BorderStyle
		{
			get { return box.BorderStyle; }
			set { box.BorderStyle = value; }
		}

		public HorizontalAlignment TextAlign
		{
			get { return box.TextAlign; }
			set { box.TextAlign = value; }
		}

		public SpinButton MinusButton
		{
			get { return minusButton; }
		}

		public SpinButton PlusButton
		{
			get { return plusButton; }
		}

		public UpDownAlignment UpDownAlign
		{
			get { return upDownAlign; }
			set
			{
				upDownAlign = value;
				PerformLayout();
			}
		}

		public int UpDownWidth
		{
			get { return upDownWidth; }
			set
			{
				upDownWidth = value;
				PerformLayout();
			}
		}

		public UpDownStyle UpDownStyle { get; set; }

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			int w = Math.Min(upDownWidth, Width / 3);
			int left = 0, right = Width;
			Rectangle[] slots = new Rectangle[2];
			switch (upDownAlign)
			{
				case UpDownAlignment.Both:
					slots[0] = new Rectangle(0, 0, w, Height);
					slots[1] = new Rectangle(Width - w, 0, w, Height);
					left = w;
					right = Width - w;
					break;
				case UpDownAlignment.Left:
					slots[0] = new Rectangle(0, 0, w, Height);
					slots[1] = new Rectangle(w, 0, w, Height);
					left = 2 * w;
					break;
				default:
					slots[0] = new Rectangle(Width - 2 * w, 0, w, Height);
					slots[1] = new Rectangle(Width - w, 0, w, Height);
					right = Width - 2 * w;
					break;
			}
			minusButton.Bounds = slots[0];
			plusButton.Bounds = slots[1];
			int boxLeft = minusButton.Visible || plusButton.Visible ? left : 0;
			int boxRight = minusButton.Visible || plusButton.Visible ? right : Width;
			box.Bounds = new Rectangle(boxLeft, 0, Math.Max(0, boxRight - boxLeft), Height);
		}

		private void Step(decimal delta)
		{
			TakeText();
			Value = value + delta;
		}

		private void OnBoxKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter) TakeText();
		}

		private void TakeText()
		{
			decimal typed;
			if (Decimal.TryParse(box.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out typed)) Value = typed;
			else ShowValue();
		}

		private void ShowValue()
		{
			box.Text = value.ToString("F" + decimalPlaces, CultureInfo.CurrentCulture);
		}
	}
}
