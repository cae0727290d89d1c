/*
 * Holds the rows of the schedule list and the event list. ClassDataUnit copies one SEL061a group
 * row and, through the second constructor, one SEL061b lap of it; rows without a lap carry -1 and
 * empty strings in the lap fields. Its computed properties turn stored codes into display text
 * through the code maps. ClassDataUnitKyogi holds one SEL0c04 event, with a round list filled by
 * AddDataUnitRound in call order.
 */
using System.Collections.Generic;

using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;

using DBParam = MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.MN00600
{
    /// <summary>
    /// カレンダー別一覧の1行: 日程の組 (SEL061a) と、道路競技ではそのラップ (SEL061b)
    /// </summary>
    public class ClassDataUnit
    {
        /// <summary>
        /// Kept private and read only by TyakudoriAndPlus, whose getter treats int.MinValue as no
        /// value.
        /// </summary>
        private readonly int tyakudori;
        private readonly int plus;
        private readonly string kumibasyo;
        /// <summary>
        /// Lap state codes from the lap row, compared with the LapState code group in
        /// LapStatusString; -1 in rows without a lap.
        /// </summary>
        private readonly int lapKyogiflg;
        private readonly int lapKyogiflg2;
        /// <summary>
        /// Comma-separated terminal names from the lap row; LapStatusString uses only the last name
        /// of each.
        /// </summary>
        private readonly string lapHost;
        private readonly string lapHost2;

        /// <summary>
        /// ラップのない行 (ラップNO・ラップID・ラップの状態は -1、名称・端末は空)
        /// </summary>
        public ClassDataUnit(DBParam.SQL_SEL061aUnit unit)
        {
            this.KYOGINO = unit.KYOGINO;
            this.SUBNO = unit.SUBNO;
            this.ROUNDNO = unit.ROUNDNO;
            this.KUMINO = unit.KUMINO;
            this.KUMIKAISI = unit.KUMIKAISI;
            this.KUMISYOSYU = unit.KUMISYOSYU;
            this.KYOGIMEI = unit.KYOGIMEI;
            this.SUBMEI = unit.SUBMEI;
            this.ROUNDMEI = unit.ROUNDMEI;
            this.SYUMOKUKUBUN = unit.SYUMOKUKUBUN;
            this.SUBSYUMOKUKUBUN = unit.SUBSYUMOKUKUBUN;
            this.SEIBETUNO = unit.SEIBETUNO;
            this.KIROKUKUBUN = unit.KIROKUKUBUN;
            this.KUMIROLLCALLFLG = unit.KUMIROLLCALLFLG;
            this.KUMIKYOGIFLG = unit.KUMIKYOGIFLG;
            this.KUMIWAKEFLG = unit.KUMIWAKEFLG;
            this.KUMIHOST = unit.KUMIHOST;
            this.ROUNDHOST = unit.ROUNDHOST;
            this.KINOUFLG = unit.KINOUFLG;
            this.tyakudori = unit.TYAKUDORI;
            this.plus = unit.PLUS;
            this.kumibasyo = unit.KUMIBASYO;

            // These defaults mean a row without a lap never reports IsIntegrate (LAPID 0), and
            // LapStatusString finds no host there.
            this.LAPNO = -1;
            this.LAPID = -1;
            this.LAPMEI = string.Empty;
            this.lapKyogiflg = -1;
            this.lapKyogiflg2 = -1;
            this.lapHost = string.Empty;
            this.lapHost2 = string.Empty;
        }

        /// <summary>
        /// 組のラップの行 (ラップの ID が LAPID)
        /// </summary>
        public ClassDataUnit(DBParam.SQL_SEL061aUnit unit, DBParam.SQL_SEL061bUnit lapUnit)
            : this(unit)
        {
            // Runs after the chained group constructor, so these assignments replace its -1 and
            // empty defaults.
            this.LAPNO = lapUnit.LAPNO;
            this.LAPID = lapUnit.ID;
            this.LAPMEI = lapUnit.LAPMEI;
            this.lapKyogiflg = lapUnit.KYOGIFLG;
            this.lapKyogiflg2 = lapUnit.KYOGIFLG2;
            this.lapHost = lapUnit.HOST;
            this.lapHost2 = lapUnit.HOST2;
        }

        public int KYOGINO { get; private set; }
        public int SUBNO { get; private set; }
        public int ROUNDNO { get; private set; }
        public int KUMINO { get; private set; }
        /// <summary>ラップNO (ラップのない行は -1、道路競技の総合は 0)</summary>
        public int LAPNO { get; set; }
        /// <summary>ラップの順 (ラップのない行は -1、道路競技の総合は 0)</summary>
        public int LAPID { get; set; }
        public string LAPMEI { get; set; }
        /// <summary>組の開始時刻 (HHmm)</summary>
        public string KUMIKAISI { get; private set; }
        /// <summary>組の招集時刻 (HHmm)</summary>
        public string KUMISYOSYU { get; private set; }
        public string KYOGIMEI { get; private set; }
        /// <summary>混成の内訳種目の名称 (ほかは空)</summary>
        public string SUBMEI { get; private set; }
        public string ROUNDMEI { get; private set; }
        public int SYUMOKUKUBUN { get; private set; }
        public int SUBSYUMOKUKUBUN { get; private set; }
        public int SEIBETUNO { get; private set; }
        public int KIROKUKUBUN { get; private set; }
        public int KUMIROLLCALLFLG { get; private set; }
        public int KUMIKYOGIFLG { get; private set; }
        public int KUMIWAKEFLG { get; private set; }
        public string KUMIHOST { get; private set; }
        public string ROUNDHOST { get; private set; }
        public int KINOUFLG { get; private set; }

        /// <summary>
        /// 着取りとプラス (例 "3+2")。どちらかがない、または両方 0 なら "-"
        /// </summary>
        public string TyakudoriAndPlus
        {
            get
            {
                // Examples: 3 and 2 give "3+2", 0 and 2 give "0+2", 0 and 0 give "-", and
                // int.MinValue on either side gives "-".
                if (this.tyakudori == int.MinValue || this.plus == int.MinValue || (this.tyakudori == 0 && this.plus == 0))
                {
                    return "-";
                }
                return this.tyakudori + "+" + this.plus;
            }
        }

        /// <summary>
        /// ラップの入力状態: 入力中の端末 (この端末の1つ目のラップは除く、2つ目が優先)、
        /// なければ2つ目のラップの確定・審議中・修正、1つ目のラップの修正・入力済の順
        /// </summary>
        public string LapStatusString
        {
            get
            {
                // The first lap's host is blanked when it equals PrimaryGears.HostName; the second
                // lap's host is never blanked.
                string host = TailHostName(this.lapHost);
                if (host == PrimaryGears.HostName)
                {
                    host = string.Empty;
                }
                string host2 = TailHostName(this.lapHost2);
                if (host.Length > 0 || host2.Length > 0)
                {
                    // When both hosts are present the second wins: lapHost "A,B" and lapHost2 "C"
                    // show "C".
                    return host2.Length > 0 ? host2 : host;
                }
                GenericCodeGroup state = GenericCodeMap.GroupOf("LapState");
                // With no host, the second lap's flag is checked first. The first lap's flag
                // decides only when the second matches none of Determined, UnderDiscussion and
                // Modified, and within each list the first matching id wins.
                foreach (string id in new[] { "Determined", "UnderDiscussion", "Modified" })
                {
                    if (this.lapKyogiflg2 == state[id].Code)
                    {
                        return state[id].Title;
                    }
                }
                foreach (string id in new[] { "Modified", "ExistsResult" })
                {
                    if (this.lapKyogiflg == state[id].Code)
                    {
                        return state[id].Title;
                    }
                }
                // Returned when no host is found and neither flag matches any of the listed codes.
                return string.Empty;
            }
        }

        /// <summary>道路競技 (種目区分の分類 Roadrace) か</summary>
        public bool IsRoadRace
        {
            // Looks up the stored event code and compares the category id exactly, so a
            // differently cased id does not count as a road race.
            get { return AthleticEventMap.GetValue(this.SYUMOKUKUBUN).Category.Id.Equals("Roadrace"); }
        }

        /// <summary>駅伝か</summary>
        public bool IsLongRelayRace
        {
            get { return this.SYUMOKUKUBUN == AthleticEventMap.GetValue("LongRelayRace").Code; }
        }

        /// <summary>道路競技の総合の行か (ラップの ID が 0)</summary>
        public bool IsIntegrate
        {
            // Rows without a lap have LAPID -1, so only a lap row whose ID is 0 counts.
            get { return this.LAPID == 0; }
        }

        /// <summary>混成の内訳種目か (SUBNO が正)</summary>
        public bool IsMixed
        {
            get { return this.SUBNO > 0; }
        }

        /// <summary>組の競技場所の名称 (コード表 EventPlaces。ないコードは空)</summary>
        public string KYOGIBASYO
        {
            get
            {
                // A code missing from the map gives null here, which becomes an empty name.
                EventPlaceValue place = EventPlaceMap.GetValueOfCode(this.kumibasyo);
                return place == null ? string.Empty : place.Title;
            }
        }

        /// <summary>
        /// カンマ区切りの端末名の最後の名前
        /// </summary>
        private static string TailHostName(string hosts)
        {
            // LastIndexOf returns -1 when there is no comma, so Substring(0) keeps the whole
            // string: "A,B,C" gives "C", "A" gives "A", and "A," gives "".
            return string.IsNullOrEmpty(hosts) ? string.Empty : hosts.Substring(hosts.LastIndexOf(',') + 1);
        }
    }

    /// <summary>
    /// 競技別一覧の1行: 競技 (競技NO・サブNO) とそのラウンド (SEL0c04、種別名は SEL0c07)
    /// </summary>
    public class ClassDataUnitKyogi
    {
        public ClassDataUnitKyogi(DBParam.SQL_SEL0c04Unit unit)
        {
            this.KYOGINO = unit.KYOGINO;
            this.SUBNO = unit.SUBNO;
            this.KYOGIMEI = unit.KYOGIMEI;
            this.KYOGIKANA = unit.KYOGIKANA;
            this.SUBMEI = unit.SUBMEI;
            this.SYUMOKUKUBUN = unit.SYUMOKUKUBUN;
            this.SUBSYUMOKUKUBUN = unit.SUBSYUMOKUKUBUN;
            this.SEIBETUNO = unit.SEIBETUNO;
            this.KIROKUKUBUN = unit.KIROKUKUBUN;
            // Starts empty; AddDataUnitRound appends to it, so the list order is the call order.
            this.ROUNDLIST = new List<ClassDataUnitRound>();
        }

        public int KYOGINO { get; private set; }
        public int SUBNO { get; private set; }
        public string KYOGIMEI { get; private set; }
        public string KYOGIKANA { get; private set; }
        public string SUBMEI { get; private set; }
        public int SYUMOKUKUBUN { get; private set; }
        public int SUBSYUMOKUKUBUN { get; private set; }
        public int SEIBETUNO { get; private set; }
        public int KIROKUKUBUN { get; private set; }
        /// <summary>種別名 (種別ごとの一括出力のファイル分け)</summary>
        public string SYUBETUMEI { get; set; }
        /// <summary>ラウンド (一覧の順)</summary>
        public List<ClassDataUnitRound> ROUNDLIST { get; private set; }

        /// <summary>
        /// ラウンドを加える
        /// </summary>
        public void AddDataUnitRound(int roundno, string roundmei, int kumiwakeflg)
        {
            // ALLKYOGIFLG is not set here, so it stays false until the caller assigns it.
            this.ROUNDLIST.Add(new ClassDataUnitRound { ROUNDNO = roundno, ROUNDMEI = roundmei, KUMIWAKEFLG = kumiwakeflg });
        }
    }

    /// <summary>
    /// 競技のラウンド
    /// </summary>
    public class ClassDataUnitRound
    {
        public int ROUNDNO { get; set; }
        public string ROUNDMEI { get; set; }
        public int KUMIWAKEFLG { get; set; }
        /// <summary>ラウンドの全組が確定しているか</summary>
        public bool ALLKYOGIFLG { get; set; }
    }
}
