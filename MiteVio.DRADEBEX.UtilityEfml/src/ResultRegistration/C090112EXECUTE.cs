/*
 * Produces a result list of teams and their members from an Excel template. Execute writes the
 * page header through Output_Header3. MainList then writes the round title, the group and column
 * titles, and one block per team: team fields on the block's first row, kana below, and one row
 * per member on the right side. Teams come from table 0 through JyuniAfterSort and members from
 * table 1 through SoujunCov, matched by LANE. Execute then sets footer, sheet name, print area and
 * page breaks, and passes the report and competition keys to EndJob.
 */
using System;
using System.Data;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using Excel = Microsoft.Office.Interop.Excel;

namespace MiteVio.DRADEBEX.UtilityEfml.ResultRegistration
{
	/// <summary>
	/// リザルトリスト（リレー１列RT）C090112EXECUTE の概要の説明
	/// </summary>
	internal class C090112EXECUTE : BaseExecute
	{
		#region メソッド-----------------------------------------------------
		/// <summary>
		/// ////////////////////////
		/// メソッド：C090112EXECUTE
		/// ////////////////////////
		/// </summary>
		internal void Execute()
		{
			ExcelExClass exlBook = null;

			int iExcelEndRow;

			try
			{
				exlBook = new ExcelExClass(ValueOutputFlg
										  , GetTempletePath(@"\ResultRegistration\090112リザルトリスト（リレー１列RT）.xls")
										  , GetOutPath(@"\ResultRegistration\090112リザルトリスト（リレー１列RT）.xls"));

				exlBook.Open();

				// 25 is the rightmost column the list writes; the header and the print area are
				// sized to it.
				int iExcelMaxCol = 25;
				int iStartRow;
				iStartRow = Output_Header3(iExcelMaxCol, exlBook);
				// MainList begins one row below the header and returns the row after its last
				// output.
				iExcelEndRow = MainList(iStartRow + 1, ref iExcelMaxCol, exlBook);

				string footer = CommentCov.FooterText();

				exlBook.PageLeftFooder(footer);
				exlBook.SetSheetMei("{0}", new string[] { m_KumiMeiForSheetMei });
				// Steps back so the end row is the last written row, as the print area and page
				// breaks need.
				iExcelEndRow--;

				exlBook.SetPrintArea(1, iStartRow, iStartRow + 1, 1, iExcelEndRow, iExcelMaxCol);
				// iStartRow + 4 is the column-title row when teams exist: round title at iStartRow
				// + 1, group line at + 3, titles at + 4, first team at + 5.
				exlBook.SetPageBreakLine( mSyumokuKbn  , ValueSubNo , iStartRow + 4, iExcelEndRow);

				exlBook.EndJob(ValueCyohyoID
							 , ValueTAIKAINO
							 , ValueKYOGINO
							 , ValueSubNo
							 , ValueRoundNO
							 , ValueKumiNo);

				exlBook = null;
			}
			catch (Exception ex)
			{
				if(exlBook != null)
				{
					exlBook.Dispose();
				}
				throw ex;
			}
		}

