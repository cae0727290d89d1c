/*
 * Builds an on-screen preview of a print layout in the rich text box richDenko. The text is first
 * laid out in an array of fixed-width lines, Denko.DenkoRow lines of Denko.DenkoCol characters
 * each. The method walks tblLayout in order, and each enabled item is placed by its KOMOKUNO
 * range: as a single header value, as a value repeated down header rows 1..HEADCNT, or as record
 * values on rows HEADCNT+1..HEADCNT+RECCNT. Record values come from dataGrid2, tblKyougiOrder,
 * tblKyougiLap or the prepared dataGrid, chosen by SYUBETUNO. The finished lines are appended to
 * richDenko, and only then does a second walk over tblLayout select each item's span and apply its
 * color and font, because those positions are measured on the final text. The method reads the
 * fields HEADCNT, RECCNT, MULTILINE and SYUBETUNO, may lower RECCNT for type 19, and resets
 * LastMeisaiRowCount to 1.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;
using MiteVio.DRADEBEX.UM00100;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets.PageBuilder;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;
using static MiteVio.DRADEBEX.ClientUtilities.InformationBoardInterlocker.InformationBoardText;





namespace MiteVio.DRADEBEX.MN01902
{
	/// <summary>
	/// <para>サブシステム名　：競技記録</para>
	/// <para>モジュールＩＤ　：MN01902</para>
	/// <para>機能概要　　　　：競技記録印刷レイアウト作成</para>
	/// </summary>
	[PageDefinition(PageType.Dialog, "MN01902")]
	public partial class MN01902 : Form , IPage
	{
		///<summary>
		///指定されたデコードの設定状態をもとに実行します。
		///</summary>
		///<param name="dataGrid1">対象となるデータグリッド</param>
		///<param name="dataGrid2">対象となるデータグリッド</param>
		///<remarks>
		///リッチテキストボックスにデータを表示します。
		///</remarks>
		private void MakeLayoutExample(ref DataGridView dataGrid1, ref DataGridView dataGrid2)
		{
			//変数の宣言
			char pad_space = ' ';
			// i is reused for three things: the line index while the blank canvas is filled, the
			// layout index in both tblLayout passes, and the line index again while the canvas is
			// appended to richDenko. Each use sets it back to 0 first.
			int i = 0;
			// j holds the current item's KOMOKUNO. Its hundreds range decides which placement path
			// runs, and its exact value decides which source column or lookup fills the text.
			int j = 0;
			// buf carries one cell's text from extraction through FormatStr, padding and trimming
			// to ReplaceRichText. In the record path it keeps its previous value whenever a switch
			// has no case for j.
			String buf;
			// k is the source row index. The header-repeat path restarts it at 0 for each item.
			// The record path starts it at the source's current row and advances it once per inner
			// z step, including steps that skip hidden rows.
			int k = 0;
			// Each loop iteration replaces this with tblLayout.Get(i). Some branches below write
			// to its KOMOKUMEI and KOMOKU_FMT members, and those writes act on whatever object Get
			// returned.
			TLayout refRowData = new TLayout();
			// From here on, every read of the first grid goes through the grid returned by
			// UpdateRekidaiIniSetting, which is built from dataGrid1 and three history tables. The
			// header-repeat path and the record branches for types 14, 15 and 17 read it.
			DataGridView dataGrid = UpdateRekidaiIniSetting(dataGrid1, tblKyougiRekidai, tblTimeRaceRekidai, tblKonseiRekidai);
			
			//リッチテキストボックスの初期化
			richDenko.SelectAll();
			// With all text selected, the font is set back to the control's base font before
			// Clear. This keeps a font applied by the previous preview from becoming the starting
			// font for the new text.
			richDenko.SelectionFont = richDenko.Font;
			// The box is emptied here and refilled in one block from Hiraretsu after the first
			// pass, so the intermediate writes never touch the control.
			richDenko.Clear();
			
			//二次元配列を組み立てて一度にリッチテキストへ設定する
			String[] Hiraretsu = new String[Denko.DenkoRow];
			// Builds a canvas of DenkoRow lines. Layout rows are later passed to ReplaceRichText
			// as numbers such as KOMOKU_ROW and h, and the header check below only admits rows
			// 1..HEADCNT.
			for( i = 0; i <= Denko.DenkoRow - 1; i++)
			{
				// Each line starts empty so that PadRight below produces a line made only of
				// spaces.
				Hiraretsu[i] = "";
				// Every line is exactly DenkoCol characters wide (a DenkoCol of 80 gives 80
				// spaces), so later writes can overwrite text at a column without having to
				// lengthen short lines first.
				Hiraretsu[i] = Hiraretsu[i].PadRight(Denko.DenkoCol, pad_space);
			}

			//記載順に処理
			i = 0;
			// First pass: it writes text only. Items are processed in tblLayout order, so an item
			// written later overwrites earlier text at the same line and columns.
			while (i < tblLayout.Count)
			{
				refRowData = tblLayout.Get(i);
				// KOMOKUNO ranges decide the path: 100-199, 400-499, 700-799, 900-1099 and
				// 1200-1299 are single header values; 200-299, 500-599 and 1300-1399 repeat down
				// the header rows; 300-399, 600-699, 800-899, 1100-1199 and 1400-1499 are record
				// values.
				j = refRowData.KOMOKUNO;
				// p is declared inside the item loop, so every item in MULTILINE mode 1 starts
				// again at the first record line. It counts the record values this item has
				// written.
				int p = 0;//行数
				// yobi2 counts how often p has wrapped past RECCNT. At 1 the values move to the
				// right half of the line.
				int yobi2 = 0;//行数上限超過カウンタ
				// Items whose KOMOKU_FLG is 0 produce no text here, and the styling pass checks
				// the same flag, so they are skipped completely.
				if(refRowData.KOMOKU_FLG !=0)
				{
					//複数行指定ではない場合の処理
					if((j>=100 && j<=199) || (j>=400 && j<=499) || (j>=700 && j<=799) || (j>=900 && j<=999)
						|| (j>=1000 && j<=1099)
						|| (j>=1200 && j<=1299))
					{
						//記録区分に対応する数値データ
						if(j == 106)
						{
							decimal decNum;
							
							// Only item 106 is converted: if its stored name parses as a decimal,
							// the number is turned into record text through RecordConverter using
							// SelectedRound.KIROKUKUBUN. Text that does not parse is left as
							// typed.
							if(Decimal.TryParse(refRowData.KOMOKUMEI.ToString(), out decNum))
							{
								// The converted text is stored back into KOMOKUMEI so that
								// GetKoumokumei, called next, formats it like any other header
								// value.
								refRowData.KOMOKUMEI = RecordConverter.ConvertToString(SelectedRound.KIROKUKUBUN, 0, decNum);
							}
						}
						
						//フォーマット指定処理
						buf = GetKoumokumei(pad_space, refRowData);
						//印刷データへ設定
						if(refRowData.KOMOKU_ROW >0 && refRowData.KOMOKU_ROW <= HEADCNT)
						{
							// Header values are placed only when KOMOKU_ROW lies in 1..HEADCNT.
							// With HEADCNT 3, an item on row 5 writes nothing here and is not
							// styled in the second pass either.
							ReplaceRichText(ref Hiraretsu, refRowData.KOMOKU_ROW, refRowData.KOMOKU_COL, buf);
						}
					}
					
					//複数行指定で何件もある場合の処理
					if((j>=200 && j<=299) || (j>=500 && j<=599) || (j>=1300 && j<=1399))
					{
						//項目名前処理の取得
						buf = GetKoumokumei(pad_space, refRowData);
						// k restarts at 0 for each repeated item, so every such item reads its
						// grid from the first row, independent of the current cell.
						k = 0;
						
						//行数=件数＋ｺﾖﾐ
						for(int h = 1;h <= HEADCNT ;h++)
						{
							// Each header line h takes one grid row. When the grid has fewer rows
							// than HEADCNT, the remaining lines get nothing from this item,
							// although k still counts up.
							if(k<dataGrid.RowCount)
							{
                                // 非表示行については飛ばす
                                if(!dataGrid.Rows[k].Visible)
                                {
                                    h--;
                                    k++;
                                    continue;
                                }

								// Type 18 maps items 1301-1303 to grid columns 0-2. Any other item
								// number leaves buf as the formatted label from GetKoumokumei, so
								// that label repeats on every header line.
								if(SYUBETUNO == 18)
								{					
									switch(j)
									{
										case 1301:
											buf = dataGrid[0, k].Value.ToString();
											break;
										case 1302:
											buf = dataGrid[1, k].Value.ToString();
											break;
										case 1303:
											buf = dataGrid[2, k].Value.ToString();
											break;
									}
								}
								else if (SYUBETUNO == 1
									|| SYUBETUNO == 2
									|| SYUBETUNO == 3
									|| SYUBETUNO == 4
									|| SYUBETUNO == 5
									|| SYUBETUNO == 6
									|| SYUBETUNO == 7
									|| SYUBETUNO == 8
									|| SYUBETUNO == 9
									|| SYUBETUNO == 10
									|| SYUBETUNO == 11
									|| SYUBETUNO == 12
									|| SYUBETUNO == 31
									|| SYUBETUNO == 32
									|| SYUBETUNO == 33
									|| SYUBETUNO == 35
									|| SYUBETUNO == 36
									|| SYUBETUNO == 20
									|| SYUBETUNO == 21
									|| SYUBETUNO == 22
									|| SYUBETUNO == 23
									|| SYUBETUNO == 24
									|| SYUBETUNO == 25
									|| SYUBETUNO == 26
									|| SYUBETUNO == 27
									|| SYUBETUNO == 28
									|| SYUBETUNO == 29
									|| SYUBETUNO == 30)
								{					
									// The listed types map items 201-203 to grid columns 0-2.
									// Other item numbers keep the label text in buf.
									switch(j)
									{
										case 201:
											buf = dataGrid[0, k].Value.ToString();
											break;
										case 202:
											buf = dataGrid[1, k].Value.ToString();
											break;
										case 203:
											buf = dataGrid[2, k].Value.ToString();
											break;
									}
								}
								else if(SYUBETUNO == 13)
								{					
									// Type 13 maps items 501-503 to grid columns 0-2. A type
									// missing from all three lists keeps the label on every line.
									switch(j)
									{
										case 501:
											buf = dataGrid[0, k].Value.ToString();
											break;
										case 502:
											buf = dataGrid[1, k].Value.ToString();
											break;
										case 503:
											buf = dataGrid[2, k].Value.ToString();
											break;
									}
								}
								
								//フォーマット指定処理
								buf = FormatStr(refRowData.KOMOKU_FMT, buf);
								
								// KOMOKU_ALIGN 0 left-aligns the value: it is padded on the right
								// to KOMOKU_WIDTH, so "AB" at width 5 becomes "AB" followed by
								// three spaces. StrLeft is then given the same width for values
								// that are longer.
								if(refRowData.KOMOKU_ALIGN ==0)
								{
									buf = buf.PadRight(refRowData.KOMOKU_WIDTH, pad_space);
									buf = StrLeft(buf, refRowData.KOMOKU_WIDTH);
								}else{
									// Any nonzero alignment right-aligns the value: "12" at width
									// 5 becomes three spaces followed by "12", and StrRight is
									// then given the width.
									buf = buf.PadLeft(refRowData.KOMOKU_WIDTH, pad_space);
									buf = StrRight(buf, refRowData.KOMOKU_WIDTH);
								}
								
								// The value goes on header line h at the item's own column, so a
								// repeated item forms a column of values over HEADCNT lines.
								ReplaceRichText(ref Hiraretsu, h, refRowData.KOMOKU_COL, buf);
							}
							// This k++ is the normal advance. The hidden-row branch above advances
							// k itself because its continue skips this line.
							k ++;
						}
					}
					
					//複数行指定（１件しかない場合も含む）の場合の処理
					if((j>=300 && j<=399) || (j>=600 && j<=699) || (j>=800 && j<=899)
						|| (j>=1100 && j<=1199)
						|| (j>=1400 && j<=1499))
					{
						//項目名前処理の取得
						buf = refRowData.KOMOKUMEI;
						
						//最初に取得する開始行番号を取得する
						int RTBCursol = 0;
						// RTBCursol becomes the row count of the source that the record branches
						// read, and k becomes that source's current row. These types use
						// dataGrid2, matching the list in the visibility check below, so the bound
						// and the Visible test refer to the same grid.
						if(SYUBETUNO == 18 || SYUBETUNO == 1 || SYUBETUNO == 2 ||
							SYUBETUNO == 3 || SYUBETUNO == 5 || SYUBETUNO == 6 ||
							SYUBETUNO == 7 || SYUBETUNO == 8 || SYUBETUNO == 9 ||
							SYUBETUNO == 10 || SYUBETUNO == 11 || SYUBETUNO == 12 ||
							SYUBETUNO == 31 || SYUBETUNO == 32 || SYUBETUNO == 33 ||
							SYUBETUNO == 35 || SYUBETUNO == 36 ||
							SYUBETUNO == 13 || SYUBETUNO == 20 || SYUBETUNO == 21 ||
							SYUBETUNO == 22 || SYUBETUNO == 23 || SYUBETUNO == 25 ||
							SYUBETUNO == 24 || SYUBETUNO == 27 ||
							SYUBETUNO == 28 || SYUBETUNO == 29)
						{
							//開始行番号を（記録行数）
							RTBCursol = dataGrid2.RowCount;
							// The preview starts from the selected row, not the first one. With 20
							// rows and row 7 current, records 7 onward fill the lines.
							k = dataGrid2.CurrentCellAddress.Y;
						}
						//リレーのオーダー
						else if(SYUBETUNO == 4 || SYUBETUNO == 26 || SYUBETUNO == 30)
						{
							//開始行番号をリレー記録行数
							RTBCursol = tblKyougiOrder.RowCount;
							// Types 4, 26 and 30 read from tblKyougiOrder, so both the bound and
							// the starting row come from that grid.
							k = tblKyougiOrder.CurrentCellAddress.Y;
						}
						//リレーラップ
						else if(SYUBETUNO == 19)
						{
							// Type 19 reads rows of the first table in the tblKyougiLap data set,
							// always starting at row 0.
							RTBCursol = tblKyougiLap.Tables[0].Rows.Count;
							//開始行番号を0
							k = 0;
							// RECCNT is a field, so lowering it here also shortens this item's
							// line loop, the styling loops in the second pass and later calls. For
							// example, RECCNT 10 with 4 lap rows becomes 4.
							if (RTBCursol < RECCNT)
							{
								RECCNT = RTBCursol;
							}
						}
						else
						{
							//開始行番号を／（記録行数）
							RTBCursol = dataGrid.RowCount;
							// Other types, including 14, 15 and 17, read the prepared dataGrid.
							k = dataGrid.CurrentCellAddress.Y;
						}
						// CurrentCellAddress.Y is -1 when the grid has no current cell, so k is
						// clamped to start at row 0.
						if(k < 0)
						{
							k = 0;
						}
						//記録行数で取得した開始行番号をあてる
						for(int h = HEADCNT + 1 ;h <= (HEADCNT + RECCNT) ;h++)
						{
					        // dataCyclic is the number of source rows written per printed line:
					        // MULTILINE 0 uses 1, modes 1 and 2 use 2, modes 3 and 4 use 3. Any
					        // other value leaves 0, so the z loop runs zero times and no records
					        // are written.
					        int dataCyclic = 0;
					        //表裏によって改行の数を変更する
							switch(MULTILINE)
							{
								case 0:
									dataCyclic = 1;
									break;
								case 1:
									//２人以上半分ずつだが、裏の折り返しは考えなくてよい
								case 2:
									dataCyclic = 2;
									break;
								case 3:
								case 4:
									dataCyclic = 3;
									break;
							}
							// The k++ in the loop header runs on every step, including steps that
							// hit continue, so a skipped row is never read again.
							for(int z = 0 ;z < dataCyclic ;z++, k++)
							{
								// Once k passes the last source row, the remaining slots and lines
								// are left as spaces.
								if(k < RTBCursol)
								{
									if(SYUBETUNO == 18 || SYUBETUNO == 1 || SYUBETUNO == 2 ||
										SYUBETUNO == 3 || SYUBETUNO == 5 || SYUBETUNO == 6 ||
										SYUBETUNO == 7 || SYUBETUNO == 8 || SYUBETUNO == 9 ||
										SYUBETUNO == 10 || SYUBETUNO == 11 || SYUBETUNO == 12 ||
										SYUBETUNO == 31 || SYUBETUNO == 32 || SYUBETUNO == 33 ||
										SYUBETUNO == 35 || SYUBETUNO == 36 ||
										SYUBETUNO == 13 || SYUBETUNO == 20 || SYUBETUNO == 21 || SYUBETUNO == 22 || SYUBETUNO == 23 ||
										SYUBETUNO == 25 || SYUBETUNO == 24 || SYUBETUNO == 27 ||
										SYUBETUNO == 28 || SYUBETUNO == 29)
									{
                                        // 非表示行については飛ばす
                                        if(!dataGrid2.Rows[k].Visible)
                                        {
                                        	// When each line holds one record, h-- keeps the same
                                        	// line for the next visible row. With two or three
                                        	// records per line, the hidden row is dropped but its
                                        	// slot (left, middle or right) is left blank, and the
                                        	// next record takes the following slot.
                                        	if (dataCyclic == 1)
                                        	{
                                        		h--;
                                        	}
                                        	continue;
                                        }
                                    }
                                    else if(SYUBETUNO == 4 || SYUBETUNO == 26 || SYUBETUNO == 30)
                                    {
                                        // 非表示行については飛ばす
                                        if(!tblKyougiOrder.Rows[k].Visible)
                                        {
                                        	// Same skip rule as above, tested on tblKyougiOrder
                                        	// rows for types 4, 26 and 30.
                                        	if (dataCyclic == 1)
                                        	{
                                        		h--;
                                        	}
                                        	continue;
                                        }
                                    }else if(SYUBETUNO == 19)
                                    {
										//非表示処理やめ
                                    }
                                    else if(!dataGrid.Rows[k].Visible)
                                    {
                                    	// Types 14, 15, 17 and any unlisted type test visibility
                                    	// on dataGrid. Type 19 lap rows are not tested, so every
                                    	// lap row is printed.
                                    	if (dataCyclic == 1)
                                    	{
                                    		h--;
                                    	}
                                    	continue;
                                    }

				                    // Type 17 reads the prepared dataGrid. Item numbers without a
				                    // case keep whatever buf already holds, which is the item name
				                    // on the first record.
				                    if(SYUBETUNO == 17)
				                    {
				                        switch(j)
				                        {
				                            //タイム
				                            case 1101:
				                                // Full-width colons become half-width, so a cell
				                                // reading "1：23.45" prints as "1:23.45".
				                                buf = dataGrid[1, k].Value.ToString().Replace("：", ":");
				                                break;
				                            //風速
				                            case 1102:
				                                buf = dataGrid[2, k].Value.ToString().Replace("：", ":");
				                                if (buf != null) buf = buf.Replace("：", ":");
				                                break;
				                            //背番号
				                            case 1103:
				                                buf = dataGrid[3, k].Value.ToString();
				                                break;
				                            //競技名
				                            case 1104:
				                                // Item 1104 keeps the full cell when
				                                // KYOGIMEI_KIGU_FLG is set or the cell is empty.
				                                // Otherwise everything from the first "(" is
				                                // removed, so "ABC(DEF)" prints as "ABC". A cell
				                                // without "(" is kept whole.
				                                buf = dataGrid[4, k].Value.ToString();
				                                if (KYOGIMEI_KIGU_FLG || string.IsNullOrEmpty(buf))
				                                    break;
				                                int kakko = buf.IndexOf("(");
				                                if (0 > kakko)
				                                    break;
				                                buf = buf.Remove(kakko);
				                                break;
				                            //競技名カナ
				                            case 1109:
				                                try
				                                {
				                                    // Looks up the kana name by competition number and
				                                    // the number in column 11 of tblTimeTable at the
				                                    // same row k. The row index therefore has to match
				                                    // between dataGrid and tblTimeTable.
				                                    SQL_SEL1124 parm1124 = new SQL_SEL1124(new SQL_SEL1124Parameters());
				                                    parm1124.Parameters.TAIKAINO = CompetitionBundler.Current.Number;
				                                    parm1124.Parameters.KYOGINO = Convert.ToInt32(tblTimeTable[11, k].Value);
				                                    DataAccessClient.Evaluate(parm1124);
				                                    string strshumokukana = string.Empty;
                                                    // Only when column 18 equals the code registered
                                                    // under "Mixed" in AthleticEventMap is a second
                                                    // lookup made. That lookup uses column 16 as
                                                    // SYUMOKUNO and adds a space and the SYUMOKUKANA it
                                                    // finds.
                                                    if (Convert.ToInt32(dataGrid[18, k].Value) == ((GenericCodeValue)AthleticEventMap.GetValue("Mixed")).Code)
                                                    {
                                                        SQL_SEL112e parm112e = new SQL_SEL112e(new SQL_SEL112eParameters());
                                                        parm112e.Parameters.SYUMOKUNO = Convert.ToInt32(dataGrid[16, k].Value);
                                                        DataAccessClient.Evaluate(parm112e);
                                                        strshumokukana = (parm112e.Items.Length > 0) ? " " + parm112e[0].SYUMOKUKANA : string.Empty;
                                                    }

                                                    // The result is KYOGIKANA plus the optional suffix,
                                                    // or an empty string when the first lookup returns
                                                    // no rows.
                                                    buf = (parm1124.Items.Length > 0) ? parm1124[0].KYOGIKANA + (!string.IsNullOrEmpty(strshumokukana) ? strshumokukana : string.Empty) : string.Empty;
				                                }
				                                catch (Exception ex)
				                                {
				                                    // A failed lookup is only logged. buf keeps its
				                                    // earlier text and the preview continues with the
				                                    // next slot.
				                                    LogSender.SendTraceLog(TraceType.Error, "競技名カナ取得時にエラーが発生しました。" + "\r\n" + ex.Message);
				                                }
				                                break;
				                            //所属名
				                            case 1105:
				                                buf = dataGrid[5, k].Value.ToString();
				                                break;
				                            case 1110:
				                                {
				                                    // Columns 14-17 are read as numbers and passed to
				                                    // GetRoundKanaName in the order column 15, 14, 16,
				                                    // 17. The argument order differs from the column
				                                    // order, so keep them aligned if either changes.
				                                    int targetShumokuNo = Convert.ToInt32(dataGrid[14, k].Value);
				                                    int targetKyogino = Convert.ToInt32(dataGrid[15, k].Value);
				                                    int targetKumiNo = Convert.ToInt32(dataGrid[16, k].Value);
				                                    int targetLap = Convert.ToInt32(dataGrid[17, k].Value);
				                                    buf = GetRoundKanaName(targetKyogino, targetShumokuNo, targetKumiNo, targetLap);
				                                    break;
				                                }
				                            //所属名
				                            case 1106:
				                                buf = dataGrid[6, k].Value.ToString();
				                                break;
				                            //着度
				                            case 1108:
				                                // Item 1108: when TYAKUDORI_TANI_FLG is set and the
				                                // text is longer than one character, each "+"
				                                // becomes "着+", so "12+3" prints as "12着+3". A lone
				                                // "+" is left unchanged.
				                                buf = dataGrid[7, k].Value.ToString();
				                                if (TYAKUDORI_TANI_FLG && !string.IsNullOrEmpty(buf) &&
				                                    1 < buf.Length)
				                                {
				                                    buf = buf.Replace("+", "着+");
				                                }
				                                break;
				                        }

				                    }
				                    //混成競技点等
				                    else if(SYUBETUNO == 18)
				                    {
				                        // Type 18 reads dataGrid2. Several of its cells hold two
				                        // values separated by "\n", and a case that takes index 1
				                        // needs a line break in the cell, because Split returns a
				                        // single element otherwise.
				                        string[] mojiretsu = new String[2];

				                        switch(j)
				                        {
				                            //背番号
				                            case 1401:
				                                buf = dataGrid2[0, k].Value.ToString();
				                                break;
				                            //ﾀｲﾑ
				                            case 1402:
				                                buf = dataGrid2[1, k].Value.ToString();
				                                break;
				                            //風速
				                            case 1403:
				                                buf = dataGrid2[2, k].Value.ToString();
				                                // Item 1403 takes the second line of column 2: a
				                                // cell "A\nB" gives "B", and RemoveCR then processes
				                                // it.
				                                mojiretsu = buf.Split('\n');
				                                buf = RemoveCR(mojiretsu[1]);
				                                break;
				                            //順位
				                            case 1404:
				                                buf = dataGrid2[3, k].Value.ToString();
				                                // Items 1404 and 1405 share column 3: 1404 takes its
				                                // first line and 1405 its second line.
				                                mojiretsu = buf.Split('\n');
				                                buf = RemoveCR(mojiretsu[0]);
				                                break;
				                            //競技点
				                            case 1405:
				                                buf = dataGrid2[3, k].Value.ToString();
				                                mojiretsu = buf.Split('\n');
				                                buf = RemoveCR(mojiretsu[1]);
				                                break;
				                            //総計
				                            case 1406:
				                                buf = dataGrid2[4, k].Value.ToString();
				                                // The cell is split only when it contains "\r\n".
				                                // Splitting on both characters turns "A\r\nB" into
				                                // "A", "" and "B", so index 0 is the first line. A
				                                // cell without the pair is printed whole.
				                                if (buf.Contains("\r\n"))
				                                {
				                                    mojiretsu = buf.Split(new char[] { '\r', '\n' });
				                                    buf = RemoveCR(mojiretsu[0]);
				                                }
				                                break;
				                            //同点
				                            case 1407:
				                                buf = dataGrid2[4, k].Value.ToString();
				                                if (buf.Contains("\r\n"))
				                                {
				                                    mojiretsu = buf.Split(new char[] { '\r', '\n' });
				                                    // With the same split, index 2 is the text after the
				                                    // line break ("B" for "A\r\nB"), because index 1 is
				                                    // the empty string between '\r' and '\n'.
				                                    buf = RemoveCR(mojiretsu[2]);
				                                    if (!string.IsNullOrEmpty(buf))
				                                    {
				                                        break;
				                                    }
				                                    // If that second line is empty, the item's format is
				                                    // cleared so that FormatStr receives an empty format
				                                    // along with the empty value.
				                                    refRowData.KOMOKU_FMT = string.Empty;
				                                    break;
				                                }
				                                // A cell without "\r\n" prints nothing for this item
				                                // and also clears the format.
				                                buf = "";
				                                refRowData.KOMOKU_FMT = string.Empty;
				                                break;
				                            //同点選択フラグ
				                            case 1408:
				                                // A null cell leaves buf holding the previous text
				                                // instead of failing on ToString.
				                                if (dataGrid2[5, k].Value == null) break;
				                                buf = dataGrid2[5, k].Value.ToString();
				                                break;
				                            //同点順位
				                            case 1409:
				                                buf = dataGrid2[6, k].Value.ToString();
				                                break;
				                            //備考１・２
				                            case 1410:
				                            case 1411:
				                                // Items 1410 and 1411 both print column 8.
				                                buf = dataGrid2[8, k].Value.ToString();
				                                break;
				                            //参加標準記録
				                            case 1412:
				                                buf = dataGrid2[7, k].Value.ToString();
				                                break;
				                            //道路ＴＳ標準記録
				                            case 1413:
				                                buf = dataGrid2[2, k].Value.ToString();
				                                mojiretsu = buf.Split('\n');
				                                buf = RemoveCR(mojiretsu[0]);
				                                break;
				                            //TSﾁｪｯｸﾎﾞｯｸｽ
				                            case 1414:
				                                //空白
				                                buf = "";
				                                break;
				                            //TEﾁｪｯｸﾎﾞｯｸｽ
				                            case 1415:
				                                //空白
				                                buf = "";
				                                break;
				                        }
				                    }
				                    else if(SYUBETUNO == 14 || SYUBETUNO == 15)
				                    {
				                        string[] mojiretsu = new String[2];
				                        // Types 14 and 15 reset buf first, so an item number
				                        // without a case, or a null cell, prints as blank rather
				                        // than repeating earlier text.
				                        buf = "";
				                        switch(j)
				                        {
				                            //背番号
				                            case 801:
				                                if (dataGrid[0, k].Value == null) break;
				                                buf = dataGrid[0, k].Value.ToString();
				                                break;
				                            //ﾀｲﾑ
				                            case 802:
				                                if (dataGrid[1, k].Value == null) break;
				                                // Column 1 holds two lines: item 802 prints the
				                                // first line and item 803 the second.
				                                buf = dataGrid[1, k].Value.ToString();
				                                mojiretsu = buf.Split('\n');
				                                buf = RemoveCR(mojiretsu[0]);
				                                break;
				                            //風速
				                            case 803:
				                                if (dataGrid[1, k].Value == null) break;
				                                buf = dataGrid[1, k].Value.ToString();
				                                mojiretsu = buf.Split('\n');
				                                buf = RemoveCR(mojiretsu[1]);
				                                break;
				                            //順位
				                            case 804:
				                                if (dataGrid[2, k].Value == null) break;
				                                buf = dataGrid[2, k].Value.ToString();
				                                break;
				                            //備考
				                            case 805:
				                                buf = "";
				                                break;
				                            //選手名
				                            case 806:
				                                if (dataGrid[3, k].Value == null) break;
				                                buf = dataGrid[3, k].Value.ToString();
				                                break;
				                            //種目毎カナ名称
				                            case 1110:
				                                // Item 1110 ignores the row and prints the kana name
				                                // of the selected round, so every record line shows
				                                // the same text.
				                                buf = GetRoundKanaName(SelectedRound.TAIKAINO, SelectedRound.KYOGINO, SelectedRound.SUBNO, SelectedRound.ROUNDNO);
				                                break;
				                            //所属名カナ
				                            case 807:
				                                try
				                                {
				                                    SQL_SEL1127 parm1127 = new SQL_SEL1127(new SQL_SEL1127Parameters());
				                                    parm1127.Parameters.TAIKAINO = CompetitionBundler.Current.Number;
				                                    // The name lookup runs only when column 6 is not
				                                    // int.MinValue, and it then uses column 5 as
				                                    // SYOZOKUNO. Otherwise buf stays blank.
				                                    if (Convert.ToInt32(dataGrid[6, k].Value) != int.MinValue)
				                                    {
				                                        parm1127.Parameters.SYOZOKUNO = Convert.ToInt32(dataGrid[5, k].Value);
				                                        DataAccessClient.Evaluate(parm1127);
				                                        buf = (parm1127.Items.Length > 0) ? parm1127[0].SYOZOKUKANA : string.Empty;
				                                    }
				                                    
				                                }
				                                catch (Exception ex)
				                                {
				                                    LogSender.SendTraceLog(TraceType.Error, "所属名カナ取得時にエラーが発生しました。" + "\r\n" + ex.Message);
				                                }
				                                break;
				                            //所属地名カナ
				                            case 808:
				                                try
				                                {
				                                    SQL_SEL1128 parm1128 = new SQL_SEL1128(new SQL_SEL1128Parameters());
				                                    int shozokuTino = Convert.ToInt32(dataGrid[6, k].Value);
				                                    // Item 808 uses column 6 as the location number
				                                    // unless that column is int.MinValue, in which case
				                                    // it falls back to column 5.
				                                    parm1128.Parameters.SYOZOKUTINO = (shozokuTino != int.MinValue) ? shozokuTino : Convert.ToInt32(dataGrid[5, k].Value);
				                                    DataAccessClient.Evaluate(parm1128);
				                                    buf = (parm1128.Items.Length > 0) ? parm1128[0].SYOZOKUTIKANA : string.Empty;
				                                }
				                                catch (Exception ex)
				                                {
				                                    LogSender.SendTraceLog(TraceType.Error, "所属地名カナ取得時にエラーが発生しました。" + "\r\n" + ex.Message);
				                                }
				                                break;
				                        }

				                    }
				                    else if(SYUBETUNO == 22)
				                    {
				                        // The three-element array set to blanks is replaced by
				                        // Split wherever it is used. buf is reset so that unmapped
				                        // items print blank.
				                        string[] mojiretsu = new String[3];
				                        for (int x = 0; x < mojiretsu.Length;  x++)
				                        {
				                            mojiretsu[x] = "";
				                        }
				                        buf = "";
				                        switch(j)
				                        {
				                            //備考
				                            case 302:
				                                // For type 22, items 302, 307-310 and 312-314 always
				                                // print blank, while the data-carrying numbers
				                                // appear further down.
				                                buf = "";
				                                break;
				                            //記録レーン
				                            case 307:
				                                buf = "";
				                                break;
				                            //選手番号
				                            case 308:
				                                buf = "";
				                                break;
				                            //番組番号
				                            case 309:
				                                buf = "";
				                                break;
				                            //第何組
				                            case 310:
				                                buf = "";
				                                break;
				                            //所属地名
				                            case 312:
				                                buf = "";
				                                break;
				                            //所属地名カナ
				                            case 313:
				                                buf = "";
				                                break;
				                            //所属名カナ
				                            case 314:
				                                buf = "";
				                                break;
				                            //氏名カナ
				                            case 301:
				                                // Type 22 takes name kana from column 8 and name
				                                // kanji from column 1.
				                                buf = dataGrid2[8, k].Value.ToString();
				                                break;
				                            //氏名漢字
				                            case 303:
				                                buf = dataGrid2[1, k].Value.ToString();
				                                break;
				                            //記録レーン
				                            case 304:
				                                buf = dataGrid2[2, k].Value.ToString();
				                                // Column 2 holds two lines: item 304 prints the
				                                // second line and item 315 the first.
				                                mojiretsu = buf.Split('\n');
				                                buf = RemoveCR(mojiretsu[1]);
				                                break;
				                            //得点1
				                            case 305:
				                                buf = dataGrid2[9, k].Value.ToString();
				                                break;
				                            //得点2
				                            case 306:
				                                buf = dataGrid2[10, k].Value.ToString();
				                                break;
				                            //所属名
				                            case 311:
				                                buf = dataGrid2[6, k].Value.ToString();
				                                break;
				                            //選手レーン
				                            case 315:
				                                buf = dataGrid2[2, k].Value.ToString();
				                                mojiretsu = buf.Split('\n');
				                                buf = RemoveCR(mojiretsu[0]);
				                                break;
				                            //所属名カナ
				                            case 316:
				                                try
				                                {
				                                    SQL_SEL1125 parm1125 = new SQL_SEL1125(new SQL_SEL1125Parameters());
				                                    // The kana lookups for 316 and 317 use the selected
				                                    // round's competition number and column 0 as the
				                                    // competitor number. A failure is logged and leaves
				                                    // buf blank.
				                                    parm1125.Parameters.TAIKAINO = SelectedRound.TAIKAINO;
				                                    parm1125.Parameters.KYOGISYANO = Convert.ToInt32(dataGrid2[0, k].Value);
				                                    DataAccessClient.Evaluate(parm1125);
				                                    buf = (parm1125.Items.Length > 0) ? parm1125[0].SYOZOKUKANA : string.Empty;
				                                }
				                                catch (Exception ex)
				                                {
				                                    LogSender.SendTraceLog(TraceType.Error, "所属名カナ取得時にエラーが発生しました。" + "\r\n" + ex.Message);
				                                }
				                                break;
				                            //所属地名カナ
				                            case 317:
				                                try
				                                {
				                                    SQL_SEL1126 parm1126 = new SQL_SEL1126(new SQL_SEL1126Parameters());
				                                    parm1126.Parameters.TAIKAINO = SelectedRound.TAIKAINO;
				                                    parm1126.Parameters.KYOGISYANO = Convert.ToInt32(dataGrid2[0, k].Value);
				                                    DataAccessClient.Evaluate(parm1126);
				                                    buf = (parm1126.Items.Length > 0) ? parm1126[0].SYOZOKUTIKANA : string.Empty;
				                                }
				                                catch (Exception ex)
				                                {
				                                    LogSender.SendTraceLog(TraceType.Error, "所属地名取得時にエラーが発生しました。" + "\r\n" + ex.Message);
				                                }
				                                break;
				                            //選手番号
				                            case 322:
				                                // Items 322, 323 and 324 print columns 4, 3 and 5
				                                // respectively.
				                                buf = dataGrid2[4, k].Value.ToString();
				                                break;
				                            //番組番号
				                            case 323:
				                                buf = dataGrid2[3, k].Value.ToString();
				                                break;
				                            //第何組
				                            case 324:
				                                buf = dataGrid2[5, k].Value.ToString();
				                                break;
				                        }
				                    }
				                    else if(SYUBETUNO == 25)
				                    {
				                        // Type 25 uses a different column map: name kana from
				                        // column 11, name kanji from column 0, two-line columns 1
				                        // and 2 split into items 325/326 and 304/315, scores from
				                        // columns 12 and 13, and columns 3-7 for items 328, 327,
				                        // 323, 322 and 329.
				                        string[] mojiretsu = new String[3];
				                        for (int x = 0; x < mojiretsu.Length;  x++)
				                        {
				                            mojiretsu[x] = "";
				                        }
				                        buf = "";
				                        switch(j)
				                        {
				                            //氏名カナ
				                            case 301:
				                                buf = dataGrid2[11, k].Value.ToString();
				                                break;
				                            //氏名漢字
				                            case 303:
				                                buf = dataGrid2[0, k].Value.ToString();
				                                break;
				                            //所属名ﾉｰﾏﾙ
				                            case 325:
				                                buf = dataGrid2[1, k].Value.ToString();
				                                mojiretsu = buf.Split('\n');
				                                buf = RemoveCR(mojiretsu[1]);
				                                break;
				                            //所属地名ﾉｰﾏﾙ
				                            case 304:
				                                buf = dataGrid2[2, k].Value.ToString();
				                                mojiretsu = buf.Split('\n');
				                                buf = RemoveCR(mojiretsu[1]);
				                                break;
				                            //得点1
				                            case 305:
				                                buf = dataGrid2[12, k].Value.ToString();
				                                break;
				                            //得点2
				                            case 306:
				                                buf = dataGrid2[13, k].Value.ToString();
				                                break;
				                            //所属名
				                            case 311:
				                                buf = dataGrid2[9, k].Value.ToString();
				                                break;
				                            //所属名ﾚﾂﾞｨｯｼｭ
				                            case 326:
				                                buf = dataGrid2[1, k].Value.ToString();
				                                mojiretsu = buf.Split('\n');
				                                buf = RemoveCR(mojiretsu[0]);
				                                break;
				                            //所属地名ﾚﾂﾞｨｯｼｭ
				                            case 315:
				                                buf = dataGrid2[2, k].Value.ToString();
				                                mojiretsu = buf.Split('\n');
				                                buf = RemoveCR(mojiretsu[0]);
				                                break;
				                            //所属名カナ
				                            case 316:
				                                try
				                                {
				                                    SQL_SEL1125 parm1125 = new SQL_SEL1125(new SQL_SEL1125Parameters());
				                                    parm1125.Parameters.TAIKAINO = SelectedRound.TAIKAINO;
				                                    parm1125.Parameters.KYOGISYANO = Convert.ToInt32(dataGrid2[0, k].Value);
				                                    DataAccessClient.Evaluate(parm1125);
				                                    buf = (parm1125.Items.Length > 0) ? parm1125[0].SYOZOKUKANA : string.Empty;
				                                }
				                                catch (Exception ex)
				                                {
				                                    LogSender.SendTraceLog(TraceType.Error, "所属名カナ取得時にエラーが発生しました。" + "\r\n" + ex.Message);
				                                }
				                                break;
				                            //所属地名カナ
				                            case 317:
				                                try
				                                {
				                                    SQL_SEL1126 parm1126 = new SQL_SEL1126(new SQL_SEL1126Parameters());
				                                    parm1126.Parameters.TAIKAINO = SelectedRound.TAIKAINO;
				                                    parm1126.Parameters.KYOGISYANO = Convert.ToInt32(dataGrid2[0, k].Value);
				                                    DataAccessClient.Evaluate(parm1126);
				                                    buf = (parm1126.Items.Length > 0) ? parm1126[0].SYOZOKUTIKANA : string.Empty;
				                                }
				                                catch (Exception ex)
				                                {
				                                    LogSender.SendTraceLog(TraceType.Error, "所属地名取得時にエラーが発生しました。" + "\r\n" + ex.Message);
				                                }
				                                break;
				                            //選手番号
				                            case 322:
				                                buf = dataGrid2[6, k].Value.ToString();
				                                break;
				                            //番組番号
				                            case 323:
				                                buf = dataGrid2[5, k].Value.ToString();
				                                break;
				                            //レースレーン
				                            case 327:
				                                buf = dataGrid2[4, k].Value.ToString();
				                                break;
				                            //第何組
				                            case 328:
				                                buf = dataGrid2[3, k].Value.ToString();
				                                break;
				                            //備考
				                            case 329:
				                                buf = dataGrid2[7, k].Value.ToString();
				                                break;
				                        }
				                    }
				                    else if(SYUBETUNO == 20)
				                    {
				                    	// With IsSelectedLocale set, type 20 uses the same map as
				                    	// type 22. Otherwise it uses the two-line map shared with
				                    	// the general individual types, where the lookups take the
				                    	// competitor number from column 10.
				                    	if(SelectedRound.IsSelectedLocale)
				                    	{
					                        string[] mojiretsu = new String[3];
					                        for (int x = 0; x < mojiretsu.Length;  x++)
					                        {
					                            mojiretsu[x] = "";
					                        }
					                        buf = "";
					                        switch(j)
					                        {
					                            //備考
					                            case 302:
					                                buf = "";
					                                break;
					                            //記録レーン
					                            case 307:
					                                buf = "";
					                                break;
					                            //選手番号
					                            case 308:
					                                buf = "";
					                                break;
					                            //番組番号
					                            case 309:
					                                buf = "";
					                                break;
					                            //第何組
					                            case 310:
					                                buf = "";
					                                break;
					                            //所属地名
					                            case 312:
					                                buf = "";
					                                break;
					                            //所属地名カナ
					                            case 313:
					                                buf = "";
					                                break;
					                            //所属名カナ
					                            case 314:
					                                buf = "";
					                                break;
					                            //氏名カナ
					                            case 301:
					                                buf = dataGrid2[8, k].Value.ToString();
					                                break;
					                            //氏名漢字
					                            case 303:
					                                buf = dataGrid2[1, k].Value.ToString();
					                                break;
					                            //記録レーン
					                            case 304:
					                                buf = dataGrid2[2, k].Value.ToString();
					                                mojiretsu = buf.Split('\n');
					                                buf = RemoveCR(mojiretsu[1]);
					                                break;
					                            //得点1
					                            case 305:
					                                buf = dataGrid2[9, k].Value.ToString();
					                                break;
					                            //得点2
					                            case 306:
					                                buf = dataGrid2[10, k].Value.ToString();
					                                break;
					                            //所属名
					                            case 311:
					                                buf = dataGrid2[6, k].Value.ToString();
					                                break;
					                            //選手レーン
					                            case 315:
					                                buf = dataGrid2[2, k].Value.ToString();
					                                mojiretsu = buf.Split('\n');
					                                buf = RemoveCR(mojiretsu[0]);
					                                break;
					                            //所属名カナ
					                            case 316:
					                                try
					                                {
					                                    SQL_SEL1125 parm1125 = new SQL_SEL1125(new SQL_SEL1125Parameters());
					                                    parm1125.Parameters.TAIKAINO = SelectedRound.TAIKAINO;
					                                    parm1125.Parameters.KYOGISYANO = Convert.ToInt32(dataGrid2[0, k].Value);
					                                    DataAccessClient.Evaluate(parm1125);
					                                    buf = (parm1125.Items.Length > 0) ? parm1125[0].SYOZOKUKANA : string.Empty;
					                                }
					                                catch (Exception ex)
					                                {
					                                    LogSender.SendTraceLog(TraceType.Error, "所属名カナ取得時にエラーが発生しました。" + "\r\n" + ex.Message);
					                                }
					                                break;
					                            //所属地名カナ
					                            case 317:
					                                try
					                                {
					                                    SQL_SEL1126 parm1126 = new SQL_SEL1126(new SQL_SEL1126Parameters());
					                                    parm1126.Parameters.TAIKAINO = SelectedRound.TAIKAINO;
					                                    parm1126.Parameters.KYOGISYANO = Convert.ToInt32(dataGrid2[0, k].Value);
					                                    DataAccessClient.Evaluate(parm1126);
					                                    buf = (parm1126.Items.Length > 0) ? parm1126[0].SYOZOKUTIKANA : string.Empty;
					                                }
					                                catch (Exception ex)
					                                {
					                                    LogSender.SendTraceLog(TraceType.Error, "所属地名取得時にエラーが発生しました。" + "\r\n" + ex.Message);
					                                }
					                                break;
					                            //選手番号
					                            case 322:
					                                buf = dataGrid2[4, k].Value.ToString();
					                                break;
					                            //番組番号
					                            case 323:
					                                buf = dataGrid2[3, k].Value.ToString();
					                                break;
					                            //第何組
					                            case 324:
					                                buf = dataGrid2[5, k].Value.ToString();
					                                break;
					                        }
				                        }
				                        else
				                        {
					                        string[] mojiretsu = new String[3];
					                        for (int x = 0; x < mojiretsu.Length;  x++)
					                        {
					                            mojiretsu[x] = "";
					                        }
					                        buf = "";
					                        switch(j)
					                        {
					                            //氏名カナ
					                            case 301:
					                                buf = dataGrid2[1, k].Value.ToString();
					                                mojiretsu = buf.Split('\n');
					                                buf = RemoveCR(mojiretsu[0]);
					                                break;
					                            //氏名漢字
					                            case 302:
					                                buf = dataGrid2[1, k].Value.ToString();
					                                mojiretsu = buf.Split('\n');
					                                // Item 302 prints the second line when the cell has
					                                // one and otherwise the first, so "A\nB" gives "B"
					                                // and "A" gives "A".
					                                buf = (mojiretsu.Length > 1) ? RemoveCR(mojiretsu[1]) : RemoveCR(mojiretsu[0]);
					                                break;
					                            //備考
					                            case 303:
					                                buf = dataGrid2[2, k].Value.ToString();
					                                break;
				                                //予備枠
					                            case 304:
					                                buf = dataGrid2[3, k].Value.ToString();
					                                mojiretsu = buf.Split('\n');
					                                buf = RemoveCR(mojiretsu[1]);
					                                break;
					                            case 305:
					                                buf = dataGrid2[4, k].Value.ToString();
					                                mojiretsu = buf.Split('\n');
					                                buf = RemoveCR(mojiretsu[0]);
					                                break;
					                            case 306:
					                                buf = dataGrid2[4, k].Value.ToString();
					                                mojiretsu = buf.Split('\n');
					                                buf = RemoveCR(mojiretsu[1]);
					                                break;
					                            //所属名
					                            case 307:
					                                buf = dataGrid2[5, k].Value.ToString();
					                                mojiretsu = buf.Split('\n');
					                                buf = RemoveCR(mojiretsu[0]);
					                                break;
					                            //風速
					                            case 309:
					                                buf = (SYUBETUNO == 3) ? dataGrid2[7, k].Value.ToString() : dataGrid2[6, k].Value.ToString();
					                                break;
					                            //レーン
					                            case 310:
					                                buf = dataGrid2[7, k].Value.ToString();
					                                break;
					                            //種目
					                            case 311:
					                                buf = dataGrid2[8, k].Value.ToString();
					                                break;
					                            //レース
					                            case 312:
					                                buf = dataGrid2[9, k].Value.ToString();
					                                break;
					                            //所属名
					                            case 313:
					                                buf = (SYUBETUNO == 3) ? dataGrid2[6, k].Value.ToString() : string.Empty;
					                                break;
					                            //氏名漢字
					                            case 314:
					                                buf = dataGrid2[3, k].Value.ToString();
					                                mojiretsu = buf.Split('\n');
					                                buf = RemoveCR(mojiretsu[1]);
					                                break;
					                            //氏名カナ
					                            case 315:
					                                buf = dataGrid2[3, k].Value.ToString();
					                                mojiretsu = buf.Split('\n');
					                                buf = RemoveCR(mojiretsu[0]);
					                                break;
					                            //所属名カナ
					                            case 316:
					                                try
					                                {
					                                    SQL_SEL1125 parm1125 = new SQL_SEL1125(new SQL_SEL1125Parameters());
					                                    parm1125.Parameters.TAIKAINO = SelectedRound.TAIKAINO;
					                                    // In this map the competitor number for the kana
					                                    // lookups comes from column 10, not column 0.
					                                    parm1125.Parameters.KYOGISYANO = Convert.ToInt32(dataGrid2[10, k].Value);
					                                    DataAccessClient.Evaluate(parm1125);
					                                    buf = (parm1125.Items.Length > 0) ? parm1125[0].SYOZOKUKANA : string.Empty;
					                                }
					                                catch (Exception ex)
					                                {
					                                    LogSender.SendTraceLog(TraceType.Error, "所属名カナ取得時にエラーが発生しました。" + "\r\n" + ex.Message);
					                                }
					                                break;
					                            //所属地名カナ
					                            case 317:
					                                try
					                                {
					                                    SQL_SEL1126 parm1126 = new SQL_SEL1126(new SQL_SEL1126Parameters());
					                                    parm1126.Parameters.TAIKAINO = SelectedRound.TAIKAINO;
					                                    parm1126.Parameters.KYOGISYANO = Convert.ToInt32(dataGrid2[10, k].Value);
					                                    DataAccessClient.Evaluate(parm1126);
					                                    buf = (parm1126.Items.Length > 0) ? parm1126[0].SYOZOKUTIKANA : string.Empty;
					                                }
					                                catch (Exception ex)
					                                {
					                                    LogSender.SendTraceLog(TraceType.Error, "所属地名取得時にエラーが発生しました。" + "\r\n" + ex.Message);
					                                }
					                                break;                                                     
					                        }
				                        }
				                    }
				                    else if(SYUBETUNO == 23)
				                    {
				                    	// Type 23 mirrors type 20: the locale map here is the same
				                    	// as type 25's, and the other branch matches the general
				                    	// individual map.
				                    	if(SelectedRound.IsSelectedLocale)
				                    	{
					                        string[] mojiretsu = new String[3];
					                        for (int x = 0; x < mojiretsu.Length;  x++)
					                        {
					                            mojiretsu[x] = "";
					                        }
					                        buf = "";
					                        switch(j)
					                        {
					                            //氏名カナ
					                            case 301:
					                                buf = dataGrid2[11, k].Value.ToString();
					                                break;
					                            //氏名漢字
					                            case 303:
					                                buf = dataGrid2[0, k].Value.ToString();
					                                break;
					                            //所属名ﾉｰﾏﾙ
					                            case 325:
					                                buf = dataGrid2[1, k].Value.ToString();
					                                mojiretsu = buf.Split('\n');
					                                buf = RemoveCR(mojiretsu[1]);
					                                break;
					                            //所属地名ﾉｰﾏﾙ
					                            case 304:
					                                buf = dataGrid2[2, k].Value.ToString();
					                                mojiretsu = buf.Split('\n');
					                                buf = RemoveCR(mojiretsu[1]);
					                                break;
					                            //得点1
					                            case 305:
					                                buf = dataGrid2[12, k].Value.ToString();
					                                break;
					                            //得点2
					                            case 306:
					                                buf = dataGrid2[13, k].Value.ToString();
					                                break;
					                            //所属名
					                            case 311:
					                                buf = dataGrid2[9, k].Value.ToString();
					                                break;
					                            //所属名ﾚﾂﾞｨｯｼｭ
					                            case 326:
					                                buf = dataGrid2[1, k].Value.ToString();
					                                mojiretsu = buf.Split('\n');
					                                buf = RemoveCR(mojiretsu[0]);
					                                break;
					                            //所属地名ﾚﾂﾞｨｯｼｭ
					                            case 315:
					                                buf = dataGrid2[2, k].Value.ToString();
					                                mojiretsu = buf.Split('\n');
					                                buf = RemoveCR(mojiretsu[0]);
					                                break;
					                            //所属名カナ
					                            case 316:
					                                try
					                                {
					                                    SQL_SEL1125 parm1125 = new SQL_SEL1125(new SQL_SEL1125Parameters());
					                                    parm1125.Parameters.TAIKAINO = SelectedRound.TAIKAINO;
					                                    parm1125.Parameters.KYOGISYANO = Convert.ToInt32(dataGrid2[0, k].Value);
					                                    DataAccessClient.Evaluate(parm1125);
					                                    buf = (parm1125.Items.Length > 0) ? parm1125[0].SYOZOKUKANA : string.Empty;
					                                }
					                                catch (Exception ex)
					                                {
					                                    LogSender.SendTraceLog(TraceType.Error, "所属名カナ取得時にエラーが発生しました。" + "\r\n" + ex.Message);
					                                }
					                                break;
					                            //所属地名カナ
					                            case 317:
					                                try
					                                {
					                                    SQL_SEL1126 parm1126 = new SQL_SEL1126(new SQL_SEL1126Parameters());
					                                    parm1126.Parameters.TAIKAINO = SelectedRound.TAIKAINO;
					                                    parm1126.Parameters.KYOGISYANO = Convert.ToInt32(dataGrid2[0, k].Value);
					                                    DataAccessClient.Evaluate(parm1126);
					                                    buf = (parm1126.Items.Length > 0) ? parm1126[0].SYOZOKUTIKANA : string.Empty;
					                                }
					                                catch (Exception ex)
					                                {
					                                    LogSender.SendTraceLog(TraceType.Error, "所属地名取得時にエラーが発生しました。" + "\r\n" + ex.Message);
					                                }
					                                break;
					                            //選手番号
					                            case 322:
					                                buf = dataGrid2[6, k].Value.ToString();
					                                break;
					                            //番組番号
					                            case 323:
					                                buf = dataGrid2[5, k].Value.ToString();
					                                break;
					                            //レースレーン
					                            case 327:
					                                buf = dataGrid2[4, k].Value.ToString();
					                                break;
					                            //第何組
					                            case 328:
					                                buf = dataGrid2[3, k].Value.ToString();
					                                break;
					                            //備考
					                            case 329:
					                                buf = dataGrid2[7, k].Value.ToString();
					                                break;
					                        }
				                        }
				                        else
				                        {
					                        string[] mojiretsu = new String[3];
					                        for (int x = 0; x < mojiretsu.Length;  x++)
					                        {
					                            mojiretsu[x] = "";
					                        }
					                        buf = "";
					                        switch(j)
					                        {
					                            //氏名カナ
					                            case 301:
					                                buf = dataGrid2[1, k].Value.ToString();
					                                mojiretsu = buf.Split('\n');
					                                buf = RemoveCR(mojiretsu[0]);
					                                break;
					                            //氏名漢字
					                            case 302:
					                                buf = dataGrid2[1, k].Value.ToString();
					                                mojiretsu = buf.Split('\n');
					                                buf = (mojiretsu.Length > 1) ? RemoveCR(mojiretsu[1]) : RemoveCR(mojiretsu[0]);
					                                break;
					                            //備考
					                            case 303:
					                                buf = dataGrid2[2, k].Value.ToString();
					                                break;
				                                //予備枠
					                            case 304:
					                                buf = dataGrid2[3, k].Value.ToString();
					                                mojiretsu = buf.Split('\n');
					                                buf = RemoveCR(mojiretsu[1]);
					                                break;
					                            case 305:
					                                buf = dataGrid2[4, k].Value.ToString();
					                                mojiretsu = buf.Split('\n');
					                                buf = RemoveCR(mojiretsu[0]);
					                                break;
					                            case 306:
					                                buf = dataGrid2[4, k].Value.ToString();
					                                mojiretsu = buf.Split('\n');
					                                buf = RemoveCR(mojiretsu[1]);
					                                break;
					                            //所属名
					                            case 307:
					                                buf = dataGrid2[5, k].Value.ToString();
					                                mojiretsu = buf.Split('\n');
					                                buf = RemoveCR(mojiretsu[0]);
					                                break;
					                            //風速
					                            case 309:
					                                buf = (SYUBETUNO == 3) ? dataGrid2[7, k].Value.ToString() : dataGrid2[6, k].Value.ToString();
					                                break;
					                            //レーン
					                            case 310:
					                                buf = dataGrid2[7, k].Value.ToString();
					                                break;
					                            //種目
					                            case 311:
					                                buf = dataGrid2[8, k].Value.ToString();
					                                break;
					                            //レース
					                            case 312:
					                                buf = dataGrid2[9, k].Value.ToString();
					                                break;
					                            //所属名
					                            case 313:
					                                buf = (SYUBETUNO == 3) ? dataGrid2[6, k].Value.ToString() : string.Empty;
					                                break;
					                            //氏名漢字
					                            case 314:
					                                buf = dataGrid2[3, k].Value.ToString();
					                                mojiretsu = buf.Split('\n');
					                                buf = RemoveCR(mojiretsu[1]);
					                                break;
					                            //氏名カナ
					                            case 315:
					                                buf = dataGrid2[3, k].Value.ToString();
					                                mojiretsu = buf.Split('\n');
					                                buf = RemoveCR(mojiretsu[0]);
					                                break;
					                            //所属名カナ
					                            case 316:
					                                try
					                                {
					                                    SQL_SEL1125 parm1125 = new SQL_SEL1125(new SQL_SEL1125Parameters());
					                                    parm1125.Parameters.TAIKAINO = SelectedRound.TAIKAINO;
					                                    parm1125.Parameters.KYOGISYANO = Convert.ToInt32(dataGrid2[10, k].Value);
					                                    DataAccessClient.Evaluate(parm1125);
					                                    buf = (parm1125.Items.Length > 0) ? parm1125[0].SYOZOKUKANA : string.Empty;
					                                }
					                                catch (Exception ex)
					                                {
					                                    LogSender.SendTraceLog(TraceType.Error, "所属名カナ取得時にエラーが発生しました。" + "\r\n" + ex.Message);
					                                }
					                                break;
					                            //所属地名カナ
					                            case 317:
					                                try
					                                {
					                                    SQL_SEL1126 parm1126 = new SQL_SEL1126(new SQL_SEL1126Parameters());
					                                    parm1126.Parameters.TAIKAINO = SelectedRound.TAIKAINO;
					                                    parm1126.Parameters.KYOGISYANO = Convert.ToInt32(dataGrid2[10, k].Value);
					                                    DataAccessClient.Evaluate(parm1126);
					                                    buf = (parm1126.Items.Length > 0) ? parm1126[0].SYOZOKUTIKANA : string.Empty;
					                                }
					                                catch (Exception ex)
					                                {
					                                    LogSender.SendTraceLog(TraceType.Error, "所属地名取得時にエラーが発生しました。" + "\r\n" + ex.Message);
					                                }
					                                break;                                                     
					                        }
				                        }
				                    }
				                    else if(SYUBETUNO == 1 || SYUBETUNO == 2 || SYUBETUNO == 3 ||
				                        SYUBETUNO == 19 || SYUBETUNO == 5 || SYUBETUNO == 6 ||
				                        SYUBETUNO == 7 || SYUBETUNO == 8 || SYUBETUNO == 9 ||
				                        SYUBETUNO == 10 || SYUBETUNO == 11 || SYUBETUNO == 12 ||
                                        SYUBETUNO == 31 || SYUBETUNO == 32 || SYUBETUNO == 33 ||
                                        SYUBETUNO == 35 || SYUBETUNO == 36 ||
				                        SYUBETUNO == 21 || SYUBETUNO == 24 || SYUBETUNO == 27 ||
				                        SYUBETUNO == 28 || SYUBETUNO == 29)
				                    {
				                        // This is the general individual map, and it also serves
				                        // type 19, whose lap items 318-321 read tblKyougiLap.
				                        // Column 1 holds the name lines, column 3 a second pair of
				                        // name lines, column 4 two values and column 5 the
				                        // affiliation lines.
				                        string[] mojiretsu = new String[3];
				                        for (int x = 0; x < mojiretsu.Length;  x++)
				                        {
				                            mojiretsu[x] = "";
				                        }
				                        buf = "";
				                        switch(j)
				                        {
				                            //氏名カナ
				                            case 301:
				                                buf = dataGrid2[1, k].Value.ToString();
				                                mojiretsu = buf.Split('\n');
				                                buf = RemoveCR(mojiretsu[0]);
				                                break;
				                            //氏名漢字
				                            case 302:
				                                buf = dataGrid2[1, k].Value.ToString();
				                                mojiretsu = buf.Split('\n');
				                                buf = (mojiretsu.Length > 1) ? RemoveCR(mojiretsu[1]) : RemoveCR(mojiretsu[0]);
				                                break;
				                            //備考
				                            case 303:
				                                buf = dataGrid2[2, k].Value.ToString();
				                                break;
			                                //予備枠
				                            case 304:
				                                buf = dataGrid2[3, k].Value.ToString();
				                                mojiretsu = buf.Split('\n');
				                                buf = RemoveCR(mojiretsu[1]);
				                                break;
				                            case 305:
				                                buf = dataGrid2[4, k].Value.ToString();
				                                mojiretsu = buf.Split('\n');
				                                buf = RemoveCR(mojiretsu[0]);
				                                break;
				                            case 306:
				                                buf = dataGrid2[4, k].Value.ToString();
				                                mojiretsu = buf.Split('\n');
				                                buf = RemoveCR(mojiretsu[1]);
				                                break;
				                            //所属名
				                            case 307:
				                                buf = dataGrid2[5, k].Value.ToString();
				                                mojiretsu = buf.Split('\n');
				                                buf = RemoveCR(mojiretsu[0]);
			                                    break;
			                                //同点選択フラグ
				                            case 308:
				                                // Item 308 prints blank unless the selected round is
				                                // a wind event. In that case it prints the second
				                                // line of column 5 as is, without RemoveCR.
				                                buf = string.Empty;
				                                //同時選択種目でない場合空白とする
				                                if (!SelectedRound.IsWindHavingEvent)
				                                     break;
				                                buf = dataGrid2[5, k].Value.ToString();
				                                mojiretsu = buf.Split('\n');
				                                buf = (mojiretsu.Length > 1) ? mojiretsu[1] : string.Empty;
				                                if (buf != string.Empty)
				                                     break;
				                                // When there is no second line or it is empty, the
				                                // format is cleared so the item prints blank.
				                                refRowData.KOMOKU_FMT = string.Empty;
				                                break;
				                            //風速
				                            case 309:
				                                // Item 309 reads column 7 for types 3 and 29, and
				                                // column 6 otherwise.
				                                buf = (SYUBETUNO == 3 || SYUBETUNO == 29) ? dataGrid2[7, k].Value.ToString() : dataGrid2[6, k].Value.ToString();
				                                break;
				                            //レーン
				                            case 310:
				                                buf = dataGrid2[7, k].Value.ToString();
				                                break;
				                            //種目
				                            case 311:
				                                // For types 1, 5, 7, 11 and 27, item 311 prints
				                                // column 8. If that text does not contain "DNS" and
				                                // column 6 reads "OP", "OP" is printed instead. For
				                                // example, "12" with "OP" prints "OP", while "DNS"
				                                // is kept.
				                                if (SYUBETUNO == 1 || SYUBETUNO == 5 || SYUBETUNO == 7
				                                    || SYUBETUNO == 11 || SYUBETUNO == 27)
				                                {
				                                    buf = dataGrid2[8, k].Value.ToString();
				                                    if (buf.Contains("DNS")) break;
				                                    string Shurindo = dataGrid2[6, k].Value.ToString();
				                                    if (Shurindo.CompareTo("OP") == 0)
				                                    {
				                                        buf = Shurindo;
				                                    }
				                                    break;
				                                }
				                                buf = dataGrid2[8, k].Value.ToString();
				                                break;
				                            //レース
				                            case 312:
				                                buf = dataGrid2[9, k].Value.ToString();
				                                break;
				                            //所属名
				                            case 313:
				                                // Item 313 prints column 6 only for types 3 and 29,
				                                // and blank for the others.
				                                buf = (SYUBETUNO == 3 || SYUBETUNO == 29) ? dataGrid2[6, k].Value.ToString() : string.Empty;
				                                break;
				                            //氏名漢字
				                            case 314:
				                                buf = dataGrid2[3, k].Value.ToString();
				                                mojiretsu = buf.Split('\n');
				                                buf = RemoveCR(mojiretsu[1]);
				                                break;
				                            //氏名カナ
				                            case 315:
				                                buf = dataGrid2[3, k].Value.ToString();
				                                mojiretsu = buf.Split('\n');
				                                buf = RemoveCR(mojiretsu[0]);
				                                break;
				                            //所属名カナ
				                            case 316:
				                                try
				                                {
				                                    SQL_SEL1125 parm1125 = new SQL_SEL1125(new SQL_SEL1125Parameters());
				                                    parm1125.Parameters.TAIKAINO = SelectedRound.TAIKAINO;
				                                    parm1125.Parameters.KYOGISYANO = Convert.ToInt32(dataGrid2[10, k].Value);
				                                    DataAccessClient.Evaluate(parm1125);
				                                    buf = (parm1125.Items.Length > 0) ? parm1125[0].SYOZOKUKANA : string.Empty;
				                                }
				                                catch (Exception ex)
				                                {
				                                    LogSender.SendTraceLog(TraceType.Error, "所属名カナ取得時にエラーが発生しました。" + "\r\n" + ex.Message);
				                                }
				                                break;
				                            //所属地名カナ
				                            case 317:
				                                try
				                                {
				                                    SQL_SEL1126 parm1126 = new SQL_SEL1126(new SQL_SEL1126Parameters());
				                                    parm1126.Parameters.TAIKAINO = SelectedRound.TAIKAINO;
				                                    parm1126.Parameters.KYOGISYANO = Convert.ToInt32(dataGrid2[10, k].Value);
				                                    DataAccessClient.Evaluate(parm1126);
				                                    buf = (parm1126.Items.Length > 0) ? parm1126[0].SYOZOKUTIKANA : string.Empty;
				                                }
				                                catch (Exception ex)
				                                {
				                                    LogSender.SendTraceLog(TraceType.Error, "所属地名取得時にエラーが発生しました。" + "\r\n" + ex.Message);
				                                }
				                                break;
				                            case 318:
				                                // Lap items read row k of the lap table by column
				                                // name. k starts at 0 and is bounded by the lap row
				                                // count set above.
				                                buf = tblKyougiLap.Tables[0].Rows[k]["LapName"].ToString();
				                                break;
				                            case 319:
				                                // Item 319 looks up the lap kana by the row's LapNo.
				                                // Unlike items 316 and 317, this lookup has no try
				                                // block here.
				                                SQL_SEL112a parm112a = new SQL_SEL112a(new SQL_SEL112aParameters());
				                                parm112a.Parameters.LAPNO = Convert.ToInt32(tblKyougiLap.Tables[0].Rows[k]["LapNo"]);
				                                DataAccessClient.Evaluate(parm112a);
				                                buf = (parm112a.Items.Length > 0) ? parm112a[0].LAPKANA : string.Empty;
				                                break;
				                            case 320:
				                                buf = tblKyougiLap.Tables[0].Rows[k]["Number"].ToString();
				                                break;
				                            case 321:
				                                buf = tblKyougiLap.Tables[0].Rows[k]["Record"].ToString();
				                                break;

				                        }
				                    }
				                    else if(SYUBETUNO == 4 || SYUBETUNO == 26 || SYUBETUNO == 30)
				                    {
				                        string[] mojiretsu = new String[3];
				                        for (int x = 0; x < mojiretsu.Length;  x++)
				                        {
				                            mojiretsu[x] = "";
				                        }
				                        buf = "";
				                        switch(j)
				                        {
				                            //備考
				                            case 303:
				                                // The types that read tblKyougiOrder use four items:
				                                // column 1, the second line of column 2 (304),
				                                // column 0 (314) and the first line of column 2
				                                // (315).
				                                buf = tblKyougiOrder[1, k].Value.ToString();
				                                break;
				                            case 304:
				                                buf = tblKyougiOrder[2, k].Value.ToString();
				                                mojiretsu = buf.Split('\n');
				                                buf = RemoveCR(mojiretsu[1]);
				                                break;
				                            //リレー名カナ
				                            case 314:
				                                buf = tblKyougiOrder[0, k].Value.ToString();
				                                break;
				                            //学校名
				                            case 315:
				                                buf = tblKyougiOrder[2, k].Value.ToString();
				                                mojiretsu = buf.Split('\n');
				                                buf = RemoveCR(mojiretsu[0]);
				                                break;
				                        }
				                    }
									else if(SYUBETUNO == 13)
									{
				                        // Type 13 maps 601-608 onto dataGrid2 columns 1-6, some
				                        // split into lines. Items 609 and 610 run the same SEL112c
				                        // lookup with column 0 as the competitor number and print
				                        // its SYOZOKUKANA or SYOZOKUTIKANA.
				                        string[] mojiretsu = new String[3];
				                        for (int x = 0; x < mojiretsu.Length;  x++)
				                        {
				                            mojiretsu[x] = "";
				                        }
				                        buf = "";
				                        switch(j)
				                        {
				                            //氏名カナ
				                            case 601:
				                                buf = dataGrid2[1, k].Value.ToString();
				                                mojiretsu = buf.Split('\n');
				                                buf = RemoveCR(mojiretsu[0]);
				                                break;
				                            //氏名漢字
				                            case 602:
				                                buf = dataGrid2[2, k].Value.ToString();
				                                mojiretsu = buf.Split('\n');
				                                buf = RemoveCR(mojiretsu[0]);
				                                break;
				                            //所属名
				                            case 603:
				                                buf = dataGrid2[3, k].Value.ToString();
				                                mojiretsu = buf.Split('\n');
				                                buf = RemoveCR(mojiretsu[1]);
				                                break;
				                            //総合結果出力フラグ
				                            case 604:
				                                buf = dataGrid2[4, k].Value.ToString();
				                                mojiretsu = buf.Split('\n');
				                                buf = RemoveCR(mojiretsu[0]);
				                                break;
				                            //標準記録出力フラグ
				                            case 605:
				                                buf = dataGrid2[4, k].Value.ToString();
				                                mojiretsu = buf.Split('\n');
				                                buf = RemoveCR(mojiretsu[1]);
				                                break;
				                            //標準記録
				                            case 606:
				                                buf = dataGrid2[5, k].Value.ToString();
				                                break;
				                            case 607:
				                                buf = dataGrid2[6, k].Value.ToString();
				                                break;
				                            //所属名
				                            case 608:
				                                buf = dataGrid2[3, k].Value.ToString();
				                                mojiretsu = buf.Split('\n');
				                                buf = RemoveCR(mojiretsu[0]);
				                                break;
				                            //所属名カナ
				                            case 609:
				                                SQL_SEL112c parm112c = new SQL_SEL112c(new SQL_SEL112cParameters());
				                                parm112c.Parameters.TAIKAINO = CompetitionBundler.Current.Number;
				                                parm112c.Parameters.KYOGISYANO = Convert.ToInt32(dataGrid2[0, k].Value);
				                                DataAccessClient.Evaluate(parm112c);
				                                buf = (parm112c.Items.Length > 0) ? parm112c[0].SYOZOKUKANA : string.Empty;
				                                break;
				                            //所属地名カナ
				                            case 610:
				                                SQL_SEL112c parm112cTi = new SQL_SEL112c(new SQL_SEL112cParameters());
				                                parm112cTi.Parameters.TAIKAINO = CompetitionBundler.Current.Number;
				                                parm112cTi.Parameters.KYOGISYANO = Convert.ToInt32(dataGrid2[0, k].Value);
				                                DataAccessClient.Evaluate(parm112cTi);
				                                buf = (parm112cTi.Items.Length > 0) ? parm112cTi[0].SYOZOKUTIKANA : string.Empty;
				                                break;
				                        }
									}

									//レイアウトに記載したフォーマットを反映する。
									buf = FormatStr(refRowData.KOMOKU_FMT, buf);
									
									//レイアウトに記載されている文字で埋め尽くす。(Ex.数値を右揃えにしたなど)
									if(refRowData.KOMOKU_ALIGN ==0)
									{
										// This uses the same alignment rule as the header-repeat
										// path, so every record value is exactly KOMOKU_WIDTH
										// characters before the comma check.
										buf = buf.PadRight(refRowData.KOMOKU_WIDTH, pad_space);
										buf = StrLeft(buf, refRowData.KOMOKU_WIDTH);
									}else{
										buf = buf.PadLeft(refRowData.KOMOKU_WIDTH, pad_space);
										buf = StrRight(buf, refRowData.KOMOKU_WIDTH);
									}

									
                                    // One trailing comma is removed after padding, which can only
                                    // happen when the value is right-aligned or fills the width.
                                    // For example, "  12," becomes "  12", one character shorter
                                    // than the width.
                                    if (buf.EndsWith(","))
                                    {
                                        buf = buf.Remove(buf.Length - 1);
                                    }
									
                                    //レイアウト設定で、各表が罫線をまたぐ場合
									//改行した際（レイアウトと違う行数目の印刷）に対応
                                    int NowH = h;
                                    // For layout 16 with LastMeisaiRowCount above 1, the line
                                    // becomes h + (h-HEADCNT-1)*(LastMeisaiRowCount-1) +
                                    // (KOMOKU_ROW-1). With HEADCNT 2, h 4, a count of 3 and
                                    // KOMOKU_ROW 2, that is 4 + 2 + 1 = 7.
                                    if (Denko.DenkoNo == 16)
                                    {
                                        if (LastMeisaiRowCount > 1)
                                        {
                                            //(LastMeisaiRowCount-1)を用いるのは、前回のレコードの改行回数*加算するため
                                            h = h + ((h - HEADCNT - 1) * (LastMeisaiRowCount - 1) + (refRowData.KOMOKU_ROW - 1));
                                        }
                                    }
                                    // noKomoku is the column offset of the second or third slot on
                                    // a line.
                                    int noKomoku = 0;
									switch (MULTILINE)
									{
										// Mode 0 has one slot per line, so only z 0 occurs and is
										// written at the item's column.
										case 0 :
											if(z==0)
											{ ReplaceRichText(ref Hiraretsu,h,refRowData.KOMOKU_COL,buf);}
											break;
										// Mode 1 ignores h and places the item's p-th value on
										// line HEADCNT+p+1. After RECCNT values, p wraps and yobi2
										// becomes 1, moving the next values to column
										// KOMOKU_COL+DenkoCol/2. With RECCNT 5 and DenkoCol 80,
										// values 6-10 land 40 columns right of values 1-5.
										case 1:
											if(p >= RECCNT)
											{
												p = 0;
												yobi2 ++;
											}
											//2回目以降は二番目の位置にセット
											if ( yobi2 == 1)
											{
												noKomoku = Denko.DenkoCol / 2;
											}
											ReplaceRichText(ref Hiraretsu, HEADCNT + p + 1,refRowData.KOMOKU_COL+noKomoku,buf);
											p ++;
											break;
										// Mode 2 puts two records on each line h: the first at
										// KOMOKU_COL and the second DenkoCol/2 to the right, for
										// example 40 columns with DenkoCol 80.
										case 2:
											//２人以上半分ずつだが、裏の折り返しは考えなくてよい
											noKomoku = Denko.DenkoCol / 2;
											if(z==0)
											{ReplaceRichText(ref Hiraretsu,h,refRowData.KOMOKU_COL,buf);}
											if(z==1)
											{ReplaceRichText(ref Hiraretsu,h,refRowData.KOMOKU_COL+noKomoku,buf);}
											break;
										// Modes 3 and 4 put three records on each line, at offsets
										// 0, DenkoCol/3 and twice that, so DenkoCol 90 gives
										// columns +0, +30 and +60.
										case 3:
										case 4:
											noKomoku = Denko.DenkoCol / 3;
											if(z==0)
											{ReplaceRichText(ref Hiraretsu,h,refRowData.KOMOKU_COL,buf);}
											if(z==1)
											{ReplaceRichText(ref Hiraretsu,h,refRowData.KOMOKU_COL+noKomoku,buf);}
											if(z==2)
											{ReplaceRichText(ref Hiraretsu,h,refRowData.KOMOKU_COL+noKomoku*2,buf);}
											break;
									}
				                    // Restores h so the DenkoNo 16 shift applies only to this
				                    // write and the loop counter is unchanged.
				                    h = NowH;

								}

							}

						}

						
					}
				}

				
				// Moves to the next layout item. Every path of the loop reaches this line, so the
				// loop ends after tblLayout.Count items.
				i++;
			}

			// LastMeisaiRowCount is set back to 1 after the first pass, so the DenkoNo 16 shift
			// uses whatever value was present when this method started.
			LastMeisaiRowCount = 1;

			//二次元配列を組み立てて一度にリッチテキストへ設定する
			for ( i = 0; i <= Denko.DenkoRow - 1; i++)
			{
				// Lines are joined with a single "\n" between them and no newline after the last,
				// so richDenko holds exactly DenkoRow lines.
				richDenko.AppendText(Hiraretsu[i]);
				if (i < Denko.DenkoRow - 1)
				{
					richDenko.AppendText("\n");
				}
			}
			
			//レイアウトの設定に合わせるためにレイアウトテーブルを再び回す。
			ArrayList RichTextColoringList = GetRichEditAllRowPos(richDenko);
			// These receive the start and length of each span from the position helpers and are
			// reused for every selection below.
			int richTextColoringTopPoint = 0;
			int richTextColoringLength = 0;
			i = 0;
			// Second pass: styling only. It runs in the same tblLayout order, so an item styled
			// later wins where its span overlaps an earlier one.
			while (i < tblLayout.Count)
			{
                    refRowData = tblLayout.Get(i);
					if(refRowData.KOMOKU_FLG !=0)
    				{
    					j = refRowData.KOMOKUNO;
						//複数行指定ではない場合の処理
						if((j>=100 && j<=199) || (j>=400 && j<=499) || (j>=700 && j<=799) || (j>=900 && j<=999)
							|| (j>=1000 && j<=1099)
							|| (j>=1200 && j<=1299))
						{
                            //印刷データへ設定
                            if (refRowData.KOMOKU_ROW > 0 && refRowData.KOMOKU_ROW <= HEADCNT)
                            {
                                // With DenkoRowSelect 1, the whole header line is styled through
                                // GetRichEditRowPos. Otherwise only KOMOKU_WIDTH characters
                                // starting at KOMOKU_COL are styled.
                                if (Denko.DenkoRowSelect == 1)
                                {
                                    GetRichEditRowPos(RichTextColoringList, refRowData.KOMOKU_ROW,
                                                            ref richTextColoringTopPoint, ref richTextColoringLength);
                                }
                                else
                                {
                                    GetRichEditStrPos(richDenko, RichTextColoringList, refRowData.KOMOKU_ROW, refRowData.KOMOKU_COL,
                                                            refRowData.KOMOKU_WIDTH, ref richTextColoringTopPoint, ref richTextColoringLength);
                                }
                                // Selecting the span and then setting SelectionColor and
                                // SelectionFont applies ToColor(KOMOKU_COLOR) and the font from
                                // GetLayoutFont to just that text.
                                richDenko.Select(richTextColoringTopPoint, richTextColoringLength);
                                richDenko.SelectionColor = ToColor(refRowData.KOMOKU_COLOR);
                                richDenko.SelectionFont = GetLayoutFont(refRowData.KOMOKU_FONTSIZE, refRowData.KOMOKU_FONTSTYLE, refRowData.KOMOKU_FONT); 
                            }
						}
						
						//複数行指定で何件もある場合の処理
						if((j>=200 && j<=299) || (j>=500 && j<=599) || (j>=1300 && j<=1399))
						{					
							//行数=件数＋ｺﾖﾐ
							for(int h = 1;h <= HEADCNT ;h++)
							{
                                if (Denko.DenkoRowSelect == 1)
                                {
                                    GetRichEditRowPos(RichTextColoringList, h, ref richTextColoringTopPoint, ref richTextColoringLength);
                                }
                                else
                                {
                                    GetRichEditStrPos(richDenko, RichTextColoringList, h, refRowData.KOMOKU_COL,
                                                        refRowData.KOMOKU_WIDTH, ref richTextColoringTopPoint, ref richTextColoringLength);
                                }
                                richDenko.Select(richTextColoringTopPoint, richTextColoringLength);
                                richDenko.SelectionColor = ToColor(refRowData.KOMOKU_COLOR);
                                richDenko.SelectionFont = GetLayoutFont(refRowData.KOMOKU_FONTSIZE, refRowData.KOMOKU_FONTSTYLE, refRowData.KOMOKU_FONT); 
							}
						}						
						
						//複数行指定（１件しかない場合も含む）の場合の処理
						if((j>=300 && j<=399) || (j>=600 && j<=699) || (j>=800 && j<=899)
							|| (j>=1100 && j<=1199)
                            || (j>=1400 && j<=1499))
						{
							// Unlike dataCyclic in the first pass, dataCyclic2 is a column offset
							// (DenkoCol/2 or DenkoCol/3), not a count of records.
							int dataCyclic2 = 0;
							switch(MULTILINE)
							{
								// Mode 0 styles the item's span on each record line, always by
								// column and width, whatever DenkoRowSelect is.
								case 0:
									//記録行数で取得した開始行番号をあてる
									for(int h = HEADCNT + 1 ;h <= (HEADCNT + RECCNT) ;h++)
									{

                                        GetRichEditStrPos(richDenko, RichTextColoringList, h, refRowData.KOMOKU_COL,
                                                                    refRowData.KOMOKU_WIDTH, ref richTextColoringTopPoint, ref richTextColoringLength);
                                        richDenko.Select(richTextColoringTopPoint, richTextColoringLength);
                                        richDenko.SelectionColor = ToColor(refRowData.KOMOKU_COLOR);
                                        richDenko.SelectionFont = GetLayoutFont(refRowData.KOMOKU_FONTSIZE, refRowData.KOMOKU_FONTSTYLE, refRowData.KOMOKU_FONT); 
									}
									break;
								// Modes 1 and 2 style two spans per record line, at KOMOKU_COL and
								// DenkoCol/2 further right. This matches where the first pass
								// places left and right values.
								case 1:	
								case 2:
									//２人以上半分ずつだが、裏の折り返しは考えなくてよい
									dataCyclic2 = Denko.DenkoCol / 2;
									//記録行数で取得した開始行番号をあてる
									for(int h = HEADCNT + 1 ;h <= (HEADCNT + RECCNT) ;h++)
									{
                                        GetRichEditStrPos(richDenko, RichTextColoringList, h, refRowData.KOMOKU_COL,
                                                                    refRowData.KOMOKU_WIDTH, ref richTextColoringTopPoint, ref richTextColoringLength);
                                        richDenko.Select(richTextColoringTopPoint, richTextColoringLength);
                                        richDenko.SelectionColor = ToColor(refRowData.KOMOKU_COLOR);
                                        richDenko.SelectionFont = GetLayoutFont(refRowData.KOMOKU_FONTSIZE, refRowData.KOMOKU_FONTSTYLE, refRowData.KOMOKU_FONT); 
									}
									//記録行数で取得した開始行番号をあてる
									for(int h = HEADCNT + 1 ;h <= (HEADCNT + RECCNT) ;h++)
									{
                                        GetRichEditStrPos(richDenko, RichTextColoringList, h, refRowData.KOMOKU_COL + dataCyclic2,
                                                                    refRowData.KOMOKU_WIDTH, ref richTextColoringTopPoint, ref richTextColoringLength);
                                        richDenko.Select(richTextColoringTopPoint, richTextColoringLength);
                                        richDenko.SelectionColor = ToColor(refRowData.KOMOKU_COLOR);
                                        richDenko.SelectionFont = GetLayoutFont(refRowData.KOMOKU_FONTSIZE, refRowData.KOMOKU_FONTSTYLE, refRowData.KOMOKU_FONT); 
									}
									break;
								// Modes 3 and 4 style three spans per record line, at offsets 0,
								// DenkoCol/3 and twice that.
								case 3:
								case 4:
									//３人以上半分ずつだが、裏の折り返しは考えなくてよい
									dataCyclic2 = Denko.DenkoCol / 3;
									//記録行数で取得した開始行番号をあてる
									for(int h = HEADCNT + 1 ;h <= (HEADCNT + RECCNT) ;h++)
									{
                                        GetRichEditStrPos(richDenko, RichTextColoringList, h, refRowData.KOMOKU_COL,
                                                                    refRowData.KOMOKU_WIDTH, ref richTextColoringTopPoint, ref richTextColoringLength);
                                        richDenko.Select(richTextColoringTopPoint, richTextColoringLength);
                                        richDenko.SelectionColor = ToColor(refRowData.KOMOKU_COLOR);
                                        richDenko.SelectionFont = GetLayoutFont(refRowData.KOMOKU_FONTSIZE, refRowData.KOMOKU_FONTSTYLE, refRowData.KOMOKU_FONT); 
									}
									//記録行数で取得した開始行番号をあてる
									for(int h = HEADCNT + 1 ;h <= (HEADCNT + RECCNT) ;h++)
									{
                                        GetRichEditStrPos(richDenko, RichTextColoringList, h, refRowData.KOMOKU_COL + dataCyclic2,
                                                                    refRowData.KOMOKU_WIDTH, ref richTextColoringTopPoint, ref richTextColoringLength);
                                        richDenko.Select(richTextColoringTopPoint, richTextColoringLength);
                                        richDenko.SelectionColor = ToColor(refRowData.KOMOKU_COLOR);
                                        richDenko.SelectionFont = GetLayoutFont(refRowData.KOMOKU_FONTSIZE, refRowData.KOMOKU_FONTSTYLE, refRowData.KOMOKU_FONT); 
									}
									//記録行数で取得した開始行番号をあてる
									for(int h = HEADCNT + 1 ;h <= (HEADCNT + RECCNT) ;h++)
									{
                                        GetRichEditStrPos(richDenko, RichTextColoringList, h, refRowData.KOMOKU_COL + dataCyclic2 * 2,
                                                                    refRowData.KOMOKU_WIDTH, ref richTextColoringTopPoint, ref richTextColoringLength);
                                        richDenko.Select(richTextColoringTopPoint, richTextColoringLength);
                                        richDenko.SelectionColor = ToColor(refRowData.KOMOKU_COLOR);
                                        richDenko.SelectionFont = GetLayoutFont(refRowData.KOMOKU_FONTSIZE, refRowData.KOMOKU_FONTSTYLE, refRowData.KOMOKU_FONT); 
									}
									break;
							}
						}					
					}
					
					// Advances to the next layout item in the styling pass. It runs for disabled
					// items too, so the loop ends after tblLayout.Count items.
					i++;
			}
			
			
			
			// Control.Update makes the form repaint its invalidated areas right away, so the
			// finished preview is drawn before the method returns.
			this.Update();
		}

	}
}
