using System.Runtime.CompilerServices;

// 例のプログラム (PrintReport) とテストは、MakeExcelIFClass がビルドに入るまで、帳票をその手順で直接出力する。
[assembly: InternalsVisibleTo("PrintReport")]
[assembly: InternalsVisibleTo("DRADEBEX.Tests")]
