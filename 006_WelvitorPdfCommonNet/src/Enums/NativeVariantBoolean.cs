namespace Welvitor.PdfCommon.Net.Enums
{
	/// <summary>
	/// VARIANT_BOOL type representation.
	/// </summary>
	public enum NativeVariantBoolean
	{
		/// <summary>
		/// True value.
		/// </summary>
		True = -1,

		/// <summary>
		/// False value.
		/// </summary>
		False = 0
	}
}
