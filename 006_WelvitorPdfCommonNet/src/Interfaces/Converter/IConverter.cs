namespace Welvitor.PdfCommon.Net.Interfaces.Converter
{
    /// <summary>
    /// Converts documents through the engine.
    /// </summary>
    public interface IConverter
    {
    }
}
