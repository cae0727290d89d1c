/*
 * Report settings for the master lap list: the constructor fixes log title, function and report
 * id, and write-only properties set the sort field and direction.
 */
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;

namespace MiteVio.DRADEBEX.UtilityEfml.Master
{
    /// <summary>『020102 ラップ一覧』帳票情報クラス</summary>
    public class C020102 : BaseInfo
    {
        public C020102()
        {
            LogTitle = "020102\tマスター管理\tラップ一覧";
            ValueKinoID = KinoItem.Master;
            ValueCyohyoID = Cyohyo.C020102;
        }

        /* プロパティ */
        public string OrderByField { set { ValueOrderByField = value; } }
        public bool OrderByAsc { set { ValueOrderByAsc = value; } }
    }
}
