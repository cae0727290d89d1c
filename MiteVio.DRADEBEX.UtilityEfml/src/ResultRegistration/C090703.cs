/*
 * Collects the settings for the ekiden section result list print. The constructor fixes BaseInfo's
 * function ID, report ID and log title. Each write-only property stores one caller value in a
 * BaseInfo field for later printing code: competition, event, section, round, lap count and lap
 * code, heat, the correction and reprint switches, and a prepared DataSet.
 */
namespace MiteVio.DRADEBEX.UtilityEfml.ResultRegistration
{
    /// <summary>
    /// リザルトリスト(駅伝区間成績)印刷クラスです。
    /// </summary>
    public class C090703 : BaseInfo
    {
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public C090703()
        {
            ValueKinoID = KinoItem.ResultRegistration;
            ValueCyohyoID = Cyohyo.C090703;
            LogTitle = "090703\t結果登録\tリザルトリスト(駅伝区間成績)";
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
        /// 周回数
        /// </summary>
        public int LAPNO
        {
            // The lap count and the lap code number go to separate BaseInfo fields.
            set { ValueLapNo = value; }
        }
        
        /// <summary>
        /// 周回コードNO
        /// </summary>
        public int LAPID
        {
            set { ValueLapID = value; }
        }
        
        /// <summary>
        /// 最終記録訂正
        /// </summary>
        public bool KAITEI
        {
            // Both switches are plain bools and keep whatever BaseInfo holds until set here.
            set { ValueKaitei = value; }
        }

        /// <summary>
        /// 再発行
        /// </summary>
        public bool SAIHAKKOU
        {
            set { ValueRePrint = value; }
        }

        /// <summary>
        /// 組
        /// </summary>
        public int KUMI
        {
            set { ValueKumiNo = value; }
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
