/*
 * Option names for bookmark creation and link detection, which OfficeCreatorBase sends for every
 * office creator.
 */
namespace Welvitor.PdfCommon.Net.Constants.Creator.Preprocessing
{
    public static class CommonOptions
    {
        public static readonly NativeConstant<string> CreateBookmarks = new NativeConstant<string>("PDFC_OPTIONS_BOOKMARKS");
        public static readonly NativeConstant<string> DetectLinks = new NativeConstant<string>("PDFC_OPTIONS_LINKS");
    }
}
