namespace MiteVio.DRADEBEX.MN01700
{
    /// <summary>
    /// 競技合体編集の定数
    /// </summary>
    internal static class MN01700Define
    {
        /// <summary>合体競技のレーン数の上限</summary>
        public const int LIMIT_LANE_NUM = 9;
    }
}
