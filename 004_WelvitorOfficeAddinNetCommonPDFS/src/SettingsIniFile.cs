/*
 * Keeps settings in memory as a case-insensitive key-value map that Load fills from an INI-style
 * file and Save writes back in full.
 */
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

        private readonly Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        private readonly string fileName;

        public SettingsIniFile(string fileName)
        {
            this.fileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ProductFolder, fileName);
        }

        public void Load()
        {
            // Clearing first means a missing file leaves the map empty, so every Read falls back
            // to the member's default.
            values.Clear();
            if (!File.Exists(fileName))
            {
                return;
            }

            foreach (string line in File.ReadAllLines(fileName, Encoding.UTF8))
            {
                int equals = line.IndexOf('=');
                // Section headers, lines without '=' and lines starting with '=' are skipped. The
                // key is trimmed but the value is not, so "Key = a=b" stores " a=b" under "Key". A
                // later duplicate key overwrites an earlier one.
                if (equals > 0 && !line.StartsWith("["))
                {
                    values[line.Substring(0, equals).Trim()] = line.Substring(equals + 1);
                }
            }
        }

        public void Save()
        {
            var text = new StringBuilder();
            // Save rewrites the whole file under one [Settings] header, whatever sections it had
            // before.
            text.Append('[').Append(SettingsSection).Append(']').AppendLine();
            foreach (KeyValuePair<string, string> item in values)
            {
                text.Append(item.Key).Append('=').Append(item.Value).AppendLine();
            }

            Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            File.WriteAllText(fileName, text.ToString(), new UTF8Encoding(false));
        }

        public bool TryGetValue(string name, out string value)
        {
            return values.TryGetValue(name, out value);
        }

        public void SetValue(string name, string value)
        {
            values[name] = value ?? string.Empty;
        }
    }
}
