/*
 * Sets up the competition list print: the constructor fixes BaseInfo's log title, function ID and
 * report ID, and the write-only TaikaiNO stores the competition number in ValueTAIKAINO.
 */
using System.Windows.Forms;
namespace MiteVio.DRADEBEX.UtilityEfml.Competition
{
    /// <summary>
    /// 競技一覧クラスです。
    /// </summary>
    public class C040101 : BaseInfo
    {
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public C040101()
        {
            LogTitle = "040101\t競技管理\t競技一覧";
            ValueKinoID = KinoItem.Competition;
            ValueCyohyoID = Cyohyo.C040101;
        }
        /// <summary>
        /// 対外競技会No
        /// </summary>
        public int TaikaiNO
        {
            set { ValueTAIKAINO = value; }
        }
    }

}