		/// <summary>
		/// /////////////////////////
		/// メソッド：MainList
		/// 機能　　：
		/// 引数　　：int intParamExcelRowIndex,
		/// 　　　　　ref int intParamExcelColumnIndex,
		/// 　　　　　ExcelExClass exlParamExcelFile
		/// 戻り値　：出力後の行
		/// /////////////////////////
		/// </summary>
		private int MainList(int intParamExcelRowIndex, ref int intParamExcelColumnIndex, ExcelExClass exlParamExcelFile)
		{
			bool bolResult;
			ResultSort ResultSort_01 = new ResultSort(ValueSortID);
			// Team order is whatever JyuniAfterSort returns for table 0, given the event kind and
			// sort flag.
			DataView dtvMobidatas = ResultSort_01.JyuniAfterSort(mSyumokuKbn, ValueDataSet.Tables[0], ValueSortFlg);
			DataView dtvDataMember = ResultSort_01.SoujunCov(ValueDataSet.Tables[1]);
            DataRow          dtrMembers;

			// Per-team filter on the member view. For example, lane 4 gives "LANE = 4", so only
			// that team's members stay visible.
			string sqlDataMember = "LANE = {0}";

			#region 一覧inPrint

			// The round title comes from the first team row, so no title is written when there are
			// no teams.
			if (0 < dtvMobidatas.Count)
			{
				OutputRound(GetRoundTitle(dtvMobidatas[0].Row), intParamExcelRowIndex, 1, exlParamExcelFile);
				intParamExcelRowIndex++;
			}

			intParamExcelRowIndex = OutputListHeader(intParamExcelRowIndex, exlParamExcelFile);

			AdvancingType selAdvancingType = new AdvancingType(); //昇格タイプ	　※昇降の記号を”，”のバージョンUP
			// OutputListHeader returns the column-title row itself, so one more step reaches the
			// first team row.
			intParamExcelRowIndex++;
			
			int iLane;
			int iKirokukbn;
			int iSyumokukbn;
			int iKirokuflg;

			for (int i = 0; i < dtvMobidatas.Count; i++)
			{
				DataRow drMobi = dtvMobidatas[i].Row;

				#region ユニバーサル・モビリスト

				iLane = MyParse.TO_Int(drMobi["LANE"]);
				// Members are tied to their team only by lane number, so each lane must identify
				// one team in this group.
				dtvDataMember.RowFilter = string.Format(sqlDataMember, iLane);

				#endregion

				#region NEW

				#region 順位
				// JyuniDisplayCov sets bolResult here. Below, it decides whether the record is
				// written and is passed to the comment conversion.
				exlParamExcelFile.Write4(
					intParamExcelRowIndex,
					1,
					XmlCov.JyuniDisplayCov(MyParse.TO_Int(drMobi["JYUNI"]), out bolResult),
					Excel.XlHAlign.xlHAlignRight
					);
				#endregion

				#region レーン
				exlParamExcelFile.Write4(
					intParamExcelRowIndex,
					3,
					MyParse.TO_Char(iLane),
					Excel.XlHAlign.xlHAlignRight
					);
				#endregion

				#region ﾁｰﾑ名

				exlParamExcelFile.Write4(
					intParamExcelRowIndex,
					5,
					MyParse.TO_Char(drMobi["TEAMMEI"]),
					Excel.XlHAlign.xlHAlignLeft
					);

				// Team kana goes one row below the team name, alongside the block's member rows.
				exlParamExcelFile.Write(
					intParamExcelRowIndex + 1,
					5,
					MyParse.TO_Char(drMobi["TEAMMEIKANA"])
					);

				exlParamExcelFile.TextFit(intParamExcelRowIndex + 1, 5);
				#endregion

				#region RT
				string strReactionTaim = MyParse.TO_Char(drMobi["REACTIONTIME"]);
				// Everything from the first '[' on is dropped; for example "0.145[x]" becomes
				// "0.145".
				if( strReactionTaim.Contains("[") )
				{
					strReactionTaim = strReactionTaim.Remove( strReactionTaim.IndexOf('[') );
				}
				exlParamExcelFile.Write4(
					intParamExcelRowIndex,
					7,
					strReactionTaim,
					Excel.XlHAlign.xlHAlignRight
					);
				#endregion

				#region 記録
				//記録出力
				decimal Record = MyParse.TO_Decimal(drMobi["KIROKU"]);
				iSyumokukbn = MyParse.TO_Int(drMobi["SYUMOKUKUBUN"]);
				iKirokukbn = MyParse.TO_Int(drMobi["KIROKUKUBUN"]);
				iKirokuflg = MyParse.TO_Int(drMobi["KIROKUFLG"]);
				// The record cell stays empty when the rank conversion reported false.
				if(bolResult)
				{
					exlParamExcelFile.Write4(
						intParamExcelRowIndex,
						9,
						XmlCov.Write_Kiroku(iKirokukbn, iSyumokukbn, Record, iKirokuflg),
						Excel.XlHAlign.xlHAlignRight
						);
				}
				#endregion

				#region コメント

				exlParamExcelFile.Write4(
					intParamExcelRowIndex,
					11,
					CommentCov.CovRyaku(MyParse.TO_Char(drMobi["COMMENT"]), bolResult),
					Excel.XlHAlign.xlHAlignLeft
					);
				#endregion

				#region 昇格(最終ラウンド以外をチェック)
				// The pass mark is written only for rounds that LastRoundCheck does not treat as
				// final, matching the "通過" title in OutputListHeader.
				if(!XmlCov.LastRoundCheck(ValueRoundNO))
				{
					//昇降の出力へ設定
					exlParamExcelFile.Write4(
											intParamExcelRowIndex,
											13,
											selAdvancingType.TitleSelect(MyParse.TO_Int(drMobi["PLUS"])),
											Excel.XlHAlign.xlHAlignCenter
											);
					string strAdvancingType = selAdvancingType.TitleSelect(MyParse.TO_Int(drMobi["PLUS"]));

					string kCode = CommentCov.GetCommentNo(strAdvancingType);
					CommentCov.CovRyaku(kCode, bolResult);
				}
				#endregion

				#region Members Roop

				// A team has no usable member data when it has no member rows, or exactly one
				// whose SOUJUN is 0 or less.
				bool blCov_Miss = true;
				if(0 < dtvDataMember.Count)
				{
					dtrMembers = dtvDataMember[0].Row;
					if(dtvDataMember.Count != 1 || MyParse.TO_Int(dtrMembers["SOUJUN"]) > 0)
					{
						blCov_Miss = false;
					}
				}

				if(blCov_Miss)
				{
					// Such a team still takes XmlCov.MemberSu sheet rows. Otherwise the block is
					// one row per member.
					intParamExcelRowIndex += XmlCov.MemberSu;
				}
				else
				{
					for(int j = 0; j < dtvDataMember.Count; j++)
					{
						dtrMembers = dtvDataMember[j].Row;

						#region 総順
						exlParamExcelFile.Write4(
							intParamExcelRowIndex,
							15,
							MyParse.TO_Char(dtrMembers["SOUJUN"]),
							Excel.XlHAlign.xlHAlignRight
							);
						#endregion

						#region ナンバー
						exlParamExcelFile.Write4(
							intParamExcelRowIndex,
							17,
							MyParse.TO_Char(dtrMembers["NUMBER"]),
							Excel.XlHAlign.xlHAlignRight
							);
						#endregion

						#region 氏名


						string strShimei   = MyParse.TO_Char(dtrMembers["KYOGISYAMEI"]);
						string strSeinen   = MyParse.TO_Char(dtrMembers["SEINEN"]);
						string strGakunen = MyParse.TO_Char(dtrMembers["GAKUNEN"]);

						exlParamExcelFile.Write4(
							intParamExcelRowIndex,
							19,
							IniCov.Write_Shimei(strShimei, strGakunen, strSeinen ),
							Excel.XlHAlign.xlHAlignLeft
						);

						#endregion

						#region 氏名カナ
						exlParamExcelFile.Write4(
							intParamExcelRowIndex,
							21,
							MyParse.TO_Char(dtrMembers["KYOGISYAKANA"]),
							Excel.XlHAlign.xlHAlignLeft
							);
						#endregion

						#region 所属地
						// Location and affiliation columns are written only when IniCov enables
						// them, the same flags that decide their titles.
						if (IniCov.Visible_Syozokuchi)
						{
							exlParamExcelFile.Write4(
								intParamExcelRowIndex,
								23,
								MyParse.TO_Char(dtrMembers["SYOZOKUTIMEI"]),
								Excel.XlHAlign.xlHAlignLeft
								);
						}
						#endregion

						#region 所属
						if (IniCov.Visible_Syozoku)
						{
							exlParamExcelFile.Write4(
								intParamExcelRowIndex,
								25,
								MyParse.TO_Char(dtrMembers["SYOZOKUMEI"]),
								Excel.XlHAlign.xlHAlignLeft
							);
						}
						#endregion

						intParamExcelRowIndex++;
					}
				}
				#endregion

				//次のﾁｰﾑの分線ひこ
				LineToTeam(intParamExcelRowIndex - 1, exlParamExcelFile);

				#endregion
			}

			#endregion

			// The returned row is one past the last team block, whose final row LineToTeam has
			// just underlined.
			return intParamExcelRowIndex;
		}

