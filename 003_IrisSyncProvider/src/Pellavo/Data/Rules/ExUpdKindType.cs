/*
 * Kind of change of an uploaded row (ExUpdKind); the same numbers as the handheld's UpdateKind.
 */
namespace Pellavo.Data.Rules
{
	public enum ExUpdKindType
	{
		None = 0,
		Inserted = 1,
		Updated = 2,
		Deleted = 3
	}
}
