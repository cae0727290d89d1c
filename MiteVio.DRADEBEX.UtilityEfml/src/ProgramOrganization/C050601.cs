namespace MiteVio.DRADEBEX.UtilityEfml.ProgramOrganization
{
    /// <summary>
    /// 番組編成　番組編成リスト一括出力クラスです。
    /// </summary>
    public class C050601 : BaseInfo
    {
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="prfParamPrintingFormFLG">帳票レイアウトタイプ</param>
        public C050601(PrintingForm prfParamPrintingFormFLG)
        {
            // The constructor takes a layout type parameter but never reads it. Each instance is
            // set up the same way no matter what layout is passed.
            LogTitle = "050601\t番組編成 番組編成リスト一括出力";
            ValueKinoID = KinoItem.ProgramOrganization;
            ValueCyohyoID = Cyohyo.C050601;
        }

        /// <summary>
        /// ファイル名
        /// </summary>
        public string FILENAME
        {
            // This is the file name used for the bulk output of programme lists. It is stored
            // only.
            set { ValueAllProgramOrganizationFileName = value; }
        }

        /// <summary>
        /// 対外競技会No
        /// </summary>
        
        public int TAIKAINO
        {
            set { ValueTAIKAINO = value; }
        }

        /// <summary>
        /// 競技No
        /// </summary>

        public int KYOGINO
        {
            set { ValueKYOGINO = value; }
        }
        /// <summary>
        /// 部No
        /// </summary>
        public int SUBNO
        {
            set { ValueSubNo = value; }
        }

        /// <summary>
        /// ラウンドNO
        /// </summary>
        public int ROUNDNO
        {
            set { ValueRoundNO = value; }
        }
        /// <summary>
        /// 開始レーン
        /// </summary>
        public int KaisiLane
        {
            set { ValueKaisiLane = value; }
        }
        /// <summary>
        /// 使用レーン数
        /// </summary>
        public int LaneSu
        {
            // The starting lane and the number of lanes are passed through as given. Nothing
            // checks that they stay inside the track's lane range.
            set { ValueLaneSu = value; }
        }

        /// <summary>
        /// 備考ソート順
        /// </summary>
        public string BIKO_SORT_STR
        {
            // The remark sort order is passed as raw text, so it must already be in the form the
            // consumer expects.
            set { ValueBikoSortStr = value; }
        }

        /// <summary>
        /// データセット
        /// </summary>
        public System.Data.DataSet ResultSet
        {
            set { ValueDataSet = value; }
        }


    }
}
