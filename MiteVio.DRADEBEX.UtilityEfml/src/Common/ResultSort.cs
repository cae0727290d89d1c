/*
 * Builds sorted DataViews and sort strings for program lists, result lists, roll-call lists and
 * relay team rosters, over DataTables whose column names come from a ColounmName set that the
 * constructor chooses by SortID. Before sorting, most methods retype key columns in place:
 * ColChkBefore renames a column of the wrong type and adds a typed column under the old name,
 * ColChk copies each row's converted value across, and the caller then drops the renamed column.
 * The print entry points rewrite ranks through XmlCovert, pick an event-specific order in
 * AthleticEventsSort, and put ROUNDNO and KUMINO first in SetRoundKumi.
 */
using System;
using System.Data;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;

namespace MiteVio.DRADEBEX.UtilityEfml.Common
{
    using Printing = MiteVio.DRADEBEX.CoreGadgets.DataAccess.Printing;

    /// <summary>
    /// Holds only the column-name set and a parser, so one instance can serve repeated calls for
    /// the same SortID; a different SortID needs a new instance.
    /// </summary>
    internal class ResultSort
    {

        /// <summary>
        /// Column names used for every lookup, added column and sort string. The constructor fills
        /// in defaults and may replace JYUNI, KIROKU or TEAMNO, so code that uses these fields
        /// follows the SortID, while literal names elsewhere, such as "KUMINO,LANE", "RAWKIROKU",
        /// "KIROKU" or "TEAMNO = {0}", do not.
        /// </summary>
        private struct ColounmName
        {
            internal string ROUNDNO;
            internal string KUMINO;
            internal string LANE;
            internal string JYUNI;
            internal string KIROKU;
            internal string KAZE;
            internal string NUMBER1;
            internal string NUMBER2;
            /// <summary>
            /// Name of a Decimal column added when the table has a KAZE column; it holds the wind
            /// converted for numeric sorting.
            /// </summary>
            internal string DECIMALKAZE;
            internal string TEAMNO;
            internal string TEAMMEI;
            internal string PLUS;
            internal string RANK;
            /// <summary>
            /// Name of an Int32 column that this class adds itself; it holds 1 for a zero or
            /// missing record and 0 otherwise.
            /// </summary>
            internal string KIROKULOST;
            internal string SOUJUN;
            internal string SIGINO;
            internal string LAPID;
            internal string OPENFLG;
            internal string SYUKKETU;
        }

        /// <summary>
        /// Converter used for every cell read in this class; a result of int.MinValue or
        /// decimal.MinValue from it is treated everywhere as no value.
        /// </summary>
        private MyParse MyParse;
        /// <summary>
        /// Filled once in the constructor and only read afterwards.
        /// </summary>
        private ColounmName mCN;

