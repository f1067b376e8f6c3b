// Stand-in for the Renvaren toolkit's message box localisation namespace (Renvaren.Controls.MessageBox.Localization),
// which the project imports without using a member of it; a namespace exists in an assembly only with a type.
namespace Renvaren.Controls.MessageBox.Localization
{
	internal static class LocalizationNamespace
	{
	}
}
