/*
 * Starts the Windows Forms program. It sets the working folder and reads the current competition
 * to build the window title; if that lookup throws, it shows a message box and exits with code 1.
 * Otherwise it opens the page host window on the page named by the first argument, or on the page
 * list.
 */
using System;
using System.IO;
using System.Windows.Forms;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;

namespace MiteVio.DRADEBEX
{
    /// <summary>
    /// 起動: MiteVio.DRADEBEX.exe [ページID]
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            // The pages read their files by paths relative to the program folder.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            Application.EnableVisualStyles();
            // Both visual-style calls have to come before any window is created, and
            // SetCompatibleTextRenderingDefault throws if a window already exists.
            Application.SetCompatibleTextRenderingDefault(false);

            string title;
            try
            {
                Competition competition = CompetitionBundler.Current;
                // A competition that is not valid still lets the program start. Its title then
                // reports the competition number from the mission settings as missing from the
                // database.
                title = competition.IsValid
                    ? string.Format("{0} ({1})", competition.Title, competition.Number)
                    : string.Format("競技会 {0} はデータベースにありません", PrimaryGears.MissionSettings["Competition"]["Number"].Value);
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
                MessageBox.Show("データベースに接続できません: " + ex.Message, "DRADEBEX", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 1;
            }

            PageHostWindow host = new PageHostWindow(PageCatalog.Load(AppDomain.CurrentDomain.BaseDirectory), title);
            PrimaryGears.Host = host;
            if (args.Length > 0)
            {
                host.ShowPage(args[0]);
            }
            else
            {
                host.ShowPageList();
            }
            Application.Run(host);
            return 0;
        }
    }
}
