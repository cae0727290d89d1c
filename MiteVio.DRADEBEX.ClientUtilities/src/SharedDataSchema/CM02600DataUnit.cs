/*
 * Holds one row of historical records. The query-row constructor copies every column as it is,
 * with no replacement of missing values. The parameterless constructor leaves all fields at their
 * defaults, so a comment-only entry sets just the comment fields it needs.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema
{
    /// <summary>
    /// 歴代記録の1件 (コメント略称、選手名、記録、計測区分、日付)
    /// </summary>
    public class CM02600DataUnit
    {
        /// <summary>
        /// 記録のコメントだけの1件 (CM02300 がコメントを印刷順に並べ直すとき)
        /// </summary>
        public CM02600DataUnit()
        {
        }

        public CM02600DataUnit(SQL_SEL0607Unit unit)
        {
            this.COMMENTRYAKU = unit.COMMENTRYAKU;
            // SENSYUMEI from the row goes into KYOGISYAMEI and HIDUKE into DATE, so these property
            // names differ from the column names.
            this.KYOGISYAMEI = unit.SENSYUMEI;
            this.REKIDAIKIROKU = unit.KIROKU;
            this.SOKUTEI = unit.SOKUTEI;
            this.DATE = unit.HIDUKE;
            this.COMMENTNO = unit.COMMENTNO;
            this.COMMENTMEI = unit.COMMENTMEI;
            this.PRINTNO = unit.PRINTNO;
        }

        public string COMMENTRYAKU { get; set; }

        public string KYOGISYAMEI { get; set; }

        public decimal REKIDAIKIROKU { get; set; }

        public int SOKUTEI { get; set; }

        public string DATE { get; set; }

        /// <summary>
        /// コメントNO (大会新、県新 ...)
        /// </summary>
        public int COMMENTNO { get; set; }

        /// <summary>
        /// コメント名
        /// </summary>
        public string COMMENTMEI { get; set; }

        /// <summary>
        /// コメントの印刷順
        /// </summary>
        public int PRINTNO { get; set; }
    }
}
