namespace Welvitor.PdfCommon.Net.Api.Converter
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// Progress Callback Delegate.
	/// </summary>
	/// <param name="progress">Current progress value.</param>
	/// <param name="progressMax">Maximum progress value.</param>
	/// <param name="statusCode">Status code of the current action.</param>
	/// <param name="statusText">Status text of the current action.</param>
	/// <returns>0 to continue, or a non-zero value to request abortion.</returns>
	public delegate int Progress(int progress, int progressMax, int statusCode, [MarshalAs(UnmanagedType.LPWStr)] string statusText);
}
