/*
 * Configures one master-data report on top of BaseInfo. The constructor fixes its log title, the
 * Master function ID and the C020701 report ID. Two write-only properties copy the sort column and
 * sort direction into the base class's values.
 */
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;

namespace MiteVio.DRADEBEX.UtilityEfml.Master
{
    public class C020701 : MiteVio.DRADEBEX.UtilityEfml.BaseInfo
    {
        public C020701()
        {
            this.LogTitle = "C020701\tマスター管理\t障がい年齢区分一覧";
            this.ValueKinoID = MiteVio.DRADEBEX.UtilityEfml.BaseInfo.KinoItem.Master;
            this.ValueCyohyoID = MiteVio.DRADEBEX.UtilityEfml.BaseInfo.Cyohyo.C020701;
        }

        public string OrderByField
        {
            set
            {
                this.ValueOrderByField = value;
            }
        }

        public bool OrderByAsc
        {
            set
            {
                this.ValueOrderByAsc = value;
            }
        }
    }

}
