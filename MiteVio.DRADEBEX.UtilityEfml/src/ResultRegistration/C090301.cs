/*
 * Holds the parameters for the jump-length qualifying result list. It has the same write-only
 * properties as C090202, each storing into an inherited BaseInfo field. Only the report ID and the
 * log title set in the constructor differ.
 */
namespace MiteVio.DRADEBEX.UtilityEfml.ResultRegistration
{
    public class C090301 : MiteVio.DRADEBEX.UtilityEfml.BaseInfo
    {
        public C090301()
        {
            //固有処理情報


            this.ValueKinoID = MiteVio.DRADEBEX.UtilityEfml.BaseInfo.KinoItem.ResultRegistration;
            this.ValueCyohyoID = MiteVio.DRADEBEX.UtilityEfml.BaseInfo.Cyohyo.C090301;
            // The log title has three tab-separated parts: the report code, the function name and
            // the report name.
            this.LogTitle = "090301\t結果登録\tリザルトリスト（跳躍長さ予選）";


        }

        /// <summary>
        /// 大会NO
        /// </summary>
        public int TAIKAINO
        {
            // Without a getter, the value is readable only through the inherited ValueTAIKAINO
            // field.
            set
            {
                this.ValueTAIKAINO = value;
            }
        }

        /// <summary>
        /// 競技NO
        /// </summary>
        public int KYOGINO
        {
            set
            {
                this.ValueKYOGINO = value;
            }
        }


        /// <summary>
        /// SUB-NO
        /// </summary>
        public int SUBNO
        {
            set
            {
                this.ValueSubNo = value;
            }
        }

        /// <summary>
        /// ラウンドNO
        /// </summary>
        public int ROUNDNO
        {
            set
            {
                this.ValueRoundNO = value;
            }
        }

        /// <summary>
        /// 改訂版区分
        /// </summary>
        public bool KAITEI
        {
            set
            {
                this.ValueKaitei = value;
            }
        }

        /// <summary>
        /// 再発行フラグ
        /// </summary>
        public bool SAIHAKKOU
        {
            set
            {
                // SAIHAKKOU stores into ValueRePrint, and KAITEI into ValueKaitei.
                this.ValueRePrint = value;
            }
        }

        /// <summary>
        /// 組
        /// </summary>
        public int KUMI
        {
            set
            {
                this.ValueKumiNo = value;
            }
        }

        /// <summary>
        /// 集計済一覧
        /// </summary>
        public System.Data.DataSet ResultSet
        {
            set
            {
                // The DataSet is handed to the inherited ValueDataSet unchanged.
                this.ValueDataSet = value;
            }
        }

        /// <summary>
        /// 並び替えフラグ
        /// </summary>
        public int SortFlg
        {
            set
            {
                // SortFlg is stored in ValueSortFlg; nothing here gives it a default value.
                this.ValueSortFlg = value;
            }
        }
    }
}
