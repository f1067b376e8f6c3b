using System;
using System.IO;

namespace IrisPda.Data
{
    /// <summary>
    /// The program folder: IrisPda.exe and the files kept beside it (IrisPda.sdf, IrisPda.exe.config,
    /// License.xml, Errorlog.txt, OpenedCultivations.xml, TextPhrases.txt).
    /// </summary>
    public static class ProgramFolder
    {
        public static string PathOf(string filename)
        {
            // CodeBase is a file: URI off the handheld
            string folder = Path.GetDirectoryName(new Uri(typeof(ProgramFolder).Assembly.GetName().CodeBase).LocalPath);
            return Path.Combine(folder, filename);
        }
    }
}
