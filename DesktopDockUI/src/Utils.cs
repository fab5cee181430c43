/*
 * Gathers static helpers the program shares: reading INI settings through the Win32 profile API,
 * checking the running Windows version and edition, one-shot UI timers, file hashing and shortcut
 * creation, plus a nested registry helper. Every INI reader is built on one string reader, and
 * each typed reader turns a blank or unparsable value into the caller's default. The registry
 * helper sends every typed CU and LM overload through one GetKey, Save, Load or delete method
 * against the current-user or local-machine hive. It stores bools as DWORD 1 or 0 and int arrays
 * as binary blobs of four bytes per item. No state is kept between calls, and each registry
 * operation opens and disposes its own key.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;


namespace DesktopDockUI
{
    public class Utils
    {

        /// <summary>
        /// With no CharSet given, strings are marshalled as ANSI, so paths and values pass through
        /// the system code page.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(String section, String key, String def, StringBuilder retVal, int size, String filePath);

        public static string Ini_GetString(string IniPath, string Section, string Key, string defaultValue)
        {
            // The API writes at most 4999 characters plus a terminator into this buffer, so longer
            // values come back cut short. Its returned count is ignored, and a missing file,
            // section or key yields defaultValue.
            StringBuilder temp = new StringBuilder(5000);
            GetPrivateProfileString(Section, Key, defaultValue, temp, 5000, IniPath);
            return temp.ToString();
        }

        public static Color Ini_GetHexColor(string IniPath, string Section, string Key, Color defaultValue)
        {
            Color outValue = defaultValue;
            string tmpValue = Ini_GetString(IniPath, Section, Key, "");
            // The Trim only feeds this blank test, so a value with surrounding spaces still
            // reaches the hex parse below, fails there and falls back to the default.
            if (tmpValue.Trim() == "") return defaultValue;
            try
            {
                // The text is read as bare hex in ARGB order with no prefix: "FF0000FF" gives
                // alpha 255 and blue 255, while "FF0000" parses as 0x00FF0000, a fully transparent
                // red. A prefix, a space or more than eight digits throws and is swallowed, so
                // defaultValue is kept.
                outValue = Color.FromArgb(int.Parse(tmpValue, System.Globalization.NumberStyles.AllowHexSpecifier));
            }
            catch { }
            return outValue;
        }

        public static Int32 Ini_GetInt(string IniPath, string Section, string Key, int defaultValue)
        {
            Int32 outValue = defaultValue;
            string tmpValue = Ini_GetString(IniPath, Section, Key, "");
            if (tmpValue.Trim() == "") return defaultValue;
            // TryParse accepts surrounding spaces and a sign, so " -12" gives -12, while "abc" or
            // "0x10" gives defaultValue.
            if (!Int32.TryParse(tmpValue, out outValue)) outValue = defaultValue;
            return outValue;
        }

        public static bool IsVista()
        {
            OperatingSystem os = Environment.OSVersion;

            // Any NT version with major 6 or above counts, so this is also true on every later
            // release.
            if ((os.Platform == PlatformID.Win32NT) && (os.Version.Major >= 6)) return true;
            return false;
        }
        public static bool IsWin7()
        {
            OperatingSystem os = Environment.OSVersion;
            // Version comparison includes the build number, so 6.1.7601 passes and 6.0.6002 fails.
            if ((os.Platform == PlatformID.Win32NT) && (os.Version >= new Version(6, 1))) return true;
            return false;
        }
        public static bool IsWin8()
        {
            OperatingSystem os = Environment.OSVersion;
            if ((os.Platform == PlatformID.Win32NT) && (os.Version >= new Version(6, 2))) return true;
            return false;
        }
        /// <summary>
        /// Newer than Windows 8: 6.3 and up.
        /// </summary>
        public static bool IsWinNext()
        {
            OperatingSystem os = Environment.OSVersion;
            if ((os.Platform == PlatformID.Win32NT) && (os.Version >= new Version(6, 3))) return true;
            return false;
        }
        public static bool IsWin10()
        {
            OperatingSystem os = Environment.OSVersion;
            if ((os.Platform == PlatformID.Win32NT) && (os.Version.Major >= 10)) return true;
            return false;
        }

        /// <summary>
        /// A Business or Enterprise edition, as GetProductInfo (Vista and later) names it.
        /// </summary>
        public static bool IsWinBusinessOrEnterprise
        {
            get
            {
                // Editions before major version 6 are reported as false without asking for the
                // product type.
                if (!IsVista()) return false;
                string Edition = Telemetry.GetProductTypeString_TrimTheCrap();
                // The prefix match is case-sensitive and culture-sensitive, so only strings that
                // start with these upper-case words match.
                return Edition.StartsWith("BUSINESS") || Edition.StartsWith("ENTERPRISE");
            }
        }

        public static bool Is64BitMode()
        {
            // This reflects the process, not the OS: a 32-bit process on 64-bit Windows returns
            // false.
            return IntPtr.Size == 8;
        }

        /// <summary>
        /// True while the skinning program has set the atom that asks Fences to turn off the
        /// features it can't draw with.
        /// </summary>
        public static bool DisableFeaturesForWB()
        {
            // A zero result is read as the atom being absent.
            return Program.GlobalFindAtom("WBDetected_DowngradeFences") != 0;
        }

        /// <summary>
        /// Runs the handler once, on the UI thread, after the given milliseconds.
        /// </summary>
        public static void QuickTimer(int Milliseconds, EventHandler Handler)
        {
            // A Windows Forms timer ticks through the calling thread's message loop, so the caller
            // needs one. The interval must be at least 1, or the setter throws.
            Timer t = new Timer();
            t.Interval = Milliseconds;
            t.Tick += delegate(object sender, EventArgs e)
            {
                // Stopping and disposing before the handler runs means it fires once, even if the
                // handler is slow or throws. The sender it receives is the disposed timer.
                t.Stop();
                t.Dispose();
                Handler(sender, e);
            };
            t.Start();
        }

        public static void QuickTimer(int Milliseconds, MethodInvoker Method)
        {
            // Wraps the parameterless method so that both overloads share one timer path.
            QuickTimer(Milliseconds, delegate(object sender, EventArgs e) { Method(); });
        }

        /// <summary>
        /// Lower-case hex MD5 of the file's contents, or null when it can't be read.
        /// </summary>
        public static string GenerateFileMD5(string FilePath)
        {
            try
            {
                using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
                using (System.IO.FileStream stream = System.IO.File.OpenRead(FilePath))
                    return BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", "").ToLower();
            }
            catch { }
            return null;
        }

        public static bool CreateLinkBasic(string LinkPath, string TargetPath, string TargetWorkingPath, string TargetArguments, string IconPath)
        {
            // Passes every argument through unchanged and returns the helper's result.
            return Helpers.Shell.Links.ShellLinks.CreateLinkBasic(LinkPath, TargetPath, TargetWorkingPath, TargetArguments, IconPath);
        }

        /// <summary>
        /// A list or combo box entry that shows Text and carries Data.
        /// </summary>
        public class ComboBoxItem<T>
        {
            public string Text;
            public T Data;

            public ComboBoxItem(string Text, T Data)
            {
                this.Text = Text;
                this.Data = Data;
            }

            public override string ToString()
            {
                // List and combo controls draw an item with ToString when no DisplayMember is set,
                // so Text is what the user sees.
                return Text;
            }
        }

        public static bool IsXP()
        {
            OperatingSystem os = Environment.OSVersion;
            if ((os.Platform == PlatformID.Win32NT) && (os.Version.Major == 5) && (os.Version.Minor == 1)) return true;
            return false;
        }
        /// <summary>
        /// A helper class for working with the Windows Registry
        /// </summary>
        public static class SettingsHelp
        {
            /// <summary>
            /// Gets a key based off a base key to either read or read/write from
            /// </summary>
            /// <param name="BaseKey">The predefined key to base off of</param>
            /// <param name="SubKey">The path to the key</param>
            /// <param name="CreateIfMissing">Create the key if it doesnt exist</param>
            /// <param name="WriteAccessNeeded">Do you need write access to this key? true for read/write, false for read only</param>
            /// <returns>The handle to the requested registry key</returns>
            public static RegistryKey GetKey(RegistryKey BaseKey, string SubKey, bool CreateIfMissing, bool WriteAccessNeeded)
            {
                // A null SubKey throws here, and a blank one returns null with no registry access.
                SubKey = SubKey.Trim();
                if (SubKey.Length == 0) return null;
                // Only one trailing backslash is removed, so "a\\" with two becomes "a\".
                if (SubKey.EndsWith("\\")) SubKey = SubKey.Substring(0, SubKey.Length - 1);

                // CreateSubKey opens the key if it exists and creates the whole path if not. The
                // caller owns the returned key and must dispose it.
                if (CreateIfMissing)
                    return BaseKey.CreateSubKey(SubKey, WriteAccessNeeded ? RegistryKeyPermissionCheck.ReadWriteSubTree : RegistryKeyPermissionCheck.ReadSubTree);

                // OpenSubKey returns null for a missing path, which every caller below checks
                // before use.
                return BaseKey.OpenSubKey(SubKey, WriteAccessNeeded ? RegistryKeyPermissionCheck.ReadWriteSubTree : RegistryKeyPermissionCheck.Default);
            }

            private static void DeleteValue(string SubKey, string ValueName, RegistryKey BaseKey)
            {
                // Write access is requested without creating the key, so a missing path returns
                // quietly, and the false flag makes a missing value a no-op too.
                using (RegistryKey k = GetKey(BaseKey, SubKey, false, true))
                {
                    if (k == null) return;

                    k.DeleteValue(ValueName, false);
                }
            }

            public static void DeleteValueCU(string SubKey, string ValueName) { DeleteValue(SubKey, ValueName, Microsoft.Win32.Registry.CurrentUser); }
            public static void DeleteValueLM(string SubKey, string ValueName) { DeleteValue(SubKey, ValueName, Microsoft.Win32.Registry.LocalMachine); }

            public static void DeleteKey(string SubKey, string KeyName, RegistryKey BaseKey)
            {
                if (KeyName.Length == 0) return;

                using (RegistryKey k = GetKey(BaseKey, SubKey, false, true))
                {
                    if (k == null) return;

                    // False makes a missing KeyName a no-op, as DeleteValue does.
                    k.DeleteSubKeyTree(KeyName, false);
                }
            }

            public static void DeleteKeyCU(string SubKey, string KeyName) { DeleteKey(SubKey, KeyName, Microsoft.Win32.Registry.CurrentUser); }
            public static void DeleteKeyLM(string SubKey, string KeyName) { DeleteKey(SubKey, KeyName, Microsoft.Win32.Registry.LocalMachine); }

            public static void Save(string SubKey, string ValueName, object Value, RegistryKey BaseKey)
            {
                // The path is created on demand, so a save never finds it missing; only a blank
                // SubKey makes k null.
                using (RegistryKey k = GetKey(BaseKey, SubKey, true, true))
                {
                    if (k == null) return;

                    // SetValue picks the registry kind from the runtime type: string becomes
                    // REG_SZ, string[] REG_MULTI_SZ, byte[] REG_BINARY and int REG_DWORD.
                    k.SetValue(ValueName, Value);
                }
            }

            public static void SaveCU(string SubKey, string ValueName, string Value) { Save(SubKey, ValueName, Value, Microsoft.Win32.Registry.CurrentUser); }
            public static void SaveLM(string SubKey, string ValueName, string Value) { Save(SubKey, ValueName, Value, Microsoft.Win32.Registry.LocalMachine); }

            public static void SaveCU(string SubKey, string ValueName, string[] Value) { Save(SubKey, ValueName, Value, Microsoft.Win32.Registry.CurrentUser); }
            public static void SaveLM(string SubKey, string ValueName, string[] Value) { Save(SubKey, ValueName, Value, Microsoft.Win32.Registry.LocalMachine); }

            public static void SaveCU(string SubKey, string ValueName, byte[] Value) { Save(SubKey, ValueName, Value, Microsoft.Win32.Registry.CurrentUser); }
            public static void SaveCU(string SubKey, string ValueName, int[] Value) { Save(SubKey, ValueName, IntArrayToByteArray(Value), Microsoft.Win32.Registry.CurrentUser); }
            public static void SaveLM(string SubKey, string ValueName, int[] Value) { Save(SubKey, ValueName, IntArrayToByteArray(Value), Microsoft.Win32.Registry.LocalMachine); }
            public static void SaveLM(string SubKey, string ValueName, byte[] Value) { Save(SubKey, ValueName, Value, Microsoft.Win32.Registry.LocalMachine); }

            public static void SaveCU(string SubKey, string ValueName, int Value) { Save(SubKey, ValueName, Value, Microsoft.Win32.Registry.CurrentUser); }
            public static void SaveLM(string SubKey, string ValueName, int Value) { Save(SubKey, ValueName, Value, Microsoft.Win32.Registry.LocalMachine); }

            /// <summary>
            /// Bools are written as DWORD 1 or 0, which the bool loaders below expect.
            /// </summary>
            public static void SaveCU(string SubKey, string ValueName, bool Value) { Save(SubKey, ValueName, Value ? 1 : 0, Microsoft.Win32.Registry.CurrentUser); }
            public static void SaveLM(string SubKey, string ValueName, bool Value) { Save(SubKey, ValueName, Value ? 1 : 0, Microsoft.Win32.Registry.LocalMachine); }

            public static object Load(string SubKey, string ValueName, object DefaultValue, RegistryKey BaseKey)
            {
                // Opened read-only and never created, so a missing key returns DefaultValue rather
                // than adding an empty key.
                using (RegistryKey k = GetKey(BaseKey, SubKey, false, false))
                {
                    if (k == null) return DefaultValue;

                    // A missing value also yields DefaultValue, so callers get the default in both
                    // cases.
                    return k.GetValue(ValueName, DefaultValue);
                }
            }

            public static string LoadCU(string SubKey, string ValueName, string DefaultValue) { return (string)Load(SubKey, ValueName, DefaultValue, Microsoft.Win32.Registry.CurrentUser); }
            public static string LoadLM(string SubKey, string ValueName, string DefaultValue) { return (string)Load(SubKey, ValueName, DefaultValue, Microsoft.Win32.Registry.LocalMachine); }

            public static string[] LoadCU(string SubKey, string ValueName, string[] DefaultValue) { return (string[])Load(SubKey, ValueName, DefaultValue, Microsoft.Win32.Registry.CurrentUser); }
            public static string[] LoadLM(string SubKey, string ValueName, string[] DefaultValue) { return (string[])Load(SubKey, ValueName, DefaultValue, Microsoft.Win32.Registry.LocalMachine); }

            public static byte[] LoadCU(string SubKey, string ValueName, byte[] DefaultValue) { return (byte[])Load(SubKey, ValueName, DefaultValue, Microsoft.Win32.Registry.CurrentUser); }
            public static byte[] LoadLM(string SubKey, string ValueName, byte[] DefaultValue) { return (byte[])Load(SubKey, ValueName, DefaultValue, Microsoft.Win32.Registry.LocalMachine); }

            /// <summary>
            /// The default is converted to bytes first, so stored and default data both pass
            /// through ByteArrayToIntArray. A null default throws in that conversion.
            /// </summary>
            public static int[] LoadCU(string SubKey, string ValueName, int[] DefaultValue) { return ByteArrayToIntArray((byte[])Load(SubKey, ValueName, IntArrayToByteArray(DefaultValue), Microsoft.Win32.Registry.CurrentUser)); }
            public static int[] LoadLM(string SubKey, string ValueName, int[] DefaultValue) { return ByteArrayToIntArray((byte[])Load(SubKey, ValueName, IntArrayToByteArray(DefaultValue), Microsoft.Win32.Registry.LocalMachine)); }

            /// <summary>
            /// The cast expects a DWORD, which GetValue returns as an int, so a value of another
            /// kind throws InvalidCastException.
            /// </summary>
            public static int LoadCU(string SubKey, string ValueName, int DefaultValue) { return (int)Load(SubKey, ValueName, DefaultValue, Microsoft.Win32.Registry.CurrentUser); }
            public static int LoadLM(string SubKey, string ValueName, int DefaultValue) { return (int)Load(SubKey, ValueName, DefaultValue, Microsoft.Win32.Registry.LocalMachine); }

            /// <summary>
            /// Only a stored 1 reads as true: 0, 2 or any other DWORD reads as false.
            /// </summary>
            public static bool LoadCU(string SubKey, string ValueName, bool DefaultValue) { return 1 == (int)Load(SubKey, ValueName, DefaultValue ? 1 : 0, Microsoft.Win32.Registry.CurrentUser); }
            public static bool LoadLM(string SubKey, string ValueName, bool DefaultValue) { return 1 == (int)Load(SubKey, ValueName, DefaultValue ? 1 : 0, Microsoft.Win32.Registry.LocalMachine); }

            private static byte[] IntArrayToByteArray(int[] ArrayConvert)
            {
                // Each int takes four bytes in machine order, so {1, 256} becomes the bytes 01 00
                // 00 00 00 01 00 00 on little-endian Windows.
                var nLength = ArrayConvert.Length * 4;
                var MyByteArray = new byte[nLength];
                Buffer.BlockCopy(ArrayConvert, 0, MyByteArray, 0, nLength);
                return MyByteArray;
            }

            private static int[] ByteArrayToIntArray(byte[] ArrayConvert)
            {
                var nLength = ArrayConvert.Length;
                // The byte count must be a multiple of four: 8 bytes give 2 ints, while 6 bytes
                // leave a 1-int target too small for the copy, and BlockCopy throws.
                var MyIntArray = new int[nLength / 4];
                Buffer.BlockCopy(ArrayConvert, 0, MyIntArray, 0, nLength);
                return MyIntArray;
            }
        }
    }
}
