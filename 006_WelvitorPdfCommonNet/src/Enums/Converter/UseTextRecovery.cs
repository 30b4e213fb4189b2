namespace Welvitor.PdfCommon.Net.Enums.Converter
{
	/// <summary>
	/// Gets a value indicating whether [should none selectable text be turned into selectable text].
	/// </summary>
	/// <value><c>True</c> if [should none selectable text be turned into selectable text]; otherwise, <c>false</c>.</value>
	public enum UseTextRecovery
	{
		/// <summary>
		/// No.
		/// </summary>
		No = 0,

		/// <summary>
		/// Yes.
		/// </summary>
		Yes = 1,
	}
}
