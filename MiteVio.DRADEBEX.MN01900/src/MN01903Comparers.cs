/*
 * These comparers order checkpoint and relay section rows by a sort key and direction fixed at
 * construction. Each compare first works out the ascending result and then multiplies it by -1 for
 * descending. OrderKey turns a rank of 0 or below into int.MaxValue, so unranked rows fall after
 * ranked ones when ascending. Each key ends with a number tiebreak so that equal ranks keep a
 * stable order.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using MiteVio.DRADEBEX.MN01900.Util;

namespace MiteVio.DRADEBEX.MN01900
{
    /// <summary>
    /// 関門の成績の比較 (順位のない行は後ろ。降順 (SortOrder.Descending) なら逆)
    /// </summary>
    public class ComparerKanmon : IComparer<MN01903KanmonDataUnit>
    {
        private readonly SortKey key;
        private readonly int direction;

        public ComparerKanmon()
            : this(SortKey.Default, SortOrder.Ascending)
        {
        }

        public ComparerKanmon(SortKey key, SortOrder order)
        {
            this.key = key;
            // The direction is -1 only for Descending. Ascending and None both give 1.
            this.direction = order == SortOrder.Descending ? -1 : 1;
        }

        public int Compare(MN01903KanmonDataUnit x, MN01903KanmonDataUnit y)
        {
            // Any key other than Order falls back to number order.
            return (this.key == SortKey.Order ? this.CompareOrderAsc(x, y) : this.CompareNumberAsc(x, y)) * this.direction;
        }

        /// <summary>
        /// ナンバーの順
        /// </summary>
        public int CompareNumberAsc(MN01903KanmonDataUnit x, MN01903KanmonDataUnit y)
        {
            // A null NUMBER1 counts as empty. The ordinal compare sorts "10" before "9" because it
            // compares character by character.
            int result = string.CompareOrdinal(x.NUMBER1 ?? string.Empty, y.NUMBER1 ?? string.Empty);
            if (result == 0)
            {
                result = x.NUMBER2.CompareTo(y.NUMBER2);
            }
            // The competitor number is the last tiebreak, so two rows compare as equal only if all
            // three fields match.
            return result != 0 ? result : x.KYOGISYANO.CompareTo(y.KYOGISYANO);
        }

        /// <summary>
        /// 通過順位の順 (順位 0 は後ろ)、同じならナンバーの順
        /// </summary>
        public int CompareOrderAsc(MN01903KanmonDataUnit x, MN01903KanmonDataUnit y)
        {
            int result = OrderKey(x.TUKAJYUNI).CompareTo(OrderKey(y.TUKAJYUNI));
            return result != 0 ? result : this.CompareNumberAsc(x, y);
        }

        internal static int OrderKey(int order)
        {
            // For ranks 2, 0 and 1 the keys are 2, MaxValue and 1, so ascending order gives ranks
            // 1, 2 and then 0.
            return order > 0 ? order : int.MaxValue;
        }
    }

    /// <summary>
    /// 区間の成績の比較 (順位のない行は後ろ。降順 (SortOrder.Descending) なら逆)
    /// </summary>
    public class ComparerKukan : IComparer<MN01903KukanDataUnit>
    {
        private readonly SortKey key;
        private readonly int direction;

        public ComparerKukan()
            : this(SortKey.Default, SortOrder.Ascending)
        {
        }

        public ComparerKukan(SortKey key, SortOrder order)
        {
            this.key = key;
            this.direction = order == SortOrder.Descending ? -1 : 1;
        }

        public int Compare(MN01903KukanDataUnit x, MN01903KukanDataUnit y)
        {
            int result;
            switch (this.key)
            {
                case SortKey.SectionOrder:
                    result = this.CompareSectionOrderAsc(x, y);
                    break;
                case SortKey.RealOrder:
                    result = this.CompareRealTimeOrderAsc(x, y);
                    break;
                default:
                    // Any other key, including Default, sorts by team number.
                    result = x.TeamNo.CompareTo(y.TeamNo);
                    break;
            }
            return result * this.direction;
        }

        /// <summary>
        /// 区間の順位の順、同じならチームの番号の順
        /// </summary>
        public int CompareSectionOrderAsc(MN01903KukanDataUnit x, MN01903KukanDataUnit y)
        {
            // This reuses the checkpoint OrderKey, so a section rank of 0 or below goes last when
            // ascending.
            int result = ComparerKanmon.OrderKey(x.SectionOrder).CompareTo(ComparerKanmon.OrderKey(y.SectionOrder));
            return result != 0 ? result : x.TeamNo.CompareTo(y.TeamNo);
        }

        /// <summary>
        /// 中継所の通過順位 (総合) の順、同じならチームの番号の順
        /// </summary>
        public int CompareRealTimeOrderAsc(MN01903KukanDataUnit x, MN01903KukanDataUnit y)
        {
            int result = ComparerKanmon.OrderKey(x.RealOrder).CompareTo(ComparerKanmon.OrderKey(y.RealOrder));
            return result != 0 ? result : x.TeamNo.CompareTo(y.TeamNo);
        }
    }
}
