/*
 * Carries one Round record as plain get/set properties with no derived values or checks. The
 * integers and the decimal TUKAKIROKU start at 0 and the strings at string.Empty, so 0 and "" also
 * stand for "not assigned". JISSHI_HIDUKE, KAISIJIKAN and SYOSYUJIKAN are kept as raw text with no
 * format check. TAIKAINO, KYOGINO, SUBNO, ROUNDNO and SHUMOKUKB match the same-named properties of
 * Excel_KumiInf and Excel_LaneInf in name and type.
 */
namespace MiteVio.DRADEBEX.UtilityEfml.Competition
{
    class Excel_RoundInf : DataGenerator_Base
    {
        #region プロパティ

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

        /// <summary>
        /// Backing field for TUKAKIROKU. With no access modifier it is private, like the m_ fields,
        /// but it is declared apart from its property further down.
        /// </summary>
        decimal TsukaKiroku;

        private int m_KumiwakeFlag;
        public int KUMIWAKEFLG
        {
            get { return m_KumiwakeFlag; }
            set { m_KumiwakeFlag = value; }
        }

        /// <summary>
        /// KAISILANE and LANESUU are stored independently. Nothing here checks them against each
        /// other or against the LANE values held in Excel_LaneInf.
        /// </summary>
        private int m_KaishiLane;
        public int KAISILANE
        {
            get { return m_KaishiLane; }
            set { m_KaishiLane = value; }
        }

        private int m_LaneSuu;
        public int LANESUU
        {
            get { return m_LaneSuu; }
            set { m_LaneSuu = value; }
        }

        private int m_ShumokuKB;
        public int SHUMOKUKB
        {
            get { return m_ShumokuKB; }
            set { m_ShumokuKB = value; }
        }

        /// <summary>
        /// Only a full name and an _E form are kept here. Excel_KumiInf and Excel_LaneInf also
        /// carry ROUNDMEI_RYAKU, which has no counterpart in this class.
        /// </summary>
        private string m_RoundMei = string.Empty;
        public string ROUNDMEI
        {
            get { return m_RoundMei; }
            set { m_RoundMei = value; }
        }

        private string m_RoundMei_E = string.Empty;
        public string ROUNDMEI_E
        {
            get { return m_RoundMei_E; }
            set { m_RoundMei_E = value; }
        }

        private string m_Jisshi_Hiduke = string.Empty;
        public string JISSHI_HIDUKE
        {
            get { return m_Jisshi_Hiduke; }
            set { m_Jisshi_Hiduke = value; }
        }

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

        /// <summary>
        /// TYAKUDORI and PLUS are plain ints set by the caller; nothing here derives or limits
        /// them.
        /// </summary>
        private int m_Chakudori;
        public int TYAKUDORI
        {
            get { return m_Chakudori; }
            set { m_Chakudori = value; }
        }

        private int m_Plus;
        public int PLUS
        {
            get { return m_Plus; }
            set { m_Plus = value; }
        }

        private string m_KyougiBashoCode = string.Empty;
        public string KYOUGI_BASYOCODE
        {
            get { return m_KyougiBashoCode; }
            set { m_KyougiBashoCode = value; }
        }

        /// <summary>
        /// Exposes TsukaKiroku with no conversion. Its start value of 0 is indistinguishable from
        /// an assigned 0.
        /// </summary>
        public decimal TUKAKIROKU
        {
            get { return TsukaKiroku; }
            set { TsukaKiroku = value; }
        }

        private int m_KumiSuu;
        /// <summary>
        /// KUMISUU and KUMINONINZUU hold only what was assigned and are not computed from any
        /// Excel_KumiInf objects.
        /// </summary>
        public int KUMISUU
        {
            get { return m_KumiSuu; }
            set { m_KumiSuu = value; }
        }

        private int m_KumiNoNinzuu;
        public int KUMINONINZUU
        {
            get { return m_KumiNoNinzuu; }
            set { m_KumiNoNinzuu = value; }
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
        #endregion
    }
}
