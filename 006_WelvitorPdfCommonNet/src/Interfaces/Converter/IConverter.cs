namespace Welvitor.PdfCommon.Net.Interfaces.Converter
{
    using Welvitor.PdfCommon.Net.Constants;
    using Welvitor.PdfCommon.Net.Enums;

    /// <summary>
    /// Converts documents through the engine.
    /// </summary>
    public interface IConverter
    {
        ModuleIdentification Identification { get; }

        EngineState Convert(string sourceFile, out uint fileStatus);

        EngineState Convert(string sourceFile, string destinationFile, out uint fileStatus);

        EngineState Convert(string[] sourceFiles, out uint[] filesStatus);

        EngineState Convert(string[] sourceFiles, string[] destinationFiles, out uint[] filesStatus);

        EngineState ResetOptions();

        EngineState SetOption(NativeConstant<string> name, object value);
    }
}
