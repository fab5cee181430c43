/*
 * Holds a fixed taskbar height constant shared by the layout classes.
 */
using System;

namespace DesktopDockUI.OEMLayouts
{
    [Serializable]
    public class OEMLayoutConstants
    {
        public const int TaskbarHeight = 40;
    }
}
