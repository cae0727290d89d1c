/*
 * Converts loosely typed values such as DataRow fields into display strings and numbers. Null,
 * DBNull and unparsable input become fixed results instead of errors: an empty string for text, -1
 * for decimals and int.MinValue for ints. The int overload of TO_Char prints int.MinValue as
 * empty, so passing it the failure value of TO_Int gives a blank cell. TO_DateText and TO_TimeText
 * reshape fixed-width character strings and return input of any other length unchanged.
 */
using System;

namespace MiteVio.DRADEBEX.UtilityEfml.Common
{
    /// <summary>
    ///  MyParse : 共通パース関数のクラス
    ///  クラス：MiteVio.DRADEBEX.UtilityEfml.Common.MyParse
    ///  ＤＬＬ：GarviLix.dll
    ///  処理概要：共通パース関数のクラス
    /// </summary>
    internal class MyParse
    {
        /// <summary>
        /// 日付のフォーマット"M月d日"
        /// </summary>
        internal const string DateFormat_01 = "M月d日";

        /// <summary>
        /// 汎用型の情報を文字列に変換します（nullのときは、空文字列を返す）
        /// </summary>
        /// <param name="Value">汎用型の情報</param>
        /// <returns>文字列</returns>
        internal string TO_Char(object Value)
        {
            try
            {
                // DBNull.Value is a singleton, so the reference comparison catches database null
                // cells as well as a plain null.
                if (Value == null || Value == System.DBNull.Value)
                {
                    return string.Empty;
                }
                else
                {
                    return Value.ToString();
                }
            }
            catch (Exception e)
            {
                // Every method in this class rethrows whatever it catches, so no failure is hidden
                // or turned into a sentinel here.
                throw e;
            }
        }

        /// <summary>
        /// 汎用型の情報を文字列に変換します（int.MinValueのときは、空文字列を返す）
        /// </summary>
        /// <param name="Value">数値型の情報</param>
        /// <returns>文字列</returns>
        internal string TO_Char(int Value)
        {
            try
            {
                // Only int.MinValue can pass this test, the same value TO_Int returns for missing
                // or unparsable input, so every other int, including 0 and negatives, is printed.
                if (Value <= int.MinValue)
                {
                    return string.Empty;
                }
                else
                {
                    return Value.ToString();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 汎用型の情報をDecimal型数値に変換します（Nullのときは、-1 を返す）
        /// </summary>
        /// <param name="Value">汎用型の情報</param>
        /// <returns>Decimal型数値</returns>
        internal decimal TO_Decimal(object Value)
        {
            decimal decWk;

            try
            {
                // Null, DBNull and text that decimal.TryParse rejects all return -1, which is the
                // same result as a stored -1, so callers cannot tell the two apart by the value
                // alone.
                if (Value == null)
                {
                    return -1;
                }

                if (Value == System.DBNull.Value)
                {
                    return -1;
                }

                // Parsing goes through ToString, so a boxed decimal 12.5 comes back as 12.5 and a
                // boxed int 7 as 7.
                string strVal = Value.ToString();

                if (!decimal.TryParse(strVal, out decWk))
                {
                    return -1;
                }
                else
                {
                    return decWk;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 汎用型の情報を数値型に変換します（Nullのときは、int.MinValue を返す）
        /// </summary>
        /// <param name="Value">汎用型の情報</param>
        /// <returns>数値型</returns>
        internal int TO_Int(object Value)
        {
            int intWk;

            try
            {
                if (Value == null)
                {
                    return int.MinValue;
                }

                if (Value == System.DBNull.Value)
                {
                    return int.MinValue;
                }

                string strVal = Value.ToString();

                // int.TryParse with its default styles rejects fractions and out-of-range text, so
                // "12.0" and "3000000000" both give int.MinValue, while "42" gives 42.
                if (!int.TryParse(strVal, out intWk))
                {
                    return int.MinValue;
                }
                else
                {
                    return intWk;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 日付文字列／時刻文字列をパースする
        /// </summary>
        /// <param name="Value">日付</param>
        /// <param name="Format">変更するフォーマット</param>
        /// <returns>変換後の文字列</returns>
        internal string TO_DateText(string Value, string Format)
        {
            try
            {
                if (string.IsNullOrEmpty(Value))
                {
                    return string.Empty;
                }

                // Only eight-character input is read as year, month and day characters; other
                // lengths, including text that is already formatted, come back untouched.
                if (Value.Length != 8)
                {
                    return Value;
                }

                // Characters 0-3, 4-5 and 6-7 are joined with slashes for DateTime.TryParse, so a
                // yyyyMMdd string becomes yyyy/MM/dd.
                Value = Value.Substring(0, 4) + "/"
                        + Value.Substring(4, 2) + "/"
                        + Value.Substring(6, 2);

                DateTime dateWork;
                if (DateTime.TryParse(Value, out dateWork))
                {
                    return dateWork.ToString(Format);
                }
                else
                {
                    // On a failed parse the slash-joined text is returned, not the original, so
                    // "12345678" comes back as "1234/56/78".
                    return Value;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 時刻文字列をパースする
        /// </summary>
        /// <param name="Value">時刻</param>
        /// <returns>変換後の文字列</returns>
        internal string TO_TimeText(string Value)
        {
            try
            {
                if (string.IsNullOrEmpty(Value))
                {
                    return string.Empty;
                }
                if (Value.Length != 4)
                {
                    return Value;
                }

                // The first two and last two characters are joined by a colon, so "0930" becomes
                // "09:30"; the characters are not checked to be digits.
                return Value.Substring(0, 2) + ":" + Value.Substring(2, 2);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
