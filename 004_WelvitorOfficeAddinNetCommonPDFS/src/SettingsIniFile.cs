using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Welvitor.OfficeAddin.Net.Common.PDFSettings
{
    /// <summary>
    /// Keeps settings in an INI file (section [Settings], lines Key=Value) in the user's
    /// application data folder, under "Welvitor".
    /// </summary>
    public class SettingsIniFile : ISettingsStorage
    {
        private const string ProductFolder = "Welvitor";
        private const string SettingsSection = "Settings";

        private readonly Dictionary<string, Dictionary<string, string>> sections = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
        private readonly List<string> sectionOrder = new List<string>();

        /// <summary>
        /// A file name alone goes to the application data folder; a full path is used as it is.
        /// </summary>
        public SettingsIniFile(string fileName)
        {
            if (Path.IsPathRooted(fileName))
            {
                FileName = fileName;
            }
            else
            {
                string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ProductFolder);
                FileName = Path.Combine(folder, fileName);
            }
        }

        /// <summary>
        /// The full path of the INI file.
        /// </summary>
        public string FileName { get; private set; }

        public void Load()
        {
            sections.Clear();
            sectionOrder.Clear();

            if (!File.Exists(FileName))
            {
                return;
            }

            Dictionary<string, string> current = null;
            foreach (string rawLine in File.ReadAllLines(FileName, Encoding.UTF8))
            {
                string line = rawLine.Trim();
                if (line.Length == 0 || line.StartsWith(";") || line.StartsWith("#"))
                {
                    continue;
                }

                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    current = GetSection(line.Substring(1, line.Length - 2).Trim());
                    continue;
                }

                int equals = line.IndexOf('=');
                if (current == null || equals <= 0)
                {
                    continue;
                }

                current[line.Substring(0, equals).Trim()] = Unescape(line.Substring(equals + 1));
            }
        }

        public void Save()
        {
            var text = new StringBuilder();
            foreach (string name in sectionOrder)
            {
                text.Append('[').Append(name).Append(']').AppendLine();
                foreach (KeyValuePair<string, string> item in sections[name])
                {
                    text.Append(item.Key).Append('=').Append(Escape(item.Value)).AppendLine();
                }

                text.AppendLine();
            }

            Directory.CreateDirectory(Path.GetDirectoryName(FileName));
            File.WriteAllText(FileName, text.ToString(), new UTF8Encoding(false));
        }

        public bool TryGetValue(string name, out string value)
        {
            value = null;
            Dictionary<string, string> section;
            return sections.TryGetValue(SettingsSection, out section) && section.TryGetValue(name, out value);
        }

        public void SetValue(string name, string value)
        {
            GetSection(SettingsSection)[name] = value ?? string.Empty;
        }

        private Dictionary<string, string> GetSection(string name)
        {
            Dictionary<string, string> section;
            if (!sections.TryGetValue(name, out section))
            {
                section = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                sections[name] = section;
                sectionOrder.Add(name);
            }

            return section;
        }

        // Line breaks and backslashes are escaped so that every value stays on its line.
        private static string Escape(string value)
        {
            return value.Replace("\\", "\\\\").Replace("\r", "\\r").Replace("\n", "\\n");
        }

        private static string Unescape(string value)
        {
            var result = new StringBuilder(value.Length);
            for (int i = 0; i < value.Length; i++)
            {
                char c = value[i];
                if (c == '\\' && i + 1 < value.Length)
                {
                    char next = value[++i];
                    result.Append(next == 'r' ? '\r' : next == 'n' ? '\n' : next);
                }
                else
                {
                    result.Append(c);
                }
            }

            return result.ToString();
        }
    }
}
