/*
 * Holds plain data objects that take values from query-result rows and keep them for later use.
 * ScoreStatus looks up three codes by key in the GenericCodeMap group TokutenFLG once, before the
 * class is first used. Because these are static readonly fields rather than const, they can't be
 * used as switch case labels or attribute arguments. ItemsDataUnit, MixedDataUnit,
 * MixedItemDataUnit and MixedRekidaiKirokuDataUnit each copy one row type (SQL_SEL1202Unit,
 * SQL_SEL1205Unit or SQL_SEL120cUnit, SQL_SEL1212Unit, SQL_SEL0607Unit) in their constructors.
 * Each MixedDataUnit owns its own list of MixedItemDataUnit entries, and its constructors leave
 * that list empty. Where a score or item number is absent, the code stores int.MinValue rather
 * than 0.
 */
using System; 
using System.Collections.Generic;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using System.Data;

namespace MiteVio.DRADEBEX.UtilityEfml
{
    /// <summary>
    /// 成績の出力状態クラス
    /// </summary>
    public class ScoreStatus
    {
        /// <summary>
        /// 通常
        /// </summary>
        public static readonly int Normal = GenericCodeMap.GroupOf("TokutenFLG").GetValue("SyukeiNormal").Code;

        /// <summary>
        /// 編集版
        /// </summary>
        public static readonly int Edit = GenericCodeMap.GroupOf("TokutenFLG").GetValue("SyukeiEdit").Code;

        /// <summary>
        /// 記入用
        /// </summary>
        public static readonly int Brank = GenericCodeMap.GroupOf("TokutenFLG").GetValue("BrankEdit").Code;


    }

    //--------------------MixedEventDataUnit -----------------------

    #region MixedEventDataUnitクラス


    /// <summary>
    /// イベント情報クラス
    /// </summary>
    public class MixedEventDataUnit
    {
        #region フィールドの宣言

        /// <summary>
        /// 競技名
        /// </summary>
        private string kyogimei;

        /// <summary>
        /// 競技番号
        /// </summary>
        private int kyogino;

        #endregion


        #region プロパティの実装

        /// <summary>
        /// 競技名
        /// </summary>
        public string KYOGIMEI
        {
            // Both properties only pass values through and check nothing. A new instance has
            // KYOGIMEI null and KYOGINO 0 until a caller sets them.
            get { return this.kyogimei; }
            set { this.kyogimei = value; }
        }

        /// <summary>
        /// 競技番号
        /// </summary>
        public int KYOGINO
        {
            get { return this.kyogino; }
            set { this.kyogino = value; }
        }

        #endregion

    }
    #endregion

    //--------------------ItemsDataUnit -----------------------

    #region ItemsDataUnitクラス

    /// <summary>
    /// アイテム情報クラス
    /// </summary>
    public class ItemsDataUnit
    {

        #region フィールドの宣言

        /// <summary>
        /// 種目番号
        /// </summary>
        private int syumokuno;

        /// <summary>
        /// 種目名
        /// </summary>
        private string syumokumei;

        /// <summary>
        /// 競技フラグ
        /// </summary>
        private int kyogiflg;

        /// <summary>
        /// 種目区分
        /// </summary>
        private int syumokukubun;

        /// <summary>
        /// 記録区分
        /// </summary>
        private int kirokukubun;

        #endregion

        #region コンストラクタの実装

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="unit">SQL_SEL1202Unit</param>
        public ItemsDataUnit(SQL_SEL1202Unit unit)
        {
            // Copies the row's five values through the property setters with no check or default,
            // so the instance holds exactly what the row held. The order of the assignments
            // doesn't matter because no setter depends on another.
            this.SYUMOKUNO = unit.SYUMOKUNO;
            this.SYUMOKUMEI = unit.SYUMOKUMEI;
            this.SYUMOKUKUBUN = unit.SYUMOKUKUBUN;
            this.KIROKUKUBUN = unit.KIROKUKUBUN;
            this.KYOGIFLG = unit.KYOGIFLG;
            
        }

        #endregion

