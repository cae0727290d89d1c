#region プログラム説明

    /*
     *=============================================================================
     * FILE NAME           : C090112.cs
     * SYSTEM NAME         : ナショナル記録集計プログラム
     * SUBSYSTEM NAME      : ユーティリティ/リレープログラム/リザルトリスト１列リレー版
     * ALGORITHM           : 帳票印刷プログラム（リザルトリスト　印刷）
     * PROGRAM DESCRIPTION : 帳票印刷プログラム（リザルトリスト　印刷）
     * CREATE DATE         : 2008/12/15
     * UPDATE              : 
     *=============================================================================
     */

    #endregion

    namespace MiteVio.DRADEBEX.UtilityEfml.ResultRegistration
    {
        using System.Data;

        /// <summary>
        /// Holds the inputs for report C090112. Every property is write-only and only copies its
        /// value into a BaseInfo field, so the values can be read only through those fields.
        /// </summary>
        public class C090112 : BaseInfo
        {
            #region コンストラクタ
            /// <summary>
            /// C090112コンストラクタ
            /// </summary>
            public C090112()
            {
                // 変更
                this.ValueKinoID = KinoItem.ResultRegistration;
                // The report ID is stored beside the function ID, and later processing can pick
                // the report by these two IDs.
                this.ValueCyohyoID = Cyohyo.C090112;
                // The log title has three tab-separated fields: report number, function name and
                // report title.
                this.LogTitle = "090112\t結果登録\tリザルトリスト（リレー１列）";
            }
            #endregion

            #region プロパティ
            /// <summary>
            /// 大会番号
            /// </summary>
            public int TAIKAINO
            {
                // Meet number; used together with event, sub, round and heat numbers as the key of
                // the report.
                set { this.ValueTAIKAINO = value; }
            }
            /// <summary>
            /// 競技番号
            /// </summary>
            public int KYOGINO
            {
                set { this.ValueKYOGINO = value; }
            }
            /// <summary>
            /// サブ番号
            /// </summary>
            public int SUBNO
            {
                // Sub number of the event, kept apart from the event number itself.
                set { this.ValueSubNo = value; }
            }
            /// <summary>
            /// ラウンド番号
            /// </summary>
            public int ROUNDNO
            {
                set { this.ValueRoundNO = value; }
            }
            /// <summary>
            /// 開催地
            /// </summary>
            public bool KAITEI
            {
                // Only stores the flag; nothing in this class acts on it.
                set { this.ValueKaitei = value; }
            }
            /// <summary>
            /// 打切りマーク
            /// </summary>
            public bool SAIHAKKOU
            {
                set { this.ValueRePrint = value; }
            }
            /// <summary>
            /// 組番号
            /// </summary>
            public int KUMI
            {
                // Heat number, stored in the base field alongside the round number.
                set { this.ValueKumiNo = value; }
            }
            /// <summary>
            /// リザルトセット
            /// </summary>
            public DataSet ResultSet
            {
                // The result DataSet is kept as given; the rows are read from it later.
                set { this.ValueDataSet = value; }
            }
            #endregion
        }
    }
