/*
 * Holds one athlete's row for the event-detail grid, keyed by heat and lane, with name, bib,
 * affiliation, result, rank, score and status flags. Each property reads and writes its own
 * private field with no checks. The converting constructor copies a SQL_SEL0636Unit row, turning
 * int.MinValue and decimal.MinValue into 0 and parsing numeric text extension fields into ints. It
 * leaves the heat, the abbreviated comment, the heat status and the attempt list at their
 * defaults, so callers set KUMI, COMMENTRYAKU, PLUS and SIGILIST afterwards when they need them.
 */
using System;
using System.Collections.Generic;

namespace MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema
{
    /// <summary>
    /// 
    /// 競技細目にて使用されるデータテーブルのスキーマ
    /// 
    /// </summary>
    public class CM03000DataUnit
    {
        /// <summary>
        /// Not filled by the converting constructor; stays 0 until KUMI is assigned.
        /// </summary>
        private int mKumi;
        private int mLane;
        private int mKyogisyano;
        private string mKyogisyamei;
        private string mKyogisyakana;
        private string mKyogisyaryaku;
        /// <summary>
        /// Text bib number, copied as is from the source row and possibly null; the numeric bib is
        /// kept separately in mNumber2.
        /// </summary>
        private string mNumber1;
        private int mNumber2;
        private string mSeinen;
        private string mGakunen;
        private string mSyozokumei;
        private string mSyozokutimei;
        private string mKojinsyozokutimei;
        private int mJyuni;
        /// <summary>
        /// After conversion, 0 stands for both a recorded zero and a missing result, since
        /// decimal.MinValue from the source is mapped to 0.
        /// </summary>
        private decimal mKiroku;
        private int mTokuten;
        /// <summary>
        /// Holds whatever integer the source EXTEND4 text parses to, or 0 when that text is null or
        /// empty; no range is enforced.
        /// </summary>
        private int mIsManualInputTokuten;
        /// <summary>
        /// Filled from the source RCOMMENT field; the abbreviated form in mCommentryaku is not set
        /// by either constructor.
        /// </summary>
        private string mComment;
        private string mCommentryaku;
        private int mSyukketu;
        private int mOpenflg;
        private int mPlus;
        private int mExtend1;
        private string mExtend2;
        private int mExtend5;
        /// <summary>
        /// Neither constructor creates this list, so it is null until SIGILIST is assigned and
        /// callers must check before iterating.
        /// </summary>
        private List<CM03000DataUnitSub> mSigiList;

        /// <summary>
        /// 組
        /// </summary>
        public int KUMI
        {
            set { mKumi = value; }
            get { return mKumi; }
        }
        /// <summary>
        /// レーン
        /// </summary>
        public int LANE
        {
            set { mLane = value; }
            get { return mLane; }
        }
        /// <summary>
        /// 競技者番号
        /// </summary>
        public int KYOGISYANO
        {
            set { mKyogisyano = value; }
            get { return mKyogisyano; }
        }
        /// <summary>
        /// 競技者名
        /// </summary>
        public string KYOGISYAMEI
        {
            set { mKyogisyamei = value; }
            get { return mKyogisyamei; }
        }
        /// <summary>
        /// 競技者カナ
        /// </summary>
        public string KYOGISYAKANA
        {
            set { mKyogisyakana = value; }
            get { return mKyogisyakana; }
        }
        /// <summary>
        /// 競技者略名
        /// </summary>
        public string KYOGISYARYAKU
        {
            set { mKyogisyaryaku = value; }
            get { return mKyogisyaryaku; }
        }
        /// <summary>
        /// 背番号
        /// </summary>
        public string NUMBER1
        {
            set { mNumber1 = value; }
            get { return mNumber1; }
        }
        /// <summary>
        /// ゼッケン番号
        /// </summary>
        public int NUMBER2
        {
            set { mNumber2 = value; }
            get { return mNumber2; }
        }
        /// <summary>
        /// 学年
        /// </summary>
        public string GAKUNEN
        {
            set { mGakunen = value; }
            get { return mGakunen; }
        }
        /// <summary>
        /// 生年
        /// </summary>
        public string SEINEN
        {
            set { mSeinen = value; }
            get { return mSeinen; }
        }
        /// <summary>
        /// 所属地区
        /// </summary>
        public string SYOZOKUMEI
        {
            set { mSyozokumei = value; }
            get { return mSyozokumei; }
        }
        /// <summary>
        /// 所属団体名
        /// </summary>
        public string SYOZOKUTIMEI
        {
            set { mSyozokutimei = value; }
            get { return mSyozokutimei; }
        }
        /// <summary>
        /// 個人所属団体名
        /// </summary>
        public string KOJINSYOZOKUTIMEI
        {
            set { mKojinsyozokutimei = value; }
            get { return mKojinsyozokutimei; }
        }
        /// <summary>
        /// 記録
        /// </summary>
        public decimal KIROKU
        {
            set { mKiroku = value; }
            get { return mKiroku; }
        }
        /// <summary>
        /// 得点
        /// </summary>
        public int TOKUTEN
        {
            set { mTokuten = value; }
            get { return mTokuten; }
        }
        /// <summary>
        /// 手動入力得点フラグ
        /// </summary>
        public int IsManualInputTOKUTEN
        {
            set { mIsManualInputTokuten = value; }
            get { return mIsManualInputTokuten; }
        }
        /// <summary>
        /// 順位
        /// </summary>
        public int JYUNI
        {
            set { mJyuni = value; }
            get { return mJyuni; }
        }
        /// <summary>
        /// 順位コメント
        /// </summary>
        public string COMMENT
        {
            set { mComment = value; }
            get { return mComment; }
        }
        /// <summary>
        /// 順位コメント略称
        /// </summary>
        public string COMMENTRYAKU
        {
            set { mCommentryaku = value; }
            get { return mCommentryaku; }
        }
        /// <summary>
        /// オープンフラグ
        /// </summary>
        public int OPENFLG
        {
            set { mOpenflg = value; }
            get { return mOpenflg; }
        }
        /// <summary>
        /// 欠場
        /// </summary>
        public int SYUKKETU
        {
            set { mSyukketu = value; }
            get { return mSyukketu; }
        }
        /// <summary>
        /// 組状況
        /// </summary>
        public int PLUS
        {
            set { mPlus = value; }
            get { return mPlus; }
        }
        /// <summary>
        /// 試技情報
        /// </summary>
        public List<CM03000DataUnitSub> SIGILIST
        {
            set { mSigiList = value; }
            get { return mSigiList; }
        }


