/*
 * Configures a Symbol EMDK Barcode2 scanner so it decodes the barcode types chosen in Settings.
 * ConfigureScanner sets trigger-driven aiming for imager or laser readers and enables each of the
 * three chosen formats through EnableBarcodeFormat. It then selects hard-trigger mode and a
 * 256-byte scan size, and calls Reader.Set last. EnableBarcodeFormat maps one app format to the
 * matching EMDK decoder and fixes its sub-options. BarcodeMode2MotoMode translates the app's
 * inverse-barcode setting into an EMDK inverse 1D mode.
 */
using Symbol.Barcode2;
using IrisPda.Data;

namespace IrisPda.UI.Barcode
{
  /// <summary>
  /// http://barcodexml.zebra.com/sampleconfigdefinitions.htm
  /// </summary>
  public static class SymbolBarcodeHelper
  {
    /// <summary>
    /// Only Enabled follows the flag; the sub-options below are written every time, so disabling
    /// CODE128 or CODE39 still resets them. Formats not in the switch leave the configuration
    /// untouched.
    /// </summary>
    public static void EnableBarcodeFormat(this Symbol.Barcode2.Barcode2 obj, IrisPda.Data.BarcodeFormat format, bool enable)
    {
      switch (format)
      {
        case IrisPda.Data.BarcodeFormat.CODE128:
          obj.Config.Decoders.CODE128.Enabled = enable;
          // CODE128 accepts all three variants (EAN128, ISBT128 and other 128) with redundancy
          // switched off.
          obj.Config.Decoders.CODE128.EAN128 = true;
          obj.Config.Decoders.CODE128.ISBT128 = true;
          obj.Config.Decoders.CODE128.Other128 = true;
          obj.Config.Decoders.CODE128.Redundancy = false;
          break;
        case IrisPda.Data.BarcodeFormat.CODE39:
          obj.Config.Decoders.CODE39.Enabled = enable;
          // CODE39 is read plain: no Code32 prefix or conversion, no concatenation and no full
          // ASCII, and check digits are neither verified nor reported.
          obj.Config.Decoders.CODE39.Code32Prefix = false;
          obj.Config.Decoders.CODE39.Concatenation = false;
          obj.Config.Decoders.CODE39.ConvertToCode32 = false;
          obj.Config.Decoders.CODE39.FullAscii = false;
          obj.Config.Decoders.CODE39.Redundancy = false;
          obj.Config.Decoders.CODE39.ReportCheckDigit = false;
          obj.Config.Decoders.CODE39.VerifyCheckDigit = false;
          break;
        case IrisPda.Data.BarcodeFormat.DATAMATRIX:
          obj.Config.Decoders.DATAMATRIX.Enabled = enable;
          break;
        case IrisPda.Data.BarcodeFormat.EAN13:
          obj.Config.Decoders.EAN13.Enabled = enable;
          break;
        case IrisPda.Data.BarcodeFormat.EAN8:
          obj.Config.Decoders.EAN8.Enabled = enable;
          // EAN8 results keep their 8-digit form instead of being converted to EAN13.
          obj.Config.Decoders.EAN8.ConvertToEAN13 = false;
          break;
        case IrisPda.Data.BarcodeFormat.QR_CODE:
          obj.Config.Decoders.QRCODE.Enabled = enable;
          break;
        case IrisPda.Data.BarcodeFormat.UPCA:
          obj.Config.Decoders.UPCA.Enabled = enable;
          break;
        case IrisPda.Data.BarcodeFormat.UPCE:
          // The single app UPCE setting switches both the UPCE0 and UPCE1 decoders.
          obj.Config.Decoders.UPCE0.Enabled = enable;
          obj.Config.Decoders.UPCE1.Enabled = enable;
          break;
      }
    }
    /// <summary>
    /// Auto maps to AUTO, Enabled maps to ENABLE, and every other value maps to DISABLE.
    /// </summary>
    static INVERSE1D_MODE BarcodeMode2MotoMode(InverseBarcodeMode mode)
    {
      switch (mode) {
        case IrisPda.Data.InverseBarcodeMode.Auto:
          return INVERSE1D_MODE.AUTO;

        case IrisPda.Data.InverseBarcodeMode.Enabled:
          return INVERSE1D_MODE.ENABLE;

        default:
          return INVERSE1D_MODE.DISABLE;
      }
    }
    public static void ConfigureScanner(this Symbol.Barcode2.Barcode2 obj, Settings settings)
    {
      // Aim type lives in a reader-specific section, so only imager and laser readers get it;
      // other reader types keep their current aim setting.
      switch (obj.Config.Reader.ReaderType) {
        case READER_TYPES.IMAGER:
          obj.Config.Reader.ReaderSpecific.ImagerSpecific.AimType = AIM_TYPE.AIM_TYPE_TRIGGER;
          break;
        case READER_TYPES.LASER:
          obj.Config.Reader.ReaderSpecific.LaserSpecific.AimType = AIM_TYPE.AIM_TYPE_TRIGGER;
          break;
      }
      // Formats are only ever enabled here, so a decoder switched on earlier stays on. A format
      // repeated across the three settings just repeats the same assignments.
      EnableBarcodeFormat(obj, settings.BarcodeFormat1Enum, true);
      EnableBarcodeFormat(obj, settings.BarcodeFormat2Enum, true);
      EnableBarcodeFormat(obj, settings.BarcodeFormat3Enum, true);
      obj.Config.Decoders.Set();
      obj.Config.TriggerMode = TRIGGERMODES.HARD;
      obj.Config.ScanDataSize = 256;
      // Called after every change above has been made to the configuration.
      obj.Config.Reader.Set();
    }
  }
}
