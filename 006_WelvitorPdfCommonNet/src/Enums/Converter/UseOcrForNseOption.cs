namespace Welvitor.PdfCommon.Net.Enums.Converter
{
	/// <summary>
	/// Defines OCR.
	/// </summary>
	public enum UseOcrForNseOption
	{
		/// <summary>
		/// No Optical Character Recognition(OCR) is performed at all.
		/// </summary>
		Never = 0,
		
		/// <summary>
		/// Attempts to process all text in the document using OCR (Optical Character Recognition), regardless of whether the text is in selectable text already.
		/// </summary>
		Always = 1,
		
		/// <summary>
		/// Attempt to process any text in the document that is not selectable using OCR (Optical Character Recognition).
		/// </summary>
		Automatic = 2,
	}
}
