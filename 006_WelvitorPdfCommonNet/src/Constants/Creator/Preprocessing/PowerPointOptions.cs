/*
 * Native option names for the PowerPoint document layout and slide framing settings.
 */
namespace Welvitor.PdfCommon.Net.Constants.Creator.Preprocessing
{
    public static class PowerPointOptions
    {
        public static readonly NativeConstant<string> DocumentLayout = new NativeConstant<string>("PDFC_OPTIONS_PPT_LAYOUT");
        public static readonly NativeConstant<string> FrameSlides = new NativeConstant<string>("PDFC_OPTIONS_PPT_FRAMESLIDES");
    }
}
