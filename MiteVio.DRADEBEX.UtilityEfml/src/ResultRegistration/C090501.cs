/*
 * Describes the result-registration single-column track result list for combined events and
 * derives from BaseInfo. The constructor fixes the function ID, the report ID and the log title.
 * The write-only properties copy the competition, event, sub, round and group numbers, the
 * revision and reprint flags and the result DataSet into inherited Value* members. Unlike C090402,
 * it has no top-8 or display-order setter.
 */
using MiteVio.DRADEBEX.CoreGadgets;
using System.Windows.Forms;

namespace MiteVio.DRADEBEX.UtilityEfml.ResultRegistration
{
    /// <summary>
    /// 帳表客　009.結果登録トラック資料
    /// </summary>
    public class C090501 : BaseInfo
    {
        /// <summary>
        /// コンストラクタです
        /// </summary>
        public C090501()
        {
            // 統計情報
            this.ValueKinoID = KinoItem.ResultRegistration;
            // Selects the C090501 report entry, which matches the class name.
            this.ValueCyohyoID = Cyohyo.C090501;
            // Uses the same tab-separated layout as the other report: code, function name and
            // report title.
            this.LogTitle = "090501\t結果登録\tリザルトリスト（混成トラック１列）";
        }

        /// <summary>
        /// 大会NOをセットします。
        /// </summary>
        public int TAIKAINO
        {
            set
            {
                this.ValueTAIKAINO = value;
            }
        }

        /// <summary>
        /// 競技NOをセットします。
        /// </summary>
        public int KYOGINO
        {
            set
            {
                this.ValueKYOGINO = value;
            }
        }

        /// <summary>
        /// サブNOをセットします。
        /// </summary>
        public int SUBNO
        {
            set
            {
                this.ValueSubNo = value;
            }
        }

        /// <summary>
        /// ラウンドNOをセットします。
        /// </summary>
        public int ROUNDNO
        {
            set
            {
                this.ValueRoundNO = value;
            }
        }

        /// <summary>
        /// 修正フラグをセットします。
        /// </summary>
        public bool KAITEI
        {
            set
            {
                this.ValueKaitei = value;
            }
        }

        /// <summary>
        /// 再発行フラグをセットします。
        /// </summary>
        public bool SAIHAKKOU
        {
            set
            {
                ValueRePrint = value;
            }
        }

        /// <summary>
        /// 組Noをセットします。
        /// </summary>
        public int KUMI
        {
            set
            {
                ValueKumiNo = value;
            }
        }

        /// <summary>
        /// 結果情報データを設定する
        /// </summary>
        public System.Data.DataSet ResultSet
        {
            set
            {
                // The whole result DataSet is passed in at once rather than field by field.
                ValueDataSet = value;
            }
        }

    }
}
