/*
 * Fits the generic list conversion in ListConvertor to Outlook attachments. The base class runs
 * the loop, the target prompts, path checks and package handling. This class supplies each
 * attachment's name, title and subject, and passes the conversion itself to the addin manager. No
 * target folder is given, so the base asks the user where to save before the first item.
 */
using System;
using Welvitor.OfficeAddin.Net.Common.PDFSettings;
using NetOffice.OutlookApi;
using System.Collections.Generic;
using Welvitor.OfficeAddin.Net.Utils;
using Welvitor.OfficeAddin.Net.UI.Properties;
using System.Runtime.InteropServices;

namespace Welvitor.OfficeAddin.Net.MSOutlook
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(false)]
    public class ListOfAttachmentConvertor : ListConvertor<Attachment>
    {
        private AddinManagerMSOutlook addinManager;

        public ListOfAttachmentConvertor(List<Attachment> attachmentList, SettingsCreatePDF settingsCreatePDF, AddinManagerMSOutlook addinManager)
            : base(attachmentList, settingsCreatePDF)
        {
            this.addinManager = addinManager;
        }

        protected override string GetSourceFileName(Attachment entity)
        {
            // Returns the attachment's full file name with its extension. The base strips the
            // extension to name the PDF and lowercases it as the temporary file extension.
            return entity != null ? entity.FileName : null;
        }

        protected override string GetDocumentTitle(Attachment entity)
        {
            return String.Format(Strings.Msg_Info_DocumentCreatedFromFile, GetSourceFileName(entity));
        }

        protected override string GetDocumentSubject(Attachment entity)
        {
            return string.Empty;
        }

        protected override bool ConvertListItemToPDF(Attachment entity, ConvertedFileInfo cfi)
        {
            return addinManager.ConvertAttachmentToPDF(entity, cfi);
        }
    }
}
