namespace DesktopDockUI
{
    public static partial class Program
    {
    }
}
