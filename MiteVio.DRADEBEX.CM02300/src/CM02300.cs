/*
 * Drives a results-entry page registered as CM02300 that shows a grid of competitors and their
 * attempts for one heat (competition, event, sub number, round, group) and runs the page's host
 * functions. On opening, OnPageChanged loads the current competition and the passed
 * MN00900AndSomeData. It stamps this host onto the heat row and loads record-board and comment
 * masters. It then picks 3 or 6 attempt columns and a TOP8 display mode, fills the grid and opens
 * the measuring and display devices. On closing it runs the F6 button handler, clears the host
 * stamp, closes devices and resets every per-heat field, so the next open starts clean.
 * Host-function calls and F1–F6 key presses are routed to handlers, and Determine marks the event
 * Completed and returns to the previous page.
 */
namespace MiteVio.DRADEBEX.CM02300 {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema;
    using MiteVio.DRADEBEX.CoreGadgets;
    using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
    using MiteVio.DRADEBEX.CoreGadgets.CustomControl;
    using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
    using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
    using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant.OuterDeviceControl;
    using MiteVio.DRADEBEX.CoreGadgets.PageBuilder;
    using MiteVio.DRADEBEX.CoreGadgets.Utilities;
    using MiteVio.DRADEBEX.MS138;
    using MiteVio.DRADEBEX.NMS803;
    using MiteVio.DRADEBEX.UtilityEfml.Utility;
    /// <summary>
    /// 投てき・長さ跳躍画面イベント処理用クラスです
    /// </summary>
    [PageDefinition(PageType.Custom, "CM02300")]
    [PageLinkage("CM02500", "CM02700", "CM02800", "CM01900", "CM02600", "CM02601", "CM02400")]
    public partial class CM02300 : UserControl, IPage, IHostFunctionClient {

        #region クラス宣言
        // 記録計算チェック(入力記録値の判定に利用)
        private DRADEBEX.CoreGadgets.MissionAssistant.RekidaiChecker cr = new DRADEBEX.CoreGadgets.MissionAssistant.RekidaiChecker();
        // ホストファンクション
        private PageHostFunctionHolder hostFunctions = new PageHostFunctionHolder();
        #endregion

        #region I/Fの実装(IPage)
        
        /// <summary>
        /// ページIDのゲッター -> CM02300
        /// </summary>
        public string PageId {
            // Fixed identifier; it matches the id in the PageDefinition attribute.
            get { return "CM02300"; }
        }

        /// <summary>
        /// ページ名のゲッター -> 投てき・長さの跳躍
        /// </summary>
        public string PageName {
            // Fixed display name returned to the page host.
            get { return "投てき・長さの跳躍"; }
        }

        /// <summary>
        /// このインスタンスへのアクセスのためのプロパティ
        /// </summary>
        public Control Control {
            // Returns the control itself so the host can embed it.
            get { return this; }
        }

        /// <summary>
        /// PageHostファンクションのゲッター
        /// </summary>
        public PageHostFunctionHolder HostFunctions {
            // Exposes the holder filled in the constructor; Called events on it reach
            // OnHostFunctionCalled.
            get { return this.hostFunctions; }
        }

