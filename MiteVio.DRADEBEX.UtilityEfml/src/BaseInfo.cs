/*
 * Holds the settings of one report output run (competition, event, sub, round and heat numbers,
 * output mode, reprint flags, sort options, save paths) in protected fields that derived classes
 * can read, plus the text helpers that work on them. ParamSet copies most of those fields from
 * another instance, and WriteLog turns the current values into one trace message whose sections
 * depend on ValueKinoID. The RoundTitle overloads build heat and qualification titles in Japanese,
 * then pass them through the ToEnglish helpers, which rewrite them only when ValuePrintType equals
 * CS_PRINT_TYPE_RESULT_ENG. A start-judge name is carried inside a detail string between two
 * copies of START_SHINPAN, written by AddStartShinpanMei and split apart by GetOriginalSyousai and
 * GetStartShinpanMei.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using MiteVio.DRADEBEX.ClientUtilities;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Utility;

namespace MiteVio.DRADEBEX.UtilityEfml
{
    /// <summary>
    /// 帳表設定のインターフェイスを定義する基礎情報クラス
    /// </summary>
    public class BaseInfo
    {
        /// <summary>全プログラム・リザルトリストのシートの総数</summary>
        public const int mAllResultListSeetCount = 35;

        /// <summary>試技順</summary>
        public const int SortSigi = 1;
        /// <summary>順位順</summary>
        public const int SortJyuni = 2;

        /// <summary>スタート審判名の区切り文字</summary>
        private const string START_SHINPAN = "@S@T@A@R@T@";

        /// <summary>英文記録証の帳票種別</summary>
        internal const int CS_PRINT_TYPE_RESULT_ENG = 7;

        /// <summary>Excel のセル・図形の中の改行</summary>
        internal const string NewLine = "\n";
        /// <summary>画面 (テキストボックス) から来る文字列の改行</summary>
        internal const string NewLine2 = "\r\n";

        /// <summary>
        /// Used only by ToEnglishString, as the fallback English header when the lookup table maps
        /// the "3回\r\nﾍﾞｽﾄ" header to an empty string.
        /// </summary>
        private const string CS_HEADER_COL_NAME_ENG_AFTER3 = "After3";
        /// <summary>
        /// Same fallback rule as After3, for the "5回\r\nﾍﾞｽﾄ" header.
        /// </summary>
        private const string CS_HEADER_COL_NAME_ENG_AFTER5 = "After5";

        /// <summary>
        /// Each legend text begins with the bracketed display form defined next, and each display
        /// form is the bare code below wrapped in parentheses, so the three strings of a group must
        /// change together.
        /// </summary>
        internal const string CS_LANE_SHINGAI_HANREI = "(L)：以前のラウンドでレーン侵害1回目";
        internal const string CS_LANE_SHINGGAI_COMMENT_DISP = "(L)";
        internal const string CS_LANE_SHINGGAI_COMMENT = "L";
        /// <summary>
        /// Same three-string pattern as the lane group: the legend, the bracketed display form,
        /// then the bare code.
        /// </summary>
        internal const string CS_YELLOW_CARD_HANREI = "(YC)：警告累積1回";
        internal const string CS_YELLOW_CARD_COMMENT_DISP = "(YC)";
        internal const string CS_YELLOW_CARD_COMMENT = "YC";

        #region 列挙体定義

        /// <summary>
        /// 印刷元の画面
        /// </summary>
        public enum PrintingForm
        {
            /// <summary>カレンダー別一覧</summary>
            Calendar = 0,
            /// <summary>競技別一覧</summary>
            Competition = 1,
            /// <summary>全プログラムＥＦＭＬラス印刷用テンプレートが使用されるモード</summary>
            AllProgramResultTemplate = 2,
            /// <summary>全リザルトリスト</summary>
            AllProgramResult = 3,
            /// <summary>全プログラムＥＦＭＬラス印刷用テンプレートが使用されるモード</summary>
            AllProgramOrganizationTemplate = 4,
            /// <summary>全プログラム</summary>
            AllProgramOrganization = 5,
        }

        /// <summary>
        /// ソートItem
        /// </summary>
        protected internal enum SortID
        {
            /// <summary>
            /// The constructor starts every instance at Normal. ParamSet does not copy this field,
            /// so a copied instance keeps its own sort item.
            /// </summary>
            Normal = 0,
            /// <summary>進出者リスト</summary>
            C060702,
            /// <summary>標準記録</summary>
            C061503,
            /// <summary>参加標準記録</summary>
            C061603,
            /// <summary>参参加標準記録</summary>
            C061604,
            /// <summary>都道府県、所属コード</summary>
            C090601,
            /// <summary>都道府県、NAの協会コード、団体コード</summary>
            C090602,
            /// <summary>競技NO</summary>
            C090701,
            /// <summary>度数</summary>
            C090702,
            /// <summary>順位</summary>
            C090703,
        }

        /// <summary>
        /// TOP8記入に関する列挙体
        /// </summary>
        public enum Ini_Top8
        {
            /// <summary>TOP8選出なし</summary>
            Nashi = 0,
            /// <summary>3回目にTOP8選出あり</summary>
            Best3Kaime,
            /// <summary>5回目にTOP8選出あり</summary>
            Best5Kaime,
            /// <summary>ﾄｯﾌﾟ選出あり</summary>
            TopSensyutu,
        }

        /// <summary>
        /// 帳票管理マスタに対応した帳票コードを持つ列挙体（整数を列挙名に置換）
        /// </summary>
        protected internal enum Cyohyo
        {
            /// <summary>
            /// Only this first member has an explicit value; every later member takes the previous
            /// value plus one, so C020102 is 1 and C020104 is 3. Inserting or removing a member
            /// shifts the integer of every member after it.
            /// </summary>
            C020101 = 0,		// 競技規定
            C020102,			// 制限記録（風・落下判定装置の設置）
            C020103,			// 部別ｺｰﾄﾞ表（競技規定等に記載）
            C020104,			// 途中出場選手報告
            C020201,			// 競技規定
            C020301,			// 競技規定
            C020401,			// 競技規定
            C020501,			// 競技規定
            C020601,			// 競技規定
            C020701,			// 大会運営上ﾈのあるもの
            C040101,			// 日程状況表
            C040201,			// 日程状況表
            C040202,			// 日程状況表　
            C040301,			// 行事予定表
            C040401,			// 全競技日程
            C040402,			// 全競技日程（予選のみ）
            C040403,			// 全競技日程
            C040501,			// 部門別競技日程表
            C040502,			// 部門別競技日程表（第２室）
            C040503,			// 部門別競技日程表
            C040601,			// 日程編成表
            C040602,			// 日程編成表
            C040901,			// 本部・貴賓・協力関係者招待席ﾊﾞｯｼﾞ関係
            C050101,			// 風向風速記録用紙
            C050201,			// 出場選手一覧表
            C050202,			// 出場選手一覧表
            C050301,			// 個人競技　出発点集合報告
            C050303,			// 個人競技　出発点集合報告（高校大会用）   
            C050401,			// 個人競技　招集所集合報告
            C050402,			// リレー競技　招集所集合報告
            C050501,			// 個人競技　招集所集合報告
            C050503,			// リレー競技　招集所集合報告
            C050601,			// 個人競技　決勝一覧表
            C050701,			// リレー競技　決勝一覧表
            C062401,			// 総記録集計表
            C062402,			// 総記録集計表
            C062501,			// 大会で設定した標準記録
            C062502,			// 大会で設定した標準記録
            C062503,			// 標準記録
            C080101,			// 指導者公認章兼出場関係シール
            C080102,			// ベンチシール
            C080103,			// マーキング用シール
            C090101,			// ｲﾝﾀｳｪｲ・リレー競技　通過記録用紙
            C090102,			// リレー競技 通過記録用紙
            C090111,			// 記録用紙（参考用　ﾃﾝｷｰﾎﾞﾀﾝ・ｶﾞｯﾂﾎﾟｰｽﾞ付き）
            C090112,			// 記録用紙（参考用）
            C090201,			// 全競技　プログラムリスト
            C090202,			// 全競技　招集者・招集用紙リスト
            C090301,			// 全競技　リザルトリスト
            C090302,			// 全競技　リザルトリスト
            C090305,			// 全競技　リザルトリスト
            C090401,			// 個人競技　リザルトリスト（ラウンド単位）
            C090402,			// 個人競技　リザルトリスト（競技単位）
            C090403,			// 個人競技　リザルトリスト（ラウンド単位）
            C090404,			// 個人競技　リザルトリスト（競技単位）
            C090405,			// 競技１組単位リザルトリスト
            C090501,			// 個人競技　ランキングリスト（大会要項・プログラムで公表）
            C090502,			// 前回大会　入選ランキングリスト
            C090503,			// 個人競技　ランキングリスト
            C090504,			// 個人競技　ランキングリスト
            C090511,			// 記録一覧（個人競技のみの大会対象）
            C090601,			// リレー競技　申込書兼競技記録用紙(県内対応のもの)
            C090602,			// リレー競技　申込書兼競技記録用紙(中国地区共通)
            C090701,			// 招集者・招集用紙リスト（ラウンド単位）
            C090702,			// 招集者・招集用紙リスト（競技単位）
            C090703,			// 招集者・招集用紙リスト（組単位）
            /// <summary>
            /// The two non-numeric names sit inside the implicit sequence, so they still take
            /// consecutive integers between C090703 and C100101.
            /// </summary>
            C06Calendar,		// カレンダー別一覧
            C06Competition,		// 競技別一覧
            C100101,			// 記録の部別集計及び男女別集計
            C110101,			// 団体別得点集計
            C120101,			// プログラム・リザルトリスト用ｼｰﾄ(EXCEL97のみ対応)
            C130101,			// オフィシャルプログラム　部門別　目次
            C130102,			// オフィシャルプログラム　部門別　大会要項
            C130103,			// オフィシャルプログラム　部門別　競技者用プログラムリスト
            C130104,			// オフィシャルプログラム　部門別　タイムテーブル
            C140101,			// 日程状況表（ABCDの４日間）
            C140102,			// 日程状況表
            C140103,			// スケジュール状況表
            C150201,			// リザルトリスト（2枚単位・印刷機対応。哈co期間も可）
            C150301,			// リザルトリスト（1枚単位・印刷機対応。哈co期間も可）
        }

        /// <summary>
        /// 機能識別？
        /// </summary>
        protected internal enum KinoItem
        {
            /// <summary>
            /// Values are explicit only at 2, 4 and 8. The rest count up from those:
            /// ProgramOrganization is 5, Printing is 6, ResultRegistration is 9 and FinalList is
            /// 15.
            /// </summary>
            Master = 2,				// マスタメンテ画面
            Competition = 4,		// 競技別一覧画面
            ProgramOrganization,	// プログラム・プログラム編成画面
            Printing,				// リスト レポート印刷画面
            /// <summary>
            /// Restarts the count at 8, leaving 7 unused. Anemometry is therefore 10 and Condition
            /// 11.
            /// </summary>
            RollCall = 8,			// ロールコール記入用紙
            ResultRegistration,		// リザルトリスト記入用紙
            Anemometry,				// 風向風速記録用紙
            Condition,				// 試合状況（記録・通過順位）
            MixedTotal,				// 記録集計
            TimeraceTotal,			// タイムレース集計
            OppositionTotal,		// 対抗集計
            FinalList,				// 決勝記録リスト（県対抗）
        }

        /// <summary>
        /// ファイルに印刷した時のFlg値
        /// </summary>
        public enum prFlgItem
        {
            /// <summary>
            /// Every member has an explicit value. WriteLog names only ExcelVisible, PrintOnly,
            /// ExcelAndPrint, ExtraImage and Html; the remaining values all log as "その他".
            /// </summary>
            ExcelVisible = 0,		//Excel 表示
            PrintOnly = 1,			// Excel 印刷
            ExcelAndPrint = 2,		// Excel 表示&印刷
            ExtraImage = 3,			// プレビュー or 印刷
            Html = 4,				// HTML出力
            AllProgramResultTemplate = 5,	//全プログラムＥＦＭＬラス印刷用テンプレート
            AllProgram = 6,					//全プログラム
            AllResult = 7,					//全リザルトリスト
            AllResult_E = 8,				//異常大会用全リザルトリスト
            KaniData_Output = 9,			//かんたんデータ封入
            KaniData_Input = 10,			//かんたんデータ取込
            AllProgramOrganizationTemplate = 11,	//全プログラムＥＦＭＬラス印刷用テンプレート
            AllProgramOrganization = 12,			//全プログラム
        }

        /// <summary>
        /// 全リザルトリストのシートインデックス
        /// </summary>
        protected internal enum AllResultListSeetIndex
        {
            /// <summary>100m</summary>
            C060901 = 1,
            /// <summary>
            /// Members run without gaps from 1 up to C120101 at 35, the same number as
            /// mAllResultListSeetCount, so adding a sheet means updating both.
            /// </summary>
            C060902 = 2,
            C060903 = 3,
            C060904 = 4,
            /// <summary>4x100mリレー</summary>
            C061001 = 5,
            C061002 = 6,
            C061003 = 7,
            C061004 = 8,
            C061005 = 9,
            /// <summary>走幅跳</summary>
            C061101 = 10,
            C061102 = 11,
            /// <summary>棒高跳</summary>
            C061201 = 12,
            C061202 = 13,
            C061203 = 14,
            C061204 = 15,
            C061205 = 16,
            /// <summary>砲丸投</summary>
            C061301 = 17,
            C061302 = 18,
            C061303 = 19,
            C061304 = 20,
            C061305 = 21,
            /// <summary>800m</summary>
            C061401 = 22,
            C061402 = 23,
            C061403 = 24,
            C061404 = 25,
            C061405 = 26,
            C061406 = 27,
            C061407 = 28,
            /// <summary>走高跳</summary>
            C061501 = 29,
            C061502 = 30,
            C061503 = 31,
            /// <summary>やり投</summary>
            C061601 = 32,
            C061602 = 33,
            C061603 = 34,

            /// <summary>4x100mリレー（ワールドランキング用）</summary>
            C120101 = 35,
        }

        /// <summary>
        /// 全プログラムのシートインデックス
        /// </summary>
        protected internal enum AllProgramListSeetIndex
        {
            /// <summary>
            /// 100m
            /// </summary>
            C060101 = 1,

            /// <summary>
            /// Numbered sheets run from 1 to 28, and C120101's 28 equals mAllProgramListSeetCount.
            /// </summary>
            C060102 = 2,
            C060103 = 3,
            C060104 = 4,

            /// <summary>
            /// 200m
            /// </summary>
            C060201 = 5,

            C060202 = 6,
            C060203 = 7,
            C060204 = 8,

            /// <summary>
            /// 400m
            /// </summary>
            C060301 = 9,
            C060302 = 10,

            /// <summary>
            /// 800m
            /// </summary>
            C060401 = 11,

            C060402 = 12,
            C060403 = 13,
            C060404 = 14,

            /// <summary>
            /// 1500m
            /// </summary>
            C060501 = 15,

            C060502 = 16,
            C060503 = 17,
            C060504 = 18,

            /// <summary>
            /// リレー
            /// </summary>
            C060601 = 19,
            /// <summary>
            /// These relay members take implicit values 20 to 25 after C060601's 19, so the
            /// explicit 26 on C060701 continues the run without a gap.
            /// </summary>
            C060602,
            C060603,
            C060604,
            C060605,
            C060606,
            C060607,

            /// <summary>
            /// 走幅跳
            /// </summary>
            C060701 = 26,
            C060702 = 27,

            /// <summary>
            /// 4x100mリレー（ワールドランキング用）
            /// </summary>
            C120101 = 28,
        }

        #endregion Const

        #region internal Valueables

        /// <summary>Excel出力用</summary>
        protected const int RelayOrderBrankSu = 4;

        /// <summary>リレー競技の番目と所属名の間のスペース</summary>
        protected const int KumiSpace = 2;
        /// <summary>全プログラムのシートの総数</summary>
        public const int mAllProgramListSeetCount = 28;

        /// <summary>
        /// Created in the constructor. WriteLog uses it to turn each DataRow cell into text, so the
        /// instance must exist before logging.
        /// </summary>
        internal MyParse MyParse;
        /// <summary>
        /// Read by WriteLog only when ValueKinoID is Printing. ParamSet does not copy it.
        /// </summary>
        protected BaseInfo.PrintingForm PrintingFormFLG;
        protected BaseInfo.SortID ValueSortID;
        /// <summary>
        /// Starting text of the WriteLog message. A null title adds nothing, because string
        /// concatenation treats null as empty.
        /// </summary>
        protected string LogTitle;
        /// <summary>
        /// Decides which sections WriteLog writes. Within this class it changes only through
        /// ParamSet.
        /// </summary>
        protected BaseInfo.KinoItem ValueKinoID;
        protected BaseInfo.Cyohyo ValueCyohyoID;
        protected BaseInfo.prFlgItem ValueOutputFlg;
        protected string ValueOrderByField;
        protected bool ValueOrderByAsc;
        /// <summary>
        /// Competition and event numbers, together with ValueSubNo, are passed to
        /// GetKumiMeiToFormat by the third RoundTitle overload and are written to the log.
        /// </summary>
        protected int ValueTAIKAINO;
        protected int ValueKYOGINO;
        protected int ValueSYOZOKU;
        /// <summary>
        /// Set to 0 by the constructor.
        /// </summary>
        protected int ValueSubNo;
        protected int ValueRoundNO;
        protected bool ValueKaitei;
        protected bool ValueRePrint;
        protected DataSet ValueDataSet;
        protected int ValueRoundNoBefore;
        protected string ValueHIDUKE;
        protected int ValueKumiNo;
        /// <summary>
        /// The constructor default 2 matches SortJyuni, and 1 matches SortSigi; WriteLog prints any
        /// other value inside brackets.
        /// </summary>
        protected int ValueSortFlg;
        protected int ValueLapNo;
        protected int ValueLapID;
        protected BaseInfo.Ini_Top8 ValueTop8;
        /// <summary>
        /// The value 7 (CS_PRINT_TYPE_RESULT_ENG) switches every ToEnglish helper into English mode
        /// through IsEnglishResult.
        /// </summary>
        protected int ValuePrintType;
        /// <summary>
        /// The constructor sets both lane fields to int.MinValue, the "no value" marker that
        /// RoundTitle and Write_KyogisyaNumber also test for.
        /// </summary>
        protected int ValueKaisiLane;
        protected int ValueLaneSu;
        protected string ValueHtmlOutputPath;
        protected int ValueTaikousenNo;
        protected int ValueOutputNinzu;
        protected int ValuePrintBusu;
        protected bool ValueRelayKyogisyaKanaFlg;
        protected int ValueSortKind;
        protected BaseInfo.AllProgramListSeetIndex ValueAllProgramListSeetIndex;
        protected BaseInfo.AllResultListSeetIndex ValueAllResultListSeetIndex;
        protected string ValueAllProgramResultSavePath;
        protected string ValueAllProgramResultFileName;
        protected bool ValueAllProgramResultOutputLast;
        protected string ValueExcelOutputSavePath;
        protected int ValueSyubetuNo;
        protected string ValueSyubetuMei;
        protected string ValueTaikaiMei;
        protected int ValueKyogikaiCode;
        protected bool ValuePbSbOutputFlg;
        protected int ValueKirokuTani;
        protected int ValueSeibetuFlg;
        protected int ValueMixedTotalFlg;
        protected bool ValueTukaInfoNonDispFlg;
        /// <summary>
        /// Changes the text WriteLog writes for ExcelVisible, PrintOnly, print types it does not
        /// name and the Competition form. ParamSet does not copy it.
        /// </summary>
        protected bool ValuePrintObserverFlg;
        protected string ValueBikoSortStr;
        protected bool ValueDispFlg;
        /// <summary>
        /// ParamSet assigns this list by reference, so after a copy both instances share one list
        /// and a change through either is seen by the other.
        /// </summary>
        protected List<int> ValueKyogiNoList;
        protected string ValueAllProgramOrganizationSavePath;
        protected string ValueAllProgramOrganizationFileName;
        protected bool ValueAllProgramOrganizationOutputLast;
        protected int ValueAnyTimeRaceTotalSyukeiNo;
        protected string ValueAnyTimeRaceTotalSyukeiMei;
        protected bool ValueAnyTimeRaceTotalMixedFlg;
        protected bool ValueDispersionSyzokuFlg;
        protected bool ValueDispersionSyzokutiFlg;
        protected List<int> ValueTopSensyutuShigiList;
        /// <summary>
        /// The round number tested by IsRoundTimeRace. It is separate from ValueRoundNO, and
        /// ParamSet does not copy it, so it must be set on the instance that builds the titles.
        /// </summary>
        internal int m_RoundNo;

        /// <summary>
        /// The only public getter and setter pair for the output mode that WriteLog reports.
        /// </summary>
        public BaseInfo.prFlgItem prflg
        {
            get { return ValueOutputFlg; }
            set { ValueOutputFlg = value; }
        }

        /// <summary>
        /// Write-only flag. When set, PrintStamp appends the revision mark and WriteLog reports it.
        /// </summary>
        public bool Kaitei
        {
            set { ValueKaitei = value; }
        }

        public bool RePrint
        {
            set { ValueRePrint = value; }
        }

        /// <summary>
        /// Affects only the WriteLog text for the Competition form while print observing is on:
        /// true logs "結果登録", false logs "進出者編集".
        /// </summary>
        public bool TukaInfoNonDispFlg
        {
            set { ValueTukaInfoNonDispFlg = value; }
        }

        public bool PrintObserverFlg
        {
            set { ValuePrintObserverFlg = value; }
        }

        /// <summary>
        /// HTML出力用
        /// </summary>
        public string HtmlOutputPath
        {
            set { ValueHtmlOutputPath = value; }
        }

        /// <summary>
        /// リレー競技の 選手名の所に「もふりがな出力」スイッチ
        /// </summary>
        public bool RelayKyogisyaKanaFlg
        {
            set { ValueRelayKyogisyaKanaFlg = value; }
        }

        /// <summary>
        /// 全プログラム・リザルトリスト
        /// </summary>
        public string AllProgramResultSavePath
        {
            get { return ValueAllProgramResultSavePath; }
            set { ValueAllProgramResultSavePath = value; }
        }

        public string AllProgramResultFileName
        {
            get { return ValueAllProgramResultFileName; }
            set { ValueAllProgramResultFileName = value; }
        }

        public bool AllProgramResultOutputLast
        {
            get { return ValueAllProgramResultOutputLast; }
            set { ValueAllProgramResultOutputLast = value; }
        }

        /// <summary>
        /// 全プログラム・プログラム編成
        /// </summary>
        public string AllProgramOrganizationSavePath
        {
            get { return ValueAllProgramOrganizationSavePath; }
            set { ValueAllProgramOrganizationSavePath = value; }
        }

        public string AllProgramOrganizationFileName
        {
            get { return ValueAllProgramOrganizationFileName; }
            set { ValueAllProgramOrganizationFileName = value; }
        }

        public bool AllProgramOrganizationOutputLast
        {
            get { return ValueAllProgramOrganizationOutputLast; }
            set { ValueAllProgramOrganizationOutputLast = value; }
        }

        public string ExcelOutputSavePath
        {
            get { return ValueExcelOutputSavePath; }
            set { ValueExcelOutputSavePath = value; }
        }

        /// <summary>
        /// Read-only view of ValueKinoID for callers in this assembly.
        /// </summary>
        internal BaseInfo.KinoItem GetKinoID
        {
            get { return ValueKinoID; }
        }

        internal BaseInfo.Cyohyo GetCyohyoID
        {
            get { return ValueCyohyoID; }
        }

        /// <summary>
        /// Setting 7 here turns on English mode for all title and rank helpers.
        /// </summary>
        public int PrintType
        {
            get { return ValuePrintType; }
            set { ValuePrintType = value; }
        }

        public int KirokuTani
        {
            get { return ValueKirokuTani; }
            set { ValueKirokuTani = value; }
        }

        /// <summary>
        /// Write-only, and its name differs from the field it sets. ParamSet copies the field.
        /// </summary>
        public int MixedTotaleFlg
        {
            set { ValueMixedTotalFlg = value; }
        }

        #endregion internal Valueables

        #region Protected Valueables

        /// <summary>EXCEL印刷するレーン数</summary>
        protected int LaneMax = 10;

        /// <summary>記録入力区分</summary>
        internal int m_KainDataShoriKB = 1;

        /// <summary>シート名用の組名</summary>
        internal string m_KumiMeiForSheetMei = string.Empty;

        #endregion Protected Valueables

        #region Public Constructor

        /// <summary>
        /// Sets the defaults that the other methods rely on: ascending order, sort flag 2, no
        /// revision or reprint marks, the int.MinValue marker on both lane fields, and a MyParse
        /// instance for WriteLog.
        /// </summary>
        public BaseInfo()
        {
            ValueOrderByAsc = true;
            ValueSubNo = 0;
            ValueKaitei = false;
            ValueRePrint = false;
            ValueSortFlg = 2;
            // int.MinValue marks the lane fields as "not given", and WriteLog prints that raw
            // number if they stay unset.
            ValueKaisiLane = int.MinValue;
            ValueLaneSu = int.MinValue;

            MyParse = new MyParse();
            ValueSortID = BaseInfo.SortID.Normal;
        }

        #endregion Public Constructor

        #region Protected Methods

        /// <summary>
        /// 印刷Templateファイルへのファイル名をフルパスにして返す。
        /// </summary>
        protected string GetTempletePath(string strParamFileName)
        {
            // Joins the template directory from PrivateProFile with the file name through
            // ConcatPath. For example "C:\T\" and "a.xls" give "C:\T\a.xls".
            string wTemplatePath = PrivateProFile.PrintCommonTemplate;
            return ConcatPath(wTemplatePath, strParamFileName);
        }

        /// <summary>
        /// 印刷ファイルへのファイル名をフルパスにして返す。
        /// </summary>
        protected string GetOutPath(string strParamFileName)
        {
            string wOutPath = string.Empty;

            return wOutPath;
        }

        /// <summary>
        /// 区切り文字を含まない文字列ストリングが２つ渡された時、その間に
        /// 区切り文字を挿入して一つの文字列に結合して返す。
        /// </summary>
        /// <param name="strParamPath1">ディレクトリ文字列</param>
        /// <param name="strParamPath2">ファイル名文字列</param>
        /// <returns>２つの引数を結合した文字列</returns>
        private string ConcatPath(string strParamPath1, string strParamPath2)
        {
            // Ensures exactly one backslash at the join: one trailing backslash is dropped from
            // the directory and one is added before the file name if it has none. "C:\T" with
            // "a.xls" and "C:\T\" with "\a.xls" both give "C:\T\a.xls".
            if (strParamPath1.EndsWith(@"\"))
            {
                strParamPath1 = strParamPath1.Remove(strParamPath1.Length - 1);
            }

            if (!strParamPath2.StartsWith(@"\"))
            {
                strParamPath2 = @"\" + strParamPath2;
            }
            return strParamPath1 + strParamPath2;
        }

        /// <summary>
        /// 渡された引数文字列のパス情報をフルパスで返す。
        /// </summary>
        protected string GetFullPath(string strParamPath)
        {
            // Path.GetFullPath resolves a relative path against the process's current directory.
            return Path.GetFullPath(strParamPath);
        }

        protected string RoundTitle(
            string strParamRoundMei,
            int intParamKumiSuu,
            int intParamChakuDori,
            int intParamPlus,
            string strParamKiroku,
            bool blnParamIsFinalRound)
        {
            if (string.IsNullOrEmpty(strParamRoundMei))
            {
                strParamRoundMei = string.Empty;
            }

            // int.MinValue is the unset marker, so each count is normalised to 0 before the zero
            // tests below.
            if (intParamKumiSuu == int.MinValue)
            {
                intParamKumiSuu = 0;
            }
            if (intParamChakuDori == int.MinValue)
            {
                intParamChakuDori = 0;
            }
            if (intParamPlus == int.MinValue)
            {
                intParamPlus = 0;
            }
            // The full-width space is added only after a real name, so an empty name never starts
            // with a separator.
            if (!string.IsNullOrEmpty(strParamRoundMei))
            {
                strParamRoundMei += "　";
            }
            if ((intParamChakuDori == 0 && intParamPlus == 0) && (strParamKiroku == "0" || strParamKiroku == string.Empty))
            {
                if (!string.IsNullOrEmpty(strParamRoundMei))
                {
                    if (IsEnglishResult())
                    {
                        if (!IsRoundTimeRace() && 1 < intParamKumiSuu)
                        {
                            strParamRoundMei += intParamKumiSuu.ToString();
                        }
                    }
                    else
                    {
                        if (1 < intParamKumiSuu)
                        {
                            strParamRoundMei += intParamKumiSuu.ToString() + "組";
                        }
                    }
                }
            }
            else
            {
                // Once a place rule or a mark exists, the heat count is added whenever it is above
                // zero, but only when there is no mark.
                if (0 < intParamKumiSuu)
                {
                    if (strParamKiroku == "0"
                        || strParamKiroku == string.Empty)
                    {
                        strParamRoundMei += intParamKumiSuu.ToString() + "組";
                    }
                }
                if (intParamChakuDori != 0
                    || intParamPlus != 0)
                {
                    // Without extra qualifiers only the place count is written, for example "2着".
                    // With them the form is "2着＋3".
                    if (intParamPlus == 0)
                    {
                        strParamRoundMei += intParamChakuDori.ToString() + "着";
                    }
                    else
                    {
                        strParamRoundMei += intParamChakuDori.ToString() + "着＋" + intParamPlus.ToString();
                    }
                }
                // A mark of "0", a null mark or an empty mark adds nothing.
                if (strParamKiroku != "0"
                    && !string.IsNullOrEmpty(strParamKiroku))
                {
                    strParamRoundMei += "通過記録 " + strParamKiroku;
                }
            }

            // Does nothing outside English mode, so Japanese output keeps 組, 着 and full-width
            // spaces.
            strParamRoundMei = ToEnglishTitle(strParamRoundMei);

            return strParamRoundMei;
        }

        protected string RoundTitle(
            string strParamRoundMei,
            string strParamTsuukaKiroku,
            bool blnParamIsFinalRound)
        {
            if (string.IsNullOrEmpty(strParamRoundMei))
            {
                strParamRoundMei = string.Empty;
            }

            strParamRoundMei += "　";
            if (!blnParamIsFinalRound && !string.IsNullOrEmpty(strParamTsuukaKiroku))
            {
                strParamRoundMei += "通過記録 " + strParamTsuukaKiroku;
            }

            strParamRoundMei = ToEnglishTitleForTsuukaKiroku(strParamRoundMei);

            return strParamRoundMei;
        }

        /// <summary>
        /// Adds a heat label unless the round is final with at most one heat and heat number 1 or
        /// less. For a final with 1 heat and heat number 1 the name comes back unchanged, apart
        /// from the English rewrite.
        /// </summary>
        protected string RoundTitle(
            int intPramRoundNo,
            string strParamRoundMei,
            int intParamKumiSuu,
            int intParamKumiNo,
            bool blnParamIsFinalRound)
        {
            if (string.IsNullOrEmpty(strParamRoundMei))
            {
                strParamRoundMei = string.Empty;
            }

            // int.MinValue counts are treated as 0, so an unset heat number adds "0" to the
            // English label.
            if (intParamKumiSuu == int.MinValue)
            {
                intParamKumiSuu = 0;
            }
            if (intParamKumiNo == int.MinValue)
            {
                intParamKumiNo = 0;
            }
            if (!blnParamIsFinalRound || 1 < intParamKumiSuu || 1 < intParamKumiNo)
            {
                if (string.IsNullOrEmpty(strParamRoundMei))
                {
                    // The English label is the translated "組（トラック）" key followed by the heat
                    // number. The Japanese label comes from GetKumiMeiToFormat, using this
                    // instance's competition, event and sub numbers with the given round and heat.
                    if (IsEnglishResult())
                    {
                        // 英文記録証モード
                        strParamRoundMei = ToEnglishString("組（トラック）") + intParamKumiNo.ToString();
                    }
                    else
                    {
                        bool autoflg = false;
                        // The out flag is required by the call signature and is not used
                        // afterwards.
                        strParamRoundMei = MiteVio.DRADEBEX.ClientUtilities.CommonFunctions.GetKumiMeiToFormat(ValueTAIKAINO, ValueKYOGINO, ValueSubNo, intPramRoundNo, intParamKumiNo, out autoflg);
                    }
                }
                else
                {
                    if (IsEnglishResult())
                    {
                        // 英文記録証モード
                        strParamRoundMei = strParamRoundMei + "　" + ToEnglishString("組（トラック）") + intParamKumiNo.ToString();
                    }
                    else
                    {
                        bool clkFlg = false;
                        // Same lookup as the empty-name case, joined to the existing name by a
                        // full-width space.
                        strParamRoundMei = strParamRoundMei + "　" + MiteVio.DRADEBEX.ClientUtilities.CommonFunctions.GetKumiMeiToFormat(ValueTAIKAINO, ValueKYOGINO, ValueSubNo, intPramRoundNo, intParamKumiNo, out clkFlg);
                    }
                }
            }

            // In English mode this turns full-width spaces into ASCII spaces, and for a time-race
            // round it also removes every 組.
            strParamRoundMei = ToEnglishTitleForLap(strParamRoundMei);

            return strParamRoundMei;
        }

        /// <summary>
        /// Adds the marks in a fixed order, revision first, so with both flags set "" becomes
        /// "［改訂］［再印刷］".
        /// </summary>
        protected string PrintStamp(string strParamRePrintString)
        {
            if (ValueKaitei)
            {
                strParamRePrintString += "［改訂］";
            }
            if (ValueRePrint)
            {
                strParamRePrintString += "［再印刷］";


            }
            return strParamRePrintString;
        }

        /// <summary>
        /// Joins the text part and the numeric part of an athlete number, leaving out a null or
        /// empty text and an int.MinValue number. "A" and 12 give "A12"; null and int.MinValue give
        /// "".
        /// </summary>
        protected string Write_KyogisyaNumber(string strParamNumber_1, int intParamNumber_2)
        {
            string strRetNo = string.Empty;
            if (!string.IsNullOrEmpty(strParamNumber_1))
            {
                strRetNo += strParamNumber_1;
            }
            if (intParamNumber_2 != int.MinValue)
            {
                strRetNo += intParamNumber_2.ToString();
            }

            return strRetNo;
        }

        #endregion Protected Methods

        #region Public Methods

        /// <summary>
        /// ログを書いちゃったりして。
        /// </summary>
        internal void WriteLog()
        {
            // Builds one multi-line message in this order: output mode, identifiers, print marks,
            // the Printing-only block, lap, sort and Top8 data, then the data-set layout for other
            // screens.
            string strLogText = string.Empty;

            strLogText = LogTitle;
            //出力形式
            strLogText += "\r\n出力形式：";
            // Modes without a case here, such as AllProgram or Html output variants beyond Html,
            // fall to "その他".
            switch (ValueOutputFlg)
            {
                case BaseInfo.prFlgItem.ExcelAndPrint:
                    strLogText += "Excel 表示&印刷";
                    break;
                case BaseInfo.prFlgItem.ExcelVisible:
                    if (ValuePrintObserverFlg)
                    {
                        strLogText += "印刷監視 プレビュー表示";
                    }
                    else
                    {
                        strLogText += "Excel 表示";
                    }
                    break;
                case BaseInfo.prFlgItem.PrintOnly:
                    if (ValuePrintObserverFlg)
                    {
                        strLogText += "印刷監視 印刷";
                    }
                    else
                    {
                        strLogText += "Excel 印刷";
                    }
                    break;
                case BaseInfo.prFlgItem.ExtraImage:
                    strLogText += "印刷監視";
                    break;
                case BaseInfo.prFlgItem.Html:
                    strLogText += "HTML出力";
                    break;
                default:
                    strLogText += "その他";
                    break;
            }

            // Competition, event, sub, round and heat numbers are logged for every function except
            // Printing.
            if (ValueKinoID != BaseInfo.KinoItem.Printing)
            {
                strLogText += "\r\n大会NO    ：" + ValueTAIKAINO;
                strLogText += "\r\n競技NO    ：" + ValueKYOGINO;
                strLogText += "\r\nサブNO    ：" + ValueSubNo;
                strLogText += "\r\nラウンドNO：" + ValueRoundNO;
                strLogText += "\r\n組NO      ：" + ValueKumiNo;
            }
            if (ValueKinoID == BaseInfo.KinoItem.Master)
            {
                strLogText += "\r\n並び替えフィールド名：" + ValueOrderByField;
                if (ValueOrderByAsc)
                {
                    strLogText += "(昇順)";
                }
                else
                {
                    strLogText += "(降順)";
                }
            }
            if (ValueKinoID == BaseInfo.KinoItem.Competition)
            {
                strLogText += "\r\n所属NO：" + ValueSYOZOKU;
            }
            if (ValueKinoID == BaseInfo.KinoItem.ProgramOrganization)
            {
                strLogText += "\r\n日程表の日付：" + ValueHIDUKE;
                strLogText += "\r\n前回のラウンドNO：" + ValueRoundNoBefore;
                strLogText += "\r\n開始レーン：" + ValueKaisiLane;
                strLogText += "\r\nレーン数：" + ValueLaneSu;
            }

            //印刷設定
            strLogText += "\r\n印刷設定：";
            // With neither mark set, a fixed text is logged; otherwise PrintStamp on an empty
            // string supplies one or both marks.
            if (!ValueKaitei && !ValueRePrint)
            {
                strLogText += "改訂再発行なし";
            }
            else
            {
                strLogText += PrintStamp(string.Empty);
            }

            // Only the Printing function logs the print type, the source screen and a full dump of
            // the data set, including every row value.
            if (ValueKinoID == BaseInfo.KinoItem.Printing)
            {
                strLogText += "\r\n帳票種別のマッピング：";
                switch (ValuePrintType)
                {
                    case 1:
                        strLogText += "1.プログラムリスト";
                        break;
                    case 2:
                        strLogText += "2.リザルトリスト";
                        break;
                    case 3:
                        strLogText += "3.ロールコールリスト";
                        break;
                    case 4:
                        strLogText += "4.ランキングリスト";
                        break;
                    case 5:
                        strLogText += "5.記録用紙";
                        break;
                    case 7:
                        strLogText += "5.リザルトリスト（ワールドランキング）";
                        break;
                    case 8:
                        strLogText += "8.風向風速記録用紙";
                        break;
                    default:
                        if (ValuePrintObserverFlg)
                        {
                            strLogText += "14.リザルトリスト(ラウンド全組)";
                        }
                        else
                        {
                            strLogText += string.Format("その他({0})", ValuePrintType);
                        }
                        break;
                }

                strLogText += "\r\n出力画面：";
                switch (PrintingFormFLG)
                {
                    case BaseInfo.PrintingForm.Calendar:
                        strLogText += "060101_印刷_カレンダー別一覧";
                        break;

                    case BaseInfo.PrintingForm.Competition:
                        if (ValuePrintObserverFlg)
                        {
                            if (ValueTukaInfoNonDispFlg)
                            {
                                strLogText += "結果登録";
                            }
                            else
                            {
                                strLogText += "進出者編集";
                            }
                        }
                        else
                        {
                            strLogText += "060102_印刷_競技別一覧";
                        }
                        break;
                    default:
                        strLogText += "その他";
                        break;
                }

                //DataSetの見方
                strLogText += "\r\nデータセット:";
                // A null data set is logged as "なし" rather than skipped, so the section header
                // always appears for Printing.
                if (ValueDataSet == null)
                {
                    strLogText += "なし";
                }
                else
                {
                    // The table count is written only when it is not exactly 1. For 2 tables this
                    // adds "2件のテーブル".
                    if (ValueDataSet.Tables.Count != 1)
                    {
                        strLogText += string.Format("{0}件のテーブル", ValueDataSet.Tables.Count);
                    }

                    for (int cnt1 = 0; cnt1 < ValueDataSet.Tables.Count; cnt1++)
                    {
                        DataTable dt = ValueDataSet.Tables[cnt1];
                        strLogText += string.Format("\r\nTables({0})", cnt1) + " " + dt.Rows.Count + "件";

                        strLogText += "\r\n構成\r\n";
                        foreach (DataColumn clmn in dt.Columns)
                        {
                            strLogText += string.Format("[{0}]", clmn.ColumnName);
                        }
                        // Each row becomes one line in parentheses with every cell preceded by a
                        // tab and turned into text by MyParse.TO_Char.
                        foreach (DataRow dr in dt.Rows)
                        {
                            strLogText += "\r\n(";
                            for (int cnt2 = 0; cnt2 < dt.Columns.Count; cnt2++)
                            {
                                strLogText += "\t" + MyParse.TO_Char(dr[cnt2]);
                            }
                            strLogText += ")";
                        }
                    }
                }
            }

            // ラップNO・ラップID
            if (ValueKinoID == BaseInfo.KinoItem.Printing || ValueKinoID == BaseInfo.KinoItem.ResultRegistration)
            {
                strLogText += "\r\nラップNO：" + ValueLapNo;

                // Lap number is logged for Printing and ResultRegistration, and the lap ID for
                // ResultRegistration only.
                if (ValueKinoID == BaseInfo.KinoItem.ResultRegistration)
                {
                    strLogText += "\r\nラップID：" + ValueLapID;
                }
            }

            if (ValueKinoID == BaseInfo.KinoItem.ResultRegistration)
            {
                // ソート
                strLogText += "\r\nソート：";
                // 1 and 2 match the SortSigi and SortJyuni constants. Any other value is written
                // in brackets, for example "その他[3]".
                switch (ValueSortFlg)
                {
                    case 1:
                        strLogText += "試技順";
                        break;
                    case 2:
                        strLogText += "順位順";
                        break;
                    default:
                        strLogText += "その他[" + ValueSortFlg + "]";
                        break;
                }

                // Top8
                strLogText += "\r\nTop8：";
                // TopSensyutu has no case here and is logged as "その他".
                switch (ValueTop8)
                {
                    case BaseInfo.Ini_Top8.Best3Kaime:
                        strLogText += "3回目にTOP8選出あり";
                        break;
                    case BaseInfo.Ini_Top8.Best5Kaime:
                        strLogText += "5回目にTOP8選出あり";
                        break;
                    case BaseInfo.Ini_Top8.Nashi:
                        strLogText += "TOP8無し";
                        break;
                    default:
                        strLogText += "その他";
                        break;
                }
            } // if
            // Outside Printing only the table count, row counts and column names are logged; row
            // values are not.
            if (ValueKinoID != BaseInfo.KinoItem.Printing && ValueDataSet != null)
            {
                //DataSetの見方
                strLogText += "\r\nデータセット:";
                if (ValueDataSet.Tables.Count != 1)
                {
                    strLogText += string.Format("{0}件のテーブル", ValueDataSet.Tables.Count);
                }

                for (int cnt1 = 0; cnt1 < ValueDataSet.Tables.Count; cnt1++)
                {
                    DataTable dt = ValueDataSet.Tables[cnt1];
                    strLogText += string.Format("\r\nTables({0})", cnt1) + " " + dt.Rows.Count + "件";

                    strLogText += "\r\n構成\r\n";
                    foreach (DataColumn clmn in dt.Columns)
                    {
                        strLogText += string.Format("[{0}]", clmn.ColumnName);
                    }
                }
            }

            // Sent as an information trace. Nothing is returned and no file is written here.
            LogSender.SendTraceLog(TraceType.Info, strLogText);
        }

        /// <summary>
        /// 引数で渡されたオブジェクトの内容を自分自身に設定します。
        /// </summary>
        /// <param name="bifParams"></param>
        internal void ParamSet(BaseInfo bifParams)
        {
            // Copies field by field. ValueDataSet, ValueKyogiNoList and ValueTopSensyutuShigiList
            // are reference types, so both instances end up sharing the same objects. Fields that
            // are not assigned here, such as PrintingFormFLG, ValuePrintObserverFlg,
            // ValueTukaInfoNonDispFlg, m_RoundNo and LaneMax, keep this instance's own values.
            ValueKinoID = bifParams.ValueKinoID;
            ValueCyohyoID = bifParams.ValueCyohyoID;
            ValueOutputFlg = bifParams.ValueOutputFlg;
            ValueOrderByField = bifParams.ValueOrderByField;
            ValueOrderByAsc = bifParams.ValueOrderByAsc;
            ValueTAIKAINO = bifParams.ValueTAIKAINO;
            ValueKYOGINO = bifParams.ValueKYOGINO;
            ValueSubNo = bifParams.ValueSubNo;
            ValueRoundNO = bifParams.ValueRoundNO;
            ValueKumiNo = bifParams.ValueKumiNo;
            ValueRoundNoBefore = bifParams.ValueRoundNoBefore;
            ValueKaitei = bifParams.ValueKaitei;
            ValueRePrint = bifParams.ValueRePrint;
            ValueSYOZOKU = bifParams.ValueSYOZOKU;
            ValueDataSet = bifParams.ValueDataSet;
            ValueHIDUKE = bifParams.ValueHIDUKE;
            ValueSortFlg = bifParams.ValueSortFlg;
            ValueLapNo = bifParams.ValueLapNo;
            ValueLapID = bifParams.ValueLapID;
            ValueTop8 = bifParams.ValueTop8;
            ValueKaisiLane = bifParams.ValueKaisiLane;
            ValueLaneSu = bifParams.ValueLaneSu;
            ValuePrintType = bifParams.ValuePrintType;
            ValueHtmlOutputPath = bifParams.ValueHtmlOutputPath;
            ValueTaikousenNo = bifParams.ValueTaikousenNo;
            ValueRelayKyogisyaKanaFlg = bifParams.ValueRelayKyogisyaKanaFlg;
            ValueSortKind = bifParams.ValueSortKind;
            ValueAllProgramResultSavePath = bifParams.ValueAllProgramResultSavePath;
            ValueAllProgramResultFileName = bifParams.ValueAllProgramResultFileName;
            ValueAllProgramResultOutputLast = bifParams.ValueAllProgramResultOutputLast;

            ValueExcelOutputSavePath = bifParams.ValueExcelOutputSavePath;
            ValueSyubetuNo = bifParams.ValueSyubetuNo;
            ValueSyubetuMei = bifParams.ValueSyubetuMei;
            ValueTaikaiMei = bifParams.ValueTaikaiMei;
            ValueKyogikaiCode = bifParams.ValueKyogikaiCode;
            ValuePbSbOutputFlg = bifParams.ValuePbSbOutputFlg;
            m_KainDataShoriKB = bifParams.m_KainDataShoriKB;
            ValueKirokuTani = bifParams.ValueKirokuTani;
            ValueSeibetuFlg = bifParams.ValueSeibetuFlg;
            ValueMixedTotalFlg = bifParams.ValueMixedTotalFlg;
            ValueBikoSortStr = bifParams.ValueBikoSortStr;
            ValueDispFlg = bifParams.ValueDispFlg;
            ValueKyogiNoList = bifParams.ValueKyogiNoList;
            ValueAllProgramOrganizationSavePath = bifParams.ValueAllProgramOrganizationSavePath;
            ValueAllProgramOrganizationFileName = bifParams.ValueAllProgramOrganizationFileName;
            ValueAllProgramOrganizationOutputLast = bifParams.ValueAllProgramOrganizationOutputLast;
            ValueAnyTimeRaceTotalSyukeiNo = bifParams.ValueAnyTimeRaceTotalSyukeiNo;
            ValueAnyTimeRaceTotalSyukeiMei = bifParams.ValueAnyTimeRaceTotalSyukeiMei;
            ValueAnyTimeRaceTotalMixedFlg = bifParams.ValueAnyTimeRaceTotalMixedFlg;
            ValueDispersionSyzokuFlg = bifParams.ValueDispersionSyzokuFlg;
            ValueDispersionSyzokutiFlg = bifParams.ValueDispersionSyzokutiFlg;
            ValueTopSensyutuShigiList = bifParams.ValueTopSensyutuShigiList;
        }

        /// <summary>
        /// 文字列ストリングが渡された時、その文字列から条件を満たす文字列を探し
        /// 条件を満たした文字列を残した文字列を返却して条件を満たしていない文字列を削除する。
        /// </summary>
        /// <param name="strParamShousai">部門名(文字列)</param>
        /// <returns>条件を満たした文字列</returns>
        public string GetOriginalSyousai(string strParamShousai)
        {
            // Returns the text before the first delimiter. Without a delimiter the whole string
            // comes back, and null or empty gives "". For detail "D" followed by
            // AddStartShinpanMei("N") the result is "D".
            if (string.IsNullOrEmpty(strParamShousai))
            {
                return string.Empty;
            }

            int startIndex = strParamShousai.IndexOf(START_SHINPAN);
            if (startIndex < 0)
            {
                return strParamShousai;
            }

            return strParamShousai.Substring(0, startIndex);
        }

        /// <summary>
        /// スタート審判名を区切り文字で囲んで返す。
        /// </summary>
        /// <param name="strParamStartShinpanMei">スタート審判名</param>
        /// <returns>区切り文字で囲んだ文字列</returns>
        public string AddStartShinpanMei(string strParamStartShinpanMei)
        {
            // Wraps the name between two delimiters, so the name can be appended to a detail
            // string and recovered later. An empty or null name gives "" and adds nothing.
            if (string.IsNullOrEmpty(strParamStartShinpanMei))
            {
                return string.Empty;
            }

            return START_SHINPAN + strParamStartShinpanMei + START_SHINPAN;
        }

        /// <summary>
        /// 文字列ストリングが渡された時、区切り文字で囲まれたスタート審判名を返す。
        /// </summary>
        /// <param name="strParamShousai">部門名(文字列)</param>
        /// <returns>スタート審判名</returns>
        public string GetStartShinpanMei(string strParamShousai)
        {
            // Reads the text between the first delimiter and the next one after it. For detail "D"
            // with AddStartShinpanMei("N") appended, the start index moves past the first
            // delimiter and the result is "N". With no delimiter at all the result is "".
            if (string.IsNullOrEmpty(strParamShousai))
            {
                return string.Empty;
            }

            int startIndex = strParamShousai.IndexOf(START_SHINPAN);
            if (startIndex < 0)
            {
                return string.Empty;
            }

            // Skips past the opening delimiter so that the search for the closing one does not
            // match the same occurrence again.
            startIndex += START_SHINPAN.Length;

            int endIndex = strParamShousai.IndexOf(START_SHINPAN, startIndex);
            int length = endIndex - startIndex;
            return strParamShousai.Substring(startIndex, length);
        }

        /// <summary>
        /// 現在のラウンドがタイムレースかどうかを返す。
        /// </summary>
        internal bool IsRoundTimeRace()
        {
            // Compares m_RoundNo, not ValueRoundNO, with the "TimeRace" code of the "RoundCode"
            // group, so m_RoundNo must be set before any title helper that depends on it is
            // called.
            bool bRet = false;

            if (m_RoundNo.Equals(GenericCodeMap.GroupOf("RoundCode").GetValue("TimeRace").Code))
            {
                bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// 英文記録証モードかどうかを返す。
        /// </summary>
        /// <returns></returns>
        internal bool IsEnglishResult()
        {
            // True only when ValuePrintType is 7. All English rewriting in this class depends on
            // this test.
            return BaseInfo.CS_PRINT_TYPE_RESULT_ENG.Equals(ValuePrintType);
        }

        /// <summary>
        /// 文字列の英語変換を行う
        /// </summary>
        /// <param name="strParamSource"></param>
        /// <returns></returns>
        internal string ToEnglishString(string strParamSource)
        {
            // Returns the source unchanged when the lookup table is null or has no such key. An
            // empty translation is returned as empty, except for the two best-of headers, which
            // fall back to "After3" and "After5".
            string retString = strParamSource;
            if (PrimaryGears.JPNToENG != null
                && PrimaryGears.JPNToENG.Contains(strParamSource))
            {
                retString = PrimaryGears.JPNToENG[strParamSource].ToString();

                if (strParamSource.Equals("3回\r\nﾍﾞｽﾄ")
                    && retString.Equals(string.Empty))
                {
                    retString = CS_HEADER_COL_NAME_ENG_AFTER3;
                }

                if (strParamSource.Equals("5回\r\nﾍﾞｽﾄ")
                    && retString.Equals(string.Empty))
                {
                    retString = CS_HEADER_COL_NAME_ENG_AFTER5;
                }
            }

            return retString;
        }

        /// <summary>
        /// リザルトリスト用タイトルの英語変換を行う
        /// </summary>
        /// <param name="strParamSource"></param>
        /// <returns></returns>
        internal string ToEnglishTitle(string strParamSource)
        {
            // Outside English mode the input comes back unchanged. The label translation is looked
            // up even then.
            string retString = strParamSource;

            string CS_HYPHEN = "-";
            string CS_PLUS = "+";
            string CS_TSUUKA_KIROKU = ToEnglishString("通過記録");

            if (IsEnglishResult())
            {
                retString = retString.Replace("組", CS_HYPHEN);
                if (-1 < retString.IndexOf("＋"))
                {
                    retString = retString.Replace("着＋", CS_PLUS);
                }
                else
                {
                    retString = retString.Replace("着", string.Empty);
                }
                retString = retString.Replace("通過記録", CS_TSUUKA_KIROKU);
                retString = retString.Replace("　", " ");
            }

            return retString;
        }

        /// <summary>
        /// リザルトリスト用ラップタイトルの英語変換を行う。組を削除する
        /// </summary>
        /// <param name="strParamSource"></param>
        /// <returns></returns>
        internal string ToEnglishTitleForLap(string strParamSource)
        {
            // In English mode the passing-mark label is translated and full-width spaces become
            // ASCII spaces. Every 組 is removed only when IsRoundTimeRace is true.
            string retString = strParamSource;

            string CS_TSUUKA_KIROKU = ToEnglishString("通過記録");

            if (IsEnglishResult())
            {
                retString = retString.Replace("通過記録", CS_TSUUKA_KIROKU);
                retString = retString.Replace("　", " ");

                if (IsRoundTimeRace())
                {
                    retString = retString.Replace("組", string.Empty);
                }
            }

            return retString;
        }

        /// <summary>
        /// 通過記録の英語変換を行う
        /// </summary>
        /// <param name="strParamSource"></param>
        /// <returns></returns>
        internal string ToEnglishTitleForTsuukaKiroku(string strParamSource)
        {
            string retString = strParamSource;
            string CS_HYPHEN = "-";
            string CS_TSUUKA_KIROKU = ToEnglishString("通過記録");

            if (IsEnglishResult())
            {
                retString = retString.Replace("組", CS_HYPHEN);
                retString = retString.Replace("通過記録", CS_TSUUKA_KIROKU);
                retString = retString.Replace("　", " ");
            }

            return retString;
        }

        /// <summary>
        /// 順位の英語変換を行う
        /// </summary>
        /// <param name="intParamLaneSuu">レーン数</param>
        /// <param name="strParamSource">順位文字列</param>
        /// <returns>英語順位文字列</returns>
        internal string ToEnglishJyuni(int intParamLaneSuu, string strParamSource)
        {
            string retString = strParamSource;

            // Converts only values from "1" to laneSuu, matched as exact text. With laneSuu 8,
            // "9", "0" and " 1" are returned as given.
            for (int cnt = 1; cnt <= intParamLaneSuu; cnt++)
            {
                // Matches by exact text against each number in turn and stops at the first match.
                // With laneSuu 8, "3" gives "3rd".
                if (strParamSource.Equals(cnt.ToString()))
                {
                    retString = ToEnglishJyuni(cnt);
                    break;
                }
            }

            return retString;
        }

        /// <summary>
        /// 順位（フルスペル）の英語変換を行う
        /// 順位の変換（フルスペル）
        /// </summary>
        /// <param name="intParamLaneSuu"></param>
        /// <param name="strParamSource"></param>
        /// <returns></returns>
        internal string ToEnglishJyuni_FullName(int intParamLaneSuu, string strParamSource)
        {
            string retString = strParamSource;

            // Same range rule as ToEnglishJyuni: only "1" to laneSuu are converted, and anything
            // else is returned unchanged.
            for (int cnt = 1; cnt <= intParamLaneSuu; cnt++)
            {
                // With laneSuu 8, "2" gives "Second" and "5" gives "5th".
                if (strParamSource.Equals(cnt.ToString()))
                {
                    retString = ToEnglishJyuni_FullName(cnt);
                    break;
                }
            }

            return retString;
        }

        /// <summary>
        /// 順位に英語小文字を付けて返す
        /// </summary>
        /// <param name="intParamPlace"></param>
        /// <returns></returns>
        internal string ToEnglishJyuni(int intParamPlace)
        {
            // "th" starts as the suffix for every place other than 1, 2 and 3. For example 4 gives
            // "4th".
            string retString = "th";

            if (intParamPlace.Equals(1))
            {
                retString = "1st";
            }
            else if (intParamPlace.Equals(2))
            {
                retString = "2nd";
            }
            else if (intParamPlace.Equals(3))
            {
                retString = "3rd";
            }
            else
            {
                retString = intParamPlace.ToString() + retString;
            }

            return retString;
        }

        /// <summary>
        /// 順位（フルスペル）に英語小文字を付けて返す
        /// </summary>
        /// <param name="intParamPlace"></param>
        /// <returns></returns>
        internal string ToEnglishJyuni_FullName(int intParamPlace)
        {
            // Only the first three places are spelled out. Other values use digits plus "th", so 4
            // gives "4th", not a spelled-out word.
            string retString = "th";

            if (intParamPlace.Equals(1))
            {
                retString = "First";
            }
            else if (intParamPlace.Equals(2))
            {
                retString = "Second";
            }
            else if (intParamPlace.Equals(3))
            {
                retString = "Third";
            }
            else
            {
                retString = intParamPlace.ToString() + retString;
            }

            return retString;
        }

        /// <summary>
        /// 数値の判定
        /// </summary>
        /// <param name="strParamSource"></param>
        /// <returns></returns>
        internal bool IsNumeric(string strParamSource)
        {
            // int.TryParse with its default style accepts optional surrounding white space and a
            // sign, so " -3 " is true, while "1.5", "" and null are false.
            int retValue = -1;
            bool retRes = int.TryParse(strParamSource, out retValue);
            return retRes;
        }

        /// <summary>
        /// 多バイト文字列の存在判定
        /// </summary>
        /// <param name="strParamSource"></param>
        /// <returns></returns>
        internal bool ExistsMultiByteString(string strParamSource)
        {
            bool bRet = false;

            // EUC-JP encodes ASCII in one byte and Japanese characters in more than one, so any
            // byte count larger than the character count means such a character is present. "abc"
            // is 3 chars and 3 bytes, giving false. "あ" is 1 char and 2 bytes, giving true, and
            // half-width katakana also counts because EUC-JP uses two bytes for it.
            System.Text.Encoding enc = System.Text.Encoding.GetEncoding("EUC-JP");

            if (strParamSource.Length != enc.GetByteCount(strParamSource))
            {
                bRet = true;
            }

            return bRet;
        }

        #endregion Public Methods
    }
}
