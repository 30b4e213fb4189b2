/*
 * Identifies the converter module by passing the name Converter to its base.
 */
namespace Welvitor.PdfCommon.Net.Api.Converter
{
    public sealed class ConverterIdentification : ModuleIdentification
    {
        public ConverterIdentification() : base("Converter")
        {
        }
    }
}
