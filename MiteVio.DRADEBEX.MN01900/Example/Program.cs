/*
 * Reads five numbers, finds the matching heat among the tournament's display rows, copies its
 * fields into a ViewRoundData under the volatile shared key "DATA" for MN01900, and then runs the
 * main executable in this process with "MN01900" as its argument.
 */
using System;
using System.IO;
using MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.MN01900Example
{
    /// <summary>
    /// 電光掲示盤表示 (MN01900) の例: MN01900Example.exe 大会NO 競技NO サブNO ラウンドNO 組NO
    /// 時刻表 (CM03800、このプログラムにはない) の代わりに、その組の情報を読んで MN01900 の共有データ "DATA" に置き、
    /// プログラムのホストの窓で MN01900 を開く (競技情報のタブにその組が出る)。
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Single-threaded apartment for the Windows Forms host, which ExecuteAssembly runs on this
        /// same thread.
        /// </summary>
        [STAThread]
        private static int Main(string[] args)
        {
            int[] numbers = new int[5];
            // A nonzero result from Read is returned as the program's exit code.
            int error = ExampleArguments.Read(args, "MN01900Example.exe 大会NO 競技NO サブNO ラウンドNO 組NO", numbers);
            if (error != 0)
            {
                return error;
            }
            // The query filters by tournament only. The other four numbers are compared in the
            // loop, and the first row matching all of them is used.
            foreach (SQL_SEL111dUnit heat in Display.ExecuteSQL_SEL111d(new SQL_SEL111dParameters { TAIKAINO = numbers[0] }))
            {
                if (heat.KYOGINO == numbers[1] && heat.SUBNO == numbers[2] && heat.ROUNDNO == numbers[3] && heat.KUMINO == numbers[4])
                {
                    PrimaryGears.GetSharedData("MN01900").Volatilly.SetValue("DATA", new ViewRoundData
                    {
                        TAIKAINO = numbers[0], KYOGINO = heat.KYOGINO, SUBNO = heat.SUBNO, ROUNDNO = heat.ROUNDNO, KUMINO = heat.KUMINO,
                        KUMISUU = heat.KUMISUU, TYAKUDORI = heat.TYAKUDORI, PLUS = heat.PLUS, TUKAKIROKU = heat.TUKAKIROKU, STARTTIME = heat.STARTTIME,
                        KYOGIMEI = heat.KYOGIMEI, SUBMEI = heat.SUBMEI, ROUNDMEI = heat.ROUNDMEI, SYUMOKUKUBUN = heat.SYUMOKUKUBUN,
                        KIROKUKUBUN = heat.KIROKUKUBUN, SUBSYUMOKUKUBUN = heat.SUBSYUMOKUKUBUN, SUBKIROKUKUBUN = heat.SUBKIROKUKUBUN,
                    });
                    // The launched executable's exit code becomes this program's exit code.
                    return AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MiteVio.DRADEBEX.exe"), new[] { "MN01900" });
                }
            }
            // Reached only when no row matched all four numbers. The program then exits with 1.
            Console.Error.WriteLine("競技 " + numbers[1] + " サブ " + numbers[2] + " ラウンド " + numbers[3] + " 組 " + numbers[4] + " はありません");
            return 1;
        }
    }
}
