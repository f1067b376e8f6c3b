namespace Renvaren.Controls.Keyboard
{
	/// <summary>
	/// Where a key's text sits inside the key.
	/// </summary>
	public enum Alignment
	{
		TopLeft,
		TopCenter,
		TopRight,
		MiddleLeft,
		MiddleCenter,
		MiddleRight,
		BottomLeft,
		BottomCenter,
		BottomRight
	}

	/// <summary>
	/// Direction in which a gradient runs from its start colour to its end colour.
	/// </summary>
	public enum FillDirection
	{
		Horizontal,
		Vertical
	}

	/// <summary>
	/// How a layout paints its keys: Skin from the layout's bitmaps, VistaStyle and Gradient (as
	/// TouchEnabledForm, whose keys carry their gradients) from each key's colours; any other value
	/// paints plain keys with their borders.
	/// </summary>
	public enum SkinType
	{
		Skin,
		VistaStyle,
		Gradient,
		Highlight,
		TouchEnabledForm = Gradient
	}
}
