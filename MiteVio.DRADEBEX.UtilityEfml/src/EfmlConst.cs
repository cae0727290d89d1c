/*
 * Holds compile-time constants for finding Excel templates and labelling output. Each Excel...Path
 * is a relative path that starts with a backslash, then a folder picked by the first two digits of
 * the report number (02 Master, 04 Competition, 05 ProgramOrganization, 06 Printing, 08 RollCall,
 * 09 ResultRegistration, 10 Anemometry, 11 Condition, 12 MixedTotal, 13 TimeraceTotal, 14
 * OppositionTotal, 15 FinalList), then a file name that starts with a six-digit report number. The
 * Sheet constants name worksheets, and the nested Sinpan struct holds label text.
 */
namespace MiteVio.DRADEBEX.UtilityEfml
{
    /// <summary>
    /// Declared with no access modifier, so the class is internal to this assembly. It declares
    /// only constants and a nested struct, so no instance is ever needed.
    /// </summary>
    class EfmlConst
    {
        /// <summary>
        /// テンプレートパス
        /// </summary>
        public const string Excel020101Path = @"\Master\020101種目一覧.xls";
        public const string Excel020102Path = @"\Master\020102ラップ一覧.xls";
        public const string Excel020103Path = @"\Master\020103関門一覧.xls";
        public const string Excel020104Path = @"\Master\020104中継所一覧.xls";
        public const string Excel020201Path = @"\Master\020201種別一覧.xls";
        public const string Excel020301Path = @"\Master\020301コメント一覧.xls";
        public const string Excel020401Path = @"\Master\020401所属地一覧.xls";
        public const string Excel020501Path = @"\Master\020501進出コメント一覧.xls";
        /// <summary>
        /// Each _Xlsx constant gives the same template name with the .xlsx extension beside its
        /// .xls twin. This class does not choose between the two.
        /// </summary>
        public const string Excel020501Path_Xlsx = @"\Master\020501進出コメント一覧.xlsx";
        public const string Excel020601Path = @"\Master\020601障がい区分一覧.xls";
        public const string Excel020601Path_Xlsx = @"\Master\020601障がい区分一覧.xlsx";

        public const string Excel020701Path = @"\Master\020701障がい年齢区分一覧.xls";
        public const string Excel020701Path_Xlsx = @"\Master\020701障がい年齢区分一覧.xlsx";
 
