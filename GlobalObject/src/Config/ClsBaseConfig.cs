/*
 * Reads and writes an INI-style file of [section] headers and key=value lines, always as UTF-8.
 * Every ReadConfig and WriteConfig call reloads the whole file through Load. Every write then
 * rewrites the whole file through Save, so nothing is cached between calls and the latest file
 * contents always win. Subclasses fix the file name and use the protected Load and Save to work on
 * whole sections.
 */
namespace Config
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Text;

    /// <summary>
    /// 配置文件（INI 格式：[节]、键=值）的读写。
    /// </summary>
    public class ClsBaseConfig
    {
        private readonly string fileName;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClsBaseConfig(string fileName)
        {
            this.fileName = fileName;
        }

        /// <summary>
        /// 读取全部的节：节名 → 键 → 值
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Dictionary<string, Dictionary<string, string>> Load()
        {
            Dictionary<string, Dictionary<string, string>> sections = new Dictionary<string, Dictionary<string, string>>();
            Dictionary<string, string> current = null;
            // A missing file yields an empty dictionary rather than an error.
            if (File.Exists(this.fileName))
            {
                foreach (string text in File.ReadAllLines(this.fileName, Encoding.UTF8))
                {
                    string line = text.Trim();
                    int equal = line.IndexOf('=');
                    // Lines are trimmed first, so indented headers still count. A repeated section
                    // name replaces the earlier dictionary, dropping the keys read under it.
                    if (line.StartsWith("[") && line.EndsWith("]"))
                    {
                        current = new Dictionary<string, string>();
                        sections[line.Substring(1, line.Length - 2)] = current;
                    }
                    else if (current != null && equal > 0)
                    {
                        current[line.Substring(0, equal)] = line.Substring(equal + 1);
                    }
                }
            }
            return sections;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void Save(Dictionary<string, Dictionary<string, string>> sections)
        {
            StringBuilder builder = new StringBuilder();
            foreach (KeyValuePair<string, Dictionary<string, string>> section in sections)
            {
                builder.AppendLine("[" + section.Key + "]");
                foreach (KeyValuePair<string, string> pair in section.Value)
                {
                    builder.AppendLine(pair.Key + "=" + pair.Value);
                }
            }
            // Overwrites the file with sections in dictionary enumeration order. Anything Load
            // skipped, such as lines outside a section, is lost.
            File.WriteAllText(this.fileName, builder.ToString(), Encoding.UTF8);
        }

        /// <summary>
        /// 读取配置，没有或无法转换时返回默认值；布尔值可写作 True/False 或 1/0
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public T ReadConfig<T>(string section, string key, T defaultValue)
        {
            Dictionary<string, string> keys;
            string value;
            if (!this.Load().TryGetValue(section, out keys) || !keys.TryGetValue(key, out value))
            {
                return defaultValue;
            }
            try
            {
                if (typeof(T) == typeof(bool))
                {
                    // Boolean rule: '1' is true and '0' is false. Anything else goes to
                    // bool.Parse, which accepts True/False in any letter case and throws
                    // otherwise, landing in the catch; for example, 'yes' returns defaultValue.
                    return (T)(object)(value == "1" || (value != "0" && bool.Parse(value)));
                }
                // Other types convert with the invariant culture, so '1.5' reads as 1.5 for double
                // regardless of the system locale. 'abc' for int throws and returns the default.
                return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
            }
            catch
            {
                return defaultValue;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WriteConfig(string section, string key, string value)
        {
            Dictionary<string, Dictionary<string, string>> sections = this.Load();
            if (!sections.ContainsKey(section))
            {
                sections[section] = new Dictionary<string, string>();
            }
            // Null becomes empty. CR is dropped and LF becomes a space so the value stays on one
            // line, since Load reads line by line; for example, 'a\r\nb' is stored as 'a b'.
            sections[section][key] = (value ?? "").Replace("\r", "").Replace("\n", " ");
            this.Save(sections);
        }
    }

    /// <summary>
    /// 插件自身的设置（ThisAddin.ini）
    /// </summary>
    public class ClsThisAddinConfig : ClsBaseConfig
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClsThisAddinConfig(string path) : base(Path.Combine(path, "ThisAddin.ini"))
        {
        }
    }
}
