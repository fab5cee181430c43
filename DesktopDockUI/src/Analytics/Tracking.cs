/*
 * Starting the consumer hands a fixed name, with the flag true, to Program.EnsureOnly.
 */
namespace DesktopDockUI.Analytics
{
    public static class Tracking
    {
        /// <summary>
        /// This is the name that StartConsumer passes.
        /// </summary>
        private static readonly string EnsureOnlyMutexString = "Metrics";
        private static readonly string FileLockMutexString = "MetricsFile";

        public static void StartConsumer()
        {
            if (!Program.EnsureOnly(EnsureOnlyMutexString, true))
            {
            }
        }
    }
}
