/*
 * Builds a screen for the electronic information board and sends it. The owning form fills the
 * grid properties, the type and layout numbers and the flags, then calls Exec. Exec loads the
 * layout for this board, fits the header and detail rows to the board height, and picks the source
 * grids for the type through SourceGrids. It then fills the header values and has
 * MakeLayoutExample write the screen into richDenko before InformationBoard.Send. Type 0 skips
 * building and sends richDenko as it stands. tblLayout, richDenko, HEADCNT, RECCNT and MULTILINE
 * are shared with the layout builder, so Exec sets them before building.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MiteVio.DRADEBEX.ClientUtilities.InformationBoardInterlocker;
using MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema;
using MiteVio.DRADEBEX.UM00100;

namespace MiteVio.DRADEBEX.MN01900
{
    /// <summary>
    /// 明細の段組み (レイアウト名の MULTILINE): 1行に1人、2人 (総合・組得点)、3人 (総合・組得点)
    /// </summary>
    public enum MultiLineConst
    {
        /// <summary>
        /// Exec reads MULTILINE from the layout as a plain int, so these values must match the
        /// numbers stored in the layout.
        /// </summary>
        MULTILINE_NONE = 0,
        MULTILINE_SOUGO_X2 = 1,
        MULTILINE_KUMITOKUTEN_X2 = 2,
        MULTILINE_SOUGO_X3 = 3,
        MULTILINE_KUMITOKUTEN_X3 = 4
    }

    /// <summary>
    /// 電光掲示盤への送信: MN01900 がタブの一覧と種別・レイアウトの番号を渡し、Exec でレイアウトの画面を作って送る。
    /// Clear で掲示盤を消す。
    /// </summary>
    public partial class CSousin
    {
        private int SYUBETUNO;
        private int LAYOUTNO;
        /// <summary>
        /// HEADCNT is the layout's header row count, and RECCNT is how many detail records fit
        /// below the header.
        /// </summary>
        private int HEADCNT;
        private int RECCNT;
        private int MULTILINE;
        /// <summary>
        /// This is the largest KOMOKU_ROW among detail items. It starts at 1 and only grows, so the
        /// division for board 16 in Exec never divides by zero.
        /// </summary>
        private int LastMeisaiRowCount = 1;
        /// <summary>
        /// These are the board settings. DenkoNo selects the layout and the board-16 rule, and
        /// DenkoRow caps the detail rows.
        /// </summary>
        private TDenko Denko = new TDenko();
        private TtblLayout tblLayout = new TtblLayout();
        private RichTextBox richDenko = new RichTextBox();
        private DataGridView tblCondition;
        private DataGridView tblKyougiResult;
        private DataGridView tblKanmonResult;
        private DataGridView tblKukanResult;
        private DataGridView tblKyougiRekidai;
        private DataGridView tblKyougiOrder;
        private DataGridView tblKyougiPlus;
        private DataSet tblKyougiLap;
        private DataGridView tblTimeRace;
        private DataGridView tblTimeRaceRekidai;
        private DataGridView tblTimeRaceOrder;
        private DataGridView tblTimeRaceKyogi;
        private DataGridView tblKonsei;
        private DataGridView tblKonseiRekidai;
        private DataGridView tblKonseiKyogi;
        private DataGridView tblTaiko;
        private DataGridView tblTaikoKyogi;
        private DataGridView tblTimeTable;
        private ViewRoundData SelectedRound;
        private bool TYAKUDORI_TANI_FLG;
        private bool KYOGIMEI_KIGU_FLG;
        private bool LIVE_RESULT_FLG;
        private bool LIVE_RESULT_COMMENT_FLG;
        private bool LIVE_RESULT_KIROKU_TANI_FLG;
        private bool LIVE_RESULT_KIROKU_TANI_CHG_FLG;
        private int liveResultSendRowIndex;

        /// <summary>種別番号 (0 フリーレイアウト、-1 未選択)</summary>
        public int SyubetuNo { get { return this.SYUBETUNO; } set { this.SYUBETUNO = value; } }

        public int LayoutNo { get { return this.LAYOUTNO; } set { this.LAYOUTNO = value; } }

        /// <summary>掲示盤の画面 (フリーレイアウトのタブの文字。ほかの種別はここに画面を作る)</summary>
        public RichTextBox RichDenko { get { return this.richDenko; } set { this.richDenko = value; } }

        public DataGridView TblCondition { get { return this.tblCondition; } set { this.tblCondition = value; } }

        public DataGridView TblKyougiResult { get { return this.tblKyougiResult; } set { this.tblKyougiResult = value; } }

        public DataGridView TblKanmonResult { get { return this.tblKanmonResult; } set { this.tblKanmonResult = value; } }

        public DataGridView TblKukanResult { get { return this.tblKukanResult; } set { this.tblKukanResult = value; } }

        public DataGridView TblKyougiRekidai { get { return this.tblKyougiRekidai; } set { this.tblKyougiRekidai = value; } }

        public DataGridView TblKyougiOrder { get { return this.tblKyougiOrder; } set { this.tblKyougiOrder = value; } }

        public DataGridView TblKyougiPlus { get { return this.tblKyougiPlus; } set { this.tblKyougiPlus = value; } }

        /// <summary>
        /// ラップの一覧: 表示にチェックした行のラップ名・ナンバー・記録・ラップの情報・ラップ番号を表 (LapName, Number, Record, Unit, LapNo) にする
        /// </summary>
        public DataGridView TblKyougiLap
        {
            // The property is set-only. Each set turns the grid into a new DataSet snapshot, so
            // later edits to the grid are not seen until it is set again.
            set
            {
                DataTable laps = new DataTable();
                laps.Columns.AddRange(new[] { new DataColumn("LapName"), new DataColumn("Number"), new DataColumn("Record"), new DataColumn("Unit"), new DataColumn("LapNo") });
                foreach (DataGridViewRow row in value.Rows)
                {
                    // Column 0 is the display check. A null cell converts to false, so the row is
                    // skipped.
                    if (Convert.ToBoolean(row.Cells[0].Value))
                    {
                        // Cells 1 to 5 map in order to LapName, Number, Record, Unit and LapNo, so
                        // the grid's column order must match.
                        laps.Rows.Add(row.Cells[1].Value, row.Cells[2].Value, row.Cells[3].Value, row.Cells[4].Value, row.Cells[5].Value);
                    }
                }
                // A new DataSet replaces the previous laps rather than adding to them.
                this.tblKyougiLap = new DataSet();
                this.tblKyougiLap.Tables.Add(laps);
                // AcceptChanges leaves the added rows in the Unchanged state.
                this.tblKyougiLap.AcceptChanges();
            }
        }

        /// <summary>競技情報の組 (画面の見出しの組)</summary>
        public string SelectedGroup { get; set; }

        public ViewRoundData SelectedRoundData { get { return this.SelectedRound; } set { this.SelectedRound = value; } }

        public DataGridView TblTimeRace { get { return this.tblTimeRace; } set { this.tblTimeRace = value; } }

        public DataGridView TblTimeRaceRekidai { get { return this.tblTimeRaceRekidai; } set { this.tblTimeRaceRekidai = value; } }

        public DataGridView TblTimeRaceOrder { get { return this.tblTimeRaceOrder; } set { this.tblTimeRaceOrder = value; } }

        public DataGridView TblTimeRaceKyogi { get { return this.tblTimeRaceKyogi; } set { this.tblTimeRaceKyogi = value; } }

        public DataGridView TblKonsei { get { return this.tblKonsei; } set { this.tblKonsei = value; } }

        public DataGridView TblKonseiRekidai { get { return this.tblKonseiRekidai; } set { this.tblKonseiRekidai = value; } }

        public DataGridView TblKonseiKyogi { get { return this.tblKonseiKyogi; } set { this.tblKonseiKyogi = value; } }

        public DataGridView TblTaiko { get { return this.tblTaiko; } set { this.tblTaiko = value; } }

        public DataGridView TblTaikoKyogi { get { return this.tblTaikoKyogi; } set { this.tblTaikoKyogi = value; } }

        public DataGridView TblTimeTable { get { return this.tblTimeTable; } set { this.tblTimeTable = value; } }

        /// <summary>競技一覧の日付・種目・性別</summary>
        public DateTime Kyogihiduke { get; set; }

        public int Kyogisyumoku { get; set; }

        public int Kyogiseibetu { get; set; }

        /// <summary>着順に単位 (着) を付ける</summary>
        public bool TaykudoriTaniFlg { get { return this.TYAKUDORI_TANI_FLG; } set { this.TYAKUDORI_TANI_FLG = value; } }

        /// <summary>競技名の記号を残す</summary>
        public bool KyogimeiKiguFlg { get { return this.KYOGIMEI_KIGU_FLG; } set { this.KYOGIMEI_KIGU_FLG = value; } }

        public bool AutoSendFlg { get; set; }

        /// <summary>ライブリザルト (記録の入った行だけを送る)</summary>
        public bool LiveResultFlg { get { return this.LIVE_RESULT_FLG; } set { this.LIVE_RESULT_FLG = value; } }

        public bool LiveResultCommentFlg { get { return this.LIVE_RESULT_COMMENT_FLG; } set { this.LIVE_RESULT_COMMENT_FLG = value; } }

        public bool LiveResultKirokuTaniFlg { get { return this.LIVE_RESULT_KIROKU_TANI_FLG; } set { this.LIVE_RESULT_KIROKU_TANI_FLG = value; } }

        public bool LiveResultKirokuTaniChangeFlg { get { return this.LIVE_RESULT_KIROKU_TANI_CHG_FLG; } set { this.LIVE_RESULT_KIROKU_TANI_CHG_FLG = value; } }

        /// <summary>ライブリザルトの送った最後の行 (送信で進み、MN01900 が次の送信に渡す)</summary>
        public int LiveResultSendRowIndex { get { return this.liveResultSendRowIndex; } set { this.liveResultSendRowIndex = value; } }

        public int LiveResultDispRowIndex { get; set; }

        public int LiveResultDispBeforRowIndex { get; set; }

        public int LiveResultSendedRowIndex { get; set; }

        /// <summary>
        /// 種別のレイアウト (設定の掲示盤の号機、SYUBETUNO、LAYOUTNO) で画面を作り、掲示盤へ送る。
        /// 種別 0 (フリーレイアウト) は画面の文字をそのまま送る。種別のない (-1) ときは送らない
        /// </summary>
        public void Exec()
        {
            // A negative type means none is selected, so nothing is sent and the board keeps its
            // current screen.
            if (this.SYUBETUNO < 0)
            {
                return;
            }
            // Type 0 skips the layout steps. richDenko is sent as edited, with whatever tblLayout
            // and HEADCNT already hold.
            if (this.SYUBETUNO != 0)
            {
                // Clear comes first so that items from the previous layout do not mix with the new
                // one.
                this.tblLayout.Clear();
                this.tblLayout.DENKONO = this.Denko.DenkoNo;
                this.tblLayout.SYUBETUNO = this.SYUBETUNO;
                this.tblLayout.LAYOUTNO = this.LAYOUTNO;
                this.tblLayout.GetLayout();
                this.HEADCNT = this.tblLayout.HEADCNT;
                // The record count is capped to the rows left under the header. For example, with
                // 16 board rows, 4 header rows and a layout of 20, RECCNT becomes 12.
                this.RECCNT = Math.Min(this.tblLayout.RECCNT, this.Denko.DenkoRow - this.HEADCNT);
                this.MULTILINE = this.tblLayout.MULTILINE;
                this.richDenko.BackColor = InformationBoardText.ToColor(this.tblLayout.BGCOLOR);
                for (int i = 0; i < this.tblLayout.Count; i++)
                {
                    // Dividing the item number by 100 gives its range, so 315 gives 3. Only items
                    // in ranges 3, 6, 8, 11 and 14 raise the rows per record.
                    int range = this.tblLayout.Get(i).KOMOKUNO / 100;
                    if ((range == 3 || range == 6 || range == 8 || range == 11 || range == 14) && this.LastMeisaiRowCount < this.tblLayout.Get(i).KOMOKU_ROW)
                    {
                        this.LastMeisaiRowCount = this.tblLayout.Get(i).KOMOKU_ROW;
                    }
                }
                // Only on board 16 is the count turned from rows into records. For example, 12
                // rows with 2 rows per record gives 6, and integer division drops any remainder.
                if (this.Denko.DenkoNo == 16)
                {
                    this.RECCNT = this.RECCNT / this.LastMeisaiRowCount;
                }

                DataGridView headerGrid;
                DataGridView grid1;
                // grid2 is the detail source, grid1 is the grid for header columns, and headerGrid
                // holds the header item values. The choice depends on SYUBETUNO.
                DataGridView grid2 = this.SourceGrids(out grid1, out headerGrid);
                // The header takes the round, the group, the header grid and the time-table values
                // built from the selected date, event and sex.
                InformationBoardText.SetHeaderValues(this.tblLayout, this.SelectedRound, this.SelectedGroup, headerGrid,
                    InformationBoardText.TimeTableValues(this.Kyogihiduke, this.Kyogisyumoku, this.Kyogiseibetu));
                // The grids are passed by ref, so MakeLayoutExample may swap in other grids while
                // it builds richDenko.
                this.MakeLayoutExample(ref grid1, ref grid2);
            }
            // The underline flag and colour come from the layout. HEADCNT tells the sender where
            // the header rows end.
            InformationBoard.Send(this.Denko, this.richDenko, this.tblLayout.ULFLG, this.HEADCNT, this.tblLayout.ULCOLOR);
        }

        /// <summary>
        /// 掲示盤を消す
        /// </summary>
        public void Clear()
        {
            InformationBoard.Clear(this.Denko);
        }

        /// <summary>
        /// 種別の画面を作る一覧: 見出しの列の一覧 (grid1)、明細の一覧 (戻り値)、見出しの項目の一覧 (headerGrid)
        /// </summary>
        private DataGridView SourceGrids(out DataGridView grid1, out DataGridView headerGrid)
        {
            // By default there is no header grid, the history grid gives the columns and the
            // competition result is the detail.
            headerGrid = null;
            grid1 = this.tblKyougiRekidai;
            // Locale switching applies only when a round is selected and that round has
            // IsSelectedLocale set.
            bool locale = this.SelectedRound != null && this.SelectedRound.IsSelectedLocale;
            switch (this.SYUBETUNO)
            {
                case 3:
                case 29:
                    return this.tblKyougiPlus;
                case 13:
                    grid1 = this.tblKonseiRekidai;
                    headerGrid = this.tblKonseiKyogi;
                    return this.tblKonsei;
                case 14:
                case 15:
                    grid1 = this.tblTaiko;
                    headerGrid = this.tblTaikoKyogi;
                    // Types 14 and 15 use the same grid for header items and detail.
                    return this.tblTaikoKyogi;
                case 16:
                    // Type 16 reads header, columns and detail all from the condition grid.
                    grid1 = headerGrid = this.tblCondition;
                    return this.tblCondition;
                case 17:
                    grid1 = this.tblTimeTable;
                    return this.tblTimeTable;
                case 18:
                    grid1 = this.tblTimeRaceRekidai;
                    headerGrid = this.tblTimeRaceKyogi;
                    return this.tblTimeRace;
                case 22:
                    return this.tblKanmonResult;
                case 25:
                    return this.tblKukanResult;
                case 20:
                    // Types 20 and 23 use the checkpoint or section grid only when a locale is
                    // selected. Types 22 and 25 always use them.
                    return locale ? this.tblKanmonResult : this.tblKyougiResult;
                case 23:
                    return locale ? this.tblKukanResult : this.tblKyougiResult;
                default:
                    return this.tblKyougiResult;
            }
        }

        /// <summary>
        /// 歴代記録の一覧を設定のコメント略称で並べ直す (競技情報・タイムレース集計・混成集計の歴代記録の一覧だけ)
        /// </summary>
        private DataGridView UpdateRekidaiIniSetting(DataGridView grid)
        {
            // The three history grids are passed so the helper can tell which one it has been
            // given.
            return InformationBoardText.UpdateRekidaiIniSetting(grid, this.tblKyougiRekidai, this.tblTimeRaceRekidai, this.tblKonseiRekidai);
        }
    }
}
