/*
 * Holds one entry row read from a spreadsheet, keeping the cells as raw text alongside derived
 * numbers and check flags. Most setters store the text as given. SEQ adds an offset, and SEINEN
 * and GAPPI may left-pad to four characters. Getters such as SANKAKYOUGI_ROUNDNO,
 * SANKAKYOUGI_KUMINO and SANKAKYOUGI_LANENO recompute their value from the stored text on every
 * read and return -1 for text they cannot use. The *_INCLUD_NOT_INTEGER flags and
 * IS_SANKAKYOUGI_OPENFLAG_FORMAT_ERROR treat an empty value as no error. The number, code and
 * character checks come from base-class helpers, and setting ERROR_KYOUGISHA_REQUIRED or
 * ERROR_KYOUGISHA_VAILDITY to true also raises ERROR_KYOUGISHA.
 */
using System;
using System.Text;
using System.Data;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;

namespace MiteVio.DRADEBEX.UtilityEfml.Competition
{
    /// <summary>
    /// Derived getters read the fields at call time and cache nothing, so they always reflect the
    /// latest assignments. String fields start as string.Empty, and many getters call Equals or
    /// Length on them, so those fields must not be set to null or the getters throw
    /// NullReferenceException.
    /// </summary>
    class Excel_EntryInf : DataGenerator_Base
    {
        /// <summary>
        /// Target width passed to PadLeft by both the SEINEN and GAPPI setters. PadLeft never
        /// shortens a string, and both setters pad only text shorter than four characters, so a
        /// value of four or more characters is stored unchanged.
        /// </summary>
        public const int CS_PADLEFT_COUNT_SEINEN = 4;

        #region プロパティ

        #region 大会基本情報

        private int m_TaikaiNo;
        public int TAIKAINO
        {
            get { return m_TaikaiNo; }
            set { m_TaikaiNo = value; }
        }

        private int m_Seq;
        /// <summary>
        /// Get and set are not symmetric. Assigning 1 stores 6 and reading then returns 6, so
        /// writing SEQ = SEQ adds another 5 each time.
        /// </summary>
        public int SEQ
        {
            get { return m_Seq; }
            set 
            {
                // The stored value is five more than the entry count assigned: entries start on
                // sheet row 6, so SEQ is the entry's sheet row, which the messages show as 行.
                m_Seq = value + 5;
            }
        }

        private int m_intKyougishaNo;
        public int KYOUGISHANO
        {
            get { return m_intKyougishaNo; }
            set { m_intKyougishaNo = value; }
        }
        
        #region 大会基本情報(個人-選手番号)
        private string m_Number = string.Empty;
        public string NUMBER
        {
            get { return m_Number; }
            set { m_Number = value; }
        }

        /// <summary>
        /// NUMBER1 and NUMBER2 are worked out from NUMBER by base-class helpers on every read, so
        /// they change as soon as NUMBER is reassigned and cannot be set directly.
        /// </summary>
        public string NUMBER1
        {
            get
            {
                return GetNumber1(this.m_Number);
            }
        }

        public int NUMBER2
        {
            get
            {
                return GetNumber2(this.m_Number);
            }
        }

        /// <summary>選手番号が半角英数以外か</summary>
        public bool IS_NUMBER_INCLUD_NOT_HANKAKUEISU
        {
            get 
            {
                // Passes the raw NUMBER text to the base-class regex helper and returns its answer
                // unchanged. KYOUGISHAMEI_E, KYOUGISHA_COUNTRY, SHOZOKUMEI_E, TEAMMEI_E and
                // TEAM_COUNTRY use the same pattern.
                return IsValidHankakuEisu_Regex(this.m_Number);
            }
        }
        #endregion

        #region 大会基本情報(個人-競技者氏名)
        private string m_KyougishaMei = string.Empty;
        public string KYOUGISHAMEI
        {
            get { return m_KyougishaMei; }
            set { m_KyougishaMei = value; }
        }
        #endregion

        #region 大会基本情報(個人-競技者カナ)
        private string m_KyougishaMei_Kana = string.Empty;
        public string KYOUGISHAMEI_KANA
        {
            get { return m_KyougishaMei_Kana; }
            set { m_KyougishaMei_Kana = value; }
        }
        #endregion

