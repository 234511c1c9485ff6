// Stand-in for the Outlook Redemption library, which cannot be had here: stores are small XML files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Redemption
{
    /// <summary>A session: the set of stores opened through it.</summary>
    public class RDOSession
    {
        internal readonly List<RDOPstStore> OpenStores = new List<RDOPstStore>();

        public RDOSession() => Stores = new RDOStores(this);

        public bool LoggedOn { get; private set; }

        public RDOStores Stores { get; }

        /// <summary>The profile given to Logon; there are no Outlook profiles here, so it is only kept.</summary>
        internal object ProfileName { get; private set; }

        public void Logon(object ProfileName = null, object Password = null)
        {
            this.ProfileName = ProfileName;
            LoggedOn = true;
        }

        /// <summary>Closes every store of the session. Each change was written when made, so nothing is pending.</summary>
        public void Logoff()
        {
            foreach (RDOPstStore store in OpenStores.ToArray())
                store.Remove();
            LoggedOn = false;
        }

        /// <summary>Opens the store file at Path, or creates it when there is no file, and logs the session on.</summary>
        public RDOPstStore LogonPstStore(string Path, object Format = null, object DisplayName = null,
                                         object Password = null, object Encryption = null)
        {
            string fullPath = System.IO.Path.GetFullPath(Path);
            RDOPstStore store = OpenStores.Find(s => s.FilePath == fullPath);
            if (store == null)
            {
                store = RDOPstStore.Open(fullPath, DisplayName as string, Password as string);
                store.Session = this;
                OpenStores.Add(store);
            }
            LoggedOn = true;
            return store;
        }

        /// <summary>Finds a folder by a path such as \\Store\Folder\Sub in the stores open in this session.</summary>
        public RDOFolder GetFolderFromPath(string Path)
        {
            string path = Path ?? "";
            if (path.StartsWith(@"\\"))
            {
                string[] parts = path.Substring(2).Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length > 0)
                {
                    foreach (RDOPstStore store in OpenStores)
                    {
                        if (!RDOFolder.NameMatches(store.Name, parts[0]))
                            continue;
                        RDOFolder folder = store.IPMRootFolder;
                        for (int i = 1; i < parts.Length && folder != null; i++)
                            folder = folder.Folders.Find(parts[i]);
                        if (folder != null)
                            return folder;
                    }
                }
            }
            throw new Exception("Error in IMAPISession.OpenEntry: MAPI_E_NOT_FOUND: no folder " + path);
        }
    }

    /// <summary>The stores of a session.</summary>
    public class RDOStores
    {
        private readonly RDOSession session;

        internal RDOStores(RDOSession session) => this.session = session;

        /// <summary>Opens or creates the store file at Path and adds it to the session.</summary>
        public RDOPstStore AddPSTStore(string Path, object Format = null, object DisplayName = null) =>
            session.LogonPstStore(Path, Format, DisplayName);
    }

    /// <summary>
    /// A store: one XML file whose &lt;store&gt; element is the top folder. The document stays in
    /// memory and the whole file is rewritten after every change.
    /// </summary>
    public class RDOPstStore
    {
        internal readonly string FilePath;
        internal readonly XmlDocument Document;
        internal RDOSession Session;

        private RDOPstStore(string filePath, XmlDocument document)
        {
            FilePath = filePath;
            Document = document;
        }

        internal static RDOPstStore Open(string filePath, string displayName, string password)
        {
            XmlDocument doc = new XmlDocument();
            if (!File.Exists(filePath))
            {
                XmlElement root = doc.CreateElement("store");
                root.SetAttribute("name", string.IsNullOrEmpty(displayName)
                    ? Path.GetFileNameWithoutExtension(filePath) : displayName);
                if (!string.IsNullOrEmpty(password))
                    root.SetAttribute("password", password);
                doc.AppendChild(root);
                RDOPstStore created = new RDOPstStore(filePath, doc);
                created.Write();
                return created;
            }

            try
            {
                doc.Load(filePath);
            }
            catch (XmlException ex)
            {
                throw new Exception("The file " + filePath + " is not a store file (corrupt): " + ex.Message, ex);
            }
            if (doc.DocumentElement == null || doc.DocumentElement.Name != "store")
                throw new Exception("The file " + filePath + " is not a store file (corrupt).");

            string storePassword = doc.DocumentElement.GetAttribute("password");
            if (storePassword.Length > 0 && storePassword != password)
                throw new Exception("The password given for " + filePath + " is not correct.");
            return new RDOPstStore(filePath, doc);
        }

        /// <summary>The store's name: the name attribute, or the file name without extension.</summary>
        public string Name
        {
            get
            {
                string name = Document.DocumentElement.GetAttribute("name");
                return name.Length > 0 ? name : Path.GetFileNameWithoutExtension(FilePath);
            }
        }

        public RDOFolder IPMRootFolder => new RDOFolder2(this, Document.DocumentElement);

        public void Save() => Write();

        /// <summary>Takes the store out of its session; the file stays.</summary>
        public void Remove()
        {
            if (Session != null)
                Session.OpenStores.Remove(this);
            Session = null;
        }

        /// <summary>Rewrites the whole file from the document in memory.</summary>
        internal void Write() => Document.Save(FilePath);
    }
}
