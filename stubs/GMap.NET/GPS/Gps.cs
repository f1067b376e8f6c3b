/*
 * Stand-in for GMap.NET.GPS.Gps, the Windows Mobile GPS receiver. There is no receiver here: the
 * fixes are the lines of the file (or named pipe) that the environment variable IRIS_GPS_FIXES
 * names, one fix a line, fields separated by blanks, with '.' as decimal point:
 *     latitude longitude [altitude [satellites-used [satellites-in-view [hdop]]]]
 * A missing or unreadable field is null. Open starts reporting them through LocationChanged on a
 * worker thread, one a second, as a receiver does, until Close or the end of the file. Without
 * the variable Open and Close work and nothing is reported.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;

namespace GMap.NET.GPS
{
    public class Gps
    {
        public event LocationChangedEventHandler LocationChanged;

        private readonly object m_Lock = new object();
        private bool m_Opened;
        private Thread m_Reader;

        public void Open()
        {
            string source = Environment.GetEnvironmentVariable("IRIS_GPS_FIXES");
            lock (m_Lock)
            {
                if (m_Opened)
                    return;
                m_Opened = true;
                if (String.IsNullOrEmpty(source))
                    return;
                m_Reader = new Thread(ReadFixes);
                m_Reader.IsBackground = true;
                m_Reader.Start(source);
            }
        }

        public void Close()
        {
            lock (m_Lock)
            {
                m_Opened = false;
                m_Reader = null;
                Monitor.PulseAll(m_Lock);
            }
        }

        /// <summary>
        /// Waits a second; false when the receiver was closed meanwhile (or closed and opened again,
        /// which starts a reader of its own).
        /// </summary>
        private bool Wait()
        {
            lock (m_Lock)
            {
                if (m_Reader == Thread.CurrentThread)
                    Monitor.Wait(m_Lock, 1000);
                return m_Reader == Thread.CurrentThread;
            }
        }

        private void ReadFixes(object source)
        {
            using (StreamReader reader = new StreamReader((string)source))
            {
                string line;
                while (Wait() && (line = reader.ReadLine()) != null)
                {
                    string[] fields = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    if (fields.Length == 0)
                        continue;
                    GpsPosition fix = new GpsPosition();
                    fix.Latitude = (double?)Field(fields, 0);
                    fix.Longitude = (double?)Field(fields, 1);
                    fix.SeaLevelAltitude = (float?)Field(fields, 2);
                    fix.SatelliteCount = (int?)Field(fields, 3);
                    fix.SatellitesInViewCount = (int?)Field(fields, 4);
                    fix.HorizontalDilutionOfPrecision = (float?)Field(fields, 5);
                    LocationChangedEventHandler handler = LocationChanged;
                    if (handler != null)
                        handler(this, fix);
                }
            }
        }

        private static double? Field(string[] fields, int index)
        {
            double value;
            if (index < fields.Length && Double.TryParse(fields[index], NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                return value;
            return null;
        }
    }
}
