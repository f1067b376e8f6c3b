/*
 * Numbers the code lists: general lists marked CommonCode run from 1 to 35, and item-related lists
 * marked ItemCode run from 80 to 83. Undefined 0 carries neither attribute. The resultset classes
 * pass these values to DoOpen as int, e.g. MaterialType as 2.
 */
namespace Pellavo.Data.Rules
{
	public enum CodeListType
	{
		Undefined = 0,

		[CommonCode] Sex = 1,
		[CommonCode] MaterialType = 2,
		[CommonCode] LifeStage = 3,
		[CommonCode] ExtContactType = 4,
		[CommonCode] GlobRedListType = 5,
		[CommonCode] TaskType = 6,
		[CommonCode] SpTypeStatus = 7,
		[CommonCode] BlackListType = 8,
		[CommonCode] DetLevel = 9,
		[CommonCode] DetType = 10,
		[CommonCode] PersonnelType = 11,
		[CommonCode] Continent = 12,
		[CommonCode] OceanType = 13,
		[CommonCode] Provenance = 14,
		[CommonCode] PropHist = 15,
		[CommonCode] DonorType = 16,
		[CommonCode] AccessionType = 17,
		[CommonCode] AltitudeUnit = 18,
		[CommonCode] CommNameType = 19,
		[CommonCode] LifeForm = 20,
		[CommonCode] Hardiness = 21,
		[CommonCode] InspCond = 22,
		[CommonCode] InspValue = 23,
		[CommonCode] InspAgeClass = 24,
		[CommonCode] InspLifeExp = 25,
		[CommonCode] InspWorkType = 26,
		[CommonCode] RegRedListType = 27,
		[CommonCode] PublType = 28,
		[CommonCode] ThemeType = 29,
		[CommonCode] PermitType = 30,
		[CommonCode] CitesCat = 31,
		[CommonCode] FundingType = 32,
		[CommonCode] ExchangeType = 33,
		[CommonCode] LoanType = 34,
		[CommonCode] LabelStatus = 35,

		/// <summary>
		/// Values 36 to 79 name no list; the ItemCode group starts at 80.
		/// </summary>
		[ItemCode] PrepType = 80,
		[ItemCode] StorageContainer = 81,
		[ItemCode] StorageMedium = 82,
		[ItemCode] PrepTreatment = 83,

	}

}