        /// <summary>
        /// ホストファンクションのイベント処理
        /// </summary>
        /// <param name="e"></param>
        private void OnHostFunctionCalled(HostFunctionEventArgs e) {
            // Dispatches on the function Id with case-sensitive string comparison; the Ids are the
            // eight registered in the constructor, and an unmatched Id falls through with nothing
            // done.
            if (e.CalledFunction.Id.Equals("DETERMINE")) {
                this.OnClickDetermine();
                return;
            }
            if (e.CalledFunction.Id.Equals("DISCUSSION")) {
                this.OnClickDiscussion();
                return;
            }
            if (e.CalledFunction.Id.Equals("RELOAD")) {
                this.DispMain();
                return;
            }
            if (e.CalledFunction.Id.Equals("READINI")) {
                // Settings are reloaded first, then the devices and the sub display link are
                // closed before ReadDevice and CheckDevice reopen them, so the reopened devices
                // use the new settings.
                DRADEBEX.CoreGadgets.PrimaryGears.MissionSettings.Reload();
                this.CloseDevice();
                this.CloseSubDenko();
                this.ReadDevice();
                this.CheckDevice();
                // The flag is set back to true after every reload, matching its field default.
                this.m_deviceFDenko = true;
                return;
            }
            if (e.CalledFunction.Id.Equals("OUTCSV")) {
                this.OnClickButtonOutputCSV();
                return;
            }
            if (e.CalledFunction.Id.Equals("INCSV")) {
                this.OnClickButtonInputCSV();
                return;
            }
            if (e.CalledFunction.Id.Equals("EXCEL")) {
                this.OnClickButtonExcel();
                return;
            }
            if (e.CalledFunction.Id.Equals("PRINT")) {
                this.OnClickButtonPrint();
                return;
            }
        }

