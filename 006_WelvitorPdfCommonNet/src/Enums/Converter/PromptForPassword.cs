namespace Welvitor.PdfCommon.Net.Enums.Converter
{
	/// <summary>
	/// Determines how password-protected documents are processed during conversion.
	/// </summary>
	public enum PromptForPassword
	{
		/// <summary>
		/// Password-protected documents are skipped.
		/// </summary>
		Skip = 0,
		
		/// <summary>
		/// Prompt for each document, unless it is known that one password applies to all, in which case that password will be used.
		/// </summary>
		Prompt = 1,
		
		/// <summary>
		/// Empty password or password supplied on command line.
		/// </summary>
		Specified = 2,
	}
}
