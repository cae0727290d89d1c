/*
 * Builds a two-sheet Excel competitor report for one meet, given by ValueTAIKAINO. Sheet 1 lists
 * every competitor with up to five entered events. Sheet 2 lists the component results of mixed
 * events, or is deleted when there are none. Execute fixes the order: GetKyogisyaInfo fills
 * m_KyogisyaInfo, then OutputAllKyogisyaInfo writes sheet 1 and numbers each competitor's NO, and
 * only after that can GetMixedUchiwakeKirokuInfo copy those numbers to group and sort the rows
 * that OutputMixedUchiwakeKirokuInfo writes. Both output methods fill a string grid in memory,
 * copy the used rows into an object grid and write it in one AllWrite call from A6.
 */
namespace MiteVio.DRADEBEX.UtilityEfml.Competition
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Data;
	using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
	using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
	using MiteVio.DRADEBEX.UtilityEfml.Common;
	using Excel = Microsoft.Office.Interop.Excel;

	using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
	using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
	using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;

    /// <summary>
    ///競技者一覧(全情報)クラス
    /// </summary>
	internal class C040601EXECUTE:BaseInfo
	{
		#region フィールド
		/// <summary>
		/// Competitors of the meet in query order; each item's NO stays 0 until sheet 1 is written,
		/// and the mixed-event step looks competitors up here by KYOGISYANO to copy that NO.
		/// </summary>
		private List<KYOGISYA_INFO> m_KyogisyaInfo = new List<KYOGISYA_INFO>();

		/// <summary>
		/// One entry per competitor who has mixed-event component rows, holding those rows in query
		/// order; rebuilt by GetMixedUchiwakeKirokuInfo and then sorted by NO.
		/// </summary>
		private List<KYOGISYA_INFO> m_MixedUchiwakeKyogisyaInfo = new List<KYOGISYA_INFO>();

        /// <summary>XML変換クラス</summary>
        protected XmlCovert XmlCov;

        /// <summary>性別名称情報</summary>
        protected Sexes SeibetuData;
		#endregion

		#region パブリック メソッド
		/// <summary>
		///競技者一覧(全情報)帳票の作成
		/// </summary>
		internal void Execute()
		{
			// Declared outside the try so the catch can dispose a workbook that was opened before
			// a failure.
			ExcelExClass ExcelFile = null;

			try
			{
				// Runs before the workbook is opened, so a failing query leaves nothing to
				// dispose.
				GetKyogisyaInfo();

                XmlCov = new XmlCovert();
                // SeibetuData must exist before GetMixedUchiwakeKirokuInfo runs, because that
                // method turns the sex code into a label through it.
                SeibetuData = new Sexes();

				//-------------------------------------------------
				// 帳票ファイルのセット
				// 帳票テンプレートファイルパス⇒パブリックプロパティ
				//-------------------------------------------------
                ExcelFile = new ExcelExClass(ValueOutputFlg, GetTempletePath("\\Competition\\040601競技者一覧(全情報).xls"), GetOutPath("\\Competition\\040601競技者一覧(全情報).xls"));
				ExcelFile.Open();

				OutputAllKyogisyaInfo(ExcelFile);

				// Must follow OutputAllKyogisyaInfo: the mixed rows take their NO from the numbers
				// that method assigns, and without it every one would get 0.
				GetMixedUchiwakeKirokuInfo();

				OutputMixedUchiwakeKirokuInfo(ExcelFile);

				//--------------------------------
				// 印刷・プレビュー・ファイル保存
				//--------------------------------
				ExcelFile.EndJob(ValueCyohyoID);
				ExcelFile = null;
			}
			catch(Exception e)
			{
				// Disposes whatever workbook was opened before passing the error on to the caller.
				if (ExcelFile != null)
				{	
					ExcelFile.Dispose();
				}
				ExcelFile = null;
				
				throw e;
			}
		}

		#endregion

		#region プライベート メソッド
		/// <summary>
		///競技者情報を取得
		/// </summary>
		private void GetKyogisyaInfo()
		{
			try
			{
				// Cleared first so a repeated call does not add the competitors twice.
				m_KyogisyaInfo.Clear();

				SQL_SELa10cParameters Param = new SQL_SELa10cParameters();
				Param.TAIKAINO = this.ValueTAIKAINO;
				// One row per competitor of the meet; the order of this result becomes the order
				// of sheet 1 and so decides each competitor's NO.
				SQL_SELa10c sel = PrintForCompetitionManagement.ExecuteSQL_SELa10c(Param);

                this.XmlCov = new XmlCovert();
				KYOGISYA_INFO work;
				string no;
				string seibetu;
                SQL_SELa10dParameters Param2;
                SQL_SELa10d sel2;
                SANKA_KYOGI_INFO worksub;
				
				foreach(SQL_SELa10cUnit u in sel)
				{
					work = new KYOGISYA_INFO();
					work.KYOGISYANO = u.KYOGISYANO;
					work.SYOZOKUTI = u.SYOZOKUTIMEI;
					work.SYOZOKUMEI = u.SYOZOKUMEI;
					// The bib is NUMBER1 placed in front of NUMBER2 when NUMBER1 has text, e.g.
					// "A" and 12 give "A12"; otherwise it is NUMBER2 alone, "12".
					no = u.NUMBER2.ToString();
					if (string.IsNullOrEmpty(u.NUMBER1) == false)
					{
						no = u.NUMBER1 + u.NUMBER2.ToString();
					}
					work.NUMBER = no;
					work.RIKUREN_CODE = u.RIKUREN;
					work.KYOGISYAMEI = u.KYOGISYAMEI;
					work.KYOGISYA_KANA = u.KYOGISYAKANA;
					work.KOJINSYOZOKUTI = u.KOJINSYOZOKUTIMEI;

					// Only code 2 gives 女子; every other code, including any unexpected one, is
					// shown as 男子.
					seibetu = "男子";
					if (u.SEIBETU == 2)
					{
						seibetu = "女子";
					}
					work.SEIBETU = seibetu;

					work.GAKUNEN = u.GAKUNEN;
					work.SEINEN = u.SEINEN;
                   
                    Param2 = new SQL_SELa10dParameters();
					Param2.TAIKAINO = this.ValueTAIKAINO;
					Param2.KYOGISYANO = u.KYOGISYANO;
                    // A second query per competitor fetches the events they entered; all of them
                    // are kept, though sheet 1 shows at most five.
                    sel2 = PrintForCompetitionManagement.ExecuteSQL_SELa10d(Param2);

					work.SANKA_KYOGI_INFO_LIST = new List<SANKA_KYOGI_INFO>();
					foreach(SQL_SELa10dUnit u2 in sel2)
					{
                        worksub = new SANKA_KYOGI_INFO();
                        worksub.KYOGIMEI = u2.KYOGIMEI;
                        worksub.SIKAKU_KIROKU = u2.KIROKU;
						worksub.SYUMOKUKUBUN = u2.SYUMOKUKUBUN;
                        worksub.KIROKUKUBUN = u2.KIROKUKUBUN;
                        worksub.KIROKU_FLG = u2.KIROKUFLG;
						worksub.OPEN_FLG = u2.OPENFLG;
						work.SANKA_KYOGI_INFO_LIST.Add(worksub);
					}

					m_KyogisyaInfo.Add(work);
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		///競技者一覧(全情報)内訳記録(全情報)の作成
		/// </summary>
		private void OutputAllKyogisyaInfo(ExcelExClass ExcelFile)
		{
			try
			{
				ExcelFile.SheetsSelect(1);

				//----------
				// 配列作成
				//----------
				string[,] AllKyogisyaInfo = new string[65000, 27];
				// The grids hold at most 65000 rows and 27 columns: column 0 is the row number, 1
				// to 10 the profile, 11 stays blank, and 12 to 26 take five events of three cells
				// each.
				object[,] FilePrint = new object[65000, 27];
				int i, j;
				int line, col;
				decimal Kiroku;
				int Syumoku, Kirokukbn;
				int Shisetu;
				string OpenFlg;
				for (i=0;i<this.m_KyogisyaInfo.Count;i++)
				{
					//No
					AllKyogisyaInfo[i, 0] = (i+1).ToString();
					// Stores the 1-based row number on the competitor; GetMixedUchiwakeKirokuInfo
					// copies it, so sheet 2 uses the same numbering as sheet 1.
					this.m_KyogisyaInfo[i].NO = i+1;
					AllKyogisyaInfo[i, 1] = m_KyogisyaInfo[i].SYOZOKUTI;
					AllKyogisyaInfo[i, 2] = m_KyogisyaInfo[i].SYOZOKUMEI;
					AllKyogisyaInfo[i, 3] = m_KyogisyaInfo[i].NUMBER;
					AllKyogisyaInfo[i, 4] = m_KyogisyaInfo[i].RIKUREN_CODE;
					AllKyogisyaInfo[i, 5] = m_KyogisyaInfo[i].KYOGISYAMEI;
					AllKyogisyaInfo[i, 6] = m_KyogisyaInfo[i].KYOGISYA_KANA;
					AllKyogisyaInfo[i, 7] = m_KyogisyaInfo[i].KOJINSYOZOKUTI;
					AllKyogisyaInfo[i, 8] = m_KyogisyaInfo[i].SEIBETU;
					AllKyogisyaInfo[i, 9] = m_KyogisyaInfo[i].GAKUNEN;
					AllKyogisyaInfo[i, 10] = m_KyogisyaInfo[i].SEINEN;

					if (0 < m_KyogisyaInfo[i].SANKA_KYOGI_INFO_LIST.Count)
					{
						// Only the first five events fit in the grid; any further events are not
						// printed.
						int limit = 5;
						if (m_KyogisyaInfo[i].SANKA_KYOGI_INFO_LIST.Count <= 5)
						{
							limit = m_KyogisyaInfo[i].SANKA_KYOGI_INFO_LIST.Count;
						}
						// Each event takes three columns from 12 onward: name, record and open
						// mark; the third event (j = 2, plus = 6) lands in columns 18 to 20 and
						// the fifth in 24 to 26, the last column.
						int idx = 12;
						int plus = 0;
						for (j=0;j< limit;j++)
						{
							// 種目名称
							AllKyogisyaInfo[i, idx + plus] = m_KyogisyaInfo[i].SANKA_KYOGI_INFO_LIST[j].KYOGIMEI;
							// 記録
							Kiroku = m_KyogisyaInfo[i].SANKA_KYOGI_INFO_LIST[j].SIKAKU_KIROKU;
							Syumoku = m_KyogisyaInfo[i].SANKA_KYOGI_INFO_LIST[j].SYUMOKUKUBUN;
							Kirokukbn = m_KyogisyaInfo[i].SANKA_KYOGI_INFO_LIST[j].KIROKUKUBUN;
							// The facility flag reaches the record formatter only for the five
							// track-type event codes listed; every other event is formatted with
							// 0.
							Shisetu = 0;
                            if (Syumoku == (((GenericCodeValue)AthleticEventMap.GetValue("TrackInWindy")).Code) ||
                                Syumoku == (((GenericCodeValue)AthleticEventMap.GetValue("TrackInWindless")).Code) ||
                                Syumoku == (((GenericCodeValue)AthleticEventMap.GetValue("TrackWithLap")).Code) ||
                                Syumoku == (((GenericCodeValue)AthleticEventMap.GetValue("Relay")).Code) ||
                                Syumoku == (((GenericCodeValue)AthleticEventMap.GetValue("TrackLapSeparate")).Code))
							{
								Shisetu = this.m_KyogisyaInfo[i].SANKA_KYOGI_INFO_LIST[j].KIROKU_FLG;
							}
							AllKyogisyaInfo[i, idx + plus + 1] = XmlCov.Write_Kiroku(Kirokukbn, Syumoku, Kiroku, Shisetu); // データ変換
							// オープン設定
							OpenFlg = string.Empty;
							// An open entry is marked ○; any OPEN_FLG other than 1 leaves the cell
							// empty.
							if (this.m_KyogisyaInfo[i].SANKA_KYOGI_INFO_LIST[j].OPEN_FLG == 1)
							{
								OpenFlg = "○";
							}
							AllKyogisyaInfo[i, idx + plus + 2] = OpenFlg;
							plus = plus + 3;
						}
					}

					//５行ごとに線を引く
					if ((i+1) % 5 == 0)
					{
						// For i = 4, 9, 14 and so on, a rule across columns 1 to 27 is drawn, with
						// the competitor count so far as its row argument.
						ExcelFile.Line3(i+1, 1, i+1, 27);
					}
				}
				// Only the filled rows are copied into the object grid handed to AllWrite; data
				// starts at A6, so with 3 competitors rows 6 to 8 (Count + 5) are written, and the
				// closing rule and print area end on that same row.
				for (line=0;line<this.m_KyogisyaInfo.Count;line++)
				{
					for(col=0;col<27;col++)
					{
						FilePrint[line, col] = AllKyogisyaInfo[line, col];
					}
				}
				
				//--------------
				// 帳票データ作成
				//--------------
				ExcelFile.AllWrite("A6",this.m_KyogisyaInfo.Count+5,27, FilePrint);

				//5行ごとに線を引く
				ExcelFile.Line3(this.m_KyogisyaInfo.Count+5, 1, this.m_KyogisyaInfo.Count+5, 27);

				// 印刷範囲
				ExcelFile.SetPrintArea(1, 5,6, 1, (this.m_KyogisyaInfo.Count)+5, 27);
			}
			catch(Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// 混合競技―内訳記録情報を取得
		/// </summary>
		private void GetMixedUchiwakeKirokuInfo()
		{
			try
			{
				// Cleared first so every run regroups the rows from scratch.
				m_MixedUchiwakeKyogisyaInfo.Clear();

				SQL_SELb813Parameters Param = new SQL_SELb813Parameters();
				Param.TAIKAINO = this.ValueTAIKAINO;
				SQL_SELb813 sel = PrintForCompetitionManagement.ExecuteSQL_SELb813(Param);

                this.XmlCov = new XmlCovert();
				int index;
				int no;
				SANKA_KYOGI_INFO worksub;
				string kyogimei;
				int sisakuindex;
				KYOGISYA_INFO work;
				string gaku;
				string sei;
			    string tange;

				foreach(SQL_SELb813Unit u in sel)
				{
					// Looks the competitor up in the sheet 1 list to reuse the row number given
					// there; a competitor missing from that list gets NO 0 and so sorts first.
					index = this.m_KyogisyaInfo.FindIndex(delegate(KYOGISYA_INFO info) { return info.KYOGISYANO == u.KYOGISYANO; });
					no = 0;
					if(0 <= index)
					{
						no = this.m_KyogisyaInfo[index].NO;
					}

					worksub = new SANKA_KYOGI_INFO();
					worksub.ID = u.ID;
					kyogimei = string.Empty;
					// For an open entry, "(OP)" is put in front of the event name.
					if (u.OPENFLG == 1)
					{
						kyogimei = "(OP)";
					}
					kyogimei = kyogimei + u.KYOGIMEI;
					worksub.KYOGIMEI = kyogimei;
					worksub.SYUMOKUMEI = u.SYUMOKUMEI;
                    worksub.SIKAKU_KIROKU = u.KIROKU;
					worksub.SYUMOKUKUBUN = u.SYUMOKUKUBUN;
                    worksub.KIROKUKUBUN = u.KIROKUKUBUN;
                    worksub.KIROKU_FLG = u.KIROKUFLG;
					worksub.OPEN_FLG = u.OPENFLG;

					// Rows are grouped by competitor: the first row for a KYOGISYANO creates the
					// entry with its profile, and later rows are only appended to that entry's
					// list, which keeps the query's row order.
					sisakuindex = m_MixedUchiwakeKyogisyaInfo.FindIndex(delegate(KYOGISYA_INFO info) { return info.KYOGISYANO == u.KYOGISYANO; });
					if(sisakuindex < 0)
					{
						work = new KYOGISYA_INFO();
						work.NO = no;
						work.KYOGISYANO = u.KYOGISYANO;
						work.SYOZOKUTI = u.SYOZOKUTIMEI;
						work.SYOZOKUMEI = u.SYOZOKUMEI;
						tange = u.NUMBER2.ToString();
					    if (string.IsNullOrEmpty(u.NUMBER1) == false)
						{
							tange = u.NUMBER1 + u.NUMBER2.ToString();
						}
						work.NUMBER = tange;
						work.RIKUREN_CODE = u.RIKUREN;
						work.KYOGISYAMEI = u.KYOGISYAMEI;
						work.KYOGISYA_KANA = u.KYOGISYAKANA;
						work.KOJINSYOZOKUTI = u.KOJINSYOZOKUTIMEI;
						// Unlike sheet 1, the sex label here comes from SeibetuData.
						work.SEIBETU = SeibetuData.TitleSelect(u.SEIBETU);

						gaku = u.GAKUNEN;
						work.GAKUNEN = gaku;
						sei = u.SEINEN;
						work.SEINEN = sei;
						work.SANKA_KYOGI_INFO_LIST = new List<SANKA_KYOGI_INFO>();
						work.SANKA_KYOGI_INFO_LIST.Add(worksub);
						m_MixedUchiwakeKyogisyaInfo.Add(work);
					}
					else
					{
                        this.m_MixedUchiwakeKyogisyaInfo[sisakuindex].SANKA_KYOGI_INFO_LIST.Add(worksub);
					}
				}

				if (0 < m_MixedUchiwakeKyogisyaInfo.Count)
				{
					// Orders competitors by their sheet 1 number through CompareNoAsc; List.Sort
					// is not stable, so entries with the same NO, such as several with 0, may come
					// out in any order.
					m_MixedUchiwakeKyogisyaInfo.Sort(CompareNoAsc);
				}
			}
			catch(Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// 競技者一覧(全情報)混合競技―内訳記録の作成
		/// </summary>
		private void OutputMixedUchiwakeKirokuInfo(ExcelExClass ExcelFile)
		{
			try
			{
				// With no mixed-event rows, sheet 2 is deleted instead of being printed empty.
				if (0 < m_MixedUchiwakeKyogisyaInfo.Count)
				{
					ExcelFile.SheetsSelect(2);

					//----------
					// 配列作成
					//----------
					string[,] MixedUchiwakeKyogisyaInfo = new string[65000, 23];
					// Columns 0 to 10 hold the profile, 12 the mixed event name and 13 to 22 five
					// pairs of component name and record, 23 columns in all.
					object[,] FilePrint = new object[65000, 23];
					int i;
					// line counts sheet rows, not competitors, because one competitor can take
					// several rows.
					int line = 0;
					int col;
					
					for (i=0;i<this.m_MixedUchiwakeKyogisyaInfo.Count;i++)
					{
						int idx = 0;
						if (0 < m_MixedUchiwakeKyogisyaInfo[i].SANKA_KYOGI_INFO_LIST.Count)
						{
							int pos;
							string shumoku;
							decimal Kiroku;
							int Syumoku , Kirokukbn,Shisetu;
							foreach(SANKA_KYOGI_INFO u2 in this.m_MixedUchiwakeKyogisyaInfo[i].SANKA_KYOGI_INFO_LIST)
							{
								// An entry with ID 1 starts a mixed event: unless it is the first
								// row, it draws a rule on row line + 5, the row just above (data
								// starts at row 6), then writes the profile and event name, so a
								// competitor with two mixed events shows the profile twice.
								if (u2.ID == 1)
								{
									if (0 < line)
									{
										ExcelFile.Line3(line+5, 1, line+5, 23);
									}
									MixedUchiwakeKyogisyaInfo[line, 0] = this.m_MixedUchiwakeKyogisyaInfo[i].NO.ToString();
									MixedUchiwakeKyogisyaInfo[line, 1] = this.m_MixedUchiwakeKyogisyaInfo[i].SYOZOKUTI;
									MixedUchiwakeKyogisyaInfo[line, 2] = this.m_MixedUchiwakeKyogisyaInfo[i].SYOZOKUMEI;
									MixedUchiwakeKyogisyaInfo[line, 3] = this.m_MixedUchiwakeKyogisyaInfo[i].NUMBER;
									MixedUchiwakeKyogisyaInfo[line, 4] = this.m_MixedUchiwakeKyogisyaInfo[i].RIKUREN_CODE;
									MixedUchiwakeKyogisyaInfo[line, 5] = this.m_MixedUchiwakeKyogisyaInfo[i].KYOGISYAMEI;
									MixedUchiwakeKyogisyaInfo[line, 6] = this.m_MixedUchiwakeKyogisyaInfo[i].KYOGISYA_KANA;
									MixedUchiwakeKyogisyaInfo[line, 7] = this.m_MixedUchiwakeKyogisyaInfo[i].KOJINSYOZOKUTI;
									MixedUchiwakeKyogisyaInfo[line, 8] = this.m_MixedUchiwakeKyogisyaInfo[i].SEIBETU;
									MixedUchiwakeKyogisyaInfo[line, 9] = this.m_MixedUchiwakeKyogisyaInfo[i].GAKUNEN;
									MixedUchiwakeKyogisyaInfo[line, 10] = this.m_MixedUchiwakeKyogisyaInfo[i].SEINEN;

									// 競技名称
									idx = 12;
									MixedUchiwakeKyogisyaInfo[line, idx] = u2.KYOGIMEI;
								}
								// Each component takes two cells after column 12: ID 1 uses 13 and
								// 14, and ID 5 uses 21 and 22.
								idx++;
								// 種目
								pos = u2.SYUMOKUMEI.IndexOf("(");
								shumoku = u2.SYUMOKUMEI;
								if (0 <= pos)
								{
									shumoku = shumoku.Remove(pos);
								}
								MixedUchiwakeKyogisyaInfo[line, idx] = shumoku;
								idx++;

								// 記録
								Kiroku = u2.SIKAKU_KIROKU;
								Syumoku = u2.SYUMOKUKUBUN;
                                Kirokukbn = u2.KIROKUKUBUN;
                                // Here the facility flag is always passed on, without the
                                // track-type check used on sheet 1.
                                Shisetu = u2.KIROKU_FLG;
								MixedUchiwakeKyogisyaInfo[line, idx] = XmlCov.Write_Kiroku(Kirokukbn, Syumoku, Kiroku, Shisetu); // データ変換

								// After IDs 5, 10, 15 and so on the row is full, so writing goes
								// on in a new row from column 13 without repeating the profile or
								// event name.
								if (u2.ID % 5 == 0)
								{
									idx = 12;
									line++;
								}
							}
						}
						// A partly filled last row still needs its own line, e.g. IDs 1 to 7 give
						// one full row and a row with IDs 6 and 7 ending at idx 16, so two rows in
						// all; a row closed by ID 5 was already counted.
						if (idx != 12)
						{
							line++;
						}
					}
					// Closing rule under the last written row, at sheet row line + 5.
					ExcelFile.Line3(line+5, 1, line+5, 23);

					// Copies only the used rows; AllWrite then fills rows 6 to line + 5.
					for (i=0;i<line;i++)
					{
						for(col=0;col<23;col++)
						{
							FilePrint[i, col] = MixedUchiwakeKyogisyaInfo[i, col];
						}
					}
	
					//--------------
					// 帳票データ作成
					//--------------
					ExcelFile.AllWrite("A6",line+5,23, FilePrint);

					// 印刷範囲
					ExcelFile.SetPrintArea(1, 5,6, 1, line+5, 23);
				}
				else
				{
					// 該当データがない場合はシートを削除						
					ExcelFile.DeleteSheet(2);
				}
			}
			catch(Exception e)
			{
				throw e;
			}
		}
		
		/// <summary>
		/// リスト ソート用比較メソッド。(NO について昇順)
		/// </summary>
		/// <param name="x">比較項目1</param>
		/// <param name="y">比較項目2</param>
		/// <returns>比較結果</returns>
		private int CompareNoAsc(KYOGISYA_INFO x, KYOGISYA_INFO y)
		{
			// Negative, zero or positive as x.NO is below, equal to or above y.NO.
			return x.NO - y.NO;
		}

		#endregion

		#region プライベート クラス
		/// <summary>
		/// 競技会参加種目情報クラス
		/// </summary>
		private class SANKA_KYOGI_INFO
		{
            /// <summary>
            /// Position of a component inside its mixed event, starting at 1; set only for sheet 2
            /// rows, where it starts blocks and wraps rows every five.
            /// </summary>
            public int ID { get; set; }
		    public string KYOGIMEI { get; set; }
		    public string SYUMOKUMEI { get; set; }
            /// <summary>
            /// Raw record value, shown only after XmlCov.Write_Kiroku formats it with the codes
            /// below.
            /// </summary>
            public decimal SIKAKU_KIROKU { get; set; }
		    public int SYUMOKUKUBUN { get; set; }
		    public int KIROKUKUBUN { get; set; }
		    public int KIROKU_FLG { get; set; }
		    public int OPEN_FLG { get; set; }
		}
		/// <summary>
		/// 競技者情報クラス
		/// </summary>
		private class KYOGISYA_INFO
		{
			/// <summary>
			/// Row number on sheet 1, 0 until OutputAllKyogisyaInfo sets it; also the sort key of
			/// the mixed list.
			/// </summary>
			public int NO { get; set; }
			public int KYOGISYANO { get; set; }
			public string SYOZOKUTI { get; set; }
			public string SYOZOKUMEI { get; set; }
			public string NUMBER { get; set; }
			public string RIKUREN_CODE { get; set; }
			public string KYOGISYAMEI { get; set; }
			public string KYOGISYA_KANA { get; set; }
			public string KOJINSYOZOKUTI { get; set; }
			public string SEIBETU { get; set; }
			public string GAKUNEN { get; set; }
			public string SEINEN { get; set; }
			public List<SANKA_KYOGI_INFO> SANKA_KYOGI_INFO_LIST { get; set; }
		}
		#endregion
	}
}
