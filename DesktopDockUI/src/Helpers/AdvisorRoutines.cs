/*
 * Creates desktop shortcuts from icon-definition XML files kept in language folders. In the other
 * modes it instead gathers every definition into a layout XML, or into a tab-separated listing on
 * the desktop. LoadDefaultIconXmls builds a folder search order from the current UI culture. In
 * Normal mode it also records the names and normalized targets of the .lnk files already on the
 * user and public desktops. It then loads each XML, resolves a name, image, target and arguments,
 * localizes them through the folder's lang.ini and skips duplicates before writing a link.
 * PathGetArgsSafe supplies the split between a command's path and its arguments.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace DesktopDockUI.Helpers
{
    public class AdvisorRoutines
    {
        /// <summary>
        /// Shell path routine that returns a pointer to the argument part of a command line, or to
        /// its terminating null when there are no arguments.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("Shlwapi.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern IntPtr PathGetArgsW(string path);

        /// <summary>
        /// Returns only the argument text of a command line, so `"C:\App\a.exe" /s` yields "/s". It
        /// returns "" when the native call yields a null pointer or throws, for example when the
        /// DLL cannot be loaded.
        /// </summary>
        public static string PathGetArgsSafe(string path)
        {
            try
            {
                IntPtr p = PathGetArgsW(path);
                // PtrToStringUni stops at the null terminator, so a command with no arguments
                // produces "" here rather than null.
                if (p != IntPtr.Zero) return System.Runtime.InteropServices.Marshal.PtrToStringUni(p);
            }
            catch (Exception) { }
            return "";
        }

        /// <summary>
        /// Normal-mode entry point; the result tells whether any shortcut write was attempted.
        /// </summary>
        public static bool LoadDefaultIconXmls()
        {
            return LoadDefaultIconXmls(LoadDefaultIconXmlBehavior.Normal);
        }

        /// <summary>
        /// Normal writes links for definitions whose conditions pass and that are not already on a
        /// desktop. OutputLayoutXml collects all definitions into a layout file. DumpAll collects
        /// the layout but writes a link for each new entry without those checks.
        /// OutputNamesAndGuids writes only the tab-separated listing.
        /// </summary>
        public enum LoadDefaultIconXmlBehavior
        {
            Normal = 0,
            OutputLayoutXml,
            DumpAll,
            OutputNamesAndGuids,
        }
        /// <summary>
        /// The result is set just before each DumpLink call, so it is true even when that write
        /// throws.
        /// </summary>
        public static bool LoadDefaultIconXmls(LoadDefaultIconXmlBehavior Mode)
        {
            bool createdSomeIcons = false;

            bool dumpAll = (Mode == LoadDefaultIconXmlBehavior.DumpAll);
            // DumpAll implies layout collection, so every branch guarded by outputLayoutXml also
            // runs in DumpAll.
            bool outputLayoutXml = ((Mode == LoadDefaultIconXmlBehavior.OutputLayoutXml) || dumpAll);
            bool outputNamesAndGuids = (Mode == LoadDefaultIconXmlBehavior.OutputNamesAndGuids);


            // Counts names seen in DumpAll so repeats get distinct link names: the first "Foo" is
            // stored as 1 and kept as is, and the second becomes "Foo [2]".
            Dictionary<string, int> usedDuplicates = new Dictionary<string, int>();
            OEMLayouts.OEMLayout GeneratedLayout = null;
            if (outputLayoutXml)
            {
                // The generated layout has a single fence, and every collected shortcut goes into
                // Fences[0].
                GeneratedLayout = new OEMLayouts.OEMLayout();
                GeneratedLayout.Fences.Add(new OEMLayouts.OEMLayoutFence());
            }


            Dictionary<string, List<string>> foundLinksInfo = null;
            // Keyed by display name, so the first definition seen under a name is kept and later
            // ones are dropped.
            if (outputNamesAndGuids) foundLinksInfo = new Dictionary<string, List<string>>();

            string CurrentLanguage = System.Globalization.CultureInfo.CurrentUICulture.Name;
            // Splitting "en-US" gives ["en","US"]. A neutral culture such as "en" or a three-part
            // name gives a different count and returns false before any work, in every mode.
            string[] Languages = CurrentLanguage.Split("-".ToCharArray());
            System.Diagnostics.Trace.WriteLine("Detected language code: " + CurrentLanguage);
            if (Languages.Length != 2)
            {
                return false;
            }

            List<string> LanguageHierarchy = new List<string>();
            // The search order runs most specific first: en_US, then en_xx, then xx_xx. Together
            // with alreadyProcessedXmlNames, a file in en_US hides a same-named file in the later
            // folders.
            LanguageHierarchy.Add(Path.Combine(Constants.Dirs.OEMDefaultIconXmls, Languages[0] + "_" + Languages[1]));
            LanguageHierarchy.Add(Path.Combine(Constants.Dirs.OEMDefaultIconXmls, Languages[0] + "_xx"));
            LanguageHierarchy.Add(Path.Combine(Constants.Dirs.OEMDefaultIconXmls, "xx_xx"));
            // Both output modes replace the order with every subfolder of the XML root so all
            // languages are gathered. If that enumeration throws, the list stays empty and nothing
            // is processed.
            if (outputLayoutXml | outputNamesAndGuids)
            {
                LanguageHierarchy.Clear();
                try
                {
                    foreach (DirectoryInfo languageFolder in new DirectoryInfo(Constants.Dirs.OEMDefaultIconXmls).GetDirectories())
                    {
                        LanguageHierarchy.Add(languageFolder.FullName);
                    }
                }
                catch { }
            }

            // Also the destination folder for the listing file.
            string desktopDir = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);


            // Names are added for every link, but target keys only for links that resolve. The two
            // lists are therefore not index-aligned and are only searched with Contains.
            List<string> publicDesktop_LinkNames = new List<string>();
            List<string> publicDesktop_LinkPathsArgs = new List<string>();
            if (Mode == LoadDefaultIconXmlBehavior.Normal)
            {
                System.Diagnostics.Trace.WriteLine("----------------");
                System.Diagnostics.Trace.WriteLine("----------------");
                try
                {
                    string publicDesktopDir = Environment.ExpandEnvironmentVariables(@"%public%" + "\\Desktop");
                    string[] puclicDesktopLinkDirectories = { desktopDir, publicDesktopDir };
                    foreach (string curPublicDesktopLinkDirectory in puclicDesktopLinkDirectories)
                    {
                        System.Diagnostics.Trace.WriteLine("Enumerating existing links in: " + curPublicDesktopLinkDirectory);
                        if (!Directory.Exists(curPublicDesktopLinkDirectory))
                        {
                            continue;
                        }
                        foreach (FileInfo fLinkFile in new DirectoryInfo(curPublicDesktopLinkDirectory).GetFiles("*.lnk"))
                        {
                            System.Diagnostics.Trace.WriteLine("Reading public desktop link: " + fLinkFile.Name);
                            // Stored lowercased with ".lnk" removed, to match dstbName.ToLower()
                            // in the name check further down.
                            publicDesktop_LinkNames.Add(fLinkFile.Name.ToLower().Replace(".lnk", ""));
                            string target = "";
                            string args = "";
                            Shell.Links.ResolveLink(fLinkFile.FullName, out target, out args);
                            // A link that resolves to nothing contributes only its name.
                            if (target == "" && args == "") continue;
                            // A link whose target is the helper executable and whose arguments
                            // hold a URL is keyed by that URL. It then compares equal to a direct
                            // URL link; the same swap is applied to definitions further down.
                            if (target.ToLower().Contains(@"wizlink") && args.ToLower().Contains(@"://"))
                            {
                                target = args;
                                args = "";
                            }
                            System.Diagnostics.Trace.WriteLine("Resolved Path: " + target);
                            if (args.Trim() != "")
                                System.Diagnostics.Trace.WriteLine("Resolved Arguments: " + args);
                            // The key is built by expanding variables, simplifying redirects,
                            // lowercasing and stripping spaces and quotes, then joining target and
                            // arguments. `"C:\Program Files\App\a.exe"` with `-x` becomes
                            // `c:\programfiles\app\a.exe-x`. It must be built the same way as
                            // compString for the duplicate test to match.
                            string targetArgs = OEMLayouts.OEMShortcut.SimplyRedirectUrl(Environment.ExpandEnvironmentVariables(target)).ToLower().Replace(" ", "").Replace(@"""", "") + OEMLayouts.OEMShortcut.SimplyRedirectUrl(Environment.ExpandEnvironmentVariables(args)).ToLower().Replace(" ", "").Replace(@"""", "");
                            publicDesktop_LinkPathsArgs.Add(targetArgs);
                        }
                    }
                }
                catch (Exception err)
                {
                    // One failure stops the remaining links from being read, but definitions are
                    // still processed against whatever was collected.
                    System.Diagnostics.Trace.WriteLine("Error while enumerating public desktop shortcuts: " + err.Message);
                }
            }


            // Only consulted in Normal mode, where it lets the first folder in the search order
            // win per file name.
            List<string> alreadyProcessedXmlNames = new List<string>();
            System.Diagnostics.Trace.WriteLine("----------------");
            foreach (string advisorXmlHierarchyDir in LanguageHierarchy)
            {
                System.Diagnostics.Trace.WriteLine("----------------");
                System.Diagnostics.Trace.WriteLine("Searching for icon xmls in " + advisorXmlHierarchyDir);
                if (!Directory.Exists(advisorXmlHierarchyDir)) continue;

                //-------read lang.ini file

                string langIni = Path.Combine(advisorXmlHierarchyDir, "lang.ini");
                // A present lang.ini goes through ConvertFileToUnicode before Ini_GetString reads
                // it. An empty langIni disables localization for this folder.
                if (File.Exists(langIni))
                    Localization.ConvertFileToUnicode(langIni);
                else langIni = "";

                //------enumerate all advisor xml files
                try
                {
                    // The inner try keeps one bad definition from stopping the rest of the folder.
                    // The outer try covers failure to list the folder.
                    foreach (FileInfo fAdvisorXml in new DirectoryInfo(advisorXmlHierarchyDir).GetFiles("*.xml"))
                    {

                        try
                        {
                            System.Diagnostics.Trace.WriteLine("----------------");

                            AdvisorXml.OEMIconDefinition dstb = AdvisorXml.LoadOEMIconDefinition(fAdvisorXml.FullName);
                            if (dstb == null)
                            {
                                System.Diagnostics.Trace.WriteLine("Failed to read dstb file at: " + fAdvisorXml.FullName);
                                continue;
                            }

                            // The name is recorded before the condition check. A more specific
                            // folder's file that fails its conditions still hides the fallback
                            // copies in later folders.
                            if (!outputLayoutXml & !outputNamesAndGuids)
                            {
                                if (alreadyProcessedXmlNames.Contains(fAdvisorXml.Name))
                                {
                                    System.Diagnostics.Trace.WriteLine("File already processed in a previous language folder. Skipping: " + fAdvisorXml.FullName);
                                    continue;
                                }
                                alreadyProcessedXmlNames.Add(fAdvisorXml.Name);
                            }


                            // Conditions are evaluated only in Normal mode; every other mode takes
                            // each definition regardless.
                            if (Mode == LoadDefaultIconXmlBehavior.Normal)
                            {
                                if (!dstb.ConditionsSatisfied)
                                {
                                    System.Diagnostics.Trace.WriteLine("Conditions not met for dstb file at: " + fAdvisorXml.FullName);
                                    continue;
                                }
                                System.Diagnostics.Trace.WriteLine("Conditions met for dstb file at: " + fAdvisorXml.FullName);
                            }



                            // Strips characters that are not allowed in file names, because the
                            // name becomes the link's file name. "A/B: C?" becomes "AB C".
                            string dstbName = dstb.Name.Replace(@"\", "").Replace("|", "").Replace(":", "").Replace("/", "").Replace("?", "").Replace("*", "").Replace("<", "").Replace(">", "").Replace(":", "").Replace(@"""", "");
                            string dstbImage = "";

                            //try to find image:
                            try
                            {
                                // The image is tried in order: under the XML root with the
                                // extension switched to .ico, then env-expanded when it starts
                                // with %, then by bare file name under the images folder.
                                if (!File.Exists(dstbImage))  //try the image xml path
                                {
                                    string imgInXmlDir = Path.Combine(Constants.Dirs.OEMDefaultIconXmls, dstb.Image);
                                    // The definition may name a .xml or .png image; both are
                                    // mapped to an .ico beside it, so "icons/app.png" becomes
                                    // "<xml root>\icons/app.ico".
                                    imgInXmlDir = imgInXmlDir.Replace(".xml", ".ico").Replace(".Xml", ".ico").Replace(".XML", ".ico").Replace(".png", ".ico").Replace(".PNG", ".ico").Replace(".Png", ".ico").Trim();
                                    if (File.Exists(imgInXmlDir))
                                        dstbImage = imgInXmlDir;
                                }
                                if (!File.Exists(dstbImage) && dstb.Image.StartsWith("%")) //try the resolved image xml path
                                {
                                    string imgInXmlDirResolved = Environment.ExpandEnvironmentVariables(dstb.Image);
                                    imgInXmlDirResolved = imgInXmlDirResolved.Replace(".xml", ".ico").Replace(".Xml", ".ico").Replace(".XML", ".ico").Replace(".png", ".ico").Replace(".PNG", ".ico").Replace(".Png", ".ico").Trim();
                                    if (File.Exists(imgInXmlDirResolved))
                                        dstbImage = imgInXmlDirResolved;
                                }
                            }
                            catch
                            {
                                // Covers a null Image or characters that are invalid in paths,
                                // leaving the bare-name fallback to run.
                                dstbImage = "";
                            }

                            // else try the orig path
                            if (dstbImage == "" || !File.Exists(dstbImage))
                            {
                                // This fallback keeps only the last path segment.
                                // "%ProgramFiles%\App\img\app.PNG" becomes "<images
                                // folder>\app.ico", which is not checked for existence here. An
                                // empty Image stays "".
                                dstbImage = dstb.Image.Replace(".png", ".ico").Replace(".PNG", ".ico").Replace(".Png", ".ico").Trim();
                                dstbImage = dstbImage.Replace(@"/", @"\");
                                if (dstbImage.Contains(@"\")) dstbImage = dstbImage.Substring(dstbImage.LastIndexOf('\\') + 1);
                                if (dstbImage != "") dstbImage = Path.Combine(Constants.Dirs.OEMDefaultIconImages, dstbImage);
                            }

                            // ActionParams may hold a bare path, a URL or a whole command line
                            // with arguments.
                            string dstbPath = dstb.ActionParams;
                            string dstbArgs = "";

                            System.Diagnostics.Trace.WriteLine("CreateIconFromXML - Name:\t" + dstbName);
                            System.Diagnostics.Trace.WriteLine("CreateIconFromXML - Image:\t" + dstbImage);

                            if (dstb.ActionType.ToLower() == "url")
                            {
                                System.Diagnostics.Trace.WriteLine("CreateIconFromXML - URL:\t" + dstbPath);

                                if (!outputLayoutXml & !outputNamesAndGuids)
                                {
                                    // %LANGCODE% becomes the full culture name, such as "en-US",
                                    // only when links are created; output modes keep the
                                    // placeholder.
                                    dstbPath = dstbPath.Replace("%LANGCODE%", CurrentLanguage);
                                    try
                                    {
                                        // When the helper executable exists, the URL moves into
                                        // the arguments and the helper becomes the target.
                                        // Otherwise the URL stays the target.
                                        string wizLink = AdvisorXml.Fix64(@"%ProgramFiles(x86)%" + "\\MellaDor\\Shared\\WizLink.exe");
                                        if (File.Exists(Environment.ExpandEnvironmentVariables(wizLink)))
                                        {
                                            System.Diagnostics.Trace.WriteLine("CreateIconFromXML - WizLink:\t Found at" + wizLink);
                                            dstbArgs = dstbPath;
                                            dstbPath = wizLink;
                                        }
                                        else
                                            System.Diagnostics.Trace.WriteLine("CreateIconFromXML - WizLink:\t Not found");
                                    }
                                    catch { }  
                                }
                            }
                            else
                            {
                                // A target that does not exist as written is assumed to carry
                                // arguments and is split with PathGetArgsSafe.
                                if (!File.Exists(Environment.ExpandEnvironmentVariables(AdvisorXml.Fix64(dstbPath))))  //if it's not found, probably has args
                                {
                                    dstbArgs = PathGetArgsSafe(dstb.ActionParams);
                                    // Valid because dstbPath still equals ActionParams here, so
                                    // the arguments are its suffix. `"C:\App\a.exe" /s` gives path
                                    // `C:\App\a.exe` and args "/s".
                                    dstbPath = dstbPath.Substring(0, dstbPath.Length - dstbArgs.Length).Trim();
                                    dstbPath = dstbPath.Trim(" \"".ToCharArray());
                                    // Undoes a wrong split at a space inside an unquoted path.
                                    // `C:\My Tools\run.exe` splits into "C:\My" and
                                    // "Tools\run.exe"; the arguments end in .exe, the path has no
                                    // .exe or .dll and there are no quotes, so the whole string is
                                    // restored as the path.
                                    if (dstbArgs.EndsWith(".exe") && !dstbPath.Contains(".exe") && !dstbPath.Contains(".dll") && !dstb.ActionParams.Contains("\"")) //if it's not found and still doesn't look like it has args, just assume it's fine
                                    {
                                        dstbPath = dstb.ActionParams;
                                        dstbArgs = "";
                                    }
                                }



                                if (!outputLayoutXml & !outputNamesAndGuids) dstbArgs = dstbArgs.Replace("%LANGCODE%", CurrentLanguage);
                                // Fix64 receives the arguments by reference and its return value
                                // replaces the target path.
                                dstbPath = AdvisorXml.Fix64(dstbPath, ref dstbArgs);

                                System.Diagnostics.Trace.WriteLine("CreateIconFromXML - Raw Path:\t" + dstb.ActionParams);
                                System.Diagnostics.Trace.WriteLine("CreateIconFromXML - Target Exe:\t" + dstbPath);
                                if (dstbArgs.Trim() != "")
                                    System.Diagnostics.Trace.WriteLine("CreateIconFromXML - Arguements:\t" + dstbArgs);

                                if (dstbImage.Trim() == "")
                                {
                                    try
                                    {
                                        // Without an image, the target itself serves as the icon
                                        // source when it exists as a file or folder.
                                        if (File.Exists(dstbPath) || Directory.Exists(dstbPath)) dstbImage = dstbPath;
                                    }
                                    catch { }
                                }

                            }

                            //check for existance of file?
                            if (!outputLayoutXml & !outputNamesAndGuids)
                            {
                                // Only in Normal mode, a non-URL definition whose expanded target
                                // is missing is skipped entirely.
                                if (dstb.ActionType.ToLower() != "url" && !File.Exists(Environment.ExpandEnvironmentVariables(dstbPath)))
                                {
                                    string normTgt1 = AdvisorXml.RemoveProgramFiles86(dstbPath);
                                    string normTgt2 = normTgt1;
                                    // On 64-bit the alternate x86 Program Files form is built only
                                    // for the log message; the skip happens either way.
                                    if (Program.Is64BitMode())
                                        normTgt2 = AdvisorXml.ReplaceCaseInsensitive(normTgt1, "%ProgramFiles%", "%ProgramFiles(x86)%");

                                    if (normTgt1 != normTgt2)
                                        System.Diagnostics.Trace.WriteLine("Skipping CreateIconFromXML file " + fAdvisorXml.FullName + " because target file does not exist: \"" + normTgt1 + " (nor \"" + normTgt2 + "\")");
                                    else
                                        System.Diagnostics.Trace.WriteLine("Skipping CreateIconFromXML file " + fAdvisorXml.FullName + " because target file does not exist: \"" + normTgt1 + "\"");
                                    continue;
                                }
                            }

                            string dstbToolTip = dstb.ToolTip;


                            //Localize
                            if (!outputLayoutXml & !outputNamesAndGuids)
                            {
                                if (langIni != "")
                                {
                                    string dstbNameOriginal = dstbName;
                                    // Each lookup uses the original text and falls back to the
                                    // value so far. Lookups run from xx_xx to the language to
                                    // language_region, so the most specific entry found wins.
                                    dstbName = Localization.Ini_GetString(langIni, dstbNameOriginal, "xx_xx", dstbName);
                                    dstbName = Localization.Ini_GetString(langIni, dstbNameOriginal, Languages[0] + "_xx", dstbName);
                                    dstbName = Localization.Ini_GetString(langIni, dstbNameOriginal, Languages[0] + "_" + Languages[1], dstbName);
                                    string dstbToolTipOriginal = dstbToolTip;
                                    dstbToolTip = Localization.Ini_GetString(langIni, dstbToolTipOriginal, "xx_xx", dstbToolTip);
                                    dstbToolTip = Localization.Ini_GetString(langIni, dstbToolTipOriginal, Languages[0] + "_xx", dstbToolTip);
                                    dstbToolTip = Localization.Ini_GetString(langIni, dstbToolTipOriginal, Languages[0] + "_" + Languages[1], dstbToolTip);
                                }
                            }

                            // The shortcut is added to the fence unless OEMShortcut equality finds
                            // it already there. OutputLayoutXml stops here; DumpAll goes on only
                            // for entries that are new.
                            if (outputLayoutXml)
                            {
                                bool exists = false;
                                OEMLayouts.OEMShortcut NewShortcut = new OEMLayouts.OEMShortcut();
                                NewShortcut.OriginalTitle = dstbName + ".lnk";
                                NewShortcut.Path = OEMLayouts.OEMShortcut.SimplyRedirectUrl(dstbPath);
                                NewShortcut.Arguments = OEMLayouts.OEMShortcut.SimplyRedirectUrl(dstbArgs);
                                if (GeneratedLayout.Fences[0].Shortcuts.Contains(NewShortcut))
                                    exists = true;
                                else
                                    GeneratedLayout.Fences[0].Shortcuts.Add(NewShortcut);
                                if (!dumpAll)
                                    continue;
                                if (exists)
                                    continue;
                                dstbPath = OEMLayouts.OEMShortcut.SimplyRedirectUrl(dstbPath);
                                dstbArgs = OEMLayouts.OEMShortcut.SimplyRedirectUrl(dstbArgs);
                                if (usedDuplicates.ContainsKey(dstbName))
                                {
                                    // A third "Foo" raises the count to 3 and becomes "Foo [3]".
                                    usedDuplicates[dstbName] += 1;
                                    dstbName = dstbName + " [" + usedDuplicates[dstbName].ToString() + "]";
                                }
                                else
                                    usedDuplicates[dstbName] = 1;
                            }

                            if (outputNamesAndGuids)
                            {
                                // Fields follow the header order. The GUID is generated fresh on
                                // each run, not taken from the definition, and only the image's
                                // file name is kept.
                                if (foundLinksInfo.ContainsKey(dstbName))
                                {
                                    continue;
                                }
                                List<string> curInfo = new List<string>();
                                curInfo.Add(dstbName);
                                curInfo.Add(Guid.NewGuid().ToString());
                                curInfo.Add(dstbPath);
                                curInfo.Add(dstbArgs);
                                if (dstbImage == "")
                                    curInfo.Add("");
                                else
                                {
                                    try
                                    {
                                        curInfo.Add((new FileInfo(dstbImage)).Name);
                                    }
                                    catch
                                    {
                                        curInfo.Add(dstbImage);
                                    }
                                }
                                curInfo.Add(dstbToolTip);
                                foundLinksInfo[dstbName] = curInfo;
                            }

                            //create the icon
                            string xmlShortcutPath = Shell.Links.ShellLinks.GetDesktopLinkPath(dstbName);
                            // The GUID is recorded against the link path in every mode, before the
                            // Normal-mode skips, even if no link is written.
                            if (dstb.GUID != "")
                                Settings.OEMIconGuid_Set(xmlShortcutPath, dstb.GUID);

                            // In Normal mode the link is skipped when a desktop link has the same
                            // normalized target and arguments, or the same name compared
                            // case-insensitively.
                            if (Mode == LoadDefaultIconXmlBehavior.Normal)
                            {
                                //skip already existing
                                try
                                {
                                    string compTgt = dstbPath;
                                    string compArgs = dstbArgs;
                                    if (compTgt.ToLower().Contains(@"wizlink") && compArgs.ToLower().Contains(@"://"))
                                    {
                                        compTgt = compArgs;
                                        compArgs = "";
                                    }
                                    string compString = OEMLayouts.OEMShortcut.SimplyRedirectUrl(Environment.ExpandEnvironmentVariables(compTgt)).ToLower().Replace(" ", "").Replace(@"""", "") + OEMLayouts.OEMShortcut.SimplyRedirectUrl(Environment.ExpandEnvironmentVariables(compArgs)).ToLower().Replace(" ", "").Replace(@"""", "");
                                    if (publicDesktop_LinkPathsArgs.Contains(compString))
                                    {
                                        System.Diagnostics.Trace.WriteLine("Skipping CreateIconFromXML file " + fAdvisorXml.FullName + " because link already exists on desktop with same path/args. (" + compString + ")");
                                        continue;
                                    }

                                    if (publicDesktop_LinkNames.Contains(dstbName.ToLower()))
                                    {
                                        System.Diagnostics.Trace.WriteLine("Skipping CreateIconFromXML file " + fAdvisorXml.FullName + " because link already exists on desktop with same name. (" + dstbName + ")");
                                        continue;
                                    }
                                }
                                catch (Exception err)
                                {
                                    // If the check itself fails, the link is created anyway.
                                    System.Diagnostics.Trace.WriteLine("ERROR while trying to determine if this link had already existed on desktop. " + err.Message + err.StackTrace);
                                }
                            }

                            try
                            {
                                // The listing mode never writes links; the other modes reach here
                                // only after their own filters.
                                if (!outputNamesAndGuids)
                                {
                                    createdSomeIcons = true;
                                    Shell.Links.ShellLinks.DumpLink(xmlShortcutPath, dstbPath, dstbArgs, dstbImage, dstbToolTip);
                                    System.Diagnostics.Trace.WriteLine("CreateIconFromXML - **Icon Created at: " + xmlShortcutPath);
                                }
                            }
                            catch (Exception err)
                            {
                                System.Diagnostics.Trace.WriteLine("Problem CreateIconFromXML file " + fAdvisorXml.FullName + " " + err.Message);
                            }
                        }
                        catch (Exception err)
                        {
                            System.Diagnostics.Trace.WriteLine("Problem processing xml file " + err.Message + " " + err.StackTrace);
                        }
                    }
                }
                catch (Exception err)
                {
                    System.Diagnostics.Trace.WriteLine("Problem enumerating directory: " + advisorXmlHierarchyDir + " " + err.Message);
                }
                System.Diagnostics.Trace.WriteLine("----------------");
            }

            if (outputNamesAndGuids)
            {
                string outFileName = Path.Combine(desktopDir, "AllAdvisorXmls.csv");
                List<string> outputLines = new List<string>();

                Dictionary<string, List<string>> foundLinksInfoSorted = new Dictionary<string, List<string>>();
                // A selection sort: each pass scans all remaining keys, moves the one ordering
                // first under string.CompareTo into the new dictionary and removes it.
                while (foundLinksInfo.Keys.Count > 0)
                {
                    string smallestKey = "";
                    foreach (KeyValuePair<string, List<string>> kvp in foundLinksInfo)
                    {
                        if (smallestKey == "")
                            smallestKey = kvp.Key;
                        else if (smallestKey.CompareTo(kvp.Key) > 0)
                            smallestKey = kvp.Key;
                    }
                    foundLinksInfoSorted[smallestKey] = foundLinksInfo[smallestKey];
                    foundLinksInfo.Remove(smallestKey);
                }


                // Each field is wrapped in quotes with inner quotes doubled and joined by tabs, so
                // `Say "hi"` becomes `"Say ""hi"""`. The file is written as UTF-16 even though it
                // is named .csv.
                outputLines.Add("Name\tGuid\tPath\tArguments\tIcon\tTooltip");
                foreach (KeyValuePair<string, List<string>> kvp in foundLinksInfoSorted)
                {
                    string outputLine = "";
                    foreach (string curInfo in kvp.Value)
                    {
                        if (outputLine != "") outputLine += "\t";
                        outputLine += @"""";
                        outputLine += curInfo.Replace(@"""", @"""""");
                        outputLine += @"""";
                    }
                    outputLines.Add(outputLine);
                }

                try
                {
                    File.WriteAllLines(outFileName, outputLines.ToArray(), Encoding.Unicode);
                }
                catch (Exception err)
                {
                    // Unlike other failures here, this one is shown to the user in a message box
                    // rather than only traced.
                    System.Windows.Forms.MessageBox.Show("Problem outputting file: " + err.Message);
                }
            }


            // The layout file is written only in OutputLayoutXml; DumpAll collects it but does not
            // save it.
            if (outputLayoutXml && !dumpAll)
            {
                try
                {
                    ObjectSerializer.Serialize(GeneratedLayout, Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), @"AllAdvisorXmlsLayout.xml"));
                }
                catch (Exception err)
                {
                    System.Diagnostics.Trace.WriteLine("ERROR WRITING OUT AUTOGEN LAYOUT XML FILE: " + err.Message);
                }
            }

            return createdSomeIcons;
        }
    }
}
