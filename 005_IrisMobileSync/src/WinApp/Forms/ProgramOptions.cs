/*
 * Options of the running program.
 */
namespace WinApp.Forms
{
	public static class ProgramOptions
	{
		/// <summary>
		/// Language of texts that have none in the user's language.
		/// </summary>
		public static string LanguageDefault { get; set; }
	}
}