        /// <summary>
        /// Several reports share a stem and differ only in the bracketed suffix, as 040401 to
        /// 040403 do, so the six-digit number is what tells them apart.
        /// </summary>
        public const string Excel040101Path = @"\Competition\040101競技一覧.xls";
        public const string Excel040201Path = @"\Competition\040201歴代記録一覧(記録名順).xls";
        public const string Excel040202Path = @"\Competition\040202歴代記録一覧(競技名順).xls";
        public const string Excel040301Path = @"\Competition\040301所属一覧.xls";
        public const string Excel040401Path = @"\Competition\040401競技者一覧(所属別).xls";
        public const string Excel040402Path = @"\Competition\040402競技者一覧(競技別).xls";
        public const string Excel040403Path = @"\Competition\040403競技者一覧(男女別ナンバー順).xls";
        /// <summary>
        /// The four Excel040403Sheet values are worksheet names, not files. Any lookup by name
        /// needs exactly these characters, including the full-width brackets and the space after
        /// the number.
        /// </summary>
        public const string Excel040403Sheet1 = "4-4-3 競技者一覧（男子）";
        public const string Excel040403Sheet2 = "4-4-3 競技者一覧（女子）";
        public const string Excel040403Sheet3 = "4-4-3 混成内訳競技資格記録（男子）";
        public const string Excel040403Sheet4 = "4-4-3 混成内訳競技資格記録（女子）";
        public const string Excel040501Path = @"\Competition\040501エントリーリスト(所属別).xls";
        public const string Excel040502Path = @"\Competition\040502エントリーリスト(競技別).xls";
        public const string Excel040503Path = @"\Competition\040503エントリーリスト(ランキング順).xls";
        public const string Excel040601Path = @"\Competition\040601競技者一覧(全情報).xls";
        public const string Excel040602Path = @"\Competition\040602都道府県別一覧.xls";
        public const string Excel040901Path = @"\Competition\040901競技者一覧(簡易ﾃﾞｰﾀ入力用).xls";
        #region 50番台：番組編成
        /// <summary>
        /// The 05 series sits under \ProgramOrganization. 050201/050202 and 050401/050402 are
        /// first-round and later-round variants of the same grouping report.
        /// </summary>
        public const string Excel050101Path = @"\ProgramOrganization\050101大会日程表.xls";
        public const string Excel050201Path = @"\ProgramOrganization\050201番組編成組分競技者(初回).xls";
        public const string Excel050202Path = @"\ProgramOrganization\050202番組編成組分競技者(初回以外).xls";
        public const string Excel050301Path = @"\ProgramOrganization\050301進出競技者一覧.xls";
        /// <summary>
        /// Excel050301Sheet and Excel050302Sheet are bare names with no folder prefix.
        /// Excel050302Sheet has no Path constant with the same number in this class.
        /// </summary>
        public const string Excel050301Sheet = @"進出競技者一覧";
        public const string Excel050302Sheet = @"＋α競技者";
        public const string Excel050303Path = @"\ProgramOrganization\050303全競技者一覧.xls";
        public const string Excel050401Path = @"\ProgramOrganization\050401番組編成組分チーム(初回).xls";
        public const string Excel050402Path = @"\ProgramOrganization\050402番組編成組分チーム(初回以外).xls";
        public const string Excel050501Path = @"\ProgramOrganization\050501進出チーム一覧.xls";
        public const string Excel050501Sheet = @"進出チーム一覧";
        /// <summary>
        /// This sheet name starts with an ASCII plus sign, while Excel050302Sheet uses a full-width
        /// one, so each must be kept exactly as written.
        /// </summary>
        public const string Excel050502Sheet = @"+αチーム一覧";
        public const string Excel050503Path = @"\ProgramOrganization\050503全チーム一覧.xls";
        public const string Excel050601Path = @"\ProgramOrganization\050601番組編成組分一括出力.xls";
        public const string Excel050601Path_Xlsx = @"\ProgramOrganization\050601番組編成組分一括出力.xlsx";
        public const string Excel050701Path = @"\ProgramOrganization\050701番組編成分散処理結果一覧.xls";
        public const string Excel050701Path_Xlsx = @"\ProgramOrganization\050701番組編成分散処理結果一覧.xlsx";
        #endregion
        /// <summary>
        /// The 06 series under \Printing pairs program lists (0601 to 0607) with result lists (0609
        /// to 0616) that largely mirror them: track in one to three columns, relay, high and long
        /// jumps, throws, combined events, road walking and ekiden.
        /// </summary>
        public const string Excel060101Path = @"\Printing\060101プログラムリスト（トラック１列）.xls";
        public const string Excel060102Path = @"\Printing\060102プログラムリスト（トラック２列）.xls";
        public const string Excel060103Path = @"\Printing\060103プログラムリスト（トラック２列ふりがな無）.xls";
        public const string Excel060104Path = @"\Printing\060104プログラムリスト（トラック３列）.xls";
        public const string Excel060201Path = @"\Printing\060201プログラムリスト（リレー１列）.xls";
        public const string Excel060202Path = @"\Printing\060202プログラムリスト（リレー２列）.xls";
        public const string Excel060203Path = @"\Printing\060203プログラムリスト（リレー３列）.xls";
        public const string Excel060204Path = @"\Printing\060204プログラムリスト（リレー３列ふりがな無）.xls";
        public const string Excel060300Path = @"\Printing\060300プログラムリスト（跳躍高さ）.xls";
        public const string Excel060400Path = @"\Printing\060400プログラムリスト（跳躍長さ）.xls";
        public const string Excel060500Path = @"\Printing\060500プログラムリスト（投てき）.xls";

