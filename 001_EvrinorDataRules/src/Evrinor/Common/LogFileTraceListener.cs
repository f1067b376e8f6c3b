/*
 * Trace listener that appends each record to a text file, one line with time and event type before
 * the message. The file is opened for each record and closed again, so several program runs share
 * it.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Evrinor.Common
{
	public class LogFileTraceListener : TraceListener
	{
		private readonly string m_FileName;
		private readonly object m_Lock = new object();

		public LogFileTraceListener(string fileName)
		{
			m_FileName = fileName;
		}

		public string FileName
		{
			get { return m_FileName; }
		}

		public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType eventType, int id, string message)
		{
			if (Filter != null && !Filter.ShouldTrace(eventCache, source, eventType, id, message, null, null, null)) return;
			WriteLine(String.Format("{0:yyyy-MM-dd HH:mm:ss} {1}: {2}", DateTime.Now, eventType, message));
		}

		public override void Write(string message)
		{
			lock (m_Lock) File.AppendAllText(m_FileName, message);
		}

		public override void WriteLine(string message)
		{
			Write(message + Environment.NewLine);
		}
	}
}
