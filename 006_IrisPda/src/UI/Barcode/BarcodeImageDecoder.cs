/*
 * Decodes a barcode from a photo file with ZXing.Net, restricted to the up to three formats chosen
 * in Settings. The source file is first copied to a fixed name in the executable's directory, and
 * the decode reads that copy. DecodeImage does all of this synchronously and returns the text with
 * a success flag. An instance instead copies the file in its constructor, and DecodeImageAsync
 * decodes on a new thread, then calls the result delegate, sets Done and raises the done handler,
 * in that order. One static ZXing reader and one static format list serve every caller, and
 * failures come back as message text with success false.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Collections.Generic;
using System.Drawing;
using IrisPda.Data;
using ZXing;

namespace IrisPda.UI.Barcode
{
  /// <summary>
  /// Decodes a barcode from a file.
  /// DoEvents is NOT called, use an (event) delegate to find out when the barcode has been decoded
  /// </summary>
  public class BarcodeImageDecoder
  {
    /// <summary>
    /// Every copy is written to this one name, so each new copy replaces the previous one.
    /// </summary>
    static string DecodeFileName = "~irisbg_barcodedecode.jpg";
    private BarcodeResultDelegate m_BarcodeResult;
    private EventHandler m_DoneEvent;
    private string m_Filename;
    private string m_SourceCopy;
    /// <summary>
    /// Shared by all instances: each constructor overwrites it, and BackgroundDecode reads it when
    /// the thread runs.
    /// </summary>
    private static List<ZXing.BarcodeFormat> m_formats;
    Thread m_Thread;
    bool m_Done;
    /// <summary>
    /// The executable's directory with a trailing backslash, worked out on first use and then
    /// cached.
    /// </summary>
    static string m_Root = string.Empty;
    /// <summary>
    /// Created lazily by InitializeReader and reused for every decode, synchronous or background.
    /// </summary>
    private static IBarcodeReader m_barcodeReader = null;
    /// <summary>
    /// Init the ZXing BarcodeReader class, if not done yet
    /// </summary>
    static void InitializeReader()
    {
      if (m_barcodeReader == null)
      {
        // AutoRotate lets ZXing also try rotated orientations, while TryHarder stays off.
        m_barcodeReader = new BarcodeReader { AutoRotate = true, Options = { TryHarder = false } };
        m_barcodeReader.Options.PossibleFormats = m_formats;
      }
    }
    /// <summary>
    /// Barcode decoding results in a configurable number of ZXing.BarcodeFormat. This method helps convert Settings.BarcodeFormat to these.
    /// </summary>
    /// <param name="format"></param>
    static void EnableBarcodeFormat(List<ZXing.BarcodeFormat> Dest, IrisPda.Data.BarcodeFormat format)
    {
      // Values outside these eight cases add nothing, so the list can hold fewer than three
      // entries or none at all.
      switch (format)
      {
        case IrisPda.Data.BarcodeFormat.CODE128:
          Dest.Add(ZXing.BarcodeFormat.CODE_128);
          break;
        case IrisPda.Data.BarcodeFormat.CODE39:
          Dest.Add(ZXing.BarcodeFormat.CODE_39);
          break;
        case IrisPda.Data.BarcodeFormat.DATAMATRIX:
          Dest.Add(ZXing.BarcodeFormat.DATA_MATRIX);
          break;
        case IrisPda.Data.BarcodeFormat.EAN13:
          Dest.Add(ZXing.BarcodeFormat.EAN_13);
          break;
        case IrisPda.Data.BarcodeFormat.EAN8:
          Dest.Add(ZXing.BarcodeFormat.EAN_8);
          break;
        case IrisPda.Data.BarcodeFormat.QR_CODE:
          Dest.Add(ZXing.BarcodeFormat.QR_CODE);
          break;
        case IrisPda.Data.BarcodeFormat.UPCA:
          Dest.Add(ZXing.BarcodeFormat.UPC_A);
          break;
        case IrisPda.Data.BarcodeFormat.UPCE:
          Dest.Add(ZXing.BarcodeFormat.UPC_E);
          break;
      }
    }
    /// <summary>
    /// Only a few instances, so no need to be optimising this
    /// </summary>
    /// <param name="settings"></param>
    /// <returns></returns>
    static List<ZXing.BarcodeFormat> SettingsToFormats(Settings settings)
    {
      // Duplicates are kept: settings CODE128, EAN13, CODE128 give [CODE_128, EAN_13, CODE_128].
      var result = new List<ZXing.BarcodeFormat>();
      EnableBarcodeFormat(result, settings.BarcodeFormat1Enum);
      EnableBarcodeFormat(result, settings.BarcodeFormat2Enum);
      EnableBarcodeFormat(result, settings.BarcodeFormat3Enum);

      return result;
    }

    public BarcodeImageDecoder(string _filename, Settings settings, BarcodeResultDelegate resultDelegate, EventHandler doneHandler)
    {
      // An empty name or a missing file throws before any field is set.
      if (_filename.Length == 0 || !File.Exists(_filename)) {
        throw new FileNotFoundException(string.Format("DecodeBarcodeImage file={0}", _filename));
      }

      m_formats = SettingsToFormats(settings);
      m_Filename = _filename;
      m_BarcodeResult = resultDelegate;
      m_DoneEvent += doneHandler;
      // ZXing's lib is very picky about file encoding... make a copy in the application directory
      m_SourceCopy = CreateSourceFileCopy(m_Filename);
      m_Done = false;
    }

    public bool Done { get { return m_Done; } }

    private static FileInfo PrepareSourceFile(string sourcefile)
    {
      if (String.IsNullOrEmpty(m_Root))
      {
        // Example: a module path of \Program Files\App\app.exe has "\app.exe" replaced by "\",
        // giving \Program Files\App\.
        Module mainexe = Assembly.GetExecutingAssembly().GetModules()[0];
        FileInfo app = new FileInfo(mainexe.FullyQualifiedName);
        m_Root = mainexe.FullyQualifiedName.Replace("\\" + app.Name, "\\");
      }
      var target = new FileInfo(m_Root + DecodeFileName);
      // The overwrite flag lets the fixed target name be reused on every call.
      File.Copy(sourcefile, target.FullName, true);
      return target;
    }
    private static string CreateSourceFileCopy(string sourcefile)
    {
      return PrepareSourceFile(sourcefile).FullName;
    }

    public void DecodeImageAsync()
    {
      m_Thread = new Thread(new ThreadStart(BackgroundDecode));
      // Reset before the thread starts, so a caller polling Done sees false until the decode has
      // finished.
      m_Done = false;
      m_Thread.Start();
    }

    public static string DecodeImage(string _filename, Settings settings, out bool success)
    {
      if (_filename.Length == 0 || !File.Exists(_filename)) {
        throw new FileNotFoundException(string.Format("DecodeBarcodeImage file={0}", _filename));
      }

      var formats = SettingsToFormats(settings);
      // The synchronous path also copies the file to the shared fixed name before decoding.
      var result = DoDecode(PrepareSourceFile(_filename), formats, out success);
      return result;
    }
    private void BackgroundDecode()
    {
      bool success;
      var res = DoDecode(new FileInfo(m_SourceCopy), m_formats, out success);
      // Runs on the background thread, so Windows Forms callers must marshal to the UI thread with
      // Control.Invoke before touching controls.
      m_BarcodeResult.Invoke(res, success);
      // Done becomes true only after the result delegate returns, and before the done handler
      // runs.
      m_Done = true;
      m_DoneEvent.Invoke(null, null);
    }
    private static string DoDecode(FileInfo finfo, List<ZXing.BarcodeFormat> formats, out bool success)
    {
      InitializeReader();
      // Set on every call because the reader is shared and the previous caller may have left a
      // different format list.
      m_barcodeReader.Options.PossibleFormats = formats;

      Bitmap barcodeBitmap;
      try {
        barcodeBitmap = new Bitmap(finfo.FullName);
      }
      catch (Exception ex) {
        // A file that is no image fails here, reported like a failed decode.
        success = false;
        return "barcoding failed: " + ex.Message;
      }

      if (barcodeBitmap == null) {
        success = false;
        return "no image";
      }

      try {
        // 3 modes : Normal, TryHarder, or PureBarcode
        Result result = m_barcodeReader.Decode(barcodeBitmap);
        // A null result means no barcode of the allowed formats was found in the image.
        if (result == null) {
          success = false;
          return "no barcode recognized";
        }
        success = true;
        return result.Text;
      }
      catch (Exception ex) {
        success = false;
        // Decoder exceptions are not rethrown; the caller gets the exception message as text, with
        // success false.
        return "barcoding failed: " + ex.Message;
      }
      finally {
        // Runs on every exit path, so the bitmap built from the copied file is always released.
        barcodeBitmap.Dispose();
      }
    }

  }
}
