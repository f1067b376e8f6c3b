// Stand-in for the Renvaren toolkit's touch text box (Renvaren.Controls.CommonControls.TouchTextBox): a
// Windows Forms TextBox with a grey hint (DefaultText) shown while the box is empty (and, with
// ShowUntilFocus, not focused), and inline image Buttons at its right edge whose taps raise ButtonClick.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renvaren.Controls.CommonControls
{
	public enum TouchTextBoxDefaultTextVisibleMode
	{
		ShowUntilTextEntered,
		ShowUntilFocus
	}

	public enum TouchTextBoxButtonAlignment
	{
		Right
	}

	public delegate void TouchTextBoxButtonEventHandler(object sender, TouchTextBoxButtonEventArgs e);

	public class TouchTextBoxButtonEventArgs : EventArgs
	{
	}

	public class TouchTextBox : TextBox
	{
		private readonly Label hint = new Label();
		private readonly TouchTextBoxButtonCollection buttons;
		private TouchTextBoxDefaultTextVisibleMode defaultTextVisibleMode;

		public TouchTextBox()
		{
			buttons = new TouchTextBoxButtonCollection(this);
			hint.ForeColor = Color.Gray;
			hint.BackColor = Color.Transparent;
			hint.Dock = DockStyle.Fill;
			hint.Visible = false;
			hint.MouseDown += delegate { Focus(); };
			Controls.Add(hint);
		}

		public event TouchTextBoxButtonEventHandler ButtonClick;

		private RenvarenBorderStyle borderStyle = RenvarenBorderStyle.Flat;

		public new RenvarenBorderStyle BorderStyle
		{
			get { return borderStyle; }
			set
			{
				borderStyle = value;
				base.BorderStyle = value == RenvarenBorderStyle.None ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
			}
		}

		public bool BorderShadow { get; set; }

		public Color CaretColor { get; set; }

		public TouchTextBoxButtonCollection Buttons
		{
			get { return buttons; }
		}

		public string DefaultText
		{
			get { return hint.Text; }
			set
			{
				hint.Text = value;
				UpdateHint();
			}
		}

		public Color DefaultTextColor
		{
			get { return hint.ForeColor; }
			set { hint.ForeColor = value; }
		}

		public Font DefaultTextFont
		{
			get { return hint.Font; }
			set { hint.Font = value; }
		}

		public TouchTextBoxDefaultTextVisibleMode DefaultTextVisibleMode
		{
			get { return defaultTextVisibleMode; }
			set
			{
				defaultTextVisibleMode = value;
				UpdateHint();
			}
		}

		protected override void OnTextChanged(EventArgs e)
		{
			UpdateHint();
			base.OnTextChanged(e);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			UpdateHint();
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			UpdateHint();
		}

		internal void OnButtonClick()
		{
			if (ButtonClick != null) ButtonClick(this, new TouchTextBoxButtonEventArgs());
		}

		private void UpdateHint()
		{
			hint.Visible = !String.IsNullOrEmpty(hint.Text) && TextLength == 0
				&& !(defaultTextVisibleMode == TouchTextBoxDefaultTextVisibleMode.ShowUntilFocus && Focused);
		}
	}

	public class TouchTextBoxButtonCollection
	{
		private readonly TouchTextBox owner;

		internal TouchTextBoxButtonCollection(TouchTextBox owner)
		{
			this.owner = owner;
		}

		public void Add(TouchTextBoxButton button)
		{
			PictureBox box = new PictureBox();
			box.Dock = DockStyle.Right;
			box.Width = owner.Height;
			box.SizeMode = PictureBoxSizeMode.CenterImage;
			box.Image = button.Image;
			box.Cursor = Cursors.Default;
			box.Click += delegate { owner.OnButtonClick(); };
			button.Box = box;
			owner.Controls.Add(box);
		}
	}

	public class TouchTextBoxButton
	{
		private Image image;

		internal PictureBox Box { get; set; }

		public string Name { get; set; }

		public TouchTextBoxButtonAlignment Alignment { get; set; }

		public bool AutoResize { get; set; }

		public Image Image
		{
			get { return image; }
			set
			{
				image = value;
				if (Box != null) Box.Image = value;
			}
		}
	}
}