        #region 大会基本情報(個人-競技者欧文表記)
        private string m_KyougishaMei_E = string.Empty;
        public string KYOUGISHAMEI_E
        {
            get { return m_KyougishaMei_E; }
            set { m_KyougishaMei_E = value; }
        }

        /// <summary>競技者名(欧文)が半角英数以外か</summary>
        public bool IS_KYOUGISHAMEI_E_INCLUD_NOT_HANKAKUEISU
        {
            get
            {
                return IsValidHankakuEisu_Regex(this.m_KyougishaMei_E);
            }
        }
        #endregion

        #region 大会基本情報(個人-性別)
        private string m_Seibetsu = string.Empty;
        public string SEIBETSU
        {
            get { return m_Seibetsu; }
            set { m_Seibetsu = value; }
        }

        /// <summary>
        /// Read-only and mapped from SEIBETSU by GetSeibetsuKB on each read; assign SEIBETSU to
        /// change it.
        /// </summary>
        public int SEIBETSUKB
        {
            get
            {
                return GetSeibetsuKB(this.m_Seibetsu);
            }
        }
        #endregion

        #region 大会基本情報(個人-学年)
        private string m_Gakunen = string.Empty;
        public string GAKUNEN
        {
            get { return m_Gakunen; }
            set { m_Gakunen = value; }
        }
        #endregion

        #region 大会基本情報(個人-生年(西暦))
        private string m_Seinen = string.Empty;
        public string SEINEN
        {
            get { return m_Seinen; }
            // The value must not be null, because value.Length is read. Padding needs both tests
            // to hold, and since && short-circuits, the flag getter is not even called for text of
            // four or more characters. Trace: "" is stored, SEINEN_INCLUD_NOT_INTEGER returns
            // false for empty text, so nothing is padded and SEINEN stays "".
            set
            {
                // The incoming value is stored first, so the check below tests it rather than
                // what was stored before this assignment.
                string str = value;
                m_Seinen = value;
                ///4桁に満たなくて、整数以外が存在する
                if (value.Length < 4 && SEINEN_INCLUD_NOT_INTEGER)
                {
                    ///前ゼロ[4桁保障]
                    str = str.PadLeft(CS_PADLEFT_COUNT_SEINEN, '0');
                }
                // Overwrites the raw value stored above with the final text, padded or not, so
                // later reads of SEINEN and its flag see this result.
                m_Seinen = str;
            }
        }

        /// <summary>生年が整数以外が存在する</summary>
        public bool SEINEN_INCLUD_NOT_INTEGER
        {
            // An empty value returns false before IsNumber is called. Any other text returns the
            // negation of the base-class IsNumber result for the current SEINEN.
            get
            {
                ///取込み元のセルが空白なら[ERRORを表示させない]
                if (m_Seinen.Equals(string.Empty))
                {
                    return !true;
                }
                return !IsNumber(this.m_Seinen);
            }
        }

        #endregion

        #region 大会基本情報(個人-生年(月日))
        private string m_Seinen_Gappi = string.Empty;
        public string GAPPI
        {
            get { return m_Seinen_Gappi; }
            // Follows the same steps as SEINEN. The value must not be null, "" stays "", and the
            // pad to CS_PADLEFT_COUNT_SEINEN characters happens only when the text is under four
            // characters and GAPPI_INCLUD_NOT_INTEGER is true for it.
            set 
            {
                // As with SEINEN, the incoming value is stored first so the non-integer test looks
                // at it, not at the previous one.
                string str = value;
                m_Seinen_Gappi = value;
                ///4桁に満たなくて、整数以外が存在する
                if (value.Length < 4 && GAPPI_INCLUD_NOT_INTEGER)
                {
                    ///前ゼロ[4桁保障]
                    str = str.PadLeft(CS_PADLEFT_COUNT_SEINEN, '0');
                }
                // Replaces the raw value stored first with the padded or unpadded result.
                m_Seinen_Gappi = str;
            }
        }

