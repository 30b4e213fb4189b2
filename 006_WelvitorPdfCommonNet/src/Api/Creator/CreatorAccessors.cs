namespace Welvitor.PdfCommon.Net.Api.Creator
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.InteropServices;

	using Welvitor.PdfCommon.Net.Enums;

	/// <summary>
	/// Provides access to unmanaged native code functions.
	/// </summary>
	public static class CreatorAccessors
	{
		/// <summary>
		/// Closes a print provider.
		/// </summary>
		/// <param name="identification">Identified for information reporter.</param>
		/// <param name="handle">Printer handle created by one of the printer create provider methods.</param>
		/// <returns>State of engine.</returns>
		public static EngineState Close(ModuleIdentification identification, IntPtr handle)
		{
			try
			{
				return NativeMethods.PDFCreatorClosePrintProvider(handle);
			}
			catch (Exception exception)
			{
				SafeInformer.LogException(identification, exception);
				throw;
			}
		}

		/// <summary>
		/// Creates new instance of PDF printer object using the configurated settings. Must be freed with PDFCreatorFree.
		/// </summary>
		/// <param name="identification">Identified for information reporter.</param>
		/// <param name="fileName">Full name of output file (PDF, PS, EPS). It must be on printer.</param>
		/// <param name="handle">Handle to the newly created Print Provider</param>
		/// <returns>State of engine.</returns>
		[SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "2#",
			Justification = "Out parameter is depending on native C++ architecture.")]
		public static EngineState CreateDefault(ModuleIdentification identification, string fileName, ref CreatorHandle handle)
		{
			try
			{
				return NativeMethods.PDFCreatorCreateDefaultPrintProvider(fileName, ref handle);
			}
			catch (Exception exception)
			{
				SafeInformer.LogException(identification, exception);
				throw;
			}
		}

		/// <summary>
		/// Creates new instance of PDF printer object using the configurated settings. Must be freed with PDFCreatorFree.
		/// </summary>
		/// <param name="identification">Identified for information reporter.</param>
		/// <param name="fileName">Full name of output file (PDF, PS, EPS). It must be on printer.</param>
		/// <param name="handle">Handle to the newly created Print Provider</param>
		/// <returns>State of engine.</returns>
		[SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "2#",
			Justification = "Out parameter is depending on native C++ architecture.")]
		public static EngineState CreateSmart(ModuleIdentification identification, string fileName, ref CreatorHandle handle)
		{
			try
			{
				return NativeMethods.PDFCreatorCreatePrintProvider(fileName, ref handle);
			}
			catch (Exception exception)
			{
				SafeInformer.LogException(identification, exception);
				throw;
			}
		}

		/// <summary>
		/// Creates new instance of PDF printer object using the configurated settings. Must be freed with PDFCreatorFree.
		/// </summary>
		/// <param name="identification">Identified for information reporter.</param>
		/// <param name="fileName">Full name of input Excel file.</param>
		/// <param name="handle">Handle to the newly created Print Provider</param>
		/// <returns>State of engine.</returns>
		[SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "2#",
			Justification = "Out parameter is depending on native C++ architecture.")]
		public static EngineState CreateExcel(ModuleIdentification identification, string fileName, ref CreatorHandle handle)
		{
			try
			{
				return NativeMethods.PDFCreatorCreateExcelPrintProviderFromFile(fileName, ref handle);
			}
			catch (Exception exception)
			{
				SafeInformer.LogException(identification, exception);
				throw;
			}
		}

		/// <summary>
		/// Creates new instance of PDF printer object using the configurated settings. Must be freed with PDFCreatorFree.
		/// </summary>
		/// <param name="identification">Identified for information reporter.</param>
		/// <param name="fileName">Full name of input HTML file (HTML). It must be on same machine as PDFCreator is.</param>
		/// <param name="handle">Handle to the newly created Print Provider</param>
		/// <returns>State of engine.</returns>
		[SuppressMessage("Microsoft.Design",
			"CA1045:DoNotPassTypesByReference",
			MessageId = "2#",
			Justification = "Out parameter is depending on native C++ architecture.")]
		public static EngineState CreateHtml(ModuleIdentification identification, string fileName, ref CreatorHandle handle)
		{
			try
			{
				return NativeMethods.PDFCreatorCreateHtmlPrintProviderFromFile(fileName, ref handle);
			}
			catch (Exception exception)
			{
				SafeInformer.LogException(identification, exception);
				throw;
			}
		}

		/// <summary>
		/// Creates new instance of PDF printer object using the configured settings. Must be freed with PDFCreatorFree.
		/// </summary>
		/// <param name="identification">Identified for information reporter.</param>
		/// <param name="fileName">Full name of input image file. It must be on same machine as PDFCreator is.</param>
		/// <param name="handle">Handle to the newly created Print Provider.</param>
		/// <returns>State of engine.</returns>
		[SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "2#",
			Justification = "Out parameter is depending on native C++ architecture.")]
		public static EngineState CreateImage(ModuleIdentification identification, string fileName, ref CreatorHandle handle)
		{
			try
			{
				return NativeMethods.PDFCreatorCreateImagePrintProviderFromFile(fileName, ref handle);
			}
			catch (Exception exception)
			{
				SafeInformer.LogException(identification, exception);
				throw;
			}
		}

		/// <summary>
		/// Creates new instance of PDF printer object using the configurated settings. Must be freed with PDFCreatorFree.
		/// </summary>
		/// <param name="identification">Identified for information reporter.</param>
		/// <param name="fileName">Full name of input PowerPoint file. It must be on same machine as PDFCreator is.</param>
		/// <param name="handle">Handle to the newly created Print Provider.</param>
		/// <returns>State of engine.</returns>
		[SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "2#",
			Justification = "Out parameter is depending on native C++ architecture.")]
		public static EngineState CreatePowerPoint(ModuleIdentification identification, string fileName, ref CreatorHandle handle)
		{
			try
			{
				return NativeMethods.PDFCreatorCreatePowerPointPrintProviderFromFile(fileName, ref handle);
			}
			catch (Exception exception)
			{
				SafeInformer.LogException(identification, exception);
				throw;
			}
		}

		/// <summary>
		/// Creates new instance of PDF printer object using the configured settings. Must be freed with PDFCreatorFree.
		/// </summary>
		/// <param name="identification">Identified for information reporter.</param>
		/// <param name="fileName">Full name of input Word file. It must be on same machine as PDFCreator is.</param>
		/// <param name="handle">Handle to the newly created Print Provider</param>
		/// <returns>State of engine.</returns>
		[SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "2#",
			Justification = "Out parameter is depending on native C++ architecture.")]
		public static EngineState CreateWord(ModuleIdentification identification, string fileName, ref CreatorHandle handle)
		{
			try
			{
				return NativeMethods.PDFCreatorCreateMSWordPrintProviderFromFile(fileName, ref handle);
			}
			catch (Exception exception)
			{
				SafeInformer.LogException(identification, exception);
				throw;
			}
		}

		/// <summary>
		/// Gets the result of a conversion.
		/// </summary>
		/// <param name="identification">Identified for information reporter.</param>
		/// <param name="handle">Pointer to a valid converter object.</param>
		/// <param name="result">The conversion result.</param>
		/// <returns>State of engine.</returns>
		[SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "2#",
			Justification = "Out parameter is depending on native C++ architecture.")]
		public static EngineState GetCreationResult(ModuleIdentification identification, CreatorHandle handle, ref int result)
		{
			try
			{
				return NativeMethods.PDFCreatorGetCreationResult(handle, ref result);
			}
			catch (Exception exception)
			{
				SafeInformer.LogException(identification, exception);
				throw;
			}
		}

		/// <summary>
		/// Reads the value of an option from a conversion profile.
		/// </summary>
		/// <param name="identification">Identified for information reporter.</param>
		/// <param name="handle">Print Provider handle.</param>
		/// <param name="option">Option name.</param>
		/// <param name="value">Option value (to be read).</param>
		/// <returns>State of engine.</returns>
		[SuppressMessage("Microsoft.Design", "CA1007:UseGenericsWhereAppropriate",
			Justification = "Out parameter is depending on native C++ architecture.")]
		[SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1625:ElementDocumentationMustNotBeCopiedAndPasted",
			Justification = "Reviewed. Suppression is OK here.")]
		[SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "3#",
			Justification = "Out parameter is depending on native C++ architecture.")]
		public static EngineState GetOption(ModuleIdentification identification, CreatorHandle handle, string option, ref object value)
		{
			try
			{
				return NativeMethods.PDFCreatorGetOption(handle, option, ref value);
			}
			catch (Exception exception)
			{
				SafeInformer.LogException(identification, exception);
				throw;
			}
		}

		/// <summary>
		/// Prints a document using configured settings.
		/// </summary>
		/// <param name="identification">Identified for information reporter.</param>
		/// <param name="handle">Print Provider object handle.</param>
		/// <returns>State of engine.</returns>
		public static EngineState Print(ModuleIdentification identification, CreatorHandle handle)
		{
			try
			{
				return NativeMethods.PDFCreatorPrint(handle);
			}
			catch (Exception exception)
			{
				SafeInformer.LogException(identification, exception);
				throw;
			}
		}

		/// <summary>
		/// Sets the value of an option in a conversion profile.
		/// </summary>
		/// <param name="identification">Identified for information reporter.</param>
		/// <param name="handle">Print Provider object handle.</param>
		/// <param name="option">Option name.</param>
		/// <param name="value">Option value. See the POV reference for a list of valid options according.</param>
		/// <returns>State of engine.</returns>
		public static EngineState SetOption(ModuleIdentification identification, CreatorHandle handle, string option, object value)
		{
			try
			{
				return NativeMethods.PDFCreatorSetOption(handle, option, ToNativeVariant(value));
			}
			catch (Exception exception)
			{
				SafeInformer.LogException(identification, exception);
				throw;
			}
		}

		/// <summary>
		/// Attaches external progress callback method.
		/// </summary>
		/// <param name="identification">Identified for information reporter.</param>
		/// <param name="handle">Printer handle created by one of the printer create provider methods.</param>
		/// <param name="progressCallback">The progress callback method.</param>
		/// <returns>State of engine.</returns>
		public static EngineState SetProgressCallback(ModuleIdentification identification,
			IntPtr handle,
			Progress progressCallback)
		{
			try
			{
				return NativeMethods.PDFCreatorSetProgressCallback(handle, progressCallback);
			}
			catch (Exception exception)
			{
				SafeInformer.LogException(identification, exception);
				throw;
			}
		}

		/// <summary>
		/// Set "default" printer. That is printer which will be used until PDFC_CloseProvider or PDFC_CreateProvider called.
		/// </summary>
		/// <param name="identification">Identified for information reporter.</param>
		/// <param name="name">Printer driver name to make default.</param>
		/// <returns>State of engine.</returns>
		public static EngineState SetTargetPrinter(ModuleIdentification identification, string name)
		{
			try
			{
				return NativeMethods.PDFCreatorSetTargetPrinter(name);
			}
			catch (Exception exception)
			{
				SafeInformer.LogException(identification, exception);
				throw;
			}
		}

		/// <summary>
		/// Creates new instance of PDF printer object for an Outlook message file. Must be freed with PDFCreatorFree.
		/// </summary>
		/// <param name="identification">Identified for information reporter.</param>
		/// <param name="fileName">Full name of input Outlook message file.</param>
		/// <param name="handle">Handle to the newly created Print Provider</param>
		/// <returns>State of engine.</returns>
		[SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "2#",
			Justification = "Out parameter is depending on native C++ architecture.")]
		public static EngineState CreateOutlook(ModuleIdentification identification, string fileName, ref CreatorHandle handle)
		{
			try
			{
				return NativeMethods.PDFCreatorCreateOutlookPrintProviderFromFile(fileName, ref handle);
			}
			catch (Exception exception)
			{
				SafeInformer.LogException(identification, exception);
				throw;
			}
		}

		/// <summary>
		/// Creates new instance of PDF printer object for an Outlook object. Must be freed with PDFCreatorFree.
		/// </summary>
		/// <param name="identification">Identified for information reporter.</param>
		/// <param name="outlookObject">The Outlook object (COM).</param>
		/// <param name="handle">Handle to the newly created Print Provider</param>
		/// <returns>State of engine.</returns>
		[SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "2#",
			Justification = "Out parameter is depending on native C++ architecture.")]
		public static EngineState CreateOutlookFromObject(ModuleIdentification identification, object outlookObject, ref CreatorHandle handle)
		{
			try
			{
				return NativeMethods.PDFCreatorCreateOutlookPrintProviderFromObject(outlookObject, ref handle);
			}
			catch (Exception exception)
			{
				SafeInformer.LogException(identification, exception);
				throw;
			}
		}

		/// <summary>
		/// Notifies the PDF application of an event.
		/// </summary>
		/// <param name="identification">Identified for information reporter.</param>
		/// <param name="eventName">Name of the event.</param>
		/// <returns>State of engine.</returns>
		public static EngineState RaiseKissEventByName(ModuleIdentification identification, string eventName)
		{
			try
			{
				return NativeMethods.PDFCreatorRaiseKissEvent(eventName);
			}
			catch (Exception exception)
			{
				SafeInformer.LogException(identification, exception);
				throw;
			}
		}

		/// <summary>
		/// Builds the VARIANT of a value in managed code, as Mono cannot marshal an object as a VARIANT.
		/// </summary>
		private static NativeVariant ToNativeVariant(object value)
		{
			IntPtr buffer = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(NativeVariant)));
			try
			{
				Marshal.GetNativeVariantForObject(value, buffer);
				return (NativeVariant)Marshal.PtrToStructure(buffer, typeof(NativeVariant));
			}
			finally
			{
				Marshal.FreeCoTaskMem(buffer);
			}
		}
	}
}
