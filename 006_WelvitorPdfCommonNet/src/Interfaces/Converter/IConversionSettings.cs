namespace Welvitor.PdfCommon.Net.Interfaces.Converter
{
    /// <summary>
    /// Settings of a PDF conversion.
    /// </summary>
    public interface IConversionSettings
    {
    }
}
