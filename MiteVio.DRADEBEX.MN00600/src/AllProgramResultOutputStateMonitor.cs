/*
 * Writes program or result lists for every event of one tournament into Excel files on a
 * BackgroundWorker, with pause and resume. The caller sets the tournament number, list kind,
 * output folder and file name list before the form is shown. Load builds mOutputClassList from the
 * database, grouping rows into event units with their rounds, and then starts the worker. DoWork
 * saves template files on the first pass only, then writes one unit per iteration and advances
 * mLoopCount; that field persists across runs, so a resume after a pause or an error skips units
 * already written. Progress, completion and button states are handled on the UI thread through
 * ProgressChanged, RunWorkerCompleted and the Invoke helpers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;
using MiteVio.DRADEBEX.UtilityEfml;
using MiteVio.DRADEBEX.UtilityEfml.Printing;

namespace MiteVio.DRADEBEX.MN00600
{
    /// <summary>
    /// 全競技プログラム・リザルト出力(進捗状況画面)
    /// </summary>
    public partial class AllProgramResultOutputStateMonitor : Form
    {
        /// <summary>
        /// Per-SYUBETUMEI bookkeeping, used only when there are several file names. OUTPUT_MAX is
        /// how many units go into that type's file and OUTPUT_CNT is how many have been written, so
        /// the worker can flag the final write to each file.
        /// </summary>
        private class EXCEL_PRINT_INFO
        {
            /// <summary>
            /// 種別名
            /// </summary>
            public string SYUBETUMEI
            {
                get;
                set;
            }

            /// <summary>
            /// 作成する件数
            /// </summary>
            public int OUTPUT_MAX
            {
                get;
                set;
            }

            /// <summary>
            /// 作成した件数
            /// </summary>
            public int OUTPUT_CNT
            {
                get;
                set;
            }
        }


        /// <summary>大会NO</summary>
        private int mTaikaiNo;

        /// <summary>出力先フォルダ名</summary>
        private string mOutputPath = string.Empty;

        /// <summary>縦覧ファイルのファイル名リスト</summary>
        private List<string> mFileNameList;

        /// <summary>出力クラスリストの作成</summary>
        private List<ClassDataUnitKyogi> mOutputClassList = new List<ClassDataUnitKyogi>();

        /// <summary>[プログラムorリザルト]フラグ</summary>
        private int mOutpuListKind;

        /// <summary>ループカウント</summary>
        private int mLoopCount;

        /// <summary>一覧印刷情報</summary>
        private List<EXCEL_PRINT_INFO> mPrintedInfo = new List<EXCEL_PRINT_INFO>();

        /// <summary>
        /// 大会NO
        /// </summary>
        public int TAIKAINO
        {
            // Read by both queries in Load and written into each DataTable row in DoWork, so it
            // has to be set before the form is shown.
            set { mTaikaiNo = value; }
        }


        /// <summary>
        /// [プログラム・リザルト出力]
        /// </summary>
        public int LIST_KIND
        {
            // 0 selects program lists (title, AllProgram flag, PRINTTYPE 1); any other value
            // selects result lists (AllResult flag, PRINTTYPE 2).
            set { mOutpuListKind = value; }
        }


        /// <summary>
        /// 出力先フォルダ名
        /// </summary>
        public string OUTPUT_PATH
        {
            // The folder passed to every template save and output call. After a successful run it
            // is searched recursively for *.tmp files to delete.
            set { mOutputPath = value; }
        }


        /// <summary>
        /// 縦覧ファイルのファイル名
        /// </summary>
        public List<string> FILE_NAME_LIST
        {
            // Its count picks the mode: more than one name means one file per SYUBETUMEI, matched
            // by substring; otherwise every unit goes to the first name. Load reads its Count, so
            // leaving it unset makes Load fail into its catch.
            set { mFileNameList = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AllProgramResultOutputStateMonitor()
        {
            // Only builds the controls; no data is read until the Load event.
            InitializeComponent();
        }

        /// <summary>
        /// 全競技プログラム・リザルト印刷画面を表示した時の処理
        /// </summary>
        void AllProgramResultOutputStateMonitor_Load(object sender, EventArgs e)
        {
            // Any failure while querying or starting the worker lands in the catch below, and the
            // worker is then not running.
            try
            {
                // 初期化
                this.mPrintedInfo.Clear();

                    if (this.mOutpuListKind == 0)
                    {
                        this.Text = "全競技プログラムリスト出力";
                    }
                    else
                    {
                        this.Text = "全競技リザルトリスト出力";
                    }

                    // 縦覧ファイルが複数あれば
                    if (1 < this.mFileNameList.Count)
                    {
                        // Only the plural builder assigns SYUBETUMEI to each unit, and DoWork uses
                        // that value to match units to file names and to count writes per type.
                        GetAllKyogiInfo_Plural();
                    }
                    else
                    {
                        GetAllKyogiInfo();
                    }

                    // All buttons start disabled. DoWork enables Suspend through Invoke once the
                    // template step is done, and RunWorkerCompleted enables Start or Exit when the
                    // worker stops.
                    btnStart.Enabled = false;
                    btnSuspend.Enabled = false;
                    btnExit.Enabled = false;

                    // The unit count is both the progress denominator and the worker argument. For
                    // 12 units the label reads 0件/12件 until the first unit finishes.
                    int w_OutputMax = this.mOutputClassList.Count;
                    lblShincyoku.Text = "0件/" + w_OutputMax.ToString() + "件";
                    // Returns at once and the work runs on a pool thread. mLoopCount is still 0 on
                    // the first load, so the template step will run.
                    backgroundWorker.RunWorkerAsync(w_OutputMax);
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
                // The list may be empty or partial, so the run cannot be started; only exit stays.
                lblComment.Text = "エラーが発生したため、出力を中断しました。";
                btnStart.Enabled = false;
                btnSuspend.Enabled = false;
            }
        }

        /// <summary>
        /// バックグラウンドワーカーが呼び出された時に発生するイベント
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The total passed by Load or btnStart_Click; it is used only for the progress
                // text and percentage.
                int w_OutputMax = (int)e.Argument;
                BackgroundWorker w_bw = (BackgroundWorker)sender;

                #region 出力処理
                BaseInfo.prFlgItem w_PrflgItem;

                // The flag is chosen again further down; here it is needed for the template saves.
                if (0 == mOutpuListKind)
                {
                    w_PrflgItem = MiteVio.DRADEBEX.UtilityEfml.BaseInfo.prFlgItem.AllProgram;
                }
                else
                {
                    w_PrflgItem = MiteVio.DRADEBEX.UtilityEfml.BaseInfo.prFlgItem.AllResult;
                }

                // 初めてのループの時のみ、テンプレートファイルを保存する
                if (0 == this.mLoopCount)
                {
                    // mLoopCount stays 0 until the first unit has been written, so a resume after
                    // an error in this step or in the first unit saves the templates again.
                    ThreadLblCommentSet("テンプレートファイルを指定場所に保存中...");
                    ThreadLblSyoriCommentSet(string.Empty);

                    //縦覧ファイルが複数ある場合は指定ファイル名を利用、単数の場合は従来通り
                    if (1 < this.mFileNameList.Count)
                    {
                        //種別毎に同じファイル名に対して作成される件数を算出する
                        // Cleared first, as a resume after an error in this step counts again.
                        this.mPrintedInfo.Clear();
                        // Counts units per SYUBETUMEI. For example, units of types A, A, B give A
                        // an OUTPUT_MAX of 2 and B an OUTPUT_MAX of 1, both with OUTPUT_CNT 0.
                        foreach (ClassDataUnitKyogi wUnit in this.mOutputClassList)
                        {
                            int w_Index = this.mPrintedInfo.FindIndex((info) =>
                            {
                                return info.SYUBETUMEI == wUnit.SYUBETUMEI;
                            });

                            if (0 <= w_Index)
                            {
                                this.mPrintedInfo[w_Index].OUTPUT_MAX++;
                            }
                            else
                            {
                                var w_PrintedInfo = new EXCEL_PRINT_INFO();
                                w_PrintedInfo.SYUBETUMEI = wUnit.SYUBETUMEI;
                                w_PrintedInfo.OUTPUT_MAX = 1;
                                w_PrintedInfo.OUTPUT_CNT = 0;
                                this.mPrintedInfo.Add(w_PrintedInfo);
                            }
                        }

                        // A template is saved only for file names that contain at least one unit's
                        // SYUBETUMEI; a name that matches no unit gets no file.
                        foreach (String wFileName in this.mFileNameList)
                        {
                            Boolean w_Flag = false;
                            foreach (ClassDataUnitKyogi wUnit in this.mOutputClassList)
                            {
                                if (wFileName.Contains(wUnit.SYUBETUMEI))
                                {
                                    w_Flag = true;
                                    break;
                                }
                            }
                            if (w_Flag)
                            {
                                C06Parameter wC03param = new C06Parameter(BaseInfo.PrintingForm.AllProgramResultTemplate);
                                wC03param.AllProgramResultFileName = wFileName;
                                wC03param.AllProgramResultSavePath = mOutputPath;
                                wC03param.prflg = w_PrflgItem;
                                MakeExcelIFClass wExcelIFc = new MakeExcelIFClass();
                                wExcelIFc.AllOutputFileSaved(wC03param);
                            }
                        }
                    }
                    else
                    {
                        // In this branch the list holds at most one name, so this saves that
                        // single template when the name is present.
                        foreach (String wFileName in this.mFileNameList)
                        {
                            C06Parameter wC03param = new C06Parameter(BaseInfo.PrintingForm.AllProgramResultTemplate);
                            wC03param.AllProgramResultFileName = wFileName;
                            wC03param.AllProgramResultSavePath = mOutputPath;
                            wC03param.prflg = w_PrflgItem;
                            MakeExcelIFClass wExcelIFc = new MakeExcelIFClass();
                            wExcelIFc.AllOutputFileSaved(wC03param);
                        }
                    }
                }

                // Suspend becomes usable only after the templates are saved, so a pause request
                // can only arrive once unit output begins.
                ThreadBtnSuspendEnableSet();

                int w_OutputListKind = 0;

                //[プログラム・リザルト出力]
                if (0 == mOutpuListKind)
                {
                    ThreadLblCommentSet("全競技のプログラムを出力中です...");
                    // The PRINTTYPE value written to every row: 1 for programs, 2 for results.
                    w_OutputListKind = 1;
                    w_PrflgItem = MiteVio.DRADEBEX.UtilityEfml.BaseInfo.prFlgItem.AllProgram;
                }
                else
                {
                    ThreadLblCommentSet("全競技のリザルトを出力中です...");
                    w_OutputListKind = 2;
                    w_PrflgItem = MiteVio.DRADEBEX.UtilityEfml.BaseInfo.prFlgItem.AllResult;
                }

                ThreadLblSyoriCommentSet("出力件数により、処理に時間を要する場合があります。");

                //途中からの再開に対応するための変数
                int w_LoopCount = 0;
                int w_Cnt = 0;
                string w_FileName;
                int w_IndexNo;

                // Units are processed in list order. btnStart_Click does not rebuild the list, so
                // after a pause the position mLoopCount still points at the next unwritten unit.
                foreach (var wUnit in this.mOutputClassList)
                {
                    w_FileName = string.Empty;
                    w_IndexNo = 0;

                    //途中から再開する場合
                    if (w_LoopCount < mLoopCount)
                    {
                        // Skips the first mLoopCount units. After a pause that followed 4 units,
                        // indexes 0 to 3 are skipped and output resumes at index 4; from then on
                        // w_LoopCount equals the current unit's index.
                        w_LoopCount++;
                        continue;
                    }

                    // One row per round of the unit, each carrying the same tournament, event, sub
                    // number and print type. The DataSet is handed to Output as ResultSet.
                    DataTable w_DT = new DataTable();
                    w_DT.Columns.Add(new DataColumn("TAIKAINO"));
                    w_DT.Columns.Add(new DataColumn("KYOGINO"));
                    w_DT.Columns.Add(new DataColumn("SUBNO"));
                    w_DT.Columns.Add(new DataColumn("ROUNDNO"));
                    w_DT.Columns.Add(new DataColumn("PRINTTYPE"));

                    foreach (var wRound in wUnit.ROUNDLIST)
                    {
                        w_DT.Rows.Add(mTaikaiNo, wUnit.KYOGINO, wUnit.SUBNO, wRound.ROUNDNO, w_OutputListKind);
                    }

                    DataSet w_DSdata = new DataSet();
                    w_DSdata.Tables.Add(w_DT);

                    //種別によって出力するファイル名を判定する
                    if (1 < this.mFileNameList.Count)
                    {
                        // The first file name that contains the unit's SYUBETUMEI wins. If no name
                        // contains it, w_IndexNo stays 0 and the unit is written to the first
                        // file.
                        for (int i = 0; i < this.mFileNameList.Count; i++)
                        {
                            if (this.mFileNameList[i].Contains(wUnit.SYUBETUMEI))
                            {
                                w_IndexNo = i;
                                break;
                            }
                        }
                    }
                    // Uses the AllProgramResult form, unlike the AllProgramResultTemplate form
                    // used in the template step.
                    C06Parameter wC03param = new C06Parameter(BaseInfo.PrintingForm.AllProgramResult);
                    wC03param.ResultSet = w_DSdata;
                    wC03param.prflg = w_PrflgItem;
                    wC03param.AllProgramResultFileName = this.mFileNameList[w_IndexNo];
                    wC03param.AllProgramResultSavePath = mOutputPath;
                    // -1 means no per-type counter applies, so nothing is counted after the output
                    // call.
                    int w_Index = -1;
                    if (1 < this.mFileNameList.Count)
                    {
                        w_Index = this.mPrintedInfo.FindIndex((info) =>
                        {
                            return info.SYUBETUMEI == wUnit.SYUBETUMEI;
                        });

                        if (0 <= w_Index)
                        {
                            // The unit is counted only after its output succeeds (below), so a
                            // unit retried after an error is not counted twice.
                            if (this.mPrintedInfo[w_Index].OUTPUT_CNT + 1 == this.mPrintedInfo[w_Index].OUTPUT_MAX)
                            {
                                // For example, a type with OUTPUT_MAX 3 and OUTPUT_CNT 2 makes
                                // this unit the third and last write to that file.
                                wC03param.AllProgramResultOutputLast = true;
                            }
                        }
                    }
                    else if (w_LoopCount + 1 == mOutputClassList.Count)
                    {
                        // With one file, the last write is the unit at the final index. For 5
                        // units, w_LoopCount 4 satisfies 4 + 1 == 5.
                        wC03param.AllProgramResultOutputLast = true;
                    }
                    MakeExcelIFClass wExcelIfC = new MakeExcelIFClass();
                    // If Output throws, neither the per-type counter below nor mLoopCount is
                    // advanced, so a resume retries this same unit.
                    wExcelIfC.Output(wC03param);
                    if (0 <= w_Index)
                    {
                        this.mPrintedInfo[w_Index].OUTPUT_CNT++;
                    }

                    w_LoopCount++;

                    // mLoopCount is the value that survives between runs, while w_LoopCount is
                    // rebuilt on each run by the skip above. Once this line runs, both equal the
                    // number of units written so far.
                    this.mLoopCount++;

                    //経過の変数を入れる
                    w_Cnt = w_LoopCount;
                    w_FileName = w_Cnt.ToString() + "件/" + w_OutputMax.ToString() + "件";
                    // Integer percentage for the bar: 3 of 8 units gives 300 / 8 = 37, and the
                    // last unit gives exactly 100. The loop body runs only when the list is
                    // non-empty, so w_OutputMax is at least 1 here.
                    int w_Progress = ((w_Cnt) * 100) / w_OutputMax;
                    // ReportProgress delivers to backgroundWorker_ProgressChanged on the UI
                    // thread, carrying the 件 text as UserState.
                    w_bw.ReportProgress(w_Progress, w_FileName);

                    //中断かどうか
                    if (w_bw.CancellationPending)
                    {
                        // Cancellation is checked only after a unit has been fully written, which
                        // matches the suspend message saying the current event finishes first.
                        if (0 == mOutpuListKind)
                        {
                            ThreadLblCommentSet("全競技プログラム出力を中断しました。");
                        }
                        else
                        {
                            ThreadLblCommentSet("全競技リザルト出力中を中断しました。");
                        }
                        ThreadLblSyoriCommentSet("再開する場合は、再開ボタンを押下してください。");

                        // Setting Cancel makes RunWorkerCompleted see Cancelled and re-enable
                        // Start for a resume. The messages are already set here, so that handler
                        // only changes the buttons and the font.
                        e.Cancel = true;
                        return;
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
                // Rethrowing lets BackgroundWorker pass the exception to RunWorkerCompleted as
                // e.Error, which shows the error text and enables Start so the run can be retried.
                throw;
            }
        }

        /// <summary>
        /// プログレスバーが変更した時に発生するイベント
        /// </summary>
        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                // Runs on the UI thread; UserState is the 件 text built in DoWork.
                string w_Str = (string)e.UserState;
                this.lblShincyoku.Text = w_Str;
                this.progressBar.Value = e.ProgressPercentage;
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        /// <summary>
        /// バックグラウンドワーカーの実行が終了する時に発生するイベント
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // A pause and an error both leave the run resumable: Start and Exit are enabled,
                // and the bold font set by btnSuspend_Click is put back to regular.
                if (e.Cancelled || e.Error != null)
                {
                    lblComment.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));

                    btnStart.Enabled = true;
                    btnSuspend.Enabled = false;
                    btnExit.Enabled = true;

                    if (e.Error != null)
                    {
                        lblComment.Text = "エラーが発生したため、出力を中断しました。";
                        lblSyoriComment.Text = "再開する場合は、再開ボタンを押下してください。";
                    }
                }
                else
                {
                    // Start stays disabled after a full pass; mLoopCount now equals the unit
                    // count, so a rerun would skip every unit.
                    lblComment.Text = "出力処理が完了しました。";
                    lblSyoriComment.Text = string.Empty;

                    btnStart.Enabled = false;
                    btnSuspend.Enabled = false;
                    btnExit.Enabled = true;

                    //出力先ファイル内にある不要な*.tmpファイルを削除する
                    DirectoryInfo w_Dir = new DirectoryInfo(mOutputPath);
                    // Collects every *.tmp file under the output folder and its subfolders for
                    // deletion. A failure here, like any other in this handler, is only logged.
                    FileInfo[] w_Fi = w_Dir.GetFiles("*.tmp", SearchOption.AllDirectories);
                    foreach (var w_Temp in w_Fi)
                    {
                        File.Delete(w_Temp.FullName);
                    }
                }
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        /// <summary>
        /// 再開ボタンを押下した時の処理
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            try
            {
                // The buttons mirror the running state: only Suspend is usable while the worker
                // runs.
                btnStart.Enabled = false;
                btnSuspend.Enabled = true;
                btnExit.Enabled = false;

                int w_OutputMax = this.mOutputClassList.Count;
                // Neither mOutputClassList nor mLoopCount is reset, so DoWork continues from the
                // first unwritten unit. Start is enabled by RunWorkerCompleted once the worker has
                // stopped.
                backgroundWorker.RunWorkerAsync(w_OutputMax);
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        /// <summary>
        /// 一時停止ボタンを押下した時の処理
        /// </summary>
        private void btnSuspend_Click(object sender, EventArgs e)
        {
            try
            {
                // Disabled at once, so a second click cannot repeat the request.
                btnSuspend.Enabled = false;
                lblComment.Text = "現在処理している競技が出力完了後、停止します。";
                lblComment.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
                // Only sets CancellationPending. DoWork notices it after the current unit finishes
                // and returns with Cancel set.
                backgroundWorker.CancelAsync();
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        /// <summary>
        /// 終了ボタンを押下した時の処理
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            try
            {
                // Exit is disabled from Load until the worker stops, so this close does not happen
                // while a unit is being written.
                this.Close();
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        /// <summary>
        /// 全競技情報を取得する(DBのデータが入っている)
        /// </summary>
        private void GetAllKyogiInfo()
        {
            try
            {
                //種別ごとの競技情報を取得する
                SQL_SEL0c04Parameters wParam = new SQL_SEL0c04Parameters();
                // Rows are selected by tournament only; each row holds one event, sub number and
                // round together with its state.
                wParam.TAIKAINO = this.mTaikaiNo;

                SQL_SEL0c04 wResultSet = Printing.ExecuteSQL_SEL0c04(wParam);

                //出力クラスリストクリア
                this.mOutputClassList.Clear();

                ClassDataUnitKyogi w_ClassDataUnitKyogi;
                int w_Idx;

                //取得した種別毎に取得した種別内の同じ競技番号・サブ番号を取得する
                foreach (SQL_SEL0c04Unit unit in wResultSet)
                {
                    // Units are keyed by KYOGINO plus SUBNO, so rows for different rounds of one
                    // event merge into a single unit. Units are kept in the order of their first
                    // appearance.
                    w_ClassDataUnitKyogi = this.mOutputClassList.Find(u => (u.KYOGINO == unit.KYOGINO && u.SUBNO == unit.SUBNO));

                    //出力クラスリストに格納する情報がない場合
                    if (w_ClassDataUnitKyogi == null)
                    {
                        //競技1単位作る
                        w_ClassDataUnitKyogi = new ClassDataUnitKyogi(unit);

                        //ラウンド1単位作る
                        w_ClassDataUnitKyogi.AddDataUnitRound(unit.ROUNDNO, unit.ROUNDMEI, unit.KUMIWAKEFLG);
                        // A round counts as completed only when KYOGIFLG is not Int32.MinValue and
                        // equals the Completed code from the EventState group.
                        w_ClassDataUnitKyogi.ROUNDLIST[w_ClassDataUnitKyogi.ROUNDLIST.Count - 1].ALLKYOGIFLG =
                                unit.KYOGIFLG != System.Int32.MinValue && unit.KYOGIFLG == GenericCodeMap.GroupOf("EventState")["Completed"].Code;
                        
                        this.mOutputClassList.Add(w_ClassDataUnitKyogi);
                    }
                    else
                    {
                        //出力クラスリストに格納するクラスラウンドが含まれるか
                        w_Idx = w_ClassDataUnitKyogi.ROUNDLIST.FindIndex(u => u.ROUNDNO == unit.ROUNDNO);

                        //競技がまだない場合
                        if (w_Idx == -1)
                        {
                            w_ClassDataUnitKyogi.AddDataUnitRound(unit.ROUNDNO, unit.ROUNDMEI, unit.KUMIWAKEFLG);
                            w_ClassDataUnitKyogi.ROUNDLIST[w_ClassDataUnitKyogi.ROUNDLIST.Count - 1].ALLKYOGIFLG =
                                unit.KYOGIFLG != System.Int32.MinValue && unit.KYOGIFLG == GenericCodeMap.GroupOf("EventState")["Completed"].Code;
                        }
                        //既に含まれる場合
                        else
                        {
                            // For a repeated round the flag is ANDed: once any row for that round
                            // is not completed it stays false, and no later row can set it back.
                            // For example, a Completed row followed by any other state gives
                            // false.
                            if (w_ClassDataUnitKyogi.ROUNDLIST[w_Idx].ALLKYOGIFLG)
                            {
                                w_ClassDataUnitKyogi.ROUNDLIST[w_Idx].ALLKYOGIFLG =
                                    unit.KYOGIFLG != System.Int32.MinValue && unit.KYOGIFLG == GenericCodeMap.GroupOf("EventState")["Completed"].Code;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
                throw;
            }
        }

        /// <summary>
        /// 全競技情報を取得する(DBのデータが入っている)
        /// </summary>
        private void GetAllKyogiInfo_Plural()
        {
            try
            {
                //種別ごとの競技情報を取得する
                SQL_SEL0c07Parameters wParam = new SQL_SEL0c07Parameters();
                // Same grouping as GetAllKyogiInfo, run on the SEL0c07 query, which also supplies
                // SYUBETUMEI.
                wParam.TAIKAINO = this.mTaikaiNo;

                SQL_SEL0c07 wResultSet = Printing.ExecuteSQL_SEL0c07(wParam);

                //出力クラスリストクリア
                this.mOutputClassList.Clear();

                ClassDataUnitKyogi w_ClassDataUnitKyogi;
                int w_Idx;

                //取得した種別毎に取得した種別内の同じ競技番号・サブ番号を取得する
                foreach (SQL_SEL0c07Unit unit in wResultSet)
                {
                    // Keyed only by KYOGINO and SUBNO, so one unit can hold rows with different
                    // SYUBETUMEI values; the last assignment below decides which file the unit
                    // goes to.
                    w_ClassDataUnitKyogi = this.mOutputClassList.Find(u => (u.KYOGINO == unit.KYOGINO && u.SUBNO == unit.SUBNO));

                    //出力クラスリストに格納する情報がない場合
                    if (w_ClassDataUnitKyogi == null)
                    {
                        //競技1単位作る
                        w_ClassDataUnitKyogi = new ClassDataUnitKyogi(unit);

                        //ラウンド1単位作る
                        w_ClassDataUnitKyogi.AddDataUnitRound(unit.ROUNDNO, unit.ROUNDMEI, unit.KUMIWAKEFLG);
                        w_ClassDataUnitKyogi.ROUNDLIST[w_ClassDataUnitKyogi.ROUNDLIST.Count - 1].ALLKYOGIFLG =
                                unit.KYOGIFLG != System.Int32.MinValue && unit.KYOGIFLG == GenericCodeMap.GroupOf("EventState")["Completed"].Code;

                        //種別情報追加作る
                        w_ClassDataUnitKyogi.SYUBETUMEI = unit.SYUBETUMEI;

                        this.mOutputClassList.Add(w_ClassDataUnitKyogi);
                    }
                    else
                    {
                        //出力クラスリストに格納するクラスラウンドが含まれるか
                        w_Idx = w_ClassDataUnitKyogi.ROUNDLIST.FindIndex(u => u.ROUNDNO == unit.ROUNDNO);

                        //競技がまだない場合
                        if (w_Idx == -1)
                        {
                            w_ClassDataUnitKyogi.AddDataUnitRound(unit.ROUNDNO, unit.ROUNDMEI, unit.KUMIWAKEFLG);
                            w_ClassDataUnitKyogi.ROUNDLIST[w_ClassDataUnitKyogi.ROUNDLIST.Count - 1].ALLKYOGIFLG =
                                unit.KYOGIFLG != System.Int32.MinValue && unit.KYOGIFLG == GenericCodeMap.GroupOf("EventState")["Completed"].Code;

                            //種別情報追加作る
                            w_ClassDataUnitKyogi.SYUBETUMEI = unit.SYUBETUMEI;
                        }
                        //既に含まれる場合
                        else
                        {
                            // In this branch SYUBETUMEI is rewritten only while the round's flag
                            // is still true, so a row for a round already marked incomplete leaves
                            // it unchanged.
                            if (w_ClassDataUnitKyogi.ROUNDLIST[w_Idx].ALLKYOGIFLG)
                            {
                                w_ClassDataUnitKyogi.ROUNDLIST[w_Idx].ALLKYOGIFLG =
                                    unit.KYOGIFLG != System.Int32.MinValue && unit.KYOGIFLG == GenericCodeMap.GroupOf("EventState")["Completed"].Code;

                                //種別情報追加作る
                                w_ClassDataUnitKyogi.SYUBETUMEI = unit.SYUBETUMEI;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
                // Rethrown so that Load's catch reports the failure and the worker is not started.
                throw;
            }
        }

        #region BtnSuspendの状態を変更
        private delegate void btnSuspendEnableSetDelegate();

        private void btnSuspendEnableSet()
        {
            this.btnSuspend.Enabled = true;
        }

        private void ThreadBtnSuspendEnableSet()
        {
            // DoWork runs off the UI thread, so control changes go through Invoke. Invoke runs the
            // setter on the control's thread and blocks the worker until it returns.
            this.btnSuspend.Invoke(new btnSuspendEnableSetDelegate(btnSuspendEnableSet));
        }
        #endregion

        #region lblCommentの文字を変更
        private delegate void lblCommentSetDelegate(String comment);

        private void lblCommentSet(String comment)
        {
            this.lblComment.Text = comment;
        }

        private void ThreadLblCommentSet(String comment)
        {
            // Same Invoke pattern for lblComment, with the text passed as the delegate argument.
            this.lblComment.Invoke(new lblCommentSetDelegate(lblCommentSet), comment);
        }
        #endregion

        #region lblSyoriCommentの文字を変更
        private delegate void lblSyoriCommentSetDelegate(String comment);

        private void lblSyoriCommentSet(String comment)
        {
            this.lblSyoriComment.Text = comment;
        }

        private void ThreadLblSyoriCommentSet(String comment)
        {
            // Same pattern for lblSyoriComment; DoWork passes string.Empty to clear it.
            this.lblSyoriComment.Invoke(new lblSyoriCommentSetDelegate(lblSyoriCommentSet), comment);
        }
        #endregion

    }
}
