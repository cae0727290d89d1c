/*
 * Shows pages in one window and serves them as IPageHost. A page comes from the PageCatalog and is
 * either placed in the page area under a function bar built from its host functions, or run
 * modally when its control is a Form or ShowDialog is called. A page that is left has its ID
 * pushed onto a history stack, so BackToPrevious can recreate it. The dialogs stack tracks the
 * open modal forms, so going back closes the topmost one instead. Every open and close is reported
 * to the page through OnPageChanged, with PrimaryGears shared data for that page ID.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.PageBuilder;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;

namespace MiteVio.DRADEBEX
{
    /// <summary>
    /// ページを表示するウィンドウ: 上にファンクションバー、下にページ。
    /// Modal/Dialog のページ (Form) はダイアログとして開く。
    /// </summary>
    internal class PageHostWindow : Form, IPageHost
    {
        private readonly PageCatalog catalog;
        private readonly FlowLayoutPanel leftFunctions = new FlowLayoutPanel();
        private readonly FlowLayoutPanel rightFunctions = new FlowLayoutPanel();
        private readonly Panel pageArea = new Panel();
        /// <summary>
        /// Only IDs are stored, so going back builds a fresh page through the catalog rather than
        /// restoring the old instance.
        /// </summary>
        private readonly Stack<string> history = new Stack<string>();
        /// <summary>
        /// RunDialog pushes a form before showing it and pops it after ShowDialog returns, so
        /// nested dialogs unwind in order with the innermost on top.
        /// </summary>
        private readonly Stack<Form> dialogs = new Stack<Form>();
        private readonly string competitionTitle;
        /// <summary>
        /// Null while the page list is shown; history pushes and F-key handling both depend on it.
        /// </summary>
        private IPage currentPage;

        public PageHostWindow(PageCatalog catalog, string competitionTitle)
        {
            this.catalog = catalog;
            this.competitionTitle = competitionTitle;
            this.Text = "DRADEBEX - " + competitionTitle;
            this.Size = new Size(1280, 800);
            this.KeyPreview = true;

            Panel functionBar = new Panel { Dock = DockStyle.Top, Height = 44 };
            this.rightFunctions.Dock = DockStyle.Right;
            this.rightFunctions.AutoSize = true;
            this.rightFunctions.FlowDirection = FlowDirection.RightToLeft;
            this.leftFunctions.Dock = DockStyle.Fill;
            functionBar.Controls.Add(this.leftFunctions);
            functionBar.Controls.Add(this.rightFunctions);
            this.pageArea.Dock = DockStyle.Fill;
            this.pageArea.AutoScroll = true;
            // Docked controls are laid out starting from the last one added, so the function bar
            // takes the top edge first and the page area fills what is left.
            this.Controls.Add(this.pageArea);
            this.Controls.Add(functionBar);
        }

        /// <summary>
        /// 見つかったページIDの一覧 (ダブルクリックか Enter で開く)
        /// </summary>
        public void ShowPageList()
        {
            // Closing first gives any open page its Closed event. The history is left as it is.
            this.ClosePage();
            this.Text = "DRADEBEX - " + this.competitionTitle;
            ListBox list = new ListBox { Dock = DockStyle.Fill, Font = new Font(this.Font.FontFamily, 14f) };
            foreach (string pageId in this.catalog.PageIds)
            {
                list.Items.Add(pageId);
            }
            list.DoubleClick += (sender, e) => this.OpenSelected(list);
            list.KeyDown += (sender, e) => { if (e.KeyCode == Keys.Enter) { this.OpenSelected(list); } };
            this.pageArea.Controls.Add(list);
        }

        public void ShowPage(string pageId)
        {
            IPage page = this.CreatePage(pageId);
            if (page == null)
            {
                return;
            }
            // A Form page never replaces the current page or touches history; it runs modally, and
            // this returns once it closes.
            if (page.Control is Form)
            {
                this.RunDialog(page);
                return;
            }
            if (this.currentPage != null)
            {
                // The ID must be pushed before ClosePage clears currentPage.
                this.history.Push(this.currentPage.PageId);
            }
            this.ClosePage();
            this.currentPage = page;
            this.Text = "DRADEBEX - " + page.PageName + " (" + page.PageId + ") - " + this.competitionTitle;
            page.Control.Dock = DockStyle.Fill;
            this.pageArea.Controls.Add(page.Control);
            this.BuildFunctionBar(page as IHostFunctionClient);
            // Opened is raised only after the control is in place and the function bar is built,
            // with an empty relative page ID.
            page.OnPageChanged(new PageChangedEventArgs(PageHostEvent.Opened, string.Empty, PrimaryGears.GetSharedData(pageId)));
        }

        public DialogResult ShowDialog(string pageId)
        {
            IPage page = this.CreatePage(pageId);
            // CreatePage has already shown its message when it returns null, so the caller only
            // gets Cancel.
            return page == null ? DialogResult.Cancel : this.RunDialog(page);
        }

        public void BackToPrevious()
        {
            // Called while a page opens: the page is left after its handler returns. A page open
            // as a dialog goes back by closing its dialog.
            Form dialog = this.dialogs.Count > 0 ? this.dialogs.Peek() : null;
            // Deferring keeps ClosePage from disposing the page's controls while one of their
            // event handlers is still running.
            this.BeginInvoke(new MethodInvoker(() =>
            {
                if (dialog != null)
                {
                    if (!dialog.IsDisposed)
                    {
                        dialog.Close();
                    }
                    return;
                }
                this.ClosePage();
                if (this.history.Count > 0)
                {
                    // ShowPage recreates the page; since currentPage is null by now, nothing is
                    // pushed, so each Back pops one step.
                    this.ShowPage(this.history.Pop());
                }
                else
                {
                    this.ShowPageList();
                }
            }));
        }

        public DialogResult ShowMessage(string messageId, string message, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // A null or empty message ID falls back to "DRADEBEX" as the caption.
            return MessageBox.Show(this, message, string.IsNullOrEmpty(messageId) ? "DRADEBEX" : messageId, buttons, icon);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            IHostFunctionClient client = this.currentPage as IHostFunctionClient;
            // Only unmodified F1 to F12 match, because Shift, Ctrl or Alt set high bits that push
            // keyData past F12. The F keys are consecutive, so F1 gives index 0 and F5 gives index
            // 4.
            if (client != null && keyData >= Keys.F1 && keyData <= Keys.F12)
            {
                int index = keyData - Keys.F1;
                int i = 0;
                // Functions are counted in the same enumeration order BuildFunctionBar uses for
                // its F labels. A key past the last function falls through to the base handling.
                foreach (PageHostFunction function in client.HostFunctions)
                {
                    if (i++ == index)
                    {
                        client.HostFunctions.Call(function);
                        return true;
                    }
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The open page gets its Closed event and is disposed before the window closes.
            this.ClosePage();
            base.OnFormClosing(e);
        }

        private void OpenSelected(ListBox list)
        {
            if (list.SelectedItem != null)
            {
                this.ShowPage((string)list.SelectedItem);
            }
        }

        /// <summary>
        /// A missing page and a failing constructor are both shown to the user here and turned into
        /// null, so callers only check for null.
        /// </summary>
        private IPage CreatePage(string pageId)
        {
            try
            {
                IPage page = this.catalog.Create(pageId);
                if (page == null)
                {
                    this.ShowMessage(string.Empty, "ページ " + pageId + " はこのプログラムにありません。", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return page;
            }
            catch (Exception ex)
            {
                this.ShowMessage(pageId, "ページを開けません: " + ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }

        /// <summary>
        /// ページをダイアログで開く。ページが Form でなければ Form に載せる。
        /// </summary>
        private DialogResult RunDialog(IPage page)
        {
            Form form = page.Control as Form;
            if (form == null)
            {
                // A control that is not a Form gets a new 1024x768 form titled with the page name;
                // disposing the form after the dialog also disposes the page control.
                form = new Form { Text = page.PageName, Size = new Size(1024, 768) };
                page.Control.Dock = DockStyle.Fill;
                form.Controls.Add(page.Control);
            }
            // The page that was current when the dialog opened becomes the relative page ID; it is
            // empty when opened from the page list.
            string relativePageId = this.currentPage == null ? string.Empty : this.currentPage.PageId;
            SharedData sharedData = PrimaryGears.GetSharedData(page.PageId);
            // The form is pushed before Opened is raised, so BackToPrevious called from an Opened
            // handler closes this dialog rather than leaving the host page.
            this.dialogs.Push(form);
            page.OnPageChanged(new PageChangedEventArgs(PageHostEvent.Opened, relativePageId, sharedData));
            // ShowDialog blocks until the form closes. Popping before Closed means handlers see
            // only outer dialogs on the stack.
            DialogResult result = form.ShowDialog(this);
            this.dialogs.Pop();
            page.OnPageChanged(new PageChangedEventArgs(PageHostEvent.Closed, relativePageId, sharedData));
            form.Dispose();
            return result;
        }

        private void ClosePage()
        {
            if (this.currentPage != null)
            {
                IPage page = this.currentPage;
                // currentPage is cleared before Closed is raised, so host calls made from that
                // handler no longer treat the closing page as current.
                this.currentPage = null;
                page.OnPageChanged(new PageChangedEventArgs(PageHostEvent.Closed, string.Empty, PrimaryGears.GetSharedData(page.PageId)));
                page.Control.Dispose();
            }
            // This also disposes controls that have no page object, such as the page list.
            foreach (Control control in this.pageArea.Controls)
            {
                control.Dispose();
            }
            this.pageArea.Controls.Clear();
            // Both halves of the function bar, Back included, are emptied so the next page's bar
            // starts from nothing.
            this.leftFunctions.Controls.Clear();
            this.rightFunctions.Controls.Clear();
        }

        private void BuildFunctionBar(IHostFunctionClient client)
        {
            // Back is added first for every page, even one without host functions, so the
            // right-to-left flow puts it at the far right.
            Button back = new Button { Text = "戻る", AutoSize = true, Height = 36 };
            back.Click += (sender, e) => this.BackToPrevious();
            this.rightFunctions.Controls.Add(back);
            if (client == null)
            {
                return;
            }
            // Labels start at F1 in enumeration order, matching ProcessCmdKey; a thirteenth
            // function would be labelled F13 but no key reaches it.
            int key = 1;
            foreach (PageHostFunction function in client.HostFunctions)
            {
                PageHostFunction f = function;
                Button button = new Button { Text = "F" + key++ + " " + f.Title, AutoSize = true, Height = 36, Enabled = f.Enabled, Tag = f.Id };
                button.Click += (sender, e) => client.HostFunctions.Call(f);
                // This keeps the button in step when the page later enables or disables the
                // function.
                f.EnabledChanged += (sender, e) => button.Enabled = f.Enabled;
                (f.Alignment == FunctionIconAlignment.Right ? this.rightFunctions : this.leftFunctions).Controls.Add(button);
                // The drop-down always goes to the left part, whatever the function's own
                // alignment is.
                if (f.Parameters != null)
                {
                    this.leftFunctions.Controls.Add(ParameterList(f.Parameters));
                }
            }
        }

        /// <summary>
        /// ファンクションの選択肢のドロップダウン: 選ぶと選択肢の Value になり、選択肢が変わると作り直す
        /// </summary>
        private static ComboBox ParameterList(PrecachedFunctionParameters parameters)
        {
            ComboBox list = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 160, Margin = new Padding(3, 10, 3, 3) };
            // Set during a refill, so the selection changes caused by Clear and by setting
            // SelectedItem are not sent back as a user's choice.
            bool filling = false;
            EventHandler fill = (sender, e) =>
            {
                filling = true;
                list.Items.Clear();
                foreach (string name in parameters.Names)
                {
                    list.Items.Add(name);
                }
                // If SelectedName is not among Names, the list ends with nothing selected.
                list.SelectedItem = parameters.SelectedName;
                filling = false;
            };
            fill(null, EventArgs.Empty);
            parameters.Changed += fill;
            // Unsubscribing on dispose stops the parameters from refilling a list that has been
            // thrown away with its page.
            list.Disposed += (sender, e) => parameters.Changed -= fill;
            list.SelectedIndexChanged += (sender, e) =>
            {
                if (!filling && list.SelectedItem != null)
                {
                    // Only a real selection, made outside a refill, reaches SetLayoutName.
                    parameters.SetLayoutName((string)list.SelectedItem);
                }
            };
            return list;
        }
    }
}
