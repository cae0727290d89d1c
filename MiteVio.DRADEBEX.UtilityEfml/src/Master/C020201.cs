/*
 * Report settings for the master category list: the constructor fixes log title, function and
 * report id, and write-only properties set the sort field and direction.
 */
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;

namespace MiteVio.DRADEBEX.UtilityEfml.Master
{
    /// <summary>『020201 種別一覧』帳票情報クラス</summary>
    public class C020201 : BaseInfo
    {
        public C020201()
        {
            LogTitle = "020201\tマスター管理\t種別一覧";
            ValueKinoID = KinoItem.Master;
            ValueCyohyoID = Cyohyo.C020201;
        }

        /* プロパティ */
        public string OrderByField { set { ValueOrderByField = value; } }
        public bool OrderByAsc { set { ValueOrderByAsc = value; } }
    }

}
