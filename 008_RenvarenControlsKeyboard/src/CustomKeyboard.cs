using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;

namespace Renvaren.Controls.Keyboard
{
	public class CustomKeyboard : UserControl, IParentControl
	{

		#region Nested type: DesignTimeCallback

		public delegate void DesignTimeCallback(object o, object o2);

		#endregion

		#region Private Constants

		public const int WM_KEYDOWN = 0x100;
		public const int WM_KEYUP = 0x101;
		public const int WM_CHAR = 0x102;
		public const int WM_UNICHAR = 0x109;

		#endregion

		#region External Routines

		#if !FORMS
		[DllImport("coredll.dll", EntryPoint = "SendMessage")]
		private static extern int SendMessageCE(IntPtr hwnd, UInt32 msg, UInt32 wParam, UInt32 lParam);

		[DllImport("coredll.dll", EntryPoint = "SendMessage")]
		private static extern IntPtr SendMessageCE2(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);
		#endif

		[DllImport("user32.dll", EntryPoint = "SendMessage")]
		private static extern int SendMessageWin(IntPtr hWnd, UInt32 Msg, UInt32 wParam, UInt32 lParam);

		[DllImport("user32.dll", EntryPoint = "SendMessage")]
		private static extern int SendMessageWin2(IntPtr hWnd, uint Msg, int wParam, int lParam);

		#if !FORMS
		[DllImport("coredll.dll", EntryPoint = "GetFocus")]
		private static extern IntPtr GetFocusCE();
		#endif

		[DllImport("user32.dll", EntryPoint = "GetFocus")]
		private static extern IntPtr GetFocusWin();

		// Mono's Windows Forms on Linux has no user32: its own XplatUI layer keeps the focus and
		// hands window messages to the controls.
		private static readonly Type _xplatUI = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI");
		private static readonly Type _xplatMsg = typeof(Control).Assembly.GetType("System.Windows.Forms.Msg");

		private static IntPtr GetFocusMono()
		{
			return (IntPtr)_xplatUI.GetMethod("GetFocus", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static).Invoke(null, null);
		}

		private static int SendMessageMono(IntPtr hWnd, UInt32 Msg, UInt32 wParam, UInt32 lParam)
		{
			MethodInfo m = _xplatUI.GetMethod("SendMessage", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static, null,
				new Type[] { typeof(IntPtr), _xplatMsg, typeof(IntPtr), typeof(IntPtr) }, null);
			return ((IntPtr)m.Invoke(null, new object[] { hWnd, Enum.ToObject(_xplatMsg, Msg), (IntPtr)wParam, (IntPtr)lParam })).ToInt32();
		}

		#endregion External Routines

		#region Non-Public Fields

		private Keyboard m_Keyboard = new Keyboard();
		internal static Pen _cachedPen;
		internal static Brush _cachedBrush;
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (m_bmpOffscreen != null)
				{
					m_bmpOffscreen.Dispose();
					m_bmpOffscreen = null;
				}
				if (gxOff != null)
				{
					gxOff.Dispose();
					gxOff = null;
				}
				if (m_Keyboard != null)
				{
					DisableKeyboardEventHandlers();
					m_Keyboard.Dispose();
					m_Keyboard = null;
				}
				if (_cachedPen != null)
				{
					_cachedPen.Dispose();
					_cachedPen = null;
				}
				if (_cachedBrush != null)
				{
					_cachedBrush.Dispose();
					_cachedBrush = null;
				}
				if (_fakePixel != null)
				{
					_fakePixel.Dispose();
					_fakePixel = null;
				}
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private IContainer components;		

		private void InitializeComponent()
		{
			// 
			// KeyboardControl
			// 
			SuspendLayout();
			AutoScaleDimensions = new SizeF(96F, 96F);
			AutoScaleMode = AutoScaleMode.Dpi;
			Name = "KeyboardControl";
			Size = new Size(252, 119);
			ResumeLayout(false);
		}

