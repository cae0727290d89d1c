/*
 * Same setup for report 020301: a fixed feature, report ID and tab-separated log title, plus
 * write-only sort field and direction.
 */
namespace MiteVio.DRADEBEX.UtilityEfml.Master
{
    public class C020301 : BaseInfo
    {
        public C020301()
        {
            this.LogTitle = "020301\tマスター管理\tコメント一覧";
            ValueKinoID = KinoItem.Master;
            ValueCyohyoID = Cyohyo.C020301;
        }

        public string OrderByField{set{ValueOrderByField = value;}}
        public bool OrderByAsc { set { ValueOrderByAsc = value; } }
    }
}
