/*
 * Program-wide log: records go to the listeners of TraceSource, which the program sets up at start.
 * Without a TraceSource nothing is logged.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Evrinor.Common
{
	public static class Logger
	{
		public static TraceSource TraceSource { get; set; }

		/// <summary>
		/// Creates the folders of the log files the TraceSource's LogFileTraceListeners write to.
		/// </summary>
		public static void CreateLogDirectory()
		{
			if (TraceSource == null) return;
			foreach (TraceListener listener in TraceSource.Listeners)
			{
				var fileListener = listener as LogFileTraceListener;
				if (fileListener == null) continue;
				string folder = Path.GetDirectoryName(fileListener.FileName);
				if (!String.IsNullOrEmpty(folder)) Directory.CreateDirectory(folder);
			}
		}

		public static void LogCritical(Exception ex)
		{
			Log(TraceEventType.Critical, ex);
		}

		public static void LogError(Exception ex)
		{
			Log(TraceEventType.Error, ex);
		}

		private static void Log(TraceEventType type, Exception ex)
		{
			TraceSource ts = TraceSource;
			if (ts == null || ex == null) return;
			ts.TraceEvent(type, 0, ex.ToString());
			ts.Flush();
		}
	}
}
