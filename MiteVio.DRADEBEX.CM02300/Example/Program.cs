using System;
using System.IO;
using MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CM02300Example
{
    /// <summary>
    /// 投てき・長さの跳躍 (CM02300) の例: CM02300Example.exe 大会NO 競技NO サブNO ラウンドNO 組NO
    /// 組の一覧 (MN00900、このプログラムにはない) の代わりに、その組の競技とラウンドを読んで CM02300 の共有データ "DATA" に置き、
    /// プログラムのホストの窓で CM02300 を開く。
    /// </summary>
    public static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            int[] numbers = new int[5];
            int error = ExampleArguments.Read(args, "CM02300Example.exe 大会NO 競技NO サブNO ラウンドNO 組NO", numbers);
            if (error != 0)
            {
                return error;
            }
            MN00900AndSomeData data = Read(numbers[0], numbers[1], numbers[2], numbers[3], numbers[4]);
            if (data == null)
            {
                Console.Error.WriteLine("競技 " + numbers[1] + " サブ " + numbers[2] + " ラウンド " + numbers[3] + " 組 " + numbers[4] + " はありません");
                return 1;
            }
            PrimaryGears.GetSharedData("CM02300").Volatilly.SetValue("DATA", data);

            // The program starts as usual with the page to show: its host window opens CM02300 with that shared data.
            return AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MiteVio.DRADEBEX.exe"), new[] { "CM02300" });
        }

        /// <summary>
        /// 組の競技とラウンドの情報 (組がなければ null)
        /// </summary>
        public static MN00900AndSomeData Read(int taikaino, int kyogino, int subno, int roundno, int kumino)
        {
            int mixed = AthleticEventMap.GetValue("Mixed").Code;
            // The event itself, and the part of a combined event (SUBNO = the part's SYUMOKUNO) as the part.
            SQL_SELa703 kyogi = PrintForPrinting.ExecuteSQL_SELa703(new SQL_SELa703Parameters { TAIKAINO = taikaino, KYOGINO = kyogino, SYUMOKUNO_SUB = 0, SYUMOKUKUBUN_KON = mixed });
            SQL_SELa703 part = PrintForPrinting.ExecuteSQL_SELa703(new SQL_SELa703Parameters { TAIKAINO = taikaino, KYOGINO = kyogino, SYUMOKUNO_SUB = subno, SYUMOKUKUBUN_KON = mixed });
            SQL_SELa204 round = PrintForProgramOrganization.ExecuteSQL_SELa204(new SQL_SELa204Parameters { TAIKAINO = taikaino, KYOGINO = kyogino, SUBNO = subno, ROUNDNO = roundno });
            SQL_SELa738 rounds = PrintForPrinting.ExecuteSQL_SELa738(new SQL_SELa738Parameters { TAIKAINO = taikaino, KYOGINO = kyogino, SUBNO = subno });
            if (kyogi.Items.Length == 0 || round.Items.Length == 0 || kumino < 1 || kumino > round[0].KUMISUU)
            {
                return null;
            }
            MN00900AndSomeData data = new MN00900AndSomeData
            {
                KYOGINO = kyogino, SUBNO = subno, ROUNDNO = roundno, KUMINO = kumino,
                KYOGIMEI = part[0].KYOGIMEI, ROUNDMEI = round[0].ROUNDMEI, TUKAKIROKU = Math.Max(0, round[0].TUKAKIROKU),
                SYUMOKUKUBUN = kyogi[0].SYUMOKUKUBUN, KIROKUKUBUN = kyogi[0].KIROKUKUBUN,
                SUBSYUMOKUKUBUN = part[0].SYUMOKUKUBUN, SUBKIROKUKUBUN = part[0].KIROKUKUBUN,
                GATTAIFLG = Math.Max(0, Finals.ExecuteSQL_SEL0b1e(new SQL_SEL0b1eParameters { TAIKAINO = taikaino, KYOGINO = kyogino })[0].GATTAIFLG),
                SEIBETUNO = Press.ExecuteSQL_SEL1601(new SQL_SEL1601Parameters { TAIKAINO = taikaino, KYOGINO = kyogino })[0].SEIBETUNO,
            };
            // The round before this one gives each athlete's previous mark.
            foreach (SQL_SELa738Unit before in rounds)
            {
                if (before.ROUNDNO < roundno)
                {
                    data.PREROUNDNO = before.ROUNDNO;
                }
            }
            return data;
        }
    }
}
