/*
 * Decides whether a record comment applies to a competitor by checking area and birth-year
 * conditions in a profile section named after the comment. ReadIni loads the conditions, and
 * RekidaiCheck tests one competitor against them.
 */
using System;
using System.IO;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;

namespace MiteVio.DRADEBEX.CoreGadgets.MissionAssistant
{
    /// <summary>
    /// 歴代記録の判定: 記録のコメント (大会新、県新 ...) がその競技者の記録に付くか。
    /// 付く競技者の条件はコメントの略称ごとに Rekidai.ini (設定のフォルダ) の節に書く:
    /// Syozokutimei = 個人所属地 (カンマ区切り)、SeinenFrom / SeinenTo = 生年の範囲。節のないコメントは全員に付く。
    /// </summary>
    public class RekidaiChecker
    {
        private PrivateProfile profile = new PrivateProfile();

        /// <summary>
        /// 条件の設定を読み直す
        /// </summary>
        public void ReadIni()
        {
            // The file is read into a new profile that replaces the old one only after ReadProfile
            // returns, so a failed read keeps the previous conditions.
            PrivateProfile read = new PrivateProfile();
            read.ReadProfile(Path.Combine(PrimaryGears.ConfigurationsPath, "Rekidai.ini"));
            this.profile = read;
        }

        /// <summary>
        /// 記録のコメントがこの競技者 (個人所属地、生年) に付くか
        /// </summary>
        public bool RekidaiCheck(string commentRyaku, string kojinSyozokutimei, string seinen)
        {
            if (string.IsNullOrEmpty(commentRyaku) || !this.profile.ContainsSection(commentRyaku))
            {
                return true;
            }
            string areas = this.profile.GetValue(commentRyaku, "Syozokutimei");
            // Area names must match the comma-split entries exactly, with no trimming. A null area
            // is compared as an empty string.
            if (!string.IsNullOrEmpty(areas) && Array.IndexOf(areas.Split(','), kojinSyozokutimei ?? string.Empty) < 0)
            {
                return false;
            }
            int year;
            bool known = int.TryParse(seinen, out year);
            string from = this.profile.GetValue(commentRyaku, "SeinenFrom");
            string to = this.profile.GetValue(commentRyaku, "SeinenTo");
            // Both bounds are inclusive, and an empty bound sets no limit. A seinen that is not an
            // integer fails whenever either bound is set: from 1990 to 1999 accepts "1995" and
            // rejects "".
            return (string.IsNullOrEmpty(from) || (known && year >= Convert.ToInt32(from)))
                && (string.IsNullOrEmpty(to) || (known && year <= Convert.ToInt32(to)));
        }
    }
}
