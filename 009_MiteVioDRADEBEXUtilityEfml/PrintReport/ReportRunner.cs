using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using MiteVio.DRADEBEX.UtilityEfml;
using MiteVio.DRADEBEX.UtilityEfml.Utility;

namespace MiteVio.DRADEBEX.PrintReport
{
    /// <summary>
    /// 帳票を1つ出力する。MakeExcelIFClass.Output(report) と同じ手順 (ログ、大会ごとの設定、
    /// 帳票クラス Cxxxxxx に対応する CxxxxxxEXECUTE の ParamSet と Execute)。
    /// MakeExcelIFClass は全帳票の EXECUTE クラスを名指しするので、それらがすべてビルドに入るまで
    /// ライブラリに入らない。入ったら Run は new MakeExcelIFClass().Output(report) になる。
    /// </summary>
    internal static class ReportRunner
    {
        internal static void Run(BaseInfo report)
        {
            report.WriteLog();
            PrivateProFile.ReadProfileByKyogikai();

            Type reportType = report.GetType();
            Type executeType = reportType.Assembly.GetType(reportType.FullName + "EXECUTE", false, true);
            if (executeType == null)
            {
                throw new InvalidOperationException(reportType.Name + " を出力するクラス " + reportType.Name + "EXECUTE はまだビルドに入っていません。");
            }
            BaseInfo execute = (BaseInfo)Activator.CreateInstance(executeType, true);
            execute.ParamSet(report);
            MethodInfo method = executeType.GetMethod("Execute",
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.IgnoreCase, null, Type.EmptyTypes, null);
            try
            {
                method.Invoke(execute, null);
            }
            catch (TargetInvocationException ex)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }
        }
    }
}
