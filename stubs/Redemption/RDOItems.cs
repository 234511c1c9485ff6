// Stand-in for the Outlook Redemption library, which cannot be had here: the items of a folder are its <item> elements.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml;

namespace Redemption
{
    /// <summary>The items of a folder; indexes run from 1 to Count.</summary>
    public class RDOItems : IEnumerable<RDOMail>
    {
        // One condition: [Property] op 'value', then "and" or the end of the filter.
        private static readonly Regex Condition = new Regex(
            @"\G\s*\[([^\]]*)\]\s*(>=|<=|=)\s*'((?:[^']|'')*)'\s*(and|$)", RegexOptions.IgnoreCase);

        private readonly RDOFolder owner;

        internal RDOItems(RDOFolder owner) => this.owner = owner;

        public int Count => owner.Children("item").Count;

        public RDOMail this[int index] => RDOMail.Wrap(owner.Store, owner.Children("item")[index - 1]);

        /// <summary>Makes a new item of the given item type (0 mail .. 5 note) in the folder.</summary>
        public RDOMail Add(object Type)
        {
            XmlElement item = owner.Store.Document.CreateElement("item");
            item.SetAttribute("class", RDOFolder.MessageClassOf(Type == null ? 0 : Convert.ToInt32(Type)));
            Insert(owner, item);
            return RDOMail.Wrap(owner.Store, item);
        }

        /// <summary>
        /// The first item matching a filter like [SenderEmailAddress] = 'a@b' and [ReceivedTime] &gt;= '2020-01-02 10:00:00',
        /// or null. Conditions are joined by "and"; operators are =, &gt;= and &lt;=; '' in a value is a quote.
        /// </summary>
        public RDOMail Find(string Filter)
        {
            List<string[]> conditions = ParseFilter(Filter ?? "");
            foreach (RDOMail item in this)
                if (conditions.TrueForAll(c => Matches(item, c[0], c[1], c[2])))
                    return item;
            return null;
        }

        public IEnumerator<RDOMail> GetEnumerator()
        {
            foreach (XmlElement element in owner.Children("item"))
                yield return RDOMail.Wrap(owner.Store, element);
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>Puts an item element into a folder, before its subfolders, and writes the file.</summary>
        internal static void Insert(RDOFolder folder, XmlElement item)
        {
            XmlNode firstFolder = folder.Element.SelectSingleNode("folder");
            if (firstFolder != null)
                folder.Element.InsertBefore(item, firstFolder);
            else
                folder.Element.AppendChild(item);
            folder.Store.Write();
        }

        /// <summary>Splits a filter into { property, operator, value } triples.</summary>
        private static List<string[]> ParseFilter(string filter)
        {
            List<string[]> conditions = new List<string[]>();
            for (int position = 0; ; )
            {
                Match match = Condition.Match(filter, position);
                if (!match.Success)
                    throw new ArgumentException("Cannot read the filter: " + filter);
                conditions.Add(new[] { match.Groups[1].Value.Trim(), match.Groups[2].Value, match.Groups[3].Value.Replace("''", "'") });
                position = match.Index + match.Length;
                if (match.Groups[4].Value.Length == 0)
                    return conditions;
            }
        }

        /// <summary>Dates compare as dates (an empty or unreadable date matches nothing), others as text ignoring case.</summary>
        private static bool Matches(RDOMail item, string property, string op, string value)
        {
            int comparison;
            if (property == "ReceivedTime" || property == "Start" || property == "DueDate")
            {
                DateTime wanted;
                if (!RDOMail.TryParseDate(value, out wanted))
                    return false;
                comparison = item.GetDate(property).CompareTo(wanted);
            }
            else
            {
                comparison = string.Compare(item.Get(property), value, StringComparison.OrdinalIgnoreCase);
            }
            return op == "=" ? comparison == 0 : op == ">=" ? comparison >= 0 : comparison <= 0;
        }
    }
}
