namespace DesktopDockUI.Dialogs.Panes
{
    public static class RulesUI
    {
        public static int RefreshingLocked;
    }
}
