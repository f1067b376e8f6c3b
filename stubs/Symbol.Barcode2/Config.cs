/*
 * Stand-in for the configuration classes of Symbol.Barcode2 (Motorola EMDK scanner): the decoder,
 * reader and trigger settings are kept as set. The reader is an imager.
 */
namespace Symbol.Barcode2
{
    public enum READER_TYPES
    {
        IMAGER,
        LASER
    }

    public enum AIM_TYPE
    {
        AIM_TYPE_TRIGGER
    }

    public enum TRIGGERMODES
    {
        HARD
    }

    public enum INVERSE1D_MODE
    {
        DISABLE,
        ENABLE,
        AUTO
    }

    public class DecoderConfig
    {
        public bool Enabled { get; set; }
    }

    public class Code128Config : DecoderConfig
    {
        public bool EAN128 { get; set; }
        public bool ISBT128 { get; set; }
        public bool Other128 { get; set; }
        public bool Redundancy { get; set; }
    }

    public class Code39Config : DecoderConfig
    {
        public bool Code32Prefix { get; set; }
        public bool Concatenation { get; set; }
        public bool ConvertToCode32 { get; set; }
        public bool FullAscii { get; set; }
        public bool Redundancy { get; set; }
        public bool ReportCheckDigit { get; set; }
        public bool VerifyCheckDigit { get; set; }
    }

    public class Ean8Config : DecoderConfig
    {
        public bool ConvertToEAN13 { get; set; }
    }

    public class Decoders
    {
        private readonly Code128Config m_Code128 = new Code128Config();
        private readonly Code39Config m_Code39 = new Code39Config();
        private readonly DecoderConfig m_DataMatrix = new DecoderConfig();
        private readonly DecoderConfig m_Ean13 = new DecoderConfig();
        private readonly Ean8Config m_Ean8 = new Ean8Config();
        private readonly DecoderConfig m_QrCode = new DecoderConfig();
        private readonly DecoderConfig m_Upca = new DecoderConfig();
        private readonly DecoderConfig m_Upce0 = new DecoderConfig();
        private readonly DecoderConfig m_Upce1 = new DecoderConfig();

        public Code128Config CODE128 { get { return m_Code128; } }
        public Code39Config CODE39 { get { return m_Code39; } }
        public DecoderConfig DATAMATRIX { get { return m_DataMatrix; } }
        public DecoderConfig EAN13 { get { return m_Ean13; } }
        public Ean8Config EAN8 { get { return m_Ean8; } }
        public DecoderConfig QRCODE { get { return m_QrCode; } }
        public DecoderConfig UPCA { get { return m_Upca; } }
        public DecoderConfig UPCE0 { get { return m_Upce0; } }
        public DecoderConfig UPCE1 { get { return m_Upce1; } }

        /// <summary>
        /// Applies the decoder settings; the settings kept here are all there is.
        /// </summary>
        public void Set()
        {
        }
    }

    public class ReaderTypeSpecific
    {
        public AIM_TYPE AimType { get; set; }
    }

    public class ReaderSpecific
    {
        private readonly ReaderTypeSpecific m_Imager = new ReaderTypeSpecific();
        private readonly ReaderTypeSpecific m_Laser = new ReaderTypeSpecific();

        public ReaderTypeSpecific ImagerSpecific { get { return m_Imager; } }
        public ReaderTypeSpecific LaserSpecific { get { return m_Laser; } }
    }

    public class ReaderConfig
    {
        private readonly ReaderSpecific m_ReaderSpecific = new ReaderSpecific();

        public READER_TYPES ReaderType
        {
            // This stub always reports IMAGER, while the library reports the type of the device's
            // own reader.
            get { return READER_TYPES.IMAGER; }
        }

        public ReaderSpecific ReaderSpecific { get { return m_ReaderSpecific; } }

        /// <summary>
        /// Applies the settings to the reader; the settings kept here are all there is.
        /// </summary>
        public void Set()
        {
        }
    }

    public class Config
    {
        private readonly Decoders m_Decoders = new Decoders();
        private readonly ReaderConfig m_Reader = new ReaderConfig();

        public Decoders Decoders { get { return m_Decoders; } }
        public ReaderConfig Reader { get { return m_Reader; } }
        public TRIGGERMODES TriggerMode { get; set; }
        public int ScanDataSize { get; set; }
    }
}
