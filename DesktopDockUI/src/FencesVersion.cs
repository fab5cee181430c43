using System;

namespace DesktopDockUI
{
    public static class FencesVersion
    {
        /// <summary>
        /// The version of this assembly; every string below is read from it.
        /// </summary>
        public static readonly Version VersionInfo = typeof(FencesVersion).Assembly.GetName().Version;

        /// <summary>
        /// Major.minor.build, for example "3.1.4". BUILD adds the revision: ".2".
        /// </summary>
        public static readonly string VersionBase = VersionInfo.ToString(3);
        public static readonly string BUILD = "." + VersionInfo.Revision;
        public static readonly string VersionBase_NoDots = VersionBase.Replace(".", "");
        public static readonly string VersionBase3NoRevision = VersionBase;
        public static readonly string VersionBase2MajorMinor = VersionInfo.ToString(2);
    }
}
