/*
 * Calls the GetWL and GetWLA exports of a native library, picking the 64-bit or 32-bit DLL through
 * Program.Is64BitMode and turning any failure into an empty string or false. The nested Clearwater
 * class uses these answers to decide whether its mode is enabled and activated. When enabled, it
 * supplies its own app names, keeps a registry edge-lock value, mirrors desktop .lnk shortcuts
 * into a separate folder, and registers a URL scheme. ClearwaterSettings reads and writes
 * fence-count limits in the registry and clamps them to fixed minimums.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Windows.Forms;

namespace DesktopDockUI
{
    internal class WL
    {
        [DllImport("DesktopDock64.dll", EntryPoint = "GetWL", CharSet = CharSet.Unicode)]
        static extern bool GetWL64(int test, System.Text.StringBuilder mode);
        [DllImport("DesktopDock.dll", EntryPoint = "GetWL", CharSet = CharSet.Unicode)]
        static extern bool GetWL32(int test, System.Text.StringBuilder mode);
        [DllImport("DesktopDock64.dll", EntryPoint = "GetWLA", CharSet = CharSet.Unicode)]
        static extern bool GetWLA64(int test);
        [DllImport("DesktopDock.dll", EntryPoint = "GetWLA", CharSet = CharSet.Unicode)]
        static extern bool GetWLA32(int test);
        internal static string GetWL(int value)
        {
            // The native call writes into a 1024-character buffer. Its bool return value is
            // ignored, so the result is whatever text is in the buffer, which is empty if the call
            // wrote nothing or threw.
            StringBuilder output = new StringBuilder(1024);
            try
            {
                if (Program.Is64BitMode())
                    GetWL64(value, output);
                else
                    GetWL32(value, output);
            }
            catch { }
            return output.ToString();
        }
        internal static bool GetWLA(int value)
        {
            // Stays false if the DLL or entry point cannot be loaded or the call throws.
            bool ret = false;
            try
            {
                if (Program.Is64BitMode())
                    ret = GetWLA64(value);
                else
                    ret = GetWLA32(value);
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// These names fall back to fixed strings when Clearwater mode is off.
        /// </summary>
        public static string AppName
        {
            get
            {
                if (Clearwater.IsEnabled) return Clearwater.AppName;
                return "Fences";
            }
        }

        public static string AppNameShort
        {
            get
            {
                if (Clearwater.IsEnabled) return Clearwater.AppNameShort;
                return "Fences";
            }
        }

        public static bool IsEnabled
        {
            get
            {
                return Clearwater.IsEnabled;
            }
        }

        public static bool IsActivated
        {
            get
            {
                return Clearwater.IsActivated;
            }
        }

        internal class Clearwater
        {
            /// <summary>
            /// Held as an object so that null can mean "not yet queried". The native lookup runs on
            /// the first read, and its boxed bool is reused after that.
            /// </summary>
            private static object _IsEnabled;
            public static bool IsEnabled
            {
                get
                {
                    if (_IsEnabled == null)
                    {
                        var ret = WL.GetWL(14612);
                        // Enabled only when the native string is exactly "Clearwater". An empty
                        // result from a failed call gives false.
                        _IsEnabled = (string.IsNullOrEmpty(ret) == false && ret == "Clearwater");
                    }
                    return (bool)_IsEnabled;
                }
            }

            public static readonly string AppName = Localization.NSLocalizedString("Fences® for Torritix Canvas");
            public static readonly string AppNameShort = "FencesTorritixCanvas";
            /// <summary>
            /// Always false when the mode is off. Otherwise it returns the native yes/no answer for
            /// the same value that the enabled check uses.
            /// </summary>
            public static bool IsActivated
            {
                get
                {
                    if (IsEnabled == false) return false;
                    int value = 14612;
                    return WL.GetWLA(value);
                }
            }
            /// <summary>
            /// Always false when the mode is off. Otherwise it returns the native yes/no answer for
            /// this value.
            /// </summary>
            public static bool IsClearwaterDeviceAttached
            {
                get
                {
                    if (IsEnabled == false) return false;
                    int value = 94109;
                    return WL.GetWLA(value);
                }
            }

            #region Default Edges Locked

            /// <summary>
            /// Writes a default of 0 only when no value is stored. The -1 passed as the load
            /// default serves as the not-found marker, so an existing value such as 1 is left
            /// untouched. A read that throws also leaves -1, so a write is attempted then too, and
            /// write errors are ignored.
            /// </summary>
            public static void SetDefaultEdgesLocked()
            {
                var val = -1;
                try
                {
                    val = Utils.SettingsHelp.LoadLM("SOFTWARE\\Torritix\\Canvas", "EdgesLocked", val);
                }
                catch { }
                if (val == -1)
                {
                    // Value does not currently exist, set the default value
                    try
                    {
                        val = 0;
                        Utils.SettingsHelp.SaveLM("SOFTWARE\\Torritix\\Canvas", "EdgesLocked", val);
                    }
                    catch { }
                }
            }

            /// <summary>
            /// True only for a stored value above 0. A missing value or a failed read leaves -1,
            /// which gives false.
            /// </summary>
            public static bool EdgedLocked
            {
                get
                {
                    var val = -1;
                    try
                    {
                        val = Utils.SettingsHelp.LoadLM("SOFTWARE\\Torritix\\Canvas", "EdgesLocked", val);
                    }
                    catch { }
                    return (val > 0);
                }
            }

            #endregion

            #region ShortcutSync

            /// <summary>
            /// Does nothing when the mode is off, and gives up with a log entry if the target
            /// folder cannot be created. Otherwise it syncs the desktop once, starts a watcher, and
            /// then blocks in Application.Run. That message loop has no form and keeps this thread
            /// running while the watcher delivers events.
            /// </summary>
            public static void RunSync()
            {
                if (IsEnabled == false) return;

                try
                {
                    if (System.IO.Directory.Exists(Constants.Dirs.TorritixShortcutsFolder) == false) System.IO.Directory.CreateDirectory(Constants.Dirs.TorritixShortcutsFolder);
                    // Checks again after creating the folder, so a creation that failed without
                    // throwing still ends the run.
                    if (System.IO.Directory.Exists(Constants.Dirs.TorritixShortcutsFolder) == false) throw new Exception("Directory does not exist");
                }
                catch (Exception ex)
                {
                    Error.Log("Clearwater RunSync create folder", ex);
                    return;
                }

                string desktopFolderPath = System.Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                DoSync(desktopFolderPath);
                StartFolderWatcherOnFolder(desktopFolderPath);

                Application.Run();
            }

            private static void StartFolderWatcherOnFolder(string folder)
            {
                if (System.IO.Directory.Exists(folder) == false) return;

                // Any create, change, delete or rename in the desktop folder, including its
                // subfolders, triggers a full resync of the top folder.
                System.IO.FileSystemWatcher watcher = new System.IO.FileSystemWatcher(folder);
                watcher.IncludeSubdirectories = true;
                watcher.NotifyFilter = System.IO.NotifyFilters.FileName | System.IO.NotifyFilters.Size | System.IO.NotifyFilters.LastWrite;
                watcher.Created += new System.IO.FileSystemEventHandler((object sender, System.IO.FileSystemEventArgs e) =>
                {
                    DoSyncOnDelay(folder);
                });
                watcher.Changed += new System.IO.FileSystemEventHandler((object sender, System.IO.FileSystemEventArgs e) =>
                {
                    DoSyncOnDelay(folder);
                });
                watcher.Deleted += new System.IO.FileSystemEventHandler((object sender, System.IO.FileSystemEventArgs e) =>
                {
                    DoSyncOnDelay(folder);
                });
                watcher.Renamed += new System.IO.RenamedEventHandler((object sender, System.IO.RenamedEventArgs e) =>
                {
                    DoSyncOnDelay(folder);
                });
                watcher.Filter = "*";
                watcher.EnableRaisingEvents = true;
            }

            /// <summary>
            /// Runs DoSync at once on the watcher's callback thread; the lock inside DoSync
            /// serializes overlapping events.
            /// </summary>
            private static void DoSyncOnDelay(string folder)
            {
                DoSync(folder);
            }
            /// <summary>
            /// Serializes DoSync between the initial run and every watcher event.
            /// </summary>
            static object DoSyncLock = new object();
            /// <summary>
            /// Mirrors each top-level .lnk file of the folder into the target shortcuts folder,
            /// copying only new files or files whose content hash changed. The last seen write time
            /// and MD5 of each shortcut are kept in two registry string lists. Each list entry has
            /// the form "name|value", keyed by the lowercased file name.
            /// </summary>
            static void DoSync(string folder)
            {
                if (System.IO.Directory.Exists(folder) == false) return;
                lock (DoSyncLock)
                {
                    try
                    {
                        bool wasChanges = false;

                        var Location = Constants.Registry.FencesMainKey + "\\ShortcutSync\\Desktop";

                        var DateDic = new Dictionary<string, string>();
                        var DateUpdateDic = new Dictionary<string, string>();
                        var MD5Dic = new Dictionary<string, string>();
                        var MD5UpdateDic = new Dictionary<string, string>();
                        
                        // Stored entries that do not split into exactly two parts are skipped.
                        foreach (var item in Utils.SettingsHelp.LoadCU(Location, "ShortcutDates", new string[] { }))
                        {
                            var itemArray = item.Split(new[] { '|' });
                            if (itemArray.Length != 2) continue;
                            DateDic[itemArray[0]] = itemArray[1];
                        }
                        foreach (var item in Utils.SettingsHelp.LoadCU(Location, "ShortcutMD5s", new string[] { }))
                        {
                            var itemArray = item.Split(new[] { '|' });
                            if (itemArray.Length != 2) continue;
                            MD5Dic[itemArray[0]] = itemArray[1];
                        }

                        // Only files directly in the folder are scanned, even though the watcher
                        // also reports subfolders.
                        foreach (string file in System.IO.Directory.GetFiles(folder))
                        {
                            try
                            {
                                var info = new System.IO.FileInfo(file);
                                if (string.IsNullOrEmpty(info.Extension)) continue;
                                var lowerExtension = info.Extension.ToLower();
                                // The extension is lowercased before the compare, so ".LNK" also
                                // passes.
                                if (lowerExtension != ".lnk") continue; // We only want shortcut files

                                var filename = info.Name;
                                var filenameLower = filename.ToLower();
                                if (string.IsNullOrEmpty(filename)) continue;
                                var copyToFolder = Constants.Dirs.TorritixShortcutsFolder;

                                var copyToFolderPath = System.IO.Path.Combine(copyToFolder, filename);

                                string fileMD5 = null;
                                
                                var previousDate = "";
                                var previousMD5 = "";
                                
                                // The write time is kept as the decimal string of its UTC file
                                // time, so the comparison is exact string equality.
                                string currentDate = info.LastWriteTimeUtc.ToFileTimeUtc().ToString();
                                if (currentDate == null) currentDate = "";

                                // previousDate and previousMD5 end up null when the shortcut has
                                // no stored entry, which marks it as new below.
                                if (DateDic.TryGetValue(filenameLower, out previousDate)) ; else previousDate = null;
                                if (MD5Dic.TryGetValue(filenameLower, out previousMD5)) ; else previousMD5 = null;
                                bool hasPreviousDateValue = previousDate != null;
                                bool changedFromPreviousDateValue = previousDate != null && previousDate != currentDate;
                                if (hasPreviousDateValue)
                                {
                                    // When the write time changed, the file is hashed and copied
                                    // only if the hash differs. A touch without a content change
                                    // therefore costs no copy, but the new time is still recorded.
                                    if (changedFromPreviousDateValue)
                                    {
                                        wasChanges = true;
                                        fileMD5 = Utils.GenerateFileMD5(file);
                                        if (previousMD5 == null) previousMD5 = "";
                                        if (fileMD5 == null) fileMD5 = "";
                                        if (previousMD5 != fileMD5) // Different content, copy over
                                        {
                                            System.IO.File.Copy(file, copyToFolderPath, true);
                                        }
                                    }
                                    else
                                    { // otherwise it hasnt changed and no need to update
                                        // When the write time is unchanged, the stored hash is
                                        // carried into the new lists without reading the file.
                                        fileMD5 = previousMD5;
                                        if (fileMD5 == null) fileMD5 = "";
                                    }
                                }
                                else
                                {
                                    // For a name not seen before, the code first looks for a
                                    // stored entry with the same hash whose desktop file is gone,
                                    // and treats the new shortcut as a rename of it.
                                    wasChanges = true;
                                    fileMD5 = Utils.GenerateFileMD5(file);
                                    if (fileMD5 == null) fileMD5 = "";

                                    // Find hash without file
                                    bool copiedFromMD5 = false;
                                    if (string.IsNullOrEmpty(fileMD5) == false)
                                    {
                                        string linkFile = null;
                                        // Example: desktop "a.lnk" is renamed to "b.lnk". b.lnk
                                        // has no stored date, its hash matches the one stored for
                                        // a.lnk, and desktop a.lnk is gone. So the earlier copy of
                                        // a.lnk in the target folder is moved to b.lnk and then
                                        // overwritten with the current file.
                                        foreach(var kvp in MD5Dic)
                                        {
                                            if (kvp.Value != fileMD5) continue;

                                            // Does the original file still exist? If so lets skip
                                            var originalFile = System.IO.Path.Combine(folder, kvp.Key);
                                            // If the same content still exists under its old name
                                            // on the desktop, the new file is a duplicate rather
                                            // than a rename.
                                            if (System.IO.File.Exists(originalFile)) continue;

                                            // Find the original file link version
                                            linkFile = System.IO.Path.Combine(copyToFolder, kvp.Key);

                                            copiedFromMD5 = System.IO.File.Exists(linkFile);
                                            break;
                                        }
                                        // If the new name already exists in the target folder, the
                                        // move is skipped and the old copy is deleted instead.
                                        // Either way, the current file is then copied over.
                                        if (string.IsNullOrEmpty(linkFile) == false && System.IO.File.Exists(linkFile))
                                        {
                                            // Move old file to new name first
                                            if (System.IO.File.Exists(copyToFolderPath) == false)
                                            {
                                                try
                                                {
                                                    System.IO.File.Move(linkFile, copyToFolderPath);
                                                }
                                                catch { }
                                            }
                                            if (System.IO.File.Exists(linkFile)) System.IO.File.Delete(linkFile);

                                            System.IO.File.Copy(file, copyToFolderPath, true);
                                        }
                                    }

                                    // This plain copy covers three cases: no matching entry, an
                                    // empty hash, and a matching entry whose old copy is missing.
                                    if (copiedFromMD5 == false)
                                    {
                                        System.IO.File.Copy(file, copyToFolderPath, true);
                                    }
                                }

                                // The update lists hold only files processed without error in this
                                // pass. A shortcut that threw is left out, so if the lists are
                                // saved, it will be treated as new next time.
                                DateUpdateDic[filenameLower] = currentDate;
                                MD5UpdateDic[filenameLower] = fileMD5;
                            }
                            catch (Exception ex)
                            {
                                if (Error.ShowDebugOutput) Trace.WriteLine("Fail syncing file " + file + " " + ex.Message);
                            }
                        }

                        // The lists are rewritten only when some shortcut was new or had a new
                        // write time, and once saved they hold only shortcuts present in this
                        // pass. A pass in which shortcuts were only removed leaves their stored
                        // entries in place.
                        if (wasChanges)
                        {
                            var newDateList = new List<string>();
                            foreach (var kvp in DateUpdateDic) newDateList.Add(kvp.Key + "|" + kvp.Value);
                            var newMD5List = new List<string>();
                            foreach (var kvp in MD5UpdateDic) newMD5List.Add(kvp.Key + "|" + kvp.Value);
                            Utils.SettingsHelp.SaveCU(Location, "ShortcutDates", newDateList.ToArray());
                            Utils.SettingsHelp.SaveCU(Location, "ShortcutMD5s", newMD5List.ToArray());
                        }
                    }
                    catch (Exception ex)
                    {
                        Error.Log("Clearwater DoSync issue", ex);
                    }
                }
            }
            #endregion

            #region URL Handler

            /// <summary>
            /// Creates the scheme key under the classes root, with shell\open\command set to the
            /// quoted executable path. The empty "URL Protocol" value is what marks the key as a
            /// URL scheme for Windows. Any failure is ignored.
            /// </summary>
            public static void RegisterURLHandler()
            {
                try
                {
                    var key = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(URLSchemeName);
                    var shellKey = key.CreateSubKey("shell");
                    var openKey = shellKey.CreateSubKey("open");
                    var commandKey = openKey.CreateSubKey("command");

                    key.SetValue(null, "URL:Fences for Torritix Canvas Configuration Protocol");
                    key.SetValue("URL Protocol", "");
                    commandKey.SetValue(null, "\"" + Application.ExecutablePath + "\"");
                }
                catch { }
            }

            /// <summary>
            /// Removes the whole scheme key tree. Errors are ignored, including the case where the
            /// key does not exist.
            /// </summary>
            public static void UnregisterURLHandler()
            {
                try
                {
                    Microsoft.Win32.Registry.ClassesRoot.DeleteSubKeyTree(URLSchemeName);
                }
                catch { }
            }

            /// <summary>
            /// Key name under the classes root, used by both the register and unregister methods.
            /// </summary>
            static string URLSchemeName = "fencesdellcanvas";
            #endregion
        }

        /// <summary>
        /// Fence-count limits for each side. The maxima live in the same registry key as
        /// EdgesLocked, and the targets live under the application's Settings key.
        /// </summary>
        internal class ClearwaterSettings
        {
            /// <summary>
            /// The base count of 2 per side is the floor for both maxima and for the left target.
            /// </summary>
            public const int BaseFenceCountLeft = 2;
            public const int BaseFenceCountRight = 2;
            public const int DefaultMaxFenceCountLeft = 4;
            public const int DefaultMaxFenceCountRight = 4;
            public const int MinFenceCountLeft = 2;
            /// <summary>
            /// Floor for the right-hand target.
            /// </summary>
            public const int MinFenceCountRight = 1;

            #region Max Fence Counts
            /// <summary>
            /// Both maxima always read as at least 2, so their sum equals the base total of 4 only
            /// when both are exactly 2; raising either side above 2 makes this true. With the
            /// defaults, 4 + 4 = 8, so it is true.
            /// </summary>
            public static bool UserCreatedFencesEnabled
            {
                get
                {
                    return !(MaxFencesLeft + MaxFencesRight == BaseFenceCountLeft + BaseFenceCountRight);
                }
            }

            /// <summary>
            /// An unset value reads as 4, and stored values below 2 read as 2. The setter stores
            /// the value as given, so clamping happens only on read.
            /// </summary>
            public static int MaxFencesLeft
            {
                get
                {
                    var value = Utils.SettingsHelp.LoadCU("SOFTWARE\\Torritix\\Canvas", "MaxFencesLeft", DefaultMaxFenceCountLeft);
                    return Math.Max(BaseFenceCountLeft, value);
                }
                set
                {
                    Utils.SettingsHelp.SaveCU("SOFTWARE\\Torritix\\Canvas", "MaxFencesLeft", value);
                }
            }

            /// <summary>
            /// Follows the same rules as the left side: default 4, floor of 2 on read, and the
            /// value written as given.
            /// </summary>
            public static int MaxFencesRight
            {
                get
                {
                    var value = Utils.SettingsHelp.LoadCU("SOFTWARE\\Torritix\\Canvas", "MaxFencesRight", DefaultMaxFenceCountRight);
                    return Math.Max(BaseFenceCountLeft, value);
                }
                set
                {
                    Utils.SettingsHelp.SaveCU("SOFTWARE\\Torritix\\Canvas", "MaxFencesRight", value);
                }
            }
            #endregion

            #region Target Fence Counts
            /// <summary>
            /// Default and floor are both 2, applied on read and on write, so storing 0 saves 2.
            /// </summary>
            public static int TargetFenceCountLeft
            {
                get
                {
                    var value = Utils.SettingsHelp.LoadCU(Constants.Registry.FencesMainKey + "\\Settings", "TargetFenceCountLeft", BaseFenceCountLeft);
                    return Math.Max(BaseFenceCountLeft, value);
                }
                set
                {
                    Utils.SettingsHelp.SaveCU(Constants.Registry.FencesMainKey + "\\Settings", "TargetFenceCountLeft", Math.Max(BaseFenceCountLeft, value));
                }
            }
            /// <summary>
            /// An unset value reads as 2, but the floor is 1 on both read and write: setting 0
            /// stores 1, which reads back as 1.
            /// </summary>
            public static int TargetFenceCountRight
            {
                get
                {
                    var value = Utils.SettingsHelp.LoadCU(Constants.Registry.FencesMainKey + "\\Settings", "TargetFenceCountRight", BaseFenceCountLeft);
                    return Math.Max(MinFenceCountRight, value);
                }
                set
                {
                    Utils.SettingsHelp.SaveCU(Constants.Registry.FencesMainKey + "\\Settings", "TargetFenceCountRight", Math.Max(MinFenceCountRight, value));
                }
            }
            #endregion

        }
    }
}
