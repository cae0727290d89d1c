/*
 * Parses an example program's command-line numbers and checks the first one against the configured
 * current competition. It returns an exit code that the caller passes straight back from Main.
 */
using System;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;

namespace MiteVio.DRADEBEX
{
    /// <summary>
    /// 例 (CM02000Example、CM02300Example、MN01900Example) の引数: 数の並びで、最初が大会NO。
    /// 3つの例のプロジェクトがこのファイルを共に使う。
    /// </summary>
    internal static class ExampleArguments
    {
        /// <summary>
        /// 引数を numbers に読む。0 = 読めた、2 = 使い方の誤り、1 = 大会が現在の競技会でない (メッセージは標準エラーに書く)
        /// </summary>
        internal static int Read(string[] args, string usage, int[] numbers)
        {
            // The argument count must match exactly. The loop stops at the first number that fails
            // to parse, so "5 1 x 2" stops at x and returns 2.
            bool valid = args.Length == numbers.Length;
            for (int i = 0; valid && i < numbers.Length; i++)
            {
                valid = int.TryParse(args[i], out numbers[i]);
            }
            if (!valid)
            {
                Console.Error.WriteLine("使い方: " + usage);
                return 2;
            }
            Competition competition = CompetitionBundler.Current;
            // An invalid current competition fails the check whatever number was given.
            if (!competition.IsValid || competition.Number != numbers[0])
            {
                Console.Error.WriteLine("大会 " + numbers[0] + " は現在の競技会ではありません (設定 Mission.ini の [Competition] Number)");
                return 1;
            }
            return 0;
        }
    }
}
