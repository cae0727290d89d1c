/*
 * Builds the shared test meet directly in the database. Make first finds every public table with a
 * taikaino column and deletes the meet's rows, so building the same number again starts from
 * nothing. It then inserts masters that other meets reuse (ignored on conflict), the meet itself,
 * six events each with one round and heat, affiliations, athletes and relay teams. Entry then
 * writes each event's entries, lanes, order and results, plus attempts for events 2, 3 and 5.
 */
using System.Collections.Generic;
using Npgsql;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;

namespace MiteVio.DRADEBEX.Tests
{
    /// <summary>
    /// A small finished meet for the report tests: men's 100m (1), long jump (2), high jump (3),
    /// 4x100m relay (4), shot put (5) and 1500m (6), one final heat each (ROUNDNO 6, KUMINO 1),
    /// athletes 1-4 (山田, 鈴木, 佐藤, 田中; bibs 101-104) of two affiliations, relay teams 11 and 12,
    /// results with places and the field attempts (times in seconds, field marks in centimetres). Event masters 8101-8106 are shared by all meets.
    /// Make(n) first deletes every row of meet n, so a test can build its meet again and add its own rows.
    /// </summary>
    internal static class MeetData
    {
        /// <summary>
        /// Indexed by KYOGISYANO minus 1, so athlete 3's name is Athletes[2].
        /// </summary>
        public static readonly string[] Athletes = { "山田 太郎", "鈴木 次郎", "佐藤 三郎", "田中 四郎" };

        public static void Make(int taikaino)
        {
            List<string> tables = new List<string>();
            using (NpgsqlConnection connection = new NpgsqlConnection(DataAccessClient.ConnectionString))
            using (NpgsqlCommand command = new NpgsqlCommand("select table_name from information_schema.columns where column_name = 'taikaino' and table_schema = 'public'", connection))
            {
                connection.Open();
                using (NpgsqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        tables.Add(reader.GetString(0));
                    }
                }
            }
            // Each table is cleared one statement at a time, with the meet number bound as @p0.
            foreach (string table in tables)
            {
                Db.Execute("delete from " + table + " where TAIKAINO = @p0", taikaino);
            }

            // Masters are kept across meets and runs. On conflict the existing rows win, even if
            // their values differ from these.
            Db.Execute("insert into TBL_SYUMOKU_MASTER (SYUMOKUNO, SYUMOKUMEI, SYUMOKUKANA, KONSEIFLG, KIROKUKUBUN, SYUMOKUKUBUN, PRINTNO) values"
                + " (8101, '100m', 'ﾋｬｸﾒｰﾄﾙ', 0, 1, 1, 1), (8102, '走幅跳', 'ﾊﾊﾞﾄﾋﾞ', 0, 3, 6, 2), (8103, '走高跳', 'ﾀｶﾄﾋﾞ', 0, 3, 5, 3),"
                + " (8104, '4×100mR', 'ﾘﾚｰ', 0, 1, 4, 4), (8105, '砲丸投', 'ﾎｳｶﾞﾝ', 0, 3, 7, 5), (8106, '1500m', 'ｾﾝｺﾞﾋｬｸ', 0, 5, 2, 6)"
                + " on conflict do nothing");
            Db.Execute("insert into TBL_SYUBETU_MASTER (SYUBETUNO, SYUBETUMEI, SYUBETUKANA, PRINTNO) values (81, '一般', 'ｲｯﾊﾟﾝ', 1) on conflict do nothing");
            Db.Execute("insert into TBL_SYOZOKUTI (SYOZOKUTINO, SYOZOKUTIMEI, SYOZOKUTIKANA, PRINTNO) values (81, '東京', 'ﾄｳｷｮｳ', 1), (82, '大阪', 'ｵｵｻｶ', 2) on conflict do nothing");

