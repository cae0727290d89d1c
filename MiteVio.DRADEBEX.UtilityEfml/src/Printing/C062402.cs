using System.Data;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.UtilityEfml;
using MiteVio.DRADEBEX.ClientUtilities;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;

namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    /// <summary>
    /// 帳票_印刷_所属タブ_個人所属地別記録一覧 の機能を使用するための処理クラス
    /// </summary>
    /// <remarks>
    /// 呼出手順
    ///  1.出 力 先 　 　 プロパティ SetOutputPath
    ///  2.大　会　番　号 プロパティ TAIKAINO
    ///  3.け ん も ち 記 録 プロパティ ResultSet
    ///  4.印　刷　実　行 メソッド　EndJob
    ///  5.破　　　　　棄 メソッド　Dispose
    /// </remarks>
    public class C062402 : UtilityEfml.BaseInfo
    {
        #region 定　　数
        #endregion 定　　数
        #region 属　　性
        #endregion 属　　性
        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public C062402()
        {
            // Only the log title and the print and per-region report identifiers are set here; the
            // meet number and result set arrive through the setters below, before EndJob is
            // called.
            LogTitle = "062402 印刷 所属タブ 個人所属地別記録一覧";
            //機能の項目＝印刷
            ValueKinoID = BaseInfo.KinoItem.Printing;
            //帳票の項目＝所属地
            ValueCyohyoID = BaseInfo.Cyohyo.C062402;
        }
        #endregion コンストラクタ
        #region メソッド宣言
        #endregion メソッド宣言
        #region プロパティ

        /// <summary>
        /// 大会番号
        /// </summary>
        public int TAIKAINO
        {
            // Write-only; the value is kept in the base class field that the print job reads.
            set { ValueTAIKAINO = value; }
        }

        /// <summary>
        /// けんもち記録の値
        /// </summary>
        public DataSet ResultSet
        {
            // Write-only; the DataSet is kept by reference in the base class field, so it should
            // not be changed until printing ends.
            set { ValueDataSet = value; }
        }

        #endregion プロパティ
    }
}
