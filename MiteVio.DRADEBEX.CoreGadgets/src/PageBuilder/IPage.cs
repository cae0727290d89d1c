/*
 * Contracts between pages and their host: a page supplies an id, a name and a WinForms control and
 * is told when it opens or closes, and it may expose function-bar entries. The host opens pages by
 * id, goes back and shows messages.
 */
using System.Windows.Forms;

namespace MiteVio.DRADEBEX.CoreGadgets.PageBuilder
{
    /// <summary>
    /// ホストが表示するページ
    /// </summary>
    public interface IPage
    {
        string PageId { get; }

        string PageName { get; }

        Control Control { get; }

        void OnPageChanged(PageChangedEventArgs e);
    }

    /// <summary>
    /// ファンクションバーを持つページ
    /// </summary>
    public interface IHostFunctionClient
    {
        PageHostFunctionHolder HostFunctions { get; }
    }

    /// <summary>
    /// ページを表示するホスト (起動プログラムが PrimaryGears.Host に設定する)
    /// </summary>
    public interface IPageHost
    {
        DialogResult ShowDialog(string pageId);

        void ShowPage(string pageId);

        void BackToPrevious();

        DialogResult ShowMessage(string messageId, string message, MessageBoxButtons buttons, MessageBoxIcon icon);
    }
}
