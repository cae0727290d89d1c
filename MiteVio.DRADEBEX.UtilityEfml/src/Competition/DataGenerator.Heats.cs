/*
 * Builds the competition tables that come from the spreadsheet, in stages, and checks each entry
 * row before use. Team member rows are sorted and given the team number of their matching team
 * entry. Each entry becomes a lane row, sorted lane rows are folded into heat records with a head
 * count, and sorted heat records are folded into round records with heat and lane totals. Each
 * stage reads the list the one before it filled, so lanes must exist before heats and heats before
 * rounds. The two check methods append to an entry's error text and set a flag rather than
 * throwing.
 */
namespace MiteVio.DRADEBEX.UtilityEfml.Competition
{
    using System;
    using System.Collections.Generic;
    using MiteVio.DRADEBEX.CoreGadgets;
    using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
    using MiteVio.DRADEBEX.CoreGadgets.CodeMap;

    internal partial class DataGenerator : DataGenerator_Base
    {
        /// <summary>
        /// Collects the entries marked as members of a team, gives each the team number of the team
        /// entry with the same team name and event number, and appends them to
        /// m_EntryInfInExcel_DetailInTeam in team-then-event order. m_EntryInfInExcel_TeamInf must
        /// already hold the team entries, or no team numbers are copied.
        /// </summary>
        private void SetDetailInTeamInf() 
        {
            //------------------------------------
            // チーム内参加競技者情報の生成
            //------------------------------------
            List<Excel_EntryInf> objEntryInf = new List<Excel_EntryInf>(this.m_EntryInfInExcel);

            if (objEntryInf == null)
            {
                return;
            }
            
            // チーム内参加者情報
            List<Excel_EntryInf> kgiParameList = objEntryInf.FindAll(
                delegate(Excel_EntryInf n)
                {
                    return n.IS_DETAIL_IN_TEAM;
                });

            // Orders members by team name, then by event number, so rows of one team and event sit
            // together in the output list.
            kgiParameList.Sort(delegate(Excel_EntryInf cmp1, Excel_EntryInf cmp2)
                                                                {
                                                                    int iPoint = 0;

                                                                    // String.Compare here is culture-sensitive, so the
                                                                    // team order follows the current culture's collation
                                                                    // rather than raw character codes.
                                                                    iPoint = String.Compare(cmp1.TEAMMEI, cmp2.TEAMMEI);

                                                                    if (iPoint != 0)
                                                                    {
                                                                        return iPoint;
                                                                    }

                                                                    // Event numbers are compared by subtraction: event 3
                                                                    // against event 5 gives -2, placing event 3 first.
                                                                    return cmp1.SANKA_KYOUGINO - cmp2.SANKA_KYOUGINO;
                                                                }
                              );
            
            // チーム情報
            Excel_EntryInf targetTeamEntry;
            Excel_EntryInf targetDetailEntry;
            
            foreach (Excel_EntryInf esiDetailInf in kgiParameList)
            {
                // Find returns the first match, so if two team entries share a name and event
                // number, only the earlier one supplies the team number.
                targetTeamEntry = this.m_EntryInfInExcel_TeamInf.Find(
                    delegate(Excel_EntryInf n)
                    {
                        return n.TEAMMEI.Equals(esiDetailInf.TEAMMEI)
                        && n.SANKA_KYOUGINO.Equals(esiDetailInf.SANKA_KYOUGINO);
                    });

                // The row to update is looked up again by SEQ in the master list, so the team
                // number is written onto the entry held there and the same object is what gets
                // added below.
                targetDetailEntry = this.m_EntryInfInExcel.Find(
                    delegate(Excel_EntryInf n)
                    {
                        return n.SEQ.Equals(esiDetailInf.SEQ);
                    });

                if (targetTeamEntry != null)
                {
                    targetDetailEntry.TEAMNO = targetTeamEntry.TEAMNO;
                }
                if (targetDetailEntry != null)
                {
                    this.m_EntryInfInExcel_DetailInTeam.Add(targetDetailEntry);
                }
            }

            return;
        }

