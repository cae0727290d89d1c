/*
 * Collects the rows of a team CSV into teams keyed by チームNO, kept in the order each team number
 * first appears. The caller passes AddTeamDefinition one row at a time. The first row with a new
 * チームNO creates the AthleteTeam and fills every team-level field from that row; later rows' team
 * columns are ignored. Every row, the first one included, adds one Athlete member carrying that
 * row's line value. Enumeration yields teams in insertion order and each team's members in row
 * order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using RecordAdapter = MiteVio.DRADEBEX.UtilityEfml.Competition.RecordAdapterForPrint;

namespace MiteVio.DRADEBEX.ClientUtilities.CSV
{
    /// <summary>
    /// チーム CSV の行をチームごとにまとめたもの (チームNO の初出順)
    /// </summary>
    internal class AthleteTeamMap : IEnumerable<AthleteTeam>
    {
        /// <summary>
        /// Insertion order is the order of first appearance; teams are found by a linear search on
        /// TeamNo.
        /// </summary>
        private readonly List<AthleteTeam> teams = new List<AthleteTeam>();

        /// <summary>
        /// チームの数
        /// </summary>
        internal int Count
        {
            get { return this.teams.Count; }
        }

        /// <summary>
        /// チーム CSV の1行 (チームのメンバー1人) を加える。チームの情報はそのチームの最初の行から取る。
        /// </summary>
        /// <param name="values">行の値 (DataFormatter.Parse の結果に「個人所属地」を加えたもの)</param>
        /// <param name="line">行の番号 (お知らせのため)</param>
        internal void AddTeamDefinition(Dictionary<string, string> values, int line)
        {
            int teamNo = Utility.ConvertToInt32(values["チームNO"]);
            // A linear search runs for every row, so the cost grows with the number of teams
            // already seen.
            AthleteTeam team = this.teams.Find(t => t.TeamNo == teamNo);
            if (team == null)
            {
                team = new AthleteTeam();
                team.TeamNo = teamNo;
                team.Name = values["チーム名"];
                team.NameRuby = values["チーム名カナ"];
                team.ShortName = values["チーム名略称"];
                team.OfficialName = values["チーム名正式名称"];
                team.Belonging1st = Utility.ConvertToInt32(values["所属コード"]);
                team.IndividualBelongingGround = values["個人所属地"];
                team.EventNo = Utility.ConvertToNullableInt32(values["参加競技-競技コード"]);
                team.OpenEntryCode = Utility.ConvertToInt32(values["参加競技-オープン参加FLG"]);
                team.RecordCode = Utility.ConvertToNullableInt32(values["参加競技-記録FLG"]);
                // If the personal record does not convert, the problem is reported and the team is
                // still added with Record left unset.
                try
                {
                    team.Record = RecordAdapter.ConvertToDecimal(values["参加競技-自己記録"], CodeCategory.EventCode, values["参加競技-競技コード"]);
                }
                catch (Exception ex)
                {
                    // The notice shows line + 1 and goes into CSVDataAccess's shared notice list,
                    // so it is displayed with the other input notices.
                    CSVDataAccess.ReportNotice("{0}： {1}行目。{2}", DataFormatter.GetDataDefinitionOf(DataKind.Team).Title, line + 1, ex.Message);
                }
                // The team is added only when it is new; rows for an existing team go straight to
                // adding a member.
                this.teams.Add(team);
            }
            // Each row adds a member, even when 競技者NO is empty; the Athlete summary describes such
            // members as not to be registered.
            Athlete member = new Athlete();
            member.AthleteNo = Utility.ConvertToNullableInt32(values["競技者NO"]);
            member.Id = Utility.ConvertToNullableInt32(values["ID"]);
            // Stores the line value exactly as passed, without the + 1 used in the notice.
            member.MagicNo = line;
            team.Add(member);
        }

        public IEnumerator<AthleteTeam> GetEnumerator()
        {
            return this.teams.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    /// <summary>
    /// チーム (競技者としてのチームと、その参加競技、メンバー)
    /// </summary>
    internal class AthleteTeam : IEnumerable<Athlete>
    {
        /// <summary>
        /// Members are kept in the order of Add calls, which is the order of the CSV rows.
        /// </summary>
        private readonly List<Athlete> members = new List<Athlete>();

        internal int TeamNo { get; set; }

        internal int Belonging1st { get; set; }

        internal string Name { get; set; }

        internal string NameRuby { get; set; }

        internal string ShortName { get; set; }

        internal string OfficialName { get; set; }

        internal string IndividualBelongingGround { get; set; }

        /// <summary>
        /// 参加競技の競技NO
        /// </summary>
        internal int? EventNo { get; set; }

        /// <summary>
        /// 参加競技の自己記録
        /// </summary>
        internal decimal? Record { get; set; }

        /// <summary>
        /// 参加競技のオープン参加FLG
        /// </summary>
        internal int OpenEntryCode { get; set; }

        /// <summary>
        /// 参加競技の記録FLG
        /// </summary>
        internal int? RecordCode { get; set; }

        /// <summary>
        /// メンバー (CSV の行順)
        /// </summary>
        internal Athlete this[int index]
        {
            // The List indexer throws ArgumentOutOfRangeException for an index outside 0 to count
            // − 1.
            get { return this.members[index]; }
        }

        internal void Add(Athlete member)
        {
            this.members.Add(member);
        }

        public IEnumerator<Athlete> GetEnumerator()
        {
            return this.members.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    /// <summary>
    /// チームのメンバー
    /// </summary>
    internal class Athlete
    {
        /// <summary>
        /// 競技者NO (空ならメンバーとして登録しない)
        /// </summary>
        internal int? AthleteNo { get; set; }

        /// <summary>
        /// チームの中の番号
        /// </summary>
        internal int? Id { get; set; }

        /// <summary>
        /// CSV の行の番号
        /// </summary>
        internal int MagicNo { get; set; }
    }
}
