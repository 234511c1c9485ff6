// Stand-in for the Outlook Redemption library, which cannot be had here: an item is an <item> element whose attributes are its properties.
using System;
using System.Globalization;
using System.Text;
using System.Xml;

namespace Redemption
{
    /// <summary>
    /// An item: &lt;item class="IPM.Note" Subject=".." ... /&gt;. The message class is the "class"
    /// attribute (IPM.Note when missing); every other property is the attribute of its name.
    /// </summary>
    public class RDOMail
    {
        internal readonly RDOPstStore Store;
        internal readonly XmlElement Element;

        internal RDOMail(RDOPstStore store, XmlElement element)
        {
            Store = store;
            Element = element;
        }

        /// <summary>Wraps an item element in the class its message class names.</summary>
        internal static RDOMail Wrap(RDOPstStore store, XmlElement element)
        {
            string messageClass = ClassOf(element);
            if (StartsWith(messageClass, "IPM.Contact")) return new RDOContactItem(store, element);
            if (StartsWith(messageClass, "IPM.Appointment")) return new RDOAppointmentItem(store, element);
            if (StartsWith(messageClass, "IPM.Activity")) return new RDOJournalItem(store, element);
            if (StartsWith(messageClass, "IPM.StickyNote")) return new RDONoteItem(store, element);
            if (string.Equals(messageClass, "IPM.Task", StringComparison.OrdinalIgnoreCase)
                || StartsWith(messageClass, "IPM.Task."))
                return new RDOTaskItem(store, element);
            return new RDOMail(store, element);
        }

        public string MessageClass => ClassOf(Element);
        public string Subject => Get("Subject");
        public string SenderName => Get("SenderName");
        public string SenderEmailAddress => Get("SenderEmailAddress");

        /// <summary>From yyyy-MM-ddTHH:mm:ss; DateTime.MinValue when missing or unreadable.</summary>
        public DateTime ReceivedTime => GetDate("ReceivedTime");

        /// <summary>Bytes of the item's XML as stored.</summary>
        public int Size => Encoding.UTF8.GetByteCount(Element.OuterXml);

        public RDOFolder Parent => new RDOFolder2(Store, (XmlElement)Element.ParentNode);

        /// <summary>Copies the item into DestFolder and returns the copy.</summary>
        public RDOMail CopyTo(object DestFolder)
        {
            RDOFolder dest = (RDOFolder)DestFolder;
            XmlElement copy = (XmlElement)dest.Store.Document.ImportNode(Element, true);
            RDOItems.Insert(dest, copy);
            return Wrap(dest.Store, copy);
        }

        /// <summary>Writes the item alone to a file as a small XML document, whatever the Type.</summary>
        public void SaveAs(string Path, object Type)
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.ImportNode(Element, true));
            doc.Save(Path);
        }

        /// <summary>Reads a file written by SaveAs: its properties, message class included, replace this item's.</summary>
        public void Import(string Path, object Type)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Path);
            if (doc.DocumentElement == null || doc.DocumentElement.Name != "item")
                throw new Exception("The file " + Path + " is not an item file.");
            Element.RemoveAllAttributes();
            foreach (XmlAttribute attribute in doc.DocumentElement.Attributes)
                Element.SetAttribute(attribute.Name, attribute.Value);
            Store.Write();
        }

        public void Save() => Store.Write();

        /// <summary>A property's text; empty when the item does not have it.</summary>
        internal string Get(string property) => property == "MessageClass" ? MessageClass : Element.GetAttribute(property);

        internal DateTime GetDate(string property)
        {
            DateTime value;
            return TryParseDate(Get(property), out value) ? value : DateTime.MinValue;
        }

        internal int GetInt(string property)
        {
            int value;
            return int.TryParse(Get(property), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        internal static bool TryParseDate(string text, out DateTime value) =>
            DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out value);

        private static string ClassOf(XmlElement element)
        {
            string messageClass = element.GetAttribute("class");
            return messageClass.Length > 0 ? messageClass : "IPM.Note";
        }

        private static bool StartsWith(string text, string prefix) =>
            text.StartsWith(prefix, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>A contact (IPM.Contact).</summary>
    public class RDOContactItem : RDOMail
    {
        internal RDOContactItem(RDOPstStore store, XmlElement element) : base(store, element) { }

        public string FirstName => Get("FirstName");
        public string MiddleName => Get("MiddleName");
        public string LastName => Get("LastName");
        public string Email1Address => Get("Email1Address");
    }

    /// <summary>A calendar item (IPM.Appointment).</summary>
    public class RDOAppointmentItem : RDOMail
    {
        internal RDOAppointmentItem(RDOPstStore store, XmlElement element) : base(store, element) { }

        public DateTime Start => GetDate("Start");
        public string Location => Get("Location");
    }

    /// <summary>A journal entry (IPM.Activity).</summary>
    public class RDOJournalItem : RDOMail
    {
        internal RDOJournalItem(RDOPstStore store, XmlElement element) : base(store, element) { }

        public string Type => Get("Type");
        public DateTime Start => GetDate("Start");
        public int Duration => GetInt("Duration");
    }

    /// <summary>A note (IPM.StickyNote).</summary>
    public class RDONoteItem : RDOMail
    {
        internal RDONoteItem(RDOPstStore store, XmlElement element) : base(store, element) { }
    }

    /// <summary>A task (IPM.Task).</summary>
    public class RDOTaskItem : RDOMail
    {
        internal RDOTaskItem(RDOPstStore store, XmlElement element) : base(store, element) { }

        public int Status => GetInt("Status");
        public DateTime DueDate => GetDate("DueDate");
        public int PercentComplete => GetInt("PercentComplete");
        public string Categories => Get("Categories");
    }
}
