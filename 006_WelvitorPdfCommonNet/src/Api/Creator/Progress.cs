namespace Welvitor.PdfCommon.Net.Api.Creator
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// Progress Callback Delegate.
	/// </summary>
	/// <param name="progress">Actual position (value between 0 and progressMax).</param>
	/// <param name="progressMax">Last position (value greater than 0).</param>
	/// <param name="statusCode">Status code.</param>
	/// <param name="statusText">Status text.</param>
	/// <returns>Aborts progress if returns zero.</returns>
	public delegate int Progress(int progress, int progressMax, int statusCode, [MarshalAs(UnmanagedType.LPWStr)] string statusText);
}
