/*
 * These row objects are copied from query results. Each constructor copies the query fields and
 * sets the comment abbreviation to empty. The section row's SectionRecord, RealRecord, Difference
 * and IsAdvancing are not copied, so they keep their default values until something sets them.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.MN01900
{
    /// <summary>
    /// 関門の成績の1行 (競技者、通過順位と通過記録、前の関門の通過記録、コメント略称)
    /// </summary>
    public class MN01903KanmonDataUnit
    {
        public MN01903KanmonDataUnit(SQL_SEL061fUnit unit)
        {
            this.KYOGISYANO = unit.KYOGISYANO;
            this.NUMBER1 = unit.NUMBER1;
            this.NUMBER2 = unit.NUMBER2;
            this.KYOGISYAKANA = unit.KYOGISYAKANA;
            this.KYOGISYAMEI = unit.KYOGISYAMEI;
            this.OPENFLG = unit.OPENFLG;
            this.TUKAJYUNI = unit.TUKAJYUNI;
            this.TUKAKIROKU = unit.TUKAKIROKU;
            this.PREKIROKU = unit.PREKIROKU;
            this.SYUKKETU = unit.SYUKKETU;
            this.LANE = unit.LANE;
            this.SYOZOKUMEI = unit.SYOZOKUMEI;
            this.SYOZOKUTIMEI = unit.SYOZOKUTIMEI;
            // The comment abbreviation starts as empty, not null.
            this.COMMENTRYAKU = string.Empty;
        }

        /// <summary>
        /// ComparerKanmon uses this as the final tiebreak after NUMBER1 and NUMBER2.
        /// </summary>
        public int KYOGISYANO { get; set; }
        public string NUMBER1 { get; set; }
        public int NUMBER2 { get; set; }
        public string KYOGISYAKANA { get; set; }
        public string KYOGISYAMEI { get; set; }
        public int OPENFLG { get; set; }
        /// <summary>
        /// ComparerKanmon treats a value of 0 or below as unranked and sorts it last when
        /// ascending.
        /// </summary>
        public int TUKAJYUNI { get; set; }
        public decimal TUKAKIROKU { get; set; }
        public decimal PREKIROKU { get; set; }
        public int SYUKKETU { get; set; }
        public int LANE { get; set; }
        public string SYOZOKUMEI { get; set; }
        public string SYOZOKUTIMEI { get; set; }
        public string COMMENTRYAKU { get; set; }
    }

    /// <summary>
    /// 駅伝の区間の成績の1行 (チーム、走者、区間と中継所の順位と記録、トップとの差、繰り上げスタート)
    /// </summary>
    public class MN01903KukanDataUnit
    {
        /// <summary>
        /// Only query fields are copied here. The records, the difference and the advanced-start
        /// flag stay 0 or false.
        /// </summary>
        public MN01903KukanDataUnit(SQL_SEL0630Unit unit)
        {
            this.TeamNo = unit.TEAMNO;
            this.TeamKana = unit.TEAMKANA;
            this.TeamName = unit.TEAMNAME;
            this.AthleteKana = unit.ATHLETEKANA;
            this.AthleteName = unit.ATHLETENAME;
            this.OpenFlg = unit.OPENFLG;
            this.SectionID = unit.SECTIONID;
            this.SectionOrder = unit.SECTIONORDER;
            this.RealOrder = unit.REALORDER;
            this.Attendance = unit.ATTENDANCE;
            this.LaneNo = unit.LANENO;
            this.BelongName = unit.BELONGNAME;
            this.BelongingGroundName = unit.BELONGINGGROUNDNAME;
            this.PreviousRecord = unit.PREVIOUSRECORD;
            this.StartTime = unit.STARTTIME;
            this.CommentRyaku = string.Empty;
        }

        /// <summary>
        /// ComparerKukan uses the team number as its default key and as the tiebreak for both order
        /// keys.
        /// </summary>
        public int TeamNo { get; set; }
        public string TeamKana { get; set; }
        public string TeamName { get; set; }
        public string AthleteKana { get; set; }
        public string AthleteName { get; set; }
        public int OpenFlg { get; set; }
        public int SectionID { get; set; }
        /// <summary>
        /// A value of 0 or below is treated as unranked by ComparerKukan.
        /// </summary>
        public int SectionOrder { get; set; }
        public decimal SectionRecord { get; set; }
        /// <summary>
        /// This is the passing order at the relay station. A value of 0 or below sorts last when
        /// ascending.
        /// </summary>
        public int RealOrder { get; set; }
        public decimal RealRecord { get; set; }
        public decimal Difference { get; set; }
        public bool IsAdvancing { get; set; }
        public int Attendance { get; set; }
        public int LaneNo { get; set; }
        public string BelongName { get; set; }
        public string BelongingGroundName { get; set; }
        public decimal PreviousRecord { get; set; }
        public decimal StartTime { get; set; }
        /// <summary>
        /// The comment abbreviation starts as empty, like COMMENTRYAKU in the checkpoint row.
        /// </summary>
        public string CommentRyaku { get; set; }
    }
}
