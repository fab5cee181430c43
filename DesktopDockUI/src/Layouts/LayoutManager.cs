/*
 * Turns a declared layout into screen rectangles for desktop groups. A Layout holds an ordered
 * list of LayoutArea objects and a bias list. Its Generate splits a requested group count across
 * the areas, asks each area to cut its own rectangle into that many groups, then numbers and
 * titles the result. Each LayoutArea derives its rectangle from the primary screen work area
 * through ParseSpecialValue, which reads a double as a fraction, a pixel size or an icon count,
 * and it sizes groups by icon pitch from Settings. Apply reuses Generate to move existing groups
 * into a new layout without renumbering them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DesktopDockUI.Layouts
{
    public class LayoutManager
    {
        public LayoutManager()
        {
        }

    }



    [Serializable]
    public class Layout
    {
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        /// <summary>
        /// Kept out of XML serialization; the getter returns the stored Name unchanged.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string NameTranslated
        {
            get
            {
                return _Name;
            }
        }

        public string TranslationTag
        {
            get
            {
                return _TranslationTag;
            }
            set
            {
                _TranslationTag = value;
            }
        }

        public bool IsInitalLayout
        {
            get
            {
                return _IsInitalLayout;
            }
            set
            {
                _IsInitalLayout = value;
            }
        }

        public int MinimumCategories
        {
            get
            {
                return _MinimumCategories;
            }
            set
            {
                _MinimumCategories = value;
            }
        }

        public int MaximumCategories
        {
            get
            {
                return _MaximumCategories;
            }
            set
            {
                _MaximumCategories = value;
            }
        }

        public List<LayoutArea> Areas
        {
            get
            {
                return _Areas;
            }
            set
            {
                _Areas = value;
            }
        }

        /// <summary>
        /// Each entry directs one extra group to an area index. An entry k adds one group to area
        /// k; a negative entry -(k+1) gives area k one group plus all groups still left. Entries
        /// outside the area range are skipped.
        /// </summary>
        public List<int> Biases
        {
            get
            {
                return _Biases;
            }
            set
            {
                _Biases = value;
            }
        }

        string _Name = "";
        string _NameTranslated = "";
        string _TranslationTag = "";
        bool _IsInitalLayout = false;
        int _MinimumCategories = 0;
        int _MaximumCategories = -1;
        List<LayoutArea> _Areas = new List<LayoutArea>();
        List<int> _Biases = new List<int>();

        public Layout()
        {
        }

        /// <summary>
        /// Splits NumberOfGroups over Areas in three passes: one group per area, then biases, then
        /// round robin. It then collects each area's rectangles in area order.
        /// </summary>
        private List<Simulation.DeskGroup> GenerateInternal(int NumberOfGroups)
        {
            // With no areas or zero groups there is nothing to place, and an empty list is
            // returned.
            if(Areas.Count == 0 || NumberOfGroups == 0)
                return new List<Simulation.DeskGroup>() ;

            //-- Determine How many Categories per Area

            int[] AreaCounts = new int[Areas.Count];
            int RemainingGroups = NumberOfGroups;

            //-- Fill Slots

            if (RemainingGroups > 0)
            {
                // Areas are served in list order, so with fewer groups than areas the trailing
                // areas stay at zero and produce nothing.
                for (int i = 0; i < Areas.Count; i++)
                {
                    if (!(RemainingGroups > 0))
                        break;
                    AreaCounts[i]++;
                    RemainingGroups--;
                }
            }

            //-- Apply Biases
            if(RemainingGroups > 0)
            {
                // Example: 3 areas, 7 groups, Biases [1, -3]. The first pass gives [1,1,1] with 4
                // left; bias 1 gives [1,2,1] with 3 left; bias -3 maps to index 2, giving [1,2,2],
                // then takes the remaining 2 for [1,2,4].
                for (int i = 0; i < this.Biases.Count; i++)
                {
                    if (!(RemainingGroups > 0))
                        break;
                    int Index = this.Biases[i];
                    if (Index < 0)
                        Index = -(Index) - 1;
                    // An out-of-range bias is skipped without using up a group.
                    if (Index < 0 || !(Index < Areas.Count))
                        continue;
                    AreaCounts[Index]++;
                    RemainingGroups--;
                    if (this.Biases[i] < 0)
                    {
                        while (RemainingGroups > 0)
                        {
                            AreaCounts[Index]++;
                            RemainingGroups--;
                        }
                    }
                }
            }

            //-- Fill Remain Slots
            {
                // Whatever biases did not place goes round robin from area 0. For example, 2 areas
                // and 5 groups with no biases go [1,1], then [2,1], [2,2], [3,2].
                int Index = 0;
                while (RemainingGroups > 0)
                {
                    Index %= Areas.Count;
                    AreaCounts[Index]++;
                    RemainingGroups--;
                    Index++;
                }
            }

            //-- Create Groups

            List<Simulation.DeskGroup> ret = new List<Simulation.DeskGroup>();
            for (int i = 0; i < Areas.Count; i++)
            {
                // A zero-count area is skipped; its own Generate would also return an empty list
                // for zero.
                if (AreaCounts[i] == 0)
                    continue; //-- Hide from zero generation

                // Each area's Generate runs its loop once per requested category, so the combined
                // list length equals NumberOfGroups.
                ret.AddRange(Areas[i].Generate(AreaCounts[i]));
            }
            for (int i = 0; i < ret.Count; i++)
            {
                // IDs are numbered from 2 and titles from 1, in list order: the first rectangle
                // gets ID 2 and the title "Group 1".
                ret[i].ID = i+2;
                ret[i].szTitle = "Group " + (i+1).ToString();
            }

            return ret;
        }

        /// <summary>
        /// Generates new default group locations (ignoring position of existing groups/id numbers/titles)
        /// </summary>
        /// <param name="NumberOfGroups"></param>
        /// <returns></returns>
        public DesktopDockUI.Simulation.DeskGroupSettings Generate(int NumberOfGroups)
        {
            return new Simulation.DeskGroupSettings(GenerateInternal(NumberOfGroups));
        }

        /// <summary>
        /// Updates positions of existing groups into new layout (preserving group numbers/titles)
        /// </summary>
        /// <param name="GroupSettings"></param>
        /// <returns></returns>
        public DesktopDockUI.Simulation.DeskGroupSettings Apply(DesktopDockUI.Simulation.DeskGroupSettings GroupSettings)
        {
            // An empty input gives a new empty settings object, not the one passed in.
            if (GroupSettings.Groups.Count == 0)
                return new Simulation.DeskGroupSettings(new List<DesktopDockUI.Simulation.DeskGroup>());

            //-- Get monitor state
            string resFp = Dialogs.Panes.ToolsPaneB.GetResolutionFingerprint();
            List<Dialogs.Panes.ToolsPaneB.CustomMonitor> Monitors = new List<Dialogs.Panes.ToolsPaneB.CustomMonitor>();
            // With no fingerprint the monitor list stays empty, and the defaults below are used.
            if (resFp != null)
                Monitors = Dialogs.Panes.ToolsPaneB.ParseResolutionFingerprint(resFp);

            // Used when no parsed monitor is flagged primary: the first display name and the
            // primary screen size at origin 0,0.
            string MonitorName = "\\\\.\\DISPLAY1";
            Rectangle rMonitor = new Rectangle(new Point(0, 0), Win32.PrimaryScreenSize);

            // If more than one monitor is flagged primary, the last one in the list wins.
            foreach (var Monitor in Monitors)
            {
                if (!Monitor.IsPrimary)
                    continue;
                MonitorName = Monitor.Name;
                rMonitor = Monitor.Bounds;
            }

            //-- Generate new layout in place
            var NewSettings = this.Generate(GroupSettings.Groups.Count);
            // Slots are matched to existing groups by index, so the order of GroupSettings.Groups
            // decides which group lands in which area. The counts agree because each area returns
            // exactly as many groups as it is asked for. With no Areas the generated list is empty
            // and no group is moved. Everything else each group has stays as it is.
            for (int i = 0; i < NewSettings.Groups.Count; i++)
            {
                GroupSettings.Groups[i].x = NewSettings.Groups[i].x;
                GroupSettings.Groups[i].y = NewSettings.Groups[i].y;
                GroupSettings.Groups[i].cx = NewSettings.Groups[i].cx;
                GroupSettings.Groups[i].cy = NewSettings.Groups[i].cy;
                GroupSettings.Groups[i].szMonitor = MonitorName;
                GroupSettings.Groups[i].MonitorX = rMonitor.X;
                GroupSettings.Groups[i].MonitorY = rMonitor.Y;
                GroupSettings.Groups[i].MonitorCX = rMonitor.Width;
                GroupSettings.Groups[i].MonitorCY = rMonitor.Height;
            }
            // The passed object is changed in place and returned; other fields of each group keep
            // their values.
            return GroupSettings;
        }
    }

    /// <summary>
    /// One rectangle of the screen, split along its Orientation into a column or row of groups
    /// whose lengths are whole multiples of the icon pitch.
    /// </summary>
    [Serializable]
    public class LayoutArea
    {
        /// <summary>
        /// The same encoding as Layout.Biases, but the indexes count categories within this area: k
        /// adds one icon slot to category k, and -(k+1) gives category k every slot still left.
        /// </summary>
        public List<int> Biases
        {
            get
            {
                return _Biases;
            }
            set
            {
                _Biases = value;
            }
        }

        /// <summary>
        /// A minimum length in pixels along the orientation, applied after counts become pixels;
        /// later groups shift by the raised length.
        /// </summary>
        public int MinimumSizeOfCategory
        {
            get
            {
                return _MinimumSizeOfCategory;
            }
            set
            {
                _MinimumSizeOfCategory = value;
            }
        }

        public LayoutAlignment Alignment
        {
            get
            {
                return _Alignment;
            }
            set
            {
                _Alignment = value;
            }
        }

        /// <summary>
        /// When true, the gap between groups is fixed at MinimumSpacingBetweenAreas instead of
        /// sharing out the leftover space.
        /// </summary>
        public bool NoExtraSpacing
        {
            get
            {
                return _NoExtraSpacing;
            }
            set
            {
                _NoExtraSpacing = value;
            }
        }

        /// <summary>
        /// Vertical stacks groups sized by Settings.LastIconSpacingY; Horizontal places them left
        /// to right, sized by LastIconSpacingX + 2.
        /// </summary>
        public System.Windows.Forms.Orientation Orientation
        {
            get
            {
                return _Orientation;
            }
            set
            {
                _Orientation = value;
            }
        }

        /// <summary>
        /// Read through ParseSpecialValue along Y, with the summed height modifiers as its
        /// Modifier.
        /// </summary>
        public double Height
        {
            get
            {
                return _Height;
            }
            set
            {
                _Height = value;
            }
        }

        public double Width
        {
            get
            {
                return _Width;
            }
            set
            {
                _Width = value;
            }
        }

        /// <summary>
        /// Each entry is parsed like Height, passed through Program.ScaleUI and added to the
        /// modifier total for Height.
        /// </summary>
        public List<double> HeightModifers
        {
            get
            {
                return _HeightModifers;
            }
            set
            {
                _HeightModifers = value;
            }
        }

        public List<double> WidthModifers
        {
            get
            {
                return _WidthModifers;
            }
            set
            {
                _WidthModifers = value;
            }
        }

        /// <summary>
        /// Plain pixel amounts, each passed through Program.ScaleUI and added to the same total as
        /// HeightModifers.
        /// </summary>
        public List<int> HeightModifersNoRounding
        {
            get
            {
                return _HeightModifersNoRounding;
            }
            set
            {
                _HeightModifersNoRounding = value;
            }
        }

        public List<int> WidthModifersNoRounding
        {
            get
            {
                return _WidthModifersNoRounding;
            }
            set
            {
                _WidthModifersNoRounding = value;
            }
        }

        /// <summary>
        /// Added to the aligned X after the work area shift; each is parsed along X like Width,
        /// then scaled.
        /// </summary>
        public List<double> XOffsetModifers
        {
            get
            {
                return _XOffsetModifers;
            }
            set
            {
                _XOffsetModifers = value;
            }
        }

        public List<double> YOffsetModifers
        {
            get
            {
                return _YOffsetModifers;
            }
            set
            {
                _YOffsetModifers = value;
            }
        }

        public List<int> XOffsetModifersNoRounding
        {
            get
            {
                return _XOffsetModifersNoRounding;
            }
            set
            {
                _XOffsetModifersNoRounding = value;
            }
        }

        public List<int> YOffsetModifersNoRounding
        {
            get
            {
                return _YOffsetModifersNoRounding;
            }
            set
            {
                _YOffsetModifersNoRounding = value;
            }
        }

        private List<int> _Biases = new List<int>();

        private int _MinimumSizeOfCategory = 0;

        private LayoutAlignment _Alignment = LayoutAlignment.TopLeft;

        private bool _NoExtraSpacing = false;

        private System.Windows.Forms.Orientation _Orientation = System.Windows.Forms.Orientation.Vertical;

        /// <summary>
        /// With the default 1, the percentage branch of ParseSpecialValue gives the full ScreenSize
        /// dimension.
        /// </summary>
        private double _Height = 1;

        private double _Width = 1;

        private List<double> _HeightModifers = new List<double>();

        private List<double> _WidthModifers = new List<double>();

        private List<int> _HeightModifersNoRounding = new List<int>();

        private List<int> _WidthModifersNoRounding = new List<int>();

        private List<double> _XOffsetModifers = new List<double>();

        private List<double> _YOffsetModifers = new List<double>();

        private List<int> _XOffsetModifersNoRounding = new List<int>();

        private List<int> _YOffsetModifersNoRounding = new List<int>();



        public LayoutArea()
        {

        }

        /// <summary>
        /// Generate positions
        /// </summary>
        /// <param name="NumberOfCategories"></param>
        /// <returns></returns>
        public List<Simulation.DeskGroup> Generate(int NumberOfCategories)
        {
            // Zero gives an empty list, so an area asked for nothing adds no groups.
            if (NumberOfCategories == 0)
                return new List<Simulation.DeskGroup>();
            // Filled by GenerateCounts with the pixel gap to leave between groups.
            int Spacing = 0;
            //-- Get counts per Cat
            int[] Counts = GenerateCounts(this, NumberOfCategories, out Spacing);

            //-- Get the parent position
            Rectangle Space = this.Area;

            //-- Storage for spot in the layout
            List<Simulation.DeskGroup> ret = new List<Simulation.DeskGroup>();

            //-- What size is each icon? + spacing
            int IconPitch = Settings.LastIconSpacingY;
            // This pitch must match the one GenerateCounts uses, or the counts would not fit the
            // area.
            if (this.Orientation == System.Windows.Forms.Orientation.Horizontal)
                IconPitch = Settings.LastIconSpacingX + 2;

            //-- Remember the bottom/leftmost point
            Point UsedSpace = new Point(Area.Left, Area.Top);

            // The bounds are fixed, so the loop runs categories 0 to N-1 once each, in order.
            int StartCat = 0;
            int EndConditionCat = NumberOfCategories;
            int IterationStep = 1;

            //-- Ensure if we are on a bottom alignment we are pushing up
            if(this.Orientation == System.Windows.Forms.Orientation.Vertical &&
                (this.Alignment == LayoutAlignment.BottomRight || this.Alignment == LayoutAlignment.BottomLeft))
            {//-- When aligning bottom right our start point would be height of the area
                // Bottom-aligned columns grow upward from the area's bottom plus one header
                // margin. Area already lifted its bottom by that margin, so the lowest group ends
                // at the lower edge margin.
                UsedSpace = new Point(Area.Left, Area.Bottom + LayoutConstants.HeaderMargins);
            }

            //-- Iterate per Category, Riffle in the normalized category counts
            for (int CurrentCategory = StartCat; CurrentCategory != EndConditionCat; CurrentCategory += IterationStep)
            {
                //-- Build new Category group
                Simulation.DeskGroup NewGroup = new Simulation.DeskGroup();
                // The cross-axis size keeps the full area size; only the length along the
                // orientation is set below.
                NewGroup.x = UsedSpace.X;
                NewGroup.y = UsedSpace.Y + LayoutConstants.HeaderMargins;
                NewGroup.cx = Space.Width;
                NewGroup.cy = Space.Height;

                //-- If vertical, span down per icon
                if (this.Orientation == System.Windows.Forms.Orientation.Vertical)
                {
                    // Top-down example: area top 12, no header margin, pitch 75, counts [2,3],
                    // spacing 37 gives group 0 at y 12 with height 150, and group 1 at 199 with
                    // height 225. A single group also gets the leftover Spacing, so with height
                    // 500 and pitch 75 it gets 6*75+50 = 500 and fills the area.
                    NewGroup.cy = IconPitch * Counts[CurrentCategory];

                    //-- Pushup top slot if only one! Counteract LastIcon
                    if (NumberOfCategories == 1)
                        NewGroup.cy += Spacing;

                    //-- Common
                    {
                        //-- Is too short, take expanded notion of value
                        if (NewGroup.cy < MinimumSizeOfCategory)
                            NewGroup.cy = MinimumSizeOfCategory;
                    }

                    //-- If BottomRight or BottomLeft alignment, generate the area above
                    if (this.Alignment == LayoutAlignment.BottomRight || this.Alignment == LayoutAlignment.BottomLeft)
                    {
                        // Bottom-up example: cursor 500, height 150, gives y 350, and the next
                        // cursor is 350-37 = 313. The header margin is not added to y in this
                        // branch.
                        NewGroup.y = UsedSpace.Y - (NewGroup.cy);

                        UsedSpace.Y = NewGroup.y - LayoutConstants.HeaderMargins - Spacing;
                    }
                    else
                        UsedSpace.Y = NewGroup.y + NewGroup.cy + Spacing;
                }
                else//-- if horizontal, span right per icon
                {
                    // The horizontal path ignores Alignment for direction: groups always run left
                    // to right from Area.Left.
                    NewGroup.cx = IconPitch * Counts[CurrentCategory];

                    //-- Pushup top slot if only one! Counteract LastIcon
                    if (NumberOfCategories == 1)
                        NewGroup.cx += Spacing;

                    //-- Common
                    {
                        //-- Is too short, take expanded notion of value
                        if (NewGroup.cx < MinimumSizeOfCategory)
                            NewGroup.cx = MinimumSizeOfCategory;
                    }

                    // The next group starts one spacing after this one's right edge.
                    UsedSpace.X = NewGroup.x + NewGroup.cx + Spacing;
                }

                //-- Add to return
                if (this.Orientation == System.Windows.Forms.Orientation.Vertical &&
                    (this.Alignment == LayoutAlignment.BottomRight || this.Alignment == LayoutAlignment.BottomLeft))
                    ret.Insert(0,NewGroup);
                else
                    ret.Add(NewGroup);
            }

            // Bottom-aligned vertical groups were inserted at the front, so the list runs top to
            // bottom in every case.
            return ret;
        }

        /// <summary>
        /// Takes the spaces available and fills them with counts of icons fitting it.
        /// iltered out by requirements. May mark slots as zero!
        /// </summary>
        private static int[] GenerateCounts(LayoutArea Layout, int NumberOfCategories, out int Spacing)
        {
            //-- Prepare Metric Vars
            int Space;
            // Example, vertical: height 600, 3 categories, minimum gap 12, no header margin, pitch
            // 75. Gaps take 24, leaving 576; floor(576/75) = 7 slots; the leftover 576-525+24 = 75
            // split over 2 gaps gives spacing 37; the counts come out [2,2,3].
            if (Layout.Orientation == System.Windows.Forms.Orientation.Horizontal)
                Space = Layout.Area.Width;
            else
                Space = Layout.Area.Height;

            //-- Account for any space between
            int TotalSpaceBetweenGroups = LayoutConstants.MinimumSpacingBetweenAreas * (NumberOfCategories - 1);

            //-- Decrement total space by the total space between groups
            Space -= TotalSpaceBetweenGroups;

            //-- Account for any space for labels
            int TotalLabelHeight = 0;
            // Header labels sit above each vertical group, so only the vertical length pays for
            // them.
            if (Layout.Orientation == System.Windows.Forms.Orientation.Vertical)
                TotalLabelHeight = LayoutConstants.HeaderMargins * NumberOfCategories;

            //-- Decrement total space by the total space needed for labels
            Space -= TotalLabelHeight;

            //-- What size is each icon? + spacing
            int IconPitch = Settings.LastIconSpacingY;
            if (Layout.Orientation == System.Windows.Forms.Orientation.Horizontal)
                IconPitch = Settings.LastIconSpacingX + 2;

            //-- How many icons can we safely fit without nails?
            int NumberOfCategoryIconsMax = (int)System.Math.Floor((double)Space / (double)IconPitch);

            //-- Make sure we are allowed at least one per area
            if (NumberOfCategoryIconsMax < NumberOfCategories)
                NumberOfCategoryIconsMax = NumberOfCategories;

            //-- Calculate remaining space until overlap (bad)
            int SpaceRemain = (Space - (NumberOfCategoryIconsMax * IconPitch) + TotalSpaceBetweenGroups);

            // SpaceRemain adds the minimum gaps back, so the whole leftover is shared over N-1
            // gaps. With one category it stays whole, and Generate adds it to that single group.
            // If the slot count was raised to N, SpaceRemain can come out negative.
            int SpaceRemainHack = SpaceRemain;
            if(NumberOfCategories > 1)
                SpaceRemainHack = SpaceRemain / (NumberOfCategories - 1);

            //-- Base spacing between categories is remaining /
           Spacing = SpaceRemainHack;

            if (Layout.NoExtraSpacing)
                Spacing = LayoutConstants.MinimumSpacingBetweenAreas;

            //-- Start assigning counts!
            int[] FilledCounts = new int[NumberOfCategories];
            // The slot count is at least NumberOfCategories, so each category gets one slot before
            // biases.
            int RemainingCategorySlots = NumberOfCategoryIconsMax;

            //-- Fill Slots
            if (RemainingCategorySlots > 0)
            {
                for (int i = 0; i < NumberOfCategories; i++)
                {
                    FilledCounts[i] = 1; //-- Start with the guarantee
                    RemainingCategorySlots--;
                }
            }

            //-- Process Biases
            for (int i = 0; i < Layout.Biases.Count; i++)
            {
                if (!(RemainingCategorySlots > 0))
                    break;
                // A negative bias drains every remaining slot into one category, so biases after
                // it find nothing left.
                int Index = Layout.Biases[i];
                if (Index < 0)
                    Index = -(Index) - 1;
                if (Index < 0 || !(Index < NumberOfCategories))
                    continue;
                FilledCounts[Index]++;
                RemainingCategorySlots--;
                if(Layout.Biases[i] < 0)
                {
                    while(RemainingCategorySlots > 0)
                    {
                        FilledCounts[Index]++;
                        RemainingCategorySlots--;
                    }
                }
            }

            //-- Fill Remain Slots
            {
                int Index = 0;
                while (RemainingCategorySlots > 0)
                {
                    // Leftover slots go round robin from the last category backward: with 3
                    // categories and 4 extra, the order is 2, 1, 0, 2, so [1,1,1] becomes [2,2,3].
                    FilledCounts[NumberOfCategories-Index-1]++;
                    RemainingCategorySlots--;
                    Index++;
                    Index %= NumberOfCategories;
                }
            }

            return FilledCounts;
        }

        private static Size ScreenSize
        {
            get
            {
                // The primary work area shrunk by one edge margin on each side; alignment is
                // measured inside this box.
                Size z = Win32.PrimaryScreenWorkArea.Size;
                z.Width -= LayoutConstants.EdgeMargins * (2);
                z.Height -= LayoutConstants.EdgeMargins * (2);
                return z;
            }
        }

        private enum ParseValueType
        {
            X,
            Y
        }

        public Rectangle Area
        {
            get
            {
                Rectangle Space = new Rectangle(0, 0, 0, 0);

                //-- Because we can alter the icon resolution we need to calculate
                //-- the base icon pitch again here. None of these will be rounded
                //-- e.g. if pitch is 68 and we ask for 50% we mean 50% of some bigger
                //-- number, NOT 34 (50% of 68)

                //-- Ultimately the issue is when we pass in something like "50% for width",
                //-- we're asking for a number of icons, NOT pixels of size 50% of "N", and then
                //-- converting that to icons.
                int CalculatedWidth = 0;
                int CalculatedHeight = 0;
                // Each modifier is parsed and passed through Program.ScaleUI before summing; the
                // main Width and Height parse below is not scaled.
                foreach (double d in this._WidthModifers)
                    CalculatedWidth += Program.ScaleUI(ParseSpecialValue(d, ParseValueType.X, true));
                foreach (double d in this._HeightModifers)
                    CalculatedHeight += Program.ScaleUI(ParseSpecialValue(d, ParseValueType.Y, false));
                foreach (int i in this._WidthModifersNoRounding)
                    CalculatedWidth += Program.ScaleUI(i);
                foreach (int i in this._HeightModifersNoRounding)
                    CalculatedHeight += Program.ScaleUI(i);

                // The summed modifiers go in as Modifier, so they are added after a fraction is
                // applied, not before.
                Space.Width = ParseSpecialValue(this._Width, ParseValueType.X, CalculatedWidth, true);
                Space.Height = ParseSpecialValue(this._Height, ParseValueType.Y, CalculatedHeight, false);

                //-- Generate Area based on settings
                if (_Alignment == LayoutAlignment.TopLeft)
                {
                    Space.X = LayoutConstants.EdgeMargins;
                    Space.Y = LayoutConstants.EdgeMargins;
                }
                else if (_Alignment == LayoutAlignment.TopRight)
                {
                    // Example: work width 1920 and margin 12 give ScreenSize.Width 1896; a width
                    // of 400 gives X 1508, so the right edge sits at 1908, one margin in from
                    // 1920.
                    Space.X = LayoutConstants.EdgeMargins + ScreenSize.Width - Space.Width;
                    Space.Y = LayoutConstants.EdgeMargins;
                }
                else if (_Alignment == LayoutAlignment.BottomLeft)
                {
                    Space.X = LayoutConstants.EdgeMargins;
                    // Bottom areas are lifted by one header margin to leave room for the label
                    // above the lowest group when Generate stacks upward.
                    Space.Y = LayoutConstants.EdgeMargins + ScreenSize.Height - Space.Height - LayoutConstants.HeaderMargins;
                }
                else if(_Alignment == LayoutAlignment.BottomRight)
                {
                    Space.X = LayoutConstants.EdgeMargins + ScreenSize.Width - Space.Width;
                    Space.Y = LayoutConstants.EdgeMargins + ScreenSize.Height - Space.Height - LayoutConstants.HeaderMargins;
                }
                // Alignment was computed from 0,0; this moves the box onto the work area's real
                // origin.
                Space.X += Win32.PrimaryScreenWorkArea.X;
                Space.Y += Win32.PrimaryScreenWorkArea.Y;
                foreach (double d in this._XOffsetModifers)
                    Space.X += Program.ScaleUI(ParseSpecialValue(d, ParseValueType.X, true));
                foreach (double d in this._YOffsetModifers)
                    Space.Y += Program.ScaleUI(ParseSpecialValue(d, ParseValueType.Y, false));
                foreach (int d in _XOffsetModifersNoRounding)
                    Space.X += Program.ScaleUI(d);
                foreach (int d in _YOffsetModifersNoRounding)
                    Space.Y += Program.ScaleUI(d);

                return Space;
            }
        }

        /// <summary>
        /// The same parse as the overload below, with a Modifier of 0.
        /// </summary>
        private static int ParseSpecialValue(double Value, ParseValueType Orientation, bool DoModulus)
        {
            return ParseSpecialValue(Value, Orientation, 0, DoModulus);
        }

        /// <summary>
        /// Converts a layout number into pixels along one axis. Icon counts come above 9000; 0
        /// means Modifier alone; values in (0,1] are a fraction of ScreenSize; anything larger is
        /// pixels. The sign is stripped before the last three cases and put back at the end.
        /// </summary>
        private static int ParseSpecialValue(double Value, ParseValueType Orientation, int Modifier, bool DoModulus)
        {
            int ScreenDimension;
            int IconPitch;

            if (Orientation == ParseValueType.X)
            {
                ScreenDimension = ScreenSize.Width;
                IconPitch = Settings.LastIconSpacingX + 2;
            }
            else
            {
                ScreenDimension = ScreenSize.Height;
                IconPitch = Settings.LastIconSpacingY;
            }

            //-- Values above 9000 are reserved for fixed icon counts
            const double IconCountMode = 9000;
            if (Value > IconCountMode)
            {
                Value -= IconCountMode;
                if(Value < 20)
                {//-- Max of 20 icons
                    // Example: 9003 gives 3 times the pitch plus Modifier; this result has no
                    // minimum.
                    return (int)(Value * IconPitch) + Modifier;
                }
                // From 9020 upward the value is restored and falls through to the pixel branch.
                Value += IconCountMode;
            }

            // Negative values never reach the icon-count branch: -9003 is read as 9003 pixels and
            // then negated.
            bool IsNegative = Value < 0;
            if (IsNegative)
                Value *= -1;

            int ReturnSize = 0;
            if (Value == 0)
            {
                // Zero yields Modifier alone; if that is not positive, a fixed 32 is used.
                ReturnSize = (int)System.Math.Round((double)ScreenDimension * (Value)) + Modifier;
                if (!(ReturnSize > 0))
                    ReturnSize = 32;
            }
            else if (Value <= 1)
            {//-- [0,1] is a percentage value
                // Example: ScreenDimension 1000 and Value 0.5 give 500 plus Modifier; Value 0.01
                // gives 10, which is raised to one pitch.
                ReturnSize = (int)System.Math.Round((double)ScreenDimension * (Value)) + Modifier;
                if (ReturnSize == 0)
                    ReturnSize = IconPitch;
                if (ReturnSize < IconPitch)
                    ReturnSize = IconPitch;
            }
            else
            {//-- Everything else is a hard pixel value
                // The fraction is truncated, and the result is at least one pitch.
                ReturnSize = (int)Value + Modifier;
                if (ReturnSize < IconPitch)
                    ReturnSize = IconPitch;
            }

            // Modifier was added before this, so for a negative input it is negated too: -0.5 with
            // Modifier 20 on 1000 gives -520.
            if (IsNegative)
                ReturnSize *= -1;

            return ReturnSize;
        }
    }
}
