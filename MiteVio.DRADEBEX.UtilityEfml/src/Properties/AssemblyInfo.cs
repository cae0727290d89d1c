using System.Runtime.CompilerServices;

// テストは Excel の結び付け (ExcelExClass) と、どの帳票からも呼ばれない C061004EXECUTE を直接呼ぶ。
[assembly: InternalsVisibleTo("DRADEBEX.Tests")]
