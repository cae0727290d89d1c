/*
 * Builds the DataSets behind the results report for one round and heat, and handles the CSV import
 * and export buttons. Each CreateDataSet* method walks the shared competitor list m_List, using
 * the round-level values in m_Data, and fills two tables. The first is a ranking table with one
 * row per competitor; the second holds per-trial rows. The matching CreateDataTable* factory fixes
 * the column order, and every row array must follow it position by position. The Tyoyaku and
 * Toteki builders also read comboBoxViewMode and m_Best8 to filter competitors and to take
 * best-trial snapshots. OnClickButtonInputCSV recomputes m_Best8 after an import, so any builder
 * that runs afterwards sees the new mode.
 */
namespace MiteVio.DRADEBEX.CM02300
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing.Printing;
    using System.Windows.Forms;
    using MiteVio.DRADEBEX.ClientUtilities.CSV;
    using MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema;
    using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
    using MiteVio.DRADEBEX.CoreGadgets.CustomControl;
    using MiteVio.DRADEBEX.CoreGadgets.PageBuilder;
    using MiteVio.DRADEBEX.CoreGadgets.Utilities;

    /// <summary>
    /// 成績一覧
    /// </summary>
    public partial class CM02300 : UserControl, IPage, IHostFunctionClient
    {
        /// <summary>
        /// Returns a DataSet whose table 0 is the Tyoyaku ranking table and whose table 1 is the
        /// Tyoyaku trial table. Each ranking row carries the best mark after three trials and after
        /// five trials, chosen by scanning SIGILIST. Neither table is left empty: a placeholder row
        /// is added when no competitor qualifies.
        /// </summary>
        private DataSet CreateDataSetTyoyaku()
        {
            DataSet dataSet = new DataSet();

            // 順位テーブルの追加
            DataTable dataTableTyoyaku = this.CreateDataTableTyoyaku();
            // In TOP8 mode, a competitor whose TOP8SIGIJYUN3 is 0 is skipped. The trial loop below
            // applies the same test, so both tables list the same competitors.
            for (int kkCnt = 0; kkCnt < this.m_List.Count; kkCnt++)
            {
                if (this.comboBoxViewMode.Text == "TOP8" && this.m_List[kkCnt].TOP8SIGIJYUN3 == 0)
                {
                    continue;
                }

                // A value of -1 means "no trial chosen". sigiSeikaiKirokuId is the running best
                // index. The two snapshot indexes copy it once the scan reaches trial index 3 or
                // 5.
                int sigiSeikaiKiroku3id = -1;
                int sigiSeikaiKiroku5id = -1;
                int sigiSeikaiKirokuId = -1;

                // ROUNDMEI and KUMINO fill the first two columns of CreateDataTableTyoyaku. Every
                // later Add must keep to that column order, because Rows.Add maps values by
                // position.
                List<object> valueList = new List<object>
                                             {
                                                 this.m_Data.ROUNDMEI,
                                                 this.m_Data.KUMINO
                                             };
                // When m_Best8 is 0 the scan is skipped, so both snapshot indexes stay -1 and the
                // best-trial columns receive nulls.
                if (this.m_Best8 == 2 || this.m_Best8 == 1)
                {
                    for (int sigiCnt = 0; sigiCnt < this.m_List[kkCnt].SIGILIST.Count; sigiCnt++)
                    {
                        // When index 3 is reached, the running best has seen only indexes 0 to 2,
                        // so it is copied as the three-trial best. If SIGILIST holds three trials
                        // or fewer, this branch never runs and the snapshot stays -1. With m_Best8
                        // at 1, the scan stops here.
                        if (sigiCnt == 3)
                        {
                            sigiSeikaiKiroku3id = sigiSeikaiKirokuId;

                            if (this.m_Best8 == 1)
                            {
                                break;
                            }
                        }

                        // At index 5 the running best covers indexes 0 to 4 and becomes the
                        // five-trial best. A list of five trials or fewer leaves
                        // sigiSeikaiKiroku5id at -1.
                        if (sigiCnt == 5)
                        {
                            sigiSeikaiKiroku5id = sigiSeikaiKirokuId;
                        }

                        // 1～3回目までの記録を対象に最大記録を取得
                        if (sigiSeikaiKirokuId != -1)
                        {
                            // The comparison is strict, so on equal marks the earlier trial stays
                            // best. The wind tie-break below applies only when SYUMOKUKUBUN equals
                            // the JumpOfLength code.
                            if (this.m_List[kkCnt].SIGILIST[sigiSeikaiKirokuId].KIROKU < this.m_List[kkCnt].SIGILIST[sigiCnt].KIROKU)
                            {
                                sigiSeikaiKirokuId = sigiCnt;
                            }
                            else if (this.m_Data.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("JumpOfLength")).Code 
                                && this.m_List[kkCnt].SIGILIST[sigiSeikaiKirokuId].KIROKU == this.m_List[kkCnt].SIGILIST[sigiCnt].KIROKU)
                            {
                                // 走幅跳は、記録が同記録の場合は風が小さい方を有効とする
                                // 風速は小数点第３位まで有効なため、小数点第３位まで保持する整数に変換して計算を行う。
                                // 変換の際にstringをintに変換するとエラーになることがあるため、convertで変換を行う。
                                string kazeNext = this.m_List[kkCnt].SIGILIST[sigiCnt].KAZE;                  // 次の試技の風速を取得
                                string kazeBase = this.m_List[kkCnt].SIGILIST[sigiSeikaiKirokuId].KAZE;         // 先に処理された試技の風速を取得
                                // Wind is scaled by 1000 into an int: "1.2" becomes 1200 and
                                // "-0.5" becomes -500. A null wind becomes int.MaxValue, so a
                                // trial with no wind never wins a tie against one that has a wind.
                                // An empty string counts as 0.
                                int iKazeNext = 
                                    kazeNext == null
                                    ? int.MaxValue
                                    : kazeNext == string.Empty ? 0 : Convert.ToInt32(Convert.ToDecimal(kazeNext) * 1000);
                                int iKazeBase =
                                    kazeBase == null
                                    ? int.MaxValue
                                    : kazeBase == string.Empty ? 0 : Convert.ToInt32(Convert.ToDecimal(kazeBase) * 1000);

                                // 先に処理された試技の風速の方が大きければidを変更する
                                if (iKazeBase > iKazeNext)
                                {
                                    // Example: trials 6.25 with wind "1.2", then 6.25 with wind
                                    // "0.8". Here iKazeBase is 1200 and iKazeNext is 800, so the
                                    // later trial becomes best. With equal winds, the earlier
                                    // trial is kept.
                                    sigiSeikaiKirokuId = sigiCnt;
                                }
                            }
                        }
                        else
                        {
                            // The first trial seeds the running best, since there is nothing to
                            // compare it with yet.
                            sigiSeikaiKirokuId = sigiCnt;
                        }
                    }
                }

                // 順位
                int jyuni;

                // The checks run in order, so absence wins over every flag. The four sentinels sit
                // just below int.MaxValue, which puts them after every real rank when the Int32
                // JYUNI column is sorted in ascending order. That order is: OPENFLG 1 with a mark,
                // then OPENFLG 0 with no mark, then OPENFLG 1 with no mark, then absent.
                if (this.m_List[kkCnt].SYUKKETU ==
                    GenericCodeMap.GroupOf("Attendance")["Absence"].Code)
                {
                    // 欠場
                    jyuni = int.MaxValue;
                }
                else if (this.m_List[kkCnt].OPENFLG == 1 && this.m_List[kkCnt].KIROKU == 0)
                {
                    // 記録なし
                    jyuni = int.MaxValue - 1;
                }
                else if (this.m_List[kkCnt].OPENFLG == 0 && this.m_List[kkCnt].KIROKU == 0)
                {
                    // 審判なし
                    jyuni = int.MaxValue - 2;
                }
                else if (this.m_List[kkCnt].OPENFLG == 1 && this.m_List[kkCnt].KIROKU > 0)
                {
                    // 試技のみ参加
                    jyuni = int.MaxValue - 3;
                }
                else
                {
                    // The stored JYUNI is used only when none of the cases above match. Examples
                    // are OPENFLG 0 with a mark greater than 0, or any negative KIROKU.
                    jyuni = this.m_List[kkCnt].JYUNI;
                }

                valueList.Add(jyuni);

                // In TOP8 mode, the top-eight order for the active m_Best8 takes the place of LANE
                // in the LANE column. The trial table makes the same substitution, so its LANE
                // value matches the ranking row.
                if (this.comboBoxViewMode.Text == "TOP8" && this.m_Best8 == 1 && this.m_List[kkCnt].TOP8SIGIJYUN3 != 0)
                {
                    valueList.Add(this.m_List[kkCnt].TOP8SIGIJYUN3);
                }
                else if (this.comboBoxViewMode.Text == "TOP8" && this.m_Best8 == 2 && this.m_List[kkCnt].TOP8SIGIJYUN5 != 0)
                {
                    valueList.Add(this.m_List[kkCnt].TOP8SIGIJYUN5);
                }
                else
                {
                    valueList.Add(this.m_List[kkCnt].LANE);
                }

                // One operand is a string, so + concatenates: NUMBER1 "A" with NUMBER2 12 gives
                // "A12", and 1 with 23 gives "123".
                valueList.Add(this.m_List[kkCnt].NUMBER1 + this.m_List[kkCnt].NUMBER2.ToString());
                valueList.Add(this.m_List[kkCnt].KYOGISYAMEI);
                valueList.Add(this.m_List[kkCnt].GAKUNEN);
                valueList.Add(this.m_List[kkCnt].SEINEN);
                valueList.Add(this.m_List[kkCnt].KYOGISYAKANA);
                valueList.Add(this.m_List[kkCnt].KOJINSYOZOKUTIMEI);
                valueList.Add(this.m_List[kkCnt].SYOZOKUMEI);
                valueList.Add(this.m_List[kkCnt].PREKIROKU);

                // This fills BESTKIROKU3, BESTKAZE3 and TOP8SIGIJUN3 from the trial chosen when
                // index 3 was reached.
                if (sigiSeikaiKiroku3id != -1)
                {
                    valueList.Add(this.m_List[kkCnt].SIGILIST[sigiSeikaiKiroku3id].KIROKU);
                    valueList.Add(this.m_List[kkCnt].SIGILIST[sigiSeikaiKiroku3id].KAZE);
                    valueList.Add(this.m_List[kkCnt].TOP8SIGIJYUN3);
                }
                else
                {
                    // The three nulls take the place of the three-trial best columns, so the
                    // columns after them stay in position.
                    for (int valueListCount =0; valueListCount < 3 ; valueListCount++)
                    {
                        valueList.Add(null);
                    }
                }

                // This fills BESTKIROKU5, BESTKAZE5 and TOP8SIGIJUN5 in the same way, using the
                // index-5 snapshot.
                if (sigiSeikaiKiroku5id != -1)
                {
                    valueList.Add(this.m_List[kkCnt].SIGILIST[sigiSeikaiKiroku5id].KIROKU);
                    valueList.Add(this.m_List[kkCnt].SIGILIST[sigiSeikaiKiroku5id].KAZE);
                    valueList.Add(this.m_List[kkCnt].TOP8SIGIJYUN5);
                }
                else
                {
                    // Three nulls keep the five-trial columns aligned when no five-trial snapshot
                    // exists.
                    for (int valueListCount = 0; valueListCount < 3; valueListCount++)
                    {
                        valueList.Add(null);
                    }
                }

                valueList.Add(this.m_Data.SYUMOKUKUBUN);
                valueList.Add(this.m_Data.KIROKUKUBUN);
                valueList.Add(this.m_List[kkCnt].KIROKU);
                valueList.Add(this.m_List[kkCnt].KAZE);
                valueList.Add(this.m_List[kkCnt].COMMENT);
                // The array now holds 23 values, one for each column of CreateDataTableTyoyaku. A
                // count mismatch makes Rows.Add throw.
                dataTableTyoyaku.Rows.Add(valueList.ToArray());
            }

            // With no qualifying competitor, a single 23-value placeholder is added. It keeps the
            // round, heat and classification codes while zeros and empty strings stand for the
            // competitor fields.
            if (dataTableTyoyaku.Rows.Count == 0)
            {
                dataTableTyoyaku.Rows.Add(new object[] { this.m_Data.ROUNDMEI, this.m_Data.KUMINO, 0, 0, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, 0, 0, string.Empty,  0, 0, string.Empty, 0, this.m_Data.SYUMOKUKUBUN, this.m_Data.KIROKUKUBUN, 0, string.Empty, string.Empty });
            }

            dataSet.Tables.Add(dataTableTyoyaku);

            // 順位・試技テーブルの追加
            DataTable dataTableTyoyakuSigi = this.CreateDataTableTyoyakuSigi();
            // This second pass uses the same TOP8 filter as the ranking loop. It writes every
            // trial in SIGILIST, whatever m_Best8 is.
            for (int kkCnt = 0; kkCnt < this.m_List.Count; kkCnt++)
            {
                if (this.comboBoxViewMode.Text == "TOP8" && this.m_List[kkCnt].TOP8SIGIJYUN3 == 0)
                {
                    continue;
                }

                for (int sigiCnt = 0; sigiCnt < this.m_List[kkCnt].SIGILIST.Count; sigiCnt++)
                {
                    List<object> valueList = new List<object>();
                    // The first column repeats the ranking table's LANE-or-TOP8 choice, so a trial
                    // row carries the same LANE key as its competitor's ranking row.
                    if (this.comboBoxViewMode.Text == "TOP8" && this.m_Best8 == 1 && this.m_List[kkCnt].TOP8SIGIJYUN3 != 0)
                    {
                        valueList.Add(this.m_List[kkCnt].TOP8SIGIJYUN3);
                    }
                    else if (this.comboBoxViewMode.Text == "TOP8" && this.m_Best8 == 2 && this.m_List[kkCnt].TOP8SIGIJYUN5 != 0)
                    {
                        valueList.Add(this.m_List[kkCnt].TOP8SIGIJYUN5);
                    }
                    else
                    {
                        valueList.Add(this.m_List[kkCnt].LANE);
                    }

                    valueList.Add(this.m_List[kkCnt].SIGILIST[sigiCnt].SIGINO);
                    valueList.Add(this.m_List[kkCnt].SIGILIST[sigiCnt].KIROKU);
                    valueList.Add(this.m_List[kkCnt].SIGILIST[sigiCnt].KAZE);
                    // Each row holds four values in the order LANE, SIGINO, SIGIKIROKU, SIGIKAZE,
                    // as set by CreateDataTableTyoyakuSigi.
                    dataTableTyoyakuSigi.Rows.Add(valueList.ToArray());
                }
            }

            // The placeholder row follows the four-column layout, with zeros and an empty wind.
            if (dataTableTyoyakuSigi.Rows.Count == 0)
            {
                dataTableTyoyakuSigi.Rows.Add(new object[] { 0, 0, 0, string.Empty });
            }

            dataSet.Tables.Add(dataTableTyoyakuSigi);

            // Tables were added in order, so callers reach the ranking table at index 0 and the
            // trial table at index 1.
            return dataSet;
        }

        /// <summary>
        /// Builds the Toteki preliminary pair. It applies no TOP8 filter and no best-trial scan.
        /// Each ranking row carries TUKAKIROKU and PLUS, and the trial table always takes exactly
        /// three trials per competitor.
        /// </summary>
        private DataSet CreateDataSetTotekiPreliminary()
        {
            DataSet dataSet = new DataSet();

            // 順位テーブルの追加
            DataTable dataTableTotekiPreliminary = this.CreateDataTableTotekiPreliminary();
            // The rank sentinels follow the same order as in CreateDataSetTyoyaku, so ranked
            // competitors come before the special cases.
            for (int kkCnt = 0; kkCnt < this.m_List.Count; kkCnt++)
            {
                // 順位
                int jyuni;

                if (this.m_List[kkCnt].SYUKKETU ==
                    GenericCodeMap.GroupOf("Attendance")["Absence"].Code)
                {
                    // 欠場
                    jyuni = int.MaxValue;
                }
                else if (this.m_List[kkCnt].OPENFLG == 1 && this.m_List[kkCnt].KIROKU == 0)
                {
                    // 記録なし
                    jyuni = int.MaxValue - 1;
                }
                else if (this.m_List[kkCnt].OPENFLG == 0 && this.m_List[kkCnt].KIROKU == 0)
                {
                    // 審判なし
                    jyuni = int.MaxValue - 2;
                }
                else if (this.m_List[kkCnt].OPENFLG == 1 && this.m_List[kkCnt].KIROKU > 0)
                {
                    // 試技のみ参加
                    jyuni = int.MaxValue - 3;
                }
                else
                {
                    jyuni = this.m_List[kkCnt].JYUNI;
                }

                // Sixteen values in the column order of CreateDataTableTotekiPreliminary.
                // TUKAKIROKU comes from m_Data and repeats on every row.
                List<object> valueList = new List<object>
                                             {
                                                 this.m_Data.KUMINO,
                                                 jyuni,
                                                 this.m_List[kkCnt].LANE,
                                                 this.m_List[kkCnt].NUMBER1 + this.m_List[kkCnt].NUMBER2.ToString(),
                                                 this.m_List[kkCnt].KYOGISYAMEI,
                                                 this.m_List[kkCnt].GAKUNEN,
                                                 this.m_List[kkCnt].SEINEN,
                                                 this.m_List[kkCnt].KYOGISYAKANA,
                                                 this.m_List[kkCnt].KOJINSYOZOKUTIMEI,
                                                 this.m_List[kkCnt].SYOZOKUMEI,
                                                 this.m_List[kkCnt].KIROKU,
                                                 this.m_Data.SYUMOKUKUBUN,
                                                 this.m_Data.KIROKUKUBUN,
                                                 this.m_Data.TUKAKIROKU,                                                 
                                                 this.m_List[kkCnt].PLUS,
                                                 this.m_List[kkCnt].COMMENT
                                             };
                // Writes each competitor's COMMENT to the attached trace listeners; the row data
                // does not change.
                System.Diagnostics.Trace.WriteLine("投擲：　" + this.m_List[kkCnt].COMMENT);
                dataTableTotekiPreliminary.Rows.Add(valueList.ToArray());
            }

            // The placeholder carries KUMINO, the two classification codes and TUKAKIROKU, with
            // zero or empty values in all 16 positions.
            if (dataTableTotekiPreliminary.Rows.Count == 0)
            {
                dataTableTotekiPreliminary.Rows.Add(new object[] { this.m_Data.KUMINO, 0, 0, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, 0, this.m_Data.SYUMOKUKUBUN, this.m_Data.KIROKUKUBUN, this.m_Data.TUKAKIROKU, 0, string.Empty });
            }

            dataSet.Tables.Add(dataTableTotekiPreliminary);

            // 順位・試技テーブルの追加
            DataTable dataTableTotekiSigiPreliminary = this.CreateDataTableTotekiSigiPreliminary();
            // Indexes 0 to 2 of every SIGILIST are read directly, so each competitor must have at
            // least three trial entries.
            for (int kkCnt = 0; kkCnt < this.m_List.Count; kkCnt++)
            {
                for (int sigiCnt = 0; sigiCnt < 3; sigiCnt++)
                {
                    // ROUNDMEI leads each trial row, matching the first column of
                    // CreateDataTableTotekiSigiPreliminary.
                    List<object> valueList = new List<object>
                                                 {                                                    
                                                     this.m_Data.ROUNDMEI,
                                                     this.m_List[kkCnt].LANE,
                                                     this.m_List[kkCnt].SIGILIST[sigiCnt].SIGINO,
                                                     this.m_List[kkCnt].SIGILIST[sigiCnt].KIROKU
                                                 };
                    dataTableTotekiSigiPreliminary.Rows.Add(valueList.ToArray());
                }
            }

            if (dataTableTotekiSigiPreliminary.Rows.Count == 0)
            {
                // This placeholder keeps ROUNDMEI and zeros the lane, trial number and mark.
                dataTableTotekiSigiPreliminary.Rows.Add(new object[] { this.m_Data.ROUNDMEI, 0, 0, 0});
            }

            dataSet.Tables.Add(dataTableTotekiSigiPreliminary);

            return dataSet;
        }

        /// <summary>
        /// Builds the Toteki ranking and trial pair. It follows the same steps as
        /// CreateDataSetTyoyaku, but with no wind columns in either table. The best-trial scan,
        /// including the wind tie-break keyed on the JumpOfLength code, is repeated unchanged.
        /// </summary>
        private DataSet CreateDataSetToteki()
        {
            DataSet dataSet = new DataSet();

            // 順位テーブルの追加
            DataTable dataTableToteki = this.CreateDataTableToteki();
            for (int kkCnt = 0; kkCnt < this.m_List.Count; kkCnt++)
            {
                // Same TOP8 filter as the trial loop below, so both tables cover the same
                // competitors.
                if (this.comboBoxViewMode.Text == "TOP8" && this.m_List[kkCnt].TOP8SIGIJYUN3 == 0)
                {
                    continue;
                }

                // -1 means "none". The running best is copied into the three-trial and five-trial
                // snapshots when index 3 and index 5 are reached.
                int sigiSeikaiKiroku3id = -1;
                int sigiSeikaiKiroku5id = -1;
                int sigiSeikaiKirokuId = -1;

                List<object> valueList = new List<object>
                                             {
                                                 this.m_Data.ROUNDMEI,
                                                 this.m_Data.KUMINO
                                             };
                // With m_Best8 at 0, no scan runs and the best columns get nulls.
                if (this.m_Best8 == 2 || this.m_Best8 == 1)
                {
                    for (int sigiCnt = 0; sigiCnt < this.m_List[kkCnt].SIGILIST.Count; sigiCnt++)
                    {
                        // The running best here covers indexes 0 to 2. SIGILIST needs more than
                        // three entries for this snapshot to be set.
                        if (sigiCnt == 3)
                        {
                            sigiSeikaiKiroku3id = sigiSeikaiKirokuId;

                            if (this.m_Best8 == 1)
                            {
                                break;
                            }
                        }

                        // The five-trial snapshot needs at least six entries in SIGILIST.
                        if (sigiCnt == 5)
                        {
                            sigiSeikaiKiroku5id = sigiSeikaiKirokuId;
                        }

                        // 1～3回目までの記録を対象に最大記録を取得
                        if (sigiSeikaiKirokuId != -1)
                        {
                            // Strict comparison: on equal marks the earlier trial is kept, unless
                            // the wind rule below applies.
                            if (this.m_List[kkCnt].SIGILIST[sigiSeikaiKirokuId].KIROKU < this.m_List[kkCnt].SIGILIST[sigiCnt].KIROKU)
                            {
                                sigiSeikaiKirokuId = sigiCnt;
                            }
                            else if (this.m_Data.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("JumpOfLength")).Code 
                                && this.m_List[kkCnt].SIGILIST[sigiSeikaiKirokuId].KIROKU == this.m_List[kkCnt].SIGILIST[sigiCnt].KIROKU)
                            {
                                // 走幅跳は、記録が同記録の場合は風が小さい方を有効とする
                                // 風速は小数点第３位まで有効なため、小数点第３位まで保持する整数に変換して計算を行う。
                                // 変換の際にstringをintに変換するとエラーになることがあるため、convertで変換を行う。
                                string kazeNext = this.m_List[kkCnt].SIGILIST[sigiCnt].KAZE;                  // 次の試技の風速を取得
                                string kazeBase = this.m_List[kkCnt].SIGILIST[sigiSeikaiKirokuId].KAZE;         // 先に処理された試技の風速を取得
                                // Null wind maps to int.MaxValue and empty wind to 0, so "0.5"
                                // (500) beats a null wind on a tie.
                                int iKazeNext = 
                                    kazeNext == null
                                    ? int.MaxValue
                                    : kazeNext == string.Empty ? 0 : Convert.ToInt32(Convert.ToDecimal(kazeNext) * 1000);
                                int iKazeBase =
                                    kazeBase == null
                                    ? int.MaxValue
                                    : kazeBase == string.Empty ? 0 : Convert.ToInt32(Convert.ToDecimal(kazeBase) * 1000);

                                // 先に処理された試技の風速の方が大きければidを変更する
                                if (iKazeBase > iKazeNext)
                                {
                                    sigiSeikaiKirokuId = sigiCnt;
                                }
                            }
                        }
                        else
                        {
                            // The first trial seeds the running best.
                            sigiSeikaiKirokuId = sigiCnt;
                        }
                    }
                }

                // 順位
                int jyuni;

                // Same sentinel order as the other builders: absent, then OPENFLG 1 with no mark,
                // then OPENFLG 0 with no mark, then OPENFLG 1 with a mark.
                if (this.m_List[kkCnt].SYUKKETU ==
                    GenericCodeMap.GroupOf("Attendance")["Absence"].Code)
                {
                    // 欠場
                    jyuni = int.MaxValue;
                }
                else if (this.m_List[kkCnt].OPENFLG == 1 && this.m_List[kkCnt].KIROKU == 0)
                {
                    // 記録なし
                    jyuni = int.MaxValue - 1;
                }
                else if (this.m_List[kkCnt].OPENFLG == 0 && this.m_List[kkCnt].KIROKU == 0)
                {
                    // 審判なし
                    jyuni = int.MaxValue - 2;
                }
                else if (this.m_List[kkCnt].OPENFLG == 1 && this.m_List[kkCnt].KIROKU > 0)
                {
                    // 試技のみ参加
                    jyuni = int.MaxValue - 3;
                }
                else
                {
                    jyuni = this.m_List[kkCnt].JYUNI;
                }

                valueList.Add(jyuni);

                // The top-eight order replaces LANE in TOP8 mode, and the trial rows below repeat
                // the same choice.
                if (this.comboBoxViewMode.Text == "TOP8" && this.m_Best8 == 1 && this.m_List[kkCnt].TOP8SIGIJYUN3 != 0)
                {
                    valueList.Add(this.m_List[kkCnt].TOP8SIGIJYUN3);
                }
                else if (this.comboBoxViewMode.Text == "TOP8" && this.m_Best8 == 2 && this.m_List[kkCnt].TOP8SIGIJYUN5 != 0)
                {
                    valueList.Add(this.m_List[kkCnt].TOP8SIGIJYUN5);
                }
                else
                {
                    valueList.Add(this.m_List[kkCnt].LANE);
                }

                valueList.Add(this.m_List[kkCnt].NUMBER1 + this.m_List[kkCnt].NUMBER2.ToString());
                valueList.Add(this.m_List[kkCnt].KYOGISYAMEI);
                valueList.Add(this.m_List[kkCnt].GAKUNEN);
                valueList.Add(this.m_List[kkCnt].SEINEN);
                valueList.Add(this.m_List[kkCnt].KYOGISYAKANA);
                valueList.Add(this.m_List[kkCnt].KOJINSYOZOKUTIMEI);
                valueList.Add(this.m_List[kkCnt].SYOZOKUMEI);
                valueList.Add(this.m_List[kkCnt].PREKIROKU);

                // Two values per snapshot: BESTKIROKU3 then TOP8SIGIJUN3, with no wind column in
                // between.
                if (sigiSeikaiKiroku3id != -1)
                {
                    valueList.Add(this.m_List[kkCnt].SIGILIST[sigiSeikaiKiroku3id].KIROKU);
                    valueList.Add(this.m_List[kkCnt].TOP8SIGIJYUN3);
                }
                else
                {
                    // Two nulls hold the place of the three-trial best columns.
                    for (int valueListCount = 0; valueListCount < 2; valueListCount++)
                    {
                        valueList.Add(null);
                    }
                }

                // Fills BESTKIROKU5 and TOP8SIGIJUN5 from the index-5 snapshot.
                if (sigiSeikaiKiroku5id != -1)
                {
                    valueList.Add(this.m_List[kkCnt].SIGILIST[sigiSeikaiKiroku5id].KIROKU);
                    valueList.Add(this.m_List[kkCnt].TOP8SIGIJYUN5);
                }
                else
                {
                    // Two nulls hold the place of the five-trial best columns.
                    for (int valueListCount = 0; valueListCount < 2; valueListCount++)
                    {
                        valueList.Add(null);
                    }
                }

                valueList.Add(this.m_Data.SYUMOKUKUBUN);
                valueList.Add(this.m_Data.KIROKUKUBUN);
                valueList.Add(this.m_List[kkCnt].KIROKU);
                valueList.Add(this.m_List[kkCnt].COMMENT);
                // Twenty values, one for each column of CreateDataTableToteki.
                dataTableToteki.Rows.Add(valueList.ToArray());
            }

            if (dataTableToteki.Rows.Count == 0)
            {
                // The twenty-value placeholder zeros the rank, lane and all four best columns.
                dataTableToteki.Rows.Add(new object[] { this.m_Data.ROUNDMEI, this.m_Data.KUMINO, 0, 0, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, 0, 0, 0, 0, 0, this.m_Data.SYUMOKUKUBUN, this.m_Data.KIROKUKUBUN, 0, string.Empty });
            }

            dataSet.Tables.Add(dataTableToteki);

            // 順位・試技テーブルの追加
            DataTable dataTableTotekiSigi = this.CreateDataTableTotekiSigi();
            // Uses the same TOP8 filter as the ranking loop. Every entry of SIGILIST is written.
            for (int kkCnt = 0; kkCnt < this.m_List.Count; kkCnt++)
            {
                if (this.comboBoxViewMode.Text == "TOP8" && this.m_List[kkCnt].TOP8SIGIJYUN3 == 0)
                {
                    continue;
                }

                for (int sigiCnt = 0; sigiCnt < this.m_List[kkCnt].SIGILIST.Count; sigiCnt++)
                {
                    List<object> valueList = new List<object>();
                    // Repeats the ranking row's LANE-or-TOP8 value, so the rows share a key.
                    if (this.comboBoxViewMode.Text == "TOP8" && this.m_Best8 == 1 && this.m_List[kkCnt].TOP8SIGIJYUN3 != 0)
                    {
                        valueList.Add(this.m_List[kkCnt].TOP8SIGIJYUN3);
                    }
                    else if (this.comboBoxViewMode.Text == "TOP8" && this.m_Best8 == 2 && this.m_List[kkCnt].TOP8SIGIJYUN5 != 0)
                    {
                        valueList.Add(this.m_List[kkCnt].TOP8SIGIJYUN5);
                    }
                    else
                    {
                        valueList.Add(this.m_List[kkCnt].LANE);
                    }

                    valueList.Add(this.m_List[kkCnt].SIGILIST[sigiCnt].SIGINO);
                    valueList.Add(this.m_List[kkCnt].SIGILIST[sigiCnt].KIROKU);
                    // Three values per row, in the order LANE, SIGINO, SIGIKIROKU, as set by
                    // CreateDataTableTotekiSigi.
                    dataTableTotekiSigi.Rows.Add(valueList.ToArray());
                }
            }

            if (dataTableTotekiSigi.Rows.Count == 0)
            {
                // Three-value placeholder when no trial row was written.
                dataTableTotekiSigi.Rows.Add(new object[] { 0, 0, 0});
            }

            dataSet.Tables.Add(dataTableTotekiSigi);

            return dataSet;
        }

        /// <summary>
        /// Builds the Konsei Tyoyaku pair from the SUB classification codes in m_Data and adds a
        /// TOKUTEN column. It applies no TOP8 filter and no best-trial scan, and adds no
        /// placeholder rows, so an empty m_List gives empty tables.
        /// </summary>
        private DataSet CreateDataSetKonseiTyoyaku()
        {
            DataSet dataSet = new DataSet();

            // 順位テーブルの追加
            DataTable dataTableKonseiTyoyaku = this.CreateDataTableKonseiTyoyaku();
            for (int kkCnt = 0; kkCnt < this.m_List.Count; kkCnt++)
            {
                // 順位
                int jyuni;

                if (this.m_List[kkCnt].SYUKKETU ==
                    GenericCodeMap.GroupOf("Attendance")["Absence"].Code)
                {
                    // 欠場
                    jyuni = int.MaxValue;
                }
                else if (this.m_List[kkCnt].OPENFLG == 1 && this.m_List[kkCnt].KIROKU == 0)
                {
                    // 記録なし
                    jyuni = int.MaxValue - 1;
                }
                else if (this.m_List[kkCnt].OPENFLG == 0 && this.m_List[kkCnt].KIROKU == 0)
                {
                    // 審判なし
                    jyuni = int.MaxValue - 2;
                }
                else if (this.m_List[kkCnt].OPENFLG == 1 && this.m_List[kkCnt].KIROKU > 0)
                {
                    // 試技のみ参加
                    jyuni = int.MaxValue - 3;
                }
                else
                {
                    jyuni = this.m_List[kkCnt].JYUNI;
                }

                // Fourteen values, then TOKUTEN and COMMENT, giving the 16 columns of
                // CreateDataTableKonseiTyoyaku. KAZE lands in the KIROKUKAZE column.
                List<object> valueList = new List<object>
                                             {
                                                 this.m_Data.KUMINO,
                                                 jyuni,
                                                 this.m_List[kkCnt].LANE,
                                                 this.m_List[kkCnt].NUMBER1 + this.m_List[kkCnt].NUMBER2.ToString(),
                                                 this.m_List[kkCnt].KYOGISYAMEI,
                                                 this.m_List[kkCnt].GAKUNEN,
                                                 this.m_List[kkCnt].SEINEN,
                                                 this.m_List[kkCnt].KYOGISYAKANA,
                                                 this.m_List[kkCnt].KOJINSYOZOKUTIMEI,
                                                 this.m_List[kkCnt].SYOZOKUMEI,
                                                 this.m_List[kkCnt].KIROKU,
                                                 this.m_List[kkCnt].KAZE,
                                                 this.m_Data.SUBSYUMOKUKUBUN,
                                                 this.m_Data.SUBKIROKUKUBUN
                                             };

                // TOKUTEN stays empty unless the competitor has a mark or positive points.
                // Example: KIROKU 0 and TOKUTEN 0 give "", while KIROKU 6.10 and TOKUTEN 0 give
                // "0".
                string tokuten = string.Empty;
                if (this.m_List[kkCnt].KIROKU > 0 || this.m_List[kkCnt].TOKUTEN> 0)           
                {
                    tokuten = this.m_List[kkCnt].TOKUTEN.ToString();
                }               
                // If COMMENTRYAKU contains any of the three comment strings, the points are shown
                // even when both values are 0, so such a row gets "0" rather than "".
                if (this.m_List[kkCnt].COMMENTRYAKU.Contains(this.m_CommentStr2)
                    || this.m_List[kkCnt].COMMENTRYAKU.Contains(this.m_CommentStr3)
                    || this.m_List[kkCnt].COMMENTRYAKU.Contains(this.m_CommentStr4))
                {
                    tokuten = this.m_List[kkCnt].TOKUTEN.ToString();
                }      
                valueList.Add(tokuten);        
                valueList.Add(this.m_List[kkCnt].COMMENT);

                dataTableKonseiTyoyaku.Rows.Add(valueList.ToArray());
            }

            dataSet.Tables.Add(dataTableKonseiTyoyaku);

            // 順位・試技テーブルの追加
            DataTable dataTableTyoyakuSigi = this.CreateDataTableTyoyakuSigi();
            // Reuses the Tyoyaku trial layout. Indexes 0 to 2 of each SIGILIST are read, so three
            // trials must exist per competitor.
            for (int kkCnt = 0; kkCnt < this.m_List.Count; kkCnt++)
            {
                for (int sigiCnt = 0; sigiCnt < 3; sigiCnt++)
                {
                    List<object> valueList = new List<object>
                                                 {
                                                     this.m_List[kkCnt].LANE,
                                                     this.m_List[kkCnt].SIGILIST[sigiCnt].SIGINO,
                                                     this.m_List[kkCnt].SIGILIST[sigiCnt].KIROKU,
                                                     this.m_List[kkCnt].SIGILIST[sigiCnt].KAZE
                                                 };
                    dataTableTyoyakuSigi.Rows.Add(valueList.ToArray());
                }
            }

            // The trial table is index 1, after the ranking table at index 0.
            dataSet.Tables.Add(dataTableTyoyakuSigi);

            return dataSet;
        }

        /// <summary>
        /// Builds the Konsei Toteki pair. It works like CreateDataSetKonseiTyoyaku but without
        /// wind. It uses the SUB codes, the same TOKUTEN rule and exactly three trials per
        /// competitor, and adds no placeholder rows.
        /// </summary>
        private DataSet CreateDataSetKonseiToteki()
        {
            DataSet dataSet = new DataSet();

            // 順位テーブルの追加
            DataTable dataTableKonseiToteki = this.CreateDataTableKonseiToteki();
            for (int kkCnt = 0; kkCnt < this.m_List.Count; kkCnt++)
            {
                List<object> valueList = new List<object>();

                // 順位
                int jyuni;

                // Same sentinel order as the other builders, so only competitors with no special
                // case keep their stored JYUNI.
                if (this.m_List[kkCnt].SYUKKETU ==
                    GenericCodeMap.GroupOf("Attendance")["Absence"].Code)
                {
                    // 欠場
                    jyuni = int.MaxValue;
                }
                else if (this.m_List[kkCnt].OPENFLG == 1 && this.m_List[kkCnt].KIROKU == 0)
                {
                    // 記録なし
                    jyuni = int.MaxValue - 1;
                }
                else if (this.m_List[kkCnt].OPENFLG == 0 && this.m_List[kkCnt].KIROKU == 0)
                {
                    // 審判なし
                    jyuni = int.MaxValue - 2;
                }
                else if (this.m_List[kkCnt].OPENFLG == 1 && this.m_List[kkCnt].KIROKU > 0)
                {
                    // 試技のみ参加
                    jyuni = int.MaxValue - 3;
                }
                else
                {
                    jyuni = this.m_List[kkCnt].JYUNI;
                }

                // Appended one by one in the column order of CreateDataTableKonseiToteki, then
                // TOKUTEN and COMMENT, for 15 values in all.
                valueList.Add(this.m_Data.KUMINO);
                valueList.Add(jyuni);
                valueList.Add(this.m_List[kkCnt].LANE);
                valueList.Add(this.m_List[kkCnt].NUMBER1 + this.m_List[kkCnt].NUMBER2.ToString());
                valueList.Add(this.m_List[kkCnt].KYOGISYAMEI);
                valueList.Add(this.m_List[kkCnt].GAKUNEN);
                valueList.Add(this.m_List[kkCnt].SEINEN);
                valueList.Add(this.m_List[kkCnt].KYOGISYAKANA);
                valueList.Add(this.m_List[kkCnt].KOJINSYOZOKUTIMEI);
                valueList.Add(this.m_List[kkCnt].SYOZOKUMEI);
                valueList.Add(this.m_List[kkCnt].KIROKU);
                valueList.Add(this.m_Data.SUBSYUMOKUKUBUN);
                valueList.Add(this.m_Data.SUBKIROKUKUBUN);

                // Empty unless there is a mark or positive points; a matching comment in
                // COMMENTRYAKU forces the points to show.
                string tokuten = string.Empty;
                if (this.m_List[kkCnt].KIROKU > 0 || this.m_List[kkCnt].TOKUTEN > 0)
                {
                    tokuten = this.m_List[kkCnt].TOKUTEN.ToString();
                }
                if (this.m_List[kkCnt].COMMENTRYAKU.Contains(this.m_CommentStr2)
                    || this.m_List[kkCnt].COMMENTRYAKU.Contains(this.m_CommentStr3)
                    || this.m_List[kkCnt].COMMENTRYAKU.Contains(this.m_CommentStr4))
                {
                    tokuten = this.m_List[kkCnt].TOKUTEN.ToString();
                }
                valueList.Add(tokuten);            
                valueList.Add(this.m_List[kkCnt].COMMENT);

                dataTableKonseiToteki.Rows.Add(valueList.ToArray());
            }

            dataSet.Tables.Add(dataTableKonseiToteki);

            // 順位・試技テーブルの追加
            DataTable dataTableTotekiSigi = this.CreateDataTableTotekiSigi();
            // Reads trials 0 to 2 by index into the Toteki trial layout: LANE, SIGINO, SIGIKIROKU.
            for (int kkCnt = 0; kkCnt < this.m_List.Count; kkCnt++)
            {
                for (int sigiCnt = 0; sigiCnt < 3; sigiCnt++)
                {
                    List<object> valueList = new List<object>
                                                 {
                                                     this.m_List[kkCnt].LANE,
                                                     this.m_List[kkCnt].SIGILIST[sigiCnt].SIGINO,
                                                     this.m_List[kkCnt].SIGILIST[sigiCnt].KIROKU
                                                 };
                    dataTableTotekiSigi.Rows.Add(valueList.ToArray());
                }
            }

            dataSet.Tables.Add(dataTableTotekiSigi);

            return dataSet;
        }

        /// <summary>
        /// Columns for a Tyoyaku preliminary ranking table. Only JYUNI and LANE are Int32. The
        /// others are added by name only, so they get DataColumn's default string type and numbers
        /// are stored as text.
        /// </summary>
        private DataTable CreateDataTableTyoyakuPreliminary()
        {
            DataTable dataTable = new DataTable
                                      {
                                          Columns =
                                              {
                                                  "KUMINO",
                                                  { "JYUNI", Type.GetType("System.Int32") },
                                                  { "LANE", Type.GetType("System.Int32") },
                                                  "NUMBER",
                                                  "KYOGISYAMEI",
                                                  "GAKUNEN",
                                                  "SEINEN",
                                                  "KYOGISYAKANA",
                                                  "SYOZOKUTIMEI",
                                                  "SYOZOKUMEI",
                                                  "KIROKU",
                                                  "KAZE",
                                                  "SYUMOKUKUBUN",
                                                  "KIROKUKUBUN",
                                                  "KIROKUFLG",
                                                  "TUKAKIROKU",
                                                  "PLUS",
                                                  "COMMENT"
                                              }
                                      };
            return dataTable;
        }

        /// <summary>
        /// Trial columns with ROUNDMEI first, and SIGINO typed Int32 next to LANE.
        /// </summary>
        private DataTable CreateDataTableTyoyakuSigiPreliminary()
        {
            DataTable dataTable = new DataTable
                                      {
                                          Columns =
                                              {
                                                  "ROUNDMEI",
                                                  { "LANE", Type.GetType("System.Int32") },
                                                  { "SIGINO", Type.GetType("System.Int32") },
                                                  "SIGIKIROKU",
                                                  "SIGIKAZE"
                                              }
                                      };
            return dataTable;
        }

        /// <summary>
        /// 23 columns. CreateDataSetTyoyaku's row arrays and placeholder must match them by
        /// position. Only JYUNI and LANE are Int32, so the rank sentinels sort numerically while
        /// marks and best values are held as strings.
        /// </summary>
        private DataTable CreateDataTableTyoyaku()
        {
            DataTable dataTable = new DataTable
                                      {
                                          Columns =
                                              {
                                                  "ROUNDMEI",
                                                  "KUMINO",
                                                  { "JYUNI", Type.GetType("System.Int32") },
                                                  { "LANE", Type.GetType("System.Int32") },
                                                  "NUMBER",
                                                  "KYOGISYAMEI",
                                                  "GAKUNEN",
                                                  "SEINEN",
                                                  "KYOGISYAKANA",
                                                  "SYOZOKUTIMEI",
                                                  "SYOZOKUMEI",
                                                  "PREKIROKU",
                                                  "BESTKIROKU3",
                                                  "BESTKAZE3",
                                                  "TOP8SIGIJUN3",
                                                  "BESTKIROKU5",
                                                  "BESTKAZE5",
                                                  "TOP8SIGIJUN5",
                                                  "SYUMOKUKUBUN",
                                                  "KIROKUKUBUN",
                                                  "KIROKU",
                                                  "KAZE",
                                                  "COMMENT"
                                              }
                                      };
            return dataTable;
        }

        /// <summary>
        /// Four-column trial layout shared by the Tyoyaku and Konsei Tyoyaku builders. Any column
        /// change must also go into both row-building loops and the placeholder.
        /// </summary>
        private DataTable CreateDataTableTyoyakuSigi()
        {
            DataTable dataTable = new DataTable
            {
                Columns =
                    {
                        { "LANE", Type.GetType("System.Int32") },
                        { "SIGINO", Type.GetType("System.Int32") },
                        "SIGIKIROKU",
                        "SIGIKAZE"
                    }
            };
            return dataTable;
        }

        /// <summary>
        /// 16 columns, matched by position in CreateDataSetTotekiPreliminary, including TUKAKIROKU
        /// and PLUS.
        /// </summary>
        private DataTable CreateDataTableTotekiPreliminary()
        {
            DataTable dataTable = new DataTable
                                      {
                                          Columns =
                                              {
                                                  "KUMINO",
                                                  { "JYUNI", Type.GetType("System.Int32") },
                                                  { "LANE", Type.GetType("System.Int32") },
                                                  "NUMBER",
                                                  "KYOGISYAMEI",
                                                  "GAKUNEN",
                                                  "SEINEN",
                                                  "KYOGISYAKANA",
                                                  "SYOZOKUTIMEI",
                                                  "SYOZOKUMEI",
                                                  "KIROKU",
                                                  "SYUMOKUKUBUN",
                                                  "KIROKUKUBUN",
                                                  "TUKAKIROKU",
                                                  "PLUS",
                                                  "COMMENT"
                                              }
                                      };
            return dataTable;
        }

        /// <summary>
        /// ROUNDMEI, then the typed LANE and SIGINO columns, then the mark, as filled by
        /// CreateDataSetTotekiPreliminary.
        /// </summary>
        private DataTable CreateDataTableTotekiSigiPreliminary()
        {
            DataTable dataTable = new DataTable
                                      {
                                          Columns =
                                              {
                                                  "ROUNDMEI",                                                  
                                                  { "LANE", Type.GetType("System.Int32") },
                                                  { "SIGINO", Type.GetType("System.Int32") },
                                                  "SIGIKIROKU"
                                              }
                                      };
            return dataTable;
        }

        /// <summary>
        /// 20 columns, matched by position in CreateDataSetToteki. It has the Tyoyaku layout
        /// without BESTKAZE3, BESTKAZE5 or KAZE.
        /// </summary>
        private DataTable CreateDataTableToteki()
        {
            DataTable dataTable = new DataTable
                                      {
                                          Columns =
                                              {
                                                  "ROUNDMEI",
                                                  "KUMINO",
                                                  { "JYUNI", Type.GetType("System.Int32") },
                                                  { "LANE", Type.GetType("System.Int32") },
                                                  "NUMBER",
                                                  "KYOGISYAMEI",
                                                  "GAKUNEN",
                                                  "SEINEN",
                                                  "KYOGISYAKANA",
                                                  "SYOZOKUTIMEI",
                                                  "SYOZOKUMEI",
                                                  "PREKIROKU",
                                                  "BESTKIROKU3",
                                                  "TOP8SIGIJUN3",
                                                  "BESTKIROKU5",
                                                  "TOP8SIGIJUN5",
                                                  "SYUMOKUKUBUN",
                                                  "KIROKUKUBUN",
                                                  "KIROKU",
                                                  "COMMENT"
                                              }
                                      };
            return dataTable;
        }

        /// <summary>
        /// Three-column trial layout shared by the Toteki and Konsei Toteki builders.
        /// </summary>
        private DataTable CreateDataTableTotekiSigi()
        {
            DataTable dataTable = new DataTable
            {
                Columns =
                    {                        
                        { "LANE", Type.GetType("System.Int32") },
                        { "SIGINO", Type.GetType("System.Int32") },
                        "SIGIKIROKU"
                    }
            };
            return dataTable;
        }

        /// <summary>
        /// 16 columns for CreateDataSetKonseiTyoyaku. TOKUTEN is a string column, so it can hold
        /// the empty value that TOKUTEN gets when no points are shown.
        /// </summary>
        private DataTable CreateDataTableKonseiTyoyaku()
        {
            DataTable dataTable = new DataTable
                                      {
                                          Columns =
                                              {
                                                  "KUMINO",
                                                  { "JYUNI", Type.GetType("System.Int32") },
                                                  { "LANE", Type.GetType("System.Int32") },
                                                  "NUMBER",
                                                  "KYOGISYAMEI",
                                                  "GAKUNEN",
                                                  "SEINEN",
                                                  "KYOGISYAKANA",
                                                  "SYOZOKUTIMEI",
                                                  "SYOZOKUMEI",
                                                  "KIROKU",
                                                  "KIROKUKAZE",
                                                  "SYUMOKUKUBUN",
                                                  "KIROKUKUBUN",
                                                  "TOKUTEN",
                                                  "COMMENT"
                                              }
                                      };
            return dataTable;
        }

        /// <summary>
        /// 15 columns for CreateDataSetKonseiToteki, the same as the Konsei Tyoyaku layout without
        /// KIROKUKAZE.
        /// </summary>
        private DataTable CreateDataTableKonseiToteki()
        {
            DataTable dataTable = new DataTable
            {
                Columns =
                    {
                        "KUMINO",
                        { "JYUNI", Type.GetType("System.Int32") },
                        { "LANE", Type.GetType("System.Int32") },
                        "NUMBER",
                        "KYOGISYAMEI",
                        "GAKUNEN",
                        "SEINEN",
                        "KYOGISYAKANA",
                        "SYOZOKUTIMEI",
                        "SYOZOKUMEI",
                        "KIROKU",
                        "SYUMOKUKUBUN",
                        "KIROKUKUBUN",
                        "TOKUTEN",
                        "COMMENT"
                    }
            };
            return dataTable;
        }

        /// <summary>
        /// CSV入力ボタンクリック時処理
        /// </summary>
        private void OnClickButtonInputCSV()
        {
            try
            {
                // Imports results for the current tournament, event, sub, round and heat.
                // GetMainData then reloads m_List so that the scan below sees the imported values.
                CSVDataAccess.InputResult(this.m_Taikaino, this.m_Data.KYOGINO, this.m_Data.SUBNO, this.m_Data.ROUNDNO, this.m_Data.KUMINO, this.m_Data.SYUMOKUKUBUN);
                this.GetMainData();

                // Any single competitor with a nonzero TOP8SIGIJYUN3 or TOP8SIGIJYUN5 sets the
                // matching flag.
                bool flgTop3 = false;
                bool flgTop5 = false;
                for (int listCnt = 0; listCnt < this.m_List.Count; listCnt++)
                {
                    if (this.m_List[listCnt].TOP8SIGIJYUN3 != 0)
                    {
                        flgTop3 = true;
                    }

                    if (this.m_List[listCnt].TOP8SIGIJYUN5 != 0)
                    {
                        flgTop5 = true;
                    }
                }

                // All three panels are hidden first, so exactly one of them is made visible below.
                this.panelNormal.Visible = false;
                this.panelTop8_3.Visible = false;
                this.panelTop8_5.Visible = false;
                // A five-trial order wins over a three-trial order. Example: one competitor with
                // TOP8SIGIJYUN3 set and another with TOP8SIGIJYUN5 set gives m_Best8 2. m_Best8
                // controls the best-trial snapshots in the Tyoyaku and Toteki builders.
                if (flgTop3 && !flgTop5)
                {
                    this.m_Best8 = 1;
                    this.panelTop8_3.Visible = true;
                }
                else if (flgTop5)
                {
                    this.m_Best8 = 2;
                    this.panelTop8_5.Visible = true;
                }
                else
                {
                    // With no top-eight order at all, m_Best8 0 turns the best-trial scan off.
                    this.m_Best8 = 0;
                    this.panelNormal.Visible = true;
                }

                // Redraws the screen after m_Best8 and the panels have been set.
                this.DispMain();
            }
            catch (Exception ex)
            {
                // Any failure is logged and not rethrown. If the import throws, GetMainData and
                // the panel update are skipped and the earlier state stays.
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        /// <summary>
        /// CSV出力ボタンクリック時処理
        /// </summary>
        private void OnClickButtonOutputCSV()
        {
            try
            {
                // Exports results for the same keys as the import, except SYUMOKUKUBUN; screen
                // state is not changed.
                CSVDataAccess.OutputResult(this.m_Taikaino, this.m_Data.KYOGINO, this.m_Data.SUBNO, this.m_Data.ROUNDNO, this.m_Data.KUMINO);
            }
            catch (Exception ex)
            {
                // Export failures are logged and not rethrown.
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }
    }
}
