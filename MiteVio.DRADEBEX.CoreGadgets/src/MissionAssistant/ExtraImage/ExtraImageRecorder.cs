/*
 * Stores report files for print monitoring in TBL_PRINT and rebuilds the HTML pages of the current
 * competition. Register copies either the file's bytes or a press text encoded as Shift-JIS into
 * one insert on a connection of its own. RequestToCreateMHtml writes one page per group from
 * lanes, athletes and results. RequestToCreateMHtmlIndex writes index.html with the schedule and a
 * link to every other .html file in the same folder, so a new group page is listed only after the
 * index is rebuilt.
 */
using System;
using System.IO;
using System.Text;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;

namespace MiteVio.DRADEBEX.CoreGadgets.MissionAssistant.ExtraImage
{
    /// <summary>
    /// 印刷監視に出す帳票の種類
    /// </summary>
    public enum RequestType
    {
        /// <summary>
        /// RequestType, RequestSubType and DataType are stored in TBL_PRINT as their int values,
        /// which follow member order. JyuusinListQualifier is 0, FukaHoshikinIchiranQualifier is 10
        /// and Kettei is 13; RequestSubType runs from NONE 0 to 2, and DataType from NotStatic 0 to
        /// Press 1. Inserting or reordering members changes the numbers written for new rows, and
        /// those numbers stop matching the rows already stored.
        /// </summary>
        JyuusinListQualifier,
        JyuniListQualifier,
        SankasyaKirokuQualifier,
        KojinsyumokutokutenListQualifier,
        ShukketsuRirekiListQualifier,
        TuukaRirekiListQualifier,
        SyukkeInfoTyousaListQualifier,
        HouimeiyakutankaKijunyorikuListQualifier,
        TaisakukiroqueQualifier,
        ReikinKansyaNofuListQualifier,
        FukaHoshikinIchiranQualifier,
        /// <summary>日程の変更 (競技の合体・解除)</summary>
        SchedulingDocument,
        /// <summary>すぐに出す (プレスファイル)</summary>
        Immediate,
        /// <summary>組の結果の確定</summary>
        Kettei,
    }

    /// <summary>
    /// 帳票の種類の細分 (NONE = 細分なし)
    /// </summary>
    public enum RequestSubType
    {
        NONE,
        SHUKKETSU_RIREKI_WITHOUT_ORDER,
        SYUKKEINFO_CHOSA_WITHOUT_ORDER,
    }

    /// <summary>
    /// 登録するデータの種類
    /// </summary>
    public enum DataType
    {
        NotStatic,
        /// <summary>プレスファイル (本文は OptionalData)</summary>
        Press,
    }

    /// <summary>
    /// 印刷監視に登録する帳票 (どの大会・競技・ラウンド・組のものか、と帳票ファイル)
    /// </summary>
    public class ExtraImageData
    {
        public int CompetitionNo { get; set; }
        public int EventNo { get; set; }
        public int SubNo { get; set; }
        public int RoundNo { get; set; }
        public int GroupNo { get; set; }
        public int SectionNo { get; set; }
        public DataType DataType { get; set; }
        public RequestType RequestType { get; set; }
        public RequestSubType RequestSubType { get; set; }
        /// <summary>
        /// Register stores only the file name part, so a path ending in \out\a.pdf gives a.pdf. The
        /// file is read only when OptionalData is null.
        /// </summary>
        public string TargetFilePath { get; set; }

        /// <summary>
        /// ファイルの代わりに登録する本文 (プレスファイル。TargetFilePath はそのファイル名)
        /// </summary>
        public string OptionalData { get; set; }
    }

    /// <summary>
    /// 印刷監視への登録: 帳票ファイルの中身 (プレスファイルは Shift-JIS の本文) を TBL_PRINT に記録する (呼び出し元はその後ファイルを消してよい)
    /// </summary>
    public static class ExtraImageRecorder
    {
        /// <summary>
        /// Builds one TBL_PRINT row from data: the enum values as ints, the file name, the bytes
        /// and the local time of the call. Only a null OptionalData makes it read the file. An
        /// empty OptionalData gives an empty byte array and no file access.
        /// </summary>
        public static void Register(ExtraImageData data)
        {
            // The registration stands by itself: callers register press files inside a transaction
            // after its commit, which would roll it back.
            RegisterQuery query = new RegisterQuery(new RegisterParameters
            {
                TAIKAINO = data.CompetitionNo,
                KYOGINO = data.EventNo,
                SUBNO = data.SubNo,
                ROUNDNO = data.RoundNo,
                KUMINO = data.GroupNo,
                SECTIONNO = data.SectionNo,
                REQUESTTYPE = (int)data.RequestType,
                REQUESTSUBTYPE = (int)data.RequestSubType,
                DATATYPE = (int)data.DataType,
                FILEMEI = Path.GetFileName(data.TargetFilePath),
                DATA = data.OptionalData != null ? Encoding.GetEncoding("shift_jis").GetBytes(data.OptionalData) : File.ReadAllBytes(data.TargetFilePath),
                TOUROKU = DateTime.Now,
            });
            // The insert runs on this fresh connection with null as its transaction, not on
            // TransactionScopeHolder.Current. The using block disposes the connection right after
            // the insert.
            using (Npgsql.NpgsqlConnection connection = DataAccessClient.Open())
            {
                query.Evaluate(connection, null);
            }
        }

