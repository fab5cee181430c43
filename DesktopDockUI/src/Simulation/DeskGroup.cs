/*
 * Stores desk groups and icon placement records as pipe-delimited strings in registry keys
 * returned by Settings.GetKey. DeskGroupSettings.Reload parses the numbered values of the Groups
 * key into DeskGroup objects. Save writes them back through DeskGroup.ToString, so that method and
 * Reload must agree on field order. IconElementSettings does the same for the Icons key, with one
 * value per icon named by its path. IconElement lazily resolves an icon's shortcut or XML
 * description into a name, path and arguments. FenceListing builds a display name for a group; for
 * an untitled group it reloads the icon settings to count the group's icons.
 */
using System;

using System.Collections.Generic;
using System.Linq;

using System.IO;

using System.Drawing;

using DesktopDockUI.Helpers;

namespace DesktopDockUI.Simulation
{
    public class DeskGroupSettings
    {
        /// <summary>
        /// Ordered list; Equals compares groups position by position, so reordering counts as a
        /// change.
        /// </summary>
        public List<DeskGroup> Groups = new List<DeskGroup>();

        /// <summary>
        /// Save refuses to write while this is false, so a failed or empty load never overwrites
        /// the stored groups.
        /// </summary>
        public bool SuccessfulLoad = false;

        public DeskGroupSettings()
        {
            // Groups starts as an empty list, so a failed or empty registry read leaves this
            // object empty with SuccessfulLoad false.
            Reload();
        }
        /// <summary>
        /// Builds nBlankGroupsToUse groups with IDs 1..n, each sized to the primary screen and
        /// marked loaded so Save can write them; zero or a negative count gives an empty but
        /// saveable list.
        /// </summary>
        public DeskGroupSettings(int nBlankGroupsToUse)
        {
            List<DeskGroup> NewGroups = new List<DeskGroup>();

            for (int i = 0; i < nBlankGroupsToUse; ++i)
            {
                DeskGroup NewGroup = new DeskGroup();
                NewGroup.ID = i + 1;
                NewGroup.scroll = 0;
                NewGroup.MonitorX = 0;
                NewGroup.MonitorY = 0;
                NewGroup.MonitorCX = Win32.PrimaryScreenSize.Width;
                NewGroup.MonitorCY = Win32.PrimaryScreenSize.Height;
                NewGroup.szMonitor = "";
                NewGroup.szFolder = "";
                NewGroup.GUID = "";
                NewGroups.Add(NewGroup);
            }

            Groups = NewGroups;
            SuccessfulLoad = true;
        }
        /// <summary>
        /// The list is stored by reference, not copied, and the object counts as loaded without
        /// touching the registry.
        /// </summary>
        public DeskGroupSettings(List<DeskGroup> GroupsToUse)
        {
            Groups = GroupsToUse;
            SuccessfulLoad = true;
        }

        public bool IsEmpty
        {
            get
            {
                return ((Groups == null) || (Groups.Count == 0));
            }
        }

