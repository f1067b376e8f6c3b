namespace IrisPda.UI
{
	/// <summary>	Values that represent location on the screen where status tips should be displayed.	</summary>
	public enum StatusTipLocation
	{
		/// <summary>   Center-top of the input screen.</summary>
		TopCenter=0,
		
		/// <summary>   Middle-center of the input screen.</summary>
		MiddleCenter=1,
		
		/// <summary>   Center-bottom of the input screen.</summary>
		BottomCenter=2
	}
}