        /// <summary>生年（月日）が整数以外が存在する</summary>
        public bool GAPPI_INCLUD_NOT_INTEGER
        {
            get
            {
                ///取込み元のセルが空白なら[ERRORを表示させない]
                if (m_Seinen_Gappi.Equals(string.Empty))
                {
                    return !true;
                }
                return !IsNumber(this.m_Seinen_Gappi);
            }
        }
        #endregion

        #region 大会基本情報(個人-ＪＡＡＦ＿ＩＤ)
        private string m_JAAF_ID = string.Empty;
        public string JAAFID
        {
            get { return m_JAAF_ID; }
            set { m_JAAF_ID = value; }
        }
        #endregion

        #region 大会基本情報(個人-所属地名)
        private string m_Kojin_ShozokuchiMei = string.Empty;
        public string KOJIN_SHOZOKUCHIMEI
        {
            get { return m_Kojin_ShozokuchiMei; }
            set { m_Kojin_ShozokuchiMei = value; }
        }
        #endregion

        #region 大会基本情報(個人-国コード)
        private string m_Kyougisha_Country = string.Empty;
        public string KYOUGISHA_COUNTRY
        {
            get { return m_Kyougisha_Country; }
            set { m_Kyougisha_Country = value; }
        }
        public bool IS_KYOUGISHA_COUNTRY_INCLUD_NOT_HANKAKUEISU
        {
            get { return IsValidHankakuEisu_Regex(this.m_Kyougisha_Country); }
        }
        #endregion


        #endregion

        #region 大会基本情報(所属)

        #region 大会基本情報(所属-所属名)
        private string m_ShozokuMei = string.Empty;
        public string SHOZOKUMEI
        {
            get { return m_ShozokuMei; }
            set { m_ShozokuMei = value; }
        }
        #endregion

        #region 大会基本情報(所属-所属番号)
        private int m_ShozokuNo;
        public int SHOZOKUNO
        {
            get { return m_ShozokuNo; }
            set { m_ShozokuNo = value; }
        }
        #endregion

        #region 大会基本情報(所属-所属名略称)
        private string m_ShozokuMei_Ryaku = string.Empty;
        public string SHOZOKUMEI_RYAKU
        {
            get { return m_ShozokuMei_Ryaku; }
            set { m_ShozokuMei_Ryaku = value; }
        }
        #endregion

        #region 大会基本情報(所属-所属名カナ)
        private string m_ShozokuMei_Kana = string.Empty;
        public string SHOZOKUMEI_KANA
        {
            get { return m_ShozokuMei_Kana; }
            set { m_ShozokuMei_Kana = value; }
        }
        #endregion

        #region 大会基本情報(所属-所属欧文表記)
        private string m_ShozokuMei_E = string.Empty;
        public string SHOZOKUMEI_E
        {
            get { return m_ShozokuMei_E; }
            set { m_ShozokuMei_E = value; }
        }

        /// <summary>所属名(欧文)が半角英数以外か</summary>
        public bool IS_SHOZOKUMEI_E_INCLUD_NOT_HANKAKUEISU
        {
            get
            {
                return IsValidHankakuEisu_Regex(this.m_ShozokuMei_E);
            }
        }
        #endregion

        #region 大会基本情報(所属-所属地名)
        private string m_Shozoku_ShozokuchiMei = string.Empty;
        public string SHOZOKU_SHOZOKUCHIMEI
        {
            get { return m_Shozoku_ShozokuchiMei; }
            set { m_Shozoku_ShozokuchiMei = value; }
        }
        #endregion

        #region 大会基本情報(所属-所属地番号)
        private int m_ShozokuchiNo;
        public int SHOZOKUTINO
        {
            get { return m_ShozokuchiNo; }
            set { m_ShozokuchiNo = value; }
        }
        #endregion



        #endregion

        #region 大会基本情報(チーム)

        #region 大会基本情報(チーム-チーム番号)
        private int m_TeamNo;
        public int TEAMNO
        {
            get { return m_TeamNo; }
            set { m_TeamNo = value; }
        }
        #endregion

        #region 大会基本情報(チーム-チーム名)
        private string m_TeamMei = string.Empty;
        public string TEAMMEI
        {
            get { return m_TeamMei; }
            set { m_TeamMei = value; }
        }
        #endregion

