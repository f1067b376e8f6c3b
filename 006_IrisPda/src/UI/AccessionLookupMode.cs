namespace IrisPda.UI
{
	/// <summary>	Enumerates the different accession lookup modes.</summary>
	public enum AccessionLookupMode
	{
		/// <summary>	Standard mode for looking up accessions.</summary>
		Default = 0,

		/// <summary>	Mode to use when updating the status in the comment record.</summary>
		StatusUpdate = 1
	}
}
