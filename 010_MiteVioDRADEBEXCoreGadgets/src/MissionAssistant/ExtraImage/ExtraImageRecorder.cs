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
        public string TargetFilePath { get; set; }
    }

    /// <summary>
    /// 印刷監視への登録: 帳票ファイルの中身を TBL_PRINT に記録する (呼び出し元はその後ファイルを消してよい)
    /// </summary>
    public static class ExtraImageRecorder
    {
        public static void Register(ExtraImageData data)
        {
            DataAccessClient.Evaluate(new RegisterQuery(new RegisterParameters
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
                DATA = File.ReadAllBytes(data.TargetFilePath),
                TOUROKU = DateTime.Now,
            }));
        }

        /// <summary>
        /// 現在の大会の HTML の索引 (設定 [Html] OutputFolder の Html\index.html) を作り直す: 大会名、
        /// 日程 (合体元を除くラウンドを日・開始時刻順) と、帳票の Html 出力がそのフォルダに書いたページへのリンク。
        /// type は作り直す理由 (ログに書く)。
        /// </summary>
        public static void RequestToCreateMHtmlIndex(RequestType type)
        {
            Competition competition = CompetitionBundler.Current;
            if (!competition.IsValid)
            {
                return;
            }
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
            Array.Sort(pages, StringComparer.Ordinal);
            foreach (string page in pages)
            {
                string name = Path.GetFileName(page);
                if (name != "index.html")
                {
                    html.AppendLine("<li><a href=\"" + Encode(Uri.EscapeDataString(name)) + "\">" + Encode(Path.GetFileNameWithoutExtension(name)) + "</a></li>");
                }
            }
            html.AppendLine("</ul></body></html>");
            File.WriteAllText(index, html.ToString(), new UTF8Encoding(false));
            LogSender.SendTraceLog(TraceType.Info, "HTML の索引 (" + type + "): " + index);
        }

        /// <summary>
        /// HTML の特別な文字だけを書き換える (日本語はそのまま UTF-8 で書く)
        /// </summary>
        private static string Encode(string text)
        {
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
