/*
 * Sets up the condition-list report. The constructor fixes the function ID, the report ID and the
 * log title in inherited fields. Three write-only properties let the caller pass in the meet
 * number, the revision flag and the reprint flag, none of them checked here.
 */
namespace MiteVio.DRADEBEX.UtilityEfml.Condition
{
    /// <summary>
    /// 110101	コンディション			
    /// </summary>
    /// <remarks>
    /// Excelデータの書出し実行プログラム
    /// </remarks>
    public class C110101 : BaseInfo
    {
        /// <summary> Public Constructer </summary>
        /// <remarks> 
        /// 《機能内容》
        /// ・プロパティに本インスタンスで使用する固有値を設定
        /// </remarks>
        public C110101()
        {
            this.ValueKinoID = KinoItem.Condition;
            this.ValueCyohyoID = Cyohyo.C110101;
            // The title is split by tab characters into a number, a function name and a report
            // name.
            this.LogTitle = "1110101\tコンディション\tコンディションリスト";
        }

        #region プロパティ
        /// <summary>大会番号</summary>
        public int TAIKAINO
        {
            set { this.ValueTAIKAINO = value; }
        }

        /// <summary>改訂フラグ</summary>
        public bool KAITEI
        {
            set { this.ValueKaitei = value; }
        }

        /// <summary>再発行フラグ</summary>
        public bool SAIHAKKOU
        {
            set { this.ValueRePrint = value; }
        }
        #endregion
    }
}
