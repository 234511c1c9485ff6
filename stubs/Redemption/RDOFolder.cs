// Stand-in for the Outlook Redemption library, which cannot be had here: a folder is a <folder> element.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace Redemption
{
    /// <summary>
    /// A folder: a &lt;folder name=".." type=".."&gt; element, or the &lt;store&gt; element for the
    /// top folder. Every folder object is an RDOFolder2.
    /// </summary>
    public class RDOFolder
    {
        private static readonly string[] MessageClasses =
            { "IPM.Note", "IPM.Appointment", "IPM.Contact", "IPM.Task", "IPM.Activity", "IPM.StickyNote" };

        internal readonly RDOPstStore Store;
        internal readonly XmlElement Element;

        internal RDOFolder(RDOPstStore store, XmlElement element)
        {
            Store = store;
            Element = element;
        }

        private bool IsTop => Element == Store.Document.DocumentElement;

        public string Name => IsTop ? Store.Name : Element.GetAttribute("name");

        /// <summary>0 mail, 1 appointment, 2 contact, 3 task, 4 journal, 5 note.</summary>
        public int DefaultItemType
        {
            get
            {
                int type;
                return int.TryParse(Element.GetAttribute("type"), out type) ? type : 0;
            }
        }

        public string DefaultMessageClass => MessageClassOf(DefaultItemType);

        /// <summary>Unique among folders: the store file and the folder path.</summary>
        public string EntryID => Store.FilePath + "|" + ((RDOFolder2)this).FolderPath;

        /// <summary>The folder holding this one; null for the top folder.</summary>
        public RDOFolder Parent => IsTop ? null : new RDOFolder2(Store, (XmlElement)Element.ParentNode);

        public RDOFolders Folders => new RDOFolders(this);

        public RDOItems Items => new RDOItems(this);

        /// <summary>Copies this folder, with its items and subfolders, under DestFolder.</summary>
        public RDOFolder CopyTo(object DestFolder)
        {
            RDOFolder dest = (RDOFolder)DestFolder;
            if (IsTop)
                throw new InvalidOperationException("The top folder of a store cannot be copied.");
            dest.Folders.CheckFreeName(Name);
            XmlElement copy = (XmlElement)dest.Store.Document.ImportNode(Element, true);
            dest.Element.AppendChild(copy);
            dest.Store.Write();
            return new RDOFolder2(dest.Store, copy);
        }

        public void Save() => Store.Write();

        /// <summary>The child elements of this folder with the given name ("folder" or "item").</summary>
        internal List<XmlElement> Children(string name)
        {
            List<XmlElement> list = new List<XmlElement>();
            foreach (XmlNode node in Element.ChildNodes)
                if (node is XmlElement && node.Name == name)
                    list.Add((XmlElement)node);
            return list;
        }

        internal static string MessageClassOf(int itemType)
        {
            return itemType >= 0 && itemType < MessageClasses.Length ? MessageClasses[itemType] : "IPM.Note";
        }

        /// <summary>Compares a name with a path segment, ignoring case; the segment may carry %5C, %2F or %25.</summary>
        internal static bool NameMatches(string name, string segment)
        {
            string decoded = segment.Replace("%5C", "\\").Replace("%2F", "/").Replace("%25", "%");
            return string.Equals(name, segment, StringComparison.OrdinalIgnoreCase)
                || string.Equals(name, decoded, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Encodes a name for a folder path: % as %25, / as %2F, \ as %5C.</summary>
        internal static string Encode(string name) => name.Replace("%", "%25").Replace("/", "%2F").Replace("\\", "%5C");
    }

    /// <summary>A folder with its path.</summary>
    public class RDOFolder2 : RDOFolder
    {
        internal RDOFolder2(RDOPstStore store, XmlElement element) : base(store, element) { }

        /// <summary>\\Store\Folder\Sub, each name encoded (% as %25, / as %2F, \ as %5C).</summary>
        public string FolderPath
        {
            get
            {
                RDOFolder2 parent = (RDOFolder2)Parent;
                return (parent == null ? @"\" : parent.FolderPath) + @"\" + Encode(Name);
            }
        }
    }

    /// <summary>The subfolders of a folder; indexes run from 1 to Count.</summary>
    public class RDOFolders : IEnumerable<RDOFolder2>
    {
        private readonly RDOFolder owner;

        internal RDOFolders(RDOFolder owner) => this.owner = owner;

        public int Count => owner.Children("folder").Count;

        public RDOFolder this[int index] => new RDOFolder2(owner.Store, owner.Children("folder")[index - 1]);

        /// <summary>
        /// Adds a subfolder. Type is an rdoDefaultFolders value; when absent, the new folder takes
        /// this folder's item type.
        /// </summary>
        public RDOFolder Add(string Name, object Type = null)
        {
            if (string.IsNullOrEmpty(Name))
                throw new ArgumentException("A folder needs a name.", "Name");
            CheckFreeName(Name);
            XmlElement folder = owner.Store.Document.CreateElement("folder");
            folder.SetAttribute("name", Name);
            folder.SetAttribute("type", (Type == null ? owner.DefaultItemType : ItemTypeOf(Type)).ToString());
            owner.Element.AppendChild(folder);
            owner.Store.Write();
            return new RDOFolder2(owner.Store, folder);
        }

        public IEnumerator<RDOFolder2> GetEnumerator()
        {
            foreach (XmlElement element in owner.Children("folder"))
                yield return new RDOFolder2(owner.Store, element);
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>The subfolder whose name matches a path segment, or null.</summary>
        internal RDOFolder Find(string segment)
        {
            foreach (RDOFolder2 folder in this)
                if (RDOFolder.NameMatches(folder.Name, segment))
                    return folder;
            return null;
        }

        internal void CheckFreeName(string name)
        {
            foreach (RDOFolder2 folder in this)
                if (string.Equals(folder.Name, name, StringComparison.OrdinalIgnoreCase))
                    throw new Exception("Error in IMAPIFolder.CreateFolder: MAPI_E_COLLISION");
        }

        private static int ItemTypeOf(object type)
        {
            switch ((rdoDefaultFolders)Convert.ToInt32(type))
            {
                case rdoDefaultFolders.olFolderCalendar: return 1;
                case rdoDefaultFolders.olFolderContacts: return 2;
                case rdoDefaultFolders.olFolderTasks: return 3;
                case rdoDefaultFolders.olFolderJournal: return 4;
                case rdoDefaultFolders.olFolderNotes: return 5;
                default: return 0;
            }
        }
    }
}
