/*
 * Carries one Shozoku record as plain get/set properties with nothing derived or checked.
 * SHOZOKUNO and SHOZOKUCHINO start at 0 and each name string at string.Empty.
 */
namespace MiteVio.DRADEBEX.UtilityEfml.Competition
{
    class Excel_ShozokuInf : DataGenerator_Base
    {
        #region プロパティ

        private int m_TaikaiNo;
        public int TAIKAINO
        {
            get { return m_TaikaiNo; }
            set { m_TaikaiNo = value; }
        }

        private int m_ShozokuNo;
        public int SHOZOKUNO
        {
            get { return m_ShozokuNo; }
            set { m_ShozokuNo = value; } 
        }

        private int m_ShozokuchiNo;
        public int SHOZOKUCHINO
        {
            get { return m_ShozokuchiNo; }
            set { m_ShozokuchiNo = value; }
        }

        /// <summary>
        /// The five name strings (SHOZOKUMEI, _KANA, _RYAKU, _SEISHIKI, _E) are stored separately.
        /// None is filled in from another, so an unassigned one stays "" even when SHOZOKUMEI is
        /// set.
        /// </summary>
        private string m_ShozokuMei = string.Empty;
        public string SHOZOKUMEI
        {
            get { return m_ShozokuMei; }
            set { m_ShozokuMei = value; }
        }

        private string m_ShozokuMei_Kana = string.Empty;
        public string SHOZOKUMEI_KANA
        {
            get { return m_ShozokuMei_Kana; }
            set { m_ShozokuMei_Kana = value; }
        }

        private string m_ShozokuMei_Ryaku = string.Empty;
        public string SHOZOKUMEI_RYAKU
        {
            get { return m_ShozokuMei_Ryaku; }
            set { m_ShozokuMei_Ryaku = value; }
        }

        private string m_ShozokuMei_Seishiki = string.Empty;
        public string SHOZOKUMEI_SEISHIKI
        {
            get { return m_ShozokuMei_Seishiki; }
            set { m_ShozokuMei_Seishiki = value; }
        }

        private string m_ShozokuMei_E = string.Empty;
        /// <summary>
        /// Unlike Excel_EntryInf.SHOZOKUMEI_E, no character-check property accompanies this one.
        /// </summary>
        public string SHOZOKUMEI_E
        {
            get { return m_ShozokuMei_E; }
            set { m_ShozokuMei_E = value; }
        }
        #endregion
    }
}
