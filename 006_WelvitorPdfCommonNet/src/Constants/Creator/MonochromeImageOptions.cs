namespace Welvitor.PdfCommon.Net.Constants.Creator
{
	/// <summary>
	/// Somewhat less common conversion options.
	/// </summary>
	public static class MonochromeImageOptions
	{
		/// <summary>
		/// Use a lower DPI for monochrome images (DPI; Default: 1200). This option is only used when KeepOriginalDPIMonochrome is No.
		/// </summary>
		public static readonly NativeConstant<string> DownsampleDpiMonochrome = new NativeConstant<string>("PDFC_OPTIONS_MONODOWNSAMPLE");
		
		/// <summary>
		/// Keep monochromic images at original DPI (DPI; Default: 1200).
		/// </summary>
		public static readonly NativeConstant<string> KeepOriginalDpiMonochrome = new NativeConstant<string>("PDFC_OPTIONS_MONOUSEORIGINALDPI");
		
		/// <summary>
		/// Monochrome image compression algorithm (string; Default: "Group4").
		/// </summary>
		public static readonly NativeConstant<string> MonochromeCompression = new NativeConstant<string>("PDFC_OPTIONS_MONOENCODER");
	}
}
