using System;
using System.Collections.Generic;
using System.IO;

namespace Welvitor.OfficeAddin.Net.Utils
{
    /// <summary>
    /// The files of one conversion: the temporary source file, the PDF the creator makes next to it, and the target PDF file.
    /// </summary>
    /// <remarks>
    /// The creator writes its PDF next to the source, under the same base name. The temporary files are named after the
    /// target file, so every item of a PDF package uses the same base name and the creator appends its pages to the same
    /// temporary PDF. A temporary file that the creator does not convert (a PDF, a program or a library) stays in the
    /// temporary folder and is moved to the target folder with its own extension.
    /// </remarks>
    public class ConvertedFileInfo
    {
        #region Members
        private const string PDFExtension = ".pdf";

        private readonly string targetFolder;

        private readonly string baseName;

        private readonly List<string> tempFullNames = new List<string>();

        private string tempFileExt = string.Empty;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the ConvertedFileInfo class and creates its temporary folder.
        /// </summary>
        /// <param name="sourceFileName">The name of the target PDF file, with or without the PDF extension.</param>
        /// <param name="targetFolder">The folder of the target PDF file.</param>
        public ConvertedFileInfo(string sourceFileName, string targetFolder)
        {
            var fileName = sourceFileName ?? string.Empty;
            if (!fileName.EndsWith(PDFExtension, StringComparison.OrdinalIgnoreCase))
            {
                fileName += PDFExtension;
            }

            this.targetFolder = targetFolder ?? string.Empty;
            baseName = Path.GetFileNameWithoutExtension(fileName);
            TargetFullName = Path.Combine(this.targetFolder, fileName);
            TempFolder = FileUtilities.CreateTempDirectory();
            TempFullName = Path.Combine(TempFolder, baseName);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the full name of the target PDF file.
        /// </summary>
        public string TargetFullName { get; private set; }

        /// <summary>
        /// Gets the temporary folder of the conversion.
        /// </summary>
        public string TempFolder { get; private set; }

        /// <summary>
        /// Gets the full name of the temporary source file (in the temporary folder, with the TempFileExt extension).
        /// </summary>
        public string TempFullName { get; private set; }

        /// <summary>
        /// Gets or sets the extension of the temporary source file, e.g. ".doc".
        /// </summary>
        public string TempFileExt
        {
            get
            {
                return tempFileExt;
            }

            set
            {
                tempFileExt = value ?? string.Empty;
                TempFullName = GetFreeTempFullName();
                if (!tempFullNames.Contains(TempFullName))
                {
                    tempFullNames.Add(TempFullName);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether all items go into one PDF file.
        /// </summary>
        public bool IsPDFPackage { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the item is the last one of the PDF package.
        /// </summary>
        public bool IsLastInPackage { get; set; }

        private string TempPDFFullName
        {
            get { return Path.Combine(TempFolder, baseName + PDFExtension); }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Moves the PDF made in the temporary folder to the target PDF file, replacing it.
        /// Temporary files that were copied, not converted, go to the target folder with their own extension.
        /// </summary>
        public void MoveTempPDFToTargetPDF()
        {
            var tempPDFFullName = TempPDFFullName;
            if (File.Exists(tempPDFFullName))
            {
                MoveFile(tempPDFFullName, TargetFullName);
            }

            foreach (var tempFullName in tempFullNames)
            {
                if (File.Exists(tempFullName))
                {
                    MoveFile(tempFullName, Path.Combine(targetFolder, Path.GetFileName(tempFullName)));
                }
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Gets the name of the next temporary source file: the base name with the extension, unless a file copied before
        /// has it or, in a package, it is the package's PDF; then the first free name with a number.
        /// </summary>
        private string GetFreeTempFullName()
        {
            var tempFullName = Path.Combine(TempFolder, baseName + tempFileExt);
            for (int i = 1; File.Exists(tempFullName) || (IsPDFPackage && string.Equals(tempFullName, TempPDFFullName, StringComparison.OrdinalIgnoreCase)); i++)
            {
                tempFullName = Path.Combine(TempFolder, string.Format("{0}_{1}{2}", baseName, i, tempFileExt));
            }

            return tempFullName;
        }

        private static void MoveFile(string sourceFullName, string targetFullName)
        {
            if (File.Exists(targetFullName))
            {
                File.Delete(targetFullName);
            }

            File.Move(sourceFullName, targetFullName);
        }
        #endregion
    }
}
