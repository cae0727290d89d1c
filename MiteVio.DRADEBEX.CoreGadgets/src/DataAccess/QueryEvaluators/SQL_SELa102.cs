/*
 * Lists the entries of one KYOGINO in a TAIKAINO from TBL_KYOGISYA_SANKAKYOGI. Each entry carries
 * its TBL_KYOGI, TBL_SYUMOKU_MASTER and TBL_KYOGISYA details and the TBL_SYOZOKU names for
 * SYOZOKUNO1 and SYOZOKUNO2. SQL_SELa102Parameters supplies the two keys, and SQL_SELa102Unit
 * lists the columns. PrintForCompetitionManagement.ExecuteSQL_SELa102 runs the query through
 * DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技の参加者 (競技者またはチーム)、競技者番号の順。SYOZOKU1/SYOZOKU2 = 第1・第2所属の名前 (帳票 C040402 競技者一覧(競技別))
    /// </summary>
    public class SQL_SELa102 : QueryEvaluator<SQL_SELa102Parameters, SQL_SELa102Unit>
    {
        public SQL_SELa102()
        {
        }

        public SQL_SELa102(SQL_SELa102Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The joins to TBL_KYOGI and TBL_KYOGISYA are inner, so an entry row without a
                // matching row in either table is dropped. The SYUMOKU, SYOZOKU and SYOZOKUTI
                // joins are left joins that only leave their names null. SYOZOKUMEI and SYOZOKU1
                // read the same SZ column, while SYOZOKU2 comes from a second TBL_SYOZOKU join on
                // SYOZOKUNO2. Unlike SQL_SELa101 and SQL_SELa103, there is no KYOGISYAFLG filter,
                // so rows with any flag value appear. KIROKU falls back to 0 when null.
                return "select S.TAIKAINO, S.KYOGINO, K.KYOGIMEI, M.SYUMOKUKUBUN, M.KIROKUKUBUN, coalesce(S.KIROKU, 0) as KIROKU, S.KIROKUFLG, S.OPENFLG,"
                    + " KY.KYOGISYANO, KY.NUMBER1, KY.NUMBER2, KY.KYOGISYAMEI, KY.KYOGISYAKANA, KY.KYOGISYARYAKU, KY.KYOGISYASEISIKI, KY.SEIBETU,"
                    + " KY.GAKUNEN, KY.SEINEN, KY.KOJINSYOZOKUTIMEI, KY.RIKUREN, SZ.SYOZOKUMEI, ST.SYOZOKUTIMEI, SZ.SYOZOKUMEI as SYOZOKU1, SZ2.SYOZOKUMEI as SYOZOKU2"
                    + " from TBL_KYOGISYA_SANKAKYOGI S"
                    + " join TBL_KYOGI K on K.TAIKAINO = S.TAIKAINO and K.KYOGINO = S.KYOGINO"
                    + " left join TBL_SYUMOKU_MASTER M on M.SYUMOKUNO = K.SYUMOKUNO"
                    + " join TBL_KYOGISYA KY on KY.TAIKAINO = S.TAIKAINO and KY.KYOGISYANO = S.KYOGISYANO"
                    + " left join TBL_SYOZOKU SZ on SZ.TAIKAINO = KY.TAIKAINO and SZ.SYOZOKUNO = KY.SYOZOKUNO1"
                    + " left join TBL_SYOZOKUTI ST on ST.SYOZOKUTINO = SZ.SYOZOKUTINO"
                    + " left join TBL_SYOZOKU SZ2 on SZ2.TAIKAINO = KY.TAIKAINO and SZ2.SYOZOKUNO = KY.SYOZOKUNO2"
                    + " where S.TAIKAINO = @TAIKAINO and S.KYOGINO = @KYOGINO"
                    + " order by KY.KYOGISYANO";
            }
        }
    }

    public class SQL_SELa102Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    public class SQL_SELa102Unit
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public string KYOGIMEI { get; set; }
        public int SYUMOKUKUBUN { get; set; }
        public int KIROKUKUBUN { get; set; }
        /// <summary>
        /// This is 0, not null, when the entry has no KIROKU.
        /// </summary>
        public decimal KIROKU { get; set; }
        public int KIROKUFLG { get; set; }
        public int OPENFLG { get; set; }
        public int KYOGISYANO { get; set; }
        public string NUMBER1 { get; set; }
        public int NUMBER2 { get; set; }
        public string KYOGISYAMEI { get; set; }
        public string KYOGISYAKANA { get; set; }
        public string KYOGISYARYAKU { get; set; }
        public string KYOGISYASEISIKI { get; set; }
        public int SEIBETU { get; set; }
        public string GAKUNEN { get; set; }
        public string SEINEN { get; set; }
        public string KOJINSYOZOKUTIMEI { get; set; }
        public string RIKUREN { get; set; }
        public string SYOZOKUMEI { get; set; }
        public string SYOZOKUTIMEI { get; set; }
        /// <summary>
        /// Same value as SYOZOKUMEI, under a second name.
        /// </summary>
        public string SYOZOKU1 { get; set; }
        /// <summary>
        /// Taken from SYOZOKUNO2; null when that number has no TBL_SYOZOKU row.
        /// </summary>
        public string SYOZOKU2 { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForCompetitionManagement
    {
        public static SQL_SELa102 ExecuteSQL_SELa102(SQL_SELa102Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa102(parameters));
        }
    }
}
