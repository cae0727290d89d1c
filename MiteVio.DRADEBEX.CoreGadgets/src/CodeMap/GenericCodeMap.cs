/*
 * Loads the code table from XML and answers lookups by group ID, value ID or integer code. The
 * first call to GroupOf loads FixedConfiguration.xml from the configuration path through Import,
 * and later calls use the cached dictionary. Import can also be called directly to add or replace
 * groups. Each group keeps its values in document order and picks the value subtype from its group
 * ID, so the typed maps can cast what they get back. ID lookups throw when nothing matches, and
 * code lookups return null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace MiteVio.DRADEBEX.CoreGadgets.CodeMap
{
    /// <summary>
    /// コード表 (Configurations\FixedConfiguration.xml の CodeMap)。
    /// グループごとに、ID・コード・名称の組を持つ。
    /// </summary>
    public static class GenericCodeMap
    {
        /// <summary>
        /// This stays null until the first load or Import, and it is only ever replaced as a whole.
        /// </summary>
        private static Dictionary<string, GenericCodeGroup> groups;

        public static GenericCodeGroup GroupOf(string groupId)
        {
            GenericCodeGroup group;
            if (!Groups.TryGetValue(groupId, out group))
            {
                throw new KeyNotFoundException("コードグループ " + groupId + " がありません");
            }
            return group;
        }

        /// <summary>
        /// CodeMap 要素からコード表を読み込む (同じIDのグループは置き換える)
        /// </summary>
        public static void Import(XmlNode codeMap)
        {
            // The new dictionary starts as a copy of the current one, so groups that are absent
            // from this XML are kept. It is stored only after every group is built, so a failure
            // partway through leaves the old table in place.
            Dictionary<string, GenericCodeGroup> imported = groups == null
                ? new Dictionary<string, GenericCodeGroup>() : new Dictionary<string, GenericCodeGroup>(groups);
            foreach (XmlNode node in codeMap.SelectNodes("Group"))
            {
                GenericCodeGroup group = new GenericCodeGroup(node.Attributes["Id"].Value);
                foreach (XmlNode value in node.SelectNodes("Value"))
                {
                    group.Add(value);
                }
                // A group with the same Id replaces the earlier one, whether that one came from
                // this XML or a previous Import.
                imported[group.Id] = group;
            }
            groups = imported;
        }

        private static Dictionary<string, GenericCodeGroup> Groups
        {
            get
            {
                // The file is loaded lazily. If loading throws, groups stays null and the next
                // access tries again.
                if (groups == null)
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(Path.Combine(PrimaryGears.ConfigurationsPath, "FixedConfiguration.xml"));
                    Import(doc.DocumentElement.SelectSingleNode("CodeMap"));
                }
                return groups;
            }
        }
    }

    public class GenericCodeGroup : IEnumerable<GenericCodeValue>
    {
        private readonly List<GenericCodeValue> values = new List<GenericCodeValue>();

        internal GenericCodeGroup(string id)
        {
            this.Id = id;
        }

        public string Id { get; private set; }

        public GenericCodeValue this[string id]
        {
            get { return this.GetValue(id); }
        }

        /// <summary>
        /// コードの値 (なければ null)
        /// </summary>
        public GenericCodeValue this[int code]
        {
            get { return this.GetValueOfCode(code); }
        }

        public GenericCodeValue GetValue(string id)
        {
            // The first value with this ID is returned; with duplicate IDs, the later ones are
            // never found.
            GenericCodeValue value = this.values.Find(v => v.Id == id);
            if (value == null)
            {
                throw new KeyNotFoundException("コード " + this.Id + "." + id + " がありません");
            }
            return value;
        }

        /// <summary>
        /// コードがこのグループにあるか
        /// </summary>
        public bool IsDefined(int code)
        {
            return this.values.Exists(v => v.Code == code);
        }

        public GenericCodeValue GetValueOfCode(int code)
        {
            // Returns null when no value has the code; for duplicate codes, the first match wins.
            return this.values.Find(v => v.Code == code);
        }

        internal void Add(XmlNode node)
        {
            // The subtype is chosen by group ID so the casts in AthleticEventMap and EventPlaceMap
            // succeed; all other groups use the base type.
            this.values.Add(this.Id == AthleticEventMap.GroupId ? new AthleticEventValue(node)
                : this.Id == EventPlaceMap.GroupId ? new EventPlaceValue(node) : new GenericCodeValue(node));
        }

        public IEnumerator<GenericCodeValue> GetEnumerator()
        {
            return this.values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    public class GenericCodeValue
    {
        internal GenericCodeValue(XmlNode node)
        {
            this.Id = node.Attributes["Id"].Value;
            // Id and Code are required, and Code must parse as an integer; Title defaults to
            // empty.
            this.Code = int.Parse(node.Attributes["Code"].Value);
            this.Title = node.Attributes["Title"] == null ? string.Empty : node.Attributes["Title"].Value;
            // The node is kept so that OptionalValueOf can read attributes not copied into
            // properties.
            this.node = node;
        }

        private readonly XmlNode node;

        public string Id { get; private set; }

        public int Code { get; private set; }

        public string Title { get; private set; }

        /// <summary>
        /// 値の追加の属性 (例: RoundCode の TitleKana)。なければ null。
        /// </summary>
        public string OptionalValueOf(string name)
        {
            XmlAttribute attribute = this.node.Attributes[name];
            return attribute == null ? null : attribute.Value;
        }

        public override string ToString()
        {
            // Returns Title, so a value without a Title attribute prints as an empty string.
            return this.Title;
        }
    }
}
