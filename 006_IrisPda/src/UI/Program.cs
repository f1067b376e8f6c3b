/*
 * Runs the main form after hooking a handler for unhandled exceptions, so a crash is written to
 * Errorlog.txt beside the executable. Only the first crash is logged, and the ForcedShutDown flag
 * shows that it happened. LoggException builds a multi-line report and passes it to LoggMessage,
 * which appends it to the file.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace IrisPda.UI
{
    static class Program
    {
        /// <summary>
        /// Set once by the crash handler and never cleared, so later unhandled exceptions are not
        /// logged again.
        /// </summary>
        private static bool m_forcedShutDown;

        public static bool ForcedShutDown
        {
            get { return m_forcedShutDown; }
        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Subscribed before Application.Run so errors thrown while the form is built or
            // running reach the handler.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            // A failed licence or clock check closes, and so disposes, the form in its constructor;
            // the app then ends without running it.
            fmMain mainForm = new fmMain();
            if (!mainForm.IsDisposed)
                Application.Run(mainForm);

        }

        public static void LoggMessage(string _message)
        {
            string logfile = IrisPda.Data.ProgramFolder.PathOf("Errorlog.txt");
            // Append creates the file if absent and writes at its end; each call opens and closes
            // the file.
            using (FileStream fs2 = File.Open(logfile, FileMode.Append, FileAccess.Write))
            {
                using (StreamWriter sw2 = new StreamWriter(fs2))
                {
                    sw2.Write(_message + Environment.NewLine);
                }
            }
        }

        public static void LoggException(string _Title, Exception _ex)
        {
            StringBuilder builder = new StringBuilder();

            builder.AppendFormat("--- IrisBG Mobile on [{0}] failed at {1} ---", System.Net.Dns.GetHostName(), DateTime.Now.ToString());
            builder.AppendFormat("{0}--- {1} ---", Environment.NewLine, _Title);
            builder.AppendFormat("{0}--- Executing Assembly: {1} ---", Environment.NewLine, Assembly.GetExecutingAssembly().ToString());

            if (_ex != null)
            {
                builder.AppendFormat("{0}Exception Information:{0}{1}{0}{0}", Environment.NewLine, _ex.ToString());

                if (_ex.InnerException != null)
                    builder.AppendFormat("{0}  Inner Exception:{0}{1}{0}{0}", Environment.NewLine, _ex.InnerException.ToString());

            }
            else
                builder.AppendFormat("{0}Exception Information:{0}No Exception info.{0}{0}", Environment.NewLine);

            LoggMessage(builder.ToString()); 
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            if (!m_forcedShutDown)
            {
                m_forcedShutDown = true;
                Exception ex = null;

                if (e.ExceptionObject != null)
                {
                    // A thrown object that is not an Exception leaves ex null, which is logged as
                    // "No Exception info."
                    ex = e.ExceptionObject as Exception;
                }

                LoggException("Unhandled Exception", ex);
            }
        }
    }
}
