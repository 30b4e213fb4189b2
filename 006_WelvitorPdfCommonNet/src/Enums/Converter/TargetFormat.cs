namespace Welvitor.PdfCommon.Net.Enums.Converter
{
	/// <summary>
	/// The output format of conversion.
	/// </summary>
	public enum TargetFormat
	{
		/// <summary>
		/// Rich Text Format.
		/// </summary>
		Rtf = 0,
		
		/// <summary>
		/// Microsoft Word 97-2003.
		/// </summary>
		Doc = 1,
		
		/// <summary>
		/// UTF-8 encoded text with CR-LF line-ends (Win32) (only OFD or TXT file is created).
		/// </summary>
		Txt = 2,
		
		/// <summary>
		/// Microsoft Word Open XML Format.
		/// </summary>
		WordML = 3,
		
		/// <summary>
		/// Microsoft Excel Open XML Format.
		/// </summary>
		ExcelML = 4,

		/// <summary>
		/// For extracting text, extracting images, PDF splitting and other functions of pdfConverter which require the OCR function,
		/// this must be set to Pdf.
		/// </summary>
		Pdf = 5,
	}
}