        /// <summary>
        /// 種目号数情報(出場表彰設定用)
        /// </summary>
        public int EXTEND1
        {
            // Filled from the source EXTEND1 text parsed as an int, or 0 when that text is null or
            // empty.
            set
            {
                mExtend1 = value;
            }
            get
            {
                return mExtend1;
            }
        }
        /// <summary>
        /// 出場種目情報(出場表彰設定用)
        /// </summary>
        public string EXTEND2
        {
            set
            {
                mExtend2 = value;
            }
            get
            {
                return mExtend2;
            }
        }
        /// <summary>
        /// 着外理由
        /// </summary>
        public int EXTEND5
        {
            // Parsed from the source EXTEND5 text in the same way as EXTEND1; 0 when the text is
            // null or empty.
            set
            {
                mExtend5 = value;
            }
            get
            {
                return mExtend5;
            }
        }


        /// <summary>
        /// Leaves every int at 0 and every string and the list at null; used when a row is built
        /// field by field through the properties.
        /// </summary>
        public CM03000DataUnit()
        {

        }


        /// <summary>
        /// 共通SQLユニット＞グリッド用ユニットへの値のセット
        /// </summary>
        /// <param name="unit">共通SQLユニットの値</param>
        public CM03000DataUnit(MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators.SQL_SEL0636Unit unit)
        {
            this.mLane = unit.LANE;
            this.mKyogisyano = unit.KYOGISYANO;
            this.mNumber1 = unit.NUMBER1;
            this.mNumber2 = unit.NUMBER2;
            this.mSeinen = unit.SEINEN;
            this.mGakunen = unit.GAKUNEN;
            this.mKyogisyamei = unit.KYOGISYAMEI;
            this.mKyogisyakana = unit.KYOGISYAKANA;
            this.mKyogisyaryaku = unit.KYOGISYARYAKU;
            this.mSyozokumei = unit.SYOZOKUMEI;
            this.mKojinsyozokutimei = unit.KOJINSYOZOKUTIMEI;
            this.mSyozokutimei = unit.SYOZOKUTIMEI;
            // The source marks missing values with MinValue; mapping it to 0 keeps that sentinel
            // out of display and arithmetic, e.g. decimal.MinValue becomes 0 while 12.34 passes
            // through unchanged.
            this.mKiroku = unit.KIROKU == decimal.MinValue ? 0 : unit.KIROKU;
            // Same sentinel mapping for rank: int.MinValue becomes 0, so an unranked athlete reads
            // as rank 0.
            this.mJyuni = (unit.JYUNI == int.MinValue) ? 0 : unit.JYUNI;
            // Score arrives as text: "15" gives 15, null or "" gives 0, and non-numeric text such
            // as "abc" makes Convert.ToInt32 throw FormatException, so construction fails. EXTEND1
            // and EXTEND5 below follow the same rule through String.IsNullOrEmpty, while EXTEND2
            // stays text with null turned into "".
            this.mTokuten = (unit.EXTEND3 != null && !unit.EXTEND3.Equals("")) ? Convert.ToInt32(unit.EXTEND3) : 0;
            this.mIsManualInputTokuten = (unit.EXTEND4 != null && !unit.EXTEND4.Equals("")) ? Convert.ToInt32(unit.EXTEND4) : 0;
            this.mComment = unit.RCOMMENT;
            // Copied without the MinValue mapping that OPENFLG gets on the next line, so whatever
            // value the source holds reaches SYUKKETU unchanged.
            this.mSyukketu = unit.SYUKKETU;
            this.mOpenflg = unit.OPENFLG == int.MinValue ? 0 : unit.OPENFLG;
            //種目号数情報
            this.mExtend1 = String.IsNullOrEmpty(unit.EXTEND1) ? 0 : Convert.ToInt32(unit.EXTEND1);
            //出場種目情報
            this.mExtend2 = String.IsNullOrEmpty(unit.EXTEND2) ? "" : unit.EXTEND2;
            //着外理由
            this.mExtend5 = String.IsNullOrEmpty(unit.EXTEND5) ? 0 : Convert.ToInt32(unit.EXTEND5);
        }



    }
}
