/*
 * Wraps each read and write of the event-combining screen in one generated query call, filling the
 * parameters from a selection row (SQL_SEL1501Unit), a lane row (SQL_SEL1505Unit) or plain
 * numbers. The reads fetch a round's heats, lanes, orders, results, attempts, laps, status and
 * team-competition links. The combining writes create the combined event's rows: event, source
 * registrations, round, heat, then per lane the entry, lane, order, result and attempt rows, all
 * keyed to SUBNO 0, the final round and heat 1. The release writes copy rows from the combined
 * event's lanes back onto source lanes and delete the combined event table by table. The class
 * keeps no state beyond two constants, so the caller decides the order of calls and the
 * transaction around them.
 */
using System.Collections.Generic;
using MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.MN01700
{
    /// <summary>
    /// 競技合体編集のデータアクセス。合体競技は SUBNO 0、決勝ラウンド、1 組の競技で、
    /// 合体元の組は TBL_GATTAI (GATTAINO = 合体競技の KYOGINO) に、競技の GATTAIFLG は
    /// 0 (合体できる)、1 (合体元)、2 (合体競技) で記録する。
    /// 書き込みは呼び出し元が開いたトランザクションの中で行われる。
    /// </summary>
    internal static class CombineDataAccess
    {
        /// <summary>合体競技の SUBNO</summary>
        private const int CombineSubNo = 0;

        /// <summary>合体競技の組</summary>
        private const int CombineKumiNo = 1;

        /// <summary>
        /// 合体競技のラウンド (決勝)
        /// </summary>
        private static int CombineRoundNo
        {
            // Looked up from the code map on every access instead of being cached, so the final
            // round's code is read from the "RoundCode" group at call time. Every combined-event
            // round, heat, lane, order, result and attempt insert uses it as ROUNDNO.
            get { return GenericCodeMap.GroupOf("RoundCode")["Final"].Code; }
        }

        #region 一覧・状態
        /// <summary>
        /// 合体競技の元の組
        /// </summary>
        public static SQL_SEL1504 GetCombineEventItems(SQL_SEL1501Unit unit)
        {
            // The row passed must be the combined event itself, because its KYOGINO is sent as
            // GATTAINO. The query therefore returns the source rounds registered under that number
            // by InsertCombineKyogiTable.
            return CombineEvents.ExecuteSQL_SEL1504(new SQL_SEL1504Parameters { TAIKAINO = unit.TAIKAINO, GATTAINO = unit.KYOGINO });
        }

        /// <summary>
        /// ラウンドの組の状態
        /// </summary>
        public static SQL_SEL150b GetStatus(SQL_SEL1501Unit unit)
        {
            // Keyed by tournament, event, sub and round only, with no heat number, so one call
            // covers every heat of the round.
            return CombineEvents.ExecuteSQL_SEL150b(new SQL_SEL150bParameters { TAIKAINO = unit.TAIKAINO, KYOGINO = unit.KYOGINO, SUBNO = unit.SUBNO, ROUNDNO = unit.ROUNDNO });
        }

        /// <summary>
        /// ラウンドの競技者のいるレーンの数
        /// </summary>
        public static int GetLaneCount(SQL_SEL1501Unit unit)
        {
            // Takes COUNT from the first row returned, so the query is expected to give back a
            // single aggregate row for the round.
            return CombineEvents.ExecuteSQL_SEL1503(new SQL_SEL1503Parameters { TAIKAINO = unit.TAIKAINO, KYOGINO = unit.KYOGINO, SUBNO = unit.SUBNO, ROUNDNO = unit.ROUNDNO })[0].COUNT;
        }

        /// <summary>
        /// ラウンドの組
        /// </summary>
        public static SQL_SEL1509 GetKumiNo(SQL_SEL1501Unit unit)
        {
            // Returns the round's heat numbers. The two per-heat delete loops in the release
            // section take this same result type and delete once per row.
            return CombineEvents.ExecuteSQL_SEL1509(new SQL_SEL1509Parameters { TAIKAINO = unit.TAIKAINO, KYOGINO = unit.KYOGINO, SUBNO = unit.SUBNO, ROUNDNO = unit.ROUNDNO });
        }

        /// <summary>
        /// 組のジャンプオフ番号 (ResultSet の EXTEND1)
        /// </summary>
        public static SQL_SEL1502 GetJumpOffInfo(SQL_SEL1501Unit unit, int kumino)
        {
            // Adds a heat number to the round keys, so the jump-off information is read for one
            // heat at a time.
            return CombineEvents.ExecuteSQL_SEL1502(new SQL_SEL1502Parameters { TAIKAINO = unit.TAIKAINO, KYOGINO = unit.KYOGINO, SUBNO = unit.SUBNO, ROUNDNO = unit.ROUNDNO, KUMINO = kumino });
        }

        /// <summary>
        /// 組のジャンプオフ (番号 extend) の高さ
        /// </summary>
        public static SQL_SEL1510 GetJumpOffData(SQL_SEL1501Unit unit, int kumino, int extend)
        {
            // The jump-off number is passed as text in EXTEND2, so for example extend 2 is sent as
            // "2".
            return CombineEvents.ExecuteSQL_SEL1510(new SQL_SEL1510Parameters { TAIKAINO = unit.TAIKAINO, KYOGINO = unit.KYOGINO, SUBNO = unit.SUBNO, ROUNDNO = unit.ROUNDNO, KUMINO = kumino, EXTEND2 = extend.ToString() });
        }

        /// <summary>
        /// 組の試技の高さ (ジャンプオフを含む)
        /// </summary>
        public static SQL_SEL150a GetAttemptValue(SQL_SEL1501Unit unit, int kumino)
        {
            // Heat-level read of attempt heights, unlike GetAttemptResultData, which reads the
            // attempts of a single lane.
            return CombineEvents.ExecuteSQL_SEL150a(new SQL_SEL150aParameters { TAIKAINO = unit.TAIKAINO, KYOGINO = unit.KYOGINO, SUBNO = unit.SUBNO, ROUNDNO = unit.ROUNDNO, KUMINO = kumino });
        }

        /// <summary>
        /// 競技を集計する対抗戦
        /// </summary>
        public static SQL_SEL1511 GetTaikousenzSyukeiInfo(int taikaino, int kyogino)
        {
            // Takes plain numbers rather than a selection row, so either a source event or the
            // combined event can be looked up.
            return CombineEvents.ExecuteSQL_SEL1511(new SQL_SEL1511Parameters { TAIKAINO = taikaino, KYOGINO = kyogino });
        }

        /// <summary>
        /// ラウンドのラップ
        /// </summary>
        public static SQL_SEL1513 GetResultLap(SQL_SEL1501Unit unit)
        {
            // Round-wide read, like GetLaneData below.
            return CombineEvents.ExecuteSQL_SEL1513(new SQL_SEL1513Parameters { TAIKAINO = unit.TAIKAINO, KYOGINO = unit.KYOGINO, SUBNO = unit.SUBNO, ROUNDNO = unit.ROUNDNO });
        }

        /// <summary>
        /// ラウンドの競技者のいるレーン
        /// </summary>
        public static SQL_SEL1505 GetLaneData(SQL_SEL1501Unit unit)
        {
            // Each returned row carries the full key down to heat and lane, plus the attendance
            // (SYUKKETU) and competitor number. It is the row that the per-lane reads and the
            // lane, entry and release methods take.
            return CombineEvents.ExecuteSQL_SEL1505(new SQL_SEL1505Parameters { TAIKAINO = unit.TAIKAINO, KYOGINO = unit.KYOGINO, SUBNO = unit.SUBNO, ROUNDNO = unit.ROUNDNO });
        }

        /// <summary>
        /// レーンのオーダー
        /// </summary>
        public static SQL_SEL1506 GetOrderData(SQL_SEL1505Unit lane)
        {
            // This read and the two below use the lane row's full key, including heat and lane, so
            // each returns the rows of one lane only.
            return CombineEvents.ExecuteSQL_SEL1506(new SQL_SEL1506Parameters { TAIKAINO = lane.TAIKAINO, KYOGINO = lane.KYOGINO, SUBNO = lane.SUBNO, ROUNDNO = lane.ROUNDNO, KUMINO = lane.KUMINO, LANE = lane.LANE });
        }

        /// <summary>
        /// レーンの結果
        /// </summary>
        public static SQL_SEL1507 GetResultData(SQL_SEL1505Unit lane)
        {
            return CombineEvents.ExecuteSQL_SEL1507(new SQL_SEL1507Parameters { TAIKAINO = lane.TAIKAINO, KYOGINO = lane.KYOGINO, SUBNO = lane.SUBNO, ROUNDNO = lane.ROUNDNO, KUMINO = lane.KUMINO, LANE = lane.LANE });
        }

        /// <summary>
        /// レーンの試技
        /// </summary>
        public static SQL_SEL1508 GetAttemptResultData(SQL_SEL1505Unit lane)
        {
            return CombineEvents.ExecuteSQL_SEL1508(new SQL_SEL1508Parameters { TAIKAINO = lane.TAIKAINO, KYOGINO = lane.KYOGINO, SUBNO = lane.SUBNO, ROUNDNO = lane.ROUNDNO, KUMINO = lane.KUMINO, LANE = lane.LANE });
        }
        #endregion

        #region 合体
        /// <summary>
        /// 大会の次の競技番号
        /// </summary>
        public static int GetNewKyogiNo(int taikaino)
        {
            // Reads KYOGINO from the first row returned for the tournament. That number is the one
            // the combined event is then created under.
            return CombineEvents.ExecuteSQL_SEL1512(new SQL_SEL1512Parameters { TAIKAINO = taikaino })[0].KYOGINO;
        }

        /// <summary>
        /// 合体競技を、先頭の合体元の種目・種別・性別と入力された名前で作る
        /// </summary>
        public static int InsertKyogiTable(List<SQL_SEL1501Unit> checkList, int newKyogiNo, MN01700AndCM06700Data data, int gattaiFlg)
        {
            // Only checkList[0] supplies the tournament and the event to copy from, so the list
            // must hold at least one row and its order decides which source the combined event is
            // based on. The new number goes in as GATTAINO, and gattaiFlg is the flag the new
            // event gets.
            return CombineEvents.ExecuteSQL_INS1502(new SQL_INS1502Parameters
            {
                TAIKAINO = checkList[0].TAIKAINO,
                KYOGINO = checkList[0].KYOGINO,
                GATTAINO = newKyogiNo,
                KYOGIMEI = data.KYOGIMEI,
                KYOGIKANA = data.KYOGIMEIKANA,
                KYOGISEISIKI = data.KYOGISEISIKIMEI,
                GATTAIFLG = gattaiFlg,
            });
        }

        /// <summary>
        /// 合体元の組を合体競技に登録する
        /// </summary>
        public static void InsertCombineKyogiTable(int newKyogiNo, List<SQL_SEL1501Unit> checkList)
        {
            // Writes one registration row per checked source round, each pointing at the new event
            // through GATTAINO. GetCombineEventItems reads these rows back, and DeleteCombine
            // removes them. An empty list writes nothing.
            foreach (SQL_SEL1501Unit unit in checkList)
            {
                CombineEvents.ExecuteSQL_INS1503(new SQL_INS1503Parameters { TAIKAINO = unit.TAIKAINO, KYOGINO = unit.KYOGINO, SUBNO = unit.SUBNO, ROUNDNO = unit.ROUNDNO, GATTAINO = newKyogiNo });
            }
        }

        /// <summary>
        /// 競技の合体フラグ
        /// </summary>
        public static int UpdateCombineFlg(int taikaino, int kyogino, int gattaiFlg)
        {
            // Takes bare numbers rather than a row, so the same call can set the flag on source
            // events and on the combined event.
            return CombineEvents.ExecuteSQL_UPD1501(new SQL_UPD1501Parameters { TAIKAINO = taikaino, KYOGINO = kyogino, GATTAIFLG = gattaiFlg });
        }

        /// <summary>
        /// 合体競技のラウンド (日 hiduke、レーン数 laneNum、組分済)
        /// </summary>
        public static int InsertRoundTable(MN01700AndCM06700Data data, int taikaino, int newKyogiNo, string hiduke, int laneNum)
        {
            // Creates the round already grouped into a single heat. KUMISUU is 1, and both
            // KUMINONINZUU and LANESUU are laneNum, so 6 lanes in use gives 6 for each. The
            // grouping, roll-call and event states come from the code map, while the start lane is
            // stored as the text of STARTLANE and TUKAKIROKU is given decimal.MinValue.
            return ProgramOrganization.ExecuteSQL_INS0305(new SQL_INS0305Parameters
            {
                TAIKAINO = taikaino,
                KYOGINO = newKyogiNo,
                SUBNO = CombineSubNo,
                ROUNDNO = CombineRoundNo,
                ROUNDMEI = data.ROUNDMEI,
                KUMISUU = 1,
                KUMINONINZUU = laneNum,
                HIDUKE = hiduke,
                KAISI = data.KAISI,
                SYOSYU = data.SYOSYU,
                BASYO = data.BASYO,
                TUKAKIROKU = decimal.MinValue,
                KUMIWAKEFLG = GenericCodeMap.GroupOf("GroupingState")["CompletedAll"].Code,
                ROLLCALLFLG = GenericCodeMap.GroupOf("RollCallState")["None"].Code,
                KYOGIFLG = GenericCodeMap.GroupOf("EventState")["Incomplete"].Code,
                KAISILANE = data.STARTLANE.ToString(),
                LANESUU = laneNum,
            });
        }

        /// <summary>
        /// 合体競技の組
        /// </summary>
        public static int InsertKumiTable(MN01700AndCM06700Data data, int taikaino, int newKyogiNo, int rollCallFlg, int kyogiFlg)
        {
            // Unlike InsertRoundTable, the heat takes its roll-call and event states from the
            // caller. Its key (SUBNO 0, final round, heat 1) is the same one that the lane, order,
            // result and attempt inserts write under. STARTTIME is given decimal.MinValue.
            return ProgramOrganization.ExecuteSQL_INS0306(new SQL_INS0306Parameters
            {
                TAIKAINO = taikaino,
                KYOGINO = newKyogiNo,
                SUBNO = CombineSubNo,
                ROUNDNO = CombineRoundNo,
                KUMINO = CombineKumiNo,
                KAISI = data.KAISI,
                SYOSYU = data.SYOSYU,
                BASYO = data.BASYO,
                ROLLCALLFLG = rollCallFlg,
                KYOGIFLG = kyogiFlg,
                STARTTIME = decimal.MinValue,
            });
        }

        /// <summary>
        /// 合体元の競技者の参加競技を合体競技に写す
        /// </summary>
        public static int InsertEntryKyogi(SQL_SEL1505Unit lane, int newKyogiNo)
        {
            // Copies the competitor's entry from the source event (lane.KYOGINO) to the combined
            // event passed as GATTAINO. The lane row supplies both the tournament and the
            // competitor number.
            return CombineEvents.ExecuteSQL_INS1501(new SQL_INS1501Parameters { TAIKAINO = lane.TAIKAINO, KYOGINO = lane.KYOGINO, KYOGISYANO = lane.KYOGISYANO, GATTAINO = newKyogiNo });
        }

        /// <summary>
        /// 合体元の競技者を合体競技のレーン newLane に置く
        /// </summary>
        public static int InsertLaneTable(SQL_SEL1505Unit lane, int newKyogiNo, int newLane)
        {
            // Keeps the competitor and the attendance from the source lane but replaces the lane
            // number with newLane in heat 1 of the combined event. Returns the affected-row count.
            return DataAccessClient.Evaluate(new SQL_INSf114(new SQL_INSf114Parameters
            {
                TAIKAINO = lane.TAIKAINO,
                KYOGINO = newKyogiNo,
                SUBNO = CombineSubNo,
                ROUNDNO = CombineRoundNo,
                KUMINO = CombineKumiNo,
                LANE = newLane,
                SYUKKETU = lane.SYUKKETU,
                KYOGISYANO = lane.KYOGISYANO,
            })).AffectedRows;
        }

        /// <summary>
        /// オーダーを合体競技のレーン newLane に写す
        /// </summary>
        public static int InsertOrderTable(SQL_SEL1506Unit order, int newKyogiNo, int newLane)
        {
            // Uses the shared InsertOrder with the combined event's fixed keys and newLane. SOUJUN
            // and the competitor number carry over unchanged.
            return InsertOrder(order.TAIKAINO, newKyogiNo, CombineSubNo, CombineRoundNo, CombineKumiNo, newLane, order.SOUJUN, order.KYOGISYANO);
        }

        /// <summary>
        /// 結果を合体競技のレーン newLane に写す
        /// </summary>
        public static int InsertResultTable(SQL_SEL1507Unit result, int newKyogiNo, int newLane)
        {
            // Copies every result field unchanged, including JYUNI, RANK, PLUS, the comment and
            // EXTEND1 to EXTEND5. Only the key moves to heat 1 of the combined event at newLane.
            return DataAccessClient.Evaluate(new SQL_INSf11a(new SQL_INSf11aParameters
            {
                TAIKAINO = result.TAIKAINO,
                KYOGINO = newKyogiNo,
                SUBNO = CombineSubNo,
                ROUNDNO = CombineRoundNo,
                KUMINO = CombineKumiNo,
                LANE = newLane,
                KIROKU = result.KIROKU,
                JYUNI = result.JYUNI,
                RANK = result.RANK,
                PLUS = result.PLUS,
                RCOMMENT = result.RCOMMENT,
                SANKOKIROKU = result.SANKOKIROKU,
                EXTEND1 = result.EXTEND1,
                EXTEND2 = result.EXTEND2,
                EXTEND3 = result.EXTEND3,
                EXTEND4 = result.EXTEND4,
                EXTEND5 = result.EXTEND5,
            })).AffectedRows;
        }

        /// <summary>
        /// 結果のない競技者に、合体競技のレーン newLane の空の結果を作る
        /// </summary>
        public static int InsertResultTable(SQL_SEL1505Unit lane, int newKyogiNo, int newLane)
        {
            // Sets only the key, so every result field keeps the default of a new parameter
            // object. This gives a lane without a source result its own row in the combined event.
            return DataAccessClient.Evaluate(new SQL_INSf11a(new SQL_INSf11aParameters
            {
                TAIKAINO = lane.TAIKAINO,
                KYOGINO = newKyogiNo,
                SUBNO = CombineSubNo,
                ROUNDNO = CombineRoundNo,
                KUMINO = CombineKumiNo,
                LANE = newLane,
            })).AffectedRows;
        }

        /// <summary>
        /// 試技を合体競技のレーン newLane に写す
        /// </summary>
        public static int InsertAttemptResultTable(SQL_SEL1508Unit attempt, int newKyogiNo, int newLane)
        {
            // Keeps the source attempt's own SIGINO. Callers that need a different number use the
            // overload that takes sigino.
            return InsertAttemptResultTable(attempt, newKyogiNo, newLane, attempt.SIGINO);
        }

        /// <summary>
        /// 試技を合体競技のレーン newLane に試技番号 sigino で写す
        /// </summary>
        public static int InsertAttemptResultTable(SQL_SEL1508Unit attempt, int newKyogiNo, int newLane, int sigino)
        {
            // Only the attempt number is replaced. KIROKU and EXTEND1 to EXTEND3 still come from
            // the source attempt through InsertAttempt.
            return InsertAttempt(attempt.TAIKAINO, newKyogiNo, CombineSubNo, CombineRoundNo, CombineKumiNo, newLane, sigino, attempt);
        }

        /// <summary>
        /// 跳んでいない高さ kiroku の試技を合体競技のレーン newLane に作る
        /// </summary>
        public static int InsertAttemptResultTable(int taikaino, int newKyogiNo, int newLane, int sigino, decimal kiroku)
        {
            // Builds a temporary attempt row holding only KIROKU, so EXTEND1 to EXTEND3 are
            // whatever a new SQL_SEL1508Unit holds by default. The heat keys are the combined
            // event's fixed ones.
            return InsertAttempt(taikaino, newKyogiNo, CombineSubNo, CombineRoundNo, CombineKumiNo, newLane, sigino, new SQL_SEL1508Unit { KIROKU = kiroku });
        }

        /// <summary>
        /// 合体競技を集計する対抗戦に加える
        /// </summary>
        public static int InsertTblTaikouKyogi(int taikaino, int taikousenno, int kyogino)
        {
            // Adds one team-competition link per call. An event counted in several team
            // competitions needs one call for each TAIKOSENNO.
            return CombineEvents.ExecuteSQL_INS1504(new SQL_INS1504Parameters { TAIKAINO = taikaino, TAIKOSENNO = taikousenno, KYOGINO = kyogino });
        }
        #endregion

        #region 解除
        /// <summary>
        /// 合体元の組 (kumiInfo) の試技を削除する
        /// </summary>
        public static void DeleteAttemptResultTable(SQL_SEL1501Unit unit, SQL_SEL1509 kumiInfo)
        {
            // Deletes once per heat number in kumiInfo, all within the source round given by unit.
            // An empty kumiInfo deletes nothing.
            foreach (SQL_SEL1509Unit kumi in kumiInfo)
            {
                CombineEvents.ExecuteSQL_DEL1501(new SQL_DEL1501Parameters { TAIKAINO = unit.TAIKAINO, KYOGINO = unit.KYOGINO, SUBNO = unit.SUBNO, ROUNDNO = unit.ROUNDNO, KUMINO = kumi.KUMINO });
            }
        }

        /// <summary>
        /// 合体元の組 (kumiInfo) の結果を削除する
        /// </summary>
        public static void DeleteResultRelease(SQL_SEL1501Unit unit, SQL_SEL1509 kumiInfo)
        {
            // Uses the same per-heat loop as the attempt delete above, applied to result rows.
            foreach (SQL_SEL1509Unit kumi in kumiInfo)
            {
                CombineEvents.ExecuteSQL_DEL1502(new SQL_DEL1502Parameters { TAIKAINO = unit.TAIKAINO, KYOGINO = unit.KYOGINO, SUBNO = unit.SUBNO, ROUNDNO = unit.ROUNDNO, KUMINO = kumi.KUMINO });
            }
        }

        /// <summary>
        /// 合体競技のレーンの結果
        /// </summary>
        public static SQL_SEL150c GetResultDataRelease(SQL_SEL1505Unit lane)
        {
            // Takes a lane row of the combined event. The row it returns is the one that
            // InsertResultTable(lane, result) writes back to a source lane.
            return CombineEvents.ExecuteSQL_SEL150c(new SQL_SEL150cParameters { TAIKAINO = lane.TAIKAINO, KYOGINO = lane.KYOGINO, SUBNO = lane.SUBNO, ROUNDNO = lane.ROUNDNO, KUMINO = lane.KUMINO, LANE = lane.LANE });
        }

        /// <summary>
        /// 合体競技の結果を合体元のレーンに戻す
        /// </summary>
        public static int InsertResultTable(SQL_SEL1505Unit lane, SQL_SEL150cUnit result)
        {
            // Reverses the forward copy: the whole key comes from the source lane row, and every
            // result field comes unchanged from the combined event's row.
            return DataAccessClient.Evaluate(new SQL_INSf11a(new SQL_INSf11aParameters
            {
                TAIKAINO = lane.TAIKAINO,
                KYOGINO = lane.KYOGINO,
                SUBNO = lane.SUBNO,
                ROUNDNO = lane.ROUNDNO,
                KUMINO = lane.KUMINO,
                LANE = lane.LANE,
                KIROKU = result.KIROKU,
                JYUNI = result.JYUNI,
                RANK = result.RANK,
                PLUS = result.PLUS,
                RCOMMENT = result.RCOMMENT,
                SANKOKIROKU = result.SANKOKIROKU,
                EXTEND1 = result.EXTEND1,
                EXTEND2 = result.EXTEND2,
                EXTEND3 = result.EXTEND3,
                EXTEND4 = result.EXTEND4,
                EXTEND5 = result.EXTEND5,
            })).AffectedRows;
        }

        /// <summary>
        /// 合体競技のレーン combined の試技を合体元のレーン lane に戻す
        /// </summary>
        public static void InsertAttemptResultTable(SQL_SEL1505Unit lane, SQL_SEL1505Unit combined)
        {
            // Reads the combined lane's attempts with the same per-lane query used for source
            // lanes, then inserts each one into the source lane under its own SIGINO. A combined
            // lane with no attempts adds nothing.
            foreach (SQL_SEL1508Unit attempt in GetAttemptResultData(combined))
            {
                InsertAttempt(lane.TAIKAINO, lane.KYOGINO, lane.SUBNO, lane.ROUNDNO, lane.KUMINO, lane.LANE, attempt.SIGINO, attempt);
            }
        }

        /// <summary>
        /// 合体競技のレーンのオーダー
        /// </summary>
        public static SQL_SEL150d GetOrderDataRelease(SQL_SEL1505Unit lane)
        {
            // Keyed by a combined event's lane row, like GetResultDataRelease.
            return CombineEvents.ExecuteSQL_SEL150d(new SQL_SEL150dParameters { TAIKAINO = lane.TAIKAINO, KYOGINO = lane.KYOGINO, SUBNO = lane.SUBNO, ROUNDNO = lane.ROUNDNO, KUMINO = lane.KUMINO, LANE = lane.LANE });
        }

        /// <summary>
        /// 合体元のレーンのオーダーを削除する
        /// </summary>
        public static int DeleteOrderRelease(SQL_SEL1505Unit lane)
        {
            // Deletes the order rows of one source lane only, unlike DeleteOrderTable, which
            // clears the order for the whole event.
            return CombineEvents.ExecuteSQL_DEL1503(new SQL_DEL1503Parameters { TAIKAINO = lane.TAIKAINO, KYOGINO = lane.KYOGINO, SUBNO = lane.SUBNO, ROUNDNO = lane.ROUNDNO, KUMINO = lane.KUMINO, LANE = lane.LANE });
        }

        /// <summary>
        /// 合体競技のオーダーを合体元のレーンに戻す
        /// </summary>
        public static int InsertOrderTable(SQL_SEL150dUnit order, SQL_SEL1505Unit lane)
        {
            // Shares InsertOrder with the forward copy. Here the key comes from the source lane,
            // and SOUJUN and the competitor number come from the combined event's order row.
            return InsertOrder(lane.TAIKAINO, lane.KYOGINO, lane.SUBNO, lane.ROUNDNO, lane.KUMINO, lane.LANE, order.SOUJUN, order.KYOGISYANO);
        }

        /// <summary>
        /// 合体競技のレーン combined の出欠を合体元のレーン lane に戻す
        /// </summary>
        public static int UpdateLaneRelease(SQL_SEL1505Unit lane, SQL_SEL1505Unit combined)
        {
            // Updates the existing source lane row instead of inserting one, and changes only
            // SYUKKETU, taking it from the combined lane.
            return CombineEvents.ExecuteSQL_UPD1502(new SQL_UPD1502Parameters { TAIKAINO = lane.TAIKAINO, KYOGINO = lane.KYOGINO, SUBNO = lane.SUBNO, ROUNDNO = lane.ROUNDNO, KUMINO = lane.KUMINO, LANE = lane.LANE, SYUKKETU = combined.SYUKKETU });
        }

        /// <summary>
        /// ラウンドのラップを削除する
        /// </summary>
        public static int DeleteResultLapTable(SQL_SEL1501Unit unit)
        {
            // Deletes laps for the whole round, since neither a heat nor a lane number is passed.
            return CombineEvents.ExecuteSQL_DEL1504(new SQL_DEL1504Parameters { TAIKAINO = unit.TAIKAINO, KYOGINO = unit.KYOGINO, SUBNO = unit.SUBNO, ROUNDNO = unit.ROUNDNO });
        }

        /// <summary>
        /// ラウンドの組の競技・点呼の状態
        /// </summary>
        public static int UpdateKumiStatus(SQL_SEL1501Unit unit, int kyogiFlg, int rollCallFlg)
        {
            // Passes no heat number, so the given event and roll-call states are written to the
            // round's heats as a whole rather than to a single heat.
            return CombineEvents.ExecuteSQL_UPD1503(new SQL_UPD1503Parameters { TAIKAINO = unit.TAIKAINO, KYOGINO = unit.KYOGINO, SUBNO = unit.SUBNO, ROUNDNO = unit.ROUNDNO, KYOGIFLG = kyogiFlg, ROLLCALLFLG = rollCallFlg });
        }

        /// <summary>
        /// 合体競技の元の組の登録を削除する
        /// </summary>
        public static int DeleteCombine(SQL_SEL1501Unit unit)
        {
            // The row passed must be the combined event, because its KYOGINO is used as GATTAINO.
            // The call removes the source registrations keyed to that number.
            return CombineEvents.ExecuteSQL_DEL1505(new SQL_DEL1505Parameters { TAIKAINO = unit.TAIKAINO, GATTAINO = unit.KYOGINO });
        }

        /// <summary>競技の試技をすべて削除する</summary>
        public static int DeleteAttemptResultTable(SQL_SEL1501Unit unit)
        {
            // This delete and the table-wide ones below key on tournament and event only. Each one
            // therefore clears its table for every sub, round, heat and lane of that event.
            return CombineEvents.ExecuteSQL_DEL1506(new SQL_DEL1506Parameters { TAIKAINO = unit.TAIKAINO, KYOGINO = unit.KYOGINO });
        }

        /// <summary>競技の結果をすべて削除する</summary>
        public static int DeleteResultTable(SQL_SEL1501Unit unit)
        {
            return CombineEvents.ExecuteSQL_DEL1507(new SQL_DEL1507Parameters { TAIKAINO = unit.TAIKAINO, KYOGINO = unit.KYOGINO });
        }

        /// <summary>競技の風力をすべて削除する</summary>
        public static int DeleteFuryokuTable(SQL_SEL1501Unit unit)
        {
            return CombineEvents.ExecuteSQL_DEL1508(new SQL_DEL1508Parameters { TAIKAINO = unit.TAIKAINO, KYOGINO = unit.KYOGINO });
        }

        /// <summary>競技のオーダーをすべて削除する</summary>
        public static int DeleteOrderTable(SQL_SEL1501Unit unit)
        {
            return CombineEvents.ExecuteSQL_DEL1509(new SQL_DEL1509Parameters { TAIKAINO = unit.TAIKAINO, KYOGINO = unit.KYOGINO });
        }

        /// <summary>競技のレーンをすべて削除する</summary>
        public static int DeleteLaneTable(SQL_SEL1501Unit unit)
        {
            return CombineEvents.ExecuteSQL_DEL150a(new SQL_DEL150aParameters { TAIKAINO = unit.TAIKAINO, KYOGINO = unit.KYOGINO });
        }

        /// <summary>競技の組をすべて削除する</summary>
        public static int DeleteKumiTable(SQL_SEL1501Unit unit)
        {
            return CombineEvents.ExecuteSQL_DEL150b(new SQL_DEL150bParameters { TAIKAINO = unit.TAIKAINO, KYOGINO = unit.KYOGINO });
        }

        /// <summary>競技のラウンドをすべて削除する</summary>
        public static int DeleteRoundTable(SQL_SEL1501Unit unit)
        {
            return CombineEvents.ExecuteSQL_DEL150c(new SQL_DEL150cParameters { TAIKAINO = unit.TAIKAINO, KYOGINO = unit.KYOGINO });
        }

        /// <summary>競技の参加競技者をすべて削除する</summary>
        public static int DeleteEntryKyogiTable(SQL_SEL1501Unit unit)
        {
            return CombineEvents.ExecuteSQL_DEL150d(new SQL_DEL150dParameters { TAIKAINO = unit.TAIKAINO, KYOGINO = unit.KYOGINO });
        }

        /// <summary>競技の対抗戦の得点をすべて削除する</summary>
        public static int DeleteTaikouKobetuTable(SQL_SEL1501Unit unit)
        {
            // Removes team-competition scores. This is separate from the team-competition link,
            // which DeleteTaikouKyogiTable removes.
            return CombineEvents.ExecuteSQL_DEL150e(new SQL_DEL150eParameters { TAIKAINO = unit.TAIKAINO, KYOGINO = unit.KYOGINO });
        }

        /// <summary>競技を対抗戦の集計対象から外す</summary>
        public static int DeleteTaikouKyogiTable(SQL_SEL1501Unit unit)
        {
            // Reverses InsertTblTaikouKyogi, but since no TAIKOSENNO is passed it removes the
            // links for every team competition at once.
            return CombineEvents.ExecuteSQL_DEL150f(new SQL_DEL150fParameters { TAIKAINO = unit.TAIKAINO, KYOGINO = unit.KYOGINO });
        }

        /// <summary>競技の印刷監視の帳票をすべて削除する</summary>
        public static int DeletePrint(SQL_SEL1501Unit unit)
        {
            return CombineEvents.ExecuteSQL_DEL1510(new SQL_DEL1510Parameters { TAIKAINO = unit.TAIKAINO, KYOGINO = unit.KYOGINO });
        }

        /// <summary>競技を削除する</summary>
        public static int DeleteKyogiTable(SQL_SEL1501Unit unit)
        {
            // Takes the same two keys as the table-wide deletes above and removes the event row
            // itself.
            return CombineEvents.ExecuteSQL_DEL1511(new SQL_DEL1511Parameters { TAIKAINO = unit.TAIKAINO, KYOGINO = unit.KYOGINO });
        }
        #endregion

        #region 修正
        /// <summary>
        /// 合体競技の名前
        /// </summary>
        public static int UpdateKyogiTable(MN01700AndCM06700Data data, int taikaino, int kyogino)
        {
            // Writes the three names from the input data. The event is addressed by bare numbers,
            // so any event number can be passed.
            return CombineEvents.ExecuteSQL_UPD1504(new SQL_UPD1504Parameters { TAIKAINO = taikaino, KYOGINO = kyogino, KYOGIMEI = data.KYOGIMEI, KYOGIKANA = data.KYOGIMEIKANA, KYOGISEISIKI = data.KYOGISEISIKIMEI });
        }

        /// <summary>
        /// 合体競技のラウンド名・時刻・場所
        /// </summary>
        public static int UpdateRoundTable(MN01700AndCM06700Data data, int taikaino, int kyogino, int subno, int roundno)
        {
            // Rewrites the same name, time and place fields that InsertRoundTable set. Lane count,
            // heat count and state flags stay as they are.
            return CombineEvents.ExecuteSQL_UPD1505(new SQL_UPD1505Parameters { TAIKAINO = taikaino, KYOGINO = kyogino, SUBNO = subno, ROUNDNO = roundno, ROUNDMEI = data.ROUNDMEI, KAISI = data.KAISI, SYOSYU = data.SYOSYU, BASYO = data.BASYO });
        }

        /// <summary>
        /// 合体競技の組の時刻
        /// </summary>
        public static int UpdateKumiTableForTime(int taikaino, int kyogino, int subno, int roundno, string kaisi, string syosyu)
        {
            // Keys on the round without a heat number, so the heats of the round get the same
            // start and call times. The place is not touched here.
            return CombineEvents.ExecuteSQL_UPD1506(new SQL_UPD1506Parameters { TAIKAINO = taikaino, KYOGINO = kyogino, SUBNO = subno, ROUNDNO = roundno, KAISI = kaisi, SYOSYU = syosyu });
        }
        #endregion

        /// <summary>
        /// Shared insert for order rows in both directions. The caller supplies the whole key, so
        /// the same code writes into the combined event or back into a source lane.
        /// </summary>
        private static int InsertOrder(int taikaino, int kyogino, int subno, int roundno, int kumino, int lane, int soujun, int kyogisyano)
        {
            return DataAccessClient.Evaluate(new SQL_INSf113(new SQL_INSf113Parameters
            {
                TAIKAINO = taikaino,
                KYOGINO = kyogino,
                SUBNO = subno,
                ROUNDNO = roundno,
                KUMINO = kumino,
                LANE = lane,
                SOUJUN = soujun,
                KYOGISYANO = kyogisyano,
            })).AffectedRows;
        }

        /// <summary>
        /// Shared insert for attempt rows. SIGINO is passed separately from the row so callers can
        /// keep it or renumber it, while KIROKU and EXTEND1 to EXTEND3 always come from the row.
        /// </summary>
        private static int InsertAttempt(int taikaino, int kyogino, int subno, int roundno, int kumino, int lane, int sigino, SQL_SEL1508Unit attempt)
        {
            return DataAccessClient.Evaluate(new SQL_INSf11b(new SQL_INSf11bParameters
            {
                TAIKAINO = taikaino,
                KYOGINO = kyogino,
                SUBNO = subno,
                ROUNDNO = roundno,
                KUMINO = kumino,
                LANE = lane,
                SIGINO = sigino,
                KIROKU = attempt.KIROKU,
                EXTEND1 = attempt.EXTEND1,
                EXTEND2 = attempt.EXTEND2,
                EXTEND3 = attempt.EXTEND3,
            })).AffectedRows;
        }
    }
}
