/*
 * Turns Outlook mail items into PDFs by overriding the per-item hooks of ListConvertor, whose
 * constructor receives the item list and the PDF settings. For each item it builds a source file
 * name from sender and subject, and a document title and subject. It hands the conversion itself
 * to the Outlook add-in manager, then reads the target path back from the ConvertedFileInfo it
 * passed in. A null item gives empty strings for the name, title and subject.
 */
namespace Welvitor.OfficeAddin.Net.Convertor.MSOutlook
{
    #region Usings

    using System.Runtime.InteropServices;

    using NetOffice.OutlookApi;

    using Welvitor.OfficeAddin.Net.AddinManager;
    using Welvitor.OfficeAddin.Net.Common.PDFSettings;
    using Welvitor.OfficeAddin.Net.Utils;

    #endregion

    [ComVisible(false)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ListOfMailItemConvertor : ListConvertor<MailItem>
    {
        #region Fields

        /// <summary>
        /// Needed both for the Office version check in the title and for the conversion call.
        /// </summary>
        private AddinManagerOutlook _addinManagerOutlook;

        #endregion

        #region Constructors and Destructors

        public ListOfMailItemConvertor(System.Collections.Generic.List<MailItem> mailItemList, SettingsCreatePDF settingsCreatePDF, AddinManagerOutlook addinManagerOutlook) : base(mailItemList, settingsCreatePDF)
        {
            _addinManagerOutlook = addinManagerOutlook;
        }

        #endregion

        #region Protected methods

        protected override string GetSourceFileName(MailItem entity)
        {
            if (entity != null)
            {
                // Sender name and subject are joined by an underscore, so "Ann" and "Report" give
                // "Ann_Report", and the result goes through EscapeInvalidFilePath with "_" as its
                // second argument.
                return FileUtilities.EscapeInvalidFilePath(string.Format("{0}_{1}", entity.SenderName,
                    entity.Subject), "_");
            }
            else
            {
                return string.Empty;
            }
        }

        protected override string GetDocumentTitle(MailItem entity)
        {
            MailItem mailItem = entity;
            
            // The version is checked before the null test, so this manager must be set even when
            // the item is null.
            if (_addinManagerOutlook.ConnectBase.ApplicationVersion == Wrappers.OfficeVersion.OfficeXP)
            {
                if (mailItem != null)
                {
                    // On Office XP the third format argument repeats SenderName where other
                    // versions pass SenderEmailAddress.
                    return string.Format(UI.Properties.Strings.Msg_Info_DocumentCreatedFromEmailReceivedOnFrom,
                        mailItem.ReceivedTime,
                        mailItem.SenderName,
                        mailItem.SenderName);
                }
                else
                {
                    return string.Empty;
                }
            }
            else
            {
                if (mailItem != null)
                {
                    return string.Format(UI.Properties.Strings.Msg_Info_DocumentCreatedFromEmailReceivedOnFrom,
                        mailItem.ReceivedTime,
                        mailItem.SenderName,
                        mailItem.SenderEmailAddress);
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        protected override string GetDocumentSubject(MailItem entity)
        {
            if (entity != null)
            {
               return entity.Subject;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Success comes from the add-in manager. The output path is read from cfi afterwards, so
        /// it holds whatever cfi carries after the call, even when the call reports failure.
        /// </summary>
        protected override bool ConvertListItemToPDF(MailItem entity, ConvertedFileInfo cfi, out string targetPDFFullName)
        {
            bool succeeded = _addinManagerOutlook.ConvertMailItemToPDF(entity, cfi);

            targetPDFFullName = cfi.TargetFullName;

            return succeeded;
        }
        #endregion
    }
}