        /// <summary>
        /// 現在の大会の HTML の索引 (設定 [Html] OutputFolder の Html\index.html) を作り直す: 大会名、
        /// 日程 (合体元を除くラウンドを日・開始時刻順) と、帳票の Html 出力がそのフォルダに書いたページへのリンク。
        /// type は作り直す理由 (ログに書く)。
        /// </summary>
        public static void RequestToCreateMHtmlIndex(RequestType type)
        {
            // When no competition matches, nothing is written and any existing index stays as it
            // is.
            Competition competition = CompetitionBundler.Current;
            if (!competition.IsValid)
            {
                return;
            }
            // Path.Combine drops the base directory when OutputFolder is rooted, so the setting
            // may be relative to the program folder or absolute. RequestToCreateMHtml builds the
            // same folder, which is how its pages end up in this list.
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, PrimaryGears.MissionSettings["Html"]["OutputFolder"].Value, "Html");
            Directory.CreateDirectory(folder);
            string index = Path.Combine(folder, "index.html");

            StringBuilder html = new StringBuilder();
            html.AppendLine("<!DOCTYPE html>");
            html.AppendLine("<html><head><meta charset=\"utf-8\"><title>" + Encode(competition.Title) + "</title></head><body>");
            html.AppendLine("<h1>" + Encode(competition.Title) + "</h1>");
            html.AppendLine("<table border=\"1\"><tr><th>日付</th><th>開始</th><th>競技</th><th>ラウンド</th></tr>");
            IndexQuery schedule = DataAccessClient.Evaluate(new IndexQuery(new IndexParameters { TAIKAINO = competition.Number }));
            foreach (IndexUnit round in schedule)
            {
                html.AppendLine("<tr><td>" + Encode(round.HIDUKE) + "</td><td>" + Encode(round.KAISI)
                    + "</td><td>" + Encode(round.KYOGIMEI) + "</td><td>" + Encode(round.ROUNDMEI) + "</td></tr>");
            }
            html.AppendLine("</table><ul>");
            string[] pages = Directory.GetFiles(folder, "*.html");
            // An ordinal sort compares UTF-16 code units, so the order does not depend on culture
            // and B.html comes before a.html.
            Array.Sort(pages, StringComparer.Ordinal);
            foreach (string page in pages)
            {
                string name = Path.GetFileName(page);
                if (name != "index.html")
                {
                    // The name is percent-escaped for the href and then HTML-escaped, so a page
                    // named a b.html links to a%20b.html and Japanese names become escaped UTF-8
                    // bytes. The visible text is the name without .html.
                    html.AppendLine("<li><a href=\"" + Encode(Uri.EscapeDataString(name)) + "\">" + Encode(Path.GetFileNameWithoutExtension(name)) + "</a></li>");
                }
            }
            html.AppendLine("</ul></body></html>");
            // The file is written as UTF-8 without a byte order mark, to match the meta charset,
            // and the whole index is rewritten each time.
            File.WriteAllText(index, html.ToString(), new UTF8Encoding(false));
            LogSender.SendTraceLog(TraceType.Info, "HTML の索引 (" + type + "): " + index);
        }