        /// <summary>
        /// Parses into a temporary settings object and only adopts its list when the parse finished
        /// and the result differs from the current groups. It returns true only in that case. Any
        /// exception, such as a missing count or a short record, leaves the current groups
        /// untouched.
        /// </summary>
        public bool Reload()
        {
            List<DeskGroup> NewGroups = new List<DeskGroup>();
            DeskGroupSettings gsTemp = new DeskGroupSettings(NewGroups);
            gsTemp.SuccessfulLoad = false;

            Microsoft.Win32.RegistryKey key = null;
            try
            {
                key = Settings.GetKey("Groups", false);

                if (key != null)
                {
                    // The key's default value holds the group count; the records themselves are
                    // stored under the names "0", "1", and so on.
                    int nGroups = int.Parse((string)key.GetValue(""));

                    if (nGroups > 0)
                    {
                        for (int i = 0; i < nGroups; ++i)
                        {
                            string szValue = (string)key.GetValue(i.ToString() ?? "");

                            // ToString ends every record with "|", so the split also yields one
                            // empty trailing piece.
                            string[] pieces = szValue.Split('|');
                            DeskGroup group = new DeskGroup();

                            group.ID = int.Parse(pieces[0]);
                            group.x = int.Parse(pieces[1]);
                            group.y = int.Parse(pieces[2]);
                            group.cx = int.Parse(pieces[3]);
                            group.cy = int.Parse(pieces[4]);
                            group.scroll = int.Parse(pieces[5]);
                            // The title is written with spaces turned into backticks and followed
                            // by "` |". For example "My Fence" is stored as "My`Fence` ", which
                            // reads back as "My Fence" plus two trailing spaces. The two checks
                            // below strip those two spaces without touching other whitespace.
                            group.szTitle = pieces[6].Replace("`", " ");
                            if (group.szTitle.EndsWith(" ")) group.szTitle = group.szTitle.Substring(0, group.szTitle.Length - 1);
                            if (group.szTitle.EndsWith(" ")) group.szTitle = group.szTitle.Substring(0, group.szTitle.Length - 1);

                            // A title containing the marker keeps its raw form in szTitleDefault,
                            // which ToString saves, and shows the marker-free text passed through
                            // NSLocalizedString.
                            if (group.szTitle.Contains("$DEFAULT$"))
                            {
                                group.szTitleDefault = group.szTitle;
                                group.szTitle = group.szTitle.Replace("$DEFAULT$", "");
                                group.szTitle = Localization.NSLocalizedString(group.szTitle);
                            }
                            group.szMonitor = pieces[7].Replace("`", " ");
                            if (group.szMonitor.EndsWith(" ")) group.szMonitor = group.szMonitor.Substring(0, group.szMonitor.Length - 1);
                            if (group.szMonitor.EndsWith(" ")) group.szMonitor = group.szMonitor.Substring(0, group.szMonitor.Length - 1);
                            // Unlike the title, the monitor name is also fully trimmed after the
                            // two stored trailing spaces are removed.
                            group.szMonitor = group.szMonitor.Trim();

                            group.MonitorX = int.Parse(pieces[8]);
                            group.MonitorY = int.Parse(pieces[9]);
                            group.MonitorCX = int.Parse(pieces[10]);
                            group.MonitorCY = int.Parse(pieces[11]);
                            // A stored size of 0 falls back to the primary screen size.
                            if (group.MonitorCX == 0) group.MonitorCX = Win32.PrimaryScreenSize.Width;
                            if (group.MonitorCY == 0) group.MonitorCY = Win32.PrimaryScreenSize.Height;

                            // Fields from index 12 onward are read in order, and the first parse
                            // failure stops the reading. Fields already read keep their values and
                            // the rest keep their defaults.
                            try
                            {
                                group.SortMethod = uint.Parse(pieces[12]);
                                group.SortFlags = uint.Parse(pieces[13]);
                                group.Opacity = int.Parse(pieces[14]);
                                group.SwipeIndex = int.Parse(pieces[15]);
                                group.szFolder = pieces[16].Replace("`", " ").Trim();
                                // The edge, roll-up, view-flag and GUID fields are read only when
                                // the split produced more than 17 pieces.
                                if (pieces.Length > 17)
                                {
                                    group.Edge = int.Parse(pieces[17]);
                                    group.EdgeLast = int.Parse(pieces[18]);
                                    group.Rolledup = int.Parse(pieces[19]);
                                    group.RolledupDockedLast = int.Parse(pieces[20]);
                                    group.dwViewFlags = int.Parse(pieces[21]);
                                    group.GUID = pieces[22].Replace("`", " ").Trim();
                                }
                            }
                            catch
                            {
                                //This data may fail on older versions due to parameters not existing
                                //safe to leave default and will cause upgrade on exit.
                            }
                            // The expanded path replaces the stored one, so a later Save writes
                            // the expanded form.
                            if (group.szFolder.Contains("%"))
                            {
                                group.szFolder = (System.Environment.ExpandEnvironmentVariables(group.szFolder));
                            }
                            NewGroups.Add(group);
                        }
                        // Set only after all nGroups records parsed; a count of zero or less
                        // leaves the load marked as failed.
                        gsTemp.SuccessfulLoad = true;
                    }
                }
            }
            catch
            {
                //Don't crash here
            }
            // Closed after the try so the key is released whether or not parsing threw.
            if (key != null) key.Close();

            // Equals runs against the freshly parsed set, so an identical reload reports no change
            // and keeps the existing list instance.
            if ((Equals(gsTemp)) || !gsTemp.SuccessfulLoad)
                return false;                                           //Not Changed

            Groups = gsTemp.Groups;
            SuccessfulLoad = gsTemp.SuccessfulLoad;
            return true;                                                //Changed!
        }

