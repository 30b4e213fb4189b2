/*
 * Native option names under which the HTML header and footer settings are passed.
 */
namespace Welvitor.PdfCommon.Net.Constants.Creator.Preprocessing
{
    public static class HtmlOptions
    {
        public static readonly NativeConstant<string> Footer = new NativeConstant<string>("PDFC_OPTIONS_HTML_FOOTER");
        public static readonly NativeConstant<string> Header = new NativeConstant<string>("PDFC_OPTIONS_HTML_HEADER");
    }
}
