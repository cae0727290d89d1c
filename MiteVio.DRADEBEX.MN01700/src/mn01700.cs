/*
 * Implements a page for combining athletic events scheduled on one day into a single event and for
 * undoing such combinations. For the date chosen in the picker, GetTimeTable splits the event
 * rows, after filters on sub number, round code and event type, into three groups by GATTAIFLG:
 * free source events (left grid), combined events (upper right grid), and events already used as
 * sources. The lower right grid lists the sources of the selected combined event. The combine,
 * release and edit actions each re-check the database state and then open the CM06700 dialog where
 * they need one. They write inside a transaction and finish with Reload. The lists are created
 * when the page opens and set to null when it closes, so Reload only works between those two
 * events.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Data;

using MiteVio.DRADEBEX.ClientUtilities;
using MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;
using MiteVio.DRADEBEX.CoreGadgets.PageBuilder;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant.ExtraImage;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;
using Debug = MiteVio.DRADEBEX.CoreGadgets.DataAccess.Debug;

namespace MiteVio.DRADEBEX.MN01700
{
  /// <summary>
  /// Registers the class as the main page "MN01700" and links it to page "CM06700", the dialog that
  /// NewCombineEvents and EditCombineEvents open through PrimaryGears.ShowDialog.
  /// </summary>
  [PageDefinition(PageType.Main, "MN01700")]
  [PageLinkage("CM06700")]
  public class MN01700 : UserControl, IPage, IHostFunctionClient
  {
    #region Field
    /// <summary>関連ページid</summary>
    private string relativePageId;
    // 大会番号
    private int _taikaino;
    // 左テーブルリスト
    private List<SQL_SEL1501Unit> _kyogiList;
    // 合体済みリスト
    private List<SQL_SEL1501Unit> _combineKyogiList;
    // 合体済み-内訳リスト
    private Dictionary<SQL_SEL1501Unit, List<SQL_SEL1501Unit>> _combineUtiwakeKyogiList;

    /// <summary>
    /// Designer container that Dispose releases. InitializeComponent never assigns it in the code
    /// here, so the null check in Dispose skips it.
    /// </summary>
    private IContainer components = null;
    /// <summary>
    /// Left grid of events that can still be combined. Column 0 holds an int 0/1 check value, and
    /// the hidden colLData column holds the SQL_SEL1501Unit that the handlers read back by column
    /// name.
    /// </summary>
    private DataGridView dataGridLeft;
    private Button buttonCombine;
    private Button buttonRelease;
    /// <summary>
    /// Upper right grid of combined events. Its current row chooses the target of release, edit and
    /// the lower grid contents.
    /// </summary>
    private DataGridView dataGridRightTop;
    private Label label2;
    /// <summary>
    /// The picker value, formatted as yyyyMMdd, is the HIDUKE parameter of every day query on this
    /// page, and changing it triggers a full Reload.
    /// </summary>
    private DateTimePicker dateTimePicker;
    private Label label3;
    /// <summary>
    /// Check column. It is read-only, so toggling happens only in CheckDataGridLeft, and the value
    /// is an int rather than a bool, which is why dataGridLeft_CellPainting draws the box itself.
    /// </summary>
    private DataGridViewCheckBoxColumn colLChk;
    private DataGridViewTextBoxColumn colLKyogimei;
    private DataGridViewTextBoxColumn colLKumisu;
    private DataGridViewTextBoxColumn colLNinzu;
    private DataGridViewTextBoxColumn colLStatus;
    /// <summary>
    /// Hidden column that carries the row's unit object. SetColorDataGridLeft, CheckDataGridLeft
    /// and OnClickButtonUnion all fetch it by the name "colLData", so renaming the column breaks
    /// them.
    /// </summary>
    private DataGridViewTextBoxColumn colLData;
    private DataGridViewTextBoxColumn colRTKyogimei;
    private DataGridViewTextBoxColumn colRTStatus;
    /// <summary>
    /// Hidden column carrying the combined event's unit. The same object is the key into
    /// _combineUtiwakeKyogiList, so the lower grid lookup depends on the value stored here.
    /// </summary>
    private DataGridViewTextBoxColumn colRTData;
    /// <summary>
    /// Lower right grid listing the source events of the selected combined event.
    /// OnClickButtonRelease reads its rows as the list of events to restore, so its contents must
    /// match the upper grid's current row.
    /// </summary>
    private DataGridView dataGridRightBottom;
    private DataGridViewTextBoxColumn colRBKyogimei;
    private DataGridViewTextBoxColumn colRBKumisu;
    /// <summary>
    /// Hidden unit column of the lower grid, read by OnClickButtonRelease to build the list of
    /// source events.
    /// </summary>
    private DataGridViewTextBoxColumn colRBData;
    private Label label1;
    #endregion
    #region Property
    /// <summary>
    /// ページ
    /// </summary>
    public string PageId
    {
      get
      {
        return "MN01700";
      }
    }
    /// <summary>
    /// ページ名称
    /// </summary>
    public string PageName
    {
      get
      {
        return "競技合体編集";
      }
    }
    /// <summary>
    /// 逆参照となるコントロールオブジェクト
    /// </summary>
    public Control Control
    {
      get
      {
        return this;
      }
    }
		/// <summary>
		/// Host functions.
		/// </summary>
    public PageHostFunctionHolder HostFunctions
    {
      // Exposes the holder that the constructor fills with the EDIT and RELOAD functions. The host
      // reads it to show those functions and to raise Called.
      get { return hostFunctions; }
    }
    /// <summary>
    /// Created with the instance so that the constructor can register functions and subscribe
    /// before the page is shown.
    /// </summary>
    private PageHostFunctionHolder hostFunctions = new PageHostFunctionHolder();
    #endregion
    // ファンクションを追加で登録
    /// <summary>
    /// メインメニュー
    /// </summary>
    public MN01700()
    {
      // Builds the grids, buttons and picker and wires their handlers. Every later method reads
      // these controls, so this call must stay first.
      InitializeComponent();

      // The ids "EDIT" and "RELOAD" are the strings OnHostFunctionCalled compares against.
      // Changing one side without the other silently disables the function.
      HostFunctions.Register
     (
       new PageHostFunction("EDIT", "合体競技修正", true),
       new PageHostFunction("RELOAD", "再表示", true, FunctionIconAlignment.Right)
     );

      // Routes both host functions to OnHostFunctionCalled. There is no unsubscribe anywhere in
      // this class.
      HostFunctions.Called += OnHostFunctionCalled;
    }

    /// <summary>
    /// 左テーブル作成
    /// </summary>
    private void DispLeftGrid()
    {

      // 値の有無でDataGridViewに追記・削除
      for (int i = dataGridLeft.Rows.Count - 1; i >= _kyogiList.Count; i--)
      {
        // Rows are reused rather than rebuilt: surplus rows are removed from the end first, so the
        // indexes still to be visited stay valid. Example: 5 existing rows and 3 units remove rows
        // 4 and 3, then rows 0 to 2 are overwritten in place.
        dataGridLeft.Rows.RemoveAt(i);
      }

      int pos = 0;

      foreach (SQL_SEL1501Unit x in _kyogiList)
      {
        List<object> values = new List<object>();
        // Writes int 0 into the check column for every row on each refresh, so any reload clears
        // all checks. The int type must match the casts in CheckDataGridLeft and the
        // Convert.ToInt32 reads elsewhere.
        values.Add(0);
        values.Add(x.KYOGIMEI);
        values.Add(x.KUMISUU);
        values.Add(x.COUNT);
        values.Add(GetStatusString(x));
        // The order of values must follow the column order colLChk, colLKyogimei, colLKumisu,
        // colLNinzu, colLStatus, colLData set in InitializeComponent, because SetValues and
        // Rows.Add fill cells by position.
        values.Add(x);

        // Rows that already exist are updated with SetValues, and only positions beyond the
        // current row count are appended. This keeps the existing row objects and their styles.
        if (pos < dataGridLeft.Rows.Count)
        {
          // 更新
          dataGridLeft.Rows[pos].SetValues(values.ToArray());
        }
        else
        {
          // 追加
          dataGridLeft.Rows.Add(values.ToArray());
        }

        pos++;

      }

      // Runs after all values are written, because the colouring reads each row's unit from
      // colLData and needs the new units.
      SetColorDataGridLeft();
    }
    /// <summary>
    /// 右テーブル作成
    /// </summary>
    private void DispRightTopGrid()
    {

      // 値の有無でDataGridViewに追記・削除
      for (int i = dataGridRightTop.Rows.Count - 1; i >= _combineKyogiList.Count; i--)
      {
        // Same shrink-then-overwrite pattern as the left grid, sized to _combineKyogiList.
        // Combined events get only name and status, not heat or entrant counts.
        dataGridRightTop.Rows.RemoveAt(i);
      }

      int pos = 0;

      foreach (SQL_SEL1501Unit x in _combineKyogiList)
      {
        List<object> values = new List<object>();
        values.Add(x.KYOGIMEI);
        values.Add(GetStatusString(x));
        // The unit object stored here is the same instance used as the dictionary key in
        // _combineUtiwakeKyogiList, which dataGridRight_SelectionChanged relies on for its lookup.
        values.Add(x);

        if (pos < dataGridRightTop.Rows.Count)
        {
          // 更新
          dataGridRightTop.Rows[pos].SetValues(values.ToArray());
        }
        else
        {
          // 追加
          dataGridRightTop.Rows.Add(values.ToArray());
        }

        pos++;

      }

    }

    /// <summary>
    /// 右テーブル作成
    /// </summary>
    private void DispRightBottomGrid(List<SQL_SEL1501Unit> list)
    {

      // 値の有無でDataGridViewに追記・削除
      for (int i = dataGridRightBottom.Rows.Count - 1; i >= list.Count; i--)
      {
        // Same reuse pattern for the lower grid, driven by the list passed in rather than a field.
        // An empty list removes every row.
        dataGridRightBottom.Rows.RemoveAt(i);
      }
      int pos = 0;
      foreach (SQL_SEL1501Unit x in list)
      {
        List<object> values = new List<object>();
        values.Add(x.KYOGIMEI);
        values.Add(x.KUMISUU);
        values.Add(x);

        if (pos < dataGridRightBottom.Rows.Count)
        {
          // 更新
          dataGridRightBottom.Rows[pos].SetValues(values.ToArray());
        }
        else
        {
          // 追加
          dataGridRightBottom.Rows.Add(values.ToArray());
        }
        pos++;
      }
    }
    /// <summary>
    /// 再表示
    /// </summary>
    private void Reload()
    {
      // 時間割取得
      GetTimeTable();
      // 左テーブル作成
      DispLeftGrid();
      // 右テーブル作成
      DispRightTopGrid();
      // GetTimeTable must run before both grid builds, because they only render the lists it
      // fills. After the upper grid is rebuilt, the selection handler is called directly to
      // rebuild the lower grid for the current row, since reusing rows does not necessarily raise
      // SelectionChanged.
      if (dataGridRightTop.Rows.Count > 0)
      {
        // 右テーブルSelectionChangedの処理を呼び出す
        dataGridRight_SelectionChanged(this, new EventArgs());
      }
      else
      {
        // With no combined events on the chosen date, the lower grid is emptied directly, because
        // the selection handler would return early and leave stale rows.
        dataGridRightBottom.Rows.Clear();
      }
    }

    /// <summary>
    /// 合体ボタンをクリックされた時の処理
    /// </summary>
    /// <param name="sender">イベント発生オブジェクト</param>
    /// <param name="e">イベント引数</param>
    private void OnClickButtonUnion(object sender, EventArgs e)
    {
      // Every failure in the combine flow, including exceptions rethrown by ExecuteCombine, ends
      // in this catch and is only logged. The user sees no message for it.
      try
      {
        // チェック行のリスト
        List<SQL_SEL1501Unit> checkList = new List<SQL_SEL1501Unit>();
        // チェック選択されている行のリストを作成
        foreach (DataGridViewRow dr in dataGridLeft.Rows)
        {
          // Convert.ToInt32 turns the stored int into 0 or 1, and a null cell becomes 0. Only rows
          // holding exactly 1 count as checked.
          if (Convert.ToInt32((dr.Cells[0] as DataGridViewCheckBoxCell).Value) == 1)
          {
            checkList.Add(dr.Cells["colLData"].Value as SQL_SEL1501Unit);
          }
        }
        // 0件の場合は修正不可のメッセージを表示
        if (checkList.Count == 0)
        {
          // Nothing checked: a message is shown and nothing is written.
          CommonMessage.ShowMessageNonCheckedEvents();
          return;
        }

        // 1件で単組の場合は修正不可のメッセージを表示
        if (checkList.Count == 1 && checkList[0].KUMISUU == 1)
        {
          // A single checked event is accepted only when it has more than one heat, in which case
          // its heats are merged. One event with one heat has nothing to combine.
          CommonMessage.ShowMessageOneCheckedEvents();
          return;
        }


        // 競技情報を取得条件の取得
        SQL_SEL1501Parameters parameters = new SQL_SEL1501Parameters();
        parameters.TAIKAINO = _taikaino;
        parameters.HIDUKE = dateTimePicker.Value.ToString("yyyyMMdd");
        // Re-queries the day's events rather than trusting the grid snapshot, so the checks below
        // see other clients' changes made since the last reload.
        List<SQL_SEL1501Unit> allEventList = new List<SQL_SEL1501Unit>(CombineEvents.ExecuteSQL_SEL1501(parameters));

        // 日程規定にあうレコードを抽出する
        List<SQL_SEL1501Unit> checkedEventsList = allEventList.FindAll(delegate(SQL_SEL1501Unit n)
                                                                          {
                                                                            return checkList.Exists(delegate(SQL_SEL1501Unit c)
                                                                                                      {
                                                                                                        // An event row is identified by the triple KYOGINO,
                                                                                                        // SUBNO and ROUNDNO, so only fresh rows matching a
                                                                                                        // checked unit on all three are kept.
                                                                                                        return c.KYOGINO == n.KYOGINO
                                                                                                            && c.SUBNO == n.SUBNO
                                                                                                            && c.ROUNDNO == n.ROUNDNO;
                                                                                                      }
                                                                                                    );
                                                                          }
                                                                      );


        // If none of the checked events is found in the fresh query, for example because they were
        // changed elsewhere, the click ends silently.
        if (checkedEventsList.Count == 0)
        {
          return;
        }

        // 組分け状況=完了、内容不一致のチェック
        if (checkedEventsList.Exists( delegate(SQL_SEL1501Unit n)
                                      {
                                        // Combining is refused if any checked event has a HOST set
                                        // at event level or a grouping state other than
                                        // CompletedAll in the fresh data.
                                        return !String.IsNullOrEmpty(n.HOST) ||
                                               !(n.KUMIWAKEFLG == GenericCodeMap.GroupOf("GroupingState")["CompletedAll"].Code);
                                      }
                                    )
           )
        {
          // メッセージ「すべて組分け完了していないか更新中の種目が存在します。」を表示
          CommonMessage.ShowMessageNotCompletedAllOrNowModifing();
          return;
        }

        // Heat-level check per checked event: a non-empty HOST, HOST_LAP or HOST2_LAP on any heat
        // means it is being edited, and the whole combine is cancelled.
        foreach (SQL_SEL1501Unit unit in checkList)
        {
          // 組数分を繰り返す
          List<SQL_SEL150bUnit> statusList = new List<SQL_SEL150bUnit>(CombineDataAccess.GetStatus(unit));
          // 更新中の組が存在する場合
          if (statusList.Exists(delegate(SQL_SEL150bUnit n)
                                {
                                  return !String.IsNullOrEmpty(n.HOST)
                                    || !String.IsNullOrEmpty(n.HOST_LAP)
                                    || !String.IsNullOrEmpty(n.HOST2_LAP);
                                }
                                )
                              )
          {
            // メッセージ「すべて組分け完了していないか更新中の種目が存在します。」を表示
            CommonMessage.ShowMessageNowModifing();
            return;
          }

        }

        // コンボ種目のソート
        checkList.Sort(CompareKyogi);
        // レーン数が上限以下かチェック
        if (IsLaneCheck(checkList[0].SYUMOKUKUBUN) &&  IsLaneExceedLimit(checkList))
        {
          CommonMessage.ShowMessageLaneExceedLimit();
          return;
        }

        // For the event type mapped as JumpOfHeight, heats whose shared jump-off attempts differ
        // cannot be merged, so IsDifferentAttemptResult can veto the combine.
        if (checkList[0].SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("JumpOfHeight")).Code)
        {
          // 高さ跳びで試技結果が異なれば中止
          if(IsDifferentAttemptResult(checkList))
          {
            CommonMessage.ShowMessageDifferentAttemptResultValue();
            return;
          }
        }

        bool hasTaikousenn = false;
        int taikoTaikaiNo = -1;
        int taikoTaikousenNo = -1;

        // Only when one event's own heats are merged and the type is one of the three field types
        // does the team-match lookup run. Only the first row of that query is used, because of the
        // break.
        if (checkList.Count == 1 && 1 < checkList[0].KUMISUU)
        {
          if (checkList[0].SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("JumpOfHeight")).Code ||
              checkList[0].SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("JumpOfLength")).Code ||
              checkList[0].SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("Throwing")).Code)
          {
            SQL_SEL1511 query = CombineDataAccess.GetTaikousenzSyukeiInfo(checkList[0].TAIKAINO, checkList[0].KYOGINO);

            foreach (SQL_SEL1511Unit info in query)
            {
              hasTaikousenn = true;
              taikoTaikaiNo = info.TAIKAINO; // 対抗戦の大会番号
              taikoTaikousenNo = info.TAIKOSENNO; // 対抗戦番号
              break;
            }

            if (hasTaikousenn)
            {
              // A modal dialog is shown and disposed. Its result is not read, so the combine
              // continues whatever the user presses.
              CombinConfirmMessageBox dialog = new CombinConfirmMessageBox();
              dialog.ShowDialog();
              dialog.Dispose();
            }
          }
        }

        List<int> newKyogiNoList = new List<int>();
        // ExecuteCombine adds the new event number to the list only after the dialog returns OK,
        // so an empty list means the user cancelled.
        ExecuteCombine(checkList, ref newKyogiNoList);

        if (hasTaikousenn)
        {
          if (0 < newKyogiNoList.Count)
          {
            // 対抗戦情報テーブルのupdate処理
            CombineDataAccess.InsertTblTaikouKyogi(taikoTaikaiNo, taikoTaikousenNo, newKyogiNoList[0]);
          }
        }

        // 再表示
        Reload();

        // Asks for the scheduling index to be regenerated after the data change. Because Reload
        // comes first, a failure in Reload skips this request.
        ExtraImageRecorder.RequestToCreateMHtmlIndex(RequestType.SchedulingDocument);
      }
      catch (Exception exception)
      {
        // Logged only, so a failure partway through leaves the grids as they were before Reload.
        LogSender.SendTraceLog(TraceType.Error, exception);
      }
    }

    /// <summary>
    /// 解除ボタンをクリックされた時の処理
    /// </summary>
    /// <param name="sender">イベント発生オブジェクト</param>
    /// <param name="e">イベント引数</param>
    private void OnClickButtonRelease(object sender, EventArgs e)
    {
      try
      {
        // 合体すみ競技で選択されているものがない場合は処理なし
        if (dataGridRightTop.Rows.Count == 0)
        {
          return;
        }
        // 合体すみ競技で選択されているものがない場合は処理なし
        if (dataGridRightTop.CurrentRow == null)
        {
          return;
        }

        // 解除ボタンを押された合体済みの情報
        SQL_SEL1501Unit releaseTargetEvent
          = dataGridRightTop.CurrentRow.Cells["colRTData"].Value as SQL_SEL1501Unit;
        
        // 競技情報を取得条件の取得
        SQL_SEL1501Parameters parameters = new SQL_SEL1501Parameters();
        parameters.TAIKAINO = _taikaino;
        parameters.HIDUKE = dateTimePicker.Value.ToString("yyyyMMdd");
        // Fresh query for the chosen day, so the host checks see the current database state rather
        // than the grid snapshot.
        List<SQL_SEL1501Unit> allEventList
                              = new List<SQL_SEL1501Unit>(CombineEvents.ExecuteSQL_SEL1501(parameters));

        // 日程規定にあうレコードを抽出する
        List<SQL_SEL1501Unit> checkedEventsList = allEventList.FindAll
          (delegate(SQL_SEL1501Unit n)
            {
              // Keeps only rows matching the release target on KYOGINO, SUBNO and ROUNDNO. No
              // match ends the click without a message.
              return releaseTargetEvent.KYOGINO == n.KYOGINO
                  && releaseTargetEvent.SUBNO == n.SUBNO
                  && releaseTargetEvent.ROUNDNO == n.ROUNDNO;
            }
          );

        if (checkedEventsList.Count == 0)
        {
          return;
        }

        // ホストチェック
        foreach (SQL_SEL1501Unit selecetdUnit in checkedEventsList)
        {
          // A HOST on the combined event itself blocks the release with the "now modifying"
          // message.
          if (!String.IsNullOrEmpty(selecetdUnit.HOST))
          {
            // メッセージ「すべて組分け完了していないか更新中の種目が存在します。」を表示
            CommonMessage.ShowMessageNowModifing();
            return;
          }
        }

        // 更新中チェック
        foreach (SQL_SEL1501Unit unit in checkedEventsList)
        {
          // 組数分を繰り返す
          List<SQL_SEL150bUnit> statusList = new List<SQL_SEL150bUnit>(CombineDataAccess.GetStatus(unit));
          // 更新中の組が存在する場合
          if (statusList.Exists(delegate(SQL_SEL150bUnit n)
                                 {
                                   return !String.IsNullOrEmpty(n.HOST)
                                     || !String.IsNullOrEmpty(n.HOST_LAP)
                                     || !String.IsNullOrEmpty(n.HOST2_LAP);
                                 }
                               )
          )
          {
            // メッセージ「すべて組分け完了していないか更新中の種目が存在します。」を表示
            CommonMessage.ShowMessageNowModifing();
            return;
          }

        }

        // 競技内訳リスト
        List<SQL_SEL1501Unit> utiwakeList = new List<SQL_SEL1501Unit>();

        // The source list comes from the lower grid, which dataGridRight_SelectionChanged filled
        // for the same current row. If the two grids fell out of step, the wrong sources would be
        // restored.
        foreach (DataGridViewRow dr in dataGridRightBottom.Rows)
        {
          utiwakeList.Add((dr.Cells["colRBData"].Value as SQL_SEL1501Unit));
        }

        // All database work for release happens inside ExecuteRelease's transaction. The grid
        // reload and index request follow only if it returns without throwing.
        ExecuteRelease(releaseTargetEvent, utiwakeList);

        // 再表示
        Reload();

        // Same index regeneration request as after a combine.
        ExtraImageRecorder.RequestToCreateMHtmlIndex(RequestType.SchedulingDocument);
      }
      catch (Exception exception)
      {
        LogSender.SendTraceLog(TraceType.Error, exception);
      }
    }

    /// <summary>
    /// OnHostFunctionの追加処理
    /// </summary>
    private void OnClickEditButton()
    {
      try
      {
        // 合体すみ競技で選択されているものがない場合は処理なし
        if (dataGridRightTop.Rows.Count == 0)
        {
          return;
        }
        // 合体すみ競技で選択されているものがない場合は処理なし
        if (dataGridRightTop.CurrentRow == null)
        {
          return;
        }

        // 修正ボタンを押された合体済みの情報
        SQL_SEL1501Unit editTargetEvent
          = dataGridRightTop.CurrentRow.Cells["colRTData"].Value as SQL_SEL1501Unit;

        // ExecuteEdit opens the dialog in edit mode and writes only when the user confirms. Reload
        // runs afterwards either way.
        ExecuteEdit(editTargetEvent);

        // 再表示
        Reload();
      }
      catch (Exception exception)
      {
        LogSender.SendTraceLog(TraceType.Error, exception);
      }
    }

    #region Event Source Method
    /// <summary>
    /// DataGridViewSelectionを変更した場合に呼ばれる処理
    /// </summary>
    /// <param name="sender">イベント発生オブジェクト</param>
    /// <param name="e">イベント引数</param>
    private void dataGridRight_SelectionChanged(object sender, EventArgs e)
    {
      try
      {
        // 合体済み競技で選択されているものがない場合は処理なし
        if (dataGridRightTop.Rows.Count == 0)
        {
          return;
        }

        // 合体済み競技で選択されているものがない場合は処理なし
        if (dataGridRightTop.CurrentRow == null)
        {
          return;
        }

        // CurrentRowは選択されている行
        SQL_SEL1501Unit targetUnit = dataGridRightTop["colRTData", dataGridRightTop.CurrentRow.Index].Value as SQL_SEL1501Unit;

        // 対象リストを基に右テーブルを作る
        DispRightBottomGrid(_combineUtiwakeKyogiList[targetUnit]);
      }
      catch (Exception exception)
      {
        LogSender.SendTraceLog(TraceType.Error, exception);
      }
    }

    /// <summary>
    /// 左DataGridViewでダブルクリックした場合のイベント処理
    /// </summary>
    /// <param name="sender">イベント発生オブジェクト</param>
    /// <param name="e">イベント引数</param>
    private void dataGridLight_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
      try
      {
        // ヘッダー行の場合は処理なし
        if (e.RowIndex < 0)
        {
          // A RowIndex of -1 is the column header. A double-click anywhere else in a row toggles
          // its check, whichever column was hit.
          return;
        }

        // 左DataGridViewをダブルクリックした場合のCheckBoxオンの処理
        CheckDataGridLeft(e);
      }
      catch (Exception exception)
      {
        LogSender.SendTraceLog(TraceType.Error, exception);
      }
    }

    /// <summary>
    /// 左DataGridViewの有効セルをクリックした場合のイベント処理
    /// </summary>
    /// <param name="sender">イベント発生オブジェクト</param>
    /// <param name="e">イベント引数</param>
    private void dataGridLeft_CellClick(object sender, DataGridViewCellEventArgs e)
    {
      try
      {
        // ヘッダー行かチェック以外のセルの場合は処理なし
        if (e.RowIndex < 0 || e.ColumnIndex != 0)
        {
          // A single click toggles only when it lands on the check column (index 0) of a data row.
          return;
        }

        // 左DataGridViewをチェックしたした場合のCheckBoxオンの処理
        CheckDataGridLeft(e);
      }
      catch (Exception exception)
      {
        LogSender.SendTraceLog(TraceType.Error, exception);
      }
    }

    /// <summary>
    /// 左DataGridViewのチェック列を描く (Mono のチェックボックスセルは bool の値しか描かないが、チェックは int 0/1)
    /// </summary>
    private void dataGridLeft_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
    {
      // Custom drawing applies to data cells of the check column only. Other cells and the header
      // fall through to default painting.
      if (e.RowIndex < 0 || e.ColumnIndex != 0)
      {
        return;
      }
      // The box is centred by assuming a 13-pixel glyph. Example: a 30 by 21 cell places it at
      // offsets (30 - 13) / 2 = 8 and (21 - 13) / 2 = 4.
      e.PaintBackground(e.ClipBounds, true);
      CheckBoxRenderer.DrawCheckBox(e.Graphics,
                                    new Point(e.CellBounds.X + (e.CellBounds.Width - 13) / 2, e.CellBounds.Y + (e.CellBounds.Height - 13) / 2),
                                    Convert.ToInt32(e.Value) == 1 ? System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal : System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal);
      // Marking the event handled stops the grid from painting the cell again over the drawn box.
      e.Handled = true;
    }

    /// <summary>
    /// DateTimePickerの値が変更された時の処理
    /// </summary>
    /// <param name="sender">イベント発生オブジェクト</param>
    /// <param name="e">イベント引数</param>
    private void dateTimePicker_ValueChanged(object sender, EventArgs e)
    {
      try
      {
        // 再表示
        Reload();
      }
      catch (Exception exception)
      {
        LogSender.SendTraceLog(TraceType.Error, exception);
      }
    }
    #endregion

    #region Private Method
    /// <summary>
    /// チェックを全て外す
    /// </summary>
    private void ResetCheckedDataGridLeft()
    {
      // Writes int 0, matching the int convention that CheckDataGridLeft casts and that the
      // painting handler reads.
      foreach (DataGridViewRow dr in dataGridLeft.Rows)
      {
        // dr.Cells[0]はチェックボックス
        dr.Cells[0].Value = 0;
      }
    }

    /// <summary>
    /// 文字色を黒に統一
    /// </summary>
    private void ResetColorDataGridLeft()
    {
      foreach (DataGridViewRow dr in dataGridLeft.Rows)
      {
        // Color.Empty makes the row inherit the grid's default fore colour again instead of a
        // fixed black.
        dr.DefaultCellStyle.ForeColor = Color.Empty;
      }
    }

    /// <summary>
    /// 左データグリッドの色を設定
    /// </summary>
    private void SetColorDataGridLeft()
    {
      foreach (DataGridViewRow dr in dataGridLeft.Rows)
      {
        // Every row must hold a unit in colLData, since the grouping flag is read from it without
        // a null check.
        SQL_SEL1501Unit unit = dr.Cells["colLData"].Value as SQL_SEL1501Unit;

        // Rows whose grouping is not CompletedAll are greyed out. CheckDataGridLeft refuses to
        // check exactly these rows, so grey marks rows that cannot be chosen. Each row gets its own
        // style: under Mono the rows made from the row template share one.
        dr.DefaultCellStyle = new DataGridViewCellStyle(dr.DefaultCellStyle);
        dr.DefaultCellStyle.ForeColor
          = unit.KUMIWAKEFLG != GenericCodeMap.GroupOf("GroupingState")["CompletedAll"].Code
        ? SystemColors.GrayText : Color.Empty;
      }
      // Mono repaints a row on a change of its values, not of its style.
      dataGridLeft.Invalidate();
    }
    /// <summary>
    /// 左データグリッドビューのチェック操作
    /// </summary>
    /// <param name="e">イベント引数</param>
    private void CheckDataGridLeft(DataGridViewCellEventArgs e)
    {
      // A row whose grouping is not CompletedAll, or whose event has a HOST, is ignored. This is
      // checked before toggling, so such a row can neither be checked nor unchecked here.
      SQL_SEL1501Unit kyogiUnit = dataGridLeft["colLData", e.RowIndex].Value as SQL_SEL1501Unit;
      // 組分完了でないときは処理しない
      if (kyogiUnit.KUMIWAKEFLG != GenericCodeMap.GroupOf("GroupingState")["CompletedAll"].Code)
      {
        return;
      }
      // ホスト情報がついているときは処理しない
      if (!String.IsNullOrEmpty(kyogiUnit.HOST))
      {
        return;
      }

      // 選択済みのデータを取得

      List<SQL_SEL1501Unit> checkList = new List<SQL_SEL1501Unit>();

      foreach (DataGridViewRow tmpRow in dataGridLeft.Rows)
      {
        // Collects the currently checked units, including the clicked row if it is already
        // checked, so unchecking a row passes the type test against itself.
        if (Convert.ToInt32((tmpRow.Cells[0] as DataGridViewCheckBoxCell).Value) != 1)
        {
          continue;
        }
        checkList.Add(tmpRow.Cells["colLData"].Value as SQL_SEL1501Unit);
      }

      // 選択済みの種目と種目区分が違う場合はメッセージを出して処理しない
      foreach (SQL_SEL1501Unit x in checkList)
      {
        // All checked rows must share SYUMOKUKUBUN with the clicked row. Example: with a track
        // event checked, clicking a jump event shows the "different item" message and leaves the
        // jump unchecked.
        if (kyogiUnit.SYUMOKUKUBUN != x.SYUMOKUKUBUN)
        {

          CommonMessage.ShowMessageDifferentItemSelected();
          return;
        }
      }

      DataGridViewCell cell = dataGridLeft[0, e.RowIndex];
      // Flips between int 0 and int 1. The direct (int) cast requires the cell to hold an int,
      // which DispLeftGrid guarantees by writing 0 on every refresh.
      cell.Value = ((int)dataGridLeft[0, e.RowIndex].Value == 0) ? 1 : 0;
    }
    /// <summary>
    /// 時間割の取得処理
    /// </summary>
    private void GetTimeTable()
    {
      // Only the two list fields are cleared here. The grids are rebuilt from them afterwards by
      // DispLeftGrid and DispRightTopGrid.
      _kyogiList.Clear();
      _combineKyogiList.Clear();

      SQL_SEL1501Parameters parameters = new SQL_SEL1501Parameters();
      parameters.TAIKAINO = _taikaino;
      parameters.HIDUKE = dateTimePicker.Value.ToString("yyyyMMdd");
      // One query fetches all events of the competition on the picker's date. Every grid on the
      // page derives from this result.
      SQL_SEL1501 query = CombineEvents.ExecuteSQL_SEL1501(parameters);
      // 合体競技の元データリスト
      List<SQL_SEL1501Unit> combienMotoList = new List<SQL_SEL1501Unit>();
      // 合体競技の元データの取得
      foreach (SQL_SEL1501Unit unit in query)
      {
        // 対象が単組以外の場合はコンボで指定不可
        if ((unit.SUBNO == 0 && unit.ROUNDNO == GenericCodeMap.GroupOf("RoundCode")["Final"].Code) && !CanNotCombine(unit.SYUMOKUKUBUN))
        {
          // GATTAIFLG splits the rows: 0 is a free source (left grid), 1 is an event already used
          // in a combination, and 2 is a combined event. ExecuteCombine writes 1 and 2, and
          // ExecuteRelease writes 0 back.
          if (unit.GATTAIFLG == 0)
          {
            // 合体元リストに格納
            _kyogiList.Add(unit);
          }
          else if (unit.GATTAIFLG == 1)
          {
            // 合体競技リストに格納
            combienMotoList.Add(unit);
          }
          else if (unit.GATTAIFLG == 2)
          {
            _combineKyogiList.Add(unit);
          }
        }
      }

      // 合体済みの数分
      foreach (SQL_SEL1501Unit kyogiUnit in _combineKyogiList)
      {
        // 合体競技リストの作成
        SQL_SEL1504 query1 = CombineDataAccess.GetCombineEventItems(kyogiUnit);
        // 合体内訳競技リスト
        List<SQL_SEL1501Unit> utiwakeList = new List<SQL_SEL1501Unit>();
        // query1より競技アイテムを取得
        foreach (SQL_SEL1504Unit subUnit in query1)
        {
          // Matches on all three key parts, so an item whose source is not among that day's
          // GATTAIFLG 1 rows yields null and is skipped below.
          SQL_SEL1501Unit retUnit = combienMotoList.Find(delegate(SQL_SEL1501Unit n)
                                                           {
                                                             return
                                                              n.KYOGINO == subUnit.KYOGINO &&
                                                              n.SUBNO == subUnit.SUBNO &&
                                                              n.ROUNDNO == subUnit.ROUNDNO;
                                                           }
             );
          // TBL_GATTAI holds one row per source heat, so a source event with several heats is listed once.
          if (retUnit == null || utiwakeList.Contains(retUnit))
          {
            continue;
          }
          // 内訳リストリスト
          utiwakeList.Add(retUnit);
        }
        // 切り出した内訳リストを辞書に格納
        _combineUtiwakeKyogiList.Add(kyogiUnit, utiwakeList);

      }
    }
    /// <summary>
    /// データグリットビューのステータス列に表示する文字列の取得
    /// </summary>
    /// <param name="unit">競技情報ユニット</param>
    /// <returns>ステータス列に表示する文字列</returns>
    private string GetStatusString(SQL_SEL1501Unit unit)
    {
      // Status precedence: an event-level HOST means "組分中". Otherwise heat rows are checked in
      // this order: busy in roll call, busy in result entry, any result state beyond Incomplete,
      // then roll call progress, and finally the grouping flag.
      if (!String.IsNullOrEmpty(unit.HOST))
      {
        return "組分中";
      }

      // One status query runs per displayed row, so every refresh costs a database round trip for
      // each event in both upper grids.
      List<SQL_SEL150bUnit> statusList = new List<SQL_SEL150bUnit>(CombineDataAccess.GetStatus(unit));

      // ロールコール中
      // 入力中の判定
      if (statusList.Exists(delegate(SQL_SEL150bUnit n)
                             {
                               // A heat counts as busy in roll call only when its HOST is set and
                               // its function code is the one mapped as RollCall.
                               return !String.IsNullOrEmpty(n.HOST) && n.KINOUFLG == GenericCodeMap.GroupOf("FunctionUseCode")["RollCall"].Code;
                             }
                           )
       )
      {
        return "RC入力中";
      }

      // 入力中の判定
      if (statusList.Exists(delegate(SQL_SEL150bUnit n)
                             {
                               // The same test with the ResultRegistration function code. This is
                               // reached only if no heat is busy in roll call.
                               return !String.IsNullOrEmpty(n.HOST) && n.KINOUFLG == GenericCodeMap.GroupOf("FunctionUseCode")["ResultRegistration"].Code;
                             }
                           )
       )
      {
        return "入力中";
      }

      // Once any heat has left Incomplete, the result is "確定" only when every heat is Completed,
      // otherwise "審議中". Example: 3 heats with 2 Completed and 1 Incomplete give "審議中".
      if (statusList.Exists(delegate(SQL_SEL150bUnit n)
                            {
                              return !(n.KYOGIFLG == GenericCodeMap.GroupOf("EventState")["Incomplete"].Code);
                            }
                           )
      )
      {
        // 全て確定している場合は ”確定” を返す
        List<SQL_SEL150bUnit> comArry
          = statusList.FindAll(delegate(SQL_SEL150bUnit n)
                               {
                                 return (n.KYOGIFLG ==
                                         GenericCodeMap.GroupOf("EventState")[
                                           "Completed"].Code);
                               }
                              );
        if (comArry != null &&
            comArry.Count == statusList.Count)
        {
          return "確定";
        }

        return "審議中";
      }

      // If roll call has started on some heat, "RC済" is returned only when all heats are roll-call
      // Completed. A partial roll call falls through to the grouping test.
      if (statusList.Exists(delegate(SQL_SEL150bUnit n)
                              { return !(n.ROLLCALLFLG == GenericCodeMap.GroupOf("RollCallState")["None"].Code); }
                           )
       )
      {

        List<SQL_SEL150bUnit> comArry
          = statusList.FindAll(delegate(SQL_SEL150bUnit n)
                               {
                                 return (n.ROLLCALLFLG == GenericCodeMap.GroupOf("RollCallState")["Completed"].Code);
                               }
                              );
        if (comArry != null &&
            comArry.Count == statusList.Count)
        {
          return "RC済";
        }
      }

      // 組分完了している場合は該当文字列なし
      if (unit.KUMIWAKEFLG == GenericCodeMap.GroupOf("GroupingState")["CompletedAll"].Code)
      {
        // A fully grouped event with no activity shows an empty status, and anything else shows
        // "未組分".
        return String.Empty;
      }

      return "未組分";
    }

    /// <summary>
    /// 大会情報を取得
    /// </summary>
    private void GetCompetitionInformation()
    {
      try
      {
        // CompetitionState.Nonよりもactiveな状態である
        if (CompetitionBundler.Current.IsValid)
        {
          // The competition number read here is used as TAIKAINO in every query on the page until
          // the page closes.
          _taikaino = CompetitionBundler.Current.Number;
          // DateTimePicker.MaxDateは、MinDateより後の値
          // DateTimePicker.MinDateは、MaxDateより前の値
          // 初期化を行うと例外が発生
          dateTimePicker.MinDate = DateTimePicker.MinimumDateTime;
          dateTimePicker.MaxDate = DateTimePicker.MaximumDateTime;

          // 期間を大きい側へ拡張
          dateTimePicker.MaxDate = CompetitionBundler.Current.EndPeriod;
          // 期間を小さい側へ拡張
          dateTimePicker.MinDate = CompetitionBundler.Current.StartPeriod;

          // 本日が開催期間内の場合
          DateTime today = DateTime.Today;
          // Today is chosen when it lies inside the competition period. Otherwise the first day is
          // chosen, so the picker always starts within range.
          if (today >= dateTimePicker.MinDate && today <= dateTimePicker.MaxDate)
          {
            dateTimePicker.Value = today;
          }
          // 範囲外の場合
          else
          {
            // 最初の日付にする
            dateTimePicker.Value = CompetitionBundler.Current.StartPeriod;
          }
        }
        else
        {
          // 不正状態の場合
          CommonMessage.ShowMessageCompetitionStateIllegal();
          // With no valid competition the page shows a message and navigates back. The lists stay
          // allocated, and _taikaino keeps its previous value.
          PrimaryGears.BackToPrevious();
          return;
        }
      }
      catch (Exception exception)
      {
        // 不正状態の場合
        CommonMessage.ShowMessageCompetitionStateIllegal();
        // Any exception while reading the competition or setting the picker limits is treated like
        // an invalid competition state: the message is shown and the page navigates back.
        PrimaryGears.BackToPrevious();
        LogSender.SendTraceLog(TraceType.Error, exception);
      }
    }
    /// <summary>
    /// 合体できない競技の判定
    /// </summary>
    /// <returns>true:不可、false:可能</returns>
    private bool CanNotCombine(int syumokukubun)
    {
      // Event types mapped as Mixed, RoadRace, WalkingRace and LongRelayRace return true, and
      // GetTimeTable excludes them from both grids.
      if (syumokukubun == ((GenericCodeValue)AthleticEventMap.GetValue("Mixed")).Code ||
         syumokukubun == ((GenericCodeValue)AthleticEventMap.GetValue("RoadRace")).Code ||
         syumokukubun == ((GenericCodeValue)AthleticEventMap.GetValue("WalkingRace")).Code ||
         syumokukubun == ((GenericCodeValue)AthleticEventMap.GetValue("LongRelayRace")).Code)
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// レーン数チェックすべき競技なのかを判定する
    /// </summary>
    /// <param name="syumokukubun">種目区分</param>
    /// <returns>
    /// true :レーン数チェックする
    /// false:レーン数チェックしない
    /// </returns>
    private bool IsLaneCheck(int syumokukubun)
    {
      // Only the types mapped as TrackInWindy, TrackInWindless and Relay are subject to the lane
      // limit check.
      if (
          syumokukubun == ((GenericCodeValue)AthleticEventMap.GetValue("TrackInWindy")).Code ||
          syumokukubun == ((GenericCodeValue)AthleticEventMap.GetValue("TrackInWindless")).Code ||
          syumokukubun == ((GenericCodeValue)AthleticEventMap.GetValue("Relay")).Code
      )
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// ステータス列に表示する文字列の取得
    /// </summary>
    /// <param name="kumiwakeFlg">組分フラグ</param>
    /// <param name="host">HOST</param>
    /// <returns>ステータス表示文字列</returns>
    private string GetStatusString(int kumiwakeFlg, string host)
    {
      // 入力中
      if (!String.IsNullOrEmpty(host))
      {
        // A non-empty host means "入力中", and a grouping flag equal to the Advance code means "未組分".
        // Any other value is turned into a title through the GroupingState code map.
        return "入力中";
      }
      // 仮組分で未組分
      if (GenericCodeMap.GroupOf("GroupingState")["Advance"].Code == kumiwakeFlg)
      {
        return "未組分";
      }
      return GenericCodeMap.GroupOf("GroupingState")["kumiwakeFlg"].Title;
    }

    /// <summary>
    /// レーンが上限値を超えているかチェックする
    /// </summary>
    /// <param name="checkList">チェックリスト</param>
    /// <returns>
    /// true :上限値を超えている
    /// false:上限値を超えていない
    /// </returns>
    private bool IsLaneExceedLimit(List<SQL_SEL1501Unit> checkList)
    {
      // Adds up the lane count of every checked event and compares the total with
      // MN01700Define.LIMIT_LANE_NUM. Only a strictly greater total fails. Example: events with 8,
      // 8 and 4 lanes give 20.
      int totalLaneNum = 0;

      foreach (SQL_SEL1501Unit unit in checkList)
      {
        totalLaneNum += CombineDataAccess.GetLaneCount(unit);
      }
      if (totalLaneNum > MN01700Define.LIMIT_LANE_NUM)
      {
        return true;
      }
      return false;
    }
    /// <summary>
    /// 高さとびにて試技結果が異なれば中止
    /// </summary>
    /// <param name="checkList">高さとび競技一覧</param>
    /// <returns>
    /// true:異なる
    /// false:同一</returns>
    private bool IsDifferentAttemptResult(List<SQL_SEL1501Unit> checkList)
    {

      // Collects one entry per heat of every checked event, pairing the event and heat with that
      // heat's jump-off information set.
      List<JumpOffDataClass> jumpOffClassList = new List<JumpOffDataClass>();

      // 各高さとびの競技のジャンプオフ情報を取得する
      foreach (SQL_SEL1501Unit unit in checkList)
      {
        SQL_SEL1509 query1 = CombineDataAccess.GetKumiNo(unit);

        foreach (SQL_SEL1509Unit subUnit in query1)
        {
          DataSet jumpOffInfo = CombineDataAccess.GetJumpOffInfo(unit, subUnit.KUMINO).ResultSet;
          jumpOffClassList.Add(new JumpOffDataClass(unit, subUnit, jumpOffInfo));
        }
      }

      // 集計対象のEXTEND1リスト
      List<int> totalingExtend1List = new List<int>();
      // 集計対象のEXTEND1
      int totalingExtend1;
      // 比較先のEXTEND1
      int mojigetuExtend1;
      // ジャンプオフ試技結果(元)
      DataSet motoItiran;
      // ジャンプオフ試技結果(比較先)
      DataSet hikakuItiran;

      // jumpOffClass.DataSetはジャンプオフ情報
      foreach (JumpOffDataClass jumpOffClass in jumpOffClassList)
      {
        // Each row of a heat's jump-off table carries a jump-off id in EXTEND1. A null or empty
        // value becomes 0 and is skipped.
        foreach (DataRow dr in jumpOffClass.DataSet.Tables[0].Rows)
        {
          // EXTEND1の値の取得
          totalingExtend1 = (dr["EXTEND1"] == DBNull.Value) 
                         || (dr["EXTEND1"].ToString() == String.Empty)
                         ? 0 : Convert.ToInt32(dr["EXTEND1"]);

          if (totalingExtend1 != 0)
          {
            // 格納済か検証 
            if (!totalingExtend1List.Exists(delegate(int n) { return n == totalingExtend1; }))
            {
              foreach (JumpOffDataClass hikakuClass in jumpOffClassList)
              {
                // JumpOffDataClass does not override Equals, so this is a reference check that
                // only skips the heat being compared with itself.
                if (jumpOffClass.Equals(hikakuClass))
                {
                  continue;
                }
                foreach (DataRow dr2 in hikakuClass.DataSet.Tables[0].Rows)
                {
                  mojigetuExtend1 = (dr2["EXTEND1"] == DBNull.Value)
                                 || (dr2["EXTEND1"].ToString() == String.Empty)
                                 ? 0
                                 : Convert.ToInt32(dr2["EXTEND1"]);

                  // When another heat also holds this jump-off id, the attempts of that id are
                  // fetched from both heats. A null set, an empty set, differing counts or a
                  // differing KIROKU at the same position returns true. Example: 1.80, 1.85
                  // against 1.80, 1.83 differs at index 1.
                  if (totalingExtend1 == mojigetuExtend1)
                  {
                    // ジャンプオフ試技結果の取得
                    // 元
                    motoItiran = GetJumpOff(jumpOffClass, totalingExtend1);

                    // 比較先
                    hikakuItiran = GetJumpOff(hikakuClass, totalingExtend1);

                    if (motoItiran == null || hikakuItiran == null)
                    {
                      return true;
                    }
                    if (motoItiran.Tables[0].Rows.Count == 0 || hikakuItiran.Tables[0].Rows.Count == 0)
                    {
                      return true;
                    }
                    if (motoItiran.Tables[0].Rows.Count != hikakuItiran.Tables[0].Rows.Count)
                    {
                      return true;
                    }
                    // 取得件数内に異なる記録が存在するか調べる
                    for (int i = 0, cnt = motoItiran.Tables[0].Rows.Count; i < cnt; i++)
                    {
                      decimal motoKiroku = motoItiran.Tables[0].Rows[i]["KIROKU"] == DBNull.Value
                                         ? 0m : Convert.ToDecimal(motoItiran.Tables[0].Rows[i]["KIROKU"]);
                      decimal hikakuKiroku = hikakuItiran.Tables[0].Rows[i]["KIROKU"] == DBNull.Value
                                           ? 0m : Convert.ToDecimal(hikakuItiran.Tables[0].Rows[i]["KIROKU"]);
                      if (motoKiroku != hikakuKiroku)
                      {
                        return true;
                      }
                    }
                    // Leaves only the loop over the other heat's rows after a successful match.
                    // The search continues with the remaining heats for the same id.
                    break;
                  }
                }
              }
              // 格納
              totalingExtend1List.Add(totalingExtend1);
            }
          }
        }
      }

      // Reached when no shared jump-off id had differing attempts. Ids found in only one heat are
      // never compared.
      return false;
    }

    /// <summary>
    /// ジャンプオフの試技結果の取得
    /// </summary>
    /// <param name="data">対象競技情報</param>
    /// <param name="extend">jumpoffの識別子</param>
    /// <returns>ジャンプオフの試技結果リストの取得</returns>
    private DataSet GetJumpOff(JumpOffDataClass data, int extend)
    {
      // Fetches the attempt rows of one jump-off id for one heat, keyed by the heat's event unit
      // and KUMINO.
      SQL_SEL1510 query1=CombineDataAccess.GetJumpOffData(data.EventUnit, data.KumiUnit.KUMINO, extend);

      return query1.ResultSet;
    }

    /// <summary>
    /// 試技結果(ジャンプオフ除く)が等しいかチェックする汎用メソッド
    /// </summary>
    /// <param name="a">試技結果</param>
    /// <param name="b">試技結果</param>
    /// <returns>
    /// true :等しい
    /// false:等しくない
    /// </returns>
    private bool IsEquals(List<SQL_SEL150aUnit> a, List<SQL_SEL150aUnit> b)
    {
      // The lists are compared position by position on SIGINO, KIROKU and EXTEND2, so two lists
      // holding the same attempts in a different order count as unequal.
      if (a.Count != b.Count)
      {
        return false;
      }
      for (int i = 0; i < a.Count && i < b.Count; i++)
      {
        if (a[i].SIGINO != b[i].SIGINO ||
            a[i].KIROKU != b[i].KIROKU ||
            a[i].EXTEND2 != b[i].EXTEND2)
        {
          return false;
        }
      }
      return true;
    }
    /// <summary>
    /// ジャンプオフの試技結果か判定する
    /// </summary>
    /// <param name="n">試技結果ユニット</param>
    private bool FindJumpOffAttemptValue(SQL_SEL150aUnit n)
    {
      // A non-empty EXTEND2 marks an attempt as part of a jump-off.
      // MakeAttemptResultListJumpOfHeight and ExecuteCombine use the same test.
      return (String.IsNullOrEmpty(n.EXTEND2) == false);
    }

    /// <summary>
    /// 合体内訳先頭レコードの比較
    /// </summary>
    /// <param name="x">先頭データ</param>
    /// <param name="y">先頭データ</param>
    private int CompareKyogi(SQL_SEL1501Unit x, SQL_SEL1501Unit y)
    {
      // 性別番号を優先にしてレコードを並び替える
      int ret = 0;
      // Orders by SEIBETUNO, then PRINTNO_SYUBETU, then PRINTNO_SYUMOKU, returning the first
      // non-zero difference. Example: (1, 2, 5) against (1, 2, 3) returns 2, so the first unit
      // sorts after the second.
      ret = x.SEIBETUNO - y.SEIBETUNO;
      if (ret != 0)
      {
        return ret;
      }
      // 出力番号種別を優先にしてレコードを並び替える
      ret = x.PRINTNO_SYUBETU - y.PRINTNO_SYUBETU;
      if (ret != 0)
      {
        return ret;
      }
      // 出力番号種目を優先にしてレコードを並び替える
      ret = x.PRINTNO_SYUMOKU - y.PRINTNO_SYUMOKU;
      return ret;
    }

    /// <summary>
    /// 判定用のクラス
    /// </summary>
    private class JumpOffDataClass
    {
      /// <summary>
      /// Read-only bundle of an event unit, one of its heats and that heat's jump-off information.
      /// It is filled once in the constructor and read by IsDifferentAttemptResult, GetJumpOff and
      /// MakeAttemptResultListJumpOfHeight.
      /// </summary>
      private SQL_SEL1501Unit eventUnit;

      public SQL_SEL1501Unit EventUnit
      {
        get { return eventUnit; }
      }
      private SQL_SEL1509Unit kumiUnit;

      public SQL_SEL1509Unit KumiUnit
      {
        get { return kumiUnit; }
      }

      private DataSet dataset;

      public DataSet DataSet
      {
        get { return dataset; }
      }

      public JumpOffDataClass(SQL_SEL1501Unit e, SQL_SEL1509Unit k, DataSet d)
      {
        eventUnit = e;
        kumiUnit = k;
        dataset = d;
      }
    }
    #endregion
    #region Method
    /// <summary>
    /// 合体処理を行う
    /// </summary>
    /// <param name="checkList">合体元競技の情報リスト</param>
    /// <param name="refNewKyogiNoList">引数で受け取った参照リスト</param>
    private void ExecuteCombine(List<SQL_SEL1501Unit> checkList, 
                                ref List<int> refNewKyogiNoList)
    {
      try
      {
        // Event name and kana are pre-filled only when every checked unit has the same KYOGINO,
        // which is the case of merging one event's heats. Otherwise the dialog starts with them
        // empty.
        string kyogimei = string.Empty;
        string kyogikana = string.Empty;
        // 同一の競技名が選択されている場合
        if (checkList.TrueForAll(u => u.KYOGINO == checkList[0].KYOGINO))
        {
          kyogimei = checkList[0].KYOGIMEI;
          kyogikana = checkList[0].KYOGIKANA;
        }

        // モーダレスダイアログが表示されている状態なのかを返す
        MN01700AndCM06700Data dialogData
                              = NewCombineEvents(checkList[0].SYUMOKUMEI,
                                                 checkList[0].SYUMOKUKANA,
                                                 checkList[0].SYUMOKUKUBUN,
                                                 kyogimei, kyogikana);
        // OK押下以外は処理なし
        if (dialogData == null)
        {
          // A null result means the dialog was not confirmed. Nothing is written and the caller's
          // number list stays empty.
          return;
        }
        // 更新
        using (TransactionHelper.Scope)
        {
          // 合体元競技のアイテム数が増えるごとにsubnoを+1する
          int newKyogiNo = CombineDataAccess.GetNewKyogiNo(checkList[0].TAIKAINO);
          // The number is put in the caller's list before any insert, so the caller sees it as
          // soon as this point is passed.
          refNewKyogiNoList.Add(newKyogiNo);
          //競技リストの更新
          CombineDataAccess.InsertKyogiTable(
                                              checkList, newKyogiNo, dialogData, 
                                              2
                                            );
          // 合体アイテムリストの更新
          CombineDataAccess.InsertCombineKyogiTable(newKyogiNo, checkList);
          // 合体済みフラグの更新（対象のレコード）
          foreach (SQL_SEL1501Unit unit in checkList)
          {
            //競技リストの更新
            CombineDataAccess.UpdateCombineFlg(unit.TAIKAINO, unit.KYOGINO, 1);
          }
          // レーン数取得
          int totalLaneNum = 0;
          // Lane total of all sources, stored on the new round, is the same sum that
          // IsLaneExceedLimit tested.
          foreach (SQL_SEL1501Unit x in checkList)
          {
            totalLaneNum += CombineDataAccess.GetLaneCount(x);
          }
          CombineDataAccess.InsertRoundTable
                            (
                              dialogData, checkList[0].TAIKAINO, newKyogiNo, 
                              dateTimePicker.Value.ToString("yyyyMMdd"),totalLaneNum
                            );
          // Initial states for the new heat. Any source heat whose result state is past Incomplete
          // lifts the event state to UnderDiscussion, and any roll call other than None lifts the
          // roll call state to Incomplete. The loop stops once both are lifted.
          int kyogiFlg = GenericCodeMap.GroupOf("EventState")["Incomplete"].Code;
          int rollCallFlg = GenericCodeMap.GroupOf("RollCallState")["None"].Code;
          foreach (SQL_SEL1501Unit k in checkList)
          {
            List<SQL_SEL150bUnit> status = new List<SQL_SEL150bUnit>(CombineDataAccess.GetStatus(k));
            if (status.Exists(n => !(n.KYOGIFLG == GenericCodeMap.GroupOf("EventState")["Incomplete"].Code)))
            {
              kyogiFlg = GenericCodeMap.GroupOf("EventState")["UnderDiscussion"].Code;
            }
            if (status.Exists(n => !(n.ROLLCALLFLG == GenericCodeMap.GroupOf("RollCallState")["None"].Code)))
            {
              rollCallFlg = GenericCodeMap.GroupOf("RollCallState")["Incomplete"].Code;
            }
            if (kyogiFlg != GenericCodeMap.GroupOf("EventState")["Incomplete"].Code &&
                rollCallFlg != GenericCodeMap.GroupOf("RollCallState")["None"].Code
               )
            {
              break;
            }
          }
          CombineDataAccess.InsertKumiTable(dialogData, checkList[0].TAIKAINO, newKyogiNo, rollCallFlg, kyogiFlg);

          CombineDataAccess.GetResultLap(checkList[0]);

          List<SQL_SEL1505Unit> motoKyogisyaList = new List<SQL_SEL1505Unit>();
          // 競技者情報リストの作成
          foreach (SQL_SEL1501Unit motoKyogisya in checkList)
          {
            // Entrants are gathered in the sorted order of checkList, and lanes are handed out in
            // that order starting at the dialog's STARTLANE. Example: STARTLANE 2 with sources of
            // 3 and 2 entrants gives lanes 2 to 6.
            motoKyogisyaList.AddRange(CombineDataAccess.GetLaneData(motoKyogisya));
          }
          List<SQL_SEL150aUnit> attemptResultList = null;
          // 高さとびのみ試技結果リストを作る（詳細は高さとび設計参照）
          if (checkList[0].SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("JumpOfHeight")).Code)
          {
            // The unified attempt list is built only for the JumpOfHeight type and is read only in
            // the high-jump branch below.
            attemptResultList = MakeAttemptResultListJumpOfHeight(checkList);
          }
          // 開始レーン
          int startLane = dialogData.STARTLANE;

          // 合体元競技の競技者数分繰り返す
          foreach (SQL_SEL1505Unit motoKyogisyaUnit in motoKyogisyaList)
          {
            //レーン情報
            //競技テーブルの更新
            CombineDataAccess.InsertEntryKyogi(motoKyogisyaUnit, newKyogiNo);
            // Every copied record of an entrant is written with the new event number and the
            // entrant's current lane, so all of an entrant's rows share one lane.
            CombineDataAccess.InsertLaneTable(motoKyogisyaUnit, newKyogiNo, startLane);
            // オーダー
            //競技者情報
            SQL_SEL1506 query2 = CombineDataAccess.GetOrderData(motoKyogisyaUnit);
            if (query2.Items.Length > 0)
            {
              foreach (SQL_SEL1506Unit x in query2)
              {
                //オーダーテーブル更新
                CombineDataAccess.InsertOrderTable(x, newKyogiNo, startLane);
              }
            }

            //試技結果ラップ
            bool isResultTableInsert = false; // Resultテーブルにインサートしたか否かのフラグ
            // Result rows are copied, and the flag records whether any were written, so the
            // high-jump branch can add one later if needed.
            SQL_SEL1507 query3 = CombineDataAccess.GetResultData(motoKyogisyaUnit);
            if (query3.Items.Length > 0)
            {
              foreach (SQL_SEL1507Unit y in query3)
              {
                CombineDataAccess.InsertResultTable(y, newKyogiNo, startLane);
              }
              isResultTableInsert = true; // Resultインサートを行ったのでTrue
            }

            // 試技結果
            // 高さ跳び以外のケース
            if (checkList[0].SYUMOKUKUBUN != ((GenericCodeValue)AthleticEventMap.GetValue("JumpOfHeight")).Code)
            {
              // For other event types the attempts are copied unchanged, apart from the new event
              // number and lane.
              SQL_SEL1508 query4 = CombineDataAccess.GetAttemptResultData(motoKyogisyaUnit);
              if (query4.Items.Length > 0)
              {
                foreach (SQL_SEL1508Unit z in query4)
                {
                  CombineDataAccess.InsertAttemptResultTable(z, newKyogiNo, startLane);
                }
              }
            }
            else // 高さとびのケース
            {
              // 試技結果取得
              List<SQL_SEL1508Unit> resultList
                = new List<SQL_SEL1508Unit>(CombineDataAccess.GetAttemptResultData(motoKyogisyaUnit));

              // ジャンプオフ情報以外の試技結果のみを取得する
              List<SQL_SEL1508Unit> resultListNon
                = resultList.FindAll(n => String.IsNullOrEmpty(n.EXTEND2) );

              // Trace output only, with no effect on the stored data.
              Trace.WriteLine("############");

              // 試合結果(MAX)を検証 

              foreach (SQL_SEL150aUnit attempt in attemptResultList)
              {
                // Each normal height in the unified list is mapped to this entrant: an attempt at
                // the same KIROKU is copied with the unified SIGINO, otherwise a row holding only
                // SIGINO and KIROKU is written. Example: unified heights 1.70, 1.75, 1.80 numbered
                // 1 to 3 against an entrant with 1.70 and 1.80 copy 1 and 3 and create 2.
                if (String.IsNullOrEmpty(attempt.EXTEND2))
                {
                  // ジャンプオフ試技結果以外の場合

                  SQL_SEL1508Unit tmp 
                    = resultListNon.Find(n => n.KIROKU == attempt.KIROKU );

                  if (tmp!=null)
                  {
                    CombineDataAccess.InsertAttemptResultTable(tmp, newKyogiNo, startLane, attempt.SIGINO); 
                  }
                  else
                  {
                    // ジャンプオフ番号が該当しない試行結果の処理
                    // CHK規定でresultSetはnullか要素が１以上なので
                    // この時点でリザルトラップテーブルに情報がなければINSERT必須
                    // FIX 20120926 リザルトラップへのINSERT処理が存在しない為追加
                    if (!isResultTableInsert)
                    {
                      // FIX 高さとび合体対応
                      CombineDataAccess.InsertResultTable(motoKyogisyaUnit, newKyogiNo, startLane);
                      // Set so that an entrant missing several heights gets only one extra result
                      // row.
                      isResultTableInsert = true;
                    }
                    // FIXここまで
                    CombineDataAccess.InsertAttemptResultTable(
                                                                motoKyogisyaUnit.TAIKAINO,
                                                                newKyogiNo, startLane,
                                                                attempt.SIGINO,
                                                                attempt.KIROKU
                                                               ); 
                  }
                  Trace.WriteLine(String.Format("{0}: LANE={1}, SIGINO={2}", 
                                                 motoKyogisyaUnit.KYOGISYANO.ToString(),
                                                 startLane.ToString(),
                                                 attempt.SIGINO.ToString()
                                                ));
                }
              }

              // ジャンプオフ試技結果の取得し格納
              if (query3.Items.Length > 0)
              {
                // Only the entrant's first result row is consulted, and its EXTEND1 names the
                // jump-off the entrant took part in.
                SQL_SEL1507Unit resultData = query3[0];
                if (!String.IsNullOrEmpty(resultData.EXTEND1))
                {

                  // ジャンプオフ番号（EXTEND1）が一致する試技結果(EXTEND2!=String.Empty)を取得
                  List<SQL_SEL1508Unit> resultJumpOffList = resultList.FindAll( n => n.EXTEND2 == resultData.EXTEND1);

                  if (resultJumpOffList.Count > 0)
                  {
                    // ジャンプオフ試技結果の取得
                    List<SQL_SEL150aUnit> jumpOffList = attemptResultList.FindAll( n => n.EXTEND2 == resultData.EXTEND1);

                    // jumpOffListの試技結果をresultJumpOffListは求めて登録処理を行う
                    for (int counter = 0; counter < resultJumpOffList.Count && counter < jumpOffList.Count; counter++)
                    {
                      // The entrant's jump-off attempts are paired by position with the unified
                      // jump-off attempts of the same id and stored with the unified SIGINO.
                      // Pairing stops at the shorter list.
                      CombineDataAccess.InsertAttemptResultTable(resultJumpOffList[counter], newKyogiNo, startLane, jumpOffList[counter].SIGINO);
                    }
                  }
                }
              }
            }

            // Advances the lane once per entrant, after all of that entrant's rows have been
            // written.
            startLane++;
          }
          DataAccessClient.Commit();
        }
      }
      catch (Exception exception)
      {
        LogSender.SendTraceLog(TraceType.Error, exception);
        // Rethrows after logging, so the click handler's catch logs the same exception again and
        // skips Reload.
        throw exception;
      }
    }

    /// <summary>
    /// 合体編集画面を表示して入力内容をオブジェクト形式で返す
    /// </summary>
    /// <param name="syumokumei">種目名</param>
    /// <param name="syumokukana">種目カナ名</param>
    /// <param name="syumokukubun">種目区分</param>
    /// <param name="kyogimei">競技名</param>
    /// <param name="kyogikana">競技カナ名</param>
    /// <returns>CM06700路の入力データ またはNone or null</returns>
    private MN01700AndCM06700Data NewCombineEvents
                                  (
                                    string syumokumei, string syumokukana, int syumokukubun,
                                    string kyogimei, string kyogikana
                                  )
    {
      // Data is handed to CM06700 through its shared data under the key "DATA". MODE 0 marks a new
      // combination, and the dialog reads this object and writes its input back under the same
      // key.
      SharedData sharedData = PrimaryGears.GetSharedData("CM06700");
      // CM067用の共有データを作る
      MN01700AndCM06700Data minnaNoData = new MN01700AndCM06700Data();
      // 新規の場合は0
      minnaNoData.MODE = 0;

      minnaNoData.SYUMOKUMEI = syumokumei;
      minnaNoData.SYUMOKUKANA = syumokukana;
      minnaNoData.SYUMOKUKUBUN = syumokukubun;
      minnaNoData.KYOGIMEI = kyogimei;
      minnaNoData.KYOGIMEIKANA = kyogikana;
      sharedData.Volatilly.SetValue("DATA", minnaNoData);
      // ダイアログ表示
      DialogResult dr = PrimaryGears.ShowDialog("CM06700");

      // OKが押された場合は、登録データを取得する。それ以外は処理なし
      MN01700AndCM06700Data dialogData = null;
      switch (dr)
      {
        case DialogResult.OK:
          // The shared data is fetched again after the dialog closes, and the object under "DATA"
          // is taken as the confirmed input.
          sharedData = PrimaryGears.GetSharedData("CM06700");
          dialogData = sharedData.Volatilly["DATA"] as MN01700AndCM06700Data;
          break;
        case DialogResult.Cancel:
        default:
          break;
      }

      // Returns null for Cancel and for any result other than OK, which every caller treats as "do
      // nothing".
      return dialogData;
    }

    /// <summary>
    /// 高さとびの合体後の試技結果リストを作成する
    /// </summary>
    /// <param name="checkList">合体元競技の情報リスト</param>
    /// <returns>試技番号を振り直した試技結果リスト</returns>
    private List<SQL_SEL150aUnit> MakeAttemptResultListJumpOfHeight(List<SQL_SEL1501Unit> checkList)
    {
      // 組ごとの試技結果リスト
      List<List<SQL_SEL150aUnit>> attemptValueLists = new List<List<SQL_SEL150aUnit>>();
      // One attempt list and one jump-off entry are gathered per heat of every checked event, in
      // the sorted checkList order.
      List<JumpOffDataClass> jumpOffClassList = new List<JumpOffDataClass>();

      // 各高さとびの競技の試技結果とジャンプオフ情報を取得する
      foreach (SQL_SEL1501Unit unit in checkList)
      {
        SQL_SEL1509 query1 = CombineDataAccess.GetKumiNo(unit);

        foreach (SQL_SEL1509Unit subUnit in query1)
        {
          attemptValueLists.Add(new List<SQL_SEL150aUnit>(CombineDataAccess.GetAttemptValue(unit, subUnit.KUMINO).Items));
          DataSet jumpOffInfo = CombineDataAccess.GetJumpOffInfo(unit, subUnit.KUMINO).ResultSet;
          jumpOffClassList.Add(new JumpOffDataClass(unit, subUnit, jumpOffInfo));
        }
      }

      // 合体後の試技結果リスト
      List<SQL_SEL150aUnit> resultList = new List<SQL_SEL150aUnit>();

      // ジャンプオフ以外の試技結果を重複なしで格納
      foreach (List<SQL_SEL150aUnit> attemptValueList in attemptValueLists)
      {
        foreach (SQL_SEL150aUnit attempt in attemptValueList)
        {
          if (String.IsNullOrEmpty(attempt.EXTEND2))
          {
            // Normal attempts are merged without repeats by KIROKU. Example: heats with 1.70, 1.75
            // and 1.70, 1.80 give 1.70, 1.75, 1.80.
            if (!resultList.Exists(n => n.KIROKU == attempt.KIROKU && n.EXTEND2 == attempt.EXTEND2))
            {
              resultList.Add(attempt);
            }
          }
        }
      }

      // 記録順に並び替える
      resultList.Sort((x, y) =>
                        (x.KIROKU == decimal.MinValue ? 0 : Convert.ToInt32(Math.Truncate(x.KIROKU * 1000m)))
                        - (y.KIROKU == decimal.MinValue ? 0 : Convert.ToInt32(Math.Truncate(y.KIROKU * 1000m))));

      // EXTEND1ごとのジャンプオフ情報
      Dictionary<int, JumpOffDataClass> jumpOffDictionary = new Dictionary<int, JumpOffDataClass>();
      // For each jump-off id, the first heat found with it supplies the jump-off attempts.
      // IsDifferentAttemptResult has already checked that heats sharing an id agree.
      foreach (JumpOffDataClass jumpOffClass in jumpOffClassList)
      {
        foreach (DataRow dr in jumpOffClass.DataSet.Tables[0].Rows)
        {
          int extend1 = (dr["EXTEND1"] == DBNull.Value)
                     || (dr["EXTEND1"].ToString() == String.Empty)
                     ? 0 : Convert.ToInt32(dr["EXTEND1"]);

          if (!jumpOffDictionary.ContainsKey(extend1))
          {
            jumpOffDictionary.Add(extend1, jumpOffClass);
          }
        }
      }

      List<int> extend1List = new List<int>();
      foreach (int key in jumpOffDictionary.Keys)
      {
        extend1List.Add(key);
      }
      // Jump-off ids are appended in ascending order, so all jump-off attempts follow the normal
      // heights.
      extend1List.Sort((x, y) => x - y);

      // ジャンプオフ試技結果を追加
      foreach (int extend1 in extend1List)
      {
        DataSet jumpOffData = GetJumpOff(jumpOffDictionary[extend1], extend1);
        foreach (DataRow dr in jumpOffData.Tables[0].Rows)
        {
          // Each jump-off attempt is rebuilt from its row, keeping KIROKU and the EXTEND2 that
          // ExecuteCombine later matches against the entrant's EXTEND1.
          SQL_SEL150aUnit jumpOffAttempt = new SQL_SEL150aUnit();
          jumpOffAttempt.SIGINO = Convert.ToInt32(dr["SIGINO"]);
          jumpOffAttempt.KIROKU = Convert.ToDecimal(dr["KIROKU"]);
          jumpOffAttempt.EXTEND2 = dr["EXTEND2"].ToString();
          resultList.Add(jumpOffAttempt);
        }
      }

      // 試技番号を振り直す
      int sigino = 1;
      // Renumbers SIGINO from 1 across the whole list. Example: 3 heights and 2 jump-off attempts
      // get 1 to 5. The attempt objects themselves are changed.
      foreach (SQL_SEL150aUnit attempt in resultList)
      {
        attempt.SIGINO = sigino;
        sigino++;
      }

      return resultList;
    }

    /// <summary>
    /// 合体処理の解除を行う
    /// </summary>
    /// <param name="selectedEvent">選択されている合体済み競技</param>
    /// <param name="utiwakeList">選択されている合体済み内訳競技リスト</param>
    private void ExecuteRelease(SQL_SEL1501Unit selectedEvent, 
                                List<SQL_SEL1501Unit> utiwakeList)
    {
      try
      {
        using (TransactionHelper.Scope)
        {
          // Loads the combined event's entrants first. Each source entrant is later matched to one
          // of them by KYOGISYANO to carry its data back.
          List<SQL_SEL1505Unit> tookaKyogisyaList 
            = new List<SQL_SEL1505Unit>(CombineDataAccess.GetLaneData(selectedEvent));

          // The result of this call is not used.
          CombineDataAccess.GetResultLap(selectedEvent);

          //対象データが存在する限りチェックもといカウントアップ
          List<SQL_SEL150bUnit> statusList 
            = new List<SQL_SEL150bUnit>(CombineDataAccess.GetStatus(selectedEvent));
          // Derives one event state and one roll call state from all of the combined event's
          // heats. Every source heat is later set to this same pair through UpdateKumiStatus.
          int kyogiFlg = GenericCodeMap.GroupOf("EventState")["Incomplete"].Code;
          int rollCallFlg = GenericCodeMap.GroupOf("RollCallState")["None"].Code;

          foreach (SQL_SEL150bUnit status in statusList)
          {
            if (status.KYOGIFLG != GenericCodeMap.GroupOf("EventState")["Incomplete"].Code)
            {
              kyogiFlg = GenericCodeMap.GroupOf("EventState")["UnderDiscussion"].Code;
            }
            if (status.ROLLCALLFLG != GenericCodeMap.GroupOf("RollCallState")["None"].Code)
            {
              rollCallFlg = GenericCodeMap.GroupOf("RollCallState")["Incomplete"].Code;
            }
          }

          // 合体解除する
          foreach (SQL_SEL1501Unit utiwakeKyogiUnit in utiwakeList)
          {
            List<SQL_SEL1505Unit> motoKyogisyaList 
              = new List<SQL_SEL1505Unit>(CombineDataAccess.GetLaneData(utiwakeKyogiUnit));

            // 削除は合体済み競技に紐づいている運営情報を対象とする
            SQL_SEL1509 kumiInfo = CombineDataAccess.GetKumiNo(utiwakeKyogiUnit);
            // The source's own old attempt and result rows are deleted before the combined event's
            // rows are copied back, so a source ends up with only the data recorded while it was
            // combined.
            CombineDataAccess.DeleteAttemptResultTable(utiwakeKyogiUnit, kumiInfo);
            CombineDataAccess.DeleteResultRelease(utiwakeKyogiUnit, kumiInfo);

            // 競技者分ループ
            foreach (SQL_SEL1505Unit motoKyogisyaUnit in motoKyogisyaList)
            {
              // 合体済み競技者リストの競技者番号で探す
              SQL_SEL1505Unit tokaKyogisya
                = tookaKyogisyaList.Find(delegate(SQL_SEL1505Unit n)
                                          {
                                            return n.KYOGISYANO ==
                                                   motoKyogisyaUnit.KYOGISYANO;
                                          });

              // 試技結果テーブル
              // 試技結果ラップ
              SQL_SEL150c resultLapList = CombineDataAccess.GetResultDataRelease(tokaKyogisya);

              // Only the first result lap row of the combined entrant is copied back.
              if (resultLapList.Items.Length > 0)
              {
                SQL_SEL150cUnit resultLap
                  = resultLapList.Items[0];

                CombineDataAccess.InsertResultTable(motoKyogisyaUnit, resultLap);
              }

              // 競技者合体編集画面試技結果
              CombineDataAccess.InsertAttemptResultTable(motoKyogisyaUnit, tokaKyogisya);

              // オーダーテーブル
              // 競技者オーダー
              List<SQL_SEL150dUnit> orderUnit
                = new List<SQL_SEL150dUnit>(CombineDataAccess.GetOrderDataRelease(tokaKyogisya));

              // 内訳競技のオーダーテーブルを削除
              CombineDataAccess.DeleteOrderRelease(motoKyogisyaUnit);


              // 競技者名、順位の入力動作を行ったのちに解除すると、順位の情報が保持される不具合があるためDelete、Insert
              // を行う
              foreach (SQL_SEL150dUnit orderTableUnit in orderUnit)
              {
                CombineDataAccess.InsertOrderTable(orderTableUnit, motoKyogisyaUnit);
              }

              // レーンテーブル
              CombineDataAccess.UpdateLaneRelease(motoKyogisyaUnit, tokaKyogisya);

            }
            //Resultまとめて削除
            CombineDataAccess.DeleteResultLapTable(utiwakeKyogiUnit);
            CombineDataAccess.UpdateKumiStatus(utiwakeKyogiUnit, kyogiFlg, rollCallFlg);
          }

          // 新までの処理で合体解除できたら、今回の合体情報は削除する

          // どの写真が邪魔なのか特定できないのでTransaction内で削除処理を行う
          // 合体した場合は合体競技情報を削除
          CombineDataAccess.DeleteCombine(selectedEvent);
          DeleteCombineData(selectedEvent);

          // 合体済みフラグの更新
          // ベースのレコードの値をFALSEにしない限り他の合体ができない仕様
          foreach (SQL_SEL1501Unit x in utiwakeList)
          {
            // Flag 0 returns each source to the left grid as a free event.
            CombineDataAccess.UpdateCombineFlg(x.TAIKAINO, x.KYOGINO, 0);
          }
          DataAccessClient.Commit();
        }
      }
      catch (Exception exception)
      {
        LogSender.SendTraceLog(TraceType.Error, exception);
        throw exception;
      }
    }
    /// <summary>
    /// データの削除
    /// </summary>
    /// <param name="unit">削除される種目情報</param>
    private void DeleteCombineData(SQL_SEL1501Unit unit)
    {

      // Deletes every table holding rows for this event, and removes the event row itself last,
      // after the tables keyed to it.
      CombineDataAccess.DeleteAttemptResultTable(unit);
      CombineDataAccess.DeleteResultTable(unit);

      CombineDataAccess.DeleteResultLapTable(unit);

      CombineDataAccess.DeleteFuryokuTable(unit);
      CombineDataAccess.DeleteOrderTable(unit);
      CombineDataAccess.DeleteLaneTable(unit);
      CombineDataAccess.DeleteKumiTable(unit);
      CombineDataAccess.DeleteRoundTable(unit);
      CombineDataAccess.DeleteEntryKyogiTable(unit);

      CombineDataAccess.DeleteTaikouKobetuTable(unit);
      CombineDataAccess.DeleteTaikouKyogiTable(unit);
      CombineDataAccess.DeletePrint(unit);


      CombineDataAccess.DeleteKyogiTable(unit);
    }

    /// <summary>
    /// 合体編集処理を行う
    /// </summary>
    /// <param name="unit">編集対象の集計情報</param>
    private void ExecuteEdit(SQL_SEL1501Unit unit)
    {
      try
      {
        // Nothing is written unless the edit dialog returns OK.
        MN01700AndCM06700Data dialogData = EditCombineEvents(unit);

        // OK押下以外は処理なし
        if (dialogData == null)
        {
          return;
        }
        // 更新
        using (TransactionHelper.Scope)
        {
          //競技リストの更新
          CombineDataAccess.UpdateKyogiTable(dialogData, unit.TAIKAINO, unit.KYOGINO);
          //ラウンドテーブルの更新
          CombineDataAccess.UpdateRoundTable
                            (
                              dialogData, unit.TAIKAINO,
                              unit.KYOGINO, unit.SUBNO, unit.ROUNDNO
                            );
          //組テーブルの更新
          CombineDataAccess.UpdateKumiTableForTime
                            (
                              unit.TAIKAINO, unit.KYOGINO, unit.SUBNO,
                              unit.ROUNDNO, dialogData.KAISI, dialogData.SYOSYU
                            );
          DataAccessClient.Commit();
        }
      }
      catch (Exception exception)
      {
        LogSender.SendTraceLog(TraceType.Error, exception);
        throw exception;
      }
    }

    /// <summary>
    /// 合体編集画面を表示して入力内容をオブジェクト形式で返す
    /// </summary>
    /// <param name="unit">集計情報</param>
    /// <returns>CM06700路の入力データ またはNone or null</returns>
    private MN01700AndCM06700Data EditCombineEvents(SQL_SEL1501Unit unit)
    {
      // MODE 1 tells CM06700 to edit. It receives the current names, round name, times, place and
      // start lane of the combined event.
      SharedData sharedData = PrimaryGears.GetSharedData("CM06700");
      // CM067用の共有データを作る
      MN01700AndCM06700Data minnaNoData = new MN01700AndCM06700Data();
      // 編集の場合は1
      minnaNoData.MODE = 1;
      minnaNoData.SYUMOKUMEI = unit.SYUMOKUMEI;
      minnaNoData.SYUMOKUKANA = unit.SYUMOKUKANA;
      minnaNoData.SYUMOKUKUBUN = unit.SYUMOKUKUBUN;
      minnaNoData.KYOGIMEI = unit.KYOGIMEI;
      minnaNoData.KYOGIMEIKANA = unit.KYOGIKANA;
      minnaNoData.KYOGISEISIKIMEI = unit.KYOGISEISIKI;
      minnaNoData.ROUNDMEI = unit.ROUNDMEI;
      minnaNoData.KAISI = unit.KAISI;
      minnaNoData.SYOSYU = unit.SYOSYU;
      minnaNoData.BASYO = unit.BASYO;
      minnaNoData.STARTLANE = unit.KAISILANE;
      sharedData.Volatilly.SetValue("DATA", minnaNoData);
      // ダイアログ表示
      DialogResult dr = PrimaryGears.ShowDialog("CM06700");

      // OKが押された場合は、登録データを取得する。それ以外は処理なし
      MN01700AndCM06700Data dialogData = null;
      switch (dr)
      {
        case DialogResult.OK:
          sharedData = PrimaryGears.GetSharedData("CM06700");
          dialogData = sharedData.Volatilly["DATA"] as MN01700AndCM06700Data;
          break;
        case DialogResult.Cancel:
        default:
          break;
      }

      return dialogData;
    }


    /// <summary>
    /// デバッグ用
    /// </summary>
    /// <param name="checkList">合体元競技の情報リスト</param>
    /// <param name="newKyogino">CM067で登録された合体先の競技情報を取得する為の変数</param>
    /// <param name="filename">デバッグ用のCSVファイル名</param>
    private void DebugGattai(List<SQL_SEL1501Unit> checkList, int newKyogino, string filename)
    {
      // Gathers rows of eight tables for the source events and for the new event. It sorts most
      // source sets and writes them as CSV in Shift-JIS, putting a source row and a new-event row
      // side by side or listing each group under its own heading.
      List<SQL_SELff01Unit> list1 = new List<SQL_SELff01Unit>();
      // 大会番号は元競技のと共通
      var query1 = new SQL_SELff01Parameters();
      query1.TAIKAINO = _taikaino;
      foreach (SQL_SEL1501Unit motoKyogi in checkList)
      {
        // 競技番号は▲に対応したもの

        query1.KYOGINO = motoKyogi.KYOGINO;
        list1.AddRange(Debug.ExecuteSQL_SELff01(query1));

      }
      // 編集画面からの登録順で競技記録テーブル情報をソート
      list1.Sort((x, y) => x.KYOGISYANO - y.KYOGISYANO);

      // 合体後の競技記録テーブル情報取得
      var query2 = new SQL_SELff01Parameters();
      query2.TAIKAINO = _taikaino;
      query2.KYOGINO = newKyogino;
      List<SQL_SELff01Unit> list2 = new List<SQL_SELff01Unit>(Debug.ExecuteSQL_SELff01(query2));

      //-------------------------------------------------------------------

      // ラウンドテーブル

      List<SQL_SELff02Unit> list3 =
                             new List<SQL_SELff02Unit>();
      // 大会番号は元競技のと共通
      var query3 = new SQL_SELff02Parameters();
      query3.TAIKAINO = _taikaino;
      foreach (SQL_SEL1501Unit motoKyogi in checkList)
      {
        // 競技番号は▲に対応したもの
        query3.KYOGINO = motoKyogi.KYOGINO;
        query3.SUBNO = motoKyogi.SUBNO;
        query3.ROUNDNO = motoKyogi.ROUNDNO;
        list3.AddRange(Debug.ExecuteSQL_SELff02(query3));

      }
      // 編集画面からの登録順で競技記録テーブル情報をソート
      list3.Sort((x, y) => x.KYOGISYANO - y.KYOGISYANO);

      // 合体後の競技記録テーブル情報取得
      var query5 = new SQL_SELff02Parameters();
      query5.TAIKAINO = _taikaino;
      query5.KYOGINO = newKyogino;
      query5.SUBNO = 0;
      query5.ROUNDNO = 6;
      List<SQL_SELff02Unit> list5 = new List<SQL_SELff02Unit>(Debug.ExecuteSQL_SELff02(query5));

      //-------------------------------------------------------------------

      // 組テーブル

      // 大会番号は元競技のと共通
      List<SQL_SELff03Unit> list6 = new List<SQL_SELff03Unit>();
      var query7 = new SQL_SELff03Parameters();
      query7.TAIKAINO = _taikaino;
      foreach (SQL_SEL1501Unit motoKyogi in checkList)
      {
        // 競技番号は▲に対応したもの

        query7.KYOGINO = motoKyogi.KYOGINO;
        query7.KYOGISYANO = motoKyogi.KYOGINO;
        query7.SUBNO = motoKyogi.SUBNO;
        query7.ROUNDNO= motoKyogi.ROUNDNO;
        list6.AddRange(Debug.ExecuteSQL_SELff03(query7));

      }
      // 編集画面からの登録順で競技記録テーブル情報をソート
      list6.Sort((x, y) => x.KYOGISYANO_LA - y.KYOGISYANO_LA);

      // 合体後の競技記録テーブル情報取得
      var query8 = new SQL_SELff03Parameters();
      query8.TAIKAINO = _taikaino;
      query8.KYOGINO = newKyogino;
      query8.KYOGISYANO = newKyogino;
      query8.SUBNO = 0;
      query8.ROUNDNO = 6;
      List<SQL_SELff03Unit> list7 = new List<SQL_SELff03Unit>(Debug.ExecuteSQL_SELff03(query8));

      //-------------------------------------------------------------------

      // リザルトラップテーブル

      // 大会番号は元競技のと共通
      List<SQL_SELff04Unit> list8 = new List<SQL_SELff04Unit>();
      var query9 = new SQL_SELff04Parameters();
      query9.TAIKAINO = _taikaino;
      foreach (SQL_SEL1501Unit motoKyogi in checkList)
      {
        // 競技番号は▲に対応したもの

        query9.KYOGINO = motoKyogi.KYOGINO;
        query9.SUBNO = motoKyogi.SUBNO;
        query9.ROUNDNO = motoKyogi.ROUNDNO;
        list8.AddRange(Debug.ExecuteSQL_SELff04(query9));


      }
      // 編集画面からの登録順で競技記録テーブル情報をソート
      list8.Sort((x, y) => x.KYOGISYANO - y.KYOGISYANO);

      // 合体後の競技記録テーブル情報取得
      var query10 = new SQL_SELff04Parameters();
      query10.TAIKAINO = _taikaino;
      query10.KYOGINO = newKyogino;
      query10.SUBNO = 0;
      query10.ROUNDNO = 6;
      List<SQL_SELff04Unit> list9 = new List<SQL_SELff04Unit>(Debug.ExecuteSQL_SELff04(query10));

      //-------------------------------------------------------------------

      // 試技結果テーブル
      List<SQL_SELff05Unit> list10 = new List<SQL_SELff05Unit>();
      var query12 = new SQL_SELff05Parameters();
      query12.TAIKAINO = _taikaino;
      foreach (SQL_SEL1501Unit motoKyogi in checkList)
      {
        // 競技番号は▲に対応したもの
        query12.KYOGINO = motoKyogi.KYOGINO;
        query12.SUBNO = motoKyogi.SUBNO;
        query12.ROUNDNO = motoKyogi.ROUNDNO;
        list10.AddRange(Debug.ExecuteSQL_SELff05(query12));

      }
      // 編集画面からの登録順で競技記録テーブル情報をソート
      list10.Sort((x, y) =>
                    {
                      // 競技者番号よりを優先にしてレコードを並び替える
                      int tmp = x.KYOGISYANO_L - y.KYOGISYANO_L;
                      if (tmp != 0)
                      {
                        return tmp;
                      }
                      // 試技番号を優先にしてレコードを並び替える
                      return x.SIGINO - y.SIGINO;
                    });

      // 合体後の競技記録テーブル情報取得
      var query13 = new SQL_SELff05Parameters();
      query13.TAIKAINO = _taikaino;
      query13.KYOGINO = newKyogino;
      query13.SUBNO = 0;
      query13.ROUNDNO = 6;
      List<SQL_SELff05Unit> list11 = new List<SQL_SELff05Unit>(Debug.ExecuteSQL_SELff05(query13));

      //-------------------------------------------------------------------
      // 競技の情報の取得

      List<SQL_SELff06Unit> list12 = new List<SQL_SELff06Unit>();

      // 新テーブルから合体先の最大ラップ番号をもらう
      // 競技の情報取得
      var query14 = new SQL_SELff06Parameters();
      query14.TAIKAINO = _taikaino;

      query14.KYOGINO = checkList[0].KYOGINO;
      query14.SUBNO = checkList[0].SUBNO;
      query14.ROUNDNO = checkList[0].ROUNDNO;

      list12.AddRange(Debug.ExecuteSQL_SELff06(query14));
      // 合体先新規の試技結果テーブル、中止結果ラップテーブル取得
      var query15 = new SQL_SELff06Parameters();
      query15.TAIKAINO = _taikaino;
      query15.KYOGINO = newKyogino;
      query15.SUBNO = 0;
      query15.ROUNDNO = 6;
      List<SQL_SELff06Unit> list13 = new List<SQL_SELff06Unit>(Debug.ExecuteSQL_SELff06(query15));

      // 1ラップ分の情報を取得

      List<SQL_SELff07Unit> list14 = new List<SQL_SELff07Unit>();
      // 大会番号は元競技と共通
      var query16 = new SQL_SELff07Parameters();
      query16.TAIKAINO = _taikaino;
      foreach (SQL_SEL1501Unit motoKyogi in checkList)
      {
        // 競技番号は▲に対応したもの

        query16.KYOGINO = motoKyogi.KYOGINO;
        query16.SUBNO = motoKyogi.SUBNO;
        query16.ROUNDNO = motoKyogi.ROUNDNO;
        list14.AddRange(Debug.ExecuteSQL_SELff07(query16));

      }

      // 取得した競技の情報を合体先の情報に書き換える

      List<SQL_SELff07Unit> list15 = new List<SQL_SELff07Unit>(Debug.ExecuteSQL_SELff07(new SQL_SELff07Parameters()
                                                                                                    {
                                                                                                      TAIKAINO=_taikaino,
                                                                                                      KYOGINO=newKyogino,
                                                                                                      SUBNO=0,
                                                                                                      ROUNDNO=6
                                                                                                    }));

      //-------------------------------------------------------------------

      // ラウンドの情報取得

      List<SQL_SELff08Unit> list16 = new List<SQL_SELff08Unit>();
      var query18 = new SQL_SELff08Parameters();
      query18.TAIKAINO = _taikaino;
      foreach (SQL_SEL1501Unit motoKyogi in checkList)
      {
        // 競技番号は▲に対応したもの

        query18.KYOGINO = motoKyogi.KYOGINO;
        query18.SUBNO = motoKyogi.SUBNO;
        query18.ROUNDNO = motoKyogi.ROUNDNO;
        list16.AddRange(Debug.ExecuteSQL_SELff08(query18));

      }

      // 取得した競技の情報を合体先の情報に書き換える

      List<SQL_SELff08Unit> list17
        = new List<SQL_SELff08Unit>(
                                    Debug.ExecuteSQL_SELff08(
                                                              new SQL_SELff08Parameters()
                                                              {
                                                                TAIKAINO = _taikaino,
                                                                KYOGINO = newKyogino,
                                                                SUBNO = 0,
                                                                ROUNDNO = 6
                                                              }
                                                            )
                                  );

      //--------------------------------------------------------
      using (StreamWriter sw =
        new StreamWriter(File.Open("C:\\" + filename + ".csv", FileMode.Create, FileAccess.Write),
                         System.Text.Encoding.GetEncoding("shift-jis")))
      {
        // テーブル項目名を出力
        sw.WriteLine("参加競技テーブル");
        // Each header line must match the field order that the corresponding GetStringSQL_SELff
        // method returns.
        sw.WriteLine("TAIKAINO,KYOGINO,KYOGISYANO,KIROKU,KIROKUFLG,OPENFLG");
        // 元と先を交互に出力

        for (int i = 0; i < list1.Count && i < list2.Count; i++)
        {
          sw.WriteLine(string.Join(",", ChangeObjectToString(GetStringSQL_SELff01(list1[i]))));
          sw.WriteLine(string.Join(",", ChangeObjectToString(GetStringSQL_SELff01(list2[i]))));
        }
        // テーブル項目名を出力
        sw.WriteLine("ラウンドテーブル");
        sw.WriteLine("TAIKAINO,KYOGINO,SUBNO,ROUNDNO,ROUNDMEI,HIDUKE,KAISI," +
                      "SYOSYU,BASYO,KUMISUU,KUMINONINZUU,KUMIWAKEFLG,HOST," +
                      "KYOGIFLG,ROLLCALLFLG,HOST,TYAKUDORI,PLUS,TUKAKIROKU,LANESUU");
        sw.WriteLine("合体元");
        for (int i = 0; i < list16.Count; i++)
        {
          sw.WriteLine(string.Join(",", ChangeObjectToString(GetStringSQL_SELff08(list16[i]))));
        }
        sw.WriteLine("合体後");
        for (int i = 0; i < list17.Count; i++)
        {
          sw.WriteLine(string.Join(",", ChangeObjectToString(GetStringSQL_SELff08(list17[i]))));
        }

        // テーブル項目名を出力
        sw.WriteLine("組テーブル");
        sw.WriteLine("TAIKAINO,KYOGINO,SUBNO,ROUNDNO,KUMINO,KAISI,SYOSYU,BASYO,STARTTIME," +
                      "KYOGIFLG,ROLLCALLFLG,LAPFLG,HOST,KINOUFLG");
        sw.WriteLine("合体元");
        for (int i = 0; i < list14.Count; i++)
        {
          sw.WriteLine(string.Join(",", ChangeObjectToString(GetStringSQL_SELff07(list14[i]))));
        }
        sw.WriteLine("合体後");
        for (int i = 0; i < list15.Count; i++)
        {
          sw.WriteLine(string.Join(",", ChangeObjectToString(GetStringSQL_SELff07(list15[i]))));
        }



        //
        // テーブル項目名を出力
        sw.WriteLine("リザルトラップテーブル");
        sw.WriteLine("TAIKAINO,KYOGINO,SUBNO,ROUNDNO,KUMINO,LAPNO,NUMBER,KIROKU,RCOMMENT,HOST,HOST2,KYOGIFLG,KYOGIFLG2");
        sw.WriteLine("合体元");
        for (int i = 0; i < list12.Count; i++)
        {
          sw.WriteLine(string.Join(",", ChangeObjectToString(GetStringSQL_SELff06(list12[i]))));
        }
        sw.WriteLine("合体後");
        for (int i = 0; i < list13.Count; i++)
        {
          sw.WriteLine(string.Join(",", ChangeObjectToString(GetStringSQL_SELff06(list13[i]))));
        }

        // テーブル項目名を出力
        sw.WriteLine("レーンテーブル");
        sw.WriteLine("TAIKAINO,KYOGINO,SUBNO,ROUNDNO,KUMINO,LANE,KYOGISYANO,SYUKKETU");
        // 元と先を交互に出力
        for (int i = 0; i < list3.Count && i < list5.Count; i++)
        {
          sw.WriteLine(string.Join(",", ChangeObjectToString(GetStringSQL_SELff02(list3[i]))));
          sw.WriteLine(string.Join(",", ChangeObjectToString(GetStringSQL_SELff02(list5[i]))));
        }


        // テーブル項目名を出力
        sw.WriteLine("オーダーテーブル");
        sw.WriteLine("TAIKAINO,KYOGINO,SUBNO,ROUNDNO,KUMINO,LANE,SOUJUN,KYOGISYANO");
        // 元と先を交互に出力
        for (int i = 0; i < list8.Count && i < list9.Count; i++)
        {
          sw.WriteLine(string.Join(",", ChangeObjectToString(GetStringSQL_SELff04(list8[i]))));
          sw.WriteLine(string.Join(",", ChangeObjectToString(GetStringSQL_SELff04(list9[i]))));
        }


        // テーブル項目名を出力
        sw.WriteLine("リザルトテーブル");
        sw.WriteLine("TAIKAINO,KYOGINO,SUBNO,ROUNDNO,KUMINO,LANE,KYOGISYANO_LA," +
                      "KIROKU,JYUNI,RCOMMENT,SANKOKIROKU,RANK,PLUS,EXTEND1,EXTEND2," +
                      "EXTEND3,EXTEND4,EXTEND5");
        // 元と先を交互に出力
        for (int i = 0; i < list6.Count && i < list7.Count; i++)
        {
          sw.WriteLine(string.Join(",", ChangeObjectToString(GetStringSQL_SELff03(list6[i]))));
          sw.WriteLine(string.Join(",", ChangeObjectToString(GetStringSQL_SELff03(list7[i]))));
        }


        // テーブル項目名を出力
        sw.WriteLine("リザルト試技テーブル");
        sw.WriteLine("TAIKAINO,KYOGINO,SUBNO,ROUNDNO,KUMINO,LANE,SIGINO,KYOGISYANO_L,KIROKU,EXTEND1,EXTEND2,EXTEND3,EXTEND4,EXTEND5");
        // 元と先を交互に出力
        for (int i = 0; i < list10.Count && i < list11.Count; i++)
        {
          sw.WriteLine(string.Join(",", ChangeObjectToString(GetStringSQL_SELff05(list10[i]))));
          sw.WriteLine(string.Join(",", ChangeObjectToString(GetStringSQL_SELff05(list11[i]))));
        }
      }
    }

    /// <summary>
    /// 文字列に変換する
    /// </summary>
    /// <param name="obj">変換元</param>
    /// <returns>変換結果</returns>
    private string[] ChangeObjectToString(Object[] obj)
    {
      // A null entry becomes an empty string, so every CSV line keeps its column count.
      List<string> str = new List<string>(obj.Length);

      for (int i = 0; i < obj.Length; i++)
      {
        if (obj[i] == null)
        {
          str.Add(string.Empty);
          continue;
        }
        str.Add(obj[i].ToString());
      }

      return str.ToArray();
    }

    /// <summary>
    /// SQL_SELff01_のToString()の代わりに日付を文字列にしてくれるメソッド
    /// </summary>
    /// <param name="unit">SQL_SELff01_</param>
    /// <returns>日付が文字列になった、SQL_SELff01_のToString()</returns>
    private Object[] GetStringSQL_SELff01(SQL_SELff01Unit unit)
    {
      // The field order here is the column order of the matching header line in DebugGattai.
      var str = new List<object>()
      {
        unit.TAIKAINO,
        unit.KYOGINO,
        unit.KYOGISYANO,
        unit.KIROKU,
        unit.KIROKUFLG,
        unit.OPENFLG
      };

      return str.ToArray();
    }

    /// <summary>
    /// SQL_SELff02_のToString()の代わりに日付を文字列にしてくれるメソッド
    /// </summary>
    /// <param name="unit">SQL_SELff02_</param>
    /// <returns>日付が文字列になった、SQL_SELff02_のToString()</returns>
    private Object[] GetStringSQL_SELff02(SQL_SELff02Unit unit)
    {
      // Same rule: the order follows the lane table header written in DebugGattai.
      var str = new List<object>()
      {
        unit.TAIKAINO,
        unit.KYOGINO, 
        unit.SUBNO, 
        unit.ROUNDNO, 
        unit.KUMINO,
        unit.LANE, 
        unit.KYOGISYANO,
        unit.SYUKKETU
      };

      return str.ToArray();
    }

    /// <summary>
    /// SQL_SELff03_のToString()の代わりに日付を文字列にしてくれるメソッド
    /// </summary>
    /// <param name="unit">SQL_SELff03_</param>
    /// <returns>日付が文字列になった、SQL_SELff03_のToString()</returns>
    private Object[] GetStringSQL_SELff03(SQL_SELff03Unit unit)
    {
      // Eighteen fields in the order of the result table header.
      var str = new List<object>()
      {
        unit.TAIKAINO,
        unit.KYOGINO, 
        unit.SUBNO, 
        unit.ROUNDNO, 
        unit.KUMINO,
        unit.LANE,
        unit.KYOGISYANO_LA,
        unit.KIROKU, 
        unit.JYUNI, 
        unit.RCOMMENT, 
        unit.SANKOKIROKU,
        unit.RANK, 
        unit.PLUS, 
        unit.EXTEND1, 
        unit.EXTEND2, 
        unit.EXTEND3,
        unit.EXTEND4, 
        unit.EXTEND5
      };

      return str.ToArray();
    }

    /// <summary>
    /// SQL_SELff04_のToString()の代わりに日付を文字列にしてくれるメソッド
    /// </summary>
    /// <param name="unit">SQL_SELff04_</param>
    /// <returns>日付が文字列になった、SQL_SELff04_のToString()</returns>
    private Object[] GetStringSQL_SELff04(SQL_SELff04Unit unit)
    {
      // Field order follows the order table header.
      var str = new List<object>()
      {
        unit.TAIKAINO, 
        unit.KYOGINO, 
        unit.SUBNO, 
        unit.ROUNDNO, 
        unit.KUMINO, 
        unit.LANE,
        unit.SOUJUN,
        unit.KYOGISYANO
      };

      return str.ToArray();
    }

    /// <summary>
    /// SQL_SELff05_のToString()の代わりに日付を文字列にしてくれるメソッド
    /// </summary>
    /// <param name="unit">SQL_SELff05_</param>
    /// <returns>日付が文字列になった、SQL_SELff05_のToString()</returns>
    private Object[] GetStringSQL_SELff05(SQL_SELff05Unit unit)
    {
      // Field order follows the attempt result table header.
      var str = new List<object>()
      {
        unit.TAIKAINO, 
        unit.KYOGINO, 
        unit.SUBNO,
        unit.ROUNDNO, 
        unit.KUMINO, 
        unit.LANE, 
        unit.SIGINO,
        unit.KYOGISYANO_L, 
        unit.KIROKU, 
        unit.EXTEND1, 
        unit.EXTEND2, 
        unit.EXTEND3,
        unit.EXTEND4, 
        unit.EXTEND5
      };

      return str.ToArray();
    }

    /// <summary>
    /// SQL_SELff06_のToString()の代わりに日付を文字列にしてくれるメソッド
    /// </summary>
    /// <param name="unit">SQL_SELff06_</param>
    /// <returns>日付が文字列になった、SQL_SELff06_のToString()</returns>
    private Object[] GetStringSQL_SELff06(SQL_SELff06Unit unit)
    {
      // Field order follows the result lap table header.
      var str = new List<object>()
      {
        unit.TAIKAINO,
        unit.KYOGINO,
        unit.SUBNO,
        unit.ROUNDNO,
        unit.KUMINO,
        unit.LAPNO,
        unit.NUMBER,
        unit.KIROKU,
        unit.RCOMMENT,
        unit.HOST,
        unit.HOST2,
        unit.KYOGIFLG,
        unit.KYOGIFLG2
      };

      return str.ToArray();
    }
    /// <summary>
    /// SQL_SELff07_のToString()の代わりに日付を文字列にしてくれるメソッド
    /// </summary>
    /// <param name="unit">SQL_SELff07_</param>
    /// <returns>日付が文字列になった、SQL_SELff07_のToString()</returns>
    private Object[] GetStringSQL_SELff07(SQL_SELff07Unit unit)
    {
      // Field order follows the heat table header.
      var str = new List<object>()
      {
        unit.TAIKAINO, 
        unit.KYOGINO, 
        unit.SUBNO,
        unit.ROUNDNO, 
        unit.KUMINO,
        unit.KAISI, 
        unit.SYOSYU, 
        unit.BASYO, 
        unit.STARTTIME,
        unit.KYOGIFLG, 
        unit.ROLLCALLFLG, 
        unit.LAPFLG, 
        unit.HOST, 
        unit.KINOUFLG
      };

      return str.ToArray();
    }

    /// <summary>
    /// SQL_SELff08_のToString()の代わりに日付を文字列にしてくれるメソッド
    /// </summary>
    /// <param name="unit">SQL_SELff08_</param>
    /// <returns>日付が文字列になった、SQL_SELff08_のToString()</returns>
    private Object[] GetStringSQL_SELff08(SQL_SELff08Unit unit)
    {
      // Field order follows the round table header, which lists HOST twice, so HOST appears twice
      // here too.
      var str = new List<object>()
      {
        unit.TAIKAINO, 
        unit.KYOGINO, 
        unit.SUBNO,
        unit.ROUNDNO, 
        unit.ROUNDMEI, 
        unit.HIDUKE, 
        unit.KAISI,
        unit.SYOSYU, 
        unit.BASYO, 
        unit.KUMISUU, 
        unit.KUMINONINZUU,
        unit.KUMIWAKEFLG, 
        unit.HOST, 
        unit.KYOGIFLG, 
        unit.ROLLCALLFLG,
        unit.HOST,
        unit.TYAKUDORI,
        unit.PLUS, 
        unit.TUKAKIROKU, 
        unit.LANESUU
      };

      return str.ToArray();
    }
    #endregion
    #region Component Designer generated code
    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      // Releases the designer container when it exists, then lets UserControl dispose the controls
      // it holds.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      dataGridLeft = new DataGridView();
      colLChk = new DataGridViewCheckBoxColumn();
      colLKyogimei = new DataGridViewTextBoxColumn();
      colLKumisu = new DataGridViewTextBoxColumn();
      colLNinzu = new DataGridViewTextBoxColumn();
      colLStatus = new DataGridViewTextBoxColumn();
      colLData = new DataGridViewTextBoxColumn();
      buttonCombine = new Button();
      buttonRelease = new Button();
      dataGridRightTop = new DataGridView();
      label2 = new Label();
      dateTimePicker = new DateTimePicker();
      label3 = new Label();
      colRTKyogimei = new DataGridViewTextBoxColumn();
      colRTStatus = new DataGridViewTextBoxColumn();
      colRTData = new DataGridViewTextBoxColumn();
      dataGridRightBottom = new DataGridView();
      colRBKyogimei = new DataGridViewTextBoxColumn();
      colRBKumisu = new DataGridViewTextBoxColumn();
      colRBData = new DataGridViewTextBoxColumn();
      label1 = new Label();
      ((System.ComponentModel.ISupportInitialize)dataGridLeft).BeginInit();
      ((System.ComponentModel.ISupportInitialize)dataGridRightTop).BeginInit();
      ((System.ComponentModel.ISupportInitialize)dataGridRightBottom).BeginInit();
      SuspendLayout();
      // 
      // dataGridLeft
      // 
      dataGridLeft.AllowUserToAddRows = false;
      dataGridLeft.AllowUserToDeleteRows = false;
      dataGridLeft.AllowUserToResizeRows = false;
      dataGridLeft.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle { BackColor = Color.Gainsboro };
      dataGridLeft.BackgroundColor = SystemColors.Window;
      dataGridLeft.BorderStyle = BorderStyle.Fixed3D;
      dataGridLeft.ColumnHeadersHeight = 24;
      dataGridLeft.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      dataGridLeft.Columns.AddRange(new DataGridViewColumn[] { colLChk, colLKyogimei, colLKumisu, colLNinzu, colLStatus, colLData });
      dataGridLeft.Location = new Point(21, 42);
      dataGridLeft.MultiSelect = false;
      dataGridLeft.Name = "dataGridLeft";
      dataGridLeft.ReadOnly = true;
      dataGridLeft.RowHeadersVisible = false;
      dataGridLeft.RowTemplate.DefaultCellStyle.Font = new Font("MS UI Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
      dataGridLeft.RowTemplate.Height = 21;
      dataGridLeft.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      dataGridLeft.Size = new Size(430, 589);
      dataGridLeft.TabIndex = 17;
      dataGridLeft.TabStop = false;
      dataGridLeft.CellDoubleClick += dataGridLight_CellDoubleClick;
      dataGridLeft.CellClick += dataGridLeft_CellClick;
      dataGridLeft.CellPainting += dataGridLeft_CellPainting;
      // 
      // colLChk
      // 
      colLChk.HeaderText = "";
      colLChk.Name = "colLChk";
      colLChk.ReadOnly = true;
      colLChk.Resizable = DataGridViewTriState.True;
      colLChk.Width = 30;
      // 
      // colLKyogimei
      // 
      colLKyogimei.HeaderText = "競技名";
      colLKyogimei.Name = "colLKyogimei";
      colLKyogimei.ReadOnly = true;
      colLKyogimei.SortMode = DataGridViewColumnSortMode.NotSortable;
      colLKyogimei.Width = 200;
      // 
      // colLKumisu
      // 
      colLKumisu.HeaderText = "組数";
      colLKumisu.Name = "colLKumisu";
      colLKumisu.ReadOnly = true;
      colLKumisu.SortMode = DataGridViewColumnSortMode.NotSortable;
      colLKumisu.Width = 50;
      // 
      // colLNinzu
      // 
      colLNinzu.HeaderText = "人数";
      colLNinzu.Name = "colLNinzu";
      colLNinzu.ReadOnly = true;
      colLNinzu.SortMode = DataGridViewColumnSortMode.NotSortable;
      colLNinzu.Width = 50;
      // 
      // colLStatus
      // 
      colLStatus.HeaderText = "競技結果";
      colLStatus.Name = "colLStatus";
      colLStatus.ReadOnly = true;
      colLStatus.SortMode = DataGridViewColumnSortMode.NotSortable;
      colLStatus.Width = 90;
      // 
      // colLData
      // 
      colLData.HeaderText = "dataUnit";
      colLData.Name = "colLData";
      colLData.ReadOnly = true;
      colLData.Visible = false;
      // 
      // buttonCombine
      // 
      buttonCombine.Location = new Point(470, 42);
      buttonCombine.Name = "buttonCombine";
      buttonCombine.Size = new Size(80, 25);
      buttonCombine.TabIndex = 21;
      buttonCombine.TabStop = false;
      buttonCombine.Text = "合体>>";
      buttonCombine.UseVisualStyleBackColor = true;
      buttonCombine.Click += OnClickButtonUnion;
      // 
      // buttonRelease
      // 
      buttonRelease.Location = new Point(470, 83);
      buttonRelease.Name = "buttonRelease";
      buttonRelease.Size = new Size(80, 25);
      buttonRelease.TabIndex = 22;
      buttonRelease.TabStop = false;
      buttonRelease.Text = "<<解除";
      buttonRelease.UseVisualStyleBackColor = true;
      buttonRelease.Click += OnClickButtonRelease;
      // 
      // dataGridRightTop
      // 
      dataGridRightTop.AllowUserToAddRows = false;
      dataGridRightTop.AllowUserToDeleteRows = false;
      dataGridRightTop.AllowUserToResizeRows = false;
      dataGridRightTop.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle { BackColor = Color.Gainsboro };
      dataGridRightTop.BackgroundColor = SystemColors.Window;
      dataGridRightTop.BorderStyle = BorderStyle.Fixed3D;
      dataGridRightTop.ColumnHeadersHeight = 24;
      dataGridRightTop.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      dataGridRightTop.Columns.AddRange(new DataGridViewColumn[] { colRTKyogimei, colRTStatus, colRTData });
      dataGridRightTop.Location = new Point(567, 42);
      dataGridRightTop.MultiSelect = false;
      dataGridRightTop.Name = "dataGridRightTop";
      dataGridRightTop.ReadOnly = true;
      dataGridRightTop.RowHeadersVisible = false;
      dataGridRightTop.RowTemplate.DefaultCellStyle.Font = new Font("MS UI Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
      dataGridRightTop.RowTemplate.Height = 21;
      dataGridRightTop.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      dataGridRightTop.Size = new Size(430, 279);
      dataGridRightTop.TabIndex = 23;
      dataGridRightTop.TabStop = false;
      dataGridRightTop.SelectionChanged += dataGridRight_SelectionChanged;
      // 
      // label2
      // 
      label2.AutoSize = true;
      label2.Location = new Point(564, 23);
      label2.Name = "label2";
      label2.Size = new Size(95, 15);
      label2.TabIndex = 26;
      label2.Text = "合体済み競技";
      // 
      // dateTimePicker
      // 
      dateTimePicker.Format = DateTimePickerFormat.Short;
      dateTimePicker.Location = new Point(69, 14);
      dateTimePicker.Name = "dateTimePicker";
      dateTimePicker.Size = new Size(115, 22);
      dateTimePicker.TabIndex = 27;
      dateTimePicker.TabStop = false;
      dateTimePicker.ValueChanged += dateTimePicker_ValueChanged;
      // 
      // label3
      // 
      label3.AutoSize = true;
      label3.Location = new Point(18, 18);
      label3.Name = "label3";
      label3.Size = new Size(45, 15);
      label3.TabIndex = 28;
      label3.Text = "日程：";
      // 
      // colRTKyogimei
      // 
      colRTKyogimei.HeaderText = "競技名";
      colRTKyogimei.Name = "colRTKyogimei";
      colRTKyogimei.ReadOnly = true;
      colRTKyogimei.SortMode = DataGridViewColumnSortMode.NotSortable;
      colRTKyogimei.Width = 280;
      // 
      // colRTStatus
      // 
      colRTStatus.HeaderText = "競技結果";
      colRTStatus.Name = "colRTStatus";
      colRTStatus.ReadOnly = true;
      colRTStatus.SortMode = DataGridViewColumnSortMode.NotSortable;
      colRTStatus.Width = 145;
      // 
      // colRTData
      // 
      colRTData.HeaderText = "dataUnit";
      colRTData.Name = "colRTData";
      colRTData.ReadOnly = true;
      colRTData.Visible = false;
      // 
      // dataGridRightBottom
      // 
      dataGridRightBottom.AllowUserToAddRows = false;
      dataGridRightBottom.AllowUserToDeleteRows = false;
      dataGridRightBottom.AllowUserToResizeRows = false;
      dataGridRightBottom.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle { BackColor = Color.Gainsboro };
      dataGridRightBottom.BackgroundColor = SystemColors.Window;
      dataGridRightBottom.BorderStyle = BorderStyle.Fixed3D;
      dataGridRightBottom.ColumnHeadersHeight = 24;
      dataGridRightBottom.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      dataGridRightBottom.Columns.AddRange(new DataGridViewColumn[] { colRBKyogimei, colRBKumisu, colRBData });
      dataGridRightBottom.Location = new Point(567, 352);
      dataGridRightBottom.MultiSelect = false;
      dataGridRightBottom.Name = "dataGridRightBottom";
      dataGridRightBottom.ReadOnly = true;
      dataGridRightBottom.RowHeadersVisible = false;
      dataGridRightBottom.RowTemplate.DefaultCellStyle.Font = new Font("MS UI Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
      dataGridRightBottom.RowTemplate.Height = 21;
      dataGridRightBottom.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      dataGridRightBottom.Size = new Size(430, 279);
      dataGridRightBottom.TabIndex = 23;
      dataGridRightBottom.TabStop = false;
      dataGridRightBottom.SelectionChanged += dataGridRight_SelectionChanged;
      // 
      // colRBKyogimei
      // 
      colRBKyogimei.HeaderText = "競技名";
      colRBKyogimei.Name = "colRBKyogimei";
      colRBKyogimei.ReadOnly = true;
      colRBKyogimei.SortMode = DataGridViewColumnSortMode.NotSortable;
      colRBKyogimei.Width = 320;
      // 
      // colRBKumisu
      // 
      colRBKumisu.HeaderText = "組数";
      colRBKumisu.Name = "colRBKumisu";
      colRBKumisu.ReadOnly = true;
      colRBKumisu.SortMode = DataGridViewColumnSortMode.NotSortable;
      colRBKumisu.Width = 105;
      // 
      // colRBData
      // 
      colRBData.HeaderText = "dataUnit";
      colRBData.Name = "colRBData";
      colRBData.ReadOnly = true;
      colRBData.Visible = false;
      // 
      // label1
      // 
      label1.AutoSize = true;
      label1.Location = new Point(564, 334);
      label1.Name = "label1";
      label1.Size = new Size(97, 15);
      label1.TabIndex = 26;
      label1.Text = "合体競技内訳";
      // 
      // MN01700
      // 
      AutoScaleMode = AutoScaleMode.Inherit;
      Controls.Add(label3);
      Controls.Add(dateTimePicker);
      Controls.Add(label1);
      Controls.Add(label2);
      Controls.Add(dataGridRightBottom);
      Controls.Add(dataGridRightTop);
      Controls.Add(buttonRelease);
      Controls.Add(buttonCombine);
      Controls.Add(dataGridLeft);
      Font = new Font("MS UI Gothic", 11F);
      Name = "MN01700";
      Size = new Size(1018, 650);
      ((System.ComponentModel.ISupportInitialize)dataGridLeft).EndInit();
      ((System.ComponentModel.ISupportInitialize)dataGridRightTop).EndInit();
      ((System.ComponentModel.ISupportInitialize)dataGridRightBottom).EndInit();
      ResumeLayout(false);
      PerformLayout();

    }

    #endregion
    /// <summary>
    /// Hnadling "Called" event of the host function.
    /// </summary>
    /// <param name="e">Event parameters.</param>
    private void OnHostFunctionCalled(HostFunctionEventArgs e)
    {
      // 再表示用
      if (e.CalledFunction.Id.Equals("RELOAD"))
      {
        // RELOAD re-queries and redraws without any confirmation. EDIT goes through
        // OnClickEditButton, which acts on the upper grid's current row. Any other id is ignored.
        Reload();
        return;
      }
      if (e.CalledFunction.Id.Equals("EDIT"))
      {
        OnClickEditButton();
        return;
      }
    }

    /// <summary>
    /// OnPageChanged( )
    /// </summary>
    /// <param name="e">Event Parameters.</param>
    public void OnPageChanged(PageChangedEventArgs e)
    {
      // 予め指定された場合、該当ページからのイベントならば直ちに解放
      if ((String.IsNullOrEmpty(relativePageId) == false) && (e.RelativePageId.Equals(relativePageId) == false))
      {
        // Once a related page id has been stored, events from any other page are ignored. Before
        // the first Opened the id is empty, so every event passes.
        return;
      }

      if (e.OccurredEvent == PageHostEvent.Opened)
      {
        // Stores the related page id that later events are filtered on.
        relativePageId = e.RelativePageId; // リモートページIDを記憶
        // The lists are created before GetCompetitionInformation because setting the picker can
        // raise ValueChanged and call Reload, which needs them.
        _kyogiList = new List<SQL_SEL1501Unit>();
        _combineKyogiList = new List<SQL_SEL1501Unit>();
        _combineUtiwakeKyogiList = new Dictionary<SQL_SEL1501Unit, List<SQL_SEL1501Unit>>();
        // Loads the competition number and sets the date range before the first Reload, since
        // every query needs both.
        GetCompetitionInformation();
        // 再表示
        Reload();

      }
      else if (e.OccurredEvent == PageHostEvent.Closed)
      {
        // Sets the lists to null and _taikaino to -1 when the page closes. A Reload reached after
        // this fails, and its handler's catch only logs the exception.
        _kyogiList = null;
        _combineKyogiList = null;
        _combineUtiwakeKyogiList = null;
        _taikaino = -1;
        relativePageId = string.Empty;
      }
    }
  }
}