        #region 大会基本情報(チーム-チーム名略称)
        private string m_TeamMei_Ryaku = string.Empty;
        public string TEAMMEI_RYAKU
        {
            get { return m_TeamMei_Ryaku; }
            set { m_TeamMei_Ryaku = value; }
        }
        #endregion

        #region 大会基本情報(チーム-チーム名カナ)
        private string m_TeamMei_Kana = string.Empty;
        public string TEAMMEI_KANA
        {
            get { return m_TeamMei_Kana; }
            set { m_TeamMei_Kana = value; }
        }
        #endregion

        #region 大会基本情報(チーム-チーム欧文表記)
        private string m_TeamMei_E = string.Empty;
        public string TEAMMEI_E
        {
            get { return m_TeamMei_E; }
            set { m_TeamMei_E = value; }
        }

        /// <summary>チーム名(欧文)が半角英数以外か</summary>
        public bool IS_TEAMMEI_E_INCLUD_NOT_HANKAKUEISU
        {
            get
            {
                return IsValidHankakuEisu_Regex(this.m_TeamMei_E);
            }
        }
        #endregion

        #region 大会基本情報(チーム-チーム地番号)
        private int m_TeamShozokuchiNo;
        public int TEAM_SHOZOKUTINO
        {
            get { return m_TeamShozokuchiNo; }
            set { m_TeamShozokuchiNo = value; }
        }
        #endregion

        #region 大会基本情報(チーム-国コード)
        private string m_Team_Country = string.Empty;
        public string TEAM_COUNTRY
        {
            get { return m_Team_Country; }
            set { m_Team_Country = value; }
        }
        public bool IS_TEAM_COUNTRY_INCLUD_NOT_HANKAKUEISU
        {
            get { return IsValidHankakuEisu_Regex(this.m_Team_Country); }
        }
        #endregion

        #region 大会基本情報(チーム-is_team)
        /// <summary>
        /// Worked out from SANKA_KYOUGI_SHUMOKUKB, KYOUGISHAMEI and TEAMMEI on each read, so the
        /// result depends on all three having been assigned first.
        /// </summary>
        public bool IS_TEAM
        {
            get
            {
                return IsTeamKyougisha(this.m_ShumokuKB, this.m_KyougishaMei, this.m_TeamMei);
            }
        }
        #endregion

        #region 大会基本情報(チーム-is_detail)
        /// <summary>
        /// Uses the same three inputs as IS_TEAM, passed to a different base-class helper, and is
        /// likewise recomputed on every read.
        /// </summary>
        public bool IS_DETAIL_IN_TEAM
        {
            get 
            {
                return IsDetailInTeamInf(this.m_ShumokuKB, this.m_KyougishaMei, this.m_TeamMei);
            }
        }
        #endregion

        #endregion

        #region 大会基本情報(参加競技①)

        #region 大会基本情報(参加競技①-競技名)
        private string m_SankaKyougi_KyogiMei = string.Empty;
        public string SANKA_KYOUGIMEI
        {
            get { return m_SankaKyougi_KyogiMei; }
            set { m_SankaKyougi_KyogiMei = value; }
        }

        /// <summary>参加競技名が未記述か</summary>
        public bool IS_SANKAKYOUGIMEI_NOTHING
        {
            get 
            {
                // Null is checked before Equals, so both null and "" count as not written.
                // Whitespace-only text counts as written.
                return m_SankaKyougi_KyogiMei == null || m_SankaKyougi_KyogiMei.Equals(string.Empty);
            }
        }
        #endregion

        #region 大会基本情報(参加競技①-競技番号)
        private int m_SankaKyougi_KyogiNo;
        public int SANKA_KYOUGINO
        {
            get { return m_SankaKyougi_KyogiNo; }
            set { m_SankaKyougi_KyogiNo = value; }
        }
        #endregion

        #region 大会基本情報(参加競技①-混成競技-親競技)
        private bool m_IsKonseiKyougi_Oya;
        public bool IS_SANKA_KYOUGI_KONSEIKYOUGI_OYA
        {
            get { return m_IsKonseiKyougi_Oya; }
            set { m_IsKonseiKyougi_Oya = value; }
        }
        #endregion

