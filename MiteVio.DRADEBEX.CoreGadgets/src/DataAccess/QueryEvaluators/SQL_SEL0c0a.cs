/*
 * Lists the TBL_TIMERACE rows with SYUKEINO 0 for one TAIKAINO and KYOGINO. Each row is joined to
 * its TBL_RESULT row by the six keys, and by T.SENSYUNO to the KYOGISYA tables, whose SYOZOKUNO1
 * leads on to the SYOZOKU tables. The query text lives in the internal constant Sql, which
 * CommandText returns unchanged. Printing.ExecuteSQL_SEL0c0a builds the evaluator and passes it to
 * DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技のタイムレース順位
    /// </summary>
    public class SQL_SEL0c0a : QueryEvaluator<SQL_SEL0c0aParameters, SQL_SEL0c0aUnit>
    {
        public SQL_SEL0c0a()
        {
        }

        public SQL_SEL0c0a(SQL_SEL0c0aParameters parameters)
            : base(parameters)
        {
        }

        // The time-race ranking of the event (SYUKEINO 0) with the wind and remarks of the heat each one ran;
        // KIROKU is the mark as text with its 2 or 3 decimals, as the reports split and pad it.
        internal const string Sql = "select T.SYUKEINO, T.KYOGINO, T.SUBNO, T.ROUNDNO, T.KUMINO as KUMI, T.LANE, T.JYUNI, T.RCOMMENT, "
            + "cast(case when T.KIROKU = round(T.KIROKU, 2) then round(T.KIROKU, 2) else round(T.KIROKU, 3) end as varchar) as KIROKU, "
            + "R.EXTEND1, R.EXTEND1 as KAZE, R.EXTEND5, "
            + "Y.NUMBER1, Y.NUMBER2, Y.KYOGISYAMEI, Y.KYOGISYAKANA, Y.GAKUNEN, Y.SEINEN, Y.KOJINSYOZOKUTIMEI, "
            + "YE.KYOGISYAMEI_E, YE.COUNTRY, Z.SYOZOKUMEI, ZE.SYOZOKUMEI_E, ZT.SYOZOKUTIMEI, ZT.SYOZOKUTIMEI_E "
            + "from TBL_TIMERACE T "
            + "left join TBL_RESULT R on R.TAIKAINO = T.TAIKAINO and R.KYOGINO = T.KYOGINO and R.SUBNO = T.SUBNO "
            + "and R.ROUNDNO = T.ROUNDNO and R.KUMINO = T.KUMINO and R.LANE = T.LANE "
            + "left join TBL_KYOGISYA Y on Y.TAIKAINO = T.TAIKAINO and Y.KYOGISYANO = T.SENSYUNO "
            + "left join TBL_KYOGISYA_EX YE on YE.TAIKAINO = T.TAIKAINO and YE.KYOGISYANO = T.SENSYUNO "
            + "left join TBL_SYOZOKU Z on Z.TAIKAINO = T.TAIKAINO and Z.SYOZOKUNO = Y.SYOZOKUNO1 "
            + "left join TBL_SYOZOKU_EX ZE on ZE.TAIKAINO = T.TAIKAINO and ZE.SYOZOKUNO = Y.SYOZOKUNO1 "
            + "left join TBL_SYOZOKUTI ZT on ZT.SYOZOKUTINO = Z.SYOZOKUTINO "
            + "where T.TAIKAINO = @TAIKAINO and T.SYUKEINO = 0 and T.KYOGINO = @KYOGINO "
            + "order by T.JYUNI, T.KIROKU";

        /// <summary>
        /// The case in Sql tests whether KIROKU equals its 2-place rounding. 10.5 does, so
        /// round(10.5, 2) is cast; 10.1234 differs from 10.12, so round(10.1234, 3), which is
        /// 10.123, is cast. The order by names T.KIROKU, so rows with equal JYUNI sort by the
        /// numeric column, not the text alias. Every join is a left join, so a time-race row with
        /// no result or no KYOGISYA row is still listed, with nulls in those columns.
        /// </summary>
        protected override string CommandText
        {
            get
            {
                return Sql;
            }
        }
    }

    public class SQL_SEL0c0aParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    public class SQL_SEL0c0aUnit
    {
        public int SYUKEINO { get; set; }
        public int KYOGINO { get; set; }
        /// <summary>
        /// Named KUMI to match the alias given to T.KUMINO in Sql.
        /// </summary>
        public int KUMI { get; set; }
        public int LANE { get; set; }
        public int JYUNI { get; set; }
        public string KIROKU { get; set; }
        public string RCOMMENT { get; set; }
        public string EXTEND1 { get; set; }
        public string KAZE { get; set; }
        public string EXTEND5 { get; set; }
        public string NUMBER1 { get; set; }
        public int NUMBER2 { get; set; }
        public string KYOGISYAMEI { get; set; }
        public string KYOGISYAKANA { get; set; }
        public string GAKUNEN { get; set; }
        public string SEINEN { get; set; }
        public string KOJINSYOZOKUTIMEI { get; set; }
        public string KYOGISYAMEI_E { get; set; }
        public string COUNTRY { get; set; }
        public string SYOZOKUMEI { get; set; }
        public string SYOZOKUMEI_E { get; set; }
        public string SYOZOKUTIMEI { get; set; }
        public string SYOZOKUTIMEI_E { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Printing
    {
        public static SQL_SEL0c0a ExecuteSQL_SEL0c0a(SQL_SEL0c0aParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0c0a(parameters));
        }
    }
}
