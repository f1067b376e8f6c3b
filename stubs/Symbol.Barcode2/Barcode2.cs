/*
 * Stand-in for Symbol.Barcode2.Barcode2 (Motorola EMDK barcode scanner). There is no scanner here:
 * the barcodes "read" are the lines of the file or named pipe that the environment variable
 * IRIS_BARCODE_SCANS names, one scan a line, either "TYPE<tab>text" with TYPE a DecoderTypes name
 * (QRCODE, EAN13, ...) or just "text" (read as CODE128). Without the variable nothing is ever read.
 * Scan arms one read: the next line is delivered through OnScan on a worker thread, as the device
 * does, and a line read while no read is armed waits for the next Scan. ScanCancel and Disable
 * disarm; the lines are read in order, each once.
 */
using System;
using System.IO;
using System.Threading;

namespace Symbol.Barcode2
{
    public class Barcode2 : IDisposable
    {
        public delegate void OnScanHandler(ScanDataCollection scanDataCollection);

        public event OnScanHandler OnScan;

        private readonly Config m_Config = new Config();
        private readonly object m_Lock = new object();
        private bool m_Armed;
        private bool m_Disposed;
        private Thread m_Reader;

        public Config Config
        {
            get { return m_Config; }
        }

        public void Enable()
        {
        }

        public void Disable()
        {
            ScanCancel();
        }

        public void Scan()
        {
            string source = Environment.GetEnvironmentVariable("IRIS_BARCODE_SCANS");
            if (String.IsNullOrEmpty(source))
                return;
            lock (m_Lock)
            {
                m_Armed = true;
                if (m_Reader == null)
                {
                    m_Reader = new Thread(ReadScans);
                    m_Reader.IsBackground = true;
                    m_Reader.Start(source);
                }
                Monitor.PulseAll(m_Lock);
            }
        }

        public void ScanCancel()
        {
            lock (m_Lock)
            {
                m_Armed = false;
            }
        }

        public void Dispose()
        {
            lock (m_Lock)
            {
                m_Disposed = true;
                m_Armed = false;
                Monitor.PulseAll(m_Lock);
            }
        }

        private bool WaitArmed()
        {
            lock (m_Lock)
            {
                while (!m_Armed && !m_Disposed)
                    Monitor.Wait(m_Lock);
                return !m_Disposed;
            }
        }

        private void ReadScans(object source)
        {
            using (StreamReader reader = new StreamReader((string)source))
            {
                while (WaitArmed())
                {
                    string line = reader.ReadLine();
                    if (line == null)
                        return;
                    if (line.Length == 0)
                        continue;

                    DecoderTypes type = DecoderTypes.CODE128;
                    string text = line;
                    int tab = line.IndexOf('\t');
                    if (tab >= 0)
                    {
                        type = (DecoderTypes)Enum.Parse(typeof(DecoderTypes), line.Substring(0, tab), true);
                        text = line.Substring(tab + 1);
                    }

                    if (!WaitArmed())
                        return;
                    lock (m_Lock)
                    {
                        m_Armed = false;
                    }
                    OnScanHandler handler = OnScan;
                    if (handler != null)
                        handler(new ScanDataCollection(new ScanData(type, text)));
                }
            }
        }
    }
}
