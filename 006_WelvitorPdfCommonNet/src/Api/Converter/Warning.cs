namespace Welvitor.PdfCommon.Net.Api.Converter
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// Warning Callback Delegate.
	/// </summary>
	/// <param name="message">The message.</param>
	/// <returns>0 to continue, or a non-zero value to request abortion.</returns>
	public delegate int Warning([MarshalAs(UnmanagedType.LPWStr)] string message);
}
