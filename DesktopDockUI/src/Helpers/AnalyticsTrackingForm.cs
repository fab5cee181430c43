/*
 * Runs a hidden, off-screen form whose web browser loads an analytics page and polls until the
 * page script reports it is alive. It then either takes a forced list of paths or builds usage
 * reports from desktop groups, icons, OS and purchase state. It sends one report per second
 * through the page script. After the last report it waits five seconds, records the time for
 * computed reports only, and closes itself. If the page never becomes ready within twenty seconds,
 * the form closes without sending.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DesktopDockUI.Simulation;
using DesktopDockUI.TrialActivation;

namespace DesktopDockUI.Helpers
{
	public partial class AnalyticsTrackingForm : Form
	{
        /// <summary>
        /// The parameterless form sends the computed usage reports.
        /// </summary>
        public AnalyticsTrackingForm() : this(null) { }

        /// <summary>
        /// When set, these paths are sent instead of the computed reports, and LastRegMark is not
        /// updated. Items are removed as they are sent, so the caller's list is emptied.
        /// </summary>
        private List<string> URLsToTrackForced = null;

		public AnalyticsTrackingForm(List<string> URLsToTrackForced)
			: base()
		{
			// Must run before tracking starts, because it creates TrackingBrowser.
			InitializeComponent();

			// Places the form far off screen so nothing appears even if it is shown.
			Left = -50000; Top = -50000;

            // An empty list is treated the same as no forced list.
            if (URLsToTrackForced != null && URLsToTrackForced.Count > 0)
                this.URLsToTrackForced = URLsToTrackForced;

			InitalizeTracking();
		}

		/// <summary>
		/// Keeps the form hidden: any attempt to show it is reversed at once, and base handling
		/// runs only for the hidden state.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e)
		{
			if (Visible)
			{
				Visible = false;
			}
			else
				base.OnVisibleChanged(e);
		}

        /// <summary>
        /// Polls every 100 ms on the UI thread until the page answers IsAlive, then starts sending.
        /// After MAX_WAIT_SECONDS (20) without an answer, the form closes and nothing is sent.
        /// </summary>
        private void InitalizeTracking()
        {
            TrackingBrowser.Navigate("http://appanalytics.jalmetro.com?Fences=" + FencesVersion.VersionBase);

            DateTime TimeStartedWaiting = DateTime.Now;
            Timer ReadyPollingTimer = new Timer();
            ReadyPollingTimer.Interval = 100;
            ReadyPollingTimer.Tick += (a, b) =>
                {
                    if (IsTrackingReady())
                    {
                        PerformTracking();
                        ReadyPollingTimer.Stop();
                    }
                    else if ((DateTime.Now - TimeStartedWaiting).TotalSeconds > MAX_WAIT_SECONDS)
                    {
                        ReadyPollingTimer.Stop();
                        Close();
                    }
                };

            ReadyPollingTimer.Start();
        }

        /// <summary>
        /// Ready only when the document has fully loaded and the page script IsAlive returns a
        /// non-null value. Any script error counts as not ready.
        /// </summary>
        private bool IsTrackingReady()
        {
            bool IsReady = false;

            try
            {
                if (TrackingBrowser != null && TrackingBrowser.Document != null && TrackingBrowser.ReadyState == WebBrowserReadyState.Complete)
                {
                    object value = TrackingBrowser.Document.InvokeScript("IsAlive");
                    if (value != null)
                        IsReady = true;
                }
            }
            catch { }

            return IsReady;
        }

        /// <summary>
        /// Ensures an install identifier exists before any report is sent, including forced ones.
        /// </summary>
        private void PerformTracking()
        {
            if (string.IsNullOrEmpty(Settings.InstallGUID))
                Settings.InstallGUID = Guid.NewGuid().ToString();

            if (URLsToTrackForced != null && URLsToTrackForced.Count > 0)
            {
                PerformTracking(URLsToTrackForced);
                return;
            }

            int Fences = 0;
            int Icons = 0;
            int EnabledFolders = 0;
            int DeskCount = 0;

            bool Purchased = Features.Purchased_Real[FeatureID.All];

            // Checks run from newest to oldest, so the first match wins; an OS that matches none
            // stays "unknown".
            string OsName = "unknown";
            if (Utils.IsWinNext())
                OsName = "next";
            else if (Utils.IsWin8())
                OsName = "8";
            else if (Utils.IsWin7())
                OsName = "7";
            else if (Utils.IsVista())
                OsName = "vista";
            else if (Utils.IsXP())
                OsName = "xp";
            string PersonalBusiness = "personal";
            if (Utils.IsWinBusinessOrEnterprise)
                PersonalBusiness = "enterprise";

            Simulation.DeskGroupSettings AllGroups = new Simulation.DeskGroupSettings();
            Simulation.IconElementSettings AllIcons = new Simulation.IconElementSettings();

            // Both bounds start at 0, so the range always includes index 0. For example, groups at
            // indexes -1 and 2 give 2 - (-1) + 1 = 4 desktops. With everything at 0 the count is
            // 1, and the report says no.
            int LowestSwipeIndex = 0, HighestSwipeIndex = 0;
            foreach (DeskGroup group in AllGroups.Groups)
            {
                if (group.IsFolderView)
                    EnabledFolders++;

                if (group.SwipeIndex < LowestSwipeIndex)
                    LowestSwipeIndex = group.SwipeIndex;

                if (group.SwipeIndex > HighestSwipeIndex)
                    HighestSwipeIndex = group.SwipeIndex;
            }
            foreach (IconElement icon in AllIcons.Icons)
            {
                if (icon.SwipeIndex < LowestSwipeIndex)
                    LowestSwipeIndex = icon.SwipeIndex;

                if (icon.SwipeIndex > HighestSwipeIndex)
                    HighestSwipeIndex = icon.SwipeIndex;
            }
            DeskCount = HighestSwipeIndex - LowestSwipeIndex + 1;

            Fences = AllGroups.Groups.Count;
            // Rounds the icon count down into buckets of 5, 10 or 25 by integer division: 7 gives
            // 5, 37 gives 30, 83 gives 75.
            if (AllIcons.Icons.Count < 10)
                Icons = AllIcons.Icons.Count / 5 * 5;
            else if (AllIcons.Icons.Count < 50)
                Icons = AllIcons.Icons.Count / 10 * 10;
            else
                Icons = AllIcons.Icons.Count / 25 * 25;

            List<string> urlStrings = new List<string>();
            // The bucket of remaining trial days is appended only when the product is not
            // purchased.
            urlStrings.Add("/Fences3/activity-running/" + (Purchased ? "activated" : "trial") + "-" + PersonalBusiness + (Purchased ? "" : "/" + TrialActivation.TrialActivation.DaysRemainingBucketedForAnalytics));
            urlStrings.Add("/Fences3/activity-os/" + OsName + "-" + PersonalBusiness + "/" + (Purchased ? "activated" : "trial") + (Purchased ? "" : "/" + TrialActivation.TrialActivation.DaysRemainingBucketedForAnalytics));
            urlStrings.Add("/Fences3/settings-folderfences/" + (EnabledFolders > 0 ? "yes/" + EnabledFolders.ToString() : "no"));
            urlStrings.Add("/Fences3/settings-swipedesktops/" + (DeskCount > 1 ? "yes/" + DeskCount.ToString() : "no"));
            urlStrings.Add("/Fences3/settings-fences/" + Fences.ToString());
            urlStrings.Add("/Fences3/settings-icons/" + Icons.ToString());

            foreach (string s in urlStrings)
                System.Console.WriteLine(s);

            PerformTracking(urlStrings);
        }

        /// <summary>
        /// Sends one path per tick, one second apart, removing each from the list. After the last
        /// path the interval grows to 5 seconds. The next tick then records LastRegMark, for
        /// computed reports only, and closes the form.
        /// </summary>
        private void PerformTracking(List<string> UrlsToTrack)
        {
            Timer PerformEventTimer = new Timer();
            PerformEventTimer.Interval = 1000;
            PerformEventTimer.Tick += (a, b) =>
                {
                    if (UrlsToTrack.Count == 0)
                    {
                        if (URLsToTrackForced == null) // Don't write settings if called with forced URLs (service stuff)
                            Settings.LastRegMark = DateTime.Now;

                        PerformEventTimer.Stop();

                        Close();
                    }
                    else
                    {
                        string url = UrlsToTrack[0];
                        UrlsToTrack.RemoveAt(0);

                        TrackEventInternal(url);

                        if (UrlsToTrack.Count == 0)
                        {
                            PerformEventTimer.Interval = 5000;
                        }
                    }
                };
            PerformEventTimer.Start();
        }

		/// <summary>
		/// Errors are logged, not thrown, so one failed report does not stop the timer from sending
		/// the rest.
		/// </summary>
		private void TrackEventInternal(string URL)
		{
			try
			{
                TrackingBrowser.Document.InvokeScript("TrackView", new object[] { URL });

                if (Error.ShowDebugOutput)
                    System.Diagnostics.Debug.WriteLine("Recorded: " + URL);
			}
			catch (Exception ex)
			{
				Error.Log("Register Event Failed (" + URL + ")", ex);
			}
		}
	}
}
