/*
 * Holds the settings for the all-teams list print in program organization. The constructor fixes
 * the log title and the function and report identifiers. Write-only properties copy the caller's
 * tournament, competition, day, round, revision and reprint values and the result DataSet into
 * inherited fields. No property has a getter, so the values can only be read back through those
 * fields.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Utility;
using System.Windows.Forms;
using System.Data;

namespace MiteVio.DRADEBEX.UtilityEfml.ProgramOrganization
{
    /// <summary>
    /// 番組編成印刷クラス【メソッド】
    /// [NS080317]　0001192:【個人所属地】（印刷）所属一覧印刷プログラムを作成 
    /// [UR080325] 標準設定ファイルにて“新旧校名同一表示”としているときに、所属名が新校名に対して正しく「校名旧印刷フラグ」が適用されない 
    /// [UR080609] 印刷座標、TAIKAI_BOX情報取得方法等を変更
    /// </summary>
    public class C050503 : BaseInfo
    {
        /// <summary>
        /// 番組編成【全チーム一覧】印刷クラスコンストラクタ
        /// </summary>
        public C050503()
        {
            // Tab-separated report id, function group and report name.
            LogTitle = "050503\t番組編成\t全チーム一覧";
            // These identifiers tag the job within the inherited BaseInfo members.
            ValueKinoID = KinoItem.ProgramOrganization;
            ValueCyohyoID = Cyohyo.C050503;
        }

        #region プロパティ

        /// <summary>大会番号</summary>
        public Int32 TAIKAINO { set { ValueTAIKAINO = value; } }

        /// <summary>競技番号</summary>
        public Int32 KYOGINO { set { ValueKYOGINO = value; } }

        /// <summary>開催日</summary>
        public Int32 SUBNO { set { ValueSubNo = value; } }

        /// <summary>ラウンド番号</summary>
        public Int32 ROUNDNO { set { ValueRoundNO = value; } }

        /// <summary>改訂</summary>
        public Boolean KAITEI { set { ValueKaitei = value; } }

        /// <summary>再発行記録チェックボックスの状態</summary>
        public Boolean SAIHAKKOU { set { ValueRePrint = value; } }

        /// <summary>番組編成、競技データーセット</summary>
        public DataSet ResultSet { set { ValueDataSet = value; } }
        #endregion
    }
}
