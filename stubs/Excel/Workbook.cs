// Stand-in for Microsoft Excel built on NPOI: this program's own code, not Microsoft's.
// ブックとシートの一覧。保存は .xls (HSSF)、xlHtml のときは HTML の表。印刷は印刷フォルダーへの .xls 出力。

using System;
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// ブック (NPOI の HSSFWorkbook を包む)
    /// </summary>
    public class Workbook
    {
        // このプロセスで開いているブック (AddOLEObject が、開いているファイルは今の内容で使うため)
        private static readonly List<Workbook> OpenBooks = new List<Workbook>();

        private readonly Dictionary<ISheet, Worksheet> worksheets = new Dictionary<ISheet, Worksheet>();
        private bool savedAsHtml;

        internal Workbook(Application application, HSSFWorkbook npoi, string name, string fullName, bool readOnly)
        {
            this.Application = application;
            this.Npoi = npoi;
            this.Name = name;
            this.TemplateName = name;
            this.FullName = fullName;
            this.ReadOnly = readOnly;
            this.Styles = new StyleCache(npoi);
            this.Sheets = new Sheets(this);
            this.Saved = true;
        }

        public Sheets Sheets { get; private set; }

        public Worksheet ActiveSheet
        {
            get { return this.Wrap(this.Npoi.GetSheetAt(this.Npoi.ActiveSheetIndex)); }
        }

        /// <summary>
        /// 保存を問い合わせることはないので、値を持つだけ
        /// </summary>
        public bool Saved { get; set; }

        /// <summary>
        /// 開いたファイル (または最後に名前を付けて保存したファイル) に、同じ形式で上書き保存する
        /// </summary>
        public void Save()
        {
            if (this.FullName == null)
            {
                throw new InvalidOperationException("The workbook " + this.Name + " has never been saved: use SaveAs.");
            }
            if (this.ReadOnly)
            {
                throw new IOException("The workbook " + this.FullName + " was opened read-only and can't be saved over.");
            }
            this.WriteTo(this.FullName, this.savedAsHtml);
            this.Saved = true;
        }

        /// <summary>
        /// 名前を付けて保存する。FileFormat が xlHtml なら HTML (表示シートごとに表 1 つ)、それ以外は .xls
        /// </summary>
        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword,
                           object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode,
                           object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout)
        {
            string path = Path.GetFullPath(StandInFiles.LocalPath(Convert.ToString(Filename)));
            // Only xlHtml changes what is written here. Every other FileFormat still gives .xls
            // through HSSF. Password, WriteResPassword, CreateBackup and the other arguments after
            // FileFormat are ignored. Excel, by contrast, writes the format asked for and protects
            // the file with a given password.
            bool html = !StandInFiles.IsMissing(FileFormat) && Convert.ToInt32(FileFormat) == (int)XlFileFormat.xlHtml;
            this.WriteTo(path, html);
            this.FullName = path;
            this.Name = Path.GetFileNameWithoutExtension(path);
            this.savedAsHtml = html;
            this.ReadOnly = false;
            this.Saved = true;
        }

        /// <summary>
        /// 印刷の代わり: ブックを印刷フォルダーに .xls で書き出し、そのパスをログに書く
        /// </summary>
        public void PrintOut(object From, object To, object Copies, object Preview, object ActivePrinter,
                             object PrintToFile, object Collate, object PrToFileName)
        {
            string path = StandInFiles.NewFilePath(StandInFiles.PrintFolder, this.TemplateName);
            this.WriteXls(path);
            StandInFiles.Log("Excel (stand-in): workbook printed to " + path);
        }

        internal Application Application { get; private set; }

        internal HSSFWorkbook Npoi { get; private set; }

        internal StyleCache Styles { get; private set; }

        internal string Name { get; private set; }

        /// <summary>
        /// 開いたファイル (帳票のテンプレート) の名前。印刷・表示のファイル名に使う
        /// </summary>
        internal string TemplateName { get; private set; }

        internal string FullName { get; private set; }

        internal bool ReadOnly { get; private set; }

        internal Worksheet Wrap(ISheet sheet)
        {
            Worksheet worksheet;
            if (!this.worksheets.TryGetValue(sheet, out worksheet))
            {
                worksheet = new Worksheet(this, sheet);
                this.worksheets.Add(sheet, worksheet);
            }
            return worksheet;
        }

        /// <summary>
        /// シートを作業中のシートにする (選択もそのシートだけにする: 複数選択はグループ編集になるため)
        /// </summary>
        internal void Activate(Worksheet worksheet)
        {
            int index = worksheet.Index;
            for (int i = 0; i < this.Npoi.NumberOfSheets; i++)
            {
                this.Npoi.GetSheetAt(i).IsSelected = i == index;
            }
            this.Npoi.SetActiveSheet(index);
        }

        internal void Forget(ISheet sheet)
        {
            this.worksheets.Remove(sheet);
        }

        internal void WriteXls(string path)
        {
            this.WriteTo(path, false);
        }

        /// <summary>
        /// ブックの今の内容の写し (シートだけの印刷に使う)
        /// </summary>
        internal HSSFWorkbook Snapshot()
        {
            using (MemoryStream memory = new MemoryStream())
            {
                this.Npoi.Write(memory, true);
                memory.Position = 0;
                return new HSSFWorkbook(memory);
            }
        }

        internal void RegisterOpen()
        {
            lock (OpenBooks)
            {
                OpenBooks.Add(this);
            }
        }

        internal void Unregister()
        {
            lock (OpenBooks)
            {
                OpenBooks.Remove(this);
            }
        }

        /// <summary>
        /// そのファイルを開いているブック (なければ null)
        /// </summary>
        internal static Workbook FindOpen(string fullPath)
        {
            lock (OpenBooks)
            {
                return OpenBooks.FindLast(b => b.FullName != null
                                               && string.Equals(Path.GetFullPath(b.FullName), fullPath, StandInFiles.PathComparison));
            }
        }

        private void WriteTo(string path, bool html)
        {
            string folder = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(folder))
            {
                Directory.CreateDirectory(folder);
            }
            if (html)
            {
                File.WriteAllText(path, HtmlTables.Build(this), new System.Text.UTF8Encoding(false));
                return;
            }
            this.Activate(this.ActiveSheet);
            using (FileStream stream = File.Create(path))
            {
                this.Npoi.Write(stream, false);
            }
        }
    }

    /// <summary>
    /// ブックのシートの一覧 (番号は 1 から)
    /// </summary>
    public class Sheets
    {
        private readonly Workbook book;

        internal Sheets(Workbook book)
        {
            this.book = book;
        }

        public int Count
        {
            get { return this.book.Npoi.NumberOfSheets; }
        }

        /// <summary>
        /// 番号 (1 から) またはシート名で選ぶ (get_Item と同じ)
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("_Default")]
        public Worksheet this[object Index]
        {
            get { return this.get_Item(Index); }
        }

        public Worksheet get_Item(object Index)
        {
            ISheet sheet;
            // A missing name gives an ArgumentException, and a number outside 1 to Count gives an
            // ArgumentOutOfRangeException. Excel raises a COM error in both cases.
            if (Index is string)
            {
                sheet = this.book.Npoi.GetSheet((string)Index);
                if (sheet == null)
                {
                    throw new ArgumentException("No sheet named " + Index + ".");
                }
            }
            else
            {
                int number = Convert.ToInt32(Index);
                if (number < 1 || number > this.Count)
                {
                    throw new ArgumentOutOfRangeException("Index", number, "The workbook has " + this.Count + " sheets.");
                }
                sheet = this.book.Npoi.GetSheetAt(number - 1);
            }
            return this.book.Wrap(sheet);
        }

        /// <summary>
        /// 新しいシートを Before の前 / After の後ろ (どちらもなければ作業中のシートの前) に作り、作業中のシートにする
        /// </summary>
        public Worksheet Add(object Before, object After, object Count, object Type)
        {
            // Count and Type are ignored, so each call adds one worksheet. Excel adds Count sheets
            // of the given Type.
            int position;
            if (Before is Worksheet)
            {
                position = ((Worksheet)Before).Index;
            }
            else if (After is Worksheet)
            {
                position = ((Worksheet)After).Index + 1;
            }
            else
            {
                position = this.Count == 0 ? 0 : this.book.Npoi.ActiveSheetIndex;
            }

            int number = this.Count + 1;
            while (this.book.Npoi.GetSheet("Sheet" + number) != null)
            {
                number++;
            }
            ISheet sheet = this.book.Npoi.CreateSheet("Sheet" + number);
            this.book.Npoi.SetSheetOrder(sheet.SheetName, position);
            Worksheet worksheet = this.book.Wrap(sheet);
            this.book.Activate(worksheet);
            return worksheet;
        }
    }
}