		internal static Pen GetPen(Color c)
		{
			if (_cachedPen == null)
			{
				_cachedPen = new Pen(c);
			}
			else
			{
				_cachedPen.Color = c;
			}
			return _cachedPen;
		}

		internal static Brush GetBrush(Color c)
		{
			if (_cachedBrush == null)
			{
				_cachedBrush = new SolidBrush(c);
			}
			else
			{
				((SolidBrush)_cachedBrush).Color = c;
			}
			return _cachedBrush;
		}

		internal static Bitmap _fakePixel;
		internal static void DrawPixel(Graphics gr, Color c, int x, int y)
		{
			if (_fakePixel == null)
			{
				_fakePixel = new Bitmap(1, 1);
			}
			_fakePixel.SetPixel(0, 0, c);
			gr.DrawImage(_fakePixel, x, y);
		}

		#endregion Non-Public Fields

		#region Events

		#region ExtraEvents

		public event KeyPressedEventHandler KeyboardKeyDown;

		public event KeyPressedEventHandler KeyboardKeyUp;

		private void OnKeyboardKeyDown(KeyPressedEventArgs e)
		{
			if (KeyboardKeyDown != null)
			{
				KeyboardKeyDown(this, e);
			}
		}

		private void OnKeyboardKeyUp(KeyPressedEventArgs e)
		{
			if (KeyboardKeyUp != null)
			{
				KeyboardKeyUp(this, e);
			}
		}

		#endregion ExtraEvents

		#endregion Events

		#region Serialized Properties

		public bool StretchImage
		{
			get { return Renvaren.Controls.Keyboard.Layout.m_StretchImage; }
			set
			{
				if (Renvaren.Controls.Keyboard.Layout.m_StretchImage != value)
				{
					Renvaren.Controls.Keyboard.Layout.m_StretchImage = value;
					Invalidate();
				}
			}
		}

		protected virtual bool ShouldSerializeStretchImage()
		{
			return Renvaren.Controls.Keyboard.Layout.m_StretchImage;
		}

		public bool IsVgaDevice
		{
			get
			{
				return KeyDescriptor.m_VgaOffset != 1;
			}
			set
			{
				KeyDescriptor.m_VgaOffset = value ? 2 : 1;
			}
		}

		protected virtual bool ShouldSerializeIsVgaDevice()
		{
			return KeyDescriptor.m_VgaOffset != 1;
		}

		public bool AutoCorrectForVgaDevice
		{
			get { return m_AutoCorrectForVgaDevice; }
			set
			{
				m_AutoCorrectForVgaDevice = value;
				if (m_AutoCorrectForVgaDevice)
				{
					using (Graphics gr = CreateGraphics())
					{
						KeyDescriptor.m_VgaOffset = gr.DpiX == 192 ? 2 : 1;
					}
				}
				else
				{
					KeyDescriptor.m_VgaOffset = 1;
					KeyDescriptor.m_ScaleFactor = new SizeF(1f,1f);
				}
			}
		}

		protected virtual bool ShouldSerializeAutoCorrectForVgaDevice()
		{
			return !m_AutoCorrectForVgaDevice;
		}

		private bool m_AutoCorrectForVgaDevice = true;

		public Keyboard KeyboardLayouts
		{
			get { return m_Keyboard; }
			set
			{
				DisableKeyboardEventHandlers();
				m_Keyboard = value;
				EnableKeyboardEventHandlers();
			}
		}

		protected virtual bool ShouldSerializeKeyboardLayouts()
		{
			return !(m_Keyboard == null || m_Keyboard.Count == 0);
		}

		public bool DebugMode
		{
			get { return Renvaren.Controls.Keyboard.Layout.DebugMode; }
			set
			{
				Renvaren.Controls.Keyboard.Layout.DebugMode = value;
				Invalidate();
			}
		}
		#endregion

		#region Unserialized Properties

