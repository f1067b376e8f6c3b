using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;

namespace Renvaren.Controls.Keyboard
{
	/// <summary>
	/// Sets the properties read from a keyboard XML file on the keyboard, its layouts and keys.
	/// Values come as invariant strings (converted with the property type's converter) or as
	/// ready objects such as images.
	/// </summary>
	internal class CustKeybConversion
	{
		private ISite m_Site;
		private CustomKeyboard.DesignTimeCallback m_DesignTimeCallback;

		public CustKeybConversion(ISite aSite, CustomKeyboard.DesignTimeCallback aCallback)
		{
			m_Site = aSite;
			m_DesignTimeCallback = aCallback;
		}

		/// <summary>
		/// Sets property aName of aTarget. Throws when the target has no such property or the
		/// value does not convert to its type.
		/// </summary>
		public void SetProperty(object aTarget, string aName, object aValue)
		{
			PropertyDescriptor pd = TypeDescriptor.GetProperties(aTarget)[aName];
			if (pd == null)
				throw new ArgumentException(aName);
			string text = aValue as string;
			if (text != null && pd.PropertyType != typeof(string))
				aValue = pd.Converter.ConvertFromInvariantString(text);
			pd.SetValue(aTarget, aValue);
		}

		/// <summary>
		/// Image stored in the XML as base64 text of an image file.
		/// </summary>
		public static Image ImageFromString(string aData)
		{
			// The stream stays open: a bitmap reads from it for as long as it lives.
			MemoryStream ms = new MemoryStream(Convert.FromBase64String(aData));
			return new Bitmap(ms);
		}
	}
}
