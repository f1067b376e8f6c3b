/*
 * Keeps the mobile client's user settings and works out what the handheld device can do. Settings
 * are strings in a NameValueCollection, read by position from IrisPda.exe.config. Typed properties
 * turn these strings into bools, ints and enums, with defaults when a value is empty, and setters
 * change only the in-memory copy until Update rewrites the file in the same order. The device
 * model comes from the OEM info string once and is cached. That model drives key-code mapping,
 * keypad-to-digit translation, camera resolution and capability checks, and the registry supplies
 * power timeouts, the camera folder and keyboard presence.
 */
#region Using

using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using System.Collections.Specialized;
using Microsoft.Win32;
using System.Drawing;
using System.Collections.Generic;
using System.Reflection;


#endregion

namespace IrisPda.Data
{
    /// <summary>
    /// Normally reached through the lazily created singleton Instance. Creating one reads the
    /// config file at once, so construction throws if the file is missing.
    /// </summary>
    public class Settings
    {
        /// <summary>
        /// Used by the BarcodeFormatNEnum getters when the matching stored string is empty.
        /// </summary>
        private const BarcodeFormat DefaultBarcodeFormat1 = BarcodeFormat.CODE39;
        private const BarcodeFormat DefaultBarcodeFormat2 = BarcodeFormat.CODE128;
        private const BarcodeFormat DefaultBarcodeFormat3 = BarcodeFormat.QR_CODE;
        /// <summary>
        /// These values are const so they can serve as case labels in KeyCodeOperation as well as
        /// return values in KeyOperationToKeyCode, which keeps both mapping directions on the same
        /// numbers.
        /// </summary>
        private const Keys MotoKeyCodeOK = (Keys)0x5c; // 92
        private const Keys MotoKeyCodeScrollUp = (Keys)0x75; // 117
        private const Keys MotoKeyCodeScrollDown = (Keys)0x76; // 118
        private const Keys MotoKeyCodeBack = (Keys)0x3e; // 62
        private const Keys MotoMC55_KeyCodeOK = (Keys)0x7e; // 126
        /// <summary>
        /// Escape is the Back key for every device that is not an ES400 or MC55, not just the HD2.
        /// </summary>
        private const Keys HTCHD2KeyCodeBack = (Keys)27; // Keys.Escape

        /// <summary>
        /// Opened under HKEY_CURRENT_USER by DeviceHasKeyboard, which reads the HasKeyboard value
        /// below it.
        /// </summary>
        private const string _shellsubkey = @"SOFTWARE\MICROSOFT\Shell";
        private const string _haskeyboardregistryvalue = "HasKeyboard";

        /// <summary>
        /// Action codes passed as uiAction to SystemParametersInfoW; OemInfo uses SPI_GETOEMINFO.
        /// </summary>
        public enum SystemParametersInfoActions : uint
        {
            SPI_GETPLATFORMTYPE = 0x0101,
            SPI_GETOEMINFO = 0x0102
        }

        /// <summary>
        /// Imports the wide-character SystemParametersInfo from the Windows CE core library, with
        /// the output buffer typed as a StringBuilder so the OEM text can be written into it.
        /// </summary>
        [DllImport("Coredll.dll", EntryPoint = "SystemParametersInfoW", CharSet = CharSet.Unicode)]
        private static extern int SystemParametersInfo4Strings(uint uiAction, uint uiParam, StringBuilder pvParam, uint fWinIni);

        #region Misc Functions

        /// <summary>
        /// Missing or empty values count as false.
        /// </summary>
        private bool StringToBool(string value)
        {
            return StringToBool(value, false);
        }

        /// <summary>
        /// Only the exact string "1" is true, so "true" or "yes" in the config file read as false.
        /// Null or empty give defaultvalue, which lets each setting choose its own default, for
        /// example true for ApplicationClosedSafely.
        /// </summary>
        private bool StringToBool(string value, bool defaultvalue)
        {
            if (( value == null ) || ( value.Length == 0 ))
            {
                return defaultvalue;
            }
            else
            {
                return value == "1";
            }
        }

        /// <summary>
        /// Writes the "1"/"0" form that StringToBool reads back, so a value survives a save and
        /// reload unchanged.
        /// </summary>
        private string BoolToString(bool value)
        {
            if (value)
            {
                return "1";
            }
            else
            {
                return "0";
            }
        }
        
        /// <summary>
        /// Null or empty give defaultvalue.
        /// </summary>
        private int StringToInt(string value, int defaultvalue)
        {
            if ((value == null) || (value.Length == 0))
            {
                return defaultvalue;
            }
            else
            {
                // Convert.ToInt32 throws FormatException for non-numeric text such as "5.0", and
                // the exception reaches the property getter's caller.
                return Convert.ToInt32(value);
            }
        }

        private string IntToString(int value)
        {
            return value.ToString();
        }

        #endregion

        #region Keyboard layout info

        /// <summary>
        /// Backing field of the singleton; null until the first Instance access and again after
        /// DisposeInstance.
        /// </summary>
        private static Settings m_instance = null;
        /// <summary>
        /// Key/value store filled by LoadData in a fixed order; Update writes it back in that same
        /// order.
        /// </summary>
        private NameValueCollection m_settings;
        private string m_settingsPath;
        /// <summary>
        /// Unknown means the OEM string has not been examined yet; the DeviceType getter replaces
        /// it with a concrete value on first use.
        /// </summary>
        private OemDeviceType m_DeviceType = OemDeviceType.Unknown;
        /// <summary>
        /// Null means the registry has not been read yet; after the first DeviceHasKeyboard call it
        /// holds the cached answer.
        /// </summary>
        private bool? m_DeviceHasKeyboard = null;

        // runtime updated
        private string m_PictureFolder = null; // for camera
        /// <summary>
        /// Unknown means not yet computed; NumberingStyle fills it from the garden's accession
        /// format on first access.
        /// </summary>
        private AccessionNumberingStyle m_numberingStyle = AccessionNumberingStyle.Unknown; // from CodeResultSets.Garden.AccFormat
        /// <summary>
        /// Null means not yet fetched; an empty string is a cached result meaning no unit text.
        /// </summary>
        private string m_MeasureUnitShorttext = null; // from CodeResultSets.Garden.MeasureUnitShorttext

