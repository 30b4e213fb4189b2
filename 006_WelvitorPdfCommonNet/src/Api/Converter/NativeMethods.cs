namespace Welvitor.PdfCommon.Net.Api.Converter
{
	using System;
	using System.Runtime.InteropServices;

	using Welvitor.PdfCommon.Net.Enums;

	/// <summary>
	/// Native code exported methods.
	/// </summary>
	internal static class NativeMethods
	{
		/// <summary>
		/// Closes and frees a converter object.
		/// </summary>
		/// <param name="handle">Pointer to a valid converter object.</param>
		/// <returns>State of engine.</returns>
		[DllImport("ConverterCore", CallingConvention = CallingConvention.Cdecl)]
		public static extern EngineState PdfConverterClose(IntPtr handle);

		/// <summary>
		/// Detaches a progress callback.
		/// </summary>
		/// <param name="converter">Handle to converter object.</param>
		/// <returns>State of engine.</returns>
		[DllImport("ConverterCore", CallingConvention = CallingConvention.Cdecl)]
		public static extern EngineState PdfConverterDetachProgressCallback(IntPtr converter);
	}
}
