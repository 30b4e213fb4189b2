namespace Welvitor.PdfCommon.Net.Enums.Converter
{
	/// <summary>
	/// Determines the behavior of pdfConverter in case of file name conflicts in the output directory during conversion.
	/// </summary>
	public enum ReplaceAction
	{
		/// <summary>
		/// Prompt to confirm that existing output shod be replaced by new one.
		/// </summary>
		Prompt = 0,
		
		/// <summary>
		/// Existing output should be replaced by new one.
		/// </summary>
		Overwrite = 1,

		/// <summary>
		/// Skip converting another output.
		/// </summary>
		Skip = 2,
	}
}
