/*
 * Sets up the print job for report 040301 in the same way. The constructor fills in the inherited
 * log title and the function and report identifiers. TaikaiNo stores the tournament number into
 * the inherited field.
 */
using Excel = Microsoft.Office.Interop.Excel;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Utility;

namespace MiteVio.DRADEBEX.UtilityEfml.Competition
{
    /// <summary>
    /// 競技管理印刷クラス【メソッド】
    /// [NS080317]　0001192:【個人所属地】（印刷）所属一覧印刷プログラムを作成
    /// </summary>
    public class C040301 : BaseInfo
    {
        /// <summary>
        /// 所属一覧印刷クラスコンストラクタ
        /// </summary>
        public C040301()
        {
            LogTitle = "040301\t競技管理\t所属一覧";
            ValueKinoID = KinoItem.Competition;
            ValueCyohyoID = Cyohyo.C040301;
        }
        
        /// <summary>
        /// There is no getter, so the number can only be read back through ValueTAIKAINO.
        /// </summary>
        public int TaikaiNo
        {
            set { ValueTAIKAINO = value; }
        }
    }
}
