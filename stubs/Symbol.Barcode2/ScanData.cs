/*
 * Stand-in for the scan result classes of Symbol.Barcode2 (Motorola EMDK scanner).
 */
using System.Collections.Generic;

namespace Symbol.Barcode2
{
    public enum Results
    {
        SUCCESS
    }

    /// <summary>
    /// The symbologies the decoders of Config.Decoders read.
    /// </summary>
    public enum DecoderTypes
    {
        CODE128,
        CODE39,
        DATAMATRIX,
        EAN13,
        EAN8,
        QRCODE,
        UPCA,
        UPCE0,
        UPCE1
    }

    public class ScanData
    {
        private readonly DecoderTypes m_Type;
        private readonly string m_Text;

        public ScanData(DecoderTypes type, string text)
        {
            m_Type = type;
            m_Text = text;
        }

        /// <summary>
        /// This is always SUCCESS here, while the library's result also reports reads that failed
        /// or were cancelled.
        /// </summary>
        public Results Result { get { return Results.SUCCESS; } }
        public DecoderTypes Type { get { return m_Type; } }
        public string Text { get { return m_Text; } }
    }

    public class ScanDataCollection
    {
        private readonly List<ScanData> m_Items = new List<ScanData>();

        public ScanDataCollection(ScanData scan)
        {
            m_Items.Add(scan);
        }

        public ScanData GetFirst
        {
            get { return m_Items[0]; }
        }
    }
}