        #region 大会基本情報(参加競技①-混成競技-子競技)
        private bool m_IsKonseiKyougi_Ko;
        public bool IS_SANKA_KYOUGI_KONSEIKYOUGI_KO
        {
            get { return m_IsKonseiKyougi_Ko; }
            set { m_IsKonseiKyougi_Ko = value; }
        }
        #endregion

        #region 大会基本情報(参加競技①-種目)
        private int m_ShumokuKB;
        public int SANKA_KYOUGI_SHUMOKUKB
        {
            get { return m_ShumokuKB; }
            set { m_ShumokuKB = value; }
        }
        /// <summary>
        /// Depends only on SANKA_KYOUGI_SHUMOKUKB, via the base-class relay test.
        /// </summary>
        public bool IS_SANKA_KYOUGI_REALY
        {
            get { return IsShhumokuKB_Relay(this.m_ShumokuKB); }
        }
        #endregion

        #region 大会基本情報(参加競技①-ラウンド名)
        /// <summary>
        /// Raw round text. The getters below recognise only "T", "K" and empty (which is treated
        /// like "K"), using exact case-sensitive comparison, so "t" or "K " matches nothing.
        /// </summary>
        private string m_SankaKyougi_Round_Base = string.Empty;

        public string SANKAKYOUGI_ROUNDMEI_BASE
        {
            get { return m_SankaKyougi_Round_Base; }
            set { m_SankaKyougi_Round_Base = value; }
        }

        /// <summary>
        /// Returns exactly what SANKAKYOUGI_ROUNDMEI returns; no separate short form is stored.
        /// </summary>
        public string SANKAKYOUGI_ROUNDMEI_RYAKU
        {
            get
            {
                return SANKAKYOUGI_ROUNDMEI;
            }
        }

        public string SANKAKYOUGI_ROUNDMEI
        {
            get
            {
                string str = string.Empty;
                if (m_SankaKyougi_Round_Base.Equals("T"))
                {
                    str = "ﾀｲﾑﾚｰｽ";
                }
                if ((m_SankaKyougi_Round_Base.Equals("K")) || (m_SankaKyougi_Round_Base.Equals(string.Empty)))
                {
                    str = "決　勝";
                }
                return str;
            }
        }
        #endregion

        #region 大会基本情報(参加競技①-ラウンド名欧文表記)

        public string SANKAKYOUGI_ROUNDMEI_E
        {
            get
            {
                string str = string.Empty;
                if (m_SankaKyougi_Round_Base.Equals("T"))
                {
                    // Reads the RoundTitleETrack settings section, using key "T" for "T" and key
                    // "1" for "K" or empty. The loop does not stop at a match, so if a key occurs
                    // more than once the last value wins. A missing key, or any other base text,
                    // leaves the result empty.
                    foreach (PrivateProfileValue val in PrimaryGears.MissionSettings["RoundTitleETrack"].Values)
                    {
                        if (val.Key.Equals("T"))
                        {
                            str = val.Value;
                        }
                    }
                }
                if ((m_SankaKyougi_Round_Base.Equals("K")) || (m_SankaKyougi_Round_Base.Equals(string.Empty)))
                {
                    foreach (PrivateProfileValue val in PrimaryGears.MissionSettings["RoundTitleETrack"].Values)
                    {
                        if (val.Key.Equals("1"))
                        {
                            str = val.Value;
                        }
                    }
                }
                return str;
            }
        }
        #endregion

        #region 大会基本情報(参加競技①-ラウンド番号)

        public int SANKAKYOUGI_ROUNDNO
        {
            get
            {
                // Stays -1 for base text other than "T", "K" or empty. Otherwise it takes the Code
                // of the TimeRace or Final entry in the RoundCode group.
                int intRoundNo = -1;
                if (m_SankaKyougi_Round_Base.Equals("T"))
                {
                    intRoundNo = GenericCodeMap.GroupOf("RoundCode").GetValue("TimeRace").Code;
                }
                if ((m_SankaKyougi_Round_Base.Equals("K")) || (m_SankaKyougi_Round_Base.Equals(string.Empty)))
                {
                    intRoundNo = GenericCodeMap.GroupOf("RoundCode").GetValue("Final").Code;
                }
                return intRoundNo;
            }
        }
        #endregion

