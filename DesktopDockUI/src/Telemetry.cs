/*
 * Collects usage statistics, turns them into analytics event hits and posts them over HTTP, or
 * copies them to the clipboard. Beacon picks an action, and BeaconInternal checks the remote
 * config and retries on a timed schedule. ReadAllProperties merges stored counters from the
 * registry Stats subkeys with live probes from _ReadCurrentConfig and _ReadSystemSettings, each
 * recorded through Apply as a "Category\Label" key with a "value`dim1`dim2" string.
 * ParseAllProperties turns those pairs into ReportingData, and ReportEventsInternal stamps the
 * shared dimensions, builds hit strings with PostDataForEvent and sends them in groups of ten
 * through SubmitEvents. The Stats registry tree is shared state: Increment writes it, the readers
 * consume it, and Clear deletes it after a successful send, when Settings.ReportState also becomes
 * 1 and blocks later sends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Management;
using System.Runtime.InteropServices;
using Jalmetro.ApplicationServices;
using Microsoft.Win32;
using System.Threading;

namespace DesktopDockUI
{
    public static class Telemetry
    {
        /// <summary>
        /// One shared generator supplies the "z" value of every hit built by PostDataForEvent, so
        /// hits built in quick succession get different numbers.
        /// </summary>
        static Random Rando = new Random();

        /// <summary>
        /// One analytics event. Category and Label come from the two halves of a property key,
        /// Value from the first backtick-separated part of its string, Action is overwritten with
        /// the beacon action before sending, and PropertyID is filled by
        /// AddStandardCustomPropertiesToEvents.
        /// </summary>
        public class ReportingData
        {
            /// <summary>
            /// Must be non-empty before PostDataForEvent is called, or that method throws.
            /// </summary>
            public string PropertyID;

            public string Category;
            public string Action;
            public string Label;
            public uint Value;


            /// <summary>
            /// Keys 1 and 2 come from the second and third backtick parts of a stored value; keys
            /// 7, 8 and 9 are added to every event by AddStandardCustomPropertiesToEvents. Each key
            /// N is sent as a "cdN" parameter.
            /// </summary>
            public Dictionary<int, string> CustomDimensions = new Dictionary<int, string>();
            /// <summary>
            /// Keys 5 to 10 are filled by AddStandardCustomPropertiesToEvents when the matching
            /// source event exists; each key N is sent as "cmN".
            /// </summary>
            public Dictionary<int, uint> CustomMetrics = new Dictionary<int, uint>();
        }


        /// <summary>
        /// Native product-type query used by GetProductType; its boolean result is not read there,
        /// only the out value.
        /// </summary>
        [DllImport("kernel32.dll")]
        static extern bool GetProductInfo(int dwOSMajorVersion, int dwOSMinorVersion, int dwSpMajorVersion, int dwSpMinorVersion, out uint pdwReturnedProductType);

        /// <summary>
        /// Maps a public command to an internal action name and retry count, and returns false at
        /// once for an unrecognised command, when Program.EnsureOnly rejects the command, or when
        /// the user opted out. Example: "licenseFound" becomes action "purchased" with up to 4
        /// attempts; "uninstall" becomes "uninstalled" with 2.
        /// </summary>
        public static bool Beacon(string BeaconCommand)
        {
            if (!Program.EnsureOnly(BeaconCommand)) return false;
            if (Settings.OptOutTrialTelemetry)
            {
                // The opt-out is logged before returning so it can be told apart from a
                // server-side refusal in the log.
                Error.LogMessage("TrialBeacon: Opted Out");
                return false;
            }

            // Each branch returns straight away. "dump" and "clipboard" also get two tries, but
            // ReportEventsInternal sends them to the clipboard rather than the network.
            if (BeaconCommand == "licenseFound")
            {
                //found license, return true
                return BeaconInternal("purchased", 4);
            }
            else if (BeaconCommand == "uninstall")
            {
                //uninstalled
                return BeaconInternal("uninstalled", 2);
            }
            else if (BeaconCommand == "dump")
            {
                //clipboard dump
                return BeaconInternal("dump", 2);
            }
            else if (BeaconCommand == "clipboard")
            {
                //clipboard dump of events
                return BeaconInternal("clipboard", 2);
            }

            // Any other command string, including "test", ends here without reading or sending
            // anything.
            return false;
        }

        /// <summary>
        /// Allows a send only when the remote config names the running build in an enabled marker
        /// and in no disabled marker. Each marker is checked at three widths: the full version,
        /// major.minor followed by ".*", and major followed by ".*". For example, with
        /// VersionInfo.Major equal to 3 the widest check looks for
        /// "TrialTelemetry-BuildEnabled-3.*".
        /// </summary>
        static bool IsBeaconAllowedServer()
        {
            // The config is refreshed first because the checks below read
            // Settings.LastRemoteConfig; they are plain substring tests on that text.
            Program.UpdateRemoteConfig(true);

            if (!Settings.LastRemoteConfig.Contains("TrialTelemetry-BuildEnabled-" + FencesVersion.VersionBase3NoRevision) &&
                !Settings.LastRemoteConfig.Contains("TrialTelemetry-BuildEnabled-" + FencesVersion.VersionBase2MajorMinor + ".*") &&
                !Settings.LastRemoteConfig.Contains("TrialTelemetry-BuildEnabled-" + FencesVersion.VersionInfo.Major + ".*"))
                return false;

            // Runs after the enabled test, so a disabled marker wins even when an enabled marker
            // for the same build is also present.
            if (Settings.LastRemoteConfig.Contains("TrialTelemetry-BuildDisabled-" + FencesVersion.VersionBase3NoRevision) ||
                Settings.LastRemoteConfig.Contains("TrialTelemetry-BuildDisabled-" + FencesVersion.VersionBase2MajorMinor + ".*") ||
                Settings.LastRemoteConfig.Contains("TrialTelemetry-BuildDisabled-" + FencesVersion.VersionInfo.Major + ".*")) //server kill
                return false;



            return true;
        }

        /// <summary>
        /// Reads every property once, then calls ReportEventsInternal up to maxTries times,
        /// stopping at the first success. It runs on the calling thread and blocks it during the
        /// waits: none before try 0, 5 seconds before try 1, 2 minutes before try 2, and 30 minutes
        /// before each later try. With maxTries 4 a full failure takes about 32 minutes and 5
        /// seconds. A maxTries of zero or less still gives one attempt because of Math.Max.
        /// </summary>
        static bool BeaconInternal(string action, int maxTries)
        {

            Error.LogMessage($"TrialBeacon: Requested for {action}");

            // Clipboard actions skip the remote-config gate, so they work without network access;
            // every other action needs IsBeaconAllowedServer.
            if (action != "dump" && action != "clipboard")
            {
                if (!IsBeaconAllowedServer())
                {
                    Error.LogMessage("TrialBeacon: Disabled server side");
                    return false;
                }
            }

            bool success = false;
            // The snapshot is taken once, so every retry sends the same data. ReportEventsInternal
            // rewrites the same dimension and metric keys on each call, so a retry does not add
            // extra fields; only the "z" value changes, because each hit string is rebuilt.
            List<ReportingData> PostData = ParseAllProperties(ReadAllProperties());

            for (int i = 0; i < Math.Max(1, maxTries); i++)
            {
                if (i == 0)
                {
                }
                else if (i == 1)
                    System.Threading.Thread.Sleep(5000);
                else if (i == 2)
                    System.Threading.Thread.Sleep(1000 * 60 * 2);
                else
                    System.Threading.Thread.Sleep(1000 * 60 * 30);

                // success can only turn true on the try that breaks the loop, so the OR-assignment
                // behaves like a plain assignment here.
                success |= ReportEventsInternal(action, PostData);
                if (success) break;

            }

            return success;
        }

        /// <summary>
        /// Turns events into hit strings and either copies them to the clipboard or posts them.
        /// When Settings.ReportState is already 1, it returns true without touching the events, so
        /// Beacon reports success after any earlier successful send. The order matters: categories
        /// are counted from the raw events, the shared fields are added next, then Action is
        /// stamped, the events are sorted, the hit strings are built and grouped.
        /// </summary>
        static bool ReportEventsInternal(string action, List<ReportingData> Events)
        {
            if (Settings.ReportState == 1)
            {
                Error.LogMessage($"TrialBeacon: Skipping, already sent {action}");
                return true; //will not attempt beacon again
            }


            // Both clipboard commands produce the same clipboard text; only the logged action name
            // and the "ea" value differ.
            bool doCopyTestToClipboard = (action == "dump" || action == "clipboard");

            // Per-category counts, for example "historyVariable: 12". They feed the log lines
            // below and the header of the clipboard text.
            Dictionary<string, int> Categories = new Dictionary<string, int>();
            foreach (var evt in Events)
            {
                if (!Categories.ContainsKey(evt.Category)) Categories[evt.Category] = 0;
                Categories[evt.Category]++;
            }


            
            Error.LogMessage($"TrialBeacon: Found {Events.Count} events");
            foreach (var cat in Categories)
                Error.LogMessage($"TrialBeacon: [{cat.Key}: {cat.Value}]");

            // Must run before PostDataForEvent, because it is the step that sets PropertyID on
            // each event.
            AddStandardCustomPropertiesToEvents(Events);

            // Every event gets the same Action, so the sort below orders in practice by Category
            // and then by Label.
            foreach (var evt in Events)
                evt.Action = action;

            Events.Sort((a, b) =>
            {
                int ret = a.Action.CompareTo(b.Action);
                if (ret == 0)
                    ret = a.Category.CompareTo(b.Category);
                if (ret == 0)
                    ret = a.Label.CompareTo(b.Label);
                return ret;
            });


            // PostDataForEvent always returns text that starts with "&v=1", so the empty-string
            // guard only matters if that method changes.
            List<string> PostDatas = new List<string>();
            foreach (var evt in Events)
            {
                string constructed = PostDataForEvent(evt, true);
                if (string.IsNullOrEmpty(constructed)) continue;
                PostDatas.Add(constructed);
            }


            // Splits the hits into groups of at most ten. For example, 23 hits give groups of 10,
            // 10 and 3. With no hits there is still one empty group, which SubmitEvents reports as
            // 200, so an empty send counts as a success.
            List<string> PostBucket = new List<string>();
            List<List<string>> PostBuckets = new List<List<string>>();
            PostBuckets.Add(PostBucket);
            foreach (var data in PostDatas)
            {
                if (PostBucket.Count >= 10)
                {
                    PostBucket = new List<string>();
                    PostBuckets.Add(PostBucket);
                }
                PostBucket.Add(data);
            }

            bool Success = false;

            if (action == "test")
            {
                Success = true;
                Error.LogMessage($"TrialBeacon: Test success-- skipping send");
            }

            // The clipboard text has this layout: the event count, one line per category, one
            // brace-wrapped line per event with its dimension and metric entries whose keys are
            // below 3, and then the endpoint followed by "batch" and each hit string on its own
            // line. This branch never sets ReportState and never clears Stats, so it can be
            // repeated.
            if (doCopyTestToClipboard)
            {
                Success = true;
                string result = "";
                result += Events.Count.ToString() + " events\r\n";
                result += "\r\n";
                foreach (var cat in Categories)
                    result += $"{cat.Key}:{cat.Value}\r\n";
                result += "\r\n";
                foreach (var evt in Events)
                {
                    result += string.Format("{3}category:'{0}', label:'{1}', value:{2}",
                        evt.Category.ToString(),
                        evt.Label.ToString(),
                        evt.Value.ToString(),
                        "{");
                    foreach (var dim in evt.CustomDimensions)
                    {
                        // Keys of 3 and above are the shared values added to every event, so
                        // leaving them out keeps each line to the data of that property.
                        if (dim.Key >= 3) continue;
                        result += string.Format(", cd{0}:'{1}'", dim.Key.ToString(), dim.Value.ToString());
                    }
                    foreach (var dim in evt.CustomMetrics)
                    {
                        if (dim.Key >= 3) continue;
                        result += string.Format(", cm{0}:'{1}'", dim.Key.ToString(), dim.Value.ToString());
                    }
                    result += "}\r\n";

                }
                result += "\r\n";

                result += "\r\n";
                result += Settings.TelemetryEndpoint + "batch";
                foreach (var pd in PostDatas)
                    result += (result.Length > 0 ? "\r\n" : "") + pd;
                // Trim removes the trailing line breaks.
                result = result.Trim();


                // WinForms Clipboard.SetText needs an STA thread; on any other thread it throws,
                // and nothing in this method catches that.
                Clipboard.SetText(result);
                Error.LogMessage($"TrialBeacon: Copied test to clipboard success");
            }
            else
                #region Send To Analytics
            {
                // Each group is posted in one request. If it is not answered with 200, each hit in
                // it is posted alone to the "collect" endpoint. Success becomes true as soon as
                // any group or single hit is accepted, so a partial delivery still counts as
                // success.
                Error.LogMessage($"TrialBeacon: Sending in {PostBuckets.Count} buckets");
                foreach (var PostBuc in PostBuckets)
                {
                    int result = SubmitEvents(PostBuc);
                    if (result == (int)HttpStatusCode.OK)
                    {
                        Error.LogMessage($"TrialBeacon: Bucket success");
                        Success = true;
                        continue;
                    }
                    else
                    {
                        Error.LogMessage($"TrialBeacon: Bucket failed, trying individual");
                        foreach (var postData in PostBuc)
                        {
                            List<string> post = new List<string>();
                            post.Add(postData);
                            result = SubmitEvents(post);
                            if (result == (int)HttpStatusCode.OK)
                            {
                                Error.LogMessage($"TrialBeacon: Individual success");
                                Success = true;
                                continue;
                            }
                            else
                            {
                                Error.LogMessage($"TrialBeacon: Individual failed.\n{postData}");
                            }
                        }
                    }
                }

                // On success the action is recorded as the help tip "Sent-" followed by the
                // action, ReportState is set to 1 so the Enabled property turns false and later
                // calls return early, and the Stats tree is deleted so the counters start again.
                if (Success)
                {
                    Error.LogMessage($"TrialBeacon: Send success!");
                    Settings.SetHelpTip("Sent-" + action, 1);
                    Settings.ReportState = 1;
                    Clear();
                }
                else
                {
                    Error.LogMessage($"TrialBeacon: Sends failed");
                }

                #endregion
            }
            return Success;
        }
        /// <summary>
        /// Reads the trial and license values from Stats\state and derives a license state string
        /// and a day count. It picks four values out of the event list itself and then writes the
        /// same shared dimensions and metrics onto every event. uint.MaxValue marks "not found", so
        /// a metric is only added when its source event was present.
        /// </summary>
        static void AddStandardCustomPropertiesToEvents(List<ReportingData> Events)
        {
            int TrialStart = Utils.SettingsHelp.LoadCU(Constants.Registry.FencesMainKey + "\\Stats\\state", "TrialStarted", -1);
            bool TrialExpired = Utils.SettingsHelp.LoadCU(Constants.Registry.FencesMainKey + "\\Stats\\state", "TrialExpired", false);
            int _license = Utils.SettingsHelp.LoadCU(Constants.Registry.FencesMainKey + "\\Stats\\state", "Licensed", (int)0);

            uint DaysInTrial = 0;
            // TimeSpan.MinValue keeps TotalDays negative, which stops metric 9 being written when
            // there is no trial start.
            TimeSpan TimeSinceTrialStarted = TimeSpan.MinValue;
            try
            {
                // A TrialStarted of -1 (missing) or 0 is skipped. Example: a start 10.6 days ago
                // gives DaysInTrial 11; Math.Round rounds halves to even, so 2.5 days gives 2.
                if (TrialStart > 0)
                {
                    DateTime trialStartObj = DateFromUnixTime(TrialStart);
                    TimeSinceTrialStarted = (DateTime.UtcNow - trialStartObj);
                    DaysInTrial = (uint)Math.Round(Math.Max(0, TimeSinceTrialStarted.TotalDays));
                }
            }
            catch
            {
            }

            // The string "uninitalized" is kept exactly as written. A license wins over a trial,
            // and "-expired" is added in both cases. For example, Licensed=1 with TrialExpired
            // true gives "purchased-expired".
            string licenseState = "uninitalized";
            if (_license > 0 || TrialStart > 0)
            {
                licenseState = (_license > 0) ? "purchased" : "trial";
                if (TrialExpired) licenseState += "-expired";
            }

            uint countLayoutIcons = uint.MaxValue;
            uint timesLayoutGroupCreatedAnyType = uint.MaxValue;
            uint timesLayoutDroppedIconInGroup = uint.MaxValue;
            uint countSystemMonitors = uint.MaxValue;
            // Category is matched with Contains, so "currentConfigVariable" and
            // "currentConfigBinary" both qualify; the Label must match exactly. If several events
            // match, the last one in the list wins.
            foreach (var ev in Events)
            {
                if (ev.Category.Contains("currentConfig"))
                {
                    if (ev.Label == "countLayoutIcons") countLayoutIcons = ev.Value;
                }
                else if (ev.Category.Contains("history"))
                {
                    if (ev.Label == "timesLayoutGroupCreatedAnyType") timesLayoutGroupCreatedAnyType = ev.Value;
                    if (ev.Label == "timesLayoutDroppedIconInGroup") timesLayoutDroppedIconInGroup = ev.Value;

                }
                else if (ev.Category.Contains("systemSettings"))
                {
                    if (ev.Label == "countMonitors") countSystemMonitors = ev.Value;
                }
            }

            foreach (var evt in Events)
            {
                // The same fixed string is written as dimension 7 on every event.
                evt.CustomDimensions[7] = "|V1|";
                // Metric 6 is always present; it takes the value of Settings.DidInitalLayoutStyle.
                evt.CustomMetrics[6] = (uint)Settings.DidInitalLayoutStyle; //inital layout (what was the first user layout)
                if (countLayoutIcons != uint.MaxValue) evt.CustomMetrics[7] = countLayoutIcons;
                if (timesLayoutGroupCreatedAnyType != uint.MaxValue) evt.CustomMetrics[8] = timesLayoutGroupCreatedAnyType;
                if (timesLayoutDroppedIconInGroup != uint.MaxValue) evt.CustomMetrics[5] = timesLayoutDroppedIconInGroup;
                if (countSystemMonitors != uint.MaxValue) evt.CustomMetrics[10] = countSystemMonitors;

                // The native product query runs once per event here, because the call sits inside
                // the loop.
                evt.CustomDimensions[8] = GetProductTypeString_TrimTheCrap();
                evt.CustomDimensions[9] = licenseState;
                // Days in trial goes out as metric 9 only when a trial start exists and lies in
                // the past.
                if (TrialStart > 0 && TimeSinceTrialStarted.TotalDays > 0)
                    evt.CustomMetrics[9] = DaysInTrial;
                // Every event gets the same fixed PropertyID, which satisfies the non-empty check
                // in PostDataForEvent.
                evt.PropertyID = "UA-000000-00";
            }
        }

        /// <summary>
        /// Builds one hit as "&amp;key=value" pairs in the order they were added to the dictionary,
        /// so the result starts with "&amp;". For example:
        /// "&amp;v=1&amp;tid=...&amp;z=...&amp;t=event&amp;ec=historyVariable&amp;ea=purchased&amp;el=timesX&amp;ev=4...".
        /// When DisableURLEncode is true, values go in raw; when false, each value is passed
        /// through HttpUtils.UrlEncode.
        /// </summary>
        public static string PostDataForEvent(ReportingData data, bool DisableURLEncode = true)
        {
            // Throws a plain Exception rather than returning an empty string; ReportEventsInternal
            // does not catch it.
            if (string.IsNullOrEmpty(data.PropertyID)) throw new Exception("no property id");


            Dictionary<string, string> keyValuePairs = new Dictionary<string, string>
            {
                { "v", "1" },
                { "tid", data.PropertyID },
                { "z", Rando.Next().ToString() }, //cache buster
              // t=The type of hit. Must be one of 'pageview', 'screenview', 'event', 'transaction', 'item', 'social', 'exception', 'timing'

                { "t", "event" },
                { "ec", data.Category },
                { "ea", data.Action },
                { "el", data.Label },
                { "ev", data.Value.ToString() }
            };

            int allowCustomBehaviors = 1;

            // The resolution comes from the primary screen only, for example "1920x1080". The UI
            // culture name is lowercased, for example "en-us".
            keyValuePairs["sr"] = Screen.PrimaryScreen.Bounds.Width.ToString() + "x" + Screen.PrimaryScreen.Bounds.Height.ToString();
            keyValuePairs["ul"] = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
            keyValuePairs["an"] = "Fences3";
            // allowCustomBehaviors is formatted with "D3", so the value 1 appends "001".
            keyValuePairs["aid"] = "com.example.fences3.tv" + allowCustomBehaviors.ToString("D3");
            keyValuePairs["av"] = FencesVersion.VersionInfo.ToString();
            // This has side effects: the first call creates and stores an install GUID, which then
            // serves as the lowercased "cid" of every later hit, and it gives InstallBucket a
            // random value if it is still zero.
            if (string.IsNullOrEmpty(Settings.InstallGUID)) Settings.InstallGUID = Guid.NewGuid().ToString();
            if (Settings.InstallBucket == 0) Settings.InstallBucket = new Random().Next();

            keyValuePairs["cid"] = Settings.InstallGUID.ToLower();


            // Built from the OS major.minor version, with "; Win64; x64" when Utils.Is64BitMode is
            // true and "; Touch" when SystemHasTouch is true, followed by the app version. For
            // example, Windows 10, 64-bit, with no touch gives "Mozilla/5.0 (Windows NT 10.0;
            // Win64; x64) ...".
            string FencesUserAgent = $"Mozilla/5.0 (Windows NT {Environment.OSVersion.Version.Major}.{Environment.OSVersion.Version.Minor}{(Utils.Is64BitMode() ? "; Win64; x64" : "")}{(SystemHasTouch() ? "; Touch" : "")}) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/60.0.3112.113 Safari/537.36 Fences/{FencesVersion.VersionInfo}";
            keyValuePairs["ua"] = FencesUserAgent;

            // The stored pair is used only when both values are non-empty; otherwise the fixed
            // pair "default" and "none" is sent, so the two values always travel together.
            string xid = Utils.SettingsHelp.LoadCU(Constants.Registry.FencesMainKey, "xid", "");
            string xvar = Utils.SettingsHelp.LoadCU(Constants.Registry.FencesMainKey, "xvar", "");

            if (!string.IsNullOrEmpty(xid) && !string.IsNullOrEmpty(xvar))
            {
                keyValuePairs["xid"] = xid;
                keyValuePairs["xvar"] = xvar;
            }
            else
            {
                keyValuePairs["xid"] = "default";
                keyValuePairs["xvar"] = "none";
            }



            // Dimension values longer than 145 characters are cut to 145. The key N becomes "cdN",
            // so key 7 becomes "cd7".
            if (data.CustomDimensions != null)
            {
                foreach (var kv in data.CustomDimensions)
                {
                    string val = kv.Value;
                    if (val.Length > 145) val = val.Substring(0, 145);
                    keyValuePairs["cd" + kv.Key.ToString()] = val;
                }
            }

            if (data.CustomMetrics != null)
            {
                foreach (var kv in data.CustomMetrics)
                {
                    keyValuePairs["cm" + kv.Key.ToString()] = kv.Value.ToString();
                }
            }

            // Each pair is added with a leading "&", which is why the output starts with one.
            string output = "";
            foreach (var kvp in keyValuePairs)
            {
                if (DisableURLEncode)
                    output = string.Format("{0}&{1}={2}", output, kvp.Key, kvp.Value);
                else
                    output = string.Format("{0}&{1}={2}", output, kvp.Key, DesktopDockUI.TrialActivation.HttpUtils.UrlEncode(kvp.Value));
            }

            return output;
        }

        /// <returns>200 on success, otherwise the failing status code or 0</returns>
        public static int SubmitEvents(List<string> EventPostDatas)
        {
            // An empty list counts as success without any network call.
            if (EventPostDatas.Count == 0)
                return (int)HttpStatusCode.OK;


            // More than one hit goes to the endpoint followed by "batch", and a single hit goes to
            // the endpoint followed by "collect".
            HttpWebRequest http = (HttpWebRequest)WebRequest.Create($@"{Settings.TelemetryEndpoint}{((EventPostDatas.Count > 1) ? "batch" : "collect")}");
            http.Method = "POST";

            string postData = "";
            // Hits are joined with "\n" to form the request body; if they join to nothing after
            // Trim, the call also returns 200 without sending.
            foreach (string s in EventPostDatas) postData += (postData.Length > 0 ? "\n" : "") + s;
            postData = postData.Trim();

            if (postData == "")
                return (int)HttpStatusCode.OK;


            // ContentLength is the UTF-8 byte count, not the character count, which matters when a
            // label or dimension has non-ASCII text.
            byte[] bytes = Encoding.UTF8.GetBytes(postData);
            http.ContentLength = bytes.Length;
            int ret = 0;

            // The result comes from one of three paths. A 200 response returns 200. Another 2xx or
            // 3xx status is recorded and then rethrown as a plain Exception, which the second
            // catch logs, so that status is returned. A 4xx or 5xx status raises a WebException
            // that carries the response, and its status is returned. Errors with no response, such
            // as a failed connection, return 0.
            try
            {
                using (var stream = http.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                }

                HttpWebResponse response = (HttpWebResponse)http.GetResponse();
                ret = (int)response.StatusCode;

                if (response.StatusCode != HttpStatusCode.OK)
                {
                    ret = (int)response.StatusCode;
                    throw new Exception("Google Analytics tracking did not return OK 200 - " + response.StatusCode);
                }

                // The response is closed only on the 200 path.
                response.Close();
            }
            catch (WebException ex)
            {
                if (ex.Response != null) ret = (int)((HttpWebResponse)ex.Response).StatusCode;
                Error.Log(ex);
            }
            catch (Exception ex)
            {
                Error.Log(ex);
            }

            return ret;


        }
        /// <summary>
        /// Counts whole seconds from 1970-01-01 UTC; for example, 86400 gives 1970-01-02 00:00 UTC.
        /// </summary>
        public static DateTime DateFromUnixTime(long unixTime)
        {
            return epoch.AddSeconds(unixTime);
        }

        /// <summary>
        /// Reads system metric index 95 through Win32.GetSystemMetrics and treats only a result
        /// above 1 as touch, so both 0 and 1 count as no touch.
        /// </summary>
        static bool SystemHasTouch()
        {
            var result = Win32.GetSystemMetrics(95);
            return result > 1;
        }
        /// <summary>
        /// The Utc kind keeps subtractions against DateTime.UtcNow consistent in DateFromUnixTime's
        /// callers.
        /// </summary>
        static readonly DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);


        /// <summary>
        /// Keeps counters under Stats\&lt;szKey&gt;Variable, where each call adds 1 to the named
        /// value starting from 0, and flags under Stats\&lt;szKey&gt;Binary, which are set to true.
        /// For example, two calls of Increment("history", "timesX", null) leave
        /// historyVariable\timesX at 2, and ReadAllProperties later reads that subkey. Nothing is
        /// written when Enabled is false or szKey is empty.
        /// </summary>
        public static void Increment(string szKey, string szVariableValueName, string szBinaryValueName)
        {
            bool reporting = Enabled;
            if (!reporting) return;
            if (string.IsNullOrEmpty(szKey)) return;
            if (!string.IsNullOrEmpty(szVariableValueName))
            {
                string subkey = Constants.Registry.FencesMainKey + "\\Stats\\" + szKey + "Variable";
                string name = szVariableValueName;
                Utils.SettingsHelp.SaveCU(subkey, name, Utils.SettingsHelp.LoadCU(subkey, name, 0) + 1);
            }
            if (!string.IsNullOrEmpty(szBinaryValueName))
            {
                string subkey = Constants.Registry.FencesMainKey + "\\Stats\\" + szKey + "Binary";
                string name = szBinaryValueName;
                Utils.SettingsHelp.SaveCU(subkey, name, true);
            }

        }

        #region On Settings Update

        /// <summary>
        /// Cache behind Enabled. It is null until the first read, is re-evaluated on each read
        /// while it is true, and once false it stays false for the life of the process, because the
        /// getter stops recomputing. Reset does not touch it.
        /// </summary>
        public static bool? _Enabled = null;
        public static DateTime? _EnabledLastChecked = null;
        public static bool Enabled
        {
            get
            {
                if (_Enabled == null || _Enabled.Value)
                    _Enabled = (Settings.OptOutTrialTelemetry == false
                        && Settings.ReportState == 0);
                return _Enabled.Value;
            }
        }

        /// <summary>
        /// If telemetry is still enabled and the feature state is a trial or an expired trial, it
        /// reads TrialStarted. A missing or zero start, or any failure while reading it (the value
        /// is cast straight to int), sets ReportState to 2. That makes the next read of Enabled
        /// return false, so the final line deletes the Stats tree.
        /// </summary>
        public static void PruneTelemetry()
        {
            if (Settings.OptOutTrialTelemetry)
                Settings.OptOutTrialTelemetry = true;
            if (Enabled) //if you change, keep !Enabled checking it too
            {
                if (Features.GetState(FeatureID.All) == LicenseState.Trial || Features.GetState(FeatureID.All) == LicenseState.Trial_Expired)
                {
                    int when = 0;
                    try
                    {
                        using (var key = Settings.GetKey(@"Stats\state", false))
                        {
                            when = (int)key.GetValue("TrialStarted", 0);
                        }
                    }
                    catch
                    {

                    }
                    if (when == 0) Settings.ReportState = 2;

                }
            }
            // This also runs for users who opted out or whose data was already sent, so in those
            // cases the stored counters are removed whenever this method is called.
            if (!Enabled) Clear(); //if you change, keep Enabled checking it too
        }


        #endregion

        /// <summary>
        /// Reads eight Stats subkeys into "Class\valueName" entries and then adds the live probes.
        /// The probes run last, so a live entry whose key matches a stored one (the Apply keys use
        /// the same "&lt;Category&gt;Variable\" and "&lt;Category&gt;Binary\" shape) replaces the
        /// stored value.
        /// </summary>
        public static Dictionary<string, string> ReadAllProperties()
        {
            Dictionary<string, string> Results = new Dictionary<string, string>();
            _ReadAllPropertiesFromKey(Constants.Registry.FencesMainKey + "\\Stats", "currentConfigVariable", Results);
            _ReadAllPropertiesFromKey(Constants.Registry.FencesMainKey + "\\Stats", "currentConfigBinary", Results);
            _ReadAllPropertiesFromKey(Constants.Registry.FencesMainKey + "\\Stats", "systemSettingsVariable", Results);
            _ReadAllPropertiesFromKey(Constants.Registry.FencesMainKey + "\\Stats", "systemSettingsBinary", Results);
            _ReadAllPropertiesFromKey(Constants.Registry.FencesMainKey + "\\Stats", "historyVariable", Results);
            _ReadAllPropertiesFromKey(Constants.Registry.FencesMainKey + "\\Stats", "historyBinary", Results);
            _ReadAllPropertiesFromKey(Constants.Registry.FencesMainKey + "\\Stats", "installationStatusVariable", Results);
            _ReadAllPropertiesFromKey(Constants.Registry.FencesMainKey + "\\Stats", "installationStatusBinary", Results);

            _ReadCurrentConfig(Results);
            _ReadSystemSettings(Results);
            
            return Results;
        }
        /// <summary>
        /// Path.Combine joins with a backslash, giving for example "...\Stats\historyVariable".
        /// OpenSubKey returns null for a missing key, and the resulting exception is swallowed, so
        /// an absent class adds nothing. Any error part-way leaves the values already copied.
        /// </summary>
        public static void _ReadAllPropertiesFromKey(string Key, string Class, Dictionary<string, string> output)
        {
            try
            {
                using (var key = Registry.CurrentUser.OpenSubKey(System.IO.Path.Combine(Key, Class)))
                {

                    foreach (string namei in key.GetValueNames())
                    {
                        output[Class + "\\" + namei] = key.GetValue(namei).ToString();
                    }
                }
            }
            catch
            {

            }
            return;
        }
        /// <summary>
        /// Named product codes. GetProductTypeString turns a match into its name; a code that is
        /// not listed is shown as hex instead.
        /// </summary>
        private enum ProductEditions : uint
        {
            PRODUCT_UNDEFINED = 0x00000000,
            PRODUCT_ULTIMATE = 0x00000001,
            PRODUCT_HOME_BASIC = 0x00000002,
            PRODUCT_HOME_PREMIUM = 0x00000003,
            PRODUCT_ENTERPRISE = 0x00000004,
            PRODUCT_HOME_BASIC_N = 0x00000005,
            PRODUCT_BUSINESS = 0x00000006,
            PRODUCT_STANDARD_SERVER = 0x00000007,
            PRODUCT_DATACENTER_SERVER = 0x00000008,
            PRODUCT_SMALLBUSINESS_SERVER = 0x00000009,
            PRODUCT_ENTERPRISE_SERVER = 0x0000000A,
            PRODUCT_STARTER = 0x0000000B,
            PRODUCT_DATACENTER_SERVER_CORE = 0x0000000C,
            PRODUCT_STANDARD_SERVER_CORE = 0x0000000D,
            PRODUCT_ENTERPRISE_SERVER_CORE = 0x0000000E,
            PRODUCT_ENTERPRISE_SERVER_IA64 = 0x0000000F,
            PRODUCT_BUSINESS_N = 0x00000010,
            PRODUCT_WEB_SERVER = 0x00000011,
            PRODUCT_CLUSTER_SERVER = 0x00000012,
            PRODUCT_HOME_SERVER = 0x00000013,
            PRODUCT_STORAGE_EXPRESS_SERVER = 0x00000014,
            PRODUCT_STORAGE_STANDARD_SERVER = 0x00000015,
            PRODUCT_STORAGE_WORKGROUP_SERVER = 0x00000016,
            PRODUCT_STORAGE_ENTERPRISE_SERVER = 0x00000017,
            PRODUCT_SERVER_FOR_SMALLBUSINESS = 0x00000018,
            PRODUCT_SMALLBUSINESS_SERVER_PREMIUM = 0x00000019,
            PRODUCT_HOME_PREMIUM_N = 0x0000001A,
            PRODUCT_ENTERPRISE_N = 0x0000001B,
            PRODUCT_ULTIMATE_N = 0x0000001C,
            PRODUCT_WEB_SERVER_CORE = 0x0000001D,
            PRODUCT_MEDIUMBUSINESS_SERVER_MANAGEMENT = 0x0000001E,
            PRODUCT_MEDIUMBUSINESS_SERVER_SECURITY = 0x0000001F,
            PRODUCT_MEDIUMBUSINESS_SERVER_MESSAGING = 0x00000020,
            PRODUCT_SERVER_FOUNDATION = 0x00000021,
            PRODUCT_HOME_PREMIUM_SERVER = 0x00000022,
            PRODUCT_SERVER_FOR_SMALLBUSINESS_V = 0x00000023,
            PRODUCT_STANDARD_SERVER_V = 0x00000024,
            PRODUCT_DATACENTER_SERVER_V = 0x00000025,
            PRODUCT_ENTERPRISE_SERVER_V = 0x00000026,
            PRODUCT_DATACENTER_SERVER_CORE_V = 0x00000027,
            PRODUCT_STANDARD_SERVER_CORE_V = 0x00000028,
            PRODUCT_ENTERPRISE_SERVER_CORE_V = 0x00000029,
            PRODUCT_HYPERV = 0x0000002A,
            PRODUCT_STORAGE_EXPRESS_SERVER_CORE = 0x0000002B,
            PRODUCT_STORAGE_STANDARD_SERVER_CORE = 0x0000002C,
            PRODUCT_STORAGE_WORKGROUP_SERVER_CORE = 0x0000002D,
            PRODUCT_STORAGE_ENTERPRISE_SERVER_CORE = 0x0000002E,
            PRODUCT_STARTER_N = 0x0000002F,
            PRODUCT_PROFESSIONAL = 0x00000030,
            PRODUCT_PROFESSIONAL_N = 0x00000031,
            PRODUCT_SB_SOLUTION_SERVER = 0x00000032,
            PRODUCT_SERVER_FOR_SB_SOLUTIONS = 0x00000033,
            PRODUCT_STANDARD_SERVER_SOLUTIONS = 0x00000034,
            PRODUCT_STANDARD_SERVER_SOLUTIONS_CORE = 0x00000035,
            PRODUCT_SB_SOLUTION_SERVER_EM = 0x00000036,
            PRODUCT_SERVER_FOR_SB_SOLUTIONS_EM = 0x00000037,
            PRODUCT_SOLUTION_EMBEDDEDSERVER = 0x00000038,
            PRODUCT_SOLUTION_EMBEDDEDSERVER_CORE = 0x00000039,
            PRODUCT_ESSENTIALBUSINESS_SERVER_MGMT = 0x0000003B,
            PRODUCT_ESSENTIALBUSINESS_SERVER_ADDL = 0x0000003C,
            PRODUCT_ESSENTIALBUSINESS_SERVER_MGMTSVC = 0x0000003D,
            PRODUCT_ESSENTIALBUSINESS_SERVER_ADDLSVC = 0x0000003E,
            PRODUCT_SMALLBUSINESS_SERVER_PREMIUM_CORE = 0x0000003F,
            PRODUCT_CLUSTER_SERVER_V = 0x00000040,
            PRODUCT_EMBEDDED = 0x00000041,
            PRODUCT_STARTER_E = 0x00000042,
            PRODUCT_HOME_BASIC_E = 0x00000043,
            PRODUCT_HOME_PREMIUM_E = 0x00000044,
            PRODUCT_PROFESSIONAL_E = 0x00000045,
            PRODUCT_ENTERPRISE_E = 0x00000046,
            PRODUCT_ULTIMATE_E = 0x00000047,
            PRODUCT_ENTERPRISE_EVALUATION = 0x00000048,
            PRODUCT_MULTIPOINT_STANDARD_SERVER = 0x0000004C,
            PRODUCT_MULTIPOINT_PREMIUM_SERVER = 0x0000004D,
            PRODUCT_STANDARD_EVALUATION_SERVER = 0x0000004F,
            PRODUCT_DATACENTER_EVALUATION_SERVER = 0x00000050,
            PRODUCT_ENTERPRISE_N_EVALUATION = 0x00000054,
            PRODUCT_EMBEDDED_AUTOMOTIVE = 0x00000055,
            PRODUCT_EMBEDDED_INDUSTRY_A = 0x00000056,
            PRODUCT_THINPC = 0x00000057,
            PRODUCT_EMBEDDED_A = 0x00000058,
            PRODUCT_EMBEDDED_INDUSTRY = 0x00000059,
            PRODUCT_EMBEDDED_E = 0x0000005A,
            PRODUCT_EMBEDDED_INDUSTRY_E = 0x0000005B,
            PRODUCT_EMBEDDED_INDUSTRY_A_E = 0x0000005C,
            PRODUCT_STORAGE_WORKGROUP_EVALUATION_SERVER = 0x0000005F,
            PRODUCT_STORAGE_STANDARD_EVALUATION_SERVER = 0x00000060,
            PRODUCT_CORE_ARM = 0x00000061,
            PRODUCT_CORE_N = 0x00000062,
            PRODUCT_CORE_COUNTRYSPECIFIC = 0x00000063,
            PRODUCT_CORE_SINGLELANGUAGE = 0x00000064,
            PRODUCT_CORE = 0x00000065,
            PRODUCT_PROFESSIONAL_WMC = 0x00000067,
            PRODUCT_MOBILE_CORE = 0x00000068,
            PRODUCT_EMBEDDED_INDUSTRY_EVAL = 0x00000069,
            PRODUCT_EMBEDDED_INDUSTRY_E_EVAL = 0x0000006A,
            PRODUCT_EMBEDDED_EVAL = 0x0000006B,
            PRODUCT_EMBEDDED_E_EVAL = 0x0000006C,
            PRODUCT_NANO_SERVER = 0x0000006D,
            PRODUCT_CLOUD_STORAGE_SERVER = 0x0000006E,
            PRODUCT_CORE_CONNECTED = 0x0000006F,
            PRODUCT_PROFESSIONAL_STUDENT = 0x00000070,
            PRODUCT_CORE_CONNECTED_N = 0x00000071,
            PRODUCT_PROFESSIONAL_STUDENT_N = 0x00000072,
            PRODUCT_CORE_CONNECTED_SINGLELANGUAGE = 0x00000073,
            PRODUCT_CORE_CONNECTED_COUNTRYSPECIFIC = 0x00000074,
            PRODUCT_CONNECTED_CAR = 0x00000075,
            PRODUCT_INDUSTRY_HANDHELD = 0x00000076,
            PRODUCT_PPI_PRO = 0x00000077,
            PRODUCT_ARM64_SERVER = 0x00000078,
            PRODUCT_EDUCATION = 0x00000079,
            PRODUCT_EDUCATION_N = 0x0000007A,
            PRODUCT_IOTUAP = 0x0000007B,
            PRODUCT_CLOUD_HOST_INFRASTRUCTURE_SERVER = 0x0000007C,
            PRODUCT_ENTERPRISE_S = 0x0000007D,
            PRODUCT_ENTERPRISE_S_N = 0x0000007E,
            PRODUCT_PROFESSIONAL_S = 0x0000007F,
            PRODUCT_PROFESSIONAL_S_N = 0x00000080,
            PRODUCT_ENTERPRISE_S_EVALUATION = 0x00000081,
            PRODUCT_ENTERPRISE_S_N_EVALUATION = 0x00000082,
        }

        const uint PRODUCT_UNLICENSED = 0xABCDABCD;

        /// <summary>
        /// Passes 10, 0, 0, 0 as the OS and service pack version and returns the product code
        /// written to the out parameter; the call's own success flag is ignored.
        /// </summary>
        static uint GetProductType()
        {
            uint ret = 0;
            GetProductInfo(10, 0, 0, 0, out ret);
            return ret;
        }


        /// <summary>
        /// A linear scan over the enum values. A match returns its name, for example
        /// "PRODUCT_PROFESSIONAL", and no match returns "0x" followed by eight hex digits, so code
        /// 161 gives "0x000000A1".
        /// </summary>
        static string GetProductTypeString()
        {
            uint productCode = GetProductType();

            foreach (ProductEditions edition in Enum.GetValues(typeof(ProductEditions)))
            {
                if ((uint)edition != productCode) continue;
                return edition.ToString().ToUpper();
            }

            return "0x" + productCode.ToString("X8").ToUpper();
        }

        /// <summary>
        /// Removes "PRODUCT_" and several fixed fragments, then cuts trailing segments of one or
        /// two characters that follow an underscore. Examples: "PRODUCT_PROFESSIONAL_N" becomes
        /// "PROFESSIONAL"; "PRODUCT_ENTERPRISE_S_N_EVALUATION" becomes "ENTERPRISE_S_N", then
        /// "ENTERPRISE"; "PRODUCT_SERVER_FOR_SB_SOLUTIONS_EM" becomes "SERVER_FOR_SB_SOLUTIONS".
        /// The hex fallback has no underscore and passes through unchanged.
        /// </summary>
        internal static string GetProductTypeString_TrimTheCrap()
        {
            string ret = GetProductTypeString();
            ret = ret.Replace("PRODUCT_", "");
            ret = ret.Replace("_EVALUATION", "");
            ret = ret.Replace("_ADDLSVC", "");
            ret = ret.Replace("_MGMTSVC", "");
            ret = ret.Replace("_ADDL", "");

            // The one-character pass runs before the two-character pass and is not repeated, so a
            // one-character tail exposed by the second loop stays.
            while (ret.Length > 2 && ret[ret.Length - 2] == '_')
                ret = ret.Substring(0, ret.Length - 2);
            while (ret.Length > 3 && ret[ret.Length - 3] == '_')
                ret = ret.Substring(0, ret.Length - 3);
            return ret;
        }

        /// <summary>
        /// Uses substring tests on the full name, so server editions whose names contain "BUSINESS"
        /// also count as pro.
        /// </summary>
        static bool ProductTypeIsPro()
        {
            string pTypeStr = GetProductTypeString();
            return (pTypeStr.Contains("PROFESSIONAL") || pTypeStr.Contains("BUSINESS") || pTypeStr.Contains("ULTIMATE"));
        }

        /// <summary>
        /// After the value checks explained below, any name containing "HOME" or "STARTER" matches,
        /// including the home server editions.
        /// </summary>
        static bool ProductTypeIsHome()
        {
            uint pType = GetProductType();
            // These codes are CORE_N, CORE_COUNTRYSPECIFIC and CORE in the enum above. Their names
            // do not contain "HOME", so they are matched here by value.
            if (pType == (uint)ProductEditions.PRODUCT_CORE || pType == (uint)ProductEditions.PRODUCT_CORE_N || pType == (uint)ProductEditions.PRODUCT_CORE_COUNTRYSPECIFIC) return true;

            string pTypeStr = GetProductTypeString();
            return (pTypeStr.Contains("HOME") || pTypeStr.Contains("STARTER"));
        }

        /// <summary>
        /// Substring test on the name, so enterprise server editions match both this and
        /// ProductTypeIsServer.
        /// </summary>
        static bool ProductTypeIsEnterprise()
        {
            uint pType = GetProductType();
            string pTypeStr = GetProductTypeString();

            return (pTypeStr.Contains("ENTERPRISE"));
        }

        static bool ProductTypeIsServer()
        {
            uint pType = GetProductType();
            string pTypeStr = GetProductTypeString();

            return (pTypeStr.Contains("SERVER"));
        }

        /// <summary>
        /// Queries WMI Win32_ComputerSystem and keeps the lowercased manufacturer and model of the
        /// last instance returned. It returns true only when both are non-empty. If reading Model
        /// fails after Manufacturer was read, Manufacturer keeps its value and the method returns
        /// false.
        /// </summary>
        public static bool GetComputerModel(out string Manufacturer, out string Model)
        {
            Manufacturer = "";
            Model = "";
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * from Win32_ComputerSystem"))
                {
                    using (ManagementObjectCollection myCollectionBase = searcher.Get())
                    {
                        foreach (ManagementObject managementObj in myCollectionBase)
                        {
                            Manufacturer = managementObj["Manufacturer"].ToString().ToLower();
                            Model = managementObj["Model"].ToString().ToLower();
                        }
                    }
                }
            }
            catch
            {

            }

            return (!string.IsNullOrEmpty(Manufacturer) && !string.IsNullOrEmpty(Model));
        }
        /// <summary>
        /// Returns true at the first Win32_ComputerSystem instance whose lowercased manufacturer or
        /// model contains one of the listed strings; any WMI error gives false.
        /// </summary>
        static bool IsSystemVM()
        {
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * from Win32_ComputerSystem"))
                {
                    using (ManagementObjectCollection myCollectionBase = searcher.Get())
                    {
                        foreach (ManagementObject managementObj in myCollectionBase)
                        {

                            string Manufacturer = managementObj["Manufacturer"].ToString().ToLower();
                            string Model = managementObj["Model"].ToString().ToLower();

                            if (Manufacturer.ToLower().Contains("vmware") ||
                                Manufacturer.ToLower().Contains("parallels") ||
                                Model.ToLower().Contains("parallels") ||
                                Model.ToLower().Contains("virtual machine") ||
                                Model.ToLower().Contains("hyper-v") ||
                                Model.ToLower().Contains("virtualbox") ||
                                Model.ToLower().Contains("hvm dom") ||
                                Model.ToLower().Contains("vmware"))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            catch
            {

            }

            return false;
        }

        /// <summary>
        /// For each instance of the WMI class, adds the first property with the wanted name and a
        /// non-null value. An error part-way returns what was already collected, and with no
        /// instances the list is empty. The class name is joined straight into the query text.
        /// </summary>
        static List<object> GetSystemPropertyValueMulti(string WMIKey, string PropertyValueName)
        {
            List<object> returning = new List<object>();
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * from " + WMIKey))
                {
                    using (ManagementObjectCollection myCollectionBase = searcher.Get())
                    {
                        foreach (ManagementObject managementObj in myCollectionBase)
                        {
                            foreach (PropertyData pd in managementObj.Properties)
                            {
                                if (pd.Name != PropertyValueName) continue;
                                if (pd.Value == null) continue;
                                returning.Add(pd.Value);
                                break;
                            }
                        }
                    }
                }
            }
            catch
            {

            }
            return returning;
        }

        /// <summary>
        /// Returns the named property of the first instance that has it, which can be null. With no
        /// instances, or on an error, it returns null.
        /// </summary>
        static object GetSystemPropertyValue(string WMIKey, string PropertyValueName)
        {
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * from " + WMIKey))
                {
                    using (ManagementObjectCollection myCollectionBase = searcher.Get())
                    {
                        foreach (ManagementObject managementObj in myCollectionBase)
                        {
                            foreach (PropertyData pd in managementObj.Properties)
                            {
                                if (pd.Name != PropertyValueName) continue;
                                return pd.Value;
                            }
                        }
                    }
                }
            }
            catch
            {

            }

            return null;

        }

        /// <summary>
        /// Looks for the relative path under both program-files roots, first as a directory and
        /// then as a file, so the same check works for both folder and executable paths.
        /// </summary>
        static bool IsInstalledPF(string programFilesDir)
        {
            try
            {
                if (System.IO.Directory.Exists(Path.Combine(Environment.ExpandEnvironmentVariables("%programfiles%"), programFilesDir))) return true;
                if (System.IO.Directory.Exists(Path.Combine(Environment.ExpandEnvironmentVariables("%programfiles(x86)%"), programFilesDir))) return true;
            }
            catch
            {

            }

            try
            {
                if (System.IO.File.Exists(Path.Combine(Environment.ExpandEnvironmentVariables("%programfiles%"), programFilesDir))) return true;
                if (System.IO.File.Exists(Path.Combine(Environment.ExpandEnvironmentVariables("%programfiles(x86)%"), programFilesDir))) return true;
            }
            catch
            {

            }

            return false;
        }

        /// <summary>
        /// True only when the subkey exists and the value is non-null. A missing subkey makes
        /// OpenSubKey return null, and the resulting exception is caught, giving false. A null
        /// valueName reads the key's default value.
        /// </summary>
        static bool IsInstalledRegExists(RegistryKey basekey, string subkeyName, string valueName = null)
        {
            try
            {
                using (RegistryKey subkey = basekey.OpenSubKey(subkeyName))
                {
                    var val = subkey.GetValue(valueName);
                    if (val != null) return true;
                }
            }
            catch
            {

            }

            return false;
        }

        /// <summary>
        /// Checks the App Paths default value in the native registry view and then in the
        /// Wow6432Node view; a hit in either returns true.
        /// </summary>
        static bool IsInstalledAppPaths(string exename)
        {
            try
            {
                using (RegistryKey subkey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\" + exename))
                {
                    var val = subkey.GetValue(null);
                    if (val != null) return true;
                }
            }
            catch
            {

            }

            try
            {
                using (RegistryKey subkey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\App Paths\" + exename))
                {
                    var val = subkey.GetValue(null);
                    if (val != null) return true;
                }
            }
            catch
            {

            }
            return false;
        }

        /// <summary>
        /// Each Apply call is one independent probe. A probe that throws drops only its own entry,
        /// and the rest still run. Entries land under "systemSettingsVariable\" or
        /// "systemSettingsBinary\", which ParseAllProperties splits at the first backslash into
        /// category and label.
        /// </summary>
        public static void _ReadSystemSettings(Dictionary<string, string> Results)
        {
            Apply(Results, "systemSettings", "", "isInstalledDropbox", new ApplyOutput(output => {
                output.valueBin = IsInstalledPF(@"Dropbox");
            }));

            Apply(Results, "systemSettings", "", "isInstalledMSDev", new ApplyOutput(output => {
                // Checks numbered IDE install folders from 5.0 through 24.0 under both
                // program-files roots; any hit sets the flag.
                for (int i = 5; i < 25; i++)   output.valueBin |= IsInstalledPF(@"Microsoft Visual Studio " + i.ToString() + ".0\\Common7\\IDE\\devenv.exe");
            }));

            Apply(Results, "systemSettings", "", "isInstalledOffice", new ApplyOutput(output => {
                // Either executable registered under App Paths marks the flag true.
                output.valueBin |= IsInstalledAppPaths("winword.exe");
                output.valueBin |= IsInstalledAppPaths("excel.exe");
            }));

            // Installed means a "Path" value under the product's HKLM key. The running state comes
            // from the flag "SD-WB" stored earlier under Stats\state and is sent as dimension
            // text.
            Apply(Results, "systemSettings", "", "isJalmetroWB", new ApplyOutput(output => {
                output.valueBin |= IsInstalledRegExists(Registry.LocalMachine, @"SOFTWARE\Jalmetro\ObjectDesktop\WindowBlinds", "Path");

                bool isRunning = Utils.SettingsHelp.LoadCU(Constants.Registry.FencesMainKey + "\\Stats\\state", "SD-WB", false);
                output.customDimBin1 = isRunning ? "Running" : "NotRunning";
            }));

            Apply(Results, "systemSettings", "", "isJalmetroDS", new ApplyOutput(output => {
                output.valueBin |= IsInstalledRegExists(Registry.LocalMachine, @"SOFTWARE\Jalmetro\ObjectDesktop\DeskScapes", "Path");

                // Also checks the numbered variants of the key, suffixes 1 to 13.
                for (int i = 1; i < 14; i++) output.valueBin |= IsInstalledRegExists(Registry.LocalMachine, @"SOFTWARE\Jalmetro\ObjectDesktop\DeskScapes" + i.ToString(), "Path");

                bool isRunning = Utils.SettingsHelp.LoadCU(Constants.Registry.FencesMainKey + "\\Stats\\state", "SD-DS", false);
                output.customDimBin1 = isRunning ? "Running" : "NotRunning";

            }));

            Apply(Results, "systemSettings", "", "isJalmetroS10", new ApplyOutput(output => {
                output.valueBin |= IsInstalledRegExists(Registry.LocalMachine, @"SOFTWARE\Jalmetro\Misc\Start10", "Path");

                bool isRunning = Utils.SettingsHelp.LoadCU(Constants.Registry.FencesMainKey + "\\Stats\\state", "SD-S10", false);
                output.customDimBin1 = isRunning ? "Running" : "NotRunning";

            }));

            // The four edition probes share the same dimensions: the trimmed edition name and
            // "major.minor", for example "CORE" and "10.0".
            Apply(Results, "systemSettings", "", "isWinHome", new ApplyOutput(output => {
                output.valueBin = ProductTypeIsHome();
                output.customDimBin1 = GetProductTypeString_TrimTheCrap();
                output.customDimBin2 = Environment.OSVersion.Version.Major.ToString() + "." + Environment.OSVersion.Version.Minor.ToString();
            }));

            Apply(Results, "systemSettings", "", "isWinPro", new ApplyOutput(output => {
                output.valueBin = ProductTypeIsPro();
                output.customDimBin1 = GetProductTypeString_TrimTheCrap();
                output.customDimBin2 = Environment.OSVersion.Version.Major.ToString() + "." + Environment.OSVersion.Version.Minor.ToString();
            }));

            // On versions below 10 nothing is set, yet Apply still writes "0" for the binary. On
            // 10 and above the second dimension is the full version, for example "10.0.19045.0".
            Apply(Results, "systemSettings", "", "isWinTenVersion", new ApplyOutput(output => {
                if (Environment.OSVersion.Version.Major >= 10)
                {
                    output.valueBin = true;
                    output.customDimBin1 = GetProductTypeString_TrimTheCrap();
                    output.customDimBin2 = Environment.OSVersion.Version.ToString();
                }
            }));

            Apply(Results, "systemSettings", "", "isWinEnterprise", new ApplyOutput(output => {
                output.valueBin = ProductTypeIsEnterprise();
                output.customDimBin1 = GetProductTypeString_TrimTheCrap();
                output.customDimBin2 = Environment.OSVersion.Version.Major.ToString() + "." + Environment.OSVersion.Version.Minor.ToString();

            }));

            Apply(Results, "systemSettings", "", "isWinServer", new ApplyOutput(output => {
                output.valueBin = ProductTypeIsServer();
                output.customDimBin1 = GetProductTypeString_TrimTheCrap();
                output.customDimBin2 = Environment.OSVersion.Version.Major.ToString() + "." + Environment.OSVersion.Version.Minor.ToString();
            }));

            // Adds up ready fixed drives in GiB, rounded; for example, a total of 500,000,000,000
            // bytes gives 466. Throwing when there are no drives makes Apply skip the entry
            // instead of writing 0.
            Apply(Results, "systemSettings", "countDiskTotal", "", new ApplyOutput(output => {

                int drives = 0;
                double totalSpace = 0;
                foreach (var drive in DriveInfo.GetDrives())
                {
                    if (!drive.IsReady) continue;
                    if (drive.DriveType != DriveType.Fixed) continue;
                    drives += 1;
                    totalSpace += drive.TotalSize;
                }

                if (drives == 0) throw new Exception("Drives cannot be zero");
                output.valueVar = (int)Math.Round(totalSpace / 1024 / 1024 / 1024);
                output.customDimVar1 = drives.ToString();

            }));

            // Free space as a percentage of the fixed-drive total; for example, 100 GB free out of
            // 400 GB gives 25. The zero-drive throw also avoids dividing by zero.
            Apply(Results, "systemSettings", "countDiskFreePercent", "", new ApplyOutput(output => {
                int drives = 0;
                double totalSpace = 0;
                double freeSpace = 0;
                foreach (var drive in DriveInfo.GetDrives())
                {
                    if (!drive.IsReady) continue;
                    if (drive.DriveType != DriveType.Fixed) continue;
                    drives += 1;
                    totalSpace += drive.TotalSize;
                    freeSpace += drive.AvailableFreeSpace;
                }

                if (drives == 0) throw new Exception("Drives cannot be zero");
                output.valueVar = (int)Math.Round(freeSpace / totalSpace * 100);
                output.customDimVar1 = drives.ToString();

            }));

            // Each Capacity value is unboxed as ulong by the foreach, so a value of another type
            // throws and drops the entry. valueVar truncates while the dimension rounds, so 15.9
            // GiB gives 15 and "16".
            Apply(Results, "systemSettings", "countMemTotal", "", new ApplyOutput(output => { 
                var vals = GetSystemPropertyValueMulti("Win32_PhysicalMemory", "Capacity");
                double totalMem = 0;
                foreach (ulong val in vals)
                {
                    totalMem += (double)val;
                }
                double gb = ((double)totalMem / 1024 / 1024 / 1024);
                output.valueVar = (int)gb;
                output.customDimVar1 = Math.Round(gb).ToString();

            }));

            // The value is unboxed straight to uint, so a null result, when there is no instance,
            // throws and drops the entry.
            Apply(Results, "systemSettings", "countCPUs", "", new ApplyOutput(output => {
                var val = GetSystemPropertyValue("Win32_ComputerSystem", "NumberOfProcessors");
                uint ul = (uint)val;
                
                output.valueVar = (int)ul;
                output.customDimVar1 = val.ToString();

            })); 

            Apply(Results, "systemSettings", "countCPUCores", "", new ApplyOutput(output => {
                // GetSystemPropertyValue returns the first Win32_Processor instance only, so this
                // is the core count of that instance.
                var val = GetSystemPropertyValue("Win32_Processor", "NumberOfCores");
                uint ul = (uint)val;
                output.valueVar = (int)ul;
                output.customDimVar1 = val.ToString();
            }));

            Apply(Results, "systemSettings", "", "isSystemOnDomain", new ApplyOutput(output => {
                var val = GetSystemPropertyValue("Win32_ComputerSystem", "PartOfDomain");
                // A missing value is reported as false.
                output.valueBin = val == null ? false : (bool)val;
            }));

            // These probes report extremes recorded earlier under Stats\state. The default -1
            // means nothing was recorded, and the throw then omits the entry.
            Apply(Results, "systemSettings", "recordMonitorsMin", "", new ApplyOutput(output => { 

                var val = Utils.SettingsHelp.LoadCU(Constants.Registry.FencesMainKey + "\\Stats\\state", "ScreensMin", -1);
                if (val == -1) throw new Exception("Value not set");
                output.valueVar = val;
            }));

            Apply(Results, "systemSettings", "recordMonitorsMax", "", new ApplyOutput(output => { 

                var val = Utils.SettingsHelp.LoadCU(Constants.Registry.FencesMainKey + "\\Stats\\state", "ScreensMax", -1);
                if (val == -1) throw new Exception("Value not set");
                output.valueVar = val;
            }));


            Apply(Results, "systemSettings", "recordMonitorDPIMin", "", new ApplyOutput(output => {

                var val = Utils.SettingsHelp.LoadCU(Constants.Registry.FencesMainKey + "\\Stats\\state", "DPIMin", -1);
                if (val == -1) throw new Exception("Value not set");
                output.valueVar = val;
            }));

            Apply(Results, "systemSettings", "recordMonitorDPIMax", "", new ApplyOutput(output => {

                var val = Utils.SettingsHelp.LoadCU(Constants.Registry.FencesMainKey + "\\Stats\\state", "DPIMax", -1);
                if (val == -1) throw new Exception("Value not set");
                output.valueVar = val;
            }));
            // Screens are counted by distinct bounds, so two screens with the same rectangle count
            // once. AddStandardCustomPropertiesToEvents copies this count into metric 10.
            Apply(Results, "systemSettings", "countMonitors", "", new ApplyOutput(output => {

                var list = new List<Rectangle>();
                foreach (var screen in Screen.AllScreens)
                {
                    if (list.Contains(screen.Bounds)) continue;
                    list.Add(screen.Bounds);
                }

                output.valueVar = list.Count;

            }));

            // The variable reports the recorded maximum count, and the binary is true only when
            // that count is above 1.
            Apply(Results, "systemSettings", "countMonitorMaxDPIs", "everMonitorMultiDPIs", new ApplyOutput(output => {
                var val = Utils.SettingsHelp.LoadCU(Constants.Registry.FencesMainKey + "\\Stats\\state", "DPICountMax", -1);
                if (val == -1) throw new Exception("Value not set");
                output.valueVar = val;
                output.valueBin = val > 1;
            }));

            Apply(Results, "systemSettings", "currentVirtualMonitorWidth", "", new ApplyOutput(output => {
            output.valueVar = Win32.VirtualScreenSize.Width;
            }));

            Apply(Results, "systemSettings", "currentVirtualMonitorHeight", "", new ApplyOutput(output => {
            output.valueVar = Win32.VirtualScreenSize.Height;
            }));

            Apply(Results, "systemSettings", "currentPrimaryMonitorWidth", "", new ApplyOutput(output => {
                output.valueVar = Screen.PrimaryScreen.Bounds.Width;
            }));

            Apply(Results, "systemSettings", "currentPrimaryMonitorHeight", "", new ApplyOutput(output => {
                output.valueVar = Screen.PrimaryScreen.Bounds.Height;
            }));

            Apply(Results, "systemSettings", "currentPrimaryMonitorDPI", "", new ApplyOutput(output => {
                var val = Utils.SettingsHelp.LoadCU(Constants.Registry.FencesMainKey + "\\Stats\\state", "DPI", -1);
                // Zero and negative values are rejected along with the -1 default.
                if (val <= 0) throw new Exception("Value not set");
                output.valueVar = val;
            }));


            // Only valueVar is set, so the ApplyOutputData setter makes the binary true whenever
            // the count is non-zero.
            Apply(Results, "systemSettings", "countNetworkDrives", "anyNetworkDrives", new ApplyOutput(output => {
                int networkDrives = 0;
                try
                {
                    foreach (DriveInfo di in System.IO.DriveInfo.GetDrives())
                    {
                        if ((di.DriveType & DriveType.Network) == DriveType.Network) networkDrives++;
                    }
                }
                catch { }
           
                output.valueVar = networkDrives;
            }));

            Apply(Results, "systemSettings", "", "doesHaveBattery", new ApplyOutput(output => {

                bool returning = false;

                try
                {
                    BatteryChargeStatus bcs = SystemInformation.PowerStatus.BatteryChargeStatus;
                    // Only the two listed states count as having no battery; any other charge
                    // status counts as having one.
                    bool none = bcs == BatteryChargeStatus.NoSystemBattery || bcs == BatteryChargeStatus.Unknown;
                    returning = !none;
                }
                catch
                {
                }
                output.valueBin = returning;
            }));

            Apply(Results, "systemSettings", "", "doesHaveTouchscreen", new ApplyOutput(output => {
                output.valueBin = SystemHasTouch();
            }));

            Apply(Results, "systemSettings", "", "isSystem64Bit", new ApplyOutput(output => {
                output.valueBin = Utils.Is64BitMode();
            }));

            // The model is read only for the dimensions, which are filled only when IsSystemVM is
            // true, so two separate WMI queries run.
            Apply(Results, "systemSettings", "", "isSystemVM", new ApplyOutput(output => {
                string Manufacturer; string Model;
                GetComputerModel(out Manufacturer, out Model);
                output.valueBin = IsSystemVM();
                if (output.valueBin)
                {
                    output.customDimBin1 = Manufacturer;
                    output.customDimBin2 = Model;
                }
            }));

            Apply(Results, "systemSettings", "", "isSystemMac", new ApplyOutput(output => {
                string Manufacturer; string Model;
                // When the model data is incomplete the flag stays false. Matching uses lowercased
                // substrings and also includes the listed virtualization vendor.
                if (GetComputerModel(out Manufacturer, out Model))
                {
                    Manufacturer = Manufacturer.ToLower();
                    Model = Model.ToLower();
                    output.valueBin = Manufacturer.ToLower().Contains("apple") ||
                            Model.ToLower().Contains("macbook") ||
                            Model.ToLower().Contains("imac") ||
                            Manufacturer.Contains("parallels") ||
                            Model.Contains("parallels");
                    if (output.valueBin)
                    {
                        output.customDimBin1 = Manufacturer;
                        output.customDimBin2 = Model;
                    }
                }
            }));

            // Days since the Windows install date, and true from 365 days on. The dimension is
            // years rounded to the nearest half: 800 days is 2.19 years, doubled to 4.38, rounded
            // to 4, halved to "2"; 900 days gives "2.5". Any failure is caught inside, so the
            // entry is still written with 0 values.
            Apply(Results, "systemSettings", "ageOfSystem", "isSystemOverOneYearOld", new ApplyOutput(output => {

                try
                {
                    DateTime WindowsInstallTime = GetWindowsInstallationDateTime();
                    TimeSpan TimeSinceInstalled = DateTime.UtcNow - WindowsInstallTime;
                    double ConvertToDays = TimeSinceInstalled.TotalDays;
                    double ConvertToYears = ConvertToDays / 365;
                    double yearsRoundedToHalf = Math.Round(ConvertToYears * 2) / 2;
                    output.valueVar = (int)Math.Round(ConvertToDays);
                    output.valueBin = (ConvertToDays >= 365);
                    output.customDimBin1 = yearsRoundedToHalf.ToString();

                }
                catch { }

            }));
            Apply(Results, "systemSettings", "", "isLangEnglishInput", new ApplyOutput(output => {
                string target = Thread.CurrentThread.CurrentUICulture.Name.ToLower();

                // Only "en" and "en-us" count, so "en-gb" is false. The full culture name and the
                // two-letter language go out as dimensions.
                output.valueBin = target == "en" || target == "en-us";

                output.customDimBin1 = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                output.customDimBin2 = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.ToLower();

            }));

            // These entries use "NONE" on one side, so Apply stores them as
            // "installationStatus\<name>" with no Variable or Binary suffix. The check here is
            // TrialStart >= 0, so a stored 0 is measured from 1970. Example: 17.4 days in gives
            // 17, and the weeks dimension is round(2.49), which is "2".
            try
            {
                int TrialStart = Utils.SettingsHelp.LoadCU(Constants.Registry.FencesMainKey + "\\Stats\\state", "TrialStarted", -1);
                bool TrialExpired = Utils.SettingsHelp.LoadCU(Constants.Registry.FencesMainKey + "\\Stats\\state", "TrialExpired", false);
                if (TrialStart >= 0)
                {
                    DateTime trialStartObj = DateFromUnixTime(TrialStart);

                    TimeSpan TimeSinceTrialStarted = (DateTime.UtcNow - trialStartObj);
                    int TrialDaysIn = (int)Math.Round(TimeSinceTrialStarted.TotalDays);
                    Apply(Results, "installationStatus", "daysSinceInstalled", "NONE", new ApplyOutput(output => {
                        output.valueVar = TrialDaysIn;
                        output.customDimVar1 = Math.Round(TimeSinceTrialStarted.TotalDays / 7).ToString();
                        output.customDimVar2 = Features.GetState(FeatureID.All).ToString();
                    }));
                    if (!TrialExpired) //INCLUDES NON TRIAL
                    {
                        Apply(Results, "installationStatus", "daysSinceInstalledNonExpired", "NONE", new ApplyOutput(output => {
                            output.valueVar = TrialDaysIn;
                            output.customDimVar1 = Math.Round(TimeSinceTrialStarted.TotalDays / 7).ToString();

                            // Under one day, the hours are sent rounded; for example, 0.3 days is
                            // 7.2 hours, which gives "7". Past 7.5 days no second dimension is
                            // set.
                            if (TimeSinceTrialStarted.TotalDays < 1)
                                output.customDimVar2 = Math.Round(TimeSinceTrialStarted.TotalHours).ToString();

                            // For up to 7.5 days, past the first day, the hours are whole days times
                            // 24. For example, 3.4 days gives round(3.4) = 3, times 24, which is "72".
                            else if (TimeSinceTrialStarted.TotalDays <= 7.5)
                                output.customDimVar2 = (Math.Round(TimeSinceTrialStarted.TotalDays) * 24).ToString();
                        }));
                    }
                    // Records the expired flag together with the current feature state as text.
                    Apply(Results, "installationStatus", "NONE", "trialExpired", new ApplyOutput(output => {
                        output.valueBin = TrialExpired;
                        output.customDimBin1 = Features.GetState(FeatureID.All).ToString();
                    }));
                }
            }
            catch { }

        }

        /// <summary>
        /// Reads InstallDate as seconds since 1970. The base date here has no UTC kind, unlike the
        /// epoch field. If the key cannot be opened it returns DateTime.MinValue. A missing value
        /// throws, and the caller's catch handles that.
        /// </summary>
        public static DateTime GetWindowsInstallationDateTime()
        {

            RegistryKey currentVersionKey = Registry.LocalMachine;
            currentVersionKey = currentVersionKey.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion", false);
            if (currentVersionKey != null)
            {

                DateTime startdate = new DateTime(1970, 1, 1, 0, 0, 0);
                Int64 installDateSeconds = Convert.ToInt64(currentVersionKey.GetValue("InstallDate").ToString());
                DateTime finaldate = startdate.AddSeconds(installDateSeconds);


                return finaldate;

            }
            return DateTime.MinValue;
        }

        /// <summary>
        /// Loads the rules, groups and icons from the Simulation settings types and records the
        /// current layout. It first keeps only icons that are shell items or files directly in the
        /// user or public desktop folder, then runs layout and feature probes through Apply. It
        /// then adds counts of the most common desktop file types and marks folder-view groups that
        /// point into known system folders.
        /// </summary>
        public static void _ReadCurrentConfig(Dictionary<string, string> Results)
        {

            Simulation.RuleSettings Rules = new Simulation.RuleSettings();
            Simulation.DeskGroupSettings Groups = new Simulation.DeskGroupSettings();
            Simulation.IconElementSettings Icons = new Simulation.IconElementSettings();
            string PrimaryMonitorName = "";
            List<string> NonPrimaryMonitorNames = new List<string>();
            // Device names are uppercased so they can be compared with the uppercased monitor
            // names stored on groups and icons.
            foreach (var screen in Screen.AllScreens)
            {
                if (screen.Primary)
                    PrimaryMonitorName = screen.DeviceName.ToUpper();
                else
                    NonPrimaryMonitorNames.Add(screen.DeviceName.ToUpper());
            }


            string DesktopPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            string PublicDesktopPath = Path.Combine(Environment.ExpandEnvironmentVariables("%public%"), "Desktop");
            int CountIconsInGroup = 0;
            Dictionary<int, List<Simulation.IconElement>> GroupContents = new Dictionary<int, List<Simulation.IconElement>>();
            // Replaces Icons.Icons with the filtered list, so every later probe sees only the kept
            // icons. The predicate also counts grouped icons and fills GroupContents, including
            // the key -1 for ungrouped icons. Items whose names start with "::" are kept but are
            // not added to GroupContents.
            Icons.Icons = Icons.Icons.FindAll(icon =>
            {
                try
                {
                    if (icon.Name.StartsWith("::")) return true;
                    if (!System.IO.File.Exists(icon.Name) && !System.IO.Directory.Exists(icon.Name)) return false;
                    // Only direct children of the two desktop folders qualify; a file in a
                    // subfolder of Desktop is dropped.
                    if (new FileInfo(icon.Name).DirectoryName.ToLower() == DesktopPath.ToLower() ||
                        new FileInfo(icon.Name).DirectoryName.ToLower() == PublicDesktopPath.ToLower())
                    {

                        if (icon.GroupID != -1)
                        {
                            CountIconsInGroup++;
                        }

                        if (!GroupContents.ContainsKey(icon.GroupID)) GroupContents[icon.GroupID] = new List<Simulation.IconElement>();
                        GroupContents[icon.GroupID].Add(icon);
                        return true;
                    }
                    return false;
                }
                catch
                {
                    return false;
                }
            });

            // These three use Exists, so the "count" value is 1 or 0, not a number of rules.
            Apply(Results, "currentConfig", "countRulesEnabled", "anyRulesEnabled", new ApplyOutput(output => {
                output.valueVar = Rules.Rules.Exists(r => r.Enabled) ? 1 : 0;
            }));

            Apply(Results, "currentConfig", "countRulesEnabledDefaults", "anyRulesEnabledDefaults", new ApplyOutput(output => {
                output.valueVar = Rules.Rules.Exists(r => r.AutoGeneratedID > 0 && r.Enabled) ? 1 : 0;
            }));

            Apply(Results, "currentConfig", "countRulesEnabledCustom", "anyRulesEnabledCustom", new ApplyOutput(output => {
                output.valueVar = Rules.Rules.Exists(r => r.AutoGeneratedID == 0 && r.Enabled) ? 1 : 0;
            }));

            // A null Variable name means Apply writes only the binary entry.
            Apply(Results, "currentConfig", null, "areRulesAlwaysForceApplied", new ApplyOutput(output => {
                output.valueBin = Settings.AlwaysApplyRules;
            }));

            Apply(Results, "currentConfig", null, "isRulesDefaultFenceCustomized", new ApplyOutput(output => {
                output.valueBin = Settings.DefaultFence >= 0;
            }));

            int SortedAny = 0;
            int SortedForward = 0;
            int SortedBackward = 0;
            int CountFoldersFirst = 0;
            //give me an order by count
            Dictionary<uint, uint> SortMethodCounts = new Dictionary<uint, uint>();
            Dictionary<uint, uint> SortMethodCountsForwardSortOnly = new Dictionary<uint, uint>();
            Dictionary<uint, uint> SortMethodCountsBackwardsSortOnly = new Dictionary<uint, uint>();
            // A group counts only when it has a sort method and bit 2 of its sort flags is clear.
            // Each method key is created in all three dictionaries, so a method used only forwards
            // still appears in the backwards list with a count of 0.
            Groups.Groups.ForEach(g => {
                if (g.SortMethod > 0 && (g.SortFlags & 2/*AUTOSORT*/) == 0)
                {
                    SortedAny++;
                    if (!SortMethodCounts.ContainsKey(g.SortMethod)) SortMethodCounts[g.SortMethod] = 0;
                    if (!SortMethodCountsForwardSortOnly.ContainsKey(g.SortMethod)) SortMethodCountsForwardSortOnly[g.SortMethod] = 0;
                    if (!SortMethodCountsBackwardsSortOnly.ContainsKey(g.SortMethod)) SortMethodCountsBackwardsSortOnly[g.SortMethod] = 0;
                    SortMethodCounts[g.SortMethod]++;
                    if ((g.SortFlags & 4/*DIRECTORIES_FIRST*/) != 0) CountFoldersFirst++;
                    if ((g.SortFlags & 1/*MANUAL_BACKWARDS*/) == 0)
                    {
                        SortedForward++;
                        SortMethodCountsForwardSortOnly[g.SortMethod]++;
                    }
                    else
                    {
                        SortedBackward++;
                        SortMethodCountsBackwardsSortOnly[g.SortMethod]++;
                    }
                }
            });

            List<uint> SortMethodCountsKeys = new List<uint>(SortMethodCounts.Keys);
            List<uint> SortMethodCountsForwardKeys = new List<uint>(SortMethodCountsForwardSortOnly.Keys);
            List<uint> SortMethodCountsBackwardsKeys = new List<uint>(SortMethodCountsBackwardsSortOnly.Keys);
            // Sorts from most to least used, each list by its own counts.
            SortMethodCountsKeys.Sort((key1, key2) => -1 * SortMethodCounts[key1].CompareTo(SortMethodCounts[key2]));
            SortMethodCountsForwardKeys.Sort((key1, key2) => -1 * SortMethodCountsForwardSortOnly[key1].CompareTo(SortMethodCountsForwardSortOnly[key2]));
            SortMethodCountsBackwardsKeys.Sort((key1, key2) => -1 * SortMethodCountsBackwardsSortOnly[key1].CompareTo(SortMethodCountsBackwardsSortOnly[key2]));

            Apply(Results, "currentConfig", "countSortedGroups", "anySortedGroups", new ApplyOutput(output => {
                output.valueVar = SortedAny;
                // The first dimension names the most used method. The second reports whether any
                // counted group lists folders first.
                if (SortMethodCountsKeys.Count > 0) output.customDimVar1 = FenceSortMethodToString(SortMethodCountsKeys[0]);
                if (SortMethodCountsKeys.Count > 0) output.customDimVar2 = CountFoldersFirst > 0 ? "FoldersFirst" : "NoFoldersFirst";
            }));

            Apply(Results, "currentConfig", "countSortedReverseOrderGroups", "anySortedReverseOrderGroups", new ApplyOutput(output => {
                output.valueVar = SortedBackward;
                if (SortMethodCountsBackwardsKeys.Count > 0) output.customDimVar1 = FenceSortMethodToString(SortMethodCountsBackwardsKeys[0]);
            }));

            // The QuickHide details are recorded only while QuickHide is enabled; the disabled
            // flag below is written in every case.
            if (Settings.QuickHideEnabled == true)
            {
                Apply(Results, "currentConfig", "", "isQuickhideAutoHideEnabled", new ApplyOutput(output => {
                    output.valueBin = Settings.QuickHideAutoHideOnIdle !=0;
                }));
                Apply(Results, "currentConfig", "", "isQuickhideAutoShowEnabled", new ApplyOutput(output => {
                    output.valueBin = Settings.QuickHideAutoShowWhenActive != 0;
                }));
                Apply(Results, "currentConfig", "", "isQuickhideShowOnStartupEnabled", new ApplyOutput(output => {
                    output.valueBin = Settings.QuickHideAutoShowOnBoot;
                }));

                Apply(Results, "currentConfig", "countQuickhideIconsExcluded", "anyQuickhideIconsExcluded", new ApplyOutput(output => {
                    string ExclusionsString = Settings.Exclusions.ToLower();
                    output.valueVar = Icons.Icons.FindAll(icon => {
                        try
                        {
                            // An icon counts as excluded when the lowercased Exclusions text
                            // contains "|" + file name + "?"; a group counts when it contains
                            // "?group::" + ID + "|".
                            return (ExclusionsString.Contains("|" + new FileInfo(icon.Name).Name.ToLower() + "?"));
                        }
                        catch
                            {
                        }
                        return false;
                    }).Count;
                }));
                Apply(Results, "currentConfig", "countQuickhideGroupsExcluded", "anyQuickhideGroupsExcluded", new ApplyOutput(output => {
                    string ExclusionsString = Settings.Exclusions.ToLower();
                    output.valueVar = Groups.Groups.FindAll(group => ExclusionsString.Contains("?group::" + group.ID.ToString() + "|"))
                    .Count;
                }));
            }
                Apply(Results, "currentConfig", "", "isQuickhideDisabled", new ApplyOutput(output => {
                output.valueBin = Settings.QuickHideEnabled == false;
            }));

            int minPage = 0;
            int maxPage = 0;
            int GroupsOnNonPrimaryPage = 0;
            int IconsOnNonPrimaryPage = 0;
            int GroupsOnAllPages = 0;
            // Page extent is tracked only while swipe is on; otherwise min and max stay 0, and
            // countPages reports 1. Groups with bit 14 of their sort flags set count as being on
            // every page and are left out of the extent. Example: pages -1, 0 and 2 give a count
            // of 2 - (-1) + 1 = 4.
            if (Settings.Swipe.Swipe_Enabled == true)
            { 
                Groups.Groups.ForEach(group => {
                    if ((group.SortFlags & 1 << 14/*ALLPAGES*/) != 0)
                    {
                        GroupsOnAllPages++;
                    }
                    else
                    {
                        minPage = Math.Min(minPage, group.SwipeIndex);
                        maxPage = Math.Max(maxPage, group.SwipeIndex);
                        if (group.SwipeIndex != 0)
                        {
                            GroupsOnNonPrimaryPage++;
                        }
                    }
                });
                Icons.Icons.ForEach(icon => {
                    minPage = Math.Min(minPage, icon.SwipeIndex);
                    maxPage = Math.Max(maxPage, icon.SwipeIndex);
                    if (icon.SwipeIndex != 0)
                    {
                        IconsOnNonPrimaryPage++;
                    }
                    });
                }

            Apply(Results, "currentConfig", "countPages", "anyPages", new ApplyOutput(output => {
                output.valueVar = (maxPage - minPage) + 1;
                // The explicit binary overrides the value the valueVar setter derives, which would
                // always be true here because the count is at least 1.
                output.valueBin = maxPage != minPage;
            }));

            Apply(Results, "currentConfig", null, "arePagesDisabled", new ApplyOutput(output => {
                output.valueBin = Settings.Swipe.Swipe_Enabled == false;
            }));

            Apply(Results, "currentConfig", "countPagesGroupsOnAllPages", "anyPagesGroupsOnAllPages", new ApplyOutput(output => {
                output.valueVar = GroupsOnAllPages;
            }));
            Apply(Results, "currentConfig", "countPagesGroupsOnNonPrimary", "anyPagesGroupsOnNonPrimary", new ApplyOutput(output => {
                output.valueVar = GroupsOnNonPrimaryPage;
            }));
            Apply(Results, "currentConfig", "countPagesIconsOnNonPrimary", "anyPagesIconsOnNonPrimary", new ApplyOutput(output => {
                output.valueVar = IconsOnNonPrimaryPage;
            }));

            Apply(Results, "currentConfig", "", "didOnboardDoLayout", new ApplyOutput(output => {
                output.valueBin = Settings.DidInitalLayoutStyle > 0;
                output.customDimBin1 = Settings.DidInitalLayoutStyle.ToString();
            }));

            if (Settings.RollupEnabled == true )
            {
                Apply(Results, "currentConfig", "countRollupGroups", "anyRollupGroups", new ApplyOutput(output => {
                    output.valueVar = Groups.Groups.FindAll(group => group.Rolledup != 0).Count;
                }));
                }
            Apply(Results, "currentConfig", "", "isRollupDisabled", new ApplyOutput(output => {
                output.valueBin = Settings.RollupEnabled == false;
            }));


            Apply(Results, "currentConfig", "", "isAppDisabled", new ApplyOutput(output => {
                output.valueBin = Settings.Disabled == true;
            }));

            // The value counts folder-view groups. For every group whose path looks like "X:\...",
            // the drive format is also checked, and the dimension summarises the result as all
            // NTFS, some NTFS or none. Paths without a drive letter, such as UNC paths, do not
            // affect the dimension.
            Apply(Results, "currentConfig", "countPortals", "anyPortals", new ApplyOutput(output => {
                bool AnyNTFS = false; bool AnyNonNTFS = false;
                output.valueVar = Groups.Groups.FindAll(group => {
                    try
                    {
                        if (group.szFolder.Length > 0 && group.szFolder.Substring(1).StartsWith(":\\")) AnyNTFS |= new DriveInfo(Path.GetPathRoot(group.szFolder)).DriveFormat == "NTFS";
                        if (group.szFolder.Length > 0 && group.szFolder.Substring(1).StartsWith(":\\")) AnyNonNTFS |= new DriveInfo(Path.GetPathRoot(group.szFolder)).DriveFormat != "NTFS";
                    }
                    catch
                    {
                    }
                    return group.IsFolderView;
                }).Count;

                if (AnyNTFS && AnyNonNTFS) output.customDimVar1 = "FS:Some-NTFS";
                else if (AnyNTFS) output.customDimVar1 = "FS:All-NTFS";
                else if (AnyNonNTFS) output.customDimVar1 = "FS:All-Non-NTFS";

            }));

            // A folder counts as on the network if its path starts with a backslash (UNC) or if
            // its drive letter maps to a network drive.
            Apply(Results, "currentConfig", "countPortalsForNetworkDrives", "anyPortalsForNetworkDrives", new ApplyOutput(output => {
                output.valueVar = Groups.Groups.FindAll(group => {
                    if (!group.IsFolderView) return false;
                    bool isNetworkDrive = false;
                    try
                    {
                        isNetworkDrive |= group.szFolder.StartsWith(@"\");
                        if (group.szFolder.Length > 0 && group.szFolder.Substring(1).StartsWith(":\\")) isNetworkDrive |= new DriveInfo(Path.GetPathRoot(group.szFolder)).DriveType == DriveType.Network;

                    }
                    catch
                    {
                    }
                    return isNetworkDrive;
                }).Count;
            }));
            Apply(Results, "currentConfig", "countPortalsForRemovable", "anyPortalsForRemovable", new ApplyOutput(output => {
                output.valueVar = Groups.Groups.FindAll(group => { 
                    if (!group.IsFolderView) return false;
                    bool isRemovableDrive = false;
                    try
                    {
                        if (group.szFolder.Length > 0 && group.szFolder.Substring(1).StartsWith(":\\")) isRemovableDrive |= new DriveInfo(Path.GetPathRoot(group.szFolder)).DriveType == DriveType.Removable;

                    }
                    catch
                    {
                    }
                    return isRemovableDrive;
                }).Count;
            }));
            Apply(Results, "currentConfig", "countPortalsNavDisabled", "anyPortalsNavDisabled", new ApplyOutput(output => {
                output.valueVar = Groups.Groups.FindAll(group => {
                    if (!group.IsFolderView) return false;
                    return ((group.dwViewFlags & 1/*PORTALFLAG_DISABLENAVS*/) != 0);
                }).Count;

                
            }));
            try
            {
                // The probes run synchronously inside Apply, so they read Key while it is still
                // open. Inside ViewStates the values are named "<folder>|ViewMode",
                // "<folder>|IconSize" and "<folder>" itself for the view bits.
                using (var Key = Settings.GetKey(@"ViewStates", false))
                {
                    Apply(Results, "currentConfig", "countPortalsIconView", "anyPortalsIconView", new ApplyOutput(output => {

                        output.valueVar = Groups.Groups.FindAll(group => {
                            if (!group.IsFolderView) return false;
                            // A folder with no stored view mode counts as icon view, because the
                            // default is 1.
                            int dwViewMode = (int)Key.GetValue(group.szFolder + "|" + @"ViewMode", 1/*icon view*/);
                            return dwViewMode == 1/*icon view*/;
                        }).Count;
                    }));
                    Apply(Results, "currentConfig", "countPortalsIconViewCustomSize", "anyPortalsIconViewCustomSize", new ApplyOutput(output => {
                        output.valueVar = Groups.Groups.FindAll(group => {
                            if (!group.IsFolderView) return false;
                            int dwIconSize = (int)Key.GetValue(group.szFolder + "|" + @"IconSize", -1);
                            int dwViewMode = (int)Key.GetValue(group.szFolder + "|" + @"ViewMode", 1/*icon view*/);

                            // A missing icon size reads as -1, which counts as custom unless
                            // Settings.IconSizeLast is also -1.
                            return dwViewMode == 1/*icon view*/ && dwIconSize != Settings.IconSizeLast;
                        }).Count;
                    }));
                    Apply(Results, "currentConfig", "countPortalsDetailsView", "anyPortalsDetailsView", new ApplyOutput(output =>
                    {
                        bool AnyHideHeader = false;
                        output.valueVar = Groups.Groups.FindAll(group => {
                            if (!group.IsFolderView) return false;
                            int dwLastViewBits = (int)Key.GetValue(group.szFolder, 0);
                            int dwViewMode = (int)Key.GetValue(group.szFolder + "|" + @"ViewMode", 1/*icon view*/);
                            // The hidden-header bit is collected from every folder-view group, not
                            // just those in details view (mode 4), and is reported only when at
                            // least one details-view group exists.
                            AnyHideHeader |= ((dwLastViewBits & 2/*hidden header*/) != 0);
                            return dwViewMode == 4/*details view*/;
                        }).Count;
                        if (output.valueVar > 0)
                        {
                            output.customDimVar1 = AnyHideHeader ? "AnyHideHeader" : "NoHideHeader";
                        }
                    }));
                }
            }
            catch
            {

            }


            // Ungrouped means GroupID -1, while the next probe needs GroupID above 0, so an icon
            // with GroupID 0 falls in neither count.
            Apply(Results, "currentConfig", "countLayoutIconsOutsideFences", "anyLayoutIconsOutsideFences", new ApplyOutput(output => {
                output.valueVar = Icons.Icons.FindAll(icon => {
                    return icon.GroupID == -1;
                }).Count;
            }));


            Apply(Results, "currentConfig", "countLayoutIconsInsideFences", "anyLayoutIconsInsideFences", new ApplyOutput(output => {
                output.valueVar = Icons.Icons.FindAll(icon => {
                    return icon.GroupID > 0;
                }).Count;
            }));

            // Comes from the counter filled by the icon filter, which counts every GroupID other
            // than -1.
            Apply(Results, "currentConfig", "countLayoutIconsInGroupTotal", null, new ApplyOutput(output => {
                output.valueVar = CountIconsInGroup;
            }));

            Apply(Results, "currentConfig", "countLayoutIconsInGroupAvg", null, new ApplyOutput(output => {
                // Example: 25 grouped icons across 4 groups give 6.25, which rounds to 6.
                output.valueVar = (int)Math.Round(((double)CountIconsInGroup / (double)Groups.Groups.Count));
            }));

            Apply(Results, "currentConfig", "countLayoutIconsInGroupMax", null, new ApplyOutput(output => {
                int MaxIconsInGroup = 0;
                foreach (var countGroup in GroupContents) if (countGroup.Key != -1) MaxIconsInGroup = Math.Max(MaxIconsInGroup, countGroup.Value.Count);
                output.valueVar = MaxIconsInGroup;
            }));

            // A group counts if it has a scroll offset or if any of its icons sits lower than the
            // group height (yRelative > cy). Groups that FindGroupByID cannot find are skipped.
            Apply(Results, "currentConfig", "countLayoutGroupsReqScrolling", null, new ApplyOutput(output => {
                int Count = 0;
                foreach (var countGroup in GroupContents)
                {
                    if (countGroup.Key == -1) continue;
                    var group = Groups.FindGroupByID(countGroup.Key);
                    if (group == null) continue;
                    if (group.scroll > 0)
                    {
                        Count++;
                    }
                    else
                    {
                        if (countGroup.Value.Find(icon => icon.yRelative > group.cy) != null)
                            Count++;
                    }
                }
                output.valueVar = Count;
            }));



            // This count, taken after the desktop filter, is also the source for metric 7 in
            // AddStandardCustomPropertiesToEvents.
            Apply(Results, "currentConfig", "countLayoutIcons", "anyLayoutIcons", new ApplyOutput(output => {
                output.valueVar = Icons.Icons.Count;
            }));


            Apply(Results, "currentConfig", "countLayoutIconsPublic", "anyLayoutIconsPublic", new ApplyOutput(output => {
                output.valueVar = Icons.Icons.FindAll(icon => {
                    try
                    {
                        if (new FileInfo(icon.Name).DirectoryName.ToLower() == PublicDesktopPath.ToLower())
                        {
                            return true;
                        }
                    }
                    catch
                    {
                    }
                    return false;
                }).Count;
            }));


            Apply(Results, "currentConfig", "countLayoutGroups", "anyLayoutGroups", new ApplyOutput(output => {
                output.valueVar = Groups.Groups.Count;
            }));

            Apply(Results, "currentConfig", "countLayoutBasicGroups", "anyLayoutBasicGroups", new ApplyOutput(output => {
                output.valueVar = Groups.Groups.FindAll(group => !group.IsFolderView).Count;
            }));

            // The two onboarding counts are recorded only after an initial layout was applied, and
            // they split groups by a fixed GUID fragment.
            if (Settings.DidInitalLayoutStyle > 0)
            {
                Apply(Results, "currentConfig", "countLayoutOnboardGroups", "anyLayoutOnboardGroups", new ApplyOutput(output => {
                    output.valueVar = Groups.Groups.FindAll(group => group.GUID.Contains("9A445F21-40B1-4EBE")).Count;
                }));
                Apply(Results, "currentConfig", "countLayoutNonOnboardGroups", "anyLayoutNonOnboardGroups", new ApplyOutput(output => {
                    output.valueVar = Groups.Groups.FindAll(group => !group.GUID.Contains("9A445F21-40B1-4EBE")).Count;
                }));
            }

            // Group and icon monitor names are uppercased to match the non-primary device names
            // gathered above; a missing name never counts.
            Apply(Results, "currentConfig", "countLayoutGroupsOnOtherMonitors", "anyLayoutGroupsOnOtherMonitors", new ApplyOutput(output => {
                output.valueVar = Groups.Groups.FindAll(group => !string.IsNullOrEmpty(group.szMonitor) && NonPrimaryMonitorNames.Contains(group.szMonitor.ToUpper())).Count;
            }));

            Apply(Results, "currentConfig", "countLayoutIconsOnOtherMonitors", "anyLayoutIconsOnOtherMonitors", new ApplyOutput(output => {
                output.valueVar = Icons.Icons.FindAll(icon => {
                    if (icon.GroupID == -1)
                    {
                        return !string.IsNullOrEmpty(icon.MonitorLast) && NonPrimaryMonitorNames.Contains(icon.MonitorLast.ToUpper());
                    }
                    return false;
                }).Count;
            }));


            // 255 counts as the default opacity. The dimensions give the lowest and highest
            // non-default values as percentages; for example, 128 gives round(50.2), which is
            // "Min:50%". The binary follows from the count because it is not set directly.
            Apply(Results, "currentConfig", "countCustomizedGroupOpacity", "anyCustomizedGroupOpacities", new ApplyOutput(output => {
                int LowestOpacity = 255;
                int HighestOpacity = 0;
                output.valueVar = Groups.Groups.FindAll(group => {
                    if (group.Opacity != 255)
                    {
                        LowestOpacity = Math.Min(LowestOpacity, group.Opacity);
                        HighestOpacity = Math.Max(HighestOpacity, group.Opacity);
                    }
                    return group.Opacity != 255;
                }).Count;
                if (output.valueVar > 0)
                {
                    output.customDimBin1 = "Min:" + Math.Round((double)LowestOpacity / (double)255 * 100).ToString() + "%";
                    output.customDimBin2 = "Max:" + Math.Round((double)HighestOpacity / (double)255 * 100).ToString() + "%";
                }
                }));

            try
                {
                using (var Key = Settings.GetKey(@"Skinning", false))
                {

                    // A group counts as customised when any of its five "<ID>..." value names
                    // exists in the Skinning key.
                    List<string> Customizations = new List<string>(Key.GetValueNames());
                    Apply(Results, "currentConfig", "countCustomizedGroupColors", "anyCustomizedGroupColors", new ApplyOutput(output => {
                        output.valueVar = Groups.Groups.FindAll(group => {
                            return
                        Customizations.Contains(group.ID.ToString() + "Color") ||
                        Customizations.Contains(group.ID.ToString() + "TextColor") ||
                        Customizations.Contains(group.ID.ToString() + "FontName") ||
                        Customizations.Contains(group.ID.ToString() + "FontSize") ||
                        Customizations.Contains(group.ID.ToString() + "FontWeight");
                        }).Count;
                    }));
                }
            }
            catch
            {

            }

            // Any label mode other than 2 counts as customised; both modes are sent as
            // "Name:value" dimension text.
            Apply(Results, "currentConfig", "", "areCustomizedLabelsMode", new ApplyOutput(output => {
                output.valueBin = (Settings.LabelMode != 2/*hidden*/);
                output.customDimBin1 = "LabelMode:" + Settings.LabelMode.ToString();
                output.customDimBin2 = "ScrollbarMode:" + Settings.ScrollbarMode.ToString();
            }));

            Apply(Results, "currentConfig", "", "isSnappingDisabled", new ApplyOutput(output => {
                output.valueBin = !Settings.SnapLineUpFences;
                output.customDimBin1 = "SnapPadding:" + Settings.SnapPadding.ToString();
                output.customDimBin2 = "SnapToDiscreteSizes:" + Settings.SnapToDiscreteSizes.ToString();
            }));

            // Counts folders and files among the kept desktop icons and tallies file extensions
            // without the dot, uppercased, and at most 10 characters long. The ten most frequent
            // go to "fileTypes\EXT"; for example, three shortcuts give "fileTypes\LNK" = "3".
            // These keys have no Variable or Binary suffix, so their category is "fileTypes".
            int FilesOnDesktop = 0;
            int FoldersOnDesktop = 0;
            Dictionary<string, int> ExtensionsOnDesktop = new Dictionary<string, int>();
            Icons.Icons.ForEach(icon => {
            try {
                    if (System.IO.Directory.Exists(icon.Name)) FoldersOnDesktop++;
                }
                catch
                {
                }
            try
            {
                if (System.IO.File.Exists(icon.Name))
                {
                    FilesOnDesktop++;
                    string ext = new FileInfo(icon.Name).Extension.Trim(new char[] { '.', });
                    if (!string.IsNullOrEmpty(ext) && ext.Length <= 10)
                    {
                        ext = ext.ToUpper();
                        if (!ExtensionsOnDesktop.ContainsKey(ext)) ExtensionsOnDesktop[ext] = 0;
                        ExtensionsOnDesktop[ext]++;
                    }
                }
            }
            catch
            {
            }
            });
            List<string> SortKeys = new List<string>(ExtensionsOnDesktop.Keys);
            SortKeys.Sort((s1, s2) => -1 * ExtensionsOnDesktop[s1].CompareTo(ExtensionsOnDesktop[s2]));
            for (int i = 0; i < SortKeys.Count && i < 10; i++)
            {
                string extension = SortKeys[i];
                int count = ExtensionsOnDesktop[extension];
                Results[@"fileTypes\" + extension] = count.ToString();
            }
            Results[@"fileTypes\AnyFile"] = FilesOnDesktop.ToString();
            Results[@"fileTypes\Directory"] = FoldersOnDesktop.ToString();
            // Finds DropboxPath in three steps: the base64 text in host.db, with a fixed leading
            // marker stripped as often as it repeats; then a folder of that name under the user
            // profile; and finally the literal "dropbox", which turns on the name-based match
            // further down.
            string DropboxPath = "";
            try
            {
                string DbPath = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Dropbox"), "host.db");
                if (System.IO.File.Exists(DbPath))
                {
                    string contents = System.IO.File.ReadAllText(DbPath);
                    var bytes = System.Convert.FromBase64String(contents);
                    string contentsDecoded = System.Text.Encoding.UTF8.GetString(bytes);
                    while (contentsDecoded.StartsWith("�M4"))
                    {
                        contentsDecoded = contentsDecoded.Substring("�M4".Length);
                    }
                    if (System.IO.Directory.Exists(contentsDecoded)) DropboxPath = contentsDecoded;
                }
            }
            catch
            {
            }
            if (string.IsNullOrEmpty(DropboxPath))
            {
                try
                {
                    string userProfileDropbox = Path.Combine(Environment.ExpandEnvironmentVariables("%USERPROFILE%"), "Dropbox");
                    if (System.IO.Directory.Exists(userProfileDropbox)) DropboxPath = userProfileDropbox;
                }
                catch
                {

                }
                if (string.IsNullOrEmpty(DropboxPath)) DropboxPath = "dropbox";
            }

            // Maps each lowercased folder path to a label. A later assignment to the same path
            // replaces the label, so an Environment.SpecialFolder name can replace an earlier one
            // such as "ProgramFiles". An undefined variable such as %OneDrive% is left unexpanded
            // and so never matches a real folder.
            int CountFoldersReported = 0;
            Dictionary<string, string> SpecialFolders = new Dictionary<string, string>();
            {
                SpecialFolders[Environment.ExpandEnvironmentVariables("%ProgramFiles(x86)%").ToLower()] = "ProgramFilesX86";
                SpecialFolders[Environment.ExpandEnvironmentVariables("%ProgramFiles%").ToLower()] = "ProgramFiles";
                SpecialFolders[Environment.ExpandEnvironmentVariables("%ProgramData%").ToLower()] = "ProgramData";
                SpecialFolders[Environment.ExpandEnvironmentVariables("%TEMP%").ToLower()] = "Temp";
                SpecialFolders[Environment.ExpandEnvironmentVariables("%PUBLIC%").ToLower()] = "Public";
                SpecialFolders[Environment.ExpandEnvironmentVariables("%APPDATA%").ToLower()] = "AppData";
                SpecialFolders[Environment.ExpandEnvironmentVariables("%LOCALAPPDATA%").ToLower()] = "LocalAppData";
                SpecialFolders[Environment.ExpandEnvironmentVariables("%OneDrive%").ToLower()] = "OneDrive";
                SpecialFolders[Environment.ExpandEnvironmentVariables("%USERPROFILE%").ToLower()] = "UserProfile";
                SpecialFolders[DropboxPath.ToLower()] = "Dropbox";
                foreach (Environment.SpecialFolder sf in Enum.GetValues(typeof(Environment.SpecialFolder)))
                {
                    string thatPath = Environment.GetFolderPath(sf);
                    if (string.IsNullOrEmpty(thatPath)) continue;
                    SpecialFolders[thatPath.ToLower()] = sf.ToString();
                }
            }
            List<string> SpecialFoldersSorted = new List<string>(SpecialFolders.Keys);
            // Folders are tried from the longest path to the shortest. The loop does not stop at a
            // match, so one folder view can produce entries for several folders, for example as a
            // subfolder of both Desktop and UserProfile. The 50-entry limit is checked only when
            // each group starts.
            SpecialFoldersSorted.Sort((a, b) => -1 * a.Length.CompareTo(b.Length));
            Groups.Groups.ForEach(group => {

                if (CountFoldersReported > 50) return;
                if (!group.IsFolderView) return;
                string PathLower = group.szFolder.ToLower();
                foreach (string sf in SpecialFoldersSorted)
                {
                    bool Exact = sf == PathLower;
                    bool Sub = !Exact && PathLower.StartsWith(sf + @"\");
                    int SubCount = 0;
                    if (Sub) SubCount = PathLower.Substring(sf.Length + 1).Split(new char[] { '\\', }).Length;

                    // The literal marker matches any path that ends in "\dropbox" or contains
                    // "\dropbox\", wherever it sits.
                    if (sf == "dropbox")
                    {
                        Exact = PathLower.EndsWith(@"\dropbox");
                        Sub = PathLower.Contains(@"\dropbox\");
                        if (Sub) SubCount = PathLower.Substring(PathLower.IndexOf(@"\dropbox\") + 1).Split(new char[] { '\\', }).Length - 1;
                    }


                    if (!Exact && !Sub) continue;
                    int Contents = 0;
                    try
                    {
                        // Folder contents are counted only off network drives. For a UNC path the
                        // DriveInfo constructor throws, so the count stays 0.
                        if (new DriveInfo(Path.GetPathRoot(group.szFolder)).DriveType != DriveType.Network)
                        {
                            Contents = new System.IO.DirectoryInfo(group.szFolder).GetFiles().Length;
                            Contents += new System.IO.DirectoryInfo(group.szFolder).GetDirectories().Length;
                        }
                    }
                    catch
                    {
                    }

                    string Description = SpecialFolders[sf];
                    string Extra1 = "";
                    string Extra2 = "";
                    try
                    {
                        using (var Key = Settings.GetKey(@"ViewStates", false))
                        {
                            int dwIconSize = (int)Key.GetValue(group.szFolder + "|" + @"IconSize", -1);
                            int dwViewMode = (int)Key.GetValue(group.szFolder + "|" + @"ViewMode", -1);
                            if (dwViewMode >= 0)
                            {
                                Extra1 = "`ViewMode:" + dwViewMode.ToString();
                                if (dwIconSize > 0 && dwViewMode == 1/*icon view*/)
                                {
                                    // Rounds to a multiple of 16 with Math.Round's
                                    // round-half-to-even: 40 becomes 2.5, which rounds to 2,
                                    // giving 32; 48 stays 48.
                                    dwIconSize = (int)Math.Round(dwIconSize / (double)16) * 16;
                                    Extra2 = "`IconSize:" + dwIconSize.ToString();
                                }
                            }
                        }
                    }
                    catch
                    {
                    }

                    // The value reads, for example, "7`ViewMode:1`IconSize:48". The leading
                    // backticks of the extras make ParseAllProperties put them into dimensions 1
                    // and 2. Two groups on the same folder write the same key, and the later one
                    // wins.
                    Results[@"folderPortals\" + Description.Replace(" ", "") + (Sub ? "\\Sub" : "")] = Contents.ToString() + Extra1 + Extra2;
                    CountFoldersReported++;
                }
            });
        }

        /// <summary>
        /// Keys with no backslash are skipped. The category is the text before the first backslash
        /// and the label is the rest, so "folderPortals\Desktop\Sub" gives the label "Desktop\Sub".
        /// The value is split on backticks, and the first part must parse as uint or the property
        /// is dropped; for example, "0`CORE`10.0" gives Value 0, cd1 "CORE" and cd2 "10.0".
        /// </summary>
        public static List<ReportingData> ParseAllProperties(Dictionary<string, string> properties)
        {
            List<ReportingData> Events = new List<ReportingData>();


            foreach (var property in properties)
            {
                try
                {

                    if (!property.Key.Contains("\\")) continue;

                    ReportingData data = new ReportingData();
                    data.Category = property.Key.Substring(0, property.Key.IndexOf('\\'));
                    data.Label = property.Key.Substring(property.Key.IndexOf('\\') + 1);

                    var values = property.Value.Split(new char[] { '`' });

                    data.Value = uint.Parse(values[0]);
                    if (values.Length > 1) data.CustomDimensions[1] = values[1];
                    if (values.Length > 2) data.CustomDimensions[2] = values[2];
                   


                    Events.Add(data);

                }
                catch (Exception ex)
                {
                    System.Diagnostics.Debug.WriteLine("Error: " + ex);
                }
            }
            return Events;
        }

        /// <summary>
        /// Maps single sort-method values to names; any other value, such as 3, gives
        /// "SortByUnknown:3".
        /// </summary>
        static string FenceSortMethodToString(uint sortMethod)
        {
            if (sortMethod == 0x00) return "SortByNone";
            else if (sortMethod == 0x01) return "SortByName";
            else if (sortMethod == 0x02) return "SortBySize";
            else if (sortMethod == 0x04) return "SortByType";
            else if (sortMethod == 0x08) return "SortByDateModified";
            else if (sortMethod == 0x10) return "SortByDateAddedFence";
            else if (sortMethod == 0x20) return "SortByDateCreated";
            else if (sortMethod == 0x40) return "SortByTimesOpened";
            return "SortByUnknown:" + sortMethod.ToString();

        }
        /// <summary>
        /// Deletes the Stats key under the main registry key, the root that Increment writes to and
        /// ReadAllProperties reads from.
        /// </summary>
        internal static void Clear()
        {
            Utils.SettingsHelp.DeleteKeyCU(Constants.Registry.FencesMainKey, "Stats");
        }

        /// <summary>
        /// Removes the stored data and the opt-out and report-state values, removes the two
        /// sent-tip markers that ReportEventsInternal writes, and resets LastPulse. The cached
        /// Enabled value is left as it is.
        /// </summary>
        internal static void Reset()
        {
            Clear();
            Utils.SettingsHelp.DeleteValueCU(Constants.Registry.FencesMainKey, "OptOutTrialTelemetry");
            Utils.SettingsHelp.DeleteValueCU(Constants.Registry.FencesMainKey, "ReportState");
            Utils.SettingsHelp.DeleteValueCU(Constants.Registry.FencesMainKey + @"\Tips", "Sent-purchased");
            Utils.SettingsHelp.DeleteValueCU(Constants.Registry.FencesMainKey + @"\Tips", "Sent-uninstalled");
            Settings.LastPulse = DateTime.MinValue;
        }

        /// <summary>
        /// A probe passed to Apply; it fills the values and dimensions of an ApplyOutputData.
        /// </summary>
        delegate void ApplyOutput(Telemetry.ApplyOutputData output);

        /// <summary>
        /// Per-probe result. Setting valueVar also sets valueBin to (value != 0) unless valueBin
        /// has already been set directly, and a later direct set of valueBin overrides it. For
        /// example, valueVar = 3 gives true, and then valueBin = false gives false.
        /// </summary>
        class ApplyOutputData
        {
            private bool _valueVarSet = false; private int _valueVar;
            private bool _valueBinSet = false; private bool _valueBin;

            //these should default to null for simplicity
            public string customDimVar1, customDimVar2;
            public string customDimBin1, customDimBin2;
            public string customMetric1Var, customMetric2Var;
            public string customMetric1Bin, customMetric2Bin;
            /// <summary>
            /// When true, Apply writes nothing for the probe.
            /// </summary>
            public bool skip;

            public int valueVar
            {
                get
                {
                    return _valueVar;
                }
                set
                {
                    _valueVar = value;
                    _valueVarSet = true;
                    if (!_valueBinSet) _valueBin = value != 0;
                }
            }
            public bool valueBin
            {
                get
                {
                    return _valueBin;
                }
                set
                {
                    _valueBin = value;
                    _valueBinSet = true;
                }
            }
        }

        /// <summary>
        /// Runs the probe at once and records its output. If the probe throws, nothing is written
        /// and only the message goes to Debug output. Normally the keys are
        /// "&lt;Category&gt;Variable\&lt;Variable&gt;" and "&lt;Category&gt;Binary\&lt;Binary&gt;";
        /// when either name is "NONE", the other is written as "&lt;Category&gt;\&lt;name&gt;" and
        /// the "NONE" side is skipped. A null or empty name skips its side. Values are
        /// "value`dim1`dim2": valueVar 466 with dim1 "2" gives "466`2", and an empty dim1 with dim2
        /// "x" gives "466``x".
        /// </summary>
        static void Apply(Dictionary<string, string> Results, string Category, string Variable, string Binary, Telemetry.ApplyOutput outputFn)
        {
            Telemetry.ApplyOutputData output = new Telemetry.ApplyOutputData();
            try
            {
                outputFn.Invoke(output);
                if (!output.skip)
                {
                    if (Variable == "NONE" || Binary == "NONE")
                    {
                        if (!string.IsNullOrEmpty(Variable) && Variable != "NONE") Results[Category + @"\" + Variable] = output.valueVar.ToString() + ((string.IsNullOrEmpty(output.customDimVar1) && string.IsNullOrEmpty(output.customDimVar2)) ? ("") : "`") + output.customDimVar1 + (!string.IsNullOrEmpty(output.customDimVar2) ? "`" : "") + output.customDimVar2;
                        if (!string.IsNullOrEmpty(Binary) && Binary != "NONE") Results[Category + @"\" + Binary] = (output.valueBin ? 1 : 0).ToString() + ((string.IsNullOrEmpty(output.customDimBin1) && string.IsNullOrEmpty(output.customDimBin2)) ? ("") : "`") + output.customDimBin1 + (!string.IsNullOrEmpty(output.customDimBin2) ? "`" : "") + output.customDimBin2;
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(Variable)) Results[Category + @"Variable\" + Variable] = output.valueVar.ToString() + ((string.IsNullOrEmpty(output.customDimVar1) && string.IsNullOrEmpty(output.customDimVar2)) ? ("") : "`") + output.customDimVar1 + (!string.IsNullOrEmpty(output.customDimVar2) ? "`" : "") + output.customDimVar2;
                        if (!string.IsNullOrEmpty(Binary)) Results[Category + @"Binary\" + Binary] = (output.valueBin ? 1 : 0).ToString() + ((string.IsNullOrEmpty(output.customDimBin1) && string.IsNullOrEmpty(output.customDimBin2)) ? ("") : "`") + output.customDimBin1 + (!string.IsNullOrEmpty(output.customDimBin2) ? "`" : "") + output.customDimBin2;
                    }
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("Error: " + ex.Message);
            }
        }
    }
}
