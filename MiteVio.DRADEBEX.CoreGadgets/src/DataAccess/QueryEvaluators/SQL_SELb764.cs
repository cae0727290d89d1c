/*
 * Runs the participant listing of SQL_SELb758 for one meet through a separate evaluator whose
 * parameter and row classes copy SQL_SELb758's. CompetitionManagement.ExecuteSQL_SELb764 builds it
 * from the given parameters and returns the result of DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会 (更正モード)の参加の一覧 (簡易データ入力用シートの競技者シート、A～AB 列の並び)。競技者の参加競技ごとに1行 (混成は競技と内訳種目ごと)、リレーはチームの行 (競技者名 = チーム名) とメンバーの行。性別は 男/女/混合、ラウンドは決勝 K・タイムレース T とその組・レーン、オープンは 〇。後ろの3列 (KIROKUKUBUN, SYUMOKUKUBUN, KIROKUFLG) は記録の表示用でシートには書かない (帳票 C040901)。通常モードの SELb758 と同じ
    /// </summary>
    public class SQL_SELb764 : QueryEvaluator<SQL_SELb764Parameters, SQL_SELb764Unit>
    {
        public SQL_SELb764()
        {
        }

        public SQL_SELb764(SQL_SELb764Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Returns SQL_SELb758.Sql unchanged, so individual rows, team rows, member rows
                // and the lane lookup behave the same here. Editing that constant alters both
                // evaluators.
                return SQL_SELb758.Sql;
            }
        }
    }

    public class SQL_SELb764Parameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_SELb764Unit
    {
        /// <summary>
        /// NUMBER1 and NUMBER2 concatenated as text, with null parts treated as ''.
        /// </summary>
        public string NUMBER { get; set; }
        public string KYOGISYAMEI { get; set; }
        public string KYOGISYAKANA { get; set; }
        public string KYOGISYAMEI_E { get; set; }
        public string SEIBETU { get; set; }
        public string GAKUNEN { get; set; }
        public string SEINEN { get; set; }
        public string GAPPI { get; set; }
        public string RIKUREN { get; set; }
        public string KOJINSYOZOKUTIMEI { get; set; }
        public string COUNTRY { get; set; }
        public int SYOZOKUNO1 { get; set; }
        public string SYOZOKUMEI { get; set; }
        public string SYOZOKURYAKU { get; set; }
        public string SYOZOKUKANA { get; set; }
        public string SYOZOKUMEI_E { get; set; }
        public string SYOZOKUTIMEI { get; set; }
        public string TEAMMEI { get; set; }
        public string TEAMRYAKU { get; set; }
        public string TEAMKANA { get; set; }
        public string TEAMMEI_E { get; set; }
        public string TEAMCOUNTRY { get; set; }
        public string KYOGIMEI { get; set; }
        /// <summary>
        /// 'T' for round 7, 'K' for round 6, and '' when no lane row was found; when both rounds
        /// exist, the time-race lane wins.
        /// </summary>
        public string ROUNDMEI { get; set; }
        public string KUMINO { get; set; }
        public string LANE { get; set; }
        public string OPENFLG { get; set; }
        /// <summary>
        /// Record as text, or '0' when there is none, as on combined-event component rows and relay
        /// member rows.
        /// </summary>
        public string KIROKU { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CompetitionManagement
    {
        public static SQL_SELb764 ExecuteSQL_SELb764(SQL_SELb764Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELb764(parameters));
        }
    }
}
