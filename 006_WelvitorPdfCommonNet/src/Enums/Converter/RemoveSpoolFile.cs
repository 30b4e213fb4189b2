namespace Welvitor.PdfCommon.Net.Enums.Converter
{
	/// <summary>
	/// Determines if intermediary spool files are removed during conversion.
	/// </summary>
	public enum RemoveSpoolFile
	{
		/// <summary>
		/// Don't remove the spool files.
		/// </summary>
		No = 0,
		
		/// <summary>
		/// Remove the spool files.
		/// </summary>
		Yes = 1,
	}
}
