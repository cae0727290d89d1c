/*
 * Formats each trace line with the local time and the TraceType name, appends it to the log file
 * under the application base directory, and echoes it to standard error. Both writes happen inside
 * one lock, so lines from concurrent callers do not interleave.
 */
using System;
using System.IO;

namespace MiteVio.DRADEBEX.CoreGadgets.Utilities
{
    /// <summary>
    /// トレースログの種類
    /// </summary>
    public enum TraceType
    {
        Error,
        Warning,
        Info,
        Debug
    }

    /// <summary>
    /// トレースログを実行ファイルの横の Logs\DRADEBEX.log と標準エラーに書く
    /// </summary>
    public static class LogSender
    {
        private static readonly object LockObject = new object();

        public static string LogFilePath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs", "DRADEBEX.log"); }
        }

        public static void SendTraceLog(TraceType type, Exception exception)
        {
            // A null exception becomes an empty message, so the line still records the time and
            // the type.
            SendTraceLog(type, exception == null ? string.Empty : exception.ToString());
        }

        public static void SendTraceLog(TraceType type, string message)
        {
            string line = string.Format("{0:yyyy/MM/dd HH:mm:ss.fff} [{1}] {2}", DateTime.Now, type, message);
            lock (LockObject)
            {
                try
                {
                    // The folder is created on every call, which does nothing when it already
                    // exists. An IOException from this or from the append is swallowed, and the
                    // line still reaches standard error below.
                    Directory.CreateDirectory(Path.GetDirectoryName(LogFilePath));
                    File.AppendAllText(LogFilePath, line + Environment.NewLine);
                }
                catch (IOException)
                {
                }
                Console.Error.WriteLine(line);
            }
        }
    }
}
