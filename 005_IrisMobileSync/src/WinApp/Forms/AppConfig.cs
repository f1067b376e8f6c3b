/*
 * The program's settings from the appSettings of its configuration file: SingleSignOn (true/false),
 * LastUser and MaxImageResValue (largest image resolution sent to the handheld).
 */
using System.Configuration;

namespace WinApp.Forms
{
	public static class AppConfig
	{
		public sealed class Options
		{
			public bool SingleSignOn;
			public string LastUser;
			public int MaxImageResValue;
		}

		private static Options s_GlobalOptions;

		public static Options GlobalOptions
		{
			get
			{
				if (s_GlobalOptions == null)
				{
					var options = new Options();
					bool.TryParse(ConfigurationManager.AppSettings["SingleSignOn"], out options.SingleSignOn);
					options.LastUser = ConfigurationManager.AppSettings["LastUser"] ?? string.Empty;
					int.TryParse(ConfigurationManager.AppSettings["MaxImageResValue"], out options.MaxImageResValue);
					s_GlobalOptions = options;
				}
				return s_GlobalOptions;
			}
		}
	}
}
