/*
 * Follows the same pattern as C020104 with its own log title and form ID. Both write-only
 * properties forward their values straight to BaseInfo's ValueOrderByField and ValueOrderByAsc, so
 * nothing can be read back through this class.
 */
namespace MiteVio.DRADEBEX.UtilityEfml.Master
{
    /// <summary>
    /// 所属地一覧表のクラス
    /// </summary>
    public class C020401 : BaseInfo
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public C020401()
        {
            LogTitle = "020401\tマスター管理\t所属地一覧";
            ValueKinoID = BaseInfo.KinoItem.Master;
            ValueCyohyoID = BaseInfo.Cyohyo.C020401;
        }

        #region プロパティ


        /// <summary>
        /// 並び替え項目をセットします。
        /// </summary>
        public string OrderByField
        {
            set { base.ValueOrderByField = value; }
 
        }



        /// <summary>
        /// 並び替え項目を昇順にセットします。
        /// </summary>
        public bool OrderByAsc
        {
            set { base.ValueOrderByAsc = value; }
        }



        #endregion

    }
}
