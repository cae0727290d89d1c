/*
 * Progress dialog that runs the HTML result output on a BackgroundWorker started from Load. DoWork
 * groups the SEL0c04 rows into one DataTable per event (KYOGINO and SUBNO), with one row per
 * round, then hands each table in its own DataSet to MakeExcelIFClass.Output in HTML mode and
 * reports progress after each one. ProgressChanged updates the bar and the count label on the UI
 * thread; RunWorkerCompleted logs any exception and enables the Close button, and ControlBox is
 * off.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;
using MiteVio.DRADEBEX.UtilityEfml;
using MiteVio.DRADEBEX.UtilityEfml.Printing;

namespace MiteVio.DRADEBEX.MN00600
{
    /// <summary>
    /// HTML出力 (進捗状況画面): 大会の全競技のリザルトリスト (全ラウンド) を、帳票の HTML 出力 (prFlgItem.Html。
    /// HTML を出力できるのはリザルトリスト) で出力先の Html フォルダ (競技NO_サブNO_リザルトリスト.html) と
    /// Excel フォルダ (同じ名前の .xls) に書く。
    /// 2つのフォルダは呼び出し側が作っておく。終わると「閉じる」が押せる。
    /// </summary>
    public class HtmlOutputStateMonitor : Form
    {
        private readonly int taikaino;
        private readonly string outputPath;
        private readonly Label lblComment = new Label { Location = new Point(12, 12), Size = new Size(470, 20), Text = "HTML を出力中です..." };
        private readonly Label lblShincyoku = new Label { Location = new Point(12, 36), Size = new Size(470, 20), TextAlign = ContentAlignment.MiddleRight };
        private readonly ProgressBar progressBar = new ProgressBar { Location = new Point(12, 60), Size = new Size(470, 25) };
        private readonly Button btnClose = new Button { Text = "閉じる", Enabled = false, Location = new Point(207, 96), Size = new Size(80, 30) };
        /// <summary>
        /// WorkerReportsProgress must be true, or ReportProgress in DoWork throws
        /// InvalidOperationException.
        /// </summary>
        private readonly BackgroundWorker backgroundWorker = new BackgroundWorker { WorkerReportsProgress = true };

        public HtmlOutputStateMonitor(int taikaino, string outputPath)
        {
            this.taikaino = taikaino;
            this.outputPath = outputPath;
            this.Controls.AddRange(new Control[] { this.lblComment, this.lblShincyoku, this.progressBar, this.btnClose });
            this.Font = new Font("MS UI Gothic", 11.25F);
            this.Text = "HTML出力";
            this.ClientSize = new Size(494, 138);
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.btnClose.Click += (sender, e) => this.Close();
            this.backgroundWorker.DoWork += this.backgroundWorker_DoWork;
            this.backgroundWorker.ProgressChanged += (sender, e) =>
            {
                this.progressBar.Value = e.ProgressPercentage;
                this.lblShincyoku.Text = (string)e.UserState;
            };
            this.backgroundWorker.RunWorkerCompleted += (sender, e) =>
            {
                // e.Error carries any exception thrown in DoWork. It is logged rather than
                // rethrown, and files written before it are kept.
                this.lblComment.Text = e.Error == null ? "HTML の出力が完了しました。" : "エラーが発生したため、出力を中断しました。";
                if (e.Error != null)
                {
                    LogSender.SendTraceLog(TraceType.Error, e.Error);
                }
                this.btnClose.Enabled = true;
            };
            // Starting from Load means the work begins once the dialog is shown and its handle
            // exists, so progress events can reach the UI thread.
            this.Load += (sender, e) => this.backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// 競技 (競技NO・サブNO) ごとに、全ラウンドのリザルトリストを出力する
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // SEL0c04 は競技・ラウンド・組の順: 競技ごとの表に、ラウンドを1行ずつ
            List<DataTable> events = new List<DataTable>();
            DataTable rounds = null;
            foreach (SQL_SEL0c04Unit unit in Printing.ExecuteSQL_SEL0c04(new SQL_SEL0c04Parameters { TAIKAINO = this.taikaino }))
            {
                // A new table starts whenever the event changes from the previous row. Each event
                // gets a single table only if SEL0c04 returns that event's rows together.
                if (rounds == null || (int)rounds.Rows[0]["KYOGINO"] != unit.KYOGINO || (int)rounds.Rows[0]["SUBNO"] != unit.SUBNO)
                {
                    rounds = new DataTable();
                    foreach (string column in new[] { "TAIKAINO", "KYOGINO", "SUBNO", "ROUNDNO", "PRINTTYPE" })
                    {
                        rounds.Columns.Add(column, typeof(int));
                    }
                    events.Add(rounds);
                }
                // Several groups of one round share its ROUNDNO, so only the first row of a run
                // adds a table row: rounds 1,1,2,2 give two rows.
                if (rounds.Rows.Count == 0 || (int)rounds.Rows[rounds.Rows.Count - 1]["ROUNDNO"] != unit.ROUNDNO)
                {
                    // Values follow the column order added above: TAIKAINO, KYOGINO, SUBNO,
                    // ROUNDNO, PRINTTYPE.
                    rounds.Rows.Add(this.taikaino, unit.KYOGINO, unit.SUBNO, unit.ROUNDNO, 2);
                }
            }

            int done = 0;
            foreach (DataTable selection in events)
            {
                DataSet set = new DataSet();
                // A DataTable can belong to only one DataSet, so each table gets its own new set.
                set.Tables.Add(selection);
                C06Parameter parameter = new C06Parameter(BaseInfo.PrintingForm.Competition);
                parameter.ResultSet = set;
                parameter.prflg = BaseInfo.prFlgItem.Html;
                // Base name without an extension: event 12, sub 0 gives "12_0_リザルトリスト" under
                // outputPath.
                parameter.HtmlOutputPath = Path.Combine(this.outputPath, string.Format("{0}_{1}_リザルトリスト", selection.Rows[0]["KYOGINO"], selection.Rows[0]["SUBNO"]));
                new MakeExcelIFClass().Output(parameter);
                done++;
                // Integer percent: 3 of 7 done gives 42, and the last event gives 100. With no
                // events the loop never runs, so nothing divides by zero and the bar stays at 0.
                this.backgroundWorker.ReportProgress(done * 100 / events.Count, done + "件/" + events.Count + "件");
            }
        }
    }
}
