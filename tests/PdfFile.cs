/*
 * Pulls page text and Info values out of a PDF by matching regexes over the raw file. This only
 * works when content is uncompressed and text appears as literal strings.
 */
using System.IO;
using System.Text.RegularExpressions;

namespace Welvitor.Tests
{
    /// <summary>Reads what the engine stand-in wrote into a PDF: its page text and its Info entries.</summary>
    internal static class PdfFile
    {
        public static string Text(string path)
        {
            var text = new System.Text.StringBuilder();
            // Because . does not match a newline, each match stays on one line and greedily runs
            // to that line's last ") Tj".
            foreach (Match m in Regex.Matches(File.ReadAllText(path), @"\((.*)\) Tj"))
            {
                text.AppendLine(m.Groups[1].Value.Replace(@"\(", "(").Replace(@"\)", ")").Replace(@"\\", @"\"));
            }
            return text.ToString();
        }

        public static string Info(string path, string key)
        {
            // The group accepts escaped pairs or any character other than a backslash or ")", so
            // it stops at the first unescaped ")". Escapes stay in the result, and a missing key
            // gives null.
            var m = Regex.Match(File.ReadAllText(path), "/" + key + @" \(((?:\\.|[^\\)])*)\)");
            return m.Success ? m.Groups[1].Value : null;
        }

        public static string TempDir()
        {
            // The random name gives each caller its own folder under a shared root. Nothing here
            // removes the folder afterwards.
            string dir = Path.Combine(Path.GetTempPath(), "welvitor-tests", Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
