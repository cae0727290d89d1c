/*
 * Loads the RollCallState group through XmlGroup.GetXmlList when constructed, and exposes the ids
 * of the roll-call states as constants.
 */
using System;
using System.Xml;

namespace MiteVio.DRADEBEX.UtilityEfml.Common.Xml
{
    /// <summary>XMLの［RollCallState］ノードを操作するクラスを提供します。</summary>
    internal class RollCallState : XmlGroup
    {
        /* 定数 */
        const string GroupTitle = "RollCallState";

        /// <summary>
        /// Ids of the roll-call states held in the loaded group.
        /// </summary>
        internal const string ID_Default = "Default";
        internal const string ID_Completed = "Completed";
        internal const string ID_CompletedAll = "CompletedAll";
        internal const string ID_Incomplete = "Incomplete";
        internal const string ID_NowModifing = "NowModifing";

        /* コンストラクタ */
        internal RollCallState()
        {
            try {
                GetXmlList(GroupTitle);
            } catch (Exception e) {
                throw e;
            }
        }
    }
}