        #region 大会基本情報(参加競技①-SubNo)
        private int m_SankaKyougi_SubNo;
        public int SANKAKYOUGI_SUBNO
        {
            get { return m_SankaKyougi_SubNo; }
            set { m_SankaKyougi_SubNo = value; }
        }
        #endregion

        #region 大会基本情報(参加競技①-組番号)
        private string m_SankaKyougi_KumiNo = string.Empty;
        public string SANKAKYOUGI_KUMINO_BASE
        {
            get { return m_SankaKyougi_KumiNo; }
            set { m_SankaKyougi_KumiNo = value; }
        }

        public int SANKAKYOUGI_KUMINO
        {
            get
            {
                int intKumiNo = -1;
                // int.TryParse sets its out value to 0 when it fails, so this reset to -1 is what
                // keeps failure apart from a real 0. Trace: "3" gives 3, "A" or "" gives -1, and "
                // 2 " gives 2 because the default parse allows surrounding white space. The text
                // "-1" also parses to -1, so -1 does not strictly mean unparsable.
                if (!int.TryParse(this.m_SankaKyougi_KumiNo, out intKumiNo))
                {
                    intKumiNo = -1;
                }
                return intKumiNo;
            }
        }

        /// <summary>
        /// A blank cell is not flagged here, yet SANKAKYOUGI_KUMINO returns -1 for it. Blank text
        /// therefore yields -1 without raising this flag.
        /// </summary>
        public bool SANKAKYOUGI_KUMINO_INCLUD_NOT_INTEGER
        {
            get
            {
                ///取込み元のセルが空白なら[ERRORを表示させない]
                if (this.m_SankaKyougi_KumiNo.Equals(string.Empty))
                {
                    return !true;
                }
                return !IsNumber(this.m_SankaKyougi_KumiNo);
            }
        }
        #endregion

        #region 大会基本情報(参加競技①-レーン番号)
        private string m_SankaKyougi_LaneNo = string.Empty;
        public string SANKAKYOUGI_LANENO_BASE
        {
            get { return m_SankaKyougi_LaneNo; }
            set { m_SankaKyougi_LaneNo = value; }
        }
        public int SANKAKYOUGI_LANENO
        {
            get
            {
                int intLaneNo = -1;
                // Uses the same parse rule as SANKAKYOUGI_KUMINO: failure, including blank text,
                // gives -1 instead of TryParse's 0.
                if (!int.TryParse(m_SankaKyougi_LaneNo, out intLaneNo))
                {
                    intLaneNo = -1;
                }
                return intLaneNo;
            }
        }

        /// <summary>
        /// As with the group number, blank text is not flagged even though SANKAKYOUGI_LANENO turns
        /// it into -1.
        /// </summary>
        public bool SANKAKYOUGI_LANENO_INCLUD_NOT_INTEGER
        {
            get
            {
                ///取込み元のセルが空白なら[ERRORを表示させない]
                if (this.m_SankaKyougi_LaneNo.Equals(string.Empty))
                {
                    return !true;
                }
                return !IsNumber(this.m_SankaKyougi_LaneNo);
            }
        }
        #endregion

        #region 大会基本情報(参加競技①OpenFlag)
        private string m_SankaKyougi_OpenFlag = string.Empty;
        public string SANKAKYOUGI_OPENFLAG_BASE
        {
            get { return m_SankaKyougi_OpenFlag; }
            set { m_SankaKyougi_OpenFlag = value; }
        }

        public int SANKAKYOUGI_OPENFLAG
        {
            get
            {
                int intOpenFlag = 0;
                // Only the exact text 〇 gives 1. Any other text, including other circle-like
                // characters or 〇 with surrounding spaces, gives 0.
                if (m_SankaKyougi_OpenFlag.Equals("〇"))
                {
                    intOpenFlag = 1;
                }
                return intOpenFlag;
            }
        }