        internal ResultSort(BaseInfo.SortID ValueSortID)
        {
            try
            {
                // Created before the names are set so that every method can rely on it.
                MyParse = new MyParse();

                // Defaults come first so that the switch below only has to override the few names
                // that differ for a SortID.
                this.mCN.ROUNDNO = "ROUNDNO";
                this.mCN.KUMINO = "KUMINO";
                this.mCN.LANE = "LANE";
                this.mCN.JYUNI = "JYUNI";
                this.mCN.KIROKU = "KIROKU";
                this.mCN.KAZE = "KAZE";
                this.mCN.NUMBER1 = "NUMBER1";
                this.mCN.NUMBER2 = "NUMBER2";
                this.mCN.DECIMALKAZE = "DECIMALKAZE";
                this.mCN.TEAMNO = "TEAMNO";
                this.mCN.TEAMMEI = "TEAMMEI";
                this.mCN.RANK = "RANK";
                this.mCN.PLUS = "PLUS";
                this.mCN.KIROKULOST = "KIROKULOST";
                this.mCN.SOUJUN = "SOUJUN";
                this.mCN.SIGINO = "SIGINO";
                this.mCN.LAPID = "LAPID";
                this.mCN.OPENFLG = "OPENFLG";
                this.mCN.SYUKKETU = "SYUKKETU";

                // Only these cases change names, and each changes at most two of them; for
                // example, C061604 makes JYUNI read KUKANJUNI and KIROKU read KUKANKIROKU, so the
                // track result sort becomes "KUKANJUNI,KUKANKIROKU,LANE". ROUNDNO, KUMINO and LANE
                // never change.
                switch (ValueSortID)
                {
                    case BaseInfo.SortID.C060702:
                        this.mCN.TEAMNO = "KYOGISYANO";
                        break;
                    case BaseInfo.SortID.C061503:
                        this.mCN.JYUNI = "TUUKAJYUNI";
                        break;
                    case BaseInfo.SortID.C061603:
                        this.mCN.JYUNI = "TUKAJUNI";
                        this.mCN.KIROKU = "KUKANKIROKU";
                        break;
                    case BaseInfo.SortID.C061604:
                        this.mCN.JYUNI = "KUKANJUNI";
                        this.mCN.KIROKU = "KUKANKIROKU";
                        break;
                    case BaseInfo.SortID.C090601:
                        this.mCN.KIROKU = "TUKAKIROKU";
                        break;
                    case BaseInfo.SortID.C090602:
                        this.mCN.KIROKU = "SOUGOUKIROKU";
                        break;
                    case BaseInfo.SortID.C090701:
                        this.mCN.KIROKU = "TUKATIME";
                        break;
                    case BaseInfo.SortID.C090702:
                        this.mCN.KIROKU = "SOUGOUTIME";
                        break;
                    case BaseInfo.SortID.C090703:
                        this.mCN.KIROKU = "KUKANTIME";
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions go back to the caller here and in every method. A failure partway
                // through a retyping loop leaves the table with its renamed TMP columns and partly
                // filled new columns.
                throw ex;
            }
        }


        #region 抽出処理・外部プログラム

        /// <summary>
        /// 相対集計(R)
        /// </summary>
        /// <param name="TB">対象テーブル</param>
        /// <returns>ソート済みデータビュー</returns>
        internal DataView SoujunCov(DataTable TB)
        {
            try
            {
                // SOUJUN is retyped to Int32 first because a DataView sorts by the column's type:
                // as text "10" sorts before "9", but as Int32 9 sorts before 10.
                bool ColChkFLG = ColChkBefore(TB, this.mCN.SOUJUN, "TMP" + this.mCN.SOUJUN, "System.Int32");

                // The copy loop and the removal run only when a column was actually replaced; the
                // temporary column may be dropped only after every row has been copied from it.
                if (ColChkFLG == true)
                {
                    foreach (DataRow Row in TB.Rows)
                    {
                        ColChk(TB, Row, this.mCN.SOUJUN, "TMP" + this.mCN.SOUJUN, ColChkFLG);
                    }
                    // The table ends up with a SOUJUN column of type Int32, now placed last in the
                    // column order.
                    TB.Columns.Remove("TMP" + this.mCN.SOUJUN);
                }

                DataView Wk_DataView = new DataView(TB);
                // Ascending order on the retyped column, with no tie-break key.
                Wk_DataView.Sort = this.mCN.SOUJUN;

                return Wk_DataView;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 順位決定後データソート(外部／順位付きの各競技日程版)
        /// </summary>
        /// <param name="SyumokuKbn">種目区分</param>
        /// <param name="TB">対象テーブル</param>
        /// <param name="ValueSortFlg">ソートフラグ(1=Lane, 2=記録)</param>
        /// <returns>ソート済みデータビュー</returns>
        internal DataView JyuniAfterSort(int SyumokuKbn, DataTable TB, int ValueSortFlg)
        {
            try
            {
                // Unlike the print sorts, this applies no rank conversion and no ROUNDNO/KUMINO
                // prefix; an event type with no matching sort case gives null.
                return AthleticEventsSort(SyumokuKbn, TB, ValueSortFlg);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 番組詳細並び変更(200M案内)
        /// </summary>
        /// <param name="TB">対象テーブル</param>
        /// <returns>ソート済みデータビュー</returns>
        internal DataView SigiViewCov(DataTable TB)
        {
            try
            {
                // Follows the same retype, copy, drop and sort sequence as SoujunCov, with SIGINO
                // as the only key.
                bool ColChkFLG = ColChkBefore(TB, this.mCN.SIGINO, "TMP" + this.mCN.SIGINO, "System.Int32");

                if (ColChkFLG == true)
                {
                    foreach (DataRow Row in TB.Rows)
                    {
                        ColChk(TB, Row, this.mCN.SIGINO, "TMP" + this.mCN.SIGINO, ColChkFLG);
                    }
                    TB.Columns.Remove("TMP" + this.mCN.SIGINO);
                }

                DataView Wk_DataView = new DataView(TB);
                Wk_DataView.Sort = this.mCN.SIGINO;

                return Wk_DataView;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 記録ソート番号(通過)を設定する
        /// </summary>
        /// <param name="MainView">記録ソート番号を設定する対象(番組詳細)のリスト</param>
        internal void SortKeyAddLapID(DataView MainView)
        {
            try
            {
                // The table is taken from the view, so the column replacement below changes the
                // data that every other view on the same table sees as well.
                DataTable TB = MainView.Table;
                // The existing sort is read before LAPID is replaced so that it can be extended
                // afterwards.
                string wkSort = MainView.Sort;

                // LAPID must be Int32 for numeric ordering; the table must already contain a LAPID
                // column, or ColChkBefore throws.
                bool ColChkFLG = ColChkBefore(TB, this.mCN.LAPID, "TMP" + this.mCN.LAPID, "System.Int32");

                if (ColChkFLG == true)
                {
                    foreach (DataRow Row in TB.Rows)
                    {
                        ColChk(TB, Row, this.mCN.LAPID, "TMP" + this.mCN.LAPID, ColChkFLG);
                    }
                    TB.Columns.Remove("TMP" + this.mCN.LAPID);
                }

                // 通過
                if (string.IsNullOrEmpty(wkSort))
                {
                    // With no prior sort, LAPID becomes the only key.
                    MainView.Sort = this.mCN.LAPID;
                }
                else
                {
                    // LAPID is appended as the last tie-break; for example, "KUMINO,LANE" becomes
                    // "KUMINO,LANE,LAPID".
                    MainView.Sort = wkSort + "," + this.mCN.LAPID;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        #endregion

        #region 抽出処理・プログラム（競技者全体）

        /// <summary>
        /// プログラム(OG)／競技者全体の並び順に変更する。
        /// </summary>
        /// <param name="TB">対象テーブル</param>
        /// <returns>ソート済みデータビュー</returns>
        internal DataView ProgramOGCyohyo(DataTable TB)
        {
            try
            {
                // Both columns are checked before the loop so that each row is converted in a
                // single pass; ColChk does nothing for a column whose flag is false.
                bool KumiChkFLG = ColChkBefore(TB, this.mCN.KUMINO, "TMP" + this.mCN.KUMINO, "System.Int32");
                bool LaneChkFLG = ColChkBefore(TB, this.mCN.LANE, "TMP" + this.mCN.LANE, "System.Int32");

                foreach (DataRow Row in TB.Rows)
                {
                    ColChk(TB, Row, this.mCN.KUMINO, "TMP" + this.mCN.KUMINO, KumiChkFLG);
                    ColChk(TB, Row, this.mCN.LANE, "TMP" + this.mCN.LANE, LaneChkFLG);
                }
                // Each temporary column is removed only if ColChkBefore created it.
                if (KumiChkFLG == true)
                {
                    TB.Columns.Remove("TMP" + this.mCN.KUMINO);
                }
                if (LaneChkFLG == true)
                {
                    TB.Columns.Remove("TMP" + this.mCN.LANE);
                }

                DataView Wk_DataView = new DataView(TB);
                // Literal names are used here; they always equal the mCN values because the
                // constructor never changes KUMINO or LANE.
                Wk_DataView.Sort = "KUMINO,LANE";

                return Wk_DataView;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// プログラム(OG)の進出者文言用の並び順に変更する。
        /// 記録表示用に“RAWKIROKU”項目を追加する
        /// </summary>
        /// <param name="TB">対象テーブル</param>
        /// <returns>ソート済みデータビュー</returns>
        internal DataView ProgramOGCyohyoShinsyutu(DataTable TB, bool KirokuOrder)
        {
            try
            {
                // All five key columns are given the types the later sort strings need; PLUS,
                // RANK, KUMINO, LANE and KIROKU must all exist, or ColChkBefore throws.
                bool PlusChkFLG = ColChkBefore(TB, this.mCN.PLUS, "TMP" + this.mCN.PLUS, "System.Int32");
                bool RankChkFLG = ColChkBefore(TB, this.mCN.RANK, "TMP" + this.mCN.RANK, "System.Int32");
                bool KumiChkFLG = ColChkBefore(TB, this.mCN.KUMINO, "TMP" + this.mCN.KUMINO, "System.Int32");
                bool LaneChkFLG = ColChkBefore(TB, this.mCN.LANE, "TMP" + this.mCN.LANE, "System.Int32");
                bool KirokuChkFLG = ColChkBefore(TB, this.mCN.KIROKU, "TMP" + this.mCN.KIROKU, "System.Decimal");

                // 記録用の項目を追加
                this.SetKIROKULost(TB);

                // KIROKULOST, added just above, and RAWKIROKU are both new columns, so this method
                // can run only once per table; a second call throws because a column of that name
                // already exists.
                TB.Columns.Add("RAWKIROKU", typeof(decimal));

                foreach (DataRow Row in TB.Rows)
                {
                    ColChk(TB, Row, this.mCN.PLUS, "TMP" + this.mCN.PLUS, PlusChkFLG);
                    ColChk(TB, Row, this.mCN.RANK, "TMP" + this.mCN.RANK, RankChkFLG);
                    ColChk(TB, Row, this.mCN.KUMINO, "TMP" + this.mCN.KUMINO, KumiChkFLG);
                    ColChk(TB, Row, this.mCN.LANE, "TMP" + this.mCN.LANE, LaneChkFLG);
                    // Within each row the order matters: KIROKU is converted to Decimal first,
                    // then KIROKULOST is derived from it, then the value is copied into RAWKIROKU.
                    ColChk(TB, Row, this.mCN.KIROKU, "TMP" + this.mCN.KIROKU, KirokuChkFLG);

                    // 記録の無効値をセットする
                    this.ValueKIROKULost(Row);

                    // 記録用の項目
                    Row["RAWKIROKU"] = Row["KIROKU"];
                }

                if (PlusChkFLG == true)
                {
                    TB.Columns.Remove("TMP" + this.mCN.PLUS);
                }
                if (RankChkFLG == true)
                {
                    TB.Columns.Remove("TMP" + this.mCN.RANK);
                }
                if (KumiChkFLG == true)
                {
                    TB.Columns.Remove("TMP" + this.mCN.KUMINO);
                }
                if (LaneChkFLG == true)
                {
                    TB.Columns.Remove("TMP" + this.mCN.LANE);
                }
                if (KirokuChkFLG == true)
                {
                    TB.Columns.Remove("TMP" + this.mCN.KIROKU);
                }

                // The view is returned unsorted. The strings from ProgramOGSinsyutusyaSort,
                // ProgramOGZenKyogisyaSort and ProgramOGZenKyogisyaFieldSort name KIROKULOST and
                // RAWKIROKU, which exist only after this method has run on the table.
                DataView Wk_DataView = new DataView(TB);
                return Wk_DataView;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// プログラム(OG)の進出者文言（決勝出場者取得用）ソートをおこなう。
        /// </summary>
        /// <param name="KirokuKbn">記録区分</param>
        /// <returns>ソート文字列</returns>
        internal string ProgramOGSinsyutusyaSort(int KirokuKbn)
        {
            try
            {
                // 記録に無効値(NULL)がはさまらないようにソート項目を変更。
                MiteVio.DRADEBEX.UtilityEfml.Common.Xml.RecordingUnits Wk_Recording = new MiteVio.DRADEBEX.UtilityEfml.Common.Xml.RecordingUnits();
                Wk_Recording.SortOrder(KirokuKbn, this.mCN.KIROKU);  //記録（ソート順）を取得
                // RecordingUnits.SortOrder builds the RAWKIROKU sort fragment for the given
                // KirokuKbn, so the direction of the record key is decided there, not here.
                string rawKirokuSortOrder = Wk_Recording.SortOrder(KirokuKbn, "RAWKIROKU"); //記録（RAWKIROKU、ソート順）を取得

                // KIROKULOST comes first, so every real record (0) sorts before zero or missing
                // ones (1). For example, records 12.10, 0 and 11.95 give KIROKULOST 0, 1 and 0, so
                // the zero row goes last whichever way RAWKIROKU sorts; PLUS, RANK, KUMINO and
                // LANE then break ties in that order.
                return string.Format("{0},{1},{2},{3},{4},{5}",
                  this.mCN.KIROKULOST,
                  rawKirokuSortOrder,
                  this.mCN.PLUS,
                  this.mCN.RANK,
                  this.mCN.KUMINO,
                  this.mCN.LANE);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// プログラム（OG）の上位ランナー独自配置で変更する。
        /// </summary>
        /// <returns>ソート文字列</returns>
        internal string ProgramOGPlusASort()
        {
            try
            {
                // The string contains no record key, so it can be applied to any view whose table
                // has PLUS, RANK, KUMINO and LANE; ProgramOGCyohyoShinsyutu gives those columns
                // numeric types first.
                return string.Format("{0},{1},{2},{3}", this.mCN.PLUS, this.mCN.RANK, this.mCN.KUMINO, this.mCN.LANE);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// プログラム（OG）の上位ランナー独自配置で変更する。
        /// </summary>
        /// <param name="KirokuKbn">記録区分</param>
        /// <returns>ソート文字列</returns>
        internal string ProgramOGPlusASort(int KirokuKbn)
        {
            try
            {
                MiteVio.DRADEBEX.UtilityEfml.Common.Xml.RecordingUnits Wk_Recording = new MiteVio.DRADEBEX.UtilityEfml.Common.Xml.RecordingUnits();
                //記録（RAWKIROKU、ソート順）を取得
                string rawKirokuSortOrder = Wk_Recording.SortOrder(KirokuKbn, "RAWKIROKU");

                // Uses the mCN rank name, so a SortID that renames it changes the result; for
                // example, C061503 gives "KUMINO,TUUKAJYUNI,LANE".
                return string.Format("{0},{1},{2}", this.mCN.KUMINO, this.mCN.JYUNI, this.mCN.LANE);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// プログラム(OG)の全競技者文言用に変更する
        /// </summary>
        /// <param name="KirokuKbn">記録区分</param>
        /// <returns>ソート文字列</returns>
        internal string ProgramOGZenKyogisyaSort(int KirokuKbn)
        {
            try
            {
                // 記録に無効値(NULL)がはさまらないようにソート項目を変更。
                MiteVio.DRADEBEX.UtilityEfml.Common.Xml.RecordingUnits Wk_Recording = new MiteVio.DRADEBEX.UtilityEfml.Common.Xml.RecordingUnits();
                Wk_Recording.SortOrder(KirokuKbn, this.mCN.KIROKU);  //記録（ソート順）を取得
                string rawKirokuSortOrder = Wk_Recording.SortOrder(KirokuKbn, "RAWKIROKU"); //記録（RAWKIROKU、ソート順）を取得

                // RANK comes first here, unlike the finalist order, so rows are grouped by RANK,
                // and KIROKULOST only separates real records from zero or missing ones within the
                // same RANK.
                return string.Format("{0},{1},{2},{3},{4}",
                  this.mCN.RANK,
                  this.mCN.KIROKULOST,
                  rawKirokuSortOrder,
                  this.mCN.KUMINO,
                  this.mCN.LANE);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// プログラム(OG)の全競技者文言用に変更する―フィールド種目／ハーフ出力用※プログラム全競技者で記録ソートをして欲しいとの要望に対応。
        /// </summary>
        /// <param name="KirokuKbn">記録区分</param>
        /// <returns>ソート文字列</returns>
        internal string ProgramOGZenKyogisyaFieldSort(int KirokuKbn)
        {
            try
            {
                // 記録に無効値(NULL)がはさまらないようにソート項目を変更。
                MiteVio.DRADEBEX.UtilityEfml.Common.Xml.RecordingUnits Wk_Recording = new MiteVio.DRADEBEX.UtilityEfml.Common.Xml.RecordingUnits();
                Wk_Recording.SortOrder(KirokuKbn, this.mCN.KIROKU);  //記録（ソート順）を取得
                string rawKirokuSortOrder = Wk_Recording.SortOrder(KirokuKbn, "RAWKIROKU"); //記録（RAWKIROKU、ソート順）を取得

                // Builds the same string as ProgramOGZenKyogisyaSort for the same KirokuKbn.
                return string.Format("{0},{1},{2},{3},{4}",
                  this.mCN.RANK,
                  this.mCN.KIROKULOST,
                  rawKirokuSortOrder,
                  this.mCN.KUMINO,
                  this.mCN.LANE);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region 抽出処理・プログラム（競技者招集所）

        /// <summary>
        /// (競技者招集所)並び順を変更する(KYOGISYAヴァージョン用)
        /// </summary>
        /// <param name="TB">対象テーブル</param>
        /// <returns>ソート済みデータビュー</returns>
        internal DataView RollCallKyogisya(DataTable TB)
        {
            try
            {
                // LANE is retyped to Int32 so that lane 10 sorts after lane 9 and not between
                // lanes 1 and 2.
                bool LaneChkFLG = ColChkBefore(TB, this.mCN.LANE, "TMP" + this.mCN.LANE, "System.Int32");

                foreach (DataRow Row in TB.Rows)
                {
                    ColChk(TB, Row, this.mCN.LANE, "TMP" + this.mCN.LANE, LaneChkFLG);
                }
                if (LaneChkFLG == true)
                {
                    TB.Columns.Remove("TMP" + this.mCN.LANE);
                }

                DataView Wk_DataView = new DataView(TB);
                Wk_DataView.Sort = this.mCN.LANE;

                return Wk_DataView;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// (競技者招集所)並び順を変更する(SOUJUNヴァージョン用)
        /// NullはプログラムリストのSoujun集計時,最初から抜けている人用ソート値をセット
        /// </summary>
        /// <param name="TB">対象テーブル</param>
        /// <returns>ソート済みデータビュー</returns>
        internal DataView RollCallTeam(DataTable TB)
        {
            try
            {
                bool LaneChkFLG = ColChkBefore(TB, this.mCN.LANE, "TMP" + this.mCN.LANE, "System.Int32");
                bool SoujunChkFLG = ColChkBefore(TB, this.mCN.SOUJUN, "TMP" + this.mCN.SOUJUN, "System.Int32");

                foreach (DataRow Row in TB.Rows)
                {
                    ColChk(TB, Row, this.mCN.LANE, "TMP" + this.mCN.LANE, LaneChkFLG);
                    ColChk(TB, Row, this.mCN.SOUJUN, "TMP" + this.mCN.SOUJUN, SoujunChkFLG);

                    // A SOUJUN that converts to int.MinValue counts as absent and is replaced with
                    // int.MaxValue, so within a lane such rows sort after every real SOUJUN and
                    // not at the start; for example, SOUJUN values 2, absent and 1 in one lane
                    // sort as 1, 2, absent.
                    int Wk_Int = this.MyParse.TO_Int(Row[this.mCN.SOUJUN]);
                    if (Wk_Int <= int.MinValue)
                    {
                        Row[this.mCN.SOUJUN] = int.MaxValue;
                    }
                }
                if (LaneChkFLG == true)
                {
                    TB.Columns.Remove("TMP" + this.mCN.LANE);
                }
                if (SoujunChkFLG == true)
                {
                    TB.Columns.Remove("TMP" + this.mCN.SOUJUN);
                }

                DataView Wk_DataView = new DataView(TB);
                // LANE is the main key; SOUJUN only orders rows within a lane.
                Wk_DataView.Sort = string.Format("{0},{1}", this.mCN.LANE, this.mCN.SOUJUN);

                return Wk_DataView;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region 抽出処理・印刷

        /// <summary>
        /// 成績一覧表の並び順を変更する
        /// </summary>
        /// <param name="SyumokuKbn">種目区分</param>
        /// <param name="TB">対象テーブル</param>
        /// <returns>ソート済みデータビュー</returns>
        internal DataView PrintResultListSort(int SyumokuKbn, DataTable TB)
        {
            // JyuniConvert rewrites ranks before sorting so that the record order (flag 2) uses
            // converted ranks. SetRoundKumi then puts ROUNDNO and KUMINO in front; for example, a
            // track event gives "ROUNDNO,KUMINO,JYUNI,KIROKU,LANE". If the event type matches no
            // sort case, AthleticEventsSort returns null and SetRoundKumi throws on it.
            try
            {
                // 順位のコンバートを行う
                this.JyuniConvert(TB);

                // ラウンドをソートにする
                return this.SetRoundKumi(this.AthleticEventsSort(SyumokuKbn, TB, 2));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 成績一覧表の並び順を変更する
        /// </summary>
        /// <param name="SyumokuKbn">種目区分</param>
        /// <param name="DataViewBf">対象テーブル</param>
        /// <returns>ソート済みデータビュー</returns>
        internal DataView PrintResultListSort(int SyumokuKbn, DataView DataViewBf)
        {
            try
            {
                // Only the incoming view's row filter is carried over; its sort is dropped, and
                // the result is a new view over the whole table with that filter applied again.
                string RowFilterStr = DataViewBf.RowFilter;
                DataTable TB = DataViewBf.Table;

                // 順位のコンバートを行う
                this.JyuniConvert(TB);

                // ラウンドをソートにする
                DataView Wk_DataView = this.SetRoundKumi(this.AthleticEventsSort(SyumokuKbn, TB, 2));

                // With the filter applied again, the new view shows the same rows as DataViewBf,
                // in the new order.
                Wk_DataView.RowFilter = RowFilterStr;

                return Wk_DataView;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// プログラム一覧表の並び順を変更する
        /// </summary>
        /// <param name="SyumokuKbn">種目区分</param>
        /// <param name="TB">対象テーブル</param>
        /// <returns>ソート済みデータビュー</returns>
        internal DataView PrintProgramListSort(int SyumokuKbn, DataTable TB)
        {
            // Same path as the result list but with flag 1. Most event types order by lane, road
            // races by NUMBER1,NUMBER2,LANE when both number columns exist, and long relays by
            // TEAMNO, all after ROUNDNO,KUMINO.
            try
            {
                // 順位のコンバートを行う
                this.JyuniConvert(TB);

                // ラウンドをソートにする
                return this.SetRoundKumi(this.AthleticEventsSort(SyumokuKbn, TB, 1));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// プログラム一覧表の並び順を変更する
        /// </summary>
        /// <param name="SyumokuKbn">種目区分</param>
        /// <param name="DataViewBf">対象テーブル</param>
        /// <returns>ソート済みデータビュー</returns>
        internal DataView PrintProgramListSort(int SyumokuKbn, DataView DataViewBf)
        {
            try
            {
                // Carries over only the row filter, as the result overload does; this overload
                // does not call JyuniConvert before sorting.
                string RowFilterStr = DataViewBf.RowFilter;
                DataTable TB = DataViewBf.Table;

                // ラウンドをソートにする
                DataView Wk_DataView = this.SetRoundKumi(this.AthleticEventsSort(SyumokuKbn, TB, 1));

                Wk_DataView.RowFilter = RowFilterStr;

                return Wk_DataView;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// ROUNDとKumiをソートにセットする
        /// </summary>
        /// <param name="DV">対象DataView</param>
        /// <returns>ソート済みデータビュー</returns>
        private DataView SetRoundKumi(DataView DV)
        {
            try
            {
                // The prefix keeps the event order as the tie-break within each round and heat;
                // for example, "LANE" becomes "ROUNDNO,KUMINO,LANE", and an empty sort becomes
                // just "ROUNDNO,KUMINO".
                string WkStr = DV.Sort;

                if (!string.IsNullOrEmpty(WkStr))
                {
                    WkStr = string.Format("{0},{1},", this.mCN.ROUNDNO, this.mCN.KUMINO) + WkStr;
                }
                else
                {
                    WkStr = string.Format("{0},{1}", this.mCN.ROUNDNO, this.mCN.KUMINO);
                }

                // The same view object is changed and returned, so anything else holding this view
                // also sees the new sort.
                DV.Sort = WkStr;

                return DV;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        #endregion

        #region 抽出処理・駅伝名簿

        /// <summary>
        /// 駅伝名簿用データテーブルを作成する。
        /// </summary>
        /// <returns>駅伝名簿用データテーブル</returns>
        internal DataTable PrintEkidenTeamViewCreate()
        {
            try
            {
                // Column names follow mCN, so a SortID that renames JYUNI, KIROKU or TEAMNO
                // renames these roster columns too; the table has no LANE column.
                DataTable Wk_DataTable = new DataTable();

                // JYUNI and KIROKU are typed here but stay empty until PrintEkidenTeamViewSet
                // fills them.
                Wk_DataTable.Columns.Add(this.mCN.JYUNI, System.Type.GetType("System.Int32"));
                Wk_DataTable.Columns.Add(this.mCN.KIROKU, System.Type.GetType("System.Decimal"));
                Wk_DataTable.Columns.Add(this.mCN.TEAMNO, System.Type.GetType("System.Int32"));
                Wk_DataTable.Columns.Add(this.mCN.TEAMMEI, System.Type.GetType("System.String"));
                Wk_DataTable.Columns.Add(this.mCN.ROUNDNO, System.Type.GetType("System.Int32"));
                Wk_DataTable.Columns.Add(this.mCN.KUMINO, System.Type.GetType("System.Int32"));
                Wk_DataTable.Columns.Add(this.mCN.OPENFLG, System.Type.GetType("System.Int32"));
                Wk_DataTable.Columns.Add(this.mCN.SYUKKETU, System.Type.GetType("System.Int32"));

                return Wk_DataTable;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 駅伝名簿用データテーブルに行を追加する。
        /// </summary>
        internal void PrintEkidenTeamViewAdd(int RoundNo, int KumiNo, int TeamNo, 
                                    string TEAMMEI, int OpenFLG, int Syukketu, DataTable TB)
        {
            try
            {
                // The table must have the columns created by PrintEkidenTeamViewCreate under the
                // same mCN names; JYUNI and KIROKU are left as DBNull.
                DataRow Row = TB.NewRow();

                Row[this.mCN.ROUNDNO] = RoundNo;
                Row[this.mCN.KUMINO] = KumiNo;
                Row[this.mCN.TEAMNO] = TeamNo;
                Row[this.mCN.TEAMMEI] = TEAMMEI;
                Row[this.mCN.OPENFLG] = OpenFLG;
                Row[this.mCN.SYUKKETU] = Syukketu;

                // The row joins the table only after all six values are set.
                TB.Rows.Add(Row);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 駅伝名簿用データに記録と順位を設定する。
        /// </summary>
        internal void PrintEkidenTeamViewSet(DataView EkidenKyogisyaView, DataView EkidenTeamViewCustm)
        {
            try
            {
                // 順位付けルールを取得
                XmlCovert Wk_EkidenXml = new XmlCovert();
                // JyuniCovStart is called before any JyuniCov call, as in JyuniConvert.
                Wk_EkidenXml.JyuniCovStart();

                // 競技者情報を反映させる
                DataView Wk_EkidenKyogisyaViewAllkumi = new DataView(EkidenKyogisyaView.ToTable());

                // 編集用のソート内容を取得
                string WkStr = EkidenTeamViewCustm.Sort;
                // The team view's sort is cleared while JYUNI and KIROKU are written, because a
                // sorted DataView moves a row when one of its sort-key values changes, which would
                // disturb the foreach below; the saved sort is put back afterwards.
                EkidenTeamViewCustm.Sort = null;

                foreach (DataRowView Row in EkidenTeamViewCustm)
                {
                    // チームを取得
                    int WkTeamNo = this.MyParse.TO_Int(Row[this.mCN.TEAMNO]);
                    // The filter runs on a copy made by ToTable, so filtering never changes the
                    // competitor view passed in; the literal column name TEAMNO is used here, not
                    // the mCN name.
                    Wk_EkidenKyogisyaViewAllkumi.RowFilter = string.Format("TEAMNO = {0}", WkTeamNo);

                    int WkJyuni;
                    decimal WkKiroku;

                    // Only the first matching competitor row supplies rank and record. When no row
                    // matches, int.MinValue and decimal.MinValue are passed on as no value, and
                    // the team's KIROKU is cleared to DBNull.
                    if (0 < Wk_EkidenKyogisyaViewAllkumi.Count)
                    {
                        DataRowView DataRowViewData = Wk_EkidenKyogisyaViewAllkumi[0];
                        WkJyuni = this.MyParse.TO_Int(DataRowViewData[this.mCN.JYUNI]);
                        WkKiroku = this.MyParse.TO_Decimal(DataRowViewData[this.mCN.KIROKU]);

                        // The record is stored as the converted Decimal, so a value that
                        // TO_Decimal could not convert is stored as decimal.MinValue, not DBNull.
                        Row[this.mCN.KIROKU] = WkKiroku;
                    }
                    else
                    {
                        WkJyuni = int.MinValue;
                        WkKiroku = decimal.MinValue;
                        Row[this.mCN.KIROKU] = DBNull.Value;
                    }

                    // JyuniCov combines rank, open flag, attendance and record into the rank that
                    // is written back to the team row.
                    int WkOpenFLG = this.MyParse.TO_Int(Row[this.mCN.OPENFLG]);
                    int WkSyukketu = this.MyParse.TO_Int(Row[this.mCN.SYUKKETU]);

                    // 順位を取得
                    Row[this.mCN.JYUNI] = Wk_EkidenXml.JyuniCov(WkJyuni, WkOpenFLG, WkSyukketu, WkKiroku);
                }

                // Restoring the sort re-orders the team view using the ranks and records just
                // written.
                EkidenTeamViewCustm.Sort = WkStr;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        #endregion



        /// <summary>
        /// プログラムリストか成績か判定する。
        /// </summary>
        /// <param name="MainView">対象ビュー</param>
        /// <param name="Cnt">開始位置</param>
        /// <param name="SyumokuKbn">種目区分</param>
        /// <returns>true=プログラムリストのソートに変更済み／false＝成績のソート</returns>
        internal bool PrintKIROKUNullCheck(ref DataView MainView, int Cnt, int SyumokuKbn)
        {
            try
            {
                // 記録がNullなら
                bool Wk_NULLFLG = true;

                // If Cnt is at or past the end, the view is left unchanged and true is returned.
                if (Cnt < MainView.Count)
                {
                    DataRowView DataRowViewBF = MainView[Cnt];

                    // The round and heat of the row at Cnt define the block to check. The scan
                    // assumes that this block's rows are contiguous in the view's current order
                    // and stops at the first row from another round or heat.
                    int WkRoundNoBf = this.MyParse.TO_Int(DataRowViewBF[this.mCN.ROUNDNO]);
                    int WkKumiNoBf = this.MyParse.TO_Int(DataRowViewBF[this.mCN.KUMINO]);

                    // 記録判定
                    for (int i = Cnt; i < MainView.Count; i++)
                    {
                        DataRowView DataRowView = MainView[i];

                        int WkRoundNo = this.MyParse.TO_Int(DataRowView[this.mCN.ROUNDNO]);
                        int WkKumiNo = this.MyParse.TO_Int(DataRowView[this.mCN.KUMINO]);

                        if (WkRoundNo != WkRoundNoBf || WkKumiNo != WkKumiNoBf)
                        {
                            // 次のラウンド・組までの記録の有無記録がないなら
                            break;
                        }
                        else
                        {
                            // Only a value above zero counts as a record, so zero and negative
                            // values, including decimal.MinValue, leave the block with no record;
                            // for example, records 0, 0 and 12.34 in one heat switch it to result
                            // order.
                            decimal WkKiroku = this.MyParse.TO_Decimal(DataRowView[this.mCN.KIROKU]);

                            // 記録の有無記録があるなら
                            if (WkKiroku > 0)
                            {
                                Wk_NULLFLG = false;
                                break;
                            }
                        }
                    }

                    // 表示順を変更する
                    if (Wk_NULLFLG == true)
                    {
                        // プログラムリストの表示順
                        MainView = this.PrintProgramListSort(SyumokuKbn, MainView);
                    }
                    else
                    {
                        // 成績のリストの表示順
                        MainView = this.PrintResultListSort(SyumokuKbn, MainView);
                    }
                }

                // MainView is replaced through ref by a new view over the same table with the same
                // filter, so row positions after Cnt may differ from before the call; the return
                // value tells which order was chosen.
                return Wk_NULLFLG;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// プログラコードかリストコードか判定する。
        /// </summary>
        /// <param name="MainView">対象ビュー</param>
        /// <param name="Cnt">開始位置</param>
        /// <param name="SyumokuKbn">種目区分</param>
        /// <returns>true=プログラムリストのソートに変更済み／false＝成績のソート</returns>
        internal bool PrintKyogiFlgCheck(ref DataView MainView, int Cnt, int SyumokuKbn)
        {
            try
            {
                // This flag starts true and is set to false when a record or a completed-event
                // flag is found, which chooses result order.
                bool Wk_FlgFLG = true;

                if (Cnt < MainView.Count)
                {
                    // Same block rule as PrintKIROKUNullCheck: the row at Cnt fixes the round and
                    // heat, and the scan stops at the first row outside them.
                    DataRowView DataRowViewBF = MainView[Cnt];

                    int WkRoundNoBf = this.MyParse.TO_Int(DataRowViewBF[this.mCN.ROUNDNO]);
                    int WkKumiNoBf = this.MyParse.TO_Int(DataRowViewBF[this.mCN.KUMINO]);

                    // 記録判定
                    for (int i = Cnt; i < MainView.Count; i++)
                    {
                        DataRowView DataRowView = MainView[i];

                        // Rows must also have TAIKAINO, KYOGINO and SUBNO columns, read by literal
                        // name; if one is missing, the DataRowView lookup throws.
                        int WkTaikaiNo = this.MyParse.TO_Int(DataRowView["TAIKAINO"]);
                        int WkKyogiNo = this.MyParse.TO_Int(DataRowView["KYOGINO"]);
                        int WkSubNo = this.MyParse.TO_Int(DataRowView["SUBNO"]);
                        int WkRoundNo = this.MyParse.TO_Int(DataRowView[this.mCN.ROUNDNO]);
                        int WkKumiNo = this.MyParse.TO_Int(DataRowView[this.mCN.KUMINO]);

                        if (WkRoundNo != WkRoundNoBf || WkKumiNo != WkKumiNoBf)
                        {
                            // 次のラウンド・組まで
                            break;
                        }
                        else
                        {
                            // A completed heat chooses result order at once; otherwise the row's
                            // own record decides, as in PrintKIROKUNullCheck. The completion query
                            // runs once per checked row until a decision is reached, so a heat
                            // with no records and no completed flag costs one query per row.
                            if (this.KyogiFlgCheck(WkTaikaiNo, WkKyogiNo, WkSubNo, WkRoundNo, WkKumiNo) == false)
                            {
                                // プログラムリスト表示

                                decimal WkKiroku = this.MyParse.TO_Decimal(DataRowView[this.mCN.KIROKU]);

                                // 記録の有無記録があるなら
                                if (WkKiroku > 0)
                                {
                                    Wk_FlgFLG = false;
                                    break;
                                }
                            }
                            else
                            {
                                // 記録あり
                                Wk_FlgFLG = false;
                                break;
                            }
                        }
                    }

                    // 表示順を変更する
                    if (Wk_FlgFLG == true)
                    {
                        // プログラムリストの表示順
                        MainView = this.PrintProgramListSort(SyumokuKbn, MainView);
                    }
                    else
                    {
                        // 成績のリストの表示順
                        MainView = this.PrintResultListSort(SyumokuKbn, MainView);
                    }
                }

                // The same ref replacement applies as in PrintKIROKUNullCheck; when Cnt is past
                // the end, nothing is queried and true is returned.
                return Wk_FlgFLG;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 競技フラグと判定する
        /// </summary>
        /// <returns>競技完了ならtrue</returns>
        private bool KyogiFlgCheck(int taikaiNo, int kyogiNo,
                                   int subNo, int roundNo, int kumiNo)
        {
            try
            {
                // The query is keyed by all five identifiers, and only its first returned item is
                // examined.
                EventState Wk_XML = new EventState();

                // --競技フラグチェック
                MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators.SQL_SEL0c08 PrintSQL_SEL0c08
                              = Printing.ExecuteSQL_SEL0c08(
                                  new MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators.SQL_SEL0c08Parameters
                                  {
                                      TAIKAINO = taikaiNo,
                                      KYOGINO = kyogiNo,
                                      SUBNO = subNo,
                                      ROUNDNO = roundNo,
                                      KUMINO = kumiNo
                                  });

                // データがない
                if (PrintSQL_SEL0c08.Items.Length <= 0)
                {
                    // No row for this heat counts as not completed.
                    return false;
                }

                // 競技完了の場合
                if (PrintSQL_SEL0c08.Items[0].KYOGIFLG == Wk_XML.GetCode("Completed"))
                {
                    // True only when KYOGIFLG equals the code that EventState returns for
                    // "Completed".
                    return true;
                }

                // Any other flag value counts as not completed.
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 種目区分による並び順の種類変更
        /// </summary>
        /// <param name="SyumokuKbn">種目区分</param>
        /// <param name="TB">対象テーブル</param>
        /// <param name="ValueSortFlg">ソートフラグ(1=Lane, 2=記録)</param>
        private DataView AthleticEventsSort(int SyumokuKbn, DataTable TB, int ValueSortFlg)
        {
            try
            {
                // GetSortType turns the event class into one of five sort categories, and each
                // sort builder retypes columns of TB before building its view.
                AthleticEvents Wk_AthleticEvents = new AthleticEvents();

                switch (Wk_AthleticEvents.GetSortType(SyumokuKbn))
                {
                    case AthleticEvents.SortType.Track:
                        return this.SortConvertTrack(TB, ValueSortFlg);
                    case AthleticEvents.SortType.JumpOfHeight:              // 跳躍種目
                        return this.SortConvert_JumpOfHeight(TB, ValueSortFlg);
                    case AthleticEvents.SortType.ThrowingOrJumpOfLength:    // 投擲種目
                        return this.SortConvert_ThrowingOrJumpOfLength(TB, ValueSortFlg);
                    case AthleticEvents.SortType.RoadRaceOrWalkingRace:     // 駅伝種目
                        return this.SortConvert_RoadRaceOrWalkingRace(TB, ValueSortFlg);
                    case AthleticEvents.SortType.LongRelayRace:            // 長リレー
                        return this.SortConvert_LongRelayRace(TB, ValueSortFlg);
                    default:
                        break;
                }

                // An unmatched category returns null, which callers receive as it is; SetRoundKumi
                // would throw when reading its Sort.
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 順位をコンバートする
        /// </summary>
        /// <param name="TB">コンバートする対象テーブル</param>
        private void JyuniConvert(DataTable TB)
        {
            try
            {
                // Every row's JYUNI is overwritten with the result of JyuniCov, so the table keeps
                // the converted ranks after the call; the table needs JYUNI, OPENFLG, SYUKKETU and
                // KIROKU columns under their mCN names.
                XmlCovert Wk_XmlCovert = new XmlCovert();
                Wk_XmlCovert.JyuniCovStart();

                foreach (DataRow Row in TB.Rows)
                {
                    int WkJyuni = this.MyParse.TO_Int(Row[this.mCN.JYUNI]);
                    int WkOpenFLG = this.MyParse.TO_Int(Row[this.mCN.OPENFLG]);
                    int WkSyukketu = this.MyParse.TO_Int(Row[this.mCN.SYUKKETU]);
                    decimal WkKiroku = this.MyParse.TO_Decimal(Row[this.mCN.KIROKU]);

                    WkJyuni = Wk_XmlCovert.JyuniCov(WkJyuni, WkOpenFLG, WkSyukketu, WkKiroku);

                    Row[this.mCN.JYUNI] = WkJyuni;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 種目区分[トラック]のソート
        /// </summary>
        /// <param name="TB">コンバートする対象テーブル</param>
        /// <param name="ValueSortFlg">ソートフラグ(1=Lane, 2=記録)</param>
        /// <returns>ソート済みテーブル</returns>
        private DataView SortConvertTrack(DataTable TB, int ValueSortFlg)
        {
            try
            {
                // JYUNI and LANE become Int32 and KIROKU becomes Decimal so that numeric order
                // applies; for example, rank 10 sorts after rank 9, and time 9.98 before 10.05.
                bool JyuniChkFLG = ColChkBefore(TB, this.mCN.JYUNI, "TMP" + this.mCN.JYUNI, "System.Int32");
                bool KirokuChkFLG = ColChkBefore(TB, this.mCN.KIROKU, "TMP" + this.mCN.KIROKU, "System.Decimal");
                bool LaneChkFLG = ColChkBefore(TB, this.mCN.LANE, "TMP" + this.mCN.LANE, "System.Int32");

                foreach (DataRow Row in TB.Rows)
                {
                    ColChk(TB, Row, this.mCN.JYUNI, "TMP" + this.mCN.JYUNI, JyuniChkFLG);
                    ColChk(TB, Row, this.mCN.KIROKU, "TMP" + this.mCN.KIROKU, KirokuChkFLG);
                    ColChk(TB, Row, this.mCN.LANE, "TMP" + this.mCN.LANE, LaneChkFLG);
                }

                if (JyuniChkFLG == true) { TB.Columns.Remove("TMP" + this.mCN.JYUNI); }
                if (KirokuChkFLG == true) { TB.Columns.Remove("TMP" + this.mCN.KIROKU); }
                if (LaneChkFLG == true) { TB.Columns.Remove("TMP" + this.mCN.LANE); }

                DataView Wk_DataView = new DataView(TB);

                // Flag 1 gives lane order for program lists. Flag 2 orders by rank, then by
                // ascending record, then by lane, so among equal ranks the smaller record comes
                // first. Any other flag returns null.
                switch (ValueSortFlg)
                {
                    case 1:
                        Wk_DataView.Sort = this.mCN.LANE;
                        break;
                    case 2:
                        Wk_DataView.Sort = string.Format("{0},{1},{2}",
                                    this.mCN.JYUNI, this.mCN.KIROKU, this.mCN.LANE);
                        break;
                    default:
                        Wk_DataView = null;
                        break;
                }

                return Wk_DataView;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 種目区分[跳躍]のソート
        /// </summary>
        /// <param name="TB">コンバートする対象テーブル</param>
        /// <param name="ValueSortFlg">ソートフラグ(1=Lane, 2=記録)</param>
        /// <returns>ソート済みテーブル</returns>
        private DataView SortConvert_JumpOfHeight(DataTable TB, int ValueSortFlg)
        {
            try
            {
                bool JyuniChkFLG = ColChkBefore(TB, this.mCN.JYUNI, "TMP" + this.mCN.JYUNI, "System.Int32");
                bool KirokuChkFLG = ColChkBefore(TB, this.mCN.KIROKU, "TMP" + this.mCN.KIROKU, "System.Decimal");
                bool LaneChkFLG = ColChkBefore(TB, this.mCN.LANE, "TMP" + this.mCN.LANE, "System.Int32");

                foreach (DataRow Row in TB.Rows)
                {
                    ColChk(TB, Row, this.mCN.JYUNI, "TMP" + this.mCN.JYUNI, JyuniChkFLG);
                    ColChk(TB, Row, this.mCN.KIROKU, "TMP" + this.mCN.KIROKU, KirokuChkFLG);
                    ColChk(TB, Row, this.mCN.LANE, "TMP" + this.mCN.LANE, LaneChkFLG);
                }

                if (JyuniChkFLG == true) { TB.Columns.Remove("TMP" + this.mCN.JYUNI); }
                if (KirokuChkFLG == true) { TB.Columns.Remove("TMP" + this.mCN.KIROKU); }
                if (LaneChkFLG == true) { TB.Columns.Remove("TMP" + this.mCN.LANE); }

                DataView Wk_DataView = new DataView(TB);

                switch (ValueSortFlg)
                {
                    case 1:
                        Wk_DataView.Sort = this.mCN.LANE;
                        break;
                    case 2:
                        // The record sorts descending, so among equal ranks the higher mark comes
                        // first; for example, 2.05 comes before 1.98. Other flags return null.
                        Wk_DataView.Sort = string.Format("{0},{1} DESC,{2}",
                                    this.mCN.JYUNI, this.mCN.KIROKU, this.mCN.LANE);
                        break;
                    default:
                        Wk_DataView = null;
                        break;
                }

                return Wk_DataView;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 種目区分[投擲・跳躍（幅）]のソート
        /// </summary>
        /// <param name="TB">コンバートする対象テーブル</param>
        /// <param name="ValueSortFlg">ソートフラグ(1=Lane, 2=記録)</param>
        /// <returns>ソート済みテーブル</returns>
        private DataView SortConvert_ThrowingOrJumpOfLength(DataTable TB, int ValueSortFlg)
        {
            try
            {
                bool JyuniChkFLG = ColChkBefore(TB, this.mCN.JYUNI, "TMP" + this.mCN.JYUNI, "System.Int32");
                bool KirokuChkFLG = ColChkBefore(TB, this.mCN.KIROKU, "TMP" + this.mCN.KIROKU, "System.Decimal");
                bool LaneChkFLG = ColChkBefore(TB, this.mCN.LANE, "TMP" + this.mCN.LANE, "System.Int32");
                // Becomes true only when the table has a KAZE column; it controls both the per-row
                // wind conversion and whether the wind key is added to the sort.
                bool KazeDecimalFLG = false;

                // DECIMALKAZE is added only when a KAZE column exists, and only once per table;
                // a later call on the same table reuses the existing column.
                if (TB.Columns.Contains(this.mCN.KAZE))
                {
                    if (!TB.Columns.Contains(this.mCN.DECIMALKAZE))
                    {
                        TB.Columns.Add(this.mCN.DECIMALKAZE, System.Type.GetType("System.Decimal"));
                    }
                    KazeDecimalFLG = true;
                }

                foreach (DataRow Row in TB.Rows)
                {
                    ColChk(TB, Row, this.mCN.JYUNI, "TMP" + this.mCN.JYUNI, JyuniChkFLG);
                    ColChk(TB, Row, this.mCN.KIROKU, "TMP" + this.mCN.KIROKU, KirokuChkFLG);
                    ColChk(TB, Row, this.mCN.LANE, "TMP" + this.mCN.LANE, LaneChkFLG);

                    if (KazeDecimalFLG == true)
                    {
                        // Runs after the other conversions in the same row, so each row gets its
                        // DECIMALKAZE in the same pass.
                        this.KazeToDecimalValue(Row);
                    }
                }

                if (JyuniChkFLG == true) { TB.Columns.Remove("TMP" + this.mCN.JYUNI); }
                if (KirokuChkFLG == true) { TB.Columns.Remove("TMP" + this.mCN.KIROKU); }
                if (LaneChkFLG == true) { TB.Columns.Remove("TMP" + this.mCN.LANE); }

                DataView Wk_DataView = new DataView(TB);

                switch (ValueSortFlg)
                {
                    case 1:
                        Wk_DataView.Sort = this.mCN.LANE;
                        break;
                    case 2:
                        if (KazeDecimalFLG == true)
                        {
                            // Among equal rank and mark, ascending DECIMALKAZE puts the lower wind
                            // first; for example, -0.5 comes before 1.2, and a row with no wind
                            // (decimal.MinValue) comes before both.
                            Wk_DataView.Sort = string.Format("{0},{1} DESC,{2},{3}",
                                this.mCN.JYUNI, this.mCN.KIROKU, this.mCN.DECIMALKAZE, this.mCN.LANE);
                        }
                        else
                        {
                            Wk_DataView.Sort = string.Format("{0},{1} DESC,{2}",
                                this.mCN.JYUNI, this.mCN.KIROKU, this.mCN.LANE);
                        }
                        break;
                    default:
                        // Other flags keep the view but clear its sort, whereas Track and Jump
                        // return null for them.
                        Wk_DataView.Sort = null;
                        break;
                }

                return Wk_DataView;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 種目区分[駅伝]のソート
        /// </summary>
        /// <param name="TB">コンバートする対象テーブル</param>
        /// <param name="ValueSortFlg">ソートフラグ(1=Lane, 2=記録)</param>
        /// <returns>ソート済みテーブル</returns>
        private DataView SortConvert_RoadRaceOrWalkingRace(DataTable TB, int ValueSortFlg)
        {
            try
            {
                bool JyuniChkFLG = ColChkBefore(TB, this.mCN.JYUNI, "TMP" + this.mCN.JYUNI, "System.Int32");
                bool KirokuChkFLG = ColChkBefore(TB, this.mCN.KIROKU, "TMP" + this.mCN.KIROKU, "System.Decimal");

                bool Number2ChkFlg = false;
                bool Number2IntFLG = false;

                // 駅伝種目である
                if (TB.Columns.Contains(this.mCN.NUMBER1) && TB.Columns.Contains(this.mCN.NUMBER2))
                {
                    // NUMBER2 is retyped to Int32 only when both NUMBER1 and NUMBER2 exist;
                    // NUMBER1 and LANE keep whatever types they already have.
                    Number2IntFLG = ColChkBefore(TB, this.mCN.NUMBER2, "TMP" + this.mCN.NUMBER2, "System.Int32");

                    Number2ChkFlg = true;
                }

                foreach (DataRow Row in TB.Rows)
                {
                    ColChk(TB, Row, this.mCN.JYUNI, "TMP" + this.mCN.JYUNI, JyuniChkFLG);
                    ColChk(TB, Row, this.mCN.KIROKU, "TMP" + this.mCN.KIROKU, KirokuChkFLG);

                    if (Number2ChkFlg == true)
                    {
                        ColChk(TB, Row, this.mCN.NUMBER2, "TMP" + this.mCN.NUMBER2, Number2IntFLG);
                    }
                }

                if (JyuniChkFLG == true) { TB.Columns.Remove("TMP" + this.mCN.JYUNI); }
                if (KirokuChkFLG == true) { TB.Columns.Remove("TMP" + this.mCN.KIROKU); }
                // A temporary NUMBER2 column exists only when both number columns were present and
                // NUMBER2 needed retyping.
                if (Number2ChkFlg == true)
                {
                    if (Number2IntFLG == true)
                    {
                        TB.Columns.Remove("TMP" + this.mCN.NUMBER2);
                    }
                }

                DataView Wk_DataView = new DataView(TB);

                switch (ValueSortFlg)
                {
                    case 1:
                        // With both number columns, program order is NUMBER1, NUMBER2, then LANE;
                        // without them, lane order alone.
                        if (Number2ChkFlg == true)
                        {
                            Wk_DataView.Sort = string.Format("{0},{1},{2}",
                                           this.mCN.NUMBER1, this.mCN.NUMBER2, this.mCN.LANE);
                        }
                        else
                        {
                            Wk_DataView.Sort = this.mCN.LANE;
                        }
                        break;
                    case 2:
                        if (Number2ChkFlg == true)
                        {
                            // Result order puts rank and record first and uses the number columns
                            // and lane only as tie-breaks.
                            Wk_DataView.Sort = string.Format("{0},{1},{2},{3},{4}",
                                           this.mCN.JYUNI, this.mCN.KIROKU, this.mCN.NUMBER1, this.mCN.NUMBER2, this.mCN.LANE);
                        }
                        else
                        {
                            Wk_DataView.Sort = string.Format("{0},{1},{2}",
                                           this.mCN.JYUNI, this.mCN.KIROKU, this.mCN.LANE);
                        }
                        break;
                    default:
                        Wk_DataView.Sort = null;
                        break;
                }

                return Wk_DataView;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 種目区分[長リレー]のソート
        /// </summary>
        /// <param name="TB">コンバートする対象テーブル</param>
        /// <param name="ValueSortFlg">ソートフラグ(1=Team, 2=記録)</param>
        /// <returns>ソート済みテーブル</returns>
        private DataView SortConvert_LongRelayRace(DataTable TB, int ValueSortFlg)
        {
            try
            {
                bool JyuniChkFLG = ColChkBefore(TB, this.mCN.JYUNI, "TMP" + this.mCN.JYUNI, "System.Int32");
                bool KirokuChkFLG = ColChkBefore(TB, this.mCN.KIROKU, "TMP" + this.mCN.KIROKU, "System.Decimal");
                // TEAMNO is retyped here in place of LANE because this category orders by team;
                // with SortID C060702 that key is the KYOGISYANO column.
                bool TeamChkFLG = ColChkBefore(TB, this.mCN.TEAMNO, "TMP" + this.mCN.TEAMNO, "System.Int32");

                foreach (DataRow Row in TB.Rows)
                {
                    ColChk(TB, Row, this.mCN.JYUNI, "TMP" + this.mCN.JYUNI, JyuniChkFLG);
                    ColChk(TB, Row, this.mCN.KIROKU, "TMP" + this.mCN.KIROKU, KirokuChkFLG);
                    ColChk(TB, Row, this.mCN.TEAMNO, "TMP" + this.mCN.TEAMNO, TeamChkFLG);
                }

                if (JyuniChkFLG == true) { TB.Columns.Remove("TMP" + this.mCN.JYUNI); }
                if (KirokuChkFLG == true) { TB.Columns.Remove("TMP" + this.mCN.KIROKU); }
                if (TeamChkFLG == true) { TB.Columns.Remove("TMP" + this.mCN.TEAMNO); }

                DataView Wk_DataView = new DataView(TB);

                switch (ValueSortFlg)
                {
                    case 1:
                        // Flag 1 orders by team number; flag 2 by rank, then ascending record,
                        // then team. Other flags clear the sort.
                        Wk_DataView.Sort = this.mCN.TEAMNO;
                        break;
                    case 2:
                        Wk_DataView.Sort = string.Format("{0},{1},{2}",
                                   this.mCN.JYUNI, this.mCN.KIROKU, this.mCN.TEAMNO);
                        break;
                    default:
                        Wk_DataView.Sort = null;
                        break;
                }

                return Wk_DataView;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 既にデータがセットされたテーブルにカラムを追加する前に
        /// 追加するカラム名と同じカラム名が存在する場合にはカラム名を変更する
        /// </summary>
        /// <param name="TB">対象テーブル</param>
        /// <param name="BaseName">対象カラム名</param>
        /// <param name="TmpName">仮カラム名</param>
        /// <param name="DataType">データ型の名称</param>
        /// <returns>カラム追加したらTrue／追加しないならFalse</returns>
        private bool ColChkBefore(DataTable TB, string BaseName, string TmpName, string DataType)
        {
            try
            {
                // The column must exist: the collection's string indexer returns null for an
                // unknown name, and reading DataType then throws. A column that already has the
                // requested type is left alone.
                if (TB.Columns[BaseName].DataType != System.Type.GetType(DataType))
                {
                    // 仮名に変更させる
                    TB.Columns[BaseName].ColumnName = TmpName;

                    // 同名の新しいカラム名を作成する
                    TB.Columns.Add(BaseName, System.Type.GetType(DataType));

                    return true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // False means the column already had the requested type, so there is no temporary
            // column to remove.
            return false;
        }

        /// <summary>
        /// 行のデータを判定し、必要なら元のカラムにデータをセットする
        /// </summary>
        /// <param name="TB">対象テーブル</param>
        /// <param name="Row">対象行</param>
        private void ColChk(DataTable TB, DataRow Row, string BaseName, string TmpName, bool ColChkFLG)
        {
            try
            {
                // Does nothing unless ColChkBefore returned true for this column, so callers can
                // call it for every row regardless of the flag.
                if (ColChkFLG == true)
                {
                    // Only Int32 and Decimal target types are copied; a column created with any
                    // other type would stay DBNull in every row.
                    if (TB.Columns[BaseName].DataType == System.Type.GetType("System.Int32"))
                    {
                        int Wk_Int = this.MyParse.TO_Int(Row[TmpName]);

                        // If TO_Int gives 7, the cell becomes 7; if it gives int.MinValue, the
                        // value counts as unconvertible and the cell stays DBNull.
                        if (Wk_Int != int.MinValue)
                        {
                            Row[BaseName] = Wk_Int;
                        }
                    }
                    else if (TB.Columns[BaseName].DataType == System.Type.GetType("System.Decimal"))
                    {
                        decimal Wk_Decimal = this.MyParse.TO_Decimal(Row[TmpName]);

                        // Same rule for Decimal: decimal.MinValue leaves the cell as DBNull, and
                        // any other result is stored.
                        if (Wk_Decimal != decimal.MinValue)
                        {
                            Row[BaseName] = Wk_Decimal;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 記録が無効値かどうかを確認するフィールドを追加する
        /// </summary>
        /// <param name="TB">対象テーブル</param>
        private void SetKIROKULost(DataTable TB)
        {
            try
            {
                // Throws if a KIROKULOST column already exists, so it must run once per table and
                // before any ValueKIROKULost call.
                TB.Columns.Add(this.mCN.KIROKULOST, System.Type.GetType("System.Int32"));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 記録が無効値かどうかを確認する値をセットする
        /// </summary>
        /// <param name="Row">対象行</param>
        private void ValueKIROKULost(DataRow Row)
        {
            try
            {
                decimal WkKIROKU = this.MyParse.TO_Decimal(Row[this.mCN.KIROKU]);

                // A record of zero or decimal.MinValue gets 1 and any other value gets 0, so an
                // ascending KIROKULOST sort puts real records first; for example, 0 gives 1 and
                // 11.95 gives 0.
                if (WkKIROKU == 0 || WkKIROKU == decimal.MinValue)
                {
                    Row[this.mCN.KIROKULOST] = 1;
                }
                else
                {
                    Row[this.mCN.KIROKULOST] = 0;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 風力（文字）を数値変換したものを設定する処理
        /// </summary>
        /// <param name="Row">対象行</param>
        private void KazeToDecimalValue(DataRow Row)
        {
            try
            {
                if (Row[this.mCN.KAZE] == null)
                {
                    // ブランク
                    Row[this.mCN.DECIMALKAZE] = decimal.MinValue;
                }
                else if (Row[this.mCN.KAZE] == DBNull.Value)
                {
                    // nullチェック
                    Row[this.mCN.DECIMALKAZE] = decimal.MinValue;
                }
                else
                {
                    string WkKazeStr = this.MyParse.TO_Char(Row[this.mCN.KAZE]);

                    // A DBNull wind, handled above, becomes decimal.MinValue, below every real
                    // wind, while a wind whose text is empty becomes 0, so a missing wind and a
                    // blank wind sort differently.
                    if (WkKazeStr.Length <= 0)
                    {
                        // ブランク
                        Row[this.mCN.DECIMALKAZE] = 0;
                    }
                    else
                    {
                        // Non-empty text is converted by TO_Decimal and stored as it is; if that
                        // gives decimal.MinValue, the row sorts like a missing wind.
                        Row[this.mCN.DECIMALKAZE] = this.MyParse.TO_Decimal(Row[this.mCN.KAZE]);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
