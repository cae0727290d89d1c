/*
 * Sets up the 040901 competitor list. The constructor fixes its log title, function ID and report
 * ID, and two write-only properties store the tournament number and the simple-data processing
 * kind in inherited fields.
 */
using System.Data.OleDb;
using System.Windows.Forms;

namespace MiteVio.DRADEBEX.UtilityEfml.Competition
{
    /// <summary>
    /// Excel超高速ランク表(40901)派生クラス
    /// </summary>
    public class C040901 : BaseInfo
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public C040901()
        {
            // The log title has three tab-separated parts.
            LogTitle = "040901\t競技管理\t競技者一覧（簡易データ入力用）";
            ValueKinoID = KinoItem.Competition;
            ValueCyohyoID = Cyohyo.C040901;
        }
        /// <summary>
        /// 「大会ＮＯ」設定プロパティ
        /// </summary>
        public int TaikaiNO
        {
            set { this.ValueTAIKAINO = value; }
        }
        /// <summary>
        /// 「簡易データ処理区分」設定プロパティ
        /// </summary>
        public int KaniDataShoriKB
        {
            set { this.m_KainDataShoriKB = value; }
        }
    }
}
