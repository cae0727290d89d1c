/*
 * Reads print options from Utility.PrivateProFile and turns them into flags and formatted strings
 * for report columns. The constructor runs the four IniGet methods once and stores the results in
 * the protected fields. The name, team and title methods then read those stored flags, so later
 * changes to the settings do not reach them. Visible_PrintTime, Visible_TaikaiSyosai,
 * Visible_PrintRound, Visible_PrintReferee and Visible_LapHyo instead read the settings on every
 * call. Settings values are compared as exact strings, so only the listed codes change a flag.
 */
using System;
using System.Windows.Forms;

namespace MiteVio.DRADEBEX.UtilityEfml.Common
{
    /// <summary>
    /// iniファイルを取得し値を整形して取得する
    /// </summary>
    internal class IniConvert
    {
        #region メンバ変数
        /// <summary>
        /// 所属表示內部変数
        /// </summary>
        protected bool SyozokuVisible;
        /// <summary>
        /// 所属地表示內部変数
        /// </summary>
        protected bool SyozokuchiVisible;
        /// <summary>
        /// 生年表示內部変数
        /// </summary>
        protected bool SeinenVisible;
        /// <summary>
        /// 学年表示內部変数
        /// </summary>
        protected bool GakunenVisible;
        /// <summary>
        /// ラップ表印刷プロパティ（True：印刷する、False：印刷しない）
        /// </summary>
        protected bool LapHyoVisible;        
        /// <summary>
        /// 所属カナ印刷プロパティ（True：印刷する、False：印刷しない）
        /// </summary>
        protected bool SyozokuKanaVisible;
        /// <summary>
        /// リレー所属カナ印刷プロパティ（True：印刷する、False：印刷しない）
        /// </summary>
        protected bool RelaySyozokuKanaVisible;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal IniConvert()
        {
            //●IniFileから印刷制限表示取得
            //所属と所属地の印刷有無を取得
            IniGetPrintSyozoku();
            //生年と学年の印刷有無を取得
            IniGetPrintGakunen();
            //ラップ表の印刷有無を取得
            IniGetPrintLapHyo();
            //所属カナの印刷有無を取得
            IniGetPrintSyozokuKana();
        }
        #endregion

        #region プロパティ

