namespace Welvitor.OfficeAddin.Net.Common.PDFSettings
{
    public enum PDFDataSourceEnum
    {
        SelectedEmail = 1,

        SelectedFolder = 2,

        SelectedText = 4,

        Attachments = 8, 

        SelectedAttachments = 16
    }

    public enum MultipleEmailsMode
    {
        PDFFiles,
        PDFPackage,
        Portfolio
    }
}
