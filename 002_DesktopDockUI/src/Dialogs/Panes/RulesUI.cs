namespace DesktopDockUI.Dialogs.Panes
{
    public static class RulesUI
    {
        /// <summary>
        /// Above zero while a rule's editor is open: the sorting page then leaves its rows alone
        /// until the row that opened it has finished.
        /// </summary>
        public static int RefreshingLocked = 0;
    }
}
