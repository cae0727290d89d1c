/*
 * These delegates share the shape (sender, KeyEventArgs). Each tab control raises its own one as
 * FunctionKeyDownEvent to pass key presses from its grid or text box up to the owning form.
 */
using System.Windows.Forms;

namespace MiteVio.DRADEBEX.MN01900
{
    /// <summary>
    /// タブ (MN01901-MN01907) の一覧で押されたファンクションキーを MN01900 へ渡すイベント
    /// (MN01903 のものは MN01903 の中にある)
    /// </summary>
    public delegate void MN01901FunctionKeyDownEventHandleer(object sender, KeyEventArgs e);

    public delegate void MN01902FunctionKeyDownEventHandleer(object sender, KeyEventArgs e);

    public delegate void MN01904FunctionKeyDownEventHandleer(object sender, KeyEventArgs e);

    public delegate void MN01905FunctionKeyDownEventHandleer(object sender, KeyEventArgs e);

    public delegate void MN01906FunctionKeyDownEventHandleer(object sender, KeyEventArgs e);

    public delegate void MN01907FunctionKeyDownEventHandleer(object sender, KeyEventArgs e);
}
