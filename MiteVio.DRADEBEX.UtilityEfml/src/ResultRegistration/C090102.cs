namespace MiteVio.DRADEBEX.UtilityEfml.ResultRegistration
{
    /// <summary>
    ///  C090102 : リザルトリスト（リレー１列）
    ///  クラス：MiteVio.DRADEBEX.UtilityEfml.ResultRegistration.C090102
    ///  ＤＬＬ：GarviLix.dll
    ///  処理概要：リザルトリスト（リレー１列）
    /// </summary>
    public class C090102 : BaseInfo
    {
        /// <summary >
        ///  初期化
        /// </summary>
        public C090102()
        {
            // Identifies this job as a result-registration report so the base class picks the
            // matching output for relay result lists.
            ValueKinoID = BaseInfo.KinoItem.ResultRegistration;
            ValueCyohyoID = BaseInfo.Cyohyo.C090102;

            // Tab-separated log title; the fields split on the tab characters.
            LogTitle = "090102\t結果登録\tリザルトリスト（リレー１列）";

        }

        /// <summary>
        /// 大会コード
        /// </summary>
        public int TAIKAINO
        {
            // Write-only setters: values flow into the base class fields and are never read back
            // through these properties.
            set { this.ValueTAIKAINO = value; }
        }

        /// <summary>
        /// 競技コード
        /// </summary>
        public int KYOGINO
        {
            set { this.ValueKYOGINO = value; }
        }

        /// <summary>
        /// 種目
        /// </summary>
        public int SUBNO
        {
            set { this.ValueSubNo = value; }
        }

        /// <summary>
        /// ラウンド
        /// </summary>
        public int ROUNDNO
        {
            set { this.ValueRoundNO = value; }
        }

        /// <summary>
        /// 改訂者フラグ
        /// </summary>
        public bool KAITEI
        {
            set { this.ValueKaitei = value; }
        }

        /// <summary>
        /// 再発行フラグ
        /// </summary>
        public bool SAIHAKKOU
        {
            // True when the list is being reissued; stored for the base class to use when
            // printing.
            set { this.ValueRePrint = value; }
        }

        /// <summary>
        /// 組
        /// </summary>
        public int KUMI
        {
            set { this.ValueKumiNo = value; }
        }

        /// <summary>
        /// 印刷設定のデータ
        /// </summary>
        public System.Data.DataSet ResultSet
        {
            // The data set holding the print settings; the setter stores it without checking or
            // copying.
            set { this.ValueDataSet = value; }
        }
    }
}
