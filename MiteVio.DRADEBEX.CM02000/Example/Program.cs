/*
 * Builds the input for the page CM02000 from the database, then runs the main program in this
 * process so that CM02000 can be shown from its window. Main validates the arguments and has Read
 * gather the round, the event, the following round and every lane row of the round into one data
 * object. Main puts that object in CM02000's shared data and hooks OpenCM02000 to the host's Idle
 * event. OpenCM02000 shows the dialog, prints the returned advancers and ends the message loop, so
 * Main returns the host's exit code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;

namespace MiteVio.DRADEBEX.CM02000Example
{
    /// <summary>
    /// 進出者編集 (CM02000) の例: CM02000Example.exe 大会NO 競技NO サブNO ラウンドNO
    /// 組編成 (CM01700、このプログラムにはない) の代わりに、そのラウンドの組・結果・競技者を読んで
    /// CM02000 の共有データ "DATA" に置き、プログラムのホストの窓から CM02000 を開く。
    /// 確定で CM02000 が返した進出者の一覧を標準出力に書く。
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// WinForms windows, including the host's, need a single-threaded apartment on this thread.
        /// </summary>
        [STAThread]
        private static int Main(string[] args)
        {
            // ExampleArguments.Read fills this in argument order: competition, event, sub and
            // round numbers.
            int[] numbers = new int[4];
            int error = ExampleArguments.Read(args, "CM02000Example.exe 大会NO 競技NO サブNO ラウンドNO", numbers);
            if (error != 0)
            {
                return error;
            }
            Competition competition = CompetitionBundler.Current;
            // The competition number is not passed separately because ExampleArguments.Read has
            // already matched numbers[0] to the current competition.
            CM01700AndCM02000Data data = Read(competition, numbers[1], numbers[2], numbers[3]);
            if (data == null)
            {
                Console.Error.WriteLine("競技 " + numbers[1] + " サブ " + numbers[2] + " ラウンド " + numbers[3] + " はありません");
                return 1;
            }
            // This is set before the host starts, so the value is already in place when the Idle
            // handler shows the dialog.
            PrimaryGears.GetSharedData("CM02000").Volatilly.SetValue("DATA", data);

            // The program starts as usual; once its window runs, CM01700's part opens CM02000 in it.
            Application.Idle += OpenCM02000;
            // ExecuteAssembly runs the host's entry point on this thread in this AppDomain and
            // returns its exit code. The shared data above and the Idle handler therefore stay in
            // effect while it runs.
            return AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MiteVio.DRADEBEX.exe"), new string[0]);
        }

        /// <summary>
        /// CM02000 を開き、確定なら返された進出者を書いて終わる
        /// </summary>
        private static void OpenCM02000(object sender, EventArgs e)
        {
            // Idle is raised each time the message queue empties. Removing the handler first makes
            // the dialog open only once.
            Application.Idle -= OpenCM02000;
            if (PrimaryGears.ShowDialog("CM02000") == DialogResult.OK)
            {
                // The result is read from CM01700's shared data, not CM02000's, under the same
                // DATA key.
                CM01700AndCM02000Data back = (CM01700AndCM02000Data)PrimaryGears.GetSharedData("CM01700").Volatilly["DATA"];
                Console.WriteLine("進出者 " + back.LIST.Count + " 人");
                foreach (CM01700DataUnitEX u in back.LIST)
                {
                    // Prints one tab-separated line per advancer: the AdvancingType title for
                    // PLUS, RANKING, heat, lane, the number, name and mark. The number is NUMBER1
                    // and NUMBER2 joined as text, so "A" and 12 give "A12".
                    Console.WriteLine(string.Join("\t", GenericCodeMap.GroupOf("AdvancingType").GetValueOfCode(u.PLUS).Title, u.RANKING,
                        u.KUMI + "組", u.LANE, u.NUMBER1 + u.NUMBER2, u.KYOGISYAMEI, u.KIROKU));
                }
            }
            // This runs on OK and on cancel alike and ends the host's message loop.
            Application.Exit();
        }

        /// <summary>
        /// ラウンドの情報と、その組の全レーンの競技者と結果 (ラウンドがなければ null)
        /// </summary>
        private static CM01700AndCM02000Data Read(Competition competition, int kyogino, int subno, int roundno)
        {
            // SELa204 gives this round's row and SELa703 gives the event's row, with the Mixed
            // code passed for SYUMOKUKUBUN_KON. Only the first row of each is used.
            SQL_SELa204 round = PrintForProgramOrganization.ExecuteSQL_SELa204(new SQL_SELa204Parameters { TAIKAINO = competition.Number, KYOGINO = kyogino, SUBNO = subno, ROUNDNO = roundno });
            SQL_SELa703 kyogi = PrintForPrinting.ExecuteSQL_SELa703(new SQL_SELa703Parameters
            {
                TAIKAINO = competition.Number, KYOGINO = kyogino, SYUMOKUNO_SUB = subno, SYUMOKUKUBUN_KON = AthleticEventMap.GetValue("Mixed").Code,
            });
            // Either row missing means there is no such round; Main then reports it and returns 1.
            if (round.Items.Length == 0 || kyogi.Items.Length == 0)
            {
                return null;
            }
            // Negative counts from the round row are raised to 0, so a KUMISUU of -1 becomes 0.
            // PREROUNDNO is the round being read, and ROUNDNO is filled in below.
            CM01700AndCM02000Data data = new CM01700AndCM02000Data
            {
                KYOGIKAIMEI = competition.Title, KYOGIMEI = kyogi[0].KYOGIMEI, ROUNDMEI = round[0].ROUNDMEI,
                SYUMOKUKUBUN = kyogi[0].SYUMOKUKUBUN, KIROKUKUBUN = kyogi[0].KIROKUKUBUN,
                KUMISU = Math.Max(0, round[0].KUMISUU), TYAKUDORI = Math.Max(0, round[0].TYAKUDORI), PLUS = Math.Max(0, round[0].PLUS),
                TUKAKIROKU = Math.Max(0, round[0].TUKAKIROKU),
                KYOGINO = kyogino, SUBNO = subno, PREROUNDNO = roundno, LIST = new List<CM01700DataUnitEX>(),
            };
            // The advancers go on to the event's next round.
            foreach (SQL_SELa738Unit next in PrintForPrinting.ExecuteSQL_SELa738(new SQL_SELa738Parameters { TAIKAINO = competition.Number, KYOGINO = kyogino, SUBNO = subno }))
            {
                // Keeps the first round number above this one, in the order SELa738 returns them.
                // With rounds 1, 2, 3 and roundno 1 it sets 2; if no round is higher, ROUNDNO
                // stays 0.
                if (next.ROUNDNO > roundno && data.ROUNDNO == 0)
                {
                    data.ROUNDNO = next.ROUNDNO;
                }
            }
            // SELa708 returns rows for every round of the event, so the rows are filtered in
            // memory by ROUNDNO.
            SQL_SELa708 lanes = PrintForPrinting.ExecuteSQL_SELa708(new SQL_SELa708Parameters { TAIKAINO = competition.Number, KYOGINO = kyogino, SUBNO = subno });
            foreach (DataRow row in lanes.ResultSet.Tables[0].Select("ROUNDNO = " + roundno))
            {
                // DBNull numbers become 0 through Number, and a DBNull KIROKU becomes 0.
                // Convert.ToString turns DBNull into an empty string.
                data.LIST.Add(new CM01700DataUnitEX
                {
                    KYOGISYANO = Number(row["KYOGISYANO"]), KUMI = Number(row["KUMINO"]), LANE = Number(row["LANE"]),
                    KIROKU = row["KIROKU"] is DBNull ? 0 : Convert.ToDecimal(row["KIROKU"]), OPENFLG = Number(row["OPENFLG"]),
                    PLUS = Number(row["TUUKA"]), SYUKKETU = Number(row["SYUKKETU"]), JYUNI = Number(row["JYUNI"]),
                    KAZE = Convert.ToString(row["KAZE"]), COMMENT = Convert.ToString(row["RCOMMENT"]),
                    NUMBER1 = Convert.ToString(row["NUMBER1"]), NUMBER2 = Number(row["NUMBER2"]),
                    KYOGISYAKANA = Convert.ToString(row["KYOGISYAKANA"]), KYOGISYAMEI = Convert.ToString(row["KYOGISYAMEI"]),
                    SYOZOKUMEI = Convert.ToString(row["SYOZOKUMEI"]), KOJINSYOZOKUTIMEI = Convert.ToString(row["KOJINSYOZOKUTIMEI"]),
                    SYOZOKUTIMEI = Convert.ToString(row["SYOZOKUTIMEI"]), SEINEN = Convert.ToString(row["SEINEN"]), GAKUNEN = Convert.ToString(row["GAKUNEN"]),
                });
            }
            return data;
        }

        private static int Number(object value)
        {
            // Any non-DBNull value that cannot be converted makes Convert.ToInt32 throw.
            return value is DBNull ? 0 : Convert.ToInt32(value);
        }
    }
}
