// Stand-in for Microsoft Excel built on NPOI: this program's own code, not Microsoft's.
// Excel のアプリケーションとブックの一覧。Excel は起動せず、ブックは NPOI (HSSF, .xls) で読み書きする。

using System;
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Excel アプリケーションの代わり。
    /// 表示 (Visible = true) は「利用者に見せる」ことなので、その時点のブックを出力フォルダーに保存する。
    /// プログラムが操作している間 (Interactive = false) に表示にした場合は、操作が利用者に戻されたとき
    /// (Interactive = true) に保存する。
    /// </summary>
    public class Application
    {
        private bool visible;
        private bool interactive = true;

        public Application()
        {
            this.Workbooks = new Workbooks(this);
            this.DisplayAlerts = true;
            this.ScreenUpdating = true;
        }

        public Workbooks Workbooks { get; private set; }

        /// <summary>
        /// 最後に開いた (追加した) ブック
        /// </summary>
        public Workbook ActiveWorkbook
        {
            get { return this.Workbooks.Active; }
        }

        public bool Visible
        {
            get
            {
                return this.visible;
            }
            set
            {
                bool shown = value && !this.visible;
                this.visible = value;
                if (shown && this.interactive)
                {
                    this.ShowWorkbooks();
                }
            }
        }

        public bool Interactive
        {
            get
            {
                return this.interactive;
            }
            set
            {
                bool handedOver = value && !this.interactive;
                this.interactive = value;
                if (handedOver && this.visible)
                {
                    this.ShowWorkbooks();
                }
            }
        }

        /// <summary>
        /// 確認メッセージは出さないので、値を持つだけ
        /// </summary>
        public bool DisplayAlerts { get; set; }

        /// <summary>
        /// 画面はないので、値を持つだけ
        /// </summary>
        public bool ScreenUpdating { get; set; }

        /// <summary>
        /// Excel 2007 と同じ版 (CheckOfficeVersion が 12 以上を求める)
        /// </summary>
        public string Version
        {
            // Always reports 12.0 whatever is installed, whereas real Excel reports its own
            // version number.
            get { return "12.0"; }
        }

        /// <summary>
        /// 開いているブックを保存せずに閉じる
        /// </summary>
        public void Quit()
        {
            // With DisplayAlerts true, Excel's Quit asks whether to save changed workbooks. Here
            // DisplayAlerts is ignored and every workbook is dropped unsaved.
            this.Workbooks.Close();
            this.visible = false;
        }

        /// <summary>
        /// Copy (貼り付け先なし) でコピーした範囲。次の Insert が貼り付ける
        /// </summary>
        internal Range Clipboard { get; set; }

        private void ShowWorkbooks()
        {
            foreach (Workbook book in this.Workbooks.All)
            {
                string path = StandInFiles.NewFilePath(StandInFiles.OutputFolder, book.TemplateName);
                book.WriteXls(path);
                StandInFiles.Log("Excel (stand-in): workbook shown to the user, saved as " + path);
            }
        }
    }

    /// <summary>
    /// Excel アプリケーションの代わり (new ApplicationClass() で作る書き方のため)
    /// </summary>
    public class ApplicationClass : Application
    {
    }

    /// <summary>
    /// アプリケーションが開いているブックの一覧
    /// </summary>
    public class Workbooks
    {
        private static int newBookNumber;
        private readonly Application application;
        private readonly List<Workbook> books = new List<Workbook>();

        internal Workbooks(Application application)
        {
            this.application = application;
        }

        /// <summary>
        /// .xls ファイルを開く (ReadOnly が true なら Save できない。ほかの引数は使わない)
        /// </summary>
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
                             object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter,
                             object Editable, object Notify, object Converter, object AddToMru)
        {
            string path = StandInFiles.LocalPath(Filename);
            HSSFWorkbook npoi;
            using (FileStream stream = File.OpenRead(path))
            {
                // Only the binary .xls format is read here, while Excel also opens .xlsx and its
                // other supported formats.
                npoi = new HSSFWorkbook(stream);
            }
            bool readOnly = !StandInFiles.IsMissing(ReadOnly) && Convert.ToBoolean(ReadOnly);
            return this.Register(new Workbook(this.application, npoi, Path.GetFileNameWithoutExtension(path), path, readOnly));
        }

        /// <summary>
        /// 新しいブックを作る (Template にファイルを渡すと、その写しから作る)
        /// </summary>
        public Workbook Add(object Template)
        {
            HSSFWorkbook npoi;
            string name;
            if (Template is string)
            {
                string path = StandInFiles.LocalPath((string)Template);
                using (FileStream stream = File.OpenRead(path))
                {
                    npoi = new HSSFWorkbook(stream);
                }
                name = Path.GetFileNameWithoutExtension(path);
            }
            else
            {
                // Any Template that is not a path, such as an XlWBATemplate constant, is ignored
                // and gives one sheet named Sheet1. Excel honours those constants and otherwise
                // creates as many sheets as SheetsInNewWorkbook.
                npoi = new HSSFWorkbook();
                npoi.CreateSheet("Sheet1");
                name = "Book" + System.Threading.Interlocked.Increment(ref newBookNumber);
            }
            return this.Register(new Workbook(this.application, npoi, name, null, false));
        }

        /// <summary>
        /// すべてのブックを保存せずに閉じる
        /// </summary>
        public void Close()
        {
            foreach (Workbook book in this.books.ToArray())
            {
                book.Unregister();
            }
            this.books.Clear();
        }

        internal Workbook Active
        {
            get { return this.books.Count == 0 ? null : this.books[this.books.Count - 1]; }
        }

        internal IEnumerable<Workbook> All
        {
            get { return this.books.ToArray(); }
        }

        private Workbook Register(Workbook book)
        {
            this.books.Add(book);
            book.RegisterOpen();
            return book;
        }
    }
}
