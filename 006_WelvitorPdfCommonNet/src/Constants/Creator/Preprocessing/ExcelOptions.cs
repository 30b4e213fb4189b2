namespace Welvitor.PdfCommon.Net.Constants.Creator.Preprocessing
{
    /// <summary>
    /// Microsoft Excel preprocessor options.
    /// </summary>
    public static class ExcelOptions
    {
        /// <summary>
        /// Optimize Excel pages (true, false).
        /// </summary>
        public static readonly NativeConstant<string> OptimizePages = new NativeConstant<string>("PDFC_OPTIONS_EXCEL_OPTIMIZE_PAGES");

        /// <summary>
        /// Printing view (string; Default: "sheets", aktuell unterstützte Werte: "sheets", "about_page_break", "page_breaks").
        /// </summary>
        public static readonly NativeConstant<string> PrintingView = new NativeConstant<string>("PDFC_OPTIONS_EXCEL_PRINT_SHEETS");
    }
}
