/*
 * Assembly attributes; the main window and the About box show the version and the copyright.
 */
using System.Reflection;

[assembly: AssemblyTitle("IrisMobileSync")]
[assembly: AssemblyProduct("Iris Mobile Sync")]
[assembly: AssemblyCopyright("Copyright © Evrinor")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
