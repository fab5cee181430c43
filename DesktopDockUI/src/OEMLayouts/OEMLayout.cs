/*
 * Defines the XML-serializable data model for a desktop layout: a named OEMLayout holds fences and
 * shared visual settings, and each fence holds a label, a folder path, shortcuts and one placement
 * per screen size. Placement lives in OEMLayoutFenceResolutionList, where each
 * OEMLayoutFenceResolution pairs a screen size with a fence size and location. The fence's
 * Dimensions and Location properties read and write only the first entry, and those two properties
 * are what the XML carries, since the list itself is marked XmlIgnore. Looking up a screen size
 * that has no entry creates one, seeded from a stored entry chosen by aspect ratio and area.
 * Screen sizes order and test equal by area, while lookups match exact width and height, and
 * colors go to XML as hex strings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;

namespace DesktopDockUI.OEMLayouts
{
    [Serializable]
    public class OEMLayout
    {
        /// <summary>
        /// Empty by default; an empty name together with an empty fence list makes the layout count
        /// as blank.
        /// </summary>
        private string _Name = "";
        private List<OEMLayoutFence> _Fences = new List<OEMLayoutFence>();
        /// <summary>
        /// Created up front, so Visuals is non-null unless a caller assigns null.
        /// </summary>
        private OEMLayoutVisuals _Visuals = new OEMLayoutVisuals();

        /// <summary>
        /// Feeds FileName, IsBlank, ToString and Equals.
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// XmlSerializer writes this as a Fences element with one Fence child per entry.
        /// </summary>
        [XmlArray("Fences"), XmlArrayItem("Fence", typeof(OEMLayoutFence))]
        public List<OEMLayoutFence> Fences
        {
            get { return _Fences; }
            set { _Fences = value; }
        }

        public OEMLayoutVisuals Visuals
        {
            get { return _Visuals; }
            set { _Visuals = value; }
        }

        /// <summary>
        /// Not persisted; each read deletes the characters Windows forbids in file names, e.g.
        /// "Work: A/B?" gives "Work AB". Spaces and dots are kept, and a name made only of
        /// forbidden characters gives an empty string.
        /// </summary>
        [XmlIgnore()]
        public string FileName
        {
            get
            {
                return _Name.Replace("\\", "").Replace("|", "").Replace(":", "").Replace("/", "").Replace("?", "").Replace("*", "").Replace("<", "").Replace(">", "").Replace(":", "").Replace("\"", "");
            }
        }

        /// <summary>
        /// Visuals are not considered, so a layout with no name and no fences is blank even if its
        /// colors were changed.
        /// </summary>
        [XmlIgnore()]
        public bool IsBlank
        {
            get
            {
                return (_Name == "" && _Fences.Count == 0);
            }
        }

        /// <summary>
        /// A layout with fences but no name is not blank, so it returns its empty name here.
        /// </summary>
        public override string ToString()
        {
            if (IsBlank) return "Blank layout";
            else return _Name;
        }

        /// <summary>
        /// Layouts are equal when their names match exactly and they hold the same number of
        /// fences; fence contents, order and visuals are not compared, so two layouts named "A"
        /// with one fence each are equal whatever those fences hold. A null or non-layout argument
        /// gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is OEMLayout)) return false;
            else
            {
                OEMLayout compare = (OEMLayout)obj;
                if (this.Name != compare.Name) return false;
                if (this.Fences.Count != compare.Fences.Count) return false;
                return true;
            }
        }
    }

    [Serializable]
    public class OEMLayoutFence
    {
        private int _ID = -1;
        private string _Label = "";
        private bool _FillWithLeftoverIcons = false;
        private string _FolderPath = "";
        /// <summary>
        /// One placement per screen size; Dimensions and Location work on its first entry only.
        /// </summary>
        private OEMLayoutFenceResolutionList _SupportedResolutions = new OEMLayoutFenceResolutionList();
        private List<OEMShortcut> _Shortcuts = new List<OEMShortcut>();

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public string Label
        {
            get { return _Label; }
            set { _Label = value; }
        }

        public bool FillWithLeftoverIcons
        {
            get { return _FillWithLeftoverIcons; }
            set { _FillWithLeftoverIcons = value; }
        }

        public string FolderPath
        {
            get { return _FolderPath; }
            set { _FolderPath = value; }
        }

        /// <summary>
        /// Reading an empty list gives (0,0) without adding an entry. Setting (0,0) is ignored; any
        /// other size first creates an entry when the list is empty, and that entry's screen size
        /// comes from its default constructor.
        /// </summary>
        public Size Dimensions
        {
            get { 
                if (SupportedResolutions.Count > 0) return SupportedResolutions[0].Size; 
                else return new Size(0, 0);
            }
            set { 
                // A (0,0) value counts as unset, so deserializing a zero size neither adds nor
                // changes an entry.
                if (value != new Size(0, 0))
                {
                    if (SupportedResolutions.Count == 0) SupportedResolutions.Add(new OEMLayoutFenceResolution());
                    SupportedResolutions[0].Size = value;
                }
            }
        }

        /// <summary>
        /// Mirrors Dimensions for the first resolution: reads (0,0) when the list is empty, and
        /// ignores (0,0) on set. Reads the stored value, so a negative coordinate stays anchored
        /// to the right or bottom edge in the saved layout.
        /// </summary>
        public Point Location
        {
            get { 
                if (SupportedResolutions.Count > 0) return SupportedResolutions[0].StoredLocation;
                else return new Point(0, 0);
            }
            set { 
                if (value != new Point(0, 0))
                {
                    // Goes through the entry's Location setter, which stores the point unchanged;
                    // a negative coordinate is resolved against the screen size only when the
                    // entry's Location is read.
                    if (SupportedResolutions.Count == 0) SupportedResolutions.Add(new OEMLayoutFenceResolution());
                    SupportedResolutions[0].Location = value;
                }
            }
        }
        
        /// <summary>
        /// Kept out of XML, so the serializer stores only what Dimensions and Location expose: the
        /// first entry's size and stored location, not its screen size or any further entries.
        /// </summary>
        [XmlIgnore()]
        public OEMLayoutFenceResolutionList SupportedResolutions
        {
            get { return _SupportedResolutions; }
            set { _SupportedResolutions = value; }
        }

        [XmlArray("Shortcuts"), XmlArrayItem("Shortcut", typeof(OEMShortcut))]
        public List<OEMShortcut> Shortcuts
        {
            get { return _Shortcuts; }
            set { _Shortcuts = value; }
        }

    }


    /// <summary>
    /// The Size indexer never returns null and may add entries; GetSupportedResolutions and
    /// RemoveResolution read and trim the list.
    /// </summary>
    [Serializable]
    public class OEMLayoutFenceResolutionList : List<OEMLayoutFenceResolution>
    {
        /// <summary>
        /// Returns the entry for the given screen size. On a miss, the new entry is filled from the
        /// best fit among the stored entries, then added, so later lookups return the same object.
        /// </summary>
        private OEMLayoutFenceResolution FindResolution(Size Resolution)
        {
            if (Resolution.Width == 0 || Resolution.Height == 0) Resolution = Win32.PrimaryScreenSize; // In case someone programmed with (0, 0) as primary resolution
            if (Resolution.Width == 0 || Resolution.Height == 0) return new OEMLayoutFenceResolution(); // If this didn't fix it, move on now and don't lock us up

            // Exact match on width and height, not on area, so a stored 1080x1920 does not match a
            // request for 1920x1080 even though their areas are equal.
            foreach (OEMLayoutFenceResolution res in this)
            {
                if (res.Resolution== Resolution) return res;
            }

            // The requested size as the reference in the comparisons.
            OEMLayoutFenceResolution missingResolution = new OEMLayoutFenceResolution(Resolution);
            // This is the object returned and stored; missingResolution never enters the list.
            OEMLayoutFenceResolution newOne = new OEMLayoutFenceResolution(Resolution);

            OEMLayoutFenceResolution bestFit = null;

            // Three passes with looser tests: pass 0 wants the same aspect ratio and an area no
            // larger than requested, pass 1 the same aspect ratio at any size, pass 2 any entry.
            // The first entry in list order that passes is taken. Example: requesting 1920x1080
            // with 2560x1440 and 1280x720 stored picks 1280x720 in pass 0; with only 2560x1440
            // stored, pass 1 picks it.
            for (int i = 0; i < 3; i++)
            {
                if (bestFit != null) break; // We found one; stop looking
                // Ratios are compared with exact double equality; 1280x720 and 1920x1080 both give
                // 16/9 and match, but 1366x768 does not.
                double aspectRatio = (double)Resolution.Width / (double)Resolution.Height;
                foreach (OEMLayoutFenceResolution res in this)
                {
                    // Does it have the same aspect ratio?
                    if (i == 0 || i == 1)
                    {
                        double candidateAspectRatio = (double)res.Resolution.Width / (double)res.Resolution.Height;
                        if (candidateAspectRatio != aspectRatio)
                        {
                            continue; // Go to the next item
                        }
                    }

                    // Is it the right size?
                    if (i == 0)
                    {
                        if (res > missingResolution) continue; // Go to the next item
                    }

                    // Do we already have a best fit; if so, is this one closer?
                    if (bestFit != null)
                    {
                        if (bestFit > res) // The new candidate is smaller than the best candidate
                        {
                            if (res <= missingResolution) continue; // Then, as long as it's not bigger than the missing resolution, we don't want it
                        }
                        else if (bestFit < res) // The new candidate is bigger than the best candidate
                        {
                            if (res > missingResolution) continue; // Then, as long as it is bigger than hte missing resolution, we don't want it
                        }
                    }

                    // We've made it through the gauntlet
                    bestFit = res;
                    break;
                }
            }

            if (bestFit != null)
            {
                Size scaledFrom = new Size(bestFit.Size.Width, bestFit.Size.Height - OEMLayoutConstants.TaskbarHeight);
                Size scaledTo = new Size(newOne.Size.Width, newOne.Size.Height - OEMLayoutConstants.TaskbarHeight);
                double scaleW = (double)scaledTo.Width / (double)scaledFrom.Width;
                double scaleH = (double)scaledTo.Height / (double)scaledFrom.Height;
                scaleW = 1;
                scaleH = 1;
                // The location and size are copied from the chosen entry using the factors above;
                // the stored location keeps an edge-anchored fence anchored at the new size. When
                // nothing matched, the new entry keeps a zero size and location.
                newOne.Location = new Point((int)((double)bestFit.StoredLocation.X * scaleW), (int)((double)bestFit.StoredLocation.Y * scaleH));
                newOne.Size = new Size((int)((double)bestFit.Size.Width * scaleW), (int)((double)bestFit.Size.Height * scaleH));
            }
            // Runs even when no entry matched, so each lookup of a new size grows the list by one
            // entry, and that size then shows up in GetSupportedResolutions.
            Add(newOne);

            return newOne;
        }


        /// <summary>
        /// Reading this can add to the list, so it must not be read while a foreach walks the same
        /// list, or the enumerator throws.
        /// </summary>
        [XmlIgnore()]
        public OEMLayoutFenceResolution this[Size Resolution]
        {
            get
            {
                return FindResolution(Resolution);
            }
        }

        /// <summary>
        /// Returns each distinct screen size once, in list order; duplicates can exist when entries
        /// were added directly with Add.
        /// </summary>
        public List<Size> GetSupportedResolutions()
        {
            List<Size> results = new List<Size>();
            foreach (OEMLayoutFenceResolution res in this)
            {
                if (!results.Contains(res.Resolution)) results.Add(res.Resolution);
            }
            return results;
        }

        /// <summary>
        /// Looks for the first entry whose size matches exactly and stops right after the Remove
        /// call, since continuing a foreach over a List after changing it throws
        /// InvalidOperationException. A size with no entry leaves the list unchanged.
        /// </summary>
        public void RemoveResolution(Size Resolution)
        {
            foreach (OEMLayoutFenceResolution res in this)
            {
                if (res.Resolution != Resolution) continue;
                Remove(res);
                break;
            }
        }
    }

    [Serializable]
    public class OEMLayoutFenceResolution : IComparable
    {
        /// <summary>
        /// Each new instance reads Win32.PrimaryScreenSize at construction unless a constructor
        /// overwrites it.
        /// </summary>
        private Size _Resolution = Win32.PrimaryScreenSize;
        private Size _Size = new Size();
        private Point _Location = new Point();

        public OEMLayoutFenceResolution(){}

        public OEMLayoutFenceResolution(Size Resolution)
        {
            this.Resolution = Resolution;
        }

        public Size Resolution
        {
            get { return _Resolution; }
            set { _Resolution = value; }
        }

        /// <summary>
        /// Formats the screen size as width x height, e.g. "1920x1080"; not written to XML.
        /// </summary>
        [XmlIgnore()]
        public string ResoltionString
        {
            get { return _Resolution.Width.ToString() + "x" + _Resolution.Height.ToString(); }
        }

        public Size Size
        {
            get { return _Size; }
            set { _Size = value; }
        }

        /// <summary>
        /// Negative coordinates are counted back from the right or bottom edge of Resolution: with
        /// Resolution 1920x1080 a stored (-300, 50) reads as (1620, 50). The fence's own size is
        /// not subtracted, and zero or positive coordinates pass through.
        /// </summary>
        public Point Location
        {
            get 
            {
                Point loc = _Location;
                if(loc.X < 0) loc = new Point(Resolution.Width + loc.X, loc.Y);
                if(loc.Y < 0) loc = new Point(loc.X, Resolution.Height + loc.Y);
                return loc;
            }
            // Stores the value unchanged; the edge adjustment happens only on read, so writing
            // back what the getter returned replaces an edge-relative position with a fixed one.
            set { 
                _Location = value; 
            }
        }

        /// <summary>
        /// The location as set, before a negative coordinate is counted from the edge.
        /// </summary>
        [XmlIgnore()]
        public Point StoredLocation
        {
            get { return _Location; }
        }

        /// <summary>
        /// Accepts an entry or a bare Size and compares screen areas only, so 1600x1200 equals
        /// 1920x1000 (both 1,920,000 pixels) and size and location are ignored; null or any other
        /// type gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (obj is Size)
            {
                int thisSize = this.Resolution.Width * this.Resolution.Height;
                int theirSize = ((Size)obj).Width * ((Size)obj).Height;
                return thisSize == theirSize;
            }
            else if (obj is OEMLayoutFenceResolution)
            {
                int thisSize = this.Resolution.Width * this.Resolution.Height;
                int theirSize = ((OEMLayoutFenceResolution)obj).Resolution.Width * ((OEMLayoutFenceResolution)obj).Resolution.Height;
                return thisSize == theirSize;
            }
            return false;
        }

        #region IComparable Members

        /// <summary>
        /// Orders by screen area, as Equals does; null and types other than Size or this class
        /// compare as 0, that is, as equal.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj == null) return 0;

            if (obj is Size)
            {
                int thisSize = this.Resolution.Width * this.Resolution.Height;
                int theirSize = ((Size)obj).Width * ((Size)obj).Height;
                return thisSize.CompareTo(theirSize);
            }
            else if (obj is OEMLayoutFenceResolution)
            {
                int thisSize = this.Resolution.Width * this.Resolution.Height;
                int theirSize = ((OEMLayoutFenceResolution)obj).Resolution.Width * ((OEMLayoutFenceResolution)obj).Resolution.Height;
                return thisSize.CompareTo(theirSize);
            }
            return 0;
        }

        /// <summary>
        /// All four operators delegate to CompareTo, so they order by area, and the left operand
        /// must not be null.
        /// </summary>
        public static bool operator <(OEMLayoutFenceResolution o1, OEMLayoutFenceResolution o2)
        {
            return o1.CompareTo(o2) < 0;
        }

        public static bool operator > (OEMLayoutFenceResolution o1, OEMLayoutFenceResolution o2)
        {
            return o1.CompareTo(o2) > 0;
        }

        public static bool operator <=(OEMLayoutFenceResolution o1, OEMLayoutFenceResolution o2)
        {
            return o1.CompareTo(o2) <= 0;
        }

        public static bool operator >= (OEMLayoutFenceResolution o1, OEMLayoutFenceResolution o2)
        {
            return o1.CompareTo(o2) >= 0;
        }


        #endregion
    }

    /// <summary>
    /// One language's translations as a flat list of English-to-localized phrase pairs; no lookup
    /// is done here, and duplicate English phrases are not rejected.
    /// </summary>
    [Serializable]
    public class OEMLocalizationDictionary
    {
        private string _LanguageCode = "";
        private List<OEMDictionaryPhrase> _Phrases = new List<OEMDictionaryPhrase>();

        public string LanguageCode
        {
            get { return _LanguageCode; }
            set { _LanguageCode = value; }
        }

        [XmlArray("Phrases"), XmlArrayItem("Phrase", typeof(OEMDictionaryPhrase))]
        public List<OEMDictionaryPhrase> Phrases
        {
            get { return _Phrases; }
            set { _Phrases = value; }
        }
    }


    /// <summary>
    /// One translation pair; both sides default to empty strings.
    /// </summary>
    [Serializable]
    public class OEMDictionaryPhrase
    {
        private string _EnglishPhrase = "";
        private string _LocalizedPhrase = "";
        

        public string EnglishPhrase
        {
            get { return _EnglishPhrase; }
            set { _EnglishPhrase = value; }
        }

        public string LocalizedPhrase
        {
            get { return _LocalizedPhrase; }
            set { _LocalizedPhrase = value; }
        }

    }


    /// <summary>
    /// Colors and transparency shared by a layout's fences, with optional light and dark variations
    /// and an icon size. In XML the colors go through the hex-string properties; the Color-typed
    /// ones are ignored by the serializer.
    /// </summary>
    [Serializable]
    public class OEMLayoutVisuals
    {
        /// <summary>
        /// Color.Transparent serializes as "FFFFFF" because the hex getter drops alpha.
        /// </summary>
        private Color _Color = Color.Transparent;
        private Color _TextColor = Color.Transparent;
        private double _Transparency = 0;
        /// <summary>
        /// Null until assigned; XmlSerializer leaves a null variation out of the XML.
        /// </summary>
        private OEMLayoutVisualVariation _VariationLight = null;
        private OEMLayoutVisualVariation _VariationDark = null;
        private int _IconSize = 0;

        /// <summary>
        /// The getter writes only the RGB part in uppercase hex without padding, e.g. pure red
        /// gives "FF0000" and pure blue "FF". The setter parses the hex as an ARGB int, so six or
        /// fewer digits leave alpha 0 and eight digits supply it; text that fails to parse is
        /// ignored and the color keeps its previous value.
        /// </summary>
        [XmlElement("Color")]
        public string ColorHex
        {
            get { return Color.FromArgb(0, _Color).ToArgb().ToString("X"); }
            set {
                try
                {
                    int argb = int.Parse(value, System.Globalization.NumberStyles.AllowHexSpecifier);
                    this._Color = Color.FromArgb(argb);
                }
                catch { }
            }
        }
        [XmlIgnore()]
        public Color Color
        {
            get { return _Color; }
            set { _Color = value; }
        }
        /// <summary>
        /// Same format and parse rules as ColorHex, applied to the text color.
        /// </summary>
        [XmlElement("TextColor")]
        public string TextColorHex
        {
            get { return Color.FromArgb(0, _TextColor).ToArgb().ToString("X"); }
            set {
                try
                {
                    int argb = int.Parse(value, System.Globalization.NumberStyles.AllowHexSpecifier);
                    this._TextColor = Color.FromArgb(argb);
                }
                catch { }
            }
        }
        [XmlIgnore()]
        public Color TextColor
        {
            get { return _TextColor; }
            set { _TextColor = value; }
        }
        /// <summary>
        /// A 0 to 1 fraction in XML; TransparencyInt gives the same value on a 0 to 255 scale.
        /// </summary>
        public double Transparency
        {
            get { return _Transparency; }
            set { _Transparency = value; }
        }

        /// <summary>
        /// Truncates on read and divides by 255 on write, e.g. 0.5 reads as 127 and 1.0 as 255.
        /// </summary>
        [XmlIgnore()]
        public int TransparencyInt
        {
            get { return (int)(_Transparency * 255); }
            set { _Transparency = (double)value / (double)255; }
        }

        ///<summary>Colors for light mode</summary>
        public OEMLayoutVisualVariation VariationLight
        {
            get { return _VariationLight; }
            set { _VariationLight = value; }
        }

        ///<summary>Colors for dark mode</summary>
        public OEMLayoutVisualVariation VariationDark
        {
            get { return _VariationDark; }
            set { _VariationDark = value; }
        }

        /// <summary>
        /// Read once, when the class's static fields are initialized, and shared by all instances.
        /// </summary>
        private static int _IconSizeOriginal = Settings.IconSizeLast;
        /// <summary>
        /// Zero counts as unset: the first read copies the shared default into the field and keeps
        /// it, and setting 0 makes the next read fall back again.
        /// </summary>
        public int IconSize
        {
            get
            {
                if (_IconSize == 0) _IconSize = _IconSizeOriginal;
                return _IconSize;
            }
            set
            {
                _IconSize = value;
            }
        }
    }
    /// <summary>
    /// A light or dark color set with the same hex and transparency rules as OEMLayoutVisuals, but
    /// without an icon size or nested variations.
    /// </summary>
    [Serializable]
    public class OEMLayoutVisualVariation
    {
        private Color _Color = Color.Transparent;
        private Color _TextColor = Color.Transparent;
        private double _Transparency = 0;

        [XmlElement("Color")]
        public string ColorHex
        {
            get { return Color.FromArgb(0, _Color).ToArgb().ToString("X"); }
            set
            {
                try
                {
                    int argb = int.Parse(value, System.Globalization.NumberStyles.AllowHexSpecifier);
                    this._Color = Color.FromArgb(argb);
                }
                catch { }
            }
        }
        [XmlIgnore()]
        public Color Color
        {
            get { return _Color; }
            set { _Color = value; }
        }
        [XmlElement("TextColor")]
        public string TextColorHex
        {
            get { return Color.FromArgb(0, _TextColor).ToArgb().ToString("X"); }
            set
            {
                try
                {
                    int argb = int.Parse(value, System.Globalization.NumberStyles.AllowHexSpecifier);
                    this._TextColor = Color.FromArgb(argb);
                }
                catch { }
            }
        }
        [XmlIgnore()]
        public Color TextColor
        {
            get { return _TextColor; }
            set { _TextColor = value; }
        }
        public double Transparency
        {
            get { return _Transparency; }
            set { _Transparency = value; }
        }

        [XmlIgnore()]
        public int TransparencyInt
        {
            get { return (int)(_Transparency * 255); }
            set { _Transparency = (double)value / (double)255; }
        }
    }
}
