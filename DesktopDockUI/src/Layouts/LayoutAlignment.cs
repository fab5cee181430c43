/*
 * Names the four corners a layout can align to, with values fixed at 0 through 3.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Drawing.Drawing2D;


namespace DesktopDockUI.Layouts
{
    [Serializable]
    public enum LayoutAlignment
    {
        TopLeft = 0,
        TopRight = 1,
        BottomLeft = 2,
        BottomRight = 3
    }
  
    
}
