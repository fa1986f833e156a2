using System.Drawing;
using System.Resources;

namespace SolidDocuments.Program.Properties
{
    /// <summary>The program's strings and images, from Resources.resx.</summary>
    internal static class Resources
    {
        private static readonly ResourceManager resourceManager = new ResourceManager(typeof(Resources));

        internal static string AppTitle => resourceManager.GetString(nameof(AppTitle));
        internal static string SaveAsFilter => resourceManager.GetString(nameof(SaveAsFilter));
        internal static string SaveChangesPrompt => resourceManager.GetString(nameof(SaveChangesPrompt));
        internal static string ImportFileFilter => resourceManager.GetString(nameof(ImportFileFilter));
        internal static string ImportImageFilter => resourceManager.GetString(nameof(ImportImageFilter));
        internal static string ScannerError => resourceManager.GetString(nameof(ScannerError));
        internal static string FlipSheetsInFeeder => resourceManager.GetString(nameof(FlipSheetsInFeeder));
        internal static string HelpText => resourceManager.GetString(nameof(HelpText));
        internal static Bitmap watermark => (Bitmap)resourceManager.GetObject(nameof(watermark));
    }
}
