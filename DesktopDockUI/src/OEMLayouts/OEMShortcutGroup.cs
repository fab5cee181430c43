/*
 * Names a group of shortcuts, serialized as a Shortcuts element with one Shortcut child per entry,
 * the same shape fences use for theirs.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DesktopDockUI.OEMLayouts
{
    [Serializable]
    public class OEMShortcutGroup
    {
        private string _Name = "";
        private List<OEMShortcut> _Shortcuts = new List<OEMShortcut>();

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        [XmlArray("Shortcuts"), XmlArrayItem("Shortcut", typeof(OEMShortcut))]
        public List<OEMShortcut> Shortcuts
        {
            get { return _Shortcuts; }
            set { _Shortcuts = value; }
        }
    }
}
