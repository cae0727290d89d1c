/*
 * Loads the item list of the "AdvancingType" group through the inherited GetXmlList each time an
 * instance is built, so every new object reads the group again. The five ID_ constants are plain
 * string identifiers that callers can compare with item IDs, but nothing in this class reads them.
 * A failure while loading escapes the constructor.
 */
using System;
using System.Xml;

namespace MiteVio.DRADEBEX.UtilityEfml.Common.Xml
{
    /// <summary>
    /// 進出コメントと関連が深いコンスタントをXMLから取得する
    /// </summary>
    internal class AdvancingType : XmlGroup
    {
        #region アイテム定義（マスター項目と同様）
        /// <summary>グループタイトル</summary>
        private const string GroupTitle = "AdvancingType";

        /// <summary>競技順</summary>
        internal const string ID_RankedByOrder = "RankedByOrder";

        /// <summary>記録順</summary>
        internal const string ID_RankedByRecord = "RankedByRecord";

        /// <summary>優先選考</summary>
        internal const string ID_Salvage = "Salvage";

        /// <summary>審判員団選考</summary>
        internal const string ID_JuryOfAppeal = "JuryOfAppeal";

        /// <summary>抽選</summary>
        internal const string ID_QualifiedDraw = "QualifiedDraw";
        #endregion アイテム定義（マスター項目と同様）


        /// <summary>
        /// Default ｺﾝｽﾄﾗｸﾀ
        /// </summary>
        internal AdvancingType()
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
              
                // Because the exception is thrown again, a missing or unreadable group makes
                // construction itself fail, and no AdvancingType reaches the caller.
                throw (e);

            }
        }
    }
}