        /// <summary>
        /// 060601 to 060607 repeat the combined-event layouts in the same order as the track, jump
        /// and throw entries above. For example, 060603 matches 060103, the two-column track list
        /// without furigana.
        /// </summary>
        public const string Excel060601Path = @"\Printing\060601プログラムリスト（混成トラック１列）.xls";
        public const string Excel060602Path = @"\Printing\060602プログラムリスト（混成トラック２列）.xls";
        public const string Excel060603Path = @"\Printing\060603プログラムリスト（混成トラック２列ふりがな無）.xls";
        public const string Excel060604Path = @"\Printing\060604プログラムリスト（混成トラック３列）.xls";
        public const string Excel060605Path = @"\Printing\060605プログラムリスト（混成跳躍高さ）.xls";
        public const string Excel060606Path = @"\Printing\060606プログラムリスト（混成跳躍長さ）.xls";
        public const string Excel060607Path = @"\Printing\060607プログラムリスト（混成投てき）.xls";


        public const string Excel060701Path = @"\Printing\060701プログラムリスト（ロード競歩）.xls";
        public const string Excel060702Path = @"\Printing\060702プログラムリスト（駅伝）.xls";
        public const string Excel060901Path = @"\Printing\060901リザルトリスト（トラック１列）.xls";
        public const string Excel060902Path = @"\Printing\060902リザルトリスト（トラック２列）.xls";
        public const string Excel060903Path = @"\Printing\060903リザルトリスト（トラック２列ふりがな無）.xls";
        public const string Excel060904Path = @"\Printing\060904リザルトリスト（トラック３列）.xls";
        public const string Excel061001Path = @"\Printing\061001リザルトリスト（リレー１列）.xls";
        public const string Excel061002Path = @"\Printing\061002リザルトリスト（リレー２列）.xls";
        public const string Excel061003Path = @"\Printing\061003リザルトリスト（リレー３列）.xls";
        public const string Excel061004Path = @"\Printing\061004リザルトリスト（リレー３列ふりがな無）.xls";
        /// <summary>
        /// 061005 has no program-list twin. It is a two-column relay result layout with four heats
        /// per page.
        /// </summary>
        public const string Excel061005Path = @"\Printing\061005リザルトリスト（リレー２列１頁４組）.xls";
        public const string Excel061100Path = @"\Printing\061100リザルトリスト（跳躍高さ）.xls";
        public const string Excel061200Path = @"\Printing\061200リザルトリスト（跳躍長さ）.xls";
        public const string Excel061300Path = @"\Printing\061300リザルトリスト（投てき）.xls";

        public const string Excel061401Path = @"\Printing\061401リザルトリスト（混成トラック１列）.xls";
        public const string Excel061402Path = @"\Printing\061402リザルトリスト（混成トラック２列）.xls";
        public const string Excel061403Path = @"\Printing\061403リザルトリスト（混成トラック２列ふりがな無）.xls";
        public const string Excel061404Path = @"\Printing\061404リザルトリスト（混成トラック３列）.xls";
        public const string Excel061405Path = @"\Printing\061405リザルトリスト（混成跳躍高さ）.xls";
        public const string Excel061406Path = @"\Printing\061406リザルトリスト（混成跳躍長さ）.xls";
        public const string Excel061407Path = @"\Printing\061407リザルトリスト（混成投てき）.xls";