        public void Save()
        {
            // Guards against writing an empty list after a failed Reload.
            if (!SuccessfulLoad) return; //don't overwrite with blank stuff.

            Microsoft.Win32.RegistryKey key = null;
            try
            {
                key = Settings.GetKey("Groups", true);

                if (key != null)
                {
                    // Writes records under "0".."Count-1". Values at higher indices from an
                    // earlier, longer list stay in the key, but Reload reads only up to the stored
                    // count.
                    for (int i = 0; i < Groups.Count; ++i)
                    {
                        string szValue = "";
                        szValue = Groups[i].ToString();

                        key.SetValue(i.ToString() ?? "", szValue);
                    }
                    // The count is written after the records it refers to.
                    key.SetValue("", Groups.Count.ToString() ?? "");
                }
            }
            catch
            {
                //don't crash on this 
            }
            if (key != null) key.Close();
        }

        public DeskGroup FindGroupByID(int ID)
        {
            foreach (DeskGroup group in Groups)
            {
                if (group.ID == ID)
                    return group;
            }
            return null;
        }
        /// <summary>
        /// Compares lower-cased, trimmed display titles (the localized text for marker titles) and
        /// returns the first match, or null when none matches.
        /// </summary>
        public DeskGroup FindGroupByName(string Name)
        {
            foreach (DeskGroup group in Groups)
            {
                if (group.szTitle.ToLower().Trim() == Name.ToLower().Trim())
                    return group;
            }
            return null;
        }

        /// <summary>
        /// Equal only when both lists have the same length and each pair at the same index is equal
        /// under DeskGroup.Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if ((null == obj) || !(obj is DeskGroupSettings)) return false;
            DeskGroupSettings s = (DeskGroupSettings)obj;
            if (s.Groups.Count != Groups.Count) return false;

