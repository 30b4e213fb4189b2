/*
 * Exposes the entry points of one native library that turns a file into PDF through a print
 * provider, as static extern methods. A provider is created from a file name into a handle passed
 * by ref, then used for reading and writing options, progress reporting, printing and the result
 * query, and finally closed. The batch calls take no handle at all. Every call uses the C calling
 * convention, passes strings as UTF-16 wide pointers and returns an EngineState, and nothing here
 * throws on a failed status, so callers must check each return value.
 */
using System;
using System.Runtime.InteropServices;
using Welvitor.PdfCommon.Net.Enums;

namespace Welvitor.PdfCommon.Net.Api.Creator
{
    /// <summary>
    /// Holds declarations only and keeps no state, so the lifetime of every handle obtained here
    /// belongs to the caller.
    /// </summary>
    internal static class NativeMethods
    {
        #region creator core

        /// <summary>
        /// The library path is relative and, as with any DllImport, it is resolved only when one of
        /// these methods is first called, so a missing library shows up as an exception at that
        /// call rather than when the type loads. The SuppressMessage attributes only quiet code
        /// analysis and change nothing at run time.
        /// </summary>
        [DllImport("..\\..\\Framework9.dll", CallingConvention = CallingConvention.Cdecl)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "PDF", Justification = "Native code dependencies")]
        internal static extern EngineState PDFCreatorSetTargetPrinter([MarshalAs(UnmanagedType.LPWStr)]String name);