		#region hack
		private int m_activeLayout;
		public int ActiveLayoutIndex
		{
			get { return m_activeLayout; }
			set
			{
				if (m_activeLayout != value)
				{
					_changedKeys.Clear();
					m_activeLayout = value;
					ResizeRequired();
					Invalidate();
				}
			}

		}

		#endregion hack

		public new Size Size
		{
			get { return base.Size; }
			set
			{
				base.Size = value;
				if (
					!(
					m_Keyboard == null || m_Keyboard.Count == 0 || m_activeLayout < 0 || m_activeLayout >= m_Keyboard.Count
					))
				{
					if (m_Keyboard[m_activeLayout].Width != value.Width)
					{
						m_Keyboard[m_activeLayout].Width = value.Width;
					}
					if (m_Keyboard[m_activeLayout].Height != value.Height)
					{
						m_Keyboard[m_activeLayout].Height = value.Height;
					}
				}
			}
		}

		#endregion Unserialized Properties

		#region Constructors
		public CustomKeyboard()
		{
			// This call is required by the Win Form Designer.
			InitializeComponent();
			_changedKeys = new List<KeyDescriptor>();
			m_activeLayout = 0;
			Width = 240;
			using (Graphics gr = CreateGraphics())
			{
				KeyDescriptor.m_VgaOffset = gr.DpiX == 192 ? 2 : 1;
			}
			TabStop = false;
			// a tap must leave the focus on the control the keys are typed into
			SetStyle(ControlStyles.Selectable, false);
			ResizeRequired();
			EnableKeyboardEventHandlers();
		}

		static CustomKeyboard()
		{
		}

		#endregion Constructors

		public void ForceRefresh()
		{
			_changedKeys.Clear();
			Refresh();
		}

		#region Event Handlers

		private void EnableKeyboardEventHandlers()
		{
			if (m_Keyboard == null)
			{
				return;
			}
			m_Keyboard.m_Parent = this;
			m_Keyboard.RefreshRequired += Keyboard_RefreshRequired;
			m_Keyboard.ResizeRequired += Keyboard_ResizeRequired;
			m_Keyboard.RefreshKeyRequired += Keyboard_RefreshKeyRequired;
		}

		private void DisableKeyboardEventHandlers()
		{
			if (m_Keyboard == null)
			{
				return;
			}
			m_Keyboard.RefreshRequired -= Keyboard_RefreshRequired;
			m_Keyboard.ResizeRequired -= Keyboard_ResizeRequired;
			m_Keyboard.RefreshKeyRequired -= Keyboard_RefreshKeyRequired;
		}

		private void Keyboard_RefreshRequired(object sender, EventArgs e)
		{
			_changedKeys.Clear();
			Refresh();
		}

		private void Keyboard_RefreshKeyRequired(object sender, KeyDescriptorEventArgs e)
		{
			_changedKeys.Clear();
			Refresh();
		}

		private void Keyboard_ResizeRequired(object sender, EventArgs e)
		{
			ResizeRequired();
		}

		private void ResizeRequired()
		{
			if (ActiveLayoutIndex >= m_Keyboard.Count || ActiveLayoutIndex < 0)
			{
				return;
			}
			var l = m_Keyboard[ActiveLayoutIndex];
			SuspendLayout();
			Width = l.Width;
			Height = l.Height;
			ResumeLayout();
		}

		public void HideSipKeyboard(Form aParent)
		{
			var s = new SipController(aParent);
			s.SipEnabled = false;
		}

		public void ShowSipKeyboard(Form aParent)
		{
			var s = new SipController(aParent);
			s.SipEnabled = true;
		}

		private void Keyboard_KeyDown(KeyDescriptor aKey)
		{
			if (aKey == null)
			{
				return;
			}
			var e = new KeyPressedEventArgs(aKey);
			Keyboard_KeyDown(e);
		}

		private void Keyboard_KeyDown(KeyPressedEventArgs e)
		{
			OnKeyboardKeyDown(e);
		}

