/*
 * Supplies the report-printing code with fixed integer codes, SQL text and static helpers that
 * read meet data and format it for print. Each Fill method builds a SqlDataAdapter from one of the
 * private query strings, binds @TAIKAINO and, for the per-round queries, @KYOGINO, @SUBNO and
 * @ROUNDNO, then fills a caller-named table in the caller's DataSet and returns that table's row
 * count, or 0 when anything throws. FillRecord, FillGameInformationResult and
 * FillGameInformationRecord then add a text column through ConvertFrom. ConvertFrom reads the
 * GenericCodeMap groups that the static constructor imports from an XML file before the first
 * method call. The other methods turn values into display strings or test strings for character
 * width.
 */
namespace MiteVio.DRADEBEX.MN01900
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;
    using System.Xml;

    using MiteVio.DRADEBEX.CoreGadgets.CodeMap;

    /// <summary>
    /// MiteVio.DRADEBEX.MN01900.Helper は、帳票印刷処理向けのヘルパー・クラスです。
    /// </summary>
    public static class Helper
    {
        /// <summary>
        /// 混成競技（総合）を表します。
        /// </summary>
        public const int Kongou = 0;

        /// <summary>
        /// 男子を表します。
        /// </summary>
        public const int Man = 1;

        /// <summary>
        /// 女子を表します。
        /// </summary>
        public const int Woman = 2;

        /// <summary>
        /// すべての競技を表します。
        /// </summary>
        public const int Syuall = 0;

        /// <summary>
        /// トラック競技を表します。
        /// </summary>
        public const int SyuTrack = 1;

        /// <summary>
        /// フィールド競技を表します。
        /// </summary>
        public const int SyuFiled = 2;

        /// <summary>
        /// 一次を表します。
        /// </summary>
        public const int Primary = 1;

        /// <summary>
        /// 準々決勝を表します。
        /// </summary>
        public const int Qfinal = 2;

        /// <summary>
        /// 準決勝を表します。
        /// </summary>
        public const int Sfinal = 3;

        /// <summary>
        /// 決勝を表します。
        /// </summary>
        public const int Final = 6;

        /// <summary>
        /// タイムレースを表します。
        /// </summary>
        public const int TimeRaces = 5;

        /// <summary>
        /// 教員審判を表します。
        /// </summary>
        public const int ROUNDMY = 6;

        /// <summary>
        /// 1：トラックを表します。
        /// </summary>
        public const int Tracks = 1;

        /// <summary>
        /// 3：リレー競技を表します。
        /// </summary>
        public const int Relays = 3;

        /// <summary>
        /// 4：跳躍競技を表します。
        /// </summary>
        public const int Jumps = 4;

        /// <summary>
        /// 5：高跳競技を表します。
        /// </summary>
        public const int HighJump = 5;

        /// <summary>
        /// 6：投擲競技を表します。
        /// </summary>
        public const int Throws = 6;

        /// <summary>
        /// 混成を表します。
        /// </summary>
        public const int Mix = 7;

        /// <summary>
        /// 大会未開始
        /// </summary>
        public const int TAIKAINOST = 0;

        /// <summary>
        /// 大会開始
        /// </summary>
        public const int TAIKAIST = 1;

        /// <summary>
        /// 大会終了
        /// </summary>
        public const int TAIKAIEND = 2;

        /// <summary>
        /// 未進行
        /// </summary>
        public const int KumiNOST = 0;

        /// <summary>
        /// 競技終了
        /// </summary>
        public const int Kumiend = 1;

        /// <summary>
        /// すべての競技終了
        /// </summary>
        public const int Kumiallend = 2;

        /// <summary>
        /// 未確定
        /// </summary>
        public const int Uncompletion = 6;

        /// <summary>
        /// 審議中
        /// </summary>
        public const int Consideration = 7;

        /// <summary>
        /// 入力中
        /// </summary>
        public const int KumiInput = 9;

        /// <summary>
        /// ｱﾚｲ
        /// </summary>
        public const int KumiArfa = 10;

        /// <summary>
        /// 未進行
        /// </summary>
        public const int RollcallNOST = 0;

        /// <summary>
        /// 競技終了
        /// </summary>
        public const int Rollcallend = 1;

        /// <summary>
        /// すべての競技終了
        /// </summary>
        public const int RollAllend = 2;

        /// <summary>
        /// 点呼未完了
        /// </summary>
        public const int UnRollcall = 6;

        /// <summary>
        /// 入力中
        /// </summary>
        public const int RollInput = 9;

        /// <summary>
        /// 未進行
        /// </summary>
        public const int KyogiNOST = 0;

        /// <summary>
        /// 競技終了
        /// </summary>
        public const int Kyogiend = 1;

        /// <summary>
        /// すべての競技終了
        /// </summary>
        public const int Kyogiallend = 2;

        /// <summary>
        /// 順位
        /// </summary>
        public const int Ranking = 11;

        /// <summary>
        /// 競技中
        /// </summary>
        public const int KyogiInput = 9;

        /// <summary>
        /// ベスト８
        /// </summary>
        public const int Best8ing = 10;

        /// <summary>
        /// 1:秒
        /// </summary>
        public const int Byo = 1;

        /// <summary>
        /// 2:分秒
        /// </summary>
        public const int Funbyo = 2;

        /// <summary>
        /// 3:時分秒
        /// </summary>
        public const int Jifunbyo = 3;

        /// <summary>
        /// 5:m cm
        /// </summary>
        public const int Mcm = 5;

        /// <summary>
        /// 6:点
        /// </summary>
        public const int Ten = 6;

        /// <summary>
        /// 1:出場
        /// </summary>
        public const int Pation = 1;

        /// <summary>
        /// 2:欠場・棄権
        /// </summary>
        public const int Absentee = 2;

        /// <summary>
        /// 1:順位
        /// </summary>
        public const int Rank = 1;

        /// <summary>
        /// 2:抽選
        /// </summary>
        public const int Alpha = 2;

        /// <summary>
        /// 次大会八強へ進出
        /// </summary>
        public const int bt8advance = 8;

        /// <summary>
        /// プレーオフ
        /// </summary>
        public const int PlayOff = 8;

        /// <summary>
        /// 3 試技3回
        /// </summary>
        public const int Sigi3 = 3;

        /// <summary>
        /// 6 試技6回
        /// </summary>
        public const int Sigi6 = 6;

        /// <summary>
        /// HOK, HNG, HPASS and HGIVEUP have no summary and take the consecutive values 1 to 4. Some
        /// groups above reuse a value across their members, such as Final and ROUNDMY, both 6, or
        /// bt8advance and PlayOff, both 8. A test against one member of such a pair therefore also
        /// matches the other.
        /// </summary>
        public const int HOK = 1;

        public const int HNG = 2;

        public const int HPASS = 3;

        public const int HGIVEUP = 4;

        /// <summary>
        /// ｺﾝﾋﾟ配信確認画面
        /// </summary>
        public const int Comchara = 3;

        /// <summary>
        /// ｺﾝﾋﾟ成績入力画面
        /// </summary>
        public const int Comset = 5;

        /// <summary>
        /// SEEDNO
        /// </summary>
        public const int SEEDNO = 0;

        /// <summary>
        /// 1:SEEDKYOGI
        /// </summary>
        public const int SEEDKYOGI = 1;

        /// <summary>
        /// 印刷種類 組合せ
        /// </summary>
        public const int KumiPrq = 1;

        /// <summary>
        /// 印刷種類 順位
        /// </summary>
        public const int RankingPrq = 2;

        /// <summary>
        /// 印刷種類 点呼
        /// </summary>
        public const int RollcallPrq = 4;

        /// <summary>
        /// 印刷種類 成績
        /// </summary>
        public const int ResultPrq = 5;

        /// <summary>
        /// 印刷種類 タイムレース帳票
        /// </summary>
        public const int TimeRacePrq = 6;

        /// <summary>
        /// 印刷種類 混成
        /// </summary>
        public const int KonseiPrq = 7;

        /// <summary>
        /// 印刷種類 対校得点表
        /// </summary>
        public const int TaikoPrq = 8;

        /// <summary>
        /// 印刷種類 競技場コンディション
        /// </summary>
        public const int ConditionPrq = 9;

        /// <summary>
        /// 印刷種類 行事予定表
        /// </summary>
        public const int TimeTablePrq = 10;

        /// <summary>
        /// 印刷種類 競技予定表
        /// </summary>
        public const int KyogiTablePrq = 11;

        /// <summary>
        /// 電光掲示板カラー選択
        /// </summary>
        public const int DenkoColor = 16;

        /// <summary>
        /// 大会コード：浜山
        /// </summary>
        public const int Hamayama = 1;

        /// <summary>
        /// 大会コード：熊谷
        /// </summary>
        public const int Kumagaya = 2;

        /// <summary>
        /// 大会コード：熊谷７
        /// </summary>
        public const int Kumagaya7 = 15;

        /// <summary>
        /// 大会コード：三重
        /// </summary>
        public const int Mie = 3;

        /// <summary>
        /// 大会コード：大分
        /// </summary>
        public const int Ooita = 4;

        /// <summary>
        /// 大会コード：浜山カナ
        /// </summary>
        public const int HamayamaKana = 5;

        /// <summary>
        /// 大会コード：笠松
        /// </summary>
        public const int Kasamatsu = 6;

        /// <summary>
        /// 大会コード：笠松マジックなし
        /// </summary>
        public const int KasaKana = 7;

        /// <summary>
        /// 大会コード：草薙
        /// </summary>
        public const int Kusanagi = 8;

        /// <summary>
        /// 大会コード：足高
        /// </summary>
        public const int Ashitaka = 9;

        /// <summary>
        /// 大会コード：宮城
        /// </summary>
        public const int Miyagi = 10;

        /// <summary>
        /// 大会コード：広島
        /// </summary>
        public const int Hiroshima = 11;

        /// <summary>
        /// 大会コード：広島ｶﾅ
        /// </summary>
        public const int HiroshimaKana = 12;

        /// <summary>
        /// 大会コード：木瀬
        /// </summary>
        public const int Kose = 13;

        /// <summary>
        /// 大会コード：木瀬ｶﾅ
        /// </summary>
        public const int KoseKana = 14;

        /// <summary>
        /// 大会コード：刈谷
        /// </summary>
        public const int Kariya = 16;

        /// <summary>
        /// 大会コード：福生
        /// </summary>
        public const int huse = 17;

        /// <summary>
        /// 大会コード：福生分数計時なし
        /// </summary>
        public const int huse_ank = 18;

        /// <summary>
        /// 開始中継
        /// </summary>
        public const int TrackStart = 1;

        /// <summary>
        /// 結果中継
        /// </summary>
        public const int TrackResult = 2;

        /// <summary>
        /// トラック補足情報中継
        /// </summary>
        public const int TrackPlus = 3;

        /// <summary>
        /// 順位情報中継
        /// </summary>
        public const int TrackOrder = 4;

        /// <summary>
        /// 開始中継（混成用）
        /// </summary>
        public const int TrackMixStart = 5;

        /// <summary>
        /// 結果中継（混成用）
        /// </summary>
        public const int TrackMixResult = 6;

        /// <summary>
        /// 開始中継
        /// </summary>
        public const int FieldStart = 7;

        /// <summary>
        /// 結果中継
        /// </summary>
        public const int FieldResult = 8;

        /// <summary>
        /// フィールドベスト８中継
        /// </summary>
        public const int FieldBest8 = 9;

        /// <summary>
        /// フィールド決定中継
        /// </summary>
        public const int FieldKettei = 10;

        /// <summary>
        /// 開始中継（混成用）
        /// </summary>
        public const int FieldMixStart = 11;

        /// <summary>
        /// 結果中継（混成用）
        /// </summary>
        public const int FieldMixResult = 12;

        /// <summary>
        /// 混成総合得点中継
        /// </summary>
        public const int KonseiTotal = 13;

        /// <summary>
        /// 対校得点表中継１
        /// </summary>
        public const int Taiko1 = 14;

        /// <summary>
        /// 対校得点表中継２
        /// </summary>
        public const int Taiko2 = 15;

        /// <summary>
        /// 状態中継
        /// </summary>
        public const int Condition = 16;

        /// <summary>
        /// 競技予定中継
        /// </summary>
        public const int Kyogi = 17;

        /// <summary>
        /// 合算タイム中継
        /// </summary>
        public const int Gassan = 18;

        /// <summary>
        /// トラック中間中継
        /// </summary>
        public const int TrackLap = 19;

        /// <summary>
        /// 開始中継（ﾛｰﾄﾞ用）
        /// </summary>
        public const int RoadStart = 20;

        /// <summary>
        /// 結果中継（ﾛｰﾄﾞ用）
        /// </summary>
        public const int RoadResult = 21;

        /// <summary>
        /// ﾛｰﾄﾞ管門中継
        /// </summary>
        public const int RoadKanmonResult = 22;

        /// <summary>
        /// 開始中継（ﾛﾝｸﾞﾘﾚｰ用）
        /// </summary>
        public const int LongRelayStart = 23;

        /// <summary>
        /// 結果中継（ﾛﾝｸﾞﾘﾚｰ用）
        /// </summary>
        public const int LongRelayResult = 24;

        /// <summary>
        /// 結果中継区間記録（ﾛﾝｸﾞﾘﾚｰ用）
        /// </summary>
        public const int LongRelayKukanResult = 25;

        /// <summary>
        /// 順位中継（ﾛﾝｸﾞﾘﾚｰ用）
        /// </summary>
        public const int LongRelayOrder = 26;

        /// <summary>
        /// 開始中継（リレー用）
        /// </summary>
        public const int RelayStart = 27;

        /// <summary>
        /// 結果中継（リレー用）
        /// </summary>
        public const int RelayResult = 28;

        /// <summary>
        /// リレー補足情報中継
        /// </summary>
        public const int RelayPlus = 29;

        /// <summary>
        /// 順位情報中継（リレー用）
        /// </summary>
        public const int RelayOrder = 30;

        /// <summary>
        /// 跳躍開始
        /// </summary>
        public const int JumpOfLengthStart = 31;

        /// <summary>
        /// 跳躍結果
        /// </summary>
        public const int JumpOfLengthResult = 32;

        /// <summary>
        /// 跳躍ベスト８
        /// </summary>
        public const int JumpOfLengthBest8 = 33;

        /// <summary>
        /// 混成開始
        /// </summary>
        public const int JumpOfLengthMixStart = 35;

        /// <summary>
        /// 混成結果
        /// </summary>
        public const int JumpOfLengthMixResult = 36;

        /// <summary>
        /// 所属
        /// </summary>
        public const int Syozokus = 1;

        /// <summary>
        /// 所属地
        /// </summary>
        public const int Syozokutis = 2;

        /// <summary>
        /// 総合
        /// </summary>
        public const int Sougou = 0;

        /// <summary>
        /// トラック
        /// </summary>
        public const int TrackTaikou = 1;

        /// <summary>
        /// フィールド
        /// </summary>
        public const int FieldTaikou = 2;

        /// <summary>
        /// 混成
        /// </summary>
        public const int KonseiTaiko = 3;

        /// <summary>
        /// 開始
        /// </summary>
        public const int DenkoStart = 0;

        /// <summary>
        /// 結果
        /// </summary>
        public const int DenkoResult = 1;

        /// <summary>
        /// ベスト８
        /// </summary>
        public const int DenkoBest8 = 2;

        /// <summary>
        /// 順位
        /// </summary>
        public const int DenkoJyuni = 3;

        /// <summary>
        /// ｱﾚｲ
        /// </summary>
        public const int DenkoArfa = 4;

        /// <summary>
        /// ﾛｰﾄﾞ
        /// </summary>
        public const int DenkoRoad = 5;

        /// <summary>
        /// レーン
        /// </summary>
        public const int DenkoLane = 0;

        /// <summary>
        /// 順位で表示
        /// </summary>
        public const int DenkoRank = 1;

        /// <summary>
        /// 電子計時
        /// </summary>
        public const int Elect = 1;

        /// <summary>
        /// 手動計時
        /// </summary>
        public const int Manual = 2;

        /// <summary>
        /// 通常種目
        /// </summary>
        public const int Normal = 0;

        /// <summary>
        /// 特殊種目
        /// </summary>
        public const int Special = 1;

        /// <summary>
        /// SP８
        /// </summary>
        public const int Special8 = 20;

        /// <summary>
        /// 通常種目
        /// </summary>
        public const int DisNormal = 0;

        /// <summary>
        /// Ｂ８
        /// </summary>
        public const int DisBest8 = 1;

        /// <summary>
        /// 特殊種目順位
        /// </summary>
        public const int DisRank = 2;

        /// <summary>
        /// アレン
        /// </summary>
        public const int DisArfa = 3;

        /// <summary>
        /// 順位
        /// </summary>
        public const int DisRanking = 4;

        /// <summary>
        /// レーン
        /// </summary>
        public const int DisLane = 0;

        /// <summary>
        /// 順位
        /// </summary>
        public const int DisJyuni = 1;

        /// <summary>
        /// JUMPで使うスリープ時間（ms）
        /// </summary>
        public const int JumpSleep = 50;

        /// <summary>
        /// JUMP競技見出し用
        /// </summary>
        public const int JumpSleep2 = 1000;

        /// <summary>
        /// レーンを表示する
        /// </summary>
        public const int ResultLane = 0;

        /// <summary>
        /// 順位を表示する
        /// </summary>
        public const int ResultJyuni = 1;

        /// <summary>
        /// 混成競技の最大値
        /// </summary>
        public const int KonseiMax = 10;

        /// <summary>
        /// 対校得点表のプログラム内での開催要領リスト
        /// </summary>
        public const int ProgramLst = 3;

        /// <summary>
        /// 対校得点表の結果行リスト
        /// </summary>
        public const int ResultLst = 5;

        /// <summary>
        /// 表示文字数
        /// </summary>
        public const int MaxTaiResult = 16;

        /// <summary>
        /// リストの文字数
        /// </summary>
        public const int MaxOrder = 16;

        /// <summary>
        /// トラック帳票のページ設定値
        /// </summary>
        public const int RepTrackPage = 74;

        /// <summary>
        /// 跳躍帳票のページ設定値
        /// </summary>
        public const int RepJumpPage = 68;

        /// <summary>
        /// リレー帳票のページ設定値
        /// </summary>
        public const int RepRelayPage = 76;

        /// <summary>
        /// 帳票のページ設定値の最大
        /// </summary>
        public const int RepMaxPage = 76;

        /// <summary>
        /// 組分け帳票のページ設定値
        /// </summary>
        public const int RepWakePage = 58;

        /// <summary>
        /// Returns one row per KUMINO of the round chosen by the four parameters, joined to its
        /// round, event and master rows. TBL_RESULT is left-joined only through its JYUNI = 1 rows,
        /// so a KUMINO with no such result still appears, with NULL EXTEND1 to EXTEND5.
        /// TYAKUDORIPLUS is NULL when TYAKUDORI and PLUS are both 0, the bare TYAKUDORI when only
        /// PLUS is 0, and otherwise the two joined by '+'. For example, 2 and 0 give '2', and 2 and
        /// 3 give '2+3'. KAZE takes EXTEND1 only for SYUMOKUKUBUN 1 or 6; otherwise it is '--'.
        /// </summary>
        private const string GameInformationPropertySQLString = "select b.TAIKAINO, b.KYOGINO, b.SUBNO, b.ROUNDNO, b.KUMISUU," +
            " c.KUMINO, b.KYOGIFLG, b.KUMIWAKEFLG, a.KYOGIMEI, b.ROUNDMEI," +
            " (case when b.TYAKUDORI = 0 and b.PLUS = 0 then NULL when b.PLUS = 0 then cast(b.TYAKUDORI as varchar) else cast(b.TYAKUDORI as varchar) + '+' + cast(b.PLUS as varchar) end) as TYAKUDORIPLUS," +
            " b.TUKAKIROKU, (case when (d.SYUMOKUKUBUN = 1 or d.SYUMOKUKUBUN = 6) and tr.extend1 is not null then tr.extend1 else '--' end) as KAZE, tr.EXTEND1, tr.EXTEND2, tr.EXTEND3, tr.EXTEND4, tr.EXTEND5, d.SYUMOKUKUBUN" +
            " from TBL_KYOGI a, TBL_ROUND b, TBL_SYUMOKU_MASTER d, TBL_KUMI c left outer join TBL_RESULT tr on c.TAIKAINO = tr.TAIKAINO and c.KYOGINO = tr.KYOGINO and c.SUBNO = tr.SUBNO and c.ROUNDNO = tr.ROUNDNO and c.KUMINO = tr.KUMINO and tr.JYUNI = 1" +
            " where a.TAIKAINO = b.TAIKAINO and a.KYOGINO = b.KYOGINO and c.TAIKAINO = b.TAIKAINO and c.KYOGINO = b.KYOGINO and c.SUBNO = b.SUBNO" +
            " and c.ROUNDNO = b.ROUNDNO and d.SYUMOKUNO = a.SYUMOKUNO and b.TAIKAINO = @TAIKAINO and b.KYOGINO = @KYOGINO and b.SUBNO = @SUBNO and b.ROUNDNO = @ROUNDNO";

        /// <summary>
        /// Lists every TBL_LANE row of the round across all KUMINO values, sorted by KUMINO and
        /// then LANE. TBL_RESULT is left-joined per lane, so a lane without a result keeps KIROKU,
        /// JYUNI, PLUS and the rest as NULL. NUMBER is NUMBER2 as text when NUMBER1 is NULL or
        /// empty, and otherwise NUMBER1 followed by NUMBER2, so 'A' and 12 give 'A12'. The C# '\n'
        /// puts a real line break inside the SQL literal, which makes NAME and SYOZOKU two-line
        /// values. Under SQL Server's default concatenation, a NULL part makes the whole value
        /// NULL.
        /// </summary>
        private const string GameInformationResultSQLString = "select a.TAIKAINO, a.KYOGINO, a.SUBNO, a.ROUNDNO, a.KUMINO, a.LANE, e.KYOGISYAFLG, a.SYUKKETU, e.KYOGISYANO," +
            " (case when e.NUMBER1 is null or e.NUMBER1 = '' then cast(e.NUMBER2 as varchar) else e.NUMBER1 + cast(e.NUMBER2 as varchar) end) as NUMBER," +
            " (e.KYOGISYAKANA + '\n' + e.KYOGISYAMEI) as NAME, (f.SYOZOKURYAKU + '\n' + g.SYOZOKUTIMEI) as SYOZOKU," +
            " b.KIROKU, b.JYUNI, b.RCOMMENT, b.PLUS, b.RANK, b.SANKOKIROKU, (case when (d.SYUMOKUKUBUN = 1 or d.SYUMOKUKUBUN = 2 or d.SYUMOKUKUBUN = 3 or d.SYUMOKUKUBUN = 5 or d.SYUMOKUKUBUN = 6 or d.SYUMOKUKUBUN = 7) and b.EXTEND3 is not null then b.EXTEND3 else NULL end) as POINT " +
            " from TBL_LANE a left outer join TBL_RESULT b on a.TAIKAINO = b.TAIKAINO and a.KYOGINO = b.KYOGINO and a.SUBNO = b.SUBNO and a.ROUNDNO = b.ROUNDNO and a.KUMINO = b.KUMINO and a.LANE = b.LANE, TBL_KYOGI c join TBL_SYUMOKU_MASTER d on c.SYUMOKUNO = d.SYUMOKUNO, TBL_KYOGISYA e left outer join TBL_SYOZOKU f on f.SYOZOKUNO = e.SYOZOKUNO1 and e.TAIKAINO = f.TAIKAINO left outer join TBL_SYOZOKUTI g on g.SYOZOKUTINO = f.SYOZOKUTINO" +
            " where a.TAIKAINO = @TAIKAINO and a.KYOGINO = @KYOGINO and a.SUBNO = @SUBNO" +
            " and a.ROUNDNO = @ROUNDNO and c.TAIKAINO = @TAIKAINO and c.KYOGINO = @KYOGINO" +
            " and e.KYOGISYANO = a.KYOGISYANO and e.TAIKAINO = @TAIKAINO" +
            " order by a.KUMINO, a.LANE";

        /// <summary>
        /// Returns the TBL_RESULT_LAP rows of the round together with LAPMEI from TBL_LAP_MASTER.
        /// Competitor details come from the derived table dd, matched on KUMINO and on the composed
        /// NUMBER text. A lap row's NUMBER must therefore equal NUMBER1 followed by NUMBER2 exactly
        /// to get NAME and SYOZOKU; an unmatched lap row keeps them NULL. There is no ORDER BY, so
        /// the server decides the row order.
        /// </summary>
        private const string GameInformationLapSQLString = "select cc.TAIKAINO, cc.KYOGINO, cc.SUBNO, cc.ROUNDNO, cc.KUMINO, bb.LAPMEI, cc.KIROKU, cc.NUMBER, dd.NAME, dd.SYOZOKU" +
            " from TBL_LAP_MASTER bb, TBL_RESULT_LAP cc left outer join (select a.KUMINO, (case when e.NUMBER1 is null or e.NUMBER1 = '' then cast(e.NUMBER2 as varchar) else e.NUMBER1 + cast(e.NUMBER2 as varchar) end) as NUMBER, (e.KYOGISYAKANA + '\n' + e.KYOGISYAMEI) as NAME, (f.SYOZOKURYAKU + '\n' + g.SYOZOKUTIMEI) as SYOZOKU from TBL_LANE a, TBL_KYOGI c, TBL_KYOGISYA e left outer join TBL_SYOZOKU f on f.SYOZOKUNO = e.SYOZOKUNO1 and e.TAIKAINO = f.TAIKAINO left outer join TBL_SYOZOKUTI g on g.SYOZOKUTINO = f.SYOZOKUTINO where a.TAIKAINO = @TAIKAINO and a.KYOGINO = @KYOGINO and a.SUBNO = @SUBNO and a.ROUNDNO = @ROUNDNO and c.TAIKAINO = @TAIKAINO and c.KYOGINO = @KYOGINO and e.KYOGISYANO = a.KYOGISYANO and e.TAIKAINO = @TAIKAINO) dd on cc.NUMBER = dd.NUMBER and cc.KUMINO = dd.KUMINO" +
            " where bb.LAPNO = cc.LAPNO and cc.TAIKAINO = @TAIKAINO and cc.KYOGINO = @KYOGINO and cc.SUBNO = @SUBNO" +
            " and cc.ROUNDNO = @ROUNDNO";

        private const string GameInformationRecordSQLString = "select b.SYUBETUNO, a.SENSYUMEI, a.KIROKU, a.HIDUKE from TBL_REKIDAI a, TBL_KYOGI b where a.TAIKAINO = b.TAIKAINO and a.KYOGINO = b.KYOGINO and a.TAIKAINO = @TAIKAINO and a.SABUNO = @SABUNO and a.KYOGINO = @KYOGINO order by HIDUKE";

        /// <summary>
        /// Returns the TBL_ORDER rows of one round sorted by soujun, with NUMBER, NAME and SYOZOKU
        /// built as in the lane query. All four tables are inner-joined here. A competitor whose
        /// TBL_SYOZOKU or TBL_SYOZOKUTI row is missing therefore yields no row, where the lane
        /// query keeps the row and leaves SYOZOKU NULL.
        /// </summary>
        private const string GameInformationOrderSQLString = "select a.KUMINO, a.LANE, a.soujun," +
            " (case when b.number1 is null or b.number1 = '' then cast(b.number2 as varchar) else b.number1 + cast(b.number2 as varchar) end) as NUMBER, (b.KYOGISYAKANA + '\n' + b.KYOGISYAMEI) as NAME, (c.syozokuryaku + '\n' + d.syozokutimei) as SYOZOKU" +
            " from TBL_ORDER a, TBL_KYOGISYA b, TBL_SYOZOKU c, TBL_SYOZOKUTI d" +
            " where c.taikaino = a.taikaino and c.syozokuno = b.syozokuno1 and c.syozokutino = d.syozokutino" +
            " and a.taikaino = b.taikaino and a.kyogisyano = b.kyogisyano" +
            " and a.taikaino = @TAIKAINO and a.subno = @SUBNO and a.roundno = @ROUNDNO" +
            " and a.kyogino = @KYOGINO" +
            " order by a.soujun";

        /// <summary>
        /// Because of DISTINCT, gives each KYOGINO that has rows in TBL_KONSEI_SYUKEI for the meet
        /// once, with its KYOGIMEI. There is no ORDER BY.
        /// </summary>
        private const string MixedRaceGameListSQLString = "select distinct a.TAIKAINO, a.KYOGINO, b.KYOGIMEI from TBL_KONSEI_SYUKEI a, TBL_KYOGI b where a.TAIKAINO = @TAIKAINO and b.TAIKAINO = @TAIKAINO" +
            " and b.KYOGINO = a.KYOGINO";

        /// <summary>
        /// All combined-event totals for the meet come back in one table with a KYOGINO column and
        /// no ORDER BY. Grouping by event and sorting are left to the report.
        /// </summary>
        private const string MixedRaceResultSQLString = "select a.TAIKAINO, a.KYOGINO, a.JYUNI, a.TOKUTEN, a.RCOMMENT," +
            " (case when e.NUMBER1 is null or e.NUMBER1 = '' then cast(e.NUMBER2 as varchar) else e.NUMBER1 + cast(e.NUMBER2 as varchar) end) as NUMBER," +
            " (e.KYOGISYAKANA + '\n' + e.KYOGISYAMEI) as NAME, (f.SYOZOKURYAKU + '\n' + g.SYOZOKUTIMEI) as SYOZOKU" +
            " from TBL_KONSEI_SYUKEI a, TBL_KYOGISYA e left outer join TBL_SYOZOKU f on f.SYOZOKUNO = e.SYOZOKUNO1 and e.TAIKAINO = f.TAIKAINO left outer join TBL_SYOZOKUTI g on g.SYOZOKUTINO = f.SYOZOKUTINO" +
            " where a.TAIKAINO = @TAIKAINO and e.TAIKAINO = @TAIKAINO and e.KYOGISYANO = a.KYOGISYANO";

        /// <summary>
        /// Sorts the condition rows by HIDUKE, read with CONVERT style 111 (yyyy/mm/dd), and then
        /// by JIKOKU, read with style 108 (hh:mi:ss). A stored value that doesn't fit its style
        /// makes the query fail, and FillConditionInformation then returns 0. BASYO comes back as
        /// its raw code; ConvertFrom has a BASYO branch that turns it into text.
        /// </summary>
        private const string ConditionInformationSQLString = "select HIDUKE, JIKOKU, TENKI, KION, SITUDO, FUSOKU, FUKO, KIATU, BASYO" +
            " from TBL_CONDITION where TAIKAINO = @TAIKAINO order by CONVERT(datetime, HIDUKE, 111), CONVERT(datetime, JIKOKU, 108)";

        /// <summary>
        /// Returns the TBL_TIMERACE rows of every event in the meet, each matched to its
        /// TBL_KYOGISYA row through SENSYUNO. The join is inner, so a SENSYUNO with no competitor
        /// row drops out. There is no event filter and no ORDER BY, so a report for one event must
        /// pick its rows by KYOGINO.
        /// </summary>
        private const string TimeRaceResultSQLString = "select a.TAIKAINO, a.KYOGINO, a.JYUNI," +
            " (case when e.NUMBER1 is null or e.NUMBER1 = '' then cast(e.NUMBER2 as varchar) else e.NUMBER1 + cast(e.NUMBER2 as varchar) end) as NUMBER," +
            " (e.KYOGISYAKANA + '\n' + e.KYOGISYAMEI) as NAME, (f.SYOZOKURYAKU + '\n' + g.SYOZOKUTIMEI) as SYOZOKU," +
            " a.KIROKU, a.RCOMMENT" +
            " from TBL_TIMERACE a, TBL_KYOGISYA e left outer join TBL_SYOZOKU f on f.SYOZOKUNO = e.SYOZOKUNO1 and e.TAIKAINO = f.TAIKAINO left outer join TBL_SYOZOKUTI g on g.SYOZOKUTINO = f.SYOZOKUTINO" +
            " where a.TAIKAINO = @TAIKAINO and e.TAIKAINO = @TAIKAINO and e.KYOGISYANO = a.SENSYUNO";

        /// <summary>
        /// Gives each KYOGINO present in TBL_TIMERACE for the meet once, with KYOGIMEI and in no
        /// set order; its KYOGINO values can split the meet-wide time-race rows by event.
        /// </summary>
        private const string TimeRaceGameListSQLString = "select distinct a.TAIKAINO, a.KYOGINO, b.KYOGIMEI from TBL_TIMERACE a, TBL_KYOGI b" +
            " where a.TAIKAINO = @TAIKAINO and b.TAIKAINO = @TAIKAINO and b.KYOGINO = a.KYOGINO";

        /// <summary>
        /// Works like GameInformationRecordSQLString for the whole meet: it has no KYOGINO or
        /// SABUNO filter and adds KYOGINO to the output, so rows of different events can still be
        /// separated after the HIDUKE sort.
        /// </summary>
        private const string RecordSQLString = "select b.SYUBETUNO, a.SENSYUMEI, a.KIROKU, a.HIDUKE, a.KYOGINO" +
            " from TBL_REKIDAI a, TBL_KYOGI b where a.TAIKAINO = b.TAIKAINO and a.KYOGINO = b.KYOGINO and a.TAIKAINO = @TAIKAINO order by HIDUKE";

        /// <summary>
        /// Works like GameInformationOrderSQLString with the same inner joins, but filters only on
        /// taikaino. Rows of all events and rounds therefore come back interleaved in a single
        /// soujun order.
        /// </summary>
        private const string OrderSQLString = "select a.KUMINO, a.LANE, a.soujun," +
            " (case when b.number1 is null or b.number1 = '' then cast(b.number2 as varchar) else b.number1 + cast(b.number2 as varchar) end) as NUMBER, (b.KYOGISYAKANA + '\n' + b.KYOGISYAMEI) as NAME, (c.syozokuryaku + '\n' + d.syozokutimei) as SYOZOKU" +
            " from TBL_ORDER a, TBL_KYOGISYA b, TBL_SYOZOKU c, TBL_SYOZOKUTI d" +
            " where c.taikaino = a.taikaino and c.syozokuno = b.syozokuno1 and c.syozokutino = d.syozokutino" +
            " and a.taikaino = b.taikaino and a.kyogisyano = b.kyogisyano" +
            " and a.taikaino = @TAIKAINO" +
            " order by a.soujun";

        /// <summary>
        /// CONDITION_INFORMATION_TABLE は、競技場コンディションデータ情報テーブルの名称です。
        /// </summary>
        public const string CONDITION_INFORMATION_TABLE = "ConditionInformation";

        /// <summary>
        /// TIME_RACE_RESULT_TABLE は、タイムレース成績データ情報テーブルの名称です。
        /// </summary>
        public const string TIME_RACE_RESULT_TABLE = "TimeRaceResult";

        /// <summary>
        /// TIME_RACE_GAME_LIST_TABLE は、タイムレース対象競技一覧データ情報テーブルの名称です。
        /// </summary>
        public const string TIME_RACE_GAME_LIST_TABLE = "TimeRaceGameList";

        /// <summary>
        /// MIXED_RACE_RESULT_TABLE は、混成競技成績データ情報テーブルの名称です。
        /// </summary>
        public const string MIXED_RACE_RESULT_TABLE = "MixedRaceResult";

        /// <summary>
        /// MIXED_RACE_GAME_LIST_TABLE は、混成競技成績対象競技一覧データ情報テーブルの名称です。
        /// </summary>
        public const string MIXED_RACE_GAME_LIST_TABLE = "MixedRaceGameList";

        /// <summary>
        /// GAME_INFORMATION_LAP_TABLE は、競技成績（中間）データ情報テーブルの名称です。
        /// </summary>
        public const string GAME_INFORMATION_LAP_TABLE = "GameInformationLap";

        /// <summary>
        /// GAME_INFORMATION_RESULT_TABLE は、競技成績（競技者）データ情報テーブルの名称です。
        /// </summary>
        public const string GAME_INFORMATION_RESULT_TABLE = "GameInformationResult";

        /// <summary>
        /// GAME_INFORMATION_PROPERTY_TABLE は、競技成績（基本）データ情報テーブルの名称です。
        /// </summary>
        public const string GAME_INFORMATION_PROPERTY_TABLE = "GameInformationProperty";

        /// <summary>
        /// GAME_INFORMATION_RECORD_TABLE は、競技成績（記録）データ情報テーブルの名称です。
        /// </summary>
        public const string GAME_INFORMATION_RECORD_TABLE = "GameInformationRecord";

        /// <summary>
        /// GAME_INFORMATION_ORDER_TABLE は、競技成績（順位）データ情報テーブルの名称です。
        /// </summary>
        public const string GAME_INFORMATION_ORDER_TABLE = "GameInformationOrder";

        /// <summary>
        /// RECORD_TABLE は、記録データ情報テーブルの名称です。
        /// </summary>
        public const string RECORD_TABLE = "Record";

        /// <summary>
        /// ORDER_TABLE は、順位データ情報テーブルの名称です。
        /// </summary>
        public const string ORDER_TABLE = "Order";

        /// <summary>
        /// Initializes the <see cref="Helper"/> class.
        /// </summary>
        static Helper()
        {
            // Runs once, before the first call to any Helper method. Reading a const such as
            // Helper.Man doesn't trigger it, because a const's value is compiled into the calling
            // code. If the load or the import throws, the type fails to initialize. Every later
            // Helper method call then throws TypeInitializationException, including SafeToString
            // and the string helpers that never touch the code map.
            XmlDocument doc = new XmlDocument();
            // The relative, backslash-separated path is resolved against the process's current
            // directory, so the working directory at start-up decides whether the file is found.
            doc.Load(@"Configurations\FixedConfiguration.xml");
            // Only the root element's first child node goes to GenericCodeMap.Import. XmlDocument
            // keeps comment nodes, so an XML comment placed before that element would become
            // FirstChild instead. Every GroupOf lookup in ConvertFrom reads the groups loaded
            // here.
            GenericCodeMap.Import(doc.DocumentElement.FirstChild);
        }

        /// <summary>
        /// 指定された値を文字列に置き換えます。
        /// </summary>
        ///
        /// <param name="obj">変換の対象オブジェクトを指定します。
        ///
        /// <para>変換の対象オブジェクトを指定します。</para></param>
        /// <param name="defaultValue">既定値を指定します。
        ///
        /// <para>既定値を指定します。</para></param>
        ///
        /// <returns>置き換えられた文字列を返却します。</returns>
        public static string SafeToString(object obj, object defaultValue)
        {
            // If either ToString call throws, the exception lands in the empty catch and the
            // method returns the empty string.
            try
            {
                // A value counts as missing when it is null or its ToString is empty, which
                // includes DBNull.Value. obj is returned when present, otherwise defaultValue,
                // otherwise ''. For example, SafeToString(DBNull.Value, '--') gives '--',
                // SafeToString(0, '--') gives '0', and SafeToString(null, null) gives ''.
                return (obj == null || obj.ToString().Length == 0) ? ((defaultValue == null || defaultValue.ToString().Length == 0)
                    ? "" : defaultValue.ToString()) : obj.ToString();
            }
            catch { }

            return "";
        }

        /// <summary>
        /// 競技場コンディションデータ情報を取得し、指定した DataSet 内へ情報を転送します。
        /// </summary>
        ///
        /// <param name="connection">SqlConnection オブジェクトを指定します。
        ///
        /// <para>データ取得に使用する SqlConnection オブジェクトを指定します。</para></param>
        /// <param name="tableName">格納先テーブル名を指定します。
        ///
        /// <para>通常は Helper.CONDITION_INFORMATION_TABLE を指定します。</para></param>
        /// <param name="data">格納先の DataSet を指定します。
        ///
        /// <para>取得したデータを格納する DataSet を指定します。</para></param>
        /// <param name="taikaino">大会コード。
        ///
        /// <para>大会コードを指定します。</para></param>
        ///
        /// <returns>取得に成功した場合は、レコード数を返却します。</returns>
        public static int FillConditionInformation(SqlConnection connection, string tableName, ref DataSet data, int taikaino)
        {
            // Every exception ends in the empty catch: a failed open, a SQL error or a null data
            // argument alike. A return of 0 therefore means either no rows or a failure, and the
            // caller can't tell which.
            try
            {
                // The adapter uses the caller's connection. Fill opens it if it is closed and
                // closes it again afterwards; a connection that is already open is left open.
                SqlDataAdapter adapter = new SqlDataAdapter(ConditionInformationSQLString, connection);

                // AddWithValue infers the type from the int argument, so @TAIKAINO is sent as an
                // Int.
                adapter.SelectCommand.Parameters.AddWithValue("@TAIKAINO", taikaino);

                // Fill creates the table named tableName if the DataSet lacks it, and otherwise
                // appends to it. No primary key is set, so a second call with the same name
                // doubles the rows instead of merging them.
                adapter.Fill(data, tableName);
                // The count covers the whole table, not just this call: a table that already holds
                // 5 rows and receives 5 more returns 10.
                return data.Tables[tableName].Rows.Count;
            }
            catch (Exception)
            {
            }
            return 0;
        }

        /// <summary>
        /// タイムレース成績データ情報を取得し、指定した DataSet 内へ情報を転送します。
        /// </summary>
        ///
        /// <param name="connection">SqlConnection オブジェクトを指定します。
        ///
        /// <para>データ取得に使用する SqlConnection オブジェクトを指定します。</para></param>
        /// <param name="tableName">格納先テーブル名を指定します。
        ///
        /// <para>通常は Helper.TIME_RACE_RESULT_TABLE を指定します。</para></param>
        /// <param name="data">格納先の DataSet を指定します。
        ///
        /// <para>取得したデータを格納する DataSet を指定します。</para></param>
        /// <param name="taikaino">大会コード。
        ///
        /// <para>大会コードを指定します。</para></param>
        ///
        /// <returns>取得に成功した場合は、レコード数を返却します。</returns>
        public static int FillTimeRaceResult(
            SqlConnection connection, string tableName, ref DataSet data, int taikaino)
        {
            // Same pattern as FillConditionInformation: any exception gives 0, and the count
            // includes rows already in the named table.
            try
            {
                SqlDataAdapter adapter = new SqlDataAdapter(TimeRaceResultSQLString, connection);

                adapter.SelectCommand.Parameters.AddWithValue("@TAIKAINO", taikaino);

                // Rows of every time-race event arrive together, so a per-event report splits them
                // by KYOGINO, for example using the list from FillTimeRaceGameList.
                adapter.Fill(data, tableName);
                return data.Tables[tableName].Rows.Count;
            }
            catch (Exception)
            {
            }
            return 0;
        }

        /// <summary>
        /// タイムレース対象競技一覧データ情報を取得し、指定した DataSet 内へ情報を転送します。
        /// </summary>
        ///
        /// <param name="connection">SqlConnection オブジェクトを指定します。
        ///
        /// <para>データ取得に使用する SqlConnection オブジェクトを指定します。</para></param>
        /// <param name="tableName">格納先テーブル名を指定します。
        ///
        /// <para>通常は Helper.TIME_RACE_GAME_LIST_TABLE を指定します。</para></param>
        /// <param name="data">格納先の DataSet を指定します。
        ///
        /// <para>取得したデータを格納する DataSet を指定します。</para></param>
        /// <param name="taikaino">大会コード。
        ///
        /// <para>大会コードを指定します。</para></param>
        ///
        /// <returns>取得に成功した場合は、レコード数を返却します。</returns>
        public static int FillTimeRaceGameList(SqlConnection connection, string tableName, ref DataSet data, int taikaino)
        {
            try
            {
                SqlDataAdapter adapter = new SqlDataAdapter(TimeRaceGameListSQLString, connection);

                adapter.SelectCommand.Parameters.AddWithValue("@TAIKAINO", taikaino);

                // DISTINCT makes each KYOGINO appear once, so on an empty target table the count
                // equals the number of events that have time-race rows for the meet.
                adapter.Fill(data, tableName);
                return data.Tables[tableName].Rows.Count;
            }
            catch (Exception)
            {
            }
            return 0;
        }

        /// <summary>
        /// 記録データ情報を取得し、指定した DataSet 内へ情報を転送します。
        /// </summary>
        ///
        /// <param name="connection">SqlConnection オブジェクトを指定します。
        ///
        /// <para>データ取得に使用する SqlConnection オブジェクトを指定します。</para></param>
        /// <param name="tableName">格納先テーブル名を指定します。
        ///
        /// <para>通常は Helper.RECORD_TABLE を指定します。</para></param>
        /// <param name="data">格納先の DataSet を指定します。
        ///
        /// <para>取得したデータを格納する DataSet を指定します。</para></param>
        /// <param name="taikaino">大会コード。
        ///
        /// <para>大会コードを指定します。</para></param>
        ///
        /// <returns>取得に成功した場合は、レコード数を返却します。</returns>
        public static int FillRecord(SqlConnection connection, string tableName, ref DataSet data, int taikaino)
        {
            // Unlike the plain Fill methods, this one changes the table's schema after filling, so
            // the column step below can fail on its own after the rows are already in the DataSet.
            try
            {
                SqlDataAdapter adapter = new SqlDataAdapter(RecordSQLString, connection);

                adapter.SelectCommand.Parameters.AddWithValue("@TAIKAINO", taikaino);

                adapter.Fill(data, tableName);

                DataTable table = data.Tables[tableName];

                // 種別 is added after Fill because the query doesn't return it. After an earlier
                // call with the same tableName the column already exists, so AddRange throws
                // DuplicateNameException. The new rows stay appended, but the method returns 0.
                table.Columns.AddRange(new DataColumn[] { new DataColumn("種別", typeof(string)) });

                // Select() with no filter returns an array snapshot of the rows, so writing to
                // rows inside the loop doesn't disturb the enumeration. Rows from earlier fills of
                // the same table are converted again as well.
                foreach (DataRow row in table.Select())
                {
                    // A NULL SYUBETUNO reaches ConvertFrom as DBNull.Value, which Convert.ToInt32
                    // rejects, so that row's 種別 becomes ''.
                    row["種別"] = ConvertFrom(row["SYUBETUNO"], "SYUBETUNO");
                }

                // Counted after the conversion loop, so a return above 0 also means every row's 種別
                // was written.
                return data.Tables[tableName].Rows.Count;
            }
            catch (Exception)
            {
            }
            return 0;
        }

        /// <summary>
        /// 順位データ情報を取得し、指定した DataSet 内へ情報を転送します。
        /// </summary>
        ///
        /// <param name="connection">SqlConnection オブジェクトを指定します。
        ///
        /// <para>データ取得に使用する SqlConnection オブジェクトを指定します。</para></param>
        /// <param name="tableName">格納先テーブル名を指定します。
        ///
        /// <para>通常は Helper.ORDER_TABLE を指定します。</para></param>
        /// <param name="data">格納先の DataSet を指定します。
        ///
        /// <para>取得したデータを格納する DataSet を指定します。</para></param>
        /// <param name="taikaino">大会コード。
        ///
        /// <para>大会コードを指定します。</para></param>
        ///
        /// <returns>取得に成功した場合は、レコード数を返却します。</returns>
        public static int FillOrder(SqlConnection connection, string tableName, ref DataSet data, int taikaino)
        {
            // Fills the meet-wide order rows; no column is added after Fill.
            try
            {
                SqlDataAdapter adapter = new SqlDataAdapter(OrderSQLString, connection);

                adapter.SelectCommand.Parameters.AddWithValue("@TAIKAINO", taikaino);

                // As in the other plain Fill methods, the returned count is the table's full row
                // count, including rows from any earlier fill into the same table.
                adapter.Fill(data, tableName);
                return data.Tables[tableName].Rows.Count;
            }
            catch (Exception)
            {
            }
            return 0;
        }

        /// <summary>
        /// 混成競技成績対象競技一覧データ情報を取得し、指定した DataSet 内へ情報を転送します。
        /// </summary>
        ///
        /// <param name="connection">SqlConnection オブジェクトを指定します。
        ///
        /// <para>データ取得に使用する SqlConnection オブジェクトを指定します。</para></param>
        /// <param name="tableName">格納先テーブル名を指定します。
        ///
        /// <para>通常は Helper.MIXED_RACE_GAME_LIST_TABLE を指定します。</para></param>
        /// <param name="data">格納先の DataSet を指定します。
        ///
        /// <para>取得したデータを格納する DataSet を指定します。</para></param>
        /// <param name="taikaino">大会コード。
        ///
        /// <para>大会コードを指定します。</para></param>
        ///
        /// <returns>取得に成功した場合は、レコード数を返却します。</returns>
        public static int FillMixedRaceGameList(
            SqlConnection connection, string tableName, ref DataSet data, int taikaino)
        {
            // Same failure rule as the other Fill methods: any exception gives 0.
            try
            {
                SqlDataAdapter adapter = new SqlDataAdapter(MixedRaceGameListSQLString, connection);

                adapter.SelectCommand.Parameters.AddWithValue("@TAIKAINO", taikaino);

                // Gives one row per event found in the combined totals. Its KYOGINO values split
                // the meet-wide rows that FillMixedRaceResult returns.
                adapter.Fill(data, tableName);
                return data.Tables[tableName].Rows.Count;
            }
            catch (Exception)
            {
            }
            return 0;
        }

        /// <summary>
        /// 混成競技成績データ情報を取得し、指定した DataSet 内へ情報を転送します。
        /// </summary>
        ///
        /// <param name="connection">SqlConnection オブジェクトを指定します。
        ///
        /// <para>データ取得に使用する SqlConnection オブジェクトを指定します。</para></param>
        /// <param name="tableName">格納先テーブル名を指定します。
        ///
        /// <para>通常は Helper.MIXED_RACE_RESULT_TABLE を指定します。</para></param>
        /// <param name="data">格納先の DataSet を指定します。
        ///
        /// <para>取得したデータを格納する DataSet を指定します。</para></param>
        /// <param name="taikaino">大会コード。
        ///
        /// <para>大会コードを指定します。</para></param>
        ///
        /// <returns>取得に成功した場合は、レコード数を返却します。</returns>
        public static int FillMixedRaceResult(
            SqlConnection connection, string tableName, ref DataSet data, int taikaino)
        {
            try
            {
                SqlDataAdapter adapter = new SqlDataAdapter(MixedRaceResultSQLString, connection);

                adapter.SelectCommand.Parameters.AddWithValue("@TAIKAINO", taikaino);

                // Each row carries KYOGINO so it can be matched to a FillMixedRaceGameList row.
                // The TBL_KYOGISYA join is inner, so a total whose KYOGISYANO has no competitor
                // row is left out.
                adapter.Fill(data, tableName);
                return data.Tables[tableName].Rows.Count;
            }
            catch (Exception)
            {
            }
            return 0;
        }

        /// <summary>
        /// 競技成績（基本）データ情報を取得し、指定した DataSet 内へ情報を転送します。
        /// </summary>
        ///
        /// <param name="connection">SqlConnection オブジェクトを指定します。
        ///
        /// <para>データ取得に使用する SqlConnection オブジェクトを指定します。</para></param>
        /// <param name="tableName">格納先テーブル名を指定します。
        ///
        /// <para>通常は Helper.GAME_INFORMATION_PROPERTY_TABLE を指定します。</para></param>
        /// <param name="data">格納先の DataSet を指定します。
        ///
        /// <para>取得したデータを格納する DataSet を指定します。</para></param>
        /// <param name="taikaino">大会コード。
        ///
        /// <para>大会コードを指定します。</para></param>
        /// <param name="kyogino">競技コード。
        ///
        /// <para>競技コードを指定します。</para></param>
        /// <param name="subno">サブコード。
        ///
        /// <para>サブコードを指定します。</para></param>
        /// <param name="roundno">ラウンドコード。
        ///
        /// <para>ラウンドコードを指定します。</para></param>
        ///
        /// <returns>取得に成功した場合は、レコード数を返却します。</returns>
        public static int FillGameInformationProperty(SqlConnection connection, string tableName, ref DataSet data, int taikaino, int kyogino, int subno, int roundno)
        {
            // Selects a single round; all four key parameters are needed.
            try
            {
                SqlDataAdapter adapter = new SqlDataAdapter(GameInformationPropertySQLString, connection);

                // The query text names all four parameters. Leaving one unbound would make the SQL
                // fail, and the method would return 0.
                adapter.SelectCommand.Parameters.AddWithValue("@TAIKAINO", taikaino);
                adapter.SelectCommand.Parameters.AddWithValue("@KYOGINO", kyogino);
                adapter.SelectCommand.Parameters.AddWithValue("@SUBNO", subno);
                adapter.SelectCommand.Parameters.AddWithValue("@ROUNDNO", roundno);

                // Expect one row per KUMINO of the round. A round with no TBL_KUMI rows leaves an
                // empty table, and the method returns 0 if the table was empty before.
                adapter.Fill(data, tableName);
                return data.Tables[tableName].Rows.Count;
            }
            catch (Exception)
            {
            }
            return 0;
        }

        /// <summary>
        /// 競技成績（中間）データ情報を取得し、指定した DataSet 内へ情報を転送します。
        /// </summary>
        ///
        /// <param name="connection">SqlConnection オブジェクトを指定します。
        ///
        /// <para>データ取得に使用する SqlConnection オブジェクトを指定します。</para></param>
        /// <param name="tableName">格納先テーブル名を指定します。
        ///
        /// <para>通常は Helper.GAME_INFORMATION_LAP_TABLE を指定します。</para></param>
        /// <param name="data">格納先の DataSet を指定します。
        ///
        /// <para>取得したデータを格納する DataSet を指定します。</para></param>
        /// <param name="taikaino">大会コード。
        ///
        /// <para>大会コードを指定します。</para></param>
        /// <param name="kyogino">競技コード。
        ///
        /// <para>競技コードを指定します。</para></param>
        /// <param name="subno">サブコード。
        ///
        /// <para>サブコードを指定します。</para></param>
        /// <param name="roundno">ラウンドコード。
        ///
        /// <para>ラウンドコードを指定します。</para></param>
        ///
        /// <returns>取得に成功した場合は、レコード数を返却します。</returns>
        public static int FillGameInformationLap(SqlConnection connection, string tableName, ref DataSet data, int taikaino, int kyogino, int subno, int roundno)
        {
            // Binds the same four keys as FillGameInformationProperty; the lap query uses each of
            // them both in its outer filter and in its derived table.
            try
            {
                SqlDataAdapter adapter = new SqlDataAdapter(GameInformationLapSQLString, connection);

                adapter.SelectCommand.Parameters.AddWithValue("@TAIKAINO", taikaino);
                adapter.SelectCommand.Parameters.AddWithValue("@KYOGINO", kyogino);
                adapter.SelectCommand.Parameters.AddWithValue("@SUBNO", subno);
                adapter.SelectCommand.Parameters.AddWithValue("@ROUNDNO", roundno);

                // The lap query has no ORDER BY, so the report must order these rows itself.
                adapter.Fill(data, tableName);
                return data.Tables[tableName].Rows.Count;
            }
            catch (Exception)
            {
            }
            return 0;
        }

        /// <summary>
        /// 競技成績（競技者）データ情報を取得し、指定した DataSet 内へ情報を転送します。
        /// </summary>
        ///
        /// <param name="connection">SqlConnection オブジェクトを指定します。
        ///
        /// <para>データ取得に使用する SqlConnection オブジェクトを指定します。</para></param>
        /// <param name="tableName">格納先テーブル名を指定します。
        ///
        /// <para>通常は Helper.GAME_INFORMATION_RESULT_TABLE を指定します。</para></param>
        /// <param name="data">格納先の DataSet を指定します。
        ///
        /// <para>取得したデータを格納する DataSet を指定します。</para></param>
        /// <param name="taikaino">大会コード。
        ///
        /// <para>大会コードを指定します。</para></param>
        /// <param name="kyogino">競技コード。
        ///
        /// <para>競技コードを指定します。</para></param>
        /// <param name="subno">サブコード。
        ///
        /// <para>サブコードを指定します。</para></param>
        /// <param name="roundno">ラウンドコード。
        ///
        /// <para>ラウンドコードを指定します。</para></param>
        ///
        /// <returns>取得に成功した場合は、レコード数を返却します。</returns>
        public static int FillGameInformationResult(SqlConnection connection, string tableName, ref DataSet data, int taikaino, int kyogino, int subno, int roundno)
        {
            // The row count is returned only after Qualified has been filled for every row. A
            // failure in that step also returns 0, even though the rows are already in the
            // DataSet.
            try
            {
                SqlDataAdapter adapter = new SqlDataAdapter(GameInformationResultSQLString, connection);

                adapter.SelectCommand.Parameters.AddWithValue("@TAIKAINO", taikaino);
                adapter.SelectCommand.Parameters.AddWithValue("@KYOGINO", kyogino);
                adapter.SelectCommand.Parameters.AddWithValue("@SUBNO", subno);
                adapter.SelectCommand.Parameters.AddWithValue("@ROUNDNO", roundno);

                // Every KUMINO of the round lands in this one table, ordered by KUMINO and then
                // LANE as the query sorts them.
                adapter.Fill(data, tableName);

                DataTable table = data.Tables[tableName];

                // Qualified is a string column added here. A second call with the same tableName
                // throws DuplicateNameException at this line, and the method returns 0.
                table.Columns.AddRange(new DataColumn[] { new DataColumn("Qualified", typeof(string)) });

                foreach (DataRow row in table.Select())
                {
                    // PLUS is NULL for lanes without a TBL_RESULT row. DBNull makes
                    // Convert.ToInt32 throw inside ConvertFrom, which then returns '', so such
                    // lanes get an empty Qualified rather than an error.
                    row["Qualified"] = ConvertFrom(row["PLUS"], "PLUS");
                }

                // Counts the whole table, including rows from earlier fills, whose Qualified was
                // recomputed by the loop above.
                return table.Rows.Count;
            }
            catch (Exception)
            {
            }
            return 0;
        }

        /// <summary>
        /// 競技成績（記録）データ情報を取得し、指定した DataSet 内へ情報を転送します。
        /// </summary>
        ///
        /// <param name="connection">SqlConnection オブジェクトを指定します。
        ///
        /// <para>データ取得に使用する SqlConnection オブジェクトを指定します。</para></param>
        /// <param name="tableName">格納先テーブル名を指定します。
        ///
        /// <para>通常は Helper.GAME_INFORMATION_RECORD_TABLE を指定します。</para></param>
        /// <param name="data">格納先の DataSet を指定します。
        ///
        /// <para>取得したデータを格納する DataSet を指定します。</para></param>
        /// <param name="taikaino">大会コード。
        ///
        /// <para>大会コードを指定します。</para></param>
        /// <param name="kyogino">競技コード。
        ///
        /// <para>競技コードを指定します。</para></param>
        /// <param name="subno">サブコード。
        ///
        /// <para>サブコードを指定します。</para></param>
        ///
        /// <returns>取得に成功した場合は、レコード数を返却します。</returns>
        public static int FillGameInformationRecord(SqlConnection connection, string tableName, ref DataSet data, int taikaino, int kyogino, int subno)
        {
            // Same schema step as FillRecord, applied to the single-event record query, so a
            // repeated call with the same tableName fails at the column step and returns 0.
            try
            {
                SqlDataAdapter adapter = new SqlDataAdapter(GameInformationRecordSQLString, connection);

                adapter.SelectCommand.Parameters.AddWithValue("@TAIKAINO", taikaino);
                adapter.SelectCommand.Parameters.AddWithValue("@KYOGINO", kyogino);
                // subno is bound to @SABUNO, the name the query text uses. If it were bound as
                // @SUBNO, @SABUNO would stay undeclared and the query would fail.
                adapter.SelectCommand.Parameters.AddWithValue("@SABUNO", subno);

                adapter.Fill(data, tableName);

                DataTable table = data.Tables[tableName];

                // Adds the same 種別 text column as FillRecord, so report code can treat both record
                // tables alike.
                table.Columns.AddRange(new DataColumn[] { new DataColumn("種別", typeof(string)) });

                foreach (DataRow row in table.Select())
                {
                    row["種別"] = ConvertFrom(row["SYUBETUNO"], "SYUBETUNO");
                }

                return data.Tables[tableName].Rows.Count;
            }
            catch (Exception)
            {
            }
            return 0;
        }

        /// <summary>
        /// 競技成績（順位）データ情報を取得し、指定した DataSet 内へ情報を転送します。
        /// </summary>
        ///
        /// <param name="connection">SqlConnection オブジェクトを指定します。
        ///
        /// <para>データ取得に使用する SqlConnection オブジェクトを指定します。</para></param>
        /// <param name="tableName">格納先テーブル名を指定します。
        ///
        /// <para>通常は Helper.GAME_INFORMATION_ORDER_TABLE を指定します。</para></param>
        /// <param name="data">格納先の DataSet を指定します。
        ///
        /// <para>取得したデータを格納する DataSet を指定します。</para></param>
        /// <param name="taikaino">大会コード。
        ///
        /// <para>大会コードを指定します。</para></param>
        /// <param name="kyogino">競技コード。
        ///
        /// <para>競技コードを指定します。</para></param>
        /// <param name="subno">サブコード。
        ///
        /// <para>サブコードを指定します。</para></param>
        /// <param name="roundno">ラウンドコード。
        ///
        /// <para>ラウンドコードを指定します。</para></param>
        ///
        /// <returns>取得に成功した場合は、レコード数を返却します。</returns>
        public static int FillGameInformationOrder(SqlConnection connection, string tableName, ref DataSet data, int taikaino, int kyogino, int subno, int roundno)
        {
            // Uses the same four-key binding as FillGameInformationProperty, with the round-level
            // order query.
            try
            {
                SqlDataAdapter adapter = new SqlDataAdapter(GameInformationOrderSQLString, connection);

                adapter.SelectCommand.Parameters.AddWithValue("@TAIKAINO", taikaino);
                adapter.SelectCommand.Parameters.AddWithValue("@KYOGINO", kyogino);
                adapter.SelectCommand.Parameters.AddWithValue("@SUBNO", subno);
                adapter.SelectCommand.Parameters.AddWithValue("@ROUNDNO", roundno);

                // Rows come back in soujun order. Nothing is added after Fill, so the count is the
                // full row count of the table.
                adapter.Fill(data, tableName);
                return data.Tables[tableName].Rows.Count;
            }
            catch (Exception)
            {
            }
            return 0;
        }

        /// <summary>
        /// 指定された値を外部コードマスタから変換した値に置き換えます。
        /// </summary>
        ///
        /// <param name="obj">変換の対象オブジェクトを指定します。
        ///
        /// <para>変換の対象オブジェクトを指定します。</para></param>
        /// <param name="column">列名を指定します。
        ///
        /// <para>列名を指定します。</para></param>
        ///
        /// <returns>変換された名称を返却します。</returns>
        public static string ConvertFrom(object obj, string column)
        {
            // Every failure ends in the empty catch and yields '', from a non-numeric obj to a
            // code-map lookup that throws.
            try
            {
                // A null column or a null obj skips the lookups. DBNull.Value is not null, so it
                // passes this test and fails later in Convert.ToInt32.
                if (column != null && obj != null)
                {
                    // Column names are compared after ToUpper, so 'syubetuno' and 'SYUBETUNO' pick
                    // the same group. A name not in this chain falls through to ''.
                    if (column.ToUpper().Equals("SYUMOKUKUBUN"))
                    {
                        // Each branch converts obj with Convert.ToInt32, so an int or a numeric
                        // string such as '3' both work. It then looks the code up in one
                        // GenericCodeMap group and returns that entry's Title.
                        return GenericCodeMap.GroupOf("AthleticEvents")[Convert.ToInt32(obj)].Title;
                    }
                    else if (column.ToUpper().Equals("SEIBETUNO"))
                    {
                        return GenericCodeMap.GroupOf("Sexes")[Convert.ToInt32(obj)].Title;
                    }
                    else if (column.ToUpper().Equals("ROLLCALLFLG"))
                    {
                        return GenericCodeMap.GroupOf("RollCallState")[Convert.ToInt32(obj)].Title;
                    }
                    else if (column.ToUpper().Equals("KYOGIFLG"))
                    {
                        return GenericCodeMap.GroupOf("EventState")[Convert.ToInt32(obj)].Title;
                    }
                    else if (column.ToUpper().Equals("KUMIWAKEFLG"))
                    {
                        return GenericCodeMap.GroupOf("GroupingState")[Convert.ToInt32(obj)].Title;
                    }
                    else if (column.ToUpper().Equals("SYUBETUNO"))
                    {
                        return GenericCodeMap.GroupOf("EventCategories")[Convert.ToInt32(obj)].Title;
                    }
                    else if (column.ToUpper().Equals("PLUS"))
                    {
                        // FillGameInformationResult uses this PLUS branch to fill its Qualified
                        // column.
                        return GenericCodeMap.GroupOf("AdvancingType")[Convert.ToInt32(obj)].Title;
                    }
                    else if (column.ToUpper().Equals("BASYO"))
                    {
                        // The BASYO branch matches the BASYO column of the condition query.
                        // FillConditionInformation doesn't call ConvertFrom, so callers convert
                        // that column themselves.
                        return GenericCodeMap.GroupOf("EventPlaces")[Convert.ToInt32(obj)].Title;
                    }
                }
            }
            catch (Exception)
            {
            }
            // Reached for a null argument, an unrecognized column name, or after any exception.
            return "";
        }

        /// <summary>
        /// フリーレイアウトテーブルにアクセスするための Adapter オブジェクトを作成します。
        /// </summary>
        ///
        /// <param name="connection">SqlConnection オブジェクトを指定します。
        ///
        /// <para>SqlConnection オブジェクトを指定します。</para></param>
        ///
        /// <returns>SqlDataAdapter object.</returns>
        public static SqlDataAdapter CreateFreeLayoutAdapter(SqlConnection connection)
        {
            // Builds an adapter with all four commands on one connection; the caller owns both.
            // Fill loads the layouts of one DENKONO, and Update writes back added, changed and
            // deleted rows.
            SqlDataAdapter result = new SqlDataAdapter();

            result.SelectCommand = new SqlCommand(
                "select * from TBL_FREELAYOUT where DENKONO = @DENKONO", connection);

            // This parameter has no value and no source column. Set
            // SelectCommand.Parameters['@DENKONO'].Value before Fill: a parameter whose Value
            // stays null isn't sent, and the query then fails.
            result.SelectCommand.Parameters.Add("@DENKONO", SqlDbType.Int);

            result.InsertCommand = new SqlCommand(
                "insert into TBL_FREELAYOUT (DENKONO, LAYOUTNO, LAYOUTMEI, BGCOLOR, BODY_) VALUES (@DENKONO, @LAYOUTNO, @LAYOUTMEI, @BGCOLOR, @BODY_)", connection);

            // Each insert parameter is bound to a DataRow column of the same name and reads that
            // row's current value. The DataTable must therefore have DENKONO, LAYOUTNO, LAYOUTMEI,
            // BGCOLOR and BODY_ columns.
            result.InsertCommand.Parameters.Add("@DENKONO", SqlDbType.Int, 4, "DENKONO");
            result.InsertCommand.Parameters.Add("@LAYOUTNO", SqlDbType.Int, 4, "LAYOUTNO");
            // LAYOUTMEI is sent as VarChar with size 64, so SqlClient truncates longer names to 64
            // characters on the way out.
            result.InsertCommand.Parameters.Add("@LAYOUTMEI", SqlDbType.VarChar, 64, "LAYOUTMEI");
            result.InsertCommand.Parameters.Add("@BGCOLOR", SqlDbType.Int, 4, "BGCOLOR");
            // BODY_ is sent as NText, and its size of -1 sets no length limit on the client side.
            result.InsertCommand.Parameters.Add("@BODY_", SqlDbType.NText, -1, "BODY_");

            // The update rewrites only LAYOUTMEI, BGCOLOR and BODY_. DENKONO and LAYOUTNO only
            // locate the row and are never changed by it.
            result.UpdateCommand = new SqlCommand(
                "update TBL_FREELAYOUT set LAYOUTMEI = @LAYOUTMEI, BGCOLOR = @BGCOLOR, BODY_ = @BODY_ where DENKONO = @DENKONO and LAYOUTNO = @LAYOUTNO", connection);

            // The key parameters read DataRowVersion.Original. If a row's DENKONO or LAYOUTNO is
            // edited in memory, the update still targets the stored row under its old key, and the
            // new key values are not written.
            result.UpdateCommand.Parameters.Add("@DENKONO", SqlDbType.Int, 4, "DENKONO").SourceVersion = DataRowVersion.Original;
            result.UpdateCommand.Parameters.Add("@LAYOUTNO", SqlDbType.Int, 4, "LAYOUTNO").SourceVersion = DataRowVersion.Original;
            result.UpdateCommand.Parameters.Add("@LAYOUTMEI", SqlDbType.VarChar, 64, "LAYOUTMEI");
            result.UpdateCommand.Parameters.Add("@BGCOLOR", SqlDbType.Int, 4, "BGCOLOR");
            result.UpdateCommand.Parameters.Add("@BODY_", SqlDbType.NText, -1, "BODY_");

            // Delete also matches on the original key values, because a deleted DataRow has no
            // current version to read.
            result.DeleteCommand = new SqlCommand(
                "delete from TBL_FREELAYOUT where DENKONO = @DENKONO and LAYOUTNO = @LAYOUTNO", connection);

            result.DeleteCommand.Parameters.Add("@DENKONO", SqlDbType.Int, 4, "DENKONO").SourceVersion = DataRowVersion.Original;
            result.DeleteCommand.Parameters.Add("@LAYOUTNO", SqlDbType.Int, 4, "LAYOUTNO").SourceVersion = DataRowVersion.Original;

            // No command is run here; the caller fills and updates through the returned adapter.
            return result;
        }

        /// <summary>
        /// 引数で設定した分の全角スペースを作ります。２文字を１全角とする。ASize を２で除して小数部を切り捨てたもの
        /// </summary>
        ///
        /// <param name="ASize">作成する文字数を指定します。
        ///
        /// <para>作成する文字数を指定します。</para></param>
        ///
        /// <returns>生成した文字列。</returns>
        public static string ZenSpace(int ASize)
        {
            StringBuilder result = new StringBuilder();

            // ASize / 2 is integer division: 5 gives two full-width spaces, 1 gives none, and zero
            // or a negative size gives ''.
            for (int i = 0; i < ASize / 2; i++)
            {
                // Each appended character is the full-width space U+3000, which takes two bytes in
                // code page 932. That matches the two-per-full-width count in ASize.
                result.Append("　");
            }
            return result.ToString();
        }

        /// <summary>
        /// 引数で設定した分の半角スペースを作ります。
        /// </summary>
        ///
        /// <param name="ASize">作成する文字数を指定します。
        ///
        /// <para>作成する文字数を指定します。</para></param>
        ///
        /// <returns>生成した文字列。</returns>
        public static string Space(int ASize)
        {
            StringBuilder result = new StringBuilder();

            // Appends exactly ASize half-width spaces; zero or a negative ASize skips the loop and
            // returns ''.
            for (int i = 0; i < ASize; i++)
            {
                result.Append(" ");
            }
            return result.ToString();
        }

        /// <summary>
        /// 文字列のフォーマットを行います。%%の位置に置き換えます。
        /// </summary>
        ///
        /// <param name="AFormat">フォーマット指定文字列を指定します。
        ///
        /// <para>フォーマット指定文字列を指定します。</para></param>
        /// <param name="AValue">置換する文字列を指定します。
        ///
        /// <para>置換する文字列を指定します。</para></param>
        ///
        /// <returns>フォーマットされた文字列。</returns>
        public static string FormatStr(string AFormat, string AValue)
        {
            // '$$' as the value means keep the format as it is: FormatStr('第%%組', '$$') returns
            // '第%%組' unchanged, placeholder included.
            if (AValue == "$$")
            {
                return AFormat;
            }
            // An empty format returns the value alone. A null AFormat throws
            // NullReferenceException here, since nothing in the method catches it.
            if (AFormat.Length == 0)
            {
                return AValue;
            }
            int pos;
            // Without a '%%' marker the format is dropped and only the value is returned, so
            // FormatStr('abc', '12') gives '12'.
            if ((pos = AFormat.IndexOf("%%")) < 0)
            {
                return AValue;
            }
            // Only the first '%%' is replaced, and pos + 2 skips its two characters.
            // FormatStr('第%%組', '3') gives '第3組', and FormatStr('%%-%%', '7') gives '7-%%'.
            return AFormat.Substring(0, pos) + AValue + AFormat.Substring(pos + 2);
        }

        /// <summary>
        /// AIndexの位置の置き換え
        /// </summary>
        ///
        /// <param name="ASource">対象文字列を指定します。
        ///
        /// <para>対象文字列を指定します。</para></param>
        /// <param name="AReplace">置き換える文字列を指定します。
        ///
        /// <para>置き換える文字列を指定します。</para></param>
        /// <param name="AIndex">置き換え開始位置を指定します。
        ///
        /// <para>置き換え開始位置を指定します。</para></param>
        ///
        /// <returns>置き換え完了文字列。</returns>
        public static string Replace(string ASource, string AReplace, int AIndex)
        {
            // Overwrites rather than inserts: Remove takes out AReplace.Length characters at
            // AIndex and Insert puts AReplace in their place, so the length is unchanged.
            // Replace('abcdef', 'XY', 2) gives 'abXYef'. If AIndex plus AReplace.Length exceeds
            // ASource.Length, Remove throws ArgumentOutOfRangeException.
            return ASource.Remove(AIndex, AReplace.Length).Insert(AIndex, AReplace);
        }

        /// <summary>
        /// 記録値を単位に応じた表示形式へ変換
        /// </summary>
        ///
        /// <param name="AValue">対象記録成績。
        ///
        /// <para>対象記録成績。</para></param>
        /// <param name="ATani">取り扱う単位場を指定します。
        ///
        /// <para>取り扱う単位場を指定します。</para></param>
        ///
        /// <returns>変換した記録値。</returns>
        public static string KirokuToStr(double AValue, int ATani)
        {
            // A value of 0 returns '' for every unit, so an empty record prints blank. ATani
            // follows the unit constants Byo (1), Funbyo (2), Jifunbyo (3), Mcm (5) and Ten (6).
            // Any other unit, 4 included, also returns ''.
            if (AValue != 0d)
            {
                // 10.5 prints as '10.50', and a negative value is formatted as a plain number, so
                // -1 prints as '-1.00'.
                if (ATani == 1) // Ｆ３小数点以下２位までの表示
                {
                    return AValue.ToString("0.00");
                }
                else if (ATani == 2) // 分.秒表示
                {
                    // Minutes come from the whole seconds: 125.34 gives (int)125.34 / 60 = 2.
                    int b = ((int)AValue) / 60;
                    // Seconds keep their fraction through AValue % 60 and are padded to two
                    // integer digits. 125.34 % 60 = 5.34 prints '05.34', so the result is
                    // '2.05.34'.
                    return b.ToString("0") + "." + (AValue % 60d).ToString("00.00");
                }
                else if (ATani == 3) // Ｈｈｍｍｓｓ表示
                {
                    // Hours come from the whole seconds: 3725.4 gives 3725 / 3600 = 1.
                    int h = ((int)AValue) / 3600;
                    // Minutes are the total minutes less the full hours: 3725 / 60 = 62, minus 60
                    // gives 2.
                    int m = ((int)AValue) / 60 - 60 * h;
                    // Unlike unit 2, the fraction is dropped here: 3725 % 60 = 5, so 3725.4 prints
                    // as '1.02.05'.
                    int s = ((int)AValue) % 60;
                    return h.ToString("0") + "." + m.ToString("00") + "." + s.ToString("00");
                }
                else if (ATani == 5) // Ｍｍｍｃｍ表示
                {
                    // Negative values act as codes here, not distances. -1 and -5 map to '－', -2
                    // and -11 to '×', and -3 and -8 to '／'. Any other negative value falls out of
                    // this block and returns ''.
                    if (AValue < 0d)
                    {
                        if (AValue == -1d)
                        {
                            return "－";
                        }
                        else if (AValue == -2d)
                        {
                            return "×";
                        }
                        else if (AValue == -3d)
                        {
                            return "／";
                        }
                        else if (AValue == -5d)
                        {
                            return "－";
                        }
                        else if (AValue == -8d)
                        {
                            return "／";
                        }
                        else if (AValue == -11d)
                        {
                            return "×";
                        }
                    }
                    else
                    {
                        // The value is in centimetres: 735 gives 735 / 100 = 7 metres.
                        int m = ((int)AValue) / 100;
                        // The centimetre part is truncated, not rounded: 735.9 % 100 = 35.9
                        // becomes 35, so both 735 and 735.9 print as '7m35', and 702 prints as
                        // '7m02'.
                        return m.ToString("0") + "m" + (((int)(AValue % 100)).ToString("00"));
                    }
                }
                else if (ATani == 6)
                {
                    // Points are rounded to a whole number by the '0' format, so 7250.6 prints
                    // '7251'.
                    return AValue.ToString("0");
                }
            }
            return "";
        }

        /// <summary>
        /// ラウンドの数値を漢字に
        /// </summary>
        ///
        /// <param name="AValue">対象のラウンド番号
        /// 1:  予選
        /// 2:  準々決
        /// 3:  準決
        /// 4:  決勝
        /// 5:  タイムレース
        /// 6:  タイムレース
        ///
        /// <para>対象のラウンド番号 1: 予選 2: 準々決 3: 準決 4: 決勝 5: タイムレース 6: タイムレース</para></param>
        ///
        /// <returns>変換したラウンドの漢字置き換え文字列。</returns>
        public static string RoundToStr(int AValue)
        {
            // Only 1 to 6 have labels, and 5 and 6 share the time-race label. Any other value,
            // including 0, falls through to the empty string.
            switch (AValue)
            {
                case 1:
                    return "予選";

                case 2:
                    return "準々決";

                case 3:
                    return "準決";

                case 4:
                    return "決勝";

                case 5:
                    return "ﾀｲﾑﾚｰｽ";

                case 6:
                    return "ﾀｲﾑﾚｰｽ";
            }

            return ""; // 該当しない場合は空白
        }

        /// <summary>
        /// ラウンドの数値を漢字に
        /// </summary>
        ///
        /// <param name="AValue">対象のラウンド番号
        /// 1:  予選
        /// 2:  準々決
        /// 3:  準決
        /// 4:  決勝
        /// 5:  タイムレース
        /// 6:  タイムレース
        ///
        /// <para>対象のラウンド番号 1: 予選 2: 準々決 3: 準決 4: 決勝 5: タイムレース 6: タイムレース</para></param>
        ///
        /// <returns>変換したラウンドの半角カナ置き換え文字列。</returns>
        public static string RoundToKana(int AValue)
        {
            // Uses the same numbering as RoundToStr but returns half-width katakana. Each label
            // consists only of single-byte characters in code page 932, so isHankaku is true for
            // every one of them.
            switch (AValue)
            {
                case 1:
                    return "ﾖｾﾝ";

                case 2:
                    return "ｼﾞｭﾝｼﾞｭﾝｹｯｼｮｳ";

                case 3:
                    return "ｼﾞｭﾝｹｯｼｮｳ";

                case 4:
                    return "ｹｯｼｮｳ";

                case 5:
                    return "ﾀｲﾑﾚｰｽ";

                case 6:
                    return "ﾀｲﾑﾚｰｽ";
            }

            return ""; // 該当しない場合は空白
        }

        /// <summary>
        /// 競技で使う、秒.小数以下１位の場合の時のみの処理。
        /// </summary>
        ///
        /// <param name="AValue">記録.
        ///
        /// <para>記録.</para></param>
        /// <param name="ATani">取り扱う単位場を指定します。
        ///
        /// <para>取り扱う単位場を指定します。</para></param>
        ///
        /// <returns>変換した記録値。</returns>
        public static string KirokuToStr2(double AValue, int ATani)
        {
            // Unlike KirokuToStr's two decimals, unit 1 here shows one decimal: 10.46 prints
            // '10.5'.
            if (ATani == 1) // 小数点以下１位までの表示
            {
                if (AValue != 0d)
                {
                    return AValue.ToString("0.0");
                }
                else
                {
                    // For unit 1 a zero record returns the string '-1', where KirokuToStr returns
                    // ''. Callers that test for an empty result must handle this.
                    return "-1";
                }
            }
            else if (ATani == 2)
            {
                // Unit 2 has no zero check, so 0 prints '0.00.0'. Otherwise 65.27 gives 65 / 60 =
                // 1 minute and 5.27 seconds formatted '05.3', so the result is '1.05.3'.
                return ((int)AValue / 60).ToString("0") + '.' + (AValue % 60d).ToString("00.0");
            }

            // Units 3, 5 and 6, and any unknown unit, go to KirokuToStr, with its zero and
            // negative-code handling.
            return KirokuToStr(AValue, ATani);
        }

        /// <summary>
        /// 順位の下に表示する、プラス情報
        /// </summary>
        ///
        /// <param name="ATyakudori">対象の着取り数を指定する。.
        ///
        /// <para>対象の着取り数を指定する。.</para></param>
        /// <param name="APlus">対象の+数指定する。.
        ///
        /// <para>対象の+数指定する。.</para></param>
        ///
        /// <returns>置き換えた文字列。</returns>
        public static string PlusToStr(int ATyakudori, int APlus)
        {
            // Only both values zero means no text. A zero on one side still prints, so (0, 2)
            // gives '0+2'. Unlike the TYAKUDORIPLUS column of the property query, a zero APlus is
            // kept: (2, 0) gives '2+0' here but '2' there.
            if (ATyakudori != 0 || APlus != 0)
            {
                return ATyakudori.ToString() + "+" + APlus.ToString();
            }
            return "";
        }

        /// <summary>
        /// 順位の下に表示する、プラス情報
        /// </summary>
        ///
        /// <param name="AKumisu">対象の組数を指定する。.
        ///
        /// <para>対象の組数を指定する。.</para></param>
        /// <param name="ATyakudori">対象の着取り数を指定する。.
        ///
        /// <para>対象の着取り数を指定する。.</para></param>
        /// <param name="APlus">対象の+数指定する。.
        ///
        /// <para>対象の+数指定する。.</para></param>
        ///
        /// <returns>置き換えた文字列。</returns>
        public static string PlusToStr(int AKumisu, int ATyakudori, int APlus)
        {
            // Uses the same test as the two-argument form and ignores AKumisu in it: (3, 2, 2)
            // gives '3-2+2', while (3, 0, 0) gives '' even though AKumisu is set.
            if (ATyakudori != 0 || APlus != 0)
            {
                return AKumisu.ToString() + "-" + ATyakudori.ToString() + "+" + APlus.ToString();
            }
            return "";
        }

        /// <summary>
        /// 競技種目を文字列に変換する
        /// </summary>
        ///
        /// <param name="KYOGISYUMOKU">変換元の競技種目指定.
        ///
        /// <para>変換元の競技種目指定.</para></param>
        ///
        /// <returns>変換した文字列。</returns>
        public static string KYOGISYUMOKUToString(int KYOGISYUMOKU)
        {
            // 1 and 2 match SyuTrack and SyuFiled; Syuall (0) and any other value give ''.
            switch (KYOGISYUMOKU)
            {
                case 1:
                    return "トラック";

                case 2:
                    return "フィールド";
            }

            return "";
        }

        /// <summary>
        /// 競技性別を文字列に変換する。
        /// </summary>
        ///
        /// <param name="KYOGISEIBETUT">変換元の競技性別指定.
        ///
        /// <para>変換元の競技性別指定.</para></param>
        ///
        /// <returns>置き換え文字列。</returns>
        public static string KYOGISEIBETUToString(int KYOGISEIBETUT)
        {
            // 1 and 2 match Man and Woman; Kongou (0) has no label here and returns '', like any
            // unknown value.
            switch (KYOGISEIBETUT)
            {
                case 1:
                    return "男子";

                case 2:
                    return "女子";
            }

            return "";
        }

        /// <summary>
        /// 競技フラグを文字列に変換する。
        /// </summary>
        ///
        /// <param name="KYOGIFLG">変換元の競技フラグ指定.
        ///
        /// <para>変換元の競技フラグ指定.</para></param>
        ///
        /// <returns>置き換え文字列。</returns>
        public static string KYOGIFLGToString(int KYOGIFLG)
        {
            // Collapses the state codes into four outcomes. 1 and 2 print the confirmed label, 7
            // prints its own label, and 6, 9, 10 and 11 all print the in-input label. 0 and any
            // unlisted code print ''. The codes match Kumiend, Kumiallend, Uncompletion,
            // Consideration, KyogiInput, Best8ing and Ranking above.
            switch (KYOGIFLG)
            {
                case 0: // 未進行
                    return "";

                case 1: // 競技終了
                    return "確定";

                case 2: // すべての競技終了
                    return "確定";

                case 6: // 未確定
                    return "入力中";

                case 7: // 審議中
                    return "審議中";

                case 9: // 入力中
                    return "入力中";

                case 10: // ベスト８
                    return "入力中";

                case 11: // 順位
                    return "入力中";
            }

            // Reached for every code without a case of its own, so new state values print blank
            // until a case is added.
            return "";
        }

        /// <summary>
        /// 文字列が半角か全角かを判定します。
        /// </summary>
        ///
        /// <param name="str">判定文字列を指定します。
        ///
        /// <para>判定文字列を指定します。</para></param>
        ///
        /// <returns>全角であった場合は、true を返却します。</returns>
        ///
        /// <remarks>入力文字は全角・半角が混在する可能性があります。
        ///
        /// <para>入力文字は全角・半角が混在する可能性があります。</para></remarks>
        public static bool isZenkaku(string str)
        {
            // Counts bytes in code page 932 (Shift_JIS), where each character takes one or two
            // bytes. The string counts as full-width only when every character takes two. 'あい'
            // gives 4 bytes for length 2, so the result is true; 'Aあ' gives 3 for 2, so it is
            // false. An empty string gives 0 == 0, so it counts as both full-width and half-width.
            return Encoding.GetEncoding(932).GetByteCount(str) == (str.Length * 2);
        }

        /// <summary>
        /// 文字列が半角か全角かを判定します。
        /// </summary>
        ///
        /// <param name="str">判定文字列を指定します。
        ///
        /// <para>判定文字列を指定します。</para></param>
        ///
        /// <returns>半角であった場合は、true を返却します。</returns>
        ///
        /// <remarks>入力文字は全角・半角が混在する可能性があります。
        ///
        /// <para>入力文字は全角・半角が混在する可能性があります。</para></remarks>
        public static bool isHankaku(string str)
        {
            // True only when every character is one byte in code page 932, which covers ASCII and
            // half-width katakana. A mixed string such as 'Aあ' is neither half-width nor
            // full-width by these two tests.
            return Encoding.GetEncoding(932).GetByteCount(str) == str.Length;
        }
    }
}