        /// <summary>
        /// These two names use four digits instead of six, but the files they point to are still
        /// numbered 061500 and 061600.
        /// </summary>
        public const string Excel0615Path = @"\Printing\061500リザルトリスト（ロード競歩）.xls";
        public const string Excel0616Path = @"\Printing\061600リザルトリスト（駅伝）.xls";
        public const string Excel061801Path = "\\Printing\\061801ランキングリスト（トラック\u3000フィールド\u3000ロード\u3000競歩）.xls";
        public const string Excel061802Path = @"\Printing\061802ランキングリスト（リレー駅伝）.xls";
        public const string Excel061803Path = @"\Printing\061803ランキングリスト（混成）.xls";
        public const string Excel062101Path = @"\Printing\062101ロールコールリスト(競技者スタートリスト).xls";
        public const string Excel062102Path = @"\Printing\062102ロールコールリスト(チームスタートリスト).xls";
        public const string Excel062103Path = @"\Printing\062103ロールコールリスト(駅伝オーダー表).xls";
        /// <summary>
        /// The 0622 recording sheets for horizontal jumps and throws come in third-round and
        /// fifth-round top-eight variants, each in its own file.
        /// </summary>
        public const string Excel062201Path = @"\Printing\062201記録用紙（跳躍高さ）.xls";
        public const string Excel062202Path = @"\Printing\062202記録用紙（跳躍長さ３回目トップ８）.xls";
        public const string Excel062203Path = @"\Printing\062203記録用紙（跳躍長さ５回目トップ８）.xls";
        public const string Excel062204Path = @"\Printing\062204記録用紙（投てき３回目トップ８）.xls";
        public const string Excel062205Path = @"\Printing\062205記録用紙（投てき５回目トップ８）.xls";
        public const string Excel062221Path = @"\Printing\062221風向風速記録用紙.xls";
        /// <summary>
        /// 062301 and 062302 are the all-event program and result lists, each with an .xlsx twin.
        /// </summary>
        public const string Excel062301Path = @"\Printing\062301全競技プログラムリスト.xls";
        public const string Excel062301Path_Xlsx = @"\Printing\062301全競技プログラムリスト.xlsx";
        public const string Excel062302Path = @"\Printing\062302全競技リザルトリスト.xls";
        public const string Excel062302Path_Xlsx = @"\Printing\062302全競技リザルトリスト.xlsx";
        public const string Excel062400Path = @"\Printing\062400所属_個人所属地別記録一覧.xls";
        public const string Excel062501Path = @"\Printing\062501レーン侵害対象者リスト.xls";
        public const string Excel062502Path = @"\Printing\062502YC対象者リスト.xls";
        public const string Excel062503Path = @"\Printing\062503抗議中対象者リスト.xls";
        /// <summary>
        /// The 08 series under \RollCall repeats the start-list and ekiden-order names of 062101 to
        /// 062103, but as separate files in a different folder.
        /// </summary>
        public const string Excel080101Path = @"\RollCall\080101競技者スタートリスト.xls";
        public const string Excel080102Path = @"\RollCall\080102競技者チームスタートリスト.xls";
        public const string Excel080103Path = @"\RollCall\080103駅伝オーダー表.xls";

        #region 90番台
        /// <summary>
        /// The 09 series under \ResultRegistration adds RT variants (090111, 090112, 090511) and
        /// qualifying-round layouts beside the final-style ones.
        /// </summary>
        public const string Excel090101Path = @"\ResultRegistration\090101リザルトリスト（トラック１列）.xls";
        public const string Excel090102Path = @"\ResultRegistration\090102リザルトリスト（リレー１列）.xls";
        public const string Excel090111Path = @"\ResultRegistration\090111リザルトリスト（トラック１列RT）.xls";
        public const string Excel090112Path = @"\ResultRegistration\090112リザルトリスト（リレー１列RT）.xls";
        public const string Excel090201Path = @"\ResultRegistration\090201リザルトリスト（跳躍高さ予選）.xls";
        public const string Excel090202Path = @"\ResultRegistration\090202リザルトリスト（跳躍高さ）.xls";
        public const string Excel090301Path = @"\ResultRegistration\090301リザルトリスト（跳躍長さ予選）.xls";
        public const string Excel090302Path = @"\ResultRegistration\090302リザルトリスト（跳躍長さ３回目トップ８）.xls";
        public const string Excel090303Path = @"\ResultRegistration\090303リザルトリスト（跳躍長さ５回目トップ８）.xls";
        public const string Excel090304Path = @"\ResultRegistration\090304リザルトリスト（跳躍長さトップ８無）.xls";
        /// <summary>
        /// 090305 and 090405 are the only 09 templates with an .xlsx twin.
        /// </summary>
        public const string Excel090305Path = @"\ResultRegistration\090305リザルトリスト（跳躍長さ上位選出）.xls";
        public const string Excel090305Path_Xlsx = @"\ResultRegistration\090305リザルトリスト（跳躍長さ上位選出）.xlsx";

