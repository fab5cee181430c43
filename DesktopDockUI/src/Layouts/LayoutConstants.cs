/*
 * Shared pixel margins for area layout: HeaderMargins is read from Settings.LabelMode on each
 * access, while the other two are computed once, when the class is first used.
 */
namespace DesktopDockUI.Layouts
{
    public static class LayoutConstants
    {
        public static int HeaderMargins
        {
            get
            {
                if (Settings.LabelMode == 2)
                    return Program.ScaleUI(32);
                return 0;
            }
        }
        public static int EdgeMargins = Program.ScaleUI(12);

        public static int MinimumSpacingBetweenAreas = Program.ScaleUI(12);
    }
}