        /// <summary>
        /// The ref parameter lets the native side write the new handle back, and C# requires the
        /// caller to assign the variable before the call.
        /// </summary>
        [DllImport("..\\..\\Framework9.dll", CallingConvention = CallingConvention.Cdecl)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "PDF", Justification = "Native code dependencies")]
        internal static extern EngineState PDFCreatorCreateDefaultPrintProvider([MarshalAs(UnmanagedType.LPWStr)]String fileName, ref CreatorHandle handle);

        [DllImport("..\\..\\Framework9.dll", CallingConvention = CallingConvention.Cdecl)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "PDF", Justification = "Native code dependencies")]
        internal static extern EngineState PDFCreatorCreatePrintProvider([MarshalAs(UnmanagedType.LPWStr)]String fileName, ref CreatorHandle handle);

        /// <summary>
        /// An Object parameter is marshaled as a VARIANT by default, and because it is passed by
        /// ref the native side can write a different value back into it.
        /// </summary>
        [DllImport("..\\..\\Framework9.dll", CallingConvention = CallingConvention.Cdecl)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "PDF", Justification = "Native code dependencies")]
        internal static extern EngineState PDFCreatorGetOption(CreatorHandle handle, [MarshalAs(UnmanagedType.LPWStr)]String option, ref Object value);

        [DllImport("..\\..\\Framework9.dll", CallingConvention = CallingConvention.Cdecl)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "PDF", Justification = "Native code dependencies")]
        internal static extern EngineState PDFCreatorSetOption(CreatorHandle handle, [MarshalAs(UnmanagedType.LPWStr)]String option, NativeVariant value);

        [DllImport("..\\..\\Framework9.dll", CallingConvention = CallingConvention.Cdecl)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "PDF", Justification = "Native code dependencies")]
        internal static extern EngineState PDFCreatorPrint(CreatorHandle handle);

        /// <summary>
        /// Unlike the other provider calls, this one takes a raw IntPtr, so the caller passes the
        /// underlying pointer rather than the CreatorHandle itself.
        /// </summary>
        [DllImport("..\\..\\Framework9.dll", CallingConvention = CallingConvention.Cdecl)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "PDF", Justification = "Native code dependencies")]
        internal static extern EngineState PDFCreatorClosePrintProvider(IntPtr handle);

        /// <summary>
        /// The returned EngineState reports whether this call itself succeeded, while the creation
        /// outcome comes back separately through the ref integer.
        /// </summary>
        [DllImport("..\\..\\Framework9.dll", CallingConvention = CallingConvention.Cdecl)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "PDF", Justification = "Native code dependencies")]
        internal static extern EngineState PDFCreatorGetCreationResult(CreatorHandle handle, ref Int32 result);

        /// <summary>
        /// The delegate is handed to native code as a function pointer, and the runtime keeps it
        /// alive only for the duration of this call. The caller must therefore hold its own
        /// reference for as long as the engine may invoke it, or a later callback can reach a
        /// collected delegate.
        /// </summary>
        [DllImport("..\\..\\Framework9.dll", CallingConvention = CallingConvention.Cdecl)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "PDF", Justification = "Native code dependencies")]
        internal static extern EngineState PDFCreatorSetProgressCallback(
            IntPtr handle,
            Progress progressCallback);

        /// <summary>
        /// Tells the PDF application about an event, by its name.
        /// </summary>
        [DllImport("..\\..\\Framework9.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern EngineState PDFCreatorRaiseKissEvent([MarshalAs(UnmanagedType.LPWStr)]String eventName);

        #endregion

        #region document provider

        /// <summary>
        /// Each format-specific factory has the same shape as the default one: a wide-string path
        /// goes in, the handle is written back through ref, and a status is returned.
        /// </summary>
        [DllImport("..\\..\\Framework9.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern EngineState PDFCreatorCreateMSWordPrintProviderFromFile(
            [MarshalAs(UnmanagedType.LPWStr)]String fileName,
            ref CreatorHandle handle);

        [DllImport("..\\..\\Framework9.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern EngineState PDFCreatorCreateExcelPrintProviderFromFile(
            [MarshalAs(UnmanagedType.LPWStr)]String fileName,
            ref CreatorHandle handle);

        [DllImport("..\\..\\Framework9.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern EngineState PDFCreatorCreatePowerPointPrintProviderFromFile(
            [MarshalAs(UnmanagedType.LPWStr)]String fileName,
            ref CreatorHandle handle);

        [DllImport("..\\..\\Framework9.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern EngineState PDFCreatorCreateHtmlPrintProviderFromFile(
            [MarshalAs(UnmanagedType.LPWStr)]String fileName,
            ref CreatorHandle handle);

        [DllImport("..\\..\\Framework9.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern EngineState PDFCreatorCreateImagePrintProviderFromFile(
            [MarshalAs(UnmanagedType.LPWStr)]String fileName,
            ref CreatorHandle handle);

        [DllImport("..\\..\\Framework9.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern EngineState PDFCreatorCreateOutlookPrintProviderFromFile(
            [MarshalAs(UnmanagedType.LPWStr)]String fileName,
            ref CreatorHandle handle);

        /// <summary>
        /// Takes the mail item itself, as a COM object, instead of a file.
        /// </summary>
        [DllImport("..\\..\\Framework9.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern EngineState PDFCreatorCreateOutlookPrintProviderFromObject(
            [MarshalAs(UnmanagedType.IUnknown)]Object outlookObject,
            ref CreatorHandle handle);

        #endregion

        #region batch provider

        /// <summary>
        /// The batch calls carry no handle, so any batch state lives inside the native library for
        /// the whole process rather than in a provider.
        /// </summary>
        [DllImport("..\\..\\Framework9.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern EngineState PDFCreatorStartBatch();

        [DllImport("..\\..\\Framework9.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern EngineState PDFCreatorCloseBatch();

        #endregion
    }

    /// <summary>
    /// The native layout of a VARIANT: the type, three reserved words and two pointer-sized words
    /// of data (16 bytes in a 32-bit process, 24 in a 64-bit one).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeVariant
    {
        internal ushort VariantType;
        internal ushort Reserved1;
        internal ushort Reserved2;
        internal ushort Reserved3;
        internal IntPtr Data1;
        internal IntPtr Data2;
    }
}
