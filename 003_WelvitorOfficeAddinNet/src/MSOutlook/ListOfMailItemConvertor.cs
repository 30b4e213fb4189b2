/*
 * Fits the generic list conversion in ListConvertor to Outlook mail items. It takes the PDF name,
 * title and subject from each message and passes the conversion to the addin manager. No target
 * folder is given, so the base prompts the user before the first item.
 */
using System;
using Welvitor.OfficeAddin.Net.Common.PDFSettings;
using System.Collections.Generic;
using NetOffice.OutlookApi;
using Welvitor.OfficeAddin.Net.Utils;
using Welvitor.OfficeAddin.Net.UI.Properties;
using System.Runtime.InteropServices;

namespace Welvitor.OfficeAddin.Net.MSOutlook
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(false)]
    public class ListOfMailItemConvertor : ListConvertor<MailItem>
    {
        private AddinManagerMSOutlook addinManager;

        public ListOfMailItemConvertor(List<MailItem> mailItemList, SettingsCreatePDF settingsCreatePDF, AddinManagerMSOutlook addinManager)
            : base(mailItemList, settingsCreatePDF)
        {
            this.addinManager = addinManager;
        }

        protected override string GetSourceFileName(MailItem entity)
        {
            // Joins sender and subject with an underscore: sender "Ann" and subject "Report" give
            // "Ann_Report". Characters that EscapeInvalidFilePath rejects become "_". A null item
            // gives an empty string here, where attachments give null.
            return entity != null ? FileUtilities.EscapeInvalidFilePath(String.Format("{0}_{1}", entity.SenderName, entity.Subject), "_") : string.Empty;
        }

        protected override string GetDocumentTitle(MailItem entity)
        {
            // Fills the resource format with the received time, the sender name and the sender
            // address, in that order.
            return entity != null ? String.Format(Strings.Msg_Info_DocumentCreatedFromEmailReceivedOnFrom, entity.ReceivedTime, entity.SenderName, entity.SenderEmailAddress) : string.Empty;
        }

        protected override string GetDocumentSubject(MailItem entity)
        {
            return entity != null ? entity.Subject : string.Empty;
        }

        protected override bool ConvertListItemToPDF(MailItem entity, ConvertedFileInfo cfi)
        {
            return addinManager.ConvertMailItemToPDF(entity, cfi);
        }
    }
}
