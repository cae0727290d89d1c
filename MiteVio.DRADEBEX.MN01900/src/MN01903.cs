/*
 * Shows the results of one selected competition round in several grids and switches between them
 * with seven radio buttons. InitializeData reads the competition number, the comment wording and
 * the auto-send setting. It queries the round's result rows, picks entry order or record order
 * depending on whether any record exists, and hands the round to SetRound. The radio handler shows
 * or hides grid groups, reloads data and fills the running-order grid for relay and ekiden events.
 * The paging handlers move _PageNo within 1.._PageMax and write it into SelectedRound.KUMINO
 * before each reload. The timetable button passes the round and a scroll row to page CM03800
 * through shared data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using MiteVio.DRADEBEX.ClientUtilities;
using MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.PageBuilder;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;
namespace MiteVio.DRADEBEX.MN01900
{
    /// <summary>
    /// MN01903
    /// </summary>
    [PageLinkage("CM03800")]
    [PageDefinition(PageType.TabPage, "MN01903")]
    public partial class MN01903 : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// 競技選択水平方向選択時イベント定義部
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void KyougiSelectEventHandleer(object sender, System.EventArgs e);
        /// <summary>
        /// 競技選択時イベント
        /// </summary>
        public event KyougiSelectEventHandleer KyougiSelectEvent;
        /// <summary>
        /// WEBに配信する設定時のイベント
        ///</summary>
        public delegate void MN01903FunctionKeyDownEventHandleer(object sender, KeyEventArgs e);

        /// <summary>
        /// 結果陸協側からイベント実行
        /// </summary>
        public event MN01903FunctionKeyDownEventHandleer FunctionKeyDownEvent;

        /// <summary>
        /// 大会SEQNO
        /// </summary>
        private Int32 _taikaino;
        /// <summary>
        /// コンボボックスで選択された情報の格納箇所
        /// </summary>
        private ViewRoundData _selectedRound;
        /// <summary>
        /// 種目コメント情報取得用
        /// </summary>
        private SQL_SEL1121 _CommentDataList;
        /// <summary>
        /// 現在のページ№
        /// </summary>
        private Int32 _PageNo;
        /// <summary>
        /// 最大ページ数
        /// </summary>
        private Int32 _PageMax;
        /// <summary>
        /// 種目コメントで、欠場で来た場合の文言
        /// </summary>
        private String _addsenceCommentString;
        /// <summary>
        /// 種目コメントで、記録が無い場合の文言
        /// </summary>
        private String _noRecordCommentString;
        /// <summary>
        /// 表示切替用ラジオボタンリスト
        /// </summary>
        private List<System.Windows.Forms.RadioButton> _radioButtonList;
        /// <summary>
        /// 表示切替用コントロールリスト
        /// </summary>
        private List<System.Windows.Forms.Control> _resultControlList;


        /// <summary>
        /// 出力順情報用
        /// </summary>
        private int eventNoOld = 0;
        private int roundNoOld = 0;
        private int groupNoOld = 0;

        /// <summary>
        /// 完門成績情報用
        ///</summary>
        private List<MN01903KanmonDataUnit> _KanmonDataList;
        /// <summary>
        /// 完門成績の参考情報用
        ///</summary>
        private List<SQL_SEL061eUnit> _KanmonInfoList;
        /// <summary>
        /// 組対抗成績情報用
        ///</summary>
        private List<MN01903KukanDataUnit> _KukanDataList;
        /// <summary>
        /// 組対抗成績の参考情報用
        ///</summary>
        private List<SQL_SEL0633Unit> _KukanInfoList;


        /// <summary>
        /// 時刻表画面に引き継ぐ先頭表示行
        /// </summary>
        private int mTimeTableFirstDisplayedScrollingRowIndex;

        /// <summary>
        /// 選択中のラウンド情報
        /// </summary>
        public ViewRoundData SelectedRound
        {
            get
            {
                return _selectedRound;
            }
            // The setter keeps the given reference, and the paging handlers later assign KUMINO on
            // it, so whoever handed the object in sees the group number change too.
            set
            {
                _selectedRound = value;
            }
        }

        /// <summary>
        /// 現在のページ№
        /// </summary>
        public int PageNo
        {
            // There is no setter, so callers can read the current group number but only the class
            // itself can move it.
            get
            {
                return _PageNo;
            }
        }
        
        /// <summary>
        /// 開く時のソート後の選手データ
        /// </summary>
        List<SQL_SEL1120Unit> resultList = new List<SQL_SEL1120Unit>();
        /// <summary>
        /// ラップタイム情報表示用の選択状態保持DIC。
        /// Lane-UmaBanをKeyとして、表示用状態のTrue/Falseを保持。
        /// </summary>
        Dictionary<string, bool> checkStatesForLap = new Dictionary<string, bool>();

        /// <summary>
        /// 破棄有無
        /// </summary>
        bool firstDispFlg = true;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MN01903()
        {
            // Must run first: the radio buttons and grids added to the lists below are created
            // inside InitializeComponent.
            InitializeComponent();

            // Holds radioButton1 through radioButton7 in that order.
            _radioButtonList = new List<RadioButton>();
            _radioButtonList.Add(this.radioButton1);
            _radioButtonList.Add(this.radioButton2);
            _radioButtonList.Add(this.radioButton3);
            _radioButtonList.Add(this.radioButton4);
            _radioButtonList.Add(this.radioButton5);
            _radioButtonList.Add(this.radioButton6);
            _radioButtonList.Add(this.radioButton7);

            // The controls hidden together when radioButton7 (lap view) is chosen and shown
            // together for the ordinary result view. ResultLapDGV and PlusDGV are not in this list
            // and are toggled separately in each branch.
            _resultControlList = new List<Control>();
            _resultControlList.Add(this.ResultDGV);
            _resultControlList.Add(this.KanmonResultDGV);
            _resultControlList.Add(this.KukanResultDGV);
            _resultControlList.Add(this.label2);
            _resultControlList.Add(this.label4);
            _resultControlList.Add(this.OrderDGV);
            _resultControlList.Add(this.RekidaiDGV);

            // The four lists are created empty here so they are never null, even before any round
            // has been loaded.
            this._KanmonDataList = new List<MN01903KanmonDataUnit>();
            this._KanmonInfoList = new List<SQL_SEL061eUnit>();
            this._KukanDataList = new List<MN01903KukanDataUnit>();
            this._KukanInfoList = new List<SQL_SEL0633Unit>();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void InitializeData(object post, int firstDisplayedScrollingRowIndex)
        {
            // Every step below runs inside one try; an exception is only logged through LogSender,
            // so a failure part-way leaves the control partly set up.
            try
            {        
                // 競技会情報取得
                if (MiteVio.DRADEBEX.CoreGadgets.MissionAssistant.CompetitionBundler.Current.IsValid)
                {
                    // When the competition is not valid, _taikaino keeps its earlier value (0 on
                    // the first call), and that value goes into the SQL_SEL1120 parameters below.
                    this._taikaino = MiteVio.DRADEBEX.CoreGadgets.MissionAssistant.CompetitionBundler.Current.Number;
                }



                // 時刻表画面に引き継ぐパラメータをメンバに格納
                this.mTimeTableFirstDisplayedScrollingRowIndex = firstDisplayedScrollingRowIndex;
                
                // ラジオ切替用ステートを初期化
                checkStatesForLap = new Dictionary<string, bool>();

                // The event comment data is fetched again on every initialisation rather than
                // cached.
                this._CommentDataList = Display.ExecuteSQL_SEL1121();

                if (!this.radioButton3.Checked)
                {
                    // SortCMB is only usable in the radioButton3 view; the radio handler enables
                    // it there and disables it in the other views.
                    this.SortCMB.Enabled = false;
                }
				
				//コメントの文言取得
                this._addsenceCommentString = MiteVio.DRADEBEX.CoreGadgets.PrimaryGears.MissionSettings["Absence"]["Comment"].Value;
                // The absence wording and the no-record wording come from the MissionSettings
                // sections "Absence" and "Field", each under the key "Comment".
                this._noRecordCommentString = MiteVio.DRADEBEX.CoreGadgets.PrimaryGears.MissionSettings["Field"]["Comment"].Value;
                //自動送信ボタンの表示切り替え
                var AutoScroll = System.Convert.ToInt32(MiteVio.DRADEBEX.CoreGadgets.PrimaryGears.MissionSettings["DenkoDispSetup"]["AutoScroll"].Value);

                // post takes priority. When it is a ViewRoundData it is loaded; otherwise the
                // stored SelectedRound is re-applied; otherwise the control is cleared with
                // SetRound(null). The AutoScroll setting, converted to an integer, hides
                // buttonAutoSend when it is 0 and shows it for any other number. With no round the
                // button is always hidden.
                if (post != null && post is ViewRoundData)
                {
                    // Decides the initial view: true only if at least one result row already
                    // carries a record.
                    Boolean RecordWriteFlag = false;

                    // SQL_SEL1120(結果リスト取得)の引数用データを作成し設定する

                    SQL_SEL1120Parameters param = new SQL_SEL1120Parameters
                       {
                           TAIKAINO = _taikaino,
                           KYOGINO = ((ViewRoundData)post).KYOGINO,
                           SUBNO = ((ViewRoundData)post).SUBNO,
                           ROUNDNO = ((ViewRoundData)post).ROUNDNO,
                           KUMINO = ((ViewRoundData)post).KUMINO,
                           ISPURALROUND = "FALSE"
                       };

                    // Fetches the round's result rows by competition, event, sub number, round and
                    // group, with ISPURALROUND fixed to "FALSE".
                    var work = Display.ExecuteSQL_SEL1120(param);
                    // The loop stops at the first row with KIROKU above 0. For KIROKU values 0, 0,
                    // 1234 the flag becomes true on the third row; an empty result or all zeros
                    // leaves it false.
                    if (work.Items != null && 0 < work.Items.Length)
                    {
                        foreach (var m in work)
                        {
                            //記録データが入っている場合はフラグをたてる
                            if (0 < m.KIROKU)
                            {
                                RecordWriteFlag = true;
                                break;
                            }
                        }
                    } 
                    
                    // Records present selects radioButton4 (schedule record order); none selects
                    // radioButton1 (entry order). Setting Checked to a value it already has raises
                    // no CheckedChanged event.
                    if (RecordWriteFlag == true)
                    {
                        //記録データが入っている場合は日程記録順を選択
                        this.radioButton4.Checked = true;
                    }
                    else
                    {
                        //記録データが入っていない場合はエントリ順を選択
                        this.radioButton1.Checked = true;
                    }

                    // The cast cannot yield null here because the branch has already confirmed
                    // post is a ViewRoundData.
                    this.SetRound(post as ViewRoundData);
                    //送信サーバの情報を読みに行って、true/falseをボタンに表示するか
                    if (AutoScroll == 0)
                    {
                        buttonAutoSend.Visible = false;
                    }
                    else
                    {
                        buttonAutoSend.Visible = true;
                    }
                }
                else if (this.SelectedRound != null)
                {
                    // With no new round passed in, the round shown last is loaded again, using
                    // whatever KUMINO the paging handlers last wrote into it.
                    this.SetRound(this.SelectedRound);

                    //送信サーバの情報を読みに行って、true/falseをボタンに表示するか
                    if (AutoScroll == 0)
                    {
                        buttonAutoSend.Visible = false;
                    }
                    else
                    {
                        buttonAutoSend.Visible = true;
                    }
                }
                else
                {
                    // No round to show: the grids are reset through SetRound(null) and the
                    // auto-send button is hidden regardless of the setting.
                    this.SetRound(null);
                    this.buttonAutoSend.Visible = false;
                }

                // After loading, each visible, non-empty grid gets its current cell on the first
                // row and is scrolled to the top. KukanResultDGV uses column 0; KanmonResultDGV
                // and ResultDGV use column 1.
                if (this.KukanResultDGV.Visible && 0 < KukanResultDGV.Rows.Count)
                {
                    KukanResultDGV.CurrentCell = KukanResultDGV[0, 0];
                    KukanResultDGV.FirstDisplayedCell = KukanResultDGV[0, 0];
                }
                if (this.KanmonResultDGV.Visible && 0 < KanmonResultDGV.Rows.Count)
                {
                    KanmonResultDGV.CurrentCell = KanmonResultDGV[1, 0];
                    KanmonResultDGV.FirstDisplayedCell = KanmonResultDGV[1, 0];
                }
                if (this.ResultDGV.Visible && 0 < ResultDGV.Rows.Count)
                {
                    ResultDGV.CurrentCell = ResultDGV[1, 0];
                    ResultDGV.FirstDisplayedCell = ResultDGV[1, 0];
                }
                // Focus is set last, after the current cells have been placed.
                DgvFocus();
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        /// <summary>
        /// データ消去
        /// </summary>
        public void ClearData()
        {
            // Empties all seven grids, including the lap and plus grids, which are not in
            // _resultControlList.
            try
            {
                this.ResultDGV.Rows.Clear();
                this.KukanResultDGV.Rows.Clear();
                this.KanmonResultDGV.Rows.Clear();
                this.PlusDGV.Rows.Clear();
                this.RekidaiDGV.Rows.Clear();
                this.OrderDGV.Rows.Clear();
                this.ResultLapDGV.Rows.Clear();
                //データ消去時はEntry順に戻す
                this.radioButton1.Checked = true;
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        /// <summary>
        /// ラジオボタンのチェンジのイベント
        /// リレー以外は行数を、リレープラスは結果詳細表示する機能が追加されています
        /// </summary>
        /// <param name="sender">チェックボックスオブジェクト</param>
        /// <param name="e">EventArgs</param>
        private void radioButton7_CheckedChanged(object sender, EventArgs e)
        {
            // External listeners are notified before any grid is switched or reloaded.
            this.KyougiSelectEvent(sender, e);

            // Clears any column-header sort on the three result grids before the new view is
            // built.
            ResetSortedColumn(this.ResultDGV);
            ResetSortedColumn(this.KukanResultDGV);
            ResetSortedColumn(this.KanmonResultDGV);

            // buttonLiveResult follows radioButton4's Checked state. Because the event also fires
            // when a button loses its check, the button hides again as soon as another option is
            // picked.
            if (sender.Equals(this.radioButton4))
            {

                //499用　自動取得ボタン
                if (this.radioButton4.Checked)
                {
                    this.buttonLiveResult.Visible = true;
                }
                else
                {
                    this.buttonLiveResult.Visible = false;
                }
            }

            // Apart from the radioButton4 check above, the branches look only at which button
            // raised the event, not at its Checked state.
            if (sender.Equals(this.radioButton7))
            {
                foreach (Control cont in this._resultControlList)
                {
                    cont.Visible = false;
                }
                // Lap view: every result-group control is hidden and only ResultLapDGV is shown,
                // with its cursor moved to row 0, column 0 when rows exist.
                this.ResultLapDGV.Visible = true;

                if (0 < ResultLapDGV.Rows.Count)
                {
                    ResultLapDGV.CurrentCell = ResultLapDGV[0, 0];
                    ResultLapDGV.FirstDisplayedCell = ResultLapDGV[0, 0];
                }

                this.SortCMB.Enabled = false;
                this.SortCMB.Text = "";

                this.PlusDGV.Visible = false;
                // Only the lap data is reloaded here; Reload is not called in this branch.
                this.ReloadLap();
            }
            else if (sender.Equals(this.radioButton3))
            {
                // History view: the three result grids and the lap grid are hidden, while
                // RekidaiDGV, OrderDGV and PlusDGV are shown with their cursors on row 0, column
                // 1.
                this.ResultDGV.Visible = false;
                this.KanmonResultDGV.Visible = false;
                this.KukanResultDGV.Visible = false;
                this.ResultLapDGV.Visible = false;

                this.RekidaiDGV.Visible = true;
                this.OrderDGV.Visible = true;
                this.PlusDGV.Visible = true;

                if (0 < RekidaiDGV.Rows.Count)
                {
                    RekidaiDGV.CurrentCell = RekidaiDGV[1, 0];
                    RekidaiDGV.FirstDisplayedCell = RekidaiDGV[1, 0];
                }
                if (0 < OrderDGV.Rows.Count)
                {
                    OrderDGV.CurrentCell = OrderDGV[1, 0];
                    OrderDGV.FirstDisplayedCell = OrderDGV[1, 0];
                }
                if (0 < PlusDGV.Rows.Count)
                {
                    PlusDGV.CurrentCell = PlusDGV[1, 0];
                    PlusDGV.FirstDisplayedCell = PlusDGV[1, 0];
                }

                // This is the only branch that enables sorting; it starts with the text "記録順".
                this.SortCMB.Enabled = true;
                this.SortCMB.Text = "記録順";

                // The running order is rebuilt from PlusDGV before Reload runs.
                PlusDGV_Ch(sender, e);
                this.Reload();
            }
            else
            {
                // Ordinary result view: every control in _resultControlList is shown and the lap
                // and plus grids are hidden.
                foreach (Control cont in this._resultControlList)
                {
                    cont.Visible = true;
                }
                this.ResultLapDGV.Visible = false;
                this.PlusDGV.Visible = false;

                this.SortCMB.Enabled = false;
                this.SortCMB.Text = "";

                // The running-order grid is refreshed from ResultDGV's state, then Reload runs;
                // the cursors are placed only after Reload, since it can replace the rows.
                ResultDGV_Ch(sender, e);
                this.Reload();
                if (this.KukanResultDGV.Visible && 0 < KukanResultDGV.Rows.Count)
                {
                    KukanResultDGV.CurrentCell = KukanResultDGV[0, 0];
                    KukanResultDGV.FirstDisplayedCell = KukanResultDGV[0, 0];
                }
                if (this.KanmonResultDGV.Visible && 0 < KanmonResultDGV.Rows.Count)
                {
                    KanmonResultDGV.CurrentCell = KanmonResultDGV[1, 0];
                    KanmonResultDGV.FirstDisplayedCell = KanmonResultDGV[1, 0];
                }
                if (this.ResultDGV.Visible && 0 < ResultDGV.Rows.Count)
                {
                    ResultDGV.CurrentCell = ResultDGV[1, 0];
                    ResultDGV.FirstDisplayedCell = ResultDGV[1, 0];
                }
            }
            //フォーカス設定
            DgvFocus();
        }
        
        /// <summary>
        /// LINQの並び替えが行われた場合に、ソートモードを再設定して表示を更新する
        /// </summary>
        /// <param name="view">再設定するDataGridView</param>
        private void ResetSortedColumn(DataGridView view)
        {
            // Switching the sorted column to NotSortable and then back to its saved mode resets
            // that column's sort state. Grids with no sorted column are left untouched.
            if(view.SortedColumn != null)
            {
                int colNo = view.SortedColumn.Index;
                DataGridViewColumnSortMode sortMode = view.SortedColumn.SortMode;
                view.Columns[colNo].SortMode = DataGridViewColumnSortMode.NotSortable;
                view.Columns[colNo].SortMode = sortMode;     
            }
        }



        /// <summary>
        /// 時刻表表示ボタン押下時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDisplayTimeTable(object sender, EventArgs e)
        {
            try
            {
                // Without a selected round the timetable page still opens, but no new values are
                // written to its shared data.
                if (this.SelectedRound != null)
                {
                    // Both scroll keys receive the same row index; the _Back copy is kept for the
                    // return trip, as the inline note says.
                    SharedData shared = MiteVio.DRADEBEX.CoreGadgets.PrimaryGears.GetSharedData("CM03800");
                    shared.Volatilly.SetValue("CURRENT_DATA", this.SelectedRound);
                    shared.Volatilly.SetValue("FirstDisplayedScrollingRowIndex", this.mTimeTableFirstDisplayedScrollingRowIndex);
                    shared.Volatilly.SetValue("FirstDisplayedScrollingRowIndex_Back", this.mTimeTableFirstDisplayedScrollingRowIndex); // 戻る場合の退避、実数を格納
                }
                PrimaryGears.ShowPage("CM03800");
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        /// <summary>
        /// リレー2での、出力順を取得するのに必要なだけです
        /// </summary>
        private void ResultDGV_Ch(object sender, EventArgs e)
        {
            try
            {
                // Nothing is done when ResultDGV is empty or has no current row, so OrderDGV keeps
                // its previous contents in that case.
                if (this.ResultDGV.Rows.Count == 0 ||
                    this.ResultDGV.CurrentRow == null)
                {
                    return;
                }

                Int32 syumokukubun = this.SelectedRound.SYUMOKUKUBUN;
                // The event kind is looked up in the AthleticEvents code map. Only the titles
                // "リレー" and "駅伝" fill the running-order grid; for any other kind the grid is just
                // cleared.
                if (MiteVio.DRADEBEX.CoreGadgets.CodeMap.GenericCodeMap.GroupOf("AthleticEvents").GetValueOfCode(syumokukubun).Title == "リレー" ||
                   MiteVio.DRADEBEX.CoreGadgets.CodeMap.GenericCodeMap.GroupOf("AthleticEvents").GetValueOfCode(syumokukubun).Title == "駅伝")
                {
                    this.OrderDGV.Rows.Clear();
                    SQL_SEL1116 work1 = UpdateOrderList();
                    // A null running-order result leaves OrderDGV empty, because it was already
                    // cleared above.
                    if (work1 == null)
                    {
                        return;
                    }
                    {
                        // cnt1 matches the index of the row just added, which only holds because
                        // OrderDGV was cleared before the loop. With three records the rows are 0,
                        // 1 and 2.
                        int cnt1 = 0;
                        foreach (var record in work1)
                        {
                            var data = record.NUMBER1 + record.NUMBER2;
                            // Each row starts with SOUJUN and NUMBER1 + NUMBER2. The name and
                            // affiliation cells then get two-line text, and wrap mode True lets
                            // the "\n" show as a line break.
                            this.OrderDGV.Rows.Add(record.SOUJUN, data);
                            this.OrderDGV.Rows[cnt1].DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
                            this.OrderDGV.Rows[cnt1].Cells["o_name"].Value = record.KYOGISYAKANA + "\n" + record.KYOGISYARYAKU;
                            this.OrderDGV.Rows[cnt1].DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
                            this.OrderDGV.Rows[cnt1].Cells["o_syozoku"].Value = record.SYOZOKURYAKU + "\n" + record.KOJINSYOZOKUTIMEI;
                            cnt1++;
                        // Gives the row just added a minimum height of 41 so both text lines fit.
                        OrderDGV.Rows[OrderDGV.Rows.Count - 1].MinimumHeight = 41; 
                        }
                    }
                    // No row stays highlighted, and AutoResizeRows can enlarge rows to fit their
                    // text but never below the 41 minimum.
                    this.OrderDGV.ClearSelection();
                    this.OrderDGV.AutoResizeRows();
                }
                else
                {
                    this.OrderDGV.Rows.Clear();
                }
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }
        /// <summary>
        /// リレーpulsでの、出力順を取得するのに必要なだけです
        /// </summary>
        private void PlusDGV_Ch(object sender, EventArgs e)
        {
            try
            {
                // The same running-order rebuild as ResultDGV_Ch, except that the precondition is
                // PlusDGV having rows and a current row; the output still goes to OrderDGV.
                if (this.PlusDGV.Rows.Count == 0 ||
                    this.PlusDGV.CurrentRow == null)
                {
                    return;
                }

                Int32 syumokukubun = this.SelectedRound.SYUMOKUKUBUN;
                if (MiteVio.DRADEBEX.CoreGadgets.CodeMap.GenericCodeMap.GroupOf("AthleticEvents").GetValueOfCode(syumokukubun).Title == "リレー" ||
                   MiteVio.DRADEBEX.CoreGadgets.CodeMap.GenericCodeMap.GroupOf("AthleticEvents").GetValueOfCode(syumokukubun).Title == "駅伝")
                {
                    this.OrderDGV.Rows.Clear();
                    SQL_SEL1116 work1 = UpdateOrderList();
                    if (work1 == null)
                    {
                        return;
                    }
                    {
                        int cnt1 = 0;
                        foreach (var record in work1)
                        {
                            var data = record.NUMBER1 + record.NUMBER2;
                            this.OrderDGV.Rows.Add(record.SOUJUN, data);
                            this.OrderDGV.Rows[cnt1].DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
                            this.OrderDGV.Rows[cnt1].Cells["o_name"].Value = record.KYOGISYAKANA + "\n" + record.KYOGISYARYAKU;
                            this.OrderDGV.Rows[cnt1].DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
                            this.OrderDGV.Rows[cnt1].Cells["o_syozoku"].Value = record.SYOZOKURYAKU + "\n" + record.KOJINSYOZOKUTIMEI;
                            cnt1++;
                        OrderDGV.Rows[OrderDGV.Rows.Count - 1].MinimumHeight = 41; 
                        }
                    }
                    this.OrderDGV.ClearSelection();
                    this.OrderDGV.AutoResizeRows();
                }
                else
                {
                    this.OrderDGV.Rows.Clear();
                }
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        /// <summary>
        /// グリッド移動時に、描画を再描画する
        /// グリッド再表示でラップタイムを表示するとき、現在の組の表示を更新しない問題を解消するために追加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnGridNormalPreviousPage(object sender, EventArgs e)
        {
            // A _PageNo below 1 means no paged round is loaded, so nothing happens. At page 1 the
            // number stays 1 but the reload below still runs; for example, page 3 moves to 2.
            if (this._PageNo < 1)
            {
                return;
            }
            if (this._PageNo > 1)
            {
                this._PageNo = this._PageNo - 1;
            }

            // Order matters: the lap grid is reloaded first, then the labels are updated, then
            // KUMINO is written into SelectedRound so that Reload reads the new group.
            this.ResultLapDGV_Reload();

            ViewClassNo.Text = this._PageNo.ToString();
            viewNowPageNo.Text = this._PageNo.ToString();

            SelectedRound.KUMINO = this.PageNo;

            this.CheckPreAndNextButton();
            this.Reload();
            //フォーカス設定
            DgvFocus();
        }

        /// <summary>
        /// グリッド移動時に、描画を再描画する
        /// グリッド再表示でラップタイムを表示するとき、現在の組の表示を更新しない問題を解消するために追加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnGridNormalNextPage(object sender, EventArgs e)
        {
            // Same guard as the previous-page handler; the page only advances while it is below
            // _PageMax. For example, with _PageMax 4, page 4 stays 4 and is reloaded.
            if (this._PageNo < 1)
            {
                return;
            }
            if (this._PageNo < this._PageMax)
            {
                this._PageNo = this._PageNo + 1;
            }

            this.ResultLapDGV_Reload();

            ViewClassNo.Text = this._PageNo.ToString();
            viewNowPageNo.Text = this._PageNo.ToString();

            SelectedRound.KUMINO = this.PageNo;

            this.CheckPreAndNextButton();
            this.Reload();
            //フォーカス設定
            DgvFocus();
        }

        /// <summary>
        /// ページ選択ボタンのチェック
        /// </summary>
        private void CheckPreAndNextButton()
        {
            //最初の組かどうか
            if (this._PageNo <= 1)
            {
                // Previous is disabled at page 1 or lower. Next is disabled only when _PageNo
                // equals _PageMax exactly, so page 2 of 5 enables both buttons.
                this.buttonPreviousClass.Enabled = false;
            }
            else
            {
                this.buttonPreviousClass.Enabled = true;
            }
            //最後の組かどうか
            if (this._PageNo == this._PageMax)
            {
                this.buttonNextClass.Enabled = false;
            }
            else
            {
                this.buttonNextClass.Enabled = true;
            }
        }

        /// <summary>
        /// 表示制御
        /// </summary>
        /// <param name="enabled"></param>
        private void ChangeStatePreAndNextButton(bool enabled)
        {
            // Disabled mode shows "－" in all three page labels and turns off both buttons. Enabled
            // mode writes the numbers and leaves the button states to CheckPreAndNextButton.
            if (!enabled)
            {
                ViewClassNo.Text = "－";
                viewNowPageNo.Text = "－";
                viewMaxPageNo.Text = "－";
                buttonPreviousClass.Enabled = false;
                buttonNextClass.Enabled = false;
            }
            else
            {
                ViewClassNo.Text = this._PageNo.ToString();
                viewNowPageNo.Text = this._PageNo.ToString();
                viewMaxPageNo.Text = this._PageMax.ToString();
                this.CheckPreAndNextButton();
            }
        }

        /// <summary>
        /// チェックボックスのカラムにて、SPACE（ラップタイム情報表示用。表示状態のチェックボックス）
        /// DGVの行選択のカラム遷移になっているときは発火するが、
        /// セルの編集が有効になっている場合は、セル１個の編集が行われて動かないため。
        /// </summary>
        /// <param name="sender">チェックボックスオブジェクト</param>
        /// <param name="e">DataGridViewCellEventArgs</param>
        private void ResultLapDGV_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {            
            try
            {
                // Only column 0 of data rows toggles; header clicks (RowIndex -1) and other
                // columns are ignored. The cell flips between 1 and 0, and any value other than 1,
                // such as 0 or an empty cell read as 0, becomes 1.
                if (e.RowIndex < 0 || e.ColumnIndex != 0)
                {
                    return;
                }

                ((sender as DataGridView).Rows[e.RowIndex].Cells[0].Value)
                     = (Convert.ToInt32((sender as DataGridView).Rows[e.RowIndex].Cells[0].Value) == 1 ? 0 : 1);
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        /// <summary>
        /// チェックボックスのカラムにて、ダブルクリック（ラップタイム情報表示用。表示状態のチェックボックス）
        /// DGVの行選択のカラム遷移になっているときは発火するが、
        /// セルの編集が有効になっている場合は、セル１個の編集が行われて動かないため。
        /// </summary>
        /// <param name="sender">チェックボックスオブジェクト</param>
        /// <param name="e">DataGridViewCellEventArgs</param>
        private void ResultLapDGV_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A double-click anywhere in a data row toggles that row's column-0 value with the
                // same 1/0 rule as the content click.
                if (e.RowIndex < 0)
                {
                    return;
                }

                ((sender as DataGridView).Rows[e.RowIndex].Cells[0].Value)
                     = (Convert.ToInt32((sender as DataGridView).Rows[e.RowIndex].Cells[0].Value) == 1 ? 0 : 1);
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        /// <summary>
        /// 行ダブルクリック
        /// </summary>
        /// <param name="sender">結果表示</param>
        /// <param name="e">言語</param>
        private void ResultDGV_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header double-clicks are ignored. For a data row, the control three Parent levels up
            // is taken as MN01900 and its preview is opened.
            if (e.RowIndex >= 0)
            {
                ((object)this.Parent.Parent.Parent as MN01900).OnShowPreview();
            }
        }

        /// <summary>
        /// 行ダブルクリック
        /// </summary>
        /// <param name="sender">結果リレープラス表示</param>
        /// <param name="e">言語</param>
        private void PlusDGV_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Same preview path as the result grid, triggered from the plus-view grid.
            if (e.RowIndex >= 0)
            {
                ((object)this.Parent.Parent.Parent as MN01900).OnShowPreview();
            }
        }
    }
}
