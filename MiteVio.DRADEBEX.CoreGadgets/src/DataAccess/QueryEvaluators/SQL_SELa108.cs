/*
 * Reads the all-time records of a meet from TBL_REKIDAI in record-number order, together with the
 * event, discipline, category and comment masters. For combined events it also adds the breakdown
 * master and the breakdown's own discipline. The caller supplies the discipline-class codes that
 * count as ekiden (@SYUMOKUKUBUN_EKI) and combined (@SYUMOKUKUBUN_KON), and the suffix text @KU.
 * SQL_SELa109 and SQL_SELa10b take a REKIDAINO from these rows to read the laps and the breakdown
 * marks of one record.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の歴代記録。PKIROKU/PSYUBETU/PSYUMOKU = 記録名・種別・種目の印刷順。駅伝の区間記録 (SABUNO = 区) は競技名に「n区」(@KU) を付け、混成の内訳種目の記録 (SABUNO = 内訳の種目番号) は内訳種目名を付けてその種目の区分で返す。ID = 区または内訳の順 (競技全体の記録は 0) (帳票 C040201/C040202 歴代記録一覧)
    /// </summary>
    public class SQL_SELa108 : QueryEvaluator<SQL_SELa108Parameters, SQL_SELa108Unit>
    {
        public SQL_SELa108()
        {
        }

        public SQL_SELa108(SQL_SELa108Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The ekiden branch of the KYOGIMEI case is tested first. With SABUNO 3, the name
                // becomes the event name, a space, "3", then @KU. A null @KU makes the whole
                // concatenation null under SQL's || rules. C and P can only match when the event
                // is combined, because that test is part of the join condition. A nonzero SABUNO
                // with no breakdown master row therefore keeps the plain event name, and its ID
                // falls back to SABUNO itself. A null SABUNO gives ID 0.
                return "select R.REKIDAINO, R.KYOGINO, R.SABUNO,"
                    + " case when M.SYUMOKUKUBUN = @SYUMOKUKUBUN_KON and coalesce(R.SABUNO, 0) <> 0 then coalesce(C.ID, R.SABUNO) else coalesce(R.SABUNO, 0) end as ID,"
                    + " K.SEIBETUNO, K.SYUBETUNO, CM.PRINTNO as PKIROKU, SB.PRINTNO as PSYUBETU, M.PRINTNO as PSYUMOKU, R.COMMENTNO, CM.COMMENTMEI,"
                    + " case when M.SYUMOKUKUBUN = @SYUMOKUKUBUN_EKI and coalesce(R.SABUNO, 0) <> 0 then K.KYOGIMEI || ' ' || R.SABUNO || @KU"
                    + " when P.SYUMOKUNO is not null then K.KYOGIMEI || ' ' || P.SYUMOKUMEI else K.KYOGIMEI end as KYOGIMEI,"
                    + " coalesce(P.SYUMOKUKUBUN, M.SYUMOKUKUBUN) as SYUMOKUKUBUN, coalesce(P.KIROKUKUBUN, M.KIROKUKUBUN) as KIROKUKUBUN,"
                    + " R.KIROKU, R.SENSYUMEI, R.KOJINSYOZOKUTIMEI, R.SYOZOKUMEI, R.HIDUKE, R.SOKUTEI"
                    + " from TBL_REKIDAI R"
                    + " join TBL_KYOGI K on K.TAIKAINO = R.TAIKAINO and K.KYOGINO = R.KYOGINO"
                    + " left join TBL_SYUMOKU_MASTER M on M.SYUMOKUNO = K.SYUMOKUNO"
                    + " left join TBL_SYUBETU_MASTER SB on SB.SYUBETUNO = K.SYUBETUNO"
                    + " left join TBL_COMMENT_MASTER CM on CM.COMMENTNO = R.COMMENTNO"
                    + " left join TBL_KONSEI_MASTER C on M.SYUMOKUKUBUN = @SYUMOKUKUBUN_KON and C.SYUMOKUNO = K.SYUMOKUNO and C.KONSEINO = R.SABUNO"
                    + " left join TBL_SYUMOKU_MASTER P on P.SYUMOKUNO = C.KONSEINO"
                    + " where R.TAIKAINO = @TAIKAINO"
                    + " order by R.REKIDAINO";
            }
        }
    }

    /// <summary>
    /// SYUMOKUKUBUN_EKI, SYUMOKUKUBUN_KON and KU exist only to steer the CASE expressions and the
    /// breakdown join. They do not filter rows.
    /// </summary>
    public class SQL_SELa108Parameters
    {
        public int TAIKAINO { get; set; }
        public int SYUMOKUKUBUN_EKI { get; set; }
        public int SYUMOKUKUBUN_KON { get; set; }
        public string KU { get; set; }
    }

    public class SQL_SELa108Unit
    {
        public int REKIDAINO { get; set; }
        public int KYOGINO { get; set; }
        /// <summary>
        /// 0 for a whole-event record. Otherwise it is the breakdown master's ID or SABUNO, as the
        /// CASE chooses.
        /// </summary>
        public int ID { get; set; }
        public string KYOGIMEI { get; set; }
        public decimal KIROKU { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForCompetitionManagement
    {
        /// <summary>
        /// Evaluates a new SQL_SELa108 through DataAccessClient; when called with no argument, null
        /// is passed to the constructor.
        /// </summary>
        public static SQL_SELa108 ExecuteSQL_SELa108(SQL_SELa108Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa108(parameters));
        }
    }
}