            Db.Execute("insert into TBL_TAIKAI (TAIKAINO, TAIKAIMEI, KAISI, SYURYO, TAIKAIFLG, KYOGIJOUMEI, SOUMU, KIROKU_SYUNIN)"
                + " values (@p0, 'テスト記録会', '20261010', '20261011', 1, '市営競技場', '総務 一郎', '記録 花子')", taikaino);
            string[] events = { "男子100m", "男子走幅跳", "男子走高跳", "男子4×100mR", "男子砲丸投", "男子1500m" };
            // Event k gets SYUMOKUNO 8100+k and starts at 1000+100k, so event 1 starts at "1100"
            // and event 6 at "1600". Every round has one heat of 8 lanes from lane 1 and
            // KUMIWAKEFLG 2.
            for (int kyogino = 1; kyogino <= events.Length; kyogino++)
            {
                Db.Execute("insert into TBL_KYOGI (TAIKAINO, KYOGINO, SYUMOKUNO, SYUBETUNO, SEIBETUNO, KYOGIMEI, KYOGIKANA, KYOGISEISIKI, GATTAIFLG)"
                    + " values (@p0, @p1, @p2, 81, 1, @p3, @p3, @p3, 0)", taikaino, kyogino, 8100 + kyogino, events[kyogino - 1]);
                Db.Execute("insert into TBL_ROUND (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, ROUNDMEI, KUMISUU, KUMINONINZUU, HIDUKE, KAISI, SYOSYU, TYAKUDORI, PLUS, BASYO, KUMIWAKEFLG, ROLLCALLFLG, KYOGIFLG, KAISILANE, LANESUU)"
                    + " values (@p0, @p1, 0, 6, '決勝', 1, 8, '20261010', @p2, '0930', 0, 0, '1', 2, 1, 1, 1, 8)", taikaino, kyogino, (1000 + kyogino * 100).ToString());
                Db.Execute("insert into TBL_KUMI (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, KAISI, SYOSYU, BASYO, ROLLCALLFLG, KYOGIFLG)"
                    + " values (@p0, @p1, 0, 6, 1, @p2, '0930', '1', 1, 1)", taikaino, kyogino, (1000 + kyogino * 100).ToString());
            }

            Db.Execute("insert into TBL_SYOZOKU (TAIKAINO, SYOZOKUNO, SYOZOKUTINO, SYOZOKUMEI, SYOZOKUKANA, SYOZOKURYAKU, SYOZOKUSEISIKI)"
                + " values (@p0, 1, 81, '東京陸協', 'ﾄｳｷｮｳﾘｯｷｮｳ', '東京', '東京陸上競技協会'), (@p0, 2, 82, '大阪TC', 'ｵｵｻｶﾃｨｰｼｰ', '大阪', '大阪トラッククラブ')", taikaino);
            string[] kana = { "ﾔﾏﾀﾞ ﾀﾛｳ", "ｽｽﾞｷ ｼﾞﾛｳ", "ｻﾄｳ ｻﾌﾞﾛｳ", "ﾀﾅｶ ｼﾛｳ" };
            // 2 - no % 2 puts odd-numbered athletes in affiliation 1 and even-numbered ones in 2.
            // Athlete 3 gets 2 - 1 = 1, athlete 4 gets 2 - 0 = 2. The bib is 100+no.
            for (int no = 1; no <= Athletes.Length; no++)
            {
                Db.Execute("insert into TBL_KYOGISYA (TAIKAINO, KYOGISYANO, SYOZOKUNO1, NUMBER1, NUMBER2, KYOGISYAMEI, KYOGISYAKANA, KYOGISYARYAKU, KYOGISYASEISIKI, SEIBETU, GAKUNEN, SEINEN, KYOGISYAFLG)"
                    + " values (@p0, @p1, @p2, '', @p3, @p4, @p5, @p4, @p4, 1, '3', '2004', 0)", taikaino, no, 2 - no % 2, 100 + no, Athletes[no - 1], kana[no - 1]);
            }
            // The relay teams are competitor rows 11 and 12 with KYOGISYAFLG 1, one per
            // affiliation.
            Db.Execute("insert into TBL_KYOGISYA (TAIKAINO, KYOGISYANO, SYOZOKUNO1, NUMBER1, NUMBER2, KYOGISYAMEI, KYOGISYAKANA, KYOGISYARYAKU, KYOGISYAFLG)"
                + " values (@p0, 11, 1, '', 11, '東京陸協', 'ﾄｳｷｮｳﾘｯｷｮｳ', '東京', 1), (@p0, 12, 2, '', 12, '大阪TC', 'ｵｵｻｶﾃｨｰｼｰ', '大阪', 1)", taikaino);
            // Team 11 has athletes 1 and 3 and team 12 athletes 2 and 4, matching their
            // affiliations.
            Db.Execute("insert into TBL_TEAM (TAIKAINO, TEAMNO, ID, KYOGISYANO) values (@p0, 11, 1, 1), (@p0, 11, 2, 3), (@p0, 12, 1, 2), (@p0, 12, 2, 4)", taikaino);