        #region プロパティの実装

        /// <summary>
        /// 種目番号
        /// </summary>
        public int SYUMOKUNO
        {
            // All five properties here only pass values through. After construction a caller can
            // overwrite any of them without affecting the row it came from.
            get { return this.syumokuno; }
            set { this.syumokuno = value; }
        }

        /// <summary>
        /// 種目名
        /// </summary>
        public string SYUMOKUMEI
        {
            get { return this.syumokumei; }
            set { this.syumokumei = value; }
        }
        /// <summary>
        /// 競技フラグ
        /// </summary>
        public int KYOGIFLG
        {
            get { return this.kyogiflg; }
            set { this.kyogiflg = value; }
        }

        /// <summary>
        /// 種目区分
        /// </summary>
        public int SYUMOKUKUBUN
        {
            get { return this.syumokukubun; }
            set { this.syumokukubun = value; }
        }


        /// <summary>
        /// 記録区分
        /// </summary>
        public int KIROKUKUBUN
        {
            get { return this.kirokukubun; }
            set { this.kirokukubun = value; }
        }
        #endregion

    }

    #endregion

    //--------------------MixedDataUnit -----------------------

    #region MixedDataUnitクラス

    /// <summary>
    /// 複合データクラス
    /// </summary>
    public class MixedDataUnit
    {
        #region フィールドの宣言

        /// <summary>
        /// 競技者番号
        /// </summary>
        private int kyogisyaNo;

        /// <summary>
        /// 順位
        /// </summary>
        private int jyuni;

        /// <summary>
        /// 得点・編集用得点
        /// </summary>
        private int tokuten;

        /// <summary>
        /// 選手コメント
        /// </summary>
        private string rcomment;

        /// <summary>
        /// 選手コメント（略）
        /// </summary>
        private string commentryaku;

        /// <summary>
        /// 競技者名
        /// </summary>
        private string kyogisyamei;

        /// <summary>
        /// 競技者名カナ
        /// </summary>
        private string kyogisyakana;

        /// <summary>
        /// 背番号１
        /// </summary>
		private string number1;

        /// <summary>
        /// 背番号２
        /// </summary>
        private int number2;

        /// <summary>
        /// 所属名
        /// </summary>
        private string syozokumei;

        /// <summary>
        /// 住所
        /// </summary>
        private string kojinsyozokutimei;

        /// <summary>
        /// 学年
        /// </summary>
        private string gakunen;

        /// <summary>
        /// 性・年齢
        /// </summary>
        private string seinen;

        /// <summary>
        /// 出欠（すべて出場のため０固定）
        /// </summary>
        private int syukketu;

        /// <summary>
        /// 公開フラグ
        /// </summary>
        private int openflg;

        /// <summary>
        /// 得点フラグ
        /// </summary>
        private int tokutenflg;

        /// <summary>
        /// 資格記録
        /// </summary>
        private int shikakukiroku;

        /// <summary>
        /// スポーツ紙提出用のために氏名を隠す必要があるか？
        /// </summary>
        private bool hiddenDns;

        /// <summary>
        /// スポーツ紙提出用のために得点を隠す必要があるか？
        /// </summary>
        private bool hiddenScore;


        #endregion