        /// <summary>
        /// 組の結果の HTML のページ (設定 [Html] OutputFolder の Html フォルダ、索引からリンクする) をデータベースから作り直す:
        /// 競技名・ラウンド・組の見出しと、順位順の競技者 (順位、ナンバー、氏名、所属、記録、風、コメント)。
        /// type は作り直す理由 (ログに書く)。
        /// </summary>
        public static void RequestToCreateMHtml(RequestType type, int kyogino, int subno, int roundno, int kumino)
        {
            // The query runs before the validity check, with Number 0 when the competition is
            // missing; its result is then thrown away.
            Competition competition = CompetitionBundler.Current;
            HeatQuery heat = DataAccessClient.Evaluate(new HeatQuery(new HeatParameters
            {
                TAIKAINO = competition.Number, KYOGINO = kyogino, SUBNO = subno, ROUNDNO = roundno, KUMINO = kumino
            }));
            // No page is written when the competition is invalid or the group has no rows in
            // TBL_LANE.
            if (!competition.IsValid || heat.Items.Length == 0)
            {
                return;
            }
            // For event name 100m, round name R1 and kumino 2, the title is "100m R1 2組", which
            // also becomes the file name.
            string title = heat[0].KYOGIMEI + " " + heat[0].ROUNDMEI + " " + kumino + "組";
            StringBuilder html = new StringBuilder();
            html.AppendLine("<!DOCTYPE html>");
            html.AppendLine("<html><head><meta charset=\"utf-8\"><title>" + Encode(title) + "</title></head><body>");
            html.AppendLine("<h1>" + Encode(competition.Title) + "</h1><h2>" + Encode(title) + "</h2>");
            html.AppendLine("<table border=\"1\"><tr><th>順位</th><th>ナンバー</th><th>氏名</th><th>所属</th><th>記録</th><th>風</th><th>コメント</th></tr>");
            foreach (HeatUnit row in heat)
            {
                // The rank and the record are each shown only when above zero; otherwise the cell
                // is empty. The record is converted with KIROKUKUBUN as the recording unit and 0
                // as the recording method.
                html.AppendLine("<tr><td>" + (row.JYUNI > 0 ? row.JYUNI.ToString() : string.Empty) + "</td><td>" + Encode(row.NUMBER1 + row.NUMBER2)
                    + "</td><td>" + Encode(row.KYOGISYAMEI) + "</td><td>" + Encode(row.SYOZOKUMEI)
                    + "</td><td>" + (row.KIROKU > 0 ? Encode(RecordConverter.ConvertToString(row.KIROKUKUBUN, 0, row.KIROKU)) : string.Empty)
                    + "</td><td>" + Encode(row.EXTEND1) + "</td><td>" + Encode(row.COMMENTRYAKU) + "</td></tr>");
            }
            html.AppendLine("</table></body></html>");
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, PrimaryGears.MissionSettings["Html"]["OutputFolder"].Value, "Html");
            Directory.CreateDirectory(folder);
            // Spaces and every character that is invalid in a file name become underscores. "100m
            // R1 2組" is saved as 100m_R1_2組.html, and a slash in an event name also turns into an
            // underscore.
            string name = title.Replace(' ', '_');
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                name = name.Replace(c, '_');
            }
            string page = Path.Combine(folder, name + ".html");
            File.WriteAllText(page, html.ToString(), new UTF8Encoding(false));
            LogSender.SendTraceLog(TraceType.Info, "組の結果の HTML (" + type + "): " + page);
        }

        /// <summary>
        /// HTML の特別な文字だけを書き換える (日本語はそのまま UTF-8 で書く)
        /// </summary>
        private static string Encode(string text)
        {
            // & is replaced first, so the & in the entities added afterwards is not escaped again.
            // A&B<C> becomes A&amp;B&lt;C&gt;, whereas the reverse order would turn &lt; into
            // &amp;lt;. Double quotes are escaped because the href value is quoted with them. Null
            // becomes an empty string.
            return (text ?? string.Empty).Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
        }

        private class IndexQuery : QueryEvaluator<IndexParameters, IndexUnit>
        {
            public IndexQuery(IndexParameters parameters)
                : base(parameters)
            {
            }

            protected override string CommandText
            {
                get
                {
                    // Lists the competition's rounds with their event names and leaves out events
                    // whose GATTAIFLG is 1. Coalesce treats a null flag as 0, so those events stay
                    // in. HIDUKE and KAISI are text and sort as text, and KYOGINO, SUBNO and
                    // ROUNDNO give rounds with the same date and start a fixed order.
                    return "select R.HIDUKE, R.KAISI, K.KYOGIMEI, R.ROUNDMEI from TBL_ROUND R"
                        + " join TBL_KYOGI K on K.TAIKAINO = R.TAIKAINO and K.KYOGINO = R.KYOGINO"
                        + " where R.TAIKAINO = @TAIKAINO and coalesce(K.GATTAIFLG, 0) <> 1"
                        + " order by R.HIDUKE, R.KAISI, R.KYOGINO, R.SUBNO, R.ROUNDNO";
                }
            }
        }

        private class IndexParameters
        {
            public int TAIKAINO { get; set; }
        }

        private class IndexUnit
        {
            public string HIDUKE { get; set; }
            public string KAISI { get; set; }
            public string KYOGIMEI { get; set; }
            public string ROUNDMEI { get; set; }
        }

        private class HeatQuery : QueryEvaluator<HeatParameters, HeatUnit>
        {
            public HeatQuery(HeatParameters parameters)
                : base(parameters)
            {
            }

            protected override string CommandText
            {
                get
                {
                    // Starts from the lane assignments of one group, so an assigned athlete
                    // appears even without a result row: result, affiliation and both master joins
                    // are left joins. A lane whose athlete is missing from TBL_KYOGISYA drops out.
                    // KIROKUKUBUN comes from the master row for SUBNO when SUBNO is not 0 and that
                    // row exists, else from the event's SYUMOKUNO. Ranks above 0 sort first; other
                    // ranks take the largest int and sort last, ties by LANE. Ranks 2, null and 1
                    // on lanes 3, 4 and 5 give lanes 5, 3, 4.
                    return "select K.KYOGIMEI, D.ROUNDMEI, coalesce(B.KIROKUKUBUN, M.KIROKUKUBUN) as KIROKUKUBUN, R.JYUNI, Y.NUMBER1, Y.NUMBER2,"
                        + " Y.KYOGISYAMEI, S.SYOZOKUMEI, R.KIROKU, R.EXTEND1,"
                        + " (select string_agg(C.COMMENTRYAKU, ',' order by C.PRINTNO) from TBL_COMMENT_MASTER C"
                        + " where C.COMMENTNO::text = any(string_to_array(R.RCOMMENT, ','))) as COMMENTRYAKU"
                        + " from TBL_LANE L"
                        + " join TBL_KYOGI K on K.TAIKAINO = L.TAIKAINO and K.KYOGINO = L.KYOGINO"
                        + " join TBL_ROUND D on D.TAIKAINO = L.TAIKAINO and D.KYOGINO = L.KYOGINO and D.SUBNO = L.SUBNO and D.ROUNDNO = L.ROUNDNO"
                        + " left join TBL_SYUMOKU_MASTER M on M.SYUMOKUNO = K.SYUMOKUNO"
                        + " left join TBL_SYUMOKU_MASTER B on B.SYUMOKUNO = L.SUBNO and L.SUBNO <> 0"
                        + " join TBL_KYOGISYA Y on Y.TAIKAINO = L.TAIKAINO and Y.KYOGISYANO = L.KYOGISYANO"
                        + " left join TBL_SYOZOKU S on S.TAIKAINO = Y.TAIKAINO and S.SYOZOKUNO = Y.SYOZOKUNO1"
                        + " left join TBL_RESULT R on R.TAIKAINO = L.TAIKAINO and R.KYOGINO = L.KYOGINO and R.SUBNO = L.SUBNO"
                        + " and R.ROUNDNO = L.ROUNDNO and R.KUMINO = L.KUMINO and R.LANE = L.LANE"
                        + " where L.TAIKAINO = @TAIKAINO and L.KYOGINO = @KYOGINO and L.SUBNO = @SUBNO and L.ROUNDNO = @ROUNDNO and L.KUMINO = @KUMINO"
                        + " order by case when R.JYUNI > 0 then R.JYUNI else 2147483647 end, L.LANE";
                }
            }
        }

        private class HeatParameters
        {
            public int TAIKAINO { get; set; }
            public int KYOGINO { get; set; }
            public int SUBNO { get; set; }
            public int ROUNDNO { get; set; }
            public int KUMINO { get; set; }
        }

        private class HeatUnit
        {
            public string KYOGIMEI { get; set; }
            public string ROUNDMEI { get; set; }
            /// <summary>
            /// Passed to RecordConverter.ConvertToString as the recording unit when the page
            /// formats KIROKU.
            /// </summary>
            public int KIROKUKUBUN { get; set; }
            public int JYUNI { get; set; }
            public string NUMBER1 { get; set; }
            public int NUMBER2 { get; set; }
            public string KYOGISYAMEI { get; set; }
            public string SYOZOKUMEI { get; set; }
            public decimal KIROKU { get; set; }
            public string EXTEND1 { get; set; }
            public string COMMENTRYAKU { get; set; }
        }

        private class RegisterQuery : QueryEvaluator<RegisterParameters, RegisterParameters>
        {
            public RegisterQuery(RegisterParameters parameters)
                : base(parameters)
            {
            }

            protected override string CommandText
            {
                get
                {
                    return "insert into TBL_PRINT (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, SECTIONNO, REQUESTTYPE,"
                        + " REQUESTSUBTYPE, DATATYPE, FILEMEI, DATA, TOUROKU)"
                        + " values (@TAIKAINO, @KYOGINO, @SUBNO, @ROUNDNO, @KUMINO, @SECTIONNO, @REQUESTTYPE,"
                        + " @REQUESTSUBTYPE, @DATATYPE, @FILEMEI, @DATA, @TOUROKU)";
                }
            }
        }

        private class RegisterParameters
        {
            public int TAIKAINO { get; set; }
            public int KYOGINO { get; set; }
            public int SUBNO { get; set; }
            public int ROUNDNO { get; set; }
            public int KUMINO { get; set; }
            public int SECTIONNO { get; set; }
            public int REQUESTTYPE { get; set; }
            public int REQUESTSUBTYPE { get; set; }
            public int DATATYPE { get; set; }
            public string FILEMEI { get; set; }
            public byte[] DATA { get; set; }
            public DateTime TOUROKU { get; set; }
        }
    }
}
