// Stand-in for Microsoft Excel built on NPOI: this program's own code, not Microsoft's.
// Microsoft.Office.Core の列挙型のうち、ExcelExClass が図形に使う値だけ。

namespace Microsoft.Office.Core
{
    /// <summary>
    /// Office の三値 (図形の線・塗りつぶしの表示に使う)
    /// </summary>
    public enum MsoTriState
    {
        msoTrue = -1,
        msoFalse = 0
    }

    /// <summary>
    /// 図形の種類
    /// </summary>
    public enum MsoAutoShapeType
    {
        msoShapeRectangle = 1
    }
}
