/*
 * Converts between a decimal record and its display parts or text, with the behavior chosen by the
 * unit Id looked up for the recordingUnit code. ConvertToStringArray rounds the absolute value up
 * and splits it into parts, and ConvertToString joins those parts with the sign. ConvertToDecimal
 * rebuilds a value from parts and rounds it up again, so both directions share the digit rule in
 * FractionDigits.
 */
using System;
using System.Globalization;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;

namespace MiteVio.DRADEBEX.CoreGadgets.MissionAssistant
{
    /// <summary>
    /// 記録 (decimal) と表示 (文字列、要素の配列) の相互変換。
    /// 時間は秒 (Time は h:mm:ss、StrictTime は h:mm:ss.SSS、Seconds は秒のみ)、距離は cm (745 が 7m45)、得点は点 (切り上げ)。
    /// 記録方法 (MeasurementDivision のコード 1-3) は時間の小数の桁数で、切り上げる。ほかの値では記録のまま。
    /// </summary>
    public static class RecordConverter
    {
        /// <summary>
        /// 記録を表示の文字列にする (例: 10.12、1:45.30、2:10:05、7m45、7120)
        /// </summary>
        public static string ConvertToString(int recordingUnit, int recordingMethod, decimal record)
        {
            string[] parts = ConvertToStringArray(recordingUnit, recordingMethod, record);
            string unit = UnitId(recordingUnit);
            // The sign is added here because the parts are built from the absolute value.
            string sign = record < 0 ? "-" : string.Empty;
            switch (unit)
            {
                case "Meters":
                    return sign + parts[0] + "m" + parts[1];
                case "Time":
                    return sign + JoinTime(parts[0], parts[1], parts[2]);
                case "StrictTime":
                    // For 105.3 with method 2, the parts are 0, 1, 45 and 30, and JoinTime gives
                    // 1:45, so the text is 1:45.30.
                    return sign + JoinTime(parts[0], parts[1], parts[2]) + "." + parts[3];
                case "Seconds":
                    return sign + parts[0] + "." + parts[1];
                default:
                    return sign + parts[0];
            }
        }

        /// <summary>
        /// 記録を要素の配列にする: Time {時, 分, 秒}、StrictTime {時, 分, 秒, 小数}、Seconds {秒, 小数}、Meters {m, cm}、Score {点}
        /// </summary>
        public static string[] ConvertToStringArray(int recordingUnit, int recordingMethod, decimal record)
        {
            string unit = UnitId(recordingUnit);
            decimal value = Math.Abs(record);
            if (unit == "Meters")
            {
                // Any fraction of a centimeter is dropped before the split: 745.9 gives 7 and 45,
                // and 5 gives 0 and 05, shown as 0m05.
                decimal centimeters = Math.Truncate(value);
                return new[] { Math.Truncate(centimeters / 100).ToString(CultureInfo.InvariantCulture), (centimeters % 100).ToString("00", CultureInfo.InvariantCulture) };
            }
            if (unit == "Score")
            {
                return new[] { Math.Ceiling(value).ToString(CultureInfo.InvariantCulture) };
            }
            // Time keeps whole seconds only, so 7805.3 rounds up to 7806 and splits into 2, 10 and
            // 06.
            int digits = unit == "Time" ? 0 : FractionDigits(recordingMethod, value);
            decimal scale = Pow10(digits);
            // Rounds up at the chosen number of digits: 10.123 becomes 10.13 with method 2 and
            // 10.2 with method 1.
            value = Math.Ceiling(value * scale) / scale;
            decimal whole = Math.Truncate(value);
            // The format keeps the fraction's leading zeros at the digit count, so 0.05 at 2
            // digits gives 05. Time still formats one digit here but never uses it.
            string fraction = ((value - whole) * scale).ToString(new string('0', Math.Max(digits, 1)), CultureInfo.InvariantCulture);
            if (unit == "Seconds")
            {
                return new[] { whole.ToString(CultureInfo.InvariantCulture), fraction };
            }
            string[] time =
            {
                Math.Truncate(whole / 3600).ToString(CultureInfo.InvariantCulture),
                Math.Truncate(whole % 3600 / 60).ToString(CultureInfo.InvariantCulture),
                (whole % 60).ToString("00", CultureInfo.InvariantCulture)
            };
            return unit == "Time" ? time : new[] { time[0], time[1], time[2], fraction };
        }

