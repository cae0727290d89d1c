/*
 * Builds a one-day competition schedule sheet from query results and hands it to the Excel helper
 * for output. Execute first reads the officials rows for the tournament in ValueTAIKAINO and lays
 * them out two per sheet row. It then reads the day's events for ValueHIDUKE, tags each row with
 * an event category and prints up to four sections (category IDs "1" to "4") that share one column
 * layout. ValueDispFlg chooses the query and, in each section, which time, place and group columns
 * are shown and how borders between rows are drawn. The fields m_ExcelRow and m_ExcelCol are a
 * write cursor shared by Execute and Syuturyoku, so each write depends on the cursor moves made
 * before it.
 */
using System;
using System.Data;
using Excel = Microsoft.Office.Interop.Excel;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;

namespace MiteVio.DRADEBEX.UtilityEfml.ProgramOrganization
{
    /// <summary>
    /// [UC C0501-01] 印刷 の処理です
    /// 大会日程表を印刷する
    /// </summary>
    internal class C050101EXECUTE : BaseInfo
    {
        #region [CONST]
        //=====================================================
        // CONST定義
        //=====================================================

        /// <summary>
        /// グリッドビューの行のインデックス値 :ヘッダーを除く、最初は1
        /// </summary>
        private const int CS_FIRST_ROW_INDEX = 1;

        /// <summary>
        /// グリッドビューの列のインデックス値 :種目区分が表示されている列のインデックス
        /// </summary>
        private const int CS_COLUMN_INDEX_SHUMOKU_KB = 1;

        /// <summary>
        /// エクセル出力定数（開始時間）
        /// </summary>
        private const int ExcelColKaisi = 3;

        /// <summary>
        /// エクセル出力定数（招集時間）
        /// </summary>
        private const int ExcelColSyosyu = 4;

        /// <summary>
        /// エクセル出力定数（競技名）
        /// </summary>
        private const int ExcelColKyogimei = 5;

        /// <summary>
        /// エクセル出力定数（場所）
        /// </summary>
        private const int ExcelColBasyo = 6;

        /// <summary>
        /// エクセル出力定数（ラウンド名）
        /// </summary>
        private const int ExcelColRoundMei = 7;

        /// <summary>
        /// エクセル出力定数（組数）
        /// </summary>
        private const int ExcelColKumisuu = 9;

        /// <summary>
        /// エクセル出力定数（着取＋α）
        /// </summary>
        private const int ExcelColTyakudoriPlus = 10;

        /// <summary>
        /// 総務
        /// </summary>
        private const string Field_SOUMU = "SOUMU";

        /// <summary>
        /// トラック審判長
        /// </summary>
        private const string Field_SINPAN_TRACK = "SINPAN_TRACK";

        /// <summary>
        /// 跳躍審判長
        /// </summary>
        private const string Field_SINPAN_JUMP = "SINPAN_JUMP";

        /// <summary>
        /// 投てき審判長
        /// </summary>
        private const string Field_SINPAN_THROW = "SINPAN_THROW";

        /// <summary>
        /// 混成審判長
        /// </summary>
        private const string Field_SINPAN_KONSEI = "SINPAN_KONSEI";

        /// <summary>
        /// 競歩審判長
        /// </summary>
        private const string Field_SINPAN_KYOHO = "SINPAN_KYOHO";

        /// <summary>
        /// 競走審判長
        /// </summary>
        private const string Field_SINPAN_KYOSO = "SINPAN_KYOSO";

        /// <summary>
        /// 招集所審判長
        /// </summary>
        private const string Field_SINPAN_SYOSYUJO = "SINPAN_SYOSYUJO";

        /// <summary>
        /// 種目区分
        /// </summary>
        private const string Field_SYUMOKUKUBUN = "SYUMOKUKUBUN";

        /// <summary>
        /// サブ種目区分
        /// </summary>
        private const string Field_SUBSYUMOKUKUBUN = "SUBSYUMOKUKUBUN";

        /// <summary>
        /// 開始
        /// </summary>
        private const string Field_KAISI = "KAISI";

        /// <summary>
        /// 組開始
        /// </summary>
        private const string Field_KUMIKAISI = "KUMIKAISI";

        /// <summary>
        /// 組招集
        /// </summary>
        private const string Field_KUMISYOSYU = "KUMISYOSYU";

        /// <summary>
        /// 招集
        /// </summary>
        private const string Field_SYOSYU = "SYOSYU";

        /// <summary>
        /// 競技No
        /// </summary>
        private const string Field_KYOGINO = "KYOGINO";

        /// <summary>
        /// 競技名
        /// </summary>
        private const string Field_KYOGIMEI = "KYOGIMEI";

        /// <summary>
        /// サブ名
        /// </summary>
        private const string Field_SUBMEI = "SUBMEI";

        /// <summary>
        /// 場所
        /// </summary>
        private const string Field_BASYO = "BASYO";

        /// <summary>
        /// 組場所
        /// </summary>
        private const string Field_KUMIBASYO = "KUMIBASYO";

        /// <summary>
        /// ラウンド番号
        /// </summary>
        private const string Field_ROUNDNO = "ROUNDNO";

        /// <summary>
        /// ラウンド名
        /// </summary>
        private const string Field_ROUNDMEI = "ROUNDMEI";

        /// <summary>
        /// 組数
        /// </summary>
        private const string Field_KUMISUU = "KUMISUU";

        /// <summary>
        /// 組NO
        /// </summary>
        private const string Field_KUMINO = "KUMINO";

        /// <summary>
        /// 組名
        /// </summary>
        private const string Field_KUMIMEI = "KUMIMEI";

        /// <summary>
        /// 着取
        /// </summary>
        private const string Field_TYAKUDORI = "TYAKUDORI";

        /// <summary>
        /// +
        /// </summary>
        private const string Field_PLUS = "PLUS";

        /// <summary>
        /// 通過記録
        /// </summary>
        private const string Field_TUKAKIROKU = "TUKAKIROKU";

        /// <summary>
        /// 種目カテゴリー名
        /// </summary>
        private const string Field_CATEGORY = "CATEGORY";

        /// <summary>
        /// 種目カテゴリーID:印刷制御用
        /// </summary>
        private const string Field_CATEGORYID = "CATEGORYID";

        /// <summary>
        /// 種目カテゴリータイトル名（XML参照で取得したもの）
        /// </summary>
        private const string Field_KYOGITITLE = "KYOGITITLE";

        /// <summary>
        /// 記録暫定フラグ
        /// </summary>
        private const string Field_KIROKUKUBUN = "KIROKUKUBUN";

        #endregion

        /// <summary>
        /// Excel出力行
        /// </summary>
        private int m_ExcelRow;

        /// <summary>
        /// Excel出力列
        /// </summary>
        private int m_ExcelCol = 1;

