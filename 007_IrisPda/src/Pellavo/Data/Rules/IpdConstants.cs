using System;
using System.Collections.Generic;

namespace Pellavo.Data.Rules
{
	public static class Constants
	{
		// used for adjusting image resolution for webexpl
		public const float WEBEXPL_MAXMEGAPIX = 0.5F;

		public const double FEET_TO_METER = 0.3048;

		public const string ATR_ACC = "AtrA";
		public const string ATR_TAX = "AtrT";

		public const string GRP_TAX = "GrpTax";

		/// <summary>
		/// default image rank
		/// </summary>
		public const int IMAGE_RANK_DEFAULT = 2;

		/// <summary>
		/// constants for LDAP config settings
		/// </summary>
		public const string LDAP_DOMAIN = "Domain";
		public const string LDAP_PORT = "Port";
		public const string LDAP_SECURE = "Secure";
		public const string LDAP_SSO = "SingleSignOn";

		/// <summary>
		/// Config extensions
		/// </summary>
		public const string CONFIGEX_NUR = "NUR";
		public const string CONFIGEX_GREX = "GREX";

		/// <summary>
		/// ItemConfigExtension IDs
		/// </summary>
		public const string CONFIGEX_ITEMCONS = "ITEMCONS";

	}


	#region Coordinates enums

	public enum GeoDatumType
	{
		Unknown = 0,
		WGS84 = 1,
		ED50 = 10,
		ETRS89 = 20,
		NAD83 = 30,
		OSGB36 = 40

	}

	public enum CoordFormatType
	{
		[LocalMap, GlobalMap]
		Unknown = 0,
		[GlobalMap]
		DMS = 1,
		[GlobalMap]
		DM = 2,
		[GlobalMap, LocalMap]
		D = 3,
		[GlobalMap, LocalMap]
		UTM = 4,
		[GlobalMap, LocalMap]
		MGRS = 5,

	}

	#endregion


	public enum DataColumnType
	{
		String = 0,
		Integer = 1,
		Decimal = 2,
		Date = 3,
		Bool = 4,
		Colour = 5,
		List = 6,
		Code = 99,
		CodeMulti = 101,
	}

	#region Distribution

	public enum CollType
	{
		Living = 0,
		Preserved = 1,
	}

	#endregion


	#region Event


	public enum EventType
	{
		Outgoing = 0,
		Incoming = 1
	}

	/// <summary>
	/// Type of EventEntry.
	/// </summary>
	public enum EventEntryKind
	{

		/// <summary>
		/// A note from database.
		/// </summary>
		[PublicEntry]
		Note = 0,

		/// <summary>
		/// A Taxon record from database.
		/// </summary>
		[WizardEntry]
		[PublicEntry]
		Taxon = 1,

		/// <summary>
		/// An Accession record from database.
		/// </summary>
		[WizardEntry]
		[PublicEntry]
		Accession = 2,

		/// <summary>
		/// An accession Item record from database. i.e. Loan, Exchange or lifelist.
		/// </summary>
		[WizardEntry]
		[TrailEntry]
		[PublicEntry]
		Item = 3,

		/// <summary>
		/// Location 
		/// </summary>
		[TrailEntry]
		[WizardEntry]
		[PublicEntry]
		Location = 4,

		/// <summary>
		/// Asset
		/// </summary>
		[PublicEntry]
		[TrailEntry]
		[WizardEntry]
		Asset = 5,

		/// <summary>
		/// List contains more than one of above type
		/// </summary>
		Mixed = 99,

		/// <summary>
		/// entry type has not been assigned.
		/// </summary>
		Undefined = -1,

	}

	public enum EventStatus
	{
		Completed = 0,
		Open = 1
	}

	public enum EventEntryStatus
	{
		Completed = 0,
		Open = 1,
		Excluded = 2,
		Registered = 3
	}

	/// <summary>
	/// Type of Event
	/// </summary>
	public enum EventKind
	{
		None = 0,
		[Preserved, Living]
		Task = 1,
		[Preserved]
		Loan = 2,
		[Preserved, Living]
		Exchange = 3,
		[Living]
		Inspection = 4,
		[Living]
		Funding = 5,
		[Living]
		Trail = 6,
	}


