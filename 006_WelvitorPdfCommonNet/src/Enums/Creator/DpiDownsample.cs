namespace Welvitor.PdfCommon.Net.Enums.Creator
{
	using System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// Image downscalin.
	/// Represents a dpi factor for down scaling the image resolution and file size.
	/// </summary>
	/// <value>Lower value means greater reduction in quality.</value>
	[SuppressMessage(
		"Microsoft.Design",
		"CA1008:EnumsShouldHaveZeroValue",
		Justification = "Depended on native C++ code.")]
	public enum DpiDownsample
	{
		/// <summary>
		/// DPI factor 72 - greatest reduction in size.
		/// </summary>
		DpiTo72 = 72,

		/// <summary>
		/// DPI factor 96.
		/// </summary>
		DpiTo96 = 96,

		/// <summary>
		/// DPI factor 120.
		/// </summary>
		DpiTo120 = 120,

		/// <summary>
		/// DPI factor 150.
		/// </summary>
		DpiTo150 = 150,

		/// <summary>
		/// DPI factor 300.
		/// </summary>
		DpiTo300 = 300,

		/// <summary>
		/// DPI factor 360.
		/// </summary>
		DpiTo360 = 360,

		/// <summary>
		/// DPI factor 600.
		/// </summary>
		DpiTo600 = 600,

		/// <summary>
		/// DPI factor 1200 - minimal reduction in size. On scanned documents no reduction in size is to be expected.
		/// </summary>
		DpiTo1200 = 1200
	}
}
