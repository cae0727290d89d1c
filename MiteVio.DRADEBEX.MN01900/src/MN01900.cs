/*
 * Hosts seven tab pages, each holding one child control (MN01901 to MN01907), and turns the
 * selected tab, plus the round and radio choice in MN01903, into a kind number. That number and a
 * layout number from the shared preview choices are packed with the tab data into a CSousin
 * object, which sends them through Exec. The host function buttons and the F1 and F5 keys from
 * every child lead into the same send, preview, clear and reload paths. Changing tabs or selecting
 * an event reloads the visible tab, remembers the layout chosen for each kind number and rebuilds
 * the preview layout list. A polling timer reloads MN01903 while the page is open. Separate entry
 * points send automatically or send live results, and the live result row positions carry over
 * between calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Threading;
using System.Windows.Forms;

using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.PageBuilder;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;
using MiteVio.DRADEBEX.ClientUtilities.Transmission;
using MiteVio.DRADEBEX.UM00100;

namespace MiteVio.DRADEBEX.MN01900
{
    //電光掲示盤表示
    [PageDefinition(PageType.Fundamental, "MN01900")]
    [PageLinkage(new string[] { "MN01902" })]
    public class MN01900 : UserControl, IPage, IHostFunctionClient
    {
        private System.ComponentModel.IContainer components;
        // Tab indexes follow the order the pages are added: 0 free layout, 1 condition info, 2
        // competition info, 3 time race totals, 4 combined totals, 5 dual meet totals, 6 event
        // list. GetSyubetsuNO, OnReload and OnPolling all switch on these indexes, so reordering
        // the tabs changes what is reloaded and sent.
        public System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage フリーレイアウト;
        private System.Windows.Forms.TabPage コンディション情報;
        private System.Windows.Forms.TabPage 競技情報;
        private System.Windows.Forms.TabPage タイムレース集計;
        private System.Windows.Forms.TabPage 混成集計;
        private System.Windows.Forms.TabPage 対抗戦集計;
        private System.Windows.Forms.TabPage 競技一覧;
        private MN01901 MN01901;
        private MN01902 MN01902;
        // Holds the selected round and the radio index that most competition-tab kind numbers
        // depend on.
        public MN01903 MN01903;
        private MN01904 MN01904;
        private MN01905 MN01905;
        private MN01906 MN01906;
        private MN01907 MN01907;

        //ホストファンクションの格納クラス
        private PageHostFunctionHolder hostFunctions = new PageHostFunctionHolder();
        // Supplies the board number that the constructor copies into tblLayoutName, and is handed
        // to MN01901 when the page opens.
        private TDenko denko = new TDenko();
        // Static, so every instance of this page shares one set of preview choices. Its Value is
        // the layout row picked in the PREVIEW function and is read by GetLayoutNo and
        // LayoutSetting. The list is refilled with the rows for the current kind number on each
        // tab change.
        public static PrecachedFunctionParameters previewButtonParameters = new PrecachedFunctionParameters();
        // Holds the DATA entry taken from the volatile shared data on every page change, and is
        // given to MN01903 when the page opens.
        private object _post;
        // Shared data of the MN01902 dialog, fetched in OnShowPreview just before SetSendData
        // writes into it. SetSendData depends on this having been assigned first.
        private SharedData sendData;
        // Layout name rows whose Items are filtered by kind number to build the preview choices.
        TtblLayoutName tblLayoutName = new TtblLayoutName();
        // Created in the constructor, started when the page opens and stopped when it closes.
        private System.Windows.Forms.Timer pollingTimer;
        // Last positive kind number seen by LayoutSetting. It starts at 0, so the first layout
        // name saved goes under key 0.
        private int PreSyubetuNo;
        // Maps a kind number to the layout name last chosen for it, so that returning to a kind
        // restores its layout. A key is removed before it is added again, so Add never meets a
        // duplicate.
        private Dictionary<int, string> SyubetuLayout_Set = new Dictionary<int, string>();
        // Keeps the relative page id from the first page change after it was empty. A Closed event
        // with the same id resets the competition tab and empties this again.
        private string _relativePageId;
        
        //ライブリザルト配信に関する表示行インデックス
        private int liveResultDispRowIndex;
        // Together with liveResultDispRowIndex, these four positions are handed to CSousin before
        // each live result send and read back after it. Each send therefore continues from where
        // the last one stopped, and LiveResultInit sets all four to 0.
        private int liveResultDispBeforRowIndex;
        private int liveResultSendRowIndex;
        private int liveResultSendedRowIndex;
        
        // Scroll position read from FirstDisplayedScrollingRowIndex in the shared data on every
        // page change and given to MN01903 when the page opens. A null entry converts to 0.
        private int mTimeTableFirstDisplayedScrollingRowIndex;
        
        // 基録・着順の単位切替に関する処理
        private bool mLiveResultKirokuTaniChangeFlg;

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を破棄しない場合は、falseです。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the base class disposes the child
            // controls held in Controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.フリーレイアウト = new System.Windows.Forms.TabPage();
            this.MN01901 = new MiteVio.DRADEBEX.MN01900.MN01901();
            this.コンディション情報 = new System.Windows.Forms.TabPage();
            this.MN01902 = new MiteVio.DRADEBEX.MN01900.MN01902();
            this.競技情報 = new System.Windows.Forms.TabPage();
            this.MN01903 = new MiteVio.DRADEBEX.MN01900.MN01903();
            this.タイムレース集計 = new System.Windows.Forms.TabPage();
            this.MN01904 = new MiteVio.DRADEBEX.MN01900.MN01904();
            this.混成集計 = new System.Windows.Forms.TabPage();
            this.MN01905 = new MiteVio.DRADEBEX.MN01900.MN01905();
            this.対抗戦集計 = new System.Windows.Forms.TabPage();
            this.MN01906 = new MiteVio.DRADEBEX.MN01900.MN01906();
            this.競技一覧 = new System.Windows.Forms.TabPage();
            this.MN01907 = new MiteVio.DRADEBEX.MN01900.MN01907();
            this.tabControl1.SuspendLayout();
            this.フリーレイアウト.SuspendLayout();
            this.コンディション情報.SuspendLayout();
            this.競技情報.SuspendLayout();
            this.タイムレース集計.SuspendLayout();
            this.混成集計.SuspendLayout();
            this.対抗戦集計.SuspendLayout();
            this.競技一覧.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.フリーレイアウト);
            this.tabControl1.Controls.Add(this.コンディション情報);
            this.tabControl1.Controls.Add(this.競技情報);
            this.tabControl1.Controls.Add(this.タイムレース集計);
            this.tabControl1.Controls.Add(this.混成集計);
            this.tabControl1.Controls.Add(this.対抗戦集計);
            this.tabControl1.Controls.Add(this.競技一覧);
            this.tabControl1.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tabControl1.Location = new System.Drawing.Point(10, 8);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 2;
            this.tabControl1.Size = new System.Drawing.Size(990, 639);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // フリーレイアウト
            // 
            this.フリーレイアウト.BackColor = System.Drawing.SystemColors.Control;
            this.フリーレイアウト.Controls.Add(this.MN01901);
            this.フリーレイアウト.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.フリーレイアウト.Location = new System.Drawing.Point(4, 25);
            this.フリーレイアウト.Name = "フリーレイアウト";
            this.フリーレイアウト.Size = new System.Drawing.Size(982, 610);
            this.フリーレイアウト.TabIndex = 0;
            this.フリーレイアウト.Text = "フリーレイアウト";
            // 
            // MN01901
            // 
            this.MN01901.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.MN01901.BackColor = System.Drawing.SystemColors.Control;
            this.MN01901.ColorCount = -1;
            this.MN01901.ColumnCount = -1;
            this.MN01901.Font = new System.Drawing.Font("MS UI Gothic", 11F);
            this.MN01901.Location = new System.Drawing.Point(8, -2);
            this.MN01901.Margin = new System.Windows.Forms.Padding(0);
            this.MN01901.Name = "MN01901";
            this.MN01901.RowCount = -1;
            this.MN01901.Size = new System.Drawing.Size(970, 605);
            this.MN01901.TabIndex = 0;
            // 
            // コンディション情報
            // 
            this.コンディション情報.BackColor = System.Drawing.SystemColors.Control;
            this.コンディション情報.Controls.Add(this.MN01902);
            this.コンディション情報.Location = new System.Drawing.Point(4, 25);
            this.コンディション情報.Name = "コンディション情報";
            this.コンディション情報.Size = new System.Drawing.Size(982, 610);
            this.コンディション情報.TabIndex = 1;
            this.コンディション情報.Text = "コンディション情報";
            // 
            // MN01902
            // 
            this.MN01902.BackColor = System.Drawing.SystemColors.Control;
            this.MN01902.Font = new System.Drawing.Font("MS UI Gothic", 11F);
            this.MN01902.Location = new System.Drawing.Point(4, 0);
            this.MN01902.Margin = new System.Windows.Forms.Padding(0);
            this.MN01902.Name = "MN01902";
            this.MN01902.Size = new System.Drawing.Size(986, 605);
            this.MN01902.TabIndex = 0;
            // 
            // 競技情報
            // 
            this.競技情報.BackColor = System.Drawing.SystemColors.Control;
            this.競技情報.Controls.Add(this.MN01903);
            this.競技情報.Location = new System.Drawing.Point(4, 25);
            this.競技情報.Name = "競技情報";
            this.競技情報.Size = new System.Drawing.Size(982, 610);
            this.競技情報.TabIndex = 2;
            this.競技情報.Text = "競技情報";
            // 
            // MN01903
            // 
            this.MN01903.BackColor = System.Drawing.SystemColors.Control;
            this.MN01903.Font = new System.Drawing.Font("MS UI Gothic", 11F);
            this.MN01903.Location = new System.Drawing.Point(4, 0);
            this.MN01903.Name = "MN01903";
            this.MN01903.SelectedRound = null;
            this.MN01903.Size = new System.Drawing.Size(986, 605);
            this.MN01903.TabIndex = 1;
            // 
            // タイムレース集計
            // 
            this.タイムレース集計.BackColor = System.Drawing.SystemColors.Control;
            this.タイムレース集計.Controls.Add(this.MN01904);
            this.タイムレース集計.Location = new System.Drawing.Point(4, 25);
            this.タイムレース集計.Name = "タイムレース集計";
            this.タイムレース集計.Size = new System.Drawing.Size(982, 610);
            this.タイムレース集計.TabIndex = 3;
            this.タイムレース集計.Text = "タイムレース集計";
            // 
            // MN01904
            // 
            this.MN01904.BackColor = System.Drawing.SystemColors.Control;
            this.MN01904.Font = new System.Drawing.Font("MS UI Gothic", 11F);
            this.MN01904.Location = new System.Drawing.Point(4, 0);
            this.MN01904.Name = "MN01904";
            this.MN01904.Size = new System.Drawing.Size(986, 605);
            this.MN01904.TabIndex = 0;
            // 
            // 混成集計
            // 
            this.混成集計.BackColor = System.Drawing.SystemColors.Control;
            this.混成集計.Controls.Add(this.MN01905);
            this.混成集計.Location = new System.Drawing.Point(4, 25);
            this.混成集計.Name = "混成集計";
            this.混成集計.Size = new System.Drawing.Size(982, 610);
            this.混成集計.TabIndex = 4;
            this.混成集計.Text = "混成集計";
            // 
            // MN01905
            // 
            this.MN01905.BackColor = System.Drawing.SystemColors.Control;
            this.MN01905.Font = new System.Drawing.Font("MS UI Gothic", 11F);
            this.MN01905.Location = new System.Drawing.Point(4, 0);
            this.MN01905.Name = "MN01905";
            this.MN01905.Size = new System.Drawing.Size(986, 605);
            this.MN01905.TabIndex = 0;
            // 
            // 対抗戦集計
            // 
            this.対抗戦集計.BackColor = System.Drawing.SystemColors.Control;
            this.対抗戦集計.Controls.Add(this.MN01906);
            this.対抗戦集計.Location = new System.Drawing.Point(4, 25);
            this.対抗戦集計.Name = "対抗戦集計";
            this.対抗戦集計.Size = new System.Drawing.Size(982, 610);
            this.対抗戦集計.TabIndex = 5;
            this.対抗戦集計.Text = "対抗戦集計";
            // 
            // MN01906
            // 
            this.MN01906.BackColor = System.Drawing.SystemColors.Control;
            this.MN01906.Font = new System.Drawing.Font("MS UI Gothic", 11F);
            this.MN01906.Location = new System.Drawing.Point(4, 0);
            this.MN01906.Name = "MN01906";
            this.MN01906.Size = new System.Drawing.Size(986, 605);
            this.MN01906.TabIndex = 0;
            // 
            // 競技一覧
            // 
            this.競技一覧.BackColor = System.Drawing.SystemColors.Control;
            this.競技一覧.Controls.Add(this.MN01907);
            this.競技一覧.Location = new System.Drawing.Point(4, 25);
            this.競技一覧.Name = "競技一覧";
            this.競技一覧.Size = new System.Drawing.Size(982, 610);
            this.競技一覧.TabIndex = 6;
            this.競技一覧.Text = "競技一覧";
            // 
            // MN01907
            // 
            this.MN01907.BackColor = System.Drawing.SystemColors.Control;
            this.MN01907.Font = new System.Drawing.Font("MS UI Gothic", 11F);
            this.MN01907.Location = new System.Drawing.Point(4, 0);
            this.MN01907.Name = "MN01907";
            this.MN01907.Size = new System.Drawing.Size(986, 605);
            this.MN01907.TabIndex = 0;
            // 
            // MN01900
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.tabControl1);
            this.Name = "MN01900";
            this.Size = new System.Drawing.Size(1018, 650);
            this.tabControl1.ResumeLayout(false);
            this.フリーレイアウト.ResumeLayout(false);
            this.コンディション情報.ResumeLayout(false);
            this.競技情報.ResumeLayout(false);
            this.タイムレース集計.ResumeLayout(false);
            this.混成集計.ResumeLayout(false);
            this.対抗戦集計.ResumeLayout(false);
            this.競技一覧.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        // Exposes, through IHostFunctionClient, the function set registered in the constructor.
        public MiteVio.DRADEBEX.CoreGadgets.PageBuilder.PageHostFunctionHolder HostFunctions
        {
            get { return hostFunctions; }
        }

        /// <summary>
        /// ページIDを返却します
        /// </summary>
        public string PageId
        {
            // Matches the id given in the PageDefinition attribute.
            get { return "MN01900"; }
        }

        public string PageName
        {
            get { return "電光掲示盤表示"; }
        }

        /// <summary>
        /// ページのコントロールを返却します
        /// </summary>
        public Control Control
        {
            get { return this; }
        }

        // Set from the DATA entry in OnPageChanged, and read here only when MN01903 is initialized
        // on open.
        public object post
        {
            get { return _post; }
            set { _post = value; }
        }


        #region イベント定義

        /// <summary>
        /// ファンクションメニュー選択時
        /// </summary>
        /// <param name="e"></param>
        private void OnHostFunctionCalled(HostFunctionEventArgs e)
        {
            // Dispatches on the function ids registered in the constructor. Each match returns at
            // once, so only an id that matches nothing reaches the message box at the end.
            // Renaming an id in the constructor without renaming it here sends that button to the
            // message box.
            if (e.CalledFunction.Id.Equals("SEND"))
            {
                OnSousin();
                return;
            }
            if (e.CalledFunction.Id.Equals("PREVIEW"))
            {
                OnShowPreview();
                return;
            }

            if (e.CalledFunction.Id.Equals("DELETE"))
            {
                OnClear();
                return;
            }
            if (e.CalledFunction.Id.Equals("LAYOUTEDIT"))
            {
                // Switches to the layout editing page by its page id.
                PrimaryGears.ShowPage("MN02000");
                return;
            }
            if (e.CalledFunction.Id.Equals("RELOAD"))
            {
                OnReload();
                return;
            }
            // Reached only for an id not listed above.
            MessageBox.Show("不正イベント受信");
        }

        /// <summary>
        /// ページ変更
        /// </summary>
        /// <param name="e"></param>
        public void OnPageChanged(PageChangedEventArgs e)
        {
            // Keeps the first relative page id seen while the field is empty. Later events do not
            // overwrite it until a matching Closed event clears it.
            if (string.IsNullOrEmpty(this._relativePageId)) { this._relativePageId = e.RelativePageId; }
            // Both shared values are refreshed on every event, opened or closed, before the branch
            // below.
            post = e.SharedData.Volatilly["DATA"];
            mTimeTableFirstDisplayedScrollingRowIndex = Convert.ToInt32(e.SharedData.Volatilly["FirstDisplayedScrollingRowIndex"]);
            if (e.OccurredEvent == PageHostEvent.Opened)
            {
                #region ダイアログから以降してきたとき以外の場合
                // Coming back from the MN01902 dialog only restarts polling and returns. The tabs
                // keep their data, and LayoutSetting at the end is skipped.
                if (e.RelativePageId == "MN01902")
                {
                    this.pollingTimer.Start();
                    return;
                }
                // Full initialization: every child loads its data, and MN01903 gets the DATA
                // object and the scroll position. The layout names are reloaded, then the
                // tab-change handler is called directly to reload the visible tab and rebuild the
                // preview list before polling starts.
                this.MN01901.InitializeData(this.denko);
                this.MN01902.InitializeData();
                this.MN01904.InitializeData();
                this.MN01905.InitializeData();
                this.MN01906.InitializeData();
                this.MN01907.InitializeData();
                this.MN01903.InitializeData(this.post, this.mTimeTableFirstDisplayedScrollingRowIndex);
                this.tblLayoutName.GetLayoutName();
                this.tabControl1_SelectedIndexChanged(null, null);
                this.pollingTimer.Start();
                #endregion
            }
            else if (e.OccurredEvent == PageHostEvent.Closed)
            {
                #region ページクローズ時
                // Only a close that matches the stored relative page id returns to the competition
                // tab and clears the selected round. Setting SelectedIndex to 2 raises
                // SelectedIndexChanged when a different tab was showing.
                if (!string.IsNullOrEmpty(this._relativePageId) && this._relativePageId.Equals(e.RelativePageId))
                {
                    this.tabControl1.SelectedIndex = 2;
                    this._relativePageId = string.Empty;
                    this.MN01903.SelectedRound = null;
                    this.MN01903.ClearData();
                }
                // フォームを閉じる時
                this.pollingTimer.Stop();
                #endregion
            }
            // Runs after both the Opened and the Closed handling, but not after the dialog-return
            // shortcut above.
            LayoutSetting();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MN01900()
        {
            // InitializeComponent has to run first, because the registrations below attach to the
            // child controls it creates.
            InitializeComponent();

            // The board number is assigned before GetLayoutName runs, so the load sees it.
            tblLayoutName.DENKONO = denko.DenkoNo;
            tblLayoutName.GetLayoutName();
            // PageHostFunctionの初期化。
            HostFunctions.Register(
                new PageHostFunction("SEND", "送信(F1)", true, FunctionIconAlignment.Left),
                new PageHostFunction("PREVIEW", "ﾌﾟﾚﾋﾞｭｰ", true, FunctionIconAlignment.Left, previewButtonParameters),
                new PageHostFunction("DELETE", "消去(F5)", true),
                new PageHostFunction("LAYOUTEDIT", "ﾚｲｱｳﾄ編集", true),
                new PageHostFunction("RELOAD", "再表示", true, FunctionIconAlignment.Right)

                );
            // Every registered button press arrives in OnHostFunctionCalled, which dispatches on
            // the ids given above. PREVIEW also carries the shared previewButtonParameters.
            HostFunctions.Called += new HostFunctionEventHandler(this.OnHostFunctionCalled);
            // Selecting an event in MN01903 reuses the tab-change handler, so the kind number, the
            // layout memory and the preview choices are recomputed as if the tab had changed.
            this.MN01903.KyougiSelectEvent += new MN01903.KyougiSelectEventHandleer(this.tabControl1_SelectedIndexChanged);
            // イベントの登録
            MN01901.FunctionKeyDownEvent += new MN01901FunctionKeyDownEventHandleer(FunctionKeyDownEvent);
            // F1 and F5 pressed in any of the seven child controls, MN01901 above included, reach
            // FunctionKeyDownEvent, which maps them to send and clear.
            MN01902.FunctionKeyDownEvent += new MN01902FunctionKeyDownEventHandleer(FunctionKeyDownEvent);
            MN01903.FunctionKeyDownEvent += new MN01903.MN01903FunctionKeyDownEventHandleer(FunctionKeyDownEvent);
            MN01904.FunctionKeyDownEvent += new MN01904FunctionKeyDownEventHandleer(FunctionKeyDownEvent);
            MN01905.FunctionKeyDownEvent += new MN01905FunctionKeyDownEventHandleer(FunctionKeyDownEvent);
            MN01906.FunctionKeyDownEvent += new MN01906FunctionKeyDownEventHandleer(FunctionKeyDownEvent);
            MN01907.FunctionKeyDownEvent += new MN01907FunctionKeyDownEventHandleer(FunctionKeyDownEvent);
            // The timer is created even when polling is turned off, so Start and Stop in
            // OnPageChanged always have an object to act on.
            this.pollingTimer = new System.Windows.Forms.Timer();
            int reload;
            // The Reload setting is in seconds. A value that is not an integer, or is zero or
            // negative, returns here before Tick is attached, so the timer still starts and stops
            // but runs no handler.
            if (!int.TryParse(PrimaryGears.MissionSettings["Flag"]["Reload"].Value, out reload) || reload <= 0) return;
            // Converts seconds to milliseconds; for example, Reload 5 gives an interval of 5000.
            this.pollingTimer.Interval = 1000 * reload;
            this.pollingTimer.Tick += new EventHandler(this.OnPolling);
            // Stays stopped until OnPageChanged starts it on open.
            this.pollingTimer.Stop();
        }
        
        /// <summary>
        /// リロードタイマー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPolling(object sender, EventArgs e)
        {
            try
            {
                // Only the competition tab (index 2) is refreshed on each tick; other tabs are
                // left as they are.
                switch (this.tabControl1.SelectedIndex)
                {
                    case 2:
                        this.MN01903.Reload();
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so one failed reload does not stop later
                // ticks.
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }
        
        /// <summary>
        /// プレビューボタン
        /// </summary>
        public void OnShowPreview()
        {
            // The order matters: the dialog's shared data is fetched, SetSendData fills it, and
            // only then is the dialog shown, so it opens with the current values.
            sendData = PrimaryGears.GetSharedData("MN01902");
            //プレビュー画面データセット
            SetSendData();

            // When OnPageChanged later sees MN01902 as the relative page on open, it only restarts
            // polling.
            PrimaryGears.ShowDialog("MN01902");
        }

        /// <summary>
        /// 送信用データセット
        /// </summary>
        private void SetSendData()
        {
            // Kind and layout numbers are worked out the same way as in OnSousin, so the preview
            // shows the numbers a send would use.
            int SyubetsuNo = GetSyubetsuNO();
            int nLayoutNo = GetLayoutNo();

            // Values are written under fixed key names, one for each grid or setting of every tab,
            // whichever tab is selected.
            sendData.Volatilly.SetValue("SYUBETUNO", SyubetsuNo);      // 種別番号
            sendData.Volatilly.SetValue("LAYOUTNO", nLayoutNo);        // レイアウト番号

            //フリーレイアウトの値をセット
            sendData.Volatilly.SetValue("richDenko", this.MN01901.richTextFreeLayout);  // フリーレイアウト

            // コンディション情報の値をセット
            sendData.Volatilly.SetValue("tblCondition", this.MN01902.ConditionDGV);      // コンディション情報

            // 競技情報の値をセット
            sendData.Volatilly.SetValue("tblKyougiResult", this.MN01903.ResultDGV);      // 競技結果
            sendData.Volatilly.SetValue("tblKanmonResult", this.MN01903.KanmonResultDGV); // 監門
            sendData.Volatilly.SetValue("tblKukanResult", this.MN01903.KukanResultDGV);   // 区間
            sendData.Volatilly.SetValue("tblKyougiRekidai", this.MN01903.RekidaiDGV);    // 列代(インハイ用)
            sendData.Volatilly.SetValue("tblKyougiOrder", this.MN01903.OrderDGV);      //  スタート(インハイ用)
            sendData.Volatilly.SetValue("tblKyougiPlus", this.MN01903.PlusDGV);       //  プラス(インハイ用)
            sendData.Volatilly.SetValue("tblKyougiLap", this.MN01903.ResultLapDGV);     //  ラップ(インハイ用)
            // The page number is stored as a string, the same form OnSousin gives SelectedGroup.
            sendData.Volatilly.SetValue("SelectedGroup", this.MN01903.PageNo.ToString());
            sendData.Volatilly.SetValue("SelectedRound", this.MN01903.SelectedRound);  // ラウンド情報

            // タイムレース集計の値をセット
            sendData.Volatilly.SetValue("tblTimeRace", this.MN01904.TimeRaceDGV);      // タイムレース集計
            sendData.Volatilly.SetValue("tblTimeRaceRekidai", this.MN01904.RekidaiDGV);    // 列代
            sendData.Volatilly.SetValue("tblTimeRaceOrder", this.MN01904.OrderDGV);      // スタート
            sendData.Volatilly.SetValue("tblTimeRaceKyogi", this.MN01904.KyogiDGV);      // 競技

            // 混成集計の値をセット
            sendData.Volatilly.SetValue("tblKonsei", this.MN01905.KyogisyaDGV);     // 混成集計
            sendData.Volatilly.SetValue("tblKonseiRekidai", this.MN01905.RekidaiDGV);   // 列代
            sendData.Volatilly.SetValue("tblKonseiKyogi", this.MN01905.KyogiDGV);     // 競技

            // 対抗戦集計の値をセット
            sendData.Volatilly.SetValue("tblTaiko", this.MN01906.TaikoDGV);      // 対抗戦集計
            sendData.Volatilly.SetValue("tblTaikoKyogi", this.MN01906.KyogiDGV);     // 競技

            // 競技一覧の値をセット
            sendData.Volatilly.SetValue("tblTimeTable", this.MN01907.TimeTableDGV);   // タイムテーブルビュー
            // A null date is stored as the default value of its type, not as null.
            sendData.Volatilly.SetValue("KYOGIHIDUKE", this.MN01907.KyogiHiduke.GetValueOrDefault());    // 競技日付
            sendData.Volatilly.SetValue("KYOGISYUMOKU", this.MN01907.KYOGISYUMOKU);      // 競技種目
            sendData.Volatilly.SetValue("KYOGISEIBETU", this.MN01907.KYOGISEIBETU);      // 競技性別
        }

        /// <summary>
        /// タブ選択
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The kind number is taken for the newly selected tab and used below to filter the
            // layout list.
            int SyubetsuNo = GetSyubetsuNO();
            // Also runs when the handler is called directly with null arguments, from
            // OnPageChanged and from event selection in MN01903.
            this.OnReload();
            // LayoutSetting runs before ClearValues, so it still sees the layout picked for the
            // previous kind and can save it.
            LayoutSetting();
            
            // Rebuilds the preview choices from each layout row with a matching kind number, keyed
            // by layout name. For example, on the condition tab (kind 16) only rows with SYUBETUNO
            // 16 are offered. With no round (-1) or no matching row, the list stays empty.
            previewButtonParameters.ClearValues();
            foreach (TLayoutName row in this.tblLayoutName.Items)
            {
                if (row.SYUBETUNO == SyubetsuNo) { previewButtonParameters.AddValue(row.LAYOUTMEI, row); }
            }
        }

        /// <summary>
        /// ファンクションキー(フォーム)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FunctionKeyDownEvent(object sender, KeyEventArgs e)
        {
            // F1 sends and F5 clears, the same as the SEND and DELETE buttons. Every other key is
            // ignored.
            switch (e.KeyCode)
            {
                case Keys.F1: //登録
                    OnSousin();
                    break;

                case Keys.F5: //キャンセル
                    OnClear();
                    break;
            }
        }
        #endregion

        #region Method

        /// <summary>
        /// 送信
        /// </summary>
        public void OnSousin()
        {
            try
            {
                // A fresh CSousin is built for each send and filled with the data of every tab,
                // whichever tab is selected, along with the kind number for the selected tab.
                CSousin obj = new CSousin();
                int nLayoutNo = GetLayoutNo();

                obj.SyubetuNo = GetSyubetsuNO();        // 種別番号
                obj.LayoutNo = nLayoutNo;               // レイアウト番号

                // フリーレイアウトの値をセット
                obj.RichDenko = this.MN01901.richTextFreeLayout;    // フリーレイアウト

                //コンディション情報の値をセット
                obj.TblCondition = this.MN01902.ConditionDGV;       // コンディション情報

                //競技情報の値をセット
                obj.TblKyougiResult = this.MN01903.ResultDGV;       // 競技結果
                obj.TblKanmonResult = this.MN01903.KanmonResultDGV; // 監門
                obj.TblKukanResult = this.MN01903.KukanResultDGV;   // 区間
                obj.TblKyougiRekidai = this.MN01903.RekidaiDGV;     // 列代
                obj.TblKyougiOrder = this.MN01903.OrderDGV;         // スタート順
                obj.TblKyougiPlus = this.MN01903.PlusDGV;           // プラス
                // 着順の単位をセット
                int nTyakudoriTaniFlg;
                // Only the value 1 turns the unit flag on; 0 or any other number turns it off. A
                // value that cannot be converted throws, the outer catch logs it, and nothing is
                // sent.
                nTyakudoriTaniFlg = Convert.ToInt32(PrimaryGears.MissionSettings["DenkoDispSetup"]["Tyakudori"].Value);
                if (nTyakudoriTaniFlg == 1)
                {
                    obj.TaykudoriTaniFlg = true; //着順単位表記 0.もブランク
                }
                else
                {
                    obj.TaykudoriTaniFlg = false; //着順単位表記 0.ブランク
                }
                // 競技名の着ぐるみをセット
                int nKyogimeiKiguFlg;
                // Same rule: 1 sets the flag and any other number clears it.
                nKyogimeiKiguFlg = Convert.ToInt32(PrimaryGears.MissionSettings["DenkoDispSetup"]["KyogiMeiKigu"].Value);
                if (nKyogimeiKiguFlg == 1)
                {
                    obj.KyogimeiKiguFlg = true;
                }
                else
                {
                    obj.KyogimeiKiguFlg = false;
                }
                obj.TblKyougiLap = this.MN01903.ResultLapDGV;       // ラップ(インハイ用)
                obj.SelectedGroup = this.MN01903.PageNo.ToString();
                obj.SelectedRoundData = this.MN01903.SelectedRound; // ラウンド

                //タイムレース集計の値をセット
                obj.TblTimeRace = this.MN01904.TimeRaceDGV;         // タイムレース集計
                obj.TblTimeRaceRekidai = this.MN01904.RekidaiDGV;   // 列代(インハイ用)
                obj.TblTimeRaceOrder = this.MN01904.OrderDGV;       // スタート(インハイ用)
                obj.TblTimeRaceKyogi = this.MN01904.KyogiDGV;       // 競技(インハイ用)

                //混成集計の値をセット
                obj.TblKonsei = this.MN01905.KyogisyaDGV;           // 混成集計
                obj.TblKonseiRekidai = this.MN01905.RekidaiDGV;     // 列代(インハイ用)
                obj.TblKonseiKyogi = this.MN01905.KyogiDGV;         // 競技(インハイ用)

                //対抗戦集計の値をセット
                obj.TblTaiko = this.MN01906.TaikoDGV;               // 対抗戦集計
                obj.TblTaikoKyogi = this.MN01906.KyogiDGV;          // 競技(インハイ用)

                //競技一覧の値をセット
                obj.TblTimeTable = this.MN01907.TimeTableDGV;       // タイムテーブルビュー
                obj.Kyogihiduke = this.MN01907.KyogiHiduke.GetValueOrDefault();        // 競技日付
                obj.Kyogisyumoku = this.MN01907.KYOGISYUMOKU;           // 競技種目
                obj.Kyogiseibetu = this.MN01907.KYOGISEIBETU;           // 競技性別

                // 送信中はボタンロックをかけ2重送信しないようにする
                try
                {
                    // SEND is disabled while Exec runs, so a second press cannot start another
                    // send. The finally block turns it back on even when Exec throws, and the
                    // exception then reaches the outer catch.
                    this.hostFunctions["SEND"].Enabled = false;
                    obj.Exec();
                    // Pending window messages are processed while SEND is still disabled.
                    Application.DoEvents();
                }
                finally
                {
                    this.hostFunctions["SEND"].Enabled = true;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a bad setting value, is logged and not rethrown.
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        /// <summary>
        /// 自動送信
        /// </summary>
        public void OnAutoSousin(Int32 tabSelectedIndex)
        {
            try
            {
                // Takes the tab index as an argument instead of reading tabControl1.SelectedIndex.
                // Only the competition info grids are filled, AutoSendFlg is set, and SEND is not
                // disabled around Exec.
                CSousin obj = new CSousin();
                // The layout number still comes from the shared preview choice.
                int nLayoutNo = GetLayoutNo();

                obj.SyubetuNo = GetSyubetsuNO_AutoSend(tabSelectedIndex);        // 種別番号
                obj.LayoutNo = nLayoutNo;               // レイアウト番号

                //競技情報の値をセット
                obj.TblKyougiResult = this.MN01903.ResultDGV;       // 競技結果
                obj.TblKanmonResult = this.MN01903.KanmonResultDGV; // 監門
                obj.TblKukanResult = this.MN01903.KukanResultDGV;   // 区間
                obj.TblKyougiRekidai = this.MN01903.RekidaiDGV;     // 列代
                obj.TblKyougiOrder = this.MN01903.OrderDGV;         // スタート順
                obj.TblKyougiPlus = this.MN01903.PlusDGV;           // プラス
                // 着順の単位をセット
                int nTyakudoriTaniFlg;
                nTyakudoriTaniFlg = Convert.ToInt32(PrimaryGears.MissionSettings["DenkoDispSetup"]["Tyakudori"].Value);
                if (nTyakudoriTaniFlg == 1)
                {
                    obj.TaykudoriTaniFlg = true; //着順単位表記 0.もブランク
                }
                else
                {
                    obj.TaykudoriTaniFlg = false; //着順単位表記 0.ブランク
                }
                // 競技名の着ぐるみをセット
                int nKyogimeiKiguFlg;
                nKyogimeiKiguFlg = Convert.ToInt32(PrimaryGears.MissionSettings["DenkoDispSetup"]["KyogiMeiKigu"].Value);
                if (nKyogimeiKiguFlg == 1)
                {
                    obj.KyogimeiKiguFlg = true;
                }
                else
                {
                    obj.KyogimeiKiguFlg = false;
                }
                obj.AutoSendFlg = true;
                obj.TblKyougiLap = this.MN01903.ResultLapDGV;       // ラップ(インハイ用)
                obj.SelectedGroup = this.MN01903.PageNo.ToString();
                obj.SelectedRoundData = this.MN01903.SelectedRound; // ラウンド
                obj.Exec();
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        /// <summary>
        /// ライブリザルト用 送信
        /// </summary>
        public void OnLiveResultSousin()
        {
            try
            {
                // Live result sends fill only the competition info grids, plus the flags and row
                // positions below.
                CSousin obj = new CSousin();
                
                // 基録の単位フラグをセット
                int nSetting;
                // Only 1 turns on the record unit flag.
                nSetting = Convert.ToInt32(PrimaryGears.MissionSettings["LiveResult"]["KirokuDispFlg"].Value);
                if (nSetting == 1)
                {
                    obj.LiveResultKirokuTaniFlg = true; // 着順単位表記 0.もブランク
                }
                else
                {
                    obj.LiveResultKirokuTaniFlg = false; // 着順単位表記 0.ブランク
                }
                // 送信の度に単位をセットするらしい(ＭＮ０１９０２参照）
                switch(mLiveResultKirokuTaniChangeFlg)
                {
                    // The change flag flips on every call, so successive sends pass true, false,
                    // true, and so on. The first call after construction passes true, because the
                    // field starts as false.
                    case true:
                        mLiveResultKirokuTaniChangeFlg = false;
                        break;
                    case false:
                        mLiveResultKirokuTaniChangeFlg = true;
                        break;
                }

                // The kind number comes from the round alone, not from the tab or the radio
                // choice.
                obj.SyubetuNo = GetSyubetsuNO_LiveResult();        // 種別番号
                obj.LayoutNo = GetLayoutNo();               // レイアウト番号
                obj.LiveResultFlg = true;                   // ライブリザルトフラグ

                // Row positions saved by the previous send are handed in here and read back after
                // Exec below.
                obj.LiveResultDispRowIndex = this.liveResultDispRowIndex;
                obj.LiveResultDispBeforRowIndex = this.liveResultDispBeforRowIndex;
                obj.LiveResultSendRowIndex = this.liveResultSendRowIndex;
                obj.LiveResultSendedRowIndex = this.liveResultSendedRowIndex;

                nSetting = Convert.ToInt32(PrimaryGears.MissionSettings["LiveResult"]["CommentFlg"].Value);
                if (nSetting == 1)
                {
                    obj.LiveResultCommentFlg = true; // コメントフラグ
                }
                else
                {
                    obj.LiveResultCommentFlg = false; // コメントフラグ
                }

                //競技情報の値をセット
                obj.TblKyougiResult = this.MN01903.ResultDGV;       // 競技結果
                obj.TblKanmonResult = this.MN01903.KanmonResultDGV; // 監門
                obj.TblKukanResult = this.MN01903.KukanResultDGV;   // 区間
                obj.TblKyougiRekidai = this.MN01903.RekidaiDGV;     // 列代
                obj.TblKyougiOrder = this.MN01903.OrderDGV;         // スタート順
                obj.TblKyougiPlus = this.MN01903.PlusDGV;           // プラス
                // Passes the value that was just flipped above.
                obj.LiveResultKirokuTaniChangeFlg = this.mLiveResultKirokuTaniChangeFlg;
                // 着順の単位をセット
                int nTyakudoriTaniFlg;
                nTyakudoriTaniFlg = Convert.ToInt32(PrimaryGears.MissionSettings["DenkoDispSetup"]["Tyakudori"].Value);
                if (nTyakudoriTaniFlg == 1)
                {
                    obj.TaykudoriTaniFlg = true; //着順単位表記 0.もブランク
                }
                else
                {
                    obj.TaykudoriTaniFlg = false; //着順単位表記 0.ブランク
                }
                // 競技名の着ぐるみをセット
                int nKyogimeiKiguFlg;
                nKyogimeiKiguFlg = Convert.ToInt32(PrimaryGears.MissionSettings["DenkoDispSetup"]["KyogiMeiKigu"].Value);
                if (nKyogimeiKiguFlg == 1)
                {
                    obj.KyogimeiKiguFlg = true;
                }
                else
                {
                    obj.KyogimeiKiguFlg = false;
                }
                obj.TblKyougiLap = this.MN01903.ResultLapDGV;       // ラップ(インハイ用)
                obj.SelectedGroup = this.MN01903.PageNo.ToString();
                obj.SelectedRoundData = this.MN01903.SelectedRound; // ラウンド
                obj.Exec();
                Application.DoEvents();

                // Copies the positions CSousin holds after Exec, so the next call resumes from
                // them. If Exec throws, these lines are skipped and the old positions remain.
                this.liveResultDispRowIndex = obj.LiveResultDispRowIndex;
                this.liveResultDispBeforRowIndex = obj.LiveResultDispBeforRowIndex;
                this.liveResultSendRowIndex = obj.LiveResultSendRowIndex;
                this.liveResultSendedRowIndex = obj.LiveResultSendedRowIndex;
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        // ライブリザルトの初期化
        public void LiveResultInit()
        {
            // Returns all four positions to 0, so the next live result send starts from the
            // beginning.
            this.liveResultDispRowIndex = 0;
            this.liveResultDispBeforRowIndex = 0;
            this.liveResultSendRowIndex = 0;
            this.liveResultSendedRowIndex = 0;
        }

        /// <summary>
        /// クリア
        /// </summary>
        private void OnClear()
        {
            // Clearing needs no tab data; a new CSousin is created only to call Clear.
            CSousin obj = new CSousin();
            obj.Clear();
        }

        /// <summary>
        /// 再表示
        /// </summary>
        private void OnReload()
        {
            try
            {
                // Each tab index maps to its child's refresh call. Index 0 (free layout) has no
                // branch, so nothing is reloaded there. Errors are logged, not rethrown, so the
                // tab change that called this still goes on.
                if (this.tabControl1.SelectedIndex == 1)
                {
                    this.MN01902.InitializeData();
                }
                else if (this.tabControl1.SelectedIndex == 2)
                {
                    this.MN01903.Reload();
                }
                else if (this.tabControl1.SelectedIndex == 3)
                {
                    this.MN01904.ReloadDisp();
                }
                else if (this.tabControl1.SelectedIndex == 4)
                {
                    this.MN01905.ReloadDisp();
                }
                else if (this.tabControl1.SelectedIndex == 5)
                {
                    this.MN01906.ReloadDisp();
                }
                else if (this.tabControl1.SelectedIndex == 6)
                {
                    this.MN01907.DisplayMainGrid();
                }
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }
        #endregion

        /// <summary>
        /// 種別Noを取得し、返します
        /// </summary>
        private int GetSyubetsuNO()
        {
            // Maps the selected tab to a kind number; for the competition tab, the radio index and
            // the round flags decide it. It starts at 0, so the free layout tab, a tab index
            // outside 0 to 6, or a round whose flags match no branch all return 0. The competition
            // tab with no round returns -1.
            int nSyubetsuNo = 0;
            switch (tabControl1.SelectedIndex)
            {
                case 0:
                    {
                        nSyubetsuNo = 0; //フリーレイアウト
                        break;
                    }
                case 1:
                    {
                        nSyubetsuNo = 16; //コンディション情報
                        break;
                    }
                case 2:
                    {
                        //競技情報
                        if (this.MN01903.SelectedRound != null)
                        {
                            // Inside these case blocks, break leaves the inner switch once a
                            // condition matches, so the first true condition wins.
                            switch (this.MN01903.GetCheckedRadioIndex())
                            {
                                case 0:
                                    {
                                        // Order matters: relay is tested before track, so a round
                                        // flagged as both gets 27. For example, radio 0 with a
                                        // non-mixed track round fails the relay test and returns
                                        // 1.
                                        if (this.MN01903.SelectedRound.IsRelayEvent) { nSyubetsuNo = 27; break; }//[１]通常－競技結果-リレー
                                        if (this.MN01903.SelectedRound.IsTrackEvent && !this.MN01903.SelectedRound.IsMixedEvent) { nSyubetsuNo = 1; break; } //[１]通常－競技結果－種目-トラック
                                        if (this.MN01903.SelectedRound.IsTrackEvent && this.MN01903.SelectedRound.IsMixedEvent) { nSyubetsuNo = 5; break; }//[１]通常－競技結果－混成-トラック
                                        // High jump and throw share the same numbers (7 alone, 11
                                        // mixed), while the length jumps have their own (31 and
                                        // 35).
                                        if (this.MN01903.SelectedRound.IsJumpOfHeightEvent && !this.MN01903.SelectedRound.IsMixedEvent) { nSyubetsuNo = 7; break; }//[１]通常－競技結果－種目-跳躍
                                        if (this.MN01903.SelectedRound.IsJumpOfHeightEvent && this.MN01903.SelectedRound.IsMixedEvent) { nSyubetsuNo = 11; break; }//[１]通常－競技結果－混成-跳躍
                                        if (this.MN01903.SelectedRound.IsThrowEvent && !this.MN01903.SelectedRound.IsMixedEvent) { nSyubetsuNo = 7; break; }//[１]通常－競技結果－種目-投擲
                                        if (this.MN01903.SelectedRound.IsThrowEvent && this.MN01903.SelectedRound.IsMixedEvent) { nSyubetsuNo = 11; break; }//[１]通常－競技結果－混成-投擲
                                        if (this.MN01903.SelectedRound.IsJumpOfLengthEvent && !this.MN01903.SelectedRound.IsMixedEvent) { nSyubetsuNo = 31; break; }//[１]通常－競技結果－種目-跳躍
                                        if (this.MN01903.SelectedRound.IsJumpOfLengthEvent && this.MN01903.SelectedRound.IsMixedEvent) { nSyubetsuNo = 35; break; }//[１]通常－競技結果－混成-跳躍
                                        // Road races split on SYUMOKUKUBUN: the RoadRace or
                                        // WalkingRace code gives 20, and any other road race gives
                                        // 23.
                                        if (this.MN01903.SelectedRound.IsRoadRaceEvent) {
                                            if (this.MN01903.SelectedRound.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("RoadRace")).Code || this.MN01903.SelectedRound.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("WalkingRace")).Code) { nSyubetsuNo = 20; break; };//[２]通常－順位１－ロードレース
                                            nSyubetsuNo = 23; break;//[２]通常－通過２-ロードレース
                                        }
                                        break;
                                    }
                                case 1:
                                    {
                                        // Only radio 1 with a non-mixed length jump gets 33.
                                        // Everything else, mixed length jumps included, gets 9.
                                        if (this.MN01903.SelectedRound.IsJumpOfLengthEvent && !this.MN01903.SelectedRound.IsMixedEvent) { nSyubetsuNo = 33; break; }
                                        nSyubetsuNo = 9;//[１]通常－順位１-フィールド
                                        break;
                                    }
                                case 2:
                                    {
                                        if (this.MN01903.SelectedRound.IsRelayEvent) { nSyubetsuNo = 29; break; }//[１]通常－競技結果－混成－リレー
                                        // Non-relay rounds all get 3, whatever their event type.
                                        nSyubetsuNo = 3; break;//[３]通常－平行記録
                                    }
                                case 3:
                                    {
                                        // Radio 3 keeps the order of radio 0 with its own numbers:
                                        // 28, 2, 6, 8, 12, 32 and 36.
                                        if (this.MN01903.SelectedRound.IsRelayEvent) { nSyubetsuNo = 28; break; }//[２]通常－通過２－リレー
                                        if (this.MN01903.SelectedRound.IsTrackEvent && !this.MN01903.SelectedRound.IsMixedEvent) { nSyubetsuNo = 2; break; }//[２]通常－通過２－トラック
                                        if (this.MN01903.SelectedRound.IsTrackEvent && this.MN01903.SelectedRound.IsMixedEvent) { nSyubetsuNo = 6; break; }//[２]通常－通過２－混成-トラック
                                        if (this.MN01903.SelectedRound.IsJumpOfHeightEvent && !this.MN01903.SelectedRound.IsMixedEvent) { nSyubetsuNo = 8; break; }//[２]通常－通過２－跳躍
                                        if (this.MN01903.SelectedRound.IsJumpOfHeightEvent && this.MN01903.SelectedRound.IsMixedEvent) { nSyubetsuNo = 12; break; }//[２]通常－通過２－混成-跳躍
                                        if (this.MN01903.SelectedRound.IsThrowEvent && !this.MN01903.SelectedRound.IsMixedEvent) { nSyubetsuNo = 8; break; }//[２]通常－通過２－投擲
                                        if (this.MN01903.SelectedRound.IsThrowEvent && this.MN01903.SelectedRound.IsMixedEvent) { nSyubetsuNo = 12; break; }//[２]通常－通過２－混成-投擲
                                        if (this.MN01903.SelectedRound.IsJumpOfLengthEvent && !this.MN01903.SelectedRound.IsMixedEvent) { nSyubetsuNo = 32; break; }//[２]通常－通過２－跳躍
                                        if (this.MN01903.SelectedRound.IsJumpOfLengthEvent && this.MN01903.SelectedRound.IsMixedEvent) { nSyubetsuNo = 36; break; }//[２]通常－通過２－混成-跳躍
                                        // For road races, IsSelectedLocale chooses within a pair.
                                        // The RoadRace or WalkingRace codes give 22 when it is set
                                        // and 21 when it is not; other road races give 25 and 24.
                                        if (this.MN01903.SelectedRound.IsRoadRaceEvent) {
                                            if (this.MN01903.SelectedRound.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("RoadRace")).Code || this.MN01903.SelectedRound.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("WalkingRace")).Code) {
                                                if (this.MN01903.SelectedRound.IsSelectedLocale) { nSyubetsuNo = 22; break; }//[２]通常－通過２-ロードレース-区間
                                                nSyubetsuNo = 21; break;//[２]通常－順位２‐ロードレース-区間'下段ラベル「距離」
                                            }
                                            if (this.MN01903.SelectedRound.IsSelectedLocale) { nSyubetsuNo = 25; break; }//[２]通常－通過２-ロードレース-下段ラベル「区間」
                                            nSyubetsuNo = 24; break;//[２]通常－順位２‐ロードレース-下段ラベル「距離」
                                        }
                                        break;
                                    }
                                case 4:
                                    {
                                        // Radios 4 and 6 do not look at the round's flags.
                                        nSyubetsuNo = 10;//[１]通常－得点-フィールド
                                        break;
                                    }
                                case 5:
                                    {
                                        // Radio 5 splits only on road race: 26 for road races, 30
                                        // for every other round.
                                        if (this.MN01903.SelectedRound.IsRoadRaceEvent) { nSyubetsuNo = 26; break; }//[１]通常－所属-順位１-ロードレース-中段ラベル「区間」
                                        nSyubetsuNo = 30; break;//[１]通常－所属-順位１‐ロードレース-中段ラベル「距離」
                                    }
                                case 6:
                                    {
                                        nSyubetsuNo = 19;//[２]通常－得点２-フィールド
                                        break;
                                    }
                            }
                        }
                        else
                        {
                            // -1 marks that no round is selected. LayoutSetting skips it, because
                            // it acts only on a positive number.
                            nSyubetsuNo = -1; //未選択
                        }
                        break;
                    }
                case 3:
                    {
                        // The totals tabs and the list tab use fixed numbers that do not depend on
                        // MN01903.
                        nSyubetsuNo = 18;  // タイムレース集計
                        break;
                    }
                case 4:
                    {
                        nSyubetsuNo = 13; //混成集計
                        break;
                    }
                case 5:
                    {
                        nSyubetsuNo = 14; //対抗戦集計
                        break;
                    }
                case 6:
                    {
                        nSyubetsuNo = 17;  // タイムテーブル
                        break;
                    }
            }
            return nSyubetsuNo;
        }

        /// <summary>
        /// 種別Noを取得し、返します ライブリザルト用
        /// </summary>
        private int GetSyubetsuNO_LiveResult()
        {
            // Uses the same order and numbers as radio 3 in GetSyubetsuNO, but never looks at the
            // tab or the radio index. A round whose flags match no branch returns 0, and no round
            // returns -1.
            int nSyubetsuNo = 0;

            //競技情報
            if (this.MN01903.SelectedRound != null)
            {
                if (this.MN01903.SelectedRound.IsRelayEvent) { nSyubetsuNo = 28; }//リレー
                else if (this.MN01903.SelectedRound.IsTrackEvent && !this.MN01903.SelectedRound.IsMixedEvent) { nSyubetsuNo = 2; } //通過－種目-トラック
                else if (this.MN01903.SelectedRound.IsTrackEvent && this.MN01903.SelectedRound.IsMixedEvent) { nSyubetsuNo = 6; }//通過－混成-トラック
                else if (this.MN01903.SelectedRound.IsJumpOfHeightEvent && !this.MN01903.SelectedRound.IsMixedEvent) { nSyubetsuNo = 8; }//通過－種目-跳躍
                else if (this.MN01903.SelectedRound.IsJumpOfHeightEvent && this.MN01903.SelectedRound.IsMixedEvent) { nSyubetsuNo = 12; }//通過－混成-跳躍
                else if (this.MN01903.SelectedRound.IsThrowEvent && !this.MN01903.SelectedRound.IsMixedEvent) { nSyubetsuNo = 8; }//通過－種目-投擲
                else if (this.MN01903.SelectedRound.IsThrowEvent && this.MN01903.SelectedRound.IsMixedEvent) { nSyubetsuNo = 12; }//通過－混成-投擲
                else if (this.MN01903.SelectedRound.IsJumpOfLengthEvent && !this.MN01903.SelectedRound.IsMixedEvent) { nSyubetsuNo = 32; }//通過－種目-跳躍
                else if (this.MN01903.SelectedRound.IsJumpOfLengthEvent && this.MN01903.SelectedRound.IsMixedEvent) { nSyubetsuNo = 36; }//通過－混成-跳躍
                else if (this.MN01903.SelectedRound.IsRoadRaceEvent)
                {
                    // Same road race split: the RoadRace or WalkingRace code gives 22 or 21 by
                    // IsSelectedLocale, and other road races give 25 or 24.
                    if (this.MN01903.SelectedRound.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("RoadRace")).Code || this.MN01903.SelectedRound.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("WalkingRace")).Code)
                    {
                        if (this.MN01903.SelectedRound.IsSelectedLocale) { nSyubetsuNo = 22; }
                        else {nSyubetsuNo = 21;}//通過-ロードレース-区間'下段ラベル「距離」
                    }
                    else
                    {
                        if (this.MN01903.SelectedRound.IsSelectedLocale) { nSyubetsuNo = 25; }//通過-ロードレース-下段ラベル「区間」
                        else { nSyubetsuNo = 24; }//通過-ロードレース-下段ラベル「距離」
                    }
                }
            }
            else {nSyubetsuNo = -1;} //未選択
            return nSyubetsuNo;
        }

        /// <summary>
        /// 種別Noを取得し、返します 監視スレッド用
        /// </summary>
        private int GetSyubetsuNO_AutoSend(Int32 tabSelectedIndex)
        {
            // Same mapping as GetSyubetsuNO, but it switches on the index passed in instead of
            // tabControl1.SelectedIndex. A change to the numbers in one of the two methods needs
            // the same change in the other.
            int nSyubetsuNo = 0;
            switch (tabSelectedIndex)
            {
                case 0:
                    {
                        nSyubetsuNo = 0; //フリーレイアウト
                        break;
                    }
                case 1:
                    {
                        nSyubetsuNo = 16; //コンディション情報
                        break;
                    }
                case 2:
                    {
                        //競技情報
                        if (this.MN01903.SelectedRound != null)
                        {


                            // The radio index and the round are still read from MN01903 at the
                            // time of the call.
                            switch (this.MN01903.GetCheckedRadioIndex())
                            {
                                case 0:
                                    {
                                        if (this.MN01903.SelectedRound.IsRelayEvent) { nSyubetsuNo = 27; break; }//[１]通常－競技結果-リレー
                                        if (this.MN01903.SelectedRound.IsTrackEvent && !this.MN01903.SelectedRound.IsMixedEvent) { nSyubetsuNo = 1; break; } //[１]通常－競技結果－種目-トラック
                                        if (this.MN01903.SelectedRound.IsTrackEvent && this.MN01903.SelectedRound.IsMixedEvent) { nSyubetsuNo = 5; break; }//[１]通常－競技結果－混成-トラック
                                        if (this.MN01903.SelectedRound.IsJumpOfHeightEvent && !this.MN01903.SelectedRound.IsMixedEvent) { nSyubetsuNo = 7; break; }//[１]通常－競技結果－種目-跳躍
                                        if (this.MN01903.SelectedRound.IsJumpOfHeightEvent && this.MN01903.SelectedRound.IsMixedEvent) { nSyubetsuNo = 11; break; }//[１]通常－競技結果－混成-跳躍
                                        if (this.MN01903.SelectedRound.IsThrowEvent && !this.MN01903.SelectedRound.IsMixedEvent) { nSyubetsuNo = 7; break; }//[１]通常－競技結果－種目-投擲
                                        if (this.MN01903.SelectedRound.IsThrowEvent && this.MN01903.SelectedRound.IsMixedEvent) { nSyubetsuNo = 11; break; }//[１]通常－競技結果－混成-投擲
                                        if (this.MN01903.SelectedRound.IsJumpOfLengthEvent && !this.MN01903.SelectedRound.IsMixedEvent) { nSyubetsuNo = 31; break; }//[１]通常－競技結果－種目-跳躍
                                        if (this.MN01903.SelectedRound.IsJumpOfLengthEvent && this.MN01903.SelectedRound.IsMixedEvent) { nSyubetsuNo = 35; break; }//[１]通常－競技結果－混成-跳躍
                                        if (this.MN01903.SelectedRound.IsRoadRaceEvent) {
                                            if (this.MN01903.SelectedRound.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("RoadRace")).Code || this.MN01903.SelectedRound.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("WalkingRace")).Code) { nSyubetsuNo = 20; break; };//[２]通常－順位１－ロードレース
                                            nSyubetsuNo = 23; break;//[２]通常－通過２-ロードレース
                                        }
                                        break;
                                    }
                                case 1:
                                    {
                                        // Here radio 1 always gives 9; there is no separate length
                                        // jump case as in GetSyubetsuNO.
                                        nSyubetsuNo = 9;//[１]通常－順位１-フィールド
                                        break;
                                    }
                                case 2:
                                    {
                                        if (this.MN01903.SelectedRound.IsRelayEvent) { nSyubetsuNo = 29; break; }//[１]通常－競技結果－混成－リレー
                                        nSyubetsuNo = 3; break;//[３]通常－平行記録
                                    }
                                case 3:
                                    {
                                        if (this.MN01903.SelectedRound.IsRelayEvent) { nSyubetsuNo = 28; break; }//[２]通常－通過２－リレー
                                        if (this.MN01903.SelectedRound.IsTrackEvent && !this.MN01903.SelectedRound.IsMixedEvent) { nSyubetsuNo = 2; break; }//[２]通常－通過２－トラック
                                        if (this.MN01903.SelectedRound.IsTrackEvent && this.MN01903.SelectedRound.IsMixedEvent) { nSyubetsuNo = 6; break; }//[２]通常－通過２－混成-トラック
                                        if (this.MN01903.SelectedRound.IsJumpOfHeightEvent && !this.MN01903.SelectedRound.IsMixedEvent) { nSyubetsuNo = 8; break; }//[２]通常－通過２－跳躍
                                        if (this.MN01903.SelectedRound.IsJumpOfHeightEvent && this.MN01903.SelectedRound.IsMixedEvent) { nSyubetsuNo = 12; break; }//[２]通常－通過２－混成-跳躍
                                        if (this.MN01903.SelectedRound.IsThrowEvent && !this.MN01903.SelectedRound.IsMixedEvent) { nSyubetsuNo = 8; break; }//[２]通常－通過２－投擲
                                        if (this.MN01903.SelectedRound.IsThrowEvent && this.MN01903.SelectedRound.IsMixedEvent) { nSyubetsuNo = 12; break; }//[２]通常－通過２－混成-投擲
                                        if (this.MN01903.SelectedRound.IsJumpOfLengthEvent && !this.MN01903.SelectedRound.IsMixedEvent) { nSyubetsuNo = 32; break; }//[２]通常－通過２－跳躍
                                        if (this.MN01903.SelectedRound.IsJumpOfLengthEvent && this.MN01903.SelectedRound.IsMixedEvent) { nSyubetsuNo = 36; break; }//[２]通常－通過２－混成-跳躍
                                        if (this.MN01903.SelectedRound.IsRoadRaceEvent) {
                                            if (this.MN01903.SelectedRound.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("RoadRace")).Code || this.MN01903.SelectedRound.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("WalkingRace")).Code) {
                                                if (this.MN01903.SelectedRound.IsSelectedLocale) { nSyubetsuNo = 22; break; }//[２]通常－通過２-ロードレース-区間
                                                nSyubetsuNo = 21; break;//[２]通常－順位２‐ロードレース-区間'下段ラベル「距離」
                                            }
                                            if (this.MN01903.SelectedRound.IsSelectedLocale) { nSyubetsuNo = 25; break; }//[２]通常－通過２-ロードレース-下段ラベル「区間」
                                            nSyubetsuNo = 24; break;//[２]通常－順位２‐ロードレース-下段ラベル「距離」
                                        }
                                        break;
                                    }
                                case 4:
                                    {
                                        nSyubetsuNo = 10;//[１]通常－得点-フィールド
                                        break;
                                    }
                                case 5:
                                    {
                                        if (this.MN01903.SelectedRound.IsRoadRaceEvent) { nSyubetsuNo = 26; break; }//[１]通常－所属-順位１-ロードレース-中段ラベル「区間」
                                        nSyubetsuNo = 30; break;//[１]通常－所属-順位１‐ロードレース-中段ラベル「距離」
                                    }
                                case 6:
                                    {
                                        nSyubetsuNo = 19;//[２]通常－得点２-フィールド
                                        break;
                                    }
                            }
                        }
                        else
                        {
                            nSyubetsuNo = -1; //未選択
                        }
                        break;
                    }
                case 3:
                    {
                        nSyubetsuNo = 18;  // タイムレース集計
                        break;
                    }
                case 4:
                    {
                        nSyubetsuNo = 13; //混成集計
                        break;
                    }
                case 5:
                    {
                        nSyubetsuNo = 14; //対抗戦集計
                        break;
                    }
                case 6:
                    {
                        nSyubetsuNo = 17;  // タイムテーブル
                        break;
                    }
            }
            return nSyubetsuNo;
        }

        /// <summary>
        /// レイアウト番号の取得
        /// </summary>
        /// <returns></returns>
        private int GetLayoutNo()
        {
            // Defaults to 1 when no layout is selected; otherwise the LAYOUTNO of the selected
            // layout row is used. For example, a selected row with LAYOUTNO 3 gives 3.
            int nLayoutNo = 1;

            if (previewButtonParameters.Value != null)
            {
                nLayoutNo = (previewButtonParameters.Value as TLayoutName).LAYOUTNO;
            }

            return nLayoutNo;
        }

        /// <summary>
        /// タブに表示しているレイアウト名を変更する
        /// </summary>
        private void LayoutSetting()
        {
            // Acts only when the current kind number is positive and differs from the last one.
            // The free layout tab (0), no round (-1) and repeat calls for the same kind change
            // nothing.
            if (GetSyubetsuNO() > 0 && PreSyubetuNo != GetSyubetsuNO())
            {
                // Saves the layout name now selected in the preview choices under the previous
                // kind number, replacing any older entry; nothing is saved when no TLayoutName is
                // selected. For example, moving from kind 1 to kind 16 with layout A selected
                // stores 1 → A. On the very first call the key is 0.
                if (SyubetuLayout_Set.ContainsKey(PreSyubetuNo)) { this.SyubetuLayout_Set.Remove(PreSyubetuNo); }

                if (previewButtonParameters.Value is TLayoutName) { this.SyubetuLayout_Set.Add(PreSyubetuNo, (previewButtonParameters.Value as TLayoutName).LAYOUTMEI); }

                // Then switches to the new kind and, if a name was saved for it earlier, selects
                // that name again. For example, coming back to kind 1 selects A again.
                PreSyubetuNo = GetSyubetsuNO();
                if (SyubetuLayout_Set.ContainsKey(PreSyubetuNo))
                {
                    previewButtonParameters.SetLayoutName(SyubetuLayout_Set[PreSyubetuNo]);
                }
            }
        }
    }
}
