/*
 * Holds the native option names for font embedding and subsetting. Each key string is wrapped in a
 * NativeConstant so it can be passed wherever a NativeConstant<string> option name is expected.
 * The strings go to the native side unchanged, so their exact spelling must be kept.
 */
namespace Welvitor.PdfCommon.Net.Constants.Creator
{
    public static class FontsOptions
    {
        public static readonly NativeConstant<string> EmbedAllFonts = new NativeConstant<string>("PDFC_OPTIONS_FONTEMBEDALL");
        public static readonly NativeConstant<string> FontSubsetPercent = new NativeConstant<string>("PDFC_OPTIONS_FONTSUBSETPERSENT");
        public static readonly NativeConstant<string> NotEmbedFonts = new NativeConstant<string>("PDFC_OPTIONS_FONTEMBEDNONE");
        public static readonly NativeConstant<string> OnEmbedFontsFails = new NativeConstant<string>("PDFC_OPTIONS_FONTIDEMBEDFALSE");
        public static readonly NativeConstant<string> SubsetFonts = new NativeConstant<string>("PDFC_OPTIONS_FONTSUBSET");
        public static readonly NativeConstant<string> EmbedBaseFonts = new NativeConstant<string>("PDFC_OPTIONS_FONTEMBEDBASE");
    }
}
