namespace MiteVio.DRADEBEX.UtilityEfml.Master
{
    /// <summary>
    ///  c020501 : 進出コメント一覧
    ///  クラス：MiteVio.DRADEBEX.UtilityEfml.Master.C020501
    ///  ＤＬＬ：GarviLix.dll
    ///  処理概要：進出コメント一覧のエントリポイント
    /// </summary>
    public class C020501 : BaseInfo
    {
        /// <summary>
        /// initialize class
        /// </summary>
        public C020501()
        {
            // Tab-separated log title, in the same layout as the other report classes.
            LogTitle = "020501\tマスター管理\t進出コメント一覧";
            ValueKinoID = BaseInfo.KinoItem.Master;
            ValueCyohyoID = BaseInfo.Cyohyo.C020501;
        }

        /// <summary>
        /// OrderByField属性メソッド
        /// </summary>
        public string OrderByField
        {
            // Column name used as DataView.Sort in the execute step; it must match a column of the
            // result table.
            set { this.ValueOrderByField = value; }
        }

        /// <summary>
        /// OrderByAsc属性メソッド
        /// </summary>
        public bool OrderByAsc
        {
            // False makes the execute step append " DESC" to the sort field.
            set { this.ValueOrderByAsc = value; }
        }
    }
}