        #region コンストラクタの実装

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="unit">SQL_SEL1205Unit</param>
        public MixedDataUnit(SQL_SEL1205Unit unit)
        {

            // This constructor sets every field except COMMENTRYAKU, HiddenDns and HiddenScore.
            // Those keep their defaults (null, false, false) until a caller assigns them. Items is
            // already an empty list from its field initializer.
            this.KYOGISYANO = unit.KYOGISYANO;
            this.JYUNI = unit.JYUNI;
            this.NUMBER1 = unit.NUMBER1;
            this.NUMBER2 = unit.NUMBER2;
            this.KYOGISYAKANA = unit.KYOGISYAKANA;
            this.KYOGISYAMEI = unit.KYOGISYAMEI;
            this.SYOZOKUMEI = unit.SYOZOKUMEI;
            this.KOJINSYOZOKUTIMEI = unit.KOJINSYOZOKUTIMEI;
            this.TOKUTEN = unit.TOKUTEN;
            this.RCOMMENT = unit.RCOMMENT;
            this.GAKUNEN = unit.GAKUNEN;
            this.SEINEN = unit.SEINEN;
            // SYUKKETU doesn't come from the row. Per-item SYUKKETU values are kept separately in
            // the Items entries.
            this.SYUKKETU = 0;
            this.OPENFLG = unit.OPENFLG;
            this.TOKUTENFLG = unit.TOKUTENFLG;
            // SHIKAKU_KIROKU starts at 0 and is replaced only for a positive KIROKU. For example,
            // KIROKU 0 or any negative value leaves 0, so 0 stands for both cases. A value above
            // the int range makes Convert.ToInt32 throw OverflowException.
            this.SHIKAKU_KIROKU = 0;

            if (0 < unit.KIROKU)
            {
                this.SHIKAKU_KIROKU = Convert.ToInt32(unit.KIROKU);
            }

        }



        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="unit">SQL_SEL120cUnit</param>
        public MixedDataUnit(SQL_SEL120cUnit unit)
        {

            // Unlike the SQL_SEL1205Unit constructor, this one reads no rank, score, score flag or
            // comment from the row. It fixes them to 0, an empty string and int.MinValue. Both
            // constructors copy the name, numbers, affiliation, grade and flag fields the same
            // way.
            this.KYOGISYANO = unit.KYOGISYANO;
            this.JYUNI = 0; // 該当がないので常編成名簿順にする
            this.NUMBER1 = unit.NUMBER1;
            this.NUMBER2 = unit.NUMBER2;
            this.KYOGISYAKANA = unit.KYOGISYAKANA;
            this.KYOGISYAMEI = unit.KYOGISYAMEI;
            this.SYOZOKUMEI = unit.SYOZOKUMEI;
            this.KOJINSYOZOKUTIMEI = unit.KOJINSYOZOKUTIMEI;
            this.RCOMMENT = string.Empty; 
            this.GAKUNEN = unit.GAKUNEN;
            this.SEINEN = unit.SEINEN;
            this.SYUKKETU = 0;
            this.OPENFLG = unit.OPENFLG;
            // TOKUTEN and TOKUTENFLG get int.MinValue, the same value MixedItemDataUnit uses for a
            // missing score. This keeps them distinct from a stored 0.
            this.TOKUTEN = int.MinValue;
            this.TOKUTENFLG = int.MinValue;
            this.SHIKAKU_KIROKU = 0;

            // This is the same rule as in the other constructor: a positive KIROKU is converted to
            // int, and 0 or below keeps SHIKAKU_KIROKU at 0.
            if (0 < unit.KIROKU)
            {
                this.SHIKAKU_KIROKU = Convert.ToInt32(unit.KIROKU);
            }

        }
        #endregion

        #region プロパティの実装


        /// <summary>
        /// 競技者番号
        /// </summary>
        public int KYOGISYANO
        {
            get { return this.kyogisyaNo; }
            set { this.kyogisyaNo = value; }
        }


        /// <summary>
        /// 順位
        /// </summary>
        public int JYUNI
        {
            get { return this.jyuni; }
            set { this.jyuni = value; }
        }


        /// <summary>
        /// 得点・編集用得点
        /// </summary>
        public int TOKUTEN
        {
            get { return this.tokuten; }
            set { this.tokuten = value; }
        }


        /// <summary>
        /// 選手コメント
        /// </summary>
        public string RCOMMENT
        {
            get { return this.rcomment; }
            set { this.rcomment = value; }
        }


        /// <summary>
        /// 選手コメント（略）
        /// </summary>
        public string COMMENTRYAKU
        {
            get { return this.commentryaku; }
            set { this.commentryaku = value; }
        }


        /// <summary>
        /// 競技者名
        /// </summary>
        public string KYOGISYAMEI
        {
            get { return this.kyogisyamei; }
            set { this.kyogisyamei = value; }
        }


