/*
 * Attributes that mark a class as a page with a type and an id, and list the page ids it calls.
 * Each may appear once per class and is not inherited by subclasses.
 */
using System;

namespace MiteVio.DRADEBEX.CoreGadgets.PageBuilder
{
    /// <summary>
    /// ページの種類
    /// </summary>
    public enum PageType
    {
        Main,
        Modal,
        Dialog,
        TabPage,
        Custom,
        Foreground,
        Fundamental,
        Public,
        Managerial
    }

    /// <summary>
    /// ページ定義属性: ホストはこの属性の付いたクラスをページIDで生成する
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class PageDefinitionAttribute : Attribute
    {
        public PageDefinitionAttribute(PageType type, string id)
        {
            this.Type = type;
            this.Id = id;
        }

        public PageType Type { get; private set; }

        public string Id { get; private set; }
    }

    /// <summary>
    /// ページ連携属性: このページから呼び出すページのID
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class PageLinkageAttribute : Attribute
    {
        public PageLinkageAttribute(params string[] pageIds)
        {
            // An explicit null array becomes an empty one, so PageIds is never null. With no
            // arguments, params already gives an empty array.
            this.PageIds = pageIds ?? new string[0];
        }

        public string[] PageIds { get; private set; }
    }
}
