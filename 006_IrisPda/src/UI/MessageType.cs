namespace IrisPda.UI
{
	/// <summary>	Values that represent message types.</summary>
	public enum MessageType
	{
		/// <summary>   An information.</summary>
		Info=0,
		
		/// <summary>   A warning.</summary>
		Warning=1,
		
		/// <summary>   An error.</summary>
		Error=2
	}
}
