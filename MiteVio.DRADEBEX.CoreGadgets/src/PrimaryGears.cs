/*
 * Static access point for the settings files and the page host. The three ini files under
 * Configurations are read on first use and cached for the process. SharedData is kept per page id
 * and created on demand. Navigation and message calls go to Host when one is set and return
 * DialogResult.None otherwise, and every message is written to the trace log first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using MiteVio.DRADEBEX.CoreGadgets.PageBuilder;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;

namespace MiteVio.DRADEBEX.CoreGadgets
{
    /// <summary>
    /// プログラム全体の設定と、ページを表示するホストへの窓口
    /// </summary>
    public static class PrimaryGears
    {
        /// <summary>
        /// One entry per page id. Entries are added on the first GetSharedData call and never
        /// removed, so values persist across page opens.
        /// </summary>
        private static readonly Dictionary<string, SharedData> sharedData = new Dictionary<string, SharedData>();
        private static PrivateProfile missionSettings;
        private static PrivateProfile mainSettings;
        private static PrivateProfile printSettings;

        /// <summary>
        /// 設定ファイルのフォルダ (実行ファイルの横の Configurations)
        /// </summary>
        public static string ConfigurationsPath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Configurations"); }
        }

        /// <summary>
        /// 競技会の設定 (Mission.ini)
        /// </summary>
        public static PrivateProfile MissionSettings
        {
            // The ?? assignment reads Mission.ini once and later calls return the cached profile,
            // so edits to the file after first use are not seen.
            get { return missionSettings ?? (missionSettings = Read("Mission.ini")); }
        }

        /// <summary>
        /// 端末の設定 (Main.ini)
        /// </summary>
        public static PrivateProfile MainSettings
        {
            get { return mainSettings ?? (mainSettings = Read("Main.ini")); }
        }

        /// <summary>
        /// 帳票の設定 (PRINT.ini)
        /// </summary>
        public static PrivateProfile PrintSettings
        {
            get { return printSettings ?? (printSettings = Read("PRINT.ini")); }
        }

        /// <summary>
        /// Only builds the path; it does not read the file.
        /// </summary>
        public static string PrintSettingsPath
        {
            get { return Path.Combine(ConfigurationsPath, "PRINT.ini"); }
        }

        /// <summary>
        /// 帳票テンプレートのフォルダ
        /// </summary>
        public static string TemplatesPath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates"); }
        }

        /// <summary>
        /// Excel (Microsoft.Office.Interop.Excel) が使えるか
        /// </summary>
        public static bool MSExcelExists
        {
            // Type.GetType returns null when the interop type cannot be found, which gives false.
            // The lookup runs again on every call.
            get { return Type.GetType("Microsoft.Office.Interop.Excel.ApplicationClass, Microsoft.Office.Interop.Excel") != null; }
        }

        /// <summary>
        /// xlsx 形式のテンプレートを使うか (テンプレートは xls 形式で用意している)
        /// </summary>
        public static bool OfficeVersionXlsx
        {
            // Fixed at false, so callers take the xls templates.
            get { return false; }
        }

        /// <summary>
        /// 帳票の見出しの英訳表 (英訳表は用意していないので空: 見出しはそのまま出力される)
        /// </summary>
        public static Hashtable JPNToENG
        {
            // Returns a new empty table on each call, so entries a caller adds are not kept.
            get { return new Hashtable(); }
        }

        /// <summary>
        /// この端末の名前
        /// </summary>
        public static string HostName
        {
            get { return Environment.MachineName; }
        }

        /// <summary>
        /// この端末がプレスファイルを書くか (Main.ini [Press] Writing = 1)
        /// </summary>
        public static bool IsUnderObservationForPressWriting
        {
            // Any value other than the string 1 gives false.
            get { return MainSettings["Press"]["Writing"].Value == "1"; }
        }

        /// <summary>
        /// ページを表示するホスト (起動プログラムが設定する。ない場合、メッセージはログに書く)
        /// </summary>
        public static IPageHost Host { get; set; }

        public static SharedData GetSharedData(string pageId)
        {
            SharedData data;
            // When the id is not found, a new SharedData is stored, so later calls for the same id
            // get the same instance.
            if (!sharedData.TryGetValue(pageId, out data))
            {
                data = new SharedData();
                sharedData.Add(pageId, data);
            }
            return data;
        }

        public static DialogResult ShowDialog(string pageId)
        {
            // Without a host no page opens and None is returned.
            return Host == null ? DialogResult.None : Host.ShowDialog(pageId);
        }

        public static void ShowPage(string pageId)
        {
            if (Host != null)
            {
                Host.ShowPage(pageId);
            }
        }

        public static void BackToPrevious()
        {
            if (Host != null)
            {
                Host.BackToPrevious();
            }
        }

        public static void ShowError(string messageId, string message)
        {
            ShowMessage(messageId, message, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowWarning(string messageId, string message)
        {
            ShowMessage(messageId, message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void ShowInformation(string messageId, string message)
        {
            ShowMessage(messageId, message, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult ShowQuestion(string messageId, string message, MessageBoxButtons buttons)
        {
            return ShowMessage(messageId, message, buttons, MessageBoxIcon.Question);
        }

        private static DialogResult ShowMessage(string messageId, string message, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // The message is logged before it is shown, whether or not a host exists. Only the
            // Error icon logs as Error; Warning, Information and Question log as Info. For
            // example, ShowWarning with id W1 and text x logs Info "W1 x".
            LogSender.SendTraceLog(icon == MessageBoxIcon.Error ? TraceType.Error : TraceType.Info, messageId + " " + message);
            return Host == null ? DialogResult.None : Host.ShowMessage(messageId, message, buttons, icon);
        }

        private static PrivateProfile Read(string fileName)
        {
            PrivateProfile profile = new PrivateProfile();
            // Reads from Configurations next to the executable, not from the working directory.
            profile.ReadProfile(Path.Combine(ConfigurationsPath, fileName));
            return profile;
        }
    }
}