        #endregion

        #region Load/Construct

        /// <summary>
        /// LoadConfig can throw FileNotFoundException, so a failed construction leaves no instance
        /// behind.
        /// </summary>
        public Settings()
        {
            LoadConfig();
        }

        /// <summary>
        /// Creates the instance on first access and returns the same object afterwards, so every
        /// caller shares one in-memory copy of the settings.
        /// </summary>
        public static Settings Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new Settings();
                }
                return m_instance;
            }
        }

        /// <summary>
        /// Drops the shared instance. The next Instance access builds a new one and reloads from
        /// the file, so any changes not saved with Update are lost.
        /// </summary>
        public static void DisposeInstance()
        {
            if (m_instance != null)
            {
                m_instance = null;
            }
        }

        #endregion

        #region Apperance

        /// <summary>
        /// Always empty.
        /// </summary>
        public string KeyboardTapTapNotification
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Fixed list of selectable keyboard layouts; DefaultKeyboardLanguage ("English") is one of
        /// its entries.
        /// </summary>
        public static readonly List<InputLanguage> KeyboardLanguages = new List<InputLanguage>
        {
            new InputLanguage("Arabic"), 
            new InputLanguage("Belgian"), 
            new InputLanguage("Bosnian"), 
            new InputLanguage("Brazil"), 
            new InputLanguage("Bulgarian"), 
            new InputLanguage("Canadian"), 
            new InputLanguage("Croatian"), 
            new InputLanguage("Czech(Qwerty)"), 
            new InputLanguage("Czech"), 
            new InputLanguage("Danish"), 
            new InputLanguage("Dutch"), 
            new InputLanguage("English"), 
            new InputLanguage("Finnish"), 
            new InputLanguage("French"), 
            new InputLanguage("German"), 
            new InputLanguage("Greek"), 
            new InputLanguage("Hebrew(Unicode)"), 
            new InputLanguage("Hebrew(ISO-8859)"), 
            new InputLanguage("Hungarian"), 
            new InputLanguage("Irish"), 
            new InputLanguage("Italian"), 
            new InputLanguage("Japan"), 
            new InputLanguage("Latvian"), 
            new InputLanguage("Norwegian"),
            new InputLanguage("Persian(Farsi)"),
            new InputLanguage("Polish(Programmers)"), 
            new InputLanguage("Polish"), 
            new InputLanguage("Portuguese"), 
            new InputLanguage("Russian"), 
            new InputLanguage("Serbain(Cyrilic)"), 
            new InputLanguage("Serbain(Latin)"), 
            new InputLanguage("Slovak(Qwerty)"), 
            new InputLanguage("Slovak"), 
            new InputLanguage("Spanish"),
            new InputLanguage("Swedish"), 
            new InputLanguage("Swiss(French)"), 
            new InputLanguage("Swiss(German)"), 
            new InputLanguage("Thai"), 
            new InputLanguage("Turkish"), 
            new InputLanguage("Ukrainian")
        };


        /// <summary>
        /// Translates letters on an ES400-style keyboard into calculator characters. The nine
        /// letters w e r / s d f / z x c form a 3×3 grid for the digits 1 to 9. A few other
        /// lowercase letters map to symbols, and any other character comes back unchanged.
        /// </summary>
        public static char Moto400KeyToNumeric(char keypressed)
        {
            // Lowercase is tried first. If that fails, uppercase is tried so that digits still
            // come through while caps lock is on.
            int index = "wersdfzxc".IndexOf(keypressed);
            if (index < 0) index = "WERSDFZXC".IndexOf(keypressed); // allow automatic Num-lock
            if (index >= 0)
            {
                // Adds the grid position to 49, the character code of '1'. For example 'w' (index
                // 0) gives '1', 'd' (index 4) gives '5' and 'c' (index 8) gives '9'.
                index += 49;
                return Convert.ToChar(index);
            }
            else if (keypressed == 'g')
            {
                return '-';
            }
            else if (keypressed == 't')
            {
                return '+';
            }
            else if (keypressed == 'o')
            {
                return '/';
            }
            else if (keypressed == 'a')
            {
                return '*';
            }
            else if (keypressed == 'j')
            {
                return '=';
            }
            else if (keypressed == 'n')
            {
                return '?';
            }

            // default
            return keypressed;
        }

        /// <summary>
        /// Returns 90% of the smallest positive power-off timeout among the battery, external-power
        /// and screen registry values, so callers can act before the device switches off. For
        /// example, values of 180, 300 and 60 give 60 * 9 / 10 = 54. If none of them is a positive
        /// int, the starting 1000 gives 900.
        /// </summary>
        public static int ShortestTimeoutInterval()
        {
            // Upper bound that each positive registry value can only lower; it stays as the result
            // base when nothing usable is found.
            int intListedMinutes = 1000;

            try
            {
                // OpenSubKey returns null for a missing key. The GetValue calls then throw, which
                // lands in the catch below with the default still in place.
                RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\Power");

                object @BattPowerOff = key.GetValue("BattPowerOff");
                object @ExtPowerOff = key.GetValue("ExtPowerOff");
                object @ScreenPowerOff = key.GetValue("ScreenPowerOff");
                key.Close();

                int intRegVal;
                // Only DWORD values, which come back boxed as int, are considered. Values of other
                // types, and zero or negative values, are ignored.
                if (@BattPowerOff is int)
                {
                    intRegVal = (int)@BattPowerOff;
                    if (intRegVal > 0) intListedMinutes = Math.Min(intListedMinutes, intRegVal);
                }
                if (@ExtPowerOff is int)
                {
                    intRegVal = (int)@ExtPowerOff;
                    if (intRegVal > 0) intListedMinutes = Math.Min(intListedMinutes, intRegVal);
                }
                if (@ScreenPowerOff is int )
                {
                    intRegVal = (int)@ScreenPowerOff;
                    if (intRegVal > 0) intListedMinutes = Math.Min(intListedMinutes, intRegVal);
                }
            }
            catch (Exception ex)
            {
                // A read failure shows a message box on screen and the method still returns the
                // default-based result, not an exception.
                MessageBox.Show(ex.Message, "An error occured while reading Powersettings");
            }

            // Integer arithmetic truncates, so a minimum of 15 gives 13.
            return intListedMinutes * 9 / 10; // take 90%
        }

        #endregion

        #region Specific Applcation level User settings

        /// <summary>
        /// Resolves the camera's save folder once and caches it for later calls. The registry's
        /// DefaultDir string is preferred, and anything else, including a registry failure, falls
        /// back to a fixed My Pictures path.
        /// </summary>
        public string CameraPictureFolder
        {
            get
            {
                // Null or empty both trigger a lookup, but the fallback below makes the cached
                // value non-empty, so the lookup runs at most once per instance.
                if (string.IsNullOrEmpty(m_PictureFolder) )
                { // read latest modified folder from registry
                    try
                    {
                        RegistryKey key = Registry.CurrentUser.OpenSubKey(@"\Software\Microsoft\Pictures\Camera\User");
                        object @DefaultDir = key.GetValue("DefaultDir");
                        if (@DefaultDir is string)
                        {
                            m_PictureFolder = (string)@DefaultDir;
                        }
                        else
                        {
                            m_PictureFolder = string.Empty;
                        }
                    }
                    catch
                    {
                        m_PictureFolder = string.Empty;
                    }

                    if (string.IsNullOrEmpty(m_PictureFolder))
                    {
                        m_PictureFolder = @"\My Documents\My Pictures";
                    }
                }
                return m_PictureFolder;
            }
        }

        /// <summary>
        /// Picks a capture size for the HD2 and MC55 models from the stored resolution and
        /// aspect-ratio settings; every other model keeps CurrentResolution. The cached
        /// m_DeviceType field is read, not the DeviceType property, so a match only happens after
        /// DeviceType has been evaluated at least once.
        /// </summary>
        public Size GetPreferredCameraResolution(Size CurrentResolution)
        {
            switch (m_DeviceType)
            {
            case OemDeviceType.HTC_HD2:
                // The setting values come from the shared Instance, not from this object, even
                // when the method is called on another instance.
                return HTCHD2CameraResolution(Instance.CameraResolutionEnum, Instance.CameraCaptureAspectRatioEnum);

            case OemDeviceType.MOTO_MC55_:
            case OemDeviceType.MOTO_MC55A:
                return MotoMC55CameraResolution(Instance.CameraResolutionEnum, Instance.CameraCaptureAspectRatioEnum);
            default:
                // Ignore resolution settings for other
                return CurrentResolution;
            }
        }

        /// <summary>
        /// Avoid ErrorLogging.SendErrorLog being called if application was closed by User without Shutting down
        /// </summary>
        public bool ApplicationClosedSafely
        {
            get
            {
                // Defaults to true when the value is empty, so a fresh or older config file counts
                // as a clean shutdown.
                return StringToBool(m_settings.Get("ApplicationClosedSafely"), true);
            }
            set
            {
                m_settings.Set("ApplicationClosedSafely", BoolToString(value));
            }
        }
        

        public string CameraSupport
        {
            get
            {
                return m_settings.Get("CameraSupport");
            }
            set
            {
                m_settings.Set("CameraSupport", value);
            }
        }

        /// <summary>
        /// Empty means Autodetect. Any other text is parsed by enum name ignoring case, and
        /// Enum.Parse throws ArgumentException for a name that does not exist, such as a typo in
        /// the config file.
        /// </summary>
        public CameraHardwareSupport CameraSupportEnum
        {
            get
            {
                string value = CameraSupport;
                if (string.IsNullOrEmpty(value))
                {
                    return CameraHardwareSupport.Autodetect;
                }
                return (CameraHardwareSupport)Enum.Parse(typeof(CameraHardwareSupport), value, true);
            }
        }


        public string MapFolder
        {
            get
            {
                return m_settings.Get("MapFolder");
            }
            set
            {
                m_settings.Set("MapFolder", value);
            }
        }

        public string MapSupport
        {
            get
            {
                return m_settings.Get("MapSupport");
            }
            set
            {
                m_settings.Set("MapSupport", value);
            }
        }

        /// <summary>
        /// Same parsing rules as CameraSupportEnum: empty is Autodetect and names are matched
        /// ignoring case.
        /// </summary>
        public MapHardwareSupport MapSupportEnum
        {
            get
            {
                string value = MapSupport;
                if (string.IsNullOrEmpty(value))
                {
                    return MapHardwareSupport.Autodetect;
                }
                return (MapHardwareSupport)Enum.Parse(typeof(MapHardwareSupport), value, true);
            }
        }

        public bool WarningMissingGardenMapInfo
        {
            get
            {
                return StringToBool(m_settings.Get("WarningMissingGardenMapInfo"), false);
            }
            set
            {
                m_settings.Set("WarningMissingGardenMapInfo", BoolToString(value));
            }
        }


        /// <summary>
        /// Read live from the network host name on each call, not stored in the config file.
        /// </summary>
        public string DeviceName
        {
            get
            {
                return System.Net.Dns.GetHostName();
            }
        }

        public int GPSprecision
        {
            get
            {
                // Defaults to 5 when the value is empty. Non-numeric text throws from StringToInt.
                return StringToInt(m_settings.Get("GPSprecision"), 5);
            }
            set
            {
                m_settings.Set("GPSprecision", IntToString(value));
            }
        }


        public string SyncImages
        {
            get
            {
                return m_settings.Get("SyncImages");
            }
            set
            {
                m_settings.Set("SyncImages", value);
            }
        }

        public bool RememberLastUser
        {
            get
            {
                // Empty defaults to false.
                return StringToBool(m_settings.Get("RememberLastUser"));
            }
            set
            {
                m_settings.Set("RememberLastUser", BoolToString(value));
            }
        }

        public string LastUser
        {
            get
            {
                return m_settings.Get("LastUser");
            }
            set
            {
                m_settings.Set("LastUser", value);
            }
        }

        public bool AllowGuestLogin
        {
            get
            {
                return StringToBool(m_settings.Get("AllowGuestLogin"));
            }
            set
            {
                m_settings.Set("AllowGuestLogin", BoolToString(value));
            }
        }

        #region Barcode settings

        public string BarcodeFormat1
        {
            get
            {
                return m_settings.Get("BarcodeFormat1");
            }
            set
            {
                m_settings.Set("BarcodeFormat1", value);
            }
        }

        /// <summary>
        /// An empty setting gives CODE39. Otherwise the stored name is parsed ignoring case, so
        /// "code128" and "CODE128" select the same format.
        /// </summary>
        public BarcodeFormat BarcodeFormat1Enum
        {
            get
            {
                string value = BarcodeFormat1;
                if (string.IsNullOrEmpty(value))
                {
                    return DefaultBarcodeFormat1;
                }
                return (BarcodeFormat)Enum.Parse(typeof(BarcodeFormat), value, true);
            }
        }

        public string BarcodeFormat2
        {
            get
            {
                return m_settings.Get("BarcodeFormat2");
            }
            set
            {
                m_settings.Set("BarcodeFormat2", value);
            }
        }

        public BarcodeFormat BarcodeFormat2Enum
        {
            get
            {
                string value = BarcodeFormat2;
                if (string.IsNullOrEmpty(value))
                {
                    return DefaultBarcodeFormat2;
                }
                return (BarcodeFormat)Enum.Parse(typeof(BarcodeFormat), value, true);
            }
        }

        public string BarcodeFormat3
        {
            get
            {
                return m_settings.Get("BarcodeFormat3");
            }
            set
            {
                m_settings.Set("BarcodeFormat3", value);
            }
        }

        public BarcodeFormat BarcodeFormat3Enum
        {
            get
            {
                string value = BarcodeFormat3;
                if (string.IsNullOrEmpty(value))
                {
                    return DefaultBarcodeFormat3;
                }
                return (BarcodeFormat)Enum.Parse(typeof(BarcodeFormat), value, true);
            }
        }

        public string InverseBarcode
        {
            get
            {
                return m_settings.Get("InverseBarcode");
            }
            set
            {
                m_settings.Set("InverseBarcode", value);
            }
        }

        /// <summary>
        /// Empty means Disabled.
        /// </summary>
        public InverseBarcodeMode InverseBarcodeEnum
        {
            get
            {
                string value = InverseBarcode;
                if (string.IsNullOrEmpty(value))
                {
                    return InverseBarcodeMode.Disabled;
                }
                return (InverseBarcodeMode)Enum.Parse(typeof(InverseBarcodeMode), value, true);
            }
        }

        #endregion

        #region Camera settings

        public string CameraCaptureQuality
        {
            get
            {
                return m_settings.Get("CameraCaptureQuality");
            }
            set
            {
                m_settings.Set("CameraCaptureQuality", value);
            }
        }

        /// <summary>
        /// Empty maps to the platform's Default still quality; otherwise the name is parsed
        /// ignoring case.
        /// </summary>
        public Microsoft.WindowsMobile.Forms.CameraCaptureStillQuality CameraCaptureQualityEnum
        {
            get
            {
                string value = CameraCaptureQuality;
                if ((value == null) || (value.Length == 0))
                {
                    return Microsoft.WindowsMobile.Forms.CameraCaptureStillQuality.Default;
                }
                return (Microsoft.WindowsMobile.Forms.CameraCaptureStillQuality)Enum.Parse(typeof(Microsoft.WindowsMobile.Forms.CameraCaptureStillQuality), value, true);
            }
        }

        public string CameraCaptureResolution
        {
            get
            {
                return m_settings.Get("CameraCaptureResolution");
            }
            set
            {
                m_settings.Set("CameraCaptureResolution", value);
            }
        }


        /// <summary>
        /// Empty means Normal, which GetPreferredCameraResolution turns into 800×600 on an MC55 or
        /// 1600×1200 (4:3) on an HD2.
        /// </summary>
        public CameraResolution CameraResolutionEnum
        {
            get
            {
                string value = CameraCaptureResolution;
                if ((value == null) || (value.Length == 0))
                {
                    return CameraResolution.Normal;
                }
                return (CameraResolution)Enum.Parse(typeof(CameraResolution), value, true);
            }
        }
        
        public string CameraCaptureAspectRatio
        {
            get
            {
                return m_settings.Get("CameraCaptureAspectRatio");
            }
            set
            {
                m_settings.Set("CameraCaptureAspectRatio", value);
            }
        }


        /// <summary>
        /// Empty means Traditional, the 4:3 table in HTCHD2CameraResolution.
        /// </summary>
        public CameraAspectRatio CameraCaptureAspectRatioEnum
        {
            get
            {
                string value = CameraCaptureAspectRatio;
                if ((value == null) || (value.Length == 0))
                {
                    return CameraAspectRatio.Traditional;
                }
                return (CameraAspectRatio)Enum.Parse(typeof(CameraAspectRatio), value, true);
            }
        }

        /// <summary>
        /// Fixed 4:3 sizes for each resolution level. Unlisted values fall back to 1600×1200.
        /// </summary>
        public System.Drawing.Size MotoMC55CameraResolution(CameraResolution _resolution, CameraAspectRatio _ratio)
        {
            switch (_resolution)
            {
            case CameraResolution.Maximum:
                return new Size(2048, 1536);
            case CameraResolution.High:
                return new Size(1600, 1200);
            case CameraResolution.Normal:
                return new Size(800, 600);
            case CameraResolution.Low:
                return new Size(640, 480);
            case CameraResolution.Minimum:
                return new Size(320, 240);
            default:
                return new Size(1600, 1200);
            }
        }

        /// <summary>
        /// Traditional uses the 4:3 table. Every other ratio uses a wider table whose heights are
        /// about 3/5 of the width, for example Normal gives 1600×960 instead of 1600×1200. Unlisted
        /// resolution levels fall back to the Normal size of whichever table applies.
        /// </summary>
        public System.Drawing.Size HTCHD2CameraResolution(CameraResolution _resolution, CameraAspectRatio _ratio)
        {
            if (_ratio == CameraAspectRatio.Traditional)
            {
                switch (_resolution)
                {
                case CameraResolution.Maximum:
                    return new Size(2592, 1944);
                case CameraResolution.High:
                    return new Size(2048, 1536);
                case CameraResolution.Normal:
                    return new Size(1600, 1200);
                case CameraResolution.Low:
                    return new Size(1280, 960);
                case CameraResolution.Minimum:
                    return new Size(640, 480);
                default:
                    return new Size(1600, 1200);
                }
            }
            // Reached for every ratio other than Traditional.
            switch (_resolution)
            {
            case CameraResolution.Maximum:
                return new Size(2592, 1552);
            case CameraResolution.High:
                return new Size(2048, 1216);
            case CameraResolution.Normal:
                return new Size(1600, 960);
            case CameraResolution.Low:
                return new Size(1280, 768);
            case CameraResolution.Minimum:
                return new Size(640, 384);
            default:
                return new Size(1600, 960);
            }
        }

        /// <summary>
        /// Maps the three platform still-quality levels onto resolution levels and then reuses the
        /// table above. For example, High with Traditional gives Maximum, which is 2592×1944.
        /// Default and anything unlisted are treated as Normal.
        /// </summary>
        public System.Drawing.Size HTCHD2CameraResolution(Microsoft.WindowsMobile.Forms.CameraCaptureStillQuality _CameraCaptureQuality, CameraAspectRatio _ratio)
        {
            switch (_CameraCaptureQuality)
            {
            case Microsoft.WindowsMobile.Forms.CameraCaptureStillQuality.High:
                return HTCHD2CameraResolution(CameraResolution.Maximum, _ratio);
            case Microsoft.WindowsMobile.Forms.CameraCaptureStillQuality.Normal:
                return HTCHD2CameraResolution(CameraResolution.Normal, _ratio);
            case Microsoft.WindowsMobile.Forms.CameraCaptureStillQuality.Low:
                return HTCHD2CameraResolution(CameraResolution.Low, _ratio);
            default:
                return HTCHD2CameraResolution(CameraResolution.Normal, _ratio);
            }
        }


        #endregion

        #region Runtime updated settings

        /// <summary>
        /// Decides the numbering order from where the "{accyear" and "{accno" placeholders first
        /// appear in the format string. For "{accyear}-{accno}", accyear is at 0 and accno at 9,
        /// giving YearNumber. For "{accno}/{accyear}", accyear is at 8 and accno at 0, giving
        /// NumberYear.
        /// </summary>
        private AccessionNumberingStyle AccFormatToNumberingStyle(string _accFormat)
        {
            int firstacc = _accFormat.IndexOf("{accyear");
            int firstnum = _accFormat.IndexOf("{accno");

            // With no year placeholder at all, only the number is used.
            if (firstacc == -1) return AccessionNumberingStyle.NumberOnly;
            // If the year is present but "{accno" is not, firstnum is -1, so this test also picks
            // NumberYear.
            if (firstacc > firstnum) return AccessionNumberingStyle.NumberYear;
            return AccessionNumberingStyle.YearNumber;
        }

        /// <summary>
        /// Computed once from CodeResultSets.Garden.AccFormat and cached for the life of this
        /// instance.
        /// </summary>
        public AccessionNumberingStyle NumberingStyle
        {
            get
            {
                if (m_numberingStyle == AccessionNumberingStyle.Unknown)
                    m_numberingStyle = AccFormatToNumberingStyle(CodeResultSets.Garden.AccFormat);
                return m_numberingStyle;
            }
        }

        /// <summary>
        /// Appends the garden's short unit text in brackets to a label. For example, "Height" with
        /// "cm" becomes "Height (cm)". With no unit text the title is returned unchanged.
        /// </summary>
        public string MeasureUnitLabelText(string title)
        {
            // Only null triggers the fetch, so an empty unit text is cached too and not fetched
            // again.
            if (m_MeasureUnitShorttext == null)
                m_MeasureUnitShorttext = CodeResultSets.Garden.MeasureUnitShortText;

            if (string.IsNullOrEmpty(m_MeasureUnitShorttext)) return title;

            return String.Format("{0} ({1})", title, m_MeasureUnitShorttext);
        }
