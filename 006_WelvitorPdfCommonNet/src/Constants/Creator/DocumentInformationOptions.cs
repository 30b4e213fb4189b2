namespace Welvitor.PdfCommon.Net.Constants.Creator
{
    /// <summary>
    /// Information options for a document
    /// </summary>
    public static class DocumentInformationOptions
    {
        /// <summary>
        /// An autor of the document
        /// </summary>
        public static readonly NativeConstant<string> DocumentAuthor = new NativeConstant<string>("PDFC_OPTIONS_AUTOR");

        /// <summary>
        /// Document keywords
        /// </summary>
        public static readonly NativeConstant<string> DocumentKeywords = new NativeConstant<string>("PDFC_OPTIONS_KEYWORDS");

        /// <summary>
        /// Document producer
        /// </summary>
        public static readonly NativeConstant<string> DocumentProducer = new NativeConstant<string>("PDFC_OPTIONS_PRODUCER");

        /// <summary>
        /// Document subject
        /// </summary>
        public static readonly NativeConstant<string> DocumentSubject = new NativeConstant<string>("PDFC_OPTIONS_SUBJECT");

        /// <summary>
        /// Document title
        /// </summary>
        public static readonly NativeConstant<string> DocumentTitle = new NativeConstant<string>("PDFC_OPTIONS_TITLE");
    }
}
