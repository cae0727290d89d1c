/*
 * Holds an ordered list of named choices and a selected name. Every change to the list or to the
 * selection raises Changed. SelectedName and Value look the name up in the current list on each
 * read.
 */
using System;
using System.Collections.Generic;

namespace MiteVio.DRADEBEX.CoreGadgets.PageBuilder
{
    /// <summary>
    /// ファンクションの選択肢 (名前と値の組)。ホストがボタンの横のドロップダウンに出し、選んだ値を Value に持つ
    /// </summary>
    public class PrecachedFunctionParameters
    {
        private readonly List<KeyValuePair<string, object>> values = new List<KeyValuePair<string, object>>();
        /// <summary>
        /// Kept apart from the list, so clearing and re-adding the choices keeps the selection if
        /// the same name comes back.
        /// </summary>
        private string selectedName;

        /// <summary>
        /// 選択肢が変わった (ホストがドロップダウンを作り直す)
        /// </summary>
        public event EventHandler Changed;

        /// <summary>
        /// 選択肢の名前 (並びの順)
        /// </summary>
        public IEnumerable<string> Names
        {
            get
            {
                foreach (KeyValuePair<string, object> value in this.values)
                {
                    yield return value.Key;
                }
            }
        }

        /// <summary>
        /// 選んでいる選択肢の名前 (選んでいなければ null)
        /// </summary>
        public string SelectedName
        {
            get { return this.values.Exists(v => v.Key == this.selectedName) ? this.selectedName : null; }
        }

        /// <summary>
        /// 選んでいる選択肢の値。選んでいなければ null
        /// </summary>
        public object Value
        {
            get
            {
                // With duplicate names, the first match's value wins; an unknown name gives null.
                int index = this.values.FindIndex(v => v.Key == this.selectedName);
                return index < 0 ? null : this.values[index].Value;
            }
        }

        public void ClearValues()
        {
            // selectedName is left as it is.
            this.values.Clear();
            this.OnChanged();
        }

        public void AddValue(string name, object value)
        {
            this.values.Add(new KeyValuePair<string, object>(name, value));
            this.OnChanged();
        }

        /// <summary>
        /// 名前の選択肢を選ぶ (選択肢を作り直しても、同じ名前があればそれを選んだまま)
        /// </summary>
        public void SetLayoutName(string name)
        {
            // Any name is accepted, even one not in the list. It reads back as null until a choice
            // with that name is added.
            this.selectedName = name;
            this.OnChanged();
        }

        private void OnChanged()
        {
            if (this.Changed != null)
            {
                this.Changed(this, EventArgs.Empty);
            }
        }
    }
}
