/*
 * Fills an Excel template with a relay order sheet and saves it. After the page header and the
 * OutputKumi block, it writes a heading row and then one block of rows per team. The team's first
 * row holds the team number, name, kana, record text and attendance, and every row holds one
 * member's order, name, kana and the optional area and affiliation. Rows come from the first table
 * of ValueDataSet sorted by ResultSort, and LANE is the running worksheet row that every step
 * reads and advances. Two extra queries supply the member count handed to XmlCov and the row count
 * used for page breaks, and the workbook is disposed in the finally block once created.
 */
using System;
using System.Data;
using Excel = Microsoft.Office.Interop.Excel;

using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;

namespace MiteVio.DRADEBEX.UtilityEfml.RollCall
{
    /// <summary>
    /// 印刷種別「駅伝オーダー表」
    /// </summary>
    internal class C080103EXECUTE : BaseExecute
    {

        internal void Execute()
        {
            bool WFLG = false;
            int LSTART = 0;
            int BrkNo = 0;
            // Syumoku and Kirokukbn start at int.MinValue, take their values from the first sorted
            // row, and are read again from each team's first row before KirokuDisplay uses them.
            int Syumoku = int.MinValue;
            int Kirokukbn = int.MinValue;
            int i, iCnt, Count, cnt2;
            int ATTN
                , LANE
                , RowLane;


            string TmpStr;

           
            DataRow RowBIND = null;
            DataView DVBIND = null, DVBIND2 = null;

            ResultSort OrderBy = null;

            mAttendance = new Attendance();
            // The workbook object is built from the template path and output path under RollCall
            // before the try, so the finally block can always dispose it.
            Common.Xls.ExcelExClass ExcelInfClass = new MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass(ValueOutputFlg, this.GetTempletePath("\\RollCall\\080103駅伝オーダー表.xls"), this.GetOutPath("\\RollCall\\080103駅伝オーダー表.xls"));
            
            try
            {
                ExcelInfClass.Open();
                Excel.XlHAlign HorizontalAlignment_Left = Excel.XlHAlign.xlHAlignLeft,
                    HorizontalAlignment_Right = Excel.XlHAlign.xlHAlignRight,
                    HorizontalAlignment_Center = Excel.XlHAlign.xlHAlignCenter;

                OrderBy = new ResultSort(this.ValueSortID);

                // RollCallTeam returns a view ordered by the ValueSortID setting; the grouping
                // below counts rows per TEAMNO and relies on each team's rows lying next to each
                // other in this order.
                DVBIND = OrderBy.RollCallTeam(ValueDataSet.Tables[0]);

                // Output_Header3 returns the next free row after the page header; LSTART keeps
                // that row plus two, and the print area and page breaks later start one row below
                // LSTART.
                LANE = Output_Header3(17, ExcelInfClass);
                LSTART = LANE + 2;

                if (DVBIND.Count > 0)
                {
                    RowBIND = DVBIND[0].Row;
                    Syumoku = MyParse.TO_Int(RowBIND["SYUMOKUKUBUN"]);
                    Kirokukbn = MyParse.TO_Int(RowBIND["KIROKUKUBUN"]);
                }


                // Two rows are skipped before OutputKumi, which writes its block and moves LANE
                // forward through its ref argument.
                LANE = LANE + 2;
                OutputKumi(ref LANE, ExcelInfClass);

                // WFLG is true only when the current round equals XmlCov.RoundCodeByFirstYosen; it
                // is passed on to KirokuDisplay to choose how the record column is shown.
                int KonKai = XmlCov.RoundCodeByFirstYosen;
                if (ValueRoundNO == KonKai)
                {
                    WFLG = true;
                }

                SQL_SELa507Parameters ItemDT002A = new SQL_SELa507Parameters();
                ItemDT002A.TAIKAINO = this.ValueTAIKAINO;
                ItemDT002A.KYOGINO = this.ValueKYOGINO;


                // The SELa507 query for this tournament and event yields records whose count is
                // handed to XmlCov before any team block is written.
                SQL_SELa507 DT002A = MiteVio.DRADEBEX.CoreGadgets.DataAccess.PrintForRollCall.ExecuteSQL_SELa507(ItemDT002A);

                //BT021レコードの存在件数をセット
                XmlCov.SetEkidenMember(DT002A.Items.Length);




                //横罫線セット
                ExcelInfClass.Write4(LANE, 1, "ﾅﾝﾊﾞｰ", HorizontalAlignment_Right);
                // The heading uses the odd columns 1 to 17, the same columns every detail row
                // writes into.
                ExcelInfClass.Write4(LANE, 3, "ﾁｰﾑ", HorizontalAlignment_Left);
                ExcelInfClass.Write4(LANE, 5, XmlCov.BeforeKirokuTitle(ValueRoundNO), HorizontalAlignment_Right);
                ExcelInfClass.Write4(LANE, 7, "確認", HorizontalAlignment_Center);
                ExcelInfClass.Write4(LANE, 9, "ｵｰﾀﾞｰ", HorizontalAlignment_Left);
                ExcelInfClass.Write4(LANE, 11, IniCov.Write_ShimeiTitle(), HorizontalAlignment_Left);
                ExcelInfClass.Write4(LANE, 13, "ｶﾅ", HorizontalAlignment_Left);

                // Columns 15 and 17 are filled only when the matching IniCov visibility flag is
                // set, both here and in the detail rows, so the headings and data stay aligned.
                if (IniCov.Visible_Syozokuchi)
		        {
			        ExcelInfClass.Write4(LANE, 15, "所属地", HorizontalAlignment_Left);
		        }
                if (IniCov.Visible_Syozoku)
                {
                    ExcelInfClass.Write4(LANE, 17, "所属", HorizontalAlignment_Left);
                }

             

                // The heading row is ruled across columns 1 to 17.
                ExcelInfClass.Line(LANE, 1, LANE, 17);


                //２行にわたっての横罫線書き
                LANE = LANE + 1;



                //明細出力*********************************************************************

                //Mark用処理
                Count = 0;
                // cnt2 is the number of rows for the current team. The filter is set to its
                // TEAMNO, the view is counted, and the filter is cleared again so that index i
                // walks the full sorted view.
                BrkNo = MyParse.TO_Int(DVBIND[0].Row["TEAMNO"]);
                DVBIND.RowFilter = "TEAMNO = " + BrkNo.ToString();
                cnt2 = DVBIND.Count;
                DVBIND.RowFilter = null;
                for (i = 0; i < DVBIND.Count; i++)
                {
                    
                    // Count is the position inside the current team, and 0 marks the team's first
                    // row, where the team-level cells are written once.
                    RowBIND = DVBIND[i].Row;

                    //1人にわたっての記録データ読み取り
                    if (Count == 0)
                    {

                        BrkNo = MyParse.TO_Int(RowBIND["TEAMNO"]);
                        ExcelInfClass.Write4(LANE, 1, MyParse.TO_Char(BrkNo), HorizontalAlignment_Right);
                        ExcelInfClass.Write4(LANE, 3, MyParse.TO_Char(RowBIND["TEAMMEI"]), HorizontalAlignment_Left);
                        // The team kana goes one row below the team name, a row the next member of
                        // the team shares.
                        ExcelInfClass.Write4(LANE + 1, 3, MyParse.TO_Char(RowBIND["TEAMKANA"]), HorizontalAlignment_Left);



                        //種目＆記録をセット
                        Syumoku = MyParse.TO_Int(RowBIND["SYUMOKUKUBUN"]);
                        Kirokukbn = MyParse.TO_Int(RowBIND["KIROKUKUBUN"]);
                        // KirokuDisplay receives the team number and lane together with WFLG and
                        // the event and record codes.
                        RowLane = MyParse.TO_Int(RowBIND["LANE"]);

                        //2012/04/03 RowLaneが0の場合を想定（組アサ未実施）
                        TmpStr = KirokuDisplay(BrkNo, RowLane, WFLG, Syumoku, Kirokukbn);
                        ExcelInfClass.Write4(LANE, 5, TmpStr, HorizontalAlignment_Right);


                        //欠場の場合はその旨を印字する
                        ATTN = MyParse.TO_Int(RowBIND["SYUKKETU"]);

                        // The attendance column text comes from mAttendance.TitleSelect for the
                        // SYUKKETU code.
                        ExcelInfClass.Write4(LANE, 7, mAttendance.TitleSelect(ATTN), HorizontalAlignment_Center);
                        
                    }


                    // These member cells are written on every row of the team, one row per member.
                    ExcelInfClass.Write4(LANE, 9, DisplaySoujun(MyParse.TO_Int(RowBIND["SOUJUN"])), HorizontalAlignment_Right);
                    ExcelInfClass.Write4(LANE, 11, IniCov.Write_Shimei(MyParse.TO_Char(RowBIND["KYOGISYAMEI"]), MyParse.TO_Char(RowBIND["GAKUNEN"]), MyParse.TO_Char(RowBIND["SEINEN"])), HorizontalAlignment_Left);
                    ExcelInfClass.Write4(LANE, 13, MyParse.TO_Char(RowBIND["KYOGISYAKANA"]), HorizontalAlignment_Left);
		            if (IniCov.Visible_Syozokuchi)
		            {
			            ExcelInfClass.Write4(LANE, 15, MyParse.TO_Char(RowBIND["SYOZOKUTIMEI"]), HorizontalAlignment_Left);
		            }
                    if (IniCov.Visible_Syozoku)
                    {
                        ExcelInfClass.Write4(LANE, 17, MyParse.TO_Char(RowBIND["SYOZOKUMEI"]), HorizontalAlignment_Left);
                    }
                    
                    Count = Count + 1;
                    // Once Count reaches cnt2 the current row is the team's last, so the closing
                    // rules are drawn here and the next team's count is prepared.
                    if (Count == cnt2)
                    {
                        
                        //2012/04/04 欠場者は詰めを行わない
                        if (cnt2 == 1)
                        {
                            iCnt = MyParse.TO_Int(RowBIND["SOUJUN"]);
                            // A single-row team whose SOUJUN is int.MaxValue or not positive has
                            // no order entered, so LANE jumps by MemberSu - 1 to leave a full
                            // block of member rows. With MemberSu 6, the rules go five rows down,
                            // and after the increment at the loop end the next team starts six
                            // rows below this one.
                            if (iCnt == int.MaxValue || iCnt <= 0)
                            {

                                LANE += XmlCov.MemberSu - 1;
                            }
                        }


                       

                        // Each column gets a one-cell Line call on the team's last row, or on the
                        // last reserved row when the block was padded, to separate it from the
                        // next team.
                        ExcelInfClass.Line(LANE, 1, LANE, 1);
                        ExcelInfClass.Line(LANE, 3, LANE, 3);
                        ExcelInfClass.Line(LANE, 5, LANE, 5);
                        ExcelInfClass.Line(LANE, 7, LANE, 7);
                        ExcelInfClass.Line(LANE, 9, LANE, 9);
                        ExcelInfClass.Line(LANE, 11, LANE, 11);
                        ExcelInfClass.Line(LANE, 13, LANE, 13);
                        ExcelInfClass.Line(LANE, 15, LANE, 15);
                        ExcelInfClass.Line(LANE, 17, LANE, 17);



                        // The next team's count is taken only when another row follows, and Count
                        // returns to 0 so that row is handled as a team start.
                        if (i + 1 < DVBIND.Count)
                        {
                            BrkNo = MyParse.TO_Int(DVBIND[i + 1].Row["TEAMNO"]);
                            DVBIND.RowFilter = "TEAMNO = " + BrkNo.ToString();
                            cnt2 = DVBIND.Count;
                            DVBIND.RowFilter = null;

                            Count = 0;
                        }
                        
                    }

                    // LANE advances one row per data row, so after the loop it points one past the
                    // last row written, which the decrement below corrects.
                    LANE += 1;


                }

                //改ページ対応
                LANE = LANE - 1;

                // The print area runs from one row below LSTART to the last written row, across 17
                // columns.
                ExcelInfClass.SetPrintArea(1, LSTART + 1, LSTART + 1,1, LANE, 17);

                DVBIND2 = SQLLap();
                iCnt = DVBIND2.Count;
                // Only the row count from SQLLap is used here; SetPageBreakLine receives it with
                // the "LongRelayOrder" key and the same row range as the print area.
                ExcelInfClass.SetPageBreakLine("LongRelayOrder", iCnt, LSTART + 1,LANE);

                // ValueKumiNo is inserted into the sheet name pattern.
                ExcelInfClass.SetSheetMei("{0}組", new string[] { ValueKumiNo.ToString() });
                ExcelInfClass.EndJob(ValueCyohyoID, ValueTAIKAINO, ValueKYOGINO, ValueSubNo, this.ValueRoundNO, this.ValueKumiNo);

                mAttendance = null;
            }
            finally
            {
                ExcelInfClass.Dispose();
                ExcelInfClass = null;
            }
        }

