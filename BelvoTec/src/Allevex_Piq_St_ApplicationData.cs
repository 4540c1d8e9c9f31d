/*
 * Exposes fixed descriptive text as static properties and builds a four-part version string from
 * the running assembly's product version.
 */
using System.Diagnostics;
using System.Reflection;

namespace BelvoTec
{
    public class Allevex_Piq_St_ApplicationData
    {
        /// <summary>
        /// Get-only auto-properties are set once by their initializers, so callers can read but
        /// never reassign these values.
        /// </summary>
        public static string CompanyName { get; } = "TORROBEX";
        public static string PartNumber { get; } = "301359-0001";
        public static string ProductName { get; } = "Torrobex Tool Pack";
        public static string ModuleDate { get; } = "2024JAN12";
        public static string ModuleName { get; } = "PulseIQ™ Service Tool";
        public static string ModuleCopyright { get; } = "2021-2024";
        public static string ModuleAuthor { get; } = "TORVINIA/JKW/2024";
        public static string LegalTrademarks { get; } = "PulseIQ™ is a registered trademark of TORROBEX®";

        public static string ModuleVersion()
        {
            // Reads the version resource of the file this assembly was loaded from.
            FileVersionInfo fileVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            string fileVersionText = fileVersion.ProductMajorPart.ToString() + "." +
                                     fileVersion.ProductMinorPart.ToString() + "." +
                                     fileVersion.ProductBuildPart.ToString() + "." +
                                     fileVersion.ProductPrivatePart.ToString() + (fileVersion.ProductPrivatePart != 0 ? " (INDEV)" : "");
            return fileVersionText;
        }
    }
}