        /// <summary>
        /// Turns one entry into a lane row and appends it to m_LaneInfInExcel, which SetKumiInf
        /// later groups into heats. Event, sub number, round, heat and lane are copied from the
        /// entry's participation fields.
        /// </summary>
        private void SetLaneInf(Excel_EntryInf kgiParamSource) 
        {
            Excel_LaneInf kgiLane = new Excel_LaneInf();
            kgiLane.SEQ = kgiParamSource.SEQ;
            kgiLane.TAIKAINO = kgiParamSource.TAIKAINO;
            kgiLane.KYOGINO = kgiParamSource.SANKA_KYOUGINO;
            kgiLane.SUBNO = kgiParamSource.SANKAKYOUGI_SUBNO;
            kgiLane.ROUNDNO = kgiParamSource.SANKAKYOUGI_ROUNDNO;
            kgiLane.KUMINO = kgiParamSource.SANKAKYOUGI_KUMINO;
            kgiLane.LANE = kgiParamSource.SANKAKYOUGI_LANENO ;
            // Every generated lane starts with the attendance code registered as "Presence".
            kgiLane.SYUKKETU = GenericCodeMap.GroupOf("Attendance").GetValue("Presence").Code;
            kgiLane.KYOGISYANO = kgiParamSource.KYOUGISHANO;
            kgiLane.SHUMOKUKB = kgiParamSource.SANKA_KYOUGI_SHUMOKUKB;
            kgiLane.ROUNDMEI = kgiParamSource.SANKAKYOUGI_ROUNDMEI;
            kgiLane.ROUNDMEI_RYAKU = kgiParamSource.SANKAKYOUGI_ROUNDMEI_RYAKU;
            // The English round title is the "T" setting of RoundTitleETrack when the round number
            // equals the TimeRace round code, and its "1" setting for any other round.
            kgiLane.ROUNDMEI_E = kgiParamSource.SANKAKYOUGI_ROUNDNO == GenericCodeMap.GroupOf("RoundCode").GetValue("TimeRace").Code ? 
                                   PrimaryGears.MissionSettings["RoundTitleETrack"]["T"].Value : PrimaryGears.MissionSettings["RoundTitleETrack"]["1"].Value;

            // Field events override that choice with the "1" setting of RoundTitleEField, so a
            // field event never carries a track title.
            if (IsShhumokuKB_Field(kgiLane.SHUMOKUKB, kgiLane.SUBNO))
            {
                kgiLane.ROUNDMEI_E = PrimaryGears.MissionSettings["RoundTitleEField"]["1"].Value;
            }
            
            this.m_LaneInfInExcel.Add(kgiLane);

            return;
        }
        
