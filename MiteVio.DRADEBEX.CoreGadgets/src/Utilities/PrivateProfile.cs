/*
 * Parses an INI file into sections looked up without regard to case, each section a list of
 * key/value pairs. ReadProfile builds a fresh dictionary and swaps it in only after the whole file
 * is read; Reload repeats ReadProfile on the stored path. The indexer and GetSection return an
 * empty map for an unknown section, while GetValue returns null when the section or key is
 * missing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace MiteVio.DRADEBEX.CoreGadgets.Utilities
{
    /// <summary>
    /// INI 形式の設定ファイル ([セクション] と キー=値、; はコメント)
    /// </summary>
    public class PrivateProfile
    {
        /// <summary>
        /// Replaced as a whole by ReadProfile and never edited in place, so readers see either the
        /// old contents or the new ones.
        /// </summary>
        private Dictionary<string, PrivateProfileValueMap> sections =
            new Dictionary<string, PrivateProfileValueMap>(StringComparer.OrdinalIgnoreCase);

        public string FilePath { get; private set; }

        public PrivateProfileValueMap this[string section]
        {
            get
            {
                PrivateProfileValueMap map;
                // The empty map is created on each call and not stored in sections, so it never
                // appears in a later lookup.
                return this.sections.TryGetValue(section, out map) ? map : new PrivateProfileValueMap();
            }
        }

        public void ReadProfile(string filePath)
        {
            Dictionary<string, PrivateProfileValueMap> read =
                new Dictionary<string, PrivateProfileValueMap>(StringComparer.OrdinalIgnoreCase);
            PrivateProfileValueMap section = null;
            foreach (string rawLine in File.ReadAllLines(filePath, Encoding.UTF8))
            {
                string line = rawLine.Trim();
                // A ';' marks a comment only at the start of the trimmed line; a ';' later on the
                // line stays part of the value.
                if (line.Length == 0 || line.StartsWith(";"))
                {
                    continue;
                }
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    string name = line.Substring(1, line.Length - 2).Trim();
                    // A repeated header reopens the existing map, so the blocks merge: "[A] x=1"
                    // followed later by "[A] x=2" gives x=2 through the indexer.
                    if (!read.TryGetValue(name, out section))
                    {
                        section = new PrivateProfileValueMap();
                        read.Add(name, section);
                    }
                    continue;
                }
                int equal = line.IndexOf('=');
                // Lines before any header are dropped, as are lines with no '=' or with '=' first.
                // Only the first '=' splits the line, so "k=a=b" gives key "k" and value "a=b".
                if (section != null && equal > 0)
                {
                    section.Add(new PrivateProfileValue(line.Substring(0, equal).Trim(), line.Substring(equal + 1).Trim()));
                }
            }
            // Reached only after the whole file is read, so a missing or unreadable file throws
            // from ReadAllLines and leaves the previous sections and FilePath in place.
            this.sections = read;
            this.FilePath = filePath;
        }

        public void Reload()
        {
            // FilePath is null until the first ReadProfile, and ReadAllLines throws
            // ArgumentNullException on a null path.
            this.ReadProfile(this.FilePath);
        }

        public bool ContainsSection(string section)
        {
            return this.sections.ContainsKey(section);
        }

        /// <summary>
        /// 値を返す。セクションかキーがなければ null。
        /// </summary>
        public string GetValue(string section, string key)
        {
            PrivateProfileValueMap map;
            return this.sections.TryGetValue(section, out map) && map.ContainsKey(key) ? map[key].Value : null;
        }

        public PrivateProfileValueMap GetSection(string section)
        {
            return this[section];
        }
    }

    /// <summary>
    /// 1つのセクション。同じキーが複数あれば最後の値が有効。
    /// </summary>
    public class PrivateProfileValueMap
    {
        private readonly List<PrivateProfileValue> values = new List<PrivateProfileValue>();

        public PrivateProfileValue this[string key]
        {
            get
            {
                // FindLast makes the last duplicate win. A missing key yields a value object whose
                // Value is null rather than null itself, so callers can read .Value without a null
                // check.
                PrivateProfileValue value = this.values.FindLast(v => string.Equals(v.Key, key, StringComparison.OrdinalIgnoreCase));
                return value ?? new PrivateProfileValue(key, null);
            }
        }

        public IEnumerable<PrivateProfileValue> Values
        {
            get { return this.values; }
        }

        public bool ContainsKey(string key)
        {
            return this.values.Exists(v => string.Equals(v.Key, key, StringComparison.OrdinalIgnoreCase));
        }

        public PrivateProfileValue GetValue(string key)
        {
            return this[key];
        }

        internal void Add(PrivateProfileValue value)
        {
            this.values.Add(value);
        }
    }

    public class PrivateProfileValue
    {
        public PrivateProfileValue(string key, string value)
        {
            this.Key = key;
            this.Value = value;
        }

        public string Key { get; private set; }

        public string Value { get; private set; }
    }
}
