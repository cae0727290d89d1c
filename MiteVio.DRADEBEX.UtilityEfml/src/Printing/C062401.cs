/*
 * Holds the settings for the per-affiliation record list. The constructor fixes the log title,
 * function ID and report ID, and two write-only properties store the tournament number and a data
 * set in BaseInfo.
 */
using System.Data;
using MiteVio.DRADEBEX.UtilityEfml.Common;

namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    /// -------------------------------------------------------------------------------
    /// <summary>
    /// 062401 印刷 所属タブ 所属別記録一覧
    /// </summary>
    /// -------------------------------------------------------------------------------
    public class C062401 : BaseInfo
    {
        /// <summary>
        /// 062401 印刷 所属タブ 所属別記録一覧 コンストラクタ
        /// </summary>
        public C062401()
        {
            LogTitle = "062401 印刷 所属タブ 所属別記録一覧";
            ValueKinoID = KinoItem.Printing;
            ValueCyohyoID = Cyohyo.C062401;
        }

        /// <summary>
        /// TAIKAINO
        /// </summary>
        public int TAIKAINO
        {
            set
            {
                ValueTAIKAINO = value;
            }
        }

        /// <summary>
        /// ResultSet
        /// </summary>
        public DataSet ResultSet
        {
            set
            {
                // The data set is stored in ValueDataSet exactly as given; this class runs no
                // query of its own.
                ValueDataSet = value;
            }
        }
    }
}