        public const string Excel090401Path = @"\ResultRegistration\090401リザルトリスト（投てき予選）.xls";
        public const string Excel090402Path = @"\ResultRegistration\090402リザルトリスト（投てき３回目トップ８）.xls";
        public const string Excel090403Path = @"\ResultRegistration\090403リザルトリスト（投てき５回目トップ８）.xls";
        public const string Excel090404Path = @"\ResultRegistration\090404リザルトリスト（投てき８無）.xls";
        public const string Excel090405Path = @"\ResultRegistration\090405リザルトリスト（投てき上位選出）.xls";
        public const string Excel090405Path_Xlsx = @"\ResultRegistration\090405リザルトリスト（投てき上位選出）.xlsx";
        public const string Excel090501Path = @"\ResultRegistration\090501リザルトリスト（混成トラック１列）.xls";
        public const string Excel090502Path = @"\ResultRegistration\090502リザルトリスト（混成跳躍高さ予選）.xls";
        public const string Excel090503Path = @"\ResultRegistration\090503リザルトリスト（混成跳躍長さ予選）.xls";
        public const string Excel090504Path = @"\ResultRegistration\090504リザルトリスト（混成投てき予選）.xls";
        public const string Excel090511Path = @"\ResultRegistration\090511リザルトリスト（混成トラック１列RT）.xls";
        public const string Excel090601Path = @"\ResultRegistration\090601リザルトリスト（ロード競歩通過リスト）.xls";
        public const string Excel090602Path = @"\ResultRegistration\090602リザルトリスト(ロード競歩).xls";
        public const string Excel090701Path = @"\ResultRegistration\090701リザルトリスト（駅伝区間通過リスト）.xls";
        public const string Excel090702Path = @"\ResultRegistration\090702リザルトリスト(駅伝).xls";
        public const string Excel090703Path = @"\ResultRegistration\090703リザルトリスト(駅伝区間成績).xls";
        #endregion
        /// <summary>
        /// Each of the remaining series uses one folder: \Anemometry, \Condition, \MixedTotal,
        /// \TimeraceTotal, \OppositionTotal and \FinalList.
        /// </summary>
        public const string Excel100101Path = @"\Anemometry\100101風力測定割当情報.xls";
        /// <summary>
        /// Shares the 110101 number that the condition-list class sets as its report ID.
        /// </summary>
        public const string Excel110101Path = @"\Condition\110101コンディションリスト.xls";
        public const string Excel120101Path = @"\MixedTotal\120101リザルトリスト(混成).xls";
        public const string Excel130101Path = @"\TimeraceTotal\130101リザルトリスト(タイムレースその他).xls";
        public const string Excel130102Path = @"\TimeraceTotal\130102リザルトリスト(タイムレースリレー).xls";
        public const string Excel130103Path = @"\TimeraceTotal\130103リザルトリスト(任意タイムレースその他).xls";
        /// <summary>
        /// 130103 and 130104, the optional time-race results, also keep an .xlsx twin.
        /// </summary>
        public const string Excel130103Path_Xlsx = @"\TimeraceTotal\130103リザルトリスト(任意タイムレースその他).xlsx";
        public const string Excel130104Path = @"\TimeraceTotal\130104リザルトリスト(任意タイムレースリレー).xls";
        public const string Excel130104Path_Xlsx = @"\TimeraceTotal\130104リザルトリスト(任意タイムレースリレー).xlsx";
        public const string Excel140101Path = @"\OppositionTotal\140101リザルトリスト(対抗戦所属).xls";
        /// <summary>
        /// Shares the 140102 number that the affiliated-region opposition result class sets as its
        /// report ID.
        /// </summary>
        public const string Excel140102Path = @"\OppositionTotal\140102リザルトリスト(対抗戦所属地).xls";
        public const string Excel140103Path = @"\OppositionTotal\140103リザルトリスト(対抗戦個人所属地).xls";
        public const string Excel150201Path = @"\FinalList\150201決勝一覧.xls";
        public const string Excel150301Path = @"\FinalList\150301新・タイ記録一覧.xls";
        /// <summary>
        /// Sinpan only groups label strings, each ending in a full-width colon. As a struct of
        /// constants it is used by name, as EfmlConst.Sinpan.SinpanCyo, without creating a value.
        /// </summary>
        internal struct Sinpan
        {
            internal const string SinpanCyo = "審 判 長：";
            internal const string KirokuSyunin = "記録主任：";
            /// <summary>
            /// Konsei holds exactly the same text as SinpanCyo, so either constant prints the same
            /// label.
            /// </summary>
            internal const string Konsei = "審 判 長：";
            internal const string Syosyujyo = "招 集 所：";
        }
    }
}