        /// <summary>
        /// 表示の際のフィルター(所属、所属地のどちらを印刷するか
        /// </summary>
        internal bool Visible_Syozoku
        {
            // Fixed at construction from PrintSyozoku: true for codes "1" and "2", false for "3"
            // or any other value.
            get
            {
                return SyozokuVisible;
            }
        }
        /// <summary>
        /// 表示の際のフィルター(所属、所属地のどちらを印刷するか)
        /// </summary>
        internal bool Visible_Syozokuchi
        {
            // Fixed at construction from PrintSyozoku: true for codes "1" and "3", false
            // otherwise.
            get
            {
                return SyozokuchiVisible;
            }
        }
        /// <summary>
        /// 表示の際のフィルター(生年を印刷するか)
        /// </summary>
        internal bool Visible_Seinen
        {
            // Fixed at construction from PrintGakunen: true for codes "2" and "3".
            get
            {
                return SeinenVisible;
            }
        }
        /// <summary>
        /// 表示の際のフィルター(学年を印刷するか)
        /// </summary>
        internal bool Visible_Gakunen
        {
            // Fixed at construction from PrintGakunen: true for codes "1" and "3".
            get
            {
                return GakunenVisible;
            }
        }
        /// <summary>
        /// 表示の際のフィルター(計時に関する情報を印刷するか)
        /// </summary>
        internal bool Visible_PrintTime
        {
            get
            {
                // Read on every access, so this follows the current PrintTime value. Anything
                // other than exactly "1", including null, gives false.
                if (Utility.PrivateProFile.PrintTime == "1")
                    return true;
                return false;
            }
        }
        /// <summary>
        /// 表示の際のフィルター(大会詳細を印刷するか)
        /// </summary>
        internal bool Visible_TaikaiSyosai
        {
            get
            {
                // Read on every access; only exactly "1" gives true.
                if (Utility.PrivateProFile.PrintTaikai == "1")
                    return true;
                return false;
            }
        }
        /// <summary>
        /// 表示の際のフィルター(ラウンドを印刷するか)
        /// </summary>
        internal bool Visible_PrintRound
        {
            get
            {
                // Read on every access; only exactly "1" gives true.
                if (Utility.PrivateProFile.PrintRound == "1")
                    return true;
                return false;
            }
        }
        /// <summary>
        /// 表示の際のフィルター(審判情報を印刷するか)
        /// </summary>
        internal bool Visible_PrintReferee
        {
            get
            {
                // Read on every access; only exactly "1" gives true.
                if (Utility.PrivateProFile.PrintReferee == "1")
                    return true;
                return false;
            }
        }
        /// <summary>
        /// ラップ表の印刷設定
        /// </summary>
        internal bool Visible_LapHyo
        {
            get
            {
                // Reads PrintLapHyo directly rather than the LapHyoVisible field, so it reflects
                // the setting at the time of the call.
                if (Utility.PrivateProFile.PrintLapHyo == "1")
                    return true;
                return false;
            }
        }
        /// <summary>
        /// 表示の際のフィルター(所属カナを印刷するか)
        /// </summary>
        internal bool Visible_SyozokuKana
        {
            // Fixed at construction: true only when PrintSyozokuKana was exactly "1".
            get
            {
                return SyozokuKanaVisible;
            }
        }
        /// <summary>
        /// 表示の際のフィルター(リレー所属カナを印刷するか)
        /// </summary>
        internal bool Visible_RelaySyozokuKana
        {
            get
            {
                // Fixed at construction: true only when PrintRelaySyozokuKana was exactly "1".
                return RelaySyozokuKanaVisible;
            }
        }
        #endregion

        #region 名前編集

