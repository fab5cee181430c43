/*
 * Fixed names for the application: its name, a registry subkey built from it, per-user data
 * folders and two file names. The registry key and the top data folder both end in AppName +
 * AppIDSuffix, so both follow any change to those two constants. Every folder path hangs off
 * FENCES_USER_DATA.
 */
using System;
using System.IO;

namespace DesktopDockUI
{
    public static class Constants
    {
        public const string AppName = "Fences";
        public const string AppIDSuffix = "";

        public static class Registry
        {
            /// <summary>
            /// A subkey path with no hive in it; the caller chooses the root it is opened under.
            /// </summary>
            public const string FencesMainKey = "Software\\Jalmetro\\" + AppName + AppIDSuffix;
        }

        /// <summary>
        /// Data folders of the current user, all under the application-data folder that Error.cs
        /// also logs to.
        /// </summary>
        public static class Dirs
        {
            /// <summary>
            /// Static readonly fields are set once, when the class is first used, so the folders
            /// stay fixed for the process's lifetime. ApplicationData is the current user's roaming
            /// application-data folder.
            /// </summary>
            public static readonly string FENCES_USER_DATA = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Jalmetro", AppName + AppIDSuffix);
            public static readonly string FENCES_LICENSEDATA = Path.Combine(FENCES_USER_DATA, "LicenseData");
            public static readonly string EnterpriseLicenseData = Path.Combine(FENCES_USER_DATA, "EnterpriseLicense");
            public static readonly string BackupsDir = Path.Combine(FENCES_USER_DATA, "Backups");
            public static readonly string OEMLayouts = Path.Combine(FENCES_USER_DATA, "OEMLayouts");
            /// <summary>
            /// Nested inside OEMLayouts rather than directly under FENCES_USER_DATA.
            /// </summary>
            public static readonly string OEMLayoutIconCache = Path.Combine(OEMLayouts, "IconCache");
            public static readonly string OEMLayoutCategories = Path.Combine(OEMLayouts, "Categories");
            public static readonly string OEMRemovedIcons = Path.Combine(FENCES_USER_DATA, "OEMRemovedIcons");
            public static readonly string OEMDefaultIconXmls = Path.Combine(FENCES_USER_DATA, "OEMDefaultIcons");
            public static readonly string OEMDefaultIconImages = Path.Combine(FENCES_USER_DATA, "OEMDefaultIconImages");
            public static readonly string TorritixShortcutsFolder = Path.Combine(FENCES_USER_DATA, "TorritixShortcuts");
        }

        public static class Files
        {
            /// <summary>
            /// Bare file names with no folder; a caller combines them with a directory.
            /// </summary>
            public const string EnterpriseLicenseSettingsFile = "EnterpriseLicense.ini";
            public const string EnterpriseLicenseActivatedLicenseCodeFile = "EnterpriseLicense.dat";
        }
    }
}
