// Stand-in for the Renvaren toolkit's touch panel (Renvaren.Controls.CommonControls.TouchPanel): a scrolling
// Windows Forms Panel that scrolls unless HScrollBarProperties.Show is false; the other scroll bar
// properties are kept only.
using System.Windows.Forms;

namespace Renvaren.Controls.CommonControls
{
	public class TouchPanel : Panel
	{
		private readonly ScrollBarProperties hScrollBarProperties = new ScrollBarProperties();
		private readonly ScrollBarProperties vScrollBarProperties = new ScrollBarProperties();

		public TouchPanel()
		{
			AutoScroll = true;
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			AutoScroll = hScrollBarProperties.Show;
			base.OnLayout(levent);
		}

		public ScrollBarProperties HScrollBarProperties
		{
			get { return hScrollBarProperties; }
		}

		public ScrollBarProperties VScrollBarProperties
		{
			get { return vScrollBarProperties; }
		}
	}

	public class ScrollBarProperties
	{
		public ScrollBarProperties()
		{
			Show = true;
			Enabled = true;
		}

		public bool Show { get; set; }

		public bool Enabled { get; set; }
	}
}
