/*
 * Holds five integer constants for the assembly, so code can use these values by name instead of
 * as bare literals.
 */
namespace MiteVio.DRADEBEX.UtilityEfml.NIS
{
    /// <summary>
    /// 名前を付けた数 (添字・行・列・文字の大きさに使う)
    /// </summary>
    internal static class MagicNumber
    {
        internal const int Zero = 0;
        internal const int One = 1;
        internal const int Three = 3;
        internal const int Nine = 9;
        internal const int Twelve = 12;
    }
}
