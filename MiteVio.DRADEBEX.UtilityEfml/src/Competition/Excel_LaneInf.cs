/*
 * Carries one Lane record as plain get/set properties with no conversion or checks. The int fields
 * start at 0 and the three round-name strings at string.Empty, so an unassigned property reads as
 * 0 or "".
 */
namespace MiteVio.DRADEBEX.UtilityEfml.Competition
{
    class Excel_LaneInf : DataGenerator_Base
    {
        #region プロパティ

        private int m_Seq;
        /// <summary>
        /// Stored exactly as assigned, unlike Excel_EntryInf.SEQ, whose setter adds 5. Copying an
        /// Excel_EntryInf.SEQ of 6 here keeps 6, but copying a 6 from here into Excel_EntryInf.SEQ
        /// stores 11.
        /// </summary>
        public int SEQ
        {
            get { return m_Seq; }
            set { m_Seq = value; }
        }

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

        private int m_Lane;
        /// <summary>
        /// Accepts any int, including the -1 that Excel_EntryInf.SANKAKYOUGI_LANENO returns for
        /// unparsable text; nothing here rejects it.
        /// </summary>
        public int LANE
        {
            get { return m_Lane; }
            set { m_Lane = value; }
        }

        private int m_ShukketsuKB;
        public int SYUKKETU
        {
            get { return m_ShukketsuKB; }
            set { m_ShukketsuKB = value; }
        }

        ///----- 基本項目 -----
        private int m_KyougishaNo;
        public int KYOGISYANO
        {
            get { return m_KyougishaNo; }
            set { m_KyougishaNo = value; }
        }

        private int m_ShumokuKB;
        public int SHUMOKUKB
        {
            get { return m_ShumokuKB; }
            set { m_ShumokuKB = value; }
        }
        #endregion
    }
}
