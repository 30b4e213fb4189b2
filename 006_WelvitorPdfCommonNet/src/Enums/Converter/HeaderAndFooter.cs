namespace Welvitor.PdfCommon.Net.Enums.Converter
{
	/// <summary>
	/// Determines how page headers and footers are processed during conversion.
	/// </summary>
	public enum HeaderAndFooter
	{
		/// <summary>
		/// Page headers and footers are detected
		/// </summary>
		Detect = 0,

		/// <summary>
		/// Page headers and footers are not detected. All page content is processed as regular document content.
		/// </summary>
		DoNotDetect = 1,

		/// <summary>
		/// Page headers and footers are detected and removed from the resultant document.
		/// </summary>
		DetectAndRemove = 2,
	}
}
