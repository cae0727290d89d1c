/*
 * Shows the timetable tab: every heat of the competition on one day, narrowed by event kind and by
 * sex chosen in three drop-down lists. InitializeData fills the day list from the competition
 * period and picks today or the first day. Any change of day, kind or sex rebuilds the grid
 * through DisplayMainGrid, which loads all heats for the competition and filters them in memory.
 * The selected values are exposed through KyogiHiduke, KYOGISYUMOKU and KYOGISEIBETU, and hidden
 * columns keep the keys of each row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;

namespace MiteVio.DRADEBEX.MN01900
{
    /// <summary>
    /// 電光掲示盤表示の「競技一覧」タブ: 大会の1日の組の時刻表 (日付、種目 全て/トラック/フィールド、性別 全て/男子/女子で絞る)。
    /// 送信・プレビューは種別 17 (明細の項目 1101～ が一覧の列、見出しの 1001～1003 が日付・種目・性別)。
    /// 一覧の列: 0 日付, 1 開始, 2 招集, 3 組, 4 競技名, 5 ラウンド, 6 場所, 7 着取+α, 8 種別, 9 状況,
    /// 隠す列 10 組数, 11 競技番号, 12 組番号, 13 性別, 14 記録区分, 15 大会番号, 16 サブ番号, 17 ラウンド番号, 18 種目区分
    /// </summary>
    public class MN01907 : UserControl
    {
        public DataGridView TimeTableDGV;
        private ComboBox dayList;
        private ComboBox kindList;
        private ComboBox sexList;

        public event MN01907FunctionKeyDownEventHandleer FunctionKeyDownEvent;

        public MN01907()
        {
            // Items are DateTime values. FormatString shows them as year/month/day, while
            // KyogiHiduke casts SelectedItem back to DateTime.
            this.dayList = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(50, 8), Width = 130, FormattingEnabled = true, FormatString = "yyyy/MM/dd" };
            this.kindList = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(240, 8), Width = 110 };
            this.kindList.Items.AddRange(new object[] { "全て", "トラック", "フィールド" });
            this.sexList = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(410, 8), Width = 90 };
            this.sexList.Items.AddRange(new object[] { "全て", "男子", "女子" });
            this.TimeTableDGV = TabGrids.Create("TimeTableDGV", new Rectangle(8, 40, 960, 550),
                "HIDUKE", "日付", "KAISI", "開始", "SYOSYU", "招集", "KUMI", "組", "KYOGIMEI", "競技名", "ROUNDMEI", "ラウンド",
                "BASYO", "場所", "TYAKUDORI", "着取+α", "SYUBETUMEI", "種別", "STATUS", "状況",
                "KUMISUU", null, "KYOGINO", null, "KUMINO", null, "SEIBETUNO", null, "KIROKUKUBUN", null,
                "TAIKAINO", null, "SUBNO", null, "ROUNDNO", null, "SYUMOKUKUBUN", null);
            this.TimeTableDGV.KeyDown += (sender, e) =>
            {
                if (this.FunctionKeyDownEvent != null)
                {
                    this.FunctionKeyDownEvent(sender, e);
                }
            };
            EventHandler changed = (sender, e) => this.DisplayMainGrid();
            this.dayList.SelectedIndexChanged += changed;
            this.kindList.SelectedIndexChanged += changed;
            this.sexList.SelectedIndexChanged += changed;
            this.Controls.Add(TabGrids.Caption("日付", 8, 12));
            this.Controls.Add(TabGrids.Caption("種目", 198, 12));
            this.Controls.Add(TabGrids.Caption("性別", 368, 12));
            this.Controls.AddRange(new Control[] { this.dayList, this.kindList, this.sexList, this.TimeTableDGV });
        }

        /// <summary>
        /// 選んでいる日付 (大会の日がなければ null)
        /// </summary>
        public DateTime? KyogiHiduke
        {
            get { return this.dayList.SelectedItem == null ? (DateTime?)null : (DateTime)this.dayList.SelectedItem; }
        }

        /// <summary>
        /// 選んでいる種目 (0 全て, 1 トラック, 2 フィールド)
        /// </summary>
        public int KYOGISYUMOKU
        {
            // SelectedIndex is -1 when nothing is selected; Math.Max maps that to 0, which is
            // treated as all kinds. KYOGISEIBETU clamps the sex list the same way.
            get { return Math.Max(this.kindList.SelectedIndex, 0); }
        }

        /// <summary>
        /// 選んでいる性別 (0 全て, 1 男子, 2 女子)
        /// </summary>
        public int KYOGISEIBETU
        {
            get { return Math.Max(this.sexList.SelectedIndex, 0); }
        }

        /// <summary>
        /// 大会の日 (開始から終了まで) を選べるようにし、今日 (大会の日でなければ最初の日) の一覧を出す
        /// </summary>
        public void InitializeData()
        {
            try
            {
                Competition competition = CompetitionBundler.Current;
                this.dayList.BeginUpdate();
                this.dayList.Items.Clear();
                if (competition.IsValid)
                {
                    // Adds one entry per day with both ends included, so a period running from the
                    // 3rd to the 5th gives three items. An invalid competition leaves the list
                    // empty, so KyogiHiduke is null and the grid stays empty.
                    for (DateTime day = competition.StartPeriod; day <= competition.EndPeriod; day = day.AddDays(1))
                    {
                        this.dayList.Items.Add(day);
                    }
                }
                this.dayList.EndUpdate();
                // Setting these indexes raises SelectedIndexChanged, so the grid may be rebuilt
                // more than once during initialisation. The final DisplayMainGrid call applies the
                // settled selection.
                this.kindList.SelectedIndex = 0;
                this.sexList.SelectedIndex = 0;
                if (this.dayList.Items.Count > 0)
                {
                    // IndexOf compares DateTime values, so today is found only if it equals an
                    // added item exactly; otherwise the first day is chosen.
                    int today = this.dayList.Items.IndexOf(DateTime.Today);
                    this.dayList.SelectedIndex = today < 0 ? 0 : today;
                }
                this.DisplayMainGrid();
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        /// <summary>
        /// 選んでいる日・種目・性別の組の一覧を出す
        /// </summary>
        public void DisplayMainGrid()
        {
            this.TimeTableDGV.Rows.Clear();
            if (this.KyogiHiduke == null)
            {
                return;
            }
            // HIDUKE must be in the same eight-digit yyyyMMdd form, since rows are matched to this
            // string by exact equality.
            string day = this.KyogiHiduke.Value.ToString("yyyyMMdd");
            int taikaino = CompetitionBundler.Current.Number;
            // Loads all heats of the competition and filters them here rather than in the query. A
            // row is skipped if its day differs, if a sex is chosen and SEIBETUNO differs, or if
            // IsSelectedKind rejects it.
            foreach (SQL_SEL111dUnit unit in Display.ExecuteSQL_SEL111d(new SQL_SEL111dParameters { TAIKAINO = taikaino }))
            {
                MN01907DataUnit data = new MN01907DataUnit(unit);
                if (unit.HIDUKE != day || (this.KYOGISEIBETU != 0 && data.SEIBETUNO != this.KYOGISEIBETU) || !this.IsSelectedKind(data))
                {
                    continue;
                }
                // Takes the status title from the EventState code group, keyed by KUMIKYOGIFLG; an
                // unknown code shows as empty.
                GenericCodeValue state = GenericCodeMap.GroupOf("EventState").GetValueOfCode(data.KUMIKYOGIFLG);
                // Heat start and call times fall back to the round's times when the heat's are
                // null, and TabGrids.Time then turns HHmm into HH:mm. Mixed events append SUBMEI
                // to the event name.
                this.TimeTableDGV.Rows.Add(data.HIDUKE, TabGrids.Time(data.KUMIKAISI ?? data.ROUNDKAISI), TabGrids.Time(data.KUMISYOSYU ?? data.ROUNDSYOSYU),
                    data.KUMINO, data.KYOGIMEI + (data.IsMixed ? " " + data.SUBMEI : string.Empty), data.ROUNDMEI, data.KYOGIBASYO,
                    data.TyakudoriAndPlus, data.SYUBETUMEI, state == null ? string.Empty : state.Title,
                    data.KUMISUU, data.KYOGINO, data.KUMINO, data.SEIBETUNO, data.KIROKUKUBUN, taikaino, data.SUBNO, data.ROUNDNO, data.SYUMOKUKUBUN);
            }
        }

        /// <summary>
        /// 種目の絞り込み (フィールドは跳躍・投てき、トラックはそれ以外。混成は内訳の種目で分ける)
        /// </summary>
        private bool IsSelectedKind(MN01907DataUnit data)
        {
            if (this.KYOGISYUMOKU == 0)
            {
                return true;
            }
            // For a mixed event the component's SUBSYUMOKUKUBUN decides the kind, so rows of one
            // mixed competition can land under track or under field depending on their component.
            string category = AthleticEventMap.GetValue(data.IsMixed ? data.SUBSYUMOKUKUBUN : data.SYUMOKUKUBUN).Category.Id;
            bool field = category == "Jump" || category == "Throwing";
            // Kind 2 keeps field rows and kind 1 keeps the rest. For example, a Jump category with
            // kind 1 gives field true against false, so the row is hidden.
            return field == (this.KYOGISYUMOKU == 2);
        }
    }
}
