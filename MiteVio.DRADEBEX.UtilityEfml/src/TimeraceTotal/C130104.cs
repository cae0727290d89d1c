namespace MiteVio.DRADEBEX.UtilityEfml.TimeraceTotal
{
    /// <summary>
    /// 任意タイムレース集計　リザルトリスト（タイムレースリレー）印刷クラスです。
    /// </summary>
    public class C130104 : BaseInfo
    {

        /// <summary>
        /// 対外競技会No
        /// </summary>
        public int TAIKAINO
        {
            // All of these setters are write-only and copy into base-class fields. Set them before
            // the print runs, because nothing here checks that they were set.
            set { ValueTAIKAINO = value; }
        }
        /// <summary>
        /// 集計No
        /// </summary>
        public int SYUKEINO
        {
            set { ValueAnyTimeRaceTotalSyukeiNo = value; }
        }
        /// <summary>
        /// 集計名
        /// </summary>
        public string SYUKEIMEI
        {
            set { ValueAnyTimeRaceTotalSyukeiMei = value; }

        }
        /// <summary>
        /// 最終記録訂正
        /// </summary>
        public bool KAITEI
        {
            set { ValueKaitei = value; }
        }

        /// <summary>
        /// 再発行
        /// </summary>
        public bool SAIHAKKOU
        {
            set { ValueRePrint = value; }
        }

        /// <summary>
        /// DataSet
        /// </summary>
        public System.Data.DataSet ResultSet
        {
            set { ValueDataSet = value; }
        }

        /// <summary>
        /// 印刷種別
        /// </summary>
        /// <remarks>
        ///  出力設定の印刷種別と連動しますので、下記定義を使用してください。
        ///  1:FAX
        ///  3:PDF
        ///  9:出力なし
        /// </remarks>
        public int PRINTTYPE
        {
            // Only the codes listed above are used here: 1 for FAX, 3 for PDF and 9 for no output.
            // Other values are passed through unchecked.
            set { ValuePrintType = value; }
        }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public C130104()
        {
            ValueKinoID = KinoItem.TimeraceTotal;
            ValueCyohyoID = Cyohyo.C130104;
            // The log title keeps the form code, function area and form name separated by tabs.
            LogTitle = "130104\t任意タイムレース集計\tリザルトリスト（タイムレースリレー）";
        }
    }
}
