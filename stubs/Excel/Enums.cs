// Stand-in for Microsoft Excel built on NPOI: this program's own code, not Microsoft's.
// Excel の列挙型のうち、009 の帳票とラッパーが使う値だけ (値は Excel の公開されている定数値)。

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// 横位置
    /// </summary>
    public enum XlHAlign
    {
        xlHAlignCenter = -4108,
        xlHAlignDistributed = -4117,
        xlHAlignGeneral = 1,
        xlHAlignLeft = -4131,
        xlHAlignRight = -4152
    }

    /// <summary>
    /// 縦位置
    /// </summary>
    public enum XlVAlign
    {
        xlVAlignBottom = -4107,
        xlVAlignCenter = -4108,
        xlVAlignTop = -4160
    }

    /// <summary>
    /// 汎用の定数 (横位置へのキャストと改ページの判定に使われる)
    /// </summary>
    public enum Constants
    {
        xlAutomatic = -4105,
        xlCenter = -4108,
        xlLeft = -4131,
        xlManual = -4135,
        xlRight = -4152
    }

    /// <summary>
    /// 罫線の種類
    /// </summary>
    public enum XlLineStyle
    {
        xlContinuous = 1,
        xlDash = -4115,
        xlDashDot = 4,
        xlDashDotDot = 5,
        xlDot = -4118,
        xlDouble = -4119,
        xlLineStyleNone = -4142,
        xlSlantDashDot = 13
    }

    /// <summary>
    /// 罫線の位置
    /// </summary>
    public enum XlBordersIndex
    {
        xlEdgeLeft = 7,
        xlEdgeTop = 8,
        xlEdgeBottom = 9,
        xlEdgeRight = 10,
        xlInsideVertical = 11,
        xlInsideHorizontal = 12
    }

    /// <summary>
    /// 罫線の太さ
    /// </summary>
    public enum XlBorderWeight
    {
        xlHairline = 1,
        xlThin = 2,
        xlMedium = -4138,
        xlThick = 4
    }

    /// <summary>
    /// 色番号
    /// </summary>
    public enum XlColorIndex
    {
        xlColorIndexAutomatic = -4105
    }

    /// <summary>
    /// 改ページの種類
    /// </summary>
    public enum XlPageBreak
    {
        xlPageBreakManual = -4135
    }

    /// <summary>
    /// 挿入時にずらす方向
    /// </summary>
    public enum XlInsertShiftDirection
    {
        xlShiftDown = -4121,
        xlShiftToRight = -4161
    }

    /// <summary>
    /// 名前を付けて保存するときの共有の扱い
    /// </summary>
    public enum XlSaveAsAccessMode
    {
        xlNoChange = 1
    }

    /// <summary>
    /// アドレスの書き方
    /// </summary>
    public enum XlReferenceStyle
    {
        xlA1 = 1
    }

    /// <summary>
    /// シートの表示
    /// </summary>
    public enum XlSheetVisibility
    {
        xlSheetHidden = 0,
        xlSheetVisible = -1
    }

    /// <summary>
    /// 文字の向き
    /// </summary>
    public enum XlOrientation
    {
        xlVertical = -4166
    }

    /// <summary>
    /// 図形のセルへの固定
    /// </summary>
    public enum XlPlacement
    {
        xlFreeFloating = 3
    }

    /// <summary>
    /// 保存するファイルの形式
    /// </summary>
    public enum XlFileFormat
    {
        xlHtml = 44
    }

    /// <summary>
    /// 終端セルを探す方向
    /// </summary>
    public enum XlDirection
    {
        xlDown = -4121
    }
}
