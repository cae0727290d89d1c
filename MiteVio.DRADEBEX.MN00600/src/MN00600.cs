/*
 * Runs a three-tab print page. The first tab lists one day's events group by group, the second
 * lists events with their rounds, and the third lists affiliations or affiliation areas with entry
 * counts. The host calls OnPageChanged to open or close the page. Opening reads the current
 * competition, resets the filters and fills the first grid. Host buttons arrive in
 * OnHostFunctionCalled, which uses the selected tab to route them to Excel printing, result CSV,
 * HTML or bulk output. Each grid is rebuilt from a query into a list field whose entry also sits
 * in a hidden row cell, filters only toggle row visibility, and a timer from the settings can
 * reload the visible tab.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;

using MiteVio.DRADEBEX.UtilityEfml;
using MiteVio.DRADEBEX.UtilityEfml.Utility;
using MiteVio.DRADEBEX.UtilityEfml.Printing;

using DBParam = MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using PageBuilder = MiteVio.DRADEBEX.CoreGadgets.PageBuilder;
using PrimaryGears = MiteVio.DRADEBEX.CoreGadgets.PrimaryGears;

using BaseSkeleton = MiteVio.DRADEBEX.UtilityEfml.BaseInfo;
using MakeExcelIF = MiteVio.DRADEBEX.UtilityEfml.MakeExcelIFClass;

namespace MiteVio.DRADEBEX.MN00600
{
    /// <summary>
    /// 帳票印刷画面
    /// </summary>
    [PageBuilder.PageDefinition(PageBuilder.PageType.Main, "MN00600")]
    public partial class MN00600 :
        UserControl, PageBuilder.IPage, PageBuilder.IHostFunctionClient
    {
        /// <summary>ホスト機能ID：EXCEL起動</summary>
        private const string r_EXCEL = "EXCEL";
        /// <summary>ホスト機能ID：EXCEL印刷</summary>
        private const string r_PRINT = "PRINT";
        /// <summary>ホスト機能ID：結果速報出力</summary>
        private const string r_RESULTCSV = "RESULTCSV";
        /// <summary>ホスト機能ID：Html出力</summary>
        private const string r_HTML = "HTML";
        /// <summary>ホスト機能ID：再表示</summary>
        private const string r_RELOAD = "RELOAD";
        /// <summary>ホスト機能ID：INI読込</summary>
        private const string r_READINI = "READINI";
        /// <summary>ホスト機能ID：一括出力</summary>
        private const string r_ALLRESULT = "ALLRESULT";

        /// <summary>このページと連動しているページのページID</summary>
		private string _relativePageId;
		/// <summary>競技会数</summary>
		private int _taikaino;
		/// <summary>カレンダーデータ</summary>
		private List<ClassDataUnit> _calClassList;
        /// <summary>競技別データ</summary>
        private List<ClassDataUnitKyogi> _kyogiClassList;
		/// <summary>ラウンドのチェックボックスコレクション</summary>
		private List<CheckBox> _checkBoxList;
		/// <summary>欠場時のコメント</summary>
		private string mCommentStr;
		/// <summary>フィールド競技のコメント</summary>
		private string mCommentStr2;
		/// <summary>自動再表示タイマー</summary>
		private Timer timer;

		/// <summary>ページ実装</summary>
		private PageBuilder.PageHostFunctionHolder hostFunctions
				= new PageBuilder.PageHostFunctionHolder();

		/// <summary>
		/// Registers the host functions, reads the two comment settings, loads print settings when
		/// Excel is present, fills the combo boxes and builds the round check-box list. No data is
		/// loaded here; that happens when the host opens the page.
		/// </summary>
		public MN00600()
		{
			InitializeComponent();

			// These Ids are the ones OnHostFunctionCalled compares against; the two entries given
			// FunctionIconAlignment.Right are aligned to the right.
			HostFunctions.Register(
				new PageBuilder.PageHostFunction(r_EXCEL, "EXCEL起動",		true),	// EXCEL起動
				new PageBuilder.PageHostFunction(r_PRINT, "EXCEL印刷",			true),	// EXCEL印刷
				new PageBuilder.PageHostFunction(r_RESULTCSV, "出力",			true),	// 結果速報出力
				new PageBuilder.PageHostFunction(r_HTML, "HTML出力",			true),	// Html出力
				new PageBuilder.PageHostFunction(r_RELOAD, "再表示",			true,	PageBuilder.FunctionIconAlignment.Right),
				new PageBuilder.PageHostFunction(r_READINI, "INI読込",			true,	PageBuilder.FunctionIconAlignment.Right),
                new PageBuilder.PageHostFunction(r_ALLRESULT, "一括出力",         true)	// プログラム・リザルト一括出力
            );
			// Every host button press goes through OnHostFunctionCalled.
			HostFunctions.Called += new PageBuilder.HostFunctionEventHandler(OnHostFunctionCalled);

			// 欠場時の既印刷リザルト、出力リザルトにコメントを付加する
			mCommentStr = PrimaryGears.MissionSettings["Absence"]["Comment"].Value;
			// Both comment strings are passed with every result CSV request as ABSENCECOMMENT and
			// FIELDCOMMENT.
			mCommentStr2 = PrimaryGears.MissionSettings["Field"]["Comment"].Value;

			// 印刷設定の動的取得
			if (PrimaryGears.MSExcelExists)
			{
				// The print profile is read only when Excel exists. Otherwise the Excel-dependent
				// functions are disabled below, which leaves result CSV output and reload
				// available.
				PrivateProFile.ReadTempletePath = PrimaryGears.TemplatesPath;
				PrivateProFile.ReadProFile(PrimaryGears.PrintSettingsPath);
			}
			else
			{
				hostFunctions[r_EXCEL].Enabled	 = false;
				hostFunctions[r_PRINT].Enabled   = false;
				hostFunctions[r_HTML].Enabled    = false;
				hostFunctions[r_ALLRESULT].Enabled = false;
				hostFunctions[r_READINI].Enabled = false;
			}

			// Index order matters here. The filter methods map index 1 to the male code and index
			// 2 to the female code, and index 0 means no sex filter.
			this.comboBoxCSexes.Items.Add("全て");
			this.comboBoxCSexes.Items.Add(GenericCodeMap.GroupOf("Sexes")["Male"].Title);
			this.comboBoxCSexes.Items.Add(GenericCodeMap.GroupOf("Sexes")["Female"].Title);

			this.comboBoxKSexes.Items.Add("全て");
			this.comboBoxKSexes.Items.Add(GenericCodeMap.GroupOf("Sexes")["Male"].Title);
			this.comboBoxKSexes.Items.Add(GenericCodeMap.GroupOf("Sexes")["Female"].Title);

			// GetPrintType turns these four entries into print types 1, 2, 3 and 5. The calendar
			// print and filter code also treat index 1 (result list) and index 3 (record sheet)
			// specially.
			this.comboBoxCChyohyo.Items.Add("プログラムリスト");
			this.comboBoxCChyohyo.Items.Add("リザルトリスト");
			this.comboBoxCChyohyo.Items.Add("ロールコールリスト");
			this.comboBoxCChyohyo.Items.Add("記録用紙");
			this.comboBoxCChyohyo.SelectedIndex = 0;

			// GetPrintType maps these three entries to print types 1, 2 and 4.
			this.comboBoxKChyohyo.Items.Add("プログラムリスト");
			this.comboBoxKChyohyo.Items.Add("リザルトリスト");
			this.comboBoxKChyohyo.Items.Add("ランキングリスト");
			this.comboBoxKChyohyo.SelectedIndex = 0;

            // The six boxes show the rounds of the selected event, one per ROUNDLIST entry. They
            // start hidden and empty until dataGridKyogi_SelectionChanged fills them.
            _checkBoxList = new List<CheckBox>();
            this._checkBoxList.Add(this.checkBox1);
            this._checkBoxList.Add(this.checkBox2);
            this._checkBoxList.Add(this.checkBox3);
            this._checkBoxList.Add(this.checkBox4);
            this._checkBoxList.Add(this.checkBox5);
            this._checkBoxList.Add(this.checkBox6);
			foreach(CheckBox check in _checkBoxList)
			{
				check.Text = string.Empty;
				check.Visible = false;
			}

			// 自動再表示の間隔（秒）を設定する
			timer = new Timer();
			// The setting is in seconds, so a value of 30 gives an interval of 30000 ms. If the
			// value is missing, not a number or not positive, no Tick handler is attached and
			// starting the timer later has no visible effect.
			int reloadSeconds = 0;
			if (int.TryParse(PrimaryGears.MissionSettings["Flag"]["Reload"].Value, out reloadSeconds) && reloadSeconds > 0)
			{
				timer.Interval = reloadSeconds * 1000;
				timer.Tick += new EventHandler(timer_Tick);
				// The timer stays stopped until the page is opened.
				timer.Stop();
			}
		}

		#region IPage メンバ (ページ実装)

		/// <summary>
		/// ページIDを取得します。
		/// </summary>
		public string PageId
		{
			get { return "MN00600"; }
		}

		/// <summary>
		/// ページ名を取得します。
		/// </summary>
		public string PageName
		{
			get { return "印刷"; }
		}

		/// <summary>
		/// ページのコントロールを取得します。
		/// </summary>
		public Control Control
		{
			get { return this; }
		}

		/// <summary>
		/// ホスト機能ハンドラを取得します。
		/// </summary>
		public PageBuilder.PageHostFunctionHolder HostFunctions
		{
			get { return hostFunctions; }
		}

		/// <summary>
		/// ホスト機能が実行された場合に発生します。
		/// </summary>
		/// <param name="e">イベントの情報を格納するオブジェクト。</param>
		private void OnHostFunctionCalled(PageBuilder.HostFunctionEventArgs e)
		{
            // Both Excel functions share one path and differ only in the flag handed to the
            // printing layer.
            if(e.CalledFunction.Id.Equals(r_EXCEL))
            {
                ExecuteExcelPrint(BaseSkeleton.prFlgItem.ExcelVisible);
            }
            else if (e.CalledFunction.Id.Equals(r_PRINT))
			{
                ExecuteExcelPrint(BaseSkeleton.prFlgItem.PrintOnly);
            }
			else if (e.CalledFunction.Id.Equals(r_RELOAD))
			{
				OnReload();
			}
			else if (e.CalledFunction.Id.Equals(r_RESULTCSV))
			{
				ExecuteResultCSV();
			}
			else if (e.CalledFunction.Id.Equals(r_HTML))
			{
                // HTML and bulk output receive the tab index so that they can choose the calendar
                // or the event data.
                ExecuteHtmlOutput(this.tabControl1.SelectedIndex);
			}
			else if (e.CalledFunction.Id.Equals(r_READINI))
			{
                // Reloads the settings and re-reads the profile the same way the constructor does,
                // so template changes take effect without reopening the page.
                PrimaryGears.PrintSettings.Reload();
                PrivateProFile.ReadTempletePath = PrimaryGears.TemplatesPath;
                PrivateProFile.ReadProFile(PrimaryGears.PrintSettingsPath);
                MessageBox.Show(" PRINT.iniファイル読込み完了しました");
            }
            else if (e.CalledFunction.Id.Equals(r_ALLRESULT))
            {
                // プログラム・リザルト一括印刷機能
                ExecuteAllProgramResultOutput(this.tabControl1.SelectedIndex);
            }
		}

		/// <summary>
		/// ページの表示状態が変更された場合に発生します。
		/// </summary>
		/// <param name="e">イベントの情報を格納するオブジェクト。</param>
		public void OnPageChanged(PageBuilder.PageChangedEventArgs e)
		{
			// Once the page is bound to a relative page, events from any other relative page are
			// ignored. Closing clears the stored id, so the next open is accepted from any page.
			if (!string.IsNullOrEmpty(_relativePageId) && !e.RelativePageId.Equals(_relativePageId))
			{
				return;
			}

			if (e.OccurredEvent == PageBuilder.PageHostEvent.Opened)
			{
				_relativePageId = e.RelativePageId;

				// Both lists must exist before GetCompetitionInformation runs. Changing the date
				// picker value there raises OnChangedDateTime, which fills _calClassList, and
				// _taikaino is set before that value changes.
				this._calClassList = new List<ClassDataUnit>();
                this._kyogiClassList = new List<ClassDataUnitKyogi>();

				this.GetCompetitionInformation();

				// Setting these selections can raise the tab and filter handlers, which may
				// already query and redraw. DisplayCalenderGrid below then refreshes the first tab
				// with the final filter values.
				this.tabControl1.SelectedIndex = 0;
				this.comboBoxCSexes.SelectedIndex = 0;
				this.comboBoxKSexes.SelectedIndex = 0;
				// Opening always starts on the result list, replacing the program list chosen in
				// the constructor.
				this.comboBoxCChyohyo.SelectedIndex = 1;
				this.comboBoxKChyohyo.SelectedIndex = 1;
				this.radioButtonCAll.Checked = true;
				this.radioButtonKAll.Checked = true;
	            this.cmbSyozokuKind.SelectedIndex = 0;
                // Matches the affiliation kind chosen above. If the index was already 0, the
                // change handler does not run, so the area grid is hidden here directly.
                this.dataGridKojinSyozokuti.Visible = false;

				// Loads the calendar grid with the final filter values set above.
				this.DisplayCalenderGrid();

				timer.Start();
			}
			else if (e.OccurredEvent == PageBuilder.PageHostEvent.Closed)
			{
				// Closing clears both event grids and unticks the round boxes. It also resets the
				// competition number to -1 and the lists to null, so nothing from the previous
				// competition is shown on the next open.
				this.dataGridCal.Rows.Clear();
				this.dataGridKyogi.Rows.Clear();
				foreach(CheckBox check in _checkBoxList)
				{
					check.Checked = false;
				}
				this._relativePageId = "";
				this._taikaino = -1;
				this._calClassList = null;
				this._kyogiClassList = null;
				timer.Stop();
			}
		}
		#endregion

		#region データ再表示

		/// <summary>R_ReloadCalled 時の処理</summary>
		private void OnReload()
		{
			// Only the visible tab is reloaded; the other tabs refresh when they are selected,
			// because tabControl1_SelectedIndexChanged calls this method. Exceptions are logged,
			// not shown.
			try
			{
				if (this.tabControl1.SelectedIndex == 0)
				{
					this.DisplayCalenderGrid();
				}
				else if (this.tabControl1.SelectedIndex == 1)
				{
					this.DisplayKyogiGrid();
				}
                else if (this.tabControl1.SelectedIndex == 2)
                {
                    this.DisplaySyozokuGrid();
                }
			}
			catch (Exception ex)
			{
				LogSender.SendTraceLog(TraceType.Error, ex);
			}
		}

		/// <summary>
		/// 表示変更
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnChangeFilter(object sender, EventArgs e)
		{
			try
			{
				// Filtering only changes row visibility on data already loaded; no new query is
				// run. The affiliation tab has no filters, so nothing happens there.
				if (this.tabControl1.SelectedIndex == 0)
				{
					UpdateFilteringCalendar();
				}
				else if (this.tabControl1.SelectedIndex == 1)
				{
					UpdateFilteringKyogi();
					// Called directly so the round boxes follow the new visibility of the selected
					// row.
					this.dataGridKyogi_SelectionChanged(this, new EventArgs());
				}
			}
			catch (Exception ex)
			{
				LogSender.SendTraceLog(TraceType.Error, ex);
			}
		}

		/// <summary>
		/// 日付変更イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnChangedDateTime(object sender, EventArgs e)
		{
			try
			{
				// A new date needs a new query, because UpdateClassListCalendar reads the groups
				// of the picked day.
				DisplayCalenderGrid();
			}
			catch (Exception ex)
			{
				LogSender.SendTraceLog(TraceType.Error, ex);
			}
		}

		/// <summary>
		/// 行が選択された
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dataGridKyogi_SelectionChanged(object sender, EventArgs e)
		{
			try
			{
				// An empty grid, no selection or an empty list ends early and leaves the boxes as
				// they were.
				if(this.dataGridKyogi.Rows.Count == 0)
				{
					return;
				}

				if(this.dataGridKyogi.SelectedRows.Count == 0)
				{
					return;
				}

				if (this._kyogiClassList.Count == 0)
				{
					return;
				}

				foreach (CheckBox check in this._checkBoxList)
				{
					check.Checked = false;
				}

				// Grid row i shows _kyogiClassList[i], because DisplayKyogiGrid writes rows in
				// list order. For an event with four rounds, boxes 0 to 3 get the round names and
				// are ticked, and boxes 4 and 5 are hidden. Rounds beyond the sixth get no box,
				// and a hidden selected row hides all the boxes.
				for (int i = 0; i < _checkBoxList.Count; i++)
				{
					if (this.dataGridKyogi.SelectedRows[0].Visible)
					{
						if (i < this._kyogiClassList[this.dataGridKyogi.SelectedRows[0].Index].ROUNDLIST.Count)
						{
							this._checkBoxList[i].Text = this._kyogiClassList[this.dataGridKyogi.SelectedRows[0].Index].ROUNDLIST[i].ROUNDMEI;
							this._checkBoxList[i].Visible = true;
							this._checkBoxList[i].Checked = true;
						}
						else
						{
							this._checkBoxList[i].Text = string.Empty;
							this._checkBoxList[i].Visible = false;
						}
					}
					else
					{
						this._checkBoxList[i].Text = string.Empty;
						this._checkBoxList[i].Visible = false;
					}
				}
			}
			catch (Exception ex)
			{
				LogSender.SendTraceLog(TraceType.Error, ex);
			}
		}


		/// <summary>
		/// カレンダー、競技別の切り替え
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// The new tab is reloaded first, so the round boxes are built from fresh event
				// data.
				OnReload();
				if (this.tabControl1.SelectedIndex == 1)
				{
					dataGridKyogi_SelectionChanged(this, new EventArgs());
				}
			}
			catch (Exception ex)
			{
				LogSender.SendTraceLog(TraceType.Error, ex);
			}
		}
		#endregion

		#region 競技会の情報

		/// <summary>
		/// 競技会の情報を取得する
		/// </summary>
		private void GetCompetitionInformation()
		{
			try
			{
				if (CompetitionBundler.Current.IsValid)
				{
					this._taikaino = CompetitionBundler.Current.Number;

					// The picker range is opened to its widest first, so setting the competition
					// start and end cannot be rejected for falling outside an earlier range.
					this.dateTimePicker.MinDate = DateTimePicker.MinimumDateTime;
					this.dateTimePicker.MaxDate = DateTimePicker.MaximumDateTime;

					this.dateTimePicker.MaxDate = CompetitionBundler.Current.EndPeriod;
					this.dateTimePicker.MinDate = CompetitionBundler.Current.StartPeriod;


					// Today is chosen when it falls inside the competition period, otherwise the
					// first day. The value change raises OnChangedDateTime, which loads the
					// calendar grid.
					DateTime today = DateTime.Today;
					if (today >= this.dateTimePicker.MinDate && today <= this.dateTimePicker.MaxDate)
					{
						this.dateTimePicker.Value = today;
					}
					else
					{
						this.dateTimePicker.Value = CompetitionBundler.Current.StartPeriod;
					}
				}
				else
				{
					// An invalid competition, or any failure while reading it, shows a message and
					// sends the host back to the previous page.
					CommonMessage.ShowMessageCompetitionStateIllegal();
					PrimaryGears.BackToPrevious();
				}
			}
			catch (Exception ex)
			{
				CommonMessage.ShowMessageCompetitionStateIllegal();
				PrimaryGears.BackToPrevious();
				LogSender.SendTraceLog(TraceType.Error, ex);
			}
		}
		#endregion

		#region Excel印刷
        
        /// <summary>
		/// 帳票の種類を取得する
		/// </summary>
		/// <returns></returns>
		private int GetPrintType()
		{
			// Returns a print type number for the selected tab and list. On the calendar tab:
			// program 1, result 2, roll call 3, record sheet 5. On the event tab: program 1,
			// result 2, ranking 4. Any other tab or selection gives 0.
			int printtype = 0;
			if (this.tabControl1.SelectedIndex == 0)
			{
				// カレンダー
				switch (this.comboBoxCChyohyo.SelectedIndex)
				{
					case 0:
						printtype = 1;
						break;

					case 1:
						printtype = 2;
						break;

					case 2:
						printtype = 3;
						break;
					case 3:
						printtype = 5;
						break;
				}
			}
			else if(this.tabControl1.SelectedIndex == 1)
			{
				// 競技別
				switch (this.comboBoxKChyohyo.SelectedIndex)
				{
					case 0:
						printtype = 1;
						break;

					case 1:
						printtype = 2;
						break;

					case 2:
						printtype = 4;
						break;
				}
			}
			return printtype;
		}
		/// <summary>
		/// Excelを起動する
		/// </summary>
		private void ExecuteExcelPrint(BaseSkeleton.prFlgItem flg)
		{
			try
			{
				// Routes to the print method of the visible tab. Exceptions from any of them are
				// logged only.
				if (this.tabControl1.SelectedIndex == 0)
				{
					ExecuteExcelPrintCalendar(flg);
				}
				else if (this.tabControl1.SelectedIndex == 1)
				{
					ExecuteExcelPrintKyogi(flg);
				}
                else if (this.tabControl1.SelectedIndex == 2)
                {
                    ExecuteExcelPrintSyozoku(flg);
                }
            }
			catch (Exception ex)
			{
				LogSender.SendTraceLog(TraceType.Error, ex);
			}
		}

		/// <summary>
		/// リザルトCSVを出力する
		/// </summary>
		private void ExecuteResultCSV()
		{
			try
			{
				// Only the first two tabs produce a CSV. The completion message appears only when
				// the tab's method reports output, and errors are logged and reported to the user.
				if (this.tabControl1.SelectedIndex == 0)
				{
					if (this.ExecuteResultCSVCalendar())
					{
						PrimaryGears.ShowInformation("", "リザルトCSVの出力が完了しました。");
					}
				}
				else if (this.tabControl1.SelectedIndex == 1)
				{
					if (this.ExecuteResultCSVKyogi())
					{
						PrimaryGears.ShowInformation("", "リザルトCSVの出力が完了しました。");
					}
				}
			}
			catch (Exception ex)
			{
				LogSender.SendTraceLog(TraceType.Error, ex);
				PrimaryGears.ShowError("", "エラーが発生したため、出力処理を中断します。");
			}
		}

		#region カレンダー別
		/// <summary>
		/// カレンダー別 印刷
		/// </summary>
		/// <param name="flg"></param>
		private void ExecuteExcelPrintCalendar(BaseSkeleton.prFlgItem flg)
		{
			// Only selected rows that are still visible after filtering are printed. A selection
			// made up entirely of hidden rows gets a warning.
			if (this.dataGridCal.SelectedRows.Count == 0)
			{
				return;
			}

			List<DataGridViewRow> indexList = new List<DataGridViewRow>();
			foreach (DataGridViewRow dvr in this.dataGridCal.SelectedRows)
			{
				if (dvr.Visible)
				{
					indexList.Add(dvr);
				}
			}

			if (indexList.Count == 0)
			{
				PrimaryGears.ShowWarning("MN00600_MSG00", "競技を選択してください。");
				return;
			}

			// Each table row is one print request: competition, event, sub, round, group, lap
			// number and print type.
			C06Parameter C0620A = new C06Parameter(BaseSkeleton.PrintingForm.Calendar);
			DataTable dt_C0620 = new DataTable();
			dt_C0620.Columns.Add(new DataColumn("TAIKAINO"));
			dt_C0620.Columns.Add(new DataColumn("KYOGINO"));
			dt_C0620.Columns.Add(new DataColumn("SUBNO"));
			dt_C0620.Columns.Add(new DataColumn("ROUNDNO"));
			dt_C0620.Columns.Add(new DataColumn("KUMINO"));
			dt_C0620.Columns.Add(new DataColumn("LAPNO"));
			dt_C0620.Columns.Add(new DataColumn("PRINTTYPE"));

            List<ClassDataUnit> target_unit_work = new List<ClassDataUnit>();
            foreach (DataGridViewRow dvr in indexList)
            {
                // 道路の総合は同一組で複数行の印刷要求が返る。
                // 道路総合の場合は、途中経過の印刷対象で同一組を除外する。
                // （途中経過が印刷対象の場合は総合単位で印刷されていた）
                ClassDataUnit unit = dvr.Cells["unit"].Value as ClassDataUnit;
                // For any list other than the result list, road race rows that share event, sub,
                // round and group are reduced to one. A selected overall row and its lap rows
                // therefore print that group once, and whichever row comes first in SelectedRows
                // is kept.
                if (this.comboBoxCChyohyo.SelectedIndex != 1 &&
                    unit.IsRoadRace == true)
                {
                    if (!target_unit_work.Exists(delegate(ClassDataUnit n)
                    {
                        return ((n.KYOGINO == unit.KYOGINO) &&
                            (n.SUBNO == unit.SUBNO) &&
                            (n.ROUNDNO == unit.ROUNDNO) &&
                            (n.KUMINO == unit.KUMINO));
                    }))
                    {
                        target_unit_work.Add(unit);
                    }
                }
                else
                {
                    target_unit_work.Add(unit);
                }
            }
            // Orders by start time and call time compared as text, then by event, sub, round and
            // group numbers, then by absolute lap number. The printout therefore follows the
            // schedule whatever order the rows were selected in.
            target_unit_work.Sort(delegate(ClassDataUnit x, ClassDataUnit y)
            {
                int withd = 0;
                withd = string.Compare(x.KUMIKAISI, y.KUMIKAISI);
                if (withd != 0)
                {
                    return withd;
                }
                withd = string.Compare(x.KUMISYOSYU, y.KUMISYOSYU);
                if (withd != 0)
                {
                    return withd;
                }
                withd = x.KYOGINO - y.KYOGINO;
                if (withd != 0)
                {
                    return withd;
                }
                withd = x.SUBNO - y.SUBNO;
                if (withd != 0)
                {
                    return withd;
                }
                withd = x.ROUNDNO - y.ROUNDNO;
                if (withd != 0)
                {
                    return withd;
                }
                withd = x.KUMINO - y.KUMINO;
                if (withd != 0)
                {
                    return withd;
                }
                return Math.Abs(x.LAPNO) - Math.Abs(y.LAPNO);
            });
            foreach (ClassDataUnit target_unit in target_unit_work)
            {
                // A lap number of -1 is sent as 0, the value used for overall rows. GetPrintType
                // is evaluated for every row but gives the same value each time.
                dt_C0620.Rows.Add(new object[]{
                    this._taikaino,
                    target_unit.KYOGINO,
                    target_unit.SUBNO,
                    target_unit.ROUNDNO,
                    target_unit.KUMINO,
                    target_unit.LAPNO == -1 ? 0 : target_unit.LAPNO,
                    GetPrintType()});
            }

			// The single table goes to the printing layer inside a DataSet, together with the
			// Excel mode flag.
			DataSet dsPrint = new DataSet();
			dsPrint.Tables.Add(dt_C0620);
			C0620A.ResultSet = dsPrint;
            C0620A.prflg = flg;

			MakeExcelIF makeexcel = new MakeExcelIF();
			// Any exception from the Excel output reaches ExecuteExcelPrint, where it is logged.
			makeexcel.Output(C0620A);
		}


		/// <summary>
		/// カレンダー別  リザルトCSV出力
		/// </summary>
		/// <returns></returns>
		private bool ExecuteResultCSVCalendar()
		{
			// Uses the same selection rules as calendar printing; no selection returns false
			// without a message.
			if (this.dataGridCal.SelectedRows.Count == 0)
			{
				return false;
			}

			List<DataGridViewRow> indexList = new List<DataGridViewRow>();
			foreach (DataGridViewRow dvr in this.dataGridCal.SelectedRows)
			{
				if (dvr.Visible)
				{
					indexList.Add(dvr);
				}
			}

			if (indexList.Count == 0)
			{
				PrimaryGears.ShowWarning("MN00600_MSG00", "競技を選択してください。");
				return false;
			}

            List<ClassDataUnit> target_unit = new List<ClassDataUnit>();
            foreach (DataGridViewRow dvr in indexList)
            {
                // 道路の総合は同一組で複数行の印刷要求が返る。
                // 道路総合の場合は、途中経過の印刷対象で同一組を除外する。
                // （途中経過が印刷対象の場合は総合単位で印刷されていた）
                ClassDataUnit unit = dvr.Cells["unit"].Value as ClassDataUnit;
                // Road race rows are reduced as in printing. In addition, rows of a mixed event
                // are reduced to one per event number, whatever their sub, round or group; the
                // road race check is tested first.
                if (this.comboBoxCChyohyo.SelectedIndex != 1 &&
                    unit.IsRoadRace == true)
                {
                    if (!target_unit.Exists(delegate(ClassDataUnit n)
                    {
                        return ((n.KYOGINO == unit.KYOGINO) &&
                            (n.SUBNO == unit.SUBNO) &&
                            (n.ROUNDNO == unit.ROUNDNO) &&
                            (n.KUMINO == unit.KUMINO));
                    }))
                    {
                        target_unit.Add(unit);
                    }
                }
                else if (unit.IsMixed == true)
                // 2010/04/10 混合競技
                {
                    if (!target_unit.Exists(delegate(ClassDataUnit n)
                    {
                        return ((n.KYOGINO == unit.KYOGINO));
                    }))
                    {
                        target_unit.Add(unit);
                    }
                }
                else
                {
                    target_unit.Add(unit);
                }
            }
            target_unit.Sort(delegate(ClassDataUnit x, ClassDataUnit y)
            {
                int withd = 0;
                withd = string.Compare(x.KUMIKAISI, y.KUMIKAISI);
                if (withd != 0)
                {
                    return withd;
                }
                withd = string.Compare(x.KUMISYOSYU, y.KUMISYOSYU);
                if (withd != 0)
                {
                    return withd;
                }
                withd = x.KYOGINO - y.KYOGINO;
                if (withd != 0)
                {
                    return withd;
                }
                withd = x.SUBNO - y.SUBNO;
                if (withd != 0)
                {
                    return withd;
                }
                withd = x.ROUNDNO - y.ROUNDNO;
                if (withd != 0)
                {
                    return withd;
                }
                withd = x.KUMINO - y.KUMINO;
                if (withd != 0)
                {
                    return withd;
                }
                return Math.Abs(x.LAPNO) - Math.Abs(y.LAPNO);
            });

            // All units of one run share a name stamped in yyyyMMddHHmmss form. The first call
            // gets only that name, and each later call also gets the name returned by the previous
            // call. IsOutput is updated by reference.
            string fileName = System.DateTime.Now.ToString("yyyyMMddHHmmss");
            string returnFileName = string.Empty;
            bool IsOutput = false;
            foreach (ClassDataUnit unit in target_unit)
            {
                ResultCSVParameter parameter = new ResultCSVParameter();
                parameter.TAIKAINO = this._taikaino;
                parameter.KYOGINO = unit.KYOGINO;
                parameter.SUBNO = unit.SUBNO;
                parameter.ROUNDNO = unit.ROUNDNO;
                parameter.KUMINO = unit.KUMINO;
                parameter.SYUMOKUKUBUN = unit.SYUMOKUKUBUN;
                parameter.KIROKUKUBUN = unit.KIROKUKUBUN;
                parameter.KYOGIMEI = unit.KYOGIMEI;
                parameter.ROUNDMEI = unit.ROUNDMEI;
                parameter.ABSENCECOMMENT = this.mCommentStr;
                parameter.FIELDCOMMENT = this.mCommentStr2;
                if (string.IsNullOrEmpty(returnFileName))
                {
                    returnFileName =
                        ResultCSV.OutputCSV(
                        ResultCSV.ResultCSVType.TimeTable, parameter,
                        fileName,
                        ref IsOutput);
                }
                else
                {
                    returnFileName =
                        ResultCSV.OutputCSV(
                            ResultCSV.ResultCSVType.TimeTable, parameter,
                            fileName, returnFileName,
                            ref IsOutput);
                }
            }

			// The caller shows the completion message only when this is true.
			return IsOutput;
		}
		#endregion

		#region データグリッドの作成
		/// <summary>
		/// 情報を更新する
		/// </summary>
		private void UpdateClassListCalendar()
		{
            // Reads every group scheduled on the picked day for the current competition; the date
            // is sent as yyyyMMdd.
            DBParam.SQL_SEL061aParameters selparam061a = new DBParam.SQL_SEL061aParameters();
            selparam061a.TAIKAINO = this._taikaino;
            selparam061a.HIDUKE = this.dateTimePicker.Value.ToString("yyyyMMdd");
            DBParam.SQL_SEL061a sql061a = ResultRegistration.ExecuteSQL_SEL061a(selparam061a);

            this._calClassList.Clear();

            foreach (DBParam.SQL_SEL061aUnit unit in sql061a)
            {
				// 道路競技
				if (AthleticEventMap.GetValue(unit.SYUMOKUKUBUN).Category.Id.Equals("Roadrace"))
				{
					// A road race adds an overall entry with lap 0 named 総合, followed directly by
					// one entry per lap from the second query. DisplayCalenderGrid relies on this
					// order, because it carries the overall row's completion state over to the lap
					// rows after it.
					_calClassList.Add(new ClassDataUnit(unit));

					_calClassList[_calClassList.Count - 1].LAPID = 0;
					_calClassList[_calClassList.Count - 1].LAPNO = 0;
					_calClassList[_calClassList.Count - 1].LAPMEI = "総合";

					// ラップNOを取得する
                    DBParam.SQL_SEL061bParameters selparam061b = new DBParam.SQL_SEL061bParameters();
                    selparam061b.TAIKAINO = this._taikaino;
					selparam061b.KYOGINO = unit.KYOGINO;
					selparam061b.SUBNO = unit.SUBNO;
					selparam061b.ROUNDNO = unit.ROUNDNO;
					selparam061b.KUMINO = unit.KUMINO;
					selparam061b.SYUMOKUNO = unit.SYUMOKUNO;
                    DBParam.SQL_SEL061b sql061b = ResultRegistration.ExecuteSQL_SEL061b(selparam061b);
					foreach (DBParam.SQL_SEL061bUnit unit2 in sql061b)
					{
						_calClassList.Add(new ClassDataUnit(unit, unit2));
					}
				}
				else
				{
                    _calClassList.Add(new ClassDataUnit(unit));
                }
            }
		}

		/// <summary>
		/// 表のリフレッシュ
		/// </summary>
		private void DisplayCalenderGrid()
		{
			try
			{
				UpdateClassListCalendar();

				// Rows are reused rather than cleared. Surplus rows are removed from the end and
				// the rest are overwritten by SetValues, so row i always matches _calClassList[i].
				if (this._calClassList.Count < this.dataGridCal.Rows.Count)
				{
					for (int i = this.dataGridCal.Rows.Count - 1; i >= this._calClassList.Count; i--)
					{
						this.dataGridCal.Rows.RemoveAt(i);
					}
				}

				// allEnd holds the state of the latest overall road race row and is applied to the
				// lap rows that follow it.
				bool allEnd = false;
				// Only rows that are not lap rows are numbered. A track group, a road race with
				// two laps and a jump group come out as 1, 2, blank, blank, 3.
				int codeno = 1;
				for (int last = 0; last < this._calClassList.Count; last++)
				{
					List<object> values = new List<object>();

					if (this._calClassList[last].IsRoadRace)
					{
						//　道路の一覧表示は
						//  総合データの場合は通番、時間、競技場所、競技区分を表示
						// 途中経過データの場合は競技名欄に車数を表示

						// 総合
						if (this._calClassList[last].IsIntegrate)
						{
							allEnd = false;

							values.Add(codeno);
							values.Add(ConvertToDateTimeFormat(this._calClassList[last].KUMIKAISI, "HHmm", "HH：mm"));
							values.Add(ConvertToDateTimeFormat(this._calClassList[last].KUMISYOSYU, "HHmm", "HH：mm"));
							values.Add(this._calClassList[last].KYOGIBASYO);
							values.Add(this._calClassList[last].KYOGIMEI + (string.IsNullOrEmpty(this._calClassList[last].LAPMEI) ? "" : " " + this._calClassList[last].LAPMEI));

							// 全てのラップで確定していたら・・
							if (this._calClassList[last].KUMIKYOGIFLG ==
								GenericCodeMap.GroupOf("EventState")["Completed"].Code)
							{
								allEnd = true;
							}

							codeno++;
						}
						//途中経過
						else
						{
							// Lap rows leave the first four cells empty and show the lap name
							// indented in the event name column. A long relay lap also shows its
							// section, so lap id 3 shows 3区 before the name.
							string lapOthers = "  " + this._calClassList[last].LAPMEI;

							// 長距離リレーの場合、「区」を表示する
							if (this._calClassList[last].IsLongRelayRace == true)
							{
								lapOthers = "　" + this._calClassList[last].LAPID.ToString() + "区 " + this._calClassList[last].LAPMEI;
							}

							values.Add(string.Empty);
							values.Add(string.Empty);
							values.Add(string.Empty);
							values.Add(string.Empty);
							values.Add(lapOthers);
						}

					}
					else
					{
						values.Add(codeno);
						values.Add(ConvertToDateTimeFormat(this._calClassList[last].KUMIKAISI, "HHmm", "HH：mm"));
						values.Add(ConvertToDateTimeFormat(this._calClassList[last].KUMISYOSYU, "HHmm", "HH：mm"));
						values.Add(this._calClassList[last].KYOGIBASYO);
						values.Add(this._calClassList[last].KYOGIMEI + (string.IsNullOrEmpty(this._calClassList[last].SUBMEI) ? "" : " " + this._calClassList[last].SUBMEI));

						codeno++;
					}

					values.Add(this._calClassList[last].ROUNDMEI);
					values.Add(this._calClassList[last].KUMINO);
					values.Add(this._calClassList[last].TyakudoriAndPlus);
					values.Add(GetCodeMapStatusTitle("RollCallState", this._calClassList[last].KUMIROLLCALLFLG,
						this._calClassList[last].KUMIHOST, this._calClassList[last].KINOUFLG));

					// A lap row shows its lap status text, unless its overall row was completed,
					// in which case it shows 確定.
					if (this._calClassList[last].IsRoadRace && !this._calClassList[last].IsIntegrate)
					{
						if (!allEnd)
						{
							values.Add(this._calClassList[last].LapStatusString);
						}
						else 
						{
							values.Add("確定");
						}
					}
					else
					{
						values.Add(GetCodeMapStatusTitle("EventState", this._calClassList[last].KUMIKYOGIFLG, 
							this._calClassList[last].KUMIHOST, this._calClassList[last].KINOUFLG));
					}
					
					values.Add(GetCodeMapStatusTitle("GroupingState", this._calClassList[last].KUMIWAKEFLG,
						this._calClassList[last].ROUNDHOST));
					// The empty value fills the hidden group number column. The entry itself goes
					// into the hidden unit column, which the print and CSV code read back, and the
					// last hidden column receives no value.
					values.Add(string.Empty);
					values.Add(this._calClassList[last]);


					if (last < this.dataGridCal.Rows.Count)
					{
						this.dataGridCal.Rows[last].SetValues(values.ToArray());
					}
					else
					{
						this.dataGridCal.Rows.Add(values.ToArray());
					}
				}

				// Visibility is recomputed after every refresh, because SetValues and Add do not
				// apply the filter.
				this.UpdateFilteringCalendar();
			}
			catch (Exception ex)
			{
				LogSender.SendTraceLog(TraceType.Error, ex);
			}
		}

		/// <summary>
		/// カレンダー別のフィルタリングを更新する
		/// </summary>
		private void UpdateFilteringCalendar()
		{
			// The All button leaves the category empty. When the category lookup returns no
			// values, only the sex filter applies.
			string category = string.Empty;
			if (this.radioButtonCTrack.Checked)
			{
				category = this.radioButtonCTrack.Tag as string;
			}
			else if (this.radioButtonCJump.Checked)
			{
				category = this.radioButtonCJump.Tag as string;
			}
			else if (this.radioButtonCThrow.Checked)
			{
				category = this.radioButtonCThrow.Tag as string;
			}
			else if (this.radioButtonCRoad.Checked)
			{
				category = this.radioButtonCRoad.Tag as string;
			}

			// 0 means both sexes; otherwise the chosen sex code must equal the group's SEIBETUNO.
			int sexes = 0;
			if (this.comboBoxCSexes.SelectedIndex == 1)
			{
				sexes = GenericCodeMap.GroupOf("Sexes")["Male"].Code;
			}
			else if (this.comboBoxCSexes.SelectedIndex == 2)
			{
				sexes = GenericCodeMap.GroupOf("Sexes")["Female"].Code;
			}

			// A row matches a set when its main or sub event code is in that set and the sex
			// filter passes.
			AthleticEventValue[] valueinCategory =  AthleticEventMap.GetValuesOfCategory(category);
			AthleticEventValue[] valueinPacking = AthleticEventMap.GetValuesOfCategory("Throwing"); //パックンは投てきとして表示
			AthleticEventValue[] valueinGroundX = AthleticEventMap.GetValuesOfCategory("Jump"); //グラエックは跳躍として表示

			
			foreach (DataGridViewRow dvr in this.dataGridCal.Rows)
			{
				// Row index equals list index. If the grid has more rows than the list, the loop
				// stops here and the rows are not restriped.
				ClassDataUnit dataUnit = this.GetCurrentClassCalendar(dvr.Index);
				if (dataUnit == null)
				{
					return;
				}

                // 種目表示
				if (this.comboBoxCChyohyo.SelectedIndex == 3)
				{
                    // 記録用紙は投てき・跳躍の種目のみ表示する
                    if (valueinCategory.Length > 0)
                    {
                        // For the record sheet only throwing and jump events are shown. When a
                        // category is chosen, a row must match that category and also be a
                        // throwing or jump event.
                        if (Array.Exists<AthleticEventValue>(valueinCategory, value =>
                                (value.Code == dataUnit.SYUMOKUKUBUN || value.Code == dataUnit.SUBSYUMOKUKUBUN) &&
                                (sexes == 0 || sexes == dataUnit.SEIBETUNO)))
                        {
                            dvr.Visible = (Array.Exists<AthleticEventValue>(valueinPacking, value =>
                                    (value.Code == dataUnit.SYUMOKUKUBUN || value.Code == dataUnit.SUBSYUMOKUKUBUN) &&
                                    (sexes == 0 || sexes == dataUnit.SEIBETUNO)))
                                ||
                                (Array.Exists<AthleticEventValue>(valueinGroundX, value =>
                                    (value.Code == dataUnit.SYUMOKUKUBUN || value.Code == dataUnit.SUBSYUMOKUKUBUN) &&
                                    (sexes == 0 || sexes == dataUnit.SEIBETUNO)));
                        }
                        else 
                        {
                            dvr.Visible = false;
                        }
                    }
                    else
                    {
                        dvr.Visible = (Array.Exists<AthleticEventValue>(valueinPacking, value =>
                                (value.Code == dataUnit.SYUMOKUKUBUN || value.Code == dataUnit.SUBSYUMOKUKUBUN) &&
                                (sexes == 0 || sexes == dataUnit.SEIBETUNO)))
                            ||
                            (Array.Exists<AthleticEventValue>(valueinGroundX, value =>
                                (value.Code == dataUnit.SYUMOKUKUBUN || value.Code == dataUnit.SUBSYUMOKUKUBUN) &&
                                (sexes == 0 || sexes == dataUnit.SEIBETUNO)));
                    }
				}
				else
				{
					// For other lists a row shows when it matches the chosen category or, with no
					// category, when it passes the sex filter alone.
					dvr.Visible = (valueinCategory.Length > 0) ?
						Array.Exists<AthleticEventValue>(valueinCategory, value =>                            
							(value.Code == dataUnit.SYUMOKUKUBUN || value.Code == dataUnit.SUBSYUMOKUKUBUN) &&
							(sexes == 0 || sexes == dataUnit.SEIBETUNO)) :
						(sexes == 0 || sexes == dataUnit.SEIBETUNO);
				}
			}

			this.CheckRowBackgroundColorsCalender();
		}

		/// <summary>
		/// カレンダー別の行の背景色を変更する
		/// </summary>
		private void CheckRowBackgroundColorsCalender()
		{
			// Striping counts only visible rows, so the alternating colours stay regular after
			// filtering hides rows.
			int rowno = 0;
			foreach (DataGridViewRow dvr in this.dataGridCal.Rows)
			{
				if (dvr.Visible)
				{
					if (rowno % 2 == 0)
					{
						dvr.DefaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
					}
					else
					{
						dvr.DefaultCellStyle.BackColor = System.Drawing.Color.Gainsboro;
					}
					rowno++;
				}
			}
		}

		/// <summary>
		/// カレンダー別の指定されたインデックスの項目を返す
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		private ClassDataUnit GetCurrentClassCalendar(int index)
		{
			// Returns null for an index outside the list, such as a grid row with no matching
			// entry.
			if (index >= 0 && index < this._calClassList.Count)
			{
				return this._calClassList[index];
			}

			return null;
		}
		#endregion

		/// <summary>
		/// コードマップから取得した状態の文字列を返す
		/// </summary>
		/// <param name="key"></param>
		/// <param name="code"></param>
		/// <returns></returns>
		private string GetCodeMapStatusTitle(string key, int code, string host, int kinou)
		{
			try
			{
				//オペ名寄せ一覧機能がオフ時の場合（実施した競技場はオペで寄せない）
				if (kinou > 0)
				{
					// When the venue's function code matches the state being shown (roll call for
					// RollCallState, result registration for EventState), a non-empty host name is
					// shown instead of the state title.
					if ((key.Equals("RollCallState") && (kinou == GenericCodeMap.GroupOf("FunctionUseCode")["RollCall"].Code)) ||
						(key.Equals("EventState") && (kinou == GenericCodeMap.GroupOf("FunctionUseCode")["ResultRegistration"].Code))
						)
					{
						if (!string.IsNullOrEmpty(host))
						{
							return host;
						}
					}
				}

                // intの最小値も判定しておく　13_プログラム印刷対応　No.064　2009/08/13
                if (code == int.MinValue)
                {
                    // int.MinValue marks a missing code and gives an empty cell. A code not
                    // defined in the group, or any exception, gives an empty cell too.
                    return string.Empty;
                }

				return GenericCodeMap.GroupOf(key).IsDefined(code) ? GenericCodeMap.GroupOf(key)[code].Title : string.Empty;
			}
			catch
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// コードマップから取得した状態の文字列を返す
		/// </summary>
		/// <param name="key"></param>
		/// <param name="code"></param>
		/// <returns></returns>
		private string GetCodeMapStatusTitle(string key, int code, string host)
		{
			try
			{
				//オペ名寄せ一覧機能がオフ時の場合（実施した競技場はオペで寄せない）
				if (!string.IsNullOrEmpty(host))
				{
					// In this overload a non-empty host name always replaces the status.
					return host;
				}

				if (key.Equals("GroupingState"))
				{
                    // 全て済以外は一部済表示（複数競技場名寄せは除く）
					if(code != GenericCodeMap.GroupOf("GroupingState")["CompletedAll"].Code)
					{
						return GenericCodeMap.GroupOf("GroupingState")["NotYet"].Title ;
					}

					// Reached only with the CompletedAll code, so this returns its title when that
					// code is defined.
					return GenericCodeMap.GroupOf("GroupingState").IsDefined(code) ? GenericCodeMap.GroupOf("GroupingState")[code].Title : GenericCodeMap.GroupOf("GroupingState")["NotYet"].Title;
				}

                // intの最小値も判定しておく　13_プログラム印刷対応　No.064　2009/08/13
                if (code == int.MinValue)
                {
                    return string.Empty;
                }

                return GenericCodeMap.GroupOf(key).IsDefined(code) ? GenericCodeMap.GroupOf(key)[code].Title : string.Empty;
			}
			catch
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// 日付時刻文字列の変更
		/// </summary>
		/// <param name="target"></param>
		/// <param name="fromFormat"></param>
		/// <param name="toFormat"></param>
		/// <returns></returns>
		private string ConvertToDateTimeFormat(string target, string fromFormat, string toFormat)
		{
			DateTime value;
			// Parses with the current culture. "0930" read as HHmm becomes "09：30" with the
			// full-width colon, and text that does not parse gives an empty string.
			if (DateTime.TryParseExact(target, fromFormat, null, System.Globalization.DateTimeStyles.None, out value))
			{
				return value.ToString(toFormat);
			}

			return string.Empty;
		}
		#endregion

		#region IDisposable メンバ
		/// <summary>
		/// Dispose
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// The designer container is disposed only on an explicit Dispose, not from the
			// finalizer.
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		// タイマー処理
		private void timer_Tick(object sender, EventArgs e)
		{
			// Each tick reloads only the visible tab, with the same error logging as the reload
			// button.
			this.OnReload();
		}

		#region プログラム・リザルト一括出力機能

        /// <summary>
		/// プログラム・リザルト一括印刷機能 起動時処理
		/// </summary>
		/// <param name="selecttab">カレンダー/競技別フラグ</param>
		private void ExecuteAllProgramResultOutput(int selecttab)
		{
			// Does nothing when the chosen tab's list is empty. Tab 0 checks the calendar list,
			// and any other tab checks the event list.
			if (selecttab == 0)
			{
				if (this._calClassList.Count == 0)
				{
					return;
				}
			}
			else
			{
				if (this._kyogiClassList.Count == 0)
				{
					return;
				}
			}

			// 出力設定画面を開く
			DialogResult ret = DialogResult.None;
			// The settings dialog supplies the list kind and the output kind. Cancelling it, or
			// the folder dialog after it, ends without output.
			AllProgramResultOutputSettei frm = new AllProgramResultOutputSettei();
			ret = frm.ShowDialog();
			if (ret == DialogResult.OK)
			{
				// 出力先フォルダをパラメーターに渡す
				int nListKind = frm.LIST_KIND;
				int nOutputKind = frm.OUTPUT_KIND;

				// 出力先設定ダイアログを開く
				FolderBrowserDialog fbd = new FolderBrowserDialog();
				fbd.Description = "ファイルの出力先フォルダを指定してください。\r\n競技会名称のフォルダは自動生成します。";
				
				// ルートフォルダを指定する
				//（デフォルト：デスクトップ）
				fbd.RootFolder = System.Environment.SpecialFolder.Desktop;

				// ダイアログを表示する
				ret = fbd.ShowDialog();

				if (ret == DialogResult.OK)
				{
					string outputPath = fbd.SelectedPath;

					// 選択したフォルダに競技会名称のフォルダを生成し、出力先を決定する
					outputPath = System.IO.Path.Combine(outputPath , CompetitionBundler.Current.Title);
					this.CreateFolder(outputPath);

					// ファイル名情報リスト生成
					List<string> fileNameList = new List<string>();
					string fileName = string.Empty;

					// プログラムリスト
					string doName = "_リザルトリスト.xls";
					// List kind 0 selects the program list file suffix; any other value selects
					// the result list suffix.
					if (nListKind == 0)
					{
						doName = "_プログラムリスト.xls";
					}

					// ファイル名　＝　日時　_　競技会名　_　印刷帳票名　_　Excel拡張子
					// 　　出力種別が "競技会単位" の場合
					// 先頭や除外対象考慮不要
					DateTime now = DateTime.Now;
					string output_time = now.ToString("yyyyMMddHHmmss");
					// Output kind 0 gives one file name made of the timestamp, the competition
					// title and the suffix. Any other kind gives one name per row returned by
					// SEL0106, with that row's SYUBETUMEI in place of the title.
					if (nOutputKind == 0)
					{
						fileName = output_time + "_" + CompetitionBundler.Current.Title + doName;
						fileNameList.Add(fileName);
					}
					// 　　出力種別が "マシン単位" の場合
					// 競技会会場マスタの全件分作成していく
					else
					{
						string srk = string.Empty;
                        DBParam.SQL_SEL0106 sql0106 = MasterMaintenance.ExecuteSQL_SEL0106();
                        foreach (DBParam.SQL_SEL0106Unit unit in sql0106)
						{
							srk = unit.SYUBETUMEI;
							fileName = output_time + "_" + srk + doName;
							fileNameList.Add(fileName);
						}
					}

					// 帳票出力画面を表示する
					AllProgramResultOutputStateMonitor acall = new AllProgramResultOutputStateMonitor();
					// The monitor dialog receives the competition number, list kind, folder and
					// file names, and is shown modally.
					acall.TAIKAINO = CompetitionBundler.Current.Number;
					acall.LIST_KIND = nListKind;
					acall.OUTPUT_PATH = outputPath;
					acall.FILE_NAME_LIST = fileNameList;
					acall.ShowDialog();
				}
			}
		}

		/// <summary>
		/// 指定されたフォルダに別フォルダを生成する
		/// </summary>
		/// <param name="outputPath">生成フォルダ階層情報</param>
		private void CreateFolder(string outputPath)
		{
			// Directory.CreateDirectory also creates any missing parent folders.
			if (!System.IO.Directory.Exists(outputPath))
			{
				System.IO.Directory.CreateDirectory(outputPath);
			}
		}

		#endregion
	}
}
