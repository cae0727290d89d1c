/*
 * Modal page for reviewing and editing which competitors of a finished round advance, and for
 * saving that choice. On the Opened page event it takes the shared CM01700AndCM02000Data list and
 * clears the RankedByRecord, Salvage and JuryOfAppeal marks. It then reassigns advancement and
 * rankings by track or field rules and shows the list in the grid through DispPlus. The add,
 * delete, salvage and jury buttons each change one row's PLUS and redraw. OnClickButtonFixation
 * ranks the advancers, writes every row in one transaction, offers a report and hands the
 * advancers back to CM01700. mData is the state every handler reads, so Opened must run before any
 * of them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.IO;
using System.Windows.Forms;
using MiteVio.DRADEBEX.ClientUtilities;
using MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.PageBuilder;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;
using MiteVio.DRADEBEX.UtilityEfml;
using MiteVio.DRADEBEX.UtilityEfml.Utility;
using MiteVio.DRADEBEX.UtilityEfml.ProgramOrganization;
using prFlgItem = MiteVio.DRADEBEX.UtilityEfml.BaseInfo.prFlgItem;

namespace MiteVio.DRADEBEX.CM02000
{
    [PageDefinition(PageType.Modal, "CM02000")]
    [PageLinkage("CM01900")]
    public partial class CM02000 : Form, IPage, IHostFunctionClient
    {
        /// <summary>
        /// Holder returned by the HostFunctions property of IPage; it is created once per form
        /// instance and never replaced.
        /// </summary>
        private PageHostFunctionHolder hostFunctions =
                                                        new PageHostFunctionHolder();
        /// <summary>
        /// Comment numbers, held as strings, whose short names equal mCommentStr3, mCommentStr4 and
        /// mCommentStr5. SetCommentCode fills them on each Opened event. Any of them stays null
        /// when no comment table row matches, and then no comma-separated COMMENT entry can ever
        /// equal it.
        /// </summary>
        private string mCommentDnfCode;
        private string mCommentDqCode;
        private string mCommentNmCode;
        // コメントは設定から読み込む
        private string mCommentStr3 = PrimaryGears.MissionSettings["DontFinish"]["Comment"].Value;
        /// <summary>
        /// Like mCommentStr3 above, these texts are read once when the form is constructed and
        /// serve two roles. SetCommentCode matches them against COMMENTRYAKU to find the comment
        /// numbers, and SetCommentForKiroku shows them in the record column in place of a missing
        /// record.
        /// </summary>
        private string mCommentStr4 = PrimaryGears.MissionSettings["Disqualification"]["Comment"].Value;
        private string mCommentStr5 = PrimaryGears.MissionSettings["Field"]["Comment"].Value;
        /// <summary>
        /// Comment table rows fetched when the form is built; SetCommentCode runs the query again
        /// and overwrites this on every Opened event, so the codes follow the table as it stands at
        /// open time.
        /// </summary>
        private SQL_SEL060a mDataSEL060a = ResultRegistration.ExecuteSQL_SEL060a();
        /// <summary>
        /// Page id of the opener, stored on Opened and cleared on Closed; while it is set,
        /// OnPageChanged ignores events that carry a different RelativePageId.
        /// </summary>
        private string relativePageId;
        /// <summary>
        /// Shared list and round settings received from the opening page; every handler reads and
        /// changes its LIST in place, and OnClickButtonFixation writes that list to the database.
        /// </summary>
        private CM01700AndCM02000Data mData;
        /// <summary>
        /// Number of the current competition, taken from CompetitionBundler.Current on Opened and
        /// used as TAIKAINO in the update parameters and in every report parameter class.
        /// </summary>
        private int mTaikaino;
        /// <summary>
        /// Set from the MeasurementDivision code when the precision combo changes and reset to 0 on
        /// Closed; the precision actually displayed is taken from the combo index inside DispPlus.
        /// </summary>
        private int mKirokuFlg;
        /// <summary>
        /// True when the admin authority setting equals "1"; it decides only whether the screen
        /// print button is shown.
        /// </summary>
        private bool mIsMaintenance;
        /// <summary>
        /// Temporary PNG path shared by btnPrintScreen_Click, which writes and later deletes the
        /// file, and pd_PrintPage, which reads it while the page is printed.
        /// </summary>
        private string mPrintScreenFilePath;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CM02000()
        {
            // Designer setup must run first, since every line below fills or changes controls that
            // it creates.
            InitializeComponent();
            //表示上全設定
            this.comboBoxKiroku.Items.Add("1/10");
            // Item order matters elsewhere. DispPlus passes SelectedIndex + 1 as the record
            // precision, so these items give 1, 2 and 3. The report tables map index 0 to
            // KIROKUFLG 1, index 1 to 2 and anything else to 5.
            this.comboBoxKiroku.Items.Add("1/100");
            this.comboBoxKiroku.Items.Add("1/1000");
            //帳票印刷・帳票起動ボタンの有効・無効処理
            if (PrimaryGears.MSExcelExists)
            {
                // プライベートプロファイル（exel関連）の読み込み
                PrivateProFile.ReadTempletePath = PrimaryGears.TemplatesPath;
                // Print settings are loaded only when PrimaryGears.MSExcelExists is set; otherwise
                // the two report buttons are disabled, so OnClickButtonPrint and
                // OnClickButtonExcel cannot be reached by clicking them.
                PrivateProFile.ReadProFile(PrimaryGears.PrintSettingsPath);
            }
            else
            {
                //帳票印刷・起動ボタンの無効化
                this.buttonPrint.Enabled = false;
                this.buttonExcel.Enabled = false;
            }

            // These four labels take the AdvancingType titles. DispPlus puts the same strings in
            // the first grid column, and SetPlusCount and OnSelectionChangedDataGridView compare
            // against them. The titles must therefore differ from each other and from the empty
            // string.
            this.labelRankedByOrder.Text = GenericCodeMap.GroupOf("AdvancingType")["RankedByOrder"].Title;
            this.labelRankedByRecord.Text = GenericCodeMap.GroupOf("AdvancingType")["RankedByRecord"].Title;
            this.labelSalvage.Text = GenericCodeMap.GroupOf("AdvancingType")["Salvage"].Title;
            this.labelJuryOfAppeal.Text = GenericCodeMap.GroupOf("AdvancingType")["JuryOfAppeal"].Title;
        }

        #region IPage

        /// <summary>
        /// ページID
        /// </summary>
        public string PageId
        {
            // Fixed id, the same string as the PageDefinition attribute on the class.
            get { return "CM02000"; }
        }

        /// <summary>
        /// ページ名
        /// </summary>
        public string PageName
        {
            get { return "進出者編集"; }
        }

        /// <summary>
        /// コントロール
        /// </summary>
        public Control Control
        {
            get { return this; }
        }

        /// <summary>
        /// ホスト機能
        /// </summary>
        public PageHostFunctionHolder HostFunctions
        {
            get { return this.hostFunctions; }
        }

        /// <summary>
        /// ページ変更時の処理
        /// </summary>
        /// <param name="e">[in] e</param>
        public void OnPageChanged(PageChangedEventArgs e)
        {
            // All of the work runs inside one try, so an exception during opening or closing is
            // logged and the page is left in whatever state it had reached.
            try
            {
                // Once an Opened event has stored relativePageId, events from any other relative
                // page are ignored until Closed clears it; while no id is stored, every event is
                // handled.
                if (!string.IsNullOrEmpty(this.relativePageId) && !e.RelativePageId.Equals(this.relativePageId))
                {
                    return;
                }

                if (e.OccurredEvent == PageHostEvent.Opened)
                {
                    // Stored before the competition check, so a later Closed event from the same
                    // opener still passes the filter above even if opening stops early.
                    this.relativePageId = e.RelativePageId;
                    Competition competition = CompetitionBundler.Current;
                    if (!competition.IsValid)
                    {
                        // An invalid competition leaves the page without data: BackToPrevious is
                        // called and the method returns before mData is read.
                        PrimaryGears.ShowError("CM02000_MSG00", "選択された競技会情報が不正です");
                        PrimaryGears.BackToPrevious();
                        return;
                    }
                    this.mTaikaino = competition.Number;

                    //管理者のみ画面印刷ボタンを表示
                    this.mIsMaintenance = PrimaryGears.MainSettings["Authority"]["admin"].Value.Equals("1");
                    // Only the admin authority value "1" shows the screen print button, and the
                    // setting is read again on every Opened event.
                    if (this.mIsMaintenance)
                    {
                        this.btnPrintScreen.Visible = true;
                    }
                    else
                    {
                        this.btnPrintScreen.Visible = false;
                    }

                    // The opener must have placed a CM01700AndCM02000Data under the volatile
                    // "DATA" key; the as cast leaves mData null for any other value, and the next
                    // line then throws into the catch below.
                    this.mData = e.SharedData.Volatilly["DATA"] as CM01700AndCM02000Data;
                    this.lblKyogikaiMei.Text = this.mData.KYOGIKAIMEI;
                    this.lblKyogiMei.Text = this.mData.KYOGIMEI;
                    this.lblRoundMei.Text = this.mData.ROUNDMEI;

                    // Must run before sorting, because the comparers and SetCommentForKiroku
                    // compare COMMENT entries with the codes it sets.
                    this.SetCommentCode();

                    // Track events are ordered by CompareRankingJyuni, with the record ascending
                    // after the attendance, OPEN and PLUS keys. Other events use
                    // CompareRankingKirokuDesc, larger record first. The slot pass below walks
                    // rows in this order, so the sort decides who gets the record slots.
                    if (CommonFunctions.IsTrack(this.mData.SYUMOKUKUBUN))
                    {
                        this.mData.LIST.Sort(this.CompareRankingJyuni);
                    }
                    else
                    {
                        this.mData.LIST.Sort(this.CompareRankingKirokuDesc);
                    }

                    //記録上位・救済・ジュリーの決定は選び直すため解除
                    for (int i = 0; i < this.mData.LIST.Count; i++)
                    {
                        // Only RankedByOrder and codes outside these three survive.
                        // RankedByRecord, Salvage and JuryOfAppeal marks return to 0 so that the
                        // passes below assign record advancement afresh, and the user re-adds
                        // salvage and jury by hand.
                        if (this.mData.LIST[i].PLUS == GenericCodeMap.GroupOf("AdvancingType").GetValue("RankedByRecord").Code
                            || this.mData.LIST[i].PLUS == GenericCodeMap.GroupOf("AdvancingType").GetValue("Salvage").Code
                            || this.mData.LIST[i].PLUS == GenericCodeMap.GroupOf("AdvancingType").GetValue("JuryOfAppeal").Code)
                        {
                            this.mData.LIST[i].PLUS = 0;
                        }
                    }

                    //列見出しの設定
                    this.dataGridView.Columns["colPlusKana"].HeaderText = "ｶﾅ\n競技者名";
                    this.dataGridView.Columns["colPlusNumber"].HeaderText = "ﾅﾝﾊﾞｰ";
                    // Headers are first reset to the individual defaults, so a form reused for a
                    // different event does not keep the relay or field headers of the previous
                    // one.
                    if (this.mData.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("Relay")).Code)
                    {
                        this.dataGridView.Columns["colPlusKana"].HeaderText = "ｶﾅ\nﾁｰﾑ名";
                        this.dataGridView.Columns["colPlusNumber"].HeaderText = "ﾁｰﾑNo";
                    }
                    this.dataGridView.Columns["colPlusLane"].HeaderText = "ﾚｰﾝ";
                    // Field events label the lane column as attempts; the data shown there is
                    // still LANE.
                    if (CommonFunctions.IsField(this.mData.SYUMOKUKUBUN))
                    {
                        this.dataGridView.Columns["colPlusLane"].HeaderText = "試技";
                    }

                    // lastRecord holds the record of the row that used the last slot. It stays 0
                    // until the slots run out, and the tie scan below requires record > 0, so
                    // before then that scan marks nothing.
                    decimal lastRecord = 0;
                    if (CommonFunctions.IsTrack(this.mData.SYUMOKUKUBUN))
                    {
                        //記録上位の進出者を上から割り当てる
                        int plusRemain = this.mData.PLUS;
                        // Present, non-OPEN rows are walked in sorted order, and RankedByRecord
                        // goes to the first rows with PLUS 0 until mData.PLUS slots are used.
                        // Example with PLUS 2 and rows of PLUS 0 with KIROKU 10.8, 10.9, 10.9,
                        // 11.0: the first two take the slots and lastRecord becomes 10.9. At the
                        // third row no slot is left, so the scan marks it as well, and 11.0 stays
                        // unmarked.
                        for (int w = 0; w < this.mData.LIST.Count; w++)
                        {
                            // Only rows whose attendance equals Presence take part; absent rows
                            // and other attendance codes keep their PLUS.
                            if (this.mData.LIST[w].SYUKKETU != GenericCodeMap.GroupOf("Attendance").GetValue("Presence").Code)
                            {
                                continue;
                            }
                            // OPENFLG 0 and int.MinValue both mean not OPEN throughout this class;
                            // any other value skips the row here.
                            if (this.mData.LIST[w].OPENFLG != 0 && this.mData.LIST[w].OPENFLG != int.MinValue)
                            {
                                continue;
                            }

                            if (this.mData.LIST[w].PLUS == 0 && plusRemain > 0)
                            {
                                this.mData.LIST[w].PLUS = GenericCodeMap.GroupOf("AdvancingType").GetValue("RankedByRecord").Code;
                                plusRemain--;
                                if (plusRemain == 0)
                                {
                                    //最後に割り当てた記録を保持
                                    decimal record = this.mData.LIST[w].KIROKU;
                                    // A negative record is kept as 0, which disables the tie scan
                                    // below since it requires record > 0.
                                    if (record < 0)
                                    {
                                        record = 0;
                                    }
                                    lastRecord = record;
                                }
                            }
                            else
                            {
                                //最後の記録と同記録の競技者も記録上位とする
                                for (int y = w; y < this.mData.LIST.Count; y++)
                                {
                                    // Runs for every row reached after the slots are gone, and
                                    // also for rows already advancing before then. It rescans from
                                    // the current row to the end, so the same tied rows can be set
                                    // again with no change.
                                    if (this.mData.LIST[y].SYUKKETU != GenericCodeMap.GroupOf("Attendance").GetValue("Presence").Code)
                                    {
                                        continue;
                                    }
                                    decimal record = this.mData.LIST[y].KIROKU;
                                    if (record == lastRecord
                                        && (this.mData.LIST[y].OPENFLG == 0 || this.mData.LIST[y].OPENFLG == int.MinValue)
                                        && record > 0)
                                    {
                                        this.mData.LIST[y].PLUS = GenericCodeMap.GroupOf("AdvancingType").GetValue("RankedByRecord").Code;
                                        lastRecord = record;
                                    }
                                }
                            }
                        }

                        //順位付け
                        decimal recordTmp = 0;
                        // Ranking pass: rank is the list position i + 1, so skipped and unranked
                        // rows still use up positions. A row whose converted record equals the
                        // previous ranked row's and whose PLUS equals the anchor's shares the
                        // anchor's rank; a different PLUS starts a new rank. Records 10.50, 10.52,
                        // 10.52, 10.60, all with PLUS 0, give 1, 2, 2, 4.
                        int plusTieBreaking = 0;
                        int rankingTieBreaking = 0;
                        // Starts at 1 and afterwards carries the previous row's JYUNI, which
                        // splits tied RankedByOrder rows that finished in different places.
                        int jyuniTieBreaking = 1;
                        for (int i = 0; i < this.mData.LIST.Count; i++)
                        {
                            CM01700DataUnitEX data = this.mData.LIST[i];
                            // Uses the radio state as it is now. radioButtonAll is set checked
                            // only later in this method, so rows with PLUS 0 are skipped here if
                            // advancers-only was left selected on an earlier open.
                            if (this.radioButtonPlus.Checked
                                && data.PLUS.Equals(0))
                            {
                                continue;
                            }

                            decimal recTmp = data.KIROKU;
                            if (CommonFunctions.IsTrack(this.mData.SYUMOKUKUBUN))
                            {
                                // Track records are converted with ConvertToRecordForRanking at
                                // precision 3, the value DispPlus uses for the third combo item,
                                // so ties are judged at that precision; negative records are
                                // passed in as 0.
                                recTmp = ConvertToRecordForRanking(this.mData.KIROKUKUBUN, 3, data.KIROKU < 0 ? 0 : data.KIROKU);
                            }
                            int rank = 0;
                            // A converted record of 0 (none, negative or not convertible) and
                            // every OPEN row get rank 0, which the grid shows blank and later
                            // passes treat as unranked.
                            if (!recTmp.Equals(0m))
                            {
                                if (data.OPENFLG == 0 || data.OPENFLG == int.MinValue)
                                {
                                    if (recTmp != recordTmp)
                                    {
                                        rank = i + 1;
                                        recordTmp = recTmp;
                                        plusTieBreaking = data.PLUS;
                                        rankingTieBreaking = i;
                                    }
                                    else if (data.PLUS.Equals(plusTieBreaking))
                                    {
                                        //着順進出で同記録の競技者が複数いるときは着順で分ける
                                        if (data.PLUS == GenericCodeMap.GroupOf("AdvancingType").GetValue("RankedByOrder").Code
                                            && jyuniTieBreaking != data.JYUNI)
                                        {
                                            // A tied RankedByOrder row whose JYUNI differs from
                                            // the previous row's takes its own position as the new
                                            // anchor; an equal JYUNI keeps the shared rank.
                                            rankingTieBreaking = i;
                                        }
                                        rank = rankingTieBreaking + 1;
                                    }
                                    else
                                    {
                                        rank = i + 1;
                                        plusTieBreaking = data.PLUS;
                                        rankingTieBreaking = i;
                                    }
                                }
                            }
                            // Updated for every row, ranked or not, so the JYUNI comparison above
                            // is always against the row just before in list order.
                            jyuniTieBreaking = data.JYUNI;
                            data.RANKING = rank;
                        }

                        //着取の範囲外、または記録が無いのに進出となった人を除外する
                        int tyakudoriCount = (this.mData.TYAKUDORI * this.mData.KUMISU) + this.mData.PLUS;
                        // tyakudoriCount is the total number of advancers allowed: places per heat
                        // times heats plus record slots, for example 2 × 3 + 2 = 8. Every
                        // non-RankedByOrder row ranked 1 to 8 with a positive record and not OPEN
                        // becomes RankedByRecord, even one that had PLUS 0. Every other
                        // non-RankedByOrder row, inside or outside the range, drops to 0. The slot
                        // marks above still matter, because the ranking pass splits ties by PLUS.
                        for (int i = 0; i < this.mData.LIST.Count; i++)
                        {
                            if (0 < this.mData.LIST[i].RANKING
                                && this.mData.LIST[i].RANKING <= tyakudoriCount)
                            {
                                if (this.mData.LIST[i].PLUS != GenericCodeMap.GroupOf("AdvancingType").GetValue("RankedByOrder").Code)
                                {
                                    //記録があれば記録上位
                                    if (0 < this.mData.LIST[i].KIROKU)
                                    {
                                        if (this.mData.LIST[i].OPENFLG == 0 || this.mData.LIST[i].OPENFLG == int.MinValue)
                                        {
                                            this.mData.LIST[i].PLUS = GenericCodeMap.GroupOf("AdvancingType").GetValue("RankedByRecord").Code;
                                            continue;
                                        }
                                    }
                                    //記録が無いのにチェックされたらチェックを外す
                                    this.mData.LIST[i].PLUS = 0;
                                }
                            }
                            else if (this.mData.LIST[i].PLUS != GenericCodeMap.GroupOf("AdvancingType").GetValue("RankedByOrder").Code)
                            {
                                //着取以下でチェックされたら
                                this.mData.LIST[i].PLUS = 0;
                            }
                        }

                        //再度チェックして
                        int plusKirokuCount = 0;
                        // Counts every row with PLUS above 0, RankedByOrder included, against the
                        // allowed total; exceeding it only raises a warning and undoes no mark.
                        foreach (CM01700DataUnitEX a in this.mData.LIST)
                        {
                            if (a.PLUS > 0)
                            {
                                plusKirokuCount++;
                            }
                        }

                        //進出上限数を超えていたらメッセージを表示
                        if (plusKirokuCount > tyakudoriCount)
                        {
                            PrimaryGears.ShowWarning("", "進出者数が超過しています");
                        }
                    }

                    if (CommonFunctions.IsField(this.mData.SYUMOKUKUBUN))
                    {
                        //記録上位の残り枠
                        int plusRemain = 12;
                        // The field record-slot budget starts at 12 and loses one for each
                        // RankedByOrder row; the remainder is passed to the second ranking call
                        // below.
                        for (int i = 0; i < this.mData.LIST.Count; i++)
                        {
                            if (this.mData.LIST[i].PLUS == GenericCodeMap.GroupOf("AdvancingType").GetValue("RankedByOrder").Code)
                            {
                                plusRemain--;
                            }
                        }

                        // The two ranking requests share competition, event, sub number and event
                        // kind, and both use PREROUNDNO as the round, the same round number that
                        // OnClickButtonFixation writes. They differ only in which competitors they
                        // carry.
                        ComFuncRankingData orderData = new ComFuncRankingData();
                        orderData.TAIKAINO = this.mTaikaino;
                        orderData.KYOGINO = this.mData.KYOGINO;
                        orderData.SUBNO = this.mData.SUBNO;
                        orderData.SYUMOKUKUBUN = this.mData.SYUMOKUKUBUN;
                        orderData.ROUNDNO = this.mData.PREROUNDNO;
                        orderData.KYOGISYA_INFO_LIST = new List<ComFuncRankingData.RANKING_KYOGISYA_INFO>();

                        ComFuncRankingData otherData = new ComFuncRankingData();
                        otherData.TAIKAINO = this.mTaikaino;
                        otherData.KYOGINO = this.mData.KYOGINO;
                        otherData.SUBNO = this.mData.SUBNO;
                        otherData.SYUMOKUKUBUN = this.mData.SYUMOKUKUBUN;
                        otherData.ROUNDNO = this.mData.PREROUNDNO;
                        otherData.KYOGISYA_INFO_LIST = new List<ComFuncRankingData.RANKING_KYOGISYA_INFO>();

                        //通過記録の進出者とそれ以外に分ける
                        for (int i = 0; i < this.mData.LIST.Count; i++)
                        {
                            // A new info object is made for each competitor, copying the fields
                            // the ranking helper receives; each competitor goes into exactly one
                            // of the two lists according to its current PLUS.
                            ComFuncRankingData.RANKING_KYOGISYA_INFO info = new ComFuncRankingData.RANKING_KYOGISYA_INFO();
                            info.KYOGISYANO = this.mData.LIST[i].KYOGISYANO;
                            info.KUMI = this.mData.LIST[i].KUMI;
                            info.LANE = this.mData.LIST[i].LANE;
                            info.KIROKU = this.mData.LIST[i].KIROKU;
                            info.SYUKKETU = this.mData.LIST[i].SYUKKETU;
                            info.PLUS = this.mData.LIST[i].PLUS;
                            info.OPENFLG = this.mData.LIST[i].OPENFLG;
                            if (this.mData.LIST[i].PLUS == GenericCodeMap.GroupOf("AdvancingType").GetValue("RankedByOrder").Code)
                            {
                                orderData.KYOGISYA_INFO_LIST.Add(info);
                            }
                            else
                            {
                                otherData.KYOGISYA_INFO_LIST.Add(info);
                            }
                        }

                        // The RankedByOrder group is ranked with no record slots and the rest with
                        // the remaining budget; both calls take the data by ref, and their PLUS
                        // and RANKING results are copied back below.
                        CommonFunctions.GetRankedByRecord_new(ref orderData, true, 0);
                        CommonFunctions.GetRankedByRecord_new(ref otherData, false, plusRemain);

                        //結果を反映
                        for (int i = 0; i < this.mData.LIST.Count; i++)
                        {
                            // Matches by KYOGISYANO, so competitor numbers are expected to be
                            // unique in the list. Only a RankedByRecord result is copied into
                            // PLUS, and any other result leaves the row's PLUS as it was; RANKING
                            // is always copied.
                            for (int j = 0; j < orderData.KYOGISYA_INFO_LIST.Count; j++)
                            {
                                if (this.mData.LIST[i].KYOGISYANO == orderData.KYOGISYA_INFO_LIST[j].KYOGISYANO)
                                {
                                    if (orderData.KYOGISYA_INFO_LIST[j].PLUS == GenericCodeMap.GroupOf("AdvancingType").GetValue("RankedByRecord").Code)
                                    {
                                        this.mData.LIST[i].PLUS = GenericCodeMap.GroupOf("AdvancingType").GetValue("RankedByRecord").Code;
                                    }
                                    this.mData.LIST[i].RANKING = orderData.KYOGISYA_INFO_LIST[j].RANKING;
                                    break;
                                }
                            }
                            for (int j = 0; j < otherData.KYOGISYA_INFO_LIST.Count; j++)
                            {
                                if (this.mData.LIST[i].KYOGISYANO == otherData.KYOGISYA_INFO_LIST[j].KYOGISYANO)
                                {
                                    if (otherData.KYOGISYA_INFO_LIST[j].PLUS == GenericCodeMap.GroupOf("AdvancingType").GetValue("RankedByRecord").Code)
                                    {
                                        this.mData.LIST[i].PLUS = GenericCodeMap.GroupOf("AdvancingType").GetValue("RankedByRecord").Code;
                                        // Each record advancer from the non-order group spends one
                                        // slot, so a negative remainder means more record
                                        // advancers than the budget allowed.
                                        plusRemain--;
                                    }
                                    this.mData.LIST[i].RANKING = otherData.KYOGISYA_INFO_LIST[j].RANKING;
                                    break;
                                }
                            }
                        }

                        // Reorders by the new rankings so the grid shows the field result in rank
                        // order. The keys are attendance, records present, non-OPEN and PLUS 1
                        // first, then RANKING with 0 last.
                        this.mData.LIST.Sort(this.CompareRankingKirokuAfter);

                        if (plusRemain < 0)
                        {
                            PrimaryGears.ShowWarning("", "進出者数が超過しています");
                        }
                    }

                    // DispPlus(false) keeps the rankings just computed instead of recomputing
                    // them.
                    this.DispPlus(false);
                    // Changing SelectedIndex raises SelectedIndexChanged, whose handler redraws
                    // through DispPlus with the new precision. When the combo was still
                    // unselected, the call above had used precision 0.
                    this.comboBoxKiroku.SelectedIndex = 1;
                    this.comboBoxKiroku.Enabled = true;
                    // Field events have no precision choice. Index -1 gives precision 0 in
                    // DispPlus, and the report tables read the combo only for track events.
                    if (CommonFunctions.IsField(this.mData.SYUMOKUKUBUN))
                    {
                        this.comboBoxKiroku.SelectedIndex = -1;
                        this.comboBoxKiroku.Enabled = false;
                    }
                    //全競技者
                    this.radioButtonAll.Checked = true;

                    // With an empty list DispPlus has already left the grid cleared; the tie check
                    // below needs at least one row.
                    if (this.mData.LIST.Count == 0)
                    {
                        PrimaryGears.ShowError("CM02000_MSG00", "進出者編集対象者が0人です");
                        PrimaryGears.BackToPrevious();
                        return;
                    }

                    //同記録の競技者がいるかチェック
                    int lap = 1;
                    // Looks for a non-advancing row placed right after a row with the same nonzero
                    // record and a different PLUS; stopping early leaves lap below Count, which
                    // raises the warning. OPEN rows are never tested as the later row of a pair.
                    for (; lap < this.mData.LIST.Count; lap++)
                    {
                        if (this.mData.LIST[lap].OPENFLG == 0 || this.mData.LIST[lap].OPENFLG == int.MinValue)
                        {
                            if (this.mData.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("JumpOfLength")).Code)
                            {
                                // Wind strings become thousandths for exact comparison: "1.2"
                                // gives 1200, an empty string 0 and null int.MaxValue, so a null
                                // wind ties only with another null. Convert.ToDecimal throws on
                                // text it cannot parse, which ends the opening in the catch.
                                int kazeInt = this.mData.LIST[lap].KAZE == null
                                    ? int.MaxValue
                                    : this.mData.LIST[lap].KAZE == string.Empty
                                        ? 0
                                        : Convert.ToInt32(Convert.ToDecimal(this.mData.LIST[lap].KAZE) * 1000);
                                int kaze2 = this.mData.LIST[lap - 1].KAZE == null
                                    ? int.MaxValue
                                    : this.mData.LIST[lap - 1].KAZE == string.Empty
                                        ? 0
                                        : Convert.ToInt32(Convert.ToDecimal(this.mData.LIST[lap - 1].KAZE) * 1000);
                                if (this.mData.LIST[lap].KIROKU == this.mData.LIST[lap - 1].KIROKU
                                    && this.mData.LIST[lap].KIROKU != 0
                                    && this.mData.LIST[lap].PLUS != this.mData.LIST[lap - 1].PLUS
                                    && this.mData.LIST[lap].PLUS == 0 && kazeInt == kaze2)
                                {
                                    break;
                                }
                                // For wind events the plain test at the end of the loop is
                                // skipped, so a tie counts only when the winds are equal as well.
                                continue;
                            }
                            // Same wind-aware test as for JumpOfLength, applied to TrackInWindy
                            // events.
                            if (this.mData.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("TrackInWindy")).Code)
                            {
                                int kazeInt = this.mData.LIST[lap].KAZE == null
                                    ? int.MaxValue
                                    : this.mData.LIST[lap].KAZE == string.Empty
                                        ? 0
                                        : Convert.ToInt32(Convert.ToDecimal(this.mData.LIST[lap].KAZE) * 1000);
                                int kaze2 = this.mData.LIST[lap - 1].KAZE == null
                                    ? int.MaxValue
                                    : this.mData.LIST[lap - 1].KAZE == string.Empty
                                        ? 0
                                        : Convert.ToInt32(Convert.ToDecimal(this.mData.LIST[lap - 1].KAZE) * 1000);
                                if (this.mData.LIST[lap].KIROKU == this.mData.LIST[lap - 1].KIROKU
                                    && this.mData.LIST[lap].KIROKU != 0
                                    && this.mData.LIST[lap].PLUS != this.mData.LIST[lap - 1].PLUS
                                    && this.mData.LIST[lap].PLUS == 0 && kazeInt == kaze2)
                                {
                                    break;
                                }
                                continue;
                            }

                            // Other events treat any equal nonzero record next to a different PLUS
                            // as a tie.
                            if (this.mData.LIST[lap].KIROKU == this.mData.LIST[lap - 1].KIROKU
                                && this.mData.LIST[lap].KIROKU != 0 && this.mData.LIST[lap].PLUS != this.mData.LIST[lap - 1].PLUS
                                && this.mData.LIST[lap].PLUS == 0)
                            {
                                break;
                            }
                        }
                    }

                    if (lap != this.mData.LIST.Count)
                    {
                        // Only a warning; the user can still edit, and OnClickButtonFixation runs
                        // its own tie check before saving.
                        PrimaryGears.ShowWarning("CM02000_MSG01", "同記録の競技者がいます");
                    }

                    // フィールドの場合
                    if (CommonFunctions.IsField(this.mData.SYUMOKUKUBUN))
                    {
                        this.labelTyakudori.Text = "通過記録";
                        // Field events show TUKAKIROKU formatted with precision 0; other events
                        // show places per heat and record slots, for example "2+2".
                        this.viewTyakudoriPlus.Text = RecordConverter.ConvertToString(this.mData.KIROKUKUBUN, 0, this.mData.TUKAKIROKU);
                    }
                    // フィールド以外の場合
                    else
                    {
                        this.labelTyakudori.Text = "着取";
                        this.viewTyakudoriPlus.Text = this.mData.TYAKUDORI + "+" + this.mData.PLUS;
                    }
                }
                else if (e.OccurredEvent == PageHostEvent.Closed)
                {
                    // mData is the object held in the opener's shared data, so these resets are
                    // visible to it as well; clearing relativePageId lets the next Opened come
                    // from any page.
                    this.mData.LIST = null;
                    this.mData.KUMISU = 0;
                    this.mData.TYAKUDORI = 0;
                    this.mData.PLUS = 0;
                    this.mData.SYUMOKUKUBUN = 0;
                    this.mData.ROUNDNO = 0;
                    this.mData.KYOGINO = 0;
                    this.mData.SUBNO = 0;
                    this.mKirokuFlg = 0;
                    this.mData.KIROKUKUBUN = 0;
                    this.relativePageId = string.Empty;
                }
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        #endregion

        /// <summary>
        /// 進出者一覧表示
        /// </summary>
        /// <param name="firstTime">[in] 初回表示か否(true:初回/false:再表示)</param>
        private void DispPlus(bool firstTime)
        {
            // Redraws the grid from mData.LIST in list order. The selected row index is remembered
            // and reselected afterwards if still in range, since Rows.Clear drops the selection.
            int indexTmp = 0;
            if (this.dataGridView.SelectedRows.Count > 0)
            {
                indexTmp = this.dataGridView.SelectedRows[0].Index;
            }
            //DGの行をクリア
            this.dataGridView.Rows.Clear();

            //データがなければ処理終了
            if (this.mData.LIST.Count.Equals(0))
            {
                // An empty list leaves the grid empty and skips the counters below, so the count
                // labels keep their previous text.
                return;
            }

            decimal recordTmp = 0;
            int plusTieBreaking = 0;
            int rankingTieBreaking = 0;
            int jyuniTieBreaking = 1;

            //初回表示なら順位を付け直す
            if (firstTime && CommonFunctions.IsTrack(this.mData.SYUMOKUKUBUN))
            {
                // With firstTime set, track rankings are recomputed exactly as in OnPageChanged;
                // the calls in this class all pass false, which keeps the rankings already stored.
                for (int i = 0; i < this.mData.LIST.Count; i++)
                {
                    CM01700DataUnitEX data = this.mData.LIST[i];
                    if (this.radioButtonPlus.Checked
                        && data.PLUS.Equals(0))
                    {
                        continue;
                    }

                    decimal recTmp = data.KIROKU;
                    if (CommonFunctions.IsTrack(this.mData.SYUMOKUKUBUN))
                    {
                        recTmp = ConvertToRecordForRanking(this.mData.KIROKUKUBUN, 3, data.KIROKU < 0 ? 0 : data.KIROKU);
                    }
                    int rank = 0;
                    if (!recTmp.Equals(0m))
                    {
                        if (data.OPENFLG == 0 || data.OPENFLG == int.MinValue)
                        {
                            if (recTmp != recordTmp)
                            {
                                rank = i + 1;
                                recordTmp = recTmp;
                                plusTieBreaking = data.PLUS;
                                rankingTieBreaking = i;
                            }
                            else if (data.PLUS.Equals(plusTieBreaking))
                            {
                                if (data.PLUS == GenericCodeMap.GroupOf("AdvancingType").GetValue("RankedByOrder").Code
                                    && jyuniTieBreaking != data.JYUNI)
                                {
                                    rankingTieBreaking = i;
                                }
                                rank = rankingTieBreaking + 1;
                            }
                            else
                            {
                                rank = i + 1;
                                plusTieBreaking = data.PLUS;
                                rankingTieBreaking = i;
                            }
                        }
                    }
                    jyuniTieBreaking = data.JYUNI;
                    data.RANKING = rank;
                }
            }

            //DG表示データを作成して行追加する
            for (int i = 0; i < this.mData.LIST.Count; i++)
            {
                CM01700DataUnitEX data = this.mData.LIST[i];
                //進出者のみ表示の場合は進出者以外を除く
                if (this.radioButtonPlus.Checked
                    && data.PLUS.Equals(0))
                {
                    // With advancers only shown, grid rows no longer line up with LIST indexes,
                    // which is why the button handlers look rows up by KUMI and LANE.
                    continue;
                }

                int kirokuMethod = 0;
                if (CommonFunctions.IsTrack(this.mData.SYUMOKUKUBUN))
                {
                    // Track precision is the combo index + 1: "1/10" gives 1, "1/100" gives 2,
                    // "1/1000" gives 3 and no selection gives 0; field events always use 0.
                    kirokuMethod = this.comboBoxKiroku.SelectedIndex + 1;
                }

                List<object> values = new List<object>();
                // Values must follow the designer's column order: mark, ranking, number, name,
                // affiliation, heat, lane, place, record and the note column filled by
                // SetSameRecordStr. The button handlers read heat and lane from cells 5 and 6.
                values.Add(data.PLUS == 0 ? "" : GenericCodeMap.GroupOf("AdvancingType").GetValueOfCode(data.PLUS).Title);
                values.Add(data.RANKING == 0 ? string.Empty : data.RANKING.ToString());
                if (this.mData.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("Relay")).Code)
                {
                    values.Add(data.KYOGISYANO);
                }
                else
                {
                    // Relay rows show KYOGISYANO under the team-number header; other rows join
                    // NUMBER1 and NUMBER2 with no break.
                    values.Add(MakeString(new string[] { data.NUMBER1, data.NUMBER2.ToString() }, false));
                }
                // Name and affiliation are two-line cells joined with a line break, and the grid's
                // wrap mode shows both lines.
                values.Add(MakeString(new string[] { data.KYOGISYAKANA, data.KYOGISYAMEI }, true));
                values.Add(MakeString(new string[] { data.SYOZOKUMEI, data.KOJINSYOZOKUTIMEI }, true));
                values.Add(data.KUMI.ToString());
                values.Add(data.LANE.ToString());
                // OPENFLG 1 shows "OP" in place of the finishing place, and a zero place is shown
                // blank.
                values.Add(data.OPENFLG == 1 ? "OP" : data.JYUNI != 0 ? data.JYUNI.ToString() : "");

                // A record of 0 or below shows the absence or comment text from
                // SetCommentForKiroku instead of a number.
                if (data.KIROKU <= 0)
                {
                    //記録なしはコメントを表示
                    values.Add(SetCommentForKiroku(data.SYUKKETU, data.COMMENT));
                }
                else if ((((GenericCodeValue)AthleticEventMap.GetValue("TrackInWindy")).Code == this.mData.SYUMOKUKUBUN
                          || ((GenericCodeValue)AthleticEventMap.GetValue("JumpOfLength")).Code == this.mData.SYUMOKUKUBUN)
                         && data.KAZE != string.Empty)
                {
                    //風力ありは記録と風力を表示
                    values.Add(MakeString(new string[] { RecordConverter.ConvertToString(this.mData.KIROKUKUBUN, kirokuMethod, data.KIROKU), data.KAZE }, true));
                }
                else
                {
                    // Wind events with a non-empty KAZE show the record and the wind on two lines;
                    // all other rows show the record alone, since the empty second element adds
                    // nothing.
                    values.Add(MakeString(new string[] { RecordConverter.ConvertToString(this.mData.KIROKUKUBUN, kirokuMethod, data.KIROKU), string.Empty }, false));
                }
                // The note column starts empty and is filled only after all rows exist.
                values.Add(string.Empty);

                this.dataGridView.Rows.Add(values.ToArray());
                // Matches the 41-pixel row template height, so AutoResizeRows below never makes a
                // row shorter than that.
                this.dataGridView.Rows[this.dataGridView.Rows.Count - 1].MinimumHeight = 41;
            }

            // Both run after every row is added: SetSameRecordStr addresses rows by LIST index,
            // and SetPlusCount counts the titles in column 0 of the rows actually displayed.
            this.SetSameRecordStr();
            this.SetPlusCount();
            this.dataGridView.AutoResizeRows();

            if (this.dataGridView.Rows.Count > 0 && this.dataGridView.Rows.Count > indexTmp)
            {
                this.dataGridView.Rows[indexTmp].Selected = true;
            }
        }

        /// <summary>
        /// コメントを取得（nullなら文字列を返す）
        /// </summary>
        /// <param name="_syukketu">出欠</param>
        /// <param name="_comment">コメント</param>
        /// <returns>コメント文字列</returns>
        private string SetCommentForKiroku(int _syukketu, string _comment)
        {
            // Returns the empty string when the attendance is Presence and no listed code matches.
            // _comment must not be null, since it is split on commas.
            string _commentStr = string.Empty;
            string[] arrayStr = _comment.Split(',');
            //出場者以外の場合は対象者を優先としたいのでループ前に判定を実施
            if (_syukketu != GenericCodeMap.GroupOf("Attendance")["Presence"].Code)
            {
                // Any attendance other than Presence shows the configured absence text, whatever
                // the comments contain.
                _commentStr = PrimaryGears.MissionSettings["Absence"]["Comment"].Value;
            }
            else
            {
                //出場の場合はコメントを判定する
                foreach (string str in arrayStr)
                {
                    // The first entry that matches any of the three codes decides, and within one
                    // entry the DNF code is tested before the DQ and NM codes. Example: "4,7",
                    // where only 7 equals mCommentDqCode, gives mCommentStr4.
                    if (str == this.mCommentDnfCode)
                    {
                        _commentStr = this.mCommentStr3;
                        break;
                    }
                    if (str == this.mCommentDqCode)
                    {
                        _commentStr = this.mCommentStr4;
                        break;
                    }
                    if (str == this.mCommentNmCode)
                    {
                        _commentStr = this.mCommentStr5;
                        break;
                    }
                }
            }
            return _commentStr;
        }

        /// <summary>
        /// 同記録の場合は、同記録である旨を記録フラグに表示する
        /// (記録上位通過は対象なし)
        /// </summary>
        private void SetSameRecordStr()
        {
            List<CM01700DataUnitEX> list;

            // Walks rankings as groups: starting at 1, it takes every row with that RANKING and
            // then jumps by the group size, so rankings 1, 2, 2, 4 are visited as 1, 2 and 4. It
            // stops at the first ranking value with no rows, so rankings after a gap in that
            // sequence are not examined.
            int ranking = 1;
            while (true)
            {
                list = this.mData.LIST.FindAll(u => u.RANKING == ranking);
                if (list == null) break;
                if (list.Count == 0) return;

                //同順位に進出者と非進出者が混在する場合、非進出者に同記録を表示
                List<CM01700DataUnitEX> list2 = list.FindAll(u => u.PLUS == 0);
                // Only groups that mix advancers and non-advancers are marked; a group of all
                // advancers or all non-advancers gets no note.
                if (list2.Count != list.Count)
                {
                    list2.ForEach(u =>
                                      {
                                          // The LIST index is the grid row index while every LIST
                                          // row is displayed, in LIST order. With advancers only,
                                          // the PLUS 0 rows marked here are not displayed.
                                          int indexTmp = this.mData.LIST.FindIndex(d => d.KYOGISYANO == u.KYOGISYANO);
                                          if (indexTmp != -1 && !this.radioButtonPlus.Checked)
                                          {
                                              // Column10.Index is used, so the note lands in the
                                              // last column whatever its position.
                                              this.dataGridView.Rows[indexTmp].Cells[Column10.Index].Value = "同記録";
                                          }
                                      });
                }
                // Skips past every row sharing this ranking, to the next rank a tie-free sequence
                // would hold.
                ranking += list.Count;
            }
        }

        /// <summary>
        /// 進出数を明示
        /// </summary>
        private void SetPlusCount()
        {
            // Counts advancement types by matching the title text in column 0 of the displayed
            // rows, so the totals follow what DispPlus drew rather than LIST itself.
            int countOrder = 0;
            int countRecord = 0;
            int countSalvage = 0;
            int countJuryOfAppeal = 0;
            string typeStr;

            foreach (DataGridViewRow row in this.dataGridView.Rows)
            {
                // Convert.ToString turns a null cell into an empty string, so Trim never meets
                // null.
                typeStr = Convert.ToString(row.Cells[0].Value);
                typeStr = typeStr.Trim();

                if (typeStr.Equals(GenericCodeMap.GroupOf("AdvancingType").GetValue("RankedByOrder").Title))
                {
                    countOrder++;
                }
                else if (typeStr.Equals(GenericCodeMap.GroupOf("AdvancingType").GetValue("RankedByRecord").Title))
                {
                    countRecord++;
                }
                else if (typeStr.Equals(GenericCodeMap.GroupOf("AdvancingType").GetValue("Salvage").Title))
                {
                    countSalvage++;
                }
                else if (typeStr.Equals(GenericCodeMap.GroupOf("AdvancingType").GetValue("JuryOfAppeal").Title))
                {
                    countJuryOfAppeal++;
                }
            }

            if (CommonFunctions.IsField(this.mData.SYUMOKUKUBUN))
            {
                // Field events show bare counts. Track events show counts against their limits;
                // with 3 heats, 2 places and 2 slots that could read "5/6" for order and "2/2" for
                // record.
                this.viewTyakudori.Text = countOrder.ToString();
                this.viewPlus.Text = countRecord.ToString();
                this.viewRelief.Text = countSalvage.ToString();
                this.viewJuryOfAppeal.Text = countJuryOfAppeal.ToString();
            }
            else
            {
                this.viewTyakudori.Text = countOrder.ToString() + "/" + (this.mData.KUMISU * this.mData.TYAKUDORI).ToString();
                this.viewPlus.Text = countRecord.ToString() + "/" + this.mData.PLUS.ToString();
                this.viewRelief.Text = countSalvage.ToString();
                this.viewJuryOfAppeal.Text = countJuryOfAppeal.ToString();
            }
        }

        /// <summary>
        /// 追加ボタンのClickメソッド
        /// </summary>
        /// <param name="sender">[in] sender</param>
        /// <param name="e">[in] e</param>
        private void OnClickButtonAdd(object sender, EventArgs e)
        {
            try
            {
                // Both guards return quietly: nothing happens with an empty list or without a
                // selected row.
                if (this.mData.LIST.Count.Equals(0))
                {
                    return;
                }
                if (this.dataGridView.SelectedRows.Count.Equals(0))
                {
                    return;
                }

                // Heat and lane from cells 5 and 6 identify the LIST row, so two rows sharing both
                // resolve to the first. When none matches, Find returns null and the next line
                // throws into the catch.
                int kumi = Convert.ToInt32(this.dataGridView.SelectedRows[0].Cells[5].Value);
                int lane = Convert.ToInt32(this.dataGridView.SelectedRows[0].Cells[6].Value);
                CM01700DataUnitEX data = this.mData.LIST.Find(n => n.KUMI == kumi && n.LANE == lane);

                //既に進出対象の場合は処理を終了
                if (!data.PLUS.Equals(0))
                {
                    // A row already advancing, of any type, is left unchanged.
                    return;
                }

                //記録上位にチェックを入れる
                data.PLUS = GenericCodeMap.GroupOf("AdvancingType").GetValue("RankedByRecord").Code;

                // DispPlus clears and rebuilds the rows, so the first visible row is saved and
                // restored to keep the scroll position.
                int idx = this.dataGridView.FirstDisplayedScrollingRowIndex;
                this.DispPlus(false);
                this.dataGridView.FirstDisplayedScrollingRowIndex = idx;
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        /// <summary>
        /// 削除ボタンのClickメソッド
        /// </summary>
        /// <param name="sender">[in] sender</param>
        /// <param name="e">[in] e</param>
        private void OnClickButtonDelete(object sender, EventArgs e)
        {
            try
            {
                if (this.mData.LIST.Count.Equals(0))
                {
                    return;
                }
                if (this.dataGridView.SelectedRows.Count.Equals(0))
                {
                    return;
                }

                // Unlike Add, removal is allowed for every advancement type, RankedByOrder
                // included, and no count is checked.
                int kumi = Convert.ToInt32(this.dataGridView.SelectedRows[0].Cells[5].Value);
                int lane = Convert.ToInt32(this.dataGridView.SelectedRows[0].Cells[6].Value);
                CM01700DataUnitEX data = this.mData.LIST.Find(n => n.KUMI == kumi && n.LANE == lane);

                //選択された進出対象を除外（進出フラグを0に戻す）
                data.PLUS = 0;
                int idx = this.dataGridView.FirstDisplayedScrollingRowIndex;
                this.DispPlus(false);
                this.dataGridView.FirstDisplayedScrollingRowIndex = idx;
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        /// <summary>
        /// 救済ボタンのClickメソッド
        /// </summary>
        /// <param name="sender">[in] sender</param>
        /// <param name="e">[in] e</param>
        private void OnClickButtonRelief(object sender, EventArgs e)
        {
            try
            {
                if (this.mData.LIST.Count.Equals(0))
                {
                    return;
                }
                if (this.dataGridView.SelectedRows.Count.Equals(0))
                {
                    return;
                }

                int kumi = Convert.ToInt32(this.dataGridView.SelectedRows[0].Cells[5].Value);
                int lane = Convert.ToInt32(this.dataGridView.SelectedRows[0].Cells[6].Value);
                CM01700DataUnitEX data = this.mData.LIST.Find(n => n.KUMI == kumi && n.LANE == lane);

                //既に進出対象の場合は処理を終了
                if (!data.PLUS.Equals(0))
                {
                    //既に着順・記録のどちらかに選択されている場合は、警告メッセージ
                    if (data.PLUS.Equals(GenericCodeMap.GroupOf("AdvancingType").GetValue("RankedByOrder").Code)
                        || data.PLUS.Equals(GenericCodeMap.GroupOf("AdvancingType").GetValue("RankedByRecord").Code))
                    {
                        // Only RankedByOrder and RankedByRecord rows get the warning; a row
                        // already marked Salvage or JuryOfAppeal returns quietly.
                        PrimaryGears.ShowWarning("CM02000_MSG02", "既にこの競技者は次ラウンドへの進出対象になっています");
                    }

                    return;
                }

                //記録上位・着順以外の場合は救済にチェックを入れる
                data.PLUS = GenericCodeMap.GroupOf("AdvancingType").GetValue("Salvage").Code;
                // The scroll position is saved and restored around the redraw, as in
                // OnClickButtonAdd.
                int idx = this.dataGridView.FirstDisplayedScrollingRowIndex;
                this.DispPlus(false);
                this.dataGridView.FirstDisplayedScrollingRowIndex = idx;
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        /// <summary>
        /// ジュリーの決定ボタンのClickメソッド
        /// </summary>
        /// <param name="sender">[in] sender</param>
        /// <param name="e">[in] e</param>
        private void buttonJuryOfAppeal_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.mData.LIST.Count.Equals(0))
                {
                    return;
                }
                if (this.dataGridView.SelectedRows.Count.Equals(0))
                {
                    return;
                }

                int kumi = Convert.ToInt32(this.dataGridView.SelectedRows[0].Cells[5].Value);
                int lane = Convert.ToInt32(this.dataGridView.SelectedRows[0].Cells[6].Value);
                CM01700DataUnitEX data = this.mData.LIST.Find(n => n.KUMI == kumi && n.LANE == lane);

                //既に進出対象の場合は処理を終了
                if (!data.PLUS.Equals(0))
                {
                    //既に着順・記録のどちらかに選択されている場合は、警告メッセージ
                    if (data.PLUS.Equals(GenericCodeMap.GroupOf("AdvancingType").GetValue("RankedByOrder").Code)
                        || data.PLUS.Equals(GenericCodeMap.GroupOf("AdvancingType").GetValue("RankedByRecord").Code))
                    {
                        // Same rule as the salvage button: order and record advancers get the
                        // warning, and any other existing mark returns quietly.
                        PrimaryGears.ShowWarning("CM02000_MSG02", "既にこの競技者は次ラウンドへの進出対象になっています");
                    }

                    return;
                }

                //記録上位・着順以外の場合はジュリーの決定にチェックを入れる
                data.PLUS = GenericCodeMap.GroupOf("AdvancingType").GetValue("JuryOfAppeal").Code;
                int idx = this.dataGridView.FirstDisplayedScrollingRowIndex;
                this.DispPlus(false);
                this.dataGridView.FirstDisplayedScrollingRowIndex = idx;
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        /// <summary>
        /// 順位付け用に記録を指定の精度に変換
        /// </summary>
        /// <param name="recordUnit">[in] 記録区分</param>
        /// <param name="recordMethod">[in] 記録の精度</param>
        /// <param name="record">[in] 記録</param>
        /// <returns>[out] 変換後の記録</returns>
        private decimal ConvertToRecordForRanking(int recordUnit, int recordMethod, decimal record)
        {
            // Converts the record to a string array at the given precision and back to a decimal,
            // so ranking compares values at that precision. A null or empty array gives 0, which
            // the ranking code treats as no record.
            string[] kirokuString = RecordConverter.ConvertToStringArray(recordUnit, recordMethod, record);

            if (kirokuString == null || kirokuString.Length == 0)
            {
                return 0;
            }

            return RecordConverter.ConvertToDecimal(recordUnit, recordMethod, kirokuString);
        }

        /// <summary>
        /// 確定ボタンのClickメソッド
        /// </summary>
        /// <param name="sender">[in] sender</param>
        /// <param name="e">[in] e</param>
        private void OnClickButtonFixation(object sender, EventArgs e)
        {
            try
            {
                // The button carries no DialogResult: the dialog closes with OK where this
                // completes, stays open after a cancelled confirmation, and closes with Cancel
                // when anything below throws.
                int plusTieBreaking = 0;
                decimal recordtmp = 0;
                int rank = 1;
                int rankingTieBreaking = 1;
                int jyuniTieBreaking = 1;

                //同記録の競技者がいるかチェック
                int lap = 1;
                // Same tie test as on opening, without the wind and OPEN checks: a PLUS 0 row
                // right after a row with the same nonzero record and a different PLUS.
                // Confirmation is asked only when such a pair exists.
                for (; lap < this.mData.LIST.Count; lap++)
                {
                    if (this.mData.LIST[lap].KIROKU == this.mData.LIST[lap - 1].KIROKU
                        && this.mData.LIST[lap].KIROKU != 0 && this.mData.LIST[lap].PLUS != this.mData.LIST[lap - 1].PLUS
                        && this.mData.LIST[lap].PLUS == 0)
                    {
                        break;
                    }
                }

                if (lap != this.mData.LIST.Count
                    && PrimaryGears.ShowQuestion("CM02000_MSG03",
                                                 "同記録の競技者がいます\r\n確定してよろしいですか？",
                                                 MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return;
                }

                // Track events rerank the advancers only; non-advancers keep whatever RANKING they
                // already had and are written with it.
                if (CommonFunctions.IsTrack(this.mData.SYUMOKUKUBUN))
                {
                    //記録なし・OPENの進出者は後回しにしてリストに保存
                    List<int> tmpList = new List<int>();

                    // rank rises with every list row, so an advancer's rank is its position + 1;
                    // advancers at positions 0, 1 and 3 with different records get 1, 2 and 4.
                    for (int i = 0; i < this.mData.LIST.Count; i++)
                    {
                        decimal recordTmp2 = this.mData.LIST[i].KIROKU;
                        if (CommonFunctions.IsTrack(this.mData.SYUMOKUKUBUN))
                        {
                            recordTmp2 = ConvertToRecordForRanking(this.mData.KIROKUKUBUN, 3, this.mData.LIST[i].KIROKU < 0 ? 0 : this.mData.LIST[i].KIROKU);
                        }

                        if (this.mData.LIST[i].PLUS > 0)
                        {
                            // Advancers with KIROKU 0 or OPENFLG 1 are held back and numbered
                            // after all the others.
                            if (this.mData.LIST[i].KIROKU == 0 || this.mData.LIST[i].OPENFLG == 1)
                            {
                                tmpList.Add(i);
                            }
                            else if (recordTmp2 != recordtmp)
                            {
                                // A new converted record starts a new rank and anchors later ties
                                // to this row's PLUS and rank.
                                this.mData.LIST[i].RANKING = rank;
                                recordtmp = recordTmp2;
                                plusTieBreaking = this.mData.LIST[i].PLUS;
                                rankingTieBreaking = rank;
                            }
                            else if (plusTieBreaking == this.mData.LIST[i].PLUS)
                            {
                                //着順進出で同記録の競技者が複数いるときは着順で分ける
                                if (this.mData.LIST[i].PLUS == GenericCodeMap.GroupOf("AdvancingType").GetValue("RankedByOrder").Code
                                    && jyuniTieBreaking != this.mData.LIST[i].JYUNI)
                                {
                                    rankingTieBreaking = rank;
                                }
                                // Same record and same PLUS share the anchor rank; a RankedByOrder
                                // row whose JYUNI differs from the previous row's first moves the
                                // anchor to its own rank.
                                this.mData.LIST[i].RANKING = rankingTieBreaking;
                            }
                            else
                            {
                                this.mData.LIST[i].RANKING = rank;
                                plusTieBreaking = this.mData.LIST[i].PLUS;
                                rankingTieBreaking = rank;
                            }
                        }
                        jyuniTieBreaking = this.mData.LIST[i].JYUNI;
                        rank++;
                    }

                    // Held-back rows are ordered by PLUS code and then by competitor number before
                    // they are numbered.
                    tmpList.Sort(delegate(int x, int y)
                                 {
                                     int result = 0;
                                     result = this.mData.LIST[x].PLUS - this.mData.LIST[y].PLUS;
                                     if (result != 0)
                                     {
                                         return result;
                                     }
                                     else
                                     {
                                         return this.mData.LIST[x].KYOGISYANO - this.mData.LIST[y].KYOGISYANO;
                                     }
                                 });

                    // 余り分をランク付け
                    int i2 = rankingTieBreaking + 1;
                    // i2 starts one past rankingTieBreaking, the rank of the last anchor set. If
                    // the last ranked advancer got 5, held-back rows get 6, 7 and so on; with no
                    // ranked advancer the anchor is still 1, so they start at 2.
                    foreach (int a in tmpList)
                    {
                        this.mData.LIST[a].RANKING = i2;
                        i2++;
                    }
                }

                // Every row is written in one transaction. para is reused, and only its per-row
                // fields change inside the loop. Commit is called inside the using block, before
                // the scope is disposed.
                using (TransactionScopeHolder scope = TransactionHelper.Scope)
                {
                    // SQLアクセスコマ生成
                    SQL_UPD0305Parameters para = new SQL_UPD0305Parameters();
                    para.TAIKAINO = mTaikaino;			//SQLアクセスコマ．データ部．大会回数＝大会回数
                    para.KYOGINO = this.mData.KYOGINO;	//SQLアクセスコマ．データ部．競技番号＝競技番号
                    para.ROUNDNO = this.mData.PREROUNDNO;//SQLアクセスコマ．データ部．ラウンド番号＝ラウンド番号 
                    para.SUBNO = mData.SUBNO;			//SQLアクセスコマ．データ部．組番号＝組番号

                    foreach (CM01700DataUnitEX data in this.mData.LIST)
                    {
                        para.RANK = data.RANKING;	// SQLアクセスコマ．データ部．順位＝リスト（n）．順位
                        para.LANE = data.LANE;	// SQLアクセスコマ．データ部．レーン＝リスト（n）．レーン
                        para.KUMINO = data.KUMI;	// SQLアクセスコマ．データ部．組＝リスト（n）．組
                        para.PLUS = data.PLUS;		// SQLアクセスコマ．データ部．進出＝リスト（n）．進出
                        ProgramOrganization.ExecuteSQL_UPD0305(para);
                    }

                    // トランザクション完了
                    DataAccessClient.Commit();
                }

                //印刷確認ダイアログ
                ExcutePrintWatch();

                // 進出者データを含むリストを更新
                SharedData shareData = PrimaryGears.GetSharedData("CM01700");
                // After the commit and the print offer, only rows with PLUS above 0 go back to
                // CM01700 under the volatile "DATA" key, and the other fields of the new object
                // keep their defaults. ExcutePrintWatch catches its own exceptions, so a report
                // failure does not stop this step.
                CM01700AndCM02000Data data2 = new CM01700AndCM02000Data();
                data2.LIST = new List<CM01700DataUnitEX>();
                foreach (CM01700DataUnitEX lst in this.mData.LIST)
                {
                    if (lst.PLUS > 0)
                    {
                        data2.LIST.Add(lst);
                    }
                }

                shareData.Volatilly.SetValue("DATA",
                                             data2);
                // Setting DialogResult closes the modal form with OK.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Captures the whole primary screen, saves it next to the entry assembly, prints it at
        /// half size through pd_PrintPage and deletes the file. Print runs the PrintPage handler
        /// before it returns, so the file still exists while it is read.
        /// </summary>
        private void btnPrintScreen_Click(object sender, EventArgs e)
        {
            try
            {
                Assembly thisExe = System.Reflection.Assembly.GetEntryAssembly();
                string file = thisExe.Location;
                mPrintScreenFilePath = Path.Combine(Path.GetDirectoryName(file), "PelremexPrintScreen.png");

                //ビットマップの作成
                Bitmap bmp = new Bitmap(Screen.PrimaryScreen.Bounds.Width,
                Screen.PrimaryScreen.Bounds.Height);

                //Graphicsの作成
                System.Drawing.Graphics g = Graphics.FromImage(bmp);

                //画面全体をコピーする
                g.CopyFromScreen(new Point(0, 0), new Point(0, 0), bmp.Size);

                //解放
                g.Dispose();
                //画像ファイルをPNG形式で保存する
                bmp.Save(mPrintScreenFilePath);
                bmp.Dispose();

                System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();
                pd.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(pd_PrintPage);
                pd.Print();

                File.Delete(mPrintScreenFilePath);

            }
            catch (Exception err)
            {
                LogSender.SendTraceLog(TraceType.Error, err);
            }
        }

        /// <summary>
        /// Draws the saved capture at (10, 10) at half its width and height and reports a single
        /// page. The image is disposed here so the file can be deleted once Print returns.
        /// </summary>
        private void pd_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            Image _img = Image.FromFile(mPrintScreenFilePath);
            e.Graphics.DrawImage(_img, 10, 10, _img.Width / 2, _img.Height / 2);
            e.HasMorePages = false;
            _img.Dispose();
        }

        /// <summary>
        /// セルダブルクリック
        /// </summary>
        /// <param name="sender">[in] sender</param>
        /// <param name="e">[in] e</param>
        private void OnCellDoubleClickDataGridView(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A double-click acts like the Add button on the row that is then selected.
                this.OnClickButtonAdd(this.buttonAdd, new EventArgs());
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        /// <summary>
        /// 選択行変更
        /// </summary>
        /// <param name="sender">[in] sender</param>
        /// <param name="e">[in] e</param>
        private void OnSelectionChangedDataGridView(object sender, EventArgs e)
        {
            // Enables only Delete for a row carrying any of the four AdvancingType titles, and
            // enables Add, salvage and jury for every other row, including those with an empty
            // mark.
            try
            {
                if (this.dataGridView.SelectedRows.Count == 0)
                {
                    return;
                }
                string str = Convert.ToString(this.dataGridView.SelectedRows[0].Cells[0].Value);
                str = str.Trim();

                if (str.Equals(GenericCodeMap.GroupOf("AdvancingType").GetValue("RankedByOrder").Title))
                {
                    this.buttonDelete.Enabled = true;
                    this.buttonAdd.Enabled = false;
                    this.buttonRelief.Enabled = false;
                    this.buttonJuryOfAppeal.Enabled = false;
                }
                else if (str.Equals(GenericCodeMap.GroupOf("AdvancingType").GetValue("RankedByRecord").Title))
                {
                    this.buttonDelete.Enabled = true;
                    this.buttonAdd.Enabled = false;
                    this.buttonRelief.Enabled = false;
                    this.buttonJuryOfAppeal.Enabled = false;
                }
                else if (str.Equals(GenericCodeMap.GroupOf("AdvancingType").GetValue("Salvage").Title))
                {
                    this.buttonDelete.Enabled = true;
                    this.buttonAdd.Enabled = false;
                    this.buttonRelief.Enabled = false;
                    this.buttonJuryOfAppeal.Enabled = false;
                }
                else if (str.Equals(GenericCodeMap.GroupOf("AdvancingType").GetValue("JuryOfAppeal").Title))
                {
                    this.buttonDelete.Enabled = true;
                    this.buttonAdd.Enabled = false;
                    this.buttonRelief.Enabled = false;
                    this.buttonJuryOfAppeal.Enabled = false;
                }
                else
                {
                    this.buttonDelete.Enabled = false;
                    this.buttonAdd.Enabled = true;
                    this.buttonRelief.Enabled = true;
                    this.buttonJuryOfAppeal.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        /// <summary>
        /// 記録表示変更時
        /// </summary>
        /// <param name="sender">[in] sender</param>
        /// <param name="e">[in] e</param>
        private void OnSelectedIndexChangedComboBoxKiroku(object sender, EventArgs e)
        {
            try
            {
                // Index 0 and 1 map to the Manual and Auto codes, and anything else, including the
                // -1 set for field events, to 0. The grid is redrawn in every case so the new
                // precision shows.
                if (this.comboBoxKiroku.SelectedIndex == 0)
                {
                    this.mKirokuFlg = GenericCodeMap.GroupOf("MeasurementDivision").GetValue("Manual").Code;
                }
                else if (this.comboBoxKiroku.SelectedIndex == 1)
                {
                    this.mKirokuFlg = GenericCodeMap.GroupOf("MeasurementDivision").GetValue("Auto").Code;
                }
                else
                {
                    this.mKirokuFlg = 0;
                }
                this.DispPlus(false);
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        /// <summary>
        /// ラジオボタンのチェック状態変更時
        /// </summary>
        /// <param name="sender">[in] sender</param>
        /// <param name="e">[in] e</param>
        private void OnCheckedChangedRadioButton(object sender, EventArgs e)
        {
            try
            {
                // Only radioButtonAll is wired to this handler, but both radios sit in groupBox1,
                // so switching to either one changes radioButtonAll's state and triggers this
                // redraw.
                this.DispPlus(false);
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        /// <summary>
        /// Keyダウンイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CM02000_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // KeyPreview on the form lets Enter add and Delete remove the selected row even
                // while the grid has focus.
                if (e.KeyCode == Keys.Return ||
                    e.KeyCode == Keys.Return)
                {
                    this.OnClickButtonAdd(this.buttonAdd, new EventArgs());
                }
                else if (e.KeyCode == Keys.Delete)
                {
                    this.OnClickButtonDelete(this.buttonDelete, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        #region 帳票関係

        #region  private メソッド

        /// <summary>
        /// 配列で渡された文字列をセパレート付きで結合
        /// </summary>
        /// <param name="str">[in] 文字列の配列</param>
        /// <param name="isAddBr">[in] 改行有無(true:改行有)</param>
        /// <returns>[out] セパレート付で結合した文字列</returns>
        private string MakeString(string[] str, bool isAddBr)
        {
            // Joins the strings in order. With isAddBr, each element but the last is followed by
            // Environment.NewLine, so {"A", "B"} gives "A", a newline, then "B"; without it they
            // are simply concatenated.
            if (str == null)
            {
                return string.Empty;
            }
            if (str.Length == 0)
            {
                return string.Empty;
            }

            StringBuilder ret = new StringBuilder();
            for (int i = 0; i < str.Length; i++)
            {
                if (isAddBr && i != str.Length - 1)
                {
                    ret.AppendLine(str[i]);
                }
                else
                {
                    ret.Append(str[i]);
                }
            }

            return ret.ToString();
        }

        #region 印刷
        /// <summary>
        /// 選択帳票印刷処理（起動ボタン）
        /// </summary>
        /// <param name="sender">[in] sender</param>
        /// <param name="e">[in] e</param>
        private void OnClickButtonExcel(object sender, EventArgs e)
        {
            try
            {

                // Reprint and revision default to false and are read from CM01900's volatile
                // REPRINT and REVISION values only when that dialog returns OK, where 1 means
                // true. Cancel ends the method, and any other result continues with both flags
                // false.
                bool isReprint = false;
                bool isRevision = false;
                DialogResult dr = PrimaryGears.ShowDialog("CM01900");
                switch (dr)
                {
                        //OKボタンで呼び出し画面終了の場合
                    case DialogResult.OK:

                        //返却値取得
                        SharedData shareData = PrimaryGears.GetSharedData("CM01900");
                        int reprintFlg = Convert.ToInt32(shareData.Volatilly["REPRINT"]); //reprintを先に確定
                        int revisionFlg = Convert.ToInt32(shareData.Volatilly["REVISION"]);//次にrevision
                        isReprint = (reprintFlg == 1) ? true : false;
                        isRevision = (revisionFlg == 1) ? true : false;

                        break;

                        //取消ボタンで呼び出し画面終了の場合
                    case DialogResult.Cancel:

                        //処理をそのまま終了する。
                        return;
                }

                // The report follows the radio state: advancers-only picks the advancer report and
                // otherwise the full one, with team variants for Relay and LongRelayRace events.
                if (this.radioButtonPlus.Checked)
                {
                    if (this.mData.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("Relay")).Code
                        || this.mData.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("LongRelayRace")).Code)
                    {
                        this.ChohyoPlusTeam(prFlgItem.ExcelVisible, isRevision, isReprint);
                    }
                    else
                    {
                        this.ChohyoPlusKyogisya(prFlgItem.ExcelVisible, isRevision, isReprint);
                    }
                }
                else
                {
                    if (this.mData.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("Relay")).Code
                        || this.mData.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("LongRelayRace")).Code)
                    {
                        this.ChohyoAllTeam(prFlgItem.ExcelVisible, isRevision, isReprint);
                    }
                    else
                    {
                        this.ChohyoAllKyogisya(prFlgItem.ExcelVisible, isRevision, isReprint);
                    }
                }
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        /// <summary>
        /// 選択帳票印刷処理（印刷ボタン）
        /// </summary>
        /// <param name="sender">[in] sender</param>
        /// <param name="e">[in] e</param>
        private void OnClickButtonPrint(object sender, EventArgs e)
        {
            try
            {
                // Same flow as OnClickButtonExcel, but the chosen report is produced with
                // prFlgItem.PrintOnly instead of ExcelVisible.
                bool isReprint = false;
                bool isRevision = false;
                DialogResult dr = PrimaryGears.ShowDialog("CM01900");
                switch (dr)
                {
                        //OKボタンで呼び出し画面終了の場合
                    case DialogResult.OK:

                        //返却値取得
                        SharedData shareData = PrimaryGears.GetSharedData("CM01900");
                        int reprintFlg = Convert.ToInt32(shareData.Volatilly["REPRINT"]); //reprintを先に確定
                        int revisionFlg = Convert.ToInt32(shareData.Volatilly["REVISION"]);//次にrevision
                        isReprint = (reprintFlg == 1) ? true : false;
                        isRevision = (revisionFlg == 1) ? true : false;

                        break;

                        //取消ボタンで呼び出し画面終了の場合
                    case DialogResult.Cancel:

                        //処理をそのまま終了する。
                        return;
                }

                if (this.radioButtonPlus.Checked)
                {
                    if (this.mData.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("Relay")).Code
                        || this.mData.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("LongRelayRace")).Code)
                    {
                        this.ChohyoPlusTeam(prFlgItem.PrintOnly, isRevision, isReprint);
                    }
                    else
                    {
                        this.ChohyoPlusKyogisya(prFlgItem.PrintOnly, isRevision, isReprint);
                    }
                }
                else
                {
                    if (this.mData.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("Relay")).Code
                        || this.mData.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("LongRelayRace")).Code)
                    {
                        this.ChohyoAllTeam(prFlgItem.PrintOnly, isRevision, isReprint);
                    }
                    else
                    {
                        this.ChohyoAllKyogisya(prFlgItem.PrintOnly , isRevision, isReprint);
                    }
                }
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        #region 印刷確認ダイアログ表示
        /// <summary>
        /// 選択帳票印刷処理
        /// </summary>
        private void ExcutePrintWatch()
        {
            // Runs after fixation and always produces the advancer report with
            // prFlgItem.ExtraImage, whatever the radio state. Its own catch logs report errors, so
            // they never reach OnClickButtonFixation.
            try
            {
                bool isReprint = false;
                bool isRevision = false;
                DialogResult dr = PrimaryGears.ShowDialog("CM01900");
                switch (dr)
                {
                        //OKボタンで呼び出し画面終了の場合
                    case DialogResult.OK:

                        //返却値取得
                        SharedData shareData = PrimaryGears.GetSharedData("CM01900");
                        int reprintFlg = Convert.ToInt32(shareData.Volatilly["REPRINT"]); //reprintを先に確定
                        int revisionFlg = Convert.ToInt32(shareData.Volatilly["REVISION"]);//次にrevision
                        isReprint = (reprintFlg == 1) ? true : false;
                        isRevision = (revisionFlg == 1) ? true : false;

                        break;

                        //取消ボタンで呼び出し画面終了の場合
                    case DialogResult.Cancel:

                        //処理をそのまま終了する。
                        return;
               }

                if (this.mData.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("Relay")).Code
                || this.mData.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("LongRelayRace")).Code)
                {
                    this.ChohyoPlusTeam(prFlgItem.ExtraImage, isRevision, isReprint);
                }
                else
                {
                    this.ChohyoPlusKyogisya(prFlgItem.ExtraImage, isRevision, isReprint);
                }
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        #endregion
        #endregion

        #region 帳票関係・起動・印刷

        #region 個人競技

        /// <summary>
        /// 個人競技者全員進出者編集作業集計表
        /// </summary>
        /// <param name="flg">印刷コマンド</param>
        /// <param name="isRevision">[in] 改訂版フラグ  true:改訂版/false:初版</param>
        /// <param name="isReprint">[in] 再発行フラグ   true:再発行/false:通常</param>
        private void ChohyoAllKyogisya(prFlgItem flg, bool isRevision, bool isReprint)
        {
            // Builds a one-table DataSet from GetDataSetForAll and passes it, with the round keys,
            // through the C050303 parameter class to MakeExcelIFClass; ROUNDNO is PREROUNDNO, as
            // in the database update.
            DataSet prDataSet = new DataSet();
            //集計表取得
            prDataSet.Tables.Add(this.GetDataSetForAll());

            //個人競技者全員進出者編集作業集計表（印刷パラメータクラス）
            C050303 prClass = new C050303();
            prClass.TAIKAINO = this.mTaikaino;
            prClass.KYOGINO = this.mData.KYOGINO;
            prClass.SUBNO = this.mData.SUBNO;
            prClass.ROUNDNO = this.mData.PREROUNDNO;
            prClass.SAIHAKKOU = isReprint;
            prClass.KAITEI= isRevision;
            prClass.prflg = flg;
            prClass.ResultSet = prDataSet;
            MakeExcelIFClass excel = new MakeExcelIFClass();
            excel.Output(prClass);
        }

        /// <summary>
        ///  個人競技進出者編集作業集計表
        /// </summary>
        /// <param name="flg">印刷コマンド</param>
        /// <param name="isRevision">[in] 改訂版フラグ  true:改訂版/false:初版</param>
        /// <param name="isReprint">[in] 再発行フラグ   true:再発行/false:通常</param>
        private void ChohyoPlusKyogisya(prFlgItem flg, bool isRevision, bool isReprint)
        {
            // Same as ChohyoAllKyogisya, but with the advancer table from GetDataSetForPlus and
            // the C050301 parameter class.
            DataSet prDataSet = new DataSet();
            //集計表取得
            prDataSet.Tables.Add(this.GetDataSetForPlus());

            //個人競技進出者編集作業集計表（印刷パラメータクラス）
            C050301 prClass = new C050301();
            prClass.TAIKAINO = this.mTaikaino;
            prClass.KYOGINO = this.mData.KYOGINO;
            prClass.SUBNO = this.mData.SUBNO;
            prClass.ROUNDNO = this.mData.PREROUNDNO;
            prClass.SAIHAKKOU = isReprint;
            prClass.KAITEI = isRevision;
            prClass.prflg = flg;
            prClass.ResultSet = prDataSet;
            
            MakeExcelIFClass excel = new MakeExcelIFClass();
            excel.Output(prClass);
        }

        #endregion

        #region リレー競技

        /// <summary>
        /// リレー競技全員進出者編集作業集計表
        /// </summary>
        /// <param name="flg">印刷コマンド</param>
        /// <param name="isRevision">[in] 改訂版フラグ  true:改訂版/false:初版</param>
        /// <param name="isReprint">[in] 再発行フラグ   true:再発行/false:通常</param>
        private void ChohyoAllTeam(prFlgItem flg, bool isRevision, bool isReprint)
        {
            // Team counterpart of ChohyoAllKyogisya, built from GetDataSetForAllTeam and passed
            // through C050503.
            DataSet prDataSet = new DataSet();
            //集計表取得
            prDataSet.Tables.Add(this.GetDataSetForAllTeam());

            //リレー競技全員進出者編集作業集計表（印刷パラメータクラス）
            C050503 prClass = new C050503();
            prClass.TAIKAINO = this.mTaikaino;
            prClass.KYOGINO = this.mData.KYOGINO;
            prClass.SUBNO = this.mData.SUBNO;
            prClass.ROUNDNO = this.mData.PREROUNDNO;
            prClass.prflg = flg;
            prClass.SAIHAKKOU = isReprint;
            prClass.KAITEI = isRevision;
            prClass.ResultSet = prDataSet;
            MakeExcelIFClass excel = new MakeExcelIFClass();
            excel.Output(prClass);
        }

        /// <summary>
        /// リレー競技進出者編集作業集計表
        /// </summary>
        /// <param name="flg">印刷コマンド</param>
        /// <param name="isRevision">[in] 改訂版フラグ  true:改訂版/false:初版</param>
        /// <param name="isReprint">[in] 再発行フラグ   true:再発行/false:通常</param>
        private void ChohyoPlusTeam(prFlgItem flg, bool isRevision, bool isReprint)
        {
            // Team counterpart of ChohyoPlusKyogisya, built from GetDataSetForPlusTeam and passed
            // through C050501.
            DataSet prDataSet = new DataSet();
            //集計表取得
            prDataSet.Tables.Add(this.GetDataSetForPlusTeam());

            //リレー競技進出者編集作業集計表（印刷パラメータクラス）
            C050501 prClass = new C050501();
            prClass.TAIKAINO = this.mTaikaino;
            prClass.KYOGINO = this.mData.KYOGINO;
            prClass.SUBNO = this.mData.SUBNO;
            prClass.ROUNDNO = this.mData.PREROUNDNO;
            prClass.SAIHAKKOU = isReprint;
            prClass.KAITEI = isRevision;
            prClass.prflg = flg;
            prClass.ResultSet = prDataSet;

            MakeExcelIFClass excel = new MakeExcelIFClass();
            excel.Output(prClass);
        }

        #endregion

        #region データテーブル取得

        /// <summary>
        /// 全表データテーブル取得
        /// </summary>
        /// <returns>[out] 選択帳票印刷用の全表情報データテーブル</returns>
        private DataTable GetDataSetForAll()
        {
            // Column order is significant: Rows.Add with an object array fills columns by
            // position, so the value array below lists values in this exact order. Columns given
            // no type are string columns; RANK and JYUNI are int.
            DataTable ret = new DataTable();
            ret.Columns.Add("PLUS");
            ret.Columns.Add("RANK", typeof(int));
            ret.Columns.Add("KIROKU");
            ret.Columns.Add("KIROKUFLG");
            ret.Columns.Add("KUMINO");
            ret.Columns.Add("LANE");
            ret.Columns.Add("JYUNI", typeof(int));
            ret.Columns.Add("NUMBER");
            ret.Columns.Add("KYOGISYAMEI");
            ret.Columns.Add("SEINEN");
            ret.Columns.Add("GAKUNEN");
            ret.Columns.Add("KYOGISYAKANA");
            ret.Columns.Add("KOJINSYOZOKUTIMEI");
            ret.Columns.Add("SYOZOKUMEI");
            ret.Columns.Add("OPENFLG");
            ret.Columns.Add("KAZE");
            ret.Columns.Add("KIROKUCOMMENT");

            int order;
            foreach (CM01700DataUnitEX data in this.mData.LIST)
            {
                // The JYUNI column carries a sort key rather than the raw place: the finishing
                // place for ordinary finishers, and fixed values near int.MaxValue otherwise.
                order = data.JYUNI;

                // The fixed values order as 2147483644 (OPEN with a record), 2147483645 (no
                // record, not OPEN), 2147483646 (OPEN without a record) and int.MaxValue
                // (Absence), all after any real place. Only the Absence code goes last; other
                // attendance codes follow the record rules.
                if (data.SYUKKETU == GenericCodeMap.GroupOf("Attendance")["Absence"].Code)
                {
                    //欠場者は最後尾
                    order = int.MaxValue;
                }
                else
                {
                        //優先順位 1:OPENフラグがON（記録なし）
                        //         2:記録なし（順位なし）OPEN以外
                        //         3:OPENフラグがON（記録あり）

                        //OPEN（記録なし）
                        if (data.OPENFLG == 1 && data.KIROKU == 0)
                        {
                             order = 2147483646;
                        }
                        else
                        {
                             //記録なし
                            if (data.OPENFLG == 0 || data.OPENFLG == Int32.MinValue)
                            {
                                if (data.KIROKU == 0)
                                {
                                    order = 2147483645; 
                                }
                        }

                             //OPEN（記録あり）
                        if (data.OPENFLG == 1 && data.KIROKU != 0)
                        {
                             order = 2147483644;
                        }
                    }
                }

                    {
                        int kirokuFlg = 0;
                        // Only track events read the combo: index 0 gives 1, index 1 gives 2 and
                        // anything else 5, while other events keep 0.
                        if (CommonFunctions.IsTrack(this.mData.SYUMOKUKUBUN))
                        {
                            //1/10
                            if (this.comboBoxKiroku.SelectedIndex == 0)
                            {
                                kirokuFlg = 1;
                            }
                            //1/100
                            else if (this.comboBoxKiroku.SelectedIndex == 1)
                            {
                                kirokuFlg = 2;
                            }
                            //その他
                            else
                            {
                                kirokuFlg = 5;
                            }
                        }
                        // Every LIST row is added in the current LIST order, with the same comment
                        // text the grid would show for it.
                        ret.Rows.Add(
                        new object[] 
                    { 
                        data.PLUS, 
                        data.RANKING,
                        data.KIROKU,
                        kirokuFlg, 
                        data.KUMI, 
                        data.LANE, 
                        order, 
                        data.NUMBER1 + data.NUMBER2.ToString(), 
                        data.KYOGISYAMEI, 
                        data.SEINEN, 
                        data.GAKUNEN, 
                        data.KYOGISYAKANA,
                        data.KOJINSYOZOKUTIMEI,
                        data.SYOZOKUMEI, 
                        data.OPENFLG,
                        data.KAZE,
                        SetCommentForKiroku(data.SYUKKETU, data.COMMENT)
                    });
                    }
            }
            return ret;
        }

        /// <summary>
        /// 進表データテーブル取得
        /// </summary>
        /// <returns>[out] 選択帳票印刷用の進出者情報データテーブル</returns>
        private DataTable GetDataSetForPlus()
        {
            // Same columns, order keys and values as GetDataSetForAll, but only rows with PLUS
            // above 0 are added.
            DataTable ret = new DataTable();
            ret.Columns.Add("PLUS");
            ret.Columns.Add("RANK", typeof(int));
            ret.Columns.Add("KIROKU");
            ret.Columns.Add("KIROKUFLG");
            ret.Columns.Add("KUMINO");
            ret.Columns.Add("LANE");
            ret.Columns.Add("JYUNI", typeof(int));
            ret.Columns.Add("NUMBER");
            ret.Columns.Add("KYOGISYAMEI");
            ret.Columns.Add("SEINEN");
            ret.Columns.Add("GAKUNEN");
            ret.Columns.Add("KYOGISYAKANA");
            ret.Columns.Add("KOJINSYOZOKUTIMEI");
            ret.Columns.Add("SYOZOKUMEI");
            ret.Columns.Add("OPENFLG");
            ret.Columns.Add("KAZE");
            ret.Columns.Add("KIROKUCOMMENT");

            int order;
            foreach (CM01700DataUnitEX data in this.mData.LIST)
            {
                order = data.JYUNI;
                        
                if (data.SYUKKETU == GenericCodeMap.GroupOf("Attendance")["Absence"].Code)
                {
                    //欠場者は最後尾
                    order = int.MaxValue;
                }
                else
                {
                        //優先順位 1:OPENフラグがON（記録なし）
                        //         2:記録なし（順位なし）OPEN以外
                        //         3:OPENフラグがON（記録あり）

                        //OPEN（記録なし）
                        if (data.OPENFLG == 1 && data.KIROKU == 0)
                        {
                             order = 2147483646;
                        }
                        else
                        {
                             //記録なし
                            if (data.OPENFLG == 0 || data.OPENFLG == Int32.MinValue)
                            {
                                if (data.KIROKU == 0)
                                {
                                    order = 2147483645; 
                                }
                        }

                             //OPEN（記録あり）
                        if (data.OPENFLG == 1 && data.KIROKU != 0)
                        {
                             order = 2147483644;
                        }
                    }
                }

                    int kirokuFlg = 0;
                    if (CommonFunctions.IsTrack(this.mData.SYUMOKUKUBUN))
                    {
                        //1/10
                        if (this.comboBoxKiroku.SelectedIndex == 0)
                        {
                            kirokuFlg = 1;
                        }
                        //1/100
                        else if (this.comboBoxKiroku.SelectedIndex == 1)
                        {
                            kirokuFlg = 2;
                        }
                        //その他
                        else
                        {
                            kirokuFlg = 5;
                        }
                    }

                    // Non-advancers are dropped only here, after their order key has been
                    // computed.
                    if (data.PLUS > 0)
                    {
                        ret.Rows.Add(
                    new object[] 
                    { 
                        data.PLUS, 
                        data.RANKING,
                        data.KIROKU,
                        kirokuFlg, 
                        data.KUMI, 
                        data.LANE, 
                        order, 
                        data.NUMBER1 + data.NUMBER2.ToString(), 
                        data.KYOGISYAMEI, 
                        data.SEINEN, 
                        data.GAKUNEN, 
                        data.KYOGISYAKANA,
                        data.KOJINSYOZOKUTIMEI,
                        data.SYOZOKUMEI,
                        data.OPENFLG,
                        data.KAZE,
                        SetCommentForKiroku(data.SYUKKETU, data.COMMENT)
                    });
                    }
            }

            return ret;
        }

        /// <summary>
        /// 全表データテーブル取得（リレー）
        /// </summary>
        /// <returns>[out] 選択帳票印刷用の全表情報データテーブル</returns>
        private DataTable GetDataSetForAllTeam()
        {
            // Relay table with its own column set and order, carrying team number KYOGISYANO and
            // SYOZOKUTIMEI; the value array below must follow this order.
            DataTable ret = new DataTable();
            ret.Columns.Add("RANK", typeof(int));
            ret.Columns.Add("KYOGISYANO");
            ret.Columns.Add("KYOGISYAMEI");
            ret.Columns.Add("KYOGISYAKANA");
            ret.Columns.Add("KIROKU");
            ret.Columns.Add("KIROKUFLG");
            ret.Columns.Add("KUMINO");
            ret.Columns.Add("LANE");
            ret.Columns.Add("JYUNI", typeof(int));
            ret.Columns.Add("PLUS");
            ret.Columns.Add("OPENFLG"); 
            ret.Columns.Add("SYOZOKUMEI");
            ret.Columns.Add("SYOZOKUTIMEI");
            ret.Columns.Add("KIROKUCOMMENT");

            int order;
            foreach (CM01700DataUnitEX data in this.mData.LIST)
            {
                order = data.JYUNI;
                                
                if (data.SYUKKETU == GenericCodeMap.GroupOf("Attendance")["Absence"].Code)
                {
                    //欠場者は最後尾
                    order = int.MaxValue;
                }
                else
                {
                        //優先順位 1:OPENフラグがON（記録なし）
                        //         2:記録なし（順位なし）OPEN以外
                        //         3:OPENフラグがON（記録あり）

                        //OPEN（記録なし）
                        if (data.OPENFLG == 1 && data.KIROKU == 0)
                        {
                             order = 2147483646;
                        }
                        else
                        {
                             //記録なし
                            if (data.OPENFLG == 0 || data.OPENFLG == int.MinValue)
                            {
                                if (data.KIROKU == 0)
                                {
                                    order = 2147483645; 
                                }
                        }
                             //OPEN（記録あり）
                        if (data.OPENFLG == 1 && data.KIROKU != 0)
                        {
                             order = 2147483644;
                        }
                    }
                }

                    int kirokuFlg = 0;
                    if (CommonFunctions.IsTrack(this.mData.SYUMOKUKUBUN))
                    {
                        //1/10
                        if (this.comboBoxKiroku.SelectedIndex == 0)
                        {
                            kirokuFlg = 1;
                        }
                        //1/100
                        else if (this.comboBoxKiroku.SelectedIndex == 1)
                        {
                            kirokuFlg = 2;
                        }
                        //その他
                        else
                        {
                            kirokuFlg = 5;
                        }
                    }

                    // The full relay table includes every LIST row in LIST order.
                    ret.Rows.Add(
                    new object[] 
                    { 
                        data.RANKING, 
                        data.KYOGISYANO, 
                        data.KYOGISYAMEI, 
                        data.KYOGISYAKANA, 
                        data.KIROKU, 
                        kirokuFlg,
                        data.KUMI, 
                        data.LANE,
                        order, 
                        data.PLUS, 
                        data.OPENFLG,
                        data.SYOZOKUMEI,
                        data.SYOZOKUTIMEI,
                        SetCommentForKiroku(data.SYUKKETU, data.COMMENT)
                    });
            }

            return ret;
        }

        /// <summary>
        /// 進表データテーブル取得（リレー）
        /// </summary>
        /// <returns>[out] 選択帳票印刷用の進出者情報データテーブル</returns>
        private DataTable GetDataSetForPlusTeam()
        {
            // Relay advancer table, identical to GetDataSetForAllTeam except that rows with PLUS 0
            // are left out.
            DataTable ret = new DataTable();
            ret.Columns.Add("RANK", typeof(int));
            ret.Columns.Add("KYOGISYANO");
            ret.Columns.Add("KYOGISYAMEI");
            ret.Columns.Add("KYOGISYAKANA");
            ret.Columns.Add("KIROKU");
            ret.Columns.Add("KIROKUFLG");
            ret.Columns.Add("KUMINO");
            ret.Columns.Add("LANE");
            ret.Columns.Add("JYUNI", typeof(int));
            ret.Columns.Add("PLUS");
            ret.Columns.Add("OPENFLG"); 
            ret.Columns.Add("SYOZOKUMEI");
            ret.Columns.Add("SYOZOKUTIMEI");
            ret.Columns.Add("KIROKUCOMMENT");

            int order;
            foreach (CM01700DataUnitEX data in this.mData.LIST)
            {
                order = data.JYUNI;
                        
                if (data.SYUKKETU == GenericCodeMap.GroupOf("Attendance")["Absence"].Code)
                {
                    //欠場者は最後尾
                    order = int.MaxValue;
                }
                else
                {
                        //優先順位 1:OPENフラグがON（記録なし）
                        //         2:記録なし（順位なし）OPEN以外
                        //         3:OPENフラグがON（記録あり）

                        //OPEN（記録なし）
                        if (data.OPENFLG == 1 && data.KIROKU == 0)
                        {
                             order = 2147483646;
                        }
                        else
                        {
                             //記録なし
                            if (data.OPENFLG == 0 || data.OPENFLG == Int32.MinValue)
                            {
                                if (data.KIROKU == 0)
                                {
                                    order = 2147483645; 
                                }
                        }

                             //OPEN（記録あり）
                        if (data.OPENFLG == 1 && data.KIROKU != 0)
                        {
                             order = 2147483644;
                        }
                    }
                }

                    int kirokuFlg = 0;
                    if (CommonFunctions.IsTrack(this.mData.SYUMOKUKUBUN))
                    {
                        //1/10
                        if (this.comboBoxKiroku.SelectedIndex == 0)
                        {
                            kirokuFlg = 1;
                        }
                        //1/100
                        else if (this.comboBoxKiroku.SelectedIndex == 1)
                        {
                            kirokuFlg = 2;
                        }
                        //その他
                        else
                        {
                            kirokuFlg = 5;
                        }
                    }

                    if (data.PLUS > 0)
                    {
                        ret.Rows.Add(
                    new object[] 
                    { 
                        data.RANKING, 
                        data.KYOGISYANO, 
                        data.KYOGISYAMEI, 
                        data.KYOGISYAKANA, 
                        data.KIROKU, 
                        kirokuFlg,
                        data.KUMI, 
                        data.LANE,
                        order, 
                        data.PLUS, 
                        data.OPENFLG,
                        data.SYOZOKUMEI,
                        data.SYOZOKUTIMEI,
                        SetCommentForKiroku(data.SYUKKETU, data.COMMENT)
                    });
                    }
            }

            return ret;
        }

        #endregion

        #endregion

        #region 人数制限・対象者抽出・並び替え

        /// <summary>
        /// 順位（着順進出・記録進出優先）の大小比較
        /// </summary>
        /// <param name="x">[in] リスト（x）</param>
        /// <param name="y">[in] リスト（y）</param>
        /// <returns>[out] 大小比較結果</returns>
        private int CompareRankingJyuni(CM01700DataUnitEX x, CM01700DataUnitEX y)
        {
            // Sort keys in order: attendance code ascending, then rows with a record before KIROKU
            // 0 or below, and non-OPEN before OPEN. Next come PLUS 1 before any other PLUS, JYUNI
            // between two PLUS 1 rows, and the record ascending via CompareKiroku. JYUNI, KUMI and
            // LANE close the order.
            int ret = 0;
            //出欠ソート
            ret = x.SYUKKETU - y.SYUKKETU;
            if (!ret.Equals(0))
            {
                return ret;
            }

            //記録なしを後ろに
            int kLapX = 0;
            int kLapY = 0;
            if (((CM01700DataUnit)x).KIROKU <= 0)
            {
                kLapX = 1;
            }
            if (((CM01700DataUnit)y).KIROKU <= 0)
            {
                kLapY = 1;
            }

            ret = kLapX - kLapY;
            if (!ret.Equals(0))
            {
                return ret;
            }

            //OPENは後ろに
            if (((CM01700DataUnit)x).OPENFLG == 1 && ((CM01700DataUnit)y).OPENFLG != 1)
            {
                return 1;
            }
            else if (((CM01700DataUnit)x).OPENFLG != 1 && ((CM01700DataUnit)y).OPENFLG == 1)
            {
                return -1;
            }

            //進出フラグソート  ⇒進出対象者を上へ
            int plusX = x.PLUS;
            int plusY = y.PLUS;

            if (plusX != 1)
            {
                // Any PLUS other than 1 becomes int.MaxValue; the subtraction stays in range
                // because the other side is also 1 or int.MaxValue.
                plusX = int.MaxValue;
            }
            if (plusY != 1)
            {
                plusY = int.MaxValue;
            }
            ret = plusX - plusY;
            if (!ret.Equals(0))
            {
                return ret;
            }

            //両者で進出の場合は、進出者の中で順位決め
            if (plusX == 1 && plusY == 1)
            {
                // Two PLUS 1 rows are ordered by finishing place before their records are
                // compared.
                ret = x.JYUNI - y.JYUNI;
                if (!ret.Equals(0))
                {
                    return ret;
                }
            }

            //記録ソート
            ret = this.CompareKiroku(x, y);
            if (!ret.Equals(0))
            {
                return ret;
            }

            //着順ソート
            ret = x.JYUNI - y.JYUNI;
            if (!ret.Equals(0))
            {
                return ret;
            }

            //組ソート
            ret = ((CM01700DataUnit)x).KUMI - ((CM01700DataUnit)y).KUMI;
            if (!ret.Equals(0))
            {
                return ret;
            }

            //レーンソート
            ret = ((CM01700DataUnit)x).LANE - ((CM01700DataUnit)y).LANE;
            if (!ret.Equals(0))
            {
                return ret;
            }

            return ret;
        }

        /// <summary>
        /// 順位（着順進出・記録進出優先）の大小比較
        /// </summary>
        /// <param name="x">[in] リスト（x）</param>
        /// <param name="y">[in] リスト（y）</param>
        /// <returns>[out] 大小比較結果</returns>
        private int CompareRankingJyuni2(CM01700DataUnitEX x, CM01700DataUnitEX y)
        {
            // Same keys as CompareRankingJyuni with two differences. After the record-present
            // check it compares whether COMMENT holds mCommentNmCode, and it compares records
            // through CompareKiroku2, which first converts each record at the precision in
            // EXTEND2.
            int ret = 0;
            //出欠ソート
            ret = x.SYUKKETU - y.SYUKKETU;
            if (!ret.Equals(0))
            {
                return ret;
            }

            //記録なしを後ろに
            int kLapX = 0;
            int kLapY = 0;
            if (((CM01700DataUnit)x).KIROKU <= 0)
            {
                kLapX = 1;
            }
            if (((CM01700DataUnit)y).KIROKU <= 0)
            {
                kLapY = 1;
            }

            ret = kLapX - kLapY;
            if (!ret.Equals(0))
            {
                return ret;
            }

            //未着は後ろへ
            int tyakuX = 0;
            int tyakuY = 0;
            // COMMENT must not be null on either row, since it is split on commas.
            string[] tyakuXstrarray = x.COMMENT.Split(',');
            foreach (var item in tyakuXstrarray)
            {
                if (item == this.mCommentNmCode)
                {
                    tyakuX = 1;
                    break;
                }
            }
            string[] tyakuYstrarray = y.COMMENT.Split(',');
            foreach (var item in tyakuYstrarray)
            {
                if (item == this.mCommentNmCode)
                {
                    tyakuY = 1;
                    break;
                }
            }

            ret = tyakuY - tyakuX;
            if (!ret.Equals(0))
            {
                return ret;
            }


            //OPENは後ろに
            if (((CM01700DataUnit)x).OPENFLG == 1 && ((CM01700DataUnit)y).OPENFLG != 1)
            {
                return 1;
            }
            else if (((CM01700DataUnit)x).OPENFLG != 1 && ((CM01700DataUnit)y).OPENFLG == 1)
            {
                return -1;
            }

                //進出フラグソート  ⇒進出対象者を上へ
                int plusX = x.PLUS;
            int plusY = y.PLUS;

            if (plusX != 1)
            {
                plusX = int.MaxValue;
            }
            if (plusY != 1)
            {
                plusY = int.MaxValue;
            }
            ret = plusX - plusY;
            if (!ret.Equals(0))
            {
                return ret;
            }

            //両者で進出の場合は、進出者の中で順位決め
            if (plusX == 1 && plusY == 1)
            {
                ret = x.JYUNI - y.JYUNI;
                if (!ret.Equals(0))
                {
                    return ret;
                }
            }

            //記録ソート
            ret = this.CompareKiroku2(x, y);
            if (!ret.Equals(0))
            {
                return ret;
            }

            //着順ソート
            ret = x.JYUNI - y.JYUNI;
            if (!ret.Equals(0))
            {
                return ret;
            }

            //組ソート
            ret = ((CM01700DataUnit)x).KUMI - ((CM01700DataUnit)y).KUMI;
            if (!ret.Equals(0))
            {
                return ret;
            }

            //レーンソート
            ret = ((CM01700DataUnit)x).LANE - ((CM01700DataUnit)y).LANE;
            if (!ret.Equals(0))
            {
                return ret;
            }

            return ret;
        }

        /// <summary>
        /// 順位（記録順位）の大小比較
        /// </summary>
        /// <param name="x">[in] リスト（x）</param>
        /// <param name="y">[in] リスト（y）</param>
        /// <returns>[out] 大小比較結果</returns>
        private int CompareRankingKiroku(CM01700DataUnitEX x, CM01700DataUnitEX y)
        {
            // Keys: records present first, non-OPEN first, record ascending, JYUNI, then
            // competitor number; attendance and PLUS play no part.
            int ret = 0;

            //記録なしを後ろに
            int kLapX = 0;
            int kLapY = 0;
            if (((CM01700DataUnit)x).KIROKU <= 0)
            {
                kLapX = 1;
            }
            if (((CM01700DataUnit)y).KIROKU <= 0)
            {
                kLapY = 1;
            }

            ret = kLapX - kLapY;
            if (!ret.Equals(0))
            {
                return ret;
            }

            //OPENは後ろに
            if (((CM01700DataUnit)x).OPENFLG == 1 && ((CM01700DataUnit)y).OPENFLG != 1)
            {
                return 1;
            }
            else if (((CM01700DataUnit)x).OPENFLG != 1 && ((CM01700DataUnit)y).OPENFLG == 1)
            {
                return -1;
            }

            //記録ソート
            ret = this.CompareKiroku(x, y);
            if (!ret.Equals(0))
            {
                return ret;
            }

            //着順ソート
            ret = x.JYUNI - y.JYUNI;
            if (!ret.Equals(0))
            {
                return ret;
            }

            //競技者番号ソート
            ret = ((CM01700DataUnit)x).KYOGISYANO - ((CM01700DataUnit)y).KYOGISYANO;
            // Competitor number is the last key, so two different competitors compare equal only
            // if they share a number.
            return ret;
        }

        /// <summary>
        /// 順位（記録順位・降順）の大小比較
        /// </summary>
        /// <param name="x">[in] リスト（x）</param>
        /// <param name="y">[in] リスト（y）</param>
        /// <returns>[out] 大小比較結果</returns>
        private int CompareRankingKirokuDesc(CM01700DataUnitEX x, CM01700DataUnitEX y)
        {
            // Used for non-track events on opening. Keys: attendance, records present, the
            // mCommentNmCode check and non-OPEN, then PLUS 1 first with JYUNI between PLUS 1 rows.
            // After that come the larger record first through CompareKirokuDesc, then KUMI and
            // LANE.
            int ret = 0;
            //出欠ソート
            ret = x.SYUKKETU - y.SYUKKETU;
            if (!ret.Equals(0))
            {
                return ret;
            }

            //記録なしを後ろに
            int kLapX = 0;
            int kLapY = 0;
            if (((CM01700DataUnit)x).KIROKU <= 0)
            {
                kLapX = 1;
            }
            if (((CM01700DataUnit)y).KIROKU <= 0)
            {
                kLapY = 1;
            }

            ret = kLapX - kLapY;
            if (!ret.Equals(0))
            {
                return ret;
            }

            //未着は後ろへ
            int tyakuX = 0;
            int tyakuY = 0;
            string[] tyakuXstrarray = x.COMMENT.Split(',');
            foreach (var item in tyakuXstrarray)
            {
                if (item == this.mCommentNmCode)
                {
                    tyakuX = 1;
                    break;
                }
            }
            string[] tyakuYstrarray = y.COMMENT.Split(',');
            foreach (var item in tyakuYstrarray)
            {
                if (item == this.mCommentNmCode)
                {
                    tyakuY = 1;
                    break;
                }
            }

            ret = tyakuY - tyakuX;
            if (!ret.Equals(0))
            {
                return ret;
            }

            //OPENは後ろに
            if (((CM01700DataUnit)x).OPENFLG == 1 && ((CM01700DataUnit)y).OPENFLG != 1)
            {
                return 1;
            }
            else if (((CM01700DataUnit)x).OPENFLG != 1 && ((CM01700DataUnit)y).OPENFLG == 1)
            {
                return -1;
            }


                //進出フラグソート  ⇒進出対象者を上へ
                int plusX = x.PLUS;
            int plusY = y.PLUS;

            if (plusX != 1)
            {
                plusX = int.MaxValue;
            }
            if (plusY != 1)
            {
                plusY = int.MaxValue;
            }
            ret = plusX - plusY;
            if (!ret.Equals(0))
            {
                return ret;
            }

            //両者で進出の場合は、進出者の中で順位決め
            if (plusX == 1 && plusY == 1)
            {
                ret = x.JYUNI - y.JYUNI;
                if (!ret.Equals(0))
                {
                    return ret;
                }
            }

            //記録ソート
            ret = this.CompareKirokuDesc(x, y);
            if (!ret.Equals(0))
            {
                return ret;
            }

            //組ソート
            ret = ((CM01700DataUnit)x).KUMI - ((CM01700DataUnit)y).KUMI;
            if (!ret.Equals(0))
            {
                return ret;
            }
            //レーンソート
            ret = ((CM01700DataUnit)x).LANE - ((CM01700DataUnit)y).LANE;
            return ret;
        }

        /// <summary>
        /// 順位（ランキング）の大小比較
        /// </summary>
        /// <param name="x">[in] リスト（x）</param>
        /// <param name="y">[in] リスト（y）</param>
        /// <returns>[out] 大小比較結果</returns>
        private int CompareRankingKirokuAfter(CM01700DataUnitEX x, CM01700DataUnitEX y)
        {
            // Used after field ranking: like CompareRankingKirokuDesc up to the PLUS 1 key, then
            // RANKING ascending, JYUNI between PLUS 1 rows, KUMI and LANE. Records themselves are
            // not compared.
            int ret = 0;
            //出欠ソート
            ret = x.SYUKKETU - y.SYUKKETU;
            if (!ret.Equals(0))
            {
                return ret;
            }

            //記録なしを後ろに
            int kLapX = 0;
            int kLapY = 0;
            if (((CM01700DataUnit)x).KIROKU <= 0)
            {
                kLapX = 1;
            }
            if (((CM01700DataUnit)y).KIROKU <= 0)
            {
                kLapY = 1;
            }

            ret = kLapX - kLapY;
            if (!ret.Equals(0))
            {
                return ret;
            }

            //未着は後ろへ
            int tyakuX = 0;
            int tyakuY = 0;
            string[] tyakuXstrarray = x.COMMENT.Split(',');
            foreach (var item in tyakuXstrarray)
            {
                if (item == this.mCommentNmCode)
                {
                    tyakuX = 1;
                    break;
                }
            }
            string[] tyakuYstrarray = y.COMMENT.Split(',');
            foreach (var item in tyakuYstrarray)
            {
                if (item == this.mCommentNmCode)
                {
                    tyakuY = 1;
                    break;
                }
            }

            ret = tyakuY - tyakuX;
             if (!ret.Equals(0))
            {
                return ret;
            }

            //OPENは後ろに
            if (((CM01700DataUnit)x).OPENFLG == 1 && ((CM01700DataUnit)y).OPENFLG != 1)
            {
                return 1;
            }
            else if (((CM01700DataUnit)x).OPENFLG != 1 && ((CM01700DataUnit)y).OPENFLG == 1)
            {
                return -1;
            }


            //進出フラグソート  ⇒進出対象者を上へ
            int plusX = x.PLUS;
            int plusY = y.PLUS;

            if (plusX != 1)
            {
                plusX = int.MaxValue;
            }
            if (plusY != 1)
            {
                plusY = int.MaxValue;
            }
            ret = plusX - plusY;
            if (!ret.Equals(0))
            {
                return ret;
            }

            //ランキングソート（順位なしは後ろに）
            int rankingX = ((CM01700DataUnit)x).RANKING;
            int rankingY = ((CM01700DataUnit)y).RANKING;
            // An unranked row (RANKING 0) becomes int.MaxValue so it sorts after every positive
            // rank.
            if (rankingX == 0)
            {
                rankingX = int.MaxValue;
            }
            if (rankingY == 0)
            {
                rankingY = int.MaxValue;
            }
            ret = rankingX - rankingY;
            if (!ret.Equals(0))
            {
                return ret;
            }

            //両者で進出の場合は、進出者の中で順位決め
            if (plusX == 1 && plusY == 1)
            {
                ret = x.JYUNI - y.JYUNI;
                if (!ret.Equals(0))
                {
                    return ret;
                }
            }

            //組ソート
            ret = ((CM01700DataUnit)x).KUMI - ((CM01700DataUnit)y).KUMI;
            if (!ret.Equals(0))
            {
                return ret;
            }
            //レーンソート
            ret = ((CM01700DataUnit)x).LANE - ((CM01700DataUnit)y).LANE;
            return ret;
        }

        /// <summary>
        /// 記録の大小比較
        /// </summary>
        /// <param name="x">[in] リスト（x）</param>
        /// <param name="y">[in] リスト（y）</param>
        /// <returns>[out] 大小比較結果</returns>
        private int CompareKiroku(CM01700DataUnitEX x, CM01700DataUnitEX y)
        {
            // Compares in whole thousandths: a record of -1 counts as 0, and others are multiplied
            // by 1000 and truncated, so 10.523 and 10.5239 both give 10523 and compare equal.
            // Records above 2147483.647 make Convert.ToInt32 throw OverflowException.
            int kirokuX = 0;
            int kirokuY = 0;
            kirokuX = ((CM01700DataUnit)x).KIROKU == -1 ? 0 : (Convert.ToInt32(Math.Truncate(((CM01700DataUnit)x).KIROKU * 1000)));
            kirokuY = ((CM01700DataUnit)y).KIROKU == -1 ? 0 : (Convert.ToInt32(Math.Truncate(((CM01700DataUnit)y).KIROKU * 1000)));

            if (kirokuX == 0)
            {
                kirokuX = int.MaxValue;
            }
            if (kirokuY == 0)
            {
                kirokuY = int.MaxValue;
            }
            // After the zero substitution, positive records sort ascending and a 0 record sorts
            // after them; two zero records compare equal.
            return kirokuX - kirokuY;
        }

        /// <summary>
        /// 記録の大小比較
        /// </summary>
        /// <param name="x">[in] リスト（x）</param>
        /// <param name="y">[in] リスト（y）</param>
        /// <returns>[out] 大小比較結果</returns>
        private int CompareKiroku2(CM01700DataUnitEX x, CM01700DataUnitEX y)
        {
            // Like CompareKiroku, but each record other than -1 is first converted at the
            // precision stored in its EXTEND2, with an empty value giving 0. A non-numeric EXTEND2
            // makes Convert.ToInt32 throw FormatException.
            decimal recordtmpX = ((CM01700DataUnit)x).KIROKU;

            if (((CM01700DataUnit)x).KIROKU != -1)
            {
                recordtmpX = ConvertToRecordForRanking(
                    this.mData.KIROKUKUBUN,
                    string.IsNullOrEmpty(((CM01700DataUnit)x).EXTEND2) ? 0 : Convert.ToInt32(((CM01700DataUnit)x).EXTEND2),
                    ((CM01700DataUnit)x).KIROKU);
            }

            decimal recordtmpY = ((CM01700DataUnit)y).KIROKU;
            if (((CM01700DataUnit)y).KIROKU != -1)
            {
                recordtmpY = ConvertToRecordForRanking(
                    this.mData.KIROKUKUBUN,
                    string.IsNullOrEmpty(((CM01700DataUnit)y).EXTEND2) ? 0 : Convert.ToInt32(((CM01700DataUnit)y).EXTEND2),
                    ((CM01700DataUnit)y).KIROKU);
            }

            int kirokuX = 0;
            int kirokuY = 0;

            kirokuX = recordtmpX == -1 ? 0 : (Convert.ToInt32(Math.Truncate(recordtmpX * 1000)));
            kirokuY = recordtmpY == -1 ? 0 : (Convert.ToInt32(Math.Truncate(recordtmpY * 1000)));

            if (kirokuX == 0)
            {
                kirokuX = int.MaxValue;
            }
            if (kirokuY == 0)
            {
                kirokuY = int.MaxValue;
            }
            return kirokuX - kirokuY;
        }

        /// <summary>
        /// 記録の大小比較（逆）
        /// </summary>
        /// <param name="x">[in] リスト（x）</param>
        /// <param name="y">[in] リスト（y）</param>
        /// <returns>[out] 大小比較結果</returns>
        private int CompareKirokuDesc(CM01700DataUnitEX x, CM01700DataUnitEX y)
        {
            // Larger record first. Unlike CompareKiroku, 0 is not moved to the end; its callers
            // have already separated rows with KIROKU 0 or below.
            int kirokuX = 0;
            int kirokuY = 0;
            kirokuX = ((CM01700DataUnit)x).KIROKU == -1 ? 0 : (Convert.ToInt32(Math.Truncate(((CM01700DataUnit)x).KIROKU * 1000)));
            kirokuY = ((CM01700DataUnit)y).KIROKU == -1 ? 0 : (Convert.ToInt32(Math.Truncate(((CM01700DataUnit)y).KIROKU * 1000)));

            return kirokuY - kirokuX;
        }

        /// <summary>
        /// 風力の大小比較
        /// </summary>
        /// <param name="x">[in] リスト（x）</param>
        /// <param name="y">[in] リスト（y）</param>
        /// <returns>[out] 大小比較結果</returns>
        private int CompareKaze(CM01700DataUnitEX x, CM01700DataUnitEX y)
        {
            // Wind in thousandths, with null as int.MaxValue and empty as 0. Returning 1, -1 or 0
            // instead of a difference keeps the int.MaxValue case from overflowing.
            int ret = 1;

            int kazeX = x.KAZE == null
                            ? int.MaxValue
                            : x.KAZE == string.Empty
                                  ? 0
                                  : Convert.ToInt32(Convert.ToDecimal(x.KAZE) * 1000);
            int kazeY = y.KAZE == null
                            ? int.MaxValue
                            : y.KAZE == string.Empty
                                  ? 0
                                  : Convert.ToInt32(Convert.ToDecimal(y.KAZE) * 1000);

            if (kazeX > kazeY)
            {
                return ret;
            }

            ret = -1;
            if (kazeX < kazeY)
            {
                return ret;
            }

            ret = 0;
            return ret;
        }

        #endregion

        #region データ表示

        /// <summary>
        /// DataGridViewのDividerダブルクリック
        /// </summary>
        /// <param name="sender">[in] sender</param>
        /// <param name="e">[in] e</param>
        private void OnColumnDividerDoubleClickDataGridView(
            object sender, DataGridViewColumnDividerDoubleClickEventArgs e)
        {
            try
            {
                //DataGridViewデータ更新の影響で高さが変更されるため、ここで強制的に高さを必要な高さに再設定
                foreach (DataGridViewRow row in ((DataGridView)sender).Rows)
                {
                    // Every row is set back to the 41-pixel height used by the row template and by
                    // DispPlus as the minimum.
                    row.Height = 41;
                }
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        /// <summary>
        /// DataGridViewの列幅変更
        /// </summary>
        /// <param name="sender">[in] sender</param>
        /// <param name="e">[in] e</param>
        private void OnColumnWidthChangedDataGridView(object sender, DataGridViewColumnEventArgs e)
        {
            // Wrapped two-line cells need a new height once a column's width changes.
            try
            {
                //DataGridViewデータ更新の影響で高さが変更されるため、ここで強制的に高さを必要な高さに再設定
                ((DataGridView)sender).AutoResizeRows();
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        /// <summary>
        /// 出欠コメントの初期値をデータベースより取得
        /// </summary>
        private void SetCommentCode()
        {
            // Resolves the configured comment texts to comment numbers by scanning every row whose
            // COMMENTRYAKU equals one of them; if several rows match the same text, the last one
            // wins.
            this.mDataSEL060a = ResultRegistration.ExecuteSQL_SEL060a();
            foreach (SQL_SEL060aUnit row in this.mDataSEL060a)
            {
                if (row.COMMENTRYAKU == this.mCommentStr3)
                {
                    this.mCommentDnfCode = row.COMMENTNO.ToString();
                }
                if (row.COMMENTRYAKU == this.mCommentStr4)
                {
                    this.mCommentDqCode = row.COMMENTNO.ToString();
                }
                if (row.COMMENTRYAKU == this.mCommentStr5)
                {
                    this.mCommentNmCode = row.COMMENTNO.ToString();
                }
            }
        }

        #endregion

        #endregion

        #endregion
    }
}
