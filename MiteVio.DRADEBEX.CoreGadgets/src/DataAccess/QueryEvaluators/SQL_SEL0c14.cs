/*
 * Lists every TBL_KONSEI_SYUKEI row of one meet with its event name, the competitor's name and
 * GAKUNEN, and the competitor's first affiliation and its TBL_SYOZOKUTI. Rows are ordered by
 * SYOZOKUTINO, then event, JYUNI and KYOGISYANO. SQL_SEL0c16 selects the same columns and differs
 * only in sorting by SYOZOKUNO. Printing.ExecuteSQL_SEL0c14 evaluates the query.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の混成競技の総合成績 (所属地別)
    /// </summary>
    public class SQL_SEL0c14 : QueryEvaluator<SQL_SEL0c14Parameters, SQL_SEL0c14Unit>
    {
        public SQL_SEL0c14()
        {
        }

        public SQL_SEL0c14(SQL_SEL0c14Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The affiliation joins are left joins, so a competitor whose SYOZOKUNO1 has no
                // match still appears, with null affiliation columns. Those rows carry a null
                // SYOZOKUTINO, which PostgreSQL sorts last in ascending order. JYUNI is compared
                // as stored, so a stored 0 sorts ahead of 1.
                return "select Z.SYOZOKUNO, Z.SYOZOKUMEI, Z.SYOZOKUTINO, T.SYOZOKUTIMEI, C.KYOGINO, K.KYOGIMEI, C.KYOGISYANO, S.KYOGISYAMEI, S.GAKUNEN,"
                    + " C.JYUNI, C.TOKUTEN, C.TOKUTENFLG, C.RCOMMENT"
                    + " from TBL_KONSEI_SYUKEI C join TBL_KYOGI K on K.TAIKAINO = C.TAIKAINO and K.KYOGINO = C.KYOGINO"
                    + " join TBL_KYOGISYA S on S.TAIKAINO = C.TAIKAINO and S.KYOGISYANO = C.KYOGISYANO"
                    + " left join TBL_SYOZOKU Z on Z.TAIKAINO = S.TAIKAINO and Z.SYOZOKUNO = S.SYOZOKUNO1"
                    + " left join TBL_SYOZOKUTI T on T.SYOZOKUTINO = Z.SYOZOKUTINO"
                    + " where C.TAIKAINO = @TAIKAINO"
                    + " order by Z.SYOZOKUTINO, C.KYOGINO, C.JYUNI, C.KYOGISYANO";
            }
        }
    }

    public class SQL_SEL0c14Parameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_SEL0c14Unit
    {
        public int SYOZOKUNO { get; set; }
        public string SYOZOKUMEI { get; set; }
        public int SYOZOKUTINO { get; set; }
        public string SYOZOKUTIMEI { get; set; }
        public int KYOGINO { get; set; }
        public string KYOGIMEI { get; set; }
        public int KYOGISYANO { get; set; }
        public string KYOGISYAMEI { get; set; }
        public string GAKUNEN { get; set; }
        public int JYUNI { get; set; }
        public int TOKUTEN { get; set; }
        public int TOKUTENFLG { get; set; }
        public string RCOMMENT { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Printing
    {
        public static SQL_SEL0c14 ExecuteSQL_SEL0c14(SQL_SEL0c14Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0c14(parameters));
        }
    }
}
