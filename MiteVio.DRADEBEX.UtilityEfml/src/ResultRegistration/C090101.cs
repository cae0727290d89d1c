#region プログラム説明

    /*
     *=============================================================================
     * FILE NAME           : C090101.cs
     * SYSTEM NAME         : ナショナル記録集計プログラム
     * SUBSYSTEM NAME      : ユーティリティ/トラック/リザルトリスト１列版
     * ALGORITHM           : 帳票印刷プログラム（リザルトリスト　印刷）
     * PROGRAM DESCRIPTION : 帳票印刷プログラム（リザルトリスト　印刷）
     * CREATE DATE         : 2008/12/03
     * UPDATE              : 
     *=============================================================================
     */

    #endregion

    namespace MiteVio.DRADEBEX.UtilityEfml.ResultRegistration
    {
        using System.Data;

        /// <summary>
        /// リザルトリスト印刷（トラック）
        /// </summary>
        public class C090101 : BaseInfo
        {
            #region コンストラクタ
            /// <summary>
            /// C090101コンストラクタ
            /// </summary>
            public C090101()
            {
                // 変更
                this.LogTitle = "090101\t結果登録\tリザルトリスト（トラック１列）";
                // The function ID and report ID select this list's template entry and the log
                // category.
                this.ValueKinoID = KinoItem.ResultRegistration;
                this.ValueCyohyoID = Cyohyo.C090101;
            }
            #endregion

            #region プロパティ
            /// <summary>
            /// 大会番号
            /// </summary>
            public int TAIKAINO
            {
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
                // This only stores a flag; how it is used is decided by the print routine.
                set { this.ValueKaitei = value; }
            }
            /// <summary>
            /// 打切りマーク
            /// </summary>
            public bool SAIHAKKOU
            {
                // This is stored as the reprint flag.
                set { this.ValueRePrint = value; }
            }
            /// <summary>
            /// 組番号
            /// </summary>
            public int KUMI
            {
                set { this.ValueKumiNo = value; }
            }
            /// <summary>
            /// リザルトセット
            /// </summary>
            public DataSet ResultSet
            {
                // The print routine reads its result tables from this DataSet.
                set { this.ValueDataSet = value; }
            }
            #endregion
        }
    }
