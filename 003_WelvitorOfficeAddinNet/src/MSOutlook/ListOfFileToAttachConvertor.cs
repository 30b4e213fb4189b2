using System.Collections.Generic;
using System.Runtime.InteropServices;
using Welvitor.OfficeAddin.Net.Common.PDFSettings;
using Welvitor.OfficeAddin.Net.UI.Properties;
using Welvitor.OfficeAddin.Net.Utils;
using NetOffice;
using System.IO;

namespace Welvitor.OfficeAddin.Net.MSOutlook
{
    /// <summary>
    /// Convertor for creating PDF files and attach them to an mail item.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(false)]
    public class ListOfFileToAttachConvertor : ListConvertor<string>
    {
        #region Members
        private AddinManagerMSOutlook addinManager;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the ListOfFileToAttachConvertor class.
        /// </summary>
        /// <param name="fileList">The file list.</param>
        /// <param name="settingsCreatePDF">The PDF settings.</param>
        /// <param name="addinManager">The add-in manager.</param>
        /// <param name="targetFolder">The target folder.</param>
        public ListOfFileToAttachConvertor(List<string> fileList, SettingsCreatePDF settingsCreatePDF, AddinManagerMSOutlook addinManager, string targetFolder)
            : base(fileList, settingsCreatePDF, targetFolder)
        {
            Init(addinManager);
        }

        /// <summary>
        /// Initializes a new instance of the ListOfFileToAttachConvertor class.
        /// </summary>
        /// <param name="fileList">The file list.</param>
        /// <param name="settingsCreatePDF">The PDF settings.</param>
        /// <param name="addinManager">The add-in manager.</param>
        public ListOfFileToAttachConvertor(List<string> fileList, SettingsCreatePDF settingsCreatePDF, AddinManagerMSOutlook addinManager)
            : base(fileList, settingsCreatePDF)
        {
            Init(addinManager);
        }
        #endregion

        /// <summary>
        /// Gets the name of the source file.
        /// </summary>
        /// <param name="entity">A file path.</param>
        /// <returns>The file name.</returns>
        protected override string GetSourceFileName(string entity)
        {
            return entity;
        }

        /// <summary>
        /// Gets the document title.
        /// </summary>
        /// <param name="entity">A file path.</param>
        /// <returns>The document title; or, empty string.</returns>
        protected override string GetDocumentTitle(string entity)
        {
            return string.Format(Strings.Msg_Info_DocumentCreatedFromFile, entity);
        }

        /// <summary>
        /// Gets the document subject.
        /// </summary>
        /// <param name="entity">A file path.</param>
        /// <returns>The document subject; or, empty string.</returns>
        protected override string GetDocumentSubject(string entity)
        {
            return string.Empty;
        }

        /// <summary>
        /// Converts a file to PDF.
        /// </summary>
        /// <param name="entity">A file path.</param>
        /// <param name="cfi">The converted PDF file info.</param>
        /// <returns>True if PDF is created successfully; otherwise, false.</returns>
        protected override bool ConvertListItemToPDF(string entity, ConvertedFileInfo cfi)
        {
            var success = true;
            var sourceExt = Path.GetExtension(GetSourceFileName(entity).ToLower());
            string outputPath;
            var canConvert = addinManager.AllowableExtToCreatePDF(sourceExt);

            if (canConvert)
            {
                success = addinManager.ConvertFileToPDF(entity, cfi);
                outputPath = cfi.TargetFullName;
            }
            else
            {
                 outputPath = GetSourceFileName(entity);
            }

            //If it is PDFPackage, only attach files which are the last one in package; a failed conversion attaches nothing.
            if (success && (!cfi.IsPDFPackage || (cfi.IsPDFPackage && cfi.IsLastInPackage || !canConvert)))
            {
                addinManager.AttachFileToEmail(outputPath);
            }

            return success;
        }

        #region Private Methods

        private void Init(AddinManagerMSOutlook addinManager)
        {
            this.addinManager = addinManager;
        }
        #endregion
    }
}