        /// <summary>
        /// 呼出元画面からの処理受け渡し画面起動&終了処理
        /// </summary>
        /// <param name="e">受け渡し情報 e.SharedData.Volatilly["DATA"]=MN00900AndSomeData</param>
        public void OnPageChanged(PageChangedEventArgs e) {

            // Any exception from either the open or close branch is only logged, so a failure
            // midway leaves the page in whatever partly loaded state it reached.
            try {
                // Once a caller page id is stored, events from a different caller are ignored; on
                // the first open the stored id is empty, so the event passes.
                if ((!string.IsNullOrEmpty(this.m_relativePageId)) && (!e.RelativePageId.Equals(this.m_relativePageId))) {
                    return;
                }
                PageHostEventArgs e2 = e;
                // Opened loads and displays the heat; Closed tears it down; any other event does
                // nothing.
                if (e2.OccurredEvent == PageHostEvent.Opened) {
                    // ページ呼び出し
                    m_relativePageId = e.RelativePageId;

                    DRADEBEX.CoreGadgets.MissionAssistant.Competition competition = DRADEBEX.CoreGadgets.MissionAssistant.CompetitionBundler.Current;
                    // With no valid current competition, an error is shown and the page returns at
                    // once, before any data is read or the host stamp is written.
                    if (!competition.IsValid) {
                        PrimaryGears.ShowError("CM02300_MSG00", "選択された競技会情報が不正です");
                        PrimaryGears.BackToPrevious();
                        return;
                    }
                    this.m_Taikaino = competition.Number;
                    // The as-cast yields null if the shared entry is missing or of another type,
                    // and the m_Data dereference that follows then throws into the catch.
                    this.m_Data = e.SharedData.Volatilly["DATA"] as MN00900AndSomeData;

                    // 同行組アップデート
                    using (TransactionHelper.Scope) { 
                        // Writes this machine's host name and KINOUFLG 2 onto the heat row inside
                        // a transaction; the Closed branch writes an empty host and KINOUFLG 0
                        // onto the same key.
                        DRADEBEX.CoreGadgets.DataAccess.ResultRegistration.ExecuteSQL_UPD062d(new SQL_UPD062dParameters() {
                            TAIKAINO = this.m_Taikaino
                            , KYOGINO = this.m_Data.KYOGINO
                            , SUBNO = this.m_Data.SUBNO
                            , ROUNDNO = this.m_Data.ROUNDNO
                            , KUMINO = this.m_Data.KUMINO
                            , HOST = PrimaryGears.HostName
                            , KINOUFLG = new Nullable<int>(2)
                        });
                        DataAccessClient.Commit();
                    }
                    
                    // When GATTAIFLG is 2, KYOGINO is passed as GATTAINO to SEL0641. Each returned
                    // unit then gets its own SEL0607 lookup, and each result is wrapped with that
                    // unit's event number and name in m_RekidaiListEx. In the other branch only
                    // m_RekidaiList is filled from a single lookup.
                    if (this.m_Data.GATTAIFLG == 2) {
                        //競技会マスターから記録台情報を取得する。
                        this.m_RekidaiListEx = new List<SetRekidaiKirokuData>();
                        SQL_SEL0641Parameters sELParam = new SQL_SEL0641Parameters();
                        sELParam.TAIKAINO = this.m_Taikaino;
                        sELParam.GATTAINO = this.m_Data.KYOGINO;

                        SQL_SEL0641 result;
                        result = ResultRegistration.ExecuteSQL_SEL0641(sELParam);

                        foreach (SQL_SEL0641Unit xUnit in result) {
                            SQL_SEL0607Parameters sELParam2 = new SQL_SEL0607Parameters();
                            sELParam2.TAIKAINO = this.m_Taikaino;
                            sELParam2.KYOGINO = xUnit.KYOGINO;
                            sELParam2.SABUNO = xUnit.SUBNO;
                            // Note the parameter is named SABUNO while the source field is SUBNO.
                            SQL_SEL0607 sEL2 = ResultRegistration.ExecuteSQL_SEL0607(sELParam2);
                            List<CM02600DataUnit> _list = new List<CM02600DataUnit>();
                            foreach (SQL_SEL0607Unit unit2 in sEL2) {
                                _list.Add(new CM02600DataUnit(unit2));
                            }
                            SetRekidaiKirokuData _SetRekidaiKirokuDataModel = new SetRekidaiKirokuData(xUnit.KYOGINO, xUnit.KYOGIMEI, _list);
                            this.m_RekidaiListEx.Add(_SetRekidaiKirokuDataModel);
                        }
                    }
                    else {
                        // 競技会マスターから記録台情報を取得する。

                        SQL_SEL0607Parameters SELParam = new SQL_SEL0607Parameters();
                        SELParam.TAIKAINO = this.m_Taikaino;
                        SELParam.KYOGINO = this.m_Data.KYOGINO;
                        SELParam.SABUNO = this.m_Data.SUBNO;
                        SQL_SEL0607 sEL = ResultRegistration.ExecuteSQL_SEL0607(SELParam);
                        this.m_RekidaiList = new System.Collections.Generic.List<MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema.CM02600DataUnit>();
                        foreach (SQL_SEL0607Unit unit in sEL) {
                            this.m_RekidaiList.Add(new CM02600DataUnit(unit));
                        }
                    }

                    // 正式記録コメントマスター取得
                    this.m_DataSEL060a = ResultRegistration.ExecuteSQL_SEL060a();

                    // 記録コメントマスター読込
                    if (this.m_RekidaiKirokuCommentMasterList == null) {
                        this.m_RekidaiKirokuCommentMasterList = new System.Collections.Generic.List<MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators.SQL_SEL0643Unit>();
                    }
                    else {
                        this.m_RekidaiKirokuCommentMasterList.Clear();
                    }
                    {
                        SQL_SEL0643 sEL = ResultRegistration.ExecuteSQL_SEL0643();
                        foreach (SQL_SEL0643Unit unit in sEL) {
                            this.m_RekidaiKirokuCommentMasterList.Add(unit);
                        }
                    }


                    // Looks up the configured Field comment, read in the constructor, against the
                    // comment masters; on a null result only a warning is shown and loading
                    // continues.
                    string[] strArray = this.GetCommentInfo(this.m_CommentStr2);
                    if (strArray == null) {
                        PrimaryGears.ShowWarning("CM02300_MSG00", "Iniファイルとコメントマスタに定義された「記録無し」のコメント略が異なります。\r\n記録無しの際、コメント欄に正常に表示できません。");                    
                    }
                    // Attempt count: a non-Mixed heat in a round coded Final, TimeRace or
                    // TimeRace2 gets 6 attempts, shows columns 4–6 and enables panelNormal. Any
                    // other round, and any Mixed heat, gets 3, hides those columns and disables
                    // panelNormal.
                    if (this.m_Data.SYUMOKUKUBUN != ((GenericCodeValue)AthleticEventMap.GetValue("Mixed")).Code) {
                        if ((this.m_Data.ROUNDNO == GenericCodeMap.GroupOf("RoundCode")["Final"].Code) || (this.m_Data.ROUNDNO == GenericCodeMap.GroupOf("RoundCode")["TimeRace"].Code)
                            || (this.m_Data.ROUNDNO == GenericCodeMap.GroupOf("RoundCode")["TimeRace2"].Code)) {
                            this.m_Sigisu = 6;
                            this.dataGridMain.Columns["colSigi4"].Visible = true;
                            this.dataGridMain.Columns["colSigi5"].Visible = true;
                            this.dataGridMain.Columns["colSigi6"].Visible = true;
                            this.panelNormal.Enabled = true;
                        } else {
                            this.m_Sigisu = 3;
                            this.dataGridMain.Columns["colSigi4"].Visible = false;
                            this.dataGridMain.Columns["colSigi5"].Visible = false;
                            this.dataGridMain.Columns["colSigi6"].Visible = false;
                            this.panelNormal.Enabled = false;
                        }
                    } else {
                        this.m_Sigisu = 3;
                        this.dataGridMain.Columns["colSigi4"].Visible = false;
                        this.dataGridMain.Columns["colSigi5"].Visible = false;
                        this.dataGridMain.Columns["colSigi6"].Visible = false;
                        this.panelNormal.Enabled = false;
                    }
                    // m_List is created empty just before GetMainData, which is expected to fill
                    // it. The TOP8 scan below reads its rows.
                    this.m_List = new System.Collections.Generic.List<MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema.CM02300DataUnit>();
                    this.GetMainData();
                    // The points column and the points button are off by default. Only a Mixed
                    // heat turns them on, and it also locks the view-mode combo box.
                    this.dataGridMain.Columns["colTokuten"].Visible = false;
                    this.buttonEditPoint.Enabled = false;
                    this.comboBoxViewMode.Enabled = true;
                    if (this.m_Data.SYUMOKUKUBUN == ((GenericCodeValue) AthleticEventMap.GetValue("Mixed")).Code) {
                        this.dataGridMain.Columns["colTokuten"].Visible = true;
                        this.buttonEditPoint.Enabled = true;
                        this.comboBoxViewMode.Enabled = false;
                    }
                    // TOP8 mode comes from the loaded rows. If any row has a nonzero
                    // TOP8SIGIJYUN5, mode is 2 and panelTop8_5 shows, even when TOP8SIGIJYUN3 is
                    // also set. With only TOP8SIGIJYUN3 set, mode is 1 and panelTop8_3 shows. With
                    // neither, mode is 0 and panelNormal shows. Exactly one of the three panels
                    // ends up visible.
                    bool flag = false;
                    bool flag2 = false;
                    for (int i = 0; i < this.m_List.Count; i++) {
                        if (this.m_List[i].TOP8SIGIJYUN3 != 0) {
                            flag = true;
                        }
                        if (this.m_List[i].TOP8SIGIJYUN5 != 0) {
                            flag2 = true;
                        }
                    }
                    this.panelNormal.Visible = false;
                    this.panelTop8_3.Visible = false;
                    this.panelTop8_5.Visible = false;
                    if (flag && !flag2) {
                        this.m_Best8 = 1;
                        this.panelTop8_3.Visible = true;
                    } else if (flag2) {
                        this.m_Best8 = 2;
                        this.panelTop8_5.Visible = true;
                    }
                    else {
                        this.m_Best8 = 0;
                        this.panelNormal.Visible = true;
                    }
                    // The combo box is reset before its handler is attached at the end of this
                    // branch, so this reset does not fire the view-mode handler.
                    this.comboBoxViewMode.SelectedIndex = 0;
                    this.checkBoxBatchInput.Checked = false;
                    this.viewKyogimei.Text = this.m_Data.KYOGIMEI;
                    this.viewRoundmei.Text = this.m_Data.ROUNDMEI;
                    this.viewKumi.Text = this.m_Data.KUMINO.ToString();
                    // The pass mark is formatted with the Meters unit code and 0 as the second
                    // argument. An empty result is replaced by a full-width dash so the label
                    // never appears blank.
                    this.viewTukakiroku.Text = DRADEBEX.CoreGadgets.MissionAssistant.RecordConverter.ConvertToString(
                                GenericCodeMap.GroupOf("RecordingUnits")["Meters"].Code,
                                0,
                                this.m_Data.TUKAKIROKU
                        );
                    if (string.IsNullOrEmpty(this.viewTukakiroku.Text)) {
                        this.viewTukakiroku.Text = "－";
                    }
                    // Rows are sorted by lane ascending before DispMain redraws the grid.
                    this.dataGridMain.Sort(this.dataGridMain.Columns["colLane"], ListSortDirection.Ascending);
                    this.DispMain();
                    // Attached on each open and detached in the Closed branch, so the pair keeps
                    // the handler from being subscribed twice across reopenings.
                    this.comboBoxViewMode.SelectedIndexChanged += new EventHandler(this.OnSelectedIndexChangedComboBoxViewMode);
                    // Devices are read and then checked only after the grid is shown.
                    this.ReadDevice();
                    this.CheckDevice();
                }
                else if (e.OccurredEvent == PageHostEvent.Closed) {
                    // A close with no heat loaded skips the cleanup, because nothing was opened or
                    // stamped; only the caller id is cleared.
                    if (this.m_Data != null) {
                        // Runs the same handler as the F6 button before the host stamp is cleared
                        // and the devices are closed.
                        this.OnClickButtonFunction(this.buttonF6, new EventArgs());
                        using (TransactionHelper.Scope) { 
                            DRADEBEX.CoreGadgets.DataAccess.ResultRegistration.ExecuteSQL_UPD062d(new SQL_UPD062dParameters() {
                                TAIKAINO = this.m_Taikaino
                                , KYOGINO = this.m_Data.KYOGINO
                                , SUBNO = this.m_Data.SUBNO
                                , ROUNDNO = this.m_Data.ROUNDNO
                                , KUMINO = this.m_Data.KUMINO
                                , HOST = string.Empty
                                , KINOUFLG = new Nullable<int>(0)
                            });
                            DataAccessClient.Commit();
                        }
                        // Devices and the sub display link are closed after the row update,
                        // mirroring the open order in reverse.
                        this.CloseDevice();
                        this.CloseSubDenko();
                        this.dataGridMain.Rows.Clear();
                        // Every optional column is hidden so the next open starts from the same
                        // column layout, whichever heat is loaded then.
                        this.dataGridMain.Columns["colSigi4"].Visible = false;
                        this.dataGridMain.Columns["colSigi5"].Visible = false;
                        this.dataGridMain.Columns["colSigi6"].Visible = false;
                        this.dataGridMain.Columns["colTop8_3"].Visible = false;
                        this.dataGridMain.Columns["colTop8_5"].Visible = false;
                        this.dataGridMain.Columns["colTokuten"].Visible = false;
                        // Detached before the reset to index 0 so the reset does not trigger the
                        // handler.
                        this.comboBoxViewMode.SelectedIndexChanged -= new EventHandler(this.OnSelectedIndexChangedComboBoxViewMode);
                        this.comboBoxViewMode.SelectedIndex = 0;
                        this.m_Best8 = 0;
                        this.m_relativePageId = string.Empty;

                        // All per-heat data is dropped and the competition number is zeroed, so
                        // stale rows cannot carry into the next heat.
                        this.m_DataSEL060a = null;
                        this.m_LastSelectRow = null;
                        this.m_Data = null;
                        this.m_RekidaiList = null;
                        this.m_RekidaiListEx = null;

                        this.m_RekidaiKirokuCommentMasterList = null;
                        this.m_List = null;
                        this.m_Taikaino = 0;
                    }
                    this.m_relativePageId = string.Empty;
                    return;
                }
            }
            catch (System.Exception exception) {
                DRADEBEX.CoreGadgets.Utilities.LogSender.SendTraceLog(DRADEBEX.CoreGadgets.Utilities.TraceType.Error, exception);
            }
        }
        #endregion

