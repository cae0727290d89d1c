/*
 * Gives typed access to the AthleticEvents group of the code table. Lookups go through
 * GenericCodeMap, whose group Add builds AthleticEventValue objects for this group ID, which is
 * what lets the casts here succeed. Each value keeps its category ID and a comma-separated list of
 * recording unit codes, and resolves both against other groups on each access.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace MiteVio.DRADEBEX.CoreGadgets.CodeMap
{
    /// <summary>
    /// 種目区分 (コード表の AthleticEvents グループ)
    /// </summary>
    public static class AthleticEventMap
    {
        internal const string GroupId = "AthleticEvents";

        public static AthleticEventValue GetValue(string id)
        {
            // An ID that is not in the group throws KeyNotFoundException from the group lookup.
            return (AthleticEventValue)GenericCodeMap.GroupOf(GroupId).GetValue(id);
        }

        public static AthleticEventValue GetValue(int code)
        {
            GenericCodeValue value = GenericCodeMap.GroupOf(GroupId).GetValueOfCode(code);
            // GetValueOfCode gives null for an unknown code, so this turns that null into an
            // exception naming the code.
            if (value == null)
            {
                throw new KeyNotFoundException("種目区分 " + code + " がありません");
            }
            return (AthleticEventValue)value;
        }

        public static AthleticEventValue[] GetValuesOfCategory(string categoryId)
        {
            List<AthleticEventValue> values = new List<AthleticEventValue>();
            // The whole group is scanned in file order, so matches keep that order; no match gives
            // an empty array.
            foreach (AthleticEventValue value in GenericCodeMap.GroupOf(GroupId))
            {
                if (value.Category.Id == categoryId)
                {
                    values.Add(value);
                }
            }
            return values.ToArray();
        }
    }

    /// <summary>
    /// 種目区分: 分類 (EventCategories) と、使える記録区分 (RecordingUnits) を持つ
    /// </summary>
    public class AthleticEventValue : GenericCodeValue
    {
        private readonly string categoryId;
        private readonly string recordingUnitCodes;

        internal AthleticEventValue(XmlNode node)
            : base(node)
        {
            this.categoryId = node.Attributes["Category"].Value;
            // Category is required, while RecordingUnits is optional and defaults to empty.
            this.recordingUnitCodes = node.Attributes["RecordingUnits"] == null ? string.Empty : node.Attributes["RecordingUnits"].Value;
        }

        public GenericCodeValue Category
        {
            get { return GenericCodeMap.GroupOf("EventCategories").GetValue(this.categoryId); }
        }

        public GenericCodeValue[] RecordingUnits
        {
            get
            {
                List<GenericCodeValue> units = new List<GenericCodeValue>();
                // Empty parts are dropped, so "1,,3" gives two units and an absent attribute gives
                // an empty array; each part must parse as an integer.
                foreach (string code in this.recordingUnitCodes.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    units.Add(GenericCodeMap.GroupOf("RecordingUnits").GetValueOfCode(int.Parse(code)));
                }
                return units.ToArray();
            }
        }
    }
}