        /// <summary>
        /// Folds the lane rows into one heat record per distinct event, round, sub number and heat,
        /// and stores in each record how many lanes it holds. The count of a heat is only known
        /// once the next heat begins or the list ends, so it is written back into the record
        /// already added.
        /// </summary>
        private void SetKumiInf() 
        {
            int iKuminaiNinzuu = 0;
            int intKyougiNo = 0;
            int intSubNo = 0;
            int intRoundNo = 0;
            int intKumiNo = 0;
            //------------------------------------
            // 組情報の生成
            //------------------------------------
            // 出力用のlistを並び替え
            List<Excel_LaneInf> esiLaneList = new List<Excel_LaneInf>(this.m_LaneInfInExcel);

            // Lanes are ordered by event, round, sub number, heat and lane, so every lane of one
            // heat is contiguous; the grouping loop depends on that, since it only compares each
            // row with the one before it.
            esiLaneList.Sort(delegate(Excel_LaneInf cmp1, Excel_LaneInf cmp2)
                                                            {
                                                                int iPoint = 0;

                                                                iPoint = cmp1.KYOGINO - cmp2.KYOGINO;

                                                                if (iPoint != 0)
                                                                {
                                                                    return iPoint;
                                                                }

                                                                iPoint = cmp1.ROUNDNO - cmp2.ROUNDNO;

                                                                if (iPoint != 0)
                                                                {
                                                                    return iPoint;
                                                                }

                                                                iPoint = cmp1.SUBNO - cmp2.SUBNO;

                                                                if (iPoint != 0)
                                                                {
                                                                    return iPoint;
                                                                }                                                                

                                                                iPoint = cmp1.KUMINO - cmp2.KUMINO;

                                                                if (iPoint != 0)
                                                                {
                                                                    return iPoint;
                                                                }

                                                                iPoint = cmp1.LANE - cmp2.LANE;

                                                                return iPoint;
                                                            });

            // Counts the rows handled in both branches, so it equals the row's one-based position
            // and tells the loop when it is on the last row.
            int intRowCount = 0;
            // 組情報を生成
            foreach (Excel_LaneInf esiLane in esiLaneList)
            {
                // A change in any of the four keys closes the current heat and opens a new one.
                // Example: heat 1 with lanes 1 to 3, then heat 2 with lanes 1 and 2. Rows 1 to 3
                // leave heat 1's count at 3. Row 4 writes 3 back to heat 1 and opens heat 2 at 1.
                // Row 5 raises it to 2, and because it is the fifth of five rows, 2 is written
                // back.
                if (!intKyougiNo.Equals(esiLane.KYOGINO)
                    || !intRoundNo.Equals(esiLane.ROUNDNO)
                    || !intSubNo.Equals(esiLane.SUBNO)
                    || !intKumiNo.Equals(esiLane.KUMINO))
                {
                    // The lookup uses the trackers before they are overwritten below, so it finds
                    // the heat being closed, not the one about to open.
                    Excel_KumiInf targetKumi = this.m_KumiInfInExcel.Find(
                        delegate(Excel_KumiInf n)
                        {
                            return n.KYOGINO.Equals(intKyougiNo)
                                && n.SUBNO.Equals(intSubNo)
                                && n.ROUNDNO.Equals(intRoundNo)
                                && n.KUMINO.Equals(intKumiNo);
                        });
                    
                    if (targetKumi != null)
                    {
                        targetKumi.KUMINAININZUU = iKuminaiNinzuu;
                    }

                    // The row that opens a heat is its first member, so the count restarts at 1
                    // rather than 0.
                    iKuminaiNinzuu = 1;
                    intKyougiNo = esiLane.KYOGINO;
                    intSubNo = esiLane.SUBNO;
                    intRoundNo = esiLane.ROUNDNO;
                    intKumiNo = esiLane.KUMINO;
                    Excel_KumiInf kgiKumi = new Excel_KumiInf();
                    kgiKumi.TAIKAINO = esiLane.TAIKAINO;
                    kgiKumi.KYOGINO = esiLane.KYOGINO;
                    kgiKumi.SUBNO = esiLane.SUBNO;
                    kgiKumi.ROUNDNO = esiLane.ROUNDNO;
                    kgiKumi.KUMINO = esiLane.KUMINO;
                    // Start and call times begin as "0000"; SetRoundInf later copies them into the
                    // round record.
                    kgiKumi.KAISIJIKAN = "0000";
                    kgiKumi.SYOSYUJIKAN = "0000";
                    // The venue code is the default for the event type and sub number, stored as
                    // text.
                    kgiKumi.KYOUGI_BASYOCODE = GetKyougibashoCode_Default(esiLane.SHUMOKUKB, esiLane.SUBNO).ToString();
                    kgiKumi.ROLLCALLFLG = GenericCodeMap.GroupOf("RollCallState")["Default"].Code;
                    kgiKumi.KYOGIFLG = GenericCodeMap.GroupOf("EventState")["Default"].Code;
                    kgiKumi.HOST_NAME = string.Empty;
                    kgiKumi.STARTTIME = 0;
                    kgiKumi.LAPFLG = GenericCodeMap.GroupOf("LapState")["Default"].Code;
                    kgiKumi.KINOUFLG = GenericCodeMap.GroupOf("FunctionUseCode")["Default"].Code;
                    // Set at creation so a heat whose only lane is the last row still ends with a
                    // count of 1, since the closing write-back runs only in the branch below.
                    kgiKumi.KUMINAININZUU = iKuminaiNinzuu;
                    kgiKumi.ROUNDMEI = esiLane.ROUNDMEI;
                    kgiKumi.ROUNDMEI_RYAKU = esiLane.ROUNDMEI_RYAKU;
                    kgiKumi.ROUNDMEI_E = esiLane.ROUNDMEI_E;
                    kgiKumi.SHUMOKUKB = esiLane.SHUMOKUKB;
                    this.m_KumiInfInExcel.Add(kgiKumi);
                    intRowCount ++;
                }
                else
                {
                    iKuminaiNinzuu ++;
                    intRowCount ++;
    
                    // On the last row no key change follows to close the heat, so its final count
                    // is written back here.
                    if (esiLaneList.Count.Equals(intRowCount))
                    {
                        Excel_KumiInf targetKumi = this.m_KumiInfInExcel.Find(
                        delegate(Excel_KumiInf n)
                        {
                            return n.KYOGINO.Equals(intKyougiNo)
                                && n.SUBNO.Equals(intSubNo)
                                && n.ROUNDNO.Equals(intRoundNo)
                                && n.KUMINO.Equals(intKumiNo);
                        });

                        if (targetKumi != null)
                        {
                            targetKumi.KUMINAININZUU = iKuminaiNinzuu;
                        }
                    }                    
                }
            }
            return;
        }

