namespace Welvitor.PdfCommon.Net.Constants.Creator
{
    /// <summary>
    /// Document optimization options
    /// </summary>
    public static class OptimizationOptions
    {
        /// <summary>
        /// Set the method that Welvitor PDF Creator uses to scale images in the document
        /// </summary>
        public static readonly NativeConstant<string> DocumentOptimization = new NativeConstant<string>("PDFC_OPTIONS_OPTIMIZE");
    }
}