	public enum EventPriority
	{
		None = 0,
		Low = 1,
		Medium = 2,
		High = 3,
	}


	#endregion


	#region Material


	public enum ItemKindType
	{
		[Living, Preserved]
		Unknown = 0,
		[Preserved, Living]
		Living = 1,
		[Living, Preserved]
		Preserved = 2,
		[Preserved]
		Tissue = 3,
		[Preserved]
		Genetic = 4,
		[Preserved]
		Fossil = 5,
		[Preserved]
		Observation = 6,
		[Preserved]
		Supplement = 7
	}



	#endregion


	#region Inspection

	public enum InspConditionType
	{
		Poor = 1,
		Fair = 2,
		Good = 3,
	}


	public enum InspDamageType
	{
		None = 0,
		Small = 1,
		Medium = 2,
		Large = 3,
		Serious = 4,
	}


	public enum InspRiskType
	{
		None = 0,
		Small = 1,
		Medium = 2,
		Large = 3,
		Serious = 4
	}

	#endregion


	#region Permit

	public enum PermitStatusType
	{

		Unknown = 0,
		Permit_available = 1,
		Permit_not_available = 2,
		Permit_not_required = 3,
	}

	#endregion


	#region Regulation


	public enum RestrictType
	{
		Allowed = 0,
		Limited = 1,
		Prohibited = 2,
	}


	#endregion


	#region Taxon

	public enum TaxRankType
	{

		// order ranks
		SupraOrder = 0,
		InfraSupraOrder = 1,
		Order = 2,
		InfraOrder = 3,

		// familial ranks
		Family = 4,
		InfraFamilial = 5,

		// generic ranks
		Genus = 6,
		InfraGeneric = 7,

		// specific ranks
		Species = 8,
		InfraSpecific = 9

	}

	#endregion


	#region Item

	/// <summary>
	/// Item condition
	/// </summary>
	public enum ItemConditionType
	{ 
		Poor = 1,
		Fair = 2,
		Good = 3,
		Excellent = 4,
	}

	public enum ItemStatusContext
	{
		Propagation = 1,
		Dormant = 2,
	}

	public enum ItemStatusType
	{
		NotExisting = 0,
		Existing = 1,
		Unknown = 2,
		Procedure = 3,
	}

	#endregion


	#region Locality




	#endregion


	#region Location



	public enum LocationCategory
	{
		/// <summary>
		/// Normal location
		/// </summary>
		Location = 0,

		/// <summary>
		/// location used for special purposes. e.g. greenhouse
		/// </summary>
		Asset = 1


	}


	public enum LocationKindType
	{


		[Living, Preserved]
		Collection = 0,
		[Living]
		SurveyPoint = 1,
		[Living]
		InfoPoint = 2,		
		[Living]
		Feature = 3,
		[Living, Preserved]
		Miscellaneous = 9,
	}



	/// <summary>
	/// Publish setting of GPS coordinates for location
	/// </summary>
	public enum LocationPublishType
	{

		/// <summary>
		/// Full coordinates
		/// </summary>
		Full = 0,

		/// <summary>
		/// partial coordinates - No accuracy (info)
		/// </summary>
		Partial = 1,

		/// <summary>
		/// no coordinates
		/// </summary>
		No = 2
	}
	#endregion


	#region Login


	public enum LogonStatusType
	{
		LogoutOK = 0,
		LogonOK = 1,
		LogonError = 2,
		LogonExceeded = 3,
		LogonReset = 9,
	}
	#endregion


	#region Nomenclat


	public enum NomenclType
	{
		Botanical = 0,
		Zoological = 1,
	}

	public enum NameStatusType
	{
		//	0	Accepted name
		//	1	Homotypic synonym
		//	2	Heterotypic synonym
		//	3	Synonym
		//	9	Erroneous or missing
		Accepted_name = 0,
		Homotypic_synonym = 1,
		Heterotypic_synonym = 2,
		Synonym = 3,
		Erroneous_or_missing = 9,

	}




