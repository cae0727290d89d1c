/*
 * Describes the result-registration report listing the top eight in a throwing event and derives
 * from BaseInfo. The constructor fixes the function ID, the report ID and the log title. Every
 * other member is a write-only property that copies its value into an inherited Value* member, so
 * a caller can configure the report but cannot read settings back through this class. Beyond what
 * C090501 offers, it also takes a top-8 list and a display-order flag.
 */
using MiteVio.DRADEBEX.CoreGadgets;
using System.Windows.Forms;

namespace MiteVio.DRADEBEX.UtilityEfml.ResultRegistration
{
    /// <summary>
    /// 帳表客　009.結果登録ジャベリスン結果リスト
    /// </summary>
    public class C090402 : BaseInfo
    {
        /// <summary>
        /// コンストラクタです
        /// </summary>
        public C090402()
        {
            // 統計情報
            this.ValueKinoID = KinoItem.ResultRegistration;
            // Selects the C090402 report entry, which matches the class name.
            this.ValueCyohyoID = Cyohyo.C090402;
            // The log title holds three tab-separated fields: report code, function name and
            // report title.
            this.LogTitle = "090402\t結果登録\tリザルトリスト（投てきトップ８）";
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
                // The property names and the base member names differ here: SAIHAKKOU maps to
                // ValueRePrint and KAITEI to ValueKaitei.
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
                // The result data is handed over as one whole DataSet rather than as individual
                // values.
                ValueDataSet = value;
            }
        }

        /// <summary>
        /// トップ8の選手リストを設定します。
        /// </summary>
        public BaseInfo.Ini_Top8 Top8ThrowResult
        {
            set
            {
                ValueTop8 = value;
            }
        }

        /// <summary>
		/// 表示順フラグをセットします
		/// </summary>
        public int SortFlg
		{
            set
            {
                ValueSortFlg = value;
            }
		}

	}
}
