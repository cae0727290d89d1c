/*
 * Maps numeric attempt results to display titles taken from the "AttemptResult" XML group. The
 * constructor loads that group through the base XmlGroup. ConvParamVer turns the numeric result
 * into one of the ID constants, resolves its code with GetCode and its title with TitleSelect.
 * Conv instead passes the number straight to TitleSelect.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace MiteVio.DRADEBEX.UtilityEfml.Common.Xml
{
    /// <summary>
    /// 試技結果のXMLデータを取得する
    /// </summary>
    internal class AttemptResult : XmlGroup
    {
        #region 定数
        // グループ名
        private const string GroupTitle = "AttemptResult";
        // コード=0：未試技
        internal const string ID_NotYet = "NotYet";
        // コード=1：成功
        internal const string ID_Clear = "Clear";
        // コード=-1：失敗
        internal const string ID_Failure = "Failure";
        // コード=-2：パス
        internal const string ID_Pass = "Pass";
        // コード=-3：棄権
        internal const string ID_Abstention = "Abstention";
        #endregion

        #region コンストラクタ
        /// <summary>
        /// Loading the group here is needed before GetCode or TitleSelect can resolve anything.
        /// </summary>
        internal AttemptResult()
        {
            try
            {
                // XMLファイルから指定したパスのノードを取得する
                GetXmlList(GroupTitle);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 変換処理(ParamChange.cでのみ使用)
        /// <summary>
        /// 表示用の成功成否の値を取得
        /// </summary>
        /// <param name="SigiSeihi">判定の値</param>
        /// <returns>表示用のタイトル</returns>
        internal string ConvParamVer(int SigiSeihi)
        {
            try
            {
                // Numbers are translated through the named IDs, so the XML's own codes decide
                // which title is shown; e.g. -2 resolves through "Pass".
                switch (SigiSeihi)
                {
                    case 1:
                        return TitleSelect(GetCode(ID_Clear));
                    case -1:
                        return TitleSelect(GetCode(ID_Failure));
                    case -2:
                        return TitleSelect(GetCode(ID_Pass));
                    case -3:
                        return TitleSelect(GetCode(ID_Abstention));
                    // 0 (not yet attempted) and any unlisted value give an empty string rather
                    // than a title.
                    default:
                        return string.Empty;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 成功成否の値を変換
        /// </summary>
        /// <param name="SigiSeihi">判定の値</param>
        /// <returns>結果</returns>
        internal string Conv(int SigiSeihi)
        {
            try
            {
                // Unlike ConvParamVer, the raw value is used directly as the code, with no mapping
                // through the ID constants.
                return TitleSelect(SigiSeihi);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
