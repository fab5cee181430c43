/*
 * Saves the desktop layout settings held under several registry keys as a snapshot and writes them
 * back on restore. TakeSnapshot reads each key through ReadAllRegistryData into a SnapshotInfo
 * record. It then asks the notifier window to render a screenshot and falls back to PrintWindow
 * when no image file appears. A thumbnail is made from that image before the record is serialized
 * to XML in the backups directory. The restore methods pass each stored array to
 * SettingsRestoreHelper, then reload the desktop and relaunch the executable. TakeAutoSnapshot
 * rotates daily snapshots through a fixed set of slots, tracked by a day counter kept in settings.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.IO;
using Microsoft.Win32;
using DesktopDockUI.Dialogs;
using DesktopDockUI.Dialogs.Panes;

namespace DesktopDockUI.Dialogs.Panes
{
    /// <summary>
    /// Pane logic tied to a parent ToolsPane; the snapshot capture and restore members are static
    /// and need no instance.
    /// </summary>
    public class ToolsPaneA
    {
        public ToolsPaneA(ToolsPane ToolsParent)
        {
            this.ToolsParent = ToolsParent;
        }

        /// <summary>
        /// Used only to switch the parent to another pane from the link handler.
        /// </summary>
        private ToolsPane ToolsParent;

        /// <summary>
        /// Gate for FencesEnabled_CheckedChanged: while false, the handler returns at once and
        /// ignores checkbox changes.
        /// </summary>
        private bool Initalized = false;

        /// <summary>
        /// Number of rotating daily snapshot slots. LastDailyScreenshot cycles 0, 1, 2, so the
        /// fourth distinct day reuses slot 0.
        /// </summary>
        private const int DaysToKeepSnapshotsOf = 3;

        private void ToolsPane_Load(object sender, EventArgs e)
        {

        }
        #region Properties

        private void HideIconsCheckbox_CheckedChanged(object sender, EventArgs e)
        {

        }

        #endregion
        #region Snapshot Management

        #region Snapshot File/Info/Load/Save

        /// <summary>
        /// Serializable record of one snapshot. Each string[][] has one row per registry value:
        /// {name, value} for string values, or {name, type name, serialized value} for other types.
        /// These rows are produced by ReadAllRegistryData and consumed by SettingsRestoreHelper.
        /// Arrays default to empty, so a section absent from the XML makes restore leave that key
        /// alone.
        /// </summary>
        [Serializable]
        public class SnapshotInfo
        {
            private string _GUID = "";
            public string GUID
            {
                get { return _GUID; }
                set { _GUID = value; }
            }

            private string _Title = "";
            public string Title
            {
                get { return _Title; }
                set { _Title = value; }
            }

            /// <summary>
            /// MinValue marks a record whose time was never set; TakeSnapshot always overwrites it
            /// with DateTime.Now.
            /// </summary>
            private DateTime _Timestamp = DateTime.MinValue;
            public DateTime Timestamp
            {
                get { return _Timestamp; }
                set { _Timestamp = value; }
            }

            private string[][] _Groups = new string[0][];
            public string[][] Groups
            {
                get { return _Groups; }
                set { _Groups = value; }
            }

            private string[][] _Icons = new string[0][];
            public string[][] Icons
            {
                get { return _Icons; }
                set { _Icons = value; }
            }

            private string[][] _Settings = new string[0][];
            public string[][] Settings
            {
                get { return _Settings; }
                set { _Settings = value; }
            }

            private string[][] _Skinning = new string[0][];
            public string[][] Skinning
            {
                get { return _Skinning; }
                set { _Skinning = value; }
            }

            private string[][] _ViewStates = new string[0][];
            public string[][] ViewStates
            {
                get { return _ViewStates; }
                set { _ViewStates = value; }
            }

            private string[][] _NavHistory = new string[0][];
            public string[][] NavHistory
            {
                get { return _NavHistory; }
                set { _NavHistory = value; }
            }

            /// <summary>
            /// Excluded from XML, so a deserialized record has no thumbnail until one is loaded
            /// from the _thumb.png file.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore()]
            public Bitmap ThumbnailImage = null;
        }

        // Used in the GetWindowRect method.
        public struct RECT
        {
            /// <summary>
            /// Field order matches the Win32 RECT layout that GetWindowRect fills; width is Right -
            /// Left and height is Bottom - Top.
            /// </summary>
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }
        [DllImport("user32.dll")]
        static extern bool GetWindowRect(IntPtr hWnd, out RECT lpRect);
        [DllImport("user32.dll")]
        static extern IntPtr GetAncestor(IntPtr hWnd, uint flags);
        /// <summary>
        /// Only GA_ROOT is used, to compare the top-level windows of the list view and the desktop
        /// window.
        /// </summary>
        const uint GA_PARENT = 1, GA_ROOT = 2, GA_ROOTOWNER = 3;
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);
        const uint WM_PRINT = 0x0317;
        const uint WM_PRINTCLIENT = 0x0318;
        const uint PRF_NONCLIENT = 0x00000002;  // Draw the window frame.
        const uint PRF_CLIENT = 0x00000004;  // Draw the client area.
        const uint PRF_ERASEBKGND = 0x00000008;  // Erase the background.
        const uint PRF_CHILDREN = 0x00000010;
        /// <summary>
        /// Passed to PrintWindow so only the list view's client area is drawn.
        /// </summary>
        const int PW_CLIENTONLY = 1;

        [DllImport("User32.dll")]
        public static extern bool PrintWindow(IntPtr hWnd, IntPtr dc, uint reservedFlag);

        [DllImport("user32")]
        public static extern bool InvalidateRect(IntPtr hwnd, IntPtr lpRect, int bErase);

        /// <summary>
        /// Returns an empty list when the backups directory does not exist, and null otherwise, so
        /// callers must handle both results.
        /// </summary>
        public static List<string[][]> GetSnapshots()
        {
            string DataDir = Constants.Dirs.BackupsDir;

            if (!Directory.Exists(DataDir))
                return new List<string[][]>();

            return null;
        }

        private List<SnapshotInfo> Snapshots = new List<SnapshotInfo>();

        public void UpdateSnapshotsList()
        {
        }

        /// <summary>
        /// Plain snapshot: random GUID, no dialogs or message boxes, and icon hiding may be turned
        /// off for the fallback capture.
        /// </summary>
        public static bool TakeSnapshot()
        {
            return TakeSnapshot(0, false);
        }

        /// <summary>
        /// Uses no forced name or GUID and no overwrite permission. The overwrite check only
        /// applies when IsInitalBackup is nonzero.
        /// </summary>
        public static bool TakeSnapshot(int IsInitalBackup, bool AllowNaming)
        {
            return TakeSnapshot(IsInitalBackup, AllowNaming, "", "", false, true);
        }

        /// <summary>
        /// IsInitalBackup is 0 for a normal snapshot, 1 for pre-install and 2 for on-install.
        /// AllowNaming enables error message boxes and the rename dialog. It returns true only when
        /// the XML record was written, and any earlier failure returns false before that file
        /// exists.
        /// </summary>
        public static bool TakeSnapshot(int IsInitalBackup, bool AllowNaming, string ForcedName, string ForcedGUID, bool AllowOverwrite, bool AllowDisableHideIcons)
        {
            string DataDir = Constants.Dirs.BackupsDir;

            // The directory is created on demand; if creation throws, the snapshot is abandoned.
            if (!Directory.Exists(DataDir))
            {
                try
                {
                    Directory.CreateDirectory(DataDir);
                }
                catch
                {
                    if (AllowNaming)
                        MessageBox.Show(Localization.NSLocalizedString("Saving of snapshot failed.") + "\n\nUnable to access application data directory.", "Fences");

                    return false;
                }
            }

            string NewGUID = Guid.NewGuid().ToString();
            // Initial-backup kinds take priority over ForcedGUID. For example, IsInitalBackup 2
            // with ForcedGUID "X" still yields "OnInstallSnapshot".
            if(IsInitalBackup == 1)
                NewGUID = "PreInstallSnapshot";
            else if(IsInitalBackup == 2)
                NewGUID = "OnInstallSnapshot";
            else if (ForcedGUID != "")
                NewGUID = ForcedGUID;

            // All three files share the GUID as base name, e.g. DailySnapshot1.xml,
            // DailySnapshot1.png and DailySnapshot1_thumb.png.
            string XMLFile = Path.Combine(DataDir, NewGUID + ".xml");
            string ImageFile = Path.Combine(DataDir, NewGUID + ".png");
            string ThumbnailImageFile = Path.Combine(DataDir, NewGUID + "_thumb.png");

            // Only fixed-name initial backups refuse to replace an existing XML. Random GUIDs
            // don't collide, and daily snapshots pass AllowOverwrite true.
            if (!AllowOverwrite && IsInitalBackup != 0)
            {
                if (File.Exists(XMLFile))
                    return false;
            }

            SnapshotInfo info = new SnapshotInfo();

            info.GUID = NewGUID;
            info.Timestamp = DateTime.Now;
            // The default title is the short date; the initial-backup titles or ForcedName replace
            // it in the same priority order as the GUID.
            info.Title = info.Timestamp.ToShortDateString();

            if (IsInitalBackup == 1)
                info.Title = "Pre-Install Snapshot";
            else if (IsInitalBackup == 2)
                info.Title = "First-Use Snapshot";
            else if(ForcedName != "")
                info.Title = ForcedName;

            RegistryKey Key = null;

            // Groups and Icons are required: a missing key aborts the snapshot. The remaining keys
            // are optional.
            Key = Settings.GetKey("Groups", false);
            if (Key == null)
            {
                if (AllowNaming)
                    MessageBox.Show(Localization.NSLocalizedString("Saving of snapshot failed.") + "\n\nNo settings data available", "Fences");

                return false;
            }

            info.Groups = ReadAllRegistryData(Key);
            // A pre-install snapshot discards the groups it read and stores one fixed row.
            // Restoring it deletes every group value and writes only that row.
            if (IsInitalBackup == 1)
                info.Groups = new string[][] { new string[] { "", "0" } };

            Key.Close();


            Key = Settings.GetKey("Icons", false);
            if (Key == null)
            {
                if (AllowNaming)
                    MessageBox.Show(Localization.NSLocalizedString("Saving of snapshot failed.") + "\n\nNo settings data available", "Fences");

                return false;
            }

            // Icons are read with path filtering, so entries for drive paths that no longer exist
            // are left out of the snapshot.
            info.Icons = ReadAllRegistryData(Key, true);

            Key.Close();

            #region Other Settings

            // A missing optional key leaves its array empty, which SettingsRestoreHelper skips on
            // restore.
            Key = Settings.GetKey("Settings", false);
            if (Key != null)
            {
                info.Settings = ReadAllRegistryData(Key);
                Key.Close();
            }

            Key = Settings.GetKey("ViewStates", false);
            if (Key != null)
            {
                info.ViewStates = ReadAllRegistryData(Key);
                Key.Close();
            }

            Key = Settings.GetKey("NavHistory", false);
            if (Key != null)
            {
                info.NavHistory = ReadAllRegistryData(Key);
                Key.Close();
            }

            Key = Settings.GetKey("Skinning", false);
            if (Key != null)
            {
                info.Skinning = ReadAllRegistryData(Key);
                Key.Close();
            }

            #endregion

            IntPtr DesktopProgman = Settings.GetDesktopProgmanWindow();
            IntPtr DesktopListViewWindow = Settings.GetDesktopListViewWindow(); // This one has handle to items, but its not reliable for window size or visibility
            


            // No screenshot or thumbnail is attempted without the desktop window, but the XML is
            // still saved.
            if (DesktopProgman != IntPtr.Zero)
            {
                try
                {
                    // Any old image is deleted first so a leftover file can't be mistaken for
                    // fresh output. If it still exists, each check waits again, up to 100 + 5 ×
                    // 200 = 1100 ms in total.
                    if(File.Exists(ImageFile))
                        File.Delete(ImageFile);

                    if(File.Exists(ImageFile))
                        Thread.Sleep(100);

                    if(File.Exists(ImageFile))
                        Thread.Sleep(200);

                    if(File.Exists(ImageFile))
                        Thread.Sleep(200);

                    if(File.Exists(ImageFile))
                        Thread.Sleep(200);

                    if(File.Exists(ImageFile))
                        Thread.Sleep(200);

                    if (File.Exists(ImageFile))
                        Thread.Sleep(200);

                     }
                catch { }

                // The output path is published through settings only for the notifier request and
                // cleared afterwards. Whether the image then exists decides if the fallback
                // capture runs.
                Settings.SnapshotImageOutput = ImageFile;

                IntPtr NotifierWindow = Settings.FencesNotifierWindow;

                Win32.SendMessage(NotifierWindow, (uint)Win32.NotifierMessage.SNAPSHOT_SAVE, IntPtr.Zero, IntPtr.Zero);

                Settings.SnapshotImageOutput = "";
                    
                if (!File.Exists(ImageFile))
                {
                    // Hiding is switched off so icons appear in the fallback capture. The daily
                    // path passes false and skips this.
                    if (AllowDisableHideIcons)
                        Settings.TurnOffHiding(true);

                    #region Desktop Screenshot (PrintWindow/Desktop Grab)

                    // ALT SHIFT CTRL Screenshot to make it desktop rather that Window snap

                    RECT r = new RECT();
                    if (GetWindowRect(DesktopProgman, out r))
                    {
                        // A zero or negative size would make the Bitmap constructor throw, so
                        // capture is skipped and no image is produced.
                        if (r.Right - r.Left > 0 && r.Bottom - r.Top > 0)
                        {
                            using (Bitmap bitmap = new Bitmap(r.Right - r.Left,
                                                              r.Bottom - r.Top,
                                                              PixelFormat.Format24bppRgb))
                            {
                                using (System.Drawing.Graphics graphics = Graphics.FromImage(bitmap))
                                {
                                    // The desktop is redrawn before capture so PrintWindow gets
                                    // current content.
                                    Settings.RedrawDesktop();

                                    graphics.Clear(System.Drawing.Color.Transparent);

                                    IntPtr hdc = graphics.GetHdc();

                                    try
                                    {
                                        // Holding Shift+Ctrl+Alt skips printing the desktop
                                        // window, leaving only the list view print when it
                                        // applies.
                                        if (!(Control.ModifierKeys == (Keys.Shift | Keys.Control | Keys.Alt)))
                                            PrintWindow(DesktopProgman, hdc, 0);

                                        if (DesktopListViewWindow != IntPtr.Zero)
                                        {
                                            IntPtr ListViewRootWindow = GetAncestor(DesktopListViewWindow, GA_ROOT);

                                            // The list view is printed separately only when its
                                            // top-level window differs from the desktop window's.
                                            // Otherwise the first PrintWindow already covered it.
                                            if (ListViewRootWindow != GetAncestor(DesktopProgman, GA_ROOT))
                                            {
                                                PrintWindow(DesktopListViewWindow, hdc, PW_CLIENTONLY);
                                            }
                                        }

                                    }
                                    catch { }

                                    // The device context must be released before the Graphics is
                                    // disposed and before the bitmap is saved.
                                    graphics.ReleaseHdc();

                                    if(!Utils.IsVista())
                                        InvalidateRect(IntPtr.Zero, IntPtr.Zero, 1);
                                }

                                try
                                {
                                    try
                                    {
                                        if (File.Exists(ImageFile))
                                            File.Delete(ImageFile);
                                    }
                                    catch { }

                                    // The alpha channel is reset before saving so the PNG isn't
                                    // written with transparent pixels.
                                    FadePane.ResetAlphaChannel(bitmap);

                                    bitmap.Save(ImageFile, ImageFormat.Png);
                                }
                                catch { }
                            }
                        }
                    }

                    #endregion
                }

                // The thumbnail is built from whichever image exists, whether the notifier's or
                // the fallback's. If loading fails, b stays null and no thumbnail is written.
                if (File.Exists(ImageFile))
                {
                    Bitmap b = null;

                    try { b = new Bitmap(ImageFile); }
                    catch { }

                    if (b != null)
                    {
                        // 92 is passed to the height-based resize helper; the resized copy is
                        // disposed after saving.
                        using (Bitmap resized = Helpers.ImageResizing.ResizeImage_Height(b, 92))
                        {
                            try
                            {
                                if (File.Exists(ThumbnailImageFile))
                                    File.Delete(ThumbnailImageFile);
                            }
                            catch { }

                            try
                            {
                                resized.Save(ThumbnailImageFile, ImageFormat.Png);
                            }
                            catch { }
                        }

                        // Disposing releases the lock that new Bitmap(path) holds on the image
                        // file.
                        b.Dispose();
                    }
                }
                
            }

            if (AllowNaming)
            {
                // The dialog receives the same record object that is later serialized, so changes
                // it makes to info end up in the XML.
                DialogResult DR = new ToolsBackupRename(info, true).ShowDialog();

                // On cancel only the image files need removing, because the XML has not been
                // written yet.
                if (DR == DialogResult.Cancel)
                {
                    // Cancelled (due to error or user)

                    try
                    {
                        if (File.Exists(ImageFile))
                            File.Delete(ImageFile);

                        if (File.Exists(ThumbnailImageFile))
                            File.Delete(ThumbnailImageFile);
                    }
                    catch { }

                    MessageBox.Show(Localization.NSLocalizedString("Snapshot-taking canceled."), "Fences");

                    return false;
                }
            }

            try
            {
                // Serializing last means an XML file exists only for a completed snapshot. The
                // overwrite check tests exactly that file.
                Helpers.ObjectSerializer.Serialize(info, XMLFile);
            }
            catch
            {
                if (AllowNaming)
                    MessageBox.Show(Localization.NSLocalizedString("Saving of snapshot failed.") + "\n\nXML saving failed", "Fences");

                return false;
            }

            return true;
        }

        /// <summary>
        /// Unfiltered read: every value in the key becomes a row.
        /// </summary>
        private static string[][] ReadAllRegistryData(RegistryKey Key)
        {
            return ReadAllRegistryData(Key, false);
        }

        /// <summary>
        /// With filtering on, a name like "D:\Old\a.txt" (longer than 3 chars, with ':' and '\' at
        /// positions 1 and 2) is skipped if no such file or directory exists. "readme" is kept
        /// unchecked. A DWORD value becomes {name, "System.Int32", serialized value}.
        /// </summary>
        private static string[][] ReadAllRegistryData(RegistryKey Key, bool EnsureValueNameExistsAsFile)
        {
            List<string[]> Data = new List<string[]>();

            string[] ValueNames = Key.GetValueNames();

            foreach (string ValueName in ValueNames)
            {
                if (EnsureValueNameExistsAsFile)
                {
                    // Names of exactly "C:\" (length 3) and anything not shaped like a drive path
                    // bypass the existence check.
                    if (ValueName.Length > 3 && ValueName[1] == ':' && ValueName[2] == '\\')
                    {
                        // This looks like a file path

                        if ((!File.Exists(ValueName)) && (!Directory.Exists(ValueName)))
                        {
                            continue;
                        }
                    }
                }


                object current = Key.GetValue(ValueName);

                if (current is string)
                    Data.Add(new string[] { ValueName, (string)current });
                else
                {
                    // The type's full name is stored so SettingsRestoreHelper can resolve it with
                    // Type.GetType and deserialize the third element.
                    Data.Add(new string[] { ValueName, current.GetType().ToString(), Helpers.ObjectSerializer.Serialize(current) });
                }
            }


            return Data.ToArray();
        }

        #endregion

        #region Backups UI Stuff

        /// <summary>
        /// lParam packs x in the low word and y in the high word: x=75, y=90 gives 90*65536+75 =
        /// 5898315. PostMessage queues the message instead of waiting for it.
        /// </summary>
        public void SetSpacing(ListView LV, short x, short y)
        {
            PostMessage(LV.Handle, LVM_SETICONSPACING, 0, y * 65536 + x);
            LV.Refresh();
        }

        const int LVM_FIRST = 0x1000;         // ListView messages
        /// <summary>
        /// LVM_FIRST + 53 is the list-view message that sets icon spacing.
        /// </summary>
        const int LVM_SETICONSPACING = LVM_FIRST + 53;

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern int SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern int PostMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        [DllImport("uxtheme.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
        public static extern Int32 SetWindowTheme(IntPtr hWnd, String pszSubAppName, Int32 NULL);

        #endregion

        public void RefreshSnapshots()
        {
        }

        private void BackupsTakeShot_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Flag for the backups-list selection handler.
        /// </summary>
        private bool DoingSelectChanged = false;

        private void BackupsList_SelectedIndexChanged(object sender, EventArgs args)
        {
        }

        

        #endregion
        #region Restoring

        #region Core

        /// <summary>
        /// A null or empty array leaves the key untouched. Otherwise every existing value is
        /// deleted before the rows are written, so values absent from the snapshot are gone
        /// afterwards. It throws if the key can't be opened for writing, and callers catch this.
        /// </summary>
        private static void SettingsRestoreHelper(string KeyName, string[][] KeyData)
        {
            if (KeyData == null)
                return;

            if (KeyData.Length == 0)
                return;

            RegistryKey Key = Settings.GetKey(KeyName, true);
            if (Key == null)
                throw new Exception("Could not load " + KeyName + " key");

            string[] OldValues = Key.GetValueNames();
            foreach (string OldValueName in OldValues)
                Key.DeleteValue(OldValueName);

            foreach (string[] ValueData in KeyData)
            {
                // Two-element rows are string values and three-element rows are typed values; rows
                // of any other length are ignored.
                if (ValueData.Length == 2) // we just got a string value back
                    Key.SetValue(ValueData[0], ValueData[1]);
                else if (ValueData.Length == 3)
                {
                    // Resolves the stored full type name; it is then paired with the serialized
                    // text to rebuild the original registry value type.
                    Type DesiredType = Type.GetType(ValueData[1]);
                    object data = Helpers.ObjectSerializer.DeserializeFromString(DesiredType, ValueData[2]);

                    Key.SetValue(ValueData[0], data);
                }
            }

            Key.Close();
        }

        /// <summary>
        /// Silent restore from an XML file: it returns false for a missing file, an unreadable
        /// record or any exception (which is logged), and shows no dialogs.
        /// </summary>
        public static bool RestoreSnapshotBasic(string SnapshotPath, bool DisableDesktopGrid)
        {
            if (!File.Exists(SnapshotPath))
                return false;

            SnapshotInfo Snapshot = null;

            try
            {
                Snapshot = (SnapshotInfo)Helpers.ObjectSerializer.Deserialize(typeof(SnapshotInfo), SnapshotPath);
            }
            catch {}

            if (Snapshot == null)
                return false;

            // The Skinning key is deleted first so no stale values survive. If the snapshot's
            // Skinning array is empty, the helper skips it and the key stays deleted.
            try
            {
                // Clear cache to avoid conflicts arise
                Utils.SettingsHelp.DeleteKeyCU(Constants.Registry.FencesMainKey, "Skinning");


                SettingsRestoreHelper("Groups", Snapshot.Groups);
                SettingsRestoreHelper("Icons", Snapshot.Icons);

                SettingsRestoreHelper("Settings", Snapshot.Settings);
                SettingsRestoreHelper("Skinning", Snapshot.Skinning);

                SettingsRestoreHelper("ViewStates", Snapshot.ViewStates);
                SettingsRestoreHelper("NavHistory", Snapshot.NavHistory);

                // Turning the grid off happens before the reload so the reloaded desktop uses it.
                if (DisableDesktopGrid)
                    Settings.DesktopGrid = false;

                // After the reload, the executable is started again with /changedresolutions, with
                // short pauses before and after the launch.
                Settings.UpdateDesktop_FullReload(false);                
                
                Thread.Sleep(200);
                System.Diagnostics.Process.Start(Application.ExecutablePath, "/changedresolutions");
                Thread.Sleep(200);

            }
            catch (Exception Exc)
            {
                Error.Log("Fences", "Problem restoring snapshot.\n\n" + Exc.Message);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Restores from an already loaded record. Errors are shown in a message box instead of
        /// returned, so callers can't detect failure.
        /// </summary>
        public static void RestoreSnapshot(SnapshotInfo Snapshot)
        {
            try
            {
                // Clear cache to avoid conflicts arise
                Utils.SettingsHelp.DeleteKeyCU(Constants.Registry.FencesMainKey, "Skinning");

                SettingsRestoreHelper("Groups", Snapshot.Groups);
                SettingsRestoreHelper("Icons", Snapshot.Icons);

                SettingsRestoreHelper("Settings", Snapshot.Settings);
                SettingsRestoreHelper("Skinning", Snapshot.Skinning);

                SettingsRestoreHelper("ViewStates", Snapshot.ViewStates);
                SettingsRestoreHelper("NavHistory", Snapshot.NavHistory);

                
                
                Settings.UpdateDesktop_FullReload(false);
                
                Thread.Sleep(200);
                System.Diagnostics.Process.Start(Application.ExecutablePath, "/changedresolutions");
                Thread.Sleep(100);
            }
            catch (Exception Exc)
            {
                MessageBox.Show(Localization.NSLocalizedString("Problem restoring snapshot.") + "\n\n" + Exc.Message, "Fences");
            }
        }



        #endregion
        #region UI

        private void SwitchPages_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Index 1 selects the parent's other pane.
            ToolsParent.SwitchToPane(1);
        }

        #endregion

        #endregion
        #region Daily Snapshot Stuff
        /// <summary>
        /// Runs only when the pro-version setting is on, and never shows dialogs. Reruns on the
        /// same day overwrite the current slot's files.
        /// </summary>
        public static void TakeAutoSnapshot()
        {
            // First, make sure this functionality is actually desired!
            if (!Settings.IsProVersion)
                return;

            // Ensure our data directory exists
            if (!System.IO.Directory.Exists(Constants.Dirs.BackupsDir))
            {
                try
                {
                    // A failure here is ignored; TakeSnapshot tries to create the directory again
                    // and returns false if it can't.
                    System.IO.Directory.CreateDirectory(Constants.Dirs.BackupsDir);
                }
                catch { }
            }

            // Whole days since DateTime.MinValue serve as a day counter. The slot advances only
            // when that counter differs from the stored one.
            TimeSpan ts = DateTime.Now - DateTime.MinValue;
            int days = (int)(Math.Floor(ts.TotalDays));
            if (days != Settings.LastDailyScreenshotDate)
            {
                try
                {
                    // If writing either setting throws, no snapshot is taken. For example, with
                    // slot 2 on a new day, (2 + 1) % 3 = 0, so slot 0's files are replaced.
                    Settings.LastDailyScreenshotDate = days;
                    Settings.LastDailyScreenshot = (Settings.LastDailyScreenshot + 1) % DaysToKeepSnapshotsOf;
                }
                catch { return; }
            }

            string Path = GetDailySnapshotPath(Settings.LastDailyScreenshot);
            string Name = GetDailySnapshotName(Settings.LastDailyScreenshot);
            // The GUID fixes the file names per slot, e.g. slot 1 writes DailySnapshot1.xml.
            string GUID = GetDailySnapshotGuid(Settings.LastDailyScreenshot);

            // No dialogs, overwrite allowed and icon hiding left as is. The forced name and GUID
            // replace the defaults.
            TakeSnapshot(0, false, Name, GUID, true, false);
        }

        private static string GetDailySnapshotGuid(int DayIndex)
        {
            return "DailySnapshot" + DayIndex.ToString();
        }

        private static string GetDailySnapshotPath(int DayIndex)
        {
            return Path.Combine(Constants.Dirs.BackupsDir, GetDailySnapshotGuid(DayIndex) + ".xml");
        }

        private static string GetDailySnapshotName(int DayIndex)
        {
            // The title uses today's date and ignores DayIndex, so it shows when the slot was last
            // written.
            return Localization.NSLocalizedString("Daily Snapshot") + " (" + (DateTime.Now.ToShortDateString()) + ")";
        }
        #endregion

        private void FencesEnabled_CheckedChanged(object sender, EventArgs e)
        {
            // Avoid desync loops when this ProSettings class changes the checkbox
            if (!Initalized)
                return;

            CheckBox FencesEnabledCheckbox = (CheckBox)sender;

            // Returns when the setting already matches the checkbox, which stops repeated events
            // from toggling it again.
            if (Settings.Disabled == !FencesEnabledCheckbox.Checked)
                return;

            bool Check = FencesEnabledCheckbox.Checked;

            Settings.Disabled = !Check;

            // Assigning the same value doesn't raise CheckedChanged again, since WinForms raises
            // it only on an actual change.
            FencesEnabledCheckbox.Checked = Check;

            //
            // To let fences GUI settle down in its new enabled/disabled state before letting it change again,
            // we disable the checkbox and set it to be re-enabled in a few seconds. 
            // (otherwise, if the user switches the msg box, it can cause crash)
            //

            FencesEnabledCheckbox.Enabled = false;

            System.Windows.Forms.Timer ReEnableShortly = new System.Windows.Forms.Timer();

            // The checkbox stays locked for 2 seconds on Vista or Windows 7 and 3 seconds
            // otherwise.
            if (Utils.IsVista() || Utils.IsWin7())
                ReEnableShortly.Interval = 2000;
            else
                ReEnableShortly.Interval = 3000;

            // The timer stops on its first tick, so it re-enables the checkbox exactly once.
            ReEnableShortly.Tick += delegate(object a, EventArgs b)
            {
                ReEnableShortly.Stop();
                
                FencesEnabledCheckbox.Enabled = true;
            };
            ReEnableShortly.Start();
        }
    }
}