        /// <summary>
        /// Builds one round record per distinct event, sub number and round from the heat records,
        /// filling in heat count, people per heat and lane count through helper lookups, and
        /// appends each to m_RoundInfInExcel. SetKumiInf must run first, since this reads
        /// m_KumiInfInExcel.
        /// </summary>
        private void SetRoundInf()
        {
            //------------------------------------
            // ラウンド情報の生成
            //------------------------------------
            int intKyougiNo = 0;
            int intSubNo = 0;
            int intRoundNo = 0;
            // ラウンド情報を生成
            List<Excel_KumiInf> esiKumiList = new List<Excel_KumiInf>(this.m_KumiInfInExcel);
            // Heats are ordered by event, round, sub number and heat. Grouping then compares event, sub number
            // and round, and creates one round record each time any of them changes.
            esiKumiList.Sort(delegate(Excel_KumiInf cmp1, Excel_KumiInf cmp2)
                                                                {
                                                                    int iPoint = 0;

                                                                    iPoint = cmp1.KYOGINO - cmp2.KYOGINO;

                                                                    if (iPoint != 0)
                                                                    {
                                                                        return iPoint;
                                                                    }

                                                                    iPoint = cmp1.ROUNDNO - cmp2.ROUNDNO;

                                                                    if (iPoint != 0)
                                                                    {
                                                                        return iPoint;
                                                                    }

                                                                    iPoint = cmp1.SUBNO - cmp2.SUBNO;

                                                                    if (iPoint != 0)
                                                                    {
                                                                        return iPoint;
                                                                    }

                                                                    iPoint = cmp1.KUMINO - cmp2.KUMINO;

                                                                    return iPoint;
                                                                });
            
            // Only the first heat of each round creates a record, and after the sort that is the
            // heat with the lowest heat number, so its names, times and event type stand for the
            // whole round.
            foreach (Excel_KumiInf esiKumi in esiKumiList)
            {
                if (!intKyougiNo.Equals(esiKumi.KYOGINO)
                    || !intSubNo.Equals(esiKumi.SUBNO)
                    || !intRoundNo.Equals(esiKumi.ROUNDNO))
                {
                    intKyougiNo = esiKumi.KYOGINO;
                    intSubNo = esiKumi.SUBNO;
                    intRoundNo = esiKumi.ROUNDNO;

                    Excel_RoundInf kgiRound = new Excel_RoundInf();
                    kgiRound.TAIKAINO = esiKumi.TAIKAINO;
                    kgiRound.KYOGINO = esiKumi.KYOGINO;
                    kgiRound.SUBNO = esiKumi.SUBNO;
                    kgiRound.ROUNDNO = esiKumi.ROUNDNO;
                    kgiRound.ROUNDMEI = esiKumi.ROUNDMEI;
                    // Heat count and total entrants come from helpers keyed by event, sub number
                    // and round rather than from this loop, which sees only the first heat of each
                    // round.
                    kgiRound.KUMISUU = GetKumiSu(esiKumi.KYOGINO, esiKumi.SUBNO, esiKumi.ROUNDNO);
                    int totalKuminainizu = GetTotalKuminaiNizu(esiKumi.KYOGINO, esiKumi.SUBNO, esiKumi.ROUNDNO);
                    kgiRound.KUMINONINZUU = 0;
                    if (totalKuminainizu > 0)
                    {
                        // People per heat is the total divided by the heat count, rounded up.
                        // Example: 17 entrants in 3 heats gives 17 / 3 = 5, plus 1 for the
                        // remainder of 2, so 6. With no entrants it stays 0.
                        kgiRound.KUMINONINZUU = totalKuminainizu / kgiRound.KUMISUU + (totalKuminainizu % kgiRound.KUMISUU > 0 ? 1 : 0);
                    }
                    // Every round is dated with the tournament's start, taken from
                    // m_TaikaiInf_BaseDB.
                    kgiRound.JISSHI_HIDUKE = this.m_TaikaiInf_BaseDB.KAISI;
                    kgiRound.KAISIJIKAN = esiKumi.KAISIJIKAN;
                    kgiRound.SYOSYUJIKAN = esiKumi.SYOSYUJIKAN;
                    kgiRound.TYAKUDORI = 0;
                    kgiRound.PLUS = 0;
                    kgiRound.KYOUGI_BASYOCODE = GetKyougibashoCode_Default(esiKumi.SHUMOKUKB, esiKumi.SUBNO).ToString();
                    kgiRound.TUKAKIROKU = 0;
                    // Rounds built here get the grouping state registered as "CompletedAll", since
                    // their heats were created by SetKumiInf.
                    kgiRound.KUMIWAKEFLG = GenericCodeMap.GroupOf("GroupingState")["CompletedAll"].Code;
                    kgiRound.ROLLCALLFLG = GenericCodeMap.GroupOf("RollCallState")["Default"].Code;
                    kgiRound.KYOGIFLG = GenericCodeMap.GroupOf("EventState")["Default"].Code;
                    kgiRound.HOST_NAME = string.Empty;
                    // The starting lane is the fixed one for the event type and sub number, and
                    // the lane count comes from the lane helper for this round.
                    kgiRound.KAISILANE = GetStartLane_Fixed(esiKumi.SHUMOKUKB, esiKumi.SUBNO);
                    kgiRound.LANESUU = GetLaneSu(esiKumi.KYOGINO, esiKumi.SUBNO, esiKumi.ROUNDNO);
                    kgiRound.ROUNDMEI_E = esiKumi.ROUNDMEI_E;

                    if (kgiRound.ROUNDNO.Equals(GenericCodeMap.GroupOf("RoundCode").GetValue("TimeRace").Code))
                    {
                        // For a time race the English title is used as a format string, so a {0}
                        // placeholder in it receives the heat count; with 3 heats it receives "3".
                        kgiRound.ROUNDMEI_E = string.Format(esiKumi.ROUNDMEI_E, kgiRound.KUMISUU.ToString());
                    }
                    
                    this.m_RoundInfInExcel.Add(kgiRound);
                }
            }
            return;
        }

