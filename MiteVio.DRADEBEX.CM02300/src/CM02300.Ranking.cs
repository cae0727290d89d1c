/*
 * Ranks the athletes of one heat of an attempt-based event, moves the grid cursor to the next
 * attempt to enter, and reads and writes their result rows. GetMainData rebuilds m_List from the
 * database and gives each athlete six attempt slots; SetJyuni then sorts m_List and assigns JYUNI
 * from that order. MoveNext, IsEndSigi and IsChkSigi read the first m_Sigisu attempts of each
 * SIGILIST by position, so m_Sigisu must not exceed the six slots GetMainData creates.
 * MakeCommentString adds or removes the comment matched by m_CommentStr2 and can persist it inside
 * a transaction. The result-row insert and update helpers key each row by m_Taikaino, the KYOGINO,
 * SUBNO, ROUNDNO and KUMINO of m_Data, and a lane.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;

using System.Media;
using System.Windows.Forms;
using GenericCodeMap = MiteVio.DRADEBEX.CoreGadgets.CodeMap.GenericCodeMap;
using GenericCodeValue = MiteVio.DRADEBEX.CoreGadgets.CodeMap.GenericCodeValue;
using AthleticEventMap = MiteVio.DRADEBEX.CoreGadgets.CodeMap.AthleticEventMap;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;
using MiteVio.DRADEBEX.CoreGadgets.PageBuilder;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.ClientUtilities;
using MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema;

namespace MiteVio.DRADEBEX.CM02300
{
	public partial class CM02300  : UserControl, MiteVio.DRADEBEX.CoreGadgets.PageBuilder.IPage, MiteVio.DRADEBEX.CoreGadgets.PageBuilder.IHostFunctionClient
	{
		#region 独自関数エリア

		/// <summary>
		/// ソートの正しい順番に直す
		/// </summary>
		private void SetJyuni()
		{
			// Attempts are first sorted with CompareSigi, so the comparisons below, including
			// CompareSigiList, run on attempts in that order.
			int j, j2;

			//選手のリストの並びを試技順に（一応重要であれば使用するかもしれない）
			for (j = 0; j < m_List.Count; j++)
			{
				m_List[j].SIGILIST.Sort(CompareSigi);
			}
			//選手のリストを判定順にソート
			m_List.Sort(CompareHantei);

			//順位付け
			for (j = 0; j < m_List.Count; j++)
			{
				//記録がなく上位入賞でない場合は順位0
				if (m_List[j].KIROKU != 0 && m_List[j].OPENFLG == 0)
				{
					// Position in the CompareHantei order gives the provisional place, so index 0
					// gets 1. Entries with KIROKU 0 or a nonzero OPENFLG get 0 and are skipped by
					// the tie check below.
					m_List[j].JYUNI = j + 1;
				}
				else
				{
					m_List[j].JYUNI = 0;
				}

				//２人目以降
				if ((j != 0) && (m_List[j].JYUNI != 0))
				{
					//同記録の場合
					if (m_List[j - 1].KIROKU == m_List[j].KIROKU)
					{
						// Both places are written to the trace listeners before the tie is
						// resolved.
						Trace.WriteLine(m_List[j].JYUNI.ToString());
						Trace.WriteLine(m_List[j - 1].JYUNI.ToString());

						//同等の試技がなければ順位のつけ直し
						if (CompareSigiList(m_List[j - 1].SIGILIST, m_List[j].SIGILIST) != 0)
						{
							m_List[j].JYUNI = j + 1;
						}
						//あれば同順位
						else
						{
							// With equal KIROKU and equal attempt lists the previous place is
							// copied, otherwise j + 1 stays. Example: sorted KIROKU 700, 650, 650,
							// 600 with equal attempts for the two 650s gives 1, 2, 2, 4. If the
							// previous entry had place 0, a tie copies 0.
							m_List[j].JYUNI = m_List[j - 1].JYUNI;
						}
					}
				}
			}

			//選手のリストの並びを元に戻す（今は不要かもしれない）
			for (j2 = 0; j2 < m_List.Count; j2++)
			{
				// Puts the attempts back with CompareSigino. MoveNext, IsEndSigi and IsChkSigi
				// index SIGILIST by position, which GetMainData set up as SIGINO - 1.
				m_List[j2].SIGILIST.Sort(CompareSigino);
			}
		}
		/// <summary>
		/// 次の試技へ移動する
		/// 判読表示の上部を基準として下に移動
		/// 一括入力ON　左から順に判読表示の現在位置に近い順に対象行を探す
		/// 一括入力OFF　右回りで次に入力していない欄を表示しているものをターゲットとして探す
		/// </summary>
		private void MoveNext()
		{
			// The current sort is saved and the grid is sorted by lane so that row index order
			// follows lane. At the end the saved sort is restored only when it was ascending or
			// descending; otherwise the grid stays lane-sorted.
			SortOrder sortOrder = dataGridMain.SortOrder;
			DataGridViewColumn column = dataGridMain.SortedColumn;
			dataGridMain.Sort(dataGridMain.Columns["colLane"], ListSortDirection.Ascending);

			// With batch input on, the search goes row by row. In each eligible row from the
			// current row downward, the leftmost attempt with KIROKU 0 is chosen; if none is
			// found, rows above the current row are tried from the top.
			if (checkBoxBatchInput.Checked)
			{
				bool found = false;
				bool isFirst = true;
				//フォーカスされた欄の試技番号を取得
				int focusSigI = 0;
				// Attempt index of the focused column: columns 5, 6, 7, 9, 10 and 12 map to 0
				// through 5, and any other column leaves 0.
				if (dataGridMain.CurrentCell.ColumnIndex == 5)
				{
					focusSigI = 0;
				}
				else if (dataGridMain.CurrentCell.ColumnIndex == 6)
				{
					focusSigI = 1;

				}
				else if (dataGridMain.CurrentCell.ColumnIndex == 7)
				{
					focusSigI = 2;

				}
				else if (dataGridMain.CurrentCell.ColumnIndex == 9)
				{
					focusSigI = 3;

				}
				else if (dataGridMain.CurrentCell.ColumnIndex == 10)
				{
					focusSigI = 4;

				}
				else if (dataGridMain.CurrentCell.ColumnIndex == 12)
				{
					focusSigI = 5;
				}

				//判読表示が見える上の行について入力対象を探す
				foreach (DataGridViewRow item in dataGridMain.Rows)
				{
					// Only rows at or below the current row are searched here; each row's athlete
					// is found by matching the grid's first cell against KYOGISYANO.
					if (dataGridMain.CurrentCell.RowIndex <= item.Index)
					{
						CM02300DataUnit data = m_List.Find(n => n.KYOGISYANO == Convert.ToInt32(item.Cells[0].Value));

						// Only athletes whose PLUS is not the RankedByOrder code and whose
						// SYUKKETU is the Presence code are candidates. GetMainData sets
						// RankedByOrder for athletes at or above the qualifying mark outside the
						// final.
						if (data.PLUS != GenericCodeMap.GroupOf("AdvancingType")["RankedByOrder"].Code && data.SYUKKETU == GenericCodeMap.GroupOf("Attendance")["Presence"].Code)
						{
							for (int selectSigI = 0; selectSigI < m_Sigisu; selectSigI++)
							{
								//左から順に試技入力欄の記録の入っていない判読表示の近い行のものを候補とする
								//最初の行はフォーカス欄以降のみを候補とする
								if (!isFirst||focusSigI <= selectSigI)
								{
									// IsEndSigi is tested on the whole list, so a row whose
									// attempts have ended is skipped whichever empty slot is
									// reached.
									if (data.SIGILIST[selectSigI].KIROKU == 0 && !IsEndSigi(data.SIGILIST) && !found)
									{
										dataGridMain.CurrentCell = item.Cells["colSigi" + (selectSigI + 1)];
										found = true;
										break;
									}
								}

							}
							if (found)
							{
								break;
							}
							isFirst =false;
						}
					}
				}

				// Wrap-around pass over the rows above the current row, with no focus restriction.
				// If nothing is found here either, the current cell is left unchanged.
				if (!found)
				{
					//下の行に対象がなければ先頭から現在行の手前までの行を探す
					foreach (DataGridViewRow item in dataGridMain.Rows)
					{
						if (dataGridMain.CurrentCell.RowIndex <= item.Index)
						{
							break;
						}

						CM02300DataUnit data = m_List.Find(n => n.KYOGISYANO == Convert.ToInt32(item.Cells[0].Value));
						if (data.PLUS != GenericCodeMap.GroupOf("AdvancingType")["RankedByOrder"].Code && data.SYUKKETU == GenericCodeMap.GroupOf("Attendance")["Presence"].Code)
						{
							for (int selectSigI = 0; selectSigI < m_Sigisu; selectSigI++)
							{
								//左から順に記録がなければ対象とする
								if (data.SIGILIST[selectSigI].KIROKU == 0 && !IsEndSigi(data.SIGILIST) && !found)
								{
									dataGridMain.CurrentCell = item.Cells["colSigi" + (selectSigI + 1)];
									found = true;
									break;
								}
							}
							if (found)
							{
								break;
							}
						}
					}
				}
			}
			else
			{
				//チェックボックスが外れている
				bool found = false;

				//フォーカスされた欄の試技番号を取得
				int focusSigI = 0;
				if (dataGridMain.CurrentCell.ColumnIndex == 5)
				{
					focusSigI = 0;
				}
				else if (dataGridMain.CurrentCell.ColumnIndex == 6)
				{
					focusSigI = 1;

				}
				else if (dataGridMain.CurrentCell.ColumnIndex == 7)
				{
					focusSigI = 2;

				}
				else if (dataGridMain.CurrentCell.ColumnIndex == 9)
				{
					focusSigI = 3;

				}
				else if (dataGridMain.CurrentCell.ColumnIndex == 10)
				{
					focusSigI = 4;

				}
				else if (dataGridMain.CurrentCell.ColumnIndex == 12)
				{
					focusSigI = 5;
				}
				// Without batch input the search goes attempt by attempt. For the focused attempt
				// only rows after the current row qualify; for each later attempt every row
				// qualifies from the top. Example: focus on row 3, column 6 (index 1) tries index
				// 1 in rows 4 onward, then index 2 from row 0. Unlike batch mode, the slot's own
				// KIROKU is not tested.
				for (int selectSigI = 0; selectSigI < m_Sigisu; selectSigI++)
				{
					//フォーカスしられていない試技番号に対して
					if (selectSigI >= focusSigI)
					{
						//行毎に見て
						foreach (DataGridViewRow item in dataGridMain.Rows)
						{
							//フォーカスしている行の試技番号より後の試技数、あるいは次の行
							if ((selectSigI != focusSigI) ||
								(dataGridMain.CurrentCell.RowIndex < item.Index))
							{
								CM02300DataUnit data = m_List.Find(n => n.KYOGISYANO == Convert.ToInt32(item.Cells[0].Value));

								//ラウンドが順位決定以外だったら
								if (data.PLUS != GenericCodeMap.GroupOf("AdvancingType")["RankedByOrder"].Code)
								{
									//８位決定は３回目記録済みだったら止め以外のみ判読表示
									//それ以外の場合は競技者のみ表示
									//出場していて試技が終了していない選手を条件とする
									if (selectSigI <= 2 || m_Best8 == 0 || data.TOP8SIGIJYUN3 != 0)
									{
										if (data.SYUKKETU == GenericCodeMap.GroupOf("Attendance")["Presence"].Code && !IsEndSigi(data.SIGILIST))
										{
											dataGridMain.CurrentCell = item.Cells["colSigi" + (selectSigI + 1)];
											found = true;
											break;
										}
									}
								}
							}
						}
					}
					if (found)
					{//見つかったら終了
						break;
					}
				}
			}
			if (sortOrder == SortOrder.Ascending)
			{
				dataGridMain.Sort(column, ListSortDirection.Ascending);
			}
			else if (sortOrder == SortOrder.Descending)
			{
				dataGridMain.Sort(column, ListSortDirection.Descending);
			}


		}
		/// <summary>
		/// 種目の打ち切りをするかどうかを調べる
		/// 途中で打ち切ってじゃないかがわかればよい
		/// </summary>
		private bool IsEndSigi(List<CM02300DataUnitSub> list)
		{
			// Returns true as soon as any of the first m_Sigisu attempts is -3; otherwise returns
			// true only when every one of them is -1 or -2. Example with m_Sigisu 3: -1, -2, -1
			// gives true, and -1, 0, 0 gives false. With m_Sigisu 0 the loop never runs and the
			// result is true.
			bool rt = true;

			//-3:Abstention、-1:Failure、-2:Passで無ければfalse
			for (int sigi = 0; sigi < m_Sigisu; sigi++)
			{

				if (list[sigi].KIROKU == -3M)
				{
					return true;
				}
				if (list[sigi].KIROKU != -2M &&
					list[sigi].KIROKU != -1M)
				{
					rt = false;
				}
			}

			return rt;
		}
		/// <summary>
		/// 種目の打ち切りをするかどうかを調べる
		/// この番号の試技を打ち切りできるかを調べる
		/// </summary>
		private bool IsChkSigi(List<CM02300DataUnitSub> list)
		{
			// Returns true at once on any -3. Otherwise count tracks -1 and -2 values, and after
			// the third attempt the result is true only when all three were -1 or -2. Each later
			// attempt with a nonzero KIROKU resets the result to false, unless all m_Sigisu
			// attempts are -1 or -2. Example with m_Sigisu 6: -1, -1, -1, 0, 0, 0 gives true, and
			// -1, -1, -1, -2, 0, 0 gives false. With m_Sigisu below 3 the result is false unless a
			// -3 appears.
			bool rt = false;
			int count = 0;

			//-3:Abstentionならtrue、-1:Failure、-2:Passを数える
			for (int sigi = 0; sigi < m_Sigisu; sigi++)
			{

				if (list[sigi].KIROKU == -3M)
				{
					return true;
				}
				if (list[sigi].KIROKU == -1M ||
					 list[sigi].KIROKU == -2M)
				{
					//失敗もしくはパス
					count++;
				}

				//試技が３回まで終了
				if (3 == sigi + 1)
				{
					if (count == 3)
					{
						rt = true;
					}
				}
				else if (3 < sigi + 1)
				{
					//次の試技入力なし
					if (list[sigi].KIROKU != 0)
					{
						rt = false;
					}
					//カウントを調べ0でなければ
					if (count == m_Sigisu)
					{
						rt = true;
					}
				}
			}

			return rt;
		}
		/// <summary>
		/// 記録データ(投てきなどの記録は500=5mではなく500:5.00としてDBに格納しているので表示の際は調整している
		/// 記録の内容を文字列に変更して返す
		/// </summary>
		private string MakeKirokuString(decimal kiroku,int kirokuKubun)
		{
			// 0 gives an empty string, and -3, -1 and -2 give the titles of the Abstention,
			// Failure and Pass entries of the AttemptResult group. Positive values go to
			// RecordConverter.ConvertToString with kirokuKubun, and any other negative value gives
			// an empty string.
			string sRtn = string.Empty;

			//記録がなかったら表示ブランク
			if (kiroku == 0M) return sRtn;

			if (kiroku == -3M)
			{
				//欠場で終了
				sRtn = GenericCodeMap.GroupOf("AttemptResult")["Abstention"].Title;
			}
			else if (kiroku == -1M)
			{
				//失敗で終了
				sRtn = GenericCodeMap.GroupOf("AttemptResult")["Failure"].Title;
			}
			else if (kiroku == -2M)
			{
				//パスで終了
				sRtn = GenericCodeMap.GroupOf("AttemptResult")["Pass"].Title;
			}
			else if (kiroku > 0M)
			{
				//通常記録
				sRtn = RecordConverter.ConvertToString(kirokuKubun, 0, kiroku);
			}
			else
			{
				sRtn = string.Empty;
			}

			return sRtn;

		}
		/// <summary>
		/// コメントマスタから該当情報を取得する
		/// </summary>
		private string[] GetCommentInfo(string chkstring)
		{
			//新規
			string[] strcomowk = new string[2];

			// Returns null for a null argument, or when no entry of m_DataSEL060a has a
			// COMMENTRYAKU equal to it under the culture-sensitive string.CompareTo. On the first
			// match it returns two elements: COMMENTNO as text and COMMENTRYAKU.
			if (null == chkstring)
			{
				//NULLの場合
				return null;
			}

			bool blnFlg = false;
			//コメントマスタより検索
			foreach (var item in m_DataSEL060a)
			{
				//終了を除きコメントマスタより該当情報をを取得する
				if (item.COMMENTRYAKU.CompareTo(chkstring) == 0)
				{
					strcomowk[0] = item.COMMENTNO.ToString();
					strcomowk[1] = item.COMMENTRYAKU;
					blnFlg = true;
					break;
				}
			}
			if (blnFlg)
			{
				return strcomowk;
			}

			return null;

		}
		/// <summary>
		/// 試技結果を入力後の判定を行いコメントを作成する
		/// 現在終了のみ
		/// </summary>
		private string MakeCommentString(CM02300DataUnit list, bool DbFlg = false)
		{
			// Keeps the comment found for m_CommentStr2 in step with the attempts: it is wanted
			// when KIROKU is 0 and IsChkSigi is true, and unwanted otherwise. Whether it is
			// present is a substring test with Contains. With DbFlg false the unit is not changed
			// and only the resulting comment is returned. With DbFlg true, COMMENT and
			// COMMENTRYAKU are updated and written when an add or remove happened. If nothing
			// matches m_CommentStr2, COMMENTRYAKU is returned untouched.
			string sRtn = string.Empty;
			bool blnFlg = false;

			//追加・削除処理
			//ＮＭコメントマスタ情報の取得
			string[] cominfo = GetCommentInfo(m_CommentStr2);

			// COMMENTRYAKU is dereferenced below through Length, so it must not be null on this
			// path.
			if (null != cominfo)
			{
				//記録なしで最低３回以上試技をしている
				if (list.KIROKU == 0 && IsChkSigi(list.SIGILIST))
				{
					//既にコメントが入っている場合
					if (list.COMMENTRYAKU.Length > 0 && list.COMMENTRYAKU.Contains(cominfo[1]))
					{
						//そのまま
						sRtn = list.COMMENTRYAKU;
					}
					else
					{
						// Works on copies so that with DbFlg false the unit keeps its old comment.
						string strComm = list.COMMENT;
						string strComr = list.COMMENTRYAKU;

						//コメントを追加する
						AppendNmComment(ref strComm, ref  strComr, cominfo);

						//DBへの反映を指示がある場合
						if (DbFlg)
						{
							list.COMMENT = strComm;
							list.COMMENTRYAKU = strComr;
							sRtn = list.COMMENTRYAKU;
							blnFlg = true;
						}
						//DBへのｙ反映の指示がなかった場合は作成したコメントのみかえす
						else
						{
							sRtn = strComr;
						}
					}
				}
				else
				{
					//既にコメントが入っている場合
					if (list.COMMENTRYAKU.Length > 0 && list.COMMENTRYAKU.Contains(cominfo[1]))
					{
						string strComm = list.COMMENT;
						string strComr = list.COMMENTRYAKU;

						//コメントから削除
						RemoveNmComment(ref strComm, ref  strComr, cominfo);

						//DBの反映指示がある場合
						if (DbFlg)
						{
							list.COMMENT = strComm;
							list.COMMENTRYAKU = strComr;
							sRtn = list.COMMENTRYAKU;
							blnFlg = true;
						}
						//なかったらコメントを作成のみ
						else
						{
							sRtn = strComr;
						}
					}
					else
					{
						sRtn = list.COMMENTRYAKU;
					}
				}

				if (blnFlg)
				{
					// The update runs first, and an insert follows only when UpdateResultComment
					// returns 0, so a lane without a result row gets one. The event state is then
					// set to the UnderDiscussion code, and both writes are committed together.
					using (TransactionHelper.Scope)
					{
						//結果体より該当番の取得的な
						if (UpdateResultComment(list.LANE, list.COMMENT) == 0)
						{
							//結果よコメント情報の登録
							InsertResult_Comment(list.LANE, list.COMMENT);
						}

						//状態を行う（競技中）
						UpdateKyogiFlg(GenericCodeMap.GroupOf("EventState").GetValue("UnderDiscussion").Code);
						DataAccessClient.Commit();
					}
				}
			}
			else
			{
				sRtn = list.COMMENTRYAKU;
			}

			return sRtn;

		}
		#endregion


		#region 補助メソッド群

		/// <summary>
		/// KYOGIGATTAI から呼び出し元の競技実施回を求める
		/// </summary>
		private int GetKyogiNoForKyogiGattai(int intParamTaikaino, int intParamGaiitaiNo, int intParamKyogisyaNo)
		{
			
			// Returns the KYOGINO of the first row SEL0640 finds for the meet, athlete and
			// GATTAINO, or -1 when none is found; any further rows are ignored.
			int intReturn = -1;
			SQL_SEL0640 trnClsSQL_SEL0640 = ResultRegistration.ExecuteSQL_SEL0640(new SQL_SEL0640Parameters
			{
				TAIKAINO = intParamTaikaino,
				KYOGISYANO = intParamKyogisyaNo,
				GATTAINO = intParamGaiitaiNo
			});

			if ( trnClsSQL_SEL0640.Items.Length > 0 ){
				//trnClsSQL_SEL0640.ItemsのLength（複数）捜すものが重複しているはずなのだが、
				intReturn = trnClsSQL_SEL0640.Items[0].KYOGINO;
			}

			return intReturn;

		}

		/// <summary>
		/// 再記録等⇒m_RekidaiList　SQLで読み込んだ再記録等を入れる変数。競技会番号＋subno＋round＋kumino＋laneで特定。
		/// </summary>
		private void SetRekidaiDataByKyogiNo(int intParamKyogiiNo)
		{
			// Finds the m_RekidaiListEx entry for the given KYOGINO and makes m_RekidaiList a new
			// list of its items, after clearing the previous list object, which also empties it
			// for any other holder. An empty LIST leaves m_RekidaiList as an empty list. When
			// there is no entry or no LIST, m_RekidaiList is left unchanged.
			int intCount = 1;
			//指定した大会実施回のインスタンスを取得
			CM02300.SetRekidaiKirokuData trnS_GetRekidaiKirokuData =
				m_RekidaiListEx.Find(n => n.KYOGINO == intParamKyogiiNo);

			try
			{

				if (trnS_GetRekidaiKirokuData != null
					&& trnS_GetRekidaiKirokuData.LIST != null)
				{
					if (trnS_GetRekidaiKirokuData.LIST.Count > 0)
					{
						intCount = trnS_GetRekidaiKirokuData.LIST.Count;
						CM02600DataUnit[] items = new CM02600DataUnit[intCount];
						try
						{
							trnS_GetRekidaiKirokuData.LIST.CopyTo(items);
							if (m_RekidaiList != null)
							{
								m_RekidaiList.Clear();
								m_RekidaiList = null;
							}
							// A new List is built from the copied array, so adding to or removing
							// from m_RekidaiList does not change the entry's LIST.
							m_RekidaiList = new List<CM02600DataUnit>(items);
						}
						finally
						{
							items = null;
						}
					}
					else
					{//空データで満たしてForが回らないようにする
						if (m_RekidaiList == null)
						{
							m_RekidaiList = new List<CM02600DataUnit>();
						}
						else
						{
							m_RekidaiList.Clear();
						}
					}
				}
			}
			finally
			{
				trnS_GetRekidaiKirokuData = null;
			}
		}


		#endregion

		#region データ取得エリア

		/// <summary>
		/// Rebuilds m_List from the database with one SEL062e query for the heat, then one SEL062f
		/// query per athlete, by lane, for the attempt rows.
		/// </summary>
		private void GetMainData()
		{
			m_List.Clear();

			// ★TABLE
			// RESULT
			SQL_SEL062eParameters _SQL_SEL062eParameters = new SQL_SEL062eParameters();
			_SQL_SEL062eParameters.TAIKAINO = m_Taikaino;
			_SQL_SEL062eParameters.KYOGINO = m_Data.KYOGINO;
			_SQL_SEL062eParameters.SUBNO = m_Data.SUBNO;
			_SQL_SEL062eParameters.ROUNDNO = m_Data.ROUNDNO;
			_SQL_SEL062eParameters.KUMINO = m_Data.KUMINO;
			_SQL_SEL062eParameters.ROUNDNO_PRE = m_Data.PREROUNDNO;//大会の実施回にある抽選のラウンド番号 ⇒ ★MN00900 (=T_GetRound().ROUNDNO)
			SQL_SEL062e s_062e = ResultRegistration.ExecuteSQL_SEL062e(_SQL_SEL062eParameters);

			foreach (var trnData in s_062e)
			{
				CM02300DataUnit cm02300Data = new CM02300DataUnit(trnData);

				cm02300Data.COMMENTRYAKU = GetCommentString(trnData.RCOMMENT);

				//決勝でなく、大会実施回の競技決勝での打ち切り判定記録より大きいかどうかのboolean
				if (m_Data.ROUNDNO != GenericCodeMap.GroupOf("RoundCode").GetValue("Final").Code
					&& trnData.KIROKU >= m_Data.TUKAKIROKU
					&& trnData.OPENFLG == 0
					)
				{
					// Outside the final, an athlete with OPENFLG 0 and KIROKU at or above
					// TUKAKIROKU gets the RankedByOrder code in PLUS, and MoveNext then skips that
					// athlete. Example: TUKAKIROKU 750 and KIROKU 760 in a non-final round sets
					// it.
					cm02300Data.PLUS = GenericCodeMap.GroupOf("AdvancingType")["RankedByOrder"].Code;
				}
				

				List<CM02300DataUnitSub> sigiList = new List<CM02300DataUnitSub>();

				SQL_SEL062fParameters _SQL_SEL062fParameters = new SQL_SEL062fParameters();
				_SQL_SEL062fParameters.TAIKAINO = m_Taikaino;
				_SQL_SEL062fParameters.KYOGINO = m_Data.KYOGINO;
				_SQL_SEL062fParameters.SUBNO = m_Data.SUBNO;
				_SQL_SEL062fParameters.ROUNDNO = m_Data.ROUNDNO;
				_SQL_SEL062fParameters.KUMINO = m_Data.KUMINO;
				_SQL_SEL062fParameters.LANE = cm02300Data.LANE;

				//中へ試技情報をセットする
				SQL_SEL062f sSQL_SEL062f = ResultRegistration.ExecuteSQL_SEL062f(_SQL_SEL062fParameters);

				// Six slots numbered 1 to 6 are always created, so attempts the query does not
				// return keep the defaults of CM02300DataUnitSub, and a slot's position equals
				// SIGINO - 1.
				for (int sigiInit = 0; sigiInit < 6; sigiInit++)
				{
					CM02300DataUnitSub sigiItem = new CM02300DataUnitSub();
					sigiItem.SIGINO = sigiInit + 1;
					sigiList.Add(sigiItem);
				}

				foreach (var sigiData in sSQL_SEL062f)
				{
					// Each returned row fills the slot at SIGINO - 1, so SIGINO must be 1 to 6; a
					// repeated SIGINO is passed to the same slot again.
					sigiList[sigiData.SIGINO - 1].SetData(sigiData);
					sigiList[sigiData.SIGINO - 1].KYOGISYANO = trnData.KYOGISYANO;
				}

				//試技情報のセットする
				cm02300Data.SIGILIST = sigiList;

				//集団へ加える
				m_List.Add(cm02300Data);

			}

		}

		#endregion

		#region DB操作エリア

		/// <summary>
		/// Sets KYOGIFLG, with an empty HOST, for the event round; the key includes neither KUMINO
		/// nor lane.
		/// </summary>
		private void execSQL_UPD0601(int kyogiflg)
		{
			ResultRegistration.ExecuteSQL_UPD0601(new SQL_UPD0601Parameters
			{
				TAIKAINO = m_Taikaino,
				KYOGINO = m_Data.KYOGINO,
				SUBNO = m_Data.SUBNO,
				ROUNDNO = m_Data.ROUNDNO,
				KYOGIFLG = kyogiflg,
				HOST = String.Empty
			});
		}

		private void InsertResult(int lane)
		{
			// Inserts an empty result row for a lane, with place 0, KIROKU 0 and an empty EXTEND1.
			InsertResult(lane, 0, 0 , string.Empty, 0, 0);
		}

		/// <summary>
		/// EXTEND1 takes kaze. EXTEND3 and EXTEND4 take tokuten and isEditTokuten as text only when
		/// SYUMOKUKUBUN equals the Mixed event code, and are empty otherwise. PLUS, RANK,
		/// SANKOKIROKU and RCOMMENT are always reset.
		/// </summary>
		private void InsertResult(int lane, int jyuni, decimal kiroku, string kaze, int tokuten, int isEditTokuten)
		{
			SQL_INS0606Parameters InsertParam = new SQL_INS0606Parameters();

			InsertParam.TAIKAINO = m_Taikaino;
			InsertParam.KYOGINO = m_Data.KYOGINO;
			InsertParam.SUBNO = m_Data.SUBNO;
			InsertParam.ROUNDNO = m_Data.ROUNDNO;
			InsertParam.KUMINO = m_Data.KUMINO;
			InsertParam.LANE = lane;
			InsertParam.JYUNI = jyuni;
			InsertParam.KIROKU = kiroku;

			InsertParam.PLUS = 0;
			InsertParam.RANK = 0;
			InsertParam.SANKOKIROKU = string.Empty;
			InsertParam.RCOMMENT = string.Empty;
			InsertParam.EXTEND1 = kaze;
			InsertParam.EXTEND2 = string.Empty;
			if (m_Data.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("Mixed")).Code)
			{
				InsertParam.EXTEND3 = tokuten.ToString();
				InsertParam.EXTEND4 = isEditTokuten.ToString();
			}
			else
			{
				InsertParam.EXTEND3 = String.Empty;
				InsertParam.EXTEND4 = String.Empty;
			}
			InsertParam.EXTEND5 = String.Empty;

			ResultRegistration.ExecuteSQL_INS0606(InsertParam);
		}

		private void InsertResult(int lane, int plus)
		{
			// Inserts a row with only PLUS set; UpdatePlus calls it when its update returns 0.
			ResultRegistration.ExecuteSQL_INS0606(new SQL_INS0606Parameters
			{
				TAIKAINO = m_Taikaino,
				KYOGINO = m_Data.KYOGINO,
				SUBNO = m_Data.SUBNO,
				ROUNDNO = m_Data.ROUNDNO,
				KUMINO = m_Data.KUMINO,
				LANE = lane,
				JYUNI = 0,
				KIROKU = 0,
				PLUS = plus,
				RANK = 0,
				SANKOKIROKU = string.Empty,
				RCOMMENT = string.Empty,
				EXTEND1 = string.Empty,
				EXTEND2 = string.Empty,
				EXTEND3 = string.Empty,
				EXTEND4 = string.Empty,
				EXTEND5 = string.Empty
			});
		}

		private int UpdateResultKiroku(int lane, int jyuni, decimal kiroku, string kaze, int tokuten , int isEditTokuten)
		{
			// For a Mixed event, EXTEND3 and EXTEND4 get tokuten and isEditTokuten as text only
			// when kiroku or tokuten is positive; otherwise, and for all other events, they are
			// empty strings. Example: Mixed with kiroku 0 and tokuten 0 writes two empty strings.
			string wind = string.Empty;
			string manual = string.Empty;
			if (m_Data.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("Mixed")).Code)
			{
				if (kiroku > 0 || tokuten >0){
					wind = tokuten.ToString();
					manual = isEditTokuten.ToString();
				}
			}

			return ResultRegistration.ExecuteSQL_UPD0613(new SQL_UPD0613Parameters
			{
				TAIKAINO = m_Taikaino,
				KYOGINO = m_Data.KYOGINO,
				SUBNO = m_Data.SUBNO,
				ROUNDNO = m_Data.ROUNDNO,
				KUMINO = m_Data.KUMINO,
				LANE = lane,
				JYUNI = jyuni,
				KIROKU = kiroku,
				EXTEND1 = kaze,
				EXTEND3 = wind,
				EXTEND4 = manual
			});
		}

		/// <summary>
		/// Updates PLUS for the lane; when ExecuteSQL_UPD0620 returns 0, inserts a new row carrying
		/// that PLUS instead.
		/// </summary>
		private void UpdatePlus(int lane, int plus)
		{
			//更新の結果影響を受けた行数=0
			if (ResultRegistration.ExecuteSQL_UPD0620(new SQL_UPD0620Parameters
			{
				TAIKAINO = m_Taikaino,
				KYOGINO = m_Data.KYOGINO,
				SUBNO = m_Data.SUBNO,
				ROUNDNO = m_Data.ROUNDNO,
				KUMINO = m_Data.KUMINO,
				LANE = lane,
				PLUS = plus
			}) == 0)
			{
				//得点背景のデータを入れる
				InsertResult(lane, plus);
			}
		}

		/// <summary>
		/// Uses the same keys as UpdateResultKiroku, but for a Mixed event EXTEND3 and EXTEND4 are
		/// always filled, so tokuten 0 is written as "0" rather than an empty string.
		/// </summary>
		private int UpdateResult(int lane, int jyuni, decimal kiroku, string kaze, int tokuten, int isManualTokuten)
		{
			SQL_UPD0619Parameters _SQL_UPD0619Parameters = new SQL_UPD0619Parameters();
			_SQL_UPD0619Parameters.TAIKAINO = m_Taikaino;
			_SQL_UPD0619Parameters.KYOGINO = m_Data.KYOGINO;
			_SQL_UPD0619Parameters.SUBNO = m_Data.SUBNO;
			_SQL_UPD0619Parameters.ROUNDNO = m_Data.ROUNDNO;
			_SQL_UPD0619Parameters.KUMINO = m_Data.KUMINO;
			_SQL_UPD0619Parameters.LANE = lane;
			_SQL_UPD0619Parameters.JYUNI = jyuni;
			_SQL_UPD0619Parameters.KIROKU = kiroku;
			_SQL_UPD0619Parameters.EXTEND1 = kaze;

			if (m_Data.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("Mixed")).Code)
			{
				_SQL_UPD0619Parameters.EXTEND3 = tokuten.ToString();
				_SQL_UPD0619Parameters.EXTEND4 = isManualTokuten.ToString();
			}
			else
			{
				_SQL_UPD0619Parameters.EXTEND3 = String.Empty;
				_SQL_UPD0619Parameters.EXTEND4 = String.Empty;
			}

			return ResultRegistration.ExecuteSQL_UPD0619(_SQL_UPD0619Parameters);
		}

		private int UpdateResultComment(int lane, string comment)
		{
			// MakeCommentString inserts through InsertResult_Comment when this returns 0.
			return ResultRegistration.ExecuteSQL_UPD0606(new SQL_UPD0606Parameters
			{
				TAIKAINO = m_Taikaino,
				KYOGINO = m_Data.KYOGINO,
				SUBNO = m_Data.SUBNO,
				ROUNDNO = m_Data.ROUNDNO,
				KUMINO = m_Data.KUMINO,
				LANE = lane,
				RCOMMENT = comment
			});
		}

		private void InsertResult_Comment(int lane, string comment)
		{
			// Creates a result row whose only content is RCOMMENT, with place, KIROKU and PLUS set
			// to 0.
			ResultRegistration.ExecuteSQL_INS0606(new SQL_INS0606Parameters
			{
				TAIKAINO = m_Taikaino,
				KYOGINO = m_Data.KYOGINO,
				SUBNO = m_Data.SUBNO,
				ROUNDNO = m_Data.ROUNDNO,
				KUMINO = m_Data.KUMINO,
				LANE = lane,
				JYUNI = 0,
				KIROKU = 0,
				PLUS = 0,
				RANK = 0,
				SANKOKIROKU = string.Empty,
				RCOMMENT = comment,
				EXTEND1 = string.Empty,
				EXTEND2 = string.Empty,
				EXTEND3 = string.Empty,
				EXTEND4 = string.Empty,
				EXTEND5 = string.Empty
			});
		}

		/// <summary>
		/// Insert counterpart of UpdateResultJyuni: writes only JYUNI, with every other column zero
		/// or empty.
		/// </summary>
		private void InsertResultJyuni(int lane, int jyuni)
		{
			SQL_INS0606Parameters sParams = new SQL_INS0606Parameters();

			sParams.TAIKAINO = m_Taikaino;
			sParams.KYOGINO = m_Data.KYOGINO;
			sParams.SUBNO = m_Data.SUBNO;
			sParams.ROUNDNO = m_Data.ROUNDNO;
			sParams.KUMINO = m_Data.KUMINO;
			sParams.LANE = lane;
			sParams.JYUNI = jyuni;
			sParams.KIROKU = 0;
			sParams.PLUS = 0;
			sParams.RANK = 0;
			sParams.SANKOKIROKU = string.Empty;
			sParams.RCOMMENT = string.Empty;
			sParams.EXTEND1 = string.Empty;
			sParams.EXTEND2 = string.Empty;
			sParams.EXTEND3 = string.Empty;
			sParams.EXTEND4 = string.Empty;
			sParams.EXTEND5 = string.Empty;

			ResultRegistration.ExecuteSQL_INS0606(sParams);
		}

		/// <summary>
		/// 結果テーブルの更新
		/// </summary>
		private int UpdateResultJyuni(int lane, int jyuni)
		{
			// Writes only JYUNI for the lane and returns the value of ExecuteSQL_UPD0605.
			SQL_UPD0605Parameters sParams = new SQL_UPD0605Parameters();
			sParams.TAIKAINO = m_Taikaino;
			sParams.KYOGINO = m_Data.KYOGINO;
			sParams.SUBNO = m_Data.SUBNO;
			sParams.ROUNDNO = m_Data.ROUNDNO;
			sParams.KUMINO = m_Data.KUMINO;
			sParams.LANE = lane;
			sParams.JYUNI = jyuni;

			return ResultRegistration.ExecuteSQL_UPD0605(sParams);
		}

		#endregion
	}
}
