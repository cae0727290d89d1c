/*
 * Shows the time-race events of the current competition with a tally status. For the selected
 * tallied event it also shows a ranked result list, the all-time records and, for relay events,
 * the running order of the selected team. InitializeData must run first: it creates mList, reads
 * the competition number into _taikaino and calls SetKyogiDGV, which fills KyogiDGV, runs
 * GetStatus and then calls KyogiDGV_Ch directly. KyogiDGV_Ch gathers present, open and absent
 * entrants into mList, sorts them with CompareJyuni, writes one TimeRaceDGV row each, refills
 * RekidaiDGV and selects the first result, which lets TimeRaceDGV_Ch fill OrderDGV. The flags sumi
 * and sumir keep both selection handlers idle while grids are cleared and refilled, and a screen
 * capture can be printed through a temporary image file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using MiteVio.DRADEBEX.ClientUtilities;
using MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;

namespace MiteVio.DRADEBEX.MN01900
{
    /// <summary>
    /// A user control holding four grids: KyogiDGV (event picker), TimeRaceDGV (results),
    /// RekidaiDGV (all-time records) and OrderDGV (relay order). The handlers read the hidden
    /// KyogiDGV and TimeRaceDGV cells by column name, so the column names set in
    /// InitializeComponent act as keys.
    /// </summary>
    public class MN01904 : UserControl
    {
        /// <summary>
        /// 集計結果の表示の際，ペア競技スコアボードにおいて競技名をキーにした集計結果表示に使用する構造体．
        /// 各競技を行った選手のみを借り，より記録のよい方をセットする．
        /// </summary>
        private class RekidaiKirokuData
        {
            private int kyogino = 0;
            private string kyogimei = "";
            /// <summary>
            /// One list per linked single event, filled from SQL_SEL0607 rows in
            /// GetAllTimeRecordsForCombineEvent; null until the constructor sets it.
            /// </summary>
            private List<CM02600DataUnit> dataList = null;

            public int KYOGINO { get { return this.kyogino; } set { this.kyogino = value; } }
            public string KYOGIMEI { get { return this.kyogimei; } set { this.kyogimei = value; } }
            public List<CM02600DataUnit> LIST { get { return this.dataList; } set { this.dataList = value; } }

            public RekidaiKirokuData(int kyogino, string kyogimei, List<CM02600DataUnit> dataList)
            {
                this.kyogino = kyogino;
                this.kyogimei = kyogimei;
                this.dataList = dataList;
            }
        }
        /// <summary>
        /// Competition number sent as TAIKAINO in every query; it stays at its default of 0 if
        /// InitializeData finds no valid current competition.
        /// </summary>
        private int _taikaino;
        /// <summary>
        /// False until SetKyogiDGV has filled KyogiDGV once; KyogiDGV_Ch skips its work while it is
        /// false, so the selection events raised by Rows.Add during the first load are ignored.
        /// </summary>
        private bool sumi;
        /// <summary>
        /// Cleared by KyogiDGV_Ch before it rebuilds TimeRaceDGV and set again only after every row
        /// is added, so TimeRaceDGV_Ch ignores the CurrentCellChanged events fired in between; it
        /// stays false when the selected event is not tallied.
        /// </summary>
        private bool sumir;
        /// <summary>
        /// Absence text from the mission settings, placed before the translated comment of every
        /// absent entrant.
        /// </summary>
        private string mCommentStr;
        /// <summary>
        /// Entrants of the selected event, cleared and refilled on each event change, then sorted;
        /// null until InitializeData creates it.
        /// </summary>
        private List<MN01904DataUnit> mList;
        /// <summary>
        /// Written by btnPrintScreen_Click before printing and read back by pd_PrintPage while
        /// Print runs.
        /// </summary>
        private string mPrintScreenFilePath;

        private System.ComponentModel.IContainer components = null;
        public DataGridView TimeRaceDGV;
        private TabControl tabControl1;
        private TabPage tab1;
        public DataGridView RekidaiDGV;
        private TabPage tab2;
        public DataGridView OrderDGV;
        public DataGridView KyogiDGV;
        /// <summary>
        /// The KyogiDGV columns from kyogino onward are hidden and carry the keys that the handlers
        /// read back from the current row.
        /// </summary>
        private DataGridViewTextBoxColumn kyogi_name;
        private DataGridViewTextBoxColumn status;
        private DataGridViewTextBoxColumn kyogino;
        private DataGridViewTextBoxColumn subno;
        private DataGridViewTextBoxColumn roundno;
        private DataGridViewTextBoxColumn syumokukubun;
        private DataGridViewTextBoxColumn kirokukubun;
        private DataGridViewTextBoxColumn kirokuflg;
        private DataGridViewTextBoxColumn orderno;
        private DataGridViewTextBoxColumn number;
        private DataGridViewTextBoxColumn name;
        private DataGridViewTextBoxColumn syozoku;
        private DataGridViewTextBoxColumn SYUBETU;
        private DataGridViewTextBoxColumn SENSYUMEI;
        private DataGridViewTextBoxColumn KIROKU_;
        private DataGridViewTextBoxColumn 日付;
        private DataGridViewTextBoxColumn SYUBETUNO;
        /// <summary>
        /// The print button, the precision combo and its label are hidden by InitializeData;
        /// cmbKiroku index 0 means 1/100 display and index 1 means 1/1000.
        /// </summary>
        private Button btnPrintScreen;
        private ComboBox cmbKiroku;
        private Label lblKiroku;
        private DataGridViewTextBoxColumn jyuni;
        private DataGridViewTextBoxColumn resultn;
        private DataGridViewTextBoxColumn r_kana;
        private DataGridViewTextBoxColumn syozoku_syozokuti;
        private DataGridViewTextBoxColumn kiroku;
        private DataGridViewTextBoxColumn comment;
        private DataGridViewTextBoxColumn kumi;
        private DataGridViewTextBoxColumn tyakujyun;
        private DataGridViewTextBoxColumn lane;

        /// <summary>
        /// Every key press in TimeRaceDGV is forwarded unchanged to the subscribers of this event.
        /// </summary>
        public event MN01904FunctionKeyDownEventHandleer FunctionKeyDownEvent;

        /// <summary>
        /// Only builds the controls; no data is loaded until InitializeData runs.
        /// </summary>
        public MN01904()
        {
            InitializeComponent();
        }

		/// <summary>
		/// Entry point for loading: prepares state and settings, hides the precision and print
		/// controls, widens KyogiDGV and builds all grids through SetKyogiDGV. Any exception is
		/// logged and the control is left as far as it got.
		/// </summary>
		public void InitializeData()
		{
			try
			{
				// Must exist before SetKyogiDGV, whose final call to KyogiDGV_Ch clears and fills
				// this list.
				mList = new List<MN01904DataUnit>();

				// Read once here and reused for every absent entrant's comment cell.
				mCommentStr = PrimaryGears.MissionSettings["Absence"]["Comment"].Value;

				// Without a valid competition, _taikaino keeps its previous value, which is 0 on
				// the first call.
				if (CompetitionBundler.Current.IsValid)
				{
					_taikaino = CompetitionBundler.Current.Number;
				}
				// Index 0 selects the 1/100 display; the change event this may raise runs
				// KyogiDGV_Ch before the grid below is rebuilt.
				cmbKiroku.SelectedIndex = 0;
				// スコアボードから呼ばれた時は非表示
				lblKiroku.Visible = false;
				// The precision combo and the print button are not offered in this mode.
				cmbKiroku.Visible = false;
				btnPrintScreen.Visible = false;

				// スコアボードから呼ばれた時は項目の表示領域を拡張
				KyogiDGV.Size = new Size(297, 272);
				// Rebuilds every grid from the database for _taikaino.
				SetKyogiDGV();
			}
			catch (Exception ex)
			{
				// Errors from settings or queries are logged and not rethrown.
				LogSender.SendTraceLog(TraceType.Error, ex);
			}
		}

		/// <summary>
        /// 競技DGVをセットする。
        /// </summary>
        private void SetKyogiDGV()
        {
            //オーダーDGVの初期化
            KyogiDGV.Rows.Clear();

            //歴代記録DGVの初期化
            RekidaiDGV.Rows.Clear();

            //オーダーDGVの初期化
            OrderDGV.Rows.Clear();

            //タイムレースDGVの初期化
            TimeRaceDGV.Rows.Clear();

            //テーブルの読み込み
            var parameter = new SQL_SEL1111Parameters();
            // Every query in this control is scoped by this competition number.
            parameter.TAIKAINO = this._taikaino;

            // Returns the events of the competition, one row each.
            SQL_SEL1111 ds = Display.ExecuteSQL_SEL1111(parameter);

            //DataGridViewに出力
            int lop = 0;
            foreach (var items in ds)
            {
                // Only rows whose ROUNDNO equals the "TimeRace" round code are listed; rows of
                // every other round are skipped.
                if (items.ROUNDNO == GenericCodeMap.GroupOf("RoundCode").GetValue("TimeRace").Code)
                {
                    // Cell order follows the column order kyogi_name, status, kyogino, subno,
                    // roundno, syumokukubun, kirokukubun, kirokuflg; status starts null and
                    // GetStatus fills it next.
                    KyogiDGV.Rows.Add(new object[] { items.KYOGIMEI, null,items.KYOGINO, items.SUBNO,
                        items.ROUNDNO, items.SYUMOKUKUBUN, items.KIROKUKUBUN, items.KIROKUFLGA});
                }
                lop++;
            }


            // Status must be set before KyogiDGV_Ch, which only builds results for rows marked
            // 集計済.
            GetStatus();
            // Set only now, so the selection-change events raised while rows were added above did
            // nothing.
            sumi = true;
            // Called directly because the current row may not change again after the load, so no
            // event would fill the other grids.
            KyogiDGV_Ch(this, EventArgs.Empty);
        }

        /// <summary>
        /// 競技のステータスを取得する
        /// </summary>
        private void GetStatus()
        {
            
            // Runs one or two queries per listed event to decide its status text.
            for (int lop = 0; lop < KyogiDGV.RowCount; lop++)
            {
                // A Column1 value above 0 for this competition and event marks the event as
                // tallied (集計済).
                SQL_SEL1112 pr = Display.ExecuteSQL_SEL1112(new SQL_SEL1112Parameters { TAIKAINO = this._taikaino, KYOGINO = Convert.ToInt32(KyogiDGV.Rows[lop].Cells["kyogino"].Value), });

                //テーブルの読み込み
                if (pr.Items[0].Column1 > 0)
                {
                    KyogiDGV.Rows[lop].Cells["status"].Value = "集計済";
                }
                else
                {
                    // Starts as 未集計 and becomes 未確定 if any round row for the event is not
                    // completed.
                    KyogiDGV.Rows[lop].Cells["status"].Value = "未集計";
                    //テーブルの読み込み
                    SQL_SEL1113 kt = Display.ExecuteSQL_SEL1113(new SQL_SEL1113Parameters { TAIKAINO = this._taikaino, KYOGINO = Convert.ToInt32(KyogiDGV.Rows[lop].Cells["kyogino"].Value), SUBNO = Convert.ToInt32(KyogiDGV.Rows[lop].Cells["subno"].Value), ROUNDNO = Convert.ToInt32(KyogiDGV.Rows[lop].Cells["roundno"].Value) });

                    // Example: three rows of which one has a KYOGIFLG other than the "Completed"
                    // code gives 未確定; all completed, or no rows at all, leaves 未集計.
                    for (int lop2 = 0; lop2 < kt.Items.Length; lop2++)
                    {
                        if (kt.Items[lop2].KYOGIFLG != GenericCodeMap.GroupOf("EventState")["Completed"].Code)
                        {
                            KyogiDGV.Rows[lop].Cells["status"].Value = "未確定";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 競技DGVのチェンジ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void KyogiDGV_Ch(object sender, EventArgs e)
        {
            // Handles KyogiDGV current-cell changes, direct calls from SetKyogiDGV and calls from
            // cmbKiroku with null arguments; it never reads sender or e.
            try
            {
                // No current row means an empty or not yet selected grid, so nothing is shown.
                if (KyogiDGV.CurrentRow == null)
                {
                    return;
                }

                //オーダーDGVの初期化
                RekidaiDGV.Rows.Clear();

                //オーダーDGVの初期化
                OrderDGV.Rows.Clear();

                //最初の読み込みが終わっていなければ処理しない。
                if (sumi)
                {
                    // Keeps TimeRaceDGV_Ch idle while TimeRaceDGV is cleared and refilled below.
                    sumir = false;
                    //選択している行
                    int val = Convert.ToInt32(KyogiDGV.CurrentRow.Cells["syumokukubun"].Value);
                    // The relay and long relay codes label the name column as a team name; every
                    // other event kind labels it as an athlete name.
                    if (val == GenericCodeMap.GroupOf("AthleticEvents").GetValue("Relay").Code ||
                        val == GenericCodeMap.GroupOf("AthleticEvents").GetValue("LongRelayRace").Code)
                    {
                        r_kana.HeaderText = string.Format("{0}\n{1}", "ｶﾅ", "ﾁｰﾑ名");
                    }
                    else
                    {
                        r_kana.HeaderText = string.Format("{0}\n{1}", "ｶﾅ", "競技者名");
                    }

                    //出力できるのは集計済みのみ
                    if (Convert.ToString(KyogiDGV.CurrentRow.Cells["status"].Value).Equals("集計済"))
                    {
                        //出力DGVの初期化

                        TimeRaceDGV.Rows.Clear();

                        // The three queries below append present non-open entrants, present open
                        // entrants and absent entrants; their order does not matter because the
                        // list is sorted afterwards.
                        mList.Clear();
                        //出場選手
                        {
                            SQL_SEL1114Parameters param = new SQL_SEL1114Parameters();
                            param.TAIKAINO = this._taikaino;
                            param.KYOGINO = Convert.ToInt32(KyogiDGV.CurrentRow.Cells["kyogino"].Value);
                            param.SUBNO = Convert.ToInt32(KyogiDGV.CurrentRow.Cells["subno"].Value);
                            param.ROUNDNO = Convert.ToInt32(KyogiDGV.CurrentRow.Cells["roundno"].Value);
                            param.SYUKKETU = GenericCodeMap.GroupOf("Attendance")["Presence"].Code;
                            // OPENFLG 0 limits this query to regular entrants; the next block
                            // repeats it with 1 for open entrants.
                            param.OPENFLG = 0;

                            //テーブルの読み込み
                            SQL_SEL1114 ds = Display.ExecuteSQL_SEL1114(param);

                            MN01904DataUnit data;
                            //DataGridViewに出力
                            foreach (var items in ds)
                            {
                                data = new MN01904DataUnit(items);
                                mList.Add(data);
                            }
                        }

                        //オープン参加
                        {
                            SQL_SEL1114Parameters param = new SQL_SEL1114Parameters();
                            param.TAIKAINO = this._taikaino;
                            param.KYOGINO = Convert.ToInt32(KyogiDGV.CurrentRow.Cells["kyogino"].Value);
                            param.SUBNO = Convert.ToInt32(KyogiDGV.CurrentRow.Cells["subno"].Value);
                            param.ROUNDNO = Convert.ToInt32(KyogiDGV.CurrentRow.Cells["roundno"].Value);
                            param.SYUKKETU = GenericCodeMap.GroupOf("Attendance")["Presence"].Code;
                            param.OPENFLG = 1;

                            //テーブルの読み込み
                            SQL_SEL1114 ds = Display.ExecuteSQL_SEL1114(param);

                            MN01904DataUnit data;
                            //DataGridViewに出力
                            foreach (var items in ds)
                            {
                                data = new MN01904DataUnit(items);
                                mList.Add(data);
                            }
                        }

                        //欠場
                        {
                            // Absent entrants come from a separate query keyed by the "Absence"
                            // attendance code.
                            SQL_SEL1115Parameters param = new SQL_SEL1115Parameters();
                            param.TAIKAINO = this._taikaino;
                            param.KYOGINO = Convert.ToInt32(KyogiDGV.CurrentRow.Cells["kyogino"].Value);
                            param.SUBNO = Convert.ToInt32(KyogiDGV.CurrentRow.Cells["subno"].Value);
                            param.ROUNDNO = Convert.ToInt32(KyogiDGV.CurrentRow.Cells["roundno"].Value);
                            param.SYUKKETU = GenericCodeMap.GroupOf("Attendance")["Absence"].Code;

                            //テーブルの読み込み
                            SQL_SEL1115 ds = Display.ExecuteSQL_SEL1115(param);

                            MN01904DataUnit data;
                            //DataGridViewに出力
                            foreach (var items in ds)
                            {
                                data = new MN01904DataUnit(items);
                                mList.Add(data);
                            }
                        }
                        // Sorts into display order: attendance, open entry, rank, record, number
                        // and entrant number, as laid out in CompareJyuni.
                        mList.Sort(CompareJyuni);

                        #region DataGridViewに出力
                        {
                            //種目区分の代入
                            int syumokukubun = Convert.ToInt32(KyogiDGV.CurrentRow.Cells["syumokukubun"].Value);
                            // These locals are declared once and reassigned for each entrant in
                            // the loop below.
                            int i;
                            MN01904DataUnit rowData;
                            // DataGridViewの行のセットに使用するリスト
                            List<object> addRowArray;
                            string jyuni;
                            string numberday;
                            string kiroku;
                            bool isZeroLast;
                            string[] splitKiroku;
                            string comment;
                            string stringPreJyuni;

                            // Builds one TimeRaceDGV row per entrant with nine cells in column
                            // order: rank, number, name, affiliation, record, comment, heat, heat
                            // placing and lane.
                            for (i = 0; i < mList.Count; ++i)
                            {
                                rowData = mList[i];
                                addRowArray = new List<object>();

                                // 順位
                                jyuni = "";
                                // Open entrants show "OP"; others show their rank only when it is
                                // above 0, so a rank of 0 leaves the cell blank.
                                if (rowData.OPENFLG == 1)
                                {
                                    jyuni = "OP";
                                }
                                else if(0 < rowData.JYUNI)
                                {
                                    jyuni = rowData.JYUNI.ToString();
                                }
                                addRowArray.Add(jyuni);

                                // ナンバー
                                numberday = rowData.NUMBER1 + rowData.NUMBER2.ToString();

                                // For relay and long relay events the number cell shows
                                // KYOGISYANO; otherwise it joins NUMBER1 with NUMBER2, so "A" and
                                // 12 give "A12".
                                if (syumokukubun == GenericCodeMap.GroupOf("AthleticEvents").GetValue("Relay").Code ||
                                    syumokukubun == GenericCodeMap.GroupOf("AthleticEvents").GetValue("LongRelayRace").Code)
                                {
                                    numberday = rowData.KYOGISYANO.ToString();
                                }

                                addRowArray.Add(numberday);

                                // カナ + 選手名
                                addRowArray.Add(rowData.KYOGISYAKANA + "\r\n" + rowData.KYOGISYAMEI);

                                // 所属名 + 個人所属地名
                                addRowArray.Add(rowData.SYOZOKUMEI + "\n" + rowData.KOJINSYOZOKUTIMEI);

                                // 記録
                                kiroku = string.Empty;
                                // An empty stored record leaves the record cell blank apart from
                                // any wind value.
                                if (!string.IsNullOrEmpty(rowData.KIROKUSTR))
                                {
                                    // タイムCnv
                                    isZeroLast = true;
                                    // The digit count after the point gives the stored precision:
                                    // "10.23" has two digits and clears isZeroLast, while "10.234"
                                    // keeps it set.
                                    splitKiroku = rowData.KIROKUSTR.Split('.');
                                    if(splitKiroku[1].Length == 2)
                                    {
                                        isZeroLast = false;
                                    }

                                    // At 1/100 display, three-digit values go through
                                    // convert_kiroku and two-digit values are shown as stored.
                                    if (cmbKiroku.SelectedIndex == 0)
                                    {
                                        // 1/100単位の時に 1/1000 だったらConv
                                        if (isZeroLast)
                                        {
                                            kiroku = convert_kiroku(rowData.KIROKUSTR);
                                        }
                                        else
                                        {
                                            kiroku = rowData.KIROKUSTR;
                                        }
                                    }
                                    else
                                    {
                                        // 1/1000単位の時に 1/100 だったらConv
                                        if (isZeroLast)
                                        {
                                            kiroku = rowData.KIROKUSTR;
                                        }
                                        else
                                        {
                                            // At 1/1000 display, two-digit values gain a trailing
                                            // zero, so "10.23" is shown as "10.230".
                                            kiroku = rowData.KIROKUSTR + "0";
                                        }
                                    }
                                }

                                // For the TrackInWindy event code the wind reading KAZE goes on a
                                // second line under the record.
                                if(syumokukubun == ((GenericCodeValue)AthleticEventMap.GetValue("TrackInWindy")).Code)
                                {
                                    addRowArray.Add(kiroku + "\r\n" + rowData.KAZE);
                                }
                                else
                                {
                                    addRowArray.Add(kiroku);
                                }

                                // コメント
                                comment = string.Empty;
                                // Absent entrants show mCommentStr, followed after a comma by
                                // their translated comments when COMMENT is not empty; everyone
                                // else shows only the translated comments.
                                if(rowData.SYUKKETU == GenericCodeMap.GroupOf("Attendance")["Absence"].Code)
                                {
                                    if (0 < rowData.COMMENT.Length)
                                    {
                                        comment = this.mCommentStr + "," + CommentChange(rowData.COMMENT);
                                    }
                                    else
                                    {
                                        comment = this.mCommentStr;
                                    }
                                }
                                else
                                {
                                    comment = CommentChange(rowData.COMMENT);
                                }
                                addRowArray.Add(comment); 
                                
                                // 組
                                addRowArray.Add(rowData.PRESYUKEIKUMI);
 
                                // 着順
                                stringPreJyuni = string.Empty;
                                // The heat placing uses the same rule as the rank: "OP" for open
                                // entrants, blank for 0 or less.
                                if (rowData.OPENFLG == 1)
                                {
                                    stringPreJyuni = "OP";
                                }
                                else if (0 < rowData.PRESYUKEIJYUNI)
                                {
                                    stringPreJyuni = rowData.PRESYUKEIJYUNI.ToString();
                                }
                                addRowArray.Add(stringPreJyuni);

                                // lane
                                addRowArray.Add(rowData.PRESYUKEILANE);

                                TimeRaceDGV.Rows.Add(addRowArray.ToArray());
                                // Wrapping lets the two-line name, affiliation and record cells
                                // show both lines; the minimum height matches the 41 of the row
                                // template.
                                TimeRaceDGV.Rows[TimeRaceDGV.Rows.Count - 1].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                                TimeRaceDGV.Rows[TimeRaceDGV.Rows.Count - 1].MinimumHeight = 41;
                            }

                            // Reopens TimeRaceDGV_Ch now that every row exists.
                            sumir = true;

                            TimeRaceDGV.AutoResizeRows();  //行幅調整
                        }
                        #endregion
                    }
                    else
                    {
                        //DataGridViewのクリア
                        TimeRaceDGV.Rows.Clear();
                    }

                    //歴代記録DGVのクリアと表示
                    ReflashAllTimeRecords();

                    // Selecting the first result and calling TimeRaceDGV_Ch directly fills
                    // OrderDGV for it, since sumir was false when the rows were added.
                    if (TimeRaceDGV.Rows.Count > 0)
                    {
                        //最初の行をセット
                        TimeRaceDGV.Rows[0].Cells[0].Selected = true;
                        //詳細表示
                        TimeRaceDGV_Ch(this, new EventArgs());
                    }

                    // Focus goes to the results so the key presses forwarded by
                    // TimeRaceDGV_KeyDown start from there.
                    TimeRaceDGV.Focus();
                }
            }
            catch (Exception ex)
            {
                // A failure part way through leaves the grids partly filled and is only logged.
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        /// <summary>
        /// キーを押した動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TimeRaceDGV_KeyDown(object sender, KeyEventArgs e)
        {
            // Passes the key event on with TimeRaceDGV as sender.
            FunctionKeyDownEvent(sender, e);
        }

        /// <summary>
        /// 歴代記録DGVへ表示
        /// </summary>
        private void ReflashAllTimeRecords()
        {
            // Fills RekidaiDGV, which KyogiDGV_Ch cleared beforehand; it runs whether or not the
            // event is tallied.
            try
            {
                // The current KyogiDGV row was checked for null by KyogiDGV_Ch before this call.
                int thisKyogiNo = Convert.ToInt32(KyogiDGV.CurrentRow.Cells["kyogino"].Value);
                int thisSubNo = Convert.ToInt32(KyogiDGV.CurrentRow.Cells["subno"].Value);

				var parameters = new SQL_SEL112fParameters();
				var query = new SQL_SEL112f(parameters);

				parameters.TAIKAINO = this._taikaino;
				parameters.KYOGINO = thisKyogiNo;

				// Evaluate fills query.Items; with no rows for the event RekidaiDGV stays empty.
				DataAccessClient.Evaluate(query);

				if (query.Items.Length == 0)
				{
					return;
				}

                List<object[]> rowDataList = new List<object[]>();
                // Only the first row's GATTAIFLG is checked: a value of 2 collects records from
                // the single events linked to this one, and any other value reads records for this
                // event directly.
                if (query[0].GATTAIFLG == 2)
                {
                    rowDataList = GetAllTimeRecordsForCombineEvent(thisKyogiNo, thisSubNo);
                }
                else
                {
                    rowDataList = GetAllTimeRecordsForNormalEvent(thisKyogiNo, thisSubNo);
                }

                // Each entry is one four-cell row, added in the order the builder returned.
                foreach (var row in rowDataList)
                {
                    RekidaiDGV.Rows.Add(row);
                }
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        /// <summary>
        /// 通常競技における歴代記録テーブルの表示用データを生成する。
        /// </summary>
        /// <param name="kyogiNo">ペア結果 本部データの競技Ｎｏ</param>
        /// <param name="subNo">ペア結果 本部データのサブＮｏ</param>
        /// <returns></returns>
        private List<object[]> GetAllTimeRecordsForNormalEvent(int kyogiNo, int subNo)
        {
            //選択している行
            if (KyogiDGV.SelectedRows.Count == 0)
            {
                // Returns nothing when KyogiDGV has no selected row, because the record format
                // below reads kirokukubun from SelectedRows[0].
                return new List<object[]>();
            }

            SQL_SEL1117Parameters parameter = new SQL_SEL1117Parameters();
            parameter.TAIKAINO = this._taikaino;
            parameter.KYOGINO = kyogiNo;
            parameter.SABUNO = subNo;
            // Reads the all-time records for this event and sub number.
            SQL_SEL1117 ds = Display.ExecuteSQL_SEL1117(parameter);

            // 取得できない場合
            if (ds.Items.Length == 0)
            {
                return new List<object[]>();
            }

            List<object[]> rowDataList = new List<object[]>();
            // DataGridViewに出力
            foreach (var items in ds)
            {
                // Four cells fill SYUBETU, SENSYUMEI, KIROKU_ and 日付 in order, leaving the hidden
                // SYUBETUNO empty; the record text is formatted with the selected event's
                // kirokukubun and the row's SOKUTEI.
                rowDataList.Add(new object[]{
                    items.COMMENTRYAKU,
                    items.SENSYUMEI,
                    new EventRecord(items.KIROKU).ToString(System.Convert.ToInt32(KyogiDGV.SelectedRows[0].Cells[kirokukubun.Index].Value), items.SOKUTEI),
                    items.HIDUKE
                });
            }

            return rowDataList;
        }

        /// <summary>
        /// ペア結果における歴代記録テーブルの表示用データを生成する。
        /// </summary>
        /// <param name="kyogiNo">ペア結果 本部データの競技Ｎｏ</param>
        /// <param name="subNo">ペア結果 本部データのサブＮｏ</param>
        /// <returns></returns>
        private List<object[]> GetAllTimeRecordsForCombineEvent(int kyogiNo, int subNo)
        {
            //選択している行
            if (KyogiDGV.SelectedRows.Count == 0)
            {
                // The record format below reads kirokukubun from SelectedRows[0], so an empty
                // selection yields no rows.
                return new List<object[]>();
            }

            List<RekidaiKirokuData> data = new List<RekidaiKirokuData>();

            // 競技Ｎｏより，ペア結果に属する単独結果を探索する．
            SQL_SEL0641Parameters param = new SQL_SEL0641Parameters();
            param.TAIKAINO = this._taikaino;
            param.GATTAINO = kyogiNo;
            // Finds the single-event rows whose GATTAINO equals this event number.
            SQL_SEL0641 ds1 = ResultRegistration.ExecuteSQL_SEL0641(param);

            // 合体した競技が複数の競技に属しているので，
            // もしも異なる単独競技がペア結果に登録されていたら，
            // 空のリストを返す．
            bool flag = true;
            // Compares each row with the next, so KYOGINO values 5, 5, 5 pass while 5, 5, 7 clear
            // the flag at the second pair and return nothing.
            for (int k = 0; k < ds1.Items.Length; k++)
            {
                if (k + 1 >= ds1.Items.Length)
                {
                    break;
                }
                if (ds1[k].KYOGINO != ds1[k + 1].KYOGINO)
                {
                    flag = false;
                    break;
                }
            }
            // No linked rows also gives an empty list.
            if (!flag || ds1.Items.Length == 0)
            {
                return new List<object[]>();
            }

            // 上記クエリを発行し，単独結果それぞれの競技に対して，
            // 歴代記録を検索，表示する．
            foreach (var items1 in ds1)
            {
                // For each linked row, reads the all-time records of its event and sub number.
                SQL_SEL0607Parameters param1 = new SQL_SEL0607Parameters();
                param1.TAIKAINO = this._taikaino;
                param1.KYOGINO = items1.KYOGINO;
                param1.SABUNO = items1.SUBNO;
                SQL_SEL0607 ds = ResultRegistration.ExecuteSQL_SEL0607(param1);
                List<CM02600DataUnit> kirokuData = new List<CM02600DataUnit>();
                foreach (var items in ds)
                {
                    kirokuData.Add(new CM02600DataUnit(items));
                }
                // Keeps each event's records together under its number and name, in the order of
                // the linked rows.
                data.Add(new RekidaiKirokuData(items1.KYOGINO, items1.KYOGIMEI, kirokuData));
            }

            List<object[]> rowDataList = new List<object[]>();
            // Flattens the groups into one list in the same order; RekidaiKirokuData only groups
            // rows on the way.
            foreach (var matchEvent in data)
            {
                foreach (var items in matchEvent.LIST)
                {
                    // Same four-cell layout as the normal builder; the record format uses the
                    // kirokukubun of the selected KyogiDGV row, not that of the linked event.
                    rowDataList.Add(new object[]{
                        items.COMMENTRYAKU,
                        items.KYOGISYAMEI,
                        new EventRecord(items.REKIDAIKIROKU).ToString(System.Convert.ToInt32(KyogiDGV.SelectedRows[0].Cells[kirokukubun.Index].Value), items.SOKUTEI),
                        items.DATE
                    });
                }
            }
            return rowDataList;
        }

        /// <summary>
        /// 記録DGVの制御
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TimeRaceDGV_Ch(object sender, EventArgs e)
        {
            // Fills OrderDGV for the selected result row when the event is a relay; it does
            // nothing while sumir is false.
            try
            {
                if (sumir)
                {
                    // Empty results or no current result row leave OrderDGV as it is.
                    if (TimeRaceDGV.Rows.Count == 0 || TimeRaceDGV.CurrentRow == null)
                    {
                        return;
                    }
                    //選択している行
                    var val = Convert.ToInt32(this.KyogiDGV.CurrentRow.Cells["syumokukubun"].Value);
                     // Here the relay check compares the code's Title with the text "リレー" or "駅伝",
                     // where KyogiDGV_Ch compares the code values.
                     if (GenericCodeMap.GroupOf("AthleticEvents").GetValueOfCode(val).Title == "リレー" ||
                        GenericCodeMap.GroupOf("AthleticEvents").GetValueOfCode(val).Title == "駅伝")
                    {
                        //オーダーの初期化

                        OrderDGV.Rows.Clear();
                        //出場選手
                        {
                            // The order is keyed by the selected event plus the heat and lane of
                            // the selected result row; the lane column is hidden but still holds
                            // the value.
                            SQL_SEL1116Parameters param = new SQL_SEL1116Parameters();
                            param.TAIKAINO = this._taikaino;
                            param.KYOGINO = Convert.ToInt32(KyogiDGV.CurrentRow.Cells["kyogino"].Value);
                            param.SUBNO = Convert.ToInt32(KyogiDGV.CurrentRow.Cells["subno"].Value);
                            param.ROUNDNO = Convert.ToInt32(KyogiDGV.CurrentRow.Cells["roundno"].Value);
                            param.KUMINO = Convert.ToInt32(TimeRaceDGV.CurrentRow.Cells["kumi"].Value);
                            param.LANE = Convert.ToInt32(TimeRaceDGV.CurrentRow.Cells["lane"].Value);

                            //テーブルの読み込み
                            SQL_SEL1116 ds = Display.ExecuteSQL_SEL1116(param);
                            //DataGridViewに出力
                            int lop = 0;
                            // Each row gets the running order and number first, then the name and
                            // affiliation cells by column name, each as two lines.
                            foreach (var items in ds)
                            {
                                // NUMBER1 and NUMBER2 are joined as text, so "A" and 12 give
                                // "A12".
                                string NS = items.NUMBER1 + items.NUMBER2.ToString();

                                OrderDGV.Rows.Add(new object[] { items.SOUJUN, NS});

                                OrderDGV.Rows[lop].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                                //*カナ・選手名
                                OrderDGV.Rows[lop].Cells["name"].Value = items.KYOGISYAKANA + "\n" + items.KYOGISYAMEI;
                                OrderDGV.Rows[lop].DefaultCellStyle.WrapMode = DataGridViewTriState.True;

                                //*所属名略称・個人所属地名略称
                                OrderDGV.Rows[lop].Cells["syozoku"].Value = items.SYOZOKURYAKU + "\n" + items.KOJINSYOZOKUTIMEI;
                                // The grid was cleared first, so lop tracks the index of the row
                                // just added.
                                lop++;

                                //行幅調整
                                OrderDGV.Rows[OrderDGV.Rows.Count - 1].MinimumHeight = 41;
                            }

                            // Leaves no order row highlighted after the refill.
                            OrderDGV.ClearSelection();
                            OrderDGV.AutoResizeRows();  //行幅調整
                        }
                    }
                    else
                    {
                        //オーダーの初期化
                        OrderDGV.Rows.Clear();
                    }
                }
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        /// <summary>
        /// コメントを名称に変換する
        /// </summary>
        /// <param name="comment"></param>
        /// <returns></returns>
        private string CommentChange(string comment)
        {
            // Treats the comment as a comma-separated list of comment numbers; each number is
            // looked up through SQL_SEL0e0c and the COMMENTRYAKU values are joined with commas.
            // Example: "2,5" yields the abbreviation of 2, a comma and that of 5, while "2,x,5"
            // stops at "x" and yields only the abbreviation of 2.
            string[] com = comment.Split(',');
            string comm = "";
            // An empty comment splits to one empty item, which is not a number, so the result is
            // "".
            if (!IsNumber(com[0]))
            {
                return comm;
            }

            {
                var parameter = new SQL_SEL0e0cParameters();
                parameter.COMMENTNO = Convert.ToInt32(com[0]);

                SQL_SEL0e0c ds = TimeraceTotal.ExecuteSQL_SEL0e0c(parameter);
                comm = ds.Items[0].COMMENTRYAKU;
            }

            if (com.Length > 0)
            {
                // Starts at 1 because the first item was handled above; the first non-numeric item
                // ends the loop and returns what has been gathered.
                for (int i = 1; i < com.Length; i++)
                {
                    if (!IsNumber(com[i]))
                    {
                        return comm;
                    }

                    {
                        var parameter = new SQL_SEL0e0cParameters();
                        parameter.COMMENTNO = Convert.ToInt32(com[i]);

                        SQL_SEL0e0c ds = TimeraceTotal.ExecuteSQL_SEL0e0c(parameter);
                        comm = comm + "," + ds.Items[0].COMMENTRYAKU;
                    }
                }
            }

            return comm;
        }

        /// <summary>
        /// True only for one or more ASCII digits, so "", "-1" and "1.5" all give false.
        /// </summary>
        private bool IsNumber(string value)
        {
            Regex reg = new Regex(@"^[0-9]+$");
            Match match = reg.Match(value);
            return match.Success;
        }

        /// <summary>
        /// Sort comparison for mList whose keys in turn are attendance, open entry, rank, record,
        /// NUMBER1, NUMBER2 and KYOGISYANO. Only the sign of each difference is used. It reads
        /// KyogiDGV.CurrentRow, so it must run while a row is current, as it does inside
        /// KyogiDGV_Ch.
        /// </summary>
        private int CompareJyuni(MN01904DataUnit x, MN01904DataUnit y)
        {
            int compResult = 0;
            
            // 順位
            // 欠は順位最下位
            int syukketuX = x.SYUKKETU == GenericCodeMap.GroupOf("Attendance")["Absence"].Code ? int.MaxValue : x.SYUKKETU;
            int syukketuY = y.SYUKKETU == GenericCodeMap.GroupOf("Attendance")["Absence"].Code ? int.MaxValue : y.SYUKKETU;

            // Absent entrants are mapped to int.MaxValue, so they follow everyone else; other
            // attendance codes compare by their raw value.
            compResult = syukketuX - syukketuY;
            if(compResult != 0)
            {
                return compResult;
            }

            // OPはOPのみ
            if (x.OPENFLG == 1 && y.OPENFLG != 1)
            {
                return 1;
            }
            if (x.OPENFLG != 1 && y.OPENFLG == 1)
            {
                return -1;
            }

            // OP
            // 0位は最下位(NO4用)
            int jouniX = x.JYUNI == 0 ? int.MaxValue : x.JYUNI;
            // A rank of 0 maps to int.MaxValue, so ranks 3 and 0 give 3 minus int.MaxValue, which
            // is negative, and rank 3 comes first.
            int jouniY = y.JYUNI == 0 ? int.MaxValue : y.JYUNI;

            compResult = jouniX - jouniY;
            if (compResult != 0)
            {
                return compResult;
            }

            // 記録
            // 0 と -0.01 は同位
            int recordX = x.KIROKU == 0 || x.KIROKU == -0.01m ? int.MaxValue : Convert.ToInt32(Math.Truncate(x.KIROKU * 1000));
            int recordY = y.KIROKU == 0 || y.KIROKU == -0.01m ? int.MaxValue : Convert.ToInt32(Math.Truncate(y.KIROKU * 1000));

            compResult = recordX - recordY;
            if (compResult != 0)
            {
                return compResult;
            }

            // No.
            int syumokukubun = Convert.ToInt32(KyogiDGV.CurrentRow.Cells["syumokukubun"].Value);
            // リレーはNo, メンバー, 補欠は比較のみ
            if (syumokukubun != GenericCodeMap.GroupOf("AthleticEvents").GetValue("Relay").Code)
            {
                // For every event kind other than the Relay code, NUMBER1 is compared as text and
                // then NUMBER2 as a number.
                compResult = string.Compare(x.NUMBER1, y.NUMBER1);
                if (compResult != 0)
                {
                    return compResult;
                }
                compResult = x.NUMBER2 - y.NUMBER2;
                if (compResult != 0)
                {
                    return compResult;
                }
            }
            // The entrant number is the last tiebreak for all event kinds.
            compResult = x.KYOGISYANO - y.KYOGISYANO;
            return compResult;
        }

        /// <summary>
        /// 外部から再読込用.
        /// </summary>
        public void ReloadDisp()
        {
            // Rebuilds every grid from the database, as InitializeData does, without reloading
            // settings.
            SetKyogiDGV();
            if (TimeRaceDGV.Rows.Count == 0 || TimeRaceDGV.CurrentRow == null)
            {
                return;
            }
            // The handler is taken off before it is added, so it stays subscribed once however
            // often the tab reloads.
            TimeRaceDGV.CurrentCellChanged -= new System.EventHandler(this.TimeRaceDGV_Ch);
            TimeRaceDGV.CurrentCellChanged += new System.EventHandler(this.TimeRaceDGV_Ch);
        }

        private void TimeRaceDGV_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A row index of -1 means the header was clicked, so only data rows open the preview,
            // through OnShowPreview on the control three parents up, cast to MN01900.
            if (e.RowIndex >= 0)
            {
                (this.Parent.Parent.Parent as MN01900).OnShowPreview();
            }
        }

        private void cmbKiroku_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Rebuilds the results so every record is reformatted at the newly chosen
                // precision; the null arguments are not read.
                KyogiDGV_Ch(null, null);
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        private void btnPrintScreen_Click(object sender, EventArgs e)
        {
            try
            {
                // The capture is written beside the entry assembly's file.
                Assembly myAssembly = Assembly.GetEntryAssembly();
                string path = myAssembly.Location;
                mPrintScreenFilePath = Path.Combine(Path.GetDirectoryName(path), "PelremexPrintScreen.png");
                // The bitmap matches the primary screen's bounds and is copied from its top-left
                // corner.
                Bitmap bitmap = new Bitmap(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
                Graphics g = Graphics.FromImage(bitmap);
                g.CopyFromScreen(0, 0, 0, 0, bitmap.Size);
                g.Dispose();
                // Saved before printing because pd_PrintPage reloads the image from this path.
                bitmap.Save(mPrintScreenFilePath); //ファイル保存
                bitmap.Dispose();

                PrintDocument _pd = new PrintDocument();
                _pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
                // Print raises PrintPage, and the handler sets HasMorePages to false, so one page
                // is printed.
                _pd.Print();

                // ファイル削除
                File.Delete(mPrintScreenFilePath);
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        /// <summary>
        /// Draws the saved capture at (10, 10) at half size, so a 1920 by 1080 capture is printed
        /// as 960 by 540.
        /// </summary>
        private void pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            Image ig = Image.FromFile(mPrintScreenFilePath);

            e.Graphics.DrawImage(ig,
                                 10,
                                 10,
                                 ig.Width / 2,
                                 ig.Height / 2);
            e.HasMorePages = false;
            // Disposing releases the image's hold on the file so the caller can delete it after
            // printing.
            ig.Dispose();
        }

        /// <summary>
        /// 記録の変換
        /// </summary>
        /// <param name="strKiroku">記録</param>
        /// <returns></returns>
        private string convert_kiroku(string strKiroku)
        {
            // Pads the record to the twelve-character shape "00:00:00.000" and converts it through
            // RecordConverter. Example: "1:05.123" (length 8) gains "00:0" to become
            // "00:01:05.123", and "10.234" (length 6) becomes "00:00:10.234". Strings of other
            // lengths are passed on unpadded.
            try
            {
                if (string.IsNullOrEmpty(strKiroku))
                {
                    // Null or empty input returns null; KyogiDGV_Ch only calls this with a
                    // non-empty record.
                    return null;
                }
                if (strKiroku.Length == 11)
                {
                    strKiroku = "0" + strKiroku;
                }
                if (strKiroku.Length == 9)
                {
                    strKiroku = "00:" + strKiroku;
                }
                if (strKiroku.Length == 8)
                {
                    strKiroku = "00:0" + strKiroku;
                }
                if (strKiroku.Length == 6)
                {
                    strKiroku = "00:00:" + strKiroku;
                }
                if (strKiroku.Length == 5)
                {
                    strKiroku = "00:00:0" + strKiroku;
                }

                // Turning the point into a colon splits the record into four parts, so
                // "00:00:10.234" gives "00", "00", "10" and "234".
                strKiroku = strKiroku.Replace(".", ":");
                string[] kirokuAry = strKiroku.Split(':');
                return RecordConverter.ConvertToString(
                        5
                        , 2
                        , RecordConverter.ConvertToDecimal(5
                                                        , 3
                                                        , kirokuAry)
                        );
            }
            catch (Exception ex)
            {
                // Any conversion failure is logged and shown as an empty record cell.
                LogSender.SendTraceLog(TraceType.Error, ex);
                return string.Empty;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the four grids, the tab pages and the hidden controls, and wires KyogiDGV and
        /// TimeRaceDGV cell changes, the double-click, key press, combo and button handlers. The
        /// handlers find cells by the Name values set here, so renaming a column breaks those
        /// lookups.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            this.TimeRaceDGV = new DataGridView();
            this.jyuni = new DataGridViewTextBoxColumn();
            this.resultn = new DataGridViewTextBoxColumn();
            this.r_kana = new DataGridViewTextBoxColumn();
            this.syozoku_syozokuti = new DataGridViewTextBoxColumn();
            this.kiroku = new DataGridViewTextBoxColumn();
            this.comment = new DataGridViewTextBoxColumn();
            this.kumi = new DataGridViewTextBoxColumn();
            this.tyakujyun = new DataGridViewTextBoxColumn();
            this.lane = new DataGridViewTextBoxColumn();
            this.tabControl1 = new TabControl();
            this.tab1 = new TabPage();
            this.RekidaiDGV = new DataGridView();
            this.SYUBETU = new DataGridViewTextBoxColumn();
            this.SENSYUMEI = new DataGridViewTextBoxColumn();
            this.KIROKU_ = new DataGridViewTextBoxColumn();
            this.日付 = new DataGridViewTextBoxColumn();
            this.SYUBETUNO = new DataGridViewTextBoxColumn();
            this.tab2 = new TabPage();
            this.OrderDGV = new DataGridView();
            this.orderno = new DataGridViewTextBoxColumn();
            this.number = new DataGridViewTextBoxColumn();
            this.name = new DataGridViewTextBoxColumn();
            this.syozoku = new DataGridViewTextBoxColumn();
            this.KyogiDGV = new DataGridView();
            this.kyogi_name = new DataGridViewTextBoxColumn();
            this.status = new DataGridViewTextBoxColumn();
            this.kyogino = new DataGridViewTextBoxColumn();
            this.subno = new DataGridViewTextBoxColumn();
            this.roundno = new DataGridViewTextBoxColumn();
            this.syumokukubun = new DataGridViewTextBoxColumn();
            this.kirokukubun = new DataGridViewTextBoxColumn();
            this.kirokuflg = new DataGridViewTextBoxColumn();
            this.btnPrintScreen = new Button();
            this.cmbKiroku = new ComboBox();
            this.lblKiroku = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.TimeRaceDGV)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tab1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RekidaiDGV)).BeginInit();
            this.tab2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OrderDGV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.KyogiDGV)).BeginInit();
            this.SuspendLayout();
            // 
            // TimeRaceDGV
            // 
            this.TimeRaceDGV.AllowUserToAddRows = false;
            this.TimeRaceDGV.AllowUserToDeleteRows = false;
            this.TimeRaceDGV.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = Color.Gainsboro;
            this.TimeRaceDGV.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.TimeRaceDGV.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this.TimeRaceDGV.BackgroundColor = SystemColors.Window;
            this.TimeRaceDGV.BorderStyle = BorderStyle.Fixed3D;
            this.TimeRaceDGV.ColumnHeadersHeight = 41;
            this.TimeRaceDGV.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.TimeRaceDGV.Columns.AddRange(new DataGridViewColumn[] {
            this.jyuni,
            this.resultn,
            this.r_kana,
            this.syozoku_syozokuti,
            this.kiroku,
            this.comment,
            this.kumi,
            this.tyakujyun,
            this.lane});
            this.TimeRaceDGV.Location = new Point(328, 15);
            this.TimeRaceDGV.Margin = new Padding(0);
            this.TimeRaceDGV.MultiSelect = false;
            this.TimeRaceDGV.Name = "TimeRaceDGV";
            this.TimeRaceDGV.ReadOnly = true;
            this.TimeRaceDGV.RowHeadersVisible = false;
            this.TimeRaceDGV.RowTemplate.DefaultCellStyle.Font = new Font("MS UI Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.TimeRaceDGV.RowTemplate.Height = 41;
            this.TimeRaceDGV.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.TimeRaceDGV.Size = new Size(638, 587);
            this.TimeRaceDGV.TabIndex = 4;
            this.TimeRaceDGV.TabStop = false;
            this.TimeRaceDGV.CellDoubleClick += new DataGridViewCellEventHandler(this.TimeRaceDGV_CellDoubleClick);
            this.TimeRaceDGV.CurrentCellChanged += new System.EventHandler(this.TimeRaceDGV_Ch);
            this.TimeRaceDGV.KeyDown += new KeyEventHandler(this.TimeRaceDGV_KeyDown);
            // 
            // jyuni
            // 
            this.jyuni.HeaderText = "順位";
            this.jyuni.MinimumWidth = 65;
            this.jyuni.Name = "jyuni";
            this.jyuni.ReadOnly = true;
            this.jyuni.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.jyuni.Width = 65;
            // 
            // resultn
            // 
            this.resultn.HeaderText = "ﾅﾝﾊﾞｰ";
            this.resultn.MinimumWidth = 86;
            this.resultn.Name = "resultn";
            this.resultn.ReadOnly = true;
            this.resultn.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.resultn.Width = 86;
            // 
            // r_kana
            // 
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.r_kana.DefaultCellStyle = dataGridViewCellStyle2;
            this.r_kana.HeaderText = "ｶﾅ\n競技者名";
            this.r_kana.MinimumWidth = 112;
            this.r_kana.Name = "r_kana";
            this.r_kana.ReadOnly = true;
            this.r_kana.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.r_kana.Width = 112;
            // 
            // syozoku_syozokuti
            // 
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.syozoku_syozokuti.DefaultCellStyle = dataGridViewCellStyle3;
            this.syozoku_syozokuti.HeaderText = "所属\n所属地";
            this.syozoku_syozokuti.MinimumWidth = 112;
            this.syozoku_syozokuti.Name = "syozoku_syozokuti";
            this.syozoku_syozokuti.ReadOnly = true;
            this.syozoku_syozokuti.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.syozoku_syozokuti.Width = 112;
            // 
            // kiroku
            // 
            this.kiroku.HeaderText = "記録";
            this.kiroku.MinimumWidth = 100;
            this.kiroku.Name = "kiroku";
            this.kiroku.ReadOnly = true;
            // 
            // comment
            // 
            this.comment.HeaderText = "ｺﾒﾝﾄ";
            this.comment.MinimumWidth = 78;
            this.comment.Name = "comment";
            this.comment.ReadOnly = true;
            this.comment.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.comment.Width = 78;
            // 
            // kumi
            // 
            this.kumi.HeaderText = "組";
            this.kumi.MinimumWidth = 46;
            this.kumi.Name = "kumi";
            this.kumi.ReadOnly = true;
            this.kumi.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.kumi.Width = 46;
            // 
            // tyakujyun
            // 
            this.tyakujyun.HeaderText = "着順";
            this.tyakujyun.MinimumWidth = 46;
            this.tyakujyun.Name = "tyakujyun";
            this.tyakujyun.ReadOnly = true;
            this.tyakujyun.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.tyakujyun.Width = 46;
            // 
            // lane
            // 
            this.lane.HeaderText = "ﾚｰﾝ";
            this.lane.Name = "lane";
            this.lane.ReadOnly = true;
            this.lane.Visible = false;
            this.lane.Width = 58;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tab1);
            this.tabControl1.Controls.Add(this.tab2);
            this.tabControl1.Location = new Point(5, 313);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(320, 289);
            this.tabControl1.TabIndex = 7;
            this.tabControl1.TabStop = false;
            // 
            // tab1
            // 
            this.tab1.Controls.Add(this.RekidaiDGV);
            this.tab1.Location = new Point(4, 25);
            this.tab1.Name = "tab1";
            this.tab1.Padding = new Padding(3);
            this.tab1.Size = new Size(312, 260);
            this.tab1.TabIndex = 0;
            this.tab1.Text = "歴代記録";
            this.tab1.UseVisualStyleBackColor = true;
            // 
            // RekidaiDGV
            // 
            this.RekidaiDGV.AllowUserToAddRows = false;
            this.RekidaiDGV.AllowUserToDeleteRows = false;
            this.RekidaiDGV.AllowUserToResizeRows = false;
            dataGridViewCellStyle4.BackColor = Color.Gainsboro;
            this.RekidaiDGV.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            this.RekidaiDGV.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this.RekidaiDGV.BackgroundColor = SystemColors.Window;
            this.RekidaiDGV.BorderStyle = BorderStyle.Fixed3D;
            this.RekidaiDGV.ColumnHeadersHeight = 24;
            this.RekidaiDGV.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.RekidaiDGV.Columns.AddRange(new DataGridViewColumn[] {
            this.SYUBETU,
            this.SENSYUMEI,
            this.KIROKU_,
            this.日付,
            this.SYUBETUNO});
            this.RekidaiDGV.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.RekidaiDGV.Location = new Point(3, 3);
            this.RekidaiDGV.Margin = new Padding(0);
            this.RekidaiDGV.MultiSelect = false;
            this.RekidaiDGV.Name = "RekidaiDGV";
            this.RekidaiDGV.ReadOnly = true;
            this.RekidaiDGV.RowHeadersVisible = false;
            this.RekidaiDGV.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.RekidaiDGV.RowTemplate.DefaultCellStyle.Font = new Font("MS UI Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.RekidaiDGV.RowTemplate.Height = 21;
            this.RekidaiDGV.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.RekidaiDGV.Size = new Size(306, 255);
            this.RekidaiDGV.TabIndex = 2;
            this.RekidaiDGV.TabStop = false;
            // 
            // SYUBETU
            // 
            this.SYUBETU.DataPropertyName = "種別";
            this.SYUBETU.HeaderText = "種別";
            this.SYUBETU.MinimumWidth = 45;
            this.SYUBETU.Name = "SYUBETU";
            this.SYUBETU.ReadOnly = true;
            this.SYUBETU.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.SYUBETU.Width = 45;
            // 
            // SENSYUMEI
            // 
            this.SENSYUMEI.DataPropertyName = "SENSYUMEI";
            this.SENSYUMEI.HeaderText = "選手名";
            this.SENSYUMEI.MinimumWidth = 97;
            this.SENSYUMEI.Name = "SENSYUMEI";
            this.SENSYUMEI.ReadOnly = true;
            this.SENSYUMEI.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.SENSYUMEI.Width = 97;
            // 
            // KIROKU_
            // 
            this.KIROKU_.DataPropertyName = "KIROKU";
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.KIROKU_.DefaultCellStyle = dataGridViewCellStyle5;
            this.KIROKU_.HeaderText = "記録";
            this.KIROKU_.MinimumWidth = 89;
            this.KIROKU_.Name = "KIROKU_";
            this.KIROKU_.ReadOnly = true;
            this.KIROKU_.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.KIROKU_.Width = 89;
            // 
            // 日付
            // 
            this.日付.DataPropertyName = "HIDUKE";
            this.日付.HeaderText = "日付";
            this.日付.MinimumWidth = 89;
            this.日付.Name = "日付";
            this.日付.ReadOnly = true;
            this.日付.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.日付.Width = 89;
            // 
            // SYUBETUNO
            // 
            this.SYUBETUNO.DataPropertyName = "SYUBETUNO";
            this.SYUBETUNO.HeaderText = "SYUBETUNO";
            this.SYUBETUNO.Name = "SYUBETUNO";
            this.SYUBETUNO.ReadOnly = true;
            this.SYUBETUNO.Visible = false;
            this.SYUBETUNO.Width = 118;
            // 
            // tab2
            // 
            this.tab2.Controls.Add(this.OrderDGV);
            this.tab2.Location = new Point(4, 22);
            this.tab2.Name = "tab2";
            this.tab2.Padding = new Padding(3);
            this.tab2.Size = new Size(312, 263);
            this.tab2.TabIndex = 1;
            this.tab2.Text = "オーダー";
            this.tab2.UseVisualStyleBackColor = true;
            // 
            // OrderDGV
            // 
            this.OrderDGV.AllowUserToAddRows = false;
            this.OrderDGV.AllowUserToDeleteRows = false;
            this.OrderDGV.AllowUserToResizeRows = false;
            dataGridViewCellStyle6.BackColor = Color.Gainsboro;
            this.OrderDGV.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle6;
            this.OrderDGV.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this.OrderDGV.BackgroundColor = SystemColors.Window;
            this.OrderDGV.BorderStyle = BorderStyle.Fixed3D;
            this.OrderDGV.ColumnHeadersHeight = 41;
            this.OrderDGV.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.OrderDGV.Columns.AddRange(new DataGridViewColumn[] {
            this.orderno,
            this.number,
            this.name,
            this.syozoku});
            this.OrderDGV.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.OrderDGV.Location = new Point(3, 3);
            this.OrderDGV.Margin = new Padding(0);
            this.OrderDGV.MultiSelect = false;
            this.OrderDGV.Name = "OrderDGV";
            this.OrderDGV.ReadOnly = true;
            this.OrderDGV.RowHeadersVisible = false;
            this.OrderDGV.RowTemplate.DefaultCellStyle.Font = new Font("MS UI Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.OrderDGV.RowTemplate.Height = 41;
            this.OrderDGV.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.OrderDGV.Size = new Size(306, 255);
            this.OrderDGV.TabIndex = 2;
            this.OrderDGV.TabStop = false;
            // 
            // orderno
            // 
            this.orderno.HeaderText = "No";
            this.orderno.MinimumWidth = 41;
            this.orderno.Name = "orderno";
            this.orderno.ReadOnly = true;
            this.orderno.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.orderno.Width = 45;
            // 
            // number
            // 
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.number.DefaultCellStyle = dataGridViewCellStyle7;
            this.number.HeaderText = "ﾅﾝﾊﾞｰ";
            this.number.MinimumWidth = 69;
            this.number.Name = "number";
            this.number.ReadOnly = true;
            this.number.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.number.Width = 71;
            // 
            // name
            // 
            dataGridViewCellStyle8.WrapMode = DataGridViewTriState.True;
            this.name.DefaultCellStyle = dataGridViewCellStyle8;
            this.name.HeaderText = "ｶﾅ\n競技者名";
            this.name.MinimumWidth = 100;
            this.name.Name = "name";
            this.name.ReadOnly = true;
            this.name.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.name.Width = 102;
            // 
            // syozoku
            // 
            dataGridViewCellStyle9.WrapMode = DataGridViewTriState.True;
            this.syozoku.DefaultCellStyle = dataGridViewCellStyle9;
            this.syozoku.HeaderText = "所属\n所属地";
            this.syozoku.MinimumWidth = 100;
            this.syozoku.Name = "syozoku";
            this.syozoku.ReadOnly = true;
            this.syozoku.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.syozoku.Width = 102;
            // 
            // KyogiDGV
            // 
            this.KyogiDGV.AllowUserToAddRows = false;
            this.KyogiDGV.AllowUserToDeleteRows = false;
            this.KyogiDGV.AllowUserToResizeRows = false;
            dataGridViewCellStyle10.BackColor = Color.Gainsboro;
            this.KyogiDGV.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle10;
            this.KyogiDGV.BackgroundColor = SystemColors.Window;
            this.KyogiDGV.BorderStyle = BorderStyle.Fixed3D;
            this.KyogiDGV.ColumnHeadersHeight = 24;
            this.KyogiDGV.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.KyogiDGV.Columns.AddRange(new DataGridViewColumn[] {
            this.kyogi_name,
            this.status,
            this.kyogino,
            this.subno,
            this.roundno,
            this.syumokukubun,
            this.kirokukubun,
            this.kirokuflg});
            this.KyogiDGV.Location = new Point(5, 15);
            this.KyogiDGV.MultiSelect = false;
            this.KyogiDGV.Name = "KyogiDGV";
            this.KyogiDGV.ReadOnly = true;
            this.KyogiDGV.RowHeadersVisible = false;
            this.KyogiDGV.RowTemplate.DefaultCellStyle.Font = new Font("MS UI Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.KyogiDGV.RowTemplate.Height = 21;
            this.KyogiDGV.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.KyogiDGV.Size = new Size(315, 232);
            this.KyogiDGV.TabIndex = 8;
            this.KyogiDGV.TabStop = false;
            this.KyogiDGV.CurrentCellChanged += new System.EventHandler(this.KyogiDGV_Ch);
            // 
            // kyogi_name
            // 
            this.kyogi_name.HeaderText = "競技名";
            this.kyogi_name.Name = "kyogi_name";
            this.kyogi_name.ReadOnly = true;
            this.kyogi_name.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.kyogi_name.Width = 190;
            // 
            // status
            // 
            this.status.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.status.HeaderText = "ｽﾃｰﾀｽ";
            this.status.Name = "status";
            this.status.ReadOnly = true;
            this.status.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // kyogino
            // 
            this.kyogino.HeaderText = "競技Ｎｏ";
            this.kyogino.Name = "kyogino";
            this.kyogino.ReadOnly = true;
            this.kyogino.Visible = false;
            // 
            // subno
            // 
            this.subno.HeaderText = "サブＮｏ";
            this.subno.Name = "subno";
            this.subno.ReadOnly = true;
            this.subno.Visible = false;
            // 
            // roundno
            // 
            this.roundno.HeaderText = "ラウンドＮｏ";
            this.roundno.Name = "roundno";
            this.roundno.ReadOnly = true;
            this.roundno.Visible = false;
            // 
            // syumokukubun
            // 
            this.syumokukubun.HeaderText = "種目区分";
            this.syumokukubun.Name = "syumokukubun";
            this.syumokukubun.ReadOnly = true;
            this.syumokukubun.Visible = false;
            // 
            // kirokukubun
            // 
            this.kirokukubun.HeaderText = "記録区分";
            this.kirokukubun.Name = "kirokukubun";
            this.kirokukubun.ReadOnly = true;
            this.kirokukubun.Visible = false;
            // 
            // kirokuflg
            // 
            this.kirokuflg.HeaderText = "記録フラグ";
            this.kirokuflg.Name = "kirokuflg";
            this.kirokuflg.ReadOnly = true;
            this.kirokuflg.Visible = false;
            // 
            // btnPrintScreen
            // 
            this.btnPrintScreen.Location = new Point(224, 253);
            this.btnPrintScreen.Name = "btnPrintScreen";
            this.btnPrintScreen.Size = new Size(96, 25);
            this.btnPrintScreen.TabIndex = 91;
            this.btnPrintScreen.Text = "画面印刷";
            this.btnPrintScreen.UseVisualStyleBackColor = true;
            this.btnPrintScreen.Click += new System.EventHandler(this.btnPrintScreen_Click);
            // 
            // cmbKiroku
            // 
            this.cmbKiroku.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbKiroku.FormattingEnabled = true;
            this.cmbKiroku.Items.AddRange(new object[] {
            "1/100",
            "1/1000"});
            this.cmbKiroku.Location = new Point(82, 254);
            this.cmbKiroku.Name = "cmbKiroku";
            this.cmbKiroku.Size = new Size(89, 23);
            this.cmbKiroku.TabIndex = 90;
            this.cmbKiroku.SelectedIndexChanged += new System.EventHandler(this.cmbKiroku_SelectedIndexChanged);
            // 
            // lblKiroku
            // 
            this.lblKiroku.AutoSize = true;
            this.lblKiroku.Location = new Point(9, 258);
            this.lblKiroku.Name = "lblKiroku";
            this.lblKiroku.Size = new Size(67, 15);
            this.lblKiroku.TabIndex = 89;
            this.lblKiroku.Text = "記録表示";
            // 
            // MN01904
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.BackColor = SystemColors.Control;
            this.Controls.Add(this.btnPrintScreen);
            this.Controls.Add(this.cmbKiroku);
            this.Controls.Add(this.lblKiroku);
            this.Controls.Add(this.KyogiDGV);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.TimeRaceDGV);
            this.Font = new Font("MS UI Gothic", 11F);
            this.Name = "MN01904";
            this.Size = new Size(970, 605);
            ((System.ComponentModel.ISupportInitialize)(this.TimeRaceDGV)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tab1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RekidaiDGV)).EndInit();
            this.tab2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.OrderDGV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.KyogiDGV)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
