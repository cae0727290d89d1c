/*
 * Runs one report from the command line. It finds the report parameter classes by reflection,
 * creates the one named by the first argument and sets its properties from the remaining
 * name=value arguments. It then loads the print settings and template path and calls
 * MakeExcelIFClass.Output. Output files are found by snapshotting last write times in the output
 * and print folders before the call, then listing paths that are new or changed afterwards. The
 * exit code is 2 for bad arguments, 1 when Output throws and 0 otherwise, even when no file
 * changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;
using MiteVio.DRADEBEX.UtilityEfml;
using MiteVio.DRADEBEX.UtilityEfml.Utility;

namespace MiteVio.DRADEBEX.PrintReport
{
    /// <summary>
    /// 帳票を1つ出力する: PrintReport.exe 帳票 [プロパティ=値 ...]
    /// (例: PrintReport.exe C020101 OrderByField=SYUMOKUNO OrderByAsc=true prflg=ExcelVisible)
    /// 帳票は UtilityEfml のパラメータクラス名、プロパティはそのクラスの公開プロパティ。
    /// 設定 (データベース、帳票の設定、Excel の代わりの出力先) は実行ファイルの横の Configurations から読む。
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            Assembly library = typeof(BaseInfo).Assembly;
            // Only public, non-abstract BaseInfo subclasses with a parameterless constructor
            // qualify, because Activator.CreateInstance below needs that constructor. Sorting by
            // name keeps the listed report names in alphabetical order.
            List<Type> reports = library.GetTypes()
                .Where(t => t.IsPublic && !t.IsAbstract && t.IsSubclassOf(typeof(BaseInfo)) && t.GetConstructor(Type.EmptyTypes) != null)
                .OrderBy(t => t.Name)
                .ToList();
            if (args.Length == 0)
            {
                Console.Error.WriteLine("使い方: PrintReport.exe 帳票 [プロパティ=値 ...]");
                Console.Error.WriteLine("帳票: " + string.Join(" ", reports.Select(t => t.Name)));
                return 2;
            }

            // Matching ignores case, so "c020101" selects C020101.
            Type reportType = reports.Find(t => string.Equals(t.Name, args[0], StringComparison.OrdinalIgnoreCase));
            if (reportType == null)
            {
                Console.Error.WriteLine("帳票 " + args[0] + " はありません。帳票: " + string.Join(" ", reports.Select(t => t.Name)));
                return 2;
            }

            BaseInfo report = (BaseInfo)Activator.CreateInstance(reportType);
            for (int i = 1; i < args.Length; i++)
            {
                int equal = args[i].IndexOf('=');
                // equal > 0 demands a non-empty name before '=', so "=x" or an argument with no
                // '=' is rejected. The property name also matches regardless of case, e.g.
                // "orderbyasc=true".
                PropertyInfo property = equal > 0
                    ? reportType.GetProperty(args[i].Substring(0, equal), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase)
                    : null;
                // Read-only properties are refused as well, and the first bad argument ends the
                // run before anything is output.
                if (property == null || !property.CanWrite)
                {
                    Console.Error.WriteLine(args[i] + ": " + reportType.Name + " にこのプロパティはありません。プロパティ: "
                        + string.Join(" ", reportType.GetProperties().Where(p => p.CanWrite).Select(p => p.Name)));
                    return 2;
                }
                TypeConverter converter = TypeDescriptor.GetConverter(property.PropertyType);
                // Only the text after the first '=' is converted, so "A=b=c" gives A the text
                // "b=c". The property type's TypeConverter parses it with the invariant culture,
                // e.g. "true" for a bool.
                property.SetValue(report, converter.ConvertFromString(null, CultureInfo.InvariantCulture, args[i].Substring(equal + 1)), null);
            }

            // 帳票の設定とテンプレートの場所: 画面が帳票を出す前にするのと同じ
            PrivateProFile.ReadTempletePath = PrimaryGears.TemplatesPath;
            PrivateProFile.ReadProFile(PrimaryGears.PrintSettingsPath);

            string[] folders = { OutputFolder("OutputFolder", "Output"), OutputFolder("PrintFolder", "Print") };
            // Maps each existing file's full path to its UTC last write time, taken before output
            // so the comparison afterwards can tell which files Output created or touched.
            Dictionary<string, DateTime> before = Files(folders).ToDictionary(f => f, File.GetLastWriteTimeUtc);
            try
            {
                // Any exception from the output is written to the trace log and reported on
                // stderr, and the exit code becomes 1.
                new MakeExcelIFClass().Output(report);
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
                Console.Error.WriteLine(reportType.Name + " を出力できませんでした: " + ex.Message);
                return 1;
            }

            // 出力先: Excel の代わりが書いたファイル (表示は出力フォルダー、印刷は印刷フォルダー)
            List<string> written = Files(folders)
                .Where(f => !before.ContainsKey(f) || before[f] != File.GetLastWriteTimeUtc(f))
                .OrderBy(f => f)
                .ToList();
            // Each written file goes to stdout on its own line, in path order.
            foreach (string file in written)
            {
                Console.WriteLine(file);
            }
            if (written.Count == 0)
            {
                Console.WriteLine(reportType.Name + ": 出力したファイルはありません (ログ: " + LogSender.LogFilePath + ")");
            }
            return 0;
        }

        /// <summary>
        /// Folders that do not exist are skipped, and existing ones are searched recursively for
        /// files of any name.
        /// </summary>
        private static IEnumerable<string> Files(string[] folders)
        {
            return folders.Where(Directory.Exists).SelectMany(f => Directory.GetFiles(f, "*", SearchOption.AllDirectories));
        }

        /// <summary>
        /// The ExcelStandIn setting named by key gives the folder; an empty setting falls back to
        /// the given name. Backslashes become the platform separator, so Windows-style settings
        /// still resolve. Path.Combine keeps an absolute setting as it is and puts a relative one
        /// under the executable's directory, e.g. "out\print" with base /app/ becomes
        /// /app/out/print.
        /// </summary>
        private static string OutputFolder(string key, string fallback)
        {
            string folder = PrimaryGears.PrintSettings["ExcelStandIn"][key].Value;
            folder = (string.IsNullOrEmpty(folder) ? fallback : folder).Replace('\\', Path.DirectorySeparatorChar);
            return Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder));
        }
    }
}
