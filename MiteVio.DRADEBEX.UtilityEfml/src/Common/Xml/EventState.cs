/*
 * Loads the code group titled EventState into the Id/Code/Title table and code-to-title hash kept
 * by XmlGroup. It also exposes Id strings as constants, so callers can pass a name such as
 * Completed to the inherited Id lookups instead of a literal.
 */
using System;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;

namespace MiteVio.DRADEBEX.UtilityEfml.Common.Xml
{
    #region 種目状態
    /// <summary>
    /// 種目状態
    /// </summary>
    class EventState : XmlGroup
    {
        /// <summary>
        /// Passed to GenericCodeMap.GroupOf through GetXmlList; changing it changes which entries
        /// fill this instance.
        /// </summary>
        private const string GroupTitle = @"EventState";

        #region 定数定義
        // ID
        /// <summary>
        /// 完了
        /// </summary>
        internal const string ID_Completed = @"Completed";
        /// <summary>
        /// 全要素完了
        /// </summary>
        internal const string ID_CompletedAll = @"CompletedAll";
        /// <summary>
        /// 未完
        /// </summary>
        internal const string ID_Incomplete = @"Incomplete";
        /// <summary>
        /// 審議中
        /// </summary>
        internal const string ID_UnderDiscussion = @"UnderDiscussion";
        internal const string ID_NowModifing = @"NowModifing";
        internal const string ID_Best8 = @"Best8";
        internal const string ID_Ordered = @"Ordered";

        #endregion
        /// <summary>
        /// The XmlGroup constructor runs first and creates the empty GroupTable and GroupHash, so
        /// GetXmlList can fill them here. Any failure during the load propagates out of the
        /// constructor.
        /// </summary>
        internal EventState()
        {
            try
            {
                //クラス変数セット
                base.GetXmlList(EventState.GroupTitle);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
    #endregion
}
