/*
 * Releases a native converter handle by first detaching its progress callback and then closing it,
 * logging each native call's engine state.
 */
namespace Welvitor.PdfCommon.Net.Api.Converter
{
	using Welvitor.PdfCommon.Net.Enums;

	/// <summary>
	/// Converter handle.
	/// </summary>
	public sealed class ConverterHandle : WelvitorHandle
	{
		/// <summary>
		/// Releases the handle.
		/// </summary>
		/// <returns><value>True</value> if operation succeeded.</returns>
		protected override bool ReleaseHandle()
		{
			EngineState state = NativeMethods.PdfConverterDetachProgressCallback(this.handle);
			SafeInformer.LogVerboseMessage(new ConverterIdentification(), " PdfConverterDetachProgressCallback( {0} ) == {1}", this.handle, state);

			// The detach result is only logged, so the return value depends on the close call
			// alone; a failed detach still reports success when close succeeds.
			state = NativeMethods.PdfConverterClose(this.handle);
			SafeInformer.LogVerboseMessage(new ConverterIdentification(), " PdfConverterClose( {0} ) == {1}", this.handle, state);

			return EngineState.Success == state;
		}
	}
}
