using System;

namespace MiteVio.DRADEBEX.MN01900.Util
{
    /// <summary>
    /// 競技情報の一覧の表示文字列
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// 文字列をつなぐ (lineBreak なら改行で区切って複数行にする)。null は空
        /// </summary>
        public static string MakeString(bool lineBreak, string[] values)
        {
            return string.Join(lineBreak ? "\n" : string.Empty, Array.ConvertAll(values, v => v ?? string.Empty));
        }

        public static string MakeString(string[] values, bool lineBreak)
        {
            return MakeString(lineBreak, values);
        }

        /// <summary>
        /// ナンバー (NUMBER1 の文字に NUMBER2 の番号を続ける。番号がなければ文字だけ)
        /// </summary>
        public static string ConvertToZekkenNumber(string number1, int number2)
        {
            return (number1 ?? string.Empty) + (number2 == int.MinValue ? string.Empty : number2.ToString());
        }

        /// <summary>
        /// 次のラウンドへの進出条件 "組数-着取+α" (着取も α も 0 なら空)
        /// </summary>
        public static string ConvertToTyakudoriPlusString(int kumisuu, int tyakudori, int plus)
        {
            return tyakudori != 0 || plus != 0 ? kumisuu + "-" + tyakudori + "+" + plus : string.Empty;
        }
    }

    /// <summary>
    /// 関門・区間の成績の並べ方
    /// </summary>
    public enum SortKey
    {
        /// <summary>関門はナンバー、区間はチームの番号</summary>
        Default,
        /// <summary>関門の通過順位</summary>
        Order,
        /// <summary>区間の順位</summary>
        SectionOrder,
        /// <summary>中継所の通過順位 (総合)</summary>
        RealOrder
    }
}
