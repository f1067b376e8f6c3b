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
			MiddleColor1 = middleColor1;
			MiddleColor2 = middleColor2;
			EndColor = endColor;
			StartOffset = startOffset;
			EndOffset = endOffset;
			FillDirection = fillDirection;
		}

		public Color StartColor { get; set; }

		public Color MiddleColor1 { get; set; }

		public Color MiddleColor2 { get; set; }

		public Color EndColor { get; set; }

		public int StartOffset { get; set; }

		public int EndOffset { get; set; }

		public FillDirection FillDirection { get; set; }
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
