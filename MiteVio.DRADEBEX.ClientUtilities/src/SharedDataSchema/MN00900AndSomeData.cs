namespace MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema
{
    /// <summary>
    /// 組の一覧 (MN00900) から成績入力画面 (CM02300) に渡す組の情報 (共有データ "DATA")
    /// </summary>
    public class MN00900AndSomeData
    {
        /// <summary>
        /// 競技NO
        /// </summary>
        public int KYOGINO { get; set; }

        /// <summary>
        /// サブNO (混成の内訳種目は種目NO、ほかは 0)
        /// </summary>
        public int SUBNO { get; set; }

        /// <summary>
        /// ラウンドNO
        /// </summary>
        public int ROUNDNO { get; set; }

        /// <summary>
        /// 組NO
        /// </summary>
        public int KUMINO { get; set; }

        /// <summary>
        /// 前のラウンドNO (前のラウンドの記録を引く。ないときは 0)
        /// </summary>
        public int PREROUNDNO { get; set; }

        /// <summary>
        /// 合体フラグ (2 は合体した競技)
        /// </summary>
        public int GATTAIFLG { get; set; }

        /// <summary>
        /// 種目区分
        /// </summary>
        public int SYUMOKUKUBUN { get; set; }

        /// <summary>
        /// 内訳種目の種目区分 (混成。ほかは種目区分と同じ)
        /// </summary>
        public int SUBSYUMOKUKUBUN { get; set; }

        /// <summary>
        /// 記録区分
        /// </summary>
        public int KIROKUKUBUN { get; set; }

        /// <summary>
        /// 内訳種目の記録区分 (混成。ほかは記録区分と同じ)
        /// </summary>
        public int SUBKIROKUKUBUN { get; set; }

        /// <summary>
        /// 競技名
        /// </summary>
        public string KYOGIMEI { get; set; }

        /// <summary>
        /// ラウンド名
        /// </summary>
        public string ROUNDMEI { get; set; }

        /// <summary>
        /// 通過記録
        /// </summary>
        public decimal TUKAKIROKU { get; set; }

        /// <summary>
        /// 性別NO
        /// </summary>
        public int SEIBETUNO { get; set; }
    }
}
