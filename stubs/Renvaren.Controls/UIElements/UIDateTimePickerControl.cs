// Stand-in for the Renvaren toolkit's UI-element date picker (Renvaren.UIElements.Controls.UIDateTimePickerControl):
// the Windows Forms DateTimePicker; Value is the picked date. BorderThickness is kept only.
using System.Windows.Forms;

namespace Renvaren.UIElements.Controls
{
	public class UIDateTimePickerControl : DateTimePicker
	{
		public UIDateTimePickerControl()
		{
			Format = DateTimePickerFormat.Short;
		}

		public int BorderThickness { get; set; }

		public void SuspendElementLayout()
		{
			SuspendLayout();
		}

		public void ResumeElementLayout(bool performLayout)
		{
			ResumeLayout(performLayout);
		}
	}
}