        /// <summary>
        /// 競技者名カナ
        /// </summary>
        public string KYOGISYAKANA
        {
            get { return this.kyogisyakana; }
            set { this.kyogisyakana = value; }
        }


        /// <summary>
        /// 背番号１
        /// </summary>
        public string NUMBER1
        {
            get { return this.number1; }
            set { this.number1 = value; }
        }


        /// <summary>
        /// 背番号２
        /// </summary>
        public int NUMBER2
        {
            get { return this.number2; }
            set { this.number2 = value; }
        }


        /// <summary>
        /// 所属名
        /// </summary>
        public string SYOZOKUMEI
        {
            get { return this.syozokumei; }
            set { this.syozokumei = value; }
        }


        /// <summary>
        /// 住所
        /// </summary>
        public string KOJINSYOZOKUTIMEI
        {
            get { return this.kojinsyozokutimei; }
            set { this.kojinsyozokutimei = value; }
        }


        /// <summary>
        /// 学年
        /// </summary>
        public string GAKUNEN
        {
            get { return this.gakunen; }
            set { this.gakunen = value; }
        }


        /// <summary>
        /// 性・年齢
        /// </summary>
        public string SEINEN
        {
            get { return this.seinen; }
            set { this.seinen = value; }
        }


        /// <summary>
        /// 出欠（すべて出場のため０固定）
        /// </summary>
        public int SYUKKETU
        {
            get { return this.syukketu; }
            set { this.syukketu = value; }
        }


        /// <summary>
        /// 公開フラグ
        /// </summary>
        public int OPENFLG
        {
            get { return this.openflg; }
            set { this.openflg = value; }
        }


        /// <summary>
        /// 得点フラグ
        /// </summary>
        public int TOKUTENFLG
        {
            get { return this.tokutenflg; }
            set { this.tokutenflg = value; }
        }


        /// <summary>
        /// 記録保持リスト（縦項目ItemsDataUnit x 横項目MixedItemDataUnit）
        /// </summary>
        private List<MixedItemDataUnit> items = new List<MixedItemDataUnit>();
        /// <summary>
        /// 記録保持リスト（縦項目ItemsDataUnit x 横項目MixedItemDataUnit）
        /// </summary>
        public List<MixedItemDataUnit> Items
        {
            // The field initializer runs before either constructor body, so each instance starts
            // with its own empty list, and neither constructor adds to it. The setter replaces the
            // whole list and accepts null, which later reads would then return.
            get { return this.items; }
            set { this.items = value; }
        }

        /// <summary>
        /// 資格記録
        /// </summary>
        public int SHIKAKU_KIROKU
        {
            get { return this.shikakukiroku; }
            set { this.shikakukiroku = value; }
        }

        /// <summary>
        /// スポーツ紙提出用のために氏名を隠す必要があるか？
        /// </summary>
        public bool HiddenDns
        {
            // Neither constructor sets HiddenDns or HiddenScore, so both stay false until
            // assigned. These properties only store the flags and don't change any other value on
            // the object.
            get { return this.hiddenDns; }
            set { this.hiddenDns = value; }
        }

        /// <summary>
        /// スポーツ紙提出用のために得点を隠す必要があるか？
        /// </summary>
        public bool HiddenScore
        {
            get { return this.hiddenScore; }
            set { this.hiddenScore = value; }
        }

        #endregion

    }

    #endregion

    //--------------------MixedItemDataUnit -----------------------

    #region MixedItemDataUnitクラス

    /// <summary>
    /// 複合データクラス
    /// </summary>
    public class MixedItemDataUnit
    {
        #region フィールドの宣言

        /// <summary>
        /// 種目番号
        /// </summary>
        private int syumokuno;

        /// <summary>
        /// 出欠
        /// </summary>
        private int syukketu;

        /// <summary>
        /// 風速
        /// </summary>
        private string kaze;

        /// <summary>
        /// 記録
        /// </summary>
        private decimal kiroku;

        /// <summary>
        /// 記録フラグ
        /// </summary>
        private string kirokuflg;