		/// <summary>
		/// /////////////////////////
		/// メソッド：OutputListHeader
		/// 機能　　：
		/// 引数　　：int intParamExcelRowIndex,
		/// 　　　　　ExcelExClass exlParamExcelFile
		/// 戻り値　：出力後の行
		/// /////////////////////////
		/// </summary>
		private int OutputListHeader(int intParamExcelRowIndex, ExcelExClass exlParamExcelFile)
		{
			// The group line goes one row below the incoming row, leaving a blank row after the
			// round title, and the column titles go on the row after it.
			intParamExcelRowIndex++;
			OutputKumi(ValueKumiNo, intParamExcelRowIndex, 1, exlParamExcelFile);
			intParamExcelRowIndex++;

			exlParamExcelFile.Write4(
				intParamExcelRowIndex,
				1,
				"順位",
				Excel.XlHAlign.xlHAlignRight
				);

			exlParamExcelFile.Write4(
				intParamExcelRowIndex,
				3,
				 XmlCov.LeanTitle(), 
				Excel.XlHAlign.xlHAlignRight
				);

			exlParamExcelFile.Write4(
				intParamExcelRowIndex,
				5,
				"ﾁｰﾑ",
				Excel.XlHAlign.xlHAlignLeft
				);

			exlParamExcelFile.Write4(
				intParamExcelRowIndex,
				7,
				"RT",
				Excel.XlHAlign.xlHAlignRight
				);

			exlParamExcelFile.Write4(
				intParamExcelRowIndex,
				9,
				"記録",
				Excel.XlHAlign.xlHAlignRight
				);

			exlParamExcelFile.Write4(
				intParamExcelRowIndex,
				11,
				"ｺﾒﾝﾄ",
				Excel.XlHAlign.xlHAlignLeft
				);

			if(!XmlCov.LastRoundCheck(ValueRoundNO))
			{
				exlParamExcelFile.Write4(
					intParamExcelRowIndex,
					13,
					"通過",
					Excel.XlHAlign.xlHAlignCenter
					);
			}

			exlParamExcelFile.Write4(
				intParamExcelRowIndex,
				15,
				"ｵｰﾀﾞｰ",
				Excel.XlHAlign.xlHAlignRight
				);

			exlParamExcelFile.Write4(
				intParamExcelRowIndex,
				17,
				"ﾅﾝﾊﾞｰ",
				Excel.XlHAlign.xlHAlignRight
				);

			exlParamExcelFile.Write4(
				intParamExcelRowIndex,
				19,
				IniCov.Write_ShimeiTitle(),
				Excel.XlHAlign.xlHAlignLeft
				);

			exlParamExcelFile.Write4(
				intParamExcelRowIndex,
				21,
				"ｶﾅ",
				Excel.XlHAlign.xlHAlignLeft
				);

			if (IniCov.Visible_Syozokuchi)
			{
				exlParamExcelFile.Write4(
					intParamExcelRowIndex,
					23,
					"所属地",
					Excel.XlHAlign.xlHAlignLeft
					);
			}

			if (IniCov.Visible_Syozoku)
			{
				exlParamExcelFile.Write4(
					intParamExcelRowIndex,
					25,
					"所属",
					Excel.XlHAlign.xlHAlignLeft
				);
			}

			// Underlines the title row across all 25 columns. The value returned is this row, not
			// the next one.
			exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex, 25);

