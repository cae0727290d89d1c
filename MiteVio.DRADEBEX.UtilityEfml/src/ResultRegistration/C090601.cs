namespace MiteVio.DRADEBEX.UtilityEfml.ResultRegistration {
    using System.Data;
    using MiteVio.DRADEBEX.UtilityEfml.Common;

    /// <summary>
    /// [090601リザルトリスト（ロード競歩通過リスト）]クラスの機能を提供します。
    /// </summary>
    public class C090601 : BaseInfo {
        /// <summary>
        /// クラスのインスタンスを初期化します。
        /// </summary>
        public C090601() {
            // The ID and log title identify the road race walk passing list for output and
            // logging; the setters below only store values for the execute step.
            this.ValueKinoID = BaseInfo.KinoItem.ResultRegistration;
            this.ValueCyohyoID = BaseInfo.Cyohyo.C090601;
            this.LogTitle = "090601\t結果登録\tリザルトリスト（ロード競歩通過リスト）";
        }

        /// <summary>
        /// 大会回数を設定します。
        /// </summary>
        public int TAIKAINO { set { this.ValueTAIKAINO = value; } }

        /// <summary>
        /// 競技番号を設定します。
        /// </summary>
        public int KYOGINO { set { this.ValueKYOGINO = value; } }

        /// <summary>
        /// 種目番号を設定します。
        /// </summary>
        public int SUBNO { set { this.ValueSubNo = value; } }

        /// <summary>
        /// ラウンド番号を設定します。
        /// </summary>
        public int ROUNDNO { set { this.ValueRoundNO = value; } }

        /// <summary>
        /// 組番号を設定します。
        /// </summary>
        public int KUMI { set { this.ValueKumiNo = value; } }

        /// <summary>
        /// ラップ番号を設定します。
        /// </summary>
        public int LAPNO { set { this.ValueLapNo = value; } }

        /// <summary>
        /// ラップIDを設定します。
        /// </summary>
        public int LAPID { set { this.ValueLapID = value; } }

        /// <summary>
        /// 警告無表示の場合を設定または取得します。
        /// </summary>
        public bool KAITEI { set { this.ValueKaitei = value; } }

        /// <summary>
        /// 再発行の有無を設定または取得します。
        /// </summary>
        public bool SAIHAKKOU { set { this.ValueRePrint = value; } }

        /// <summary>
        /// 結果DataSetを設定または取得します。
        /// </summary>
        public DataSet ResultSet { set { this.ValueDataSet = value; } }
    }
}
