namespace Welvitor.PdfCommon.Net.Enums.Converter
{
	/// <summary>
	/// Determines in which mode the document structure is preserved.
	/// </summary>
	public enum DocumentLayout
	{
		/// <summary>
		/// Tagged-based formatting (a format similar to how the original document is displayed in the viewer).
		/// </summary>
		Flowing = 0,

		/// <summary>
		/// Tagged-based formatting in a flowing format which highlights the order of elements in the document, rather than a precise replication of the original document.
		/// </summary>
		Continuous = 1,

		/// <summary>
		/// Means that the resulting Word document will contain text and tables only, no images, etc.
		/// (it roughly duplicates the function of the text format, in building a table-based structure to show the layout of a document, but preserves font and formatting information).
		/// </summary>
		Text = 2,

		/// <summary>
		/// Similar to the flowing format, but primarily uses absolute positioning within tables to give more precise rendition of a PDF original document.
		/// </summary>
		Exact = 3,
	}
}
