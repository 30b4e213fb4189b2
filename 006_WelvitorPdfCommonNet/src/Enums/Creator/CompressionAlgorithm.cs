namespace Welvitor.PdfCommon.Net.Enums.Creator
{
	/// <summary>
	/// Image compression method.
	/// Use Automatic for the optimal compression method.
	/// </summary>
	public enum CompressionAlgorithm
	{
		/// <summary>
		/// None.
		/// </summary>
		None = 0,

		/// <summary>
		/// AsciiHex.
		/// </summary>
		AsciiHex,

		/// <summary>
		/// LZW.
		/// </summary>
		Lzw,

		/// <summary>
		/// Zip.
		/// </summary>
		Zip,

		/// <summary>
		/// Ascii85.
		/// </summary>
		Ascii85,

		/// <summary>
		/// RunLength.
		/// </summary>
		RunLength,

		/// <summary>
		/// CCITT (Fax) for color images.
		/// </summary>
		CcittFaxGroup3,
		
		/// <summary>
		/// CCITT (Fax) for monochrome images.
		/// On color images CcittFaxGroup3 is used.
		/// </summary>
		CcittFaxGroup4,

		/// <summary>
		/// Lossy or lossless monochrome compression for images in PDFCreator, currently not used in this version.
		/// </summary>
		JBig2,

		/// <summary>
		/// (JPEG) Compression method.
		/// </summary>
		Dct,

		/// <summary>
		/// Useless, no changes regarding file size where noticed with this compression type.
		/// </summary>
		J2K,

		/// <summary>
		/// Automatic compression type.
		/// The Creator will determine the best compression method for each page.
		/// </summary>
		Automatic,
	}
}
