/*
 * Models the function bar. Each PageHostFunction holds an id, a title, an alignment, an enabled
 * flag and optional choices, and a PageHostFunctionHolder collects the ones a page registers, in
 * registration order. When a button or key fires, Call raises Called for the page only if the
 * function is enabled. Changing Enabled raises EnabledChanged on that function.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace MiteVio.DRADEBEX.CoreGadgets.PageBuilder
{
    /// <summary>
    /// ファンクションボタンの配置
    /// </summary>
    public enum FunctionIconAlignment
    {
        Left,
        Right,
        Static
    }

    public delegate void HostFunctionEventHandler(HostFunctionEventArgs e);

    public class HostFunctionEventArgs : EventArgs
    {
        public HostFunctionEventArgs(PageHostFunction calledFunction)
        {
            this.CalledFunction = calledFunction;
        }

        public PageHostFunction CalledFunction { get; private set; }
    }

    /// <summary>
    /// ホストのファンクションバーに並ぶ1つの機能
    /// </summary>
    public class PageHostFunction
    {
        private bool enabled;

        /// <summary>
        /// Functions built without an alignment go on the left.
        /// </summary>
        public PageHostFunction(string id, string title, bool enabled)
            : this(id, title, enabled, FunctionIconAlignment.Left)
        {
        }

        public PageHostFunction(string id, string title, bool enabled, FunctionIconAlignment alignment)
        {
            this.Id = id;
            this.Title = title;
            this.enabled = enabled;
            this.Alignment = alignment;
        }

        /// <summary>
        /// 選択肢 (ホストがボタンの横にドロップダウンで出す) を持つ機能
        /// </summary>
        public PageHostFunction(string id, string title, bool enabled, FunctionIconAlignment alignment, PrecachedFunctionParameters parameters)
            : this(id, title, enabled, alignment)
        {
            // The other constructors leave Parameters null.
            this.Parameters = parameters;
        }

        public string Id { get; private set; }

        public string Title { get; private set; }

        public FunctionIconAlignment Alignment { get; private set; }

        /// <summary>
        /// 機能の選択肢 (なければ null)
        /// </summary>
        public PrecachedFunctionParameters Parameters { get; private set; }

        public bool Enabled
        {
            get { return this.enabled; }
            set
            {
                // The value is stored and announced on every set, even when it does not change.
                this.enabled = value;
                if (this.EnabledChanged != null)
                {
                    this.EnabledChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler EnabledChanged;
    }

    /// <summary>
    /// ページが登録したファンクションの一覧
    /// </summary>
    public class PageHostFunctionHolder : IEnumerable<PageHostFunction>
    {
        private readonly List<PageHostFunction> functions = new List<PageHostFunction>();

        public event HostFunctionEventHandler Called;

        public void Register(params PageHostFunction[] hostFunctions)
        {
            // Ids are not checked for duplicates; the indexer then finds the first one registered.
            this.functions.AddRange(hostFunctions);
        }

        public PageHostFunction this[string id]
        {
            // Returns null when no function has the id.
            get { return this.functions.Find(f => f.Id == id); }
        }

        /// <summary>
        /// ボタンまたはファンクションキーで機能が呼ばれたことをページに知らせる
        /// </summary>
        public void Call(PageHostFunction function)
        {
            // Nothing is raised for a disabled function or when nobody subscribes. A null function
            // throws NullReferenceException here.
            if (function.Enabled && this.Called != null)
            {
                this.Called(new HostFunctionEventArgs(function));
            }
        }

        public IEnumerator<PageHostFunction> GetEnumerator()
        {
            // Enumerates in registration order.
            return this.functions.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