        //総合順情報設定
        private string DisplaySoujun(int Soujun)
        {
            string returnVal;

		    try
		    {
			    // int.MinValue and int.MaxValue mark a missing order and print as an empty cell;
			    // any other value, for example 3, is converted with MyParse.TO_Char.
			    switch(Soujun)
			    {
                    case int.MinValue:
				    case int.MaxValue:
					    returnVal = string.Empty;
					    break;
				    default:
					    returnVal = MyParse.TO_Char(Soujun);
					    break;
			    }
		    }
		    catch (Exception ex)
		    {
			    throw ex;
		    }

		    return returnVal;

        }



        //周回出力設定値
        protected DataView SQLLap()
        {

            DataView DV008A;


            try
            {

                // Runs the SELa714 query for the current tournament and event and wraps its first
                // result table in a new DataView; Execute reads only its Count.
                SQL_SELa714Parameters ItemDT008A = new SQL_SELa714Parameters();
                ItemDT008A.TAIKAINO = this.ValueTAIKAINO;
                ItemDT008A.KYOGINO = this.ValueKYOGINO;


                SQL_SELa714 DT008A = MiteVio.DRADEBEX.CoreGadgets.DataAccess.PrintForPrinting.ExecuteSQL_SELa714(ItemDT008A);


                DV008A = new DataView(DT008A.ResultSet.Tables[0]);

                return DV008A;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
    }
}
