/*
 * Sets up the print job for report 040202. The constructor fixes the log title and the function
 * and report identifiers inherited from BaseInfo. The caller supplies the tournament number
 * through a write-only property.
 */
using Excel = Microsoft.Office.Interop.Excel;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Utility;
using System.Windows.Forms;

namespace MiteVio.DRADEBEX.UtilityEfml.Competition
{
    /// <summary>
    /// 競技管理印刷クラス【メソッド】
    /// [NS080316]
    /// [UR080325] 標準設定ファイルにて“新旧校名同一表示”としているときに、所属名が新校名に対して正しく「校名旧印刷フラグ」が適用されない 
    /// [UR080609] 印刷座標、TAIKAI_BOX情報取得方法等を変更
    /// </summary>
    public class C040202 : BaseInfo
    {
        /// <summary>
        /// 歴代記録一覧印刷クラスコンストラクタ
        /// </summary>
        public C040202()
        {
            // Tab-separated fields: report id, function group, report name.
            LogTitle = "040202\t競技管理\t歴代記録一覧（競技名順）";
            ValueKinoID = KinoItem.Competition;
            ValueCyohyoID = Cyohyo.C040202;
        }
        
        /// <summary>
        /// Write-only: the value is only copied into the inherited ValueTAIKAINO.
        /// </summary>
        public int TaikaiNo
        {
            set { ValueTAIKAINO = value; }
        }
    }
}
