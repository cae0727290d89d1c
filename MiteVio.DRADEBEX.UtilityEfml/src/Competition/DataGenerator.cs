/*
 * Reads an entry workbook for one tournament number into lists of athletes, teams, lanes, groups
 * and rounds, and checks them before writing them to the database. The constructor stores the
 * control mode and tournament number, loads master data, then expands the workbook into the
 * fields. Read-only properties expose each row, the athlete count, and the check results,
 * recomputing them on every read. GetErrorMessageAll gathers the per-row messages.
 * ConfirmDataIntegrity gates the write. DBUpdate performs the write by deleting and then inserting
 * or updating.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Excel = Microsoft.Office.Interop.Excel;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using System.Windows.Forms;

namespace MiteVio.DRADEBEX.UtilityEfml.Competition
{
    partial class DataGenerator : DataGenerator_Base
    {
        // 入力Excelファイルの記載に関する定数
        private const string CS_POSITION_COLUMN_START = "A";
        /// <summary>
        /// Together with the start column, this bounds the columns read from each worksheet row, A
        /// through AB.
        /// </summary>
        private const string CS_POSITION_COLUMN_END = "AB";
        /// <summary>
        /// The title cell texts and their column indexes are used together to recognise the title
        /// row and the 所属ＮＯ column. Changing one without the other would stop the match.
        /// </summary>
        private const string CS_ENTRYINF_TITLE_NUMBER = "ナンバー";
        private const string CS_ENTRYINF_TITLE_SHOZOKUNO = "所属ＮＯ";
        private const int CS_ENTRYINF_TITLE_COLUMN_INDEX_NUMBER = 1;
        private const int CS_ENTRYINF_TITLE_COLUMN_INDEX_SHOZOKUNO = 12;
        /// <summary>
        /// These are compile-time limits, so a change needs a rebuild. Message texts that quote a
        /// limit do not read these constants.
        /// </summary>
        private const int CS_SANKAKYOUGI_COUNT_MAX = 5;
        /// <summary>
        /// The error text CS_MSG_ERROR_NUMBER1_OVERFLOW hardcodes the number eight, so it must be
        /// edited by hand if this value changes.
        /// </summary>
        private const int CS_NUMBER1_LENGTH_MAX = 8;
        /// <summary>
        /// The same value 10 appears in CS_START_LANENO_MAX and in the 1～10 range text of
        /// CS_MSG_ERROR_LANE_INPUT_RANGE. Keep all three consistent.
        /// </summary>
        private const int CS_NUMBER1_SHORT_TRACK_LANE_MAX = 10;
        // サンプル削除チェックに関する定数
        private const int CS_ENTRYINF_POSIOSN_SAMPLE_START = 2;
        private const int CS_ENTRYINF_POSIOSN_SAMPLE_END = 5;
        /// <summary>
        /// This is the marker text in the athlete-name column that identifies a sample row.
        /// </summary>
        private const string CS_ENTRYINF_SAMPLE_KYOUGISHAMEI = "記入例";
        /// <summary>
        /// This is the highest row index considered when reading entries; rows past it are outside
        /// the range these constants describe.
        /// </summary>
        private const int CS_ENTRYINF_ROWINDEX_END = 20005;

        #region 警告に関する定数
        // 警告に関する定数
        private const int CS_ENCODE_TYPE = 932;
        /// <summary>
        /// These are the pad widths for group and lane numbers. With a width of 3, a group number 2
        /// becomes three characters wide, and with a width of 4 a lane number 5 becomes four
        /// characters wide.
        /// </summary>
        private const int CS_PADLEFT_COUNT_KUMINO = 3;
        private const int CS_PADLEFT_COUNT_LANENO = 4;
        private const int CS_START_LANENO_MAX = 10;
        // 警告に関する定数
        private const string CS_MSG_WARNING_SHUMOKUKB = "MSGC040901_006:\t参加競技が「混成種目」のため、競技者情報登録のみの処理となります。\t行={0}\tナンバー={1}\t競技者名={2}\t参加競技={3}";
        /// <summary>
        /// This warning shares code 030 with CS_MSG_ERROR_REQUIRED_BANHENINF, so only the text
        /// tells the warning apart from the error.
        /// </summary>
        private const string CS_MSG_WARNING_REQUIRED_BANHENINF = "MSGC040901_030:\t「ラウンド・組・レーン」が未入力のため、競技者情報登録のみの処理となります。\t行={0}\tナンバー={1}\t競技者名={2}\t所属={3}\t参加競技={4}\tラウンド={5}\tSUB={6}\t組={7}\tレーン={8}";
        #endregion

        #region エラーに関する定数
        // エラーに関する定数
        private const string CS_MSG_ERROR_NOTHING_SAMPLEROW = "MSGC040901_000:\tサンプル行（初期状態：４行）が一部もしくは全て削除されているため、取込処理を行えません。";
        private const string CS_MSG_ERROR_REQUIRED = "MSGC040901_001:\t{0}は必須項目です。必ず入力してください。\t行={1}\tナンバー={2}\t競技者名={3}\t所属={4}";
        private const string CS_MSG_ERROR_REQUIRED_TEAM = "MSGC040901_002:\t{0}は必須項目です。必ず入力してください。\t行={1}\tナンバー={2}\t競技者名={3}\t所属={4}";
        private const string CS_MSG_ERROR_NOTHING_SEIBETSU = "MSGC040901_003:\t登録出来ない性別が入力されています。男子か女子のいずれかを入力してください。\t行={0}\tナンバー={1}\t競技者名={2}\t所属={3}";
        private const string CS_MSG_ERROR_NOTHING_KYOUGIMEI = "MSGC040901_004:\t登録出来ない競技が選択されています。登録競技の中から選択してください。\t行={0}\tナンバー={1}\t競技者名={2}\t所属={3}\t性別={4}\t参加競技={5}";
        private const string CS_MSG_ERROR_NOTHING_ROUNDNO = "MSGC040901_005:\t登録出来ないラウンドが入力されています。登録可能なラウンドは「T（ﾀｲﾑﾚｰｽ）」か「K（決勝）」です。\t行={0}\tナンバー={1}\t競技者名={2}\t所属={3}\t参加競技={4}";
        private const string CS_MSG_ERROR_DUPLICATED = "MSGC040901_007:\t同一の競技者が存在しています。\t行={0}\tナンバー={1}\t競技者名={2}\t所属={3}\t所属略={4}\t参加競技={5}";
        private const string CS_MSG_ERROR_SHOZOKU_DEF_IN_TEAM = "MSGC040901_008:\t一つのチームに所属違いの競技者を設定することはできません。\t行={0}\tナンバー={1}\t競技者名={2}\tチーム名={3}\t参加競技={4}\t所属={5}\t所属略={6}";
        private const string CS_MSG_ERROR_SHOZOKUCHINO_MULITI_SHOZOKUNO = "MSGC040901_009:\t一つの所属に対して複数の登録地区を設定することはできません。\t行={0}\tナンバー={1}\t競技者名={2}\t所属={3}\t所属略={4}\t所属の登録地区={5}";                                               // 一つの所属に複数の所属地が紐づくエラー
        /// <summary>
        /// Code 010 also prefixes CS_MSG_ERROR_INCLUDE_NOT_HANKAKUEISU, and code 031 prefixes three
        /// messages, so a code alone does not identify the check.
        /// </summary>
        private const string CS_MSG_ERROR_NOTHING_TEAMINF = "MSGC040901_010:\tこの競技者が属するチームの情報がありません。\t行={0}\tナンバー={1}\t競技者名={2}\tチーム名={3}\t参加競技={4}\t所属={5}\t所属略={6}";
        private const string CS_MSG_ERROR_INCLUDE_NOT_HANKAKUEISU = "MSGC040901_010:\t項目：{0} は半角英数字でなければなりません。\t行={1}\tナンバー={2}\t競技者名={3}\t参加競技={4}\t所属={5}";
        private const string CS_MSG_ERROR_NUMBER1_OVERFLOW = "MSGC040901_011:\tナンバーのプリフィックスが文字数制限を超えています。（最大プリフィックス文字数は８です。）\t行={0}\tナンバー={1}\t競技者名={2}\t参加競技={3}\t所属={4}";
        private const string CS_MSG_ERROR_ROUND_KUMISU_0 = "MSGC040901_012:\t組が１つも存在しないラウンドとなっています。番組編成まで行う場合はラウンド・組・レーンの情報を入力してください。\t行={0}\tナンバー={1}\t競技者名={2}\t参加競技={3}\t所属={4}";
        private const string CS_MSG_ERROR_NOTHING_SHUMOKUKB = "MSGC040901_013:\t種目区分が決定出来ない競技が選択されています。\t行={0}\tナンバー={1}\t競技者名={2}\t参加競技={3}\t所属={4}";
        private const string CS_MSG_ERROR_NOTHING_SHOZOZOKUTI = "MSGC040901_014:\t所属情報の登録地区（所属地）が不正です。\t行={0}\tナンバー={1}\t競技者名={2}\t参加競技={3}\t所属={4}";
        private const string CS_MSG_ERROR_KIROKU_HENKAN = "MSGC040901_015:\t参加競技の記録が不正な値です。種目に応じた記録となっているか確認してください。\t行={0}\tナンバー={1}\t競技者名={2}\t参加競技={3}\t所属={4}\t記録={5}";
        private const string CS_MSG_ERROR_LANE_HANUKE = "MSGC040901_016:\tレーンは間が抜けない連続した状態としてください。\t行={0}\tナンバー={1}\t競技者名={2}\t参加競技={3}\tラウンド={4}\tSUB={5}\t組={6}\tレーン={7}";
        /// <summary>
        /// Placeholder {0} appears twice here; string.Format allows the same index to be repeated,
        /// so one argument fills both spots.
        /// </summary>
        private const string CS_MSG_ERROR_LANE_START = "MSGC040901_017:\t開始レーンは、（{0}）以上のレーンを入力してください。（この基準（{0}）を変更する場合はKYOGIKAI.iniファイル内の項目「開始レーン」を変更してください。）\t行={1}\tナンバー={2}\t競技者名={3}\t参加競技={4}\tラウンド={5}\tSUB={6}\t組={7}\tレーン={8}";
        private const string CS_MSG_ERROR_LANE_END = "MSGC040901_018:\t終了レーンは、（{0}）以下のレーンを入力してください。（この基準（{0}）を変更する場合はKYOGIKAI.iniファイル内の項目「開始レーン」および「レーン数」を変更してください。）\t行={1}\tナンバー={2}\t競技者名={3}\t参加競技={4}\tラウンド={5}\tSUB={6}\t組={7}\tレーン={8}";
        /// <summary>
        /// Here {0} is the start lane and {1} the end lane, so the argument order is start, end,
        /// then the row details from {2} onward.
        /// </summary>
        private const string CS_MSG_ERROR_LANE_STRAT_GT_END = "MSGC040901_019:\t終了レーン（{1}）が開始レーン（{0}）よりも小さくなる入力となっています。（この基準（{0}）を変更する場合はKYOGIKAI.iniファイル内の項目「開始レーン」を変更してください。）\t行={2}\tナンバー={3}\t競技者名={4}\t参加競技={5}\tラウンド={6}\tSUB={7}\t組={8}\tレーン={9}";
        /// <summary>
        /// Placeholder {0} receives the upper limit, and the remaining placeholders describe the
        /// offending row.
        /// </summary>
        private const string CS_MSG_ERROR_SHORT_TRACK_LANE_MAX = "MSGC040901_020:\t入力したレーンの合計が、上限（{0}）未満となるように入力してください。\t行={1}\tナンバー={2}\t競技者名={3}\t参加競技={4}\tラウンド={5}\tSUB={6}\t組={7}\tレーン={8}";
        private const string CS_MSG_ERROR_LANE_DUPLICATED = "MSGC040901_021:\t重複したレーンが入力されています。\t行={0}\tナンバー={1}\t競技者名={2}\t参加競技={3}\tラウンド={4}\tSUB={5}\t組={6}\tレーン={7}";
        private const string CS_MSG_ERROR_LANE_INPUT_RANGE = "MSGC040901_022:\t開始レーンの入力可能範囲は１～１０です。\t行={0}\tナンバー={1}\t競技者名={2}\t参加競技={3}\tラウンド={4}\tSUB={5}\t組={6}\tレーン={7}";
        private const string CS_MSG_ERROR_KUMINO_START_1 = "MSGC040901_023:\t組は１始まりとして入力してください。\t行={0}\tナンバー={1}\t競技者名={2}\t参加競技={3}\tラウンド={4}\tSUB={5}\t組={6}";
        private const string CS_MSG_ERROR_KUMINO_HANUKE = "MSGC040901_024:\t組は連続した状態としてください。\t行={0}\tナンバー={1}\t競技者名={2}\t参加競技={3}\tラウンド={4}\tSUB={5}\t組={6}";
        private const string CS_MSG_ERROR_INPUT_VALUE_LENGH = "MSGC040901_025:\tこの項目（{0}）に入力された内容が入力可能な長さ（{1}）を超えています。\t行={2}\tナンバー={3}\t競技者名={4}\t参加競技={5}";
        private const string CS_MSG_ERROR_INPUT_GAPPI = "MSGC040901_026:\t項目（月日）に日付として認識できない内容が入力されています。\t行={0}\tナンバー={1}\t競技者名={2}\t参加競技={3}\t月日={4}";
        private const string CS_MSG_ERROR_INCLUDE_NOT_HANKAKUEISU_FOR_TEAM = "MSGC040901_027:\t項目：{0} は半角英数字でなければなりません。\t行={1}\tナンバー={2}\t競技者名={3}\tチーム名={4}\t参加競技={5}\t所属={6}";
        private const string CS_MSG_ERROR_KUMI_DUPLICATED = "MSGC040901_028:\t重複した組が入力されています。\t行={0}\tナンバー={1}\t競技者名={2}\t参加競技={3}\tラウンド={4}\tSUB={5}\t組={6}";
        private const string CS_MSG_ERROR_TEAM_DUPLICATED = "MSGC040901_029:\t同一のチームが存在しています。\t行={0}\tナンバー={1}\tチーム名={2}\t所属={3}\t所属略={4}\t参加競技={5}";
        private const string CS_MSG_ERROR_REQUIRED_BANHENINF = "MSGC040901_030:\t番組編成情報を登録する場合、「ラウンド・組・レーン」を入力してください。\t行={0}\tナンバー={1}\t競技者名={2}\t所属={3}\t参加競技={4}\tラウンド={5}\tSUB={6}\t組={7}\tレーン={8}";
        private const string CS_MSG_ERROR_INCLUDE_NOT_INTEGER = "MSGC040901_031:\t項目：{0} は数字でなければなりません。\t行={1}\tナンバー={2}\t競技者名={3}\t所属={4}\t参加競技={5}\tラウンド={6}\tSUB={7}\t組={8}\tレーン={9}";
        private const string CS_MSG_ERROR_INCLUDE_NOT_INTEGER_FOR_TEAM = "MSGC040901_031:\t項目：{0} は数字でなければなりません。\t行={1}\tナンバー={2}\tチーム名={3}\t所属={4}\t参加競技={5}\tラウンド={6}\tSUB={7}\t組={8}\tレーン={9}";
        private const string CS_MSG_ERROR_NOTHING_SANKAKYOUGI = "MSGC040901_031:\t参加競技を入力してください。\t行={0}\tナンバー={1}\t競技者名={2}\t所属={3}\t参加競技={4}";
        private const string CS_MSG_ERROR_FORMAT_OPENFLAG_BANHENINF = "MSGC040901_032:\t項目：{0} は〇かスペース（未入力状態）でなければなりません。\t行={1}\tナンバー={2}\t競技者名={3}\t所属={4}\t参加競技={5}\tラウンド={6}\tSUB={7}\t組={8}\tレーン={9}";
        private const string CS_MSG_ERROR_KONSEI_NOTHING_OYAINF = "MSGC040901_033:\tこの競技者が参加する混成競技に対しての混成総合情報の入力がありません。混成総合情報の入力を行ってください。\t行={0}\tナンバー={1}\t競技者名={2}\t参加競技={3}\tラウンド={4}\tSUB={5}\t組={6}\tレーン={7}";
        private const string CS_MSG_ERROR_KONSEI_NOTHING_KOINF = "MSGC040901_034:\tこの競技者が参加する混成競技の全内訳情報の入力を行ってください。\t行={0}\tナンバー={1}\t競技者名={2}\t参加競技={3}\tラウンド={4}\tSUB={5}\t組={6}\tレーン={7}";
        private const string CS_MSG_ERROR_LANE_INPUT_START_LANENO = "MSGC040901_035:\t開始レーンは１以上を入力してください。\t行={0}\tナンバー={1}\t競技者名={2}\t参加競技={3}\tラウンド={4}\tSUB={5}\t組={6}\tレーン={7}";
        private const string CS_MSG_ERROR_INCLUDE_NOT_INTEGER_0 = "MSGC040901_036:\t項目：{0} は数字でなければなりません。\t行={1}\tナンバー={2}\t競技者名={3}\t所属={4}";
        private const string CS_MSG_ERROR_INCLUDE_NOT_INTEGER_FOR_TEAM_0 = "MSGC040901_037:\t項目：{0} は数字でなければなりません。\t行={1}\tナンバー={2}\tチーム名={3}\t所属={4}";
        private const string CS_MSG_ERROR_SEINEN_LEN_4 = "MSGC040901_038:\t項目：{0} は４桁でなければなりません。\t行={1}\tナンバー={2}\t競技者名={3}\t参加競技={4}\t生年={5}";
        private const string CS_MSG_ERROR_ROUND_TIMERASE_FIELD = "MSGC040901_039:\tフィールド競技をタイムレースとして登録できません。\t行={0}\tナンバー={1}\t競技者名={2}\t所属={3}\t参加競技={4}";
        /// <summary>
        /// This message has no placeholders. It reports that 所属ＮＯ is filled for some athletes or
        /// teams and empty for others across the file.
        /// </summary>
        private const string CS_MSG_ERROR_SHOZOKUNO_KONZAI = "MSGC040901_040:\t所属ＮＯが「設定されている競技者／チーム」と「設定されていない競技者／チーム」が存在するため、取込処理を行えません。\t所属ＮＯは全てに設定するか、もしくは全て設定しないかのどちらかにしてください。";
        #endregion

        #region その他のエラー
        /// <summary>
        /// These messages concern the file layout rather than a row; {0} in the next message takes
        /// the name of the missing column.
        /// </summary>
        private const string CS_MSG_ERROR_TITLE_ROW = "MSGC040901_041:\tタイトル行が存在しないため処理を続行出来ません。選択した入力ファイルの中身を確認してください。";
        private const string CS_MSG_ERROR_TITLE_COLUMN_SHOZOKUNO = "MSGC040901_042:\t{0}列が見つかりません。※旧バージョンのＮＡＮＳにて出力されたファイルの可能性があります。";
        #endregion      

        /// <summary> 汎用行ハンドラー（参加競技情報のエクセルの行ごとに汎用行ハンドラー作る） </summary>       
        public IEnumerable<Excel_EntryInf> this[int i]
        {
            // Because this getter uses yield return, the index is only read when the result is
            // enumerated. An out-of-range i therefore throws at enumeration, not at the indexer
            // call. Each enumeration yields exactly one row.
            get
            {
                yield return m_EntryInfInExcel[i];
            }
        }

        /// <summary> 競技者数の出力用 </summary>
        public int KYOUIGSHACOUNT
        {
            get
            {
                // This relies on the constructor having filled m_EntryInfInExcel, since the field
                // starts as null.
                return m_EntryInfInExcel.Count;
            }
        }

        /// <summary> 記録発見した場合はTrueを返す </summary>
        public bool REQUIRED_KYOUGISHA
        {
            get
            {
                // Each read re-runs the check rather than caching it, so repeated reads cost
                // repeated work.
                return ExistsRequiredKyougisha();
            }
        }

        /// <summary> 記録発見した場合はTrueを返す </summary>
        public bool VAILDITY_KYOUGISHA
        {
            get
            {
                // Like the other flag properties, this recomputes on each access.
                return ExistsValidityKyougisha();
            }
        }

        /// <summary> 記録発見した場合はTrueを返す </summary>
        public bool VAILDITY_KYOUGISHA_WARN
        {
            get
            {
                // The warning result is exposed here, but ConfirmDataIntegrity does not consult
                // it.
                return ExistsValidityKyougisha_Warn();
            }
        }

        /// <summary> 記録発見した場合はTrueを返す </summary>
        public bool IS_BANHENTOUROKU
        {
            get
            {
                // This is recomputed from the current data on every read.
                return IsBanhenTouroku();
            }
        }

        #region マスタデータ
        /// <summary> システム制御区分 </summary>
        private int m_SystemControlKB = 0;
        /// <summary> 大会ＮＯ </summary>
        private int m_TaikaiNo = 0;
        /// <summary> SQL_SELb759Unitのリスト（男子系競技ＤＢ情報） </summary>
        private List<SQL_SELb759Unit> m_KyougiInf_Mens_BaseDB = null;
        /// <summary> SQL_SELb759Unitのリスト（女子系競技ＤＢ情報） </summary>
        private List<SQL_SELb759Unit> m_KyougiInf_WoMens_BaseDB = null;
        /// <summary> SQL_SELf007Unit　（大会情報ＤＢ情報） </summary>
        private SQL_SELf007Unit m_TaikaiInf_BaseDB = null;
        /// <summary> 所属地情報 <param name="m_ShozokuchiInf_BaseDB">所属地所属情報</param></summary>
        private List<Excel_ShozokuchiInf> m_ShozokuchiInf_BaseDB = null;
        #endregion Masterデータ

        #region Excelファイル情報   
        /// <summary> 所属情報リスト型 List型<param name="m_ShozokuInfInExcel">所属地所属情報（エクセル）</param></summary>
        private List<Excel_ShozokuInf> m_ShozokuInfInExcel = null;
        /// <summary> 競技者情報リスト型 List型<param name="m_EntryInfInExcel">参加競技者情報（エクセル）</param></summary>
        private List<Excel_EntryInf> m_EntryInfInExcel = null;
        /// <summary> 競技者情報リスト型 List型<param name="m_EntryInfInExcel_TeamInf">チーム情報（エクセル）</param></summary>
        private List<Excel_EntryInf> m_EntryInfInExcel_TeamInf = null;
        /// <summary> 競技者情報リスト型 List型<param name="m_EntryInfInExcel_DetailInTeam">チーム内訳情報（エクセル）</param></summary>
        private List<Excel_EntryInf> m_EntryInfInExcel_DetailInTeam = null;
        /// <summary> 競技者情報リスト型 List型<param name="m_EntryInfInExcel_KonseiKyougishaInf">混成競技者情報（エクセル）</param></summary>
        private List<Excel_EntryInf> m_EntryInfInExcel_KonseiKyougishaInf = null;
        /// <summary> レーン情報 <param name="m_LaneInfInExcel">リスト型</param></summary>
        private List<Excel_LaneInf> m_LaneInfInExcel = null;
        /// <summary> 組情報 <param name="m_KumiInfInExcel">リスト型</param></summary>
        private List<Excel_KumiInf> m_KumiInfInExcel = null;
        /// <summary> ラウンド情報 <param name="m_RoundInfInExcel">リスト型</param></summary>
        private List<Excel_RoundInf> m_RoundInfInExcel = null;
        #endregion

        /// <summary>
        /// データジェネレートのコンストラクタです
        /// </summary>
        /// <param name="intParamMode">システム制御区分</param>
        /// <param name="intParamTaikaiNo">大会ＮＯ</param>
        /// <param name="exlParamExcelFile">エクセルファイルクラス</param>
        public DataGenerator(int intParamMode, int intParamTaikaiNo, ExcelExClass exlParamExcelFile)
        {
            // Mode and tournament number are stored before the loading calls, so both are set when
            // GetMasterInf and SetEntryInf run.
            m_SystemControlKB = intParamMode;
            // Master data is loaded before the workbook is expanded; keep that order when adding
            // steps.
            m_TaikaiNo = intParamTaikaiNo;
            // Masterデータを取得する
            GetMasterInf();
            // 入力ファイルをクラスに展開する
            SetEntryInf(exlParamExcelFile);
        }

        /// <summary>
        /// ソフト上でのエラー情報を出力する
        /// </summary>
        /// <param name="stbParamAllMessage">出力先</param>
        public void GetErrorMessageAll(ref StringBuilder stbParamAllMessage)
        {
            // A null target is ignored silently and nothing is reported.
            if (stbParamAllMessage == null)
            {
                return;
            }
            // Only rows whose message is non-empty after trimming are kept, so a row whose message
            // is only whitespace contributes nothing.
            List<Excel_EntryInf> lst = this.m_EntryInfInExcel.FindAll(n => n.ERROR_MESSAGE.ToString().Trim().Length > 0);
            if (lst == null) { return; }
            if (lst.Count <= 0) { return; }
            string strMessage = string.Empty;
            foreach (Excel_EntryInf excelInf in lst)
            {
                // Messages are appended exactly as stored, with no separator added between rows,
                // so each row's text must carry its own line breaks.
                strMessage = excelInf.ERROR_MESSAGE.ToString();
                stbParamAllMessage.Append(strMessage);
            }
        }

        /// <summary>
        /// 必須チェック・整合性チェックに引っかからない場合はTrueを返す
        /// </summary>
        public bool ConfirmDataIntegrity()
        {
            // The result is true only when both flags are false. For example, required=false and
            // validity=true gives false. Warnings alone never make it false.
            bool blnRes = false;
            if (REQUIRED_KYOUGISHA == false && VAILDITY_KYOUGISHA == false)
            {
                blnRes = true;
            }
            return blnRes;
        }

        /// <summary>
        /// The return value is the sum of the counts returned by Delete and InsertUpdate. Delete
        /// runs first, so existing data is cleared before the new rows are written.
        /// </summary>
        public int DBUpdate()
        {
            int intRes = 0;
            intRes += this.Delete();
            intRes += this.InsertUpdate();
            return intRes;
        }
    }
}
