namespace Welvitor.PdfCommon.Net.Enums.Converter
{
	using System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// Exit status of a pdfConverter conversion.
	/// </summary>
	public enum PdfConversionResult
	{
		/// <summary>
		/// Operation suceeeded.
		/// </summary>
		Succeed = 0,
		
		/// <summary>
		/// Canceled by user.
		/// </summary>
		Canceled = 1,
		
		/// <summary>
		/// Damaged input.
		/// </summary>
		BadData = 2,
		
		/// <summary>
		/// Cannot open/save a file.
		/// </summary>
		IOError = 3,
		
		/// <summary>
		/// The output file is locked by another process.
		/// </summary>
		IOFileLocked = 4,
		
		/// <summary>
		/// File has copy protection.
		/// </summary>
		FileHasCopyProtection = 5,
		InternalError = 6, // Cannot load NSE; cannot load OCR or tune it; cannot load OCR languages; OCR decoder error; other hidden errors
		
		/// <summary>
		/// Start page is greater than end page or pages are out of range.
		/// </summary>
		InvalidPagesRange = 7,
		
		/// <summary>
		/// The feature is not supported by your PDFConverter version.
		/// All 16/32 bits-per-pixel images will be discarded.
		/// You cannot convert all pages, but you are able to convert single pages that don't include 16/32 bits-per-pixel images.
		/// </summary>
		NoBppConversion = 8,
		
		/// <summary>
		/// There are no 1bpp, 8bpp or color images which could be converted to grayscale.
		/// </summary>
		NoGrayscale = 9,
		
		/// <summary>
		/// Photoshop file is in a mode which is not supported by PdfConverter.
		/// Please resave the Photoshop document in RGB or CMYK mode and try again.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Psd", Justification = "Psd a Photoshop file format.")]
		PsdUnsupportedMode = 10,
		
		/// <summary>
		/// No tables detected to extract.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "NoTables", Justification = "It is a normal case.")]
		NoTablesToExtract = 11,
		
		/// <summary>
		/// No images detected to extract.
		/// </summary>
		NoImagesToExtract = 12,
		
		/// <summary>
		/// PDF has DRM protection.
		/// </summary>
		UnsupportedEncryptionHandler = 13,
		
		/// <summary>
		/// Invalid or missing serial number for this function.
		/// </summary>
		MissingCertificate = 14,
		
		/// <summary>
		/// Optical character recognition was manually canceled.
		/// </summary>
		OcrCanceled = 15,
		
		/// <summary>
		/// File size is too large.
		/// </summary>
		FileSizeTooLarge = 16,
	}
}
