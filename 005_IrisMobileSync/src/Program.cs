/*
 * Sets up a file-backed trace log, turns on DPI awareness on Windows 6.x and later, fixes the UI
 * culture to English and runs the main form, sending startup and UI-thread exceptions through the
 * same log-then-show path.
 */
using System;
using System.Windows.Forms;
using Evrinor.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Threading;
using System.IO;
using WinApp.Forms;
using System.Globalization;
using Evrinor.Common;
namespace IrisMobileSync
{
  static class Program
  {
    [DllImport("user32.dll")]
    static extern bool SetProcessDPIAware();
    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    static void Main()
    {
      // Subscribed before Application.Run so exceptions raised during the message loop reach the
      // log and dialog instead of the default handler.
      Application.ThreadException += Application_ThreadException;
      Logger.TraceSource = new TraceSource("Log");
      // Clearing drops the default listener so records go only to the log file.
      Logger.TraceSource.Listeners.Clear();
      Logger.TraceSource.Listeners.Add(new LogFileTraceListener(GetErrorLogFile()));
      Logger.TraceSource.Switch = new SourceSwitch("TraceAll", "All");
      Logger.CreateLogDirectory();
      try
      {
        if (Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major >= 6) // Vista eller senare
          SetProcessDPIAware();
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        //Language
        ProgramOptions.LanguageDefault = "en";
        Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
        //start application
        Application.Run(new mainForm());
      }
      catch (Exception e)
      {
        // Reached for exceptions that escape Run on this thread, such as failures while building
        // the main form.
        Logger.LogCritical(e);

        ThreadExceptionViewer dlg = new ThreadExceptionViewer();
        dlg.DisplayThreadException(null, new ThreadExceptionEventArgs(e));
      }
    }
    static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
    {
      Logger.LogCritical(e.Exception);

      ThreadExceptionViewer dlg = new ThreadExceptionViewer();
      dlg.DisplayThreadException(null, e);
    }
    public static string GetErrorLogFile()
    {

      string sTopProductName = "IrisMobileSync.log";
      // Resolved per user at call time, so each Windows account writes its own log.
      string sLogFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), sTopProductName);
      return sLogFile;
    }
  }
}
