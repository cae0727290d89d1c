namespace MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema
{
    /// <summary>
    /// 組編成 (CM01700) の競技者1人: 組・レーンと記録
    /// </summary>
    public class CM01700DataUnit
    {
        /// <summary>
        /// 競技者番号
        /// </summary>
        public int KYOGISYANO { get; set; }

        /// <summary>
        /// 組
        /// </summary>
        public int KUMI { get; set; }

        /// <summary>
        /// レーン (フィールドは試技順)
        /// </summary>
        public int LANE { get; set; }

        /// <summary>
        /// 記録 (記録なしは 0)
        /// </summary>
        public decimal KIROKU { get; set; }

        /// <summary>
        /// オープンフラグ (1 = オープン)
        /// </summary>
        public int OPENFLG { get; set; }

        /// <summary>
        /// ラウンド内の順位 (ランキング)
        /// </summary>
        public int RANKING { get; set; }

        /// <summary>
        /// 記録の測定区分 (結果の EXTEND2)
        /// </summary>
        public string EXTEND2 { get; set; }
    }

    /// <summary>
    /// 進出者編集 (CM02000) の競技者1人: 組編成の情報に結果と競技者の名前・所属を足したもの
    /// </summary>
    public class CM01700DataUnitEX : CM01700DataUnit
    {
        /// <summary>
        /// 進出区分 (AdvancingType のコード、0 = 進出しない)
        /// </summary>
        public int PLUS { get; set; }

        /// <summary>
        /// 出欠 (Attendance のコード)
        /// </summary>
        public int SYUKKETU { get; set; }

        /// <summary>
        /// 組の中の着順
        /// </summary>
        public int JYUNI { get; set; }

        /// <summary>
        /// 風力 (風のない種目・記録は空)
        /// </summary>
        public string KAZE { get; set; }

        /// <summary>
        /// 結果のコメント (コメントNO のカンマ区切り)
        /// </summary>
        public string COMMENT { get; set; }

        /// <summary>
        /// 背番号
        /// </summary>
        public string NUMBER1 { get; set; }

        /// <summary>
        /// ゼッケン番号
        /// </summary>
        public int NUMBER2 { get; set; }

        /// <summary>
        /// 競技者カナ
        /// </summary>
        public string KYOGISYAKANA { get; set; }

        /// <summary>
        /// 競技者名
        /// </summary>
        public string KYOGISYAMEI { get; set; }

        /// <summary>
        /// 所属名
        /// </summary>
        public string SYOZOKUMEI { get; set; }

        /// <summary>
        /// 個人所属地名
        /// </summary>
        public string KOJINSYOZOKUTIMEI { get; set; }

        /// <summary>
        /// 所属地名
        /// </summary>
        public string SYOZOKUTIMEI { get; set; }

        /// <summary>
        /// 生年
        /// </summary>
        public string SEINEN { get; set; }

        /// <summary>
        /// 学年
        /// </summary>
        public string GAKUNEN { get; set; }
    }
}
