namespace Welvitor.PdfCommon.Net.Constants.Creator
{
	/// <summary>
	/// Somewhat less common conversion options.
	/// </summary>
	public static class GrayImageOptions
	{
		/// <summary>
		/// Convert grayscale images to a lower DPI (DPI; Default: 72). This option is only used when KeepOriginalDPIGrayscale is No.
		/// </summary>
		public static readonly NativeConstant<string> DownsampleDpiGrayscale = new NativeConstant<string>("PDFC_OPTIONS_GRAYDOWNSAMPLE");
		
		/// <summary>
		/// Grayscale image compression algorithm (string; Default: "automatic").
		/// </summary>
		public static readonly NativeConstant<string> GrayscaleCompression = new NativeConstant<string>("PDFC_OPTIONS_GRAYENCODER");
		
		/// <summary>
		/// Grayscale JPG image compression quality (between 1 and 100, where 100 is lossless; Default: 90).
		/// </summary>
		public static readonly NativeConstant<string> GrayscaleJpgQuality = new NativeConstant<string>("PDFC_OPTIONS_GRAYQUALITY");
		
		/// <summary>
		/// Convert grayscale images to monochrome (Boolean; Default: No).
		/// </summary>
		public static readonly NativeConstant<string> GrayscaleToMonochrome = new NativeConstant<string>("PDFC_OPTIONS_GRAYTOMONO");
		
		/// <summary>
		/// Keep grayscale images at original DPI (Boolean; Default: No).
		/// </summary>
		public static readonly NativeConstant<string> KeepOriginalDpiGrayscale = new NativeConstant<string>("PDFC_OPTIONS_GRAYUSEORIGINALDPI");
	}
}
