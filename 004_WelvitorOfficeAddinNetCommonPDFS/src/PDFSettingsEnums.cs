/*
 * Choices the Outlook settings keep by name; each alias shares its member's value, so any alias
 * read back gives the same member.
 */
namespace Welvitor.OfficeAddin.Net.Common.PDFSettings
{
    public enum PDFDataSourceEnum
    {
        Email = 1,
        SelectedEmail = Email,
        EmailItem = Email,

        Folder = 2,
        SelectedFolder = Folder,
        OutlookFolder = Folder,

        Text = 4,
        SelectedText = Text,

        Attachments = 8, 
        EmailAttachments = Attachments,
        LastEmailAttachments = Attachments,

        SelectedAttachments = 16,

        Document = 32
    }

    /// <summary>
    /// Implicit values: PDFFiles 0, PDFPackage 1, Portfolio 2.
    /// </summary>
    public enum MultipleEmailsMode
    {
        PDFFiles,
        PdfFiles = PDFFiles,
        PDFPackage,
        OnePDFFilePerEmailPackage = PDFPackage,
        Portfolio
    }
}
