/*
 * Carries one Kumi record as plain properties. Every setter stores its value unchanged and every
 * getter returns it, with no parsing, checks or derived values. String fields start as
 * string.Empty and numeric ones at 0, so a property that was never assigned reads as "" or 0 and
 * cannot be told apart from one assigned an empty or zero value. TAIKAINO, KYOGINO, SUBNO, ROUNDNO
 * and SHUMOKUKB have the same names and types as in Excel_RoundInf and Excel_LaneInf, and KUMINO
 * also appears in Excel_LaneInf.
 */
namespace MiteVio.DRADEBEX.UtilityEfml.Competition
{
    class Excel_KumiInf : DataGenerator_Base
    {
        private int m_TaikaiNo;
        public int TAIKAINO
        {
            get { return m_TaikaiNo; }
            set { m_TaikaiNo = value; }
        }

        private int m_KyougiNo;
        public int KYOGINO
        {
            get { return m_KyougiNo; }
            set { m_KyougiNo = value; }
        }

        private int m_SUBNo;
        public int SUBNO
        {
            get { return m_SUBNo; }
            set { m_SUBNo = value; }
        }

        /// <summary>
        /// A stored int, unlike Excel_EntryInf.SANKAKYOUGI_ROUNDNO, which is worked out from text.
        /// Whatever number is assigned is kept, including -1.
        /// </summary>
        private int m_RoundNo;
        public int ROUNDNO
        {
            get { return m_RoundNo; }
            set { m_RoundNo = value; }
        }

        private string m_RoundMei = string.Empty;
        public string ROUNDMEI
        {
            get { return m_RoundMei; }
            set { m_RoundMei = value; }
        }

        private string m_RoundMei_Ryaku = string.Empty;
        public string ROUNDMEI_RYAKU
        {
            get { return m_RoundMei_Ryaku; }
            set { m_RoundMei_Ryaku = value; }
        }

        private string m_RoundMei_E = string.Empty;
        public string ROUNDMEI_E
        {
            get { return m_RoundMei_E; }
            set { m_RoundMei_E = value; }
        }

        private int m_KumiNo;
        public int KUMINO
        {
            get { return m_KumiNo; }
            set { m_KumiNo = value; }
        }

        /// <summary>
        /// KAISIJIKAN and SYOSYUJIKAN are kept as raw text with no format check. STARTTIME is a
        /// separate decimal, and nothing here converts between them.
        /// </summary>
        private string m_KaishiJikan = string.Empty;
        public string KAISIJIKAN
        {
            get { return m_KaishiJikan; }
            set { m_KaishiJikan = value; }
        }

        private string m_ShoushuuJikan = string.Empty;
        public string SYOSYUJIKAN
        {
            get { return m_ShoushuuJikan; }
            set { m_ShoushuuJikan = value; }
        }

        private string m_KyougiBashoCode = string.Empty;
        public string KYOUGI_BASYOCODE
        {
            get { return m_KyougiBashoCode; }
            set { m_KyougiBashoCode = value; }
        }

        private int m_RollcallFlag;
        public int ROLLCALLFLG
        {
            get { return m_RollcallFlag; }
            set { m_RollcallFlag = value; }
        }

        private int m_KyougiFlag;
        public int KYOGIFLG
        {
            get { return m_KyougiFlag; }
            set { m_KyougiFlag = value; }
        }

        private string m_Host_Naeme = string.Empty;
        public string HOST_NAME
        {
            get { return m_Host_Naeme; }
            set { m_Host_Naeme = value; }
        }

        private decimal m_StartTime;
        public decimal STARTTIME
        {
            get { return m_StartTime; }
            set { m_StartTime = value; }
        }

        private int m_LapFlag;
        public int LAPFLG
        {
            get { return m_LapFlag; }
            set { m_LapFlag = value; }
        }

        private int m_KinouFlag;
        public int KINOUFLG
        {
            get { return m_KinouFlag; }
            set { m_KinouFlag = value; }
        }

        /// <summary>
        /// Holds only what was assigned; nothing in this class counts entries or checks this
        /// against KUMINO.
        /// </summary>
        private int m_KumiNaiNinzuu;
        public int KUMINAININZUU
        {
            get { return m_KumiNaiNinzuu; }
            set { m_KumiNaiNinzuu = value; }
        }

        private int m_ShumokuKB;
        public int SHUMOKUKB
        {
            get { return m_ShumokuKB; }
            set { m_ShumokuKB = value; }
        }
    }
}
