namespace Welvitor.PdfCommon.Net.Enums.Creator
{
	/// <summary>
	/// Result of a PDF creation. Fail and BadData come from a failing engine step, the others from the engine's own result.
	/// </summary>
	public enum CreationResult
	{
		Fail = -1,
		BadData = -3,
		None = 0,
		Success = 1,
		ciNoError = Success,
		Canceled = 2,
		Error = 3,
		ciOtherError = Error,
		NothingToPrint = 4,
		Timeout = 5,
		PdfANotCompliant = 6
	}

	/// <summary>
	/// Creation result as the native engine reports it.
	/// </summary>
	public enum NativeCreationResult
	{
		None = 0,
		Success = 1,
		Canceled = 2,
		Error = 3,
		NothingToPrint = 4,
		Timeout = 5,
		PdfANotCompliant = 6
	}
}
