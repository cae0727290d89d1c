namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    /// <summary>
    /// 060605 プログラムリスト（混成跳躍高さ）
    /// </summary>
    /// <remarks>
    /// Excelデータの書出し実行プログラム
    /// </remarks>
    internal class C060605EXECUTE : C060302EXECUTE
    {
        /// <summary>デフォルトコンストラクタ</summary>
        internal C060605EXECUTE()
            : base()
        {
            // 初期化
            Dore = C060302EXECUTE.CyohyoPatarn.KonseiFLG;
            // 印刷対象をプログラムリストに設定する
            ItemsPrintType = ParamKyogi.ItemsPrintType.ProgramList;
            // 混成用プログラム
            KonseiFLG = true;
        }
    }
}