        /// <summary>
        /// 氏名の切取を行う
        /// </summary>
        /// <param name="Kyogisyamei">競技者名</param>
        /// <param name="Gakunen">学年</param>
        /// <param name="Seinen">生年</param>
        /// <returns>氏名</returns>
        internal string Write_Shimei(string Kyogisyamei, string Gakunen, string Seinen)
        {
            try
            {
                // Starts from the bare name and appends "(birth year)" and then "(grade)", each
                // only when its flag is on and its value is non-empty.
                string Shimei = Kyogisyamei;

                if (this.SeinenVisible && !string.IsNullOrEmpty(Seinen))
                {
                    // The year is cut to its last two digits only when a name is present. With an
                    // empty or null name the full year is kept, so "1998" gives "(1998)".
                    if (!string.IsNullOrEmpty(Shimei))
                    {
                        if (Seinen.Length > 2)
                        {
                            Seinen = Seinen.Substring(Seinen.Length - 2, 2);
                        }
                    }
                    // Example with both flags on: name "山田", Seinen "1998", Gakunen "3" gives
                    // "山田(98)(3)".
                    Shimei += "(" + Seinen + ")";
                }

                // Shimei is tested after the year may have been appended. So an empty name with a
                // year still gets the grade ("(1998)(3)"), while an empty name without a year gets
                // none.
                if (this.GakunenVisible && !string.IsNullOrEmpty(Gakunen) && !string.IsNullOrEmpty(Shimei))
                {
                    Shimei += "(" + Gakunen + ")";
                }
                // Returns null when the name is null and neither suffix applies.
                return Shimei;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 氏名の切取を行う
        /// </summary>
        /// <param name="Gakunen">学年</param>
        /// <param name="Seinen">生年</param>
        /// <returns>氏名</returns>
        internal string Write_Shimei2(string Gakunen, string Seinen)
        {
            try
            {
                // Builds only the suffix part of Write_Shimei, with no name. The year is always
                // cut to its last two digits when it is longer than two characters.
                string Shimei = string.Empty;

                if (this.SeinenVisible && !string.IsNullOrEmpty(Seinen))
                {
                    if (Seinen.Length > 2)
                    {
                        Seinen = Seinen.Substring(Seinen.Length - 2, 2);
                    }
                    Shimei += "(" + Seinen + ")";
                }

                // Example: Seinen "2005" and Gakunen "2" with both flags on give "(05)(2)". With
                // both flags off the result is empty.
                if (this.GakunenVisible && !string.IsNullOrEmpty(Gakunen))
                {
                    Shimei += "(" + Gakunen + ")";
                }
                return Shimei;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 競技者タイトルの生成
        /// </summary>
        /// <returns>競技者タイトル</returns>
        internal string Write_ShimeiTitle()
        {
            try
            {
                // Uses "氏名" as the default heading, then adds the same suffixes as the overload.
                return Write_ShimeiTitle("氏名");
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// 競技者タイトルの生成
        /// </summary>
        /// <param name="KyogisyaTitle"></param>
        /// <returns></returns>
        internal string Write_ShimeiTitle(string KyogisyaTitle)
        {
            try
            {
                string TitleBuff = KyogisyaTitle;
                // The heading suffix order "(生年)(学年)" matches the order in which Write_Shimei
                // appends the values.
                if (this.SeinenVisible)
                {
                    TitleBuff += "(生年)";
                }
                if (this.GakunenVisible)
                {
                    TitleBuff += "(学年)";
                }
                return TitleBuff;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// 競技者タイトルの生成
        /// </summary>
        internal string SeinenGakunenTitle()
        {
            try
            {
                // Same suffixes as Write_ShimeiTitle but with no base heading; the result is empty
                // when both flags are off.
                string TitleBuff = string.Empty;
                if (this.SeinenVisible)
                {
                    TitleBuff += "(生年)";
                }
                if (this.GakunenVisible)
                {
                    TitleBuff += "(学年)";
                }
                return TitleBuff;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }
        #endregion

        #region 所属編集

        /// <summary>
        /// チーム列の表題取得
        /// </summary>
        /// <returns>チーム列の表題</returns>
        internal string Write_TeamColTitleFirst()
        {
            try
            {
                // The first heading line is "チーム名" only when both affiliation and location are
                // shown; otherwise it is empty and the second line carries "チーム名".
                if (this.SyozokuVisible == false || this.SyozokuchiVisible == false)
                {
                    return "";
                }
                else
                {
                    return "チーム名";
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// チーム列の表題取得
        /// </summary>
        /// <returns>チーム列の表題</returns>
        internal string Write_TeamColTitleSecond()
        {
            try
            {
                // Pairs with Write_TeamColTitleFirst to give a two-line heading for each of the
                // four flag combinations.
                if (this.SyozokuVisible == true && this.SyozokuchiVisible == true)
                {
                    return "所属・所属地";
                }
                else if (this.SyozokuVisible == true && this.SyozokuchiVisible == false)
                {
                    return "チーム名/所属";
                }
                else if (this.SyozokuVisible == false && this.SyozokuchiVisible == true)
                {
                    return "チーム名/所属地";
                }
                else if (this.SyozokuVisible == false && this.SyozokuchiVisible == false)
                {
                    return "チーム名";
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// DBから取得した所属と所属地を結合し、所属・所属地の書式に整形する
        /// </summary>
        /// <param name="Sozoku">所属</param>
        /// <param name="Syozokuti">所属地</param>
        /// <returns>結合後の文字列</returns>
        internal string WriteTeamCol(string Sozoku, string Syozokuti)
        {
            // Joins affiliation first and location second with "・", e.g. "A大" and "東京" give
            // "A大・東京". Empty or null parts are not checked, so a missing part leaves the separator
            // in place.
            if (this.SyozokuVisible && this.SyozokuchiVisible)
            {
                return Sozoku + "・" + Syozokuti;
            }
            else if (this.SyozokuVisible && !this.SyozokuchiVisible)
            {
                return Sozoku;
            }
            else if (!this.SyozokuVisible && this.SyozokuchiVisible)
            {
                return Syozokuti;
            }
            else if (!this.SyozokuVisible && !this.SyozokuchiVisible)
            {
                return string.Empty;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 所属所属地の表題の生成
        /// </summary>
        /// <returns>所属所属地表題</returns>
        internal string SyozokuChiSyozokuTitle()
        {
            try
            {
                string TitleBuff = string.Empty;
                // The title puts location before affiliation, the reverse of WriteTeamCol. Both
                // flags on gives "所属地・所属"; both off gives an empty string.
                if (this.SyozokuchiVisible)
                {
                    TitleBuff += "所属地";
                }
                if (this.SyozokuVisible)
                {
                    if (this.SyozokuchiVisible)
                    {
                        TitleBuff += "・";
                    }
                    TitleBuff += "所属";
                }
                return TitleBuff;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// 所属所属地を印刷するか判断し、Nullの場合は””、Nullの無い場合整形をし返却する
        /// </summary>
        /// <param name="SyozokuChi">所属地</param>
        /// <param name="Syozoku">所属</param>
        /// <returns>権限がある所属と所属地</returns>
        internal string SyozokuChiSyozoku(string SyozokuChi, string Syozoku)
        {
            try
            {
                string wkSyozoku = string.Empty;
                // Location comes first, then affiliation, in the same order as
                // SyozokuChiSyozokuTitle.
                if (this.SyozokuchiVisible)
                {
                    wkSyozoku += SyozokuChi;
                }
                if (this.SyozokuVisible)
                {
                    // The separator is added only when a location was actually written. Example:
                    // "東京" and "A大" give "東京・A大"; "" and "A大" give "A大".
                    if (this.SyozokuchiVisible && SyozokuChi != string.Empty && SyozokuChi != null)
                    {
                        wkSyozoku += "・";
                    }
                    wkSyozoku += Syozoku;
                }
                return wkSyozoku;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 所属所属地（スラッシュ付）の表題の生成
        /// </summary>
        /// <returns>所属所属地表題</returns>
        internal string SyozokuChiSyozoku2Title()
        {
            try
            {
                string TitleBuff = string.Empty;
                // Same layout as SyozokuChiSyozokuTitle but with "/" as the separator and the
                // flags read through the properties.
                if (Visible_Syozokuchi)
                {
                    TitleBuff = "所属地";
                }
                if (Visible_Syozoku)
                {
                    if (Visible_Syozokuchi)
                    {
                        TitleBuff += "/";
                    }
                    TitleBuff += "所属";
                }
                return TitleBuff;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        #endregion

        #region チーム所属
        internal string TeamSyozokuTitle()
        {
            try
            {
                string TitleBuff = string.Empty;
                // The heading depends only on the affiliation flag and uses half-width katakana.
                if (Visible_Syozoku)
                {
                    TitleBuff = "ﾁｰﾑ所属";
                }
                else
                {
                    TitleBuff = "ﾁｰﾑ";
                }
                return TitleBuff;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        internal string TeamSyozokuTitle2()
        {
            try
            {
                string TitleBuff = string.Empty;
                // Longer form of TeamSyozokuTitle for the same affiliation flag.
                if (Visible_Syozoku)
                {
                    TitleBuff = "ﾁｰﾑ名・所属";
                }
                else
                {
                    TitleBuff = "ﾁｰﾑ名";
                }
                return TitleBuff;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// 所属を印刷するか判断し、チーム名と結合して返却する
        /// </summary>
        /// <param name="TeamMei">チーム名</param>
        /// <param name="Syozoku">所属</param>
        /// <returns>チーム名と所属</returns>
        internal string TeamSyozoku(string TeamMei, string Syozoku)
        {
            try
            {
                string wkSyozk = string.Empty;
                // When affiliation is shown, "・" is always inserted, even if Syozoku is empty;
                // e.g. "チームA" and "" give "チームA・".
                if (Visible_Syozoku)
                {
                    wkSyozk = TeamMei + "・" + Syozoku;
                }
                else
                {
                    wkSyozk = TeamMei;
                }
                return wkSyozk;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 所属地を印刷するか判断し、チーム名と結合して返却する
        /// </summary>
        /// <param name="TeamMei">チーム名</param>
        /// <param name="Syozokuchi">所属地</param>
        /// <returns>チーム名と所属地</returns>
        internal string TeamSyozokuchi(string TeamMei, string Syozokuchi)
        {
            try
            {
                string wkSyozk = string.Empty;
                // Same rule as TeamSyozoku but keyed on the location flag; e.g. "チームA" and "東京"
                // give "チームA・東京".
                if (Visible_Syozokuchi)
                {
                    wkSyozk = TeamMei + "・" + Syozokuchi;
                }
                else
                {
                    wkSyozk = TeamMei;
                }
                return wkSyozk;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 印刷の可否
        /// <summary>
        /// iniファイルから、PrintSyozoku（所属の印刷設定を取得する。）
        /// </summary>
        protected void IniGetPrintSyozoku()
        {
            try
            {
                // Code "1" shows both, "2" only affiliation, "3" only location.
                switch (Utility.PrivateProFile.PrintSyozoku)
                {
                    case "1":
                        SyozokuVisible = true;
                        SyozokuchiVisible = true;
                        break;
                    case "2":
                        SyozokuVisible = true;
                        SyozokuchiVisible = false;
                        break;
                    case "3":
                        SyozokuVisible = false;
                        SyozokuchiVisible = true;
                        break;
                    // Any other value leaves both flags unchanged, which is false when this runs
                    // from the constructor.
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 所属フリガナの表示設定
        /// </summary>
        protected void IniGetPrintSyozokuKana()
        {
            // The flag is reset first, so only an exact "1" turns it on and a repeated call cannot
            // leave it stale.
            SyozokuKanaVisible = false;
            if (Utility.PrivateProFile.PrintSyozokuKana.Equals("1"))
            {
                SyozokuKanaVisible = true;
            }
            RelaySyozokuKanaVisible = false;
            // Relay affiliation kana is controlled by its own setting, independent of the
            // individual one.
            if (Utility.PrivateProFile.PrintRelaySyozokuKana.Equals("1"))
            {
                RelaySyozokuKanaVisible = true;
            }
        }

        /// <summary>
        /// iniファイルから、PrintGakunen（生年と学年の印刷設定取得する。）
        /// </summary>
        protected void IniGetPrintGakunen()
        {
            // The code works as two bits: value 2 turns on birth year and value 1 turns on grade,
            // so "3" shows both.
            switch (Utility.PrivateProFile.PrintGakunen)
            {
                case "0":   //生年：×／学年：×
                    SeinenVisible = false;
                    GakunenVisible = false;
                    break;
                case "1"://生年：×／学年：○
                    SeinenVisible = false;
                    GakunenVisible = true;
                    break;
                case "2"://生年：○／学年：×
                    SeinenVisible = true;
                    GakunenVisible = false;
                    break;
                case "3"://生年：○／学年：○
                    SeinenVisible = true;
                    GakunenVisible = true;
                    break;
                // An unrecognised code leaves both flags at their previous values.
                default:
                    break;
            }
        }

        /// <summary>
        /// iniファイルから、LapHyo（ラップ表の印刷設定）
        /// </summary>
        protected void IniGetPrintLapHyo()
        {
            // Only "0" and "1" change LapHyoVisible; Visible_LapHyo does not read this field.
            switch (Utility.PrivateProFile.PrintLapHyo)
            {
                case "0":   //×
                    LapHyoVisible = false;
                    break;
                case "1":   //○
                    LapHyoVisible = true;
                    break;
                default:
                    break;
            }
        }
        #endregion
    }
}
