/*
 * Three image modes for events, with fixed values 0 to 2.
 */
namespace IrisPda.UI
{
	/// <summary>	Values that represent mode for updating images within events.	</summary>
	public enum ImageEditMode
	{
		Insert = 0,
		Update = 1,
		View = 2
	}
}
