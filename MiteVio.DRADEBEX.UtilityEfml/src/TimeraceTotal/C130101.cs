/*
 * Carries the settings for one time-race total print: the write-only properties TAIKAINO, KYOGINO,
 * SUBNO, KAITEI, SAIHAKKOU, PRINTTYPE and ResultSet copy their values into BaseInfo fields, and
 * the constructor fixes the function and report identifiers and the log title.
 */
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;

namespace MiteVio.DRADEBEX.UtilityEfml.TimeraceTotal
{
    /// <summary>
    /// タイムレース（7種目混成競技）ポイント算出
    /// </summary>
    public class C130101 : BaseInfo
    {
        /// <summary>
        /// 内部メモリへセットするときのみ使用
        /// </summary>
        public int TAIKAINO { set { ValueTAIKAINO = value; } }

        /// <summary>
        /// 内部メモリへセットするときのみ使用
        /// </summary>
        public int KYOGINO { set { ValueKYOGINO = value; } }

        /// <summary>
        /// 内部メモリへセットするときのみ使用
        /// </summary>
        public int SUBNO { set { ValueSubNo = value; } }

        /// <summary>
        /// 内部メモリへセットするときのみ使用
        /// </summary>
        public bool KAITEI { set { ValueKaitei = value; } }

        /// <summary>
        /// 内部メモリへセットするときのみ使用
        /// </summary>
        public bool SAIHAKKOU { set { ValueRePrint = value; } }

        /// <summary>
        /// 内部メモリへセットするときのみ使用
        /// </summary>
        public System.Data.DataSet ResultSet { set { ValueDataSet = value; } }

        /// <summary>
        /// PRINTTYPE is write-only like the others and stores into ValuePrintType.
        /// </summary>
        public int PRINTTYPE { set { ValuePrintType = value; } }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public C130101()
        {
            ValueKinoID = BaseInfo.KinoItem.TimeraceTotal;
            ValueCyohyoID = BaseInfo.Cyohyo.C130101;
            // The log title is one string with tab-separated fields.
            this.LogTitle = "130101\tタイムレース集計\tリザルトリスト（タイムレースその他）";


        }
    }
}
