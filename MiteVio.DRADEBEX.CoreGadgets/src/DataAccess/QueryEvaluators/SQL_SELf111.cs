/*
 * Builds rows for every team of a tournament. TBL_TEAM supplies the members (ID, KYOGISYANO), the
 * inner join to TBL_KYOGISYA on TEAMNO adds the team's own names and SYOZOKUNO1, and the left join
 * to TBL_KYOGISYA_SANKAKYOGI adds the team's events. Rows are sorted by team, event and then
 * member ID, so consecutive rows can be grouped by TEAMNO and KYOGINO.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会のチームのメンバーと参加競技 (チーム順、競技順。列順はチーム CSV の並び、自己記録は11列目)
    /// </summary>
    public class SQL_SELf111 : QueryEvaluator<SQL_SELf111Parameters, SQL_SELf111Unit>
    {
        public SQL_SELf111()
        {
        }

        public SQL_SELf111(SQL_SELf111Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "select T.TEAMNO, K.KYOGISYAMEI, K.KYOGISYAKANA, K.KYOGISYARYAKU, K.KYOGISYASEISIKI, K.SYOZOKUNO1,"
                    + " T.ID, T.KYOGISYANO, E.KYOGINO, E.OPENFLG, E.KIROKU, E.KIROKUFLG"
                    + " from TBL_TEAM T"
                    + " join TBL_KYOGISYA K on K.TAIKAINO = T.TAIKAINO and K.KYOGISYANO = T.TEAMNO"
                    + " left join TBL_KYOGISYA_SANKAKYOGI E on E.TAIKAINO = T.TAIKAINO and E.KYOGISYANO = T.TEAMNO"
                    + " where T.TAIKAINO = @TAIKAINO"
                    + " order by T.TEAMNO, E.KYOGINO, T.ID";
            }
        }
    }

    public class SQL_SELf111Parameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_SELf111Unit
    {
        public int TEAMNO { get; set; }
        public string KYOGISYAMEI { get; set; }
        public string KYOGISYAKANA { get; set; }
        public string KYOGISYARYAKU { get; set; }
        public string KYOGISYASEISIKI { get; set; }
        public int SYOZOKUNO1 { get; set; }
        public int ID { get; set; }
        public int KYOGISYANO { get; set; }
        /// <summary>
        /// This comes from the left join, so for a team with no entries the event columns are NULL
        /// in the row. Each member row is repeated once per event: two members with three events
        /// give six rows. A team without a TBL_KYOGISYA row is dropped by the inner join.
        /// </summary>
        public int KYOGINO { get; set; }
        public int OPENFLG { get; set; }
        public decimal KIROKU { get; set; }
        public int KIROKUFLG { get; set; }
    }
}
