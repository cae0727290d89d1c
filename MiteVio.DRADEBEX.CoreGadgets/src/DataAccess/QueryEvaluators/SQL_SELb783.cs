/*
 * Lists every event entry, within one meet, of each competitor whose EXTEND8 holds text. Each row
 * carries affiliation names and the event's category, and marks the entry named in EXTEND8.
 * PrintForPrinting.ExecuteSQL_SELb783 builds the evaluator and returns what
 * DataAccessClient.Evaluate gives.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 警告 (YC) を受けた競技者と、その参加競技 (YC_KYOUGI_FLAG = 1 は EXTEND8 "競技番号,種目番号" の競技)
    /// </summary>
    public class SQL_SELb783 : QueryEvaluator<SQL_SELb783Parameters, SQL_SELb783Unit>
    {
        public SQL_SELb783()
        {
        }

        public SQL_SELb783(SQL_SELb783Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The join to TBL_KYOGISYA_SANKAKYOGI gives one row per entry: a competitor with
                // three entries yields three rows, and one with none yields no row at all.
                // split_part takes the text before the first comma and compares it with the event
                // number as text. With EXTEND8 '12,3', only the row for event 12 gets
                // YC_KYOUGI_FLAG 1. A value without a comma is compared whole.
                return "select S.KYOGISYANO, S.NUMBER1, S.NUMBER2, S.KYOGISYAMEI, S.KYOGISYAFLG, S.SEINEN, S.GAKUNEN,"
                    + " S.KOJINSYOZOKUTIMEI, Z.SYOZOKUMEI, T.SYOZOKUTIMEI, X.EXTEND8, K.KYOGINO, K.KYOGIMEI, M.SYUMOKUKUBUN,"
                    + " case when split_part(X.EXTEND8, ',', 1) = K.KYOGINO::text then 1 else 0 end as YC_KYOUGI_FLAG"
                    + " from TBL_KYOGISYA_EX X join TBL_KYOGISYA S on S.TAIKAINO = X.TAIKAINO and S.KYOGISYANO = X.KYOGISYANO"
                    + " join TBL_KYOGISYA_SANKAKYOGI E on E.TAIKAINO = S.TAIKAINO and E.KYOGISYANO = S.KYOGISYANO"
                    + " join TBL_KYOGI K on K.TAIKAINO = E.TAIKAINO and K.KYOGINO = E.KYOGINO"
                    + " left join TBL_SYUMOKU_MASTER M on M.SYUMOKUNO = K.SYUMOKUNO"
                    + " left join TBL_SYOZOKU Z on Z.TAIKAINO = S.TAIKAINO and Z.SYOZOKUNO = S.SYOZOKUNO1"
                    + " left join TBL_SYOZOKUTI T on T.SYOZOKUTINO = Z.SYOZOKUTINO"
                    + " where X.TAIKAINO = @TAIKAINO and coalesce(X.EXTEND8, '') <> ''"
                    + " order by S.NUMBER1, S.NUMBER2, S.KYOGISYANO, K.KYOGINO";
            }
        }
    }

    public class SQL_SELb783Parameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_SELb783Unit
    {
        public int KYOGISYANO { get; set; }
        public string NUMBER1 { get; set; }
        public int NUMBER2 { get; set; }
        public string KYOGISYAMEI { get; set; }
        public int KYOGISYAFLG { get; set; }
        public string SEINEN { get; set; }
        public string GAKUNEN { get; set; }
        public string KOJINSYOZOKUTIMEI { get; set; }
        public string SYOZOKUMEI { get; set; }
        public string SYOZOKUTIMEI { get; set; }
        public string EXTEND8 { get; set; }
        public int KYOGINO { get; set; }
        public string KYOGIMEI { get; set; }
        /// <summary>
        /// Null when the event's type has no master row, since that join is a left join.
        /// </summary>
        public int SYUMOKUKUBUN { get; set; }
        /// <summary>
        /// 1 on the entry whose event number equals the first field of EXTEND8, and 0 otherwise.
        /// </summary>
        public int YC_KYOUGI_FLAG { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELb783 ExecuteSQL_SELb783(SQL_SELb783Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELb783(parameters));
        }
    }
}
