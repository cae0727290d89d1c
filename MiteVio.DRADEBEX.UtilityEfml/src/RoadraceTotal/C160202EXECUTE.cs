/*
 * Builds a checkpoint-split result list workbook for road races from an Excel template. For each
 * requested copy it opens the template, and for each DataTable in ValueDataSet (one category,
 * first row only) it loads three things into shared fields: the category's checkpoint list
 * (mKanmonList), the overall results (mSougouResult) and every checkpoint's pass records
 * (mKanmonResult). It then copies one of two template sheets and fills it. The sheet choice (more
 * than five positive checkpoint numbers selects the wider sheet 1, otherwise sheet 2) must be
 * stored in mSelected_SheetIdx before the header and main-list writers run, since both branch on
 * it and read the shared fields. The header returns row 15, the main list starts below it and
 * returns the row after its last line, and times go through DecimalToStriing, which rounds any
 * fraction up to the next second.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;

namespace MiteVio.DRADEBEX.UtilityEfml.RoadraceTotal {
  /// <summary>
  /// リザルトリスト（関門マラソン総合） 
  /// </summary>
  internal class C160202EXECUTE : BaseExecute {

    /// <summary>
    /// Position of the wider template sheet, used when more than five checkpoint rows have a
    /// positive KANMONNO; its checkpoint titles start at column 5 and its right edge is column 15.
    /// </summary>
    private const int SheetIdx_Kanmon_Full = 1; //関門・フルエンド
    /// <summary>
    /// Position of the narrower template sheet, used for five or fewer positive checkpoints; its
    /// checkpoint titles start at column 7 and its right edge is column 12. Both templates sit at
    /// positions 1 and 2 until Execute deletes them.
    /// </summary>
    private const int SheetIdx_Kanmon_half = 2; //関門・ハーフ

    /// <summary>
    /// 使用する関門シートのインデックス番号を保持する
    /// </summary>
    private int mSelected_SheetIdx;

    /// <summary>
    /// Right-most output column, 15 for the full sheet and 12 for the half sheet; set per category
    /// in Execute and passed to the header writer and SetPrintArea.
    /// </summary>
    private int mExcelRightEndCol;

    /// <summary>
    /// マラソン大会の関門表データ
    /// </summary>
    private DataTable mKanmonList;

    /// <summary>
    /// Overall results of the current category from SEL1809 in query order; cleared and refilled
    /// per category, and walked by the main lists both for ranked lines and to look up runner
    /// details by KYOGISYANO.
    /// </summary>
    private List<SQL_SEL1809Unit> mSougouResult;

    /// <summary>
    /// Pass records per checkpoint, keyed by the loop index 1..Rows.Count of the checkpoint list;
    /// the main lists look entries up by each row's KANMONNO, so those values must fall inside that
    /// range or the indexer throws KeyNotFoundException.
    /// </summary>
    private Dictionary<int, List<SQL_SEL1810Unit>> mKanmonResult;

    /// <summary>
    /// 実行
    /// </summary>
    internal void Execute() {
      // Declared outside the copy loop so the catch can dispose whichever workbook is still open
      // when an error occurs.
      ExcelExClass ecc = null;
      try {
        // One complete workbook per requested copy, and each copy repeats every query; a
        // ValuePrintBusu of zero or less produces no output.
        for (int i1 = 0; i1 < this.ValuePrintBusu; i1++) {
          ecc = new ExcelExClass(
                     this.ValueOutputFlg
                   , this.GetTempletePath(@"\RoadraceTotal\160202リザルトリスト（関門マラソン総合）.xls")
                   , this.GetOutPath(@"\RoadraceTotal\160202リザルトリスト（関門マラソン総合）.xls")
                  );

          ecc.Open();

          // Each table in ValueDataSet stands for one category and yields one sheet.
          foreach (DataTable dt0 in this.ValueDataSet.Tables) {

            // An empty table makes Rows[0] throw IndexOutOfRangeException, so every table must
            // carry its one row.
            DataRow dr0 = dt0.Rows[0]; //データは１行のみ

            #region 種目情報の保存

            // CATEGORYNO drives the checkpoint and result queries below.
            int categoryNo = Convert.ToInt32(dr0["CATEGORYNO"]);

            // Drops the previous category's checkpoint list before loading the next one.
            if (mKanmonList != null) {
              mKanmonList.Clear();
              mKanmonList = null;
            }

            //**************************************
            //大会の種目に紐付く関門の一覧を取得する
            mKanmonList = GetKanmonList(categoryNo);

            //**************************************
            //マラソン集計結果を集計する
            Get_RoadSyukeiInfo(categoryNo, mKanmonList);

            //**************************************
            //使用するシートのインデックスを取得する
            mSelected_SheetIdx = Get_Used_SheetIndex(mKanmonList);

            #endregion


            // The chosen template is copied rather than filled, so every category starts from a
            // blank copy; the copy is selected before any header or list is written.
            int sheetIndx = ecc.SheetCopy(mSelected_SheetIdx);
            //**************************************
            //新しくシートを選択する
            ecc.SheetsSelect(sheetIndx);

            #region 右端出力枠境線処理

            // The right edge follows the sheet choice made just above, so the choice must come
            // first.
            if (mSelected_SheetIdx == SheetIdx_Kanmon_Full) {
              mExcelRightEndCol = 15;
            } else {
              mExcelRightEndCol = 12;
            }

            #endregion

            // Both rows are overwritten below: the header returns 15 and the main list returns the
            // row after its last line.
            int startPrintArea = 0;
            int endPrintArea = 0;

            //**************************************
            //調表出力
            startPrintArea = this.Output_Cyohyo_Header(mExcelRightEndCol, dr0, ecc);

            //**************************************
            //本表出力
            if (mSelected_SheetIdx == SheetIdx_Kanmon_Full) {
              // The list starts at row 16, one below the row returned by the header.
              endPrintArea = Output_MainList_Full(startPrintArea + 1, ecc);
            } else {
              endPrintArea = Output_MainList_Half(startPrintArea + 1, ecc);
            }

            // The writers return the row after their last line, so subtracting 1 gives the last
            // used row.
            endPrintArea--;


            //**************************************
            //印刷範囲指定
            ecc.SetPrintArea(
              SheetNo: 1
            , StartRow: startPrintArea
            , StartColumn: startPrintArea + 1
            , EndRow: 1
            , EndColumn: endPrintArea
            , printArea_RightEndColumn: mExcelRightEndCol);

            //**************************************
            //シート名変更
            ecc.SetSheetMei(
              "{0}"
            , new string[]{ 
                dr0["CATEGORYMEI"].ToString()
              }
            );

          }
          // Removing index 1 twice drops both templates, because after the first deletion the
          // second template moves to index 1.
          ecc.DeleteSheet(1); //テンプレート関門・フル
          ecc.DeleteSheet(1); //テンプレート関門・ハーフ
          ecc.AllSheetPrintOn();

          // Ends the job under the C160202 report code.
          ecc.EndJob(BaseInfo.Cyohyo.C160202);
          // Cleared so the catch does not dispose a workbook whose job has already ended.
          ecc = null;
        }
      } catch (Exception e) {
        // Disposes the open workbook before the exception is passed on to the caller.
        if (ecc != null) ecc.Dispose();
        ecc = null;
        throw e;
      }
    }
    /// <summary>
    /// 大会種目に紐付く関門の一覧を取得する
    /// </summary>
    /// <param name="categoryNo">大会の種目番号</param>
    /// <returns>大会の種目に紐付く関門の一覧</returns>
    private DataTable GetKanmonList(int categoryNo) {
      SQL_SEL1806 sel;

      // Reads the checkpoint list for the current tournament (ValueTAIKAINO) and the given
      // category.
      sel = MiteVio.DRADEBEX.CoreGadgets.DataAccess.RoadraceTotal.ExecuteSQL_SEL1806(new SQL_SEL1806Parameters() {
        TAIKAINO = this.ValueTAIKAINO
      , CATEGORYNO = categoryNo
      });

      // Only the first table is used; its row order drives the header titles and the reverse walk
      // in the main lists, and its KANMONNO and KANMONMEI columns are read by name.
      return sel.ResultSet.Tables[0];
    }
    /// <summary>
    /// 集計結果を取得する
    /// </summary>
    /// <param name="categoryNo">対象となる種目番号</param>
    /// <param name="kanmonList">対象となる種目が通る関門のリスト(IF範囲外だから取ってある)</param>
    private void Get_RoadSyukeiInfo(int categoryNo, DataTable kanmonList) {

      try {

        // The loop runs to Rows.Count inclusive: index 0 loads the overall result and 1..Count
        // load one checkpoint each. The query uses the loop index as KANMONNO, not a row's
        // KANMONNO column, so four checkpoint rows give keys 1 to 4.
        for (int kanmonNo = 0; kanmonNo <= kanmonList.Rows.Count; kanmonNo++) {

          if (kanmonNo == 0) {

            var paramSougou = new SQL_SEL1809Parameters();
            paramSougou.TAIKAINO = this.ValueTAIKAINO; //対象大会
            paramSougou.CATEGORYNO = categoryNo; //対象種目

            // Overall result of the category, holding rank, numbers, names, affiliations and
            // KYOGISYANO.
            var sel = MiteVio.DRADEBEX.CoreGadgets.DataAccess.RoadraceTotal.ExecuteSQL_SEL1809(paramSougou);

            //総合
            //KYOGISYANOの再利用
            if (this.mSougouResult == null) {
              // Created on first use and reused afterwards; cleared below so only the current
              // category's runners remain.
              this.mSougouResult = new List<SQL_SEL1809Unit>();
            }
            this.mSougouResult.Clear();
            foreach (SQL_SEL1809Unit dr in sel) {
              this.mSougouResult.Add(dr);
            }

          } else {
            var paramKanmon = new SQL_SEL1810Parameters();
            paramKanmon.TAIKAINO = this.ValueTAIKAINO; //対象大会番号
            paramKanmon.CATEGORYNO = categoryNo; //対象種目
            // The loop index itself becomes the checkpoint number sent to SEL1810.
            paramKanmon.KANMONNO = kanmonNo; //対象関門

            var sel = MiteVio.DRADEBEX.CoreGadgets.DataAccess.RoadraceTotal.ExecuteSQL_SEL1810(paramKanmon);

            //各関門
            if (this.mKanmonResult == null) {
              // Created on first use and shared by all later categories.
              this.mKanmonResult = new Dictionary<int, List<SQL_SEL1810Unit>>();
            }

            //KYOGISYANOが重要
            if (this.mKanmonResult.ContainsKey(kanmonNo)) {
              this.mKanmonResult[kanmonNo].Clear();
            } else {
              var newKanmon = new List<SQL_SEL1810Unit>();
              this.mKanmonResult.Add(kanmonNo, newKanmon);
            }


            // The main lists match runners across checkpoints by KYOGISYANO, so each record is
            // kept whole.
            foreach (SQL_SEL1810Unit dr in sel) {
              this.mKanmonResult[kanmonNo].Add(dr);
            }

          }
        }
      }
      catch (Exception e) {

        // Passes the exception on to Execute, which disposes the workbook.
        throw e;
      }

    }

    /// <summary>
    /// 使用するシートのインデックス番号を取得する
    /// </summary>
    /// <param name="dtKanmonList">大会の種目に紐付く関門の一覧</param>
    /// <returns>結果が与える使用するシートのインデックス番号を保持する</returns>
    private int Get_Used_SheetIndex(DataTable dtKanmonList) {

      // The full sheet is the default and is kept unless the count below is five or less.
      int result = SheetIdx_Kanmon_Full;
      int kankan = 0;

      try {
        foreach (var aKanmonRow in dtKanmonList.Rows) {
          // Only rows with a positive KANMONNO count as checkpoints; a zero row is ignored.
          if (0 < Convert.ToInt32(((DataRow)aKanmonRow)["KANMONNO"])) {
            kankan++;
          }
        }

        // Five or fewer positive checkpoints, including none, select the half sheet; six positive
        // rows keep the full sheet.
        if (kankan <= 5) {
          result = SheetIdx_Kanmon_half;
        }
      }
      catch (Exception e) {

        throw e;
      }

      return result;
    }


    /// <summary>
    /// 調表出力
    /// </summary>
    private int Output_Cyohyo_Header(int ExcelRightEndCol, DataRow dr, ExcelExClass ExcelFile) {

      // Filled by SQL_TAIKAI from the tournament's common data for the Roadrace event code.
      string bnDate;
      string bnChairman;
      string bnRecordMaster;
      string bnW8;


      try {

        //大会名称の出力
        ExcelFile.Write(1, 1, this.ValueTAIKAIMEI);
        //大会番号から共通情報を引いてくる
        this.SQL_TAIKAI(
            MiteVio.DRADEBEX.CoreGadgets.CodeMap.AthleticEventMap.GetValue("Roadrace").Code
          , out bnDate
          , out bnChairman //審判長
          , out bnRecordMaster //記録主任
          , out bnW8);

        //Date:2013/12/9
        string tmpDate1 = string.Empty;
        //StartTime: 09:00
        string tmpStartTime1 = string.Empty;
        //Condition: 晴れ
        string tmpCondition1 = string.Empty;


        //日付が設定できていなければ追加設定
        if (this.ValueHidukeFlg) {
          // An eight-digit yyyyMMdd value gives "Date: yyyyMMdd", and the slashes inserted at
          // indexes 10 and 13 turn it into "Date: yyyy/MM/dd". A value shorter than six characters
          // makes Insert throw ArgumentOutOfRangeException.
          tmpDate1 = "Date: " + this.ValueHIDUKE;
          tmpDate1 = tmpDate1.Insert(10, "/");
          tmpDate1 = tmpDate1.Insert(13, "/");
        }

        //ｽﾀｰﾄﾀｲﾑが設定できていなければ追加設定
        if (this.ValueStarttimeFlg) {
          // Filled only when the flag is true; otherwise an empty string is written to the cell.
          tmpStartTime1 = "StartTime: " + dr["STARTTIME"].ToString();
        }

        //条件が設定できていなければ追加設定
        if (this.ValueConditionFlg) {
          // Same rule as the start time: when the flag is false an empty string is written.
          tmpCondition1 = dr["CONDITION"].ToString();
        }

        // Both branches write the same things and differ only in columns: officials at column 12
        // or 11, date, start time and condition in rows 10 to 12 of column 15 or 12, and
        // checkpoint titles in row 14 from column 5 or 7.
        if (mSelected_SheetIdx == SheetIdx_Kanmon_Full) {

          #region パターン１

          //審判長の出力
          ExcelFile.Write(2, 12, "審 判 長：" + bnChairman);
          //記録主任の出力
          ExcelFile.Write(3, 12, "記録主任：" + bnRecordMaster);

          //日付の出力
          ExcelFile.Write(10, 15, tmpDate1);
          //ｽﾀｰﾄﾀｲﾑの出力
          ExcelFile.Write(11, 15, tmpStartTime1);
          //条件の出力
          ExcelFile.Write(12, 15, tmpCondition1);

          //下端の関門は記録だけなので個別に対処する

          int lastRowFrom0 = mKanmonList.Rows.Count - 1;
          // Used as a column base: checkpoint title i goes in row 14, column 4+i, matching the
          // main list's column 4+KANMONNO.
          int excelFixedRow = 4;
          // i counts the titles written and is raised only for checkpoints that are not the last.
          int i = 1;

          foreach (var kanmonRow in mKanmonList.Rows) {

            string tmpKanmonMei1 = string.Empty;

            // lastRowFrom0 counts every row, including any numbered 0. With rows numbered 0 to 4
            // it is 4, so checkpoints 1 to 3 get their names at columns 5 to 7. Checkpoint 4
            // reaches i=4 and gets 記録 at column 8 and 備考 at column 9 instead of its name.
            if (0 < Convert.ToInt32(((DataRow)kanmonRow)["KANMONNO"])) {
              if (i == lastRowFrom0) { //下端の行
                ExcelFile.Write(14, excelFixedRow + i, "記録");
                ExcelFile.Write(14, excelFixedRow + i + 1, "備考");
              } else {
                tmpKanmonMei1 = ((DataRow)kanmonRow)["KANMONMEI"].ToString();
                // 地点 is removed wherever it occurs in the name before the title is written.
                tmpKanmonMei1 = tmpKanmonMei1.Replace("地点", "");
                ExcelFile.Write(14, excelFixedRow + i, tmpKanmonMei1);
                //地点削除は最後に↑の式で指定
                i++;
              }
            }

          }

          #endregion

        } else {

          #region パターン２

          //審判長の出力
          ExcelFile.Write(2, 11, "審 判 長：" + bnChairman);
          //記録主任の出力
          ExcelFile.Write(3, 11, "記録主任：" + bnRecordMaster);

          //日付の出力
          ExcelFile.Write(10, 12, tmpDate1);
          //ｽﾀｰﾄﾀｲﾑの出力
          ExcelFile.Write(11, 12, tmpStartTime1);
          //条件の出力
          ExcelFile.Write(12, 12, tmpCondition1);

          //下端の関門は記録だけなので個別に対処する

          int lastRowFrom0 = mKanmonList.Rows.Count - 1;
          // Column base 6: with rows 0 to 4 the names land at columns 7 to 9, 記録 at 10 and 備考 at
          // 11.
          int excelFixedRow = 6;
          int i = 1;

          foreach (var kanmonRow in mKanmonList.Rows) {
            string tmpKanmonMei1 = string.Empty;

            if (0 < Convert.ToInt32(((DataRow)kanmonRow)["KANMONNO"])) {
              if (i == lastRowFrom0) { //下端の行
                ExcelFile.Write(14, excelFixedRow + i, "記録");
                ExcelFile.Write(14, excelFixedRow + i + 1, "備考");
              } else {
                tmpKanmonMei1 = ((DataRow)kanmonRow)["KANMONMEI"].ToString();
                tmpKanmonMei1 = tmpKanmonMei1.Replace("地点", "");
                ExcelFile.Write(14, excelFixedRow + i, tmpKanmonMei1);
                //地点削除は最後に↑の式で指定
                i++;
              }
            }
          }

          #endregion

        }

        #region 競技名と種目番号の出力

        // With the flag set, CATEGORYNO 3 gives "3:" followed by CATEGORYMEI in row 13, column 1;
        // without it only the name is written.
        if (this.ValueKyogiNoFlg) {
          ExcelFile.Write(13, 1, dr["CATEGORYNO"].ToString()
                                + ":"
                                + dr["CATEGORYMEI"].ToString());
        }else{
          ExcelFile.Write(13, 1, dr["CATEGORYMEI"].ToString());
        }

        #endregion

        //順位表をこの下の行から始めるため返り値に行情報をセットする
        return 15;

      }
      catch (Exception e) {

        // Passes the exception on to Execute, which disposes the workbook.
        throw e;
      }
    }

    /// <summary>
    /// F202:本表
    /// </summary>
    /// <param name="ExcelRow">Excelのスタート行番号</param>
    /// <param name="ExcelFile">出力先のExcelファイル</param>
    /// <returns>Excelの終端行番号</returns>
    private int Output_MainList_Full(int ExcelRow, ExcelExClass ExcelFile) {

      try {

        // KYOGISYANO of every runner already written; each later pass checks it so no runner gets
        // two lines.
        List<int> allKyogisyaNoList = new List<int>();

        int OutputNinzu = 0;

        // A requested count of zero means every runner in the overall result; any other value caps
        // the lines written across all three passes.
        if (this.ValueOutputNinzu == 0) {
          OutputNinzu = this.mSougouResult.Count;
        }
        else {
          OutputNinzu = this.ValueOutputNinzu;
        }

        // Offset from ExcelRow of the current runner's first line. Each runner uses two lines
        // (name and team, then kana, region and splits), so the offset grows by 2.
        int excelFileSyukeiRowCount = 0;

        int outputRowCount = 0;


        // First pass: ranked runners in overall-result order.
        foreach (var sougouUnit in mSougouResult) {
          if (outputRowCount >= OutputNinzu) break;
          // A JYUNI equal to int.MaxValue ends this pass at once, so runners after it in the list
          // are not written here; the later passes can still add them.
          if (sougouUnit.JYUNI >= int.MaxValue) break;

          // Runners ranked before ValueOutputStartJyuni are skipped and do not count toward
          // OutputNinzu.
          if (sougouUnit.JYUNI >= this.ValueOutputStartJyuni) { //出力対象順位を満たしている場合

            ExcelFile.Write(ExcelRow + excelFileSyukeiRowCount, 1, sougouUnit.JYUNI.ToString());

            var tmpReplacedSenshuNo = string.Empty;
            if (!string.IsNullOrEmpty(sougouUnit.NUMBER1)) {
              tmpReplacedSenshuNo = sougouUnit.NUMBER1;
            }
            // The race number is NUMBER1, when non-empty, followed by NUMBER2: "A" and 12 give
            // "A12", and a null NUMBER1 gives "12".
            tmpReplacedSenshuNo = tmpReplacedSenshuNo + sougouUnit.NUMBER2.ToString();

            ExcelFile.Write(ExcelRow + excelFileSyukeiRowCount, 2, tmpReplacedSenshuNo);
            ExcelFile.Write(ExcelRow + excelFileSyukeiRowCount, 3, sougouUnit.KYOGISYAMEI);
            ExcelFile.Write(ExcelRow + excelFileSyukeiRowCount + 1, 3, sougouUnit.KYOGISYAKANA);

            if (!string.IsNullOrEmpty(sougouUnit.SYOZOKUMEI)) {
              ExcelFile.Write(ExcelRow + excelFileSyukeiRowCount, 4, sougouUnit.SYOZOKUMEI);  //団体
            }

            if (!string.IsNullOrEmpty(sougouUnit.KOJINSYOZOKUTIMEI)) {
              ExcelFile.Write(ExcelRow + excelFileSyukeiRowCount + 1, 4, sougouUnit.KOJINSYOZOKUTIMEI);  //地域
            }

            // Checkpoint n is written at column 4+n, so checkpoint 1 lands in column 5 under the
            // header's first title; rows numbered 0 or less are skipped.
            foreach (DataRow kanmonall in mKanmonList.Rows) {

              int intKanmonNo = Convert.ToInt32(kanmonall["KANMONNO"]);
              string kanmonMei = kanmonall["KANMONMEI"].ToString();


              if (0 < intKanmonNo) {

                var currentKanmonResult = this.mKanmonResult[intKanmonNo];
                var hitedIndex = currentKanmonResult.FindIndex(
                    unit => unit.KYOGISYANO == sougouUnit.KYOGISYANO);

                // A runner missing from a checkpoint's records leaves that column blank.
                if (0 <= hitedIndex) {

                  decimal tukaTime = currentKanmonResult[hitedIndex].TUKAKIROKU;
                  decimal kukanTime = currentKanmonResult[hitedIndex].KUKANKIROKU;

                  string tukaTimeStr = DecimalToStriing(tukaTime);
                  string kukanTimeStr = DecimalToStriing(kukanTime);

                  // Checkpoint 1 shows only the pass time. Later ones also put the split in
                  // parentheses on the lower line, except a checkpoint named exactly 中間点, which
                  // gets no split.
                  if (intKanmonNo == 1) {
                    ExcelFile.Write(ExcelRow + excelFileSyukeiRowCount, 4 + intKanmonNo, tukaTimeStr);
                  } else {
                    ExcelFile.Write(ExcelRow + excelFileSyukeiRowCount, 4 + intKanmonNo, tukaTimeStr);
                    if (kanmonMei.CompareTo("中間点") != 0)
                      ExcelFile.Write(ExcelRow + excelFileSyukeiRowCount + 1, 4 + intKanmonNo, "(" + kukanTimeStr + ")");
                  }
                }
              }
            }

            //この行に存在する選手であることを明記
            allKyogisyaNoList.Add(sougouUnit.KYOGISYANO);

            // Two sheet lines per runner.
            excelFileSyukeiRowCount += 2;
            outputRowCount++;
          }
        }

        //出力されなかったが、関門通過記録があった選手
        //このExcelで出力すべき順位とは関係なく、記録を持っている選手は出力する
        if (outputRowCount < OutputNinzu) { // 出力対象順位がちゃんと大きければ
          // Second pass: runners with checkpoint records who were not written yet, walked from the
          // last checkpoint row back to the first, so those who got further come first; within one
          // checkpoint the SEL1810 order holds.
          var kanmonCount = mKanmonList.Rows.Count;
          for (int i = kanmonCount; 0 < i; i--) { // 一番最後の関門まで下がる
            // The limit is checked once per checkpoint rather than per runner, so once a
            // checkpoint is entered all its unwritten runners are written.
            if (outputRowCount < OutputNinzu) { // 出力対象順位がちゃんと大きければ

              // i runs from Rows.Count down to 1, so i-1 is the row index.
              var bacisKanmon = mKanmonList.Rows[i - 1];
              int topKanmonNo = Convert.ToInt32(bacisKanmon["KANMONNO"]);
              if (0 < topKanmonNo) {

                foreach (var kanmonUnit in mKanmonResult[topKanmonNo]) {
                  if (allKyogisyaNoList.FindIndex(kyogisyaNo => kyogisyaNo == kanmonUnit.KYOGISYANO) < 0) {
                    //出力されていない選手

                    var hitedIndex = mSougouResult.FindIndex(unit => unit.KYOGISYANO == kanmonUnit.KYOGISYANO);

                    // The runner's details come from mSougouResult, so every runner with
                    // checkpoint records must also be in the overall result; a hitedIndex of -1
                    // makes the indexer throw ArgumentOutOfRangeException.
                    var tmpReplacedSenshuNo = string.Empty;
                    if (!string.IsNullOrEmpty(mSougouResult[hitedIndex].NUMBER1)) {
                      tmpReplacedSenshuNo = mSougouResult[hitedIndex].NUMBER1;
                    }
                    tmpReplacedSenshuNo = tmpReplacedSenshuNo + mSougouResult[hitedIndex].NUMBER2.ToString();

                    // No rank is written for these runners, so column 1 stays empty.
                    ExcelFile.Write(ExcelRow + excelFileSyukeiRowCount, 2, tmpReplacedSenshuNo);
                    ExcelFile.Write(ExcelRow + excelFileSyukeiRowCount, 3, mSougouResult[hitedIndex].KYOGISYAMEI);
                    ExcelFile.Write(ExcelRow + excelFileSyukeiRowCount + 1, 3, mSougouResult[hitedIndex].KYOGISYAKANA);

                    if (!string.IsNullOrEmpty(mSougouResult[hitedIndex].SYOZOKUMEI)) {
                      ExcelFile.Write(ExcelRow + excelFileSyukeiRowCount, 4, mSougouResult[hitedIndex].SYOZOKUMEI); //団体
                    }

                    if (!string.IsNullOrEmpty(mSougouResult[hitedIndex].KOJINSYOZOKUTIMEI)) {
                      ExcelFile.Write(ExcelRow + excelFileSyukeiRowCount + 1, 4, mSougouResult[hitedIndex].KOJINSYOZOKUTIMEI);  //地域
                    }


                    int tmpKankanNo = 0;
                    // Same per-checkpoint layout as the first pass, for the runner taken from the
                    // checkpoint record.
                    foreach (var kanmonall in mKanmonList.Rows) {

                      tmpKankanNo = Convert.ToInt32(((DataRow)kanmonall)["KANMONNO"]);
                      string kanmonMei = ((DataRow)kanmonall)["KANMONMEI"].ToString();

                      if (0 < tmpKankanNo) {

                        var currentKanmonResult = mKanmonResult[tmpKankanNo];
                        var hitedRowIndex = currentKanmonResult.FindIndex(unit => unit.KYOGISYANO == kanmonUnit.KYOGISYANO);

                        if (0 <= hitedRowIndex) {

                          decimal tukaTime = currentKanmonResult[hitedRowIndex].TUKAKIROKU;
                          decimal kukanTime = currentKanmonResult[hitedRowIndex].KUKANKIROKU;

                          string tukaTimeStr = DecimalToStriing(tukaTime);
                          string kukanTimeStr = DecimalToStriing(kukanTime);

                          if (tmpKankanNo == 1) {
                            ExcelFile.Write(ExcelRow + excelFileSyukeiRowCount, 4 + tmpKankanNo, tukaTimeStr);
                          }
                          else {
                            ExcelFile.Write(ExcelRow + excelFileSyukeiRowCount, 4 + tmpKankanNo, tukaTimeStr);
                            if (kanmonMei.CompareTo("中間点") != 0)
                              ExcelFile.Write(ExcelRow + excelFileSyukeiRowCount + 1, 4 + tmpKankanNo, "(" + kukanTimeStr + ")");
                          }

                        }

                      }
                    }

                    // DNF goes in column 4 + Rows.Count; five rows, one of them numbered 0, give
                    // column 9, where the header put 備考.
                    ExcelFile.Write(ExcelRow + excelFileSyukeiRowCount, 4 + kanmonCount, "DNF");

                    allKyogisyaNoList.Add(kanmonUnit.KYOGISYANO);

                    excelFileSyukeiRowCount += 2;

                    outputRowCount++;
                  }
                }

              }
            }
          }
        }

        // 残り出力対象順位を満たしていない場合、出場者リストから補う
        // こんなパターンあるのかな？
        if (outputRowCount < OutputNinzu) { // 出力対象順位がちゃんと大きければ
          // Third pass: any overall-result runner still unwritten, such as one after an
          // int.MaxValue stop, gets name details and DNF but no times.
          foreach (var sougouUnit in mSougouResult) {
            if (outputRowCount < OutputNinzu) { // 出力対象順位がちゃんと大きければ

              int hitedIndex = allKyogisyaNoList.FindIndex(kyogisyaNo => kyogisyaNo == sougouUnit.KYOGISYANO);

              if (hitedIndex < 0) {

                var tmpReplacedSenshuNo = string.Empty;
                if (!string.IsNullOrEmpty(sougouUnit.NUMBER1)) {
                  tmpReplacedSenshuNo = sougouUnit.NUMBER1;
                }
                tmpReplacedSenshuNo = tmpReplacedSenshuNo + sougouUnit.NUMBER2.ToString();

                ExcelFile.Write(ExcelRow + excelFileSyukeiRowCount, 2, tmpReplacedSenshuNo);
                ExcelFile.Write(ExcelRow + excelFileSyukeiRowCount, 3, sougouUnit.KYOGISYAMEI);
                ExcelFile.Write(ExcelRow + excelFileSyukeiRowCount + 1, 3, sougouUnit.KYOGISYAKANA);

                if (!string.IsNullOrEmpty(sougouUnit.SYOZOKUMEI)) {
                  ExcelFile.Write(ExcelRow + excelFileSyukeiRowCount, 4, sougouUnit.SYOZOKUMEI);  //団体
                }

                if (!string.IsNullOrEmpty(sougouUnit.KOJINSYOZOKUTIMEI)) {
                  ExcelFile.Write(ExcelRow + excelFileSyukeiRowCount + 1, 4, sougouUnit.KOJINSYOZOKUTIMEI);  //地域
                }

                // The DNF column is counted the same way as in the second pass.
                int tmpKankanNo = mKanmonList.Rows.Count;
                ExcelFile.Write(ExcelRow + excelFileSyukeiRowCount, 4 + tmpKankanNo, "DNF");

                allKyogisyaNoList.Add(sougouUnit.KYOGISYANO);
                excelFileSyukeiRowCount += 2;

                outputRowCount++;

              }
            }
          }
        }
        // Returns the row after the last line written: ExcelRow 16 and three runners give 22,
        // which Execute turns into 21.
        return ExcelRow + excelFileSyukeiRowCount;

      }
      catch (Exception e) {
        throw e;
      }

    }
    /// <summary>
    /// F202:本表
    /// </summary>
    /// <param name="ExcelRow">Excelのスタート行番号</param>
    /// <param name="ExcelFile">出力先のExcelファイル</param>
    /// <returns>Excelの終端行番号</returns>
    private int Output_MainList_Half(int ExcelRow, ExcelExClass ExcelFile) {

      try {

        // Runners already written, checked by each later pass as on the full sheet.
        List<int> allKyogisyaNoList = new List<int>();

        int OutputNinzu = 0;

        if (this.ValueOutputNinzu == 0) {
          OutputNinzu = this.mSougouResult.Count;
        }
        else {
          OutputNinzu = this.ValueOutputNinzu;
        }

        // One sheet line per runner, so this offset grows by 1.
        int excelFileSyukeiRowCount = 0;

        int outputRowCount = 0;


        foreach (var sougouUnit in mSougouResult) {
          if (outputRowCount >= OutputNinzu) break;
          if (sougouUnit.JYUNI >= int.MaxValue) break;

          if (sougouUnit.JYUNI >= this.ValueOutputStartJyuni) { //出力対象順位を満たしている場合

            ExcelFile.Write(ExcelRow + excelFileSyukeiRowCount, 1, sougouUnit.JYUNI.ToString());

            var tmpReplacedSenshuNo = string.Empty;
            if (!string.IsNullOrEmpty(sougouUnit.NUMBER1)) {
              tmpReplacedSenshuNo = sougouUnit.NUMBER1;
            }
            tmpReplacedSenshuNo = tmpReplacedSenshuNo + sougouUnit.NUMBER2.ToString();

            ExcelFile.Write(ExcelRow + excelFileSyukeiRowCount, 2, tmpReplacedSenshuNo);
            ExcelFile.Write(ExcelRow + excelFileSyukeiRowCount, 3, sougouUnit.KYOGISYAMEI);
            // Kana shares the runner's line in column 4 instead of sitting below the name.
            ExcelFile.Write(ExcelRow + excelFileSyukeiRowCount, 4, sougouUnit.KYOGISYAKANA);

            var tmpTikuSyozoku = string.Empty;
            // When both region and team are set the cell reads region・team; when only one is set,
            // that one is used; when neither is set, an empty string is written to column 6.
            if (!string.IsNullOrEmpty(sougouUnit.KOJINSYOZOKUTIMEI) && !string.IsNullOrEmpty(sougouUnit.SYOZOKUMEI)) {
              tmpTikuSyozoku = sougouUnit.KOJINSYOZOKUTIMEI + "・" + sougouUnit.SYOZOKUMEI;
            }else{
              if (!string.IsNullOrEmpty(sougouUnit.KOJINSYOZOKUTIMEI)) {
                tmpTikuSyozoku = sougouUnit.KOJINSYOZOKUTIMEI;
              }
              if (!string.IsNullOrEmpty(sougouUnit.SYOZOKUMEI)) {
                tmpTikuSyozoku = sougouUnit.SYOZOKUMEI;
              }
            }
            ExcelFile.Write(ExcelRow + excelFileSyukeiRowCount, 6, tmpTikuSyozoku);

            // Checkpoint n goes to column 6+n, starting at column 7 under the header's first
            // title.
            foreach (DataRow kanmonall in mKanmonList.Rows) {

              int intKanmonNo = Convert.ToInt32(kanmonall["KANMONNO"]);

              if (0 < intKanmonNo) {

                var currentKanmonResult = this.mKanmonResult[intKanmonNo];
                var hitedIndex = currentKanmonResult.FindIndex(
                    unit => unit.KYOGISYANO == sougouUnit.KYOGISYANO);

                if (0 <= hitedIndex) {

                  decimal tukaTime = currentKanmonResult[hitedIndex].TUKAKIROKU;
                  decimal kukanTime = currentKanmonResult[hitedIndex].KUKANKIROKU;

                  string tukaTimeStr = DecimalToStriing(tukaTime);
                  string kukanTimeStr = DecimalToStriing(kukanTime);

                  // Checkpoint 1 shows only the pass time. Later ones append the split as
                  // time(split) in the same cell unless the split string is empty, as it is when
                  // DecimalToStriing blanks a zero or marker value. Unlike the full sheet, no
                  // checkpoint name is excluded.
                  if (intKanmonNo == 1) {
                    ExcelFile.Write(ExcelRow + excelFileSyukeiRowCount, 6 + intKanmonNo, tukaTimeStr);
                  }else{
                    if (string.IsNullOrEmpty(kukanTimeStr)) {
                      ExcelFile.Write(ExcelRow + excelFileSyukeiRowCount, 6 + intKanmonNo, tukaTimeStr);
                    }
                    else {
                      ExcelFile.Write(ExcelRow + excelFileSyukeiRowCount, 6 + intKanmonNo, tukaTimeStr + "(" + kukanTimeStr + ")");
                    }
                  }
                }
              }
            }

            //この行に存在する選手であることを明記
            allKyogisyaNoList.Add(sougouUnit.KYOGISYANO);

            // One sheet line per runner.
            excelFileSyukeiRowCount++;
            outputRowCount++;
          }
        }

        //出力されなかったが、関門通過記録があった選手
        //このExcelで出力すべき順位とは関係なく、記録を持っている選手は出力する
        if (outputRowCount < OutputNinzu) { // 出力対象順位がちゃんと大きければ
          // Second pass, walking from the last checkpoint row back to the first as on the full
          // sheet, with the limit checked once per checkpoint.
          var kanmonCount = mKanmonList.Rows.Count;
          for (int i = kanmonCount; 0 < i; i--) { // 一番最後の関門まで下がる
            if (outputRowCount < OutputNinzu) { // 出力対象順位がちゃんと大きければ

              var bacisKanmon = mKanmonList.Rows[i - 1];
              int topKanmonNo = Convert.ToInt32(bacisKanmon["KANMONNO"]);
              if (0 < topKanmonNo) {

                foreach (var kanmonUnit in mKanmonResult[topKanmonNo]) {
                  if (allKyogisyaNoList.FindIndex(kyogisyaNo => kyogisyaNo == kanmonUnit.KYOGISYANO) < 0) {
                    //出力されていない選手

                    var hitedIndex = mSougouResult.FindIndex(unit => unit.KYOGISYANO == kanmonUnit.KYOGISYANO);

                    // hitedIndex must not be -1: every runner with checkpoint records has to
                    // appear in the overall result.
                    var tmpReplacedSenshuNo = string.Empty;
                    if (!string.IsNullOrEmpty(mSougouResult[hitedIndex].NUMBER1)) {
                      tmpReplacedSenshuNo = mSougouResult[hitedIndex].NUMBER1;
                    }
                    tmpReplacedSenshuNo = tmpReplacedSenshuNo + mSougouResult[hitedIndex].NUMBER2.ToString();

                    ExcelFile.Write(ExcelRow + excelFileSyukeiRowCount, 2, tmpReplacedSenshuNo);
                    ExcelFile.Write(ExcelRow + excelFileSyukeiRowCount, 3, mSougouResult[hitedIndex].KYOGISYAMEI);
                    ExcelFile.Write(ExcelRow + excelFileSyukeiRowCount, 4, mSougouResult[hitedIndex].KYOGISYAKANA);

                    var tmpTikuSyozoku = string.Empty;
                    if (!string.IsNullOrEmpty(mSougouResult[hitedIndex].KOJINSYOZOKUTIMEI) && !string.IsNullOrEmpty(mSougouResult[hitedIndex].SYOZOKUMEI)) {
                      tmpTikuSyozoku = mSougouResult[hitedIndex].KOJINSYOZOKUTIMEI + "・" + mSougouResult[hitedIndex].SYOZOKUMEI;
                    } else {
                      if (!string.IsNullOrEmpty(mSougouResult[hitedIndex].KOJINSYOZOKUTIMEI)) {
                        tmpTikuSyozoku = mSougouResult[hitedIndex].KOJINSYOZOKUTIMEI;
                      }
                      if (!string.IsNullOrEmpty(mSougouResult[hitedIndex].SYOZOKUMEI)) {
                        tmpTikuSyozoku = mSougouResult[hitedIndex].SYOZOKUMEI;
                      }
                    }
                    ExcelFile.Write(ExcelRow + excelFileSyukeiRowCount, 6, tmpTikuSyozoku);


                    int tmpKankanNo = 0;
                    foreach (var kanmonall in mKanmonList.Rows) {

                      tmpKankanNo = Convert.ToInt32(((DataRow)kanmonall)["KANMONNO"]);

                      if (0 < tmpKankanNo) {

                        var currentKanmonResult = mKanmonResult[tmpKankanNo];
                        var hitedRowIndex = currentKanmonResult.FindIndex(unit => unit.KYOGISYANO == kanmonUnit.KYOGISYANO);

                        if (0 <= hitedRowIndex) {

                          decimal tukaTime = currentKanmonResult[hitedRowIndex].TUKAKIROKU;
                          decimal kukanTime = currentKanmonResult[hitedRowIndex].KUKANKIROKU;

                          string tukaTimeStr = DecimalToStriing(tukaTime);
                          string kukanTimeStr = DecimalToStriing(kukanTime);

                          if (tmpKankanNo == 1) {
                            ExcelFile.Write(ExcelRow + excelFileSyukeiRowCount, 6 + tmpKankanNo, tukaTimeStr);
                          }else{
                            if (string.IsNullOrEmpty(kukanTimeStr)) {
                              ExcelFile.Write(ExcelRow + excelFileSyukeiRowCount, 6 + tmpKankanNo, tukaTimeStr);
                            }
                            else {
                              ExcelFile.Write(ExcelRow + excelFileSyukeiRowCount, 6 + tmpKankanNo, tukaTimeStr + "(" + kukanTimeStr + ")");
                            }
                          }

                        }

                      }
                    }

                    // DNF goes in column 6 + Rows.Count; five rows give column 11, the header's 備考
                    // column.
                    tmpKankanNo = kanmonCount;
                    ExcelFile.Write(ExcelRow + excelFileSyukeiRowCount, 6 + tmpKankanNo, "DNF");

                    allKyogisyaNoList.Add(kanmonUnit.KYOGISYANO);

                    excelFileSyukeiRowCount++;

                    outputRowCount++;
                  }
                }

              }
            }
          }
        }

        // 残り出力対象順位を満たしていない場合、出場者リストから補う
        // こんなパターンあるのかな？
        if (outputRowCount < OutputNinzu) { // 出力対象順位がちゃんと大きければ
          // Third pass: remaining overall-result runners get name details and DNF but no times.
          foreach (var sougouUnit in mSougouResult) {
            if (outputRowCount < OutputNinzu) { // 出力対象順位がちゃんと大きければ

              int hitedIndex = allKyogisyaNoList.FindIndex(kyogisyaNo => kyogisyaNo == sougouUnit.KYOGISYANO);

              if (hitedIndex < 0) {

                var tmpReplacedSenshuNo = string.Empty;
                if (!string.IsNullOrEmpty(sougouUnit.NUMBER1)) {
                  tmpReplacedSenshuNo = sougouUnit.NUMBER1;
                }
                tmpReplacedSenshuNo = tmpReplacedSenshuNo + sougouUnit.NUMBER2.ToString();

                ExcelFile.Write(ExcelRow + excelFileSyukeiRowCount, 2, tmpReplacedSenshuNo);
                ExcelFile.Write(ExcelRow + excelFileSyukeiRowCount, 3, sougouUnit.KYOGISYAMEI);
                ExcelFile.Write(ExcelRow + excelFileSyukeiRowCount, 4, sougouUnit.KYOGISYAKANA);

                var tmpTikuSyozoku = string.Empty;
                if (!string.IsNullOrEmpty(sougouUnit.KOJINSYOZOKUTIMEI) && !string.IsNullOrEmpty(sougouUnit.SYOZOKUMEI)) {
                  tmpTikuSyozoku = sougouUnit.KOJINSYOZOKUTIMEI + "・" + sougouUnit.SYOZOKUMEI;
                }
                else {
                  if (!string.IsNullOrEmpty(sougouUnit.KOJINSYOZOKUTIMEI)) {
                    tmpTikuSyozoku = sougouUnit.KOJINSYOZOKUTIMEI;
                  }
                  if (!string.IsNullOrEmpty(sougouUnit.SYOZOKUMEI)) {
                    tmpTikuSyozoku = sougouUnit.SYOZOKUMEI;
                  }
                }
                ExcelFile.Write(ExcelRow + excelFileSyukeiRowCount, 6, tmpTikuSyozoku);

                int tmpKankanNo = mKanmonList.Rows.Count;
                ExcelFile.Write(ExcelRow + excelFileSyukeiRowCount, 6 + tmpKankanNo, "DNF");

                allKyogisyaNoList.Add(sougouUnit.KYOGISYANO);
                excelFileSyukeiRowCount++;

                outputRowCount++;

              }
            }
          }
        }
        // Returns the row after the last line: ExcelRow 16 and three runners give 19, so the last
        // used row is 18.
        return ExcelRow + excelFileSyukeiRowCount;

      }
      catch (Exception e) {
        throw e;
      }

    }
    /// <summary>
    /// 記録値を時刻表記の文字列に変換する
    /// 端数は切り上げる
    /// </summary>
    /// <param name="before">記録値</param>
    /// <returns></returns>
    private string DecimalToStriing(decimal before) {

      try {

        string timeString = string.Empty;

        // These two marker values and zero (checked next) give an empty string, so the cell stays
        // blank.
        if (before == -0.1m || before == 0.1m) { //  -0.1はエラー値 0.1はフライング値
          return timeString;
        }

        if (before == 0) {
          return timeString;
        }

        string dateSyosu = string.Empty;
        string[] dateArray = null;
        string[] dateHmsSplice = null;


        // The converted string is split on '.' and then ':'. It must contain a '.', since
        // dateArray[1] is read below, and one to three colon-separated whole numbers before it.
        dateSyosu = RecordConverter.ConvertToString(5, 3, before);
        dateArray = dateSyosu.Split('.');
        dateHmsSplice = dateArray[0].Split(':');

        int h = 0;
        int m = 0;
        int s = 0;

        // One field is seconds, two are minutes:seconds, and three or more are read as
        // hours:minutes:seconds.
        if (dateHmsSplice.Length == 1) {
          s = Convert.ToInt32(dateHmsSplice[0]);
        } else if (dateHmsSplice.Length == 2) {
          m = Convert.ToInt32(dateHmsSplice[0]);
          s = Convert.ToInt32(dateHmsSplice[1]);
        } else {
          h = Convert.ToInt32(dateHmsSplice[0]);
          m = Convert.ToInt32(dateHmsSplice[1]);
          s = Convert.ToInt32(dateHmsSplice[2]);
        }

        // Any non-zero fraction rounds up to the next whole second and carries: 59:59.200 gives
        // m=59, s=59, which becomes s=0, m=0, h=1.
        if (dateArray[1].CompareTo("000") != 0) {
          if (s < 59) {
            s += 1;
          }
          else {
            s = 0;
            if (m < 59) {
              m += 1;
            }else {
              m = 0;
              h += 1;
            }
          }
        }

        timeString = string.Empty;

        // Hours appear only when non-zero and are not padded.
        if (0 < h) {
          timeString = h.ToString() + ":";
        }

        // After hours, minutes are always two digits; without hours, minutes appear unpadded and
        // only when non-zero.
        if (!string.IsNullOrEmpty(timeString)) {
          if (m == 0) {
            timeString = timeString + "00:";
          }
          else {
            if (m < 10) {
              timeString = timeString + "0" + m.ToString() + ":";
            }
            else {
              timeString = timeString + m.ToString() + ":";
            }
          }
        }
        else {
          if (0 < m) {
            timeString = timeString + m.ToString() + ":";
          }
        }

        // Seconds are two digits whenever something precedes them; alone they are unpadded and
        // dropped when zero, so all-zero fields give an empty string. Traces: 1:02:03.500 gives
        // 1:02:04, 5:09.000 gives 5:09, 12.400 gives 13, 59:59.200 gives 1:00:00.
        if (!string.IsNullOrEmpty(timeString)) {
          if (s == 0) {
            timeString = timeString + "00";
          }
          else {
            if (s < 10) {
              timeString = timeString + "0" + s.ToString();
            }
            else {
              timeString = timeString + s.ToString();
            }
          }
        }
        else {
          if (0 < s) {
            timeString = timeString + s.ToString();
          }
        }
        return timeString;
      }
      catch (Exception e) {
        // Passes the exception on through the calling list writer to Execute.
        throw e;
      }
    }

  }
}
