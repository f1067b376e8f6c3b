/*
 * Four compass directions with fixed values 0 to 3, grouped as North/South, then West/East.
 */
namespace GMap.NET.GPS
{
	/// <summary>	Values that represent compass directions. </summary>
	public enum CompassDirection
	{
		North = 0,	///<summary> North</summary> 
		South = 1,	///<summary> South</summary> 
		West = 2,	///<summary> West</summary> 
		East = 3 	///<summary> East</summary> 
	}
}
