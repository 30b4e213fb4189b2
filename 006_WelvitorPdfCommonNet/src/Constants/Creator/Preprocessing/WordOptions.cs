/*
 * Nine native option names for Word bookmark levels, one for each level from 1 to 9. Each key
 * differs from the others only in its final digit. Each key string is wrapped in a NativeConstant
 * so it can be used wherever a NativeConstant<string> option name is expected. Keep the strings
 * unchanged, because the native side matches them exactly.
 */
namespace Welvitor.PdfCommon.Net.Constants.Creator.Preprocessing
{
    public static class WordOptions
    {
        public static readonly NativeConstant<string> BookmarkLevel1 = new NativeConstant<string>("PDFC_OPTIONS_BOOKMARK_LEVEL1");
        public static readonly NativeConstant<string> BookmarkLevel2 = new NativeConstant<string>("PDFC_OPTIONS_BOOKMARK_LEVEL2");
        public static readonly NativeConstant<string> BookmarkLevel3 = new NativeConstant<string>("PDFC_OPTIONS_BOOKMARK_LEVEL3");
        public static readonly NativeConstant<string> BookmarkLevel4 = new NativeConstant<string>("PDFC_OPTIONS_BOOKMARK_LEVEL4");
        public static readonly NativeConstant<string> BookmarkLevel5 = new NativeConstant<string>("PDFC_OPTIONS_BOOKMARK_LEVEL5");
        public static readonly NativeConstant<string> BookmarkLevel6 = new NativeConstant<string>("PDFC_OPTIONS_BOOKMARK_LEVEL6");
        public static readonly NativeConstant<string> BookmarkLevel7 = new NativeConstant<string>("PDFC_OPTIONS_BOOKMARK_LEVEL7");
        public static readonly NativeConstant<string> BookmarkLevel8 = new NativeConstant<string>("PDFC_OPTIONS_BOOKMARK_LEVEL8");
        public static readonly NativeConstant<string> BookmarkLevel9 = new NativeConstant<string>("PDFC_OPTIONS_BOOKMARK_LEVEL9");
    }
}
