namespace Renvaren.Controls.Keyboard
{
	/// <summary>
	/// The control that shows the layouts and keys (CustomKeyboard); keys ask it to repaint.
	/// </summary>
	public interface IParentControl
	{
		void ForceRefresh();
	}

	public delegate void RefreshKeyRequiredEventHandler(object sender, KeyDescriptorEventArgs e);

	public delegate void KeyPressedEventHandler(object sender, KeyPressedEventArgs e);
}
