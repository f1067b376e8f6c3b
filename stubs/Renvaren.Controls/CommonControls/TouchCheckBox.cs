// Stand-in for the Renvaren toolkit's touch check box (Renvaren.Controls.CommonControls.TouchCheckBox): a
// Windows Forms CheckBox; a tap toggles it and raises CheckChanged and CheckStateChanged. The images are
// drawn instead of the box when both are given.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renvaren.Controls.CommonControls
{
	public class TouchCheckBox : CheckBox
	{
		public enum RenvarenCheckBoxLocation
		{
			Left,
			Top
		}

		private Image checkedImage;
		private Image uncheckedImage;

		public event EventHandler CheckChanged;

		public bool CheckBoxBorder { get; set; }

		public RenvarenCheckBoxLocation CheckBoxLocation { get; set; }

		public Size CheckBoxSize { get; set; }

		public HorizontalAlignment TextAlignment { get; set; }

		public Image CheckedImage
		{
			get { return checkedImage; }
			set
			{
				checkedImage = value;
				UpdateImage();
			}
		}

		public Image UncheckedImage
		{
			get { return uncheckedImage; }
			set
			{
				uncheckedImage = value;
				UpdateImage();
			}
		}

		protected override void OnCheckedChanged(EventArgs e)
		{
			base.OnCheckedChanged(e);
			UpdateImage();
			if (CheckChanged != null) CheckChanged(this, e);
		}

		private void UpdateImage()
		{
			if (checkedImage == null || uncheckedImage == null) return;
			Appearance = Appearance.Button;
			FlatStyle = FlatStyle.Flat;
			FlatAppearance.BorderSize = 0;
			ImageAlign = ContentAlignment.MiddleLeft;
			TextImageRelation = TextImageRelation.ImageBeforeText;
			Image = Checked ? checkedImage : uncheckedImage;
		}
	}
}