        #region I/Fの実装(I-Page)
        /// <summary>
        /// ホストファンクションボタンの取得
        /// </summary>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            // Only key-down messages for bare F1–F6 are taken. They are passed to OnKeyDown and
            // marked handled; a key with modifiers such as Shift+F1 has a different keyData value
            // and goes to the base class.
            if (msg.Msg == WM_KEYDOWN) {
                if ((((keyData == Keys.F1) || (keyData == Keys.F2)) || ((keyData == Keys.F3) || (keyData == Keys.F4))) || ((keyData == Keys.F5) || (keyData == Keys.F6))) {
                    this.OnKeyDown(new KeyEventArgs(keyData));
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion

        #region PUBLIC変数宣言
        #endregion

        #region PRIVATE定数
        /// <summary>
        /// Windows message code for a key press, compared against msg.Msg in ProcessCmdKey.
        /// </summary>
        private const int WM_KEYDOWN = 0x0100;
        // 失権
        private const int FOUL = -1;
        // 欠場
        private const int PASSING = -2;
        // 棄権
        private const int ABSTENTION = -3;
        //通常
        private const int MODE_NORMAL = 0;
        //モードTOP8 3位まで
        private const int MODE_TOP8_3 = 1;
        //モードTOP8 5位まで
        private const int MODE_TOP8_5 = 2;
        //TOP8 3番目 列インデックス
        private const int INDEX_TOP8_3 = 3;
        //TOP8 5番目 列インデックス
        private const int INDEX_TOP8_5 = 5;
        private const int INVALID_SIGINO = 3;

        // 通信エラー時の処理(10060):タイムアウトエラー
        private const int SOCKET_ERROR_10060 = 10060;
        // 通信エラー時の処理(10061):接続拒否エラー
        private const int SOCKET_ERROR_10061 = 10061;
        #endregion

        #region PRIVATE変数宣言
        private MS138 ms138;

        private NMS803 nms803;

        private string SubDenko_Type;

        // 呼出元ページID
        private string m_relativePageId;
        // 入力データ
        private MN00900AndSomeData m_Data;
        // グリッド用データリスト
        private System.Collections.Generic.List<CM02300DataUnit> m_List;
        // 大会ＮＯ
        private int m_Taikaino;
        // 各記録台の選手コメント情報
        private string m_CommentStr;
        /// <summary>
        /// Loaded from the Field settings section in the constructor; OnPageChanged checks it
        /// against the comment masters.
        /// </summary>
        private string m_CommentStr2;
        private string m_CommentStr3;
        private string m_CommentStr4;
        // 正式記録コメント結果
        private SQL_SEL060a m_DataSEL060a;

        /// <summary>
        /// m_RekidaiList is filled only for non-combined heats; m_RekidaiListEx only when GATTAIFLG
        /// is 2. Both are nulled on close.
        /// </summary>
        private System.Collections.Generic.List<CM02600DataUnit> m_RekidaiList = null;
        private System.Collections.Generic.List<SetRekidaiKirokuData> m_RekidaiListEx = null;

        /// <summary>
        /// Comment master rows from SEL0643, refilled on every open.
        /// </summary>
        private System.Collections.Generic.List<MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators.SQL_SEL0643Unit> m_RekidaiKirokuCommentMasterList;


        // グリッド変更時に選択行を保持
        private DataGridViewRow m_LastSelectRow = null;
        // TOP8モード
        private int m_Best8;
        // 試技数
        private int m_Sigisu;

        DeviceDataUnit m_deviceField;

        // 投てき用風向風速計
        private DeviceDataUnit m_deviceWind;

        // 日本電光
        private DeviceDataUnit m_deviceDenko;

        // 分光写真装置（フォトフィニッシュ）
        private DeviceDataUnit m_deviceSubDenko;

        /// <summary>
        /// Defaults before any settings are applied: no server, port -1, and the F display flag on.
        /// </summary>
        private string m_FDenkoSockServer = string.Empty;
        private int m_FDenkoSockPort = -1;
        private bool m_deviceFDenko = true;

        private bool m_AutoTurnFlg = true;
        #endregion

        #region コントロール宣言
        private System.ComponentModel.IContainer components;
        private Button buttonInputComment;
        private Button buttonRollCall;
        private Button buttonDeleteKiroku;
        private Button buttonEditJyuni;
        private CheckBox checkBoxBatchInput;
        private DataGridView dataGridMain;
        private Button buttonF1;
        private Button buttonF2;
        private Button buttonF3;
        private Button buttonF4;
        private Button buttonF5;
        private Button buttonF6;
        private CheckBox checkBoxAutoDevice;
        private Label label6;
        private CustomComboBox comboBoxViewMode;
        private Panel panel2;
        private Label viewTukakiroku;
        private Label viewKumi;
        private Label label8;
        private Label viewRoundmei;
        private Label label7;
        private Label viewKyogimei;
        private Label label9;
        private Label label10;
        private Button buttonRekidai;
        private Button buttonEditKiroku;
        private Panel panelNormal;
        private Button buttonTop8_3Election;
        private Panel panelTop8_3;
        private Button buttonTop8_3Release;
        private Button buttonTop8_5Election;
        private Panel panelTop8_5;
        private Button buttonTop8_5Release;
        private Button buttonEditPoint;
        private Panel panelDenko;
        private Label label1;
        private Label label2;
        private CheckBox checkBoxAccess;
        private CheckBox checkBoxWindAccess;
        private Label viewDeviceStatus;
        private Label viewWindDeviceStatus;
        private Label viewPortName;
        private Label viewWindPortName;
        private DataGridViewTextBoxColumn colKyogisyano;
        private DataGridViewTextBoxColumn colLane;
        private DataGridViewTextBoxColumn colNumber;
        private DataGridViewTextBoxColumn colKyogisya;
        private DataGridViewTextBoxColumn colSyozoku;
        private DataGridViewTextBoxColumn colSigi1;
        private DataGridViewTextBoxColumn colSigi2;
        private DataGridViewTextBoxColumn colSigi3;
        private DataGridViewTextBoxColumn colTop8_3;
        private DataGridViewTextBoxColumn colSigi4;
        private DataGridViewTextBoxColumn colSigi5;
        private DataGridViewTextBoxColumn colTop8_5;
        private DataGridViewTextBoxColumn colSigi6;
        private DataGridViewTextBoxColumn colKiroku;
        private DataGridViewTextBoxColumn colJyuni;
        private DataGridViewTextBoxColumn colTokuten;
        private DataGridViewTextBoxColumn colComment;
        private DataGridViewTextBoxColumn colBiko;
        private GroupBox PanelSubDenko;
        private Label viewSubDenkoDeviceStatus;
        private CheckBox checkBoxSubDenkoAccess;
        private CheckBox checkBoxDenkoAccess;
        private Label viewDenkoDeviceStatus;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CM02300() {

            // InitializeComponent must run first, because the combo box and other controls used
            // below are created inside it.
            InitializeComponent();

            // コンボボックスに通常とTOP8のアイテムを追加
            this.comboBoxViewMode.Items.Add("通常");
            // Index 0 is the normal view and index 1 is TOP8; the page resets the selection to 0
            // on every open and close.
            this.comboBoxViewMode.Items.Add("TOP8");
            this.comboBoxViewMode.SelectedIndex = 0;

            // ホストファンクションの登録
            this.HostFunctions.Register(
                new PageHostFunction("DETERMINE", "確定", true),
                new PageHostFunction("DISCUSSION", "審議", true),
                new PageHostFunction("READINI", "INI読込", true, FunctionIconAlignment.Static),
                new PageHostFunction("RELOAD", "再表示", true, FunctionIconAlignment.Static),
                new PageHostFunction("OUTCSV", "CSV出力", true, FunctionIconAlignment.Static),
                new PageHostFunction("INCSV", "CSV入力", true, FunctionIconAlignment.Static),
                new PageHostFunction("PRINT", "EXCEL印刷", true, FunctionIconAlignment.Static),
                new PageHostFunction("EXCEL", "EXCEL起動", true, FunctionIconAlignment.Static)
            );

            // Connects the registered functions to the Id dispatch in OnHostFunctionCalled.
            this.HostFunctions.Called += new HostFunctionEventHandler(this.OnHostFunctionCalled);

            // コメント設定
            this.m_CommentStr = PrimaryGears.MissionSettings["Absence"]["Comment"].Value;
            this.m_CommentStr2 = PrimaryGears.MissionSettings["Field"]["Comment"].Value;

            this.m_CommentStr3 = PrimaryGears.MissionSettings["DontFinish"]["Comment"].Value;
            this.m_CommentStr4 = PrimaryGears.MissionSettings["Disqualification"]["Comment"].Value;

            // Print settings are read only when Excel is present; otherwise both Excel-based host
            // functions are disabled, so their handlers cannot be invoked from the host.
            if (PrimaryGears.MSExcelExists) {
                PrivateProFile.ReadTempletePath = PrimaryGears.TemplatesPath;
                PrivateProFile.ReadProFile(PrimaryGears.PrintSettingsPath);
            } else {
                this.hostFunctions["EXCEL"].Enabled = false;
                this.hostFunctions["PRINT"].Enabled = false;
            }
        }
        #endregion

        #region 確定・審議(OnClickDetermine)
        /// <summary>
        /// 確定ボタンをクリックイベント処理
        /// </summary>
        private void OnClickDetermine() {
            try {
                // Cancel leaves the page untouched; OK runs printing, press output, the MHTML
                // requests and the state update, in that order.
                if (PrimaryGears.ShowQuestion("CM02900_MSG00", "競技結果を確定します\r\nよろしいですか？", MessageBoxButtons.OKCancel)
                        == DialogResult.Cancel) {
                    return;
                }

                // These steps run before the state change, so an exception in any of them skips
                // the Completed update and the return.
                this.ExecutePrintWatch();

                this.ExecutePress(PressType.AfterRegist, -1);

                //リクエストファイル作成
                DRADEBEX.CoreGadgets.MissionAssistant.ExtraImage.ExtraImageRecorder.RequestToCreateMHtml(DRADEBEX.CoreGadgets.MissionAssistant.ExtraImage.RequestType.Kettei, m_Data.KYOGINO, m_Data.SUBNO, m_Data.ROUNDNO, m_Data.KUMINO);

                // mhtmlリクエストファイル作成
                DRADEBEX.CoreGadgets.MissionAssistant.ExtraImage.ExtraImageRecorder.RequestToCreateMHtmlIndex(DRADEBEX.CoreGadgets.MissionAssistant.ExtraImage.RequestType.Kettei);

                // 競技結果フラグを終了にする
                using (TransactionHelper.Scope) { 
                    // Marks the event Completed inside a transaction and commits before the page
                    // leaves.
                    this.UpdateKyogiFlg(GenericCodeMap.GroupOf("EventState").GetValue("Completed").Code);
                    DataAccessClient.Commit();
                }

                // 終了のため、戻る
                PrimaryGears.BackToPrevious();
            } catch (System.Exception exception) {
                // Errors are only logged, and any steps already run stay done; the page stays
                // open.
                LogSender.SendTraceLog(TraceType.Error, exception);
            }    
        }
        #endregion
    }
}
