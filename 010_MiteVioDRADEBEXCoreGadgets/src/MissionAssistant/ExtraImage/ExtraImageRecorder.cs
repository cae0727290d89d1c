using System;
using System.IO;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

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
