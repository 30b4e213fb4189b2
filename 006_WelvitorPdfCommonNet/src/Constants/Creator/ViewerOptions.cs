namespace Welvitor.PdfCommon.Net.Constants.Creator
{
    /// <summary>
    /// Document viewer options
    /// </summary>
    public static class ViewerOptions
    {
        /// <summary>
        /// Centers the viewer window on the display
        /// </summary>
        public static readonly NativeConstant<string> CenterWindow = new NativeConstant<string>("PDFC_OPTIONS_CENTERWINDOW");

        /// <summary>
        /// Determines how the document should be displayed when opened
        /// </summary>
        public static readonly NativeConstant<string> DocumentDisplay = new NativeConstant<string>("PDFC_OPTIONS_OPENPAGE");

        /// <summary>
        /// Page layout in the viewer
        /// </summary>
        public static readonly NativeConstant<string> DocumentLayout = new NativeConstant<string>("PDFC_OPTIONS_PAGELAYOT");

        /// <summary>
        /// Document zoom level in the viewer
        /// </summary>
        public static readonly NativeConstant<string> DocumentZoom = new NativeConstant<string>("PDFC_OPTIONS_ZOOM");

        /// <summary>
        /// Replaces the viewer window with a window containing only the page contents and no frame
        /// </summary>
        public static readonly NativeConstant<string> FullWindow = new NativeConstant<string>("PDFC_OPTIONS_FULLWINDOW");

        /// <summary>
        /// Page number the viewer opens
        /// </summary>
        public static readonly NativeConstant<string> OpenPageNumber = new NativeConstant<string>("PDFC_OPTIONS_OPEN_PAGE_NUMBER");
    }
}