		private void Keyboard_KeyUp(KeyDescriptor aKey)
		{
			if (aKey == null)
			{
				return;
			}
			var e = new KeyPressedEventArgs(aKey);
			Keyboard_KeyUp(e);
		}

		private void Keyboard_KeyUp(KeyPressedEventArgs e)
		{
			KeyDescriptor.KeyDataSource aSource = e.Key.KeyValueSource;
			string aText = e.Key.KeyText;
			uint[] aLetter = e.Key.Value;
			Keys aKeyCode = e.Key.Keys;
			OnKeyboardKeyUp(e);
			if (e.Handled)
			{
				return;
			} 
			if (aSource == KeyDescriptor.KeyDataSource.UnicodeChars)
			{
				if (aText.StartsWith("{") && aText.EndsWith("}"))
				{
					
					SendKeys(aText);
				}
				else
				{
					SendKeyDownToParent(aLetter);
					SendKeyUpToParent(aLetter);
				}
			}
			else
			{
				SendKeyDownToParent(aKeyCode);
				SendKeyUpToParent(aKeyCode);
			}
		}

		#endregion Event Handlers

		#region Non-Public Methods

		protected override void OnResize(EventArgs e)
		{
			if (ClientSize.Width == 0 || ClientSize.Height == 0)
			{
				base.OnResize(e);
				return;
			}
			if (m_bmpOffscreen != null)
			{
				m_bmpOffscreen.Dispose();
				m_bmpOffscreen = null;
				gxOff.Dispose();
				gxOff = null;
			}
			m_bmpOffscreen = new Bitmap(ClientSize.Width, ClientSize.Height);
			gxOff = Graphics.FromImage(m_bmpOffscreen);
			base.OnResize(e);
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			DrawKeyboard(gxOff, ClientRectangle, _changedKeys);
			_changedKeys.Clear();
			e.Graphics.DrawImage(m_bmpOffscreen, 0, 0);
			base.OnPaint(e);
		}

		private Bitmap m_bmpOffscreen;
		private Graphics gxOff;

		private void DrawKeyboard(Graphics gr, Rectangle aRect, List<KeyDescriptor> changedKeys)
		{
			if (m_Keyboard != null)
			{
				if (changedKeys.Count == 0)
				{
					gr.Clear(BackColor);
				}
				else
				{
					Brush brush = GetBrush(BackColor);
					int changedKeysCount = changedKeys.Count;
					for (int i = 0; i < changedKeysCount; i++)
					{
						gr.FillRectangle(brush, changedKeys[i].Bounds);
					}
				}
				if (m_activeLayout >= 0 && m_activeLayout < m_Keyboard.Count)
				{
					Layout l = m_Keyboard[m_activeLayout];
					if (l != null)
					{
						l.Draw(gr, aRect, changedKeys);
					}
				}
			}
			else
			{
				gr.Clear(BackColor);
			}
		}

		private List<KeyDescriptor> _changedKeys = new List<KeyDescriptor>();

		protected override void OnMouseDown(MouseEventArgs e)
		{
			Capture = true;
			KeyDescriptor kd = null;
			if (m_activeLayout >= 0 && m_activeLayout < m_Keyboard.Count)
			{
				Layout l = m_Keyboard[m_activeLayout];
				if (l != null)
				{
					kd = l.OnMouseDown(e);
				}
			}
			if (kd != null && kd.Enabled)
			{
				if (!_changedKeys.Contains(kd))
				{
					_changedKeys.Add(kd);
				}
				Keyboard_KeyDown(kd);
				Invalidate(kd.Bounds);
			}
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			KeyDescriptor kd = null;
			if (m_activeLayout >= 0 && m_activeLayout < m_Keyboard.Count)
			{
				Layout l = m_Keyboard[m_activeLayout];
				if (l != null)
				{
					kd = l.OnMouseUp(e);
				}
			} 
			if (kd != null && kd.Enabled)
			{
				if (!_changedKeys.Contains(kd))
				{
					_changedKeys.Add(kd);
				}
				if (kd.Pressed)
				{
					Keyboard_KeyUp(kd);
				}
				kd.Pressed = false;
				if (!Visible)
				{
					_changedKeys.Clear();
				}
				Invalidate(kd.Bounds);
			}
			base.OnMouseUp(e);
			Capture = false;
		}

