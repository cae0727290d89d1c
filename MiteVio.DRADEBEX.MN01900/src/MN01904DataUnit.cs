/*
 * Holds one row of the time-race ranking for display. Two public constructors accept either of two
 * query row types that carry the same fields, and pass them to one private constructor. That
 * constructor copies the fields and derives the formatted record text once. Every property can
 * still be set afterwards.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;

namespace MiteVio.DRADEBEX.MN01900
{
    /// <summary>
    /// タイムレース集計の1行: 総合順位、競技者、記録 (KIROKUSTR は記録区分の形の文字)、風、出欠、コメント番号、走った組・着順・レーン
    /// </summary>
    public class MN01904DataUnit
    {
        /// <summary>
        /// Maps a SQL_SEL1114Unit row field by field. The argument order must match the private
        /// constructor's parameter list: many neighbouring parameters share the type int or string,
        /// so a swap would still compile.
        /// </summary>
        public MN01904DataUnit(SQL_SEL1114Unit unit)
            : this(unit.JYUNI, unit.OPENFLG, unit.KYOGISYANO, unit.NUMBER1, unit.NUMBER2, unit.KYOGISYAKANA, unit.KYOGISYAMEI, unit.SYOZOKUMEI,
                   unit.KOJINSYOZOKUTIMEI, unit.KIROKU, unit.KIROKUKUBUN, unit.KAZE, unit.SYUKKETU, unit.COMMENT, unit.PRESYUKEIKUMI, unit.PRESYUKEIJYUNI, unit.PRESYUKEILANE)
        {
        }

        /// <summary>
        /// Same mapping for SQL_SEL1115Unit rows; keep it in step with the constructor above.
        /// </summary>
        public MN01904DataUnit(SQL_SEL1115Unit unit)
            : this(unit.JYUNI, unit.OPENFLG, unit.KYOGISYANO, unit.NUMBER1, unit.NUMBER2, unit.KYOGISYAKANA, unit.KYOGISYAMEI, unit.SYOZOKUMEI,
                   unit.KOJINSYOZOKUTIMEI, unit.KIROKU, unit.KIROKUKUBUN, unit.KAZE, unit.SYUKKETU, unit.COMMENT, unit.PRESYUKEIKUMI, unit.PRESYUKEIJYUNI, unit.PRESYUKEILANE)
        {
        }

        private MN01904DataUnit(int jyuni, int openflg, int kyogisyano, string number1, int number2, string kana, string mei, string syozokumei,
            string kojinsyozokutimei, decimal kiroku, int kirokukubun, string kaze, int syukketu, string comment, int kumi, int kumiJyuni, int lane)
        {
            this.JYUNI = jyuni;
            this.OPENFLG = openflg;
            this.KYOGISYANO = kyogisyano;
            this.NUMBER1 = number1;
            this.NUMBER2 = number2;
            this.KYOGISYAKANA = kana;
            this.KYOGISYAMEI = mei;
            this.SYOZOKUMEI = syozokumei;
            this.KOJINSYOZOKUTIMEI = kojinsyozokutimei;
            this.KIROKU = kiroku;
            // Only a positive KIROKU is formatted, using the row's KIROKUKUBUN; 0 or a negative
            // value gives an empty string. KIROKUSTR is computed only here, so setting KIROKU
            // later leaves it unchanged.
            this.KIROKUSTR = kiroku > 0 ? RecordConverter.ConvertToString(kirokukubun, 0, kiroku) : string.Empty;
            this.KAZE = kaze;
            this.SYUKKETU = syukketu;
            this.COMMENT = comment;
            this.PRESYUKEIKUMI = kumi;
            this.PRESYUKEIJYUNI = kumiJyuni;
            this.PRESYUKEILANE = lane;
        }

        public int JYUNI { get; set; }
        public int OPENFLG { get; set; }
        public int KYOGISYANO { get; set; }
        public string NUMBER1 { get; set; }
        public int NUMBER2 { get; set; }
        public string KYOGISYAKANA { get; set; }
        public string KYOGISYAMEI { get; set; }
        public string SYOZOKUMEI { get; set; }
        public string KOJINSYOZOKUTIMEI { get; set; }
        public decimal KIROKU { get; set; }
        public string KIROKUSTR { get; set; }
        public string KAZE { get; set; }
        public int SYUKKETU { get; set; }
        public string COMMENT { get; set; }
        public int PRESYUKEIKUMI { get; set; }
        public int PRESYUKEIJYUNI { get; set; }
        public int PRESYUKEILANE { get; set; }
    }
}
