namespace MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema
{
    /// <summary>
    /// 試技情報 (CM03000DataUnit.SIGILIST の要素)
    /// </summary>
    public class CM03000DataUnitSub
    {
    }
}