#endregion

        #region QuickSearch settings

        /// <summary>
        /// The setter stores the legacy value "Cultivation" as "ItemNumber", so old values are
        /// changed to the current name whenever they are written.
        /// </summary>
        public string SearchMode
        {
            get
            {
                return m_settings.Get("SearchMode");
            }
            set
            {
                if (value.CompareTo("Cultivation") == 0)
                    m_settings.Set("SearchMode", "ItemNumber");
                else
                    m_settings.Set("SearchMode", value);
            }
        }

        /// <summary>
        /// Reads handle the legacy name "Cultivation" as ItemNumber, treat an empty value as
        /// Default, and parse anything else by name ignoring case. The setter stores the enum's
        /// name through SearchMode.
        /// </summary>
        public IrisPda.Data.SearchMode SearchModeEnum
        {
            get
            {
                string value = this.SearchMode;
                // Backward compatibility
                if (value.CompareTo("Cultivation") == 0)
                    return IrisPda.Data.SearchMode.ItemNumber;

                if ((value == null) || (value.Length == 0))
                {
                    return IrisPda.Data.SearchMode.Default;
                }
                return (IrisPda.Data.SearchMode)Enum.Parse(typeof(IrisPda.Data.SearchMode), value, true);
            }
            set
            {
                // Goes through the SearchMode setter, so the stored text is the enum member's
                // name.
                SearchMode = value.ToString();
            }
        }

        #endregion

        #region Keyboard languages

        public static string DefaultKeyboardLanguage
        {
            get
            {
                return "English";
            }
        }

        /// <summary>
        /// Empty falls back to DefaultKeyboardLanguage. The stored text is returned as-is, not
        /// checked against KeyboardLanguages.
        /// </summary>
        public string KeyboardLanguage
        {
            get
            {
                string value = m_settings.Get("KeyboardLanguage");
                if ((value == null) || (value.Length == 0))
                {
                    return DefaultKeyboardLanguage;
                }

                return value;
            }
            set
            {
                m_settings.Set("KeyboardLanguage", value);
            }
        }
       
        public string AlternativeKeyboardLanguage
        {
            get
            {
                string value = m_settings.Get("AlternativeKeyboardLanguage");
                if ((value == null) || (value.Length == 0))
                {
                    return DefaultKeyboardLanguage;
                }
                return value;
            }
            set
            {
                m_settings.Set("AlternativeKeyboardLanguage", value);
            }
        }

        public bool UseNativeKeyboard
        {
            get
            {
                // Empty defaults to false.
                return StringToBool(m_settings.Get("UseNativeKeyboard"));
            }
            set
            {
                m_settings.Set("UseNativeKeyboard", BoolToString(value));
            }
        }

        #endregion


        /// <summary>
        /// Queries the device's OEM info string, such as a model name, through
        /// SystemParametersInfoW. It returns the trimmed text, or an empty string when the call
        /// returns zero.
        /// </summary>
        private string OemInfo
        {
            get
            {
                // The builder's capacity of 50 is passed as the buffer size, so the OS is told how
                // many characters it may write.
                System.Text.StringBuilder sb = new System.Text.StringBuilder(50);

                if (Settings.SystemParametersInfo4Strings((uint)Settings.SystemParametersInfoActions.SPI_GETOEMINFO, (uint)sb.Capacity, sb, 0) != 0)
                {
                    return sb.ToString().Trim();
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Converts a CustomKeyOperation to a Keycode for the current device
        /// </summary>
        /// <param name="operation">The CustomKeyOperation to convert</param>
        public Keys KeyOperationToKeyCode(CustomKeyOperation operation)
        {
            // ES400 maps four operations, the MC55 models map only Ok, and every other model,
            // including Other and Emulator, maps only Back to Escape. Anything without a mapping
            // returns Keys.None. KeyCodeOperation is the reverse of this method.
            if (DeviceType == OemDeviceType.MOTO_ES400)
            {
                switch (operation)
                {
                case CustomKeyOperation.Back:
                    return MotoKeyCodeBack;
                case CustomKeyOperation.Ok:
                    return MotoKeyCodeOK;
                case CustomKeyOperation.ScrollDown:
                    return MotoKeyCodeScrollDown;
                case CustomKeyOperation.ScrollUp:
                    return MotoKeyCodeScrollUp;
                default:
                    return Keys.None;
                }
            }
            else if ((DeviceType == OemDeviceType.MOTO_MC55A) || (DeviceType == OemDeviceType.MOTO_MC55_))
            {
                switch (operation)
                {
                case CustomKeyOperation.Ok:
                    return MotoMC55_KeyCodeOK;
                default:
                    return Keys.None;
                }
            }
            // DeviceType == OemDeviceType.HTC_HD2
            // DeviceType == OemDeviceType.HTC_TOUCH_PRO2
            switch (operation)
            {
            // This fall-through covers every model not handled above, not just the HTC devices
            // named in the comments.
            case CustomKeyOperation.Back:
                return HTCHD2KeyCodeBack;
            default:
                return Keys.None;
            }
        }

        /// <summary>
        /// Digit-only part of Moto400KeyToNumeric: returns '1' to '9' for the nine grid letters in
        /// either case, and null otherwise so callers can try their own symbol keys.
        /// </summary>
        private char? MotorolaKeyboardToNumeric(char keycode) // on ES400
        {
            int index = "wersdfzxc".IndexOf(keycode);
            if (index < 0) index = "WERSDFZXC".IndexOf(keycode); // allow automatic Num-lock
            if (index >= 0)
            {
                // Same arithmetic as Moto400KeyToNumeric: 49 is the code of '1', so index 2 ('r')
                // gives '3'.
                index += 49;
                return Convert.ToChar(index);
            }

            return null;
        }

        /// <summary>
        /// Converts a keycode to a numeric value for the current device or device with specified keyboard layout
        /// </summary>
        public char? KeyboardCharToNumeric(char keycode)
        {
            // Stays null for any key with no mapping and for models without a numeric keyboard
            // layout.
            char? retval = null;

            // numbers are almost always available
            if (DeviceType == OemDeviceType.MOTO_ES400)
            {
                // Digits are tried first; a match returns immediately and skips the symbol checks.
                retval = MotorolaKeyboardToNumeric(keycode);
                if (retval.HasValue) return retval;

                if (keycode == 'g')
                {
                    retval = '-';
                }
                if (keycode == 'a')
                {
                    retval = '*';
                }
                if (keycode == 'n')
                {
                    retval = '?';
                }

                return retval;
            }
            // DeviceType == OemDeviceType.MC55
            if ((DeviceType == OemDeviceType.MOTO_MC55_) || (DeviceType == OemDeviceType.MOTO_MC55A))
            {
                // MC55 shares the digit grid with the ES400 but uses different letters for the
                // symbols: 'u', 'q' and 'm' instead of 'g', 'a' and 'n'.
                retval = MotorolaKeyboardToNumeric(keycode);
                if (retval.HasValue) return retval;

                if (keycode == 'u')
                {
                    retval = '-';
                }
                if (keycode == 'q')
                {
                    retval = '*';
                }
                if (keycode == 'm')
                {
                    retval = '?';
                }

                return retval;
            }
            // DeviceType == OemDeviceType.HTC_HD2
            // DeviceType == OemDeviceType.HTC_TOUCH_PRO2
            return null;
        }

        /// <summary>
        /// Gets a CustomKeyOperation value for a keycode for the current device
        /// </summary>
        /// <param name="keycode">The keycode</param>
        public CustomKeyOperation KeyCodeOperation(Keys keycode)
        {
            // Reverse of KeyOperationToKeyCode, using the same constants per model. Unmatched
            // codes give CustomKeyOperation.None.
            if (DeviceType == OemDeviceType.MOTO_ES400)
            {
                switch (keycode)
                {
                case MotoKeyCodeBack:
                    return CustomKeyOperation.Back;
                case MotoKeyCodeOK:
                    return CustomKeyOperation.Ok;
                case MotoKeyCodeScrollDown:
                    return CustomKeyOperation.ScrollDown;
                case MotoKeyCodeScrollUp:
                    return CustomKeyOperation.ScrollUp;
                default:
                    return CustomKeyOperation.None;
                }
            }
            else if ((DeviceType == OemDeviceType.MOTO_MC55A) || (DeviceType == OemDeviceType.MOTO_MC55_))
            {
                switch (keycode)
                {
                case MotoMC55_KeyCodeOK:
                    return CustomKeyOperation.Ok;
                default:
                    return CustomKeyOperation.None;
                }
            }
            // DeviceType == OemDeviceType.HTC_HD2
            // DeviceType == OemDeviceType.HTC_TOUCH_PRO2
            if (keycode == HTCHD2KeyCodeBack)
                return CustomKeyOperation.Back;
            // On non-Motorola models, Escape is the only code that is recognised.
            return CustomKeyOperation.None;
        }

        /// <summary>
        /// Returns the device type derived from the OEMInfo CE property
        /// </summary>
        public OemDeviceType DeviceType
        {
            get
            {
                // Runs the detection only while the field is Unknown. Every branch below assigns a
                // concrete value, so the OEM string is queried at most once per instance.
                if (m_DeviceType == OemDeviceType.Unknown)
                {
                    // Exact, case-sensitive comparisons. Two different OEM strings both map to
                    // HTC_HD2.
                    string oeminfo = OemInfo;
                    if (oeminfo.Equals("HTC HD2 T8585"))
                    {
                        m_DeviceType = OemDeviceType.HTC_HD2;
                    }
                    else if (oeminfo.Equals("HTC_HD2"))
                    {
                        m_DeviceType = OemDeviceType.HTC_HD2;
                    }
                    else if (oeminfo.Equals("HTC Touch Pro2 T7373"))
                    {
                        m_DeviceType = OemDeviceType.HTC_TOUCH_PRO2;
                    }
                    else if (oeminfo.Equals("Motorola ES400"))
                    {
                        m_DeviceType = OemDeviceType.MOTO_ES400;
                    }
                    else if (oeminfo.Equals("MOTOROLA MC55A"))
                    {
                        m_DeviceType = OemDeviceType.MOTO_MC55A;
                    }
                    else if (oeminfo.StartsWith("MOTOROLA MC55"))
                    {
                        // Must come after the exact "MOTOROLA MC55A" test. Otherwise the prefix
                        // match would also catch MC55A units and file them as MOTO_MC55_.
                        m_DeviceType = OemDeviceType.MOTO_MC55_;
                    }
                    else if (oeminfo.Equals("Microsoft DeviceEmulator"))
                    {
                        m_DeviceType = OemDeviceType.Emulator;
                    }
                    else
                    {
                        // Any unrecognised OEM string, including the empty string returned when
                        // the query fails, becomes Other, not Unknown.
                        m_DeviceType = OemDeviceType.Other;
                    }
                }
                return m_DeviceType;
            }
        }

        /// <summary>
        /// With the MapSupport setting on Autodetect, only high-resolution displays count as
        /// supported. Otherwise the stored setting decides, and NotSupported gives false.
        /// </summary>
        public bool DeviceSupportsMapAndGps(DisplayResolutionGroup resolution)
        {
            if (MapSupportEnum == MapHardwareSupport.Autodetect)
            {// default autodetect
                return resolution == DisplayResolutionGroup.HighRes;
            }
            return MapSupportEnum == MapHardwareSupport.Supported;
        }

        /// <summary>
        /// True for exactly the models that GetPreferredCameraResolution has size tables for.
        /// </summary>
        public bool DeviceSupportsCameraResolution()
        {
            return ((DeviceType == OemDeviceType.HTC_HD2) || (DeviceType == OemDeviceType.MOTO_MC55A) || (DeviceType == OemDeviceType.MOTO_MC55_));
        }

        /// <summary>
        /// Every model except the ES400 may use the capture dialog.
        /// </summary>
        public bool DeviceSupportsCameraCaptureDialog()
        {
            return (DeviceType != OemDeviceType.MOTO_ES400);
        }

        /// <summary>
        /// Detects if device has camera(D)
        /// </summary>
        public bool DeviceHasCamera()
        {
            // An explicit Supported or NotSupported setting overrides detection. Autodetect rules
            // out both MC55 variants and otherwise asks the platform whether a camera is present.
            switch (this.CameraSupportEnum)
            {
            case CameraHardwareSupport.Autodetect:
                if (DeviceType == OemDeviceType.MOTO_MC55A) return false;
                if (DeviceType == OemDeviceType.MOTO_MC55_) return false;

                return Microsoft.WindowsMobile.Status.SystemState.CameraPresent;

            case CameraHardwareSupport.Supported:
                return true;

            case CameraHardwareSupport.NotSupported:
            default:
                return false;
            }
        }

        /// <summary>
        /// Detects if device has barcode scanner(D)
        /// </summary>
        public bool DeviceHasBarcodeScanner()
        {
            // Same three Motorola models as DeviceIsMotoKeybrdAndBarcodeScanner.
            return ((DeviceType == OemDeviceType.MOTO_ES400) || (DeviceType == OemDeviceType.MOTO_MC55A) || (DeviceType == OemDeviceType.MOTO_MC55_));
        }

        /// <summary>
        /// Detects if device is a Motorola device with keyboard and barcode scanner (ES400, MC55)
        /// </summary>
        public bool DeviceIsMotoKeybrdAndBarcodeScanner()
        {
            return ((DeviceType == OemDeviceType.MOTO_ES400) || (DeviceType == OemDeviceType.MOTO_MC55A) || (DeviceType == OemDeviceType.MOTO_MC55_));
        }

        /// <summary>
        /// Detects if device has Hardware keyboard
        /// </summary>
        public bool DeviceHasKeyboard()
        {
            // The registry is read only on the first call. If the shell key is missing, the answer
            // is cached as false.
            if (!m_DeviceHasKeyboard.HasValue)
            {
                RegistryKey Key = null;
                try
                {
                    Key = Registry.CurrentUser.OpenSubKey(_shellsubkey);
                    if (Key != null)
                    {
                        // A missing value defaults to 0, meaning no keyboard. If the value exists
                        // but is not a DWORD, the cast throws; nothing is cached in that case, so
                        // the next call reads the registry again.
                        int hasHardwareKeyb = (int)Key.GetValue(_haskeyboardregistryvalue, 0);
                        m_DeviceHasKeyboard = hasHardwareKeyb == 1;
                    }
                    else
                    {
                        m_DeviceHasKeyboard = false;
                    }
                }
                finally
                {
                    // Runs even when the cast throws, so the registry key is closed in both the
                    // success and the failure case.
                    if (Key != null)
                        Key.Close();
                }
            }

            // Only a cached true gives true; an unread or false cache gives false.
            return m_DeviceHasKeyboard.HasValue && m_DeviceHasKeyboard.GetValueOrDefault();
        }

        /// <summary>
        /// Rebuilds the collection from the file, so any in-memory changes not written by Update
        /// are lost.
        /// </summary>
        public void ReloadData()
        {
            LoadData();
        }

        /// <summary>
        /// Resolves the config path next to the program and loads it. A missing file raises
        /// FileNotFoundException with the path in its message, which reaches whoever first touches
        /// Instance.
        /// </summary>
        private void LoadConfig()
        {
            m_settingsPath = ProgramFolder.PathOf("IrisPda.exe.config");

            if (!System.IO.File.Exists(m_settingsPath)) throw new FileNotFoundException(m_settingsPath + " could not be found.");

            LoadData();
        }

        /// <summary>
        /// Reads the "value" attribute of the _index-th node and stores it under _key. A node past
        /// the end of the list, or a missing attribute, stores an empty string. Every key therefore
        /// exists after LoadData, and the typed getters fall back to their defaults.
        /// </summary>
        private void AddSettingValue(string _key, XmlNodeList _nodelist, int _index)
        {
            string value;
            // For example, a file with only 18 entries gives empty strings for indexes 18, 19 and
            // 20, so InverseBarcode, CameraSupport and UseNativeKeyboard take their defaults.
            if (_index > _nodelist.Count - 1)
                value = string.Empty;
            else
            {
                XmlNode node = _nodelist.Item(_index).Attributes["value"];
                if (node == null) value = string.Empty;
                else value = node.Value;
                if (value == null) value = string.Empty;
            }
            // Add is called on a fresh collection, one call per key, so each key ends up with
            // exactly one value.
            m_settings.Add(_key, value);
        }

        /// <summary>
        /// Builds a new collection each time, replacing the old one. Values are matched to keys by
        /// their position under the root's first child, not by the "key" attributes in the file, so
        /// the order of the calls below must match the order Update writes.
        /// </summary>
        private void LoadData()
        {
            XmlDocument mDoc = new XmlDocument();
            mDoc.Load(m_settingsPath);
            XmlElement root = mDoc.DocumentElement;
            // Takes the first child of the root, the appSettings element that Update writes, and
            // indexes its children.
            XmlNodeList nodelist = root.ChildNodes.Item(0).ChildNodes;

            m_settings = new NameValueCollection();
            // Insertion order here becomes the write order in Update, which keeps positions stable
            // across a save and reload. New settings must be added at the end with the next index.
            AddSettingValue("SyncImages", nodelist, 0);
            AddSettingValue("RememberLastUser", nodelist, 1);
            AddSettingValue("LastUser", nodelist, 2);
            AddSettingValue("CameraCaptureQuality", nodelist, 3);
            AddSettingValue("SearchMode", nodelist, 4);
            AddSettingValue("AllowGuestLogin", nodelist, 5);
            AddSettingValue("ApplicationClosedSafely", nodelist, 6);
            AddSettingValue("KeyboardLanguage", nodelist, 7);
            AddSettingValue("AlternativeKeyboardLanguage", nodelist, 8);
            AddSettingValue("CameraCaptureResolution", nodelist, 9);
            AddSettingValue("WarningMissingGardenMapInfo", nodelist, 10);
            AddSettingValue("BarcodeFormat1", nodelist, 11);
            AddSettingValue("BarcodeFormat2", nodelist, 12);
            AddSettingValue("BarcodeFormat3", nodelist, 13);
            AddSettingValue("MapFolder", nodelist, 14);
            AddSettingValue("CameraCaptureAspectRatio", nodelist, 15);
            AddSettingValue("GPSprecision", nodelist, 16);
            AddSettingValue("MapSupport", nodelist, 17);
            // new for 3.6
            AddSettingValue("InverseBarcode", nodelist, 18);
            AddSettingValue("CameraSupport", nodelist, 19);
            AddSettingValue("UseNativeKeyboard", nodelist, 20);
        }

        #endregion

        #region Load/Save mobile errorlog
        
        /// <summary>
        /// Loads the mobile client error log
        /// </summary>
        /// <returns>Entire file text</returns>
        public string LoadErrorLog()
        {
            // Reads the error log file beside the program in full. Any failure, such as the file
            // not existing, is swallowed and an empty string is returned.
            string logFilename = ProgramFolder.PathOf("Errorlog.txt");
            string filetext = string.Empty;
            try
            {
                // Opened read-only. The using blocks close the reader and stream even when reading
                // throws.
                using (FileStream fileStream = File.Open(logFilename, FileMode.Open, FileAccess.Read))
                {
                    using (StreamReader streamReader = new StreamReader(fileStream))
                    {
                        filetext = streamReader.ReadToEnd();
                    }
                }
            }
            catch
            { }

            return filetext;
        }

        #endregion

        /// <summary>
        /// Stores settings in file globalsettingsfile
        /// </summary>
        public void Update()
        {
            // Overwrites the config file from scratch in UTF-8. This is the only place in-memory
            // setting changes are persisted; setters alone do not touch the file.
            XmlTextWriter myXmlTextWriter = new XmlTextWriter(m_settingsPath, Encoding.UTF8);
            myXmlTextWriter.WriteStartDocument();
            myXmlTextWriter.WriteStartElement("configuration");
            myXmlTextWriter.WriteStartElement("appSettings");
            // Writes one add element per entry in collection order, which is the same order
            // LoadData reads by position.
            for (int i = 0; i < m_settings.Count; i++)
            {
                myXmlTextWriter.WriteStartElement("add");
                myXmlTextWriter.WriteStartAttribute("key", String.Empty);
                // The key attribute is written for readability, but LoadData ignores it when
                // reading back and relies on position only.
                myXmlTextWriter.WriteString(m_settings.GetKey(i));
                myXmlTextWriter.WriteEndAttribute();
                myXmlTextWriter.WriteStartAttribute("value", String.Empty);
                myXmlTextWriter.WriteString(m_settings.Get(i));
                myXmlTextWriter.WriteEndAttribute();
                myXmlTextWriter.WriteEndElement();
            }
            myXmlTextWriter.WriteEndElement();
            myXmlTextWriter.WriteEndElement();
            myXmlTextWriter.Close();
        }
    }
}
