/*
 * Carries one Shozokuchi record as plain properties with no checks. Numbers start at 0 and strings
 * at string.Empty. The name is exposed through SHOZOKUMCHIEI, which reads and writes
 * m_ShozokuchiMei.
 */
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;

namespace MiteVio.DRADEBEX.UtilityEfml.Competition
{
    class Excel_ShozokuchiInf : DataGenerator_Base
    {
        #region プロパティ

        private int m_ShozokuchiNo;
        public int SHOZOKUCHINO
        {
            get { return m_ShozokuchiNo; }
            set { m_ShozokuchiNo = value; }
        }

        private string m_ShozokuchiMei = string.Empty;
        public string SHOZOKUMCHIEI
        {
            get { return m_ShozokuchiMei; }
            set { m_ShozokuchiMei = value; }
        }

        private string m_ShozokuchiMei_Kana = string.Empty;
        public string SHOZOKUCHIMEI_KANA
        {
            get { return m_ShozokuchiMei_Kana; }
            set { m_ShozokuchiMei_Kana = value; }
        }

        private int m_PrintNo;
        public int SHOZOKUCHI_PRINTNO
        {
            get { return m_PrintNo; }
            set { m_PrintNo = value; }
        }

        /// <summary>新規[所属]フラグ</summary>
        public bool m_ShinkiFlag;
        /// <summary>
        /// m_ShinkiFlag is public, and this property reads and writes that same field, so a change
        /// made through either one is seen by the other. It starts false.
        /// </summary>
        public bool SHINKI_FLAG
        {
            get { return m_ShinkiFlag; }
            set { m_ShinkiFlag = value; }
        }
        #endregion
    }
}
