/*
 * Sets the feature, report ID and tab-separated log title for report 020103, and takes a sort
 * field and direction through write-only BaseInfo setters.
 */
namespace MiteVio.DRADEBEX.UtilityEfml.Master
{
    public class C020103:BaseInfo
    {
        public C020103()
        {
            this.LogTitle = "020103\tマスター管理\t関門一覧";
            this.ValueKinoID = KinoItem.Master;
            this.ValueCyohyoID = Cyohyo.C020103;
        }

        //並び替え用

        public string OrderByField
        {
            set { this.ValueOrderByField = value; }
        }
        public bool OrderByAsc
        {
            set { this.ValueOrderByAsc = value; }
        }
    }
}