		private void SendKeyDownToParent(uint[] aLetter)
		{
			
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
			{
				SendMyKeys.SendCharUint(aLetter, true);
			}
			else
			{
				IntPtr hwnd = GetFocus();
				for (int i = 0; i < aLetter.Length; i++)
				{
					SendMessage(hwnd, WM_KEYDOWN, aLetter[i], 0);
					SendMessage(hwnd, WM_CHAR, aLetter[i], 0);
				}
			}
		}


		private void SendKeyDownToParent(Keys aKeyCode)
		{
			var hwnd = GetFocus();

			Keys vbCode = aKeyCode;
			var e = new KeyEventArgs(aKeyCode);
			var keyVal = (uint) e.KeyValue;
			var ch = (char) e.KeyValue;

			SendMessage(hwnd, WM_KEYDOWN, (uint) keyVal, 0);

			if (ch >= 'A' && ch <= 'Z' && ((int)vbCode & 0x10000) == 0 )  //do not convert to lowercase if user want to send Shift+A key
			{
				keyVal = ch.ToString().ToLower()[0];
			}

			if (KeyPressFilter((uint) vbCode))
			{
				SendMessage(hwnd, WM_CHAR, keyVal, 0);
			}
		}

		private void SendKeyUpToParent(uint[] aLetter)
		{
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
			{
				SendMyKeys.SendCharUint(aLetter, false);
			}
			else
			{
				IntPtr hwnd = GetFocus();

				for (int i = 0; i < aLetter.Length; i++)
				{
					SendMessage(hwnd, WM_KEYUP, aLetter[i], 0);
				}
			}
		}

		private void SendKeyUpToParent(Keys aKeyCode)
		{
			IntPtr hwnd = GetFocus();
			Keys vbCode = aKeyCode;
			var e = new KeyEventArgs(aKeyCode);
			var keyVal = (uint) e.KeyValue;

			SendMessage(hwnd, WM_KEYUP, keyVal, 0);
		}

		private bool KeyPressFilter(uint aLetter)
		{
			for (int i = 0; i < FunctionKeys.m_FunctionKeys.Length; i++)
			{
				if (FunctionKeys.m_FunctionKeys[i] == aLetter)
				{
					return false;
				}
			}
			return true;
		}

		internal static int SendMessage(IntPtr hwnd, UInt32 msg, UInt32 wParam, UInt32 lParam)
		{
			#if !FORMS
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
			{
				return SendMessageCE(hwnd, msg, wParam, lParam);
			}
			else
			#endif
			if (Environment.OSVersion.Platform == PlatformID.Unix)
			{
				return SendMessageMono(hwnd, msg, wParam, lParam);
			}
			else
			{
				return SendMessageWin(hwnd, msg, wParam, lParam);
			}
		}

		internal static IntPtr GetFocus()
		{
			#if !FORMS
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
			{
				return GetFocusCE();
			}
			else
			#endif
			if (Environment.OSVersion.Platform == PlatformID.Unix)
			{
				return GetFocusMono();
			}
			else
			{
				return GetFocusWin();
			}
		}
		#endregion Non-Public Methods

		#region Load/Save

		/// <summary>
		///     Load xml file into control
		/// </summary>
		/// <param name="location">xml file path</param>
		/// <param name="dtc">invoke by Load methods to inform IDE of created property</param>
		public void LoadXml(string location, DesignTimeCallback dtc)
		{
			XmlTextReader xr = null;
			_designTimeCallback = dtc;
			try
			{
				xr = new XmlTextReader(location) {WhitespaceHandling = WhitespaceHandling.None, XmlResolver = null};
				LoadXml(xr);
			}
			finally
			{
				if (xr != null)
				{
					xr.Close();
				}
				xr = null;
				_designTimeCallback = null;
			}
		}

