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
                if (File.Exists(fullName))
                {
                    // The shell's viewer for the file type (on Mono: xdg-open, when it is installed).
                    using (Process.Start(new ProcessStartInfo(fullName) { UseShellExecute = true }))
                    {
                    }
                }
            }
            catch
            {
            }
        }
    }
}