        /// <summary>
        /// 実印刷処理
        /// </summary>
        internal void Execute()
        {
            // Declared outside the try so the catch block can reach it; the catch disposes it only
            // when it is non-null, which covers failures after the constructor ran but before
            // output finished.
            ExcelExClass h_XlsOut = null;

            // Any exception from the queries, the parsing or the Excel calls ends up in the catch
            // below, which releases the workbook helper and passes the exception on to the caller.
            try
            {
                //*******************************************
                // 印刷
                //*******************************************

                // *****
                // データ取得処理（大会日程差表制御情報取得）
                // *****
                SQL_SELa201Parameters Para1 = new SQL_SELa201Parameters();
                // The control-information query is keyed only by the tournament number; each row
                // it returns is visited by the officials loop below, so several rows produce
                // several sets of officials one after another.
                Para1.TAIKAINO = ValueTAIKAINO;
                SQL_SELa201 eSQL_SELa201 = PrintForProgramOrganization.ExecuteSQL_SELa201(Para1);

                // Only the first table of the result set is read; further tables, if any, are
                // ignored.
                DataTable dataTableBase = eSQL_SELa201.ResultSet.Tables[0];

                // This view has no sort or filter, so officials rows are visited in the order the
                // query returned them.
                var dataView = new DataView(dataTableBase);


                // *****
                // Excel関連 初期処理
                // *****
                #region === Excel関連 初期処理 ===

                // Excel開始
                h_XlsOut = new ExcelExClass(
                    ValueOutputFlg,
                    GetTempletePath(@"\ProgramOrganization\050101大会日程表.xls"),
                    GetOutPath(@"\ProgramOrganization\050101大会日程表.xls"));

                // Open has to come before any Write, SetRowHeight or Line call, because those
                // calls all act on the opened workbook.
                h_XlsOut.Open();

                // Sheet index 1 is selected once here, and all later writes go to it; nothing in
                // this method switches sheets again.
                h_XlsOut.SheetsSelect(1);

                //件数取得
                var countRec = dataView.Count;

                // データ書き出し準備
                m_ExcelRow = 1;

                //---フォーマット指示---
                Common.Xls.ExcelWriteFormat r_Format = new ExcelWriteFormat();
                // This format (vertically centred, left aligned) is passed only to Write2 and
                // SetRowHeight calls; the plain Write calls below do not take it.
                r_Format.SetTateIchi = Excel.XlVAlign.xlVAlignCenter;
                r_Format.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
                //----------------------

                //_ タイトル出力
                h_XlsOut.Write(m_ExcelRow, CS_FIRST_ROW_INDEX, "競技日程表", 16, true);

                //行の高さを指定する
                h_XlsOut.SetRowHeight(m_ExcelRow, 1, 20d, r_Format);

                //期間を出力する
                DateTime dt = DateTime.Parse(ValueHIDUKE.Substring(0, 4) + "/" + ValueHIDUKE.Substring(4, 2) + "/" + ValueHIDUKE.Substring(6, 2));

                // 年は出力しない
                h_XlsOut.Write(m_ExcelRow, 5, dt.ToString("M月d日 (ddd)"), 16, true);

                // The title and the date share row 1, with the date read from ValueHIDUKE as
                // yyyyMMdd (first four characters year, then two for month and two for day, joined
                // with slashes before parsing) and shown without the year; a value shorter than
                // eight characters makes Substring throw. Adding two leaves row 2 blank, so the
                // officials block starts on row 3.
                m_ExcelRow = m_ExcelRow + 2;

                // Each official with a non-empty name takes one slot, and Syuturyoku moves the
                // cursor between the left slot (column 1) and the right slot (column 6) before
                // going down a row. Example: three filled officials starting at row 3 land at
                // (3,1), (3,6) and (4,1), leaving the cursor at row 4, column 6.
                for (var i = 0; i < countRec; i++)
                {
                    // Unlike the other officials, SOUMU always writes its name three columns right
                    // of the label with Write2, so it lands in column 4 from the left slot and in
                    // column 9 from the right slot.
                    if (!String.IsNullOrEmpty(MyParse.TO_Char(dataView[i].Row[Field_SOUMU])))
                    {
                        h_XlsOut.Write2(m_ExcelRow, m_ExcelCol, "総務", r_Format); //サブタイトル出力
                        h_XlsOut.Write2(m_ExcelRow, m_ExcelCol + 3, MyParse.TO_Char(dataView[i].Row[Field_SOUMU]), r_Format);

                        // Moving the cursor after each written official keeps the next label from
                        // overwriting this one; empty fields skip both the write and the move, so
                        // no gap is left for them.
                        Syuturyoku();
                    }

                    //トラック審判長出力
                    if (!String.IsNullOrEmpty(MyParse.TO_Char(dataView[i].Row[Field_SINPAN_TRACK])))
                    {
                        h_XlsOut.Write2(m_ExcelRow, m_ExcelCol, "トラック審判長", r_Format); //サブタイトル出力

                        // From the left slot the name goes to column 4 with plain Write and no
                        // r_Format; from the right slot (column 6) it goes to column 8 with the
                        // shared format, so the two halves use different offsets.
                        if (m_ExcelCol == 1)
                        {
                            h_XlsOut.Write(m_ExcelRow, m_ExcelCol + 3, MyParse.TO_Char(dataView[i].Row[Field_SINPAN_TRACK]));
                        }
                        else
                        {
                            h_XlsOut.Write2(m_ExcelRow, m_ExcelCol + 2, MyParse.TO_Char(dataView[i].Row[Field_SINPAN_TRACK]), r_Format);
                        }

                        // The same advance as for the other officials; the order of the if blocks
                        // fixes the order in which the officials appear on the sheet.
                        Syuturyoku();
                    }

                    //跳躍審判長出力
                    if (!String.IsNullOrEmpty(MyParse.TO_Char(dataView[i].Row[Field_SINPAN_JUMP])))
                    {
                        h_XlsOut.Write2(m_ExcelRow, m_ExcelCol, "跳躍審判長", r_Format); //サブタイトル出力

                        if (m_ExcelCol == 1)
                        {
                            h_XlsOut.Write(m_ExcelRow, m_ExcelCol + 3, MyParse.TO_Char(dataView[i].Row[Field_SINPAN_JUMP]));
                        }
                        else
                        {
                            h_XlsOut.Write2(m_ExcelRow, m_ExcelCol + 2, MyParse.TO_Char(dataView[i].Row[Field_SINPAN_JUMP]), r_Format);
                        }

                        // Each official block follows the same pattern: label at the cursor
                        // column, name at an offset, then one cursor move.
                        Syuturyoku();
                    }

                    //投てき審判長出力
                    if (!String.IsNullOrEmpty(MyParse.TO_Char(dataView[i].Row[Field_SINPAN_THROW])))
                    {
                        h_XlsOut.Write2(m_ExcelRow, m_ExcelCol, "投てき審判長", r_Format); //サブタイトル出力

                        if (m_ExcelCol == 1)
                        {
                            h_XlsOut.Write(m_ExcelRow, m_ExcelCol + 3, MyParse.TO_Char(dataView[i].Row[Field_SINPAN_THROW]));
                        }
                        else
                        {
                            h_XlsOut.Write2(m_ExcelRow, m_ExcelCol + 2, MyParse.TO_Char(dataView[i].Row[Field_SINPAN_THROW]), r_Format);
                        }

                        Syuturyoku();
                    }

                    //混成審判長出力
                    if (!String.IsNullOrEmpty(MyParse.TO_Char(dataView[i].Row[Field_SINPAN_KONSEI])))
                    {
                        h_XlsOut.Write2(m_ExcelRow, m_ExcelCol, "混成審判長", r_Format); //サブタイトル出力

                        if (m_ExcelCol == 1)
                        {
                            h_XlsOut.Write(m_ExcelRow, m_ExcelCol + 3, MyParse.TO_Char(dataView[i].Row[Field_SINPAN_KONSEI]));
                        }
                        else
                        {
                            h_XlsOut.Write2(m_ExcelRow, m_ExcelCol + 2, MyParse.TO_Char(dataView[i].Row[Field_SINPAN_KONSEI]), r_Format);
                        }

                        Syuturyoku();
                    }

                    //競歩審判長出力
                    if (!String.IsNullOrEmpty(MyParse.TO_Char(dataView[i].Row[Field_SINPAN_KYOHO])))
                    {
                        h_XlsOut.Write2(m_ExcelRow, m_ExcelCol, "競歩審判長", r_Format); //サブタイトル出力

                        if (m_ExcelCol == 1)
                        {
                            h_XlsOut.Write(m_ExcelRow, m_ExcelCol + 3, MyParse.TO_Char(dataView[i].Row[Field_SINPAN_KYOHO]));
                        }
                        else
                        {
                            h_XlsOut.Write2(m_ExcelRow, m_ExcelCol + 2, MyParse.TO_Char(dataView[i].Row[Field_SINPAN_KYOHO]), r_Format);
                        }

                        Syuturyoku();
                    }

                    //競走審判長出力
                    if (!String.IsNullOrEmpty(MyParse.TO_Char(dataView[i].Row[Field_SINPAN_KYOSO])))
                    {
                        h_XlsOut.Write2(m_ExcelRow, m_ExcelCol, "競走審判長", r_Format); //サブタイトル出力

                        if (m_ExcelCol == 1)
                        {
                            h_XlsOut.Write(m_ExcelRow, m_ExcelCol + 3, MyParse.TO_Char(dataView[i].Row[Field_SINPAN_KYOSO]));
                        }
                        else
                        {
                            h_XlsOut.Write2(m_ExcelRow, m_ExcelCol + 2, MyParse.TO_Char(dataView[i].Row[Field_SINPAN_KYOSO]), r_Format);
                        }

                        // After the last official of a row the cursor is not reset, so the next
                        // query row carries on from whichever slot is currently free.
                        Syuturyoku();
                    }
                    //招集所審判長出力
                    if (!String.IsNullOrEmpty(MyParse.TO_Char(dataView[i].Row[Field_SINPAN_SYOSYUJO])))
                    {
                        h_XlsOut.Write2(m_ExcelRow, m_ExcelCol, "招集所審判長", r_Format); //サブタイトル出力

                        if (m_ExcelCol == 1)
                        {
                            h_XlsOut.Write(m_ExcelRow, m_ExcelCol + 3, MyParse.TO_Char(dataView[i].Row[Field_SINPAN_SYOSYUJO]));
                        }
                        else
                        {
                            h_XlsOut.Write2(m_ExcelRow, m_ExcelCol + 2, MyParse.TO_Char(dataView[i].Row[Field_SINPAN_SYOSYUJO]), r_Format);
                        }

                        Syuturyoku();
                    }
                }

                // With an odd number of officials written, the cursor still sits on the last used
                // row in the right slot, so this moves to the next row. With an even number
                // Syuturyoku already moved down, so this leaves one blank row.
                m_ExcelRow++;

                // eAthleticEvent1 turns a numeric event kind into a category name,
                // eEventCategoriesEvent turns that name into a category code and title, and
                // eAthleticEvents1 is used only for the mixed-event code lookup just below.
                AthleticEvents eAthleticEvent1 = new AthleticEvents();
                EventCategories eEventCategoriesEvent = new EventCategories();
                AthleticEvents eAthleticEvents1 = new AthleticEvents();
                RecordingUnits eRecordingUnits = new RecordingUnits();

                //種目区分：混成
                var valueKon = eAthleticEvents1.GetCode("Mixed");

                //記録
                var outputRec = String.Empty;
                // These scratch values are shared by the record-printing sections and are
                // overwritten for each row before they are used.
                var kirokukubun = 0;
                var syumokukubun = 0;

                // Holds the passing record for the row being printed in the jump, throw and road
                // sections.
                decimal valueRec = 0;

                // *****
                // データ取得クエリ1
                // *****
                DataTable dataTableBase2
                    = ValueDispFlg
                    ? PrintForProgramOrganization.ExecuteSQL_SELa202(new SQL_SELa202Parameters()
                        {
                            TAIKAINO = ValueTAIKAINO,
                            SYUMOKUKUBUN_KON = valueKon,
                            HIDUKE = ValueHIDUKE
                        }).ResultSet.Tables[0]
                    : PrintForProgramOrganization.ExecuteSQL_SELb795(new SQL_SELb795Parameters()
                        {
                            TAIKAINO = ValueTAIKAINO,
                            HIDUKE = ValueHIDUKE
                        }).ResultSet.Tables[0];

                // The three category columns are added to the result table before the view is
                // built, so they can be filled per row and then used for sorting and filtering;
                // all three are strings, including the ID, which later code compares with "1" to
                // "4".
                dataTableBase2.Columns.Add(Field_CATEGORY, System.Type.GetType("System.String"));
                dataTableBase2.Columns.Add(Field_CATEGORYID, System.Type.GetType("System.String"));
                dataTableBase2.Columns.Add(Field_KYOGITITLE, System.Type.GetType("System.String"));
              
                // Until the sort is set below, this view follows the query order, which the fill
                // loop relies on only to reach each row once.
                var dataView2 = new DataView(dataTableBase2);

                //件数取得
                countRec = dataView2.Count;

                // Fills the added columns row by row. SYUMOKUKUBUN goes through int.Parse, so a
                // null or non-numeric value throws and stops the whole print.
                for (var i = 0; i < countRec; i++)
                {
                    // Category name, code and title are first taken from the row's own event kind;
                    // for mixed events the next block replaces all three.
                    var strEventCategory = eAthleticEvent1.GetEventCategory(int.Parse(MyParse.TO_Char(dataView2[i].Row[Field_SYUMOKUKUBUN])));
                    var categoryKey = MyParse.TO_Char(eEventCategoriesEvent.GetCode(strEventCategory));
                    var categoryTitle = eEventCategoriesEvent.GetTitle(strEventCategory);

                    // Rows whose event kind equals the mixed-event code take their category from
                    // SUBSYUMOKUKUBUN instead, so each part of a mixed event is printed in the
                    // section of its sub event rather than in a mixed section of its own.
                    if (int.Parse(MyParse.TO_Char(dataView2[i].Row[Field_SYUMOKUKUBUN])) == valueKon)
                    {
                        strEventCategory = eAthleticEvent1.GetEventCategory(int.Parse(MyParse.TO_Char(dataView2[i].Row[Field_SUBSYUMOKUKUBUN])));
                        categoryTitle = eEventCategoriesEvent.GetTitle(strEventCategory);
                        categoryKey = MyParse.TO_Char(eEventCategoriesEvent.GetCode(strEventCategory));
                    }

                    // Writes go to the underlying rows, so both the sort below and the copy made
                    // by ToTable see these values.
                    dataView2[i].Row[Field_CATEGORY] = strEventCategory;
                    dataView2[i].Row[Field_CATEGORYID] = categoryKey;
                    dataView2[i].Row[Field_KYOGITITLE] = categoryTitle;
                }

                var sortString = String.Empty;

                // Under ValueDispFlg rows are ordered by event start KAISI, otherwise by group
                // start KUMIKAISI, in both cases within CATEGORY. CATEGORY holds the category
                // name, so the name only groups rows; the order of the sections on the sheet is
                // fixed by the four blocks below.
                if (ValueDispFlg)
                {
                    sortString = Field_CATEGORY + "," + Field_KAISI;
                }
                else
                {
                    sortString = Field_CATEGORY + "," + Field_KUMIKAISI;
                }

                // From here dataView2[i] follows the sorted order. The section loops rely on this
                // both for the time order of the printed rows and for the border logic, which
                // compares each row with the previously printed one.
                dataView2.Sort = sortString;

                // startRow is the first row after the officials block and is where the print area
                // begins at the end.
                var startRow = m_ExcelRow;

                //行番号
                var lineNo = 1;

                //前競技のNO
                var mae_no = 0;
                // mae_no and mae_kumi_no hold the event number and round number of the last row
                // printed in the current section; a mae_no of 0 means no row has been printed
                // there yet, so no border is drawn.
                var mae_kumi_no = 0;

                // Turns stored place codes into printed place names for the place column in every
                // section.
                EventPlaces eEventPlacesEvent = new EventPlaces();

                // selTemp is a sorted copy used only for the per-section RowFilter counts; the
                // printing loops read dataView2 directly and check CATEGORYID themselves.
                DataTable selTemp = dataView2.ToTable();
                DataView dv = new DataView(selTemp);

                // ------トラック場競技------
                dv.RowFilter = string.Format("{0} = {1}", Field_CATEGORYID, "1");
                // The filter reads "CATEGORYID = 1"; the section, including its title and column
                // headings, is written only when at least one row matches, so an empty category
                // leaves no trace on the sheet.
                if (dv.Count > 0)
                {
                    // Section layout: one extra row, the title row at height 15, a spacer row at
                    // height 6, the heading row with a border, then data rows. Example: entering
                    // with the cursor at 10 puts the title on 11, the spacer on 12, the headings
                    // on 13 and the first data row on 14.
                    m_ExcelRow++;

                    //タイトル
                    h_XlsOut.Write(m_ExcelRow, 1, "トラック競技", 12, true);

                    //行の高さを指定する
                    h_XlsOut.SetRowHeight(m_ExcelRow, 1, 15d, r_Format);
                    // Only the spacer row's height is set; nothing is written to it.
                    h_XlsOut.SetRowHeight(m_ExcelRow + 1, 1, 6d, r_Format);

                    m_ExcelRow = m_ExcelRow + 2;

                    //見出し
                    h_XlsOut.Write(m_ExcelRow, 1, "順序");
                    h_XlsOut.Write(m_ExcelRow, 3, "開始時間");
                    h_XlsOut.Write(m_ExcelRow, 4, "招集時間");
                    h_XlsOut.Write(m_ExcelRow, 5, "競技名");
                    h_XlsOut.Write(m_ExcelRow, 6, "競技場所");
                    h_XlsOut.Write(m_ExcelRow, 7, "ラウンド");
                    // The column 9 heading follows the mode, a group count under ValueDispFlg and
                    // the group otherwise, matching what each data row writes in that column.
                    if (ValueDispFlg)
                    {
                        h_XlsOut.Write(m_ExcelRow, 9, "組数");
                    }
                    else
                    {
                        h_XlsOut.Write(m_ExcelRow, 9, "組");
                    }
                    // Only the track section heads column 10 with the placing and extra
                    // qualifiers; the other sections put the passing record there.
                    h_XlsOut.Write(m_ExcelRow, ExcelColTyakudoriPlus, "着取＋α");

                   

                    //線設定
                    h_XlsOut.Line(m_ExcelRow, CS_FIRST_ROW_INDEX, m_ExcelRow, ExcelColTyakudoriPlus);

                    // The cursor now sits on the first data row, just below the bordered heading
                    // row.
                    m_ExcelRow++;


                    // *****
                    // 出力処理
                    // *****
                    mae_no = 0;
                    mae_kumi_no = 0;

                    // Walks every sorted row and keeps only category "1", so rows print in time
                    // order. countRec was reassigned from dataView2 above, so the loop covers the
                    // whole schedule and not the filtered view.
                    for (var i = 0; i < countRec; i++)
                    {
                        if (MyParse.TO_Char(dataView2[i].Row[Field_CATEGORYID]) == "1")
                        {
                            // *****
                            // 罫線の表示
                            // *****
                            if (ValueDispFlg)
                            {
                                // Under ValueDispFlg mae_no is set to 1 after each printed row, so
                                // a border goes above every row of the section except the first.
                                if (0 < mae_no)
                                {
                                    //競技間の線
                                    h_XlsOut.Line3(m_ExcelRow - 1, CS_FIRST_ROW_INDEX, m_ExcelRow - 1, ExcelColTyakudoriPlus);
                                }
                            }
                            else
                            {
                                if (0 < mae_no)
                                {
                                    // Without ValueDispFlg a border is drawn when the event number
                                    // changes, or when it stays the same and the round number
                                    // changes. Example with (KYOGINO, ROUNDNO) of (5,1), (5,1),
                                    // (5,2), (7,1): no border before the first two, one before
                                    // (5,2) and one before (7,1).
                                    if (mae_no != MyParse.TO_Int(dataView2[i].Row[Field_KYOGINO]))
                                    {
                                        //競技間の線
                                        h_XlsOut.Line3(m_ExcelRow - 1, CS_FIRST_ROW_INDEX, m_ExcelRow - 1, ExcelColTyakudoriPlus);

                                    }
                                    else
                                    {
                                        //ラウンド間の線
                                        if (mae_kumi_no != MyParse.TO_Int(dataView2[i].Row[Field_ROUNDNO]))
                                        {
                                            // The border is drawn along m_ExcelRow - 1, the last
                                            // written row, across columns 1 to
                                            // ExcelColTyakudoriPlus, which separates it from the
                                            // row about to be written.
                                            h_XlsOut.Line3(m_ExcelRow - 1, CS_FIRST_ROW_INDEX, m_ExcelRow - 1, ExcelColTyakudoriPlus);
                                        }
                                    }

                                }
                            }

                            //内容出力
                            //行番号
                            h_XlsOut.Write(m_ExcelRow, CS_FIRST_ROW_INDEX, lineNo.ToString());

                            //開始時間
                            var wkoutputTime = String.Empty;

                            // Event start time under ValueDispFlg, group start time otherwise, the
                            // same column that decided the sort, so printed times and row order
                            // agree.
                            if (ValueDispFlg)
                            {
                                wkoutputTime = MyParse.TO_TimeText(dataView2[i].Row[Field_KAISI].ToString());
                            }
                            else
                            {
                                wkoutputTime = MyParse.TO_TimeText(dataView2[i].Row[Field_KUMIKAISI].ToString());

                            }
                            h_XlsOut.Write(m_ExcelRow, 3, wkoutputTime);

                            //招集時間 
                            var wkoutputTime2 = String.Empty;
                            // The call time follows the same rule, event-level SYOSYU or
                            // group-level KUMISYOSYU, read as text and formatted by TO_TimeText.
                            if (ValueDispFlg)
                            {
                                wkoutputTime2 = MyParse.TO_TimeText(dataView2[i].Row[Field_SYOSYU].ToString());
                            }
                            else
                            {
                                wkoutputTime2 = MyParse.TO_TimeText(dataView2[i].Row[Field_KUMISYOSYU].ToString());

                            }
                            h_XlsOut.Write(m_ExcelRow, 4, wkoutputTime2);

                            //競技名
                            var outputMei = MyParse.TO_Char(dataView2[i].Row[Field_KYOGIMEI]);

                            //表示区分=1以外の場合はサブ競技名も追加する
                            if (!ValueDispFlg)
                            {
                                // The sub name is added after a single space only when
                                // ValueDispFlg is false; an empty SUBMEI still leaves the trailing
                                // space.
                                outputMei = outputMei + " " + MyParse.TO_Char(dataView2[i].Row[Field_SUBMEI]);
                            }
                            h_XlsOut.Write(m_ExcelRow, 5, outputMei);
                            // TextFit is applied to the name cell right after it is written,
                            // before the cursor moves on.
                            h_XlsOut.TextFit(m_ExcelRow, 5);

                            //場所
                            var basyoname = String.Empty;
                            if (ValueDispFlg)
                            {
                                // The place column uses the event place BASYO under ValueDispFlg
                                // and the group place KUMIBASYO otherwise, both passed as text to
                                // GetBasyoName.
                                basyoname = eEventPlacesEvent.GetBasyoName(MyParse.TO_Char(dataView2[i].Row[Field_BASYO]));

                            }
                            else
                            {
                                basyoname = eEventPlacesEvent.GetBasyoName(MyParse.TO_Char(dataView2[i].Row[Field_KUMIBASYO]));
                            }
                            h_XlsOut.Write(m_ExcelRow, 6, basyoname);

                            // ラウンド
                            h_XlsOut.Write(m_ExcelRow, 7, MyParse.TO_Char(dataView2[i].Row[Field_ROUNDMEI]));

                            var roundcol = String.Empty;

                            if (ValueDispFlg)
                            {
                                // Under ValueDispFlg column 9 shows the number of groups for the
                                // event row.
                                roundcol = MyParse.TO_Char(dataView2[i].Row[Field_KUMISUU]);
                            }
                            else
                            {
                                roundcol = MyParse.TO_Char(dataView2[i].Row[Field_KUMINO]);

                                // A group name that is neither DBNull nor empty replaces the group
                                // number in column 9; otherwise KUMINO is shown.
                                if (dataView2[i].Row[Field_KUMIMEI] != System.DBNull.Value && !String.IsNullOrEmpty(MyParse.TO_Char(dataView2[i].Row[Field_KUMIMEI])))
                                {
                                    roundcol = MyParse.TO_Char(dataView2[i].Row[Field_KUMIMEI]);

                                }
                            }
                            h_XlsOut.Write(m_ExcelRow, 9, roundcol);

                            // TYAKUDORI and PLUS are unboxed straight to int, so these columns
                            // must come back as non-null 32-bit integers; DBNull or another
                            // numeric type makes the cast throw.
                            var tyakudori = (int)dataView2[i].Row[Field_TYAKUDORI];
                            // Column 10 text by case: (3,0) gives "3着", (2,2) gives "2着+2", (0,2)
                            // gives "0着+2" because that branch uses the same format with
                            // TYAKUDORI's value, and (0,0) writes nothing.
                            var plusdori = (int)dataView2[i].Row[Field_PLUS];

                            //着取表示
                            if (tyakudori != 0 && plusdori == 0)
                            {
                                //着取だけ
                                h_XlsOut.Write(m_ExcelRow, ExcelColTyakudoriPlus, MyParse.TO_Char(dataView2[i].Row[Field_TYAKUDORI]) + "着");

                            }
                            else if (tyakudori != 0 && plusdori != 0)
                            {
                                //着取+＋
                                h_XlsOut.Write(m_ExcelRow, ExcelColTyakudoriPlus, MyParse.TO_Char(dataView2[i].Row[Field_TYAKUDORI]) + "着+" + MyParse.TO_Char(dataView2[i].Row[Field_PLUS]));
                            }
                            else if (tyakudori == 0 && plusdori != 0)
                            {
                                //＋のみ
                                h_XlsOut.Write(m_ExcelRow, ExcelColTyakudoriPlus, MyParse.TO_Char(dataView2[i].Row[Field_TYAKUDORI]) + "着+" + MyParse.TO_Char(dataView2[i].Row[Field_PLUS]));
                            }

                            // The row and the sequence number advance only for printed rows.
                            // lineNo is not reset before this first section and starts from its
                            // initial 1, while the later sections reset it themselves.
                            m_ExcelRow++;
                            lineNo++;

                            if (ValueDispFlg)
                            {
                                // Under ValueDispFlg only the "something was printed" state
                                // matters, so a fixed 1 is enough.
                                mae_no = 1;
                            }
                            else
                            {
                                // A KYOGINO that reads as 0 leaves mae_no at 0, so the next row is
                                // treated as the first of the section and gets no border.
                                mae_no = MyParse.TO_Int(dataView2[i].Row[Field_KYOGINO]);
                                mae_kumi_no = MyParse.TO_Int(dataView2[i].Row[Field_ROUNDNO]);

                            }


                        }
                    }

                    // After the loop the cursor is already one row past the last data row; this
                    // adds a second, and the next section's own increment comes before its title,
                    // so two blank rows separate sections.
                    m_ExcelRow++;

                }


                // ------跳躍場競技------
                dv = new DataView(selTemp);
                // Jump section: the same layout and per-row rules as the track section, except
                // that column 10 shows the passing record and lineNo restarts at 1.
                dv.RowFilter = string.Format("{0} = {1}", Field_CATEGORYID, "2");
                if (dv.Count > 0)
                {
                    m_ExcelRow++;

                    //タイトル
                    h_XlsOut.Write(m_ExcelRow, 1, "跳躍競技", 12, true);

                    //行の高さを指定する
                    h_XlsOut.SetRowHeight(m_ExcelRow, 1, 15d, r_Format);
                    h_XlsOut.SetRowHeight(m_ExcelRow + 1, 1, 6d, r_Format);

                    m_ExcelRow = m_ExcelRow + 2;

                    //見出し
                    h_XlsOut.Write(m_ExcelRow, 1, "順序");
                    h_XlsOut.Write(m_ExcelRow, 3, "開始時間");
                    h_XlsOut.Write(m_ExcelRow, 4, "招集時間");
                    h_XlsOut.Write(m_ExcelRow, 5, "競技名");
                    h_XlsOut.Write(m_ExcelRow, 6, "競技場所");
                    h_XlsOut.Write(m_ExcelRow, 7, "ラウンド");
                    if (ValueDispFlg)
                    {
                        h_XlsOut.Write(m_ExcelRow, 9, "組数");
                    }
                    else
                    {
                        h_XlsOut.Write(m_ExcelRow, 9, "組");
                    }
                    // In this section column 10 is headed as the passing record instead of
                    // placings.
                    h_XlsOut.Write(m_ExcelRow, ExcelColTyakudoriPlus, "通過記録");                           //記録

                    //線設定
                    h_XlsOut.Line(m_ExcelRow, CS_FIRST_ROW_INDEX, m_ExcelRow, ExcelColTyakudoriPlus);

                    m_ExcelRow++;


                    // *****
                    // 出力処理
                    // *****
                    lineNo = 1;

                    //前競技のNO
                    mae_no = 0;
                    // Border state is cleared so the first jump row never gets a border carried
                    // over from the last track row.
                    mae_kumi_no = 0;

                    for (var i = 0; i < countRec; i++)
                    {
                        // Rows are checked against the string "2", because CATEGORYID was added as
                        // a string column.
                        if (MyParse.TO_Char(dataView2[i].Row[Field_CATEGORYID]) == "2")
                        {

                            // *****
                            // 罫線の表示
                            // *****
                            if (ValueDispFlg)
                            {
                                if (0 < mae_no)
                                {
                                    //競技間の線
                                    h_XlsOut.Line3(m_ExcelRow - 1, CS_FIRST_ROW_INDEX, m_ExcelRow - 1, ExcelColTyakudoriPlus);
                                }
                            }
                            else
                            {
                                if (0 < mae_no)
                                {
                                    if (mae_no != MyParse.TO_Int(dataView2[i].Row[Field_KYOGINO]))
                                    {
                                        //競技間の線
                                        h_XlsOut.Line3(m_ExcelRow - 1, CS_FIRST_ROW_INDEX, m_ExcelRow - 1, ExcelColTyakudoriPlus);

                                    }
                                    else
                                    {
                                        //ラウンド間の線
                                        if (mae_kumi_no != MyParse.TO_Int(dataView2[i].Row[Field_ROUNDNO]))
                                        {
                                            h_XlsOut.Line3(m_ExcelRow - 1, CS_FIRST_ROW_INDEX, m_ExcelRow - 1, ExcelColTyakudoriPlus);
                                        }
                                    }

                                }
                            }

                            //内容出力
                            //行番号
                            h_XlsOut.Write(m_ExcelRow, CS_FIRST_ROW_INDEX, lineNo.ToString());

                            //開始時間
                            var wkoutputTime = String.Empty;
                            if (ValueDispFlg)
                            {
                                wkoutputTime = MyParse.TO_TimeText(dataView2[i].Row[Field_KAISI].ToString());
                            }
                            else
                            {
                                wkoutputTime = MyParse.TO_TimeText(dataView2[i].Row[Field_KUMIKAISI].ToString());

                            }
                            h_XlsOut.Write(m_ExcelRow, 3, wkoutputTime);

                            //招集時間 
                            var wkoutputTime2 = String.Empty;
                            if (ValueDispFlg)
                            {
                                wkoutputTime2 = MyParse.TO_TimeText(dataView2[i].Row[Field_SYOSYU].ToString());
                            }
                            else
                            {
                                wkoutputTime2 = MyParse.TO_TimeText(dataView2[i].Row[Field_KUMISYOSYU].ToString());

                            }
                            h_XlsOut.Write(m_ExcelRow, 4, wkoutputTime2);


                            //競技名
                            var outputMei = MyParse.TO_Char(dataView2[i].Row[Field_KYOGIMEI]);

                            //表示区分=1以外の場合はサブ競技名も追加する
                            if (!ValueDispFlg)
                            {
                                outputMei = outputMei + " " + MyParse.TO_Char(dataView2[i].Row[Field_SUBMEI]);
                            }
                            h_XlsOut.Write(m_ExcelRow, 5, outputMei);
                            h_XlsOut.TextFit(m_ExcelRow, 5);


                            //場所
                            var basyoname = String.Empty;
                            if (ValueDispFlg)
                            {
                                basyoname = eEventPlacesEvent.GetBasyoName(MyParse.TO_Char(dataView2[i].Row[Field_BASYO]));

                            }
                            else
                            {
                                basyoname = eEventPlacesEvent.GetBasyoName(MyParse.TO_Char(dataView2[i].Row[Field_KUMIBASYO]));
                            }
                            h_XlsOut.Write(m_ExcelRow, 6, basyoname);

                            //ラウンド
                            h_XlsOut.Write(m_ExcelRow, 7, MyParse.TO_Char(dataView2[i].Row[Field_ROUNDMEI]));

                            var roundcol = String.Empty;

                            if (ValueDispFlg)
                            {
                                roundcol = MyParse.TO_Char(dataView2[i].Row[Field_KUMISUU]);
                            }
                            else
                            {
                                roundcol = MyParse.TO_Char(dataView2[i].Row[Field_KUMINO]);

                                // As in the track section, a non-empty group name replaces the
                                // group number.
                                if (dataView2[i].Row[Field_KUMIMEI] != System.DBNull.Value && !String.IsNullOrEmpty(MyParse.TO_Char(dataView2[i].Row[Field_KUMIMEI])))
                                {
                                    roundcol = MyParse.TO_Char(dataView2[i].Row[Field_KUMIMEI]);

                                }
                            }
                            h_XlsOut.Write(m_ExcelRow, 9, roundcol);

                            //記録表示
                            kirokukubun = MyParse.TO_Int(dataView2[i].Row[Field_KIROKUKUBUN]);

                            // SYUMOKUKUBUN is the row's own event kind even for mixed-event rows
                            // whose section was chosen from SUBSYUMOKUKUBUN, so ConvertDisplay
                            // receives the main kind for those rows.
                            syumokukubun = MyParse.TO_Int(dataView2[i].Row[Field_SYUMOKUKUBUN]);

                            valueRec = MyParse.TO_Decimal(dataView2[i].Row[Field_TUKAKIROKU]);

                            // The passing record is read as decimal and handed to ConvertDisplay
                            // together with the record kind KIROKUKUBUN and the event kind; the
                            // returned text goes to column 10 as is.
                            outputRec = eRecordingUnits.ConvertDisplay(kirokukubun, valueRec, syumokukubun);

                            h_XlsOut.Write(m_ExcelRow, ExcelColTyakudoriPlus, outputRec);


                            m_ExcelRow++;
                            lineNo++;

                            if (ValueDispFlg)
                            {
                                mae_no = 1;
                            }
                            else
                            {
                                mae_no = MyParse.TO_Int(dataView2[i].Row[Field_KYOGINO]);
                                mae_kumi_no = MyParse.TO_Int(dataView2[i].Row[Field_ROUNDNO]);

                            }

                        }
                    }

                    // Trailing row after the jump block, matching the spacing used after the track
                    // block.
                    m_ExcelRow++;
                }


                // ------投てき場競技------
                dv = new DataView(selTemp);
                // Throwing section: same layout, headings, border rules and record column as the
                // jump section, filtered on "3".
                dv.RowFilter = string.Format("{0} = {1}", Field_CATEGORYID, "3");
                if (dv.Count > 0)
                {
                    //タイトル
                    m_ExcelRow++;

                    h_XlsOut.Write(m_ExcelRow, 1, "投てき競技", 12, true);

                    //行の高さを指定する
                    h_XlsOut.SetRowHeight(m_ExcelRow, 1, 15d, r_Format);
                    h_XlsOut.SetRowHeight(m_ExcelRow + 1, 1, 6d, r_Format);

                    m_ExcelRow = m_ExcelRow + 2;

                    //見出し
                    h_XlsOut.Write(m_ExcelRow, 1, "順序");
                    h_XlsOut.Write(m_ExcelRow, 3, "開始時間");
                    h_XlsOut.Write(m_ExcelRow, 4, "招集時間");
                    h_XlsOut.Write(m_ExcelRow, 5, "競技名");
                    h_XlsOut.Write(m_ExcelRow, 6, "競技場所");
                    h_XlsOut.Write(m_ExcelRow, 7, "ラウンド");
                    if (ValueDispFlg)
                    {
                        h_XlsOut.Write(m_ExcelRow, 9, "組数");
                    }
                    else
                    {
                        h_XlsOut.Write(m_ExcelRow, 9, "組");
                    }
                    h_XlsOut.Write(m_ExcelRow, ExcelColTyakudoriPlus, "通過記録");                           //記録

                    //線設定
                    h_XlsOut.Line(m_ExcelRow, CS_FIRST_ROW_INDEX, m_ExcelRow, ExcelColTyakudoriPlus);

                    m_ExcelRow++;


                    // *****
                    // 出力処理
                    // *****
                    lineNo = 1;

                    //前競技のNO
                    mae_no = 0;
                    // Border state and the sequence number are reset so this section is numbered
                    // from 1 and its first row has no border.
                    mae_kumi_no = 0;

                    for (var i = 0; i < countRec; i++)
                    {
                        if (MyParse.TO_Char(dataView2[i].Row[Field_CATEGORYID]) == "3")
                        {

                            // *****
                            // 罫線の表示
                            // *****
                            if (ValueDispFlg)
                            {
                                if (0 < mae_no)
                                {
                                    //競技間の線
                                    h_XlsOut.Line3(m_ExcelRow - 1, CS_FIRST_ROW_INDEX, m_ExcelRow - 1, ExcelColTyakudoriPlus);
                                }
                            }
                            else
                            {
                                if (0 < mae_no)
                                {
                                    if (mae_no != MyParse.TO_Int(dataView2[i].Row[Field_KYOGINO]))
                                    {
                                        //競技間の線
                                        h_XlsOut.Line3(m_ExcelRow - 1, CS_FIRST_ROW_INDEX, m_ExcelRow - 1, ExcelColTyakudoriPlus);

                                    }
                                    else
                                    {
                                        //ラウンド間の線
                                        if (mae_kumi_no != MyParse.TO_Int(dataView2[i].Row[Field_ROUNDNO]))
                                        {
                                            h_XlsOut.Line3(m_ExcelRow - 1, CS_FIRST_ROW_INDEX, m_ExcelRow - 1, ExcelColTyakudoriPlus);
                                        }
                                    }

                                }
                            }

                            //内容出力
                            //行番号
                            h_XlsOut.Write(m_ExcelRow, CS_FIRST_ROW_INDEX, lineNo.ToString());

                            //開始時間
                            var wkoutputTime = String.Empty;
                            if (ValueDispFlg)
                            {
                                wkoutputTime = MyParse.TO_TimeText(dataView2[i].Row[Field_KAISI].ToString());
                            }
                            else
                            {
                                wkoutputTime = MyParse.TO_TimeText(dataView2[i].Row[Field_KUMIKAISI].ToString());

                            }
                            h_XlsOut.Write(m_ExcelRow, 3, wkoutputTime);

                            //招集時間 
                            var wkoutputTime2 = String.Empty;
                            if (ValueDispFlg)
                            {
                                wkoutputTime2 = MyParse.TO_TimeText(dataView2[i].Row[Field_SYOSYU].ToString());
                            }
                            else
                            {
                                wkoutputTime2 = MyParse.TO_TimeText(dataView2[i].Row[Field_KUMISYOSYU].ToString());

                            }
                            h_XlsOut.Write(m_ExcelRow, 4, wkoutputTime2);


                            //競技名
                            var outputMei = MyParse.TO_Char(dataView2[i].Row[Field_KYOGIMEI]);

                            //表示区分=1以外の場合はサブ競技名も追加する
                            if (!ValueDispFlg)
                            {
                                outputMei = outputMei + " " + MyParse.TO_Char(dataView2[i].Row[Field_SUBMEI]);
                            }
                            h_XlsOut.Write(m_ExcelRow, 5, outputMei);
                            h_XlsOut.TextFit(m_ExcelRow, 5);


                            //場所
                            var basyoname = String.Empty;
                            if (ValueDispFlg)
                            {
                                basyoname = eEventPlacesEvent.GetBasyoName(MyParse.TO_Char(dataView2[i].Row[Field_BASYO]));

                            }
                            else
                            {
                                basyoname = eEventPlacesEvent.GetBasyoName(MyParse.TO_Char(dataView2[i].Row[Field_KUMIBASYO]));
                            }
                            h_XlsOut.Write(m_ExcelRow, 6, basyoname);

                            //ラウンド
                            h_XlsOut.Write(m_ExcelRow, 7, MyParse.TO_Char(dataView2[i].Row[Field_ROUNDMEI]));

                            var roundcol = String.Empty;

                            if (ValueDispFlg)
                            {
                                roundcol = MyParse.TO_Char(dataView2[i].Row[Field_KUMISUU]);
                            }
                            else
                            {
                                roundcol = MyParse.TO_Char(dataView2[i].Row[Field_KUMINO]);

                                if (dataView2[i].Row[Field_KUMIMEI] != System.DBNull.Value && !String.IsNullOrEmpty(MyParse.TO_Char(dataView2[i].Row[Field_KUMIMEI])))
                                {
                                    roundcol = MyParse.TO_Char(dataView2[i].Row[Field_KUMIMEI]);

                                }
                            }
                            h_XlsOut.Write(m_ExcelRow, 9, roundcol);

                            //記録表示
                            kirokukubun = MyParse.TO_Int(dataView2[i].Row[Field_KIROKUKUBUN]);

                            syumokukubun = MyParse.TO_Int(dataView2[i].Row[Field_SYUMOKUKUBUN]);

                            valueRec = MyParse.TO_Decimal(dataView2[i].Row[Field_TUKAKIROKU]);

                            // Same record conversion as in the jump section, applied to throwing
                            // rows.
                            outputRec = eRecordingUnits.ConvertDisplay(kirokukubun, valueRec, syumokukubun);
                            h_XlsOut.Write(m_ExcelRow, ExcelColTyakudoriPlus, outputRec);


                            m_ExcelRow++;
                            lineNo++;

                            if (ValueDispFlg)
                            {
                                mae_no = 1;
                            }
                            else
                            {
                                mae_no = MyParse.TO_Int(dataView2[i].Row[Field_KYOGINO]);
                                mae_kumi_no = MyParse.TO_Int(dataView2[i].Row[Field_ROUNDNO]);

                            }
                        }
                    }
                    // Trailing row after the throwing block, so the cursor ends two rows past its
                    // last data row.
                    m_ExcelRow++;
                }

                // ------道路競技------

                dv = new DataView(selTemp);
                // Road section, filtered on "4". It differs from the others: the column 10 heading
                // is empty, the name never gets SUBMEI, column 9 never uses KUMIMEI, yet the
                // converted passing record is still written to column 10.
                dv.RowFilter = string.Format("{0} = {1}", Field_CATEGORYID, "4");
                if (dv.Count > 0)
                {
                    m_ExcelRow++;

                    //タイトル
                    h_XlsOut.Write(m_ExcelRow, 1, "道路競技", 12, true);

                    //行の高さを指定する
                    h_XlsOut.SetRowHeight(m_ExcelRow, 1, 15d, r_Format);
                    h_XlsOut.SetRowHeight(m_ExcelRow + 1, 1, 6d, r_Format);

                    m_ExcelRow = m_ExcelRow + 2;

                    //見出し
                    h_XlsOut.Write(m_ExcelRow, 1, "順序");
                    h_XlsOut.Write(m_ExcelRow, 3, "開始時間");
                    h_XlsOut.Write(m_ExcelRow, 4, "招集時間");
                    h_XlsOut.Write(m_ExcelRow, 5, "競技名");
                    h_XlsOut.Write(m_ExcelRow, 6, "競技場所");
                    h_XlsOut.Write(m_ExcelRow, 7, "ラウンド");
                    if (ValueDispFlg)
                    {
                        h_XlsOut.Write(m_ExcelRow, 9, "組数");
                    }
                    else
                    {
                        h_XlsOut.Write(m_ExcelRow, 9, "組");
                    }
                    // An empty heading is written into column 10, so the heading border still
                    // spans the full width.
                    h_XlsOut.Write(m_ExcelRow, ExcelColTyakudoriPlus, String.Empty);                           //記録

                    //線設定
                    h_XlsOut.Line(m_ExcelRow, CS_FIRST_ROW_INDEX, m_ExcelRow, ExcelColTyakudoriPlus);

                    m_ExcelRow++;


                    // *****
                    // 出力処理
                    // *****
                    mae_no = 0;
                    mae_kumi_no = 0;
                    // In this block lineNo is reset after the border state rather than before it;
                    // the order has no effect because none of these values is read in between.
                    lineNo = 1;

                    for (var i = 0; i < countRec; i++)
                    {
                        if (MyParse.TO_Char(dataView2[i].Row[Field_CATEGORYID]) == "4")
                        {

                            // *****
                            // 罫線の表示
                            // *****
                            if (ValueDispFlg)
                            {
                                if (0 < mae_no)
                                {
                                    //競技間の線
                                    h_XlsOut.Line3(m_ExcelRow - 1, CS_FIRST_ROW_INDEX, m_ExcelRow - 1, ExcelColTyakudoriPlus);
                                }
                            }
                            else
                            {
                                if (0 < mae_no)
                                {
                                    // The road rows use the same event-number and round-number
                                    // border rule as the other sections when ValueDispFlg is
                                    // false.
                                    if (mae_no != MyParse.TO_Int(dataView2[i].Row[Field_KYOGINO]))
                                    {
                                        //競技間の線
                                        h_XlsOut.Line3(m_ExcelRow - 1, CS_FIRST_ROW_INDEX, m_ExcelRow - 1, ExcelColTyakudoriPlus);

                                    }
                                    else
                                    {
                                        //ラウンド間の線
                                        if (mae_kumi_no != MyParse.TO_Int(dataView2[i].Row[Field_ROUNDNO]))
                                        {
                                            h_XlsOut.Line3(m_ExcelRow - 1, CS_FIRST_ROW_INDEX, m_ExcelRow - 1, ExcelColTyakudoriPlus);
                                        }
                                    }

                                }
                            }


                            //内容出力
                            //行番号
                            h_XlsOut.Write(m_ExcelRow, CS_FIRST_ROW_INDEX, lineNo.ToString());

                            //開始時間
                            var wkoutputTime = String.Empty;
                            if (ValueDispFlg)
                            {
                                wkoutputTime = MyParse.TO_TimeText(dataView2[i].Row[Field_KAISI].ToString());
                            }
                            else
                            {
                                wkoutputTime = MyParse.TO_TimeText(dataView2[i].Row[Field_KUMIKAISI].ToString());

                            }
                            h_XlsOut.Write(m_ExcelRow, 3, wkoutputTime);

                            //招集時間 
                            var wkoutputTime2 = String.Empty;
                            if (ValueDispFlg)
                            {
                                wkoutputTime2 = MyParse.TO_TimeText(dataView2[i].Row[Field_SYOSYU].ToString());
                            }
                            else
                            {
                                wkoutputTime2 = MyParse.TO_TimeText(dataView2[i].Row[Field_KUMISYOSYU].ToString());

                            }
                            h_XlsOut.Write(m_ExcelRow, 4, wkoutputTime2);


                            //競技名
                            h_XlsOut.Write(m_ExcelRow, 5, MyParse.TO_Char(dataView2[i].Row[Field_KYOGIMEI]));
                            h_XlsOut.TextFit(m_ExcelRow, 5);


                            //場所
                            var basyoname = String.Empty;
                            if (ValueDispFlg)
                            {
                                basyoname = eEventPlacesEvent.GetBasyoName(MyParse.TO_Char(dataView2[i].Row[Field_BASYO]));

                            }
                            else
                            {
                                basyoname = eEventPlacesEvent.GetBasyoName(MyParse.TO_Char(dataView2[i].Row[Field_KUMIBASYO]));
                            }
                            h_XlsOut.Write(m_ExcelRow, 6, basyoname);


                            //ラウンド
                            h_XlsOut.Write(m_ExcelRow, 7, MyParse.TO_Char(dataView2[i].Row[Field_ROUNDMEI]));

                            var roundcol = String.Empty;

                            if (ValueDispFlg)
                            {
                                roundcol = MyParse.TO_Char(dataView2[i].Row[Field_KUMISUU]);
                            }
                            else
                            {
                                // Only the group number is shown here; there is no check for a
                                // group name in this section.
                                roundcol = MyParse.TO_Char(dataView2[i].Row[Field_KUMINO]);
                            }
                            h_XlsOut.Write(m_ExcelRow, 9, roundcol);


                            //記録表示
                            kirokukubun = MyParse.TO_Int(dataView2[i].Row[Field_KIROKUKUBUN]);

                            syumokukubun = MyParse.TO_Int(dataView2[i].Row[Field_SYUMOKUKUBUN]);

                            valueRec = MyParse.TO_Decimal(dataView2[i].Row[Field_TUKAKIROKU]);

                            // Road rows pass through the same record conversion as jump and throw
                            // rows.
                            outputRec = eRecordingUnits.ConvertDisplay(kirokukubun, valueRec, syumokukubun);

                            h_XlsOut.Write(m_ExcelRow, ExcelColTyakudoriPlus, outputRec);

                            m_ExcelRow++;
                            lineNo++;

                            if (ValueDispFlg)
                            {
                                mae_no = 1;
                            }
                            else
                            {
                                mae_no = MyParse.TO_Int(dataView2[i].Row[Field_KYOGINO]);
                                mae_kumi_no = MyParse.TO_Int(dataView2[i].Row[Field_ROUNDNO]);

                            }

                        }
                    }
                    // Trailing row after the road block, the last section printed.
                    m_ExcelRow++;

                }


                //印刷を指定する
                m_ExcelRow = m_ExcelRow - 2;

                // Each printed section leaves the cursor two rows past its last data row, and
                // subtracting 2 points back at that row. The print area then runs from startRow to
                // that row across columns 1 to ExcelColTyakudoriPlus. If no section was printed,
                // the cursor is still at startRow, so the end row becomes startRow - 2.
                h_XlsOut.SetPrintArea(1, startRow, startRow + 1, 1, m_ExcelRow, ExcelColTyakudoriPlus);

                // 終了
                h_XlsOut.EndJob(ValueCyohyoID);

                // After EndJob has run with the report ID, clearing the reference means the catch
                // block finds nothing left to dispose.
                h_XlsOut = null;


                #endregion



            }
            catch (Exception e)
            {
                // On failure the helper is disposed only if the constructor succeeded, then the
                // exception is thrown again to the caller.
                if (h_XlsOut != null)
                {
                    h_XlsOut.Dispose();
                }
                h_XlsOut = null;

                throw e;
            }
        }

        /// <summary>
        /// Moves the two-slot officials cursor: from the left slot (column 1) to the right slot
        /// (column 6) on the same row, or from any other column to column 1 of the next row.
        /// Example: starting at (3,1), successive calls give (3,6), (4,1), (4,6).
        /// </summary>
        private void Syuturyoku()
        {
            if (m_ExcelCol == 1)
            {
                // Staying on the same row lets two officials share one sheet row.
                m_ExcelCol = 6;
            }
            else
            {
                // The row moves down only after the right slot is used, and the column goes back
                // to the left slot.
                m_ExcelRow++;
                m_ExcelCol = 1;
            }



        }
    }

}
