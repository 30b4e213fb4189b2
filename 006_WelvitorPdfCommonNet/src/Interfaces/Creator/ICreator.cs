namespace Welvitor.PdfCommon.Net.Interfaces.Creator
{
    using System;
    using Welvitor.PdfCommon.Net.Enums;
    using Welvitor.PdfCommon.Net.Enums.Creator;

    /// <summary>
    /// Creates a PDF from a file through the engine.
    /// </summary>
    public interface ICreator : IDisposable
    {
        ModuleIdentification Identification { get; }

        string LastErrorDescription { get; }

        string PrinterName { get; }

        CreationResult Create(string fileName);
    }

    /// <summary>
    /// Progress of a creation.
    /// </summary>
    public interface ICreationEvents
    {
        event EventHandler<ProgressEventArgs> ProgressChanged;
    }

    /// <summary>
    /// Points the engine's log at a file.
    /// </summary>
    public interface ILogging
    {
        string EnableNativeLogging(string pathToLogFile);
    }

    /// <summary>
    /// Settings common to the office creators.
    /// </summary>
    public interface IOfficeSettings
    {
        NativeVariantBoolean CreateBookmarks { get; set; }

        NativeVariantBoolean DetectLinks { get; set; }
    }
}
