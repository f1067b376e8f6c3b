/*
 * Defines the value sets used for item status, search modes, camera and display settings, barcode
 * formats, role access, sync modes, key operations and device models. Members without an explicit
 * value are numbered from 0 in declaration order, so reordering them changes their numbers.
 */
namespace IrisPda.Data
{
	public enum ItemStatusType
	{
		Existing = 1,
		NotExisting = 0,
		Unknown = 2,
		Procedure = 3,
    }

	public enum SearchMode
	{
		Default,
		ItemNumber
	}

	public enum ActiveSearch
	{
		All = 0,
		Active = 1,
		/// <summary>
		/// NotExisting is 2 here but 0 in ItemStatusType, so the values of these two enums do not
		/// correspond.
		/// </summary>
		NotExisting = 2,
		Unknown = 3
	}

	public enum AccessionNumberingStyle {
		Unknown = 0,
		YearNumber = 1,
		NumberYear = 2,
		NumberOnly = 3
	}

	public enum CameraResolution
	{
		Maximum,
		High,
		Normal,
		Low,
		Minimum
	}
	
	public enum CameraAspectRatio
	{
		Wide,
		Traditional,
	}

	public enum LabelTypeIndex
	{
		Label1,
		Label2
	}

	public enum BarcodeFormat
	{
		None = 0,
		CODE128 = 1,
        CODE39 = 2,
        EAN13 = 3,
        EAN8 = 4,
        UPCA = 5,
        UPCE = 6,
        QR_CODE = 7,
        DATAMATRIX = 8,

	}

	public enum CameraHardwareSupport
	{
		Autodetect,
		Supported,
		NotSupported
	}

	public enum DisplayResolutionGroup
	{
		Unknown,
		LowRes,
		HighRes,
	
	}

	public enum DisplayResolution
	{
		Unknown,
		OTHER,
		SQLOW,
		QVGA,
		SQHIGH,
		VGA,
		WVGA,
		OTHERHIGH
	}

	public enum MapHardwareSupport
	{
		Autodetect,
		Supported,
		NotSupported
	}

	public enum DatePrecision
	{
		Day = 0,
		Month,
		Year,
		Undefined
	}

	/// <summary>
	/// Each level includes the bits of those below it: Write 3 is Read 1 plus 2, Delete 7 adds 4,
	/// and Admin 15 adds 8. So (level &amp; Read) == Read holds for every level except None.
	/// </summary>
	public enum RoleAccess {
		None = 0,
		Read = 1,
		Write = 3,
		Delete = 7,
		Admin = 15
	}

	public enum CultPlaceSearchOption { 
		Default,
		ByCodeTree,
		SurveyPoints,
		PlaceName
    }

	public enum ImageSyncMode
	{
		No,
		Thumbnails,
		Yes
	}

	public enum UpdateKind
	{
		None = 0,
		Insert = 1,
		Update = 2,
		Delete = 3
	}


	public enum CustomKeyOperation
	{
		Back,
		Ok,
		ScrollDown,
		ScrollUp,
		None

	}

	public enum InverseBarcodeMode {
		Disabled,
		Enabled,
		Auto
	}


	public enum OemDeviceType {
		Unknown,
		HTC_HD2,
		HTC_TOUCH_PRO2,
		Emulator,
		MOTO_ES400,
		MOTO_MC55A,
		MOTO_MC55_,
		Other
	}

}
