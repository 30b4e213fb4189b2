namespace Welvitor.PdfCommon.Net.Constants.Creator
{
	/// <summary>
	/// Somewhat less common conversion options.
	/// </summary>
	public static class ColorImageOptions
	{
		/// <summary>
		/// Color image compression algorithm (string; Default: "automatic").
		/// </summary>
		public static readonly NativeConstant<string> ColorCompression = new NativeConstant<string>("PDFC_OPTIONS_COLORENCODER");
		
		/// <summary>
		/// Color JPG image compression quality (between 1 and 100, where 100 is lossless; Default: 90).
		/// </summary>
		public static readonly NativeConstant<string> ColorJpgQuality = new NativeConstant<string>("PDFC_OPTIONS_COLORQUALITY");
		
		/// <summary>
		/// Convert color images to grayscale (Boolean; Default: No).
		/// </summary>
		public static readonly NativeConstant<string> ColorToGrayscale = new NativeConstant<string>("PDFC_OPTIONS_COLORTOGRAY");
		
		/// <summary>
		/// Convert color images to a lower DPI (DPI; Default: 72). This option is only used when KeepOriginalDPIColor is No.
		/// </summary>
		public static readonly NativeConstant<string> DownsampleDpiColor = new NativeConstant<string>("PDFC_OPTIONS_COLORDOWNSAMPLE");
		
		/// <summary>
		/// Keep color images at original DPI (Boolean; Default: No).
		/// </summary>
		public static readonly NativeConstant<string> KeepOriginalDpiColor = new NativeConstant<string>("PDFC_OPTIONS_COLORUSEORIGINALDPI");
	}
}
