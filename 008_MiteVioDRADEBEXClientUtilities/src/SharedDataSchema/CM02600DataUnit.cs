using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema
{
    /// <summary>
    /// 歴代記録1件 (記録の表 CM02600 / CM02601 に渡す一覧の要素)
    /// </summary>
    public class CM02600DataUnit
    {
        public CM02600DataUnit()
        {
        }

        /// <summary>
        /// 歴代記録 (SQL_SEL0607) の1行から作る
        /// </summary>
        public CM02600DataUnit(SQL_SEL0607Unit unit)
        {
            this.COMMENTNO = unit.COMMENTNO;
            this.COMMENTRYAKU = unit.COMMENTRYAKU;
            this.COMMENTMEI = unit.COMMENTMEI;
            this.PRINTNO = unit.PRINTNO;
            this.REKIDAIKIROKU = unit.KIROKU;
            this.KYOGISYAMEI = unit.SENSYUMEI;
            this.DATE = unit.HIDUKE;
            this.SOKUTEI = unit.SOKUTEI;
        }

        /// <summary>
        /// コメントNO (大会新、県新 ...)
        /// </summary>
        public int COMMENTNO { get; set; }

        /// <summary>
        /// コメント略称
        /// </summary>
        public string COMMENTRYAKU { get; set; }

        /// <summary>
        /// コメント名
        /// </summary>
        public string COMMENTMEI { get; set; }

        /// <summary>
        /// コメントの印刷順
        /// </summary>
        public int PRINTNO { get; set; }

        /// <summary>
        /// 歴代記録
        /// </summary>
        public decimal REKIDAIKIROKU { get; set; }

        /// <summary>
        /// 記録を出した選手の名前
        /// </summary>
        public string KYOGISYAMEI { get; set; }

        /// <summary>
        /// 記録の日付
        /// </summary>
        public string DATE { get; set; }

        /// <summary>
        /// 計測区分
        /// </summary>
        public int SOKUTEI { get; set; }
    }
}
