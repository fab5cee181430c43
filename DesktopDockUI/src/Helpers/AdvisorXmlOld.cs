/*
 * Converts legacy .dstb icon definitions into the XML format read by
 * AdvisorXml.LoadOEMIconDefinition. PreProcessDSTBDirectory walks a folder tree and passes each
 * .dstb file to PreProcessDSTBFile. That method first rewrites the file in place to normalize
 * ampersands, remove a control character and fix the window tag. It then reads the result with
 * LoadDSTB through the nested Old classes. The first element is copied into an OEMIconDefinition
 * with a new GUID and saved beside the source with an .xml extension.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.Win32;

namespace DesktopDockUI.Helpers
{
    [Serializable]
    public class AdvisorXmlOld
    {
        /// <summary>
        /// Recurses through all subfolders. Any exception ends this level's walk silently, so files
        /// after the failure point in this folder and its subfolders go unconverted.
        /// </summary>
        public static void PreProcessDSTBDirectory(string DSTBDirectory)
        {
            try
            {
                if (!Directory.Exists(DSTBDirectory)) return;
                foreach (FileInfo file in new DirectoryInfo(DSTBDirectory).GetFiles("*.dstb"))
                    PreProcessDSTBFile(file.FullName);
                foreach (DirectoryInfo subDir in new DirectoryInfo(DSTBDirectory).GetDirectories())
                    PreProcessDSTBDirectory(subDir.FullName);
            }
            catch { }
        }

        public static void PreProcessDSTBFile(string DSTBFile)
        {
            if (!File.Exists(DSTBFile)) return;
            string[] lines = null;
            try
            {
                lines = System.IO.File.ReadAllLines(DSTBFile);
            }
            catch { }
            // Missing, unreadable or empty files are left untouched and produce no output.
            if (lines == null || lines.Length == 0) return;


            //--preprocess
            bool HappenedOnce = false;
            for (int i = 0; i < lines.Length; i++)
            {
                string MyLine = lines[i];
                // Un-escaping first and then escaping makes already-escaped and bare ampersands
                // both end up as a single &amp;. Note that other entities such as &lt; also become
                // &amp;lt;.
                lines[i] = lines[i].Replace(@"&amp;", "&");
                lines[i] = lines[i].Replace(@"&", "&amp;");
                lines[i] = lines[i].Replace("\u001F", ""); //invalid XML character

                // Any line containing the window element's opening or closing tag is replaced
                // whole with the exact element name UIRootOld maps, so the serializer finds it.
                if (lines[i].Contains("<DorreVan")) lines[i] = "  <DorreVan.MainFrame.Windows.DockViewWindow.User>";
                else if (lines[i].Contains("</DorreVan")) lines[i] = "  </DorreVan.MainFrame.Windows.DockViewWindow.User>";

                // Compares each line with its original, so the file is rewritten only when at
                // least one line changed.
                if (!HappenedOnce) HappenedOnce = MyLine != lines[i];
            }
            if (HappenedOnce)
            {
                try
                {
                    System.IO.File.WriteAllLines(DSTBFile, lines);
                }
                catch { }
            }
            //---endPreprocess

            ElementOld element = LoadDSTB(DSTBFile);

            if (element != null)
            {
                AdvisorXml.OEMIconDefinition dstb = new AdvisorXml.OEMIconDefinition();
                dstb.Name = element.Name;
                dstb.ToolTip = element.ToolTip;
                // Image references switch from .png to .ico, matching the icon lookup in
                // AdvisorRoutines.
                dstb.Image = element.Image.Replace(".png", ".ico").Replace(".PNG", ".ico").Replace(".Png", ".ico");
                dstb.Conditions = element.Conditions;
                dstb.ActionType = element.ActionType;
                dstb.ActionParams = element.ActionParams;
                // The GUID is stored uppercase and wrapped in braces, as in "{XXXXXXXX-XXXX-...}".
                dstb.GUID = "{" + Guid.NewGuid().ToString().ToUpper() + "}";

                // The extension swap only matches these three casings. With any other casing the
                // name is unchanged and nothing is written, which also keeps the source from being
                // overwritten.
                string newDstbFile = DSTBFile.Replace(".dstb", ".xml").Replace(".Dstb", ".xml").Replace(".DSTB", ".xml");
                if (newDstbFile != DSTBFile)
                {
                    try
                    {
                        ObjectSerializer.Serialize(dstb, newDstbFile);
                    }
                    catch (Exception err)
                    {
                        System.Diagnostics.Trace.WriteLine("Failed to write converted DSTB file: " + err.Message);
                    }
                }
            }
        }





        /// <summary>
        /// Returns the first Element of the window's list, or null when deserialization fails or
        /// the list is missing or empty.
        /// </summary>
        public static ElementOld LoadDSTB(string DSTBFile)
        {
            UIRootOld root = null;
            try
            {
                root = (UIRootOld)ObjectSerializer.Deserialize(typeof(UIRootOld), DSTBFile);
            }
            catch (Exception err)
            {
                System.Diagnostics.Trace.WriteLine("Error while reading dstb file: " + err.Message);
            }
            if (root == null || root.DorreVanDockViewWindow == null || root.DorreVanDockViewWindow.List == null) return null;
            if (root.DorreVanDockViewWindow.List.Count == 0) return null;
            return root.DorreVanDockViewWindow.List[0];
        }

        #region Inner Classes

        [System.Xml.Serialization.XmlRoot("UIRoot")]
        public class UIRootOld
        {
            private DorreVanDockViewWindowOld _DorreVanDockViewWindow;

            [System.Xml.Serialization.XmlElement("DorreVan.MainFrame.Windows.DockViewWindow.User")]
            public DorreVanDockViewWindowOld DorreVanDockViewWindow
            {
                get { return _DorreVanDockViewWindow; }
                set { _DorreVanDockViewWindow = value; }
            }
        }

        public class DorreVanDockViewWindowOld
        {
            private List<ElementOld> _List = new List<ElementOld>();

            /// <summary>
            /// Maps an "Elements" wrapper containing repeated "Element" children.
            /// </summary>
            [System.Xml.Serialization.XmlArray("Elements"), System.Xml.Serialization.XmlArrayItem("Element", typeof(AdvisorXmlOld.ElementOld))]
            public List<ElementOld> List
            {
                get { return _List; }
                set { _List = value; }
            }
        }

        public class ElementOld
        {
            private string _Name = "";
            private string _ToolTip = "";
            private string _Image = "";
            private string _ActionType = "";
            private string _ActionParams = "";

            private List<AdvisorXml.Condition> _Conditions = new List<AdvisorXml.Condition>();

            /// <summary>
            /// The legacy format stores the display name in a "Head" element.
            /// </summary>
            [System.Xml.Serialization.XmlElement("Head")]
            public string Name
            {
                get { return _Name; }
                set { _Name = value; }
            }


            [System.Xml.Serialization.XmlElement("ToolTip")]
            public string ToolTip
            {
                get { return _ToolTip; }
                set { _ToolTip = value; }
            }


            [System.Xml.Serialization.XmlElement("Image")]
            public string Image
            {
                get { return _Image; }
                set { _Image = value; }
            }


            [System.Xml.Serialization.XmlElement("ActionType")]
            public string ActionType
            {
                get { return _ActionType; }
                set { _ActionType = value; }
            }


            [System.Xml.Serialization.XmlElement("ActionParams")]
            public string ActionParams
            {
                get { return _ActionParams; }
                set { _ActionParams = value; }
            }




            /// <summary>
            /// Computed rather than serialized; it is true when there are no conditions and false
            /// as soon as one is not satisfied.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore()]
            public bool ConditionsSatisfied
            {
                get
                {
                    bool satisfied = true;
                    foreach (AdvisorXml.Condition c in _Conditions)
                    {
                        if (c.Satisified) continue;
                        satisfied = false;
                        break;
                    }
                    return satisfied;
                }
            }

            [System.Xml.Serialization.XmlElement("Condition")]
            public List<AdvisorXml.Condition> Conditions
            {
                get { return _Conditions; }
                set { _Conditions = value; }
            }
        }

        #endregion
    }
}
