namespace Welvitor.PdfCommon.Net.Interfaces.Creator
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Globalization;

	using Welvitor.PdfCommon.Net.Enums.Creator;

	/// <summary>
	/// Extensions for working with native enums.
	/// </summary>
	internal static class NativeEnumExtensions
	{
		/// <summary>
		/// Converts native <see cref="NativeCreationResult"/> value to managed <see cref="CreationResult"/> equivalent.
		/// </summary>
		/// <param name="nativeCreationResult">Native unmanaged value.</param>
		/// <returns>Managed <see cref="CreationResult"/>.</returns>
		/// <exception cref="ArgumentOutOfRangeException">Thrown when given parameter was not defined in .NET API enum.</exception>
		[SuppressMessage(
			"Microsoft.Usage",
			"CA2208:InstantiateArgumentExceptionsCorrectly",
			MessageId = "System.ArgumentOutOfRangeException.#ctor(System.String,System.String,System.String)",
			Justification = "Documented.")]
		internal static CreationResult NativeToManaged(this NativeCreationResult nativeCreationResult)
		{
			switch (nativeCreationResult)
			{
				case NativeCreationResult.None:
					return CreationResult.None;
				case NativeCreationResult.Canceled:
					return CreationResult.Canceled;
				case NativeCreationResult.Error:
					return CreationResult.Error;
				case NativeCreationResult.NothingToPrint:
					return CreationResult.NothingToPrint;
				case NativeCreationResult.PdfANotCompliant:
					return CreationResult.PdfANotCompliant;
				case NativeCreationResult.Success:
					return CreationResult.Success;
				case NativeCreationResult.Timeout:
					return CreationResult.Timeout;
				default:
					throw new ArgumentOutOfRangeException(
						"nativeCreationResult",
						nativeCreationResult,
						string.Format(
							CultureInfo.InvariantCulture,
							"Could not convert NativeCreationResult.{0} to CreationResult value.",
							nativeCreationResult.ToString()));
			}
		}
	}
}
