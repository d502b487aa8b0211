using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace PrayerTimes.Settings
{
    /// <summary>
    /// Reads and writes one INI file in managed code. The file is read when the object is made;
    /// changes are kept in memory and written back when it is disposed. Sections and keys are
    /// matched without regard to case, and values are trimmed.
    /// </summary>
    public class iniFile : IDisposable
    {
        private readonly string path;
        private readonly List<KeyValuePair<string, List<string[]>>> sections = new List<KeyValuePair<string, List<string[]>>>();
        private bool changed;

        public iniFile(string INIPath)
        {
            path = INIPath;
            if (!File.Exists(path)) return;
            List<string[]> current = null;
            foreach (string raw in File.ReadAllLines(path, Encoding.UTF8))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                    current = GetSection(line.Substring(1, line.Length - 2).Trim(), true);
                else if (current != null && line.Contains("=") && !line.StartsWith(";"))
                    current.Add(new[] { line.Substring(0, line.IndexOf('=')).Trim(), line.Substring(line.IndexOf('=') + 1).Trim() });
            }
        }

        private List<string[]> GetSection(string section, bool create)
        {
            foreach (var s in sections)
                if (string.Equals(s.Key, section, StringComparison.OrdinalIgnoreCase)) return s.Value;
            if (!create) return null;
            var added = new List<string[]>();
            sections.Add(new KeyValuePair<string, List<string[]>>(section, added));
            return added;
        }

        /// <summary>
        /// Stores the value under the key; a null value removes the key.
        /// </summary>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            List<string[]> entries = GetSection(Section, true);
            entries.RemoveAll(e => string.Equals(e[0], Key, StringComparison.OrdinalIgnoreCase));
            if (Value != null) entries.Add(new[] { Key, Value.Trim() });
            changed = true;
        }

        /// <summary>
        /// The stored value, or DefaultValue when the key is not in the file.
        /// </summary>
        public string IniReadValue(string Section, string Key, string DefaultValue = "")
        {
            List<string[]> entries = GetSection(Section, false);
            string[] entry = entries == null ? null : entries.FirstOrDefault(e => string.Equals(e[0], Key, StringComparison.OrdinalIgnoreCase));
            return entry == null ? DefaultValue : entry[1];
        }

        public void Dispose()
        {
            if (!changed) return;
            var text = new StringBuilder();
            foreach (var s in sections)
            {
                text.AppendLine("[" + s.Key + "]");
                foreach (string[] e in s.Value) text.AppendLine(e[0] + "=" + e[1]);
            }
            File.WriteAllText(path, text.ToString(), Encoding.UTF8);
            changed = false;
        }
    }
}
