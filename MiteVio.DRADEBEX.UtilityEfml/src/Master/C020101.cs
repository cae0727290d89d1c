/*
 * Holds the settings for the master-management event list. The constructor fixes the log title,
 * function ID and report ID, and two write-only properties store the sort field and direction in
 * BaseInfo.
 */
using MiteVio.DRADEBEX.UtilityEfml.Common;

namespace MiteVio.DRADEBEX.UtilityEfml.Master
{
    /// -------------------------------------------------------------------------------
    /// <summary>
    /// 020101 印刷 マスター管理タブ 種目一覧 
    /// </summary>
    /// -------------------------------------------------------------------------------
    public class C020101 : BaseInfo
    {
        /// <summary>
        /// 020101 印刷 マスター管理タブ 種目一覧 コンストラクタ
        /// </summary>
        public C020101()
        {
            LogTitle = "020101	マスター管理	種目一覧";
            ValueKinoID = KinoItem.Master;
            ValueCyohyoID = Cyohyo.C020101;
        }

        /// <summary>
        /// OrderByField プロパティ
        /// </summary>
        public string OrderByField
        {
            set
            {
                // The field name is stored exactly as given; nothing here checks that it names a
                // real column.
                ValueOrderByField = value;
            }
        }

        /// <summary>
        /// OrderByAsc プロパティ
        /// </summary>
        public bool OrderByAsc
        {
            set
            {
                ValueOrderByAsc = value;
            }
        }
    }
}
