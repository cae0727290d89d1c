/*
 * Looks up competition places in the EventPlaces group by a code held as a string.
 */
using System.Xml;

namespace MiteVio.DRADEBEX.CoreGadgets.CodeMap
{
    /// <summary>
    /// 競技場所 (コード表の EventPlaces グループ)
    /// </summary>
    public static class EventPlaceMap
    {
        internal const string GroupId = "EventPlaces";

        /// <summary>
        /// コード (文字列) の場所。なければ null。
        /// </summary>
        public static EventPlaceValue GetValueOfCode(string code)
        {
            int value;
            // A non-integer string, or an integer with no entry, gives null; e.g. "abc" fails
            // TryParse and returns null without loading the table.
            return int.TryParse(code, out value) ? (EventPlaceValue)GenericCodeMap.GroupOf(GroupId).GetValueOfCode(value) : null;
        }
    }

    public class EventPlaceValue : GenericCodeValue
    {
        internal EventPlaceValue(XmlNode node)
            : base(node)
        {
        }
    }
}
