/*
 * Classifies event and round codes by comparing them with values looked up in the code maps,
 * builds heat labels from a database query, and assigns rankings and advancement marks to the
 * competitors in a ComFuncRankingData. The ranking methods work on KYOGISYA_INFO_LIST.
 * GetRankedByOrder writes RANKING in place. GetRankedByRecord and GetRankedByRecord_new first copy
 * the eligible entries into a local list, rank that copy and then write PLUS and RANKING back by
 * KYOGISYANO. Ties are broken with per-competitor rows fetched through Core query calls and
 * ordered by the private comparison helpers.
 */
using System;
using System.Collections.Generic;

using MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using CodeMap = MiteVio.DRADEBEX.CoreGadgets.CodeMap;

namespace MiteVio.DRADEBEX.ClientUtilities
{
    /// <summary>
    /// パッケージ固有の共通処理を提供します。
    /// </summary>
    public static class CommonFunctions
    {
        /// <summary>
        /// トラック種目の判定を行います。
        /// </summary>
        /// <param name="n">種目区分</param>
        /// <returns>true：トラック種目、false：それ以外種目</returns>
        public static bool IsTrack(int n)
        {
            // Each call looks up the five track codes in AthleticEventMap again. A value that
            // matches none of the five returns false.
            if (n == (int)AthleticEventMap.GetValue("TrackInWindy").Code ||
                n == (int)AthleticEventMap.GetValue("TrackInWindless").Code ||
                n == (int)AthleticEventMap.GetValue("TrackWithLap").Code ||
                n == (int)AthleticEventMap.GetValue("Relay").Code ||
                n == (int)AthleticEventMap.GetValue("TrackLapSeparate").Code)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// フィールド種目の判定を行います。
        /// </summary>
        /// <param name="n">種目区分</param>
        /// <returns>true：フィールド種目、false：それ以外種目</returns>
        public static bool IsField(int n)
        {
            // Only JumpOfHeight, JumpOfLength and Throwing match here. The ranking methods below
            // test JumpOfHeight on its own rather than through this check.
            if (n == (int)AthleticEventMap.GetValue("JumpOfHeight").Code ||
                n == (int)AthleticEventMap.GetValue("JumpOfLength").Code ||
                n == (int)AthleticEventMap.GetValue("Throwing").Code)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// ロード種目の判定を行います。
        /// </summary>
        /// <param name="n">種目区分</param>
        /// <returns>true：ロード種目、false：それ以外種目</returns>
        public static bool IsRoad(int n)
        {
            // As with the other checks, the map is consulted on every call, so the result follows
            // whatever codes the map holds at run time.
            if (n == (int)AthleticEventMap.GetValue("RoadRace").Code ||
                n == (int)AthleticEventMap.GetValue("WalkingRace").Code ||
                n == (int)AthleticEventMap.GetValue("LongRelayRace").Code)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 混成種目の判定を行います。
        /// </summary>
        /// <param name="n">種目区分</param>
        /// <returns>true：混成種目、false：それ以外種目</returns>
        public static bool IsMixed(int n)
        {
            // Only the single Mixed code matches, so this is a plain equality test against that
            // one map entry.
            if (n == (int)AthleticEventMap.GetValue("Mixed").Code)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 組名を取得します (組の欄に書く値)。
        /// 組名を使うラウンド (ラウンド拡張の EXTEND1 が 1) で組名があれば組名、それ以外は組NO。
        /// </summary>
        /// <param name="taikaino">大会NO</param>
        /// <param name="kyogino">競技NO</param>
        /// <param name="subno">サブNO</param>
        /// <param name="roundno">ラウンドNO</param>
        /// <param name="kumino">組NO</param>
        /// <param name="isKumiMei">true：組名を返した、false：組NOを返した</param>
        /// <returns>組名、または組NO</returns>
        public static string GetKumiMei(int taikaino, int kyogino, int subno, int roundno, int kumino, out bool isKumiMei)
        {
            // The query is keyed by all five numbers, so the label belongs to one heat of one
            // round of one event.
            SQL_SELf14dParameters selParams = new SQL_SELf14dParameters();
            selParams.TAIKAINO = taikaino;
            selParams.KYOGINO = kyogino;
            selParams.SUBNO = subno;
            selParams.ROUNDNO = roundno;
            selParams.KUMINO = kumino;
            SQL_SELf14d ret = Core.ExecuteSQL_SELf14d(selParams);

            // Only the first returned row is looked at. An empty KUMIMEI counts the same as a
            // missing one. Example: kumino 3 with no row, or with EXTEND1 other than "1", sets the
            // flag false and returns "3".
            isKumiMei = 0 < ret.Items.Length && ret[0].EXTEND1 == "1" && !string.IsNullOrEmpty(ret[0].KUMIMEI);
            return isKumiMei ? ret[0].KUMIMEI : kumino.ToString();
        }

        /// <summary>
        /// 見出し用の組名を取得します (組名、または「n組」)。
        /// </summary>
        /// <param name="taikaino">大会NO</param>
        /// <param name="kyogino">競技NO</param>
        /// <param name="subno">サブNO</param>
        /// <param name="roundno">ラウンドNO</param>
        /// <param name="kumino">組NO</param>
        /// <param name="isKumiMei">true：組名を返した、false：組NOから作った</param>
        /// <returns>見出し用の組名</returns>
        public static string GetKumiMeiToFormat(int taikaino, int kyogino, int subno, int roundno, int kumino, out bool isKumiMei)
        {
            // Delegates the lookup to GetKumiMei and only changes the fallback. Heat 2 without a
            // usable name becomes "2組" instead of "2", while a found name is returned unchanged.
            string kumiMei = GetKumiMei(taikaino, kyogino, subno, roundno, kumino, out isKumiMei);
            return isKumiMei ? kumiMei : kumino + "組";
        }

        /// <summary>
        /// シート名用の組名を取得します (組名、または「n組」)。
        /// </summary>
        /// <param name="kumino">組NO</param>
        /// <param name="kumiMei">GetKumiMeiToFormat の組名</param>
        /// <param name="isKumiMei">GetKumiMeiToFormat の組名フラグ</param>
        /// <returns>シート名用の組名</returns>
        public static string GetKumiMeiToSheetMeiFormat(int kumino, string kumiMei, bool isKumiMei)
        {
            // Applies the same fallback as GetKumiMeiToFormat without a database call, so values
            // already obtained from it can be reused. When isKumiMei is false the kumiMei argument
            // is ignored.
            return isKumiMei ? kumiMei : kumino + "組";
        }

        /// <summary>
        /// 予選ラウンド以上の判定を行います
        /// </summary>
        /// <param name="n">種目区分</param>
        /// <returns>true：予選ラウンド以上、false：予選ラウンド</returns>
        public static bool IsMoreThanPreliminary(int n)
        {
            // The value is compared with the Quarterfinal, Semifinal and Final entries of the
            // RoundCode group. Any other value returns false.
            if ((int)CodeMap.GenericCodeMap.GroupOf("RoundCode").GetValue("Quarterfinal").Code == n ||
                (int)CodeMap.GenericCodeMap.GroupOf("RoundCode").GetValue("Semifinal").Code == n ||
                (int)CodeMap.GenericCodeMap.GroupOf("RoundCode").GetValue("Final").Code == n)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 記録順での順位付処理を行います
        /// </summary>
        /// <remarks>
        /// 同記録の場合は同順位と想定
        /// </remarks>
        /// <param name="data">集計対象一覧</param>
        /// <param name="rank">順位</param>
        public static void GetRankedByOrder(ref ComFuncRankingData data, ref int rank)
        {

            // nowKiroku holds the record of the last tie group that was resolved. Starting it at 0
            // means a leading run of entries whose KIROKU is 0 is skipped.
            decimal nowKiroku = 0;

            // The list is walked in stored order and ranks grow with each assignment, so it must
            // already run best first for the ranks to follow the records. The rank argument is the
            // last rank already used: passing 0 makes the first single record rank 1.
            for (int i = 0; i < data.KYOGISYA_INFO_LIST.Count; i++)
            {

                decimal kiroku = data.KYOGISYA_INFO_LIST[i].KIROKU;

                // Once a tie group has been handled, nowKiroku equals its record, so the group's
                // other members are skipped when they follow directly, because they were already
                // ranked with the first one.
                if (kiroku == nowKiroku)
                {
                    continue;
                }

                // Every entry with this record is gathered, wherever it sits in the list.
                List<ComFuncRankingData.RANKING_KYOGISYA_INFO> sameRankingData =
                    data.KYOGISYA_INFO_LIST.FindAll(delegate(ComFuncRankingData.RANKING_KYOGISYA_INFO info)
                         {
                             return (kiroku == info.KIROKU);
                         });

                // A record held by one entry needs no tie-break and takes the next rank. The
                // continue also skips the nowKiroku update at the end of the loop.
                if (sameRankingData.Count <= 1)
                {
                    rank += 1;
                    data.KYOGISYA_INFO_LIST[i].RANKING = rank;
                    continue;
                }

                //※走高跳は記録により順位が付けられているので下記は不要
                if (data.SYUMOKUKUBUN != (int)AthleticEventMap.GetValue("JumpOfHeight").Code)
                {

                    // For high jump this block does not run, so tied entries get no new RANKING
                    // and rank is not advanced. For other events, one SELf149 query per tied entry
                    // fetches its rows for the same round, keyed by its KUMI and LANE.
                    List<SQL_SELf149> SigiKirokuDatas = new List<SQL_SELf149>();
                    for (int si = 0; si < sameRankingData.Count; si++)
                    {
                        SQL_SELf149Parameters selParams = new SQL_SELf149Parameters();
                        selParams.TAIKAINO = data.TAIKAINO;
                        selParams.KYOGINO = data.KYOGINO;
                        selParams.SUBNO = data.SUBNO;
                        selParams.ROUNDNO = data.ROUNDNO;
                        selParams.KUMINO = sameRankingData[si].KUMI;
                        selParams.LANE = sameRankingData[si].LANE;

                        SQL_SELf149 ret = Core.ExecuteSQL_SELf149(selParams);
                        SigiKirokuDatas.Add(ret);
                   }

                    // comperSigiKiroku orders the result sets best first by comparing their row
                    // values position by position.
                    SigiKirokuDatas.Sort(delegate(SQL_SELf149 x, SQL_SELf149 y)
                    {
                        return comperSigiKiroku(x, y);
                    });

                    // sigiKiroku carries the second row value (Items[1]) of the entry sorted just
                    // before, and each later entry is compared against it.
                    decimal sigiKiroku = 0;

                    for (int j = 0; j < SigiKirokuDatas.Count; j++)
                    {

                        // The first entry after sorting always opens the group with rank + 1. It
                        // is matched back to the list by LANE alone, using the lane of its first
                        // row.
                        if (j == 0)
                        {
                            if (1 < SigiKirokuDatas[j].Items.Length)
                            {
                                sigiKiroku = SigiKirokuDatas[j].Items[1].KIROKU;
                            }
                            int lane = SigiKirokuDatas[j].Items[0].LANE;
                            int index = data.KYOGISYA_INFO_LIST.FindIndex(delegate(ComFuncRankingData.RANKING_KYOGISYA_INFO info)
                            {
                                return (lane == info.LANE);
                            });
                            if (0 <= index)
                            {
                                rank += 1;
                                data.KYOGISYA_INFO_LIST[index].RANKING = rank;
                            }
                        }
                        else
                        {
                            // A later entry takes rank + 1 only in two cases. One is when its
                            // second value differs from sigiKiroku. The other is when the second
                            // values match and both entries have third values, but those third
                            // values differ. In every other case it shares the current rank:
                            // matching second and third values, fewer than three rows, or at most
                            // one row.
                            if (1 < SigiKirokuDatas[j].Items.Length)
                            {
                                if (sigiKiroku == SigiKirokuDatas[j].Items[1].KIROKU)
                                {
                                    if (2 < SigiKirokuDatas[j].Items.Length)
                                    {
                                        if (2 < SigiKirokuDatas[j - 1].Items.Length && SigiKirokuDatas[j - 1].Items[2].KIROKU == SigiKirokuDatas[j].Items[2].KIROKU)
                                        {
                                            int lane = SigiKirokuDatas[j].Items[1].LANE;
                                            int index = data.KYOGISYA_INFO_LIST.FindIndex(delegate(ComFuncRankingData.RANKING_KYOGISYA_INFO info)
                                            {
                                                return (lane == info.LANE);
                                            });
                                            if (0 <= index)
                                            {
                                                data.KYOGISYA_INFO_LIST[index].RANKING = rank;
                                                sigiKiroku = SigiKirokuDatas[j].Items[1].KIROKU;
                                            }
                                        }
                                        else
                                        {
                                            int lane = SigiKirokuDatas[j].Items[1].LANE;
                                            int index = data.KYOGISYA_INFO_LIST.FindIndex(delegate(ComFuncRankingData.RANKING_KYOGISYA_INFO info)
                                            {
                                                return (lane == info.LANE);
                                            });
                                            if (0 <= index)
                                            {
                                                rank += 1;
                                                data.KYOGISYA_INFO_LIST[index].RANKING = rank;
                                                sigiKiroku = SigiKirokuDatas[j].Items[1].KIROKU;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        int lane = SigiKirokuDatas[j].Items[0].LANE;
                                        int index = data.KYOGISYA_INFO_LIST.FindIndex(delegate(ComFuncRankingData.RANKING_KYOGISYA_INFO info)
                                        {
                                            return (lane == info.LANE);
                                        });
                                        if (0 <= index)
                                        {
                                            data.KYOGISYA_INFO_LIST[index].RANKING = rank;
                                            // Resetting sigiKiroku to 0 makes the next entry's
                                            // second value be compared against 0 rather than
                                            // against this entry's value.
                                            sigiKiroku = 0;
                                        }
                                    }
                                }
                                else
                                {
                                    int lane = SigiKirokuDatas[j].Items[1].LANE;
                                    int index = data.KYOGISYA_INFO_LIST.FindIndex(delegate(ComFuncRankingData.RANKING_KYOGISYA_INFO info)
                                    {
                                        return (lane == info.LANE);
                                    });
                                    if (0 <= index)
                                    {
                                        rank += 1;
                                        data.KYOGISYA_INFO_LIST[index].RANKING = rank;
                                        sigiKiroku = SigiKirokuDatas[j].Items[1].KIROKU;
                                    }
                                }
                            }
                            else
                            {
                                // An entry with at most one row cannot be compared further, so it
                                // shares the current rank.
                                int lane = SigiKirokuDatas[j].Items[0].LANE;
                                int index = data.KYOGISYA_INFO_LIST.FindIndex(delegate(ComFuncRankingData.RANKING_KYOGISYA_INFO info)
                                {
                                    return (lane == info.LANE);
                                });
                                if (0 <= index)
                                {
                                    data.KYOGISYA_INFO_LIST[index].RANKING = rank;
                                    sigiKiroku = 0;
                                }
                            }
                        }
                    }
                }

                // Marks this tie group as resolved so its later members are skipped by the check
                // at the top of the loop.
                nowKiroku = data.KYOGISYA_INFO_LIST[i].KIROKU;
            }

        }

        /// <summary>
        /// 記録で順位をつけます。
        /// </summary>
        /// <remarks>
        /// 同記録の場合は同順位と想定
        /// </remarks>
        /// <param name="data">集計対象一覧</param>
        /// <param name="ninzu">人数</param>
        public static void GetRankedByRecord(ref ComFuncRankingData data, int ninzu)
        {
            // ラウンドの順位の開始位置デフォルト値
            int rank = 12 - ninzu + 1;
            // rank starts at 12 - ninzu + 1, so the advancing entries fill the ranks up to 12:
            // ninzu 8 starts at 5 and ninzu 12 at 1. rankList holds copies of the eligible
            // entries. Ranking is done on these copies and written back at the end.
            List<ComFuncRankingData.RANKING_KYOGISYA_INFO> rankList = new List<ComFuncRankingData.RANKING_KYOGISYA_INFO>();

            // 欠場、失格、棄権を除外する
            for(int i = 0; i < data.KYOGISYA_INFO_LIST.Count; i++)
            {
                // An entry is eligible only if its KIROKU is non-zero, its OPENFLG is 0 or
                // int.MinValue, and its SYUKKETU equals the Presence code of the Attendance group.
                if(data.KYOGISYA_INFO_LIST[i].KIROKU != 0)
                {
                    if(data.KYOGISYA_INFO_LIST[i].OPENFLG == 0 || data.KYOGISYA_INFO_LIST[i].OPENFLG == int.MinValue)
                    {
                        if(data.KYOGISYA_INFO_LIST[i].SYUKKETU == (int)CodeMap.GenericCodeMap.GroupOf("Attendance").GetValue("Presence").Code)
                        {
                            // The copy carries only the fields set below. Others, such as RANKING
                            // and MUKOU_SIGI_SU, start with whatever a new RANKING_KYOGISYA_INFO
                            // holds.
                            ComFuncRankingData.RANKING_KYOGISYA_INFO info = new ComFuncRankingData.RANKING_KYOGISYA_INFO();
                            info.KYOGISYANO = data.KYOGISYA_INFO_LIST[i].KYOGISYANO;
                            info.KUMI = data.KYOGISYA_INFO_LIST[i].KUMI;
                            info.LANE = data.KYOGISYA_INFO_LIST[i].LANE;
                            info.KIROKU = data.KYOGISYA_INFO_LIST[i].KIROKU;
                            info.SYUKKETU = data.KYOGISYA_INFO_LIST[i].SYUKKETU;
                            info.PLUS = data.KYOGISYA_INFO_LIST[i].PLUS;
                            info.OPENFLG = data.KYOGISYA_INFO_LIST[i].OPENFLG;

                            rankList.Add(info);
                        }
                    }
                }
            }

            // 記録を順位付け
            decimal nowKiroku = 0;
            // Entries are visited in list order and rank grows with each assignment. rankList
            // keeps the order of KYOGISYA_INFO_LIST, so that list must already run best first.
            // Eligible entries never have a KIROKU of 0.
            for(int i = 0; i < rankList.Count; i++)
            {
                decimal kiroku = rankList[i].KIROKU;
                if(kiroku == nowKiroku)
                {
                    continue;
                }

                // All eligible entries sharing this record are gathered to decide whether a
                // tie-break is needed.
                List<ComFuncRankingData.RANKING_KYOGISYA_INFO> sameRankingData =
                    rankList.FindAll(delegate(ComFuncRankingData.RANKING_KYOGISYA_INFO info)
                         {
                             return (kiroku == info.KIROKU);
                         });

                // 同じ記録でない場合
                if(sameRankingData.Count == 1)
                {
                    // While ninzu is positive the entry is marked as advancing by record and ninzu
                    // drops by one; later entries are ranked but not marked. Example: ninzu 2 with
                    // three single records marks only the first two.
                    if(0 < ninzu)
                    {
                        rankList[i].PLUS = (int)CodeMap.GenericCodeMap.GroupOf("AdvancingType").GetValue("RankedByRecord").Code;
                        ninzu -= 1;
                        // 決勝に進みました
                    }
                    rankList[i].RANKING = rank;
                    rank += 1;
                    nowKiroku = kiroku;

                    continue;
                }

                // 走高跳の場合
                if(data.SYUMOKUKUBUN == (int)AthleticEventMap.GetValue("JumpOfHeight").Code)
                {
                    // For high jump the SELf14a query is keyed by the first tied entry's heat,
                    // lane and record. Only that entry is used to choose the attempt number for
                    // the whole group.
                    SQL_SELf14aParameters selParams = new SQL_SELf14aParameters();
                    selParams.TAIKAINO = data.TAIKAINO;
                    selParams.KYOGINO = data.KYOGINO;
                    selParams.SUBNO = data.SUBNO;
                    selParams.ROUNDNO = data.ROUNDNO;
                    selParams.KUMINO = sameRankingData[0].KUMI;
                    selParams.LANE = sameRankingData[0].LANE;
                    selParams.KIROKU = sameRankingData[0].KIROKU;

                    SQL_SELf14a ret = Core.ExecuteSQL_SELf14a(selParams);

                    // siginoMax ends up as the SIGINO of the last row the query returns, or stays
                    // 0 if it returns none.
                    int siginoMax = 0;
                    foreach(SQL_SELf14aUnit unit in ret)
                    {
                        siginoMax = unit.SIGINO;
                    }

                    SQL_SELf14bParameters selParamsB = new SQL_SELf14bParameters();
                    selParamsB.TAIKAINO = data.TAIKAINO;
                    selParamsB.KYOGINO = data.KYOGINO;
                    selParamsB.SUBNO = data.SUBNO;
                    selParamsB.ROUNDNO = data.ROUNDNO;
                    selParamsB.SIGINO = siginoMax;

                    // SELf14b returns rows for the whole round at that attempt number. Each tied
                    // entry's rows are found among them by KUMINO and LANE.
                    SQL_SELf14b ret2 = Core.ExecuteSQL_SELf14b(selParamsB);

                    for(int j = 0; j < sameRankingData.Count; j++)
                    {
                        foreach(SQL_SELf14bUnit unit in ret2)
                        {
                            if(sameRankingData[j].KUMI == unit.KUMINO
                                && sameRankingData[j].LANE == unit.LANE)
                            {
                                // EXTEND1 is split on commas, and every item whose text equals the
                                // Failure code of the AttemptResult group is counted. Example:
                                // three items of which two match add 2. Counts from several
                                // matching rows accumulate on the copy's MUKOU_SIGI_SU.
                                string[] sigi = unit.EXTEND1.Split(',');
                                int count = 0;
                                foreach(string s in sigi)
                                {
                                    // 試技の結果が無効試技であるか判定する。
                                    if(s.CompareTo(CodeMap.GenericCodeMap.GroupOf("AttemptResult")["Failure"].Code.ToString()) == 0)
                                    {
                                        count++;
                                    }
                                }
                                sameRankingData[j].MUKOU_SIGI_SU += count;
                            }
                        }
                    }
                    // comperMukouSigiSu sorts the tied entries by fewest failures, then by KUMI,
                    // then by LANE.
                    sameRankingData.Sort(delegate(ComFuncRankingData.RANKING_KYOGISYA_INFO x,
                        ComFuncRankingData.RANKING_KYOGISYA_INFO y)
                    {
                        return comperMukouSigiSu(x, y);
                    });

                    //========== 記録がすべて同じ場合

                    // 無効試技数
                    int nowMukouSigiSu = -1;
                    // 前の順位
                    int nowPlus = 0;
                    int maeNo = 0;
                    // The first tied entry takes rank, and nowMukouSigiSu is set only from it. A
                    // later entry with that same count shares maeNo, and any other count takes the
                    // current rank. rank rises for every entry either way. Example starting at
                    // rank 5 with failure counts 1, 1, 2: the ranks are 5, 5, 7.
                    for(int k = 0; k < sameRankingData.Count; k++)
                    {
                        int kyogisyaNo = sameRankingData[k].KYOGISYANO;

                        int index = rankList.FindIndex(delegate(ComFuncRankingData.RANKING_KYOGISYA_INFO info)
                        {
                            return (kyogisyaNo == info.KYOGISYANO);
                        });
                        if(0 <= index)
                        {
                            if(k == 0)
                            {
                                if(0 < ninzu)
                                {
                                    rankList[index].PLUS = (int)CodeMap.GenericCodeMap.GroupOf("AdvancingType").GetValue("RankedByRecord").Code;
                                    ninzu -= 1;
                                    // 決勝に進みました
                                }
                                rankList[index].RANKING = rank;
                                maeNo = rank;
                                rank += 1;
                                nowMukouSigiSu = sameRankingData[k].MUKOU_SIGI_SU;
                                nowPlus = rankList[index].PLUS;
                            }
                            else
                            {
                                if(nowMukouSigiSu == sameRankingData[k].MUKOU_SIGI_SU)
                                {
                                    // A shared rank also shares advancement. If the previous entry
                                    // was marked, this one is marked too, even when ninzu has
                                    // already reached 0, so ninzu can go below 0.
                                    if(nowPlus == (int)CodeMap.GenericCodeMap.GroupOf("AdvancingType").GetValue("RankedByRecord").Code)
                                    {
                                        rankList[index].PLUS = (int)CodeMap.GenericCodeMap.GroupOf("AdvancingType").GetValue("RankedByRecord").Code;
                                        ninzu -= 1;
                                        // 決勝に進みました
                                    }
                                    rankList[index].RANKING = maeNo;
                                    rank += 1;
                                    nowPlus = rankList[index].PLUS;
                                }
                                else
                                {
                                    if(0 < ninzu)
                                    {
                                        rankList[index].PLUS = (int)CodeMap.GenericCodeMap.GroupOf("AdvancingType").GetValue("RankedByRecord").Code;
                                        ninzu -= 1;
                                        // 決勝に進みました
                                    }
                                    rankList[index].RANKING = rank;
                                    maeNo = rank;
                                    rank += 1;
                                    nowPlus = rankList[index].PLUS;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // For other events each tied entry's rows come from one SELf149 query keyed by
                    // heat and lane, the same lookup GetRankedByOrder uses.
                    List<SQL_SELf149> SigiKirokuDatas = new List<SQL_SELf149>();
                    for(int si = 0; si < sameRankingData.Count; si++)
                    {
                        SQL_SELf149Parameters selParams = new SQL_SELf149Parameters();
                        selParams.TAIKAINO = data.TAIKAINO;
                        selParams.KYOGINO = data.KYOGINO;
                        selParams.SUBNO = data.SUBNO;
                        selParams.ROUNDNO = data.ROUNDNO;
                        selParams.KUMINO = sameRankingData[si].KUMI;
                        selParams.LANE = sameRankingData[si].LANE;

                        SQL_SELf149 ret = Core.ExecuteSQL_SELf149(selParams);
                        SigiKirokuDatas.Add(ret);
                    }

                    SigiKirokuDatas.Sort(delegate(SQL_SELf149 x, SQL_SELf149 y)
                    {
                        return comperSigiKiroku(x, y);
                    });

                    // 前の順位
                    int nowPlus = 0;
                    // 前のランキング
                    int maeRanking = 0;
                    // maeRanking keeps the rank of the entry that opened the current shared run.
                    // nowPlus holds whether the previous entry was marked, and sigiKiroku holds
                    // its second row value.
                    decimal sigiKiroku = 0;

                    for(int j = 0; j < SigiKirokuDatas.Count; j++)
                    {

                        if(j == 0)
                        {
                            if(1 < SigiKirokuDatas[j].Items.Length)
                            {
                                sigiKiroku = SigiKirokuDatas[j].Items[1].KIROKU;
                            }
                            // Unlike GetRankedByOrder, entries are matched back to rankList by
                            // both KUMINO and LANE, taken from the first row of the result set.
                            int kumi = SigiKirokuDatas[j].Items[0].KUMINO;
                            int lane = SigiKirokuDatas[j].Items[0].LANE;
                            int index = rankList.FindIndex(delegate(ComFuncRankingData.RANKING_KYOGISYA_INFO info)
                            {
                                if(kumi == info.KUMI && lane == info.LANE)
                                {
                                    return true;
                                }
                                else
                                {
                                    return false;
                                }
                            });
                            if(0 <= index)
                            {
                                if(0 < ninzu)
                                {
                                    rankList[index].PLUS = (int)CodeMap.GenericCodeMap.GroupOf("AdvancingType").GetValue("RankedByRecord").Code;
                                    ninzu -= 1;
                                    // 決勝に進みました
                                }
                                nowPlus = rankList[index].PLUS;
                                rankList[index].RANKING = rank;
                                maeRanking = rank;
                                rank += 1;
                            }

                        }
                        else
                        {
                            // An entry shares maeRanking only when its second value equals
                            // sigiKiroku and its third value equals the previous entry's third
                            // value. Every other case, including entries with fewer than three
                            // rows, gets a new rank. Example from rank 5 with second values 7.10,
                            // 7.10 and third values 6.90, 6.90: both rank 5 and the next entry
                            // gets 7.
                            if(1 < SigiKirokuDatas[j].Items.Length)
                            {
                                if(sigiKiroku == SigiKirokuDatas[j].Items[1].KIROKU)
                                {
                                    if(2 < SigiKirokuDatas[j].Items.Length)
                                    {
                                        if(2 < SigiKirokuDatas[j - 1].Items.Length && SigiKirokuDatas[j - 1].Items[2].KIROKU == SigiKirokuDatas[j].Items[2].KIROKU)
                                        {
                                            int kumi = SigiKirokuDatas[j].Items[0].KUMINO;
                                            int lane = SigiKirokuDatas[j].Items[0].LANE;
                                            int index = rankList.FindIndex(delegate(ComFuncRankingData.RANKING_KYOGISYA_INFO info)
                                            {
                                                if(kumi == info.KUMI && lane == info.LANE)
                                                {
                                                    return true;
                                                }
                                                else
                                                {
                                                    return false;
                                                }
                                            });
                                            if(0 <= index)
                                            {
                                                // As in the high jump branch, a shared rank copies
                                                // the previous entry's advancement regardless of
                                                // ninzu.
                                                if(nowPlus == (int)CodeMap.GenericCodeMap.GroupOf("AdvancingType").GetValue("RankedByRecord").Code)
                                                {
                                                    rankList[index].PLUS = (int)CodeMap.GenericCodeMap.GroupOf("AdvancingType").GetValue("RankedByRecord").Code;
                                                    ninzu -= 1;
                                                    // 決勝に進みました
                                                }
                                                nowPlus = rankList[index].PLUS;
                                                sigiKiroku = SigiKirokuDatas[j].Items[1].KIROKU;
                                                rankList[index].RANKING = maeRanking;
                                                rank += 1;
                                            }
                                        }
                                        else
                                        {
                                            int kumi = SigiKirokuDatas[j].Items[0].KUMINO;
                                            int lane = SigiKirokuDatas[j].Items[0].LANE;
                                            int index = rankList.FindIndex(delegate(ComFuncRankingData.RANKING_KYOGISYA_INFO info)
                                            {
                                                if(kumi == info.KUMI && lane == info.LANE)
                                                {
                                                    return true;
                                                }
                                                else
                                                {
                                                    return false;
                                                }
                                            });
                                            if(0 <= index)
                                            {
                                                if(0 < ninzu)
                                                {
                                                    rankList[index].PLUS = (int)CodeMap.GenericCodeMap.GroupOf("AdvancingType").GetValue("RankedByRecord").Code;
                                                    ninzu -= 1;
                                                    // 決勝に進みました
                                                }
                                                nowPlus = rankList[index].PLUS;
                                                sigiKiroku = SigiKirokuDatas[j].Items[1].KIROKU;
                                                rankList[index].RANKING = rank;
                                                maeRanking = rank;
                                                rank += 1;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // An entry with matching second values but fewer than
                                        // three rows still takes a new rank here, unlike the
                                        // matching case in GetRankedByOrder.
                                        int kumi = SigiKirokuDatas[j].Items[0].KUMINO;
                                        int lane = SigiKirokuDatas[j].Items[0].LANE;
                                        int index = rankList.FindIndex(delegate(ComFuncRankingData.RANKING_KYOGISYA_INFO info)
                                        {
                                            if(kumi == info.KUMI && lane == info.LANE)
                                            {
                                                return true;
                                            }
                                            else
                                            {
                                                return false;
                                            }
                                        });
                                        if(0 <= index)
                                        {
                                            if(0 < ninzu)
                                            {
                                                rankList[index].PLUS = (int)CodeMap.GenericCodeMap.GroupOf("AdvancingType").GetValue("RankedByRecord").Code;
                                                ninzu -= 1;
                                                // 決勝に進みました
                                            }
                                            nowPlus = rankList[index].PLUS;
                                            sigiKiroku = SigiKirokuDatas[j].Items[1].KIROKU;
                                            rankList[index].RANKING = rank;
                                            maeRanking = rank;
                                            rank += 1;
                                        }
                                    }
                                }
                                else
                                {
                                    int kumi = SigiKirokuDatas[j].Items[0].KUMINO;
                                    int lane = SigiKirokuDatas[j].Items[0].LANE;
                                    int index = rankList.FindIndex(delegate(ComFuncRankingData.RANKING_KYOGISYA_INFO info)
                                    {
                                        if(kumi == info.KUMI && lane == info.LANE)
                                        {
                                            return true;
                                        }
                                        else
                                        {
                                            return false;
                                        }
                                    });
                                    if(0 <= index)
                                    {
                                        if(0 < ninzu)
                                        {
                                            rankList[index].PLUS = (int)CodeMap.GenericCodeMap.GroupOf("AdvancingType").GetValue("RankedByRecord").Code;
                                            ninzu -= 1;
                                            // 決勝に進みました
                                        }
                                        nowPlus = rankList[index].PLUS;
                                        sigiKiroku = SigiKirokuDatas[j].Items[1].KIROKU;
                                        rankList[index].RANKING = rank;
                                        maeRanking = rank;
                                        rank += 1;
                                    }
                                }
                            }
                            else
                            {
                                int kumi = SigiKirokuDatas[j].Items[0].KUMINO;
                                int lane = SigiKirokuDatas[j].Items[0].LANE;
                                int index = rankList.FindIndex(delegate(ComFuncRankingData.RANKING_KYOGISYA_INFO info)
                                {
                                    if(kumi == info.KUMI && lane == info.LANE)
                                    {
                                        return true;
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                });
                                if(0 <= index)
                                {
                                    if(0 < ninzu)
                                    {
                                        rankList[index].PLUS = (int)CodeMap.GenericCodeMap.GroupOf("AdvancingType").GetValue("RankedByRecord").Code;
                                        ninzu -= 1;
                                        // 決勝に進みました
                                    }
                                    nowPlus = rankList[index].PLUS;
                                    // An entry with at most one row resets sigiKiroku to 0, so the
                                    // next entry is compared against 0.
                                    sigiKiroku = 0;
                                    rankList[index].RANKING = rank;
                                    maeRanking = rank;
                                    rank += 1;
                                }
                            }
                        }
                    }
                }
                // nowKiroku now equals this group's record, so the group's remaining members are
                // skipped when they come next.
                nowKiroku = kiroku;
            }

            // ローカル変数の順位情報をメイン処理変数にコピーする。
            for(int i = 0; i < data.KYOGISYA_INFO_LIST.Count; i++)
            {
                // Results go back by KYOGISYANO. Entries that were filtered out are not touched
                // and keep their previous PLUS and RANKING.
                for (int j = 0; j < rankList.Count; j++)
                {
                    if(data.KYOGISYA_INFO_LIST[i].KYOGISYANO == rankList[j].KYOGISYANO)
                    {
                        data.KYOGISYA_INFO_LIST[i].PLUS = rankList[j].PLUS;
                        data.KYOGISYA_INFO_LIST[i].RANKING = rankList[j].RANKING;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 記録の優劣比較
        /// </summary>
        /// <param name="x">記録１</param>
        /// <param name="y">記録２</param>
        /// <returns>
        /// 結果が負の値の場合：X > Ｙ
        /// 結果が０の場合：X = Y
        /// 結果が正の値の場合：X ＜ Y
        /// </returns>
        private static int comperSigiKiroku(SQL_SELf149 x, SQL_SELf149 y)
        {
            // Values are compared pair by pair from the first row. The first pair where both
            // values are zero or below ends the comparison with 0. A negative result puts x first,
            // so the order is best first. Example: x = 7.50, 7.30 and y = 7.50, 7.10 tie on the
            // first pair and give -1 on the second, so x sorts first.
            int result = 0;
            // A missing attempt counts as 0.
            for (int i = 0; i < Math.Max(x.Items.Length, y.Items.Length); i++)
            {
                decimal xKiroku = i < x.Items.Length ? x[i].KIROKU : 0;
                decimal yKiroku = i < y.Items.Length ? y[i].KIROKU : 0;

                if (xKiroku <= 0 && yKiroku <= 0)
                {
                    return result;
                }

                result = -1;
                if (xKiroku > yKiroku)
                {
                    return result;
                }

                result = 1;
                if (xKiroku < yKiroku)
                {
                    return result;
                }

                result = 0;
            }

            return result;
        }

        /// <summary>
        /// 無効試技数を比較
        /// </summary>
        /// <param name="x">無効試技数１</param>
        /// <param name="y">無効試技数２</param>
        /// <returns>
        /// 結果が負の値の場合：X &lt; Ｙ
        /// 結果が０の場合：X = Y
        /// 結果が正の値の場合：X ＞ Y
        /// </returns>
        private static int comperMukouSigiSu(ComFuncRankingData.RANKING_KYOGISYA_INFO x,
            ComFuncRankingData.RANKING_KYOGISYA_INFO y)
        {
            // Fewer failures sort first, and equal counts fall back to KUMI and then LANE, both
            // ascending. Two entries therefore compare equal only if they share heat and lane.
            // Example: counts 2 and 3 give -1.
            int result = 0;
            result = x.MUKOU_SIGI_SU - y.MUKOU_SIGI_SU;
            if (result == 0)
            {
                result = x.KUMI - y.KUMI;
                if (result == 0)
                {
                    result = x.LANE - y.LANE;
                }
            }
            return result;
        }

        /// <summary>
        /// 指定文字の個数カウント
        /// </summary>
        /// <param name="s">文字列s</param>
        /// <param name="c">文字c</param>
        /// <returns>個数</returns>
        public static int CountChar(string s, char c)
        {
            // Counts by deleting every occurrence and measuring how much shorter the string gets:
            // "a,b,c" with ',' gives 5 - 3 = 2.
            return s.Length - s.Replace(c.ToString(), "").Length;
        }



        // 連戦項目125対応 ------------------------- Start ---------------------------------------
        /// <summary>
        /// 記録及び試技記録を比較
        /// </summary>
        /// <param name="x">記録及び試技記録１</param>
        /// <param name="y">記録及び試技記録２</param>
        /// <returns>
        /// 結果が負の値の場合：X &lt; Ｙ
        /// 結果が０の場合：X = Y
        /// 結果が正の値の場合：X ＞ Y
        /// </returns>
        private static int CompareByKiroku(ComFuncRankingData.RANKING_KYOGISYA_INFO x,
            ComFuncRankingData.RANKING_KYOGISYA_INFO y)
        {
            int result = 0;

            // Records are scaled by 1000 and rounded to int, so a difference below half of 0.001
            // counts as equal. Subtracting x from y puts the larger record first. Example: x 7.52
            // and y 7.48 give 7480 - 7520 = -40, so x sorts first.
            result = Convert.ToInt32((y.KIROKU * 1000) - (x.KIROKU * 1000));

            if (result == 0)
            {
                // On equal records the entry with the smaller MUKOU_SIGI_SU sorts first.
                result = x.MUKOU_SIGI_SU - y.MUKOU_SIGI_SU;
            }

            if (result == 0)
            {
                // The SIGILIST values are then compared position by position up to the longer
                // list, larger first. A missing value, or one at or below 0, counts as 0, and each
                // value is scaled by 1000 like the record.
                int nMaxIdx = 0;
                int SigiKirokuCount1 = x.SIGILIST.Count;
                int SigiKirokuCount2 = y.SIGILIST.Count;

                if (SigiKirokuCount1 >= SigiKirokuCount2)
                {
                    nMaxIdx = SigiKirokuCount1;
                }
                else
                {
                    nMaxIdx = SigiKirokuCount2;
                }

                for (int Ndx = 0; Ndx < nMaxIdx; Ndx++)
                {
                    int SigiKiroku1 = 0;
                    if (SigiKirokuCount1 > Ndx)
                    {
                        if(x.SIGILIST[Ndx] > 0)
                            SigiKiroku1 = Convert.ToInt32(x.SIGILIST[Ndx] * 1000);
                    }

                    int SigiKiroku2 = 0;
                    if (SigiKirokuCount2 > Ndx)
                    {
                        if(y.SIGILIST[Ndx] > 0)
                            SigiKiroku2 = Convert.ToInt32(y.SIGILIST[Ndx] * 1000);
                    }

                    result = SigiKiroku2 - SigiKiroku1;
                    if (result != 0)
                    {
                        break;
                    }

                }
            }

            if (result == 0)
            {
                // Heat and then lane settle the last tie, both ascending, so the sort order is
                // fixed even when everything else is equal.
                result = x.KUMI - y.KUMI;
                if (result == 0)
                {
                    result = x.LANE - y.LANE;
                }
            }
            return result;
        }

        /// <summary>
        ///　同一記録かどうかを判定します。
        ///  true：同一記録、 false：記録差有り
        /// </summary>
        /// <param name="x">記録及び試技記録１</param>
        /// <param name="y">記録及び試技記録２</param>
        /// <returns>
        /// true：同一記録、 false：記録差有り
        /// </returns>
        private static bool IsSameRanking(ComFuncRankingData.RANKING_KYOGISYA_INFO x,
            ComFuncRankingData.RANKING_KYOGISYA_INFO y)
        {
            int result = 0;

            // Runs the record, failure-count and SIGILIST steps of CompareByKiroku but not the
            // heat and lane steps, and only tests for zero, so the reversed subtraction order has
            // no effect. Neighbours that differ only in KUMI or LANE count as the same ranking.
            result = Convert.ToInt32((x.KIROKU * 1000) - (y.KIROKU * 1000));
            if (result == 0)
            {
                result = x.MUKOU_SIGI_SU - y.MUKOU_SIGI_SU;
            }

            if (result == 0)
            {
                int nMaxIdx = 0;
                int SigiKirokuCount1 = x.SIGILIST.Count;
                int SigiKirokuCount2 = y.SIGILIST.Count;

                if (SigiKirokuCount1 >= SigiKirokuCount2)
                {
                    nMaxIdx = SigiKirokuCount1;
                }
                else
                {
                    nMaxIdx = SigiKirokuCount2;
                }

                for (int Ndx = 0; Ndx < nMaxIdx; Ndx++)
                {
                    int SigiKiroku1 = 0;
                    if (SigiKirokuCount1 > Ndx)
                    {
                        if (x.SIGILIST[Ndx] > 0)
                            SigiKiroku1 = Convert.ToInt32(x.SIGILIST[Ndx] * 1000);
                    }

                    int SigiKiroku2 = 0;
                    if (SigiKirokuCount2 > Ndx)
                    {
                        if (y.SIGILIST[Ndx] > 0)
                            SigiKiroku2 = Convert.ToInt32(y.SIGILIST[Ndx] * 1000);
                    }

                    result = SigiKiroku1 - SigiKiroku2;
                    if (result != 0)
                    {
                        break;
                    }
                }
            }

            if (result == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 記録で順位をつける(連戦項目125対応用)
        /// </summary>
        /// <remarks>
        /// 同記録の場合は同順位
        /// </remarks>
        /// <param name="data">集計対象一覧</param>
        /// <param name="IsQ">予選かどうか</param>
        /// <param name="ninzu">人数</param>
        public static void GetRankedByRecord_new(ref ComFuncRankingData data, bool IsQ, int ninzu)
        {
            // ローカル用の欠場・失格を除外するリスト
            List<ComFuncRankingData.RANKING_KYOGISYA_INFO> rankList
                = new List<ComFuncRankingData.RANKING_KYOGISYA_INFO>();

            // 欠場、失格、棄権を除外する
            for (int i = 0; i < data.KYOGISYA_INFO_LIST.Count; i++)
            {
                // The same eligibility filter as GetRankedByRecord applies: non-zero KIROKU,
                // OPENFLG 0 or int.MinValue, and Presence attendance.
                if (data.KYOGISYA_INFO_LIST[i].KIROKU != 0)
                {
                    //OPENFLG　下位群解放フラグ
                    if (data.KYOGISYA_INFO_LIST[i].OPENFLG == 0
                        || data.KYOGISYA_INFO_LIST[i].OPENFLG == int.MinValue)
                    {
                        if (data.KYOGISYA_INFO_LIST[i].SYUKKETU ==
                                (int)CodeMap.GenericCodeMap.GroupOf("Attendance").GetValue("Presence").Code)
                        {
                            ComFuncRankingData.RANKING_KYOGISYA_INFO info = new ComFuncRankingData.RANKING_KYOGISYA_INFO();
                            info.KYOGISYANO = data.KYOGISYA_INFO_LIST[i].KYOGISYANO;
                            info.KUMI = data.KYOGISYA_INFO_LIST[i].KUMI;
                            info.LANE = data.KYOGISYA_INFO_LIST[i].LANE;
                            info.KIROKU = data.KYOGISYA_INFO_LIST[i].KIROKU;
                            info.SYUKKETU = data.KYOGISYA_INFO_LIST[i].SYUKKETU;
                            info.PLUS = data.KYOGISYA_INFO_LIST[i].PLUS;
                            info.OPENFLG = data.KYOGISYA_INFO_LIST[i].OPENFLG;

                            // For each eligible entry, one SELf14c query fetches its rows by heat
                            // and lane. For high jump these rows give MUKOU_SIGI_SU, and for other
                            // events they fill SIGILIST.
                            SQL_SELf14cParameters selParamsC = new SQL_SELf14cParameters();
                            selParamsC.TAIKAINO = data.TAIKAINO;
                            selParamsC.KYOGINO = data.KYOGINO;
                            selParamsC.SUBNO = data.SUBNO;
                            selParamsC.ROUNDNO = data.ROUNDNO;
                            selParamsC.KUMINO = data.KYOGISYA_INFO_LIST[i].KUMI;
                            selParamsC.LANE = data.KYOGISYA_INFO_LIST[i].LANE;

                            SQL_SELf14c ret3 = Core.ExecuteSQL_SELf14c(selParamsC);

                            List<decimal> sigilist = new List<decimal>();

                            int nCntMukouSigiSu = 0;
                            // EXTEND1 is a comma-separated list of attempt results.
                            string failure = CodeMap.GenericCodeMap.GroupOf("AttemptResult")["Failure"].Code.ToString();
                            foreach (SQL_SELf14cUnit u in ret3)
                            {
                                // For high jump only rows with an empty EXTEND2 count. Failures on
                                // a row whose KIROKU equals its SIGIKIROKU weigh 1000 each,
                                // failures on a row with a larger KIROKU count once, and other
                                // rows add nothing. Example: one failure at the record plus three
                                // below give 1003, which sorts after none at the record and five
                                // below, worth 5.
                                if (data.SYUMOKUKUBUN == (int)CodeMap.AthleticEventMap.GetValue("JumpOfHeight").Code)
                                {
                                    if (string.IsNullOrEmpty(u.EXTEND2))
                                    {
                                        if (u.KIROKU == u.SIGIKIROKU)
                                        {
                                            nCntMukouSigiSu += Array.FindAll(u.EXTEND1.Split(','), s => s == failure).Length * 1000;
                                        }
                                        else if (u.KIROKU > u.SIGIKIROKU)
                                        {
                                            nCntMukouSigiSu += Array.FindAll(u.EXTEND1.Split(','), s => s == failure).Length;
                                        }
                                    }
                                }
                                else
                                {
                                    // For other events every row's SIGIKIROKU is kept in query
                                    // order and MUKOU_SIGI_SU stays 0. For high jump SIGILIST
                                    // stays empty.
                                    sigilist.Add(u.SIGIKIROKU);
                                }
                            }

                            info.SIGILIST = sigilist;
                            info.MUKOU_SIGI_SU = nCntMukouSigiSu;

                            rankList.Add(info);
                        }
                    }
                }
            }

            // 記録の良い順で選手をならべる
            rankList.Sort(delegate(ComFuncRankingData.RANKING_KYOGISYA_INFO x,
                ComFuncRankingData.RANKING_KYOGISYA_INFO y)
            {
                // CompareByKiroku orders the copies best first, so the rank loop only needs to
                // compare each entry with the one before it.
                return CompareByKiroku(x, y);
            });

            // With no eligible entries nothing is ranked, and the write-back below changes
            // nothing.
            if (rankList.Count > 0)
            {
                //予選の場合は全員に順位をつける
                if (IsQ == true)
                {
                    //順位が12番まで記録されるため、最大値を指定&必要人数にする
                    ninzu = 12;                
                }

                // Ranks start at 13 - ninzu, so ninzu 8 starts at 5. A qualifying round, where
                // ninzu is forced to 12, starts at 1.
                int rank = 12 - ninzu + 1;

                // ラウンドの順位の開始位置デフォルト値
                int nowRank = rank;
                // nextRank counts positions and nowRank is the rank given. nowRank jumps to
                // nextRank only when an entry differs from the previous one, giving ranks such as
                // 5, 6, 6, 8.
                int nextRank = nowRank;
                for (int i = 0; i < rankList.Count; i++)
                {
                    // 1位以外は前の選手と記録を比較して同じ記録だったら同順位にします
                    if (i > 0)
                    {
                        nextRank += 1;

                        if (!(IsSameRanking(rankList[i], rankList[i - 1])))
                        {
                            nowRank = nextRank;
                        }
                    }

                    rankList[i].RANKING = nowRank;

                    // Outside qualifying rounds every entry ranked 12 or better is marked as
                    // advancing, so a tie at rank 12 marks all tied entries. In qualifying rounds
                    // PLUS keeps the copied value.
                    if (!IsQ && nowRank < 13)
                    {
                        rankList[i].PLUS = (int)CodeMap.GenericCodeMap.GroupOf("AdvancingType").GetValue("RankedByRecord").Code;
                    }
                }
            }



            // ローカル変数の順位情報をメイン処理変数にコピーする
            for (int i = 0; i < data.KYOGISYA_INFO_LIST.Count; i++)
            {
                // Values are written back by KYOGISYANO as in GetRankedByRecord. Filtered-out
                // entries keep their previous PLUS and RANKING.
                for (int j = 0; j < rankList.Count; j++)
                {
                    if (data.KYOGISYA_INFO_LIST[i].KYOGISYANO == rankList[j].KYOGISYANO)
                    {
                        data.KYOGISYA_INFO_LIST[i].PLUS = rankList[j].PLUS;
                        data.KYOGISYA_INFO_LIST[i].RANKING = rankList[j].RANKING;
                        break;
                    }
                }
            }
        }
        // 連戦項目125対応 ------------------------- End ---------------------------------------

    }
}