        /// <summary>
        /// 得点
        /// </summary>
        private int tokuten;

        /// <summary>
        /// 得点フラグ
        /// </summary>
        private int tokutenflg;

        /// <summary>
        /// 選手コメント
        /// </summary>
        private string rcomment;

        /// <summary>
        /// 選手コメント（略）
        /// </summary>
        private string commentryaku;

        #endregion

        #region コンストラクタの実装

        /// <summary>
        /// コンストラクタ（1記録なし）
        /// </summary>
        public MixedItemDataUnit()
        {
            // Writes the backing fields directly. SYUMOKUNO, TOKUTEN and TOKUTENFLG get
            // int.MinValue, and KIROKU gets -0.0001m, so none of them equals 0. This lets an entry
            // built here be told apart from one loaded with zero values. All strings start empty
            // rather than null.
            this.syumokuno = int.MinValue;
            this.syukketu = 0;
            this.kaze = string.Empty;
            // -0.0001m is below zero, so a test such as 0 < KIROKU is false for an entry made by
            // this constructor.
            this.kiroku = -0.0001m;
            this.kirokuflg = string.Empty;
            this.tokuten = int.MinValue;
            this.tokutenflg = int.MinValue;
            this.rcomment = string.Empty;
            this.commentryaku = string.Empty;
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="unit">SQL_SEL1212Unit</param>
        public MixedItemDataUnit(int itemNo, SQL_SEL1212Unit unit)
        {
            // SYUMOKUNO comes from itemNo, not from the row, so the caller decides which item this
            // entry is for. COMMENTRYAKU is never set here and stays null, unlike the empty string
            // the parameterless constructor gives.
            this.SYUMOKUNO = itemNo;
            this.KAZE = unit.KAZE;
            this.KIROKUFLG = unit.KIROKUFLG;
            this.KIROKU = unit.KIROKU;
            this.SYUKKETU = unit.SYUKKETU;

            // TOKUTEN arrives as a string. Null or empty becomes int.MinValue, matching the
            // parameterless constructor. Otherwise Convert.ToInt32 parses it: "15" gives 15, " 15
            // " also gives 15, and "abc" or a whitespace-only value throws FormatException. A
            // number outside the int range throws OverflowException.
            if (string.IsNullOrEmpty(unit.TOKUTEN))
            {
                this.TOKUTEN = int.MinValue;
            }
            else
            {
                this.TOKUTEN = Convert.ToInt32(unit.TOKUTEN);
            }


            // TOKUTENFLG and RCOMMENT are copied as they are. Nothing here compares TOKUTENFLG
            // with the ScoreStatus codes.
            this.TOKUTENFLG = unit.TOKUTENFLG;
            this.RCOMMENT = unit.RCOMMENT;
        }

        #endregion

        #region プロパティの実装

        /// <summary>
        /// 種目番号
        /// </summary>
        public int SYUMOKUNO
        {
            // All properties of this class only pass values through. A caller can overwrite the
            // markers set by the parameterless constructor one at a time.
            get { return this.syumokuno; }
            set { this.syumokuno = value; }
        }

        /// <summary>
        /// 出欠
        /// </summary>
        public int SYUKKETU
        {
            get { return this.syukketu; }
            set { this.syukketu = value; }
        }

        /// <summary>
        /// 風速
        /// </summary>
        public string KAZE
        {
            get { return this.kaze; }
            set { this.kaze = value; }
        }

        /// <summary>
        /// 記録
        /// </summary>
        public decimal KIROKU
        {
            get { return this.kiroku; }
            set { this.kiroku = value; }
        }

        /// <summary>
        /// 記録フラグ
        /// </summary>
        public string KIROKUFLG
        {
            get { return this.kirokuflg; }
            set { this.kirokuflg = value; }
        }

        /// <summary>
        /// 得点
        /// </summary>
        public int TOKUTEN
        {
            get { return this.tokuten; }
            set { this.tokuten = value; }
        }

        /// <summary>	
        /// 得点フラグ
        /// </summary>
        public int TOKUTENFLG
        {
            get { return this.tokutenflg; }
            set { this.tokutenflg = value; }
        }

        /// <summary>
        /// 選手コメント
        /// </summary>
        public string RCOMMENT
        {
            get { return this.rcomment; }
            set { this.rcomment = value; }
        }


        /// <summary>
        /// 選手コメント（略）
        /// </summary>
        public string COMMENTRYAKU
        {
            get { return this.commentryaku; }
            set { this.commentryaku = value; }
        }

        #endregion
    }

