/*
 * Loads the items of the "CompetitionState" group through the inherited GetXmlList whenever an
 * instance is constructed. The three ID_ constants are identifiers that callers can match against,
 * and this class never reads them itself. A loading failure propagates out of the constructor.
 */
using System;
using System.Xml;

namespace MiteVio.DRADEBEX.UtilityEfml.Common.Xml
{
    /// <summary>
    /// コンスタント　 → テーブル名(CONST)
    /// コードグループ → CMPSTATE
    /// </summary>
    /// <remarks>
    /// 《機能概要》
    /// ・進出コメントと関連が深いコンスタントをXMLから取得する
    /// ※以下のﾃｰﾌﾞﾙがそれに該当する
    /// 　　①コンスタント
    /// </remarks>
    internal class CompetitionState : XmlGroup
    {
        #region アイテム定義（マスター項目と同様）
        /// <summary>グループタイトル</summary>
        private const string GroupTitle = "CompetitionState";

        /// <summary>未開催</summary>
        internal const string ID_NotOpen = "NotOpen";

        /// <summary>開催済</summary>
        internal const string ID_Opened = "Opened";

        /// <summary>既に終了</summary>
        internal const string ID_AlreadyClosed = "AlreadyClosed";
        #endregion


        /// <summary>
        /// Default ｺﾝｽﾄﾗｸﾀ
        /// </summary>
        internal CompetitionState()
        {
            try
            {
                // このｸﾞﾙｰﾌﾟで使用されているXMLのﾌｧｲﾙ名、ﾊﾟｽ名は、このｸﾗｽのﾌﾟﾛﾊﾟﾃｨの「FILEPATH」にて
                // ｾｯﾄされるXMLｸﾗｽにて用意される。そのため、ここでは本ｸﾗｽが使用するファイル名のみを
                // 明示的に指定する
                GetXmlList(GroupTitle);
            }
            catch (Exception e)
            {

                // Since the exception is thrown again, a caller never receives a CompetitionState
                // whose group failed to load.
                throw (e);

            }
        }
    }
}
