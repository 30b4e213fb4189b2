namespace Welvitor.PdfCommon.Net.Constants.Creator
{
    /// <summary>
    /// PdfA options
    /// </summary>
    public static class PdfAOptions
    {
        /// <summary>
        /// Steps that Welvitor PDF Creator takes when it detects that the created PDF file is not PDF/A-1b compliant
        /// </summary>
        public static readonly NativeConstant<string> OnPdfACreationError = new NativeConstant<string>("PDFC_OPTIONS_PDFA_NOTCOMPLIAN");
    }
}
