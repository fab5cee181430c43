/*
 * Supplies a catalog of common screen sizes grouped under aspect-ratio labels and lets a caller
 * narrow it down. AllResolutions builds a fresh OEMResoltionsList on every read; Exclude and
 * IncludeOnly then remove sizes by exact width and height and drop any group left empty, changing
 * only that copy. OEMResolution pairs a size with an optional nickname for display and, like
 * OEMLayoutFenceResolution, compares and tests equality by area, also accepting a bare Size.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DesktopDockUI.OEMLayouts
{
    public class Variations
    {
    }



    /// <summary>
    /// The filtering methods edit this list in place and match sizes by exact width and height,
    /// never by area.
    /// </summary>
    public class OEMResoltionsList : List<OEMResolutionGroup>
    {
        /// <summary>
        /// Removes at most one entry, the first of that exact size across all groups, and then
        /// deletes every group that is now empty, including groups that were already empty. A size
        /// not in the list changes nothing but that pruning.
        /// </summary>
        public void Exclude(Size Resolution)
        {
            // Find it and remove it
            foreach (OEMResolutionGroup group in this)
            {
                // The inner break is needed because the inner foreach would throw once Remove
                // changes the list it walks; this flag then ends the outer loop too, so only one
                // entry is removed.
                bool breakNow = false;
                foreach (OEMResolution res in group.Resolutions)
                {
                    if (res.Resolution != Resolution) continue;
                    breakNow = true;
                    group.Resolutions.Remove(res);
                    break;
                }
                if (breakNow) break;
            }

            // Remove empty groups
            List<OEMResolutionGroup> toRemove = new List<OEMResolutionGroup>();
            foreach (OEMResolutionGroup group in this)
            {
                if (group.Resolutions.Count > 0) continue;
                toRemove.Add(group);
            }
            foreach (OEMResolutionGroup group in toRemove) Remove(group);
        }

        /// <summary>
        /// Each size is handled in turn, so the groups are rescanned and pruned once per size; an
        /// empty argument leaves everything unchanged, empty groups included.
        /// </summary>
        public void Exclude(List<Size> Resolutions)
        {
            foreach(Size res in Resolutions) Exclude(res);
        }

        /// <summary>
        /// Keeps only entries whose width and height exactly equal one of the given sizes, then
        /// removes groups left empty; an empty argument empties the whole catalog. Example: keeping
        /// 1920x1080 and 1024x600 on AllResolutions leaves "16:9" and "Other" with one entry each.
        /// </summary>
        public void IncludeOnly(List<Size> Resolutions)
        {
            foreach (OEMResolutionGroup group in this)
            {
                // Removals are gathered per group and applied after the inner loop, for the same
                // reason as in Exclude.
                List<OEMResolution> toRemove = new List<OEMResolution>();
                foreach (OEMResolution res in group.Resolutions)
                {
                    bool keep = false;
                    foreach (Size size in Resolutions)
                    {
                        if (res.Resolution != size) continue;
                        keep = true; break;
                    }
                    if (keep) continue;
                    toRemove.Add(res);
                }
                foreach (OEMResolution res in toRemove) group.Resolutions.Remove(res);
            }

            List<OEMResolutionGroup> toRemoveGroups = new List<OEMResolutionGroup>();
            foreach (OEMResolutionGroup group in this)
            {
                if (group.Resolutions.Count > 0) continue;
                toRemoveGroups.Add(group);
            }
            foreach (OEMResolutionGroup group in toRemoveGroups) Remove(group);
        }


        /// <summary>
        /// Builds a new list on every read, so filtering the result does not affect later reads.
        /// Groups come in the order 4:3, 3:2, 5:4, 16:10, 5:3, 16:9, 17:9, Other, each listing
        /// sizes from smallest to largest.
        /// </summary>
        public static OEMResoltionsList AllResolutions
        {
            get
            {
                OEMResoltionsList results = new OEMResoltionsList();

                // 4:3

                results.Add(new OEMResolutionGroup("4:3"));
                // results[results.Count - 1] is the group just added, so each block of Add calls
                // fills the group named above it.
                results[results.Count - 1].Resolutions.Add(new OEMResolution(800, 600, "SVGA"));
                results[results.Count - 1].Resolutions.Add(new OEMResolution(1024, 768, "XGA"));
                results[results.Count - 1].Resolutions.Add(new OEMResolution(1280, 960, "SXGA-"));
                results[results.Count - 1].Resolutions.Add(new OEMResolution(1400, 1050, "SXGA+"));
                results[results.Count - 1].Resolutions.Add(new OEMResolution(1600, 1200, "UXGA"));
                results[results.Count - 1].Resolutions.Add(new OEMResolution(2048, 1536, "QXGA"));

                // 3:2

                results.Add(new OEMResolutionGroup("3:2"));
                // Entries without a nickname print as plain width x height.
                results[results.Count - 1].Resolutions.Add(new OEMResolution(1152, 768));
                results[results.Count - 1].Resolutions.Add(new OEMResolution(1280, 854));
                results[results.Count - 1].Resolutions.Add(new OEMResolution(1440, 960));

                // 5:4

                results.Add(new OEMResolutionGroup("5:4"));
                results[results.Count - 1].Resolutions.Add(new OEMResolution(1280, 1024, "SXGA"));
                results[results.Count - 1].Resolutions.Add(new OEMResolution(2560, 2048, "QSXGA"));

                // 16:10

                results.Add(new OEMResolutionGroup("16:10"));
                results[results.Count - 1].Resolutions.Add(new OEMResolution(1280, 800, "WXGA:1"));
                results[results.Count - 1].Resolutions.Add(new OEMResolution(1440, 900, "WSXGA/WXGA+"));
                results[results.Count - 1].Resolutions.Add(new OEMResolution(1680, 1050, "WSXGA+"));
                results[results.Count - 1].Resolutions.Add(new OEMResolution(1920, 1200, "WUXGA"));
                results[results.Count - 1].Resolutions.Add(new OEMResolution(2560, 1600, "WQXGA"));

                // 5:3

                results.Add(new OEMResolutionGroup("5:3"));
                results[results.Count - 1].Resolutions.Add(new OEMResolution(1280, 768, "WXGA:2"));

                // 16:9

                results.Add(new OEMResolutionGroup("16:9"));
                results[results.Count - 1].Resolutions.Add(new OEMResolution(1280, 720, "HD 720"));
                results[results.Count - 1].Resolutions.Add(new OEMResolution(1366, 768, "WXGA:3"));
                results[results.Count - 1].Resolutions.Add(new OEMResolution(1920, 1080, "HD 1080"));

                // 17:9

                results.Add(new OEMResolutionGroup("17:9"));
                results[results.Count - 1].Resolutions.Add(new OEMResolution(2048, 1080, "2K"));

                // Other

                results.Add(new OEMResolutionGroup("Other"));
                results[results.Count - 1].Resolutions.Add(new OEMResolution(1024, 600, "WSVGA"));

                return results;
            }
        }
    }

    /// <summary>
    /// Both fields are public; the Resolutions list is what Exclude and IncludeOnly trim.
    /// </summary>
    public class OEMResolutionGroup
    {
        public string Name = "";
        public List<OEMResolution> Resolutions = new List<OEMResolution>();
        public OEMResolutionGroup(string Name)
        {
            this.Name = Name;
        }

        public override string ToString()
        {
            // Falls back to an empty string when Name was set to null.
            return Name ?? "";
        }
    }

    public class OEMResolution : IComparable
    {
        public Size Resolution = new Size();
        public string Nickname = "";

        public OEMResolution(Size Resolution)
        {
            this.Resolution = Resolution;
            this.Nickname = "";
        }

        public OEMResolution(Size Resolution, string Nickname)
        {
            this.Resolution = Resolution;
            this.Nickname = Nickname;
        }

        public OEMResolution(int Width, int Height)
        {
            Resolution = new Size(Width, Height);
            Nickname = "";
        }

        public OEMResolution(int Width, int Height, string Nickname)
        {
            Resolution = new Size(Width, Height);
            this.Nickname = Nickname;
        }

        /// <summary>
        /// For example "1366x768".
        /// </summary>
        public string ResolutionString
        {
            get
            {
                return Resolution.Width.ToString() + "x" + Resolution.Height.ToString();
            }
        }

        /// <summary>
        /// Appends the nickname in parentheses when one is set, e.g. "1920x1080 (HD 1080)".
        /// </summary>
        public override string ToString()
        {
            if (Nickname == "") return ResolutionString;
            return ResolutionString + " (" + Nickname + ")";
        }

        /// <summary>
        /// Compares areas only and accepts a Size, another OEMResolution or an
        /// OEMLayoutFenceResolution, so 1280x800 equals 1024x1000 (both 1,024,000 pixels) and the
        /// nickname is ignored; null or any other type gives false.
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
            else if (obj is OEMResolution)
            {
                int thisSize = this.Resolution.Width * this.Resolution.Height;
                int theirSize = ((OEMResolution)obj).Resolution.Width * ((OEMResolution)obj).Resolution.Height;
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

        /// <summary>
        /// The four operators order by area through CompareTo, so the left operand must not be
        /// null.
        /// </summary>
        public static bool operator <(OEMResolution o1, OEMResolution o2)
        {
            return o1.CompareTo(o2) < 0;
        }

        public static bool operator >(OEMResolution o1, OEMResolution o2)
        {
            return o1.CompareTo(o2) > 0;
        }

        public static bool operator <=(OEMResolution o1, OEMResolution o2)
        {
            return o1.CompareTo(o2) <= 0;
        }

        public static bool operator >=(OEMResolution o1, OEMResolution o2)
        {
            return o1.CompareTo(o2) >= 0;
        }

        #region IComparable Members

        /// <summary>
        /// Handles Size and OEMResolution by area; null and any other type compare as 0.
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
            else if (obj is OEMResolution)
            {
                int thisSize = this.Resolution.Width * this.Resolution.Height;
                int theirSize = ((OEMResolution)obj).Resolution.Width * ((OEMResolution)obj).Resolution.Height;
                return thisSize.CompareTo(theirSize);
            }
            return 0;
        }

        #endregion
    }
}
