/*
 * Gives typed access to settings kept in the current user's registry under the FencesMainKey tree,
 * and sends window messages that tell the desktop host to reread or reload them. Each property
 * reads or writes the registry on every access through Utils.SettingsHelp, with no caching.
 * Private helpers store colors as ARGB ints, and doubles and dates as invariant-culture text.
 * Per-fence appearance values sit in the Skinning key under names prefixed by the fence id, and
 * fall back to the global values here. Callers write values first and then call an UpdateDesktop
 * method, because a setter alone tells the host nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace DesktopDockUI
{
    /// <summary>
    /// The settings shared with the desktop host. Values live under
    /// HKCU\&lt;FencesMainKey&gt;\Settings unless noted; the host is told of changes through
    /// messages to its notifier window.
    /// </summary>
    public static partial class Settings
    {
        /// <summary>
        /// The subkey that every private GetX and Set helper below uses. Values kept elsewhere
        /// (Tips, Skinning, OEMIconGuids and the main key itself) build their own paths.
        /// </summary>
        private const string SettingsKey = Constants.Registry.FencesMainKey + "\\Settings";

        #region Registry

        /// <summary>
        /// Opens &lt;FencesMainKey&gt;\&lt;SubKey&gt;. A writable key is created when missing; a
        /// read-only one is null when missing.
        /// </summary>
        public static RegistryKey GetKey(string SubKey, bool Writable)
        {
            // Writable is passed twice, so a key opened for writing is also one that may be
            // created. The caller owns the returned key and must dispose it, as ValueNames and
            // Reset do with using.
            return Utils.SettingsHelp.GetKey(Microsoft.Win32.Registry.CurrentUser, Constants.Registry.FencesMainKey + "\\" + SubKey, Writable, Writable);
        }

        /// <summary>
        /// The typed loaders hand Default straight to SettingsHelp.LoadCU. The overload chosen
        /// there follows the static type of Default, so the bool, int and string forms each read
        /// their own kind of value.
        /// </summary>
        private static bool GetBool(string Name, bool Default) { return Utils.SettingsHelp.LoadCU(SettingsKey, Name, Default); }
        private static int GetInt(string Name, int Default) { return Utils.SettingsHelp.LoadCU(SettingsKey, Name, Default); }
        private static string GetString(string Name, string Default) { return Utils.SettingsHelp.LoadCU(SettingsKey, Name, Default); }
        /// <summary>
        /// A color is stored as one signed ARGB int. For example, Color.Black is 0xFF000000, which
        /// ToArgb gives as -16777216, and FromArgb turns that back into opaque black.
        /// </summary>
        private static Color GetColor(string Name, Color Default) { return Color.FromArgb(GetInt(Name, Default.ToArgb())); }
        /// <summary>
        /// Doubles go through text in the invariant culture, so 18.5 is stored as "18.5" even where
        /// the user's culture writes "18,5". The default is formatted the same way, so a missing
        /// value parses back to it.
        /// </summary>
        private static double GetDouble(string Name, double Default) { return double.Parse(GetString(Name, Default.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture); }
        /// <summary>
        /// Dates use the round-trip "o" format parsed with RoundtripKind, so the DateTimeKind
        /// survives storage. A value never written reads back as DateTime.MinValue.
        /// </summary>
        private static DateTime GetDate(string Name) { return DateTime.Parse(GetString(Name, DateTime.MinValue.ToString("o")), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind); }

        /// <summary>
        /// The setters mirror the getters' encodings, so a value written here reads back unchanged
        /// through the matching getter.
        /// </summary>
        private static void Set(string Name, bool Value) { Utils.SettingsHelp.SaveCU(SettingsKey, Name, Value); }
        private static void Set(string Name, int Value) { Utils.SettingsHelp.SaveCU(SettingsKey, Name, Value); }
        private static void Set(string Name, string Value) { Utils.SettingsHelp.SaveCU(SettingsKey, Name, Value); }
        private static void Set(string Name, Color Value) { Set(Name, Value.ToArgb()); }
        private static void Set(string Name, double Value) { Set(Name, Value.ToString(CultureInfo.InvariantCulture)); }
        private static void Set(string Name, DateTime Value) { Set(Name, Value.ToString("o")); }

        #endregion
        #region General

        /// <summary>
        /// None of these properties cache anything. A value changed by the host is seen on the next
        /// read, and a setter does not notify the host by itself.
        /// </summary>
        public static bool Disabled { get { return GetBool("Disabled", false); } set { Set("Disabled", value); } }
        /// <summary>
        /// A constant; nothing is read from the registry.
        /// </summary>
        public static bool IsProVersion { get { return true; } }
        /// <summary>
        /// The edition and license flags from here down have getters only, so this class never
        /// writes them.
        /// </summary>
        public static bool IsOEM { get { return GetBool("IsOEM", false); } }
        public static bool IsSteamEdition { get { return GetBool("IsSteamEdition", false); } }
        public static bool IsVolumeEdition { get { return GetBool("IsVolumeEdition", false); } }
        public static bool EnterpriseLicenseMode { get { return GetBool("EnterpriseLicenseMode", false); } }
        public static bool IsDeskScapesActive { get { return GetBool("IsDeskScapesActive", false); } }
        public static bool KioskToggleVisible { get { return GetBool("KioskToggleVisible", false); } set { Set("KioskToggleVisible", value); } }
        /// <summary>Kiosk mode: read and set through Program.IsDesktopLocked and DoDesktopLock.</summary>
        public static bool DesktopLocked { get { return GetBool("DesktopLocked", false); } set { Set("DesktopLocked", value); } }
        public static bool RollupEnabled { get { return GetBool("RollupEnabled", false); } set { Set("RollupEnabled", value); } }
        public static bool AlwaysApplyRules { get { return GetBool("AlwaysApplyRules", false); } set { Set("AlwaysApplyRules", value); } }
        public static string Exclusions { get { return GetString("Exclusions", ""); } set { Set("Exclusions", value); } }
        /// <summary>
        /// Reads -1 when no default fence is stored.
        /// </summary>
        public static int DefaultFence { get { return GetInt("DefaultFence", -1); } set { Set("DefaultFence", value); } }
        /// <summary>
        /// Program.DoInitalLayout writes the style number here after applying a numbered layout
        /// style. Style 0 leaves the stored value as it was.
        /// </summary>
        public static int DidInitalLayoutStyle { get { return GetInt("DidInitalLayoutStyle", 0); } set { Set("DidInitalLayoutStyle", value); } }
        public static bool DesktopAutoArrange { get { return GetBool("DesktopAutoArrange", false); } set { Set("DesktopAutoArrange", value); } }
        public static bool DesktopGrid { get { return GetBool("DesktopGrid", false); } set { Set("DesktopGrid", value); } }
        public static int IconSizeLast { get { return GetInt("IconSizeLast", 48); } set { Set("IconSizeLast", value); } }
        public static int IconSizeForce { get { return GetInt("IconSizeForce", 0); } set { Set("IconSizeForce", value); } }
        public static int LastIconSpacingX { get { return GetInt("LastIconSpacingX", 75); } set { Set("LastIconSpacingX", value); } }
        public static int LastIconSpacingY { get { return GetInt("LastIconSpacingY", 75); } set { Set("LastIconSpacingY", value); } }
        public static string CurrentLanguage { get { return GetString("CurrentLanguage", ""); } }
        public static string ForcedUserLang { get { return GetString("ForcedUserLang", ""); } set { Set("ForcedUserLang", value); } }

        /// <summary>Set only for this process: rules are then kept under "Rules-&lt;language&gt;".</summary>
        public static string ForcedLanguage_ThisSessionOnly = "";

        /// <summary>
        /// Group count, read from the default value of the Groups key. Throws when there are no
        /// groups stored.
        /// </summary>
        public static int NumberOfFences
        {
            get
            {
                // The count is kept as text in the key's default value, so a stored "7" parses to
                // 7.
                using (RegistryKey Key = GetKey("Groups", false))
                    return int.Parse((string)Key.GetValue(""));
            }
        }

        /// <summary>
        /// True while the desktop host runs, that is while its notifier window exists.
        /// </summary>
        public static bool IsCurrentlyLoaded { get { return FencesNotifierWindow != IntPtr.Zero; } }

        /// <summary>
        /// The OEM helper program (Fences.OEM.*.exe) sits beside this program.
        /// </summary>
        public static bool OemHelperExeExists
        {
            // GetFiles without a SearchOption looks only in the program's own folder, not in
            // subfolders. Any single match makes this true.
            get { return Directory.GetFiles(Path.GetDirectoryName(Application.ExecutablePath), "Fences.OEM.*.exe").Length > 0; }
        }

        #endregion
        #region Settings window

        /// <summary>
        /// The last tab and window bounds are stored as free text; this class neither builds nor
        /// checks their format.
        /// </summary>
        public static string LastSettingsTab { get { return GetString("LastSettingsTab", ""); } set { Set("LastSettingsTab", value); } }
        public static string LastSettingsBounds { get { return GetString("LastSettingsBounds", ""); } set { Set("LastSettingsBounds", value); } }
        public static int NoThanksToPromo { get { return GetInt("NoThanksToPromo", 0); } set { Set("NoThanksToPromo", value); } }
        public static string Win7Starter_CustomWallpaper { get { return GetString("Win7Starter_CustomWallpaper", ""); } set { Set("Win7Starter_CustomWallpaper", value); } }
        public static int Win7Starter_CustomWallpaperMode { get { return GetInt("Win7Starter_CustomWallpaperMode", 0); } set { Set("Win7Starter_CustomWallpaperMode", value); } }

        /// <summary>Records a tip or sent marker under the Tips key.</summary>
        public static void SetHelpTip(string Name, int Value)
        {
            // Tips live in a sibling key of Settings, not under it, so this writes through
            // SettingsHelp with its own path instead of Set.
            Utils.SettingsHelp.SaveCU(Constants.Registry.FencesMainKey + "\\Tips", Name, Value);
        }

        #endregion
        #region Appearance

        /// <summary>
        /// Color and TextColor default to opaque colors. The OnLight and OnDark variants default to
        /// FromArgb(0), an ARGB value whose alpha and channels are all zero.
        /// </summary>
        public static Color Color { get { return GetColor("Color", Color.Black); } set { Set("Color", value); } }
        public static Color ColorOnLight { get { return GetColor("ColorOnLight", Color.FromArgb(0)); } set { Set("ColorOnLight", value); } }
        public static Color ColorOnDark { get { return GetColor("ColorOnDark", Color.FromArgb(0)); } set { Set("ColorOnDark", value); } }
        public static Color TextColor { get { return GetColor("TextColor", Color.White); } set { Set("TextColor", value); } }
        public static Color TextColorOnLight { get { return GetColor("TextColorOnLight", Color.FromArgb(0)); } set { Set("TextColorOnLight", value); } }
        public static Color TextColorOnDark { get { return GetColor("TextColorOnDark", Color.FromArgb(0)); } set { Set("TextColorOnDark", value); } }

        // Visibility is stored as 0..255 and shown to callers as 0..1. The default is a multiple
        // of 1/255, so it reads back unchanged after a reset.
        private const int VisibilityIntDefault = 128;
        /// <summary>
        /// 128 / 255 gives about 0.502.
        /// </summary>
        public static double VisibilityDefault { get { return VisibilityIntDefault / 255.0; } }
        /// <summary>
        /// The setter scales and rounds. For example, 0.5 × 255 = 127.5, which Math.Round rounds to
        /// even as 128, so reading it back gives 128 / 255 ≈ 0.502 rather than exactly 0.5.
        /// </summary>
        public static double Visibility { get { return GetInt("Visibility", VisibilityIntDefault) / 255.0; } set { Set("Visibility", (int)Math.Round(value * 255)); } }
        /// <summary>
        /// These int forms default to 0, unlike Visibility's 128. The double forms below only
        /// rescale them.
        /// </summary>
        public static int VisibilityIntOnLight { get { return GetInt("VisibilityOnLight", 0); } set { Set("VisibilityOnLight", value); } }
        public static int VisibilityIntOnDark { get { return GetInt("VisibilityOnDark", 0); } set { Set("VisibilityOnDark", value); } }
        /// <summary>
        /// The setters go through the int properties, so only the rounded byte is stored; for
        /// example, 1.0 stores 255 and 0.25 stores 64.
        /// </summary>
        public static double VisibilityOnLight { get { return VisibilityIntOnLight / 255.0; } set { VisibilityIntOnLight = (int)Math.Round(value * 255); } }
        public static double VisibilityOnDark { get { return VisibilityIntOnDark / 255.0; } set { VisibilityIntOnDark = (int)Math.Round(value * 255); } }
        public static bool LightDarkSwitchingEnabled { get { return GetBool("LightDarkSwitchingEnabled", false); } set { Set("LightDarkSwitchingEnabled", value); } }

        public static string FontName { get { return GetString("FontName", "Segoe UI"); } set { Set("FontName", value); } }
        /// <summary>
        /// Stored as invariant text through GetDouble, with 18.0 when unset.
        /// </summary>
        public static double FontSize { get { return GetDouble("FontSize", 18.0); } set { Set("FontSize", value); } }
        public static int FontWeight { get { return GetInt("FontWeight", 400); } set { Set("FontWeight", value); } }
        public static int FontItalics { get { return GetInt("FontItalics", 0); } set { Set("FontItalics", value); } }

        /// <summary>When fence labels show: 0 never, 1 on mouseover, 2 always.</summary>
        public static int LabelMode { get { return GetInt("LabelMode", 0); } set { Set("LabelMode", value); } }
        public static int ScrollbarMode { get { return GetInt("ScrollbarMode", 0); } set { Set("ScrollbarMode", value); } }
        public static bool Outline { get { return GetBool("Outline", false); } set { Set("Outline", value); } }
        public static bool SquareEdges { get { return GetBool("SquareEdges", false); } set { Set("SquareEdges", value); } }
        public static bool FadeInOpacityOnMouseover { get { return GetBool("FadeInOpacityOnMouseover", false); } set { Set("FadeInOpacityOnMouseover", value); } }
        public static int UseTitlebarControls { get { return GetInt("UseTitlebarControls", 0); } set { Set("UseTitlebarControls", value); } }
        public static int IconAnimationDisabled { get { return GetInt("IconAnimationDisabled", 0); } set { Set("IconAnimationDisabled", value); } }
        /// <summary>
        /// A constant 10 that is not read from the registry. BackgroundBlurRadius itself reads 0
        /// when unset.
        /// </summary>
        public static int BackgroundBlurRadiusDefault { get { return 10; } }
        public static int BackgroundBlurRadius { get { return GetInt("BackgroundBlurRadius", 0); } set { Set("BackgroundBlurRadius", value); } }

        /// <summary>Bit set of the link kinds whose shortcut arrow is hidden.</summary>
        public static uint HideShortcutOverlays
        {
            // The unchecked casts keep all 32 bits. For example, a set with bit 31 on, 0x80000000,
            // is stored as int.MinValue and reads back as 0x80000000.
            get { return unchecked((uint)GetInt("HideShortcutOverlays", 0)); }
            set { Set("HideShortcutOverlays", unchecked((int)value)); }
        }

        /// <summary>
        /// One shared indexer object. Each index builds a fresh PerFenceSetting, so nothing is
        /// cached per fence, and two lookups for the same id read the same registry values.
        /// </summary>
        public static readonly PerFenceSettingsList PerFenceSettings = new PerFenceSettingsList();

        public class PerFenceSettingsList
        {
            /// <summary>
            /// Any int is accepted, negatives included; the id only becomes the value-name prefix.
            /// </summary>
            public PerFenceSetting this[int FenceID] { get { return new PerFenceSetting(FenceID); } }
        }

        /// <summary>
        /// The values of one fence in the Skinning key, named "&lt;id&gt;Color",
        /// "&lt;id&gt;TextColor", "&lt;id&gt;FontName" and so on.
        /// </summary>
        public class PerFenceSetting
        {
            /// <summary>
            /// The decimal text of the fence id, for example "12".
            /// </summary>
            private readonly string Prefix;

            public PerFenceSetting(int FenceID)
            {
                Prefix = FenceID.ToString();
            }

            /// <summary>
            /// Lists the value names stored for this fence. AnySet uses the list to tell whether
            /// any override exists, and Reset uses it to delete them.
            /// </summary>
            private List<string> ValueNames()
            {
                List<string> Names = new List<string>();
                using (RegistryKey Key = GetKey("Skinning", false))
                {
                    // A missing Skinning key means the fence has no overrides. The key is opened
                    // read-only here so that it is not created just to be read.
                    if (Key == null) return Names;
                    // "1Color" belongs to fence 1, "12Color" does not.
                    foreach (string Name in Key.GetValueNames())
                        if (Name.StartsWith(Prefix) && Name.Length > Prefix.Length && !char.IsDigit(Name[Prefix.Length]))
                            Names.Add(Name);
                }
                return Names;
            }

            // A value not set for the fence reads as the value of all fences.
            private const string SkinningKey = Constants.Registry.FencesMainKey + "\\Skinning";
            /// <summary>
            /// Value names are the prefix joined to the setting name, so fence 3's font name is
            /// "3FontName". Every getter passes the matching global Settings value as the default.
            /// </summary>
            private int LoadInt(string Name, int Default) { return Utils.SettingsHelp.LoadCU(SkinningKey, Prefix + Name, Default); }
            private string LoadString(string Name, string Default) { return Utils.SettingsHelp.LoadCU(SkinningKey, Prefix + Name, Default); }
            private void Save(string Name, int Value) { Utils.SettingsHelp.SaveCU(SkinningKey, Prefix + Name, Value); }
            private void Save(string Name, string Value) { Utils.SettingsHelp.SaveCU(SkinningKey, Prefix + Name, Value); }

            public Color Color { get { return Color.FromArgb(LoadInt("Color", Settings.Color.ToArgb())); } set { Save("Color", value.ToArgb()); } }
            public Color TextColor { get { return Color.FromArgb(LoadInt("TextColor", Settings.TextColor.ToArgb())); } set { Save("TextColor", value.ToArgb()); } }
            /// <summary>
            /// The fallback converts the global visibility back to its stored byte. With the global
            /// default of 128, 128 / 255 × 255 rounds to 128 again.
            /// </summary>
            public double Visibility { get { return LoadInt("Visibility", (int)Math.Round(Settings.Visibility * 255)) / 255.0; } set { Save("Visibility", (int)Math.Round(value * 255)); } }
            public string FontName { get { return LoadString("FontName", Settings.FontName); } set { Save("FontName", value); } }
            public double FontSize
            {
                // Same invariant-culture text form as the global FontSize, so both parse the same
                // way on any culture.
                get { return double.Parse(LoadString("FontSize", Settings.FontSize.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture); }
                set { Save("FontSize", value.ToString(CultureInfo.InvariantCulture)); }
            }
            public int FontWeight { get { return LoadInt("FontWeight", Settings.FontWeight); } set { Save("FontWeight", value); } }
            public int FontItalics { get { return LoadInt("FontItalics", Settings.FontItalics); } set { Save("FontItalics", value); } }

            /// <summary>
            /// True when at least one value carries this fence's prefix, whatever setting it
            /// belongs to.
            /// </summary>
            public bool AnySet { get { return ValueNames().Count > 0; } }

            public void Reset()
            {
                // The names are gathered before any writable open. With nothing to delete, the
                // method returns early and so avoids GetKey creating a Skinning key.
                List<string> Names = ValueNames();
                if (Names.Count == 0) return;
                // Passing false to DeleteValue means a name already gone raises no exception.
                using (RegistryKey Key = GetKey("Skinning", true))
                    foreach (string Name in Names)
                        Key.DeleteValue(Name, false);
            }
        }

        #endregion
        #region Quick-hide

        /// <summary>Values of QuickHideAutoShowWhenActive; 0 is off.</summary>
        public enum ShowFences
        {
            /// <summary>
            /// QuickHideAutoShowWhenActive stores these as plain ints, so a stored value outside 0
            /// to 2 reads back unchanged as an int.
            /// </summary>
            OnMouseActivity_Interval = 1,
            OnMouseActivity_Full = 2
        }

        public static bool QuickHideEnabled { get { return GetBool("QuickHideEnabled", false); } set { Set("QuickHideEnabled", value); } }
        public static bool QuickHideAutoShowOnBoot { get { return GetBool("QuickHideAutoShowOnBoot", false); } set { Set("QuickHideAutoShowOnBoot", value); } }
        /// <summary>Idle delay in milliseconds before the fences hide; 0 is off.</summary>
        public static int QuickHideAutoHideOnIdle { get { return GetInt("QuickHideAutoHideOnIdle", 0); } set { Set("QuickHideAutoHideOnIdle", value); } }
        public static int QuickHideAutoShowWhenActive { get { return GetInt("QuickHideAutoShowWhenActive", 0); } set { Set("QuickHideAutoShowWhenActive", value); } }

        #endregion
        #region Pages (swipe)

        public static readonly SwipeSettings Swipe = new SwipeSettings();

        public class SwipeSettings
        {
            /// <summary>
            /// These values live in the same Settings key as the rest, through the outer class's
            /// GetBool, GetInt and Set. The nested class only groups them under Settings.Swipe.
            /// </summary>
            public bool Swipe_Enabled { get { return GetBool("Swipe_Enabled", false); } set { Set("Swipe_Enabled", value); } }
            /// <summary>0 none, 1 regular, 2 regular with bounce.</summary>
            public int Swipe_AnimationStyle { get { return GetInt("Swipe_AnimationStyle", 1); } set { Set("Swipe_AnimationStyle", value); } }
            public bool Swipe_SwitchViaDragEdge { get { return GetBool("Swipe_SwitchViaDragEdge", false); } set { Set("Swipe_SwitchViaDragEdge", value); } }
            public bool Swipe_SwitchViaDualDrag { get { return GetBool("Swipe_SwitchViaDualDrag", false); } set { Set("Swipe_SwitchViaDualDrag", value); } }
            public bool Swipe_SwitchViaMiddleDrag { get { return GetBool("Swipe_SwitchViaMiddleDrag", false); } set { Set("Swipe_SwitchViaMiddleDrag", value); } }
            public bool Swipe_SwitchViaKeyboard { get { return GetBool("Swipe_SwitchViaKeyboard", false); } set { Set("Swipe_SwitchViaKeyboard", value); } }
            public bool Swipe_SwitchViaMouseWheel { get { return GetBool("Swipe_SwitchViaMouseWheel", false); } set { Set("Swipe_SwitchViaMouseWheel", value); } }
            public bool Swipe_SwitchViaTouch { get { return GetBool("Swipe_SwitchViaTouch", false); } set { Set("Swipe_SwitchViaTouch", value); } }
            public bool Swipe_ShowIconsOnInitate { get { return GetBool("Swipe_ShowIconsOnInitate", false); } set { Set("Swipe_ShowIconsOnInitate", value); } }
            /// <summary>Number of pages; 1 means unlimited.</summary>
            public int Swipe_DesktopCount { get { return GetInt("Swipe_DesktopCount", 1); } set { Set("Swipe_DesktopCount", value); } }
        }

        #endregion
        #region Snapshots, snapping and resolutions

        public static bool AutoTakeSnapshots { get { return GetBool("AutoTakeSnapshots", false); } set { Set("AutoTakeSnapshots", value); } }
        public static int LastDailyScreenshot { get { return GetInt("LastDailyScreenshot", 0); } set { Set("LastDailyScreenshot", value); } }
        public static int LastDailyScreenshotDate { get { return GetInt("LastDailyScreenshotDate", 0); } set { Set("LastDailyScreenshotDate", value); } }
        /// <summary>Where the host saves its render while SNAPSHOT_SAVE runs; "" otherwise.</summary>
        public static string SnapshotImageOutput { get { return GetString("SnapshotImageOutput", ""); } set { Set("SnapshotImageOutput", value); } }

        public static bool SnapLineUpFences { get { return GetBool("SnapLineUpFences", false); } set { Set("SnapLineUpFences", value); } }
        public static bool SnapToDiscreteSizes { get { return GetBool("SnapToDiscreteSizes", false); } set { Set("SnapToDiscreteSizes", value); } }
        /// <summary>Spacing in pixels; -1 is off.</summary>
        public static int SnapPadding { get { return GetInt("SnapPadding", -1); } set { Set("SnapPadding", value); } }
        public static bool IsFlickingEnabled { get { return GetBool("IsFlickingEnabled", false); } set { Set("IsFlickingEnabled", value); } }
        /// <summary>
        /// Reads 100 when unset.
        /// </summary>
        public static int FlickSensitivity { get { return GetInt("FlickSensitivity", 100); } set { Set("FlickSensitivity", value); } }

        public static bool AdjustGroupsForResolution { get { return GetBool("AdjustGroupsForResolution", false); } set { Set("AdjustGroupsForResolution", value); } }
        public static bool AdjustGroupsForResolution_FollowPrimary { get { return GetBool("AdjustGroupsForResolution_FollowPrimary", false); } set { Set("AdjustGroupsForResolution_FollowPrimary", value); } }
        public static bool StoreGroupDataPerResolution { get { return GetBool("StoreGroupDataPerResolution", false); } set { Set("StoreGroupDataPerResolution", value); } }
        /// <summary>
        /// Free text; "" until something stores a monitor.
        /// </summary>
        public static string PrimaryMonitorLast { get { return GetString("PrimaryMonitorLast", ""); } set { Set("PrimaryMonitorLast", value); } }
        // Not named "Resolution...": resetting the stored resolutions deletes every value with
        // that prefix.
        public static string ResolutionLastFingerprint { get { return GetString("LastResolutionFingerprint", ""); } set { Set("LastResolutionFingerprint", value); } }

        /// <summary>Stores the values of one resolution under Name ("Resolution&lt;fingerprint&gt;").</summary>
        public static void ResolutionSetting_Set(string Name, string[] Values)
        {
            // Stored under the full value name the caller built, in the Settings key.
            // ResolutionSetting_Get reads the same name back.
            Utils.SettingsHelp.SaveCU(SettingsKey, Name, Values);
        }

        /// <summary>The values stored under Name; empty when none are.</summary>
        public static string[] ResolutionSetting_Get(string Name)
        {
            // Mono reads an empty string in a stored array back as null.
            return Array.ConvertAll(Utils.SettingsHelp.LoadCU(SettingsKey, Name, new string[0]), Value => Value ?? "");
        }

        #endregion
        #region OEM

        public static string OEM_THEME { get { return GetString("OEM_THEME", ""); } set { Set("OEM_THEME", value); } }
        public static bool RespondedToOPK { get { return GetBool("RespondedToOPK", false); } set { Set("RespondedToOPK", value); } }
        public static bool OEMEditLayoutMode { get { return GetBool("OEMEditLayoutMode", false); } set { Set("OEMEditLayoutMode", value); } }
        public static bool OEMDeleteLeftoverIcons { get { return GetBool("OEMDeleteLeftoverIcons", false); } set { Set("OEMDeleteLeftoverIcons", value); } }
        /// <summary>
        /// Reads -1 when unset, like DefaultFence.
        /// </summary>
        public static int OEMLayoutDefaultFence { get { return GetInt("OEMLayoutDefaultFence", -1); } set { Set("OEMLayoutDefaultFence", value); } }
        public static bool IgnoreDefaultFenceInLayout { get { return GetBool("IgnoreDefaultFenceInLayout", false); } set { Set("IgnoreDefaultFenceInLayout", value); } }

        /// <summary>
        /// Days until the OEM screen is shown again: 0 never, 1 at the next logon, 5 in five days.
        /// </summary>
        public static void SetDelayedRelaunchRegkey(int Days)
        {
            // Zero deletes the value rather than storing 0, so an absent value and "never" read
            // the same to whatever checks it.
            if (Days == 0)
                Utils.SettingsHelp.DeleteValueCU(SettingsKey, "DelayedRelaunch");
            else
                Set("DelayedRelaunch", Days);
        }

        /// <summary>The OEM definition GUID recorded for a desktop link; "" when none is.</summary>
        public static string OEMIconGuid_Get(string LinkPath)
        {
            // The value names in OEMIconGuids are the link paths themselves, so each path holds
            // exactly one GUID and a later Set replaces it.
            return Utils.SettingsHelp.LoadCU(Constants.Registry.FencesMainKey + "\\OEMIconGuids", LinkPath, "");
        }

        public static void OEMIconGuid_Set(string LinkPath, string Guid)
        {
            Utils.SettingsHelp.SaveCU(Constants.Registry.FencesMainKey + "\\OEMIconGuids", LinkPath, Guid);
        }

        #endregion
        #region Telemetry and logging

        // These two sit in the main key, where Telemetry.Reset deletes them.
        public static bool OptOutTrialTelemetry
        {
            get { return Utils.SettingsHelp.LoadCU(Constants.Registry.FencesMainKey, "OptOutTrialTelemetry", false); }
            set { Utils.SettingsHelp.SaveCU(Constants.Registry.FencesMainKey, "OptOutTrialTelemetry", value); }
        }
        public static int ReportState
        {
            get { return Utils.SettingsHelp.LoadCU(Constants.Registry.FencesMainKey, "ReportState", 0); }
            set { Utils.SettingsHelp.SaveCU(Constants.Registry.FencesMainKey, "ReportState", value); }
        }
        /// <summary>
        /// The install id, bucket and last remote-config text read "" or 0 until written.
        /// </summary>
        public static string InstallGUID { get { return GetString("InstallGUID", ""); } set { Set("InstallGUID", value); } }
        public static int InstallBucket { get { return GetInt("InstallBucket", 0); } set { Set("InstallBucket", value); } }
        public static string LastRemoteConfig { get { return GetString("LastRemoteConfig", ""); } set { Set("LastRemoteConfig", value); } }
        /// <summary>
        /// A timestamp never written reads as DateTime.MinValue, so the time elapsed since then is
        /// very large.
        /// </summary>
        public static DateTime LastPulse { get { return GetDate("LastPulse"); } set { Set("LastPulse", value); } }
        public static DateTime LastRegMark { get { return GetDate("LastRegMark"); } set { Set("LastRegMark", value); } }
        /// <summary>Analytics address the beacon posts "collect" and "batch" to.</summary>
        public static string TelemetryEndpoint { get { return GetString("TelemetryEndpoint", "http://127.0.0.1/"); } set { Set("TelemetryEndpoint", value); } }
        /// <summary>Address of the remote configuration text that Program.UpdateRemoteConfig reads.</summary>
        public static string RemoteConfigEndpoint { get { return GetString("RemoteConfigEndpoint", "http://127.0.0.1/remoteconfig"); } set { Set("RemoteConfigEndpoint", value); } }
        public static string LastDebugHeader { get { return GetString("LastDebugHeader", ""); } set { Set("LastDebugHeader", value); } }

        #endregion
        #region Desktop host

        public static IntPtr FencesNotifierWindow
        {
            // Looked up by window class on every access and never cached, so a restarted host is
            // found again. The result is zero when no host runs, which IsCurrentlyLoaded tests.
            get { return Win32.FindWindow("FencesNotifierWindow", null); }
        }

        public static IntPtr GetDesktopProgmanWindow()
        {
            return Win32.FindWindow("Progman", null);
        }

        /// <summary>
        /// The shell's desktop list view, under Progman or, once the shell has split the
        /// wallpaper off, under one of the WorkerW windows. Zero when there is none.
        /// </summary>
        public static IntPtr GetDesktopListViewWindow()
        {
            // This tries Progman first. If that has no SHELLDLL_DefView, the loop walks the
            // top-level WorkerW windows in turn, each search starting after the previous one,
            // until one holds a DefView or none remain.
            IntPtr DefView = Win32.FindWindowEx_NoName(GetDesktopProgmanWindow(), IntPtr.Zero, "SHELLDLL_DefView", IntPtr.Zero);
            for (IntPtr WorkerW = IntPtr.Zero; DefView == IntPtr.Zero; )
            {
                WorkerW = Win32.FindWindowEx_NoName(IntPtr.Zero, WorkerW, "WorkerW", IntPtr.Zero);
                if (WorkerW == IntPtr.Zero) return IntPtr.Zero;
                DefView = Win32.FindWindowEx_NoName(WorkerW, IntPtr.Zero, "SHELLDLL_DefView", IntPtr.Zero);
            }
            // The list view is the SysListView32 child of whichever DefView was found; it can
            // still be zero.
            return Win32.FindWindowEx_NoName(DefView, IntPtr.Zero, "SysListView32", IntPtr.Zero);
        }

        private static void SendToHost(Win32.NotifierMessage Message, bool Flag)
        {
            // SendMessage returns only after the host's window procedure has handled the message,
            // so callers can rely on ordering after their own registry writes. Flag travels in
            // wParam as 1 or 0.
            Win32.SendMessage(FencesNotifierWindow, (uint)Message, (IntPtr)(Flag ? 1 : 0), IntPtr.Zero);
        }

        private static void PostToHost(Win32.NotifierMessage Message)
        {
            // PostMessage queues the message and returns at once with both parameters zero, so the
            // posted forms always carry a flag of 0.
            Win32.PostMessage(FencesNotifierWindow, (uint)Message, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>The host re-reads the settings.</summary>
        public static void UpdateDesktop() { SendToHost(Win32.NotifierMessage.UPDATE_DESKTOP, false); }
        public static void UpdateDesktop_Post() { PostToHost(Win32.NotifierMessage.UPDATE_DESKTOP); }

        /// <summary>
        /// The host reloads groups and icons. With SaveFirst it first writes its current state;
        /// callers that have just written the registry themselves pass false.
        /// </summary>
        public static void UpdateDesktop_FullReload(bool SaveFirst = true) { SendToHost(Win32.NotifierMessage.UPDATE_DESKTOP_FULLRELOAD, SaveFirst); }
        /// <summary>
        /// The posted forms do not wait for the host. Unlike UpdateDesktop_FullReload, this one
        /// cannot ask for SaveFirst, because it always sends zero.
        /// </summary>
        public static void UpdateDesktop_FullReload_Post() { PostToHost(Win32.NotifierMessage.UPDATE_DESKTOP_FULLRELOAD); }
        /// <summary>
        /// Like every sent form, this blocks the calling thread until the host's window has
        /// processed the message.
        /// </summary>
        public static void UpdateDesktop_ReloadRules() { SendToHost(Win32.NotifierMessage.UPDATE_DESKTOP_RELOADRULES, false); }
        public static void UpdateDesktop_SaveAllIcons() { SendToHost(Win32.NotifierMessage.UPDATE_DESKTOP_SAVEALLICONS, false); }
        public static void RedrawDesktop() { SendToHost(Win32.NotifierMessage.REDRAW_DESKTOP, false); }
        public static void F5Desktop() { SendToHost(Win32.NotifierMessage.F5_DESKTOP, false); }

        /// <summary>Shows the icons that quick-hide has hidden; Temporary when only for a snapshot.</summary>
        public static void TurnOffHiding(bool Temporary) { SendToHost(Win32.NotifierMessage.TURN_OFF_HIDING, Temporary); }

        /// <summary>Shows (true) or hides (false) the fences regardless of the idle timer.</summary>
        public static void ForceQuickhideHideOrShow(bool Show) { SendToHost(Win32.NotifierMessage.FORCE_QUICKHIDE_HIDE_OR_SHOW, Show); }

        /// <summary>The host stops and resumes writing the shared log while this process rewrites it.</summary>
        public static void Server_DisableLogging() { SendToHost(Win32.NotifierMessage.SERVER_DISABLE_LOGGING, false); }
        /// <summary>
        /// Pairs with Server_DisableLogging. The host resumes writing the shared log only after
        /// this is sent, so it must follow every disable, including after a failed rewrite.
        /// </summary>
        public static void Server_EnableLogging() { SendToHost(Win32.NotifierMessage.SERVER_ENABLE_LOGGING, false); }

        #endregion
    }
}
