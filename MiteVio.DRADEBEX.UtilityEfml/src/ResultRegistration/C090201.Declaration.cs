/*
 * Sets this report's function ID, report ID and tab-separated log title in the constructor; all
 * list output comes from the inherited C090202.
 */
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;

namespace MiteVio.DRADEBEX.UtilityEfml.ResultRegistration
{
    public class C090201 : C090202
    {
        #region コンストラクタ部
        public C090201()
        {
            ValueKinoID = BaseInfo.KinoItem.ResultRegistration;
            ValueCyohyoID = BaseInfo.Cyohyo.C090201;
            LogTitle = "090201\t結果登録\tリザルトリスト（跳躍高さ予選）";
        }
        #endregion
    }
}