		/// <summary>
		///     load xml file from stream
		/// </summary>
		/// <param name="reader">XmlReader</param>
		public void LoadXml(XmlReader reader)
		{

			try
			{
				#region Process XML
				SuspendLayout();
				while (reader.Read())
				{
					string name = reader.Name;
					if (name == null)
						continue;
					switch (name)
					{
						case "CustomKeyboard":
							ReadCustomKeyboard(reader);
							break;
					}
				}
				#endregion Process XML
			}
			finally
			{
				_changedKeys.Clear();
				ResumeLayout();
				Invalidate();
			}
		}

		/// <summary>
		///     Load xml file into control
		/// </summary>
		/// <param name="location">xml file path</param>
		public void LoadXml(string location)
		{
			XmlTextReader xr = null;
			try
			{
				xr = new XmlTextReader(location) {WhitespaceHandling = WhitespaceHandling.None, XmlResolver = null};
				LoadXml(xr);
			}
			finally
			{
				if (xr != null)
				{
					xr.Close();
				}
				xr = null;
			}
		}

		#region Read XML Methods

		private CustKeybConversion m_Conversion;
		private DesignTimeCallback _designTimeCallback;

		private void ReadCustomKeyboard(XmlReader reader)
		{

			m_Conversion = new CustKeybConversion(Site, _designTimeCallback);
			try
			{
				#region Read Properties for CustomKeyboard

				if (reader.HasAttributes)
				{
					while (reader.MoveToNextAttribute())
					{
						try
						{
							m_Conversion.SetProperty(this, reader.Name, reader.Value);
						}
						catch
						{
						}
					}
					reader.MoveToElement();
				}
				if (_designTimeCallback != null)
				{
					_designTimeCallback(m_Keyboard, null);
				}
				#endregion Read Properties for CustomKeyboard

				m_Keyboard.Clear();
				if (reader.IsEmptyElement)
				{
					return;
				}
				#region Process XML
				while (reader.Read())
				{
					try
					{
						switch (reader.Name)
						{
							case "":
								continue;
							case "Layout":
								m_Keyboard.Add(ReadLayout(reader));
								break;

							case "CustomKeyboard":
								return;
							case "Property":
								m_Conversion.SetProperty(this, reader["Name"], reader["Value"]);
								break;
							default:
								m_Conversion.SetProperty(this, reader.Name, reader.ReadString());
								break;
						}
					}
					catch
					{
					}
				}
				Update();
				#endregion Process XML
			}
			catch
			{
			}
			finally
			{
				m_Conversion = null;
			}
		}

		private void ReadImage(Layout aLayout, XmlReader reader)
		{
			#region Helper Method
			try
			{
				if (reader.Name == "Image")
				{
					Image img = CustKeybConversion.ImageFromString(reader["Data"]);
					m_Conversion.SetProperty(aLayout, reader["Name"], img);
				}
			}
			catch (Exception)
			{
			}
			#endregion Helper Method
		}

		private Layout ReadLayout(XmlReader reader)
		{
			Layout aLayout = null;
			try
			{
				string layoutName = reader["Name"];

				#region Read Properties for Layout

				aLayout = new Layout();
				if (_designTimeCallback != null)
				{
					_designTimeCallback(aLayout, null);
				}

				aLayout.Name = layoutName;
				
				#endregion Read Properties for Layout

				if (reader.IsEmptyElement)
				{
					return aLayout;
				}

				#region Process XML

				while (reader.Read())
				{
					try
					{
						switch (reader.Name)
						{

							case "":
								continue;
							case "Layout":
								return aLayout;

							case "KeyDescriptor":
								aLayout.KeyDescriptors.Add(ReadKeyDescriptor(reader));
								break;

							case "Image":
								ReadImage(aLayout, reader);
								break;

							case "Property":
								m_Conversion.SetProperty(aLayout, reader["Name"], reader["Value"]);
								break;
						}
					}
					catch
					{
					}
				}

				#endregion Process XML
			}
			catch
			{
				#region HACK
				//couldn't process XML for some reason
				//just exit out gracefully
				try
				{
					if ((reader.Name == "Layout") && (reader.IsStartElement() && (!reader.IsEmptyElement)))
					{
						while (reader.Read())
						{
							if (reader.Name == "Layout")
							{
								break;
							}
						}
					}
					//it will return aLayout even if we never find the end of the Layout element
				}
				catch
				{
				}
				#endregion HACK
			}
			if (aLayout != null)
			{
				return aLayout;
			}
			return new Layout();
		}

