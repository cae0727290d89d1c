/*
 * Event data given to a page when it opens or closes. It carries the calling page id and that
 * page's shared data, whose Volatilly values form a string-keyed bag that returns null for missing
 * keys.
 */
using System;
using System.Collections.Generic;

namespace MiteVio.DRADEBEX.CoreGadgets.PageBuilder
{
    /// <summary>
    /// ページに起きたこと
    /// </summary>
    public enum PageHostEvent
    {
        Opened,
        Closed
    }

    public class PageHostEventArgs : EventArgs
    {
        public PageHostEventArgs(PageHostEvent occurredEvent)
        {
            this.OccurredEvent = occurredEvent;
        }

        public PageHostEvent OccurredEvent { get; private set; }
    }

    public class PageChangedEventArgs : PageHostEventArgs
    {
        public PageChangedEventArgs(PageHostEvent occurredEvent, string relativePageId, SharedData sharedData)
            : base(occurredEvent)
        {
            // A null caller id becomes empty, so pages can test for a direct open without a null
            // check.
            this.RelativePageId = relativePageId ?? string.Empty;
            this.SharedData = sharedData;
        }

        /// <summary>
        /// 呼び出し元のページID (ホストから直接開いた場合は空)
        /// </summary>
        public string RelativePageId { get; private set; }

        public SharedData SharedData { get; private set; }
    }

    /// <summary>
    /// ページ間で受け渡すデータ (ページIDごとに1つ、ホストが保持する)
    /// </summary>
    public class SharedData
    {
        /// <summary>
        /// Created once and readonly, so every reader of this SharedData sees the same values.
        /// </summary>
        private readonly SharedValues volatilly = new SharedValues();

        public SharedValues Volatilly
        {
            get { return this.volatilly; }
        }
    }

    public class SharedValues
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public void SetValue(string key, object value)
        {
            // Setting an existing key overwrites it. Storing null makes the key read back the same
            // as a missing one.
            this.values[key] = value;
        }

        /// <summary>
        /// 値がなければ null
        /// </summary>
        public object this[string key]
        {
            get
            {
                object value;
                return this.values.TryGetValue(key, out value) ? value : null;
            }
        }
    }
}
