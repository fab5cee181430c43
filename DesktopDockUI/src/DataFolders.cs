/*
 * Returns the application's data folder: a subfolder of the base path from byk, named by one of
 * two string-table entries chosen by aey and aez, and created on demand. An empty string means
 * there is no base path, or the folder still does not exist after the create attempt, whose
 * failure is only traced.
 */
#define TRACE

using System.Diagnostics;
using System.IO;

public sealed partial class DataFolders
{
    public static string GetDataFolder()
    {
        string appDataPath = byk();

        if (appDataPath == string.Empty)
        {
            return string.Empty;
        }

        if (!DataFolders.aey() && !DataFolders.aez())
        {
            appDataPath = Path.Combine(appDataPath, StringTable.ahq(-389484908));
        }
        else
        {
            appDataPath = Path.Combine(appDataPath, StringTable.ahq(-389488310));
        }

        try
        {
            if (!Directory.Exists(appDataPath))
            {
                Directory.CreateDirectory(appDataPath);
            }
        }
        catch (System.Exception ex)
        {
            Trace.WriteLine(StringTable.ahq(-389488370) + appDataPath + StringTable.ahq(-389488138) + ex.Message);
        }

        if (!Directory.Exists(appDataPath))
        {
            Trace.WriteLine(StringTable.ahq(-389488370) + appDataPath + StringTable.ahq(-389488179));

            return string.Empty;
        }

        return appDataPath;
    }
}
