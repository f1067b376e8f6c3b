/*
 * What the program's licence allows: the number of handhelds (PDALimit; 6 and more = site licence)
 * and the modules. ParseLicenseContent reads them from the licence content, pairs "Key=Value"
 * separated by ';' (e.g. "PDALimit=3;Modules=IrisProgress"); anything else leaves 0 and None.
 */
using System;

namespace Pellavo.Data.Rules
{
	[Flags]
	public enum AvailableModules
	{
		None = 0,
		IrisProgress = 1
	}

	public static class SysConfig
	{
		public sealed class Values
		{
			public int PDALimit;
			public AvailableModules Modules;
		}

		private static Values s_Value = new Values();

		public static Values Value
		{
			get { return s_Value; }
		}

		public static void ParseLicenseContent(string content)
		{
			var value = new Values();
			foreach (string pair in (content ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
			{
				int eq = pair.IndexOf('=');
				if (eq < 0) continue;
				string key = pair.Substring(0, eq).Trim();
				string text = pair.Substring(eq + 1).Trim();
				if (key == "PDALimit")
					int.TryParse(text, out value.PDALimit);
				else if (key == "Modules")
				{
					AvailableModules modules;
					if (Enum.TryParse(text, out modules)) value.Modules = modules;
				}
			}
			s_Value = value;
		}
	}
}
