using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Welvitor.OfficeAddin.Net.Utils
{
    /// <summary>
    /// Helpers for files and folders: the file dialogs, temporary folders and the Windows file name rules.
    /// </summary>
    public static class FileUtilities
    {
        #region Constants
        /// <summary>
        /// The maximum length of a full path on Windows (MAX_PATH, the terminating null included).
        /// </summary>
        private const int MaxPath = 260;

        private const string PDFExtension = ".pdf";

        private const string PDFFilter = "PDF files (*.pdf)|*.pdf";

        /// <summary>
        /// The characters Windows does not allow in a file name (the control characters too, see EscapeInvalidFilePath).
        /// </summary>
        private static readonly char[] InvalidFileNameChars = { '\\', '/', ':', '*', '?', '"', '<', '>', '|' };
        #endregion

        #region Public Methods
        /// <summary>
        /// Lets the user choose one or more files.
        /// </summary>
        /// <param name="initialDirectory">The folder the dialog opens in; empty for the default one.</param>
        /// <param name="defaultExtension">The default extension or pattern, e.g. "*.pdf"; "*.*" for none.</param>
        /// <param name="filter">The dialog filter, e.g. "All files (*.*)|*.*".</param>
        /// <returns>The full names of the chosen files; an empty array if the user cancels.</returns>
        public static string[] ChooseFileInOpenFileDialog(string initialDirectory, string defaultExtension, string filter)
        {
            using (var dialog = new OpenFileDialog())
            {
                dialog.Multiselect = true;
                dialog.CheckFileExists = true;
                if (!string.IsNullOrEmpty(filter))
                {
                    dialog.Filter = filter;
                }

                if (!string.IsNullOrEmpty(defaultExtension))
                {
                    dialog.DefaultExt = defaultExtension.TrimStart('*', '.');
                }

                if (!string.IsNullOrEmpty(initialDirectory) && Directory.Exists(initialDirectory))
                {
                    dialog.InitialDirectory = initialDirectory;
                }

                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileNames : new string[0];
            }
        }

        /// <summary>
        /// Creates a new, empty folder under the temporary folder.
        /// </summary>
        /// <returns>The full name of the new folder.</returns>
        public static string CreateTempDirectory()
        {
            string directory;
            do
            {
                directory = Path.Combine(GetTempDirectoryPath(), Path.GetFileNameWithoutExtension(Path.GetRandomFileName()));
            }
            while (Directory.Exists(directory) || File.Exists(directory));

            Directory.CreateDirectory(directory);
            return directory;
        }

        /// <summary>
        /// Gets the temporary folder of the user.
        /// </summary>
        /// <returns>The temporary folder.</returns>
        public static string GetTempDirectoryPath()
        {
            return Path.GetTempPath();
        }

        /// <summary>
        /// Gets the full name of the PDF file to create, asking the user for it if needed.
        /// </summary>
        /// <param name="fileName">The proposed file name, with or without the PDF extension.</param>
        /// <param name="promptForFileName">True to let the user choose in a 'Save As' dialog; false to use the Documents folder.</param>
        /// <returns>The full name of the PDF file; an empty string if the user cancels.</returns>
        public static string ChoosePDFFileName(string fileName, bool promptForFileName)
        {
            var folder = GetDocumentsDirectoryPath();
            var pdfFileName = AddPDFExtension(fileName);

            if (!promptForFileName)
            {
                return Path.Combine(folder, pdfFileName);
            }

            using (var dialog = new SaveFileDialog())
            {
                dialog.Filter = PDFFilter;
                dialog.DefaultExt = PDFExtension.TrimStart('.');
                dialog.AddExtension = true;
                dialog.OverwritePrompt = true;
                dialog.InitialDirectory = folder;
                dialog.FileName = pdfFileName;

                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : string.Empty;
            }
        }

        /// <summary>
        /// Lets the user choose a folder.
        /// </summary>
        /// <returns>The chosen folder; an empty string if the user cancels.</returns>
        public static string ChooseDirectoryName()
        {
            using (var dialog = new FolderBrowserDialog())
            {
                dialog.ShowNewFolderButton = true;
                dialog.SelectedPath = GetDocumentsDirectoryPath();

                return dialog.ShowDialog() == DialogResult.OK ? dialog.SelectedPath : string.Empty;
            }
        }

        /// <summary>
        /// Checks that files can be saved in a folder.
        /// </summary>
        /// <param name="directory">The folder; on return, its full name.</param>
        /// <returns>True if the folder exists and is writable; otherwise, false.</returns>
        public static bool ValidateAccessibleDirectory(ref string directory)
        {
            if (string.IsNullOrEmpty(directory))
            {
                return false;
            }

            try
            {
                directory = Path.GetFullPath(directory);

                // Write and remove a probe file to see whether the user may save in the folder.
                var probeFile = Path.Combine(directory, Path.GetRandomFileName());
                using (File.Create(probeFile))
                {
                }

                File.Delete(probeFile);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Checks that a file in a folder stays within the maximum path length allowed by Windows.
        /// </summary>
        /// <param name="directory">The folder.</param>
        /// <param name="fileName">The file name; on return, with the PDF extension if addPDFExtension is true.</param>
        /// <param name="addPDFExtension">True if the file is a PDF file: the PDF extension is added when missing.</param>
        /// <returns>True if the full name is not longer than Windows allows; otherwise, false.</returns>
        public static bool ValidateFilePath(string directory, ref string fileName, bool addPDFExtension)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return false;
            }

            if (addPDFExtension)
            {
                fileName = AddPDFExtension(fileName);
            }

            try
            {
                return Path.Combine(directory ?? string.Empty, fileName).Length < MaxPath;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }

        /// <summary>
        /// Replaces the characters that Windows does not allow in a file name.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// <param name="replacement">The text put in place of each invalid character.</param>
        /// <returns>The file name without invalid characters.</returns>
        public static string EscapeInvalidFilePath(string fileName, string replacement)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return string.Empty;
            }

            var builder = new StringBuilder(fileName.Length);
            foreach (char c in fileName)
            {
                if (c < ' ' || Array.IndexOf(InvalidFileNameChars, c) >= 0)
                {
                    builder.Append(replacement);
                }
                else
                {
                    builder.Append(c);
                }
            }

            return builder.ToString();
        }
        #endregion

        #region Private Methods
        private static string AddPDFExtension(string fileName)
        {
            fileName = fileName ?? string.Empty;
            return fileName.EndsWith(PDFExtension, StringComparison.OrdinalIgnoreCase) ? fileName : fileName + PDFExtension;
        }

        private static string GetDocumentsDirectoryPath()
        {
            var folder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            return string.IsNullOrEmpty(folder) ? GetTempDirectoryPath() : folder;
        }
        #endregion
    }
}
