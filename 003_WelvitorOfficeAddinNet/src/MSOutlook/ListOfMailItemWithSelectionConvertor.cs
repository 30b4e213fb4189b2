using System.Collections.Generic;
using System.Runtime.InteropServices;
using Welvitor.OfficeAddin.Net.Common.PDFSettings;
using Welvitor.OfficeAddin.Net.UI.Properties;
using Welvitor.OfficeAddin.Net.Utils;
using NetOffice;
using NetOffice.OutlookApi;

namespace Welvitor.OfficeAddin.Net.MSOutlook
{
    /// <summary>
    /// Convertor for converting a list of mail items with selection to PDF.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(false)]
    public class ListOfMailItemWithSelectionConvertor : ListConvertor<MailItem>
    {
        #region Members
        private AddinManagerMSOutlook addinManager;
        private SettingsCreatePDF settingsCreatePDF;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the ListOfMailItemWithSelectionConvertor class.
        /// </summary>
        /// <param name="mailItemList">The mail item list.</param>
        /// <param name="settingsCreatePDF">The PDF settings.</param>
        /// <param name="addinManager">The add-in manager.</param>
        public ListOfMailItemWithSelectionConvertor(List<MailItem> mailItemList, SettingsCreatePDF settingsCreatePDF, AddinManagerMSOutlook addinManager)
            : base(mailItemList, settingsCreatePDF)
        {
            this.addinManager = addinManager;
            this.settingsCreatePDF = settingsCreatePDF;
        }
        #endregion

        /// <summary>
        /// Gets the name of the source file.
        /// </summary>
        /// <param name="entity">An mail item.</param>
        /// <returns>The file name.</returns>
        protected override string GetSourceFileName(MailItem entity)
        {
            var senderName = (entity == null || string.IsNullOrEmpty(entity.SenderName)) ? settingsCreatePDF.DocumentAuthor : entity.SenderName;
            return FileUtilities.EscapeInvalidFilePath(string.Format("{0}_{1}", senderName, GetDocumentSubject(entity)), "_");
        }

        /// <summary>
        /// Gets the document title.
        /// </summary>
        /// <param name="entity">An mail item.</param>
        /// <returns>The document title; or, empty string.</returns>
        protected override string GetDocumentTitle(MailItem entity)
        {
            var title = string.Empty;
            if (addinManager.TheAddin.IsComposedEmail(addinManager.TheAddin.GetActiveContext()))
            {
                title = Strings.Msg_Info_ComposedEmail;
            }
            else
            {
                title = entity == null ?
                    string.Empty :
                    string.Format(Strings.Msg_Info_DocumentCreatedFromTextInEmailReceivedOnFrom, entity.ReceivedTime, entity.SenderName, entity.SenderEmailAddress);
            }

            return title;
        }

        /// <summary>
        /// Gets the document subject.
        /// </summary>
        /// <param name="entity">An mail item.</param>
        /// <returns>The document subject; or, empty string.</returns>
        protected override string GetDocumentSubject(MailItem entity)
        {
            if (entity != null && !string.IsNullOrEmpty(entity.Subject))
            {
                return entity.Subject;
            }

            return GetDocumentTitle(entity);
        }

        /// <summary>
        /// Converts an mail item to PDF.
        /// </summary>
        /// <param name="entity">An mail item.</param>
        /// <param name="cfi">The converted PDF file info.</param>
        /// <returns>True if PDF is created successfully; otherwise, false.</returns>
        protected override bool ConvertListItemToPDF(MailItem entity, ConvertedFileInfo cfi)
        {
            return addinManager.ConvertMailItemSelectionToPDF(entity, cfi);
        }
    }
}