        /// <summary>参加競技オープンフラグが入力形式の誤りか</summary>
        public bool IS_SANKAKYOUGI_OPENFLAG_FORMAT_ERROR
        {
            get
            {
                bool blReturn = false;
                // True only for text that is neither 〇 nor empty. Together with
                // SANKAKYOUGI_OPENFLAG this gives three cases: 〇 gives 1 with no error, "" gives 0
                // with no error, and "x" gives 0 with an error.
                if (!m_SankaKyougi_OpenFlag.Equals("〇")
                    && !(m_SankaKyougi_OpenFlag == null)
                    && !m_SankaKyougi_OpenFlag.Equals(string.Empty))
                {
                    blReturn = true;
                }
                return blReturn;
            }
        }
        #endregion

        #region 大会基本情報(参加競技①記録および記録データ型)
        private string m_SankaKyougi_Kiroku = string.Empty;
        public string SANKAKYOUGI_KIROKU_BASE
        {
            get { return m_SankaKyougi_Kiroku; }
            set { m_SankaKyougi_Kiroku = value; }
        }

        /// <summary>
        /// Nullable, so the starting null (not set) stays distinct from an assigned 0.
        /// </summary>
        private decimal? m_KirokuDBType = null;
        public decimal? SANKAKYOGI_KIROKU_DBTYPE
        {
            get { return m_KirokuDBType; }
            set { m_KirokuDBType = value; }
        }

        public int SANKAKYOGI_KIROKU_KB
        {
            get
            {
                int intKirokuKB = 0;

                //トラックの場合のみトラック選択競技種目コードは2
                if (IsShhumokuKB_Track(this.m_ShumokuKB, this.m_SankaKyougi_SubNo))
                {
                    intKirokuKB = 2;
                }
                return intKirokuKB;
            }
        }
        #endregion

        #region 大会基本情報(参加競技①-SEQ)
        private int m_SankaKyougiSeq;
        public int SANKAKYOGI_SEQ
        {
            get { return m_SankaKyougiSeq; }
            set { m_SankaKyougiSeq = value; }
        }
        #endregion

        private bool m_BangumiHenseiTourokuFlag;
        public bool BANHEN_TOUROKU_FLAG
        {
            get { return m_BangumiHenseiTourokuFlag; }
            // The setter stores the value passed, so the flag can be set and cleared.
            set { m_BangumiHenseiTourokuFlag = value; }
        }
        #endregion
        #endregion

        private StringBuilder m_ErrorMessaeg = new StringBuilder();
        /// <summary>
        /// The getter returns the same StringBuilder each time, so text appended through it goes
        /// straight into this entry's message. The setter replaces the builder outright.
        /// </summary>
        public StringBuilder ERROR_MESSAGE
        {
            get { return m_ErrorMessaeg; }
            set { m_ErrorMessaeg = value; }
        }

        #region 成否描画用プロパティ
        /// <summary>
        /// Neither error setter below touches this flag; it changes only when assigned directly.
        /// </summary>
        private bool m_WarnFlag;
        public bool WRNING_KYOUGISHA
        {
            get { return m_WarnFlag; }
            set { m_WarnFlag = value; }
        }

        private bool m_ErrorFlag;
        public bool ERROR_KYOUGISHA
        {
            get { return m_ErrorFlag; }
            set { m_ErrorFlag = value; }
        }

        private bool m_ErrorRequiredFlag;
        public bool ERROR_KYOUGISHA_REQUIRED
        {
            get { return m_ErrorRequiredFlag; }
            // Setting true also raises ERROR_KYOUGISHA. Setting false clears only this flag, so
            // after true then false, ERROR_KYOUGISHA stays true until it is set false directly.
            set 
            { 
                m_ErrorRequiredFlag = value;
                if (value)
                {
                    m_ErrorFlag = true;
                }
            }
        }
        /// <summary>その他エラーの操作用</summary>
        private bool m_ErrorValidityFlag;
        public bool ERROR_KYOUGISHA_VAILDITY
        {
            get { return m_ErrorValidityFlag; }
            // Works the same one-way way as ERROR_KYOUGISHA_REQUIRED: true also sets
            // ERROR_KYOUGISHA, and false leaves it as it was.
            set 
            { 
                m_ErrorValidityFlag = value;
                if (value)
                {
                    m_ErrorFlag = true;
                }
            }
        }
        #endregion
    }
}