    #endregion

    //--------------------MixedRekidaiKirokuDataUnit -----------------------

    #region MixedRekidaiKirokuDataUnitクラス

    /// <summary>
    /// 記録クラス
    /// </summary>
    public class MixedRekidaiKirokuDataUnit
    {
        #region プロパティの実装

        /// <summary>
        /// 歴代記録No
        /// </summary>
        private int mRekidaino;
        /// <summary>
        /// Each property here wraps the m-prefixed field declared just above it, with no check in
        /// the getter or setter.
        /// </summary>
        public int REKIDAINO
        {
            get { return this.mRekidaino; }
            set { this.mRekidaino = value; }
        }

        /// <summary>
        /// コメントNo
        /// </summary>
        private int mCommentno;
        public int COMMENTNO
        {
            get { return this.mCommentno; }
            set { this.mCommentno = value; }
        }

        /// <summary>
        /// コメント略称
        /// </summary>
        private string mCommentryaku;
        public string COMMENTRYAKU
        {
            get { return this.mCommentryaku; }
            set { this.mCommentryaku = value; }
        }

        /// <summary>
        /// 競技者名
        /// </summary>
        private string mKyogisyamei;
        public string KYOGISYAMEI
        {
            get { return this.mKyogisyamei; }
            set { this.mKyogisyamei = value; }
        }

        /// <summary>
        /// 歴代記録
        /// </summary>
        private decimal mRekidaikiroku;
        public decimal REKIDAIKIROKU
        {
            get { return this.mRekidaikiroku; }
            set { this.mRekidaikiroku = value; }
        }

        /// <summary>
        /// 日付
        /// </summary>
        private string mDate;
        public string DATE
        {
            get { return this.mDate; }
            set { this.mDate = value; }
        }

        /// <summary>
        /// 測定
        /// </summary>
        private int mSokutei;
        public int SOKUTEI
        {
            get { return this.mSokutei; }
            set { this.mSokutei = value; }
        }

        /// <summary>
        /// 該当回数
        /// </summary>
        private int mPrintno;
        public int PRINTNO
        {
            get { return this.mPrintno; }
            set { this.mPrintno = value; }
        }
        /// <summary>
        /// コメント名
        /// </summary>
        private string mCommentmei;
        public string COMMENTMEI
        {
            get { return this.mCommentmei; }
            set { this.mCommentmei = value; }
        }
        #endregion
        /// <summary>
        /// Leaves every field at its default: 0 for the int and decimal values and null for the
        /// strings. Callers must set through the properties whatever they need.
        /// </summary>
        public MixedRekidaiKirokuDataUnit()
        {
        }
        public MixedRekidaiKirokuDataUnit(SQL_SEL0607Unit unit)
        {
            // Copies the row straight into the backing fields, bypassing the setters. The row's
            // SENSYUMEI fills KYOGISYAMEI, KIROKU fills REKIDAIKIROKU and HIDUKE fills DATE. The
            // other six keep the same name.
            this.mRekidaino = unit.REKIDAINO;
            this.mCommentno = unit.COMMENTNO;
            this.mCommentryaku = unit.COMMENTRYAKU;
            this.mKyogisyamei = unit.SENSYUMEI;
            this.mRekidaikiroku = unit.KIROKU;
            this.mDate = unit. HIDUKE;
            this.mSokutei = unit.SOKUTEI;
            this.mPrintno = unit.PRINTNO;
            this.mCommentmei = unit.COMMENTMEI;
        }
    }

    #endregion
}
