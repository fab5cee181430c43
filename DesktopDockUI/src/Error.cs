/*
 * Writes a plain-text troubleshooting log under the user's application-data folder, and provides
 * the helpers that feed it. CreateLogFileIfNecessary runs at most once per process. When the build
 * or component files differ from the last recorded header, it replaces whatever sits above the
 * asterisk separator line with a fresh header block and keeps the entries after it. LogMessage
 * appends single timestamped lines, and Log appends framed entries with context, message and
 * exception details, all in UTF-16 via Encoding.Unicode. TrunkErrorLog keeps the file bounded by
 * cutting it to its newest lines. Every writer brackets its file work between
 * Settings.Server_DisableLogging and Settings.Server_EnableLogging.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Diagnostics;
using Microsoft.Win32;

namespace DesktopDockUI
{
    public static class Error
    {
        /// <summary>
        /// The folder path is built once at type initialisation, so Constants.AppIDSuffix is read
        /// only then; the other log paths hang off this one.
        /// </summary>
        public static readonly string ErrorLogFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Jalmetro\Fences" + Constants.AppIDSuffix + @"\TroubleshootingLog");
        public static readonly string ErrorLogFullPath = Path.Combine(ErrorLogFolder, @"fences_debug_info.txt");
        public static readonly string HelpSubmittingPath = Path.Combine(ErrorLogFolder, @"How to submit and error report.txt");

        /// <summary>
        /// Chosen on each read from the Settings edition flags, so the header written by
        /// CreateLogFileIfNecessary names the address for the current edition.
        /// </summary>
        public static string SupportEmailAddress
        {
            get
            {
                if ( Settings.IsProVersion || Settings.IsOEM)
                    return "support@vendor.example";
                else 
                    return "beta@vendor.example";
            }
        }

        /// <summary>
        /// Shrinks the log only once it reaches 300 KB (307,200 bytes), and then keeps only the
        /// last 2000 lines. A file at the size limit with 2000 lines or fewer is left untouched,
        /// and any read or write failure goes only to debugger output.
        /// </summary>
        public static void TrunkErrorLog()
        {
            string file = ErrorLogFullPath;

            Settings.Server_DisableLogging();

            try
            {
                int MaxKB = 300;

                if (File.Exists(file) && new FileInfo(file).Length >= MaxKB * 1024) // 300Kbytes
                {
                    int NewSize = 2000;

                    // get lines...
                    List<string> lines = new List<string>(File.ReadAllLines(file));

                    // go to last 2000 lines...

                    if (lines.Count > NewSize)
                    {
                        int diff = lines.Count - NewSize;
                        lines.RemoveRange(0, diff);

                        // Rewritten as UTF-16, the same encoding every other writer in this class
                        // appends with.
                        File.WriteAllLines(file, lines.ToArray(), Encoding.Unicode);

                        // Cleared so that the header comparison in CreateLogFileIfNecessary fails
                        // and a new header block is written when that method next gets past its
                        // once-per-process check.
                        Settings.LastDebugHeader = "";
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine("Unable to trunk file: " + file + " - " + ex.Message);
            }

            // Re-enabled whether or not the trim succeeded, since the catch above absorbs every
            // exception.
            Settings.Server_EnableLogging();
        }

        /// <summary>
        /// Read from HKCU on every access. It is true only when the Debug value is the string "1"
        /// or "2"; a missing key or value, a non-string value (the cast throws and is caught) or
        /// any registry error yields false.
        /// </summary>
        public static bool ShowDebugOutput
        {
            get
            {
                bool Ret = false;

                try
                {
                    RegistryKey key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Jalmetro", true);

                    if (key != null)
                    {
                        try
                        {
                            object o = key.GetValue("Debug", "0");
                            Ret = ((String)o == "1" || (String)o == "2");
                        }
                        catch { }

                        key.Close();
                    }
                }
                catch { }

                return Ret;
            }
        }

        /// <summary>
        /// Process-wide flag that limits CreateLogFileIfNecessary to one run. It is set before any
        /// work is done, so a failure later in that call is not retried.
        /// </summary>
        static bool CheckedCreateLogFileIfNecessary = false;

        public static void CreateLogFileIfNecessary()
        {
            // don't do this twice...
            if (CheckedCreateLogFileIfNecessary)
                return;

            CheckedCreateLogFileIfNecessary = true;

            // Get file versions...
            string DLLVersion = "<not found>";

            // The three component files are identified by size and last-write time, not by version
            // resources; a missing file keeps its placeholder text.
            string fencesPath = System.IO.Path.Combine(Program.CurrentFolder, "Fences.exe");
            string ddockPath = System.IO.Path.Combine(Program.CurrentFolder, "DesktopDock.dll");
            string ddockPath64 = System.IO.Path.Combine(Program.CurrentFolder, "DesktopDock64.dll");

            string FENCESUIVersion = "<not found>";
            string DLL64Version = "<not found>";

            try
            {
                if (File.Exists(fencesPath))
                    FENCESUIVersion = new FileInfo(fencesPath).Length.ToString() + " - " + new FileInfo(fencesPath).LastWriteTime.ToString();

                if (File.Exists(ddockPath))
                    DLLVersion = new FileInfo(ddockPath).Length.ToString() + " - " + new FileInfo(ddockPath).LastWriteTime.ToString();

                if (File.Exists(ddockPath64))
                    DLL64Version = new FileInfo(ddockPath64).Length.ToString() + " - " + new FileInfo(ddockPath64).LastWriteTime.ToString();
            }
            catch { }

            string LaunchInfo = "";

            const string FencesVisibleClassname_Jalmetro = "FencesV_S";
            const string FencesVisibleClassname_Any = "FencesV_A";

            // Each global atom found appends its tag, so LaunchInfo ends up as "None", one tag, or
            // both tags in a fixed order.
            if (Program.GlobalFindAtom(FencesVisibleClassname_Jalmetro) != 0)
                LaunchInfo += "[Sig?]";

            if (Program.GlobalFindAtom(FencesVisibleClassname_Any) != 0)
                LaunchInfo += "[Act?]";

            if (LaunchInfo == "")
                LaunchInfo = "None";

            // The header key joins the build version, the three file descriptions and the launch
            // tags; a change in any of them makes the header get rewritten.
            string NewHeader = FencesVersion.VersionBase + " " + FENCESUIVersion + " " + DLLVersion + " " + DLL64Version + LaunchInfo;

            // Same header and the file still present means the existing header is current, so
            // nothing is written.
            if (File.Exists(ErrorLogFullPath) && Settings.LastDebugHeader == NewHeader)
                return;

            // Recorded here, before the write below, which absorbs any error it hits.
            Settings.LastDebugHeader = NewHeader;

            List<string> Lines = new List<string>();

            string s32or64 = "32bit";

            if (Program.Is64BitMode())
                s32or64 = "64bit";

            Lines.Add("---------------------------------------------------------");
            Lines.Add("----------Jalmetro Fences Debug Information Log----------");
            Lines.Add("---------------------------------------------------------");
            Lines.Add("Please submit this file to " + SupportEmailAddress + ", along");
            Lines.Add("with a description of the problem you experienced. Please");
            Lines.Add("put 'Fences Debug Info' as the subject of this email.");
            Lines.Add("---------------------------------------------------------");
            Lines.Add("       Thank you for your help improving Fences!");
            Lines.Add("---------------------------------------------------------");
            Lines.Add("OS Info:\t" + Environment.OSVersion.VersionString + " " + s32or64);
            Lines.Add("Timestamp:\t" + DateTime.Now.ToString());
            Lines.Add("Fences Ver:\t" + FencesVersion.VersionBase);
            Lines.Add("DDock Info:\t" + DLLVersion);
            Lines.Add("DDock64 Info:\t" + DLL64Version);
            Lines.Add("FenceUI Info:\t" + FENCESUIVersion);

            if (LaunchInfo != "")
                Lines.Add("Addl Info:\t" + LaunchInfo);

            Lines.Add("---------------------------------------------------------");
            Lines.Add("");
            Lines.Add("");
            Lines.Add("");
            // This asterisk line is the separator the merge below looks for: everything above it
            // in an existing file is treated as the old header.
            Lines.Add("*********************************************************");

            Settings.Server_DisableLogging();

            try
            {
                List<string> Existing = new List<string>();

                // On a fresh profile nothing has made the folder yet.
                Directory.CreateDirectory(ErrorLogFolder);

                if (File.Exists(ErrorLogFullPath))
                {
                    Existing = new List<string>(File.ReadAllLines(ErrorLogFullPath));

                    // When the separator exists, lines are removed from the front up to and
                    // including it, which drops the old header. A file without a separator is kept
                    // whole and simply gets the new header prepended.
                    if (Existing.Contains("*********************************************************"))
                    {
                        while (Existing.Count > 0)
                        {
                            string line = Existing[0];
                            Existing.RemoveAt(0);

                            if (line == "*********************************************************")
                                break;
                        }
                    }
                }

                // Example: an old file of 20 header lines, the separator and 50 entries becomes
                // the new header block (ending in its own separator) followed by those same 50
                // entries.
                Existing.InsertRange(0, Lines);

                File.WriteAllLines(ErrorLogFullPath, Existing.ToArray(), Encoding.Unicode);
            }
            catch { }

            Settings.Server_EnableLogging();
        }
        
        /// <summary>
        /// Timestamped by default.
        /// </summary>
        public static void LogMessage(string message)
        {
            LogMessage(message, true);
        }

        public static void LogMessage(string message, bool AddTimestamp)
        {

            Settings.Server_DisableLogging();

            try
            {
                // The timestamp is Environment.TickCount as eight hex digits plus an X; for
                // example, 5000 ms of uptime gives 00001388X. It counts from system start, not
                // wall-clock time.
                if (AddTimestamp)
                    message = String.Format("{0:X8}", Environment.TickCount) + "X - " + message;

                if (!System.IO.Directory.Exists(ErrorLogFolder))
                    System.IO.Directory.CreateDirectory(ErrorLogFolder);

                // Ensures each appended message ends in CRLF so that consecutive calls land on
                // separate lines.
                if (!message.EndsWith("\r\n"))
                    message = message + "\r\n";

                if (ShowDebugOutput)
                    Debug.WriteLine(message);

                // AppendAllText creates the file if needed; a failure drops to the catch, which
                // reports it only when debug output is on.
                System.IO.File.AppendAllText(ErrorLogFullPath, message, Encoding.Unicode);
            }
            catch (Exception e)
            {
                if (ShowDebugOutput)
                    Trace.WriteLine("Problem writing to error log: " + e.Message + ". Message was: " + message);
            }

            Settings.Server_EnableLogging();
        }

        /// <summary>
        /// The overloads below all funnel into Log(context, message, ex); this one labels the
        /// context General.
        /// </summary>
        public static void Log(string message)
        {
            Log("General", message, null);
        }

        public static void Log(string context, string message)
        {
            Log(context, message, null);
        }

        public static void Log(string context, Exception ex)
        {
            Log(context, "", ex);
        }

        public static void Log(Exception ex)
        {
            Log("", "", ex);
        }

        /// <summary>
        /// Once set, exceptions are still written to the log but are no longer counted in
        /// telemetry.
        /// </summary>
        public static bool IsCrashed = false;

        public static void Log(string context, string message, Exception ex)
        {
            // Only calls that carry an exception bump the telemetry counters.
            if (ex != null && !IsCrashed)
                Telemetry.Increment("history", "timesErrorCSharpException", "anyErrorCSharpException");

            if (context == null)
                context = "";

            if (message == null)
                message = "";

            StringBuilder sb = new StringBuilder();

            try
            {
                if (!Directory.Exists(ErrorLogFolder))
                    Directory.CreateDirectory(ErrorLogFolder);

                // A blank line separates this entry from existing content; a new file starts
                // directly with the heading.
                if (File.Exists(ErrorLogFullPath))
                {
                    sb.Append(Environment.NewLine);
                }

                string Heading = "-- [" + DateTime.Now.ToString() + "] ----------------------------------------------------";

                // The dashed line assigned here is the one written, and its length also sets the
                // footer width below.
                Heading = "------------------------------------------------------------------------------";

                sb.AppendLine(Heading);

                sb.AppendLine("Version:\t" + FencesVersion.VersionBase);
                // This field is the executable's last-write time in UTC, which identifies the
                // build rather than when the entry was logged.
                sb.AppendLine("Timestamp:\t" + new System.IO.FileInfo(Process.GetCurrentProcess().MainModule.FileName).LastWriteTimeUtc.ToShortDateString() + " " + new System.IO.FileInfo(Process.GetCurrentProcess().MainModule.FileName).LastWriteTimeUtc.ToLongTimeString());

                // Each text field has CRLF collapsed to LF and then every LF expanded to CRLF, so
                // mixed line endings become uniform CRLF without doubling existing ones.
                if (context.Length > 0)
                    sb.AppendLine("Context:\t" + context.Replace("\r\n", "\n").Replace("\n", "\r\n"));

                if (message.Length > 0)
                    sb.AppendLine("Message:\t" + message.Replace("\r\n", "\n").Replace("\n", "\r\n"));

                if (ex != null)
                    sb.AppendLine("Exception:\t" + ex.Message.Replace("\r\n", "\n").Replace("\n", "\r\n"));

                if (ex != null && ex.InnerException != null)
                    sb.AppendLine("Inner Exception:\t" + ex.InnerException.Message.Replace("\r\n", "\n").Replace("\n", "\r\n"));

                if (ex != null)
                {
                    sb.AppendLine("Stack Trace:");
                    // StackTrace can be null for an exception that was never thrown, hence the
                    // empty-string fallback.
                    sb.AppendLine((ex.StackTrace ?? string.Empty).Replace("\r\n", "\n").Replace("\n", "\r\n"));

                    if (ex.InnerException != null)
                    {
                        sb.AppendLine("Stack Trace (inner):");
                        sb.AppendLine((ex.InnerException.StackTrace ?? string.Empty).Replace("\r\n", "\n").Replace("\n", "\r\n"));
                    }
                }

                string Footer = "------------------------------------------------------";

                // Padded with dashes to the heading's length, so the entry is framed by lines of
                // equal width.
                Footer = Footer.PadRight(Heading.Length, '-');

                sb.AppendLine(Footer);
                sb.Append(Environment.NewLine);

                if (ShowDebugOutput)
                {
                    // For the debug echo, each non-blank line is trimmed and written with
                    // Trace.Write, which adds no newline, so the entry appears run together and is
                    // ended by the final "\n".
                    foreach (string Line in sb.ToString().Replace("\r\n", "\n").Replace("\r", "\n").Split("\n".ToCharArray()))
                    {
                        string Line2 = Line.Trim();

                        if (Line2 == string.Empty)
                            continue;

                        Trace.Write(Line2);
                    }

                    Trace.Write("\n");
                }

                // Logging is disabled only here, just before the append; the enable call after the
                // catches runs on every path.
                Settings.Server_DisableLogging();
                File.AppendAllText(ErrorLogFullPath, sb.ToString(), Encoding.Unicode);
            }
            catch (IOException ioE)
            {
                // I/O failures are always traced; other exceptions are traced only when debug
                // output is on.
                Trace.WriteLine(ioE.Message);
            }
            catch (Exception writeEx)
            {
                if (ShowDebugOutput)
                    Trace.WriteLine("Problem writing to error log: " + writeEx.Message + ". Message was: " + sb.ToString());
            }

            Settings.Server_EnableLogging();
        }
    }
}
