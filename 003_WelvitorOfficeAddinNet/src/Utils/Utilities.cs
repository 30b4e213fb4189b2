using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace Welvitor.OfficeAddin.Net.Utils
{
    /// <summary>
    /// General helpers of the add-in.
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// Reads a text embedded in the add-in.
        /// </summary>
        /// <param name="name">The file name of the text, e.g. "RibbonUI.xml".</param>
        /// <returns>The text.</returns>
        public static string ReadString(string name)
        {
            using (Stream stream = typeof(Utilities).Assembly.GetManifestResourceStream(name ?? string.Empty))
            {
                if (stream == null)
                {
                    throw new FileNotFoundException(string.Format("The add-in has no resource named '{0}'.", name), name);
                }

                using (var reader = new StreamReader(stream, Encoding.UTF8))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        /// <summary>
        /// Opens a document with the viewer the system has for it, if there is one. Never throws.
        /// </summary>
        /// <param name="fullName">The full name of the document.</param>
        public static void OpenDocument(string fullName)
        {
            try
            {
                if (string.IsNullOrEmpty(fullName) || !File.Exists(fullName))
                {
                    return;
                }

                var platform = Environment.OSVersion.Platform;
                if (platform == PlatformID.Unix || platform == PlatformID.MacOSX)
                {
                    // Linux: the desktop's opener, when it is installed.
                    var opener = FindProgram("xdg-open");
                    if (opener != null)
                    {
                        var startInfo = new ProcessStartInfo(opener, "\"" + fullName + "\"");
                        startInfo.UseShellExecute = false;
                        using (Process.Start(startInfo))
                        {
                        }
                    }

                    return;
                }

                using (Process.Start(new ProcessStartInfo(fullName) { UseShellExecute = true }))
                {
                }
            }
            catch
            {
            }
        }

        private static string FindProgram(string name)
        {
            var path = Environment.GetEnvironmentVariable("PATH") ?? string.Empty;
            foreach (var folder in path.Split(Path.PathSeparator))
            {
                if (folder.Length > 0 && File.Exists(Path.Combine(folder, name)))
                {
                    return Path.Combine(folder, name);
                }
            }

            return null;
        }
    }
}
