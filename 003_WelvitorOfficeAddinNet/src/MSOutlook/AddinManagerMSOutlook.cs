/*
 * Runs PDF creation inside Outlook. CreatePDFBySpecificApp reads the Outlook data-source setting
 * and wraps the matching items (selected emails, the current folder, selected text, attachments of
 * selected emails, or selected attachments) in a list convertor. Convertors such as
 * ListOfFileToAttachConvertor then call back into the public Convert*ToPDF methods for each item.
 * Each of those methods writes the item to the temp path named by its ConvertedFileInfo, and
 * ConvertTempFileToPDF passes that file to the base converter and deletes it. For PDF packages,
 * the move to the target and the removal of the temp folder wait for the last item in the package.
 * CreatePDFAndSend runs the other way: it converts files the user picks into a temp folder and
 * attaches the results to the open email.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Welvitor.OfficeAddin.Net.Common.PDFSettings;
using Welvitor.OfficeAddin.Net.UI.Properties;
using Welvitor.OfficeAddin.Net.UI.Win32Forms;
using Welvitor.OfficeAddin.Net.Utils;
using NetOffice.OutlookApi;
using NetOffice.OutlookApi.Enums;

namespace Welvitor.OfficeAddin.Net.MSOutlook
{
    /// <summary>
    /// Handles PDF conversion tasks in Microsoft Outlook.
    /// </summary>
    public class AddinManagerMSOutlook : AddinManager
    {
        #region Constants
        /// <summary>
        /// Settings file handed to SettingsIniFile in the constructor; the Outlook PDF settings are
        /// read from and stored in it.
        /// </summary>
        private const string WelvitorOutlookAddinIni = "WelvitorOutlookAddin.ini";
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the AddinManagerMSOutlook class.
        /// </summary>
        /// <param name="theAddin">The Office add-in.</param>
        public AddinManagerMSOutlook(Addin theAddin)
            : base(theAddin)
        {
            // Storage must exist before SettingsOutlook is built on it; later casts of
            // SettingsCreatePDF to SettingsOutlook in this class rely on this assignment.
            SettingsCreatePDFStorage = new SettingsIniFile(WelvitorOutlookAddinIni);
            SettingsCreatePDF = new SettingsOutlook(SettingsCreatePDFStorage);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Creates PDF files from chosen files and attaches them to the current email.
        /// </summary>
        public void CreatePDFAndSend()
        {
            // Returns at once, doing nothing, when Suppress64BitHostApplication reports true.
            if (Addin.Suppress64BitHostApplication())
            {
                return;
            }

            // With secure creation on, the secure settings dialog must be confirmed; a false
            // result aborts before any file is chosen.
            if (SettingsCreatePDF.CreationSecure && !ShowSecureSettingsDialog())
            {
                return;
            }

            var fileFullNames = FileUtilities.ChooseFileInOpenFileDialog(string.Empty, "*.*", Strings.Dlg_ChooseFileInOpenFileDialog_Filter);
            
            var tmpPDFFolder = FileUtilities.CreateTempDirectory();
            var openPDFFile = SettingsCreatePDF.OpenPDFFileAfterCreation;
            SettingsCreatePDF.OpenPDFFileAfterCreation = false;

            // The temp folder is the target, so converted PDFs are written there and attached from
            // there before the folder is removed.
            var listFileEntityConvertor = new ListOfFileToAttachConvertor(new List<string>(fileFullNames), SettingsCreatePDF, this, tmpPDFFolder);
            listFileEntityConvertor.Convert();

            SettingsCreatePDF.OpenPDFFileAfterCreation = openPDFFile;
            // Removes the temp folder and everything in it; attachments were added by value, so
            // the email keeps its own copies.
            Directory.Delete(tmpPDFFolder, true);
        }

        /// <summary>
        /// Converts a MS Outlook mail item to PDF.
        /// </summary>
        /// <param name="mailItem">The MS Outlook mail item.</param>
        /// <param name="cfi">The converted PDF file info.</param>
        /// <returns>True if PDF is created successfully; otherwise, false.</returns>
        public bool ConvertMailItemToPDF(MailItem mailItem, ConvertedFileInfo cfi)
        {
            var success = false;
            // Null inputs return before the try block, so the finally block never reads a null
            // cfi.
            if (cfi == null || mailItem == null)
            {
                return false;
            }

            try
            {
                // SaveMailItemToTempFile sets the temp extension itself, trying .doc, then .html,
                // then .txt.
                if (!SaveMailItemToTempFile(mailItem, cfi))
                {
                    return false;
                }

                if (!ConvertTempFileToPDF(cfi))
                {
                    return false;
                }

                // Equivalent to !IsPDFPackage || IsLastInPackage; e.g. in a package of 3 mails
                // only the third moves the combined PDF, while single conversions move every time.
                if (!cfi.IsPDFPackage || (cfi.IsPDFPackage && cfi.IsLastInPackage))
                {
                    cfi.MoveTempPDFToTargetPDF();
                }

                success = true;
            }
            finally
            {
                // Runs after early returns too; the temp folder is left in place for earlier
                // package items and removed for a single item or the last one in a package.
                if (!cfi.IsPDFPackage || (cfi.IsPDFPackage && cfi.IsLastInPackage))
                {
                    Directory.Delete(cfi.TempFolder, true);
                }
            }

            return success;
        }

        /// <summary>
        /// Converts the selected body text of a mail item to PDF.
        /// </summary>
        /// <param name="mailItem">The MS Outlook mail item.</param>
        /// <param name="cfi">The converted PDF file info.</param>
        /// <returns>True if PDF is created successfully; otherwise, false.</returns>
        public bool ConvertMailItemSelectionToPDF(MailItem mailItem, ConvertedFileInfo cfi)
        {
            var success = false;
            if (cfi == null || mailItem == null)
            {
                return false;
            }

            // Holds the selection of the mail's Word editor; it is captured only if copying it
            // succeeds.
            NetOffice.WordApi.Selection messageSelection = null;
            try
            {
                // If there is no inspector, or the editor is not a Word document (giving null),
                // the exception is caught below and the method returns false.
                var wordDocument = mailItem.GetInspector.WordEditor as NetOffice.WordApi.Document;
                wordDocument.Application.Selection.Copy();
                messageSelection = wordDocument.Application.Selection;
            }
            catch
            {
                return false;
            }

            // Unlike ConvertMailItemToPDF, there is no package check here: the PDF is always moved
            // and the temp folder always removed.
            try
            {
                if (!SaveSelectionToTempFile(messageSelection, cfi))
                {
                    return false;
                }

                if (!ConvertTempFileToPDF(cfi))
                {
                    return false;
                }

                cfi.MoveTempPDFToTargetPDF();
                success = true;
            }
            finally
            {
                Directory.Delete(cfi.TempFolder, true);
            }

            return success;
        }

        /// <summary>
        /// Converts a mail item attachment to PDF.
        /// </summary>
        /// <param name="attachment">The MS Outlook attachment.</param>
        /// <param name="cfi">The converted PDF file info.</param>
        /// <returns>True if PDF is created successfully; otherwise, false.</returns>
        public bool ConvertAttachmentToPDF(Attachment attachment, ConvertedFileInfo cfi)
        {
            var success = false;
            if (cfi == null || attachment == null)
            {
                return false;
            }

            try
            {
                // The result of the save is kept so files that cannot be converted still report
                // success when they were written.
                var saved = SaveAttachmentToTempFile(attachment, cfi);
                var ext = Path.GetExtension(cfi.TempFullName.ToLower());
                // The extension comes from the lowercased temp name; if it is not allowed (say a
                // .zip, were it not listed), success is just the save result.
                success = AllowableExtToCreatePDF(ext) ? ConvertTempFileToPDF(cfi) : saved;
            }
            finally
            {
                // For a single item or the last package item, an existing target is deleted first
                // so the move does not collide with it.
                if (!cfi.IsPDFPackage || (cfi.IsPDFPackage && cfi.IsLastInPackage))
                {
                    if (File.Exists(cfi.TargetFullName))
                    {
                        File.Delete(cfi.TargetFullName);
                    }

                    cfi.MoveTempPDFToTargetPDF();
                    Directory.Delete(cfi.TempFolder, true);
                }
            }

            return success;
        }

        /// <summary>
        /// Converts the file to PDF.
        /// </summary>
        /// <param name="sourceFullName">The source full name.</param>
        /// <param name="cfi">The converted PDF file info.</param>
        /// <returns>True if PDF is created successfully; otherwise, false.</returns>
        public bool ConvertFileToPDF(string sourceFullName, ConvertedFileInfo cfi)
        {
            var success = false;
            // A missing source file fails before the try block, so no temp cleanup happens for it.
            if (cfi == null || sourceFullName == null || !File.Exists(sourceFullName))
            {
                return false;
            }

            try
            {
                // File.Copy without overwrite throws if the temp file already exists; the finally
                // block still runs and the exception propagates.
                File.Copy(sourceFullName, cfi.TempFullName);
                // The && short-circuits, so conversion is attempted only when the copy is really
                // present.
                success = File.Exists(cfi.TempFullName) && ConvertTempFileToPDF(cfi);
            }
            finally
            {
                if (!cfi.IsPDFPackage || (cfi.IsPDFPackage && cfi.IsLastInPackage))
                {
                    if (File.Exists(cfi.TargetFullName))
                    {
                        File.Delete(cfi.TargetFullName);
                    }

                    cfi.MoveTempPDFToTargetPDF();
                    Directory.Delete(cfi.TempFolder, true);
                }
            }

            return success;
        }

        /// <summary>
        /// Attaches the file to an email.
        /// </summary>
        /// <param name="attachedFileName">Name of the attached file.</param>
        public void AttachFileToEmail(string attachedFileName)
        {
            try
            {
                // Throws, and so reaches the catch, when there is no active inspector or its item
                // is not a mail item.
                var mailItem = Addin.OutlookApplication.ActiveInspector().CurrentItem as MailItem;
                mailItem.Attachments.Add(attachedFileName, OlAttachmentType.olByValue);
                // The mail is saved and then shown modelessly (Display(false)) so the user sees
                // the new attachment.
                mailItem.Save();
                mailItem.Display(false);
            }
            catch (Exception exception)
            {
                // Produces the generic error text, a blank line, then the exception message.
                var message = string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, exception.Message);
                MessageBox.Show(message, Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Gets the active mail item.
        /// </summary>
        /// <returns>The maill item if exists; otherwise, null.</returns>
        public MailItem GetActiveMailItem()
        {
            MailItem mailItem = null;
            // A mail being composed in an inspector wins; otherwise the first item of the explorer
            // selection is used.
            var inspector = Addin.GetActiveContext() as _Inspector;
            var isComposedEmail = Addin.IsComposedEmail(inspector);
            if (isComposedEmail && inspector != null && inspector.CurrentItem is MailItem)
            {
                mailItem = inspector.CurrentItem as MailItem;
            }
            else
            {
                try
                {
                    var explorerSelection = Addin.ActiveExplorer.Selection;
                    // Outlook collections are 1-based, so [1] is the first selected item; any
                    // failure is swallowed and the result stays null.
                    mailItem = explorerSelection[1] as MailItem;
                }
                catch { }
            }

            return mailItem;
        }

        /// <summary>
        /// Determines if the active mail item contain selected text.
        /// </summary>
        /// <returns>True if there is a plain text selection; otherwise, false.</returns>
        public bool IsActiveMailItemTextSelected()
        {
            // Succeeds only if the active mail's Word editor selection can be copied; a null mail
            // or non-Word editor throws and gives false. Copying leaves the selection on the
            // clipboard.
            try
            {
                var mailItem = GetActiveMailItem();
                var wordDocument = mailItem.GetInspector.WordEditor as NetOffice.WordApi.Document;
                wordDocument.Application.Selection.Copy();
            }
            catch
            {
                return false;
            }

            return true;
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Loads plugin-specific settings.
        /// </summary>
        /// <param name="settingsPane">Settings pane.</param>
        protected override void LoadSpecificSettings(SettingsPane settingsPane)
        {
            var settingsGroup = new SettingsGroupOutlook((SettingsOutlook)SettingsCreatePDF);
            // Searches all child controls; the Outlook group is placed directly below the PDF
            // settings group box when it is a GroupBox.
            var pdfSettings = settingsPane.Controls.Find("groupBoxPDFCreatorSettings", true)[0] as GroupBox;
            settingsGroup.Left = 0;
            if (pdfSettings != null)
            {
                settingsGroup.Top = pdfSettings.Top + pdfSettings.Height;
            }

            settingsPane.Controls.Add(settingsGroup);
        }

        /// <summary>
        /// Create PDF by spedicif application.
        /// </summary>
        protected override void CreatePDFBySpecificApp()
        {
            try
            {
                // Runs only in folders whose default item type is mail; in other folders nothing
                // happens.
                if (Addin.ActiveExplorer.CurrentFolder.DefaultItemType != OlItemType.olMailItem)
                {
                    return;
                }

                switch (((SettingsOutlook)SettingsCreatePDF).PDFDataSource)
                {
                    case PDFDataSourceEnum.Email:
                        ConvertSelectedEmailsToPDF();
                        break;

                    case PDFDataSourceEnum.Folder:
                        ConvertSelectedFolderToPDF();
                        break;

                    case PDFDataSourceEnum.Text:
                        ConvertSelectedTextToPDF();
                        break;

                    case PDFDataSourceEnum.EmailAttachments:
                        ConvertAttachmentsInSelectedEmailsToPDF();
                        break;

                    case PDFDataSourceEnum.SelectedAttachments:
                        ConvertSelectedAttachmentsToPDF();
                        break;

                    // The Document source has no Outlook handler and does nothing.
                    case PDFDataSourceEnum.Document:
                        break;

                    default:
                        break;
                }
            }
            catch (Exception exception)
            {
                var message = string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, exception.Message);
                MessageBox.Show(message, Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Configures a WelvitorSmartCreator object by current settings. 
        /// </summary>
        /// <param name="smartCreator">WelvitorSmartCreator object.</param>
        protected override void ApplySpecificSettings(Welvitor.PdfCreatorSmart.Net.WelvitorPdfSmartCreator smartCreator)
        {
            var pdfSettings = SettingsCreatePDF as SettingsOutlook;
            // ConvertLinks sets both DetectLinks and CreateBookmarks; EmbedAttachments sets
            // AttachOriginal. Each is mapped to the native True or False value.
            smartCreator.DetectLinks = pdfSettings.ConvertLinks == true ? Welvitor.PdfCommon.Net.Enums.NativeVariantBoolean.True : Welvitor.PdfCommon.Net.Enums.NativeVariantBoolean.False;
            smartCreator.CreateBookmarks = pdfSettings.ConvertLinks == true ? Welvitor.PdfCommon.Net.Enums.NativeVariantBoolean.True : Welvitor.PdfCommon.Net.Enums.NativeVariantBoolean.False;
            smartCreator.AttachOriginal = pdfSettings.EmbedAttachments == true ? Welvitor.PdfCommon.Net.Enums.NativeVariantBoolean.True : Welvitor.PdfCommon.Net.Enums.NativeVariantBoolean.False;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Converts the selected emails to PDF.
        /// </summary>
        private void ConvertSelectedEmailsToPDF()
        {
            var explorerSelection = GetMailItemSelection();
            // GetMailItemSelection already shows a message and returns null in these cases; the
            // first item must be a mail item to go on.
            if (explorerSelection == null || explorerSelection.Count == 0 || !(explorerSelection[1] is MailItem))
            {
                return;
            }

            var mailItemList = new List<MailItem>();

            // OfType keeps only MailItem objects, so other item kinds in the selection are
            // skipped.
            foreach (MailItem mailItem in explorerSelection.OfType<MailItem>())
            {
                mailItemList.Add(mailItem);
            }

            var listConvertor = new ListOfMailItemConvertor(mailItemList, SettingsCreatePDF, this);
            listConvertor.Convert();
        }

        /// <summary>
        /// Converts the selected folder to PDF.
        /// </summary>
        private void ConvertSelectedFolderToPDF()
        {
            var folder = Addin.ActiveExplorer.CurrentFolder;
            var mailItems = folder.Items;

            // No email
            if (mailItems.Count == 0 || !(mailItems[1] is MailItem))
            {
                return;
            }

            var message = string.Format(Strings.Msg_Info_ConvertSelectedFolderToPDF, mailItems.Count, folder.Name);
            // Any answer but Yes cancels the folder conversion.
            if (MessageBox.Show(message, Strings.Msg_Info_ConfirmToCreatePDFFiles, MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            var mailItemList = new List<MailItem>();

            foreach (MailItem mailItem in mailItems.OfType<MailItem>())
            {
                mailItemList.Add(mailItem);
            }

            var listConvertor = new ListOfMailItemConvertor(mailItemList, SettingsCreatePDF, this);
            listConvertor.Convert();
        }

        /// <summary>
        /// Converts the selected text to PDF.
        /// </summary>
        private void ConvertSelectedTextToPDF()
        {
            var mailItemList = new List<MailItem>();
            // GetActiveMailItem may return null; the convertor's name and title methods handle a
            // null entity, and ConvertMailItemSelectionToPDF returns false for it.
            mailItemList.Add(GetActiveMailItem());

            var listConvertor = new ListOfMailItemWithSelectionConvertor(mailItemList, SettingsCreatePDF, this);
            listConvertor.Convert();
        }

        /// <summary>
        /// Converts the attachments in selected emails to PDF.
        /// </summary>
        private void ConvertAttachmentsInSelectedEmailsToPDF()
        {
            var attachmentList = GetAttachmentsFromSelectedEmails();
            var listAttachmentConvertor = new ListOfAttachmentConvertor(attachmentList, SettingsCreatePDF, this);
            listAttachmentConvertor.Convert();
        }

        /// <summary>
        /// Converts the selected attachments in selected item to PDF.
        /// </summary>
        private void ConvertSelectedAttachmentsToPDF()
        {
            // Copies the add-in's selected attachments into a fresh list for the convertor.
            var listAttachmentConvertor = new ListOfAttachmentConvertor(new List<Attachment>(Addin.SelectedAttachments), SettingsCreatePDF, this);
            listAttachmentConvertor.Convert();
        }

        /// <summary>
        /// Gets mail item selection.
        /// </summary>
        /// <returns>The selection if it exists; otherwise, null.</returns>
        private NetOffice.OutlookApi.Selection GetMailItemSelection()
        {
            NetOffice.OutlookApi.Selection explorerSelection = null;
            try
            {
                explorerSelection = Addin.ActiveExplorer.Selection;
            }
            catch { }

            // When nothing usable is selected, the user is told to select an email and callers get
            // null.
            if (explorerSelection == null || explorerSelection.Count == 0 || !(explorerSelection[1] is MailItem))
            {
                var message = string.Format(Strings.Msg_Info_SelectAnEmailToCreatePDF);
                MessageBox.Show(message, Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                explorerSelection = null;
            }

            return explorerSelection;
        }

        /// <summary>
        /// Gets the attachments from selected emails.
        /// </summary>
        /// <returns>The attachment list.</returns>
        private List<Attachment> GetAttachmentsFromSelectedEmails()
        {
            var attachmentlist = new List<Attachment>();
            NetOffice.OutlookApi.Selection explorerSelection = GetMailItemSelection();
            if (explorerSelection == null)
            {
                return attachmentlist;
            }

            // Walks the 1-based Outlook selection from 1 up to Count inclusive, skipping items
            // that are not mail.
            for (int i = 1; i <= explorerSelection.Count; i++)
            {
                var mailItem = explorerSelection[i] as NetOffice.OutlookApi.MailItem;
                if (mailItem != null)
                {
                    attachmentlist.AddRange(mailItem.Attachments);
                }
            }

            return attachmentlist;
        }
        #endregion

        /// <summary>
        /// Converts the temp file to PDF.
        /// </summary>
        /// <param name="cfi">The converted PDF file info.</param>
        /// <returns>True if PDF is created successfully; otherwise, false.</returns>
        private bool ConvertTempFileToPDF(ConvertedFileInfo cfi)
        {
            var success = false;
            if (cfi == null)
            {
                return false;
            }

            var tmpFilePath = cfi.TempFullName;
            // An empty extension or missing temp file returns false before converting, leaving the
            // temp file to the caller's folder cleanup.
            var ext = Path.GetExtension(tmpFilePath.ToLower());
            if (!File.Exists(tmpFilePath) || String.IsNullOrEmpty(ext))
            {
                return false;
            }

            try
            {
                // The base converter gets the package flags, so it can tell whether this item ends
                // the package.
                success = ConvertFileToPDF(tmpFilePath, cfi.IsPDFPackage, cfi.IsLastInPackage);
            }
            finally
            {
                // The temp source is deleted whether conversion succeeds, fails or throws.
                File.Delete(tmpFilePath);
            }

            return success;
        }

        /// <summary>
        /// Saves the selection to a temp file.
        /// </summary>
        /// <param name="selection">The Word selection.</param>
        /// <param name="cfi">The converted PDF file info.</param>
        /// <returns>True if operation is successful; otherwise, false.</returns>
        private bool SaveSelectionToTempFile(NetOffice.WordApi.Selection selection, ConvertedFileInfo cfi)
        {
            if (selection == null || cfi == null)
            {
                return false;
            }

            // TempFileExt is set before TempFullName is read at SaveAs below.
            cfi.TempFileExt = ".doc";

            NetOffice.WordApi.Application wordApp = null;
            try
            {
                // A separate hidden Word instance with alerts off, so no dialog can block the
                // save.
                wordApp = new NetOffice.WordApi.Application();
                wordApp.DisplayAlerts = NetOffice.WordApi.Enums.WdAlertLevel.wdAlertsNone;
                wordApp.Visible = false;

                var wordDoc = wordApp.Documents.Add();
                // The mail's selection is copied and pasted into the new blank document.
                selection.Copy();
                wordApp.Selection.Paste();
                wordApp.ActiveDocument.Select();
                // Line spacing is copied from the original selection, and spacing before and after
                // each paragraph is set to 0.01 lines.
                wordApp.Selection.ParagraphFormat.LineSpacing = selection.ParagraphFormat.LineSpacing;
                wordApp.Selection.ParagraphFormat.LineUnitBefore = 0.01f;
                wordApp.Selection.ParagraphFormat.LineUnitAfter = 0.01f;

                wordDoc.SaveAs(cfi.TempFullName);
            }
            catch (Exception exception)
            {
                var message = string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, exception.Message);
                MessageBox.Show(message, Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                if (wordApp != null)
                {
                    // Quits without saving changes, on both success and failure, so the hidden
                    // Word instance does not stay running.
                    wordApp.Quit(false);
                }
            }

            return true;
        }

        /// <summary>
        /// Saves the mail item attachment to a temp file.
        /// </summary>
        /// <param name="attachment">The MS Outlook attachment.</param>
        /// <param name="cfi">The converted PDF file info.</param>
        /// <returns>True if operation is successful; otherwise, false.</returns>
        private bool SaveAttachmentToTempFile(Attachment attachment, ConvertedFileInfo cfi)
        {
            if (attachment == null || cfi == null)
            {
                return false;
            }

            try
            {
                // Writes the attachment's content to the temp path; any failure is shown to the
                // user and returns false.
                attachment.SaveAsFile(cfi.TempFullName);
            }
            catch (Exception exception)
            {
                var message = string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, exception.Message);
                MessageBox.Show(message, Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Saves the mail item to a temp file.
        /// </summary>
        /// <param name="mailItem">The MS Outlook mail item.</param>
        /// <param name="cfi">The converted PDF file info.</param>
        /// <returns>True if operation is successful; otherwise, false.</returns>
        private bool SaveMailItemToTempFile(MailItem mailItem, ConvertedFileInfo cfi)
        {
            if (mailItem == null || cfi == null)
            {
                return false;
            }

            try
            {
                // Save fallback chain: Word format as .doc first; if that throws, HTML as .html;
                // if that throws, plain text as .txt. The extension is changed before each
                // attempt.
                cfi.TempFileExt = ".doc";
                mailItem.SaveAs(cfi.TempFullName, OlSaveAsType.olDoc);
            }
            catch
            {
                try
                {
                    cfi.TempFileExt = ".html";
                    mailItem.SaveAs(cfi.TempFullName, OlSaveAsType.olHTML);
                }
                catch
                {
                    try
                    {
                        cfi.TempFileExt = ".txt";
                        mailItem.SaveAs(cfi.TempFullName, OlSaveAsType.olTXT);
                    }
                    catch (Exception exception)
                    {
                        // Only the third failure reaches the user; the earlier ones are silently
                        // replaced by the next format.
                        var message = string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, exception.Message);
                        MessageBox.Show(message, Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }

            return true;
        }
    }
}
