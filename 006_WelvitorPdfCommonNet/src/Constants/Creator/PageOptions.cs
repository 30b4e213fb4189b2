/*
 * Holds the native option names for page margins, page size and page orientation. Each key string
 * is wrapped in a NativeConstant so it can be passed wherever a NativeConstant<string> option name
 * is expected. Keep each string exactly as it is.
 */
namespace Welvitor.PdfCommon.Net.Constants.Creator
{
    public static class PageOptions
    {
        public static readonly NativeConstant<string> PageMarginBottom = new NativeConstant<string>("PDFC_OPTIONS_PAGEMARGINBOTTOM");
        public static readonly NativeConstant<string> PageMarginLeft = new NativeConstant<string>("PDFC_OPTIONS_PAGEMARGINLEFT");
        public static readonly NativeConstant<string> PageMarginRight = new NativeConstant<string>("PDFC_OPTIONS_PAGEMARGINRIGHT");
        public static readonly NativeConstant<string> PageMarginTop = new NativeConstant<string>("PDFC_OPTIONS_PAGEMARGINTOP");
        public static readonly NativeConstant<string> PageSizeId = new NativeConstant<string>("PDFC_OPTIONS_PAGESIZE");
        public static readonly NativeConstant<string> PagesOrientation = new NativeConstant<string>("PDFC_OPTIONS_PAGEORIENTATION");
    }
}
