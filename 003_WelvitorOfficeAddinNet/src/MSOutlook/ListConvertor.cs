using NetOffice.OutlookApi;
using Welvitor.PdfCommon.Net.Api.Creator;
using Welvitor.OfficeAddin.Net.Utils;
using System;
using Welvitor.OfficeAddin.Net.Common.PDFSettings;
using Welvitor.OfficeAddin.Net.UI.Properties;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Welvitor.OfficeAddin.Net.UI;
using System.Runtime.InteropServices;

namespace Welvitor.OfficeAddin.Net.MSOutlook
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(false)]
    public abstract class ListConvertor<T>
    {
        private List<T> convertedList;
        private SettingsCreatePDF settingsCreatePDF;
        private ConvertedFileInfo cfi;
        private MultipleEmailsMode multipleEmailsTo;
        private string targetFolder;

        protected abstract string GetSourceFileName(T entity);
        protected abstract string GetDocumentTitle(T entity);
        protected abstract string GetDocumentSubject(T entity);
        protected abstract bool ConvertListItemToPDF(T entity, ConvertedFileInfo cfi);

        public ListConvertor(List<T> convertedList, SettingsCreatePDF settingsCreatePDF, string targetFolder)
        {
            InitListConvertor(convertedList, settingsCreatePDF, targetFolder);
        }

        public ListConvertor(List<T> convertedList, SettingsCreatePDF settingsCreatePDF)
        {
            InitListConvertor(convertedList, settingsCreatePDF, string.Empty);
        }

        public void Convert()
        {
            // If the list is empty, we don't have anything to convert.
            if (convertedList == null || convertedList.Count == 0)
            {
                return;
            }

            using (CreatorBatch creator = new CreatorBatch())
            {
                for (int i = 0; i < convertedList.Count; i++)
                {
                    if (!ConvertItem(convertedList[i], i))
                    {
                        break;
                    }
                }
            }
        }

        private void InitListConvertor(List<T> convertedList, SettingsCreatePDF settingsCreatePDF, string targetFolder)
        {
            this.convertedList = convertedList;
            this.settingsCreatePDF = settingsCreatePDF;
            this.targetFolder = targetFolder;
            cfi = null;
            multipleEmailsTo = (this.settingsCreatePDF as SettingsOutlook).MultipleEmailsTo;
        }

        private bool ConvertItem(T entity, int index)
        {
            // Get the read source file name
            string sourceFileName = Path.GetFileNameWithoutExtension(GetSourceFileName(entity));
            settingsCreatePDF.DocumentTitle = GetDocumentTitle(entity);
            settingsCreatePDF.DocumentSubject = GetDocumentSubject(entity);

            // Prompt the user only once if the target folder name is not set (or if the function is called for multiple attachments)
            if (string.IsNullOrEmpty(targetFolder))
            {
                if (convertedList.Count == 1 || multipleEmailsTo == MultipleEmailsMode.OnePDFFilePerEmailPackage)
                {
                    // If we convert one attachment or the user wants to convert attachments in a PDF package,
                    // ask to choose the PDF file and its folder
                    sourceFileName = FileUtilities.ChoosePDFFileName(sourceFileName, settingsCreatePDF.PromptForFilename);
                    if (string.IsNullOrEmpty(sourceFileName))
                    {
                        // The user has escaped the 'Save As' dialog
                        return false;
                    }

                    // Get the directory
                    targetFolder = Path.GetDirectoryName(sourceFileName);
                    if (!FileUtilities.ValidateAccessibleDirectory(ref targetFolder))
                    {
                        // The specified folder name is invalid or the user has no permission to save in it
                        return false;
                    }

                    // Get the file name
                    sourceFileName = Path.GetFileName(sourceFileName);
                }
                else
                {
                    // Ask the user to select the target folder
                    targetFolder = FileUtilities.ChooseDirectoryName();
                    if (string.IsNullOrEmpty(targetFolder) || !FileUtilities.ValidateAccessibleDirectory(ref targetFolder))
                    {
                        // The specified folder name is invalid or the user has no permission to save in it
                        return false;
                    }
                }
            }

            // Test for the maximum path length allowed by Windows..
            bool isValid = FileUtilities.ValidateFilePath(targetFolder, ref sourceFileName, true);

            // ..but also take into consideration that the CreatorInput class has an internal temporary value
            isValid = isValid && FileUtilities.ValidateFilePath(FileUtilities.GetTempDirectoryPath(), ref sourceFileName, true);

            // If the path is too long, notify the user.
            if (!isValid)
            {
                if (convertedList.Count == 1)
                {
                    // Notify the user about the operation failure.
                    string message = string.Format(Strings.Msg_Error_ExceedingWindowsMaxFilePathLimit);
                    MessageBox.Show(message, Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }

            // No error
            else
            {
                if (cfi == null || multipleEmailsTo != MultipleEmailsMode.OnePDFFilePerEmailPackage)
                {
                    cfi = new ConvertedFileInfo(sourceFileName, targetFolder);
                }

                cfi.IsPDFPackage = multipleEmailsTo == MultipleEmailsMode.OnePDFFilePerEmailPackage;
                cfi.IsLastInPackage = index == convertedList.Count - 1;
                string ext = Path.GetExtension(GetSourceFileName(entity));
                cfi.TempFileExt = ext != null ? ext.ToLower() : string.Empty;

                if (ConvertListItemToPDF(entity, cfi))
                {
                    if (settingsCreatePDF.OpenPDFFileAfterCreation)
                    {
                        if ((convertedList.Count == 1) || (cfi.IsPDFPackage && cfi.IsLastInPackage))
                        {
                            Utilities.OpenDocument(cfi.TargetFullName);
                        }
                    }
                }
            }

            return true;
        }
    }
}
