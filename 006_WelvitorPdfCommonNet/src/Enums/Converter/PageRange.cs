namespace Welvitor.PdfCommon.Net.Enums.Converter
{
	/// <summary>
	/// Defines page conversion range.
	/// </summary>
	public enum PageRange
	{
		/// <summary>
		/// All pages will be converted.
		/// </summary>
		All = 0,
		
		/// <summary>
		/// Only the specified range will be converted.
		/// </summary>
		Range = 1,
		
		/// <summary>
		/// Prompt the user to specify pages to convert manually.
		/// </summary>
		Prompt = 2,
	}
}
