/*
 * Reads the list stored under the section name "GroupingState" through GetXmlList as soon as an
 * instance is built, and publishes six string ids for callers.
 */
using System;

namespace MiteVio.DRADEBEX.UtilityEfml.Common.Xml
{
    class GroupingState : XmlGroup
    {
        #region グループ名タイトル
        //セクションタイトル
        private const string GroupTitle = "GroupingState";
        #endregion
        #region id
        internal const string ID_Default        = "Default";
        internal const string ID_NotYet         = "NotYet";
        internal const string ID_Completed      = "Completed";
        internal const string ID_CompletedAll   = "CompletedAll";
        internal const string ID_NowModifing    = "NowModifing";
        internal const string ID_Advance        = "Advance";
        #endregion

        /// <summary>
        /// 状態値クラスを新規作成します。
        /// </summary>
        internal GroupingState()
        {
            try
            {
                // Each new instance reads the section again, and any failure reaches the caller.
                this.GetXmlList(GroupTitle);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
