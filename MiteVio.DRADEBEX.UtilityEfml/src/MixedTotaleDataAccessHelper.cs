/*
 * Static read-only helpers for mixed-event data. Each method fills a query parameter object with
 * the competition number (TAIKAINO) and, where needed, the event (KYOGINO), item, round or
 * competitor number, runs the query and hands back its rows. A query runs in one of two ways: an
 * evaluator is built and passed to DataAccessClient.Evaluate, or an ExecuteSQL_ method of the
 * aliased MixedTotal class returns an evaluator that has already run. Most methods turn a null
 * Items into an empty array so callers can loop without checking. The class holds no fields, so
 * its methods share no state and can be called in any order.
 */
using System;
using System.Collections.Generic;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.UtilityEfml
{
    using MixedTotalQuery = MiteVio.DRADEBEX.CoreGadgets.DataAccess.MixedTotal;

    /// <summary>
    /// 混成集計・ユーティリティのデータアクセスヘルパクラス
    /// </summary>
    public class MixedTotaleDataAccessHelper
    {
        /// <summary>
        /// 混成競技情報を取得します
        /// </summary>
        /// <param name="competitionNo">大会NO</param>
        /// <returns>SQL_SEL1201ユニット行配列</returns>
        public static SQL_SEL1201Unit[] GetMixedEvents(int competitionNo)
        {
            // The evaluator is built with an empty parameter object, and the competition number is
            // then written through its Parameters property, so the value lands on the parameters
            // the evaluator carries.
            SQL_SEL1201 evaluator01201 = new SQL_SEL1201(new SQL_SEL1201Parameters());
            evaluator01201.Parameters.TAIKAINO = competitionNo;

            // Evaluate runs the query in place, and the rows are then read from the same
            // evaluator's Items.
            DataAccessClient.Evaluate(evaluator01201);
            // A null Items becomes a zero-length array so callers can use Length and foreach
            // directly.
            return evaluator01201.Items == null
                ? new SQL_SEL1201Unit[0] : evaluator01201.Items;
        }

        /// <summary>
        /// 混成競技の混成種目情報を取得します
        /// </summary>
        /// <param name="competitionNo">大会NO</param>
        /// <param name="eventNo">競技NoSQL_SEL1202Unit</param>
        /// <returns>SQL_SEL1202ユニット行配列</returns>
        public static SQL_SEL1202Unit[] GetMixedEventItems(int competitionNo, int eventNo)
        {
            SQL_SEL1202Parameters parameters = new SQL_SEL1202Parameters();
            parameters.TAIKAINO = competitionNo;
            parameters.KYOGINO = eventNo;
            // Unlike GetMixedEvents, this method builds no evaluator itself, because
            // ExecuteSQL_SEL1202 returns one that has already run.
            SQL_SEL1202 evaluator01202 = MixedTotalQuery.ExecuteSQL_SEL1202(parameters);
            return evaluator01202.Items == null
                ? new SQL_SEL1202Unit[0] : evaluator01202.Items;
        }

        /// <summary>
        /// 混成競技に参加する種目の出場選手NOを取得します
        /// </summary>
        /// <param name="competitionNo">大会NO</param>
        /// <param name="eventNo">競技NoSQL_SEL1202Unit</param>
        /// <returns>選手NO（List）</returns>
        public static List<Int32> GetIndividualPlayerNoList(int competitionNo, int eventNo)
        {
            // Collects distinct competitor numbers in the order they are first met.
            List<Int32> playerNoList = new List<Int32>();
            SQL_SEL1202 evaluator01202 = new SQL_SEL1202(new SQL_SEL1202Parameters());
            evaluator01202.Parameters.TAIKAINO = competitionNo;
            evaluator01202.Parameters.KYOGINO = eventNo;

            // This first query supplies the item numbers (SYUMOKUNO) of the event, and each one
            // drives a second query below.
            DataAccessClient.Evaluate(evaluator01202);

            // スキップの場合、1選手につき組数分のレコードが発生しているので、以下の処理を追加しました
            foreach (SQL_SEL1202Unit unit in evaluator01202.Items)
            {
                // One SQL_SEL1208 query runs per item, filtered by competition, event and that
                // item's SYUMOKUNO, so an event with five items costs six queries in all.
                SQL_SEL1208 evaluator01208 = new SQL_SEL1208(new SQL_SEL1208Parameters());
                evaluator01208.Parameters.TAIKAINO = competitionNo;
                evaluator01208.Parameters.KYOGINO = eventNo;
                evaluator01208.Parameters.SYUMOKUNO = unit.SYUMOKUNO;
                DataAccessClient.Evaluate(evaluator01208);
                foreach (SQL_SEL1208Unit unit2 in evaluator01208.Items)
                {
                    // Contains is a linear scan that removes repeats both within one item and
                    // across items. For example, item 1 returning 15, 15, 22 and item 2 returning
                    // 22, 31 gives [15, 22, 31].
                    if (!playerNoList.Contains(unit2.KYOGISYANO))
                    {
                        playerNoList.Add(unit2.KYOGISYANO);
                    }
                }
            }
            return playerNoList;
        }

        /// <summary>
        /// 混成競技の選手情報を取得します
        /// </summary>
        /// <param name="competitionNo">大会NO</param>
        /// <param name="eventNo">競技NoSQL_SEL1202Unit</param>
        /// <returns>SQL_SEL1205ユニット行配列</returns>
        public static SQL_SEL1205Unit[] GetPlayers(int competitionNo, int eventNo)
        {
            SQL_SEL1205Parameters parameters = new SQL_SEL1205Parameters();
            parameters.TAIKAINO = competitionNo;
            parameters.KYOGINO = eventNo;
            SQL_SEL1205 evaluator10205 = MixedTotalQuery.ExecuteSQL_SEL1205(parameters);
            return evaluator10205.Items == null
                ? new SQL_SEL1205Unit[0] : evaluator10205.Items;
        }

        /// <summary>
		/// 種目番号組数が登録されていない選手情報を取得します
		/// </summary>
		/// <param name="competitionNo">大会NO</param>
		/// <param name="eventNo">競技NoSQL_SEL120cUnit</param>
		/// <returns>SQL_SEL120cユニット行配列</returns>
        public static SQL_SEL120cUnit[] GetNotRegistPlayers(int competitionNo, int eventNo)
        {
            SQL_SEL120cParameters parameters = new SQL_SEL120cParameters();
            parameters.TAIKAINO = competitionNo;
            parameters.KYOGINO = eventNo;
            SQL_SEL120c evaluator120c = MixedTotalQuery.ExecuteSQL_SEL120c(parameters);
            return evaluator120c.Items == null
                ? new SQL_SEL120cUnit[0] : evaluator120c.Items;
        }

        /// <summary>
        /// 混成競技・個人種目記録を取得します
        /// </summary>
        /// <param name="competitionNo">大会NO</param>
        /// <param name="eventNo">競技No</param>
        /// <param name="itemNo">種目No</param>
        /// <returns>SQL_SEL1212ユニット行配列</returns>
        public static SQL_SEL1212Unit[] GetIndividualPlayerRecord(int competitionNo, int eventNo, int itemNo)
        {
            SQL_SEL1212Parameters parameters = new SQL_SEL1212Parameters();
            parameters.TAIKAINO = competitionNo;
            parameters.KYOGINO = eventNo;
            parameters.SYUMOKUNO = itemNo;

            // Rows come back as the query returned them apart from the null-to-empty substitution,
            // and no filtering by competitor happens here.
            SQL_SEL1212 evaluator01212 = MixedTotalQuery.ExecuteSQL_SEL1212(parameters);
            SQL_SEL1212Unit[] allshigikiroku = evaluator01212.Items == null
                ? new SQL_SEL1212Unit[0] : evaluator01212.Items;

            return allshigikiroku;
        }

        /// <summary>
        /// 幅跳(混成)全試技の最高記録を取得します
        /// </summary>
        /// <param name="competitionNo">大会NO</param>
        /// <param name="eventNo">競技No</param>
        /// <param name="itemNo">種目No</param>
        /// <param name="kyogisyaNo">競技者NO</param>
        /// <returns>SQL_SEL1211ユニット行配列</returns>
        public static SQL_SEL1211Unit[] GetJumpOfLengthAllShigiKiroku(int competitionNo, int eventNo, int itemNo, int kyogisyaNo)
        {
            SQL_SEL1211Parameters parameters = new SQL_SEL1211Parameters();
            parameters.TAIKAINO = competitionNo;
            parameters.KYOGINO = eventNo;
            // The item number goes into SUBNO here, whereas GetIndividualPlayerRecord passes it as
            // SYUMOKUNO.
            parameters.SUBNO = itemNo;
            // The round code is looked up by name in the RoundCode group on every call rather than
            // written as a number, and it limits the query to that one round.
            parameters.ROUNDNO = GenericCodeMap.GroupOf("RoundCode")["Final"].Code; // 決勝
            parameters.KYOGISYANO = kyogisyaNo; // 競技者コード

            SQL_SEL1211 evaluator01211 = MixedTotalQuery.ExecuteSQL_SEL1211(parameters);
            SQL_SEL1211Unit[] allShigiKiroku = evaluator01211.Items == null
                ? new SQL_SEL1211Unit[0] : evaluator01211.Items;


            return allShigiKiroku;
        }

        /// <summary>
        /// 主キーで競技者の性別を取得します
        /// </summary>
        /// <param name="intParamTaikaiNo">大会番号</param>
        /// <param name="intParamKyougishaNo">競技者番号</param>
        /// <returns>性別</returns>
        public static int GetKyougishaSeibetsNoByPK(int intParamTaikaiNo, int intParamKyougishaNo)
        {
            // The result is -1 when no competitor row matches, so callers must treat that value as
            // not found.
            int intReturnValue = -1;
            // KYOGISYAFLG is fixed at 0 for every lookup.
            SQL_SEL1210Parameters strParam = new SQL_SEL1210Parameters()
            {
                TAIKAINO = intParamTaikaiNo,
                KYOGISYANO = intParamKyougishaNo,
                KYOGISYAFLG = 0
            };
            SQL_SEL1210 strResult = MixedTotalQuery.ExecuteSQL_SEL1210(strParam);

            // The row count is taken from Items, while the value is read from the first row of the
            // first table of ResultSet.
            if (strResult.Items.Length > 0)
            {
                // Convert.ToInt32 accepts the column whatever its numeric type, but it throws if
                // the column holds DBNull.
                intReturnValue = Convert.ToInt32(strResult.ResultSet.Tables[0].Rows[0]["SEIBETU"]);
            }

            return intReturnValue;
        }

        /// <summary>
        /// 種目の混成レキダイ記録を取得します
        /// </summary>
        /// <param name="competitionNo">大会NO</param>
        /// <param name="eventNo">競技ID</param>
        /// <returns>混成レキダイ記録 SQL_SELb719</returns>
        public static SQL_SELb719Unit[] GetMixedRekidaiKiroku(int competitionNo, int eventNo)
        {
            SQL_SELb719Parameters parameters = new SQL_SELb719Parameters();
            parameters.TAIKAINO = competitionNo; // 大会NO
            parameters.KYOGINO = eventNo; // 競技ID

            SQL_SELb719 evaluator = MixedTotalQuery.ExecuteSQL_SELb719(parameters);

            return evaluator.Items == null ? new SQL_SELb719Unit[0] : evaluator.Items;
        }

        /// <summary>
        /// レキダイ記録コメント種別情報を取得します
        /// </summary>
        /// <returns>レキダイ記録コメント種別情報 SQL_SEL0643</returns>
        public static SQL_SEL0643Unit[] GetRekidaiCommentMaster()
        {
            // The name is fully qualified because, inside this namespace, a bare
            // ResultRegistration would resolve first to the namespace
            // MiteVio.DRADEBEX.UtilityEfml.ResultRegistration rather than to the data-access
            // class.
            SQL_SEL0643 evaluator0643 = MiteVio.DRADEBEX.CoreGadgets.DataAccess.ResultRegistration.ExecuteSQL_SEL0643();
            return evaluator0643.Items == null ? new SQL_SEL0643Unit[0] : evaluator0643.Items;
        }

        /// <summary>
        /// マスタに登録されている全コメント情報を取得します
        /// </summary>
        /// <returns>コメントマスタリスト</returns>
        public static SQL_SEL1206 GetCommentMaster()
        {
            // Returns the evaluator itself, not its rows, and with no null substitution, so the
            // caller reads Items and handles a null itself.
            return MixedTotalQuery.ExecuteSQL_SEL1206();
        }

    }
}
