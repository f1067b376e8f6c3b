namespace IrisPda.UI
{
	/// <summary>	Values that represent status message types.</summary>
	public enum StatusType
	{
		/// <summary>   Messages that remain on the display until they are removed  by design.</summary>
		None=0,
		
		/// <summary>   Informational messages.</summary>
		Info=1,
		
		/// <summary>   Warning messages.</summary>
		Warning=2,
		
		/// <summary>   Error messages. </summary>
		Error=3
	}
}
