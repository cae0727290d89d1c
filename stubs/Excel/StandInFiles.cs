// Stand-in for Microsoft Excel built on NPOI: this program's own code, not Microsoft's.
// 印刷フォルダーと出力フォルダー (PRINT.ini の [ExcelStandIn])、ファイル名、ログ、省略された COM 引数。

using System;
using System.IO;
using System.Reflection;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Excel の代わりが書くファイルの置き場所と名前
    /// </summary>
    internal static class StandInFiles
    {
        private const string Section = "ExcelStandIn";

        /// <summary>
        /// 印刷の代わりの .xls を書くフォルダー (PrintFolder。既定は実行ファイルの横の Print)
        /// </summary>
        internal static string PrintFolder
        {
            get { return Folder("PrintFolder", "Print"); }
        }

        /// <summary>
        /// 利用者に見せるブックを書くフォルダー (OutputFolder。既定は実行ファイルの横の Output)
        /// </summary>
        internal static string OutputFolder
        {
            get { return Folder("OutputFolder", "Output"); }
        }

        internal static StringComparison PathComparison
        {
            get { return Path.DirectorySeparatorChar == '\\' ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal; }
        }

        /// <summary>
        /// COM の省略された引数 (Type.Missing) か
        /// </summary>
        internal static bool IsMissing(object value)
        {
            return value == null || value is Missing;
        }

        /// <summary>
        /// Windows の区切り (\) で書かれたパスを、この OS のパスにする
        /// </summary>
        internal static string LocalPath(string path)
        {
            return Path.DirectorySeparatorChar == '/' ? path.Replace('\\', '/') : path;
        }

        /// <summary>
        /// folder の中の新しいファイル名 (名前 + 日時。同じ名前があれば _2, _3, ...)
        /// </summary>
        internal static string NewFilePath(string folder, string name)
        {
            foreach (char invalid in "\\/:*?\"<>|")
            {
                name = name.Replace(invalid, '_');
            }
            string stem = Path.Combine(folder, name + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff"));
            string path = stem + ".xls";
            for (int number = 2; File.Exists(path); number++)
            {
                path = stem + "_" + number + ".xls";
            }
            return path;
        }

        internal static void Log(string message)
        {
            LogSender.SendTraceLog(TraceType.Info, message);
        }

        private static string Folder(string key, string fallback)
        {
            string value = PrimaryGears.PrintSettings[Section][key].Value;
            string folder = LocalPath(string.IsNullOrEmpty(value) ? fallback : value);
            if (!Path.IsPathRooted(folder))
            {
                folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder);
            }
            folder = Path.GetFullPath(folder);
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
