namespace Welvitor.PdfCommon.Net.Enums.Converter
{
	/// <summary>
	/// Determines how images are processed and treated in the resultant document.
	/// </summary>
	public enum ImagesProcessing
	{
		/// <summary>
		/// Images are removed from the resultant document.
		/// </summary>
		RemoveImage = 0,

		/// <summary>
		/// Images are automatically anchored in the resultant document.
		/// </summary>
		AnchoringAuto = 1,

		/// <summary>
		/// Images are anchored within paragraphs in the resultant document.
		/// </summary>
		AnchoringParagraph = 2,

		/// <summary>
		/// Images are anchored within pages (absolute placement) in the resultant document.
		/// </summary>
		AnchoringPage = 3,
	}
}
