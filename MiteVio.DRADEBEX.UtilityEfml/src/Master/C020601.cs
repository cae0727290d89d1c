/*
 * Sets this master list's log title, function kind and report id for BaseInfo, and gives callers
 * write-only setters for the sort field and its direction.
 */
namespace MiteVio.DRADEBEX.UtilityEfml.Master
{
    public class C020601 : BaseInfo
    {
        public C020601()
        {
            this.LogTitle = "020601\tマスター管理\t障がい区分一覧";
            this.ValueKinoID = BaseInfo.KinoItem.Master;
            this.ValueCyohyoID = BaseInfo.Cyohyo.C020601;
        }

        public string OrderByField { set { ValueOrderByField = value; } }
        public bool OrderByAsc { set { ValueOrderByAsc = value; } }
    }
}