        /// <summary>
        /// 要素の配列を記録にする (ConvertToStringArray の逆。小数の要素は小数点以下の数字、記録方法の桁で切り上げる)
        /// </summary>
        public static decimal ConvertToDecimal(int recordingUnit, int recordingMethod, params string[] parts)
        {
            string unit = UnitId(recordingUnit);
            bool hasFraction = unit != "Time" && unit != "Score";
            // For every unit except Time and Score, the last part holds the fraction digits and
            // the parts before it are whole parts.
            int wholeCount = hasFraction ? parts.Length - 1 : parts.Length;
            decimal value = 0;
            for (int i = 0; i < wholeCount; i++)
            {
                decimal part = ParsePart(parts[i]);
                // Time and StrictTime multiply by 60 for each part, so 0, 1, 45 gives 105 seconds;
                // Meters and Score add their whole parts.
                value = unit == "Meters" || unit == "Score" ? value + part : value * 60 + part;
            }
            if (hasFraction && parts.Length > 0)
            {
                string fraction = (parts[parts.Length - 1] ?? string.Empty).Trim();
                if (fraction.Length > 0)
                {
                    // The fraction is read as digits after the point, so for Meters the
                    // centimeters need two digits: 7 and 45 gives 745, while 7 and 5 gives 750.
                    value += decimal.Parse("0." + fraction, CultureInfo.InvariantCulture);
                }
            }
            if (unit == "Meters")
            {
                value = Math.Truncate(value * 100);
            }
            if (unit == "Seconds" || unit == "StrictTime")
            {
                // For example, 10.125 entered with method 2 is rounded up to 10.13.
                decimal scale = Pow10(FractionDigits(recordingMethod, value));
                value = Math.Ceiling(value * scale) / scale;
            }
            return value;
        }

        private static string UnitId(int recordingUnit)
        {
            // An unknown code gives an empty Id, which matches none of the named units.
            GenericCodeValue value = GenericCodeMap.GroupOf("RecordingUnits").GetValueOfCode(recordingUnit);
            return value == null ? string.Empty : value.Id;
        }

        /// <summary>
        /// 記録方法 1-3 はその桁数。ほかは記録の桁数 (2 桁以上 3 桁まで)。
        /// </summary>
        private static int FractionDigits(int recordingMethod, decimal value)
        {
            if (recordingMethod >= 1 && recordingMethod <= 3)
            {
                return recordingMethod;
            }
            // Two digits when the value has at most two decimals, otherwise three, with anything
            // finer rounded up later: 10.12 keeps 2 digits, and 10.1234 becomes 10.124.
            return Math.Round(value * 100) == value * 100 ? 2 : 3;
        }

        private static decimal ParsePart(string part)
        {
            // Blank or null parts count as 0. Other text that is not a number makes decimal.Parse
            // throw.
            return string.IsNullOrEmpty(part) || part.Trim().Length == 0 ? 0 : decimal.Parse(part.Trim(), CultureInfo.InvariantCulture);
        }

        private static decimal Pow10(int digits)
        {
            decimal scale = 1;
            for (int i = 0; i < digits; i++)
            {
                scale *= 10;
            }
            return scale;
        }

        private static string JoinTime(string hours, string minutes, string seconds)
        {
            if (hours != "0")
            {
                return hours + ":" + minutes.PadLeft(2, '0') + ":" + seconds;
            }
            // Leading zero units are left out. Without hours and minutes the seconds lose their
            // leading zero, so 05 shows as 5 and 00 as 0. With hours, minutes are padded to two
            // digits, as in 2:10:05.
            return minutes != "0" ? minutes + ":" + seconds : seconds.TrimStart('0').PadLeft(1, '0');
        }
    }
}