		private KeyDescriptor ReadKeyDescriptor(XmlReader reader)
		{
			#region Helper Method
			KeyDescriptor aKeyDesc = null;
			try
			{
				string keyDescName = reader["Name"];

				#region Read Properties for KeyDescriptor

				aKeyDesc = new KeyDescriptor();
				if (_designTimeCallback != null)
				{
					_designTimeCallback(aKeyDesc, null);
				}
				aKeyDesc.Name = keyDescName;

				#endregion Read Properties for KeyDescriptor

				if (reader.IsEmptyElement)
				{
					return aKeyDesc;
				}

				#region Process XML

				while (reader.Read())
				{
					try
					{
						switch (reader.Name)
						{
							case "":
								continue;
							case "KeyDescriptor":
								if (_designTimeCallback != null)
								{
									_designTimeCallback(aKeyDesc, null);
								}
								return aKeyDesc;
							case "Property":
								m_Conversion.SetProperty(aKeyDesc, reader["Name"], reader["Value"]);
								break;
						}
					}
					catch
					{
					}
				}

				#endregion Process XML
			}
			catch
			{
				#region HACK
				//couldn't process XML for some reason
				//just exit out gracefully
				try
				{
					if ((reader.Name == "KeyDescriptor") && (reader.IsStartElement() && (!reader.IsEmptyElement)))
					{
						while (reader.Read())
						{
							if (reader.Name == "KeyDescriptor")
							{
								break;
							}
						}
					}
					//it will return aKeyDesc even if we never find the end of the KeyDescriptor element
				}
				catch
				{
				}
				#endregion HACK
			}
			if (aKeyDesc != null)
			{
				return aKeyDesc;
			}
			return new KeyDescriptor();
			#endregion Helper Method
		}

		protected override void
			ScaleControl(SizeF factor, BoundsSpecified specified)
		{
			if (m_AutoCorrectForVgaDevice)
			{
				KeyDescriptor.m_ScaleFactor = factor;
			}
			base.ScaleControl(factor, specified);
		}

		#endregion Read XML Methods

		#endregion Load/Save

		#region Static Members

		//****************************Custom Keyboard specific routines************************

		public static void ShiftTurnOn()
		{
			SendMyKeys.ShiftTurnOn();
		}

		public static void ShiftTurnOff()
		{
			SendMyKeys.ShiftTurnOff();
		}

		public static void SendBackspace()
		{
			SendKeys("{BS}");
		}

		public static void SendKeys(string aText)
		{
			#if !FORMS
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
			{
				SendMyKeys.Send(aText);
			}
			else
			#endif
			{
				Type t;
				t = typeof (Control).Assembly.GetType("System.Windows.Forms.SendKeys");
				if (t != null)
				{
					MethodInfo m;
					m = t.GetMethod("Send", BindingFlags.Public | BindingFlags.Static, null, new Type[] {typeof (string)}, null);
					if (m != null)
					{
						m.Invoke(null, new object[] {aText});
					}
				}
			}
		}

		#endregion Static Members

		public static void SendControlC()
		{
			SendMyKeys.SendControlC();
		}

		public static void SendControlV()
		{
			SendMyKeys.SendControlV();
		}

		public static void SendControlX()
		{
			SendMyKeys.SendControlX();
		}
	}
}
