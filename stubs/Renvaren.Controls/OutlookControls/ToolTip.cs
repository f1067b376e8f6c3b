// Stand-in for the Renvaren toolkit's gradient tool tip (Renvaren.Controls.OutlookControls.ToolTip): a label
// control drawing its Text on the gradient's start colour.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renvaren.Controls.OutlookControls
{
	public enum FillDirection
	{
		FromLeft
	}

	public class GradientColor
	{
		public GradientColor(Color startColor, Color middleColor1, Color middleColor2, Color endColor, int startOffset, int endOffset, FillDirection fillDirection)
		{
			StartColor = startColor;
		}

		public Color StartColor { get; set; }
	}

	public class ToolTip : Label
	{
		private GradientColor gradientBackColor;

		public GradientColor GradientBackColor
		{
			get { return gradientBackColor; }
			set
			{
				gradientBackColor = value;
				if (value != null) BackColor = value.StartColor;
			}
		}
	}

	public class SelectedIndexChangedEventArgs : EventArgs
	{
	}
}