			return intParamExcelRowIndex;
		}

		#region 決勝タイトル
		private string GetRoundTitle(DataRow dtrParamTopRow)
		{
			string strRoundMei = MyParse.TO_Char(dtrParamTopRow["ROUNDMEI"]);

			// Only non-final rounds append TYAKUDORI. Example: "2＋0" is cut to "2", while "2＋1" is
			// kept. The title is then the round name, a space, and that text.
			if(!XmlCov.LastRoundCheck(ValueRoundNO))
			{
				string strTyakudori = MyParse.TO_Char(dtrParamTopRow["TYAKUDORI"]);
				if(strTyakudori.IndexOf("＋",0) >= 0)
				{
					if(strTyakudori.Substring(
						strTyakudori.IndexOf("＋",0)+1,
						strTyakudori.Length - (strTyakudori.IndexOf("＋",0)+1))
						== "0")
					{
						strTyakudori = strTyakudori.Substring(0,strTyakudori.IndexOf("＋",0));
					}
				}
				return strRoundMei + " " + strTyakudori;
			}

			return strRoundMei;
		}
		#endregion

		/// <summary>
		/// /////////////////////////
		/// メソッド：LineToTeam
		/// 機能　　：
		/// 引数　　：int intParamExcelRowIndex,
		/// 　　　　　ExcelExClass exlParamExcelFile
		/// 戻り値　：なし
		/// /////////////////////////
		/// </summary>
		private void LineToTeam(int intParamExcelRowIndex, ExcelExClass exlParamExcelFile)
		{
			// Draws the team's bottom line cell by cell on each odd column from 1 to 25, the
			// columns the block writes to.
			exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex, 1);
			exlParamExcelFile.Line(intParamExcelRowIndex, 3, intParamExcelRowIndex, 3);
			exlParamExcelFile.Line(intParamExcelRowIndex, 5, intParamExcelRowIndex, 5);
			exlParamExcelFile.Line(intParamExcelRowIndex, 7, intParamExcelRowIndex, 7);
			exlParamExcelFile.Line(intParamExcelRowIndex, 9, intParamExcelRowIndex, 9);
			exlParamExcelFile.Line(intParamExcelRowIndex, 11, intParamExcelRowIndex, 11);
			exlParamExcelFile.Line(intParamExcelRowIndex, 13, intParamExcelRowIndex, 13);
			exlParamExcelFile.Line(intParamExcelRowIndex, 15, intParamExcelRowIndex, 15);
			exlParamExcelFile.Line(intParamExcelRowIndex, 17, intParamExcelRowIndex, 17);
			exlParamExcelFile.Line(intParamExcelRowIndex, 19, intParamExcelRowIndex, 19);
			exlParamExcelFile.Line(intParamExcelRowIndex, 21, intParamExcelRowIndex, 21);
			exlParamExcelFile.Line(intParamExcelRowIndex, 23, intParamExcelRowIndex, 23);
			exlParamExcelFile.Line(intParamExcelRowIndex, 25, intParamExcelRowIndex, 25);
		}
		#endregion-----------------------------------------------------メソッド
	}
}
