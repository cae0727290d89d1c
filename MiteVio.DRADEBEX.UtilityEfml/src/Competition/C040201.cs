/*
 * Sets up the all-time record list print ordered by record name: the constructor fixes BaseInfo's
 * log title, function ID and report ID, and the write-only TaikaiNo stores the competition number.
 */
using System.Windows.Forms;

namespace MiteVio.DRADEBEX.UtilityEfml.Competition
{
    /// <summary>
    /// 歴代記録一覧（記録名順）クラスです。
    /// </summary>
    public class C040201 : BaseInfo
    {
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public C040201()
        {
            LogTitle = "040201\t競技管理\t歴代記録一覧（記録名順）";
            ValueKinoID = KinoItem.Competition;
            ValueCyohyoID = Cyohyo.C040201;
        }
        /// <summary>
        /// 対外競技会No
        /// </summary>
        public int TaikaiNo
        {
            set { ValueTAIKAINO = value; }
        }
    }
}
