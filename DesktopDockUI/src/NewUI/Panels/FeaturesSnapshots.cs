/*
 * Builds a settings page that reads options from Settings into its check boxes, radio buttons and
 * slider, and writes them back when the user changes them. It also lists the layout snapshots
 * found in the backups folder and opens a restore dialog for the one clicked. Initalize loads
 * control state only after both the constructor has finished and the handle exists, so it is
 * called from both places. RefreshSnapshots reads the backups folder into the shared Snapshots
 * list on whichever thread calls it, then rebuilds BackupsList on the UI thread. List item indices
 * match Snapshots indices, which the selection handler depends on.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using DesktopDockUI.Helpers;
using DesktopDockUI.Dialogs.Panes;
using DesktopDockUI.NewUI.Controls;

namespace DesktopDockUI.NewUI.Panels
{
    public partial class FeaturesSnapshots : DesktopDockUI.NewUI.Base.BaseControlPanel
    {
        /// <summary>
        /// List-view message base; LVM_SETICONSPACING is 0x1000 + 53 = 0x1035, used by SetSpacing.
        /// </summary>
        const int LVM_FIRST = 0x1000;
        const int LVM_SETICONSPACING = LVM_FIRST + 53;

        /// <summary>
        /// Initalize does nothing until both of these flags are true.
        /// </summary>
        bool DoneConstructing = false;
        bool ControlCreated = false;
        /// <summary>
        /// Refilled by RefreshSnapshots in ascending Timestamp order; BackupsList items are added
        /// in the same order, so a selected item index is also an index into this list.
        /// </summary>
        List<ToolsPaneA.SnapshotInfo> Snapshots = new List<ToolsPaneA.SnapshotInfo>();
        /// <summary>
        /// Set while a snapshot click is being handled, so repeated SelectedIndexChanged events do
        /// nothing until the restore dialog has closed.
        /// </summary>
        bool DoingSelectChanged = false;

        public FeaturesSnapshots() : base()
        {
            InitializeComponent();

            // Force the creation of the handle so window messages work
            this.CreateControl();


            // List view shows a single placeholder line until the background load replaces it with
            // large-icon thumbnails.
            BackupsList.View = View.List;
            BackupsList.Items.Add(new ListViewItem(Localization.NSLocalizedString("Loading List...")));
            // Thumbnail loading reads and resizes files from disk on a background thread;
            // RefreshSnapshots itself marshals the list-view update back to the UI thread.
            new Thread(() =>
            {
                // A background thread does not keep the process alive if the UI closes while it is
                // still loading.
                System.Threading.Thread.CurrentThread.IsBackground = true;
                RefreshSnapshots();
            }).Start();
            BackupsList.BackColor = Color.FromArgb(247, 247, 247);


            // Wider localized text makes both buttons grow; shifting them left by the returned
            // growth keeps their right edges where the designer placed them. With growths of 40
            // and 60, BackupsTakeShot moves 40 left and PerformAutoLayout 100 left, so it stays
            // beside the take-snapshot button.
            if (NewUIDialog.IsWideLocalizedUI)
            {
                int takeShotGrowth = Localization.GrowWidth(BackupsTakeShot, 1.4);
                int autoLayoutGrowth = Localization.GrowWidth(PerformAutoLayout, 1.75);
                BackupsTakeShot.Left -= (takeShotGrowth);
                PerformAutoLayout.Left -= (takeShotGrowth + autoLayoutGrowth);
            }

            this.RegisterFeature("Snapshots");
            this.FeatureTelemetryID = "Snapshots";
            // Must be set before Initalize, whose guard returns early without it.
            DoneConstructing = true;
            Initalize();
        }
        protected override void OnCreateControl()
        {
            // The handle can be created during the constructor's CreateControl call, before
            // DoneConstructing is set; in that case the constructor's own Initalize call does the
            // work.
            this.ControlCreated = true;
            this.Initalize();
        }
        protected override void Initalize()
        {
            // Runs only once both construction and handle creation are done, whichever of the two
            // comes last.
            if (!DoneConstructing || !ControlCreated) return;

            // Without the purchase, "None" is always shown. Otherwise per-resolution storage takes
            // precedence over scaling when AdjustGroupsForResolution is on. Setting Checked raises
            // the handlers below, each of which returns early unless Initalized is true.
            if (!Settings.AdjustGroupsForResolution || !IsPurchased) OptionPreserveLayoutNone.Checked = true;
            else if (Settings.StoreGroupDataPerResolution) OptionPreserveLayoutPerResolution.Checked = true;
            else OptionPreserveLayoutScale.Checked = true;

            TipDisableSnapping.Visible = IsPurchased;
            PerformAutoLayout.Visible = IsPurchased;
            OptionIconsFollowPrimaryScreen.Checked = IsPurchased && Settings.AdjustGroupsForResolution_FollowPrimary;
            AutoTakeSnapshots.Checked = IsPurchased && Settings.AutoTakeSnapshots;
            OptionSnapInLine.Checked = IsPurchased && Settings.SnapLineUpFences;
            OptionSnapSize.Checked = IsPurchased && Settings.SnapToDiscreteSizes;
            // A negative SnapPadding means spacing is off, so -1 unchecks the box.
            OptionSnapSpacing.Checked = IsPurchased && Settings.SnapPadding >= 0;
            OptionSnapSpacingPixels.Enabled = OptionSnapSpacing.Checked;
            // Clamped into the control's range; a stored -1 shows as 0, and a value above the
            // NumericUpDown Maximum shows as that maximum.
            OptionSnapSpacingPixels.Value = Math.Min(OptionSnapSpacingPixels.Maximum, Math.Max(0, Settings.SnapPadding));

            OptionPreserveLayoutResetArea.Visible = OptionPreserveLayoutPerResolution.Checked;
            // Following the primary monitor is offered only with the scaling option, matching
            // OptionPreserveLayout_CheckedChanged.
            OptionIconsFollowPrimaryScreen.Enabled = IsPurchased && OptionPreserveLayoutScale.Checked;

            FlickingEnabled.Checked = Settings.IsFlickingEnabled;
            // Clamped to the designer range 25..250, so a stored 300 shows as 250 and 10 shows as
            // 25.
            FlickSensitivity.Value = Math.Min(FlickSensitivity.Maximum, Math.Max(FlickSensitivity.Minimum, Settings.FlickSensitivity));
            FlickSensitivity.Visible = FlickingEnabled.Visible && FlickingEnabled.Checked;
            FlickSensitivityLabel.Visible = FlickingEnabled.Visible && FlickingEnabled.Checked;
            FlickSensitivityLabelA.Visible = FlickingEnabled.Visible && FlickingEnabled.Checked;
            FlickSensitivityLabelB.Visible = FlickingEnabled.Visible && FlickingEnabled.Checked;
            // The reset link appears only when the saved sensitivity differs from the default 100.
            FlickSensitivityReset.Visible = FlickingEnabled.Visible && FlickingEnabled.Checked && Settings.FlickSensitivity != 100;
            
            base.Initalize();
        }

        /// <summary>
        /// Changes the icon grid spacing of a list view in large-icon mode.
        /// </summary>
        public void SetSpacing(ListView LV, short x, short y)
        {
            // lParam packs y into the high word and x into the low word, so x=217, y=212 gives
            // 212*65536+217. PostMessage only queues the message and does not wait for it.
            PostMessage(LV.Handle, LVM_SETICONSPACING, 0, y * 65536 + x);
            LV.Refresh();
        }

        /// <summary>
        /// Rebuilds Snapshots from the backups folder, then repopulates BackupsList on the UI
        /// thread. Called from the background thread in the constructor and directly from UI
        /// handlers after snapshots change.
        /// </summary>
        public void RefreshSnapshots()
        {

            // Sleeps in 100 ms steps while neither DoneConstructing nor ControlCreated is set.
            while (!DoneConstructing && !ControlCreated)
                System.Threading.Thread.Sleep(100);

            string dirPath = Constants.Dirs.BackupsDir;
            // If the folder is missing, Snapshots and the list are left as they are, including the
            // "Loading List..." placeholder.
            if (!System.IO.Directory.Exists(dirPath)) return;

            Snapshots.Clear();
            DirectoryInfo dirInfo = new DirectoryInfo(dirPath);
            foreach (FileInfo fi in dirInfo.GetFiles())
            {
                // Only files whose extension ends in "xml", in any letter case, are treated as
                // snapshot descriptions.
                if (!fi.Extension.ToLower().EndsWith("xml")) continue;
                ToolsPaneA.SnapshotInfo snapshot = null;
                // A file that fails to deserialize is skipped rather than stopping the scan.
                try { snapshot = (ToolsPaneA.SnapshotInfo)Helpers.ObjectSerializer.Deserialize(typeof(ToolsPaneA.SnapshotInfo), fi.FullName); }
                catch { }
                if (snapshot == null) continue;
                if (snapshot.GUID == "") continue;
                // Without the Snapshots feature, entries whose GUID contains a hyphen are left
                // out.
                if (!Features.Purchased_AlwaysTrue[FeatureID.Snapshots])
                {
                    if (snapshot.GUID.Contains("-")) continue;
                }
                // Each snapshot needs a companion "<GUID>_thumb.png" in the same folder; entries
                // without one are not listed.
                string thumbpath = Path.Combine(dirPath, snapshot.GUID + "_thumb.png");
                if (!File.Exists(thumbpath)) continue; // BAD!
                Bitmap thumb = null;
                try
                {
                    Bitmap tmpBitmap = new Bitmap(thumbpath);
                    thumb = ImageResizing.DuplicateImage(tmpBitmap);
                    // tmpBitmap is disposed once DuplicateImage has returned, so only thumb is
                    // kept.
                    tmpBitmap.Dispose();
                }
                catch { }
                if (thumb == null || thumb.Width < 2 || thumb.Height < 2)
                    continue; // BAD! We need a thumbnail!

                snapshot.ThumbnailImage = thumb;
                // Thumbnails larger than 256 on either side are scaled so the longest edge is 256.
                if (thumb.Width > 256 || thumb.Height > 256)
                    snapshot.ThumbnailImage = ImageResizing.ResizeImage_LongestEdge(thumb, 256);
                Snapshots.Add(snapshot);
            }

            // Finds the largest width and height among all thumbnails so every image can be padded
            // to one common size.
            Size biggestSize = new Size(0, 0);
            foreach (ToolsPaneA.SnapshotInfo snap in Snapshots)
            {
                if (snap.ThumbnailImage != null)
                {
                    biggestSize.Width = Math.Max(biggestSize.Width, snap.ThumbnailImage.Width);
                    biggestSize.Height = Math.Max(biggestSize.Height, snap.ThumbnailImage.Height);
                }
            }
            // Clamped to 1..256, so an empty list yields 1x1 instead of a zero size.
            biggestSize.Width = Math.Max(1, Math.Min(256, biggestSize.Width));
            biggestSize.Height = Math.Max(1, Math.Min(256, biggestSize.Height));

            foreach (ToolsPaneA.SnapshotInfo snap in Snapshots)
            {
                if (snap.ThumbnailImage != null)
                {
                    // Smaller thumbnails are centred on a white canvas of the common size. With a
                    // 256x160 canvas and a 200x160 thumbnail, the image is drawn at
                    // x=(256-200)/2=28, y=0.
                    if (biggestSize != snap.ThumbnailImage.Size)
                    {
                        Bitmap newThumb = new Bitmap(biggestSize.Width, biggestSize.Height, snap.ThumbnailImage.PixelFormat);
                        Graphics canvasGfx = Graphics.FromImage(newThumb);

                        canvasGfx.Clear(System.Drawing.Color.White);
                        canvasGfx.DrawImage(snap.ThumbnailImage,
                            new Rectangle((biggestSize.Width - snap.ThumbnailImage.Width) / 2, (biggestSize.Height - snap.ThumbnailImage.Height) / 2, snap.ThumbnailImage.Width, snap.ThumbnailImage.Height),
                            0, 0, snap.ThumbnailImage.Width, snap.ThumbnailImage.Height, GraphicsUnit.Pixel);
                        snap.ThumbnailImage = newThumb;
                    }
                }
            }

            // Oldest first, so the newest snapshot is the last item; BackupsTakeShot_Click and the
            // scrolling below depend on that.
            Snapshots.Sort((ToolsPaneA.SnapshotInfo s1, ToolsPaneA.SnapshotInfo s2) =>
            {
                return Comparer<DateTime>.Default.Compare(s1.Timestamp, s2.Timestamp);
            });

            // Everything touching BackupsList runs here, on the UI thread via Invoke when called
            // from the background thread, or directly otherwise.
            MethodInvoker mi = new MethodInvoker(() =>
            {
                // Applies the Explorer visual style to the list view; the third argument passes 0
                // as the sub-id list.
                SetWindowTheme(BackupsList.Handle, "EXPLORER", 0);
                BackupsList.View = View.LargeIcon;
                BackupsList.MultiSelect = false;
                BackupsList.LargeImageList = new ImageList();
                BackupsList.LargeImageList.ColorDepth = ColorDepth.Depth32Bit;
                BackupsList.Items.Clear();
                Size imageSize = new Size(0, 0);
                foreach (ToolsPaneA.SnapshotInfo snap in Snapshots)
                {
                    if (snap.ThumbnailImage != null && snap.ThumbnailImage.Width > 10 && snap.ThumbnailImage.Height > 10)
                    {
                        // Image list size is 75% of the thumbnail scaled for DPI; a 256x160
                        // thumbnail gives 192x120 before ScaleUI. Images 10 pixels or smaller on
                        // either side are ignored here and below.
                        Size thisSize = new Size((int)(snap.ThumbnailImage.Size.Width * 0.75), (int)(snap.ThumbnailImage.Size.Height * 0.75));
                        thisSize.Width = Program.ScaleUI(thisSize.Width);
                        thisSize.Height = Program.ScaleUI(thisSize.Height);
                        if (thisSize.Width > imageSize.Width) imageSize.Width = thisSize.Width;
                        if (thisSize.Height > imageSize.Height) imageSize.Height = thisSize.Height;
                    }
                }
                // Capped at 256 on each side, the largest size this code lets the image list use.
                if (imageSize.Width > 256) imageSize.Width = 256;
                if (imageSize.Height > 256) imageSize.Height = 256;
                if (imageSize.Width != 0 && imageSize.Height != 0)
                    BackupsList.LargeImageList.ImageSize = imageSize;
                foreach (ToolsPaneA.SnapshotInfo snap in Snapshots)
                {
                    // Every snapshot gets an item, even without an image, so item indices stay
                    // aligned with Snapshots.
                    ListViewItem item = new ListViewItem();
                    if (snap.ThumbnailImage != null && snap.ThumbnailImage.Width > 10 && snap.ThumbnailImage.Height > 10)
                    {
                        BackupsList.LargeImageList.Images.Add(snap.ThumbnailImage);
                        // Images are appended in order, so the newly added one is always the last
                        // index.
                        item.ImageIndex = BackupsList.LargeImageList.Images.Count - 1;
                    }

                    string displayTitle = snap.Title;
                    // Only these two fixed titles are translated; user-given titles are shown as
                    // stored.
                    if (displayTitle == "Pre-Install Snapshot") displayTitle = Localization.NSLocalizedString("Pre-Install Snapshot");
                    else if (displayTitle == "First-Use Snapshot") displayTitle = Localization.NSLocalizedString("First-Use Snapshot");

                    item.Text = displayTitle;
                    item.ToolTipText = "Taken: " + snap.Timestamp.ToString();
                    BackupsList.Items.Add(item);
                }
                // Grid cell is the image size plus ScaleUI(25) horizontally and ScaleUI(20)
                // vertically.
                SetSpacing(BackupsList, (short)(BackupsList.LargeImageList.ImageSize.Width + Program.ScaleUI(25d)), (short)(BackupsList.LargeImageList.ImageSize.Height + Program.ScaleUI(20d)));
                if (BackupsList.Items.Count > 0)
                {
                    // With the feature, the newest snapshot is scrolled into view; without it, the
                    // first item is shown once there are more than three.
                    if (Features.Purchased_AlwaysTrue[FeatureID.Snapshots])
                        BackupsList.EnsureVisible(BackupsList.Items.Count - 1);
                    else
                    {
                        if (BackupsList.Items.Count > 3)
                            BackupsList.EnsureVisible(0);
                    }
                }
                BackupsList.Invalidate();
            });
            if (this.InvokeRequired)
                this.Invoke(mi);
            else
                mi.DynamicInvoke(new object[] { });

        }

        private void BackupsTakeShot_Click(object sender, EventArgs e)
        {
            // No snapshot is attempted while Settings.Disabled is true.
            if (Settings.Disabled)
            {
                MessageBox.Show(Localization.NSLocalizedString("Cannot take snapshot while Fences is not enabled."), "Fences");
                return;
            }

            {
                Telemetry.Increment("history", "timesSnapshotsTaken", "anySnapshotsTaken");
                if (ToolsPaneA.TakeSnapshot(0, true))
                    MessageBox.Show(Localization.NSLocalizedString("Snapshot taken!"), "Fences");
                // Called on the UI thread, so the list is rebuilt before the lines below read it.
                RefreshSnapshots();
                if (BackupsList.Items.Count > 0)
                {
                    BackupsList.Focus();
                    // After the ascending sort, the last item is the newest snapshot.
                    BackupsList.Items[BackupsList.Items.Count - 1].Focused = true;
                    BackupsList.EnsureVisible(BackupsList.Items.Count - 1);
                }
                return;
            }
        }

        private void BackupsList_SelectedIndexChanged(object sender, EventArgs args)
        {
            if (BackupsList.SelectedItems.Count == 0) return;
            if (BackupsList.SelectedIndices.Count == 0) return;
            // Guards against a selection with no matching snapshot, such as the "Loading List..."
            // placeholder while Snapshots is still empty.
            if (Snapshots.Count <= BackupsList.SelectedIndices[0]) return;

            // Can't restore disabled fences!
            if (Settings.Disabled)
            {
                MessageBox.Show(Localization.NSLocalizedString("Cannot restore snapshots while Fences is not enabled."), "Fences");
                return;
            }

            if (DoingSelectChanged) return;
            DoingSelectChanged = true;

            // The dialog opens 250 ms after the click instead of inside the selection event; the
            // tick reads the selection again and does nothing if it has been cleared.
            System.Windows.Forms.Timer UnSelectEverythingTimer = new System.Windows.Forms.Timer();
            UnSelectEverythingTimer.Interval = 250;
            UnSelectEverythingTimer.Tick += new EventHandler((object a, EventArgs b) =>
                {
                    UnSelectEverythingTimer.Stop();
                    if (BackupsList.SelectedIndices.Count == 0)
                    {
                        DoingSelectChanged = false;
                        return;
                    }
                    int selectedIndex = BackupsList.SelectedIndices[0];
                    // Relies on item index equal to Snapshots index, which RefreshSnapshots keeps.
                    ToolsPaneA.SnapshotInfo snapshot = Snapshots[selectedIndex];

                    Control f = this.FindForm();
                    if (f == null) f = this;
                    ToolsBackupRestore restoreDialog = new ToolsBackupRestore(snapshot);

                    restoreDialog.ShowDialog(this);
                    // Clearing raises SelectedIndexChanged again, but it returns at the first
                    // guard because nothing is selected.
                    BackupsList.SelectedItems.Clear(); // prevents double-activation
                    DoingSelectChanged = false;

                    string xmlPath = Path.Combine(Constants.Dirs.BackupsDir, snapshot.GUID + ".xml");
                    string imagePath = Path.Combine(Constants.Dirs.BackupsDir, snapshot.GUID + ".png");
                    string thumbPath = Path.Combine(Constants.Dirs.BackupsDir, snapshot.GUID + "_thumb.png");
                    // Delete removes the XML, full image and thumbnail if present, then rebuilds
                    // the list and skips all restore handling.
                    if (restoreDialog.Result == ToolsBackupRestore.RestoreResult.Delete)
                    {
                        // Delete backup!
                        try
                        {
                            if (File.Exists(xmlPath))
                                File.Delete(xmlPath);
                            if (File.Exists(imagePath))
                                File.Delete(imagePath);
                            if (File.Exists(thumbPath))
                                File.Delete(thumbPath);

                            MessageBox.Show(Localization.NSLocalizedString("Snapshot deleted"), "Fences");
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(Localization.NSLocalizedString("Problem deleting snapshot.") + "\n\n" + ex.Message, "Fences");
                        }
                        Telemetry.Increment("history", "timesSnapshotsDeleted", "anySnapshotsDeleted");
                        RefreshSnapshots();
                        return;
                    }


                    // rename snapshot
                    if (restoreDialog.Renamed)
                    {
                        try
                        {
                            Telemetry.Increment("history", "timesSnapshotsRenamed", "anySnapshotsRenamed");
                            // Writes the snapshot object that was passed to the dialog back over
                            // its own XML file; if saving fails, the method returns before any
                            // retake or restore.
                            Helpers.ObjectSerializer.Serialize(snapshot, xmlPath);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Problem saving renaming.\n\n" + ex.Message, "Fences");
                            return;
                        }
                    }


                    // The current layout is captured as a new snapshot before the chosen one is
                    // restored below.
                    if (restoreDialog.Result == ToolsBackupRestore.RestoreResult.RestoreAndSnapshot)
                    {
                        // snapshot unless you cancel
                        ToolsPaneA.TakeSnapshot();
                    }

                    if (restoreDialog.Result == ToolsBackupRestore.RestoreResult.Retake)
                    {
                        // retake the current snapshot
                        Telemetry.Increment("history", "timesSnapshotsRetaken", "anySnapshotsRetaken");
                        // Overwrites the same snapshot, keeping its title and GUID.
                        ToolsPaneA.TakeSnapshot(0, false, snapshot.Title, snapshot.GUID, true, true);
                        RefreshSnapshots();
                    }

                    if (restoreDialog.Renamed || restoreDialog.Result == ToolsBackupRestore.RestoreResult.RestoreAndSnapshot)
                        RefreshSnapshots();

                    // Both restore choices end here, after any rename or pre-restore snapshot has
                    // been handled.
                    if (restoreDialog.Result == ToolsBackupRestore.RestoreResult.Restore ||
                        restoreDialog.Result == ToolsBackupRestore.RestoreResult.RestoreAndSnapshot)
                    {
                        // Log it
                        Telemetry.Increment("history", "timesSnapshotsRestored", "anySnapshotsRestored");

                        // restore backup
                        ToolsPaneA.RestoreSnapshot(snapshot);
                    }

                    // Uses the index from before any list rebuild.
                    BackupsList.EnsureVisible(selectedIndex);

                });

            UnSelectEverythingTimer.Start();
        }

        private void AutoTakeSnapshots_CheckedChanged(object sender, EventArgs e)
        {
            // Like the other option handlers, this ignores changes made while loading values and
            // changes made without the purchase.
            if (!Initalized) return;
            if (!IsPurchased) return;

            Settings.AutoTakeSnapshots = AutoTakeSnapshots.Checked;
        }


        /// <summary>
        /// Raised by each radio button that changes, so one switch runs this twice; both runs write
        /// the same final state. None maps to (false, false), Scale to (true, false), PerResolution
        /// to (true, true).
        /// </summary>
        private void OptionPreserveLayout_CheckedChanged(object sender, EventArgs e)
        {
            if (!Initalized) return;
            if (!IsPurchased) return;

            Settings.AdjustGroupsForResolution = (OptionPreserveLayoutScale.Checked || OptionPreserveLayoutPerResolution.Checked);
            Settings.StoreGroupDataPerResolution = OptionPreserveLayoutPerResolution.Checked;

            OptionPreserveLayoutResetArea.Visible = OptionPreserveLayoutPerResolution.Checked;
            OptionIconsFollowPrimaryScreen.Enabled = OptionPreserveLayoutScale.Checked;

            Settings.UpdateDesktop_Post();
        }

        /// <summary>
        /// Deletes every value under the Settings key whose name starts with "Resolution", then
        /// reloads the desktop; does nothing if the key cannot be opened.
        /// </summary>
        private void OptionPreserveLayoutReset_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            RegistryKey key = Settings.GetKey("Settings", true);
            if (key == null) return;
            string[] skeys = key.GetValueNames();
            foreach (var skey in skeys)
                if (skey.StartsWith("Resolution"))
                    key.DeleteValue(skey);
            Settings.UpdateDesktop_FullReload(false);
            MessageBox.Show(this.FindForm(), Localization.NSLocalizedString("Stored screen-resolution information has been reset.\n\nYour fences will be scaled to the new screen resolution the next time you change screen resolutions, after which their new positions will be stored."), "Fences", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void OptionIconsFollowPrimaryScreen_CheckedChanged(object sender, EventArgs e)
        {
            if (!Initalized) return;
            if (!IsPurchased) return;
            Settings.AdjustGroupsForResolution_FollowPrimary = OptionIconsFollowPrimaryScreen.Checked;
        }

        private void OptionSnapInLine_CheckedChanged(object sender, EventArgs e)
        {
            if (!Initalized) return;
            if (!IsPurchased) return;

            Settings.SnapLineUpFences = OptionSnapInLine.Checked;
            Settings.UpdateDesktop_Post();
        }

        private void OptionSnapSize_CheckedChanged(object sender, EventArgs e)
        {
            if (!Initalized) return;
            if (!IsPurchased) return;

            Settings.SnapToDiscreteSizes = OptionSnapSize.Checked;
            Settings.UpdateDesktop_Post();
        }

        /// <summary>
        /// Unchecking stores -1 as the "no spacing" marker that Initalize reads back; checking
        /// stores the current pixel value.
        /// </summary>
        private void OptionSnapSpacing_CheckedChanged(object sender, EventArgs e)
        {
            if (!Initalized) return;
            if (!IsPurchased) return;

            OptionSnapSpacingPixels.Enabled = OptionSnapSpacing.Checked;
            if (OptionSnapSpacing.Checked)
                Settings.SnapPadding = (int)OptionSnapSpacingPixels.Value;
            else
                Settings.SnapPadding = -1;
            Settings.UpdateDesktop_Post();
        }

        private void OptionSnapSpacingPixels_ValueChanged(object sender, EventArgs e)
        {
            if (!Initalized) return;
            if (!IsPurchased) return;

            // The pixel count is saved only while spacing is on, so a -1 stored while it is off is
            // not overwritten.
            if (OptionSnapSpacing.Checked)
            {
                Settings.SnapPadding = (int)OptionSnapSpacingPixels.Value;
                Settings.UpdateDesktop_Post();
            }
        }

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern int SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern int PostMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        /// <summary>
        /// Used in RefreshSnapshots to give BackupsList the Explorer style.
        /// </summary>
        [DllImport("uxtheme.dll", ExactSpelling = true, CharSet = CharSet.Unicode)]
        public extern static int SetWindowTheme(IntPtr hWnd, String pszSubAppName, int NULL);

        /// <summary>
        /// The designer attaches this to the snapshot and touch section headers, their separators
        /// and BackupsList, forcing each back to enabled whenever its Enabled changes. The second
        /// event it causes finds the control already enabled and changes nothing.
        /// </summary>
        private void ALWAYSENDABLED_EnabledChanged(object sender, EventArgs e)
        {
            ((Control)sender).Enabled = true;
        }

        private void PerformAutoLayout_Click(object sender, EventArgs e)
        {
            // Nothing runs unless the user answers Yes.
            if (MessageBox.Show(Localization.NSLocalizedString("On first run, Fences gave the opportunity to automatically sort your desktop icons into a few basic categories, to make it easier to start using the program. Would you like to perform this auto-layout again?"), "Fences", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;

            Telemetry.Increment("history", "timesSnapshotsRanAutoLayout", "triedSnapshotsRanAutoLayout");
            // The list is rebuilt only when the auto-layout reports success.
            if (ToolsPaneB.DoAutoLayout_ClickStatic(sender, e))
                RefreshSnapshots();
        }

        private void FencesEnabled_CheckedChanged(object sender, EventArgs e)
        {
            if (!Initalized) return;
            // Forwards to the static enable/disable handler once values have been loaded.
            FencesHome.EnableDisableOption_CheckedChangedStatic(sender, e);
        }

        private void FencesEnabled_EnabledChanged(object sender, EventArgs e)
        {

        }

        private void FlickingEnabled_CheckedChanged(object sender, EventArgs e)
        {
            if (!Initalized) return;
            Settings.IsFlickingEnabled = FlickingEnabled.Checked;
            // Sensitivity controls show only while flicking is both visible and checked, matching
            // Initalize.
            FlickSensitivity.Visible = FlickingEnabled.Visible && FlickingEnabled.Checked;
            FlickSensitivityLabel.Visible = FlickingEnabled.Visible && FlickingEnabled.Checked;
            FlickSensitivityLabelA.Visible = FlickingEnabled.Visible && FlickingEnabled.Checked;
            FlickSensitivityLabelB.Visible = FlickingEnabled.Visible && FlickingEnabled.Checked;
            FlickSensitivityReset.Visible = FlickingEnabled.Visible && FlickingEnabled.Checked && Settings.FlickSensitivity != 100;
        }

        private void FlickSensitivity_Scroll(object sender, EventArgs e)
        {
            if (!Initalized) return;
            // Values outside 25..250 are ignored rather than saved.
            if (FlickSensitivity.Value < FlickSensitivity.Minimum || FlickSensitivity.Value > FlickSensitivity.Maximum) return;
            Settings.FlickSensitivity = FlickSensitivity.Value;
            FlickSensitivityReset.Visible = FlickingEnabled.Visible && FlickingEnabled.Checked && Settings.FlickSensitivity != 100;
        }

        private void FlickSensitivityReset_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Settings is written directly because assigning Value from code does not raise
            // Scroll, so FlickSensitivity_Scroll would not save it.
            Settings.FlickSensitivity = 100;
            FlickSensitivity.Value = 100;
            FlickSensitivityReset.Visible = false;
        }


    }
}
