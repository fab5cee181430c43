/*
 * Lists feature identifiers, each with an explicit fixed integer value, and All is a separate
 * value of its own.
 */
using System.Windows.Forms;

namespace DesktopDockUI
{
    public enum FeatureID
    {
        All = 2628,
        Quickhide = 489,
        FolderViews = 490,
        Swipe = 491,
        Organization = 492,
        Snapshots = 493,
        Customization = 494,
        KioskMode = 5001,
        RollUpFences = 5002
    }

}