        /// <summary>
        /// Checks that an entry's mandatory fields are filled. Every check runs independently, so
        /// each missing field adds its own line to ERROR_MESSAGE and all of them set the same
        /// required flag. The row number parameter is not read.
        /// </summary>
        private void ConfirmRequire(int intParamTargetRowNo, ref Excel_EntryInf kgiData)
        {
            // Equals(string.Empty) catches only a truly empty name; a name of spaces passes.
            if (kgiData.KYOUGISHAMEI.Equals(string.Empty))
            {
                kgiData.ERROR_MESSAGE.AppendLine(string.Format(CS_MSG_ERROR_REQUIRED
                                                               , "競技者名", kgiData.SEQ, kgiData.NUMBER, kgiData.KYOUGISHAMEI
                                                               , kgiData.SHOZOKUMEI));
                kgiData.ERROR_KYOUGISHA_REQUIRED = true;    
            }

            if (kgiData.SEIBETSU.Equals(string.Empty))
            {
                kgiData.ERROR_MESSAGE.AppendLine(string.Format(CS_MSG_ERROR_REQUIRED
                                                               , "性別", kgiData.SEQ, kgiData.NUMBER, kgiData.KYOUGISHAMEI
                                                               , kgiData.SHOZOKUMEI));
                kgiData.ERROR_KYOUGISHA_REQUIRED = true;    
            }

            if (kgiData.SHOZOKUMEI.Equals(string.Empty))
            {
                kgiData.ERROR_MESSAGE.AppendLine(string.Format(CS_MSG_ERROR_REQUIRED
                                                               , "所属", kgiData.SEQ, kgiData.NUMBER, kgiData.KYOUGISHAMEI
                                                               , kgiData.SHOZOKUMEI));
                kgiData.ERROR_KYOUGISHA_REQUIRED = true;    
            }

            if (kgiData.SHOZOKU_SHOZOKUCHIMEI.Equals(string.Empty))
            {
                kgiData.ERROR_MESSAGE.AppendLine(string.Format(CS_MSG_ERROR_REQUIRED
                                                               , "所属の登録地区", kgiData.SEQ, kgiData.NUMBER, kgiData.KYOUGISHAMEI
                                                               , kgiData.SHOZOKUMEI));
                kgiData.ERROR_KYOUGISHA_REQUIRED = true;    
            }

            // A missing event is read from IS_SANKAKYOUGIMEI_NOTHING rather than from an empty
            // string, unlike the text fields above.
            if (kgiData.IS_SANKAKYOUGIMEI_NOTHING)
            {
                kgiData.ERROR_MESSAGE.AppendLine(string.Format(CS_MSG_ERROR_REQUIRED
                                                               , "参加競技", kgiData.SEQ, kgiData.NUMBER, kgiData.KYOUGISHAMEI
                                                               , kgiData.SHOZOKUMEI));
                kgiData.ERROR_KYOUGISHA_REQUIRED = true;    
            }
            
            // A team name is demanded only when IS_SANKA_KYOUGI_REALY is set, and it uses the
            // team-specific message format.
            if (kgiData.IS_SANKA_KYOUGI_REALY
                && kgiData.TEAMMEI.Equals(string.Empty))
            {
                kgiData.ERROR_MESSAGE.AppendLine(string.Format(CS_MSG_ERROR_REQUIRED_TEAM
                                                               , "チーム名", kgiData.SEQ, kgiData.NUMBER, kgiData.KYOUGISHAMEI
                                                               , kgiData.SHOZOKUMEI));
                kgiData.ERROR_KYOUGISHA_REQUIRED = true;    
            }

            return;
        }
        
