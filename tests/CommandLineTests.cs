using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DesktopDockUI;
using DesktopDockUI.Helpers;
using DesktopDockUI.Layouts;
using DesktopDockUI.OEMLayouts;
using DesktopDockUI.Simulation;
using Jalmetro.ApplicationServices;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The jobs DesktopDockUI runs from its command line, started through Program.Main with input
    /// made for each. The desktop host is the native stand-in's message log; the screens are
    /// DESKTOPDOCK_SCREENS; the remote config and analytics servers are served on loopback.
    /// </summary>
    public class CommandLineTests : IDisposable
    {
        static readonly string Desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
        /// <summary>
        /// GetTempFileName already creates an empty file, so HostReloaded can read the log even
        /// when the host received nothing.
        /// </summary>
        readonly string HostLog = Path.GetTempFileName();

        public CommandLineTests()
        {
            Environment.SetEnvironmentVariable("DESKTOPDOCK_HOST_LOG", HostLog);
            // CreateDirectory does nothing if the folder exists; it guarantees MakeUrl and
            // MakeLink have somewhere to write.
            Directory.CreateDirectory(Desktop);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("DESKTOPDOCK_HOST_LOG", null);
            Environment.SetEnvironmentVariable("DESKTOPDOCK_SCREENS", null);
            File.Delete(HostLog);
            // The licence answer is shared static state, so it must be restored here, or a test
            // that set Trial would leave later tests licensed.
            Sas.SetAnswerForTest(LicenseState.Deactivated, 0);
            Features.Initalize();
        }

        static int Run(params string[] args)
        {
            // FullArgumentString is static and outlives a single Main call, so it is emptied
            // first; otherwise switches from an earlier Run in the same process would still be
            // present.
            Program.FullArgumentString = "";
            // Main is static and non-public, hence these binding flags; the boxed int it returns
            // is the exit code. An exception inside Main reaches the test wrapped in a
            // TargetInvocationException.
            return (int)typeof(Program).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { args });
        }

        bool HostReloaded()
        {
            // A reload shows as a line starting with the message's numeric value and a space; the
            // space stops a value such as 12 from matching a line for 123.
            return File.ReadAllLines(HostLog).Any(l => l.StartsWith((uint)Win32.NotifierMessage.UPDATE_DESKTOP_FULLRELOAD + " "));
        }

        static Rectangle Geometry(DeskGroup Group)
        {
            return new Rectangle(Group.x, Group.y, Group.cx, Group.cy);
        }

        static string[] FenceTitles()
        {
            // A fresh DeskGroupSettings reads the fences as currently saved, so titles reflect
            // what the last Run stored.
            return new DeskGroupSettings().Groups.Select(g => g.szTitle).ToArray();
        }

        static string MakeUrl(string Name, string Url)
        {
            string Path = System.IO.Path.Combine(Desktop, Name + ".url");
            // The file is an INI-style internet shortcut with one URL entry.
            File.WriteAllText(Path, "[InternetShortcut]\r\nURL=" + Url + "\r\n");
            return Path;
        }

        /// <summary>A shell link (MS-SHLLINK) to a local path, with arguments.</summary>
        static string MakeLink(string Name, string Target, string Arguments)
        {
            string Path = System.IO.Path.Combine(Desktop, Name + ".lnk");
            byte[] Local = Encoding.Default.GetBytes(Target + "\0");
            using (BinaryWriter W = new BinaryWriter(File.Create(Path)))
            {
                // The 0x4C is the header size, written as a 4-byte int. With the 16-byte class id,
                // the 4-byte flags and 52 zero bytes, the header totals 4+16+4+52 = 76 bytes,
                // which is 0x4C.
                W.Write(0x4C);
                W.Write(new Guid("00021401-0000-0000-C000-000000000046").ToByteArray());
                W.Write(0x02 | 0x20 | 0x80);    // link info, arguments, Unicode strings
                W.Write(new byte[52]);
                // Seven ints make the 28-byte link info header, so the local path starts at offset
                // 28. For "C:\Tools\Notes\notes.exe", Local is 24 characters plus a null, 25
                // bytes, making the total size 28+25+1 = 54; the extra byte is the empty suffix
                // written after the path.
                foreach (int Field in new[] { 28 + Local.Length + 1, 28, 1, 0, 28, 0, 28 + Local.Length })
                    W.Write(Field);
                W.Write(Local);
                W.Write((byte)0);
                // The argument string is stored as a character count followed by UTF-16 text, as
                // the Unicode flag requires.
                W.Write((short)Arguments.Length);
                W.Write(Encoding.Unicode.GetBytes(Arguments));
            }
            return Path;
        }

        /// <summary>"Work" with two shortcuts on the desktop, "Games" with one that is not there.</summary>
        static void SaveDeskSetLayout()
        {
            MakeUrl("Mail", "http://mail.example/inbox");
            MakeLink("Notes", @"C:\Tools\Notes\notes.exe", "/new");
            OEMLayout Layout = new OEMLayout();
            OEMLayoutFence Work = new OEMLayoutFence { Label = "Work", Location = new Point(20, 30), Dimensions = new Size(400, 300) };
            Work.Shortcuts.Add(new OEMShortcut { OriginalTitle = "Mail", Path = "http://mail.example/inbox" });
            // The layout path for Notes differs from the link's real target, so it can only match
            // through the folder and file name plus the "/new" arguments.
            Work.Shortcuts.Add(new OEMShortcut { OriginalTitle = "Notes", Path = @"%ProgramFiles%\Notes\notes.exe", Arguments = "/new" });
            // The negative x is kept as an offset from the right edge of the screen.
            OEMLayoutFence Games = new OEMLayoutFence { Label = "Games", Location = new Point(-320, 30), Dimensions = new Size(300, 200) };
            Games.Shortcuts.Add(new OEMShortcut { OriginalTitle = "Chess", Path = @"C:\Games\Chess\chess.exe" });
            Layout.Fences.Add(Work);
            Layout.Fences.Add(Games);
            Assert.True(OEMLayoutController.SaveLayout("Desk: Set", Layout));
        }

        static void OnStaThread(ThreadStart Work)
        {
            Thread T = new Thread(Work);
            // Clipboard access needs an STA thread, and test runner threads are not guaranteed to
            // be one.
            T.SetApartmentState(ApartmentState.STA);
            T.Start();
            // The join timeout turns a hung job into a failed assert instead of a stalled test
            // run.
            Assert.True(T.Join(60000));
        }

        /// <summary>Answers GETs with Config and records the bodies of POSTs, on a free loopback port.</summary>
        static HttpListener Serve(string Config, List<string> Posts, out string Url)
        {
            TcpListener Probe = new TcpListener(IPAddress.Loopback, 0);
            // Port 0 makes the system pick a free port; the probe is stopped so HttpListener can
            // bind that port.
            Probe.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)Probe.LocalEndpoint).Port + "/";
            Probe.Stop();
            HttpListener Server = new HttpListener();
            Server.Prefixes.Add(Url);
            Server.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        // GetContext throws once the server is disposed, which ends the loop
                        // through the empty catch.
                        HttpListenerContext Context = Server.GetContext();
                        string Body = new StreamReader(Context.Request.InputStream).ReadToEnd();
                        // Posts is shared with the test thread, so additions are made under its
                        // lock.
                        lock (Posts)
                            if (Context.Request.HttpMethod == "POST") Posts.Add(Context.Request.Url.AbsolutePath + "\n" + Body);
                        // GETs receive the config text; any other request gets an empty body.
                        byte[] Answer = Encoding.UTF8.GetBytes(Context.Request.HttpMethod == "GET" ? Config : "");
                        Context.Response.OutputStream.Write(Answer, 0, Answer.Length);
                        Context.Response.Close();
                    }
                }
                catch { }   // stopped
            }) { IsBackground = true }.Start();
            return Server;
        }

        [Fact]
        public void ChangedResolutions_StoresGeometryPerScreenAndRestoresIt()
        {
            // A trial with days left is set before Features.Initalize so the resolution job is not
            // refused as unpaid.
            Sas.SetAnswerForTest(LicenseState.Trial, 20);
            Features.Initalize();
            Settings.AdjustGroupsForResolution = true;
            Settings.StoreGroupDataPerResolution = true;
            Settings.ResolutionLastFingerprint = "";
            // Stored per-resolution values from earlier runs are removed, so the first 1280x720
            // visit really finds nothing stored.
            using (Microsoft.Win32.RegistryKey Key = Settings.GetKey("Settings", true))
                foreach (string Name in Key.GetValueNames().Where(n => n.StartsWith("Resolution")))
                    Key.DeleteValue(Name);
            // The second fence has no monitor name, as /oemlayout makes them.
            DeskGroupSettings Groups = new DeskGroupSettings(2);
            foreach (DeskGroup Group in Groups.Groups)
            {
                Group.x = 300;
                Group.y = 60;
                Group.cx = 600;
                Group.cy = 240;
                Group.MonitorCX = 1920;
                Group.MonitorCY = 1080;
            }
            Groups.Groups[0].szMonitor = @"\\.\DISPLAY1";
            Groups.Save();

            Environment.SetEnvironmentVariable("DESKTOPDOCK_SCREENS", "1920x1080");
            Run("/changedresolutions");     // starts tracking
            Environment.SetEnvironmentVariable("DESKTOPDOCK_SCREENS", "1280x720");
            Run("/changedresolutions");     // nothing stored for this screen: scaled by 2/3
            Groups = new DeskGroupSettings();
            // Scaling 1920x1080 to 1280x720 multiplies by 2/3: x 300 to 200, y 60 to 40, width 600
            // to 400, height 240 to 160.
            Assert.Equal(new Rectangle(200, 40, 400, 160), Geometry(Groups.Groups[0]));
            Groups.Groups[0].x = 10;
            Groups.Save();

            Environment.SetEnvironmentVariable("DESKTOPDOCK_SCREENS", "1920x1080");
            Run("/changedresolutions");
            // Returning to 1920x1080 restores the stored geometry for both fences, including the
            // one without a monitor name.
            Assert.All(new DeskGroupSettings().Groups, g => Assert.Equal(new Rectangle(300, 60, 600, 240), Geometry(g)));
            Environment.SetEnvironmentVariable("DESKTOPDOCK_SCREENS", "1280x720");
            Run("/changedresolutions");
            // Back at 1280x720 the stored x of 10 is used instead of scaling again, while y, width
            // and height keep their stored values.
            Assert.Equal(new Rectangle(10, 40, 400, 160), Geometry(new DeskGroupSettings().Groups[0]));
            Assert.True(HostReloaded());
        }

        [Fact]
        public void Beacon_DumpCopiesPropertiesAndSendPostsThemToTheEndpoint()
        {
            Settings.OptOutTrialTelemetry = false;
            Settings.ReportState = 0;
            Telemetry._Enabled = null;
            // One increment gives the dump and the uninstall beacon a property to report.
            Telemetry.Increment("history", "timesUIOpened", "everUIOpened");

            string Clip = null;
            OnStaThread(() => { Run("dump"); Clip = Clipboard.GetText(); });
            Assert.Contains("category:'historyVariable', label:'timesUIOpened'", Clip);

            List<string> Posts = new List<string>();
            string Url;
            // The config answer starts with the build-enabled prefix and the current major and
            // minor version, so the uninstall job receives a config naming this build.
            using (Serve("TrialTelemetry-BuildEnabled-" + FencesVersion.VersionBase2MajorMinor + ".*", Posts, out Url))
            {
                Settings.RemoteConfigEndpoint = Url + "config";
                Settings.TelemetryEndpoint = Url;
                Run("uninstall");
            }
            Assert.StartsWith("TrialTelemetry-BuildEnabled-", Settings.LastRemoteConfig);
            // The batch post must name the uninstall event and carry the counter as its label.
            Assert.Contains(Posts, p => p.StartsWith("/batch\n") && p.Contains("&ea=uninstalled&el=timesUIOpened&"));
            Assert.Equal(1, Settings.ReportState);
            // ReportState is set back so later tests start from 0.
            Settings.ReportState = 0;
        }

        [Fact]
        public void OEMLayout_AppliedToFenceAndIconRecordsAndCapturedBack()
        {
            SaveDeskSetLayout();
            string News = MakeUrl("News", "http://news.example/");

            Run("/oemlayout", "Desk: Set");

            // "Games" matched no desktop file, so without /allowempty the job drops it.
            Assert.Equal(new[] { "Work" }, FenceTitles());     // "Games" found nothing: removed
            DeskGroup Work = new DeskGroupSettings().Groups[0];
            Assert.Equal(new Rectangle(20, 30, 400, 300), Geometry(Work));
            List<IconElement> Icons = new IconElementSettings().Icons;
            // Both shortcuts of "Work" get icon records inside that fence at two different
            // positions.
            Assert.Equal(new[] { 0, 266 }, Icons.Where(i => i.GroupID == Work.ID).Select(i => i.xRelative).OrderBy(x => x));
            // A desktop file the layout does not mention stays outside every fence, shown by group
            // id -1.
            Assert.Equal(-1, Icons.Single(i => i.Name == News).GroupID);

            OEMLayout Captured = OEMLayoutController.LoadFromCurrentDesktop("Captured", Win32.PrimaryScreenSize);
            Assert.Equal("Work", Captured.Fences.Single().Label);
            Assert.Equal(new Point(20, 30), Captured.Fences[0].Location);
            // Capturing records each link's real target, not the %ProgramFiles% path the layout
            // was saved with.
            Assert.Equal(new[] { "http://mail.example/inbox", @"C:\Tools\Notes\notes.exe" }, Captured.Fences[0].Shortcuts.Select(s => s.Path));
            Assert.Equal("/new", Captured.Fences[0].Shortcuts[1].Arguments);
            File.Delete(News);
        }

        [Fact]
        public void OEMLayout_EmptyFenceKeptWithAllowEmptyAndRemovedWithRemoveEmpty()
        {
            SaveDeskSetLayout();

            Run("/oemlayout", "Desk: Set", "/allowempty");
            Assert.Equal(new[] { "Work", "Games" }, FenceTitles());
            // "Games" is saved anchored to the right edge and placed from it.
            Assert.Equal(new Point(-320, 30), OEMLayoutController.LoadAllLayouts().Single(l => l.Name == "Desk: Set").Fences[1].Location);
            // The right-anchored x of -320 is placed 320 pixels left of the primary screen's right
            // edge.
            Assert.Equal(new Rectangle(Win32.PrimaryScreenSize.Width - 320, 30, 300, 200), Geometry(new DeskGroupSettings().Groups[1]));

            // With both switches given, /removeempty still removes the empty fence.
            Run("/oemlayout", "Desk: Set", "/allowempty", "/removeempty");
            Assert.Equal(new[] { "Work" }, FenceTitles());
        }

        [Fact]
        public void OEMLayout_MissingNameIsLoggedAndEndsWithOneAndACrashIsLogged()
        {
            // An unknown layout name ends with exit code 1 and sends the host no layout or reload
            // message.
            Assert.Equal(1, Run("/oemlayout", "nosuch"));
            // The host hears only the log's pause and resume of its own logging.
            string Logging = "^(" + (uint)Win32.NotifierMessage.SERVER_DISABLE_LOGGING + "|" + (uint)Win32.NotifierMessage.SERVER_ENABLE_LOGGING + ") ";
            Assert.All(File.ReadAllLines(HostLog), l => Assert.Matches(Logging, l));
            Assert.Contains("Debug Information Log", File.ReadAllText(Error.ErrorLogFullPath));
            Assert.Contains("No layout named nosuch", File.ReadAllText(Error.ErrorLogFullPath));

            try
            {
                throw new InvalidOperationException("Crashed in the test");
            }
            catch (Exception ex)
            {
                Application.OnThreadException(ex);
            }
            // IsCrashed is copied and reset before asserting, so a failing assert cannot leave it
            // set for later tests.
            bool Crashed = Error.IsCrashed;
            Error.IsCrashed = false;
            Assert.True(Crashed);
            Assert.Contains("Crashed in the test", File.ReadAllText(Error.ErrorLogFullPath));

            // An exception handed on without being thrown has no stack trace; it is written too.
            Error.Log("Not thrown", new InvalidOperationException("Made in the test"));
            Assert.Contains("Made in the test", File.ReadAllText(Error.ErrorLogFullPath));
        }

        [Fact]
        public void ShortcutMatching_ByFolderAndFileArgumentsRedirectAndRecordedGuid()
        {
            IconElement Link = new IconElement { Name = MakeLink("Editor", @"D:\Apps\Editor\edit.exe", "-n") };
            IconElement Web = new IconElement { Name = MakeUrl("Store", "http://redirect.vendor.example/svs/rdr?a=1&s=store&b=2") };

            // Matching accepts a different root folder when the last folder, file name and
            // arguments agree.
            Assert.True(new OEMShortcut { Path = @"%ProgramFiles(x86)%\Editor\edit.exe", Arguments = "-n" }.Matches(Link));
            Assert.False(new OEMShortcut { Path = @"D:\Apps\Other\edit.exe", Arguments = "-n" }.Matches(Link));
            // Missing arguments stop a match even when the path is identical.
            Assert.False(new OEMShortcut { Path = @"D:\Apps\Editor\edit.exe" }.Matches(Link));
            // For the redirect URL only the "s" parameter is compared, so the missing "a" and "b"
            // parameters do not matter.
            Assert.True(new OEMShortcut { Path = "http://redirect.vendor.example/svs/rdr?s=store" }.Matches(Web));
            Assert.False(new OEMShortcut { Path = "http://redirect.vendor.example/svs/rdr?s=games" }.Matches(Web));
            Settings.OEMIconGuid_Set(Web.Name, "{5D1E3C2A-0000-4000-8000-000000000001}");
            // A recorded icon GUID matches regardless of braces and letter case, even when the URL
            // differs.
            Assert.True(new OEMShortcut { Path = "http://elsewhere.example/", GUID = "5d1e3c2a-0000-4000-8000-000000000001" }.Matches(Web));
            File.Delete(Link.Name);
            File.Delete(Web.Name);
        }

        [Fact]
        public void ResolutionBestFit_SameShapeNotLargerThenSameShapeThenAny()
        {
            OEMLayoutFenceResolutionList Stored = new OEMLayoutFenceResolutionList();
            Stored.Add(new OEMLayoutFenceResolution(new Size(1280, 1024)) { Location = new Point(5, 5), Size = new Size(50, 50) });
            Stored.Add(new OEMLayoutFenceResolution(new Size(1920, 1080)) { Location = new Point(40, 30), Size = new Size(400, 300) });
            Stored.Add(new OEMLayoutFenceResolution(new Size(1280, 720)) { Location = new Point(20, 10), Size = new Size(200, 150) });

            // 1600x900 has the 16:9 shape; 1280x720 is the same shape and not larger, so its
            // stored values are returned unscaled.
            Assert.Equal(new Point(20, 10), Stored[new Size(1600, 900)].Location);
            // 1024x576 is 16:9, but every 16:9 entry is larger, so a same-shape entry is still
            // chosen, here 1920x1080.
            Assert.Equal(new Point(40, 30), Stored[new Size(1024, 576)].Location);
            // 1366x768 is not exactly 16:9, so no same-shape entry exists and the 1280x1024 entry
            // is used.
            Assert.Equal(new Size(50, 50), Stored[new Size(1366, 768)].Size);
            Assert.Same(Stored[new Size(1366, 768)], Stored[new Size(1366, 768)]);
            // Each looked-up size is added to the list: 3 stored plus 1600x900, 1024x576 and
            // 1366x768 makes 6.
            Assert.Equal(6, Stored.Count);

            // A fence anchored to the right edge stays anchored at a size derived from another.
            OEMLayoutFenceResolutionList Anchored = new OEMLayoutFenceResolutionList();
            Anchored.Add(new OEMLayoutFenceResolution(new Size(1920, 1080)) { Location = new Point(-400, 30) });
            // An x of -400 stays right-anchored: at width 1280 it becomes 1280 - 400 = 880.
            Assert.Equal(new Point(880, 30), Anchored[new Size(1280, 720)].Location);
        }

        [Fact]
        public void AutoLayout_MovesFencesIntoTheTemplateAndRecordsFirstRunStyle()
        {
            // The template shipped beside the program: one left column.
            DeskGroupSettings Groups = new DeskGroupSettings(2);
            Groups.Groups[0].szTitle = "Apps";
            Groups.Groups[1].szTitle = "Docs";
            Groups.Groups[1].szFolder = @"C:\Users\Docs";
            Groups.Groups[1].Opacity = 40;
            Groups.Groups[1].SwipeIndex = 2;
            Groups.Groups[1].Rolledup = 1;
            Groups.Save();
            Settings.DidInitalLayoutStyle = 0;

            // The layout moves existing fences into the template; IDs become 1 and 2, and each
            // fence sits at the edge margin, stacked top to bottom.
            Program.DoInitalLayout(0, false);

            Groups = new DeskGroupSettings();
            Assert.Equal(new[] { "Apps", "Docs" }, Groups.Groups.Select(g => g.szTitle));
            Assert.Equal(new[] { 1, 2 }, Groups.Groups.Select(g => g.ID));
            Assert.All(Groups.Groups, g => Assert.Equal(LayoutConstants.EdgeMargins, g.x));
            Assert.True(Groups.Groups[0].y + Groups.Groups[0].cy < Groups.Groups[1].y);
            // Each fence keeps its own data.
            Assert.Equal(new object[] { @"C:\Users\Docs", 40, 2, 1 }, new object[] { Groups.Groups[1].szFolder, Groups.Groups[1].Opacity, Groups.Groups[1].SwipeIndex, Groups.Groups[1].Rolledup });
            // The style passed in is recorded, here 0.
            Assert.Equal(0, Settings.DidInitalLayoutStyle);
            Assert.True(HostReloaded());

            // A second call with style 1 and true leaves a single fence and records style 1.
            Program.DoInitalLayout(1, true);
            Assert.Single(new DeskGroupSettings().Groups);
            Assert.Equal(1, Settings.DidInitalLayoutStyle);
        }
    }
}
