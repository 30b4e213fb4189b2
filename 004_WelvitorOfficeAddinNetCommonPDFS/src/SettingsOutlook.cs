/*
 * Adds the Outlook choices to the PDF creation settings, sharing one storage and key space with
 * them.
 */
namespace Welvitor.OfficeAddin.Net.Common.PDFSettings
{
    /// <summary>
    /// The PDF creation settings of the Outlook add-in.
    /// </summary>
    public class SettingsOutlook : SettingsCreatePDF
    {
        public SettingsOutlook(ISettingsStorage storage)
            : base(storage)
        {
        }

        /// <summary>
        /// Email and PDFFiles are the values 1 and 0 of their enums.
        /// </summary>
        public PDFDataSourceEnum PDFDataSource { get; set; } = PDFDataSourceEnum.Email;

        public MultipleEmailsMode MultipleEmailsTo { get; set; } = MultipleEmailsMode.PDFFiles;

        public bool ConvertLinks { get; set; } = true;

        public bool EmbedAttachments { get; set; }

        protected override void ReadValues()
        {
            // The base keys are read first, then these four. WriteValues keeps the same order, and
            // a key name here that matched a base key would overwrite it.
            base.ReadValues();
            PDFDataSource = ReadEnum("PDFDataSource", PDFDataSource);
            MultipleEmailsTo = ReadEnum("MultipleEmailsTo", MultipleEmailsTo);
            ConvertLinks = Read("ConvertLinks", ConvertLinks);
            EmbedAttachments = Read("EmbedAttachments", EmbedAttachments);
        }

        protected override void WriteValues()
        {
            base.WriteValues();
            Write("PDFDataSource", PDFDataSource);
            Write("MultipleEmailsTo", MultipleEmailsTo);
            Write("ConvertLinks", ConvertLinks);
            Write("EmbedAttachments", EmbedAttachments);
        }
    }
}