        /// <summary>
        /// Checks that names given on an entry resolved to codes, treating a negative number as no
        /// match. Each failed check appends a message and sets the validity flag, kept apart from
        /// the required flag set by ConfirmRequire.
        /// </summary>
        private void ConfirmValidity(int intParamTargetRowNo, ref Excel_EntryInf kgiData)
        {
            // An empty affiliation is skipped here because ConfirmRequire already reports it; only
            // a name that was given but found no number is reported.
            if (!kgiData.SHOZOKUMEI.Equals(string.Empty)
                && kgiData.SHOZOKUNO < 0)
            {
                kgiData.ERROR_MESSAGE.AppendLine(string.Format(CS_MSG_ERROR_NOTHING_SHOZOZOKUTI
                                                               , kgiData.SEQ.ToString()
                                                               , kgiData.NUMBER
                                                               , kgiData.KYOUGISHAMEI                                                               
                                                               , kgiData.SANKA_KYOUGIMEI
                                                               , kgiData.SHOZOKUMEI));
                
                kgiData.ERROR_KYOUGISHA_VAILDITY = true;    
            }
            
            // Sex is checked without a guard, so an empty sex field is reported both here and in
            // ConfirmRequire.
            if (kgiData.SEIBETSUKB < 0)
            {
                kgiData.ERROR_MESSAGE.AppendLine(string.Format(CS_MSG_ERROR_NOTHING_SEIBETSU
                                                               , kgiData.SEQ.ToString()
                                                               , kgiData.NUMBER
                                                               , kgiData.KYOUGISHAMEI
                                                               , kgiData.SHOZOKUMEI));
                
                kgiData.ERROR_KYOUGISHA_VAILDITY = true;    
            }

            // An event name that was given but found no event number is reported here.
            if (!kgiData.IS_SANKAKYOUGIMEI_NOTHING
                && kgiData.SANKA_KYOUGINO < 0)
            {
                kgiData.ERROR_MESSAGE.AppendLine(string.Format(CS_MSG_ERROR_NOTHING_KYOUGIMEI
                                                               , kgiData.SEQ.ToString()
                                                               , kgiData.NUMBER
                                                               , kgiData.KYOUGISHAMEI
                                                               , kgiData.SHOZOKUMEI
                                                               , kgiData.SEIBETSU
                                                               , kgiData.SANKA_KYOUGIMEI));
                
                kgiData.ERROR_KYOUGISHA_VAILDITY = true;    
            }

            // The event type is checked only once the event number resolved, so a row gets at most
            // one of these two event errors.
            if (!kgiData.IS_SANKAKYOUGIMEI_NOTHING
                && kgiData.SANKA_KYOUGINO >= 0
                && kgiData.SANKA_KYOUGI_SHUMOKUKB < 0)
            {
                kgiData.ERROR_MESSAGE.AppendLine(string.Format(CS_MSG_ERROR_NOTHING_SHUMOKUKB
                                                               , kgiData.SEQ.ToString()
                                                               , kgiData.NUMBER
                                                               , kgiData.KYOUGISHAMEI
                                                               , kgiData.SANKA_KYOUGIMEI
                                                               , kgiData.SHOZOKUMEI));
                
                kgiData.ERROR_KYOUGISHA_VAILDITY = true;    
            }
            
            // A negative round number is reported whatever the other fields hold.
            if (kgiData.SANKAKYOUGI_ROUNDNO < 0)
            {
                kgiData.ERROR_MESSAGE.AppendLine(string.Format(CS_MSG_ERROR_NOTHING_ROUNDNO
                                                               , kgiData.SEQ.ToString()
                                                               , kgiData.NUMBER
                                                               , kgiData.KYOUGISHAMEI
                                                               , kgiData.SHOZOKUMEI
                                                               , kgiData.SANKA_KYOUGIMEI));
                kgiData.ERROR_KYOUGISHA_VAILDITY = true;    
            }

            // T（ﾀｲﾑﾚｰｽ）
            if (kgiData.SANKAKYOUGI_ROUNDNO.Equals(GenericCodeMap.GroupOf("RoundCode").GetValue("TimeRace").Code)
                && IsShhumokuKB_Field(kgiData.SANKA_KYOUGI_SHUMOKUKB, kgiData.SANKAKYOUGI_SUBNO))
            {
                kgiData.ERROR_MESSAGE.AppendLine(string.Format(CS_MSG_ERROR_ROUND_TIMERASE_FIELD
                                                                , kgiData.SEQ.ToString()
                                                                , kgiData.NUMBER
                                                                , kgiData.KYOUGISHAMEI
                                                                , kgiData.SHOZOKUMEI
                                                                , kgiData.SANKA_KYOUGIMEI));
                
                kgiData.ERROR_KYOUGISHA_VAILDITY = true;
            }
            return;
        }
    }
}
