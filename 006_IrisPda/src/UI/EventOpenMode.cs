/*
 * Three fixed-value modes for opening an event builder: reuse without a new tab, OpenAndKeepTabs,
 * or a new instance.
 */
namespace IrisPda.UI
{
	/// <summary>	Values that represent mode in which event builders are opened. </summary>
	public enum EventOpenMode
	{
		/// <summary>   Normal mode where a new tab is not generated. </summary>
		Open=0,
		
		OpenAndKeepTabs=1,
		
		/// <summary>
		/// Request we open a new instance of the event builder.
		/// </summary>
		New=2
	}
}
