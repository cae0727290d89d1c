/*
 * Sets up the print of the program organization dispersal results. The constructor sets the log
 * title and the function and report identifiers. Write-only properties pass in the tournament,
 * competition, day, current and specified round, the two dispersal flags and the result DataSet.
 * Each property only copies its value into an inherited field without checking it, so 0 or null is
 * stored as given.
 */
using System;
using System.Data;
using Excel = Microsoft.Office.Interop.Excel;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Utility;
using System.Windows.Forms;

namespace MiteVio.DRADEBEX.UtilityEfml.ProgramOrganization
{
    /// <summary>
    /// 番組編成印刷クラス【メソッド】
    /// [NS080317]　0001192:【個人所属地】（印刷）所属一覧印刷プログラムを作成 
    /// [UR080325] 標準設定ファイルにて“新旧校名同一表示”としているときに、所属名が新校名に対して正しく「校名旧印刷フラグ」が適用されない 
    /// [UR080609] 印刷座標、TAIKAI_BOX情報取得方法等を変更
    /// </summary>
    public class C050701 : BaseInfo
    {
        /// <summary>
        /// 番組編成【番組編成分散処理結果一覧】印刷クラスコンストラクタ
        /// </summary>
        public C050701()
        {
            // Same tab-separated layout as the other report titles: id, function group, name.
            LogTitle = "050701\t番組編成\t番組編成分散処理結果一覧";
            ValueKinoID = KinoItem.ProgramOrganization;
            ValueCyohyoID = Cyohyo.C050701;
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

        /// <summary>ラウンド番号(指定)</summary>
        public Int32 PREROUNDNO { set { ValueRoundNoBefore = value; } }

        /// <summary>所属を分散するかどうか</summary>
        public Boolean SYOZOKUFLG { set { ValueDispersionSyzokuFlg = value; } }

        /// <summary>所属チームを分散するかどうか</summary>
        public Boolean SYOZOKUTIFLG { set { ValueDispersionSyzokutiFlg = value; } }

        /// <summary>分散・競技組データーセット</summary>
        public DataSet ResultSet { set { ValueDataSet = value; } }
        #endregion
    }
}