	#endregion


	#region Ordering

	/// <summary>
	/// status 
	/// </summary>
	public enum OrderType
	{
		Manual = 0,
		WebStore = 1
	}

	/// <summary>
	///  general status
	/// </summary>
	public enum OrderStatusType
	{
		Completed = 0,
		Open = 1
	}

	/// <summary>
	/// status of orderItem
	/// </summary>
	public enum OrderItemStatusType
	{
		Empty = 0, 
		OK = 1
	}

	/// <summary>
	/// status of orderBasket
	/// </summary>
	public enum OrderBasketStatusType
	{
		Incoming = 0, 
		Accepted = 1, 
		Rejected = 2 
	}



	#endregion




	#region PhenoScore


	public enum AttributeType
	{
		Taxon = 1,
		Accession = 2
	}





	#endregion


	#region Reference


	#endregion


	#region Report

	public enum ReportKindType
	{
		All = 0,			// all kinds - only used for filter
		Report = 1,			// reports
		Label = 2,			// labels
		Map = 3,			// map files
	}

	public enum ReportFilterSharing
	{
		Private = 0,
		Public = 1
	}

	#endregion


	#region Site


	#endregion


	#region Stock

	public enum StockStatusType
	{
		In = 1,
		Out = 0,
		Few = 2
	}

	#endregion


	#region Taxon






	#endregion


	#region WebLink




	public enum WebLinkType
	{
		TaxonLink = 1,
		ImageLink = 2,
		LSIDLink = 9,
	}



	#endregion


	#region Unclassified


	public enum ExtContactStatusType
	{
		Active = 1,
		Passive = 0,
		Protected = 2,
	}

	public enum GroupStatusType
	{
		Accepted = 0,
		Deprecated = 1,
		Unknown = 2
	}

	public enum ParentSexType
	{
		Unknown = 0,
		Female = 1,
		Male = 2,
		Irrelevant = 3,
	}

	public enum CatalogStatusType
	{
		Closed = 0,
		Open = 1,
		InPrep = 2, // under preparation

	}

    public enum AccNoType
    {
        Year_series_auto = 0,
        Year_series_manual = 1,
        Global_series_auto = 2,
        Global_series_manual = 3,
    }

	public enum MeasureUnitType
	{
		Meter = 1,
		Foot_decimal = 2,
		Foot_inch = 3
	}



	public enum AzimuthDistanceType
	{
		None = 0,
		InMeters = 1,
		InFeet = 2
	}

	/// <summary>
	/// the code is a combination of the local map access level and the global access level.
	/// </summary>
	public enum BlockType
	{
		Allowed_Allowed = 0,
		Allowed_Limited = 1,
		Allowed_Prohibited = 2,
		Limited_Allowed = 3,
		Limited_Limited = 4,
		Limited_Prohibited = 5,
		Prohibited_Allowed = 6,
		Prohibited_Limited = 7,
		Prohibited_Prohibited = 8
	}


	public enum MegaPixType
	{
		Original = 0,
		MegaPix_1 = 1,
		MegaPix_2 = 2,
		MegaPix_3 = 3,
		MegaPix_4 = 4,
		MegaPix_5 = 5,
		MegaPix_10 = 10
	}

	public enum LabelUsageType
	{
		Label_1 = 1,
		Label_2 = 2,
	}

	public enum QRCodeType
	{
		Auto = 0,
		Custom = 1,
	}

	public enum MapObjectType
	{
		Undefined = -1,
		AccObject = 0,
		AccItem = 1,
		AccItemCoord = 2,
		AccLocation = 3,
		AccLocality = 4,
		Locality = 5,
		StockLocality = 6,
		Location = 7,
		Asset = 8,

	}

	public enum MapProviderGroup
	{
		CustomMap = 0,
		GlobalMap = 1,
		LocalMap = 2,
	}


	[Flags()]
	public enum AccessLevel
	{
		None	= 0,

		[AccessLevelPart]
		View	= 1,
		Update	= 3,
		Delete	= 7,
		Admin	= 15,


	}


	#endregion

}
