using System.Linq;
using Welvitor.OfficeAddin.Net.Utils;

namespace Welvitor.OfficeAddin.Net.UIResources
{
    /// <summary>
    /// Provides names of bitmap resources which are used to insert into the ribbon menu.
    /// </summary>
    public static class BitmapResource
    {
        #region Outlook specific bitmaps

        /// <summary>
        /// Image resource used to create PDF from email message.
        /// </summary>
        public const string ImageCreatePDFFromEmail = "create_pdf_from_email.png";

        /// <summary>
        /// Image resource used to create PDF from folder.
        /// </summary>
        public const string ImageCreatePDFFromFolder = "create_pdf_from_folder.png";

        /// <summary>
        /// Image resource used to create PDF from selected text.
        /// </summary>
        public const string ImageCreatePDFFromSelectedText = "create_pdf_from_selected_text.png";

        /// <summary>
        /// Image resource used to create PDF from attachments.
        /// </summary>
        public const string ImageCreatePDFFromAttachments = "create_pdf_from_attachments.png";

        /// <summary>
        /// Image resource used in the ribbon menu.
        /// </summary>
        public const string ImageContextCreatePDFFromEmail = "context_create_pdf_from_email.png";

        /// <summary>
        /// Image resource used to create PDF from email attachments.
        /// </summary>
        public const string ImageContextCreatePDFFromAttachments = "context_create_pdf_from_attachments.png";

        /// <summary>
        /// Image resource used to create PDF from email folder.
        /// </summary>
        public const string ImageContextCreatePDFFromFolder = "context_create_pdf_from_folder.png";
        #endregion

        #region PDF experience image bitmaps
        /// <summary>
        /// Large icon.
        /// </summary>
        public const string ExOfficeIcon = "ExOfficeIcon.bmp";

        /// <summary>
        /// Large icon for mail.
        /// </summary>
        public const string ExOfficeIconMail = "ExOfficeIconMail.bmp";

        /// <summary>
        /// Preference icon.
        /// </summary>
        public const string ExOfficeIconPrefs = "ExOfficeIconPrefs.bmp";

        /// <summary>
        /// Secure icon.
        /// </summary>
        public const string ExOfficeIconSecure = "ExOfficeIconSecure.bmp";
        #endregion
    }
}
