/*
 * Carries a KeyDescriptor to event handlers along with a Handled flag that starts false and any
 * handler may set.
 */
namespace Renvaren.Controls.Keyboard
{
	public class KeyPressedEventArgs : System.EventArgs
	{
		private KeyDescriptor m_Key;
		private bool m_Handled;

		public KeyPressedEventArgs(KeyDescriptor aKey)
		{
			m_Key = aKey;
			m_Handled = false;
		}
		public KeyDescriptor Key
		{
			get { return m_Key; }
		}
		public bool Handled
		{
			get { return m_Handled; }
			set { m_Handled = value; }
		}
	}
}