            for (int i = 0; i < Groups.Count; ++i)
            {
                if (!s.Groups[i].Equals(Groups[i])) return false;
            }
            return true;
        }
    }

    /// <summary>
    /// Serializable wrapper around a group list; the constructor taking DeskGroupSettings shares
    /// that object's list rather than copying it.
    /// </summary>
    [Serializable]
    public class ExportedDeskGroupSettings
    {
        #region Variables
        private List<DeskGroup> _Groups = new List<DeskGroup>();
        #endregion

        #region Construction
        public ExportedDeskGroupSettings()
        {
        }
        public ExportedDeskGroupSettings(List<DeskGroup> Groups)
        {
            this.Groups = Groups;
        }
        public ExportedDeskGroupSettings(DeskGroupSettings Settings)
        {
            Groups = Settings.Groups;
        }
        #endregion

        #region Properties

        public List<DeskGroup> Groups
        {
            get { return _Groups; }
            set { _Groups = value; }
        }
        #endregion

    }

    /// <summary>
    /// One desk group: an area in virtual-screen coordinates (x, y, cx, cy) plus title, monitor,
    /// sort, opacity, folder and docking values. Every field is persisted through ToString.
    /// </summary>
    [Serializable]
    public class DeskGroup
    {
        #region Variables

        private int _ID;
        private int _x;
        private int _y;
        private int _cx;
        private int _cy;
        private int _scroll;
        /// <summary>
        /// szTitle is the display text; szTitleDefault, when non-empty, is the raw marker title
        /// that gets saved instead.
        /// </summary>
        private string _szTitle = "";
        private string _szTitleDefault = "";
        private string _szMonitor = "";

        private int _MonitorX = 0;
        private int _MonitorY = 0;
        private int _MonitorCX = 0;
        private int _MonitorCY = 0;

        private uint _SortMethod = 0;
        private uint _SortFlags = 0;
        private int _Opacity = 0;
        private int _SwipeIndex = 0;

        private string _szFolder = "";

        /// <summary>
        /// Starts at -1 while every other numeric field starts at 0; records without the later
        /// fields keep this value after Reload.
        /// </summary>
        int _Edge = -1;
        int _EdgeLast = 0;
        int _Rolledup = 0;
        int _RolledupDockedLast = 0;

        int _dwViewFlags = 0;

        private string _GUID = "";
        /// <summary>
        /// Written in place of an empty GUID by ToString.
        /// </summary>
        private string GuidZero = "{00000000-0000-0000-0000-000000000000}";

        #endregion

        #region Construction
        public DeskGroup()
        {
        }
        #endregion

        #region Properties
        public int ID { get { return _ID; } set { _ID = value; } }
        public int x { get { return _x; } set { _x = value; } }
        public int y { get { return _y; } set { _y = value; } }
        public int cx { get { return _cx; } set { _cx = value; } }
        public int cy { get { return _cy; } set { _cy = value; } }
        public int scroll { get { return _scroll; } set { _scroll = value; } }
        public string szTitle { get { return _szTitle; } set { _szTitle = value; } }
        public string szTitleDefault { get { return _szTitleDefault; } set { _szTitleDefault = value; } }
        public string szMonitor { get { return _szMonitor; } set { _szMonitor = value; } }
        public string szFolder { get { return _szFolder; } set { _szFolder = value; } }

        public int MonitorX { get { return _MonitorX; } set { _MonitorX = value; } }
        public int MonitorY { get { return _MonitorY; } set { _MonitorY = value; } }
        public int MonitorCX { get { return _MonitorCX; } set { _MonitorCX = value; } }
        public int MonitorCY { get { return _MonitorCY; } set { _MonitorCY = value; } }

        public uint SortMethod { get { return _SortMethod; } set { _SortMethod = value; } }
        public uint SortFlags { get { return _SortFlags; } set { _SortFlags = value; } }
        public int Opacity { get { return _Opacity; } set { _Opacity = value; } }
        public int SwipeIndex { get { return _SwipeIndex; } set { _SwipeIndex = value; } }

        public int Edge { get { return _Edge; } set { _Edge = value; } }
        public int EdgeLast { get { return _EdgeLast; } set { _EdgeLast = value; } }
        public int Rolledup { get { return _Rolledup; } set { _Rolledup = value; } }
        public int RolledupDockedLast { get { return _RolledupDockedLast; } set { _RolledupDockedLast = value; } }
        public int dwViewFlags { get { return _dwViewFlags; } set { _dwViewFlags = value; } }
        public string GUID { get { return this._GUID; } set { this._GUID = value; } }

        /// <summary>
        /// A group counts as a folder view whenever any folder path is set.
        /// </summary>
        public bool IsFolderView { get { return szFolder.Length > 0; } }
        #endregion

        #region Functions
        /// <summary>
        /// Produces the pipe-delimited record that DeskGroupSettings.Reload parses, in the same
        /// field order. Text fields have spaces replaced by backticks and end with "` " before the
        /// pipe, so the pipe split is not disturbed by spaces.
        /// </summary>
        public override string ToString()
        {
            string szNameToSave = (szTitleDefault.Length > 0) ? szTitleDefault : szTitle;
            string retn = "";
            retn += ID.ToString() + "|";
            retn += x.ToString() + "|";
            retn += y.ToString() + "|";
            retn += cx.ToString() + "|";
            retn += cy.ToString() + "|";
            retn += scroll.ToString() + "|";
            retn += szNameToSave.Replace(" ", "`") + "` |";
            retn += szMonitor.Replace(" ", "`") + "` |";

            retn += MonitorX.ToString() + "|";
            retn += MonitorY.ToString() + "|";
            retn += MonitorCX.ToString() + "|";
            retn += MonitorCY.ToString() + "|";
            retn += SortMethod.ToString() + "|";
            retn += SortFlags.ToString() + "|";
            retn += Opacity.ToString() + "|";
            retn += SwipeIndex.ToString() + "|";

            retn += szFolder.Replace(" ", "`") + "` |";

            retn += Edge.ToString() + "|";
            retn += EdgeLast.ToString() + "|";
            retn += Rolledup.ToString() + "|";
            retn += RolledupDockedLast.ToString() + "|";
            retn += dwViewFlags.ToString() + "|";
            // The replacement is stored in the field, so after any ToString call (including via
            // Equals) GUID no longer returns an empty string.
            if (string.IsNullOrEmpty(_GUID)) _GUID = GuidZero;
            retn += GUID + "|";
            return retn;
        }

        /// <summary>
        /// Maps the group from virtual-screen coordinates into DestinationRectangle. For example,
        /// with a 3840x1080 virtual screen and a 384x108 destination at (10,20), a group at
        /// (1920,100) of size 300x400 becomes (202,30) of size 30x40.
        /// </summary>
        public Rectangle Render(Rectangle DestinationRectangle)
        {
            Rectangle retn = Scale(Win32.VirtualScreenSize, DestinationRectangle.Size);
            retn.Offset(DestinationRectangle.Location);
            return retn;
        }

        /// <summary>
        /// Multiplies position and size by the destination-to-source ratio on each axis and rounds
        /// each result to the nearest integer.
        /// </summary>
        public Rectangle Scale(Size SourceScreenSize, Size DestinationScreenSize)
        {
            Rectangle retn = new Rectangle();

            double x_factor = (double)DestinationScreenSize.Width / (double)SourceScreenSize.Width;
            double y_factor = (double)DestinationScreenSize.Height / (double)SourceScreenSize.Height;

            retn.X = (int)Math.Round(x * x_factor);
            retn.Y = (int)Math.Round(y * y_factor);
            retn.Width = (int)Math.Round(cx * x_factor);
            retn.Height = (int)Math.Round(cy * y_factor);

            return retn;
        }

        public Size GetIconCapacity()
        {
            // Returns zero when either spacing is unset, so the division below never sees a zero.
            if ((Settings.LastIconSpacingX <= 0) || !(Settings.LastIconSpacingY > 0))
                return new Size(0, 0);
            // Integer division counts only whole icon cells: cx 250 with spacing 75 gives a width
            // of 3.
            return new Size(0, 0) { Width = cx / Settings.LastIconSpacingX, Height = cy / Settings.LastIconSpacingY };
        }

        /// <summary>
        /// Compares the serialized records, so two groups are equal when every saved field matches.
        /// They can be equal even when their szTitle display texts differ but their saved names
        /// match.
        /// </summary>
        public override bool Equals(object obj)
        {
            if ((null == obj) || !(obj is DeskGroup)) return false;

            return (this.ToString() == obj.ToString());
        }

        public FenceListing GetObjectForLists()
        {
            return new FenceListing(this);
        }

        #endregion

    }

    /// <summary>
    /// Loads and saves one placement record per icon from the registry key named by KeyName. Reload
    /// replaces Icons immediately, so a failed read leaves the list empty.
    /// </summary>
    public class IconElementSettings
    {
        public List<IconElement> Icons = new List<IconElement>();

        public string KeyName = "Icons";
        public bool SuccessfulLoad = false;

        public IconElementSettings()
        {
            Reload();
        }
        public IconElementSettings(List<IconElement> IconsToUse)
        {
            Icons = IconsToUse;
            SuccessfulLoad = true;
        }

        public bool IsEmpty
        {
            get
            {
                return ((Icons == null) || (Icons.Count == 0));
            }
        }

        public void Reload()
        {
            Icons = new List<IconElement>();
            SuccessfulLoad = false;

            Microsoft.Win32.RegistryKey key = null;
            try
            {
                key = Settings.GetKey(KeyName, false);

                if (key != null)
                {
                    // Each value name is the icon's path and its data is the pipe-delimited
                    // record; all values in the key are read.
                    string[] valuenames = key.GetValueNames();

                    foreach (string entry in valuenames)
                    {
                        // A record that fails on its first six fields is skipped without stopping
                        // the loop.
                        try
                        {
                            string szValue = (string)key.GetValue(entry);

                            string[] pieces = szValue.Split('|');
                            string szIconName = entry;
                            if (entry.Contains("%"))
                            {
                                szIconName = (System.Environment.ExpandEnvironmentVariables(szIconName));
                            }

                            IconElement element = new IconElement();
                            element.Name = szIconName;

                            element.GroupID = int.Parse(pieces[0]);
                            element.xAbsolulte = int.Parse(pieces[1]);
                            element.yAbsolulte = int.Parse(pieces[2]);
                            element.xRelative = int.Parse(pieces[3]);
                            element.yRelative = int.Parse(pieces[4]);
                            element.UseAbsolute = int.Parse(pieces[5]);
                            // Fields 6 to 15 are optional; the first one that fails leaves itself
                            // and the fields after it at their defaults.
                            try
                            {
                                element.xMonitorRelative = pieces[6];
                                element.yMonitorRelative = pieces[7];
                                element.MonitorLast = pieces[8].Replace("`", " ");
                                // Save writes the monitor name with one trailing backtick, which
                                // reads back as a single trailing space; these checks and Trim
                                // remove it.
                                if (element.MonitorLast.EndsWith(" ")) element.MonitorLast = element.MonitorLast.Substring(0, element.MonitorLast.Length - 1);
                                if (element.MonitorLast.EndsWith(" ")) element.MonitorLast = element.MonitorLast.Substring(0, element.MonitorLast.Length - 1);
                                element.MonitorLast = element.MonitorLast.Trim();
                                element.TimesOpened = uint.Parse(pieces[9]);
                                element.AddedToFenceDateLow = uint.Parse(pieces[10]);
                                element.AddedToFenceDateHigh = uint.Parse(pieces[11]);
                                element.AssociatedProgram = pieces[12].Trim();
                                element.SwipeIndex = int.Parse(pieces[13]);
                                element.DateLastClickedLow = uint.Parse(pieces[14]);
                                element.DateLastClickedHigh = uint.Parse(pieces[15]);
                            }
                            catch
                            {
                            }
                            Icons.Add(element);
                        }
                        catch
                        {
                            //Don't crash on bad icon
                        }
                        // Set after every entry, whether or not it parsed, so any key with at
                        // least one value counts as loaded; an empty key stays unloaded and Save
                        // will not write.
                        SuccessfulLoad = true;
                    }
                }
            }
            catch
            {
                //Don't crash here
            }
            if (key != null) key.Close();
        }

        /// <summary>
        /// Writes each icon under its Name in the same field order Reload expects. Values already
        /// in the key under names not in Icons are left as they are.
        /// </summary>
        public void Save()
        {
            if (!SuccessfulLoad) return; //don't overwrite with blank stuff.

            Microsoft.Win32.RegistryKey key = null;
            try
            {
                key = Settings.GetKey(KeyName, true);

                if (key != null)
                {
                    char tdelim = '|';
                    for (int i = 0; i < Icons.Count; ++i)
                    {

                        string szValue = "";
                        szValue += Icons[i].GroupID.ToString() + tdelim;
                        szValue += Icons[i].xAbsolulte.ToString() + tdelim;
                        szValue += Icons[i].yAbsolulte.ToString() + tdelim;
                        szValue += Icons[i].xRelative.ToString() + tdelim;
                        szValue += Icons[i].yRelative.ToString() + tdelim;
                        szValue += Icons[i].UseAbsolute.ToString() + tdelim;
                        szValue += Icons[i].xMonitorRelative + tdelim;
                        szValue += Icons[i].yMonitorRelative + tdelim;
                        szValue += Icons[i].MonitorLast.Replace(" ", "`") + "`" + tdelim;
                        szValue += Icons[i].TimesOpened.ToString() + tdelim;
                        szValue += Icons[i].AddedToFenceDateLow.ToString() + tdelim;
                        szValue += Icons[i].AddedToFenceDateHigh.ToString() + tdelim;
                        szValue += Icons[i].AssociatedProgram + tdelim;
                        szValue += Icons[i].SwipeIndex.ToString() + tdelim;
                        szValue += Icons[i].DateLastClickedLow.ToString() + tdelim;
                        szValue += Icons[i].DateLastClickedHigh.ToString() + tdelim;

                        key.SetValue(Icons[i].Name, szValue);
                    }
                }
            }
            catch
            {
            }
            if (key != null) key.Close();
        }
    }

    /// <summary>
    /// Placement and usage data for one icon. The Resolved properties resolve Name lazily and cache
    /// what ResolveLink produces.
    /// </summary>
    public class IconElement
    {
        public int GroupID = 0; // group that the icon belongs to
        public int xAbsolulte = 0; // absolute icon location (overridden by relative)
        public int yAbsolulte = 0; // absolute icon location (overridden by relative)
        public int xRelative = 0; // relative icon location
        public int yRelative = 0; // relative icon location
        public int UseAbsolute = 0; // boolean if the path caused an absolute icon position

        public string xMonitorRelative; // string version of relative location 
        public string yMonitorRelative; // string version of relative location

        public uint TimesOpened = 0;
        public uint AddedToFenceDateLow = 0;
        public uint AddedToFenceDateHigh = 0;

        public int SwipeIndex = 0;

        public uint DateLastClickedLow = 0;
        public uint DateLastClickedHigh = 0;

        string _ResolvedName = null;
        string _ResolvedPath = null;
        string _ResolvedArguments = null;

        public string Name = "";
        public string MonitorLast = ""; //monitor device name of where relative data is
        /// <summary>
        /// ResolveLink fills all three resolved fields with non-null strings, so the first access
        /// to any of them resolves all three.
        /// </summary>
        public string ResolvedName
        {
            get
            {
                if (_ResolvedName != null) return _ResolvedName;

                ResolveLink();
                return _ResolvedName;
            }
        }
        public string ResolvedPath
        {
            get
            {
                if (_ResolvedPath != null) return _ResolvedPath;

                ResolveLink();
                return _ResolvedPath;
            }
        }
        public string ResolvedArguments
        {
            get
            {
                if (_ResolvedArguments != null) return _ResolvedArguments;

                ResolveLink();
                return _ResolvedArguments;
            }
        }

        public string AssociatedProgram = "";

        /// <summary>
        /// Resolution order: an XML description file named by Name, then shortcut resolution when
        /// that produced no path. An XML file the shortcut points to overrides the earlier results.
        /// ResolveName(Name) is used when no name was found. Read or parse errors on the XML files
        /// are swallowed, and the earlier results stay.
        /// </summary>
        public void ResolveLink()
        {
            // Reset to empty strings first; the checks against "" below depend on that, and so
            // does the caching in the properties.
            _ResolvedPath = "";
            _ResolvedArguments = "";
            _ResolvedName = "";
            if (Name.ToLower().EndsWith(".xml"))
            {
                OEMLayouts.OEMShortcut oem = null;
                try
                {
                    if (System.IO.File.Exists(Name))
                        oem = (OEMLayouts.OEMShortcut)ObjectSerializer.Deserialize(typeof(OEMLayouts.OEMShortcut), Name);
                }
                catch
                {
                }
                if (oem != null)
                {
                    _ResolvedName = oem.OriginalTitle;
                    _ResolvedPath = oem.Path;
                    _ResolvedArguments = oem.Arguments;
                }
            }
            if (_ResolvedPath == "") Helpers.Shell.Links.ResolveLink(Name, out _ResolvedPath, out _ResolvedArguments);
            if (_ResolvedPath.ToLower().EndsWith(".xml"))
            {
                OEMLayouts.OEMShortcut oem = null;
                try
                {
                    if (System.IO.File.Exists(_ResolvedPath))
                        oem = (OEMLayouts.OEMShortcut)ObjectSerializer.Deserialize(typeof(OEMLayouts.OEMShortcut), _ResolvedPath);
                }
                catch
                {
                }
                if (oem != null)
                {
                    _ResolvedName = oem.OriginalTitle;
                    _ResolvedPath = oem.Path;
                    _ResolvedArguments = oem.Arguments;
                }
            }

            if (_ResolvedName == "") _ResolvedName = Helpers.Shell.Links.ResolveName(Name);
        }
    }

    /// <summary>
    /// Display entry for a group in a list. ID, title and folder are copied when it is built, so
    /// later edits to the DeskGroup are not reflected.
    /// </summary>
    public class FenceListing : IComparable
    {
        int _ID;
        public int ID
        {
            get { return _ID; }
            private set { _ID = value; }
        }
        string _BaseName = "";
        string _Folder = "";
        string _Name = null;
        public FenceListing(DeskGroup Group)
        {
            _ID = Group.ID;
            _BaseName = Group.szTitle;
            _Folder = Group.szFolder;
        }
        public string Name
        {
            get
            {
                return ToString();
            }
        }
        /// <summary>
        /// The name is built on the first call and cached. An untitled group with a folder gets a
        /// localized "Unnamed Folder Portal". An untitled group without one reloads the icon
        /// settings from the registry and counts icons whose GroupID matches, giving for example
        /// "Unnamed Fence with 3 icons", or "icon" when the count is 1.
        /// </summary>
        public override string ToString()
        {
            if (_Name != null) return _Name;

            _Name = _BaseName;
            if (_Name.Trim() == "" && _Folder.Trim() != "")
                _Name = Localization.NSLocalizedString("Unnamed Folder Portal");
            else if (_Name.Trim() == "")
            {
                int nCount = 0;
                IconElementSettings settings = new IconElementSettings();
                foreach (IconElement icon in settings.Icons)
                {
                    if (icon.GroupID == _ID) nCount++;
                }
                _Name = Localization.NSLocalizedString("Unnamed Fence with") + " " + nCount.ToString() + " " + ((nCount == 1) ? Localization.NSLocalizedString("icon") : Localization.NSLocalizedString("icons"));
            }

            return _Name;
        }
        /// <summary>
        /// Sorts by display name, using the ToString of whatever object it is compared with.
        /// </summary>
        int IComparable.CompareTo(object obj)
        {
            return ToString().CompareTo(obj.ToString());
        }
    }
}
