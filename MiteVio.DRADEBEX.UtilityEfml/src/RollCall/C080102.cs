/*
 * Carries the parameters for the roll-call team start list. The constructor sets the log title,
 * the function ID and the report ID, and each property is a write-only setter into an inherited
 * BaseInfo field. Unlike the result lists, it takes BIKO_SORT_STR instead of a sort flag.
 */
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;

namespace MiteVio.DRADEBEX.UtilityEfml.RollCall

{
    public class C080102 : MiteVio.DRADEBEX.UtilityEfml.BaseInfo
    {
        public C080102()
        {
            //固有処理情報
            LogTitle = "080102\tロールコール\tチームスタートリスト";
            // The log title splits into report code, function name and report name at its tab
            // characters.
            ValueKinoID = BaseInfo.KinoItem.RollCall;
            ValueCyohyoID = Cyohyo.C080102;
        }

        /// <summary>
        /// 大会NO
        /// </summary>
        public int TAIKAINO
        {
            set
            {
                // No getter exists, so the meet number can only be read back through
                // ValueTAIKAINO.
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
                // SAIHAKKOU stores into ValueRePrint.
                this.ValueRePrint = value;
            }
        }
		/// <summary>
        /// 備考 表示有無ソート順
        /// </summary>
        public string BIKO_SORT_STR
        {
            set
            {
                // The string is stored in ValueBikoSortStr as given, with no check in this class.
                this.ValueBikoSortStr = value;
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
    }
}