            // kyogino: lane (or trial order) -> competitor and mark, in place order.
            Entry(taikaino, 1, new[] { 1, 2, 3, 4 }, new[] { 10.52m, 10.61m, 10.75m, 10.98m });
            // In the long jump, lane 1 is athlete 2 with 745, and lane 4 is athlete 3 with 650.
            Entry(taikaino, 2, new[] { 2, 1, 4, 3 }, new[] { 745m, 712m, 698m, 650m });
            Entry(taikaino, 3, new[] { 3, 4, 1, 2 }, new[] { 210m, 205m, 200m, 190m });
            Entry(taikaino, 4, new[] { 11, 12 }, new[] { 40.12m, 41.30m });
            Entry(taikaino, 5, new[] { 4, 3, 2, 1 }, new[] { 1520m, 1485m, 1302m, 1240m });
            Entry(taikaino, 6, new[] { 1, 3, 2, 4 }, new[] { 235.12m, 236.45m, 238.91m, 241.00m });
        }

        private static void Entry(int taikaino, int kyogino, int[] competitors, decimal[] marks)
        {
            // Field events are picked by number, so adding an event means updating this test.
            bool field = kyogino == 2 || kyogino == 3 || kyogino == 5;
            for (int i = 0; i < competitors.Length; i++)
            {
                int lane = i + 1;
                // The entry row also carries the mark.
                Db.Execute("insert into TBL_KYOGISYA_SANKAKYOGI (TAIKAINO, KYOGINO, KYOGISYANO, KIROKU, KIROKUFLG, OPENFLG) values (@p0, @p1, @p2, @p3, 2, 0)",
                    taikaino, kyogino, competitors[i], marks[i]);
                Db.Execute("insert into TBL_LANE (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, KYOGISYANO, SYUKKETU) values (@p0, @p1, 0, 6, 1, @p2, @p3, 1)",
                    taikaino, kyogino, lane, competitors[i]);
                Db.Execute("insert into TBL_ORDER (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, SOUJUN, KYOGISYANO) values (@p0, @p1, 0, 6, 1, @p2, 1, @p3)",
                    taikaino, kyogino, lane, competitors[i]);
                // JYUNI and RANK are both the lane number, so lane order is place order. EXTEND1
                // is "+1.2" only for event 1 and empty elsewhere.
                Db.Execute("insert into TBL_RESULT (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, KIROKU, JYUNI, RANK, PLUS, RCOMMENT, EXTEND1)"
                    + " values (@p0, @p1, 0, 6, 1, @p2, @p3, @p4, @p4, 0, '', @p5)", taikaino, kyogino, lane, marks[i], lane, kyogino == 1 ? "+1.2" : "");
                if (field)
                {
                    // Three attempts: a failure, the mark, and a shorter one (high jump: clearances at the bar).
                    decimal[] attempts = { -1m, marks[i], marks[i] - 10m };
                    for (int sigino = 1; sigino <= attempts.Length; sigino++)
                    {
                        // The high jump (3) writes "-1,1" in EXTEND1, and the other field events
                        // write "+0.5".
                        Db.Execute("insert into TBL_RESSIGI (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, SIGINO, KIROKU, EXTEND1) values (@p0, @p1, 0, 6, 1, @p2, @p3, @p4, @p5)",
                            taikaino, kyogino, lane, sigino, attempts[sigino - 1], kyogino == 3 ? "-1,1" : "+0.5");
                    }
                }
            }
        }
    }
}
